namespace EV700Manager.UI
{
    partial class Streaming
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.pnlView = new System.Windows.Forms.Panel();
            this.cmbBroadcastSpec = new System.Windows.Forms.ComboBox();
            this.lblBroadcastSpec = new System.Windows.Forms.Label();
            this.lblPacketSize = new System.Windows.Forms.Label();
            this.cmbPacketSize = new System.Windows.Forms.ComboBox();
            this.lblHz = new System.Windows.Forms.Label();
            this.lblByte = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.txtVoicePort = new System.Windows.Forms.TextBox();
            this.txtVoiceMulticast = new IPTextBox();
            this.txtControlMulticast = new IPTextBox();
            this.lblStreaming = new System.Windows.Forms.Label();
            this.lblControlPort = new System.Windows.Forms.Label();
            this.groupBox = new System.Windows.Forms.GroupBox();
            this.cmbTarget = new System.Windows.Forms.ComboBox();
            this.lblSubtitle = new System.Windows.Forms.Label();
            this.lblSubInfo1 = new System.Windows.Forms.Label();
            this.btnSelect = new System.Windows.Forms.Button();
            this.lblSubInfo2 = new System.Windows.Forms.Label();
            this.lblTarget = new System.Windows.Forms.Label();
            this.lblSystem = new System.Windows.Forms.Label();
            this.cmbSystem = new System.Windows.Forms.ComboBox();
            this.dgvStreaming = new System.Windows.Forms.DataGridView();
            this.txtControlPort = new System.Windows.Forms.TextBox();
            this.lblDestination = new System.Windows.Forms.Label();
            this.lblDestinationInfo = new System.Windows.Forms.Label();
            this.lblVoicePort = new System.Windows.Forms.Label();
            this.lblControlMulticast = new System.Windows.Forms.Label();
            this.lblVoiceMulticast = new System.Windows.Forms.Label();
            this.rdioOn = new System.Windows.Forms.RadioButton();
            this.rdioOff = new System.Windows.Forms.RadioButton();
            this.lblInfoTitle = new System.Windows.Forms.Label();
            this.pnlView.SuspendLayout();
            this.panel1.SuspendLayout();
            this.groupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvStreaming)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlView
            // 
            this.pnlView.Controls.Add(this.cmbBroadcastSpec);
            this.pnlView.Controls.Add(this.lblBroadcastSpec);
            this.pnlView.Controls.Add(this.lblPacketSize);
            this.pnlView.Controls.Add(this.cmbPacketSize);
            this.pnlView.Controls.Add(this.lblHz);
            this.pnlView.Controls.Add(this.lblByte);
            this.pnlView.Controls.Add(this.panel1);
            this.pnlView.Location = new System.Drawing.Point(40, 68);
            this.pnlView.Name = "pnlView";
            this.pnlView.Size = new System.Drawing.Size(872, 440);
            this.pnlView.TabIndex = 4;
            // 
            // cmbBroadcastSpec
            // 
            this.cmbBroadcastSpec.FormattingEnabled = true;
            this.cmbBroadcastSpec.Location = new System.Drawing.Point(224, 8);
            this.cmbBroadcastSpec.Name = "cmbBroadcastSpec";
            this.cmbBroadcastSpec.Size = new System.Drawing.Size(121, 20);
            this.cmbBroadcastSpec.TabIndex = 1;
            this.cmbBroadcastSpec.SelectedValueChanged += new System.EventHandler(this.cmbBroadcastSpec_SelectedValueChanged);
            // 
            // lblBroadcastSpec
            // 
            this.lblBroadcastSpec.AutoSize = true;
            this.lblBroadcastSpec.Location = new System.Drawing.Point(16, 12);
            this.lblBroadcastSpec.Name = "lblBroadcastSpec";
            this.lblBroadcastSpec.Size = new System.Drawing.Size(0, 12);
            this.lblBroadcastSpec.TabIndex = 0;
            // 
            // lblPacketSize
            // 
            this.lblPacketSize.AutoSize = true;
            this.lblPacketSize.Location = new System.Drawing.Point(16, 37);
            this.lblPacketSize.Name = "lblPacketSize";
            this.lblPacketSize.Size = new System.Drawing.Size(0, 12);
            this.lblPacketSize.TabIndex = 3;
            // 
            // cmbPacketSize
            // 
            this.cmbPacketSize.FormattingEnabled = true;
            this.cmbPacketSize.Location = new System.Drawing.Point(224, 33);
            this.cmbPacketSize.Name = "cmbPacketSize";
            this.cmbPacketSize.Size = new System.Drawing.Size(121, 20);
            this.cmbPacketSize.TabIndex = 4;
            // 
            // lblHz
            // 
            this.lblHz.AutoSize = true;
            this.lblHz.Location = new System.Drawing.Point(368, 12);
            this.lblHz.Name = "lblHz";
            this.lblHz.Size = new System.Drawing.Size(0, 12);
            this.lblHz.TabIndex = 2;
            // 
            // lblByte
            // 
            this.lblByte.AutoSize = true;
            this.lblByte.Location = new System.Drawing.Point(368, 37);
            this.lblByte.Name = "lblByte";
            this.lblByte.Size = new System.Drawing.Size(0, 12);
            this.lblByte.TabIndex = 5;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.SystemColors.Window;
            this.panel1.Controls.Add(this.txtVoicePort);
            this.panel1.Controls.Add(this.txtVoiceMulticast);
            this.panel1.Controls.Add(this.txtControlMulticast);
            this.panel1.Controls.Add(this.lblStreaming);
            this.panel1.Controls.Add(this.lblControlPort);
            this.panel1.Controls.Add(this.groupBox);
            this.panel1.Controls.Add(this.dgvStreaming);
            this.panel1.Controls.Add(this.txtControlPort);
            this.panel1.Controls.Add(this.lblDestination);
            this.panel1.Controls.Add(this.lblDestinationInfo);
            this.panel1.Controls.Add(this.lblVoicePort);
            this.panel1.Controls.Add(this.lblControlMulticast);
            this.panel1.Controls.Add(this.lblVoiceMulticast);
            this.panel1.Location = new System.Drawing.Point(8, 58);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(832, 376);
            this.panel1.TabIndex = 6;
            // 
            // txtVoicePort
            // 
            this.txtVoicePort.Location = new System.Drawing.Point(576, 147);
            this.txtVoicePort.Name = "txtVoicePort";
            this.txtVoicePort.Size = new System.Drawing.Size(100, 19);
            this.txtVoicePort.TabIndex = 11;
            this.txtVoicePort.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txt_keyPress);
            // 
            // txtVoiceMulticast
            // 
            this.txtVoiceMulticast.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.txtVoiceMulticast.Location = new System.Drawing.Point(280, 147);
            this.txtVoiceMulticast.Name = "txtVoiceMulticast";
            this.txtVoiceMulticast.Size = new System.Drawing.Size(120, 18);
            this.txtVoiceMulticast.TabIndex = 9;
            // 
            // txtControlMulticast
            // 
            this.txtControlMulticast.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.txtControlMulticast.Location = new System.Drawing.Point(280, 123);
            this.txtControlMulticast.Name = "txtControlMulticast";
            this.txtControlMulticast.Size = new System.Drawing.Size(120, 18);
            this.txtControlMulticast.TabIndex = 4;
            // 
            // lblStreaming
            // 
            this.lblStreaming.AutoSize = true;
            this.lblStreaming.BackColor = System.Drawing.SystemColors.Window;
            this.lblStreaming.Location = new System.Drawing.Point(32, 176);
            this.lblStreaming.Name = "lblStreaming";
            this.lblStreaming.Size = new System.Drawing.Size(0, 12);
            this.lblStreaming.TabIndex = 12;
            // 
            // lblControlPort
            // 
            this.lblControlPort.AutoSize = true;
            this.lblControlPort.BackColor = System.Drawing.SystemColors.Window;
            this.lblControlPort.Location = new System.Drawing.Point(456, 126);
            this.lblControlPort.Name = "lblControlPort";
            this.lblControlPort.Size = new System.Drawing.Size(0, 12);
            this.lblControlPort.TabIndex = 6;
            // 
            // groupBox
            // 
            this.groupBox.BackColor = System.Drawing.SystemColors.Window;
            this.groupBox.Controls.Add(this.cmbTarget);
            this.groupBox.Controls.Add(this.lblSubtitle);
            this.groupBox.Controls.Add(this.lblSubInfo1);
            this.groupBox.Controls.Add(this.btnSelect);
            this.groupBox.Controls.Add(this.lblSubInfo2);
            this.groupBox.Controls.Add(this.lblTarget);
            this.groupBox.Controls.Add(this.lblSystem);
            this.groupBox.Controls.Add(this.cmbSystem);
            this.groupBox.Location = new System.Drawing.Point(8, 6);
            this.groupBox.Name = "groupBox";
            this.groupBox.Size = new System.Drawing.Size(816, 88);
            this.groupBox.TabIndex = 0;
            this.groupBox.TabStop = false;
            // 
            // cmbTarget
            // 
            this.cmbTarget.FormattingEnabled = true;
            this.cmbTarget.Location = new System.Drawing.Point(136, 56);
            this.cmbTarget.Name = "cmbTarget";
            this.cmbTarget.Size = new System.Drawing.Size(152, 20);
            this.cmbTarget.TabIndex = 4;
            this.cmbTarget.SelectedIndexChanged += new System.EventHandler(this.Chang_Index);
            // 
            // lblSubtitle
            // 
            this.lblSubtitle.AutoSize = true;
            this.lblSubtitle.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblSubtitle.Location = new System.Drawing.Point(8, 16);
            this.lblSubtitle.Name = "lblSubtitle";
            this.lblSubtitle.Size = new System.Drawing.Size(0, 12);
            this.lblSubtitle.TabIndex = 0;
            // 
            // lblSubInfo1
            // 
            this.lblSubInfo1.AutoSize = true;
            this.lblSubInfo1.Location = new System.Drawing.Point(112, 16);
            this.lblSubInfo1.Name = "lblSubInfo1";
            this.lblSubInfo1.Size = new System.Drawing.Size(0, 12);
            this.lblSubInfo1.TabIndex = 1;
            // 
            // btnSelect
            // 
            this.btnSelect.Location = new System.Drawing.Point(728, 55);
            this.btnSelect.Name = "btnSelect";
            this.btnSelect.Size = new System.Drawing.Size(75, 23);
            this.btnSelect.TabIndex = 7;
            this.btnSelect.UseVisualStyleBackColor = true;
            this.btnSelect.Click += new System.EventHandler(this.btnSelect_Click);
            // 
            // lblSubInfo2
            // 
            this.lblSubInfo2.AutoSize = true;
            this.lblSubInfo2.Location = new System.Drawing.Point(112, 32);
            this.lblSubInfo2.Name = "lblSubInfo2";
            this.lblSubInfo2.Size = new System.Drawing.Size(0, 12);
            this.lblSubInfo2.TabIndex = 2;
            // 
            // lblTarget
            // 
            this.lblTarget.AutoSize = true;
            this.lblTarget.Location = new System.Drawing.Point(64, 60);
            this.lblTarget.Name = "lblTarget";
            this.lblTarget.Size = new System.Drawing.Size(0, 12);
            this.lblTarget.TabIndex = 3;
            // 
            // lblSystem
            // 
            this.lblSystem.AutoSize = true;
            this.lblSystem.Location = new System.Drawing.Point(368, 60);
            this.lblSystem.Name = "lblSystem";
            this.lblSystem.Size = new System.Drawing.Size(0, 12);
            this.lblSystem.TabIndex = 5;
            // 
            // cmbSystem
            // 
            this.cmbSystem.FormattingEnabled = true;
            this.cmbSystem.Location = new System.Drawing.Point(432, 56);
            this.cmbSystem.Name = "cmbSystem";
            this.cmbSystem.Size = new System.Drawing.Size(144, 20);
            this.cmbSystem.TabIndex = 6;
            this.cmbSystem.SelectedIndexChanged += new System.EventHandler(this.Chang_Index);
            // 
            // dgvStreaming
            // 
            this.dgvStreaming.AllowUserToAddRows = false;
            this.dgvStreaming.AllowUserToDeleteRows = false;
            this.dgvStreaming.AllowUserToResizeColumns = false;
            this.dgvStreaming.AllowUserToResizeRows = false;
            this.dgvStreaming.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvStreaming.Cursor = System.Windows.Forms.Cursors.Default;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(228)))), ((int)(((byte)(208)))));
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvStreaming.DefaultCellStyle = dataGridViewCellStyle1;
            this.dgvStreaming.Location = new System.Drawing.Point(72, 198);
            this.dgvStreaming.Name = "dgvStreaming";
            this.dgvStreaming.RowHeadersVisible = false;
            this.dgvStreaming.RowTemplate.Height = 21;
            this.dgvStreaming.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dgvStreaming.Size = new System.Drawing.Size(690, 156);
            this.dgvStreaming.TabIndex = 13;
            // 
            // txtControlPort
            // 
            this.txtControlPort.Location = new System.Drawing.Point(576, 123);
            this.txtControlPort.Name = "txtControlPort";
            this.txtControlPort.Size = new System.Drawing.Size(100, 19);
            this.txtControlPort.TabIndex = 7;
            this.txtControlPort.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txt_keyPress);
            // 
            // lblDestination
            // 
            this.lblDestination.AutoSize = true;
            this.lblDestination.BackColor = System.Drawing.SystemColors.Window;
            this.lblDestination.Location = new System.Drawing.Point(16, 104);
            this.lblDestination.Name = "lblDestination";
            this.lblDestination.Size = new System.Drawing.Size(0, 12);
            this.lblDestination.TabIndex = 1;
            // 
            // lblDestinationInfo
            // 
            this.lblDestinationInfo.AutoSize = true;
            this.lblDestinationInfo.BackColor = System.Drawing.SystemColors.Window;
            this.lblDestinationInfo.Location = new System.Drawing.Point(104, 104);
            this.lblDestinationInfo.Name = "lblDestinationInfo";
            this.lblDestinationInfo.Size = new System.Drawing.Size(0, 12);
            this.lblDestinationInfo.TabIndex = 2;
            // 
            // lblVoicePort
            // 
            this.lblVoicePort.AutoSize = true;
            this.lblVoicePort.BackColor = System.Drawing.SystemColors.Window;
            this.lblVoicePort.Location = new System.Drawing.Point(456, 150);
            this.lblVoicePort.Name = "lblVoicePort";
            this.lblVoicePort.Size = new System.Drawing.Size(0, 12);
            this.lblVoicePort.TabIndex = 10;
            // 
            // lblControlMulticast
            // 
            this.lblControlMulticast.AutoSize = true;
            this.lblControlMulticast.BackColor = System.Drawing.SystemColors.Window;
            this.lblControlMulticast.Location = new System.Drawing.Point(32, 126);
            this.lblControlMulticast.Name = "lblControlMulticast";
            this.lblControlMulticast.Size = new System.Drawing.Size(0, 12);
            this.lblControlMulticast.TabIndex = 3;
            // 
            // lblVoiceMulticast
            // 
            this.lblVoiceMulticast.AutoSize = true;
            this.lblVoiceMulticast.BackColor = System.Drawing.SystemColors.Window;
            this.lblVoiceMulticast.Location = new System.Drawing.Point(32, 150);
            this.lblVoiceMulticast.Name = "lblVoiceMulticast";
            this.lblVoiceMulticast.Size = new System.Drawing.Size(0, 12);
            this.lblVoiceMulticast.TabIndex = 8;
            // 
            // rdioOn
            // 
            this.rdioOn.AutoSize = true;
            this.rdioOn.Location = new System.Drawing.Point(256, 48);
            this.rdioOn.Name = "rdioOn";
            this.rdioOn.Size = new System.Drawing.Size(42, 16);
            this.rdioOn.TabIndex = 3;
            this.rdioOn.TabStop = true;
            this.rdioOn.Text = EV700Manager.Language.Resource.INF_00123;
            this.rdioOn.UseVisualStyleBackColor = true;
            this.rdioOn.CheckedChanged += new System.EventHandler(this.StrmEnable_Switch);
            // 
            // rdioOff
            // 
            this.rdioOff.AutoSize = true;
            this.rdioOff.Location = new System.Drawing.Point(128, 48);
            this.rdioOff.Name = "rdioOff";
            this.rdioOff.Size = new System.Drawing.Size(65, 16);
            this.rdioOff.TabIndex = 2;
            this.rdioOff.TabStop = true;
            this.rdioOff.Text = EV700Manager.Language.Resource.INF_00122;
            this.rdioOff.UseVisualStyleBackColor = true;
            this.rdioOff.CheckedChanged += new System.EventHandler(this.StrmEnable_Switch);
            // 
            // lblInfoTitle
            // 
            this.lblInfoTitle.AutoSize = true;
            this.lblInfoTitle.Location = new System.Drawing.Point(16, 16);
            this.lblInfoTitle.Name = "lblInfoTitle";
            this.lblInfoTitle.Size = new System.Drawing.Size(25, 12);
            this.lblInfoTitle.TabIndex = 0;
            this.lblInfoTitle.Text = "title";
            // 
            // Streaming
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlView);
            this.Controls.Add(this.rdioOn);
            this.Controls.Add(this.rdioOff);
            this.Controls.Add(this.lblInfoTitle);
            this.Name = "Streaming";
            this.Size = new System.Drawing.Size(1090, 550);
            this.Load += new System.EventHandler(this.Streaming_Load);
            this.pnlView.ResumeLayout(false);
            this.pnlView.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.groupBox.ResumeLayout(false);
            this.groupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvStreaming)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Label lblInfoTitle;
        private System.Windows.Forms.Label lblBroadcastSpec;
        private System.Windows.Forms.Label lblPacketSize;
        private System.Windows.Forms.RadioButton rdioOff;
        private System.Windows.Forms.RadioButton rdioOn;
        private System.Windows.Forms.ComboBox cmbBroadcastSpec;
        private System.Windows.Forms.ComboBox cmbPacketSize;
        private System.Windows.Forms.Label lblHz;
        private System.Windows.Forms.Label lblByte;
        private System.Windows.Forms.Label lblSubtitle;
        private System.Windows.Forms.Label lblSubInfo1;
        private System.Windows.Forms.Label lblSubInfo2;
        private System.Windows.Forms.Label lblTarget;
        private System.Windows.Forms.ComboBox cmbTarget;
        private System.Windows.Forms.Label lblSystem;
        private System.Windows.Forms.ComboBox cmbSystem;
        private System.Windows.Forms.Label lblDestination;
        private System.Windows.Forms.Label lblDestinationInfo;
        private System.Windows.Forms.Label lblControlMulticast;
        private System.Windows.Forms.Label lblVoiceMulticast;
        private System.Windows.Forms.TextBox txtControlPort;
        private System.Windows.Forms.TextBox txtVoicePort;
        private System.Windows.Forms.Button btnSelect;
        private System.Windows.Forms.Label lblStreaming;
        private System.Windows.Forms.DataGridView dgvStreaming;
        private System.Windows.Forms.GroupBox groupBox;
        private System.Windows.Forms.Label lblControlPort;
        private System.Windows.Forms.Label lblVoicePort;
        private IPTextBox txtControlMulticast;
        private IPTextBox txtVoiceMulticast;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel pnlView;
    }
}
