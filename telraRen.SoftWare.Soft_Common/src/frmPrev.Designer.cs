namespace telraRen.SoftWare.Soft_Common
{
    partial class frmPrev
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmPrev));
            this.btnClose = new System.Windows.Forms.Button();
            this.btnSn = new System.Windows.Forms.Button();
            this.picMovie = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.picMovie)).BeginInit();
            this.SuspendLayout();
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(263, 135);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(164, 23);
            this.btnClose.TabIndex = 1;
            this.btnClose.Text = "我知道了,继续试用";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnSn
            // 
            this.btnSn.Location = new System.Drawing.Point(123, 135);
            this.btnSn.Name = "btnSn";
            this.btnSn.Size = new System.Drawing.Size(125, 23);
            this.btnSn.TabIndex = 2;
            this.btnSn.Text = "输入正版序列号";
            this.btnSn.UseVisualStyleBackColor = true;
            this.btnSn.Click += new System.EventHandler(this.btnSn_Click);
            // 
            // picMovie
            // 
            this.picMovie.Image = ((System.Drawing.Image)(resources.GetObject("picMovie.Image")));
            this.picMovie.Location = new System.Drawing.Point(0, 0);
            this.picMovie.Name = "picMovie";
            this.picMovie.Size = new System.Drawing.Size(450, 120);
            this.picMovie.TabIndex = 3;
            this.picMovie.TabStop = false;
            this.picMovie.Visible = false;
            // 
            // frmPrev
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(449, 173);
            this.Controls.Add(this.picMovie);
            this.Controls.Add(this.btnSn);
            this.Controls.Add(this.btnClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmPrev";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "试用版提示...";
            this.Load += new System.EventHandler(this.frmPrev_Load);
            ((System.ComponentModel.ISupportInitialize)(this.picMovie)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Button btnSn;
        private System.Windows.Forms.PictureBox picMovie;
    }
}
