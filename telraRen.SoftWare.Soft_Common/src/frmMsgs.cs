/*
 * Shows reminder history in a three-column list: initMsgs loads a list of string pairs through
 * addLog and scrolls the last one into view, selecting a row copies its message text into the
 * label below, and resizing stretches the message column to fill the width.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace telraRen.SoftWare.Soft_Common
{
    public partial class frmMsgs : Form
    {
        public frmMsgs()
        {
            InitializeComponent();
        }
        /// <summary>
        /// 初始化消息记录
        /// </summary>
        /// <param name="msgs"></param>
        public void initMsgs(List<string[]> msgs)
        {
            for (int i = 0; i < msgs.Count; i++)
            {
                addLog(msgs[i]);
            }
            // Skipped on an empty list, where index Count - 1 would be -1.
            if (logs.Items.Count > 0)
            {
                logs.Items[logs.Items.Count - 1].EnsureVisible();
            }
        }
        /// <summary>
        /// 添加记录
        /// </summary>
        /// <param name="msg"></param>
        public void addLog(string[] msg)
        {
            // Each entry needs at least two strings: msg[0] goes under the time column and msg[1]
            // under the message column, while the item's own text, shown in the narrow first
            // column, stays empty.
            ListViewItem vi = new ListViewItem();
            ListViewItem.ListViewSubItem it1 = new ListViewItem.ListViewSubItem(vi, msg[0]);
            ListViewItem.ListViewSubItem it2 = new ListViewItem.ListViewSubItem(vi, msg[1]);
            vi.SubItems.Add(it1);
            vi.SubItems.Add(it2);
            logs.Items.Add(vi);
        }
        #region 事件
        private void frmMsgs_Load(object sender, EventArgs e)
        {

        }
        private void frmMsgs_Resize(object sender, EventArgs e)
        {
            // Gives the message column the rest of the width, less 20 px; at the designer width of
            // 616 that is 616 - (24 + 150) - 20 = 422.
            logs.Columns[2].Width = logs.Width - (logs.Columns[0].Width + logs.Columns[1].Width) - 20;
        }
        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void logs_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (logs.SelectedItems.Count > 0)
            {
                // SubItems[2] holds msg[1] as added by addLog.
                lInfo.Text = logs.SelectedItems[0].SubItems[2].Text;
            }
            else
            {
                lInfo.Text = "";
            }
        }
        #endregion

        private void btnTest_Click(object sender, EventArgs e)
        {
            Pub_Static.RunMsg.TestMsg("星辰工作室提醒您.", "这个是测试消息提醒,用于看效果.\r\n\r\n此消息窗口被鼠标拖动或被点击\r\n\r\n后将不自动消失.");
        }
        
    }
}
