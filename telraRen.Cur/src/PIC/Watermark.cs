/*
 * Image helpers built on System.Drawing. getWatermark stamps an image or white text onto a picture
 * and returns that same picture, modified in place. getFangImage crops a centered square and
 * resizes it. getMaxImage shrinks a picture to fit a width and height while keeping its aspect
 * ratio. isImage reports whether a file can be opened as a Bitmap.
 */
using System;
using System.Drawing;
using telraRen.Uma;
using telraRen.Cur.FIL;

namespace telraRen.Cur.PIC
{
    public class Watermark
    {
        public Watermark()
        {
        }

        //获取图片是否为图片文件
        public bool isImage(string filename)
        {
            bool ret = false;
            try
            {
                // Any exception thrown while decoding the file counts as "not an image".
                Image image = new Bitmap(filename);
                image.Dispose();
                ret = true;
            }
            catch
            {
                ret = false;
            }
            return ret;
        }

        //获取添加水印后的图片
        public Image getWatermark(Image img,Image imgwm)
        {
            // The watermark is placed at the bottom-right corner; for example, a 100x50 mark on an
            // 800x600 image lands at (700,550). A mark larger than the image in either dimension
            // is drawn at (0,0).
            Rectangle rect = this.getDownRightRect(img, imgwm);
            return getWatermark(img, imgwm, rect.X, rect.Y);
        }
        public Image getWatermark(Image img, Image imgwm,int x,int y)
        {
            Graphics g = Graphics.FromImage(img);
            g.DrawImage(imgwm, x, y);
            g.Dispose();
            return img;
        }
        public Image getWatermark(Image img, Font f , string wmstr, int x, int y)
        {
            wmstr = wmstr.Trim();
            Graphics g = Graphics.FromImage(img);
            // The image is redrawn onto itself before the text is drawn in white at (x,y).
            g.DrawImage(img, 0, 0, img.Width, img.Height);
            Brush b = new SolidBrush(Color.White);
            g.DrawString(wmstr, f, b, x, y);
            b.Dispose();
            g.Dispose();
            return img;
        }
        /// <summary>
        /// 获取等比例缩小图片
        /// </summary>
        public Image getFangImage(Image img, int newhw)
        {
            Image imgnew = this.getFangSizeImage(img, getCenterRect(img), newhw, newhw);
            return imgnew;
        }
        public Image getMaxImage(Image img, decimal iwidth, decimal iheight)
        {
            // Width is capped first and height is derived from it, then height is capped and width
            // is recomputed from the original ratio. For example, 1000x500 with limits 800x300
            // becomes 800x400 and then 600x300. Smaller images keep their size.
            decimal w = Convert.ToDecimal(img.Width);
            decimal h = Convert.ToDecimal(img.Height);
            decimal width = Convert.ToDecimal(img.Width);
            decimal heigth = Convert.ToDecimal(img.Height);
            decimal ndec1;
            if (Convert.ToDecimal(img.Width) > iwidth)
            {
                width = iwidth;
                ndec1 = iwidth / w;
                heigth = h * ndec1;
            }
            decimal ndec2;
            if (heigth > iheight)
            {
                heigth = iheight;
                ndec2 = iheight / h;
                width = w * ndec2;
            }
            Image imgnew = new Bitmap(img, Convert.ToInt32(width), Convert.ToInt32(heigth));
            return imgnew;
        }

        //获取右下可用裁切
        private Rectangle getDownRightRect(Image img, Image imgwm)
        {
            Rectangle rect;
            if (imgwm.Height > img.Height || imgwm.Width > img.Width)
            {
                rect = new Rectangle(0, 0, imgwm.Width, imgwm.Height);
            }
            else
            {
                rect = new Rectangle(img.Width - imgwm.Width, img.Height - imgwm.Height, imgwm.Width, imgwm.Height);
            }
            return rect;
        }

        //获取中心可用裁切
        private Rectangle getCenterRect(Image img)
        {
            Rectangle rect = new Rectangle();
            int rwh = 0;
            int jxw = 0;
            // The crop is a centered square whose side is the shorter edge; for example, 400x300
            // gives (50,0,300,300).
            if (img.Width == img.Height)
            {
                rwh = img.Width;
                rect = new Rectangle(0, 0, img.Width, img.Height);
            }
            else if (img.Width > img.Height)
            {
                rwh = img.Height;
                jxw = (img.Width - img.Height) / 2;
                rect = new Rectangle(jxw, 0, rwh, rwh);
            }
            else
            {
                rwh = img.Width;
                jxw = (img.Height - img.Width) / 2;
                rect = new Rectangle(0, jxw, rwh, rwh);
            }
            return rect;
        }

        //获取等比例缩小图片
        //img:原始图片
        //rect:原始图片的裁切区域
        //nwidth:新图片宽度
        //nheight:新图片高度
        private Image getFangSizeImage(Image img, Rectangle rect, int nwidth, int nheight)
        {
            Bitmap newbitmap = new Bitmap(rect.Width, rect.Height);
            Graphics gtemp = Graphics.FromImage(newbitmap);
            // The crop region is copied into a temporary bitmap of its own size, which the Bitmap
            // constructor below then scales to the requested size.
            gtemp.DrawImage(img, new Rectangle(0, 0, rect.Width, rect.Height), rect, GraphicsUnit.Pixel);
            gtemp.Save();
            Image imgnew = new Bitmap(newbitmap, nwidth, nheight);
            gtemp.Dispose();
            newbitmap.Dispose();
            return imgnew;
        }
    }
}
