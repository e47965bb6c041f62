/*
 * The example's main window: a log box and one button for each of the library's dialogs.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using telraRen.SoftWare.Soft_Common;

namespace SoftHost
{
    public partial class frmHost : Form
    {
        public frmHost()
        {
            InitializeComponent();
        }

        private void frmHost_Load(object sender, EventArgs e)
        {
            // Pub_Static.AppPath, RunSn and RunSet are read here, so Pub_Static.initApplication
            // must have run first, as Program.Main does before it creates this form.
            logBox.addLog("安装目录: " + Pub_Static.AppPath);
            logBox.addLog(Pub_Static.RunSn.checkSn().Message, "b1");
            logBox.addLog("外观: " + Pub_Static.RunSet.getValueInt("Soft_Public", "Skin"));
        }

        private void btnHelp_Click(object sender, EventArgs e)
        {
            logBox.addLog("打开帮助");
            new frmHelp().Show();
        }

        private void btnSkin_Click(object sender, EventArgs e)
        {
            logBox.addLog("打开外观选择");
            new frmSkin().ShowDialog();
            // The setting is read again after the modal dialog closes, so the log shows the value
            // the skin dialog left in RunSet.
            logBox.addLog("外观: " + Pub_Static.RunSet.getValueInt("Soft_Public", "Skin"));
        }

        private void btnKeyboard_Click(object sender, EventArgs e)
        {
            new ctlKeyboard().ShowDialog();
            // ctlKeyboard passes its result back through static Ctl_Static fields, which are read
            // once ShowDialog has returned; the length of ctlKeyboard_Input is logged only when
            // ctlKeyboard_Ed is true.
            logBox.addLog(Ctl_Static.ctlKeyboard_Ed ? "软键盘输入了 " + Ctl_Static.ctlKeyboard_Input.Length + " 个字符" : "软键盘取消");
        }

        private void btnMsgs_Click(object sender, EventArgs e)
        {
            frmMsgs f = new frmMsgs();
            // Each entry is a string array of a time and a message text; this one is stamped with
            // the current minute.
            f.initMsgs(new List<string[]> { new[] { DateTime.Now.ToString("yyyy-MM-dd HH:mm"), "程序已经启动." } });
            f.Show();
        }

        private void btnUpdate_Click(object sender, EventArgs e)
        {
            logBox.addLog("检查更新");
            Pub_Static.RunUpdate.runNow();
        }

        private void btnPrev_Click(object sender, EventArgs e)
        {
            new frmPrev().Show();
        }
    }
}
