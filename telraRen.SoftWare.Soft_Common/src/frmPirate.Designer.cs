namespace telraRen.SoftWare.Soft_Common
{
    partial class frmPirate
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

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmPirate));
            this.lInfo1 = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.btnOk = new System.Windows.Forms.Button();
            this.lInfo2 = new System.Windows.Forms.Label();
            this.lblAbout2 = new System.Windows.Forms.Label();
            this.llaSoft = new System.Windows.Forms.LinkLabel();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // lInfo1
            // 
            this.lInfo1.AutoSize = true;
            this.lInfo1.Location = new System.Drawing.Point(139, 29);
            this.lInfo1.Name = "lInfo1";
            this.lInfo1.Size = new System.Drawing.Size(185, 12);
            this.lInfo1.TabIndex = 0;
            this.lInfo1.Text = "本软件您的使用授权是非法盗版。";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(43, 29);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(57, 50);
            this.pictureBox1.TabIndex = 1;
            this.pictureBox1.TabStop = false;
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(343, 104);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(102, 23);
            this.btnOk.TabIndex = 2;
            this.btnOk.Text = "关 闭";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // lInfo2
            // 
            this.lInfo2.AutoSize = true;
            this.lInfo2.Location = new System.Drawing.Point(138, 54);
            this.lInfo2.Name = "lInfo2";
            this.lInfo2.Size = new System.Drawing.Size(245, 12);
            this.lInfo2.TabIndex = 3;
            this.lInfo2.Text = "请立即访问官方站点并联系软件开发商举报。";
            // 
            // lblAbout2
            // 
            this.lblAbout2.AutoSize = true;
            this.lblAbout2.Location = new System.Drawing.Point(30, 109);
            this.lblAbout2.Name = "lblAbout2";
            this.lblAbout2.Size = new System.Drawing.Size(59, 12);
            this.lblAbout2.TabIndex = 15;
            this.lblAbout2.Text = "官方网站:";
            // 
            // llaSoft
            // 
            this.llaSoft.AutoSize = true;
            this.llaSoft.LinkColor = System.Drawing.Color.Navy;
            this.llaSoft.Location = new System.Drawing.Point(95, 109);
            this.llaSoft.Name = "llaSoft";
            this.llaSoft.Size = new System.Drawing.Size(119, 12);
            this.llaSoft.TabIndex = 14;
            this.llaSoft.TabStop = true;
            this.llaSoft.Text = "http://www.vendor.example";
            this.llaSoft.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llaSoft_LinkClicked);
            // 
            // frmPirate
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(468, 139);
            this.Controls.Add(this.lblAbout2);
            this.Controls.Add(this.llaSoft);
            this.Controls.Add(this.lInfo2);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.lInfo1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmPirate";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "盗版提示";
            this.Load += new System.EventHandler(this.frmPirate_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmPirate_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lInfo1;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Label lInfo2;
        private System.Windows.Forms.Label lblAbout2;
        private System.Windows.Forms.LinkLabel llaSoft;
    }
}
