namespace MELDARIA.NetworkConfig {
	partial class PortSettingDlg {
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose( bool disposing ) {
			if ( disposing && ( components != null ) ) {
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows フォーム デザイナーで生成されたコード

		private void InitializeComponent() {
			this.m_lblPortNo = new System.Windows.Forms.Label();
			this.m_btnOK = new System.Windows.Forms.Button();
			this.m_btnCancel = new System.Windows.Forms.Button();
			this.m_tbPortNo = new System.Windows.Forms.MaskedTextBox();
			this.SuspendLayout();
			// 
			// m_lblPortNo
			// 
			this.m_lblPortNo.AutoSize = true;
			this.m_lblPortNo.Location = new System.Drawing.Point( 59, 18 );
			this.m_lblPortNo.Name = "m_lblPortNo";
			this.m_lblPortNo.Size = new System.Drawing.Size( 46, 12 );
			this.m_lblPortNo.TabIndex = 0;
			this.m_lblPortNo.Text = "Port No.";
			// 
			// m_btnOK
			// 
			this.m_btnOK.Location = new System.Drawing.Point( 22, 57 );
			this.m_btnOK.Name = "m_btnOK";
			this.m_btnOK.Size = new System.Drawing.Size( 96, 28 );
			this.m_btnOK.TabIndex = 1;
			this.m_btnOK.Text = "OK";
			this.m_btnOK.UseVisualStyleBackColor = true;
			this.m_btnOK.Click += new System.EventHandler( this.m_btnOK_Click );
			// 
			// m_btnCancel
			// 
			this.m_btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.m_btnCancel.Location = new System.Drawing.Point( 124, 57 );
			this.m_btnCancel.Name = "m_btnCancel";
			this.m_btnCancel.Size = new System.Drawing.Size( 96, 28 );
			this.m_btnCancel.TabIndex = 2;
			this.m_btnCancel.Text = "キャンセル";
			this.m_btnCancel.UseVisualStyleBackColor = true;
			// 
			// m_tbPortNo
			// 
			this.m_tbPortNo.Enabled = false;
			this.m_tbPortNo.Location = new System.Drawing.Point( 111, 15 );
			this.m_tbPortNo.Mask = "99999";
			this.m_tbPortNo.Name = "m_tbPortNo";
			this.m_tbPortNo.Size = new System.Drawing.Size( 45, 19 );
			this.m_tbPortNo.TabIndex = 3;
			this.m_tbPortNo.TextChanged += new System.EventHandler( this.m_tbPortNo_TextChanged );
			this.m_tbPortNo.Enter += new System.EventHandler( this.m_tbPortNo_Leave );
			this.m_tbPortNo.Leave += new System.EventHandler( this.m_tbPortNo_Leave );
			// 
			// PortSettingDlg
			// 
			this.AcceptButton = this.m_btnOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 12F );
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.m_btnCancel;
			this.ClientSize = new System.Drawing.Size( 243, 97 );
			this.Controls.Add( this.m_tbPortNo );
			this.Controls.Add( this.m_btnCancel );
			this.Controls.Add( this.m_btnOK );
			this.Controls.Add( this.m_lblPortNo );
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "PortSettingDlg";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "制御用ポート番号の指定";
			this.Activated += new System.EventHandler( this.PortSettingDlg_Activated );
			this.Load += new System.EventHandler( this.PortSettingDlg_Load );
			this.ResumeLayout( false );
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.Label m_lblPortNo;
		private System.Windows.Forms.Button m_btnOK;
		private System.Windows.Forms.Button m_btnCancel;
		private System.Windows.Forms.MaskedTextBox m_tbPortNo;
	}
}
