/*
 * Message reminder service created by initApplication as Pub_Static.RunMsg. TestMsg shows a small
 * frmMsgx window with the given title and text near the lower right of the working area.
 */
using System.Windows.Forms;

namespace telraRen.SoftWare.Soft_Common
{
    /// <summary>
    /// 消息提醒
    /// </summary>
    public sealed class SoftMsgx
    {
        /// <summary>
        /// 显示测试提醒
        /// </summary>
        /// <param name="title">标题</param>
        /// <param name="text">内容</param>
        public void TestMsg(string title, string text)
        {
            frmMsgx _frmMsgx = new frmMsgx();
            _frmMsgx.Text = title;
            _frmMsgx.lblMsg.Text = text;
            _frmMsgx.Left = Screen.PrimaryScreen.WorkingArea.Right - _frmMsgx.Width - 10;
            _frmMsgx.Top = Screen.PrimaryScreen.WorkingArea.Bottom - _frmMsgx.Height - 10;
            _frmMsgx.Show();
        }
    }
}
