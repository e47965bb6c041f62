/*
 * Update window opened by SoftUpdate. On load it finds the software service, asks it for the
 * newest version of this product and compares that with the running version. With InitAutoClose
 * (the automatic check) it closes itself after a few seconds unless an update was found.
 */
using System;
using System.Windows.Forms;
using telraRen.Cur;
using telraRen.Cur.NET;
using telraRen.Uma;

namespace telraRen.SoftWare.Soft_Common
{
    public partial class frmUpdate : Form
    {
        public frmUpdate()
        {
            InitializeComponent();
        }
        /// <summary>
        /// 自动检查时没有新版本就自动关闭
        /// </summary>
        public bool InitAutoClose = false;

        private void frmUpdate_Load(object sender, EventArgs e)
        {
            bool _bNew = false;
            lblNow.Text = "当前版本:" + Application.ProductVersion;
            string _sService = Pub_Static.testSoftService();
            if (_sService == "")
            {
                lblInfo.Text = "无法连接软件服务器,请稍后再试.";
            }
            else
            {
                UM_Return ret = new HttpText().httpGet(_sService + "soft_service.aspx?cz=update&soft=" + Application.ProductName + "&rnd=" + PubFun.getRndCode());
                if (ret.State == 1)
                {
                    string _sNew = ret.Message.Trim();
                    lblNew.Text = "最新版本:" + _sNew;
                    // The service answers the newest version, so any other version is older.
                    _bNew = _sNew != Application.ProductVersion;
                    lblInfo.Text = _bNew ? "发现新版本,请访问官方站点下载更新." : "当前已经是最新版本.";
                }
                else
                {
                    lblInfo.Text = "无法连接软件服务器,请稍后再试.";
                }
            }
            if (InitAutoClose && !_bNew)
            {
                tmrClose.Enabled = true;
            }
        }

        private void tmrClose_Tick(object sender, EventArgs e)
        {
            tmrClose.Enabled = false;
            this.Close();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
