/*
 * Serial entry window opened from frmPrev. OK stores the typed serial through
 * Pub_Static.RunSn.SetSn, which takes effect at the next start; an empty box asks for a serial.
 */
using System;
using System.Windows.Forms;

namespace telraRen.SoftWare.Soft_Common
{
    public partial class frmSn : Form
    {
        public frmSn()
        {
            InitializeComponent();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            string _sSn = txtSn.Text.Trim();
            if (_sSn == "")
            {
                MessageBox.Show("请输入正版序列号.");
                return;
            }
            Pub_Static.RunSn.SetSn(_sSn);
            MessageBox.Show("序列号已经保存,下次启动软件时生效.");
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
