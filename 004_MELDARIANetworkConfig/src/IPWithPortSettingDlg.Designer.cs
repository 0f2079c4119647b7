namespace MELDARIA.NetworkConfig {
	partial class IPWithPortSettingDlg {
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows フォーム デザイナーで生成されたコード

		private void InitializeComponent() {
			this.m_lblHost = new System.Windows.Forms.Label();
			this.m_btnOK = new System.Windows.Forms.Button();
			this.m_btnCancel = new System.Windows.Forms.Button();
			this.m_tbHost1 = new System.Windows.Forms.MaskedTextBox();
			this.m_tbHost2 = new System.Windows.Forms.MaskedTextBox();
			this.m_tbHost3 = new System.Windows.Forms.MaskedTextBox();
			this.m_tbHost4 = new System.Windows.Forms.MaskedTextBox();
			this.m_tbPortNo = new System.Windows.Forms.MaskedTextBox();
			this.m_lblPortNo = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// m_lblHost
			// 
			this.m_lblHost.AutoSize = true;
			this.m_lblHost.Location = new System.Drawing.Point(49, 14);
			this.m_lblHost.Name = "m_lblHost";
			this.m_lblHost.Size = new System.Drawing.Size(61, 12);
			this.m_lblHost.TabIndex = 0;
			this.m_lblHost.Text = "IP Address";
			// 
			// m_btnOK
			// 
			this.m_btnOK.Location = new System.Drawing.Point(57, 84);
			this.m_btnOK.Name = "m_btnOK";
			this.m_btnOK.Size = new System.Drawing.Size(96, 28);
			this.m_btnOK.TabIndex = 7;
			this.m_btnOK.Text = "OK";
			this.m_btnOK.UseVisualStyleBackColor = true;
			this.m_btnOK.Click += new System.EventHandler(this.m_btnOK_Click);
			// 
			// m_btnCancel
			// 
			this.m_btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.m_btnCancel.Location = new System.Drawing.Point(159, 85);
			this.m_btnCancel.Name = "m_btnCancel";
			this.m_btnCancel.Size = new System.Drawing.Size(96, 28);
			this.m_btnCancel.TabIndex = 8;
			this.m_btnCancel.Text = "キャンセル";
			this.m_btnCancel.UseVisualStyleBackColor = true;
			// 
			// m_tbHost1
			// 
			this.m_tbHost1.Enabled = false;
			this.m_tbHost1.Location = new System.Drawing.Point(116, 11);
			this.m_tbHost1.Mask = "999";
			this.m_tbHost1.Name = "m_tbHost1";
			this.m_tbHost1.PromptChar = ' ';
			this.m_tbHost1.Size = new System.Drawing.Size(31, 19);
			this.m_tbHost1.TabIndex = 1;
			this.m_tbHost1.TextChanged += new System.EventHandler(this.OnTextChanged);
			this.m_tbHost1.Enter += new System.EventHandler(this.EnterFocus);
			this.m_tbHost1.Leave += new System.EventHandler(this.LeaveFocus);
			this.m_tbHost1.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.OnPreviewKeyDown);
			this.m_tbHost1.Validating += new System.ComponentModel.CancelEventHandler(this.OnValidating);
			// 
			// m_tbHost2
			// 
			this.m_tbHost2.Enabled = false;
			this.m_tbHost2.Location = new System.Drawing.Point(153, 11);
			this.m_tbHost2.Mask = "999";
			this.m_tbHost2.Name = "m_tbHost2";
			this.m_tbHost2.PromptChar = ' ';
			this.m_tbHost2.Size = new System.Drawing.Size(31, 19);
			this.m_tbHost2.TabIndex = 2;
			this.m_tbHost2.TextChanged += new System.EventHandler(this.OnTextChanged);
			this.m_tbHost2.Enter += new System.EventHandler(this.EnterFocus);
			this.m_tbHost2.Leave += new System.EventHandler(this.LeaveFocus);
			this.m_tbHost2.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.OnPreviewKeyDown);
			// 
			// m_tbHost3
			// 
			this.m_tbHost3.Enabled = false;
			this.m_tbHost3.Location = new System.Drawing.Point(190, 11);
			this.m_tbHost3.Mask = "999";
			this.m_tbHost3.Name = "m_tbHost3";
			this.m_tbHost3.PromptChar = ' ';
			this.m_tbHost3.Size = new System.Drawing.Size(31, 19);
			this.m_tbHost3.TabIndex = 3;
			this.m_tbHost3.TextChanged += new System.EventHandler(this.OnTextChanged);
			this.m_tbHost3.Enter += new System.EventHandler(this.EnterFocus);
			this.m_tbHost3.Leave += new System.EventHandler(this.LeaveFocus);
			this.m_tbHost3.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.OnPreviewKeyDown);
			// 
			// m_tbHost4
			// 
			this.m_tbHost4.Enabled = false;
			this.m_tbHost4.Location = new System.Drawing.Point(227, 11);
			this.m_tbHost4.Mask = "999";
			this.m_tbHost4.Name = "m_tbHost4";
			this.m_tbHost4.PromptChar = ' ';
			this.m_tbHost4.Size = new System.Drawing.Size(31, 19);
			this.m_tbHost4.TabIndex = 4;
			this.m_tbHost4.TextChanged += new System.EventHandler(this.OnTextChanged);
			this.m_tbHost4.Enter += new System.EventHandler(this.EnterFocus);
			this.m_tbHost4.Leave += new System.EventHandler(this.LeaveFocus);
			this.m_tbHost4.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.OnPreviewKeyDown);
			// 
			// m_tbPortNo
			// 
			this.m_tbPortNo.Enabled = false;
			this.m_tbPortNo.Location = new System.Drawing.Point(116, 47);
			this.m_tbPortNo.Mask = "99999";
			this.m_tbPortNo.Name = "m_tbPortNo";
			this.m_tbPortNo.Size = new System.Drawing.Size(45, 19);
			this.m_tbPortNo.TabIndex = 6;
			// 
			// m_lblPortNo
			// 
			this.m_lblPortNo.AutoSize = true;
			this.m_lblPortNo.Location = new System.Drawing.Point(64, 50);
			this.m_lblPortNo.Name = "m_lblPortNo";
			this.m_lblPortNo.Size = new System.Drawing.Size(46, 12);
			this.m_lblPortNo.TabIndex = 5;
			this.m_lblPortNo.Text = "Port No.";
			// 
			// IPWithPortSettingDlg
			// 
			this.AcceptButton = this.m_btnOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.m_btnCancel;
			this.ClientSize = new System.Drawing.Size(313, 125);
			this.Controls.Add(this.m_tbPortNo);
			this.Controls.Add(this.m_lblPortNo);
			this.Controls.Add(this.m_tbHost4);
			this.Controls.Add(this.m_tbHost3);
			this.Controls.Add(this.m_tbHost2);
			this.Controls.Add(this.m_tbHost1);
			this.Controls.Add(this.m_btnCancel);
			this.Controls.Add(this.m_btnOK);
			this.Controls.Add(this.m_lblHost);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "IPWithPortSettingDlg";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "接続先の追加";
			this.Activated += new System.EventHandler(this.IPWithPortSettingDlg_Activated);
			this.Load += new System.EventHandler(this.IPWithPortSettingDlg_Load);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.Label m_lblHost;
		private System.Windows.Forms.Button m_btnOK;
		private System.Windows.Forms.Button m_btnCancel;
		private System.Windows.Forms.MaskedTextBox m_tbHost1;
		private System.Windows.Forms.MaskedTextBox m_tbHost2;
		private System.Windows.Forms.MaskedTextBox m_tbHost3;
		private System.Windows.Forms.MaskedTextBox m_tbHost4;
		private System.Windows.Forms.MaskedTextBox m_tbPortNo;
		private System.Windows.Forms.Label m_lblPortNo;
	}
}
