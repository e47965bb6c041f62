namespace SoftHost
{
    partial class frmHost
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
            this.logBox = new telraRen.SoftWare.Soft_Common.ctlLogBox();
            this.pnlButtons = new System.Windows.Forms.FlowLayoutPanel();
            this.btnHelp = new System.Windows.Forms.Button();
            this.btnSkin = new System.Windows.Forms.Button();
            this.btnKeyboard = new System.Windows.Forms.Button();
            this.btnMsgs = new System.Windows.Forms.Button();
            this.btnUpdate = new System.Windows.Forms.Button();
            this.btnPrev = new System.Windows.Forms.Button();
            this.pnlButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // logBox
            // 
            this.logBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.logBox.Location = new System.Drawing.Point(0, 35);
            this.logBox.Name = "logBox";
            this.logBox.Size = new System.Drawing.Size(560, 265);
            this.logBox.TabIndex = 1;
            // 
            // pnlButtons
            // 
            this.pnlButtons.Controls.Add(this.btnHelp);
            this.pnlButtons.Controls.Add(this.btnSkin);
            this.pnlButtons.Controls.Add(this.btnKeyboard);
            this.pnlButtons.Controls.Add(this.btnMsgs);
            this.pnlButtons.Controls.Add(this.btnUpdate);
            this.pnlButtons.Controls.Add(this.btnPrev);
            this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlButtons.Location = new System.Drawing.Point(0, 0);
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Size = new System.Drawing.Size(560, 35);
            this.pnlButtons.TabIndex = 0;
            // 
            // btnHelp
            // 
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Size = new System.Drawing.Size(85, 25);
            this.btnHelp.TabIndex = 0;
            this.btnHelp.Text = "帮助";
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // btnSkin
            // 
            this.btnSkin.Name = "btnSkin";
            this.btnSkin.Size = new System.Drawing.Size(85, 25);
            this.btnSkin.TabIndex = 1;
            this.btnSkin.Text = "外观";
            this.btnSkin.Click += new System.EventHandler(this.btnSkin_Click);
            // 
            // btnKeyboard
            // 
            this.btnKeyboard.Name = "btnKeyboard";
            this.btnKeyboard.Size = new System.Drawing.Size(85, 25);
            this.btnKeyboard.TabIndex = 2;
            this.btnKeyboard.Text = "软键盘";
            this.btnKeyboard.Click += new System.EventHandler(this.btnKeyboard_Click);
            // 
            // btnMsgs
            // 
            this.btnMsgs.Name = "btnMsgs";
            this.btnMsgs.Size = new System.Drawing.Size(85, 25);
            this.btnMsgs.TabIndex = 3;
            this.btnMsgs.Text = "消息记录";
            this.btnMsgs.Click += new System.EventHandler(this.btnMsgs_Click);
            // 
            // btnUpdate
            // 
            this.btnUpdate.Name = "btnUpdate";
            this.btnUpdate.Size = new System.Drawing.Size(85, 25);
            this.btnUpdate.TabIndex = 4;
            this.btnUpdate.Text = "检查更新";
            this.btnUpdate.Click += new System.EventHandler(this.btnUpdate_Click);
            // 
            // btnPrev
            // 
            this.btnPrev.Name = "btnPrev";
            this.btnPrev.Size = new System.Drawing.Size(85, 25);
            this.btnPrev.TabIndex = 5;
            this.btnPrev.Text = "试用提示";
            this.btnPrev.Click += new System.EventHandler(this.btnPrev_Click);
            // 
            // frmHost
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(560, 300);
            this.Controls.Add(this.logBox);
            this.Controls.Add(this.pnlButtons);
            this.Name = "frmHost";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "示例宿主程序";
            this.Load += new System.EventHandler(this.frmHost_Load);
            this.pnlButtons.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private telraRen.SoftWare.Soft_Common.ctlLogBox logBox;
        private System.Windows.Forms.FlowLayoutPanel pnlButtons;
        private System.Windows.Forms.Button btnHelp;
        private System.Windows.Forms.Button btnSkin;
        private System.Windows.Forms.Button btnKeyboard;
        private System.Windows.Forms.Button btnMsgs;
        private System.Windows.Forms.Button btnUpdate;
        private System.Windows.Forms.Button btnPrev;
    }
}
