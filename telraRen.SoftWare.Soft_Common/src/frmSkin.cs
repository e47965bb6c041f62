/*
 * Lets the user pick one of nine packed skins by thumbnail and saves the choice. On load, each
 * numbered thumbnail is decoded from the resource pack into a toolbar button tagged with its
 * number, and the stored choice is previewed. Clicking a button moves its image into the preview
 * and its number into the save button's tag, which carries the pending choice between handlers.
 * Saving writes that number to the settings and loads the matching skin stream. The default button
 * writes 0 and clears the stream.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using telraRen.Cur.FIL;
using telraRen.Cur.OTH;
using telraRen.Uma;


namespace telraRen.SoftWare.Soft_Common
{
    /// <summary>
    /// 可视化换肤
    /// </summary>
    public partial class frmSkin
        : Form
    {
        public frmSkin()
        {
            this.InitializeComponent();
        }

        private void frmSkin_Load(object sender, EventArgs e)
        {
            if (Pub_Config.UseSkin == false)
            {
                MessageBox.Show("没有打开Skin模块");
            }
            tsDef.Visible=false;
            //载入默认的Skin
            for (int i = 0; i < 9; i++)
            {
                MemoryStream _ms=Pub_Static.RunPack.Dec("skin\\" + (i + 1) + ".jpg");
                Image _img=Image.FromStream(_ms);
                ToolStripButton _tsb = new ToolStripButton(_img);
                _tsb.Tag = (i + 1).ToString();
                tsDef.Items.Add(_tsb);
            }
            tsDef.Visible = true;
            //设置原有的项目
            XmlOption _soConf = Pub_Static.RunSet;
            int _iKey = _soConf.getValueInt("Soft_Public", "Skin");
            btnSave.Tag = _iKey.ToString();
            // A stored 0 means the Windows default look, so there is nothing to preview. For a
            // stored 3 the preview is the third button, at index 2.
            if (_iKey!=0)
            {
                picPreview.Image = tsDef.Items[_iKey - 1].Image;
            }
        }

        private void tsDef_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            picPreview.Image=e.ClickedItem.Image;
            btnSave.Tag=e.ClickedItem.Tag;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            if ((string)btnSave.Tag =="0")
            {
                MessageBox.Show("请先在左边列表中选择一个要使用的外观.");
                return;
            }
            string _sKey = btnSave.Tag.ToString();
            Pub_Static.RunSet.reLoad();
            Pub_Static.RunSet.setValue("Soft_Public", "Skin", _sKey);
            Pub_Static.RunSkins.SkinStream = Pub_Static.RunPack.Dec("skin\\" + _sKey + ".ssk");
        }

        private void btnDefault_Click(object sender, EventArgs e)
        {
            btnSave.Tag = "0";
            Pub_Static.RunSet.reLoad();
            Pub_Static.RunSet.setValue("Soft_Public", "Skin", 0);
            Pub_Static.RunSkins.SkinStream= null;
            picPreview.Image = null;
        }

    }



}  // namespace telraRen.SoftWare.Soft_Common
