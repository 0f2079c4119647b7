namespace EV700Manager.UI
{
    partial class ControlSettingForm
    {
        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.lblControlMode = new System.Windows.Forms.Label();
            this.cmbControlMode = new System.Windows.Forms.ComboBox();
            this.dgvActivation = new System.Windows.Forms.DataGridView();
            this.colTarget = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colAction = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvControlOut = new System.Windows.Forms.DataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.dgvActivation)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvControlOut)).BeginInit();
            this.SuspendLayout();
            // 
            // lblControlMode
            // 
            this.lblControlMode.Location = new System.Drawing.Point(40, 20);
            this.lblControlMode.Name = "lblControlMode";
            this.lblControlMode.Size = new System.Drawing.Size(150, 20);
            this.lblControlMode.Text = "Control device";
            // 
            // cmbControlMode
            // 
            this.cmbControlMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbControlMode.Location = new System.Drawing.Point(200, 18);
            this.cmbControlMode.Name = "cmbControlMode";
            this.cmbControlMode.Size = new System.Drawing.Size(120, 20);
            this.cmbControlMode.TabIndex = 0;
            // 
            // dgvActivation
            // 
            this.dgvActivation.AllowUserToAddRows = false;
            this.dgvActivation.AllowUserToDeleteRows = false;
            this.dgvActivation.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { this.colTarget, this.colType, this.colAction });
            this.dgvActivation.Location = new System.Drawing.Point(40, 56);
            this.dgvActivation.Name = "dgvActivation";
            this.dgvActivation.RowHeadersVisible = false;
            this.dgvActivation.Size = new System.Drawing.Size(380, 150);
            this.dgvActivation.TabIndex = 1;
            // 
            // colTarget
            // 
            this.colTarget.HeaderText = "Target";
            this.colTarget.Name = "colTarget";
            this.colTarget.ReadOnly = true;
            this.colTarget.Width = 140;
            // 
            // colType
            // 
            this.colType.HeaderText = "Trigger";
            this.colType.Name = "colType";
            this.colType.Width = 110;
            // 
            // colAction
            // 
            this.colAction.HeaderText = "Action";
            this.colAction.Name = "colAction";
            this.colAction.Width = 110;
            // 
            // dgvControlOut
            // 
            this.dgvControlOut.AllowUserToAddRows = false;
            this.dgvControlOut.AllowUserToDeleteRows = false;
            this.dgvControlOut.Location = new System.Drawing.Point(40, 222);
            this.dgvControlOut.Name = "dgvControlOut";
            this.dgvControlOut.RowHeadersWidth = 150;
            this.dgvControlOut.Size = new System.Drawing.Size(650, 280);
            this.dgvControlOut.TabIndex = 2;
            // 
            // ControlSettingForm
            // 
            this.Controls.Add(this.lblControlMode);
            this.Controls.Add(this.cmbControlMode);
            this.Controls.Add(this.dgvActivation);
            this.Controls.Add(this.dgvControlOut);
            this.Name = "ControlSettingForm";
            this.Size = new System.Drawing.Size(1000, 600);
            this.Load += new System.EventHandler(this.ControlSettingForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvActivation)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvControlOut)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Label lblControlMode;
        private System.Windows.Forms.ComboBox cmbControlMode;
        private System.Windows.Forms.DataGridView dgvActivation;
        private System.Windows.Forms.DataGridViewTextBoxColumn colTarget;
        private System.Windows.Forms.DataGridViewTextBoxColumn colType;
        private System.Windows.Forms.DataGridViewTextBoxColumn colAction;
        private System.Windows.Forms.DataGridView dgvControlOut;
    }
}
