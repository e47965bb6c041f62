/*
 * Reminder window shown by SoftMsgx. Its timer closes it after a few seconds, unless the user
 * clicks it or drags it with the mouse: then it stays until it is closed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace telraRen.SoftWare.Soft_Common
{
    public partial class frmMsgx : Form
    {
        public frmMsgx()
        {
            InitializeComponent();
        }
        /// <summary>
        /// 被点击或拖动后不再自动关闭
        /// </summary>
        private bool _Stay = false;
        private Point _DownPoint;

        private void tmrClose_Tick(object sender, EventArgs e)
        {
            tmrClose.Enabled = false;
            if (!_Stay)
            {
                this.Close();
            }
        }

        private void frmMsgx_MouseDown(object sender, MouseEventArgs e)
        {
            _Stay = true;
            _DownPoint = e.Location;
        }

        private void frmMsgx_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                this.Left += e.X - _DownPoint.X;
                this.Top += e.Y - _DownPoint.Y;
            }
        }
    }
}
