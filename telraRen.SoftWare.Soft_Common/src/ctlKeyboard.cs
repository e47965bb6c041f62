/*
 * Collects text from mouse clicks on a grid of labels, not from the keyboard, into a read-only
 * masked box. On load it builds one label per printable ASCII character, colour-coded by kind.
 * Pressing a label sinks its border, and releasing it restores the border and appends the
 * character. OK or Cancel stores a flag and the typed text in Ctl_Static and closes the window, so
 * the caller reads the result there afterwards.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace telraRen.SoftWare.Soft_Common
{
    /// <summary>
    /// 安全软键盘
    /// </summary>
    public partial class ctlKeyboard
        : Form
    {
        /// <summary>
        /// 默认的构造函数
        /// </summary>
        public ctlKeyboard()
        {
            InitializeComponent();
        }

        private void ctlKeyboard_Load(object sender, EventArgs e)
        {
            //字符按键
            Label[] _lblDef=new Label[94];
            // The 94 labels cover codes 33 to 126, '!' through '~', and space is left to its own
            // button.
            for (int i = 0; i < _lblDef.Length; i++)
            {
                _lblDef[i] = new Label();
                _lblDef[i].Text = Convert.ToChar(i + 33).ToString();
                _lblDef[i].BorderStyle = BorderStyle.FixedSingle;
                _lblDef[i].Margin = new Padding(5);
                _lblDef[i].Padding = new Padding(5);
                _lblDef[i].AutoSize = true;
                _lblDef[i].MouseDown += new MouseEventHandler(lbls_MouseDown);
                _lblDef[i].MouseUp += new MouseEventHandler(lbls_MouseUp);
                // Code 38 is the ampersand, which a Label would treat as a mnemonic prefix. It is
                // therefore shown doubled and turned back into a single & on release.
                if (i + 33 == 38)
	            {
                    _lblDef[i].Text = "&&";
	            }
                // Digits, upper-case letters and lower-case letters each get their own tint, while
                // punctuation keeps the default back colour.
                if (i + 33 >= 48 && i+33 <= 57)
                {
                    _lblDef[i].BackColor = Color.FromArgb(255, 211, 211);
                }
                if (i + 33 >= 65 && i + 33 <= 90)
                {
                    _lblDef[i].BackColor = Color.FromArgb(211, 211, 255);
                }
                if (i + 33 >= 97 && i + 33 <= 122)
                {
                    _lblDef[i].BackColor = Color.FromArgb(211, 255, 211);
                }
                flpDef.Controls.Add(_lblDef[i]);
            }
        }
        //鼠标事件
        void lbls_MouseDown(object sender, MouseEventArgs e)
        {
            Label _lblCur = (Label)sender;
            _lblCur.BorderStyle = BorderStyle.Fixed3D;
        }
        //鼠标事件
        void lbls_MouseUp(object sender, MouseEventArgs e)
        {
            Label _lblCur = (Label)sender;
            _lblCur.BorderStyle = BorderStyle.FixedSingle;
            if (_lblCur.Text == "&&")
            {
                txtValue.Text += "&";
            }
            else
            {
                txtValue.Text += _lblCur.Text;
            }
        }

        private void btnDel_Click(object sender, EventArgs e)
        {
            txtValue.Text = "";
        }

        private void btnKong_Click(object sender, EventArgs e)
        {
            txtValue.Text += " ";
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Ctl_Static.ctlKeyboard_Ed = false;
            Ctl_Static.ctlKeyboard_Input = "";
            this.Close();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            Ctl_Static.ctlKeyboard_Ed = true;
            Ctl_Static.ctlKeyboard_Input = txtValue.Text;
            this.Close();
        }
    }
}
