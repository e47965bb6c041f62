namespace telraRen.SoftWare.Soft_Common
{
    partial class frmHelp
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmHelp));
            this.scDef = new System.Windows.Forms.SplitContainer();
            this.treDef = new System.Windows.Forms.TreeView();
            this.imgs = new System.Windows.Forms.ImageList(this.components);
            this.webDef = new System.Windows.Forms.WebBrowser();
            this.lblAbout2 = new System.Windows.Forms.Label();
            this.lklaSoft = new System.Windows.Forms.LinkLabel();
            this.lblLoading = new System.Windows.Forms.Label();
            this.scDef.Panel1.SuspendLayout();
            this.scDef.Panel2.SuspendLayout();
            this.scDef.SuspendLayout();
            this.SuspendLayout();
            // 
            // scDef
            // 
            this.scDef.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.scDef.Location = new System.Drawing.Point(12, 15);
            this.scDef.Name = "scDef";
            // 
            // scDef.Panel1
            // 
            this.scDef.Panel1.Controls.Add(this.treDef);
            // 
            // scDef.Panel2
            // 
            this.scDef.Panel2.Controls.Add(this.webDef);
            this.scDef.Size = new System.Drawing.Size(695, 434);
            this.scDef.SplitterDistance = 292;
            this.scDef.TabIndex = 1;
            // 
            // treDef
            // 
            this.treDef.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treDef.ImageIndex = 0;
            this.treDef.ImageList = this.imgs;
            this.treDef.Location = new System.Drawing.Point(0, 0);
            this.treDef.Name = "treDef";
            this.treDef.SelectedImageIndex = 0;
            this.treDef.Size = new System.Drawing.Size(292, 434);
            this.treDef.TabIndex = 0;
            this.treDef.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treDef_AfterSelect);
            // 
            // imgs
            // 
            this.imgs.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgs.ImageStream")));
            this.imgs.TransparentColor = System.Drawing.Color.Transparent;
            this.imgs.Images.SetKeyName(0, "n");
            this.imgs.Images.SetKeyName(1, "n2");
            this.imgs.Images.SetKeyName(2, "f");
            this.imgs.Images.SetKeyName(3, "home");
            this.imgs.Images.SetKeyName(4, "start");
            this.imgs.Images.SetKeyName(5, "advert");
            this.imgs.Images.SetKeyName(6, "history");
            // 
            // webDef
            // 
            this.webDef.AllowWebBrowserDrop = false;
            this.webDef.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webDef.IsWebBrowserContextMenuEnabled = false;
            this.webDef.Location = new System.Drawing.Point(0, 0);
            this.webDef.MinimumSize = new System.Drawing.Size(20, 20);
            this.webDef.Name = "webDef";
            this.webDef.Size = new System.Drawing.Size(399, 434);
            this.webDef.TabIndex = 0;
            this.webDef.TabStop = false;
            this.webDef.Url = new System.Uri("", System.UriKind.Relative);
            this.webDef.DocumentCompleted += new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler(this.webDef_DocumentCompleted);
            // 
            // lblAbout2
            // 
            this.lblAbout2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lblAbout2.AutoSize = true;
            this.lblAbout2.Location = new System.Drawing.Point(21, 460);
            this.lblAbout2.Name = "lblAbout2";
            this.lblAbout2.Size = new System.Drawing.Size(143, 12);
            this.lblAbout2.TabIndex = 15;
            this.lblAbout2.Text = "其他信息可参考官方网站:";
            // 
            // lklaSoft
            // 
            this.lklaSoft.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lklaSoft.AutoSize = true;
            this.lklaSoft.Location = new System.Drawing.Point(169, 460);
            this.lklaSoft.Name = "lklaSoft";
            this.lklaSoft.Size = new System.Drawing.Size(119, 12);
            this.lklaSoft.TabIndex = 14;
            this.lklaSoft.TabStop = true;
            this.lklaSoft.Text = "http://www.vendor.example";
            this.lklaSoft.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lklaSoft_LinkClicked);
            // 
            // lblLoading
            // 
            this.lblLoading.Location = new System.Drawing.Point(195, 129);
            this.lblLoading.Name = "lblLoading";
            this.lblLoading.Size = new System.Drawing.Size(303, 68);
            this.lblLoading.TabIndex = 16;
            this.lblLoading.Text = "正在准备帮助信息,请稍等...";
            this.lblLoading.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblLoading.Visible = false;
            // 
            // frmHelp
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(719, 477);
            this.Controls.Add(this.lblLoading);
            this.Controls.Add(this.lblAbout2);
            this.Controls.Add(this.lklaSoft);
            this.Controls.Add(this.scDef);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmHelp";
            this.Text = "使用帮助.";
            this.Load += new System.EventHandler(this.frmHelp_Load);
            this.scDef.Panel1.ResumeLayout(false);
            this.scDef.Panel2.ResumeLayout(false);
            this.scDef.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.SplitContainer scDef;
        private System.Windows.Forms.TreeView treDef;
        private System.Windows.Forms.WebBrowser webDef;
        private System.Windows.Forms.ImageList imgs;
        private System.Windows.Forms.Label lblAbout2;
        private System.Windows.Forms.LinkLabel lklaSoft;
        private System.Windows.Forms.Label lblLoading;
    }
}
