namespace EV700Manager.UI
{
    partial class MaintenanceForm
    {
        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.lblTitle = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Location = new System.Drawing.Point(20, 20);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Text = "C-005";
            // 
            // MaintenanceForm
            // 
            this.Controls.Add(this.lblTitle);
            this.Name = "MaintenanceForm";
            this.Size = new System.Drawing.Size(1280, 600);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblTitle;
    }
}
