namespace EV700Manager.UI
{
    partial class EmgRepeatItemSettingForm
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent()
        {
            this.cmbUpper = new System.Windows.Forms.ComboBox();
            this.lblRepeatTime = new System.Windows.Forms.Label();
            this.cmbLower = new System.Windows.Forms.ComboBox();
            this.cmbMiddle = new System.Windows.Forms.ComboBox();
            this.chkBusyDInterval = new System.Windows.Forms.CheckBox();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnDefault = new System.Windows.Forms.Button();
            this.chkOutput2 = new System.Windows.Forms.CheckBox();
            this.chkOutput1 = new System.Windows.Forms.CheckBox();
            this.chkVolume = new System.Windows.Forms.CheckBox();
            this.UdVolume = new System.Windows.Forms.NumericUpDown();
            this.lblVolume = new System.Windows.Forms.Label();
            this.cmbPriority = new System.Windows.Forms.ComboBox();
            this.lblOutput = new System.Windows.Forms.Label();
            this.lblPriority = new System.Windows.Forms.Label();
            this.lblInterval = new System.Windows.Forms.Label();
            this.lblUpper = new System.Windows.Forms.Label();
            this.txtPgName = new System.Windows.Forms.TextBox();
            this.lblPgName = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.lbldB = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.UdVolume)).BeginInit();
            this.SuspendLayout();
            // 
            // cmbUpper
            // 
            this.cmbUpper.FormattingEnabled = true;
            this.cmbUpper.Location = new System.Drawing.Point(352, 40);
            this.cmbUpper.Name = "cmbUpper";
            this.cmbUpper.Size = new System.Drawing.Size(80, 20);
            this.cmbUpper.TabIndex = 89;
            this.cmbUpper.SelectedIndexChanged += new System.EventHandler(this.cmbUpper_SelectedIndexChanged);
            // 
            // lblRepeatTime
            // 
            this.lblRepeatTime.Location = new System.Drawing.Point(256, 68);
            this.lblRepeatTime.Name = "lblRepeatTime";
            this.lblRepeatTime.Size = new System.Drawing.Size(96, 12);
            this.lblRepeatTime.TabIndex = 88;
            this.lblRepeatTime.Text = "label1";
            this.lblRepeatTime.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmbLower
            // 
            this.cmbLower.FormattingEnabled = true;
            this.cmbLower.Location = new System.Drawing.Point(352, 88);
            this.cmbLower.Name = "cmbLower";
            this.cmbLower.Size = new System.Drawing.Size(80, 20);
            this.cmbLower.TabIndex = 55;
            // 
            // cmbMiddle
            // 
            this.cmbMiddle.FormattingEnabled = true;
            this.cmbMiddle.Location = new System.Drawing.Point(352, 64);
            this.cmbMiddle.Name = "cmbMiddle";
            this.cmbMiddle.Size = new System.Drawing.Size(80, 20);
            this.cmbMiddle.TabIndex = 90;
            // 
            // chkBusyDInterval
            // 
            this.chkBusyDInterval.AutoSize = true;
            this.chkBusyDInterval.Location = new System.Drawing.Point(448, 92);
            this.chkBusyDInterval.Name = "chkBusyDInterval";
            this.chkBusyDInterval.Size = new System.Drawing.Size(15, 14);
            this.chkBusyDInterval.TabIndex = 57;
            this.chkBusyDInterval.UseVisualStyleBackColor = true;
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(686, 456);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(115, 30);
            this.btnSave.TabIndex = 87;
            this.btnSave.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnSave.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnDefault
            // 
            this.btnDefault.Location = new System.Drawing.Point(721, 7);
            this.btnDefault.Name = "btnDefault";
            this.btnDefault.Size = new System.Drawing.Size(80, 24);
            this.btnDefault.TabIndex = 49;
            this.btnDefault.UseVisualStyleBackColor = true;
            this.btnDefault.Click += new System.EventHandler(this.btnDefault_Click);
            // 
            // chkOutput2
            // 
            this.chkOutput2.AutoSize = true;
            this.chkOutput2.Location = new System.Drawing.Point(139, 184);
            this.chkOutput2.Name = "chkOutput2";
            this.chkOutput2.Size = new System.Drawing.Size(15, 14);
            this.chkOutput2.TabIndex = 64;
            this.chkOutput2.UseVisualStyleBackColor = true;
            // 
            // chkOutput1
            // 
            this.chkOutput1.AutoSize = true;
            this.chkOutput1.Location = new System.Drawing.Point(139, 168);
            this.chkOutput1.Name = "chkOutput1";
            this.chkOutput1.Size = new System.Drawing.Size(15, 14);
            this.chkOutput1.TabIndex = 63;
            this.chkOutput1.UseVisualStyleBackColor = true;
            // 
            // chkVolume
            // 
            this.chkVolume.AutoSize = true;
            this.chkVolume.Location = new System.Drawing.Point(237, 227);
            this.chkVolume.Name = "chkVolume";
            this.chkVolume.Size = new System.Drawing.Size(15, 14);
            this.chkVolume.TabIndex = 69;
            this.chkVolume.UseVisualStyleBackColor = true;
            // 
            // UdVolume
            // 
            this.UdVolume.Location = new System.Drawing.Point(139, 224);
            this.UdVolume.Name = "UdVolume";
            this.UdVolume.Size = new System.Drawing.Size(40, 19);
            this.UdVolume.TabIndex = 68;
            this.UdVolume.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.UdVolume.ValueChanged += new System.EventHandler(this.UdVolume_ValueChanged);
            // 
            // lblVolume
            // 
            this.lblVolume.AutoSize = true;
            this.lblVolume.Location = new System.Drawing.Point(16, 228);
            this.lblVolume.Name = "lblVolume";
            this.lblVolume.Size = new System.Drawing.Size(0, 12);
            this.lblVolume.TabIndex = 67;
            // 
            // cmbPriority
            // 
            this.cmbPriority.FormattingEnabled = true;
            this.cmbPriority.Location = new System.Drawing.Point(139, 141);
            this.cmbPriority.Name = "cmbPriority";
            this.cmbPriority.Size = new System.Drawing.Size(102, 20);
            this.cmbPriority.TabIndex = 61;
            // 
            // lblOutput
            // 
            this.lblOutput.AutoSize = true;
            this.lblOutput.Location = new System.Drawing.Point(16, 168);
            this.lblOutput.Name = "lblOutput";
            this.lblOutput.Size = new System.Drawing.Size(0, 12);
            this.lblOutput.TabIndex = 62;
            // 
            // lblPriority
            // 
            this.lblPriority.AutoSize = true;
            this.lblPriority.Location = new System.Drawing.Point(16, 145);
            this.lblPriority.Name = "lblPriority";
            this.lblPriority.Size = new System.Drawing.Size(0, 12);
            this.lblPriority.TabIndex = 60;
            // 
            // lblInterval
            // 
            this.lblInterval.Location = new System.Drawing.Point(256, 92);
            this.lblInterval.Name = "lblInterval";
            this.lblInterval.Size = new System.Drawing.Size(96, 12);
            this.lblInterval.TabIndex = 53;
            this.lblInterval.Text = "インターバル";
            this.lblInterval.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblUpper
            // 
            this.lblUpper.Location = new System.Drawing.Point(256, 44);
            this.lblUpper.Name = "lblUpper";
            this.lblUpper.Size = new System.Drawing.Size(96, 12);
            this.lblUpper.TabIndex = 52;
            this.lblUpper.Text = "くりかえし";
            this.lblUpper.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtPgName
            // 
            this.txtPgName.Location = new System.Drawing.Point(139, 8);
            this.txtPgName.MaxLength = 256;
            this.txtPgName.Name = "txtPgName";
            this.txtPgName.Size = new System.Drawing.Size(456, 19);
            this.txtPgName.TabIndex = 48;
            // 
            // lblPgName
            // 
            this.lblPgName.AutoSize = true;
            this.lblPgName.Location = new System.Drawing.Point(16, 12);
            this.lblPgName.Name = "lblPgName";
            this.lblPgName.Size = new System.Drawing.Size(0, 12);
            this.lblPgName.TabIndex = 47;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(180, 228);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(10, 12);
            this.label1.TabIndex = 99;
            this.label1.Text = "[";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbldB
            // 
            this.lbldB.Location = new System.Drawing.Point(184, 228);
            this.lbldB.Name = "lbldB";
            this.lbldB.Size = new System.Drawing.Size(45, 12);
            this.lbldB.TabIndex = 98;
            this.lbldB.Text = "-60dB]";
            this.lbldB.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // EmgRepeatItemSettingForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lbldB);
            this.Controls.Add(this.cmbUpper);
            this.Controls.Add(this.lblRepeatTime);
            this.Controls.Add(this.cmbLower);
            this.Controls.Add(this.cmbMiddle);
            this.Controls.Add(this.chkBusyDInterval);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnDefault);
            this.Controls.Add(this.chkOutput2);
            this.Controls.Add(this.chkOutput1);
            this.Controls.Add(this.chkVolume);
            this.Controls.Add(this.UdVolume);
            this.Controls.Add(this.lblVolume);
            this.Controls.Add(this.cmbPriority);
            this.Controls.Add(this.lblOutput);
            this.Controls.Add(this.lblPriority);
            this.Controls.Add(this.lblInterval);
            this.Controls.Add(this.lblUpper);
            this.Controls.Add(this.txtPgName);
            this.Controls.Add(this.lblPgName);
            this.Name = "EmgRepeatItemSettingForm";
            this.Size = new System.Drawing.Size(810, 490);
            ((System.ComponentModel.ISupportInitialize)(this.UdVolume)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ComboBox cmbUpper;
        private System.Windows.Forms.Label lblRepeatTime;
        private System.Windows.Forms.ComboBox cmbLower;
        private System.Windows.Forms.ComboBox cmbMiddle;
        private System.Windows.Forms.CheckBox chkBusyDInterval;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnDefault;
        private System.Windows.Forms.CheckBox chkOutput2;
        private System.Windows.Forms.CheckBox chkOutput1;
        private System.Windows.Forms.CheckBox chkVolume;
        private System.Windows.Forms.NumericUpDown UdVolume;
        private System.Windows.Forms.Label lblVolume;
        private System.Windows.Forms.ComboBox cmbPriority;
        private System.Windows.Forms.Label lblOutput;
        private System.Windows.Forms.Label lblPriority;
        private System.Windows.Forms.Label lblInterval;
        private System.Windows.Forms.Label lblUpper;
        public System.Windows.Forms.TextBox txtPgName;
        private System.Windows.Forms.Label lblPgName;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lbldB;
    }
}
