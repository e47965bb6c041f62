namespace telraRen.SoftWare.Soft_Common
{
    partial class ctlKeyboard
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctlKeyboard));
            this.flpDef = new System.Windows.Forms.FlowLayoutPanel();
            this.btnKong = new System.Windows.Forms.Button();
            this.btnDel = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.txtValue = new System.Windows.Forms.TextBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // flpDef
            // 
            this.flpDef.Location = new System.Drawing.Point(12, 36);
            this.flpDef.Name = "flpDef";
            this.flpDef.Size = new System.Drawing.Size(545, 215);
            this.flpDef.TabIndex = 0;
            // 
            // btnKong
            // 
            this.btnKong.Location = new System.Drawing.Point(12, 257);
            this.btnKong.Name = "btnKong";
            this.btnKong.Size = new System.Drawing.Size(354, 23);
            this.btnKong.TabIndex = 1;
            this.btnKong.Text = "空   格";
            this.btnKong.UseVisualStyleBackColor = true;
            this.btnKong.Click += new System.EventHandler(this.btnKong_Click);
            // 
            // btnDel
            // 
            this.btnDel.Location = new System.Drawing.Point(480, 9);
            this.btnDel.Name = "btnDel";
            this.btnDel.Size = new System.Drawing.Size(75, 23);
            this.btnDel.TabIndex = 3;
            this.btnDel.Text = "清除重写";
            this.btnDel.UseVisualStyleBackColor = true;
            this.btnDel.Click += new System.EventHandler(this.btnDel_Click);
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(471, 257);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(86, 23);
            this.btnOk.TabIndex = 0;
            this.btnOk.Text = "确定输入";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // txtValue
            // 
            this.txtValue.Location = new System.Drawing.Point(12, 10);
            this.txtValue.Name = "txtValue";
            this.txtValue.PasswordChar = '*';
            this.txtValue.ReadOnly = true;
            this.txtValue.Size = new System.Drawing.Size(464, 21);
            this.txtValue.TabIndex = 10;
            this.txtValue.TabStop = false;
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(407, 257);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(58, 23);
            this.btnCancel.TabIndex = 11;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // ctlKeyboard
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(567, 293);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.txtValue);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnDel);
            this.Controls.Add(this.btnKong);
            this.Controls.Add(this.flpDef);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ctlKeyboard";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "安全软键盘";
            this.Load += new System.EventHandler(this.ctlKeyboard_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.FlowLayoutPanel flpDef;
        private System.Windows.Forms.Button btnKong;
        private System.Windows.Forms.Button btnDel;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.TextBox txtValue;
        private System.Windows.Forms.Button btnCancel;
    }
}
