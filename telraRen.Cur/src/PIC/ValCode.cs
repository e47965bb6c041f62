/*
 * Draws a captcha-style bitmap: a white fill, a vertical colour gradient, thin translucent
 * vertical bars, a silver border, the code text centred, and random noise pixels. The properties
 * set size, border margin, bar width and text before GetPic is called. Each call uses a new
 * Random, so two pictures of the same text differ.
 */
using System;
using System.Drawing;

namespace telraRen.Cur.PIC
{
    public class ValCode
	{
        private int _PicWidth;
        private int _PicHeight;
        private int _PicSKuan;
        private int _PicSBian;
        private string _CodeText;


        public ValCode()
		{
            _PicWidth = 100;
            _PicHeight = 30;
            _PicSKuan = 3;
            _PicSBian = 2;
            _CodeText = "VCode";
        }

        #region 属性设置

		/// <summary>
		/// 图片高度
		/// </summary>
        public int PicHeight
		{
			set{_PicHeight = value;} 
			get{return _PicHeight;} 
		}

        /// <summary>
        /// 验证码文字
        /// </summary>
        public string CodeText
        {
            set { _CodeText = value; }
            get { return _CodeText; }
        }

		/// <summary>
		/// 图片宽度
		/// </summary>
        public int PicWidth
		{
			set{_PicWidth = value;} 
			get{return _PicWidth;} 
		}

		/// <summary>
		/// 边框宽度
		/// </summary>
        public int PicSBian
		{
			set{_PicSBian = value;} 
			get{return _PicSBian;} 
		}

		/// <summary>
		/// 梯形条宽度
		/// </summary>
        public int PicSKuan
		{
			set{_PicSKuan = value;} 
			get{return _PicSKuan;} 
		}
        #endregion 属性设置

        public Bitmap GetPic()
        {
            Random rand = new Random();
            Bitmap image = new Bitmap(_PicWidth, _PicHeight);

            Graphics g = Graphics.FromImage(image);

            SolidBrush sb = new SolidBrush(Color.FromArgb(255, 255, 255, 255));
            g.FillRectangle(sb, new Rectangle(0, 0, _PicWidth, _PicHeight));

            Color c1 = Color.FromArgb(255, rand.Next(10, 150), rand.Next(10, 150), rand.Next(10, 150));
            Pen p1 = new Pen(c1);
            int alpha;
            //绘制图片背景色
            for (int i = 0; i <= _PicHeight; i++)
            {
                // The integer division runs first. With height 30, row 1 gives 100*1/30 = 3 and
                // alpha 3, and row 30 gives 100 and alpha 127. The gradient rises from clear at
                // the top to half-opaque at the bottom.
                alpha = (int)(2.55 * (100 * i / _PicHeight) / 2);
                c1 = Color.FromArgb(alpha, c1.R, c1.G, c1.B);
                p1.Color = c1;
                g.DrawLine(p1, 1, i, _PicWidth, i);
            }
            //便利绘制图片的梯形条
            int sx;
            // Draws width/3 + 1 bars, 34 at the default width 100. Each bar's x lies between
            // PicSBian and PicWidth - (PicSBian + PicSKuan), so PicWidth must be at least
            // 2*PicSBian + PicSKuan or Random.Next throws.
            for (int i = 0; i <= (_PicWidth / 3); i++)
            {
                sx = rand.Next(_PicSBian, _PicWidth - (_PicSBian + _PicSKuan));
                p1.Color = Color.FromArgb(20, rand.Next(10, 150), rand.Next(10, 150), rand.Next(10, 150));
                p1.Width = _PicSKuan;
                g.DrawLine(p1, sx, _PicSBian, sx, _PicHeight - _PicSBian);
            }

            g.DrawRectangle(Pens.Silver, 0, 0, _PicWidth - 1, PicHeight - 1);

            Font f1 = new Font("Arial", 10);
            int fw = 9;//字符宽度9
            int fwmax = _CodeText.Length * fw;
            SolidBrush sb1 = new SolidBrush(Color.FromArgb(255, rand.Next(0, 100), rand.Next(0, 100), rand.Next(0, 100)));
            // Text width is estimated at 9 pixels a character. For "VCode" at 100 by 30, the text
            // starts at x = (100 - (4 + 45)) / 2 = 25 and y = (30 - (4 + 9)) / 2 = 8.
            g.DrawString(_CodeText, f1, sb1, (_PicWidth - (_PicSBian * 2 + fwmax)) / 2, (_PicHeight - (_PicSBian * 2 + fw)) / 2);

            int maxrand;
            // Plots width*height/30 + 1 noise pixels, 101 at the default size, inside the border
            // margin. rand.Next() is non-negative, so each pixel's alpha stays at 127 or below.
            maxrand = (_PicWidth * _PicHeight) / 30;
            for (int i = 0; i <= maxrand; i++)
            {
                int tx = rand.Next(_PicSBian, _PicWidth - _PicSBian);
                int ty = rand.Next(_PicSBian, _PicHeight - _PicSBian);
                image.SetPixel(tx, ty, Color.FromArgb(rand.Next()));
            }

            f1.Dispose();
            sb1.Dispose();
            sb.Dispose();
            p1.Dispose();

            g.Dispose();
            //返回Bitmap图像 

            return image;
        }
    }
}
