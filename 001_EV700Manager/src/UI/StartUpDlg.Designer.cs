namespace EV700Manager.UI
{
    partial class StartUpDlg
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StartUpDlg));
            this.lblInfoTitle = new System.Windows.Forms.Label();
            this.lblDetail = new System.Windows.Forms.Label();
            this.btnOk = new System.Windows.Forms.Button();
            this.chkNotDispStartDlg = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // lblInfoTitle
            // 
            this.lblInfoTitle.AutoSize = true;
            this.lblInfoTitle.Location = new System.Drawing.Point(16, 16);
            this.lblInfoTitle.Name = "lblInfoTitle";
            this.lblInfoTitle.Size = new System.Drawing.Size(0, 12);
            this.lblInfoTitle.TabIndex = 0;
            // 
            // lblDetail
            // 
            this.lblDetail.Location = new System.Drawing.Point(29, 40);
            this.lblDetail.Name = "lblDetail";
            this.lblDetail.Size = new System.Drawing.Size(390, 180);
            this.lblDetail.TabIndex = 1;
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(172, 273);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(110, 32);
            this.btnOk.TabIndex = 3;
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // chkNotDispStartDlg
            // 
            this.chkNotDispStartDlg.AutoSize = true;
            this.chkNotDispStartDlg.Location = new System.Drawing.Point(31, 251);
            this.chkNotDispStartDlg.Name = "chkNotDispStartDlg";
            this.chkNotDispStartDlg.Size = new System.Drawing.Size(15, 14);
            this.chkNotDispStartDlg.TabIndex = 4;
            this.chkNotDispStartDlg.UseVisualStyleBackColor = true;
            // 
            // StartUpDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(444, 317);
            this.Controls.Add(this.chkNotDispStartDlg);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.lblDetail);
            this.Controls.Add(this.lblInfoTitle);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "StartUpDlg";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Load += new System.EventHandler(this.StartUpDlg_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblInfoTitle;
        private System.Windows.Forms.Label lblDetail;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.CheckBox chkNotDispStartDlg;
    }
}
