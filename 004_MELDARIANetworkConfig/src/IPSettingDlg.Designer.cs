namespace MELDARIA.NetworkConfig
{
    partial class IPSettingDlg
    {
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージリソースを破棄する場合は true を設定し、破棄しない場合は false を。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナによって生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.m_lblHost = new System.Windows.Forms.Label();
            this.m_btnOK = new System.Windows.Forms.Button();
            this.m_btnCancel = new System.Windows.Forms.Button();
            this.m_tbHost1 = new System.Windows.Forms.MaskedTextBox();
            this.m_tbHost2 = new System.Windows.Forms.MaskedTextBox();
            this.m_tbHost3 = new System.Windows.Forms.MaskedTextBox();
            this.m_tbHost4 = new System.Windows.Forms.MaskedTextBox();
            this.m_lblSubnet = new System.Windows.Forms.Label();
            this.m_tbSubnet1 = new System.Windows.Forms.MaskedTextBox();
            this.m_tbSubnet2 = new System.Windows.Forms.MaskedTextBox();
            this.m_tbSubnet3 = new System.Windows.Forms.MaskedTextBox();
            this.m_tbSubnet4 = new System.Windows.Forms.MaskedTextBox();
            this.m_lblDG = new System.Windows.Forms.Label();
            this.m_tbDG1 = new System.Windows.Forms.MaskedTextBox();
            this.m_tbDG2 = new System.Windows.Forms.MaskedTextBox();
            this.m_tbDG3 = new System.Windows.Forms.MaskedTextBox();
            this.m_tbDG4 = new System.Windows.Forms.MaskedTextBox();
            this.m_chkIsEditGWEnabled = new System.Windows.Forms.CheckBox();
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
            this.m_btnOK.Location = new System.Drawing.Point(57, 133);
            this.m_btnOK.Name = "m_btnOK";
            this.m_btnOK.Size = new System.Drawing.Size(96, 28);
            this.m_btnOK.TabIndex = 12;
            this.m_btnOK.Text = "OK";
            this.m_btnOK.UseVisualStyleBackColor = true;
            this.m_btnOK.Click += new System.EventHandler(this.m_btnOK_Click);
            // 
            // m_btnCancel
            // 
            this.m_btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_btnCancel.Location = new System.Drawing.Point(159, 133);
            this.m_btnCancel.Name = "m_btnCancel";
            this.m_btnCancel.Size = new System.Drawing.Size(96, 28);
            this.m_btnCancel.TabIndex = 13;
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
            this.m_tbHost1.TabIndex = 0;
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
            this.m_tbHost2.TabIndex = 1;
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
            this.m_tbHost3.TabIndex = 2;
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
            this.m_tbHost4.TabIndex = 3;
            this.m_tbHost4.TextChanged += new System.EventHandler(this.OnTextChanged);
            this.m_tbHost4.Enter += new System.EventHandler(this.EnterFocus);
            this.m_tbHost4.Leave += new System.EventHandler(this.LeaveFocus);
            this.m_tbHost4.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.OnPreviewKeyDown);
            // 
            // m_lblSubnet
            // 
            this.m_lblSubnet.AutoSize = true;
            this.m_lblSubnet.Location = new System.Drawing.Point(40, 44);
            this.m_lblSubnet.Name = "m_lblSubnet";
            this.m_lblSubnet.Size = new System.Drawing.Size(71, 12);
            this.m_lblSubnet.TabIndex = 0;
            this.m_lblSubnet.Text = "Subnet Mask";
            // 
            // m_tbSubnet1
            // 
            this.m_tbSubnet1.Enabled = false;
            this.m_tbSubnet1.Location = new System.Drawing.Point(116, 41);
            this.m_tbSubnet1.Mask = "999";
            this.m_tbSubnet1.Name = "m_tbSubnet1";
            this.m_tbSubnet1.PromptChar = ' ';
            this.m_tbSubnet1.Size = new System.Drawing.Size(31, 19);
            this.m_tbSubnet1.TabIndex = 4;
            this.m_tbSubnet1.TextChanged += new System.EventHandler(this.OnTextChanged);
            this.m_tbSubnet1.Enter += new System.EventHandler(this.EnterFocus);
            this.m_tbSubnet1.Leave += new System.EventHandler(this.LeaveFocus);
            this.m_tbSubnet1.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.OnPreviewKeyDown);
            // 
            // m_tbSubnet2
            // 
            this.m_tbSubnet2.Enabled = false;
            this.m_tbSubnet2.Location = new System.Drawing.Point(153, 41);
            this.m_tbSubnet2.Mask = "999";
            this.m_tbSubnet2.Name = "m_tbSubnet2";
            this.m_tbSubnet2.PromptChar = ' ';
            this.m_tbSubnet2.Size = new System.Drawing.Size(31, 19);
            this.m_tbSubnet2.TabIndex = 5;
            this.m_tbSubnet2.TextChanged += new System.EventHandler(this.OnTextChanged);
            this.m_tbSubnet2.Enter += new System.EventHandler(this.EnterFocus);
            this.m_tbSubnet2.Leave += new System.EventHandler(this.LeaveFocus);
            this.m_tbSubnet2.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.OnPreviewKeyDown);
            // 
            // m_tbSubnet3
            // 
            this.m_tbSubnet3.Enabled = false;
            this.m_tbSubnet3.Location = new System.Drawing.Point(190, 41);
            this.m_tbSubnet3.Mask = "999";
            this.m_tbSubnet3.Name = "m_tbSubnet3";
            this.m_tbSubnet3.PromptChar = ' ';
            this.m_tbSubnet3.Size = new System.Drawing.Size(31, 19);
            this.m_tbSubnet3.TabIndex = 6;
            this.m_tbSubnet3.TextChanged += new System.EventHandler(this.OnTextChanged);
            this.m_tbSubnet3.Enter += new System.EventHandler(this.EnterFocus);
            this.m_tbSubnet3.Leave += new System.EventHandler(this.LeaveFocus);
            this.m_tbSubnet3.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.OnPreviewKeyDown);
            // 
            // m_tbSubnet4
            // 
            this.m_tbSubnet4.Enabled = false;
            this.m_tbSubnet4.Location = new System.Drawing.Point(227, 41);
            this.m_tbSubnet4.Mask = "999";
            this.m_tbSubnet4.Name = "m_tbSubnet4";
            this.m_tbSubnet4.PromptChar = ' ';
            this.m_tbSubnet4.Size = new System.Drawing.Size(31, 19);
            this.m_tbSubnet4.TabIndex = 7;
            this.m_tbSubnet4.TextChanged += new System.EventHandler(this.OnTextChanged);
            this.m_tbSubnet4.Enter += new System.EventHandler(this.EnterFocus);
            this.m_tbSubnet4.Leave += new System.EventHandler(this.LeaveFocus);
            this.m_tbSubnet4.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.OnPreviewKeyDown);
            // 
            // m_lblDG
            // 
            this.m_lblDG.AutoSize = true;
            this.m_lblDG.Location = new System.Drawing.Point(21, 75);
            this.m_lblDG.Name = "m_lblDG";
            this.m_lblDG.Size = new System.Drawing.Size(90, 12);
            this.m_lblDG.TabIndex = 0;
            this.m_lblDG.Text = "Default Gateway";
            // 
            // m_tbDG1
            // 
            this.m_tbDG1.Enabled = false;
            this.m_tbDG1.Location = new System.Drawing.Point(116, 72);
            this.m_tbDG1.Mask = "999";
            this.m_tbDG1.Name = "m_tbDG1";
            this.m_tbDG1.PromptChar = ' ';
            this.m_tbDG1.Size = new System.Drawing.Size(31, 19);
            this.m_tbDG1.TabIndex = 8;
            this.m_tbDG1.TextChanged += new System.EventHandler(this.OnTextChanged);
            this.m_tbDG1.Enter += new System.EventHandler(this.EnterFocus);
            this.m_tbDG1.Leave += new System.EventHandler(this.LeaveFocus);
            this.m_tbDG1.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.OnPreviewKeyDown);
            // 
            // m_tbDG2
            // 
            this.m_tbDG2.Enabled = false;
            this.m_tbDG2.Location = new System.Drawing.Point(153, 72);
            this.m_tbDG2.Mask = "999";
            this.m_tbDG2.Name = "m_tbDG2";
            this.m_tbDG2.PromptChar = ' ';
            this.m_tbDG2.Size = new System.Drawing.Size(31, 19);
            this.m_tbDG2.TabIndex = 9;
            this.m_tbDG2.TextChanged += new System.EventHandler(this.OnTextChanged);
            this.m_tbDG2.Enter += new System.EventHandler(this.EnterFocus);
            this.m_tbDG2.Leave += new System.EventHandler(this.LeaveFocus);
            this.m_tbDG2.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.OnPreviewKeyDown);
            // 
            // m_tbDG3
            // 
            this.m_tbDG3.Enabled = false;
            this.m_tbDG3.Location = new System.Drawing.Point(190, 72);
            this.m_tbDG3.Mask = "999";
            this.m_tbDG3.Name = "m_tbDG3";
            this.m_tbDG3.PromptChar = ' ';
            this.m_tbDG3.Size = new System.Drawing.Size(31, 19);
            this.m_tbDG3.TabIndex = 10;
            this.m_tbDG3.TextChanged += new System.EventHandler(this.OnTextChanged);
            this.m_tbDG3.Enter += new System.EventHandler(this.EnterFocus);
            this.m_tbDG3.Leave += new System.EventHandler(this.LeaveFocus);
            this.m_tbDG3.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.OnPreviewKeyDown);
            // 
            // m_tbDG4
            // 
            this.m_tbDG4.Enabled = false;
            this.m_tbDG4.Location = new System.Drawing.Point(227, 72);
            this.m_tbDG4.Mask = "999";
            this.m_tbDG4.Name = "m_tbDG4";
            this.m_tbDG4.PromptChar = ' ';
            this.m_tbDG4.Size = new System.Drawing.Size(31, 19);
            this.m_tbDG4.TabIndex = 11;
            this.m_tbDG4.TextChanged += new System.EventHandler(this.OnTextChanged);
            this.m_tbDG4.Enter += new System.EventHandler(this.EnterFocus);
            this.m_tbDG4.Leave += new System.EventHandler(this.LeaveFocus);
            this.m_tbDG4.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.OnPreviewKeyDown);
            // 
            // m_chkIsEditGWEnabled
            // 
            this.m_chkIsEditGWEnabled.AutoSize = true;
            this.m_chkIsEditGWEnabled.Location = new System.Drawing.Point(23, 108);
            this.m_chkIsEditGWEnabled.Name = "m_chkIsEditGWEnabled";
            this.m_chkIsEditGWEnabled.Size = new System.Drawing.Size(204, 16);
            this.m_chkIsEditGWEnabled.TabIndex = 14;
            this.m_chkIsEditGWEnabled.Text = "Default Gatewayの編集を有効にする";
            this.m_chkIsEditGWEnabled.UseVisualStyleBackColor = true;
            this.m_chkIsEditGWEnabled.CheckedChanged += new System.EventHandler(this.m_chkIsEditGWEnabled_CheckedChanged);
            // 
            // IPSettingDlg
            // 
            this.AcceptButton = this.m_btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.m_btnCancel;
            this.ClientSize = new System.Drawing.Size(313, 173);
            this.Controls.Add(this.m_chkIsEditGWEnabled);
            this.Controls.Add(this.m_tbDG4);
            this.Controls.Add(this.m_tbSubnet4);
            this.Controls.Add(this.m_tbHost4);
            this.Controls.Add(this.m_tbDG3);
            this.Controls.Add(this.m_tbSubnet3);
            this.Controls.Add(this.m_tbHost3);
            this.Controls.Add(this.m_tbDG2);
            this.Controls.Add(this.m_tbSubnet2);
            this.Controls.Add(this.m_tbHost2);
            this.Controls.Add(this.m_tbDG1);
            this.Controls.Add(this.m_tbSubnet1);
            this.Controls.Add(this.m_tbHost1);
            this.Controls.Add(this.m_btnCancel);
            this.Controls.Add(this.m_btnOK);
            this.Controls.Add(this.m_lblDG);
            this.Controls.Add(this.m_lblSubnet);
            this.Controls.Add(this.m_lblHost);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "IPSettingDlg";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "接続先の追加";
            this.Activated += new System.EventHandler(this.IPSettingDlg_Activated);
            this.Load += new System.EventHandler(this.IPSettingDlg_Load);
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
        private System.Windows.Forms.Label m_lblSubnet;
        private System.Windows.Forms.MaskedTextBox m_tbSubnet1;
        private System.Windows.Forms.MaskedTextBox m_tbSubnet2;
        private System.Windows.Forms.MaskedTextBox m_tbSubnet3;
        private System.Windows.Forms.MaskedTextBox m_tbSubnet4;
        private System.Windows.Forms.Label m_lblDG;
        private System.Windows.Forms.MaskedTextBox m_tbDG1;
        private System.Windows.Forms.MaskedTextBox m_tbDG2;
        private System.Windows.Forms.MaskedTextBox m_tbDG3;
        private System.Windows.Forms.MaskedTextBox m_tbDG4;
        private System.Windows.Forms.CheckBox m_chkIsEditGWEnabled;
    }
}
