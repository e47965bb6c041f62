namespace telraRen.SoftWare.Soft_Common
{
    partial class frmMsgs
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMsgs));
            this.btnClose = new System.Windows.Forms.Button();
            this.logs = new System.Windows.Forms.ListView();
            this.img = new System.Windows.Forms.ColumnHeader();
            this.time = new System.Windows.Forms.ColumnHeader();
            this.msg = new System.Windows.Forms.ColumnHeader();
            this.gbdef = new System.Windows.Forms.GroupBox();
            this.btnTest = new System.Windows.Forms.Button();
            this.lInfo = new System.Windows.Forms.Label();
            this.gbdef.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.Location = new System.Drawing.Point(512, 20);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(86, 23);
            this.btnClose.TabIndex = 1;
            this.btnClose.Text = "关闭";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // logs
            // 
            this.logs.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.logs.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.img,
            this.time,
            this.msg});
            this.logs.FullRowSelect = true;
            this.logs.GridLines = true;
            this.logs.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.logs.Location = new System.Drawing.Point(8, 8);
            this.logs.MultiSelect = false;
            this.logs.Name = "logs";
            this.logs.Size = new System.Drawing.Size(616, 239);
            this.logs.TabIndex = 2;
            this.logs.UseCompatibleStateImageBehavior = false;
            this.logs.View = System.Windows.Forms.View.Details;
            this.logs.SelectedIndexChanged += new System.EventHandler(this.logs_SelectedIndexChanged);
            // 
            // img
            // 
            this.img.Text = "";
            this.img.Width = 24;
            // 
            // time
            // 
            this.time.Text = "时间";
            this.time.Width = 150;
            // 
            // msg
            // 
            this.msg.Text = "提醒消息";
            this.msg.Width = 300;
            // 
            // gbdef
            // 
            this.gbdef.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.gbdef.Controls.Add(this.btnTest);
            this.gbdef.Controls.Add(this.lInfo);
            this.gbdef.Controls.Add(this.btnClose);
            this.gbdef.Location = new System.Drawing.Point(8, 244);
            this.gbdef.Name = "gbdef";
            this.gbdef.Size = new System.Drawing.Size(616, 56);
            this.gbdef.TabIndex = 3;
            this.gbdef.TabStop = false;
            // 
            // btnTest
            // 
            this.btnTest.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnTest.Location = new System.Drawing.Point(420, 20);
            this.btnTest.Name = "btnTest";
            this.btnTest.Size = new System.Drawing.Size(86, 23);
            this.btnTest.TabIndex = 3;
            this.btnTest.Text = "效果测试";
            this.btnTest.UseVisualStyleBackColor = true;
            this.btnTest.Click += new System.EventHandler(this.btnTest_Click);
            // 
            // lInfo
            // 
            this.lInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lInfo.Location = new System.Drawing.Point(13, 14);
            this.lInfo.Name = "lInfo";
            this.lInfo.Size = new System.Drawing.Size(403, 33);
            this.lInfo.TabIndex = 2;
            this.lInfo.Text = "...";
            this.lInfo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // frmMsgs
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(636, 303);
            this.Controls.Add(this.gbdef);
            this.Controls.Add(this.logs);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmMsgs";
            this.Text = "提醒消息历史记录";
            this.Load += new System.EventHandler(this.frmMsgs_Load);
            this.Resize += new System.EventHandler(this.frmMsgs_Resize);
            this.gbdef.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.ListView logs;
        private System.Windows.Forms.ColumnHeader img;
        private System.Windows.Forms.ColumnHeader time;
        private System.Windows.Forms.ColumnHeader msg;
        private System.Windows.Forms.GroupBox gbdef;
        private System.Windows.Forms.Label lInfo;
        private System.Windows.Forms.Button btnTest;
    }
}
