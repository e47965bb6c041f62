namespace telraRen.SoftWare.Soft_Common
{
    partial class frmSkin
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSkin));
            this.picPreview = new System.Windows.Forms.PictureBox();
            this.btnSave = new System.Windows.Forms.Button();
            this.tsDef = new System.Windows.Forms.ToolStrip();
            this.btnDefault = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.picPreview)).BeginInit();
            this.SuspendLayout();
            // 
            // picPreview
            // 
            this.picPreview.Location = new System.Drawing.Point(346, 20);
            this.picPreview.Name = "picPreview";
            this.picPreview.Size = new System.Drawing.Size(300, 208);
            this.picPreview.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picPreview.TabIndex = 0;
            this.picPreview.TabStop = false;
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(480, 238);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(166, 23);
            this.btnSave.TabIndex = 1;
            this.btnSave.Text = "确认使用此外观";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // tsDef
            // 
            this.tsDef.AutoSize = false;
            this.tsDef.Dock = System.Windows.Forms.DockStyle.None;
            this.tsDef.ImageScalingSize = new System.Drawing.Size(100, 73);
            this.tsDef.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
            this.tsDef.Location = new System.Drawing.Point(10, 10);
            this.tsDef.Name = "tsDef";
            this.tsDef.Size = new System.Drawing.Size(320, 251);
            this.tsDef.TabIndex = 2;
            this.tsDef.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.tsDef_ItemClicked);
            // 
            // btnDefault
            // 
            this.btnDefault.Location = new System.Drawing.Point(346, 239);
            this.btnDefault.Name = "btnDefault";
            this.btnDefault.Size = new System.Drawing.Size(117, 23);
            this.btnDefault.TabIndex = 3;
            this.btnDefault.Text = "Windows默认外观";
            this.btnDefault.UseVisualStyleBackColor = true;
            this.btnDefault.Click += new System.EventHandler(this.btnDefault_Click);
            // 
            // frmSkin
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(658, 272);
            this.Controls.Add(this.btnDefault);
            this.Controls.Add(this.tsDef);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.picPreview);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSkin";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "更换显示外观";
            this.Load += new System.EventHandler(this.frmSkin_Load);
            ((System.ComponentModel.ISupportInitialize)(this.picPreview)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.PictureBox picPreview;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.ToolStrip tsDef;
        private System.Windows.Forms.Button btnDefault;
    }
}
