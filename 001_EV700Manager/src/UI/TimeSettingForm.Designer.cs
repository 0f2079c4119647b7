namespace EV700Manager.UI
{
    partial class TimeSettingForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lblInfoTitle = new System.Windows.Forms.Label();
            this.gbTop = new System.Windows.Forms.GroupBox();
            this.lblSecond = new System.Windows.Forms.Label();
            this.lblMinute = new System.Windows.Forms.Label();
            this.lblHour = new System.Windows.Forms.Label();
            this.lblDay = new System.Windows.Forms.Label();
            this.lblMonth = new System.Windows.Forms.Label();
            this.lblYear = new System.Windows.Forms.Label();
            this.UdSecond = new System.Windows.Forms.NumericUpDown();
            this.UdMinute = new System.Windows.Forms.NumericUpDown();
            this.UdHour = new System.Windows.Forms.NumericUpDown();
            this.UdDay = new System.Windows.Forms.NumericUpDown();
            this.UdMonth = new System.Windows.Forms.NumericUpDown();
            this.UdYear = new System.Windows.Forms.NumericUpDown();
            this.btnSetting = new System.Windows.Forms.Button();
            this.gbBottom = new System.Windows.Forms.GroupBox();
            this.txtPcTime = new System.Windows.Forms.TextBox();
            this.btnPcTimeAcquisition = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.gbTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.UdSecond)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.UdMinute)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.UdHour)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.UdDay)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.UdMonth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.UdYear)).BeginInit();
            this.gbBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblInfoTitle
            // 
            this.lblInfoTitle.AutoSize = true;
            this.lblInfoTitle.Location = new System.Drawing.Point(9, 10);
            this.lblInfoTitle.Name = "lblInfoTitle";
            this.lblInfoTitle.Size = new System.Drawing.Size(0, 12);
            this.lblInfoTitle.TabIndex = 0;
            // 
            // gbTop
            // 
            this.gbTop.Controls.Add(this.lblSecond);
            this.gbTop.Controls.Add(this.lblMinute);
            this.gbTop.Controls.Add(this.lblHour);
            this.gbTop.Controls.Add(this.lblDay);
            this.gbTop.Controls.Add(this.lblMonth);
            this.gbTop.Controls.Add(this.lblYear);
            this.gbTop.Controls.Add(this.UdSecond);
            this.gbTop.Controls.Add(this.UdMinute);
            this.gbTop.Controls.Add(this.UdHour);
            this.gbTop.Controls.Add(this.UdDay);
            this.gbTop.Controls.Add(this.UdMonth);
            this.gbTop.Controls.Add(this.UdYear);
            this.gbTop.Controls.Add(this.btnSetting);
            this.gbTop.Location = new System.Drawing.Point(9, 37);
            this.gbTop.Name = "gbTop";
            this.gbTop.Size = new System.Drawing.Size(449, 112);
            this.gbTop.TabIndex = 1;
            this.gbTop.TabStop = false;
            // 
            // lblSecond
            // 
            this.lblSecond.AutoSize = true;
            this.lblSecond.Location = new System.Drawing.Point(265, 72);
            this.lblSecond.Name = "lblSecond";
            this.lblSecond.Size = new System.Drawing.Size(0, 12);
            this.lblSecond.TabIndex = 12;
            // 
            // lblMinute
            // 
            this.lblMinute.AutoSize = true;
            this.lblMinute.Location = new System.Drawing.Point(166, 72);
            this.lblMinute.Name = "lblMinute";
            this.lblMinute.Size = new System.Drawing.Size(0, 12);
            this.lblMinute.TabIndex = 11;
            // 
            // lblHour
            // 
            this.lblHour.AutoSize = true;
            this.lblHour.Location = new System.Drawing.Point(75, 72);
            this.lblHour.Name = "lblHour";
            this.lblHour.Size = new System.Drawing.Size(0, 12);
            this.lblHour.TabIndex = 10;
            // 
            // lblDay
            // 
            this.lblDay.AutoSize = true;
            this.lblDay.Location = new System.Drawing.Point(265, 30);
            this.lblDay.Name = "lblDay";
            this.lblDay.Size = new System.Drawing.Size(0, 12);
            this.lblDay.TabIndex = 9;
            // 
            // lblMonth
            // 
            this.lblMonth.AutoSize = true;
            this.lblMonth.Location = new System.Drawing.Point(166, 30);
            this.lblMonth.Name = "lblMonth";
            this.lblMonth.Size = new System.Drawing.Size(0, 12);
            this.lblMonth.TabIndex = 8;
            // 
            // lblYear
            // 
            this.lblYear.AutoSize = true;
            this.lblYear.Location = new System.Drawing.Point(75, 30);
            this.lblYear.Name = "lblYear";
            this.lblYear.Size = new System.Drawing.Size(0, 12);
            this.lblYear.TabIndex = 7;
            // 
            // UdSecond
            // 
            this.UdSecond.Location = new System.Drawing.Point(211, 69);
            this.UdSecond.Maximum = new decimal(new int[] { 59, 0, 0, 0 });
            this.UdSecond.Name = "UdSecond";
            this.UdSecond.Size = new System.Drawing.Size(40, 19);
            this.UdSecond.TabIndex = 6;
            this.UdSecond.Value = new decimal(new int[] { 59, 0, 0, 0 });
            // 
            // UdMinute
            // 
            this.UdMinute.Location = new System.Drawing.Point(119, 69);
            this.UdMinute.Maximum = new decimal(new int[] { 59, 0, 0, 0 });
            this.UdMinute.Name = "UdMinute";
            this.UdMinute.Size = new System.Drawing.Size(40, 19);
            this.UdMinute.TabIndex = 5;
            this.UdMinute.Value = new decimal(new int[] { 59, 0, 0, 0 });
            // 
            // UdHour
            // 
            this.UdHour.Location = new System.Drawing.Point(17, 69);
            this.UdHour.Maximum = new decimal(new int[] { 23, 0, 0, 0 });
            this.UdHour.Name = "UdHour";
            this.UdHour.Size = new System.Drawing.Size(40, 19);
            this.UdHour.TabIndex = 4;
            this.UdHour.Value = new decimal(new int[] { 23, 0, 0, 0 });
            // 
            // UdDay
            // 
            this.UdDay.Location = new System.Drawing.Point(211, 27);
            this.UdDay.Maximum = new decimal(new int[] { 31, 0, 0, 0 });
            this.UdDay.Name = "UdDay";
            this.UdDay.Size = new System.Drawing.Size(40, 19);
            this.UdDay.TabIndex = 3;
            this.UdDay.Value = new decimal(new int[] { 31, 0, 0, 0 });
            // 
            // UdMonth
            // 
            this.UdMonth.Location = new System.Drawing.Point(119, 27);
            this.UdMonth.Maximum = new decimal(new int[] { 12, 0, 0, 0 });
            this.UdMonth.Name = "UdMonth";
            this.UdMonth.Size = new System.Drawing.Size(40, 19);
            this.UdMonth.TabIndex = 2;
            this.UdMonth.Value = new decimal(new int[] { 12, 0, 0, 0 });
            this.UdMonth.ValueChanged += new System.EventHandler(this.Ud_ValueChanged);
            // 
            // UdYear
            // 
            this.UdYear.Location = new System.Drawing.Point(17, 27);
            this.UdYear.Maximum = new decimal(new int[] { 2099, 0, 0, 0 });
            this.UdYear.Minimum = new decimal(new int[] { 2000, 0, 0, 0 });
            this.UdYear.Name = "UdYear";
            this.UdYear.Size = new System.Drawing.Size(45, 19);
            this.UdYear.TabIndex = 1;
            this.UdYear.Value = new decimal(new int[] { 2099, 0, 0, 0 });
            this.UdYear.ValueChanged += new System.EventHandler(this.Ud_ValueChanged);
            // 
            // btnSetting
            // 
            this.btnSetting.Location = new System.Drawing.Point(338, 42);
            this.btnSetting.Name = "btnSetting";
            this.btnSetting.Size = new System.Drawing.Size(75, 32);
            this.btnSetting.TabIndex = 0;
            this.btnSetting.UseVisualStyleBackColor = true;
            this.btnSetting.Click += new System.EventHandler(this.btnSetting_Click);
            // 
            // gbBottom
            // 
            this.gbBottom.Controls.Add(this.txtPcTime);
            this.gbBottom.Controls.Add(this.btnPcTimeAcquisition);
            this.gbBottom.Location = new System.Drawing.Point(10, 160);
            this.gbBottom.Name = "gbBottom";
            this.gbBottom.Size = new System.Drawing.Size(449, 71);
            this.gbBottom.TabIndex = 2;
            this.gbBottom.TabStop = false;
            // 
            // txtPcTime
            // 
            this.txtPcTime.Enabled = false;
            this.txtPcTime.Location = new System.Drawing.Point(22, 29);
            this.txtPcTime.Name = "txtPcTime";
            this.txtPcTime.Size = new System.Drawing.Size(265, 19);
            this.txtPcTime.TabIndex = 1;
            // 
            // btnPcTimeAcquisition
            // 
            this.btnPcTimeAcquisition.Location = new System.Drawing.Point(318, 23);
            this.btnPcTimeAcquisition.Name = "btnPcTimeAcquisition";
            this.btnPcTimeAcquisition.Size = new System.Drawing.Size(114, 30);
            this.btnPcTimeAcquisition.TabIndex = 0;
            this.btnPcTimeAcquisition.UseVisualStyleBackColor = true;
            this.btnPcTimeAcquisition.Click += new System.EventHandler(this.btnPcTimeAcquisition_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(328, 237);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(114, 30);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // TimeSettingForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(469, 275);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.gbBottom);
            this.Controls.Add(this.gbTop);
            this.Controls.Add(this.lblInfoTitle);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Name = "TimeSettingForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.TimeSettingForm_FormClosed);
            this.Load += new System.EventHandler(this.TimeSettingForm_Load);
            this.gbTop.ResumeLayout(false);
            this.gbTop.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.UdSecond)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.UdMinute)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.UdHour)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.UdDay)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.UdMonth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.UdYear)).EndInit();
            this.gbBottom.ResumeLayout(false);
            this.gbBottom.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblInfoTitle;
        private System.Windows.Forms.GroupBox gbTop;
        private System.Windows.Forms.Label lblSecond;
        private System.Windows.Forms.Label lblMinute;
        private System.Windows.Forms.Label lblHour;
        private System.Windows.Forms.Label lblDay;
        private System.Windows.Forms.Label lblMonth;
        private System.Windows.Forms.Label lblYear;
        private System.Windows.Forms.NumericUpDown UdSecond;
        private System.Windows.Forms.NumericUpDown UdMinute;
        private System.Windows.Forms.NumericUpDown UdHour;
        private System.Windows.Forms.NumericUpDown UdDay;
        private System.Windows.Forms.NumericUpDown UdMonth;
        private System.Windows.Forms.NumericUpDown UdYear;
        private System.Windows.Forms.Button btnSetting;
        private System.Windows.Forms.GroupBox gbBottom;
        private System.Windows.Forms.TextBox txtPcTime;
        private System.Windows.Forms.Button btnPcTimeAcquisition;
        private System.Windows.Forms.Button btnCancel;
    }
}
