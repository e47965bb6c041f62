namespace telraRen.SoftWare.Soft_Common
{
    partial class ctlLogBox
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

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctlLogBox));
            this.logs = new System.Windows.Forms.ListView();
            this.img = new System.Windows.Forms.ColumnHeader();
            this.time = new System.Windows.Forms.ColumnHeader();
            this.msg = new System.Windows.Forms.ColumnHeader();
            this.imgs = new System.Windows.Forms.ImageList(this.components);
            this.sfdDef = new System.Windows.Forms.SaveFileDialog();
            this.cmsLog = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.cmsLog_1 = new System.Windows.Forms.ToolStripMenuItem();
            this.cmsLog_2 = new System.Windows.Forms.ToolStripMenuItem();
            this.cmsLog_3 = new System.Windows.Forms.ToolStripMenuItem();
            this.cmsLog.SuspendLayout();
            this.SuspendLayout();
            // 
            // logs
            // 
            this.logs.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.img,
            this.time,
            this.msg});
            this.logs.ContextMenuStrip = this.cmsLog;
            this.logs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.logs.FullRowSelect = true;
            this.logs.GridLines = true;
            this.logs.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.logs.Location = new System.Drawing.Point(0, 0);
            this.logs.MultiSelect = false;
            this.logs.Name = "logs";
            this.logs.Size = new System.Drawing.Size(245, 164);
            this.logs.SmallImageList = this.imgs;
            this.logs.TabIndex = 0;
            this.logs.UseCompatibleStateImageBehavior = false;
            this.logs.View = System.Windows.Forms.View.Details;
            this.logs.SelectedIndexChanged += new System.EventHandler(this.logs_SelectedIndexChanged);
            this.logs.SizeChanged += new System.EventHandler(this.logs_SizeChanged);
            // 
            // img
            // 
            this.img.Text = "";
            this.img.Width = 24;
            // 
            // time
            // 
            this.time.Text = "时间";
            this.time.Width = 90;
            // 
            // msg
            // 
            this.msg.Text = "日志";
            this.msg.Width = 100;
            // 
            // imgs
            // 
            this.imgs.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgs.ImageStream")));
            this.imgs.TransparentColor = System.Drawing.Color.Transparent;
            this.imgs.Images.SetKeyName(0, "a1");
            this.imgs.Images.SetKeyName(1, "a2");
            this.imgs.Images.SetKeyName(2, "a3");
            this.imgs.Images.SetKeyName(3, "b1");
            this.imgs.Images.SetKeyName(4, "b2");
            this.imgs.Images.SetKeyName(5, "b3");
            this.imgs.Images.SetKeyName(6, "b4");
            this.imgs.Images.SetKeyName(7, "c1");
            this.imgs.Images.SetKeyName(8, "c2");
            this.imgs.Images.SetKeyName(9, "c3");
            // 
            // sfdDef
            // 
            this.sfdDef.FileName = "日志.txt";
            this.sfdDef.Filter = "文本文件|*.txt";
            // 
            // cmsLog
            // 
            this.cmsLog.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmsLog_1,
            this.cmsLog_2,
            this.cmsLog_3});
            this.cmsLog.Name = "cmsLog";
            this.cmsLog.Size = new System.Drawing.Size(167, 92);
            // 
            // cmsLog_1
            // 
            this.cmsLog_1.Name = "cmsLog_1";
            this.cmsLog_1.Size = new System.Drawing.Size(166, 22);
            this.cmsLog_1.Text = "保存日志到剪切板";
            this.cmsLog_1.Click += new System.EventHandler(this.cmsLog_1_Click);
            // 
            // cmsLog_2
            // 
            this.cmsLog_2.Name = "cmsLog_2";
            this.cmsLog_2.Size = new System.Drawing.Size(166, 22);
            this.cmsLog_2.Text = "保存日志到文件";
            this.cmsLog_2.Click += new System.EventHandler(this.cmsLog_2_Click);
            // 
            // cmsLog_3
            // 
            this.cmsLog_3.Name = "cmsLog_3";
            this.cmsLog_3.Size = new System.Drawing.Size(166, 22);
            this.cmsLog_3.Text = "清理现有日志";
            this.cmsLog_3.Click += new System.EventHandler(this.cmsLog_3_Click);
            // 
            // ctlLogBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.logs);
            this.Name = "ctlLogBox";
            this.Size = new System.Drawing.Size(245, 164);
            this.Load += new System.EventHandler(this.ctlLogBox_Load);
            this.cmsLog.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ListView logs;
        private System.Windows.Forms.ImageList imgs;
        private System.Windows.Forms.ColumnHeader img;
        private System.Windows.Forms.ColumnHeader time;
        private System.Windows.Forms.ColumnHeader msg;
        private System.Windows.Forms.SaveFileDialog sfdDef;
        private System.Windows.Forms.ToolStripMenuItem cmsLog_1;
        private System.Windows.Forms.ToolStripMenuItem cmsLog_2;
        private System.Windows.Forms.ToolStripMenuItem cmsLog_3;
        public System.Windows.Forms.ContextMenuStrip cmsLog;
    }
}
