/*
 * Shows a notice window with a site link, whose title and two text lines callers can replace
 * through initShow. On load, if the settings hold an OEM title, the link text is replaced with the
 * OEM URL from the same section. Closing the window by any means, including the close button, ends
 * the whole application.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;

namespace telraRen.SoftWare.Soft_Common
{
    /// <summary>
    /// 盗版窗口 专用于Soft_Static 
    /// </summary>
    public partial class frmPirate:Form
    {
        /// <summary>
        /// 专用的非法盗版提示窗口
        /// </summary>
        public frmPirate()
        {
            InitializeComponent();
        }
        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="title">标题</param>
        /// <param name="l1">第1行信息</param>
        /// <param name="l2">第2行信息</param>
        public void initShow(string title,string l1,string l2)
        {
            this.Text = title;
            lInfo1.Text = l1;
            lInfo2.Text = l2;
        }

        private void llaSoft_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The link's own text is handed to the shell as the target to open.
            Process.Start(llaSoft.Text);
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            Application.Exit();
        }

        private void frmPirate_Load(object sender, EventArgs e)
        {
            string _sOemTitle = Pub_Static.RunSet.getValue("Soft_Oem", "Oem_Title");
            string _sOemUrl = Pub_Static.RunSet.getValue("Soft_Oem", "Oem_Url");
            if (_sOemTitle!="")
            {
                llaSoft.Text = _sOemUrl;
            }
        }

        private void frmPirate_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Application.Exit closes this window again; Mono does not guard that re-entry.
            if (e.CloseReason != CloseReason.ApplicationExitCall)
                Application.Exit();
        }
    }
}
