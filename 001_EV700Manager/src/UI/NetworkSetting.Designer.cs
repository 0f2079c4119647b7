namespace EV700Manager.UI
{
    partial class NetworkSetting
    {
        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.lblIPAddress = new System.Windows.Forms.Label();
            this.txtIPAddress = new System.Windows.Forms.TextBox();
            this.lblSubnetMask = new System.Windows.Forms.Label();
            this.txtSubnetMask = new System.Windows.Forms.TextBox();
            this.lblDefaultGateway = new System.Windows.Forms.Label();
            this.txtDefaultGateway = new System.Windows.Forms.TextBox();
            this.lblHttpPort = new System.Windows.Forms.Label();
            this.txtHttpPort = new System.Windows.Forms.TextBox();
            this.lblFtpControlPort = new System.Windows.Forms.Label();
            this.txtFtpControlPort = new System.Windows.Forms.TextBox();
            this.lblFtpDataPort = new System.Windows.Forms.Label();
            this.txtFtpDataPort = new System.Windows.Forms.TextBox();
            this.lblControlPort = new System.Windows.Forms.Label();
            this.txtControlPort = new System.Windows.Forms.TextBox();
            this.lblName = new System.Windows.Forms.Label();
            this.txtName = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // lblIPAddress
            // 
            this.lblIPAddress.Location = new System.Drawing.Point(40, 40);
            this.lblIPAddress.Name = "lblIPAddress";
            this.lblIPAddress.Size = new System.Drawing.Size(220, 20);
            this.lblIPAddress.Text = "IP address";
            // 
            // txtIPAddress
            // 
            this.txtIPAddress.Location = new System.Drawing.Point(270, 40);
            this.txtIPAddress.MaxLength = 15;
            this.txtIPAddress.Name = "txtIPAddress";
            this.txtIPAddress.Size = new System.Drawing.Size(160, 19);
            this.txtIPAddress.TabIndex = 0;
            // 
            // lblSubnetMask
            // 
            this.lblSubnetMask.Location = new System.Drawing.Point(40, 72);
            this.lblSubnetMask.Name = "lblSubnetMask";
            this.lblSubnetMask.Size = new System.Drawing.Size(220, 20);
            this.lblSubnetMask.Text = "Subnet mask";
            // 
            // txtSubnetMask
            // 
            this.txtSubnetMask.Location = new System.Drawing.Point(270, 72);
            this.txtSubnetMask.MaxLength = 15;
            this.txtSubnetMask.Name = "txtSubnetMask";
            this.txtSubnetMask.Size = new System.Drawing.Size(160, 19);
            this.txtSubnetMask.TabIndex = 1;
            // 
            // lblDefaultGateway
            // 
            this.lblDefaultGateway.Location = new System.Drawing.Point(40, 104);
            this.lblDefaultGateway.Name = "lblDefaultGateway";
            this.lblDefaultGateway.Size = new System.Drawing.Size(220, 20);
            this.lblDefaultGateway.Text = "Default gateway";
            // 
            // txtDefaultGateway
            // 
            this.txtDefaultGateway.Location = new System.Drawing.Point(270, 104);
            this.txtDefaultGateway.MaxLength = 15;
            this.txtDefaultGateway.Name = "txtDefaultGateway";
            this.txtDefaultGateway.Size = new System.Drawing.Size(160, 19);
            this.txtDefaultGateway.TabIndex = 2;
            // 
            // lblHttpPort
            // 
            this.lblHttpPort.Location = new System.Drawing.Point(40, 136);
            this.lblHttpPort.Name = "lblHttpPort";
            this.lblHttpPort.Size = new System.Drawing.Size(220, 20);
            this.lblHttpPort.Text = "HTTP port";
            // 
            // txtHttpPort
            // 
            this.txtHttpPort.Location = new System.Drawing.Point(270, 136);
            this.txtHttpPort.MaxLength = 5;
            this.txtHttpPort.Name = "txtHttpPort";
            this.txtHttpPort.Size = new System.Drawing.Size(160, 19);
            this.txtHttpPort.TabIndex = 3;
            // 
            // lblFtpControlPort
            // 
            this.lblFtpControlPort.Location = new System.Drawing.Point(40, 168);
            this.lblFtpControlPort.Name = "lblFtpControlPort";
            this.lblFtpControlPort.Size = new System.Drawing.Size(220, 20);
            this.lblFtpControlPort.Text = "FTP control port";
            // 
            // txtFtpControlPort
            // 
            this.txtFtpControlPort.Location = new System.Drawing.Point(270, 168);
            this.txtFtpControlPort.MaxLength = 5;
            this.txtFtpControlPort.Name = "txtFtpControlPort";
            this.txtFtpControlPort.Size = new System.Drawing.Size(160, 19);
            this.txtFtpControlPort.TabIndex = 4;
            // 
            // lblFtpDataPort
            // 
            this.lblFtpDataPort.Location = new System.Drawing.Point(40, 200);
            this.lblFtpDataPort.Name = "lblFtpDataPort";
            this.lblFtpDataPort.Size = new System.Drawing.Size(220, 20);
            this.lblFtpDataPort.Text = "FTP data port";
            // 
            // txtFtpDataPort
            // 
            this.txtFtpDataPort.Location = new System.Drawing.Point(270, 200);
            this.txtFtpDataPort.MaxLength = 5;
            this.txtFtpDataPort.Name = "txtFtpDataPort";
            this.txtFtpDataPort.Size = new System.Drawing.Size(160, 19);
            this.txtFtpDataPort.TabIndex = 5;
            // 
            // lblControlPort
            // 
            this.lblControlPort.Location = new System.Drawing.Point(40, 232);
            this.lblControlPort.Name = "lblControlPort";
            this.lblControlPort.Size = new System.Drawing.Size(220, 20);
            this.lblControlPort.Text = "Control port";
            // 
            // txtControlPort
            // 
            this.txtControlPort.Location = new System.Drawing.Point(270, 232);
            this.txtControlPort.MaxLength = 5;
            this.txtControlPort.Name = "txtControlPort";
            this.txtControlPort.Size = new System.Drawing.Size(160, 19);
            this.txtControlPort.TabIndex = 6;
            // 
            // lblName
            // 
            this.lblName.Location = new System.Drawing.Point(40, 264);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(220, 20);
            this.lblName.Text = "Name";
            // 
            // txtName
            // 
            this.txtName.Location = new System.Drawing.Point(270, 264);
            this.txtName.MaxLength = 32;
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(160, 19);
            this.txtName.TabIndex = 7;
            // 
            // NetworkSetting
            // 
            this.Controls.Add(this.lblIPAddress);
            this.Controls.Add(this.txtIPAddress);
            this.Controls.Add(this.lblSubnetMask);
            this.Controls.Add(this.txtSubnetMask);
            this.Controls.Add(this.lblDefaultGateway);
            this.Controls.Add(this.txtDefaultGateway);
            this.Controls.Add(this.lblHttpPort);
            this.Controls.Add(this.txtHttpPort);
            this.Controls.Add(this.lblFtpControlPort);
            this.Controls.Add(this.txtFtpControlPort);
            this.Controls.Add(this.lblFtpDataPort);
            this.Controls.Add(this.txtFtpDataPort);
            this.Controls.Add(this.lblControlPort);
            this.Controls.Add(this.txtControlPort);
            this.Controls.Add(this.lblName);
            this.Controls.Add(this.txtName);
            this.Name = "NetworkSetting";
            this.Size = new System.Drawing.Size(1000, 600);
            this.Load += new System.EventHandler(this.NetworkSetting_Load);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Label lblIPAddress;
        private System.Windows.Forms.TextBox txtIPAddress;
        private System.Windows.Forms.Label lblSubnetMask;
        private System.Windows.Forms.TextBox txtSubnetMask;
        private System.Windows.Forms.Label lblDefaultGateway;
        private System.Windows.Forms.TextBox txtDefaultGateway;
        private System.Windows.Forms.Label lblHttpPort;
        private System.Windows.Forms.TextBox txtHttpPort;
        private System.Windows.Forms.Label lblFtpControlPort;
        private System.Windows.Forms.TextBox txtFtpControlPort;
        private System.Windows.Forms.Label lblFtpDataPort;
        private System.Windows.Forms.TextBox txtFtpDataPort;
        private System.Windows.Forms.Label lblControlPort;
        private System.Windows.Forms.TextBox txtControlPort;
        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.TextBox txtName;
    }
}
