namespace EV700Manager.NetworkConfig
{
    partial class IPSettingCtrl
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.pnlDetect = new System.Windows.Forms.Panel();
            this.lblConnectable = new System.Windows.Forms.Label();
            this.lstConnectable = new System.Windows.Forms.ListBox();
            this.lblUnconnectable = new System.Windows.Forms.Label();
            this.lstUnconnectable = new System.Windows.Forms.ListBox();
            this.lblStatus = new System.Windows.Forms.Label();
            this.btnSearch = new System.Windows.Forms.Button();
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnIPSetting = new System.Windows.Forms.Button();
            this.btnTest = new System.Windows.Forms.Button();
            this.btnConnect = new System.Windows.Forms.Button();
            this.pnlUpdate = new System.Windows.Forms.Panel();
            this.lblVersion = new System.Windows.Forms.Label();
            this.progressUpdate = new System.Windows.Forms.ProgressBar();
            this.lblUpdateStatus = new System.Windows.Forms.Label();
            this.btnUpdate = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.pnlDetect.SuspendLayout();
            this.pnlUpdate.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblConnectable
            // 
            this.lblConnectable.Location = new System.Drawing.Point(12, 8);
            this.lblConnectable.Name = "lblConnectable";
            this.lblConnectable.Size = new System.Drawing.Size(600, 18);
            this.lblConnectable.Text = EV700Manager.Language.Resource.NW_CONNECTABLE_UNIT;
            // 
            // lstConnectable
            // 
            this.lstConnectable.Location = new System.Drawing.Point(12, 28);
            this.lstConnectable.Name = "lstConnectable";
            this.lstConnectable.Size = new System.Drawing.Size(600, 124);
            this.lstConnectable.TabIndex = 0;
            this.lstConnectable.SelectedIndexChanged += new System.EventHandler(this.lst_SelectedIndexChanged);
            // 
            // lblUnconnectable
            // 
            this.lblUnconnectable.Location = new System.Drawing.Point(12, 160);
            this.lblUnconnectable.Name = "lblUnconnectable";
            this.lblUnconnectable.Size = new System.Drawing.Size(600, 18);
            this.lblUnconnectable.Text = EV700Manager.Language.Resource.NW_UNCONNECTABLE_UNIT;
            // 
            // lstUnconnectable
            // 
            this.lstUnconnectable.Location = new System.Drawing.Point(12, 180);
            this.lstUnconnectable.Name = "lstUnconnectable";
            this.lstUnconnectable.Size = new System.Drawing.Size(600, 100);
            this.lstUnconnectable.TabIndex = 1;
            this.lstUnconnectable.SelectedIndexChanged += new System.EventHandler(this.lst_SelectedIndexChanged);
            // 
            // lblStatus
            // 
            this.lblStatus.Location = new System.Drawing.Point(12, 288);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(600, 36);
            // 
            // btnSearch
            // 
            this.btnSearch.Location = new System.Drawing.Point(624, 28);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(110, 28);
            this.btnSearch.TabIndex = 2;
            this.btnSearch.Text = "Search";
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new System.Drawing.Point(624, 62);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(110, 28);
            this.btnAdd.TabIndex = 3;
            this.btnAdd.Text = "Add";
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnIPSetting
            // 
            this.btnIPSetting.Location = new System.Drawing.Point(624, 96);
            this.btnIPSetting.Name = "btnIPSetting";
            this.btnIPSetting.Size = new System.Drawing.Size(110, 28);
            this.btnIPSetting.TabIndex = 4;
            this.btnIPSetting.Text = "IP setting";
            this.btnIPSetting.Click += new System.EventHandler(this.btnIPSetting_Click);
            // 
            // btnTest
            // 
            this.btnTest.Location = new System.Drawing.Point(624, 130);
            this.btnTest.Name = "btnTest";
            this.btnTest.Size = new System.Drawing.Size(110, 28);
            this.btnTest.TabIndex = 5;
            this.btnTest.Text = "Test";
            this.btnTest.Click += new System.EventHandler(this.btnTest_Click);
            // 
            // btnConnect
            // 
            this.btnConnect.Location = new System.Drawing.Point(624, 252);
            this.btnConnect.Name = "btnConnect";
            this.btnConnect.Size = new System.Drawing.Size(110, 28);
            this.btnConnect.TabIndex = 6;
            this.btnConnect.Text = "Connect";
            this.btnConnect.Click += new System.EventHandler(this.btnConnect_Click);
            // 
            // pnlDetect
            // 
            this.pnlDetect.Controls.AddRange(new System.Windows.Forms.Control[] { this.lblConnectable, this.lstConnectable, this.lblUnconnectable, this.lstUnconnectable, this.lblStatus, this.btnSearch, this.btnAdd, this.btnIPSetting, this.btnTest, this.btnConnect });
            this.pnlDetect.Location = new System.Drawing.Point(0, 0);
            this.pnlDetect.Name = "pnlDetect";
            this.pnlDetect.Size = new System.Drawing.Size(746, 330);
            // 
            // lblVersion
            // 
            this.lblVersion.Location = new System.Drawing.Point(12, 20);
            this.lblVersion.Name = "lblVersion";
            this.lblVersion.Size = new System.Drawing.Size(600, 20);
            // 
            // progressUpdate
            // 
            this.progressUpdate.Location = new System.Drawing.Point(12, 60);
            this.progressUpdate.Name = "progressUpdate";
            this.progressUpdate.Size = new System.Drawing.Size(600, 24);
            // 
            // lblUpdateStatus
            // 
            this.lblUpdateStatus.Location = new System.Drawing.Point(12, 100);
            this.lblUpdateStatus.Name = "lblUpdateStatus";
            this.lblUpdateStatus.Size = new System.Drawing.Size(600, 60);
            // 
            // btnUpdate
            // 
            this.btnUpdate.Location = new System.Drawing.Point(624, 58);
            this.btnUpdate.Name = "btnUpdate";
            this.btnUpdate.Size = new System.Drawing.Size(110, 28);
            this.btnUpdate.TabIndex = 0;
            this.btnUpdate.Text = "Update";
            this.btnUpdate.Click += new System.EventHandler(this.btnUpdate_Click);
            // 
            // pnlUpdate
            // 
            this.pnlUpdate.Controls.AddRange(new System.Windows.Forms.Control[] { this.lblVersion, this.progressUpdate, this.lblUpdateStatus, this.btnUpdate });
            this.pnlUpdate.Location = new System.Drawing.Point(0, 0);
            this.pnlUpdate.Name = "pnlUpdate";
            this.pnlUpdate.Size = new System.Drawing.Size(746, 330);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(624, 340);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(110, 28);
            this.btnCancel.TabIndex = 7;
            this.btnCancel.Text = EV700Manager.Language.Resource.MES_CANCEL;
            // 
            // IPSettingCtrl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(746, 380);
            this.Controls.Add(this.pnlDetect);
            this.Controls.Add(this.pnlUpdate);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "IPSettingCtrl";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Load += new System.EventHandler(this.IPSettingCtrl_Load);
            this.pnlDetect.ResumeLayout(false);
            this.pnlUpdate.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Panel pnlDetect;
        private System.Windows.Forms.Label lblConnectable;
        private System.Windows.Forms.ListBox lstConnectable;
        private System.Windows.Forms.Label lblUnconnectable;
        private System.Windows.Forms.ListBox lstUnconnectable;
        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.Button btnSearch;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.Button btnIPSetting;
        private System.Windows.Forms.Button btnTest;
        private System.Windows.Forms.Button btnConnect;
        private System.Windows.Forms.Panel pnlUpdate;
        private System.Windows.Forms.Label lblVersion;
        private System.Windows.Forms.ProgressBar progressUpdate;
        private System.Windows.Forms.Label lblUpdateStatus;
        private System.Windows.Forms.Button btnUpdate;
        private System.Windows.Forms.Button btnCancel;
    }
}
