namespace EV700Manager
{
    partial class MainForm
    {
        /// <summary>
        /// Releases the components of the window.
        /// </summary>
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
            this.components = new System.ComponentModel.Container();
            this.pnlBase = new System.Windows.Forms.Panel();
            this.pnlHeader = new System.Windows.Forms.Panel();
            this.pnlForm = new System.Windows.Forms.Panel();
            this.tbSet = new System.Windows.Forms.Panel();
            this.tbMonitor = new System.Windows.Forms.Panel();
            this.pnlBaseSimple = new System.Windows.Forms.Panel();
            this.pnlSimpleHeader = new System.Windows.Forms.Panel();
            this.pnlSimple = new System.Windows.Forms.Panel();
            this.btnSetting = new System.Windows.Forms.Button();
            this.btnOperationMonitoring = new System.Windows.Forms.Button();
            this.btnMaintenance = new System.Windows.Forms.Button();
            this.btnOpenHistory = new System.Windows.Forms.Button();
            this.btnDownHistory = new System.Windows.Forms.Button();
            this.btnSimpleSet = new System.Windows.Forms.Button();
            this.btnSimpleMonitor = new System.Windows.Forms.Button();
            this.btnDynamic001 = new System.Windows.Forms.Button();
            this.btnDynamic002 = new System.Windows.Forms.Button();
            this.btnDynamic003 = new System.Windows.Forms.Button();
            this.btnDynamic004 = new System.Windows.Forms.Button();
            this.btnDynamic005 = new System.Windows.Forms.Button();
            this.btnDynamic007 = new System.Windows.Forms.Button();
            this.btnDynamic008 = new System.Windows.Forms.Button();
            this.btnDynamic009 = new System.Windows.Forms.Button();
            this.btnDynamic010 = new System.Windows.Forms.Button();
            this.btn1 = new System.Windows.Forms.Button();
            this.btn2 = new System.Windows.Forms.Button();
            this.btn3 = new System.Windows.Forms.Button();
            this.btn4 = new System.Windows.Forms.Button();
            this.btn5 = new System.Windows.Forms.Button();
            this.pbCadeA = new System.Windows.Forms.PictureBox();
            this.lblCadeA = new System.Windows.Forms.Label();
            this.pbCadeB = new System.Windows.Forms.PictureBox();
            this.lblCadeB = new System.Windows.Forms.Label();
            this.pbBackUp = new System.Windows.Forms.PictureBox();
            this.lblBackup = new System.Windows.Forms.Label();
            this.pbOffLine = new System.Windows.Forms.PictureBox();
            this.lblOffLine = new System.Windows.Forms.Label();
            this.pbOffLineSimple = new System.Windows.Forms.PictureBox();
            this.lblOffLineSimple = new System.Windows.Forms.Label();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // btnSetting
            // 
            this.btnSetting.Location = new System.Drawing.Point(4, 4);
            this.btnSetting.Size = new System.Drawing.Size(120, 56);
            this.btnSetting.Name = "btnSetting";
            this.btnSetting.Click += new System.EventHandler(this.btnSetting_Click);
            // 
            // btnOperationMonitoring
            // 
            this.btnOperationMonitoring.Location = new System.Drawing.Point(128, 4);
            this.btnOperationMonitoring.Size = new System.Drawing.Size(120, 56);
            this.btnOperationMonitoring.Name = "btnOperationMonitoring";
            this.btnOperationMonitoring.Click += new System.EventHandler(this.btnOperationMonitoring_Click);
            // 
            // btnMaintenance
            // 
            this.btnMaintenance.Location = new System.Drawing.Point(252, 4);
            this.btnMaintenance.Size = new System.Drawing.Size(120, 56);
            this.btnMaintenance.Name = "btnMaintenance";
            this.btnMaintenance.Click += new System.EventHandler(this.btnMaintenance_Click);
            // 
            // btnDynamic001
            // 
            this.btnDynamic001.Location = new System.Drawing.Point(0, 0);
            this.btnDynamic001.Size = new System.Drawing.Size(48, 48);
            this.btnDynamic001.Name = "btnDynamic001";
            // 
            // btnDynamic002
            // 
            this.btnDynamic002.Location = new System.Drawing.Point(52, 0);
            this.btnDynamic002.Size = new System.Drawing.Size(48, 48);
            this.btnDynamic002.Name = "btnDynamic002";
            // 
            // btnDynamic003
            // 
            this.btnDynamic003.Location = new System.Drawing.Point(104, 0);
            this.btnDynamic003.Size = new System.Drawing.Size(48, 48);
            this.btnDynamic003.Name = "btnDynamic003";
            // 
            // btnDynamic004
            // 
            this.btnDynamic004.Location = new System.Drawing.Point(156, 0);
            this.btnDynamic004.Size = new System.Drawing.Size(48, 48);
            this.btnDynamic004.Name = "btnDynamic004";
            // 
            // btnDynamic005
            // 
            this.btnDynamic005.Location = new System.Drawing.Point(208, 0);
            this.btnDynamic005.Size = new System.Drawing.Size(48, 48);
            this.btnDynamic005.Name = "btnDynamic005";
            // 
            // btnDynamic007
            // 
            this.btnDynamic007.Location = new System.Drawing.Point(260, 0);
            this.btnDynamic007.Size = new System.Drawing.Size(48, 48);
            this.btnDynamic007.Name = "btnDynamic007";
            // 
            // btnDynamic008
            // 
            this.btnDynamic008.Location = new System.Drawing.Point(312, 0);
            this.btnDynamic008.Size = new System.Drawing.Size(48, 48);
            this.btnDynamic008.Name = "btnDynamic008";
            // 
            // btnDynamic009
            // 
            this.btnDynamic009.Location = new System.Drawing.Point(364, 0);
            this.btnDynamic009.Size = new System.Drawing.Size(48, 48);
            this.btnDynamic009.Name = "btnDynamic009";
            // 
            // btnDynamic010
            // 
            this.btnDynamic010.Location = new System.Drawing.Point(416, 0);
            this.btnDynamic010.Size = new System.Drawing.Size(48, 48);
            this.btnDynamic010.Name = "btnDynamic010";
            // 
            // tbSet
            // 
            this.tbSet.Location = new System.Drawing.Point(390, 8);
            this.tbSet.Size = new System.Drawing.Size(468, 48);
            this.tbSet.Name = "tbSet";
            this.tbSet.Controls.AddRange(new System.Windows.Forms.Control[] { this.btnDynamic001, this.btnDynamic002, this.btnDynamic003, this.btnDynamic004, this.btnDynamic005, this.btnDynamic007, this.btnDynamic008, this.btnDynamic009, this.btnDynamic010 });
            // 
            // btnOpenHistory
            // 
            this.btnOpenHistory.Location = new System.Drawing.Point(0, 0);
            this.btnOpenHistory.Size = new System.Drawing.Size(48, 48);
            this.btnOpenHistory.Name = "btnOpenHistory";
            // 
            // btnDownHistory
            // 
            this.btnDownHistory.Location = new System.Drawing.Point(52, 0);
            this.btnDownHistory.Size = new System.Drawing.Size(48, 48);
            this.btnDownHistory.Name = "btnDownHistory";
            // 
            // tbMonitor
            // 
            this.tbMonitor.Location = new System.Drawing.Point(390, 8);
            this.tbMonitor.Size = new System.Drawing.Size(100, 48);
            this.tbMonitor.Name = "tbMonitor";
            this.tbMonitor.Controls.AddRange(new System.Windows.Forms.Control[] { this.btnOpenHistory, this.btnDownHistory });
            // 
            // pbCadeA
            // 
            this.pbCadeA.Location = new System.Drawing.Point(900, 8);
            this.pbCadeA.Size = new System.Drawing.Size(32, 32);
            this.pbCadeA.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbCadeA.Name = "pbCadeA";
            // 
            // lblCadeA
            // 
            this.lblCadeA.Location = new System.Drawing.Point(880, 42);
            this.lblCadeA.Size = new System.Drawing.Size(72, 16);
            this.lblCadeA.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblCadeA.Name = "lblCadeA";
            // 
            // pbCadeB
            // 
            this.pbCadeB.Location = new System.Drawing.Point(990, 8);
            this.pbCadeB.Size = new System.Drawing.Size(32, 32);
            this.pbCadeB.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbCadeB.Name = "pbCadeB";
            // 
            // lblCadeB
            // 
            this.lblCadeB.Location = new System.Drawing.Point(970, 42);
            this.lblCadeB.Size = new System.Drawing.Size(72, 16);
            this.lblCadeB.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblCadeB.Name = "lblCadeB";
            // 
            // pbBackUp
            // 
            this.pbBackUp.Location = new System.Drawing.Point(1080, 8);
            this.pbBackUp.Size = new System.Drawing.Size(32, 32);
            this.pbBackUp.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbBackUp.Name = "pbBackUp";
            // 
            // lblBackup
            // 
            this.lblBackup.Location = new System.Drawing.Point(1060, 42);
            this.lblBackup.Size = new System.Drawing.Size(72, 16);
            this.lblBackup.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblBackup.Name = "lblBackup";
            // 
            // pbOffLine
            // 
            this.pbOffLine.Location = new System.Drawing.Point(1170, 8);
            this.pbOffLine.Size = new System.Drawing.Size(32, 32);
            this.pbOffLine.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbOffLine.Name = "pbOffLine";
            // 
            // lblOffLine
            // 
            this.lblOffLine.Location = new System.Drawing.Point(1150, 42);
            this.lblOffLine.Size = new System.Drawing.Size(72, 16);
            this.lblOffLine.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblOffLine.Name = "lblOffLine";
            // 
            // pnlHeader
            // 
            this.pnlHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlHeader.Size = new System.Drawing.Size(1280, 64);
            this.pnlHeader.Name = "pnlHeader";
            this.pnlHeader.Controls.AddRange(new System.Windows.Forms.Control[] { this.btnSetting, this.btnOperationMonitoring, this.btnMaintenance, this.tbSet, this.tbMonitor, this.pbCadeA, this.lblCadeA, this.pbCadeB, this.lblCadeB, this.pbBackUp, this.lblBackup, this.pbOffLine, this.lblOffLine });
            // 
            // pnlForm
            // 
            this.pnlForm.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlForm.Name = "pnlForm";
            // 
            // pnlBase
            // 
            this.pnlBase.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlBase.Name = "pnlBase";
            this.pnlBase.Controls.Add(this.pnlForm);
            this.pnlBase.Controls.Add(this.pnlHeader);
            // 
            // btnSimpleSet
            // 
            this.btnSimpleSet.Location = new System.Drawing.Point(4, 4);
            this.btnSimpleSet.Size = new System.Drawing.Size(160, 56);
            this.btnSimpleSet.Name = "btnSimpleSet";
            // 
            // btnSimpleMonitor
            // 
            this.btnSimpleMonitor.Location = new System.Drawing.Point(168, 4);
            this.btnSimpleMonitor.Size = new System.Drawing.Size(160, 56);
            this.btnSimpleMonitor.Name = "btnSimpleMonitor";
            // 
            // btn1
            // 
            this.btn1.Location = new System.Drawing.Point(350, 8);
            this.btn1.Size = new System.Drawing.Size(48, 48);
            this.btn1.Name = "btn1";
            // 
            // btn2
            // 
            this.btn2.Location = new System.Drawing.Point(402, 8);
            this.btn2.Size = new System.Drawing.Size(48, 48);
            this.btn2.Name = "btn2";
            // 
            // btn3
            // 
            this.btn3.Location = new System.Drawing.Point(454, 8);
            this.btn3.Size = new System.Drawing.Size(48, 48);
            this.btn3.Name = "btn3";
            // 
            // btn4
            // 
            this.btn4.Location = new System.Drawing.Point(506, 8);
            this.btn4.Size = new System.Drawing.Size(48, 48);
            this.btn4.Name = "btn4";
            // 
            // btn5
            // 
            this.btn5.Location = new System.Drawing.Point(558, 8);
            this.btn5.Size = new System.Drawing.Size(48, 48);
            this.btn5.Name = "btn5";
            // 
            // pbOffLineSimple
            // 
            this.pbOffLineSimple.Location = new System.Drawing.Point(1170, 8);
            this.pbOffLineSimple.Size = new System.Drawing.Size(32, 32);
            this.pbOffLineSimple.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbOffLineSimple.Name = "pbOffLineSimple";
            // 
            // lblOffLineSimple
            // 
            this.lblOffLineSimple.Location = new System.Drawing.Point(1150, 42);
            this.lblOffLineSimple.Size = new System.Drawing.Size(72, 16);
            this.lblOffLineSimple.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblOffLineSimple.Name = "lblOffLineSimple";
            // 
            // pnlSimpleHeader
            // 
            this.pnlSimpleHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlSimpleHeader.Size = new System.Drawing.Size(1280, 64);
            this.pnlSimpleHeader.Name = "pnlSimpleHeader";
            this.pnlSimpleHeader.Controls.AddRange(new System.Windows.Forms.Control[] { this.btnSimpleSet, this.btnSimpleMonitor, this.btn1, this.btn2, this.btn3, this.btn4, this.btn5, this.pbOffLineSimple, this.lblOffLineSimple });
            // 
            // pnlSimple
            // 
            this.pnlSimple.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlSimple.Name = "pnlSimple";
            // 
            // pnlBaseSimple
            // 
            this.pnlBaseSimple.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlBaseSimple.Name = "pnlBaseSimple";
            this.pnlBaseSimple.Visible = false;
            this.pnlBaseSimple.Controls.Add(this.pnlSimple);
            this.pnlBaseSimple.Controls.Add(this.pnlSimpleHeader);
            // 
            // timer1
            // 
            this.timer1.Interval = 1000;
            // 
            // MainForm
            // 
            this.Size = new System.Drawing.Size(WindowSizeX, WindowSizeY);
            this.Controls.Add(this.pnlBase);
            this.Controls.Add(this.pnlBaseSimple);
            this.Name = "MainForm";
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
