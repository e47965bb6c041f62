/*
 * Keeps a scrolling, size-capped log in a three-column list holding an icon key, a short timestamp
 * and the message. Every addLog overload first trims the oldest entries, then appends a new row
 * and scrolls it into view. LogText flattens the rows into tab-separated lines. The context menu
 * copies that text to the clipboard or writes it to a chosen file, and a third entry empties the
 * list.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using telraRen.Cur;

namespace telraRen.SoftWare.Soft_Common
{
    public partial class ctlLogBox
        : UserControl
    {
        /// <summary>
        /// 日志库的最大日志数
        /// </summary>
        public int LogMaxCount = 1000;
        /// <summary>
        /// 删除日志的条数
        /// </summary>
        public int LogDelCount=300;
        public ctlLogBox()
        {
            InitializeComponent();
        }
        /// <summary>
        /// 取得到当前日志中的所有值
        /// </summary>
        public string LogText()
        {
            string _logtemp = "";
            int _logcount = logs.Items.Count;
            for (int i = 0; i < _logcount; i++)
            {
                // Sub-item 0 is the empty icon column, so only the time (1) and message (2) are
                // joined. A row at 3-5 14:02:09 saying Done gives "3-5 14:02:09\tDone\r\n". An
                // empty list gives an empty string, which the menu handlers treat as nothing to
                // save.
                _logtemp = _logtemp + logs.Items[i].SubItems[1].Text + "\t" + logs.Items[i].SubItems[2].Text + "\r\n";
            }
            return _logtemp;
        }
        /// <summary>
        /// 清空所有日志
        /// </summary>
        public void LogClear()
        {
            logs.Items.Clear();
        }
        /// <summary>
        /// 新增加日志
        /// </summary>
        /// <param name="msg">日志信息</param>
        public void addLog(string msg)
        {
            // Falls back to icon key a1, the first image in the list.
            addLog(msg,"a1");
        }
        /// <summary>
        /// 新增加带图标的日志
        /// </summary>
        /// <param name="msg">日志信息</param>
        /// <param name="ico">图标</param>
        public void addLog(string msg,string ico)
        {
            //检查日志数量
            LogCheckCount();
            // The item's own text stays empty so the first column shows only the icon, while the
            // time and message become sub-items 1 and 2.
            ListViewItem _lvi = new ListViewItem();
            _lvi.ImageKey = ico;
            // Month and day without leading zeros plus 24-hour time, e.g. 3-5 09:07:02; the year
            // is not stored.
            ListViewItem.ListViewSubItem lvsi1 = new ListViewItem.ListViewSubItem(_lvi, DateTime.Now.ToString("M-d HH:mm:ss"));
            ListViewItem.ListViewSubItem lvsi2 = new ListViewItem.ListViewSubItem(_lvi, msg);
            _lvi.SubItems.Add(lvsi1);
            _lvi.SubItems.Add(lvsi2);
            logs.Items.Add(_lvi);
            //将最新项移到可视位置上
            _lvi.EnsureVisible();
        }
        /// <summary>
        /// 新增加带图标的日志 并且制定字体颜色
        /// </summary>
        /// <param name="msg">日志信息</param>
        /// <param name="ico">图标</param>
        /// <param name="bcolor">字体颜色</param>
        public void addLog(string msg, string ico, Color bcolor)
        {
            // An empty icon key falls back to a1, whereas the two-argument overload passes the key
            // through unchanged.
            if (ico=="")
            {
                ico = "a1";
            }
            //检查日志数量
            LogCheckCount();
            ListViewItem _lvi = new ListViewItem();
            _lvi.ImageKey = ico;
            ListViewItem.ListViewSubItem lvsi1 = new ListViewItem.ListViewSubItem(_lvi, DateTime.Now.ToString("M-d HH:mm:ss"));
            ListViewItem.ListViewSubItem lvsi2 = new ListViewItem.ListViewSubItem(_lvi, msg);
            _lvi.ForeColor = bcolor;
            _lvi.SubItems.Add(lvsi1);
            _lvi.SubItems.Add(lvsi2);
            logs.Items.Add(_lvi);
            //将最新项移到可视位置上
            _lvi.EnsureVisible();
        }
        /// <summary>
        /// 新增加带图标的日志 并且制定字体颜色
        /// </summary>
        /// <param name="msg">日志信息</param>
        /// <param name="ico">图标</param>
        public void addLog(string msg, string ico, Color forcolor, Color bakcolor)
        {
            if (ico == "")
            {
                ico = "a1";
            }
            //检查日志数量
            LogCheckCount();
            ListViewItem _lvi = new ListViewItem();
            _lvi.ImageKey = ico;
            ListViewItem.ListViewSubItem lvsi1 = new ListViewItem.ListViewSubItem(_lvi, DateTime.Now.ToString("M-d HH:mm:ss"));
            ListViewItem.ListViewSubItem lvsi2 = new ListViewItem.ListViewSubItem(_lvi, msg);
            _lvi.ForeColor = forcolor;
            // The back colour covers the whole row because sub-items take the item's style by
            // default.
            _lvi.BackColor = bakcolor;
            _lvi.SubItems.Add(lvsi1);
            _lvi.SubItems.Add(lvsi2);
            logs.Items.Add(_lvi);
            //将最新项移到可视位置上
            _lvi.EnsureVisible();
        }
        /// <summary>
        /// 检查日志总量是否超过最大值
        /// </summary>
        private void LogCheckCount()
        {
            //日志大量时的处理
            if (logs.Items.Count > LogMaxCount)
            {
                // Only runs once the count exceeds LogMaxCount, then drops up to LogDelCount rows
                // from the top. With the defaults, 1001 rows lose 300, leaving 701, and 702 once
                // the new row is added.
                for (int j = 0; j < LogDelCount && logs.Items.Count > 0; j++)
                {
                    logs.Items.RemoveAt(0);
                }
            }
        }
        private void ctlLogBox_Load(object sender, EventArgs e)
        {

        }

        private void logs_SelectedIndexChanged(object sender, EventArgs e)
        {

        }
        //调整Log列宽
        private void logs_SizeChanged(object sender, EventArgs e)
        {
            // Gives the message column whatever width the icon and time columns leave, minus 20
            // pixels. With the designer widths 24 and 90 and a 245-pixel list, that is 111.
            logs.Columns[2].Width = logs.Width - (logs.Columns[0].Width + logs.Columns[1].Width) - 20;
        }
        private void cmsLog_1_Click(object sender, EventArgs e)
        {
            string _logMsgStr = this.LogText();
            if (_logMsgStr == "")
            {
                MessageBox.Show("当前没有任何日志内容可以被保存...");
                return;
            }
            Clipboard.SetText(_logMsgStr);
            MessageBox.Show("当前日志内容已经被保存到剪切板中...");
        }

        private void cmsLog_2_Click(object sender, EventArgs e)
        {
            string _logMsgStr = this.LogText();
            if (_logMsgStr == "")
            {
                MessageBox.Show("当前没有任何日志内容可以被保存...");
                return;
            }
            if (sfdDef.ShowDialog() != DialogResult.Cancel)
            {
                string _sFileName = sfdDef.FileName;
                PubFun.TFWirte(_sFileName, this.LogText());
            }
        }

        private void cmsLog_3_Click(object sender, EventArgs e)
        {
            // Clears all rows without asking for confirmation.
            LogClear();
        }
    }
}
