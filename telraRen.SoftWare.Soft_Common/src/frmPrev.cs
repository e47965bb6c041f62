/*
 * Trial notice window. Its buttons either close it or open frmSn modally to enter a serial. On
 * load it plays the embedded swf_preview movie when Pub_Static.AppFlash() is true, and otherwise
 * shows the static picture.
 */
using System;
using System.Windows.Forms;

namespace telraRen.SoftWare.Soft_Common
{
    public partial class frmPrev : Form
    {
        public frmPrev()
        {
            InitializeComponent();
        }
        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        private void btnSn_Click(object sender, EventArgs e)
        {
            using (frmSn _frmSn = new frmSn())
            {
                _frmSn.ShowDialog();
            }
        }
        private void frmPrev_Load(object sender, EventArgs e)
        {
            if (Pub_Static.AppFlash())
            {
                Soft_Saamovie.f_in_box__control flash = new Soft_Saamovie.f_in_box__control();
                flash.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                            | System.Windows.Forms.AnchorStyles.Right)));
                // The movie control takes the hidden picture box's place and size, anchored like
                // it across the top.
                flash.Location = picMovie.Location;
                flash.Size = picMovie.Size;
                flash.FlashProperty_Scale = "ExactFit";
                flash.FlashProperty_WMode = "Transparent";
                System.IO.Stream myFlashStreamIn = new System.IO.MemoryStream(global::telraRen.SoftWare.Soft_Common.Properties.Resources.swf_preview);
                flash.LoadMovieFromStream(0, myFlashStreamIn);

                this.Controls.Add(flash);
            }
            else
            {
                // The picture box starts hidden in the designer and is shown only as the fallback.
                picMovie.Visible = true;
            }
        }
    }
}
