using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace EV700Manager.UI
{
    public partial class OperationMonitoringForm : SubCtrlBase
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.tabOperationMonitoringForm = new System.Windows.Forms.TabControl();
            this.EquipmentOperationForm = new System.Windows.Forms.TabPage();
            this.pbStatusError = new System.Windows.Forms.PictureBox();
            this.dgvStep = new System.Windows.Forms.DataGridView();
            this.btnRemRecording = new EV700Manager.UI.ButtonEx();
            this.lblRemInfo = new System.Windows.Forms.Label();
            this.lblRem = new System.Windows.Forms.Label();
            this.lblbtnEmergencyPlay = new System.Windows.Forms.Label();
            this.btnMemoryClearSt = new System.Windows.Forms.Button();
            this.gbStopOptionStatus = new System.Windows.Forms.GroupBox();
            this.rdoForcedOutageSt = new System.Windows.Forms.RadioButton();
            this.rdoNaturalStopSt = new System.Windows.Forms.RadioButton();
            this.cheMemoryClearSt = new System.Windows.Forms.CheckBox();
            this.btnStop = new System.Windows.Forms.Button();
            this.lblStatusDisplay = new System.Windows.Forms.Label();
            this.btnTimeSetting = new System.Windows.Forms.Button();
            this.lblTime = new System.Windows.Forms.Label();
            this.lblEquipmentTime = new System.Windows.Forms.Label();
            this.btnEmgDelet = new System.Windows.Forms.Button();
            this.btnEmgBroadcast = new EV700Manager.UI.ButtonEx();
            this.btnRemStopBroadcasting = new System.Windows.Forms.Button();
            this.btnEmgRecording = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.pnlOperation = new System.Windows.Forms.Panel();
            this.gbStopOption = new System.Windows.Forms.GroupBox();
            this.cheMemoryClear = new System.Windows.Forms.CheckBox();
            this.rdoForcedOutage = new System.Windows.Forms.RadioButton();
            this.rdoNaturalStop = new System.Windows.Forms.RadioButton();
            this.gbBroadcasting = new System.Windows.Forms.GroupBox();
            this.chePriorityBroadcast = new System.Windows.Forms.CheckBox();
            this.btnPgBroadcast = new EV700Manager.UI.ButtonEx();
            this.pnlPhrase = new System.Windows.Forms.Panel();
            this.btnPhraseRecording = new System.Windows.Forms.Button();
            this.lblInfoPhrase = new System.Windows.Forms.Label();
            this.dgvPhrase = new System.Windows.Forms.DataGridView();
            this.dgvProgram = new System.Windows.Forms.DataGridView();
            this.lblInfoProgram = new System.Windows.Forms.Label();
            this.MonitoringForm = new System.Windows.Forms.TabPage();
            this.lblRestartInfo = new System.Windows.Forms.Label();
            this.groupBox = new System.Windows.Forms.GroupBox();
            this.pnlRight = new System.Windows.Forms.Panel();
            this.lblLineOutput2 = new System.Windows.Forms.Label();
            this.panel4 = new System.Windows.Forms.Panel();
            this.lblContact = new System.Windows.Forms.Label();
            this.lblContact8 = new System.Windows.Forms.Label();
            this.lblContact7 = new System.Windows.Forms.Label();
            this.lblContact6 = new System.Windows.Forms.Label();
            this.lblContact5 = new System.Windows.Forms.Label();
            this.lblContact4 = new System.Windows.Forms.Label();
            this.lblContact3 = new System.Windows.Forms.Label();
            this.lblContact2 = new System.Windows.Forms.Label();
            this.lblContact1 = new System.Windows.Forms.Label();
            this.pbContact8 = new System.Windows.Forms.PictureBox();
            this.pbContact7 = new System.Windows.Forms.PictureBox();
            this.pbContact6 = new System.Windows.Forms.PictureBox();
            this.pbContact5 = new System.Windows.Forms.PictureBox();
            this.pbContact4 = new System.Windows.Forms.PictureBox();
            this.pbContact3 = new System.Windows.Forms.PictureBox();
            this.pbContact2 = new System.Windows.Forms.PictureBox();
            this.pbContact1 = new System.Windows.Forms.PictureBox();
            this.lblLineOutputState2 = new System.Windows.Forms.Label();
            this.lblLineOutputState1 = new System.Windows.Forms.Label();
            this.lblLineOutput1 = new System.Windows.Forms.Label();
            this.lblItemRight = new System.Windows.Forms.Label();
            this.llblRightState = new System.Windows.Forms.Label();
            this.pnlCenter = new System.Windows.Forms.Panel();
            this.pbError = new System.Windows.Forms.PictureBox();
            this.pbBackup = new System.Windows.Forms.PictureBox();
            this.pbB = new System.Windows.Forms.PictureBox();
            this.pbA = new System.Windows.Forms.PictureBox();
            this.lblErrorState = new System.Windows.Forms.Label();
            this.lblBackupState = new System.Windows.Forms.Label();
            this.lblBBackupStateState = new System.Windows.Forms.Label();
            this.lblAState = new System.Windows.Forms.Label();
            this.lblPriority3 = new System.Windows.Forms.Label();
            this.lblPriority2 = new System.Windows.Forms.Label();
            this.lblPriority1 = new System.Windows.Forms.Label();
            this.lblThree = new System.Windows.Forms.Label();
            this.lblTwo = new System.Windows.Forms.Label();
            this.lblOne = new System.Windows.Forms.Label();
            this.lblDetails2 = new System.Windows.Forms.Label();
            this.lblDetails1 = new System.Windows.Forms.Label();
            this.lblOperationDetails = new System.Windows.Forms.Label();
            this.lblModeOperation = new System.Windows.Forms.Label();
            this.lblFirmwareState = new System.Windows.Forms.Label();
            this.lblError = new System.Windows.Forms.Label();
            this.lblBackup = new System.Windows.Forms.Label();
            this.lblCard = new System.Windows.Forms.Label();
            this.lblEmptiness3 = new System.Windows.Forms.Label();
            this.lblEmptiness2 = new System.Windows.Forms.Label();
            this.lblBroadcastingPriority = new System.Windows.Forms.Label();
            this.lblEmptiness1 = new System.Windows.Forms.Label();
            this.lblA = new System.Windows.Forms.Label();
            this.lblB = new System.Windows.Forms.Label();
            this.lblEquipmentState = new System.Windows.Forms.Label();
            this.lblFirmwareVersion = new System.Windows.Forms.Label();
            this.lblCentralItem = new System.Windows.Forms.Label();
            this.lblCentralState = new System.Windows.Forms.Label();
            this.pnlLeft = new System.Windows.Forms.Panel();
            this.lblLeftItems = new System.Windows.Forms.Label();
            this.lblMikeState = new System.Windows.Forms.Label();
            this.lblLeftState = new System.Windows.Forms.Label();
            this.lblMicrophoneInput = new System.Windows.Forms.Label();
            this.lblLineInput = new System.Windows.Forms.Label();
            this.lblLineState = new System.Windows.Forms.Label();
            this.lblReturnCardAInfo = new System.Windows.Forms.Label();
            this.btnReturnCardA = new System.Windows.Forms.Button();
            this.lblSoundConfirmation = new System.Windows.Forms.Label();
            this.lblFaultDetectionInfo = new System.Windows.Forms.Label();
            this.btnSoundConfirmation = new System.Windows.Forms.Button();
            this.btnFaultDetection = new System.Windows.Forms.Button();
            this.lblOperationCheck = new System.Windows.Forms.Label();
            this.lbloutputEquipment = new System.Windows.Forms.Label();
            this.lblStateEquipment = new System.Windows.Forms.Label();
            this.lblInputDevice = new System.Windows.Forms.Label();
            this.lblStateMonitoring = new System.Windows.Forms.Label();
            this.btnRestart = new System.Windows.Forms.Button();
            this.HistoryDispForm = new System.Windows.Forms.TabPage();
            this.btnHistoryOutputCSV = new System.Windows.Forms.Button();
            this.dgvHistory = new System.Windows.Forms.DataGridView();
            this.btnHistoryFileReading = new System.Windows.Forms.Button();
            this.btnDownloadHistory = new System.Windows.Forms.Button();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.tabOperationMonitoringForm.SuspendLayout();
            this.EquipmentOperationForm.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbStatusError)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvStep)).BeginInit();
            this.gbStopOptionStatus.SuspendLayout();
            this.pnlOperation.SuspendLayout();
            this.gbStopOption.SuspendLayout();
            this.gbBroadcasting.SuspendLayout();
            this.pnlPhrase.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPhrase)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvProgram)).BeginInit();
            this.MonitoringForm.SuspendLayout();
            this.groupBox.SuspendLayout();
            this.pnlRight.SuspendLayout();
            this.panel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbContact8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbContact7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbContact6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbContact5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbContact4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbContact3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbContact2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbContact1)).BeginInit();
            this.pnlCenter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbError)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbBackup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbB)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbA)).BeginInit();
            this.pnlLeft.SuspendLayout();
            this.HistoryDispForm.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvHistory)).BeginInit();
            this.SuspendLayout();
            // 
            // tabOperationMonitoringForm
            // 
            this.tabOperationMonitoringForm.Controls.Add(this.EquipmentOperationForm);
            this.tabOperationMonitoringForm.Controls.Add(this.MonitoringForm);
            this.tabOperationMonitoringForm.Controls.Add(this.HistoryDispForm);
            this.tabOperationMonitoringForm.Location = new System.Drawing.Point(8, 8);
            this.tabOperationMonitoringForm.Name = "tabOperationMonitoringForm";
            this.tabOperationMonitoringForm.SelectedIndex = 0;
            this.tabOperationMonitoringForm.Size = new System.Drawing.Size(1250, 590);
            this.tabOperationMonitoringForm.TabIndex = 0;
            this.tabOperationMonitoringForm.SelectedIndexChanged += new System.EventHandler(this.tabOperationMonitoringForm_SelectedIndexChanged);
            // 
            // EquipmentOperationForm
            // 
            this.EquipmentOperationForm.BackColor = System.Drawing.SystemColors.Control;
            this.EquipmentOperationForm.Controls.Add(this.pbStatusError);
            this.EquipmentOperationForm.Controls.Add(this.dgvStep);
            this.EquipmentOperationForm.Controls.Add(this.btnRemRecording);
            this.EquipmentOperationForm.Controls.Add(this.lblRemInfo);
            this.EquipmentOperationForm.Controls.Add(this.lblRem);
            this.EquipmentOperationForm.Controls.Add(this.lblbtnEmergencyPlay);
            this.EquipmentOperationForm.Controls.Add(this.btnMemoryClearSt);
            this.EquipmentOperationForm.Controls.Add(this.gbStopOptionStatus);
            this.EquipmentOperationForm.Controls.Add(this.btnStop);
            this.EquipmentOperationForm.Controls.Add(this.lblStatusDisplay);
            this.EquipmentOperationForm.Controls.Add(this.btnTimeSetting);
            this.EquipmentOperationForm.Controls.Add(this.lblTime);
            this.EquipmentOperationForm.Controls.Add(this.lblEquipmentTime);
            this.EquipmentOperationForm.Controls.Add(this.btnEmgDelet);
            this.EquipmentOperationForm.Controls.Add(this.btnEmgBroadcast);
            this.EquipmentOperationForm.Controls.Add(this.btnRemStopBroadcasting);
            this.EquipmentOperationForm.Controls.Add(this.btnEmgRecording);
            this.EquipmentOperationForm.Controls.Add(this.btnDelete);
            this.EquipmentOperationForm.Controls.Add(this.pnlOperation);
            this.EquipmentOperationForm.Controls.Add(this.pnlPhrase);
            this.EquipmentOperationForm.Controls.Add(this.lblInfoPhrase);
            this.EquipmentOperationForm.Controls.Add(this.dgvPhrase);
            this.EquipmentOperationForm.Controls.Add(this.dgvProgram);
            this.EquipmentOperationForm.Controls.Add(this.lblInfoProgram);
            this.EquipmentOperationForm.Location = new System.Drawing.Point(4, 22);
            this.EquipmentOperationForm.Name = "EquipmentOperationForm";
            this.EquipmentOperationForm.Padding = new System.Windows.Forms.Padding(3);
            this.EquipmentOperationForm.Size = new System.Drawing.Size(1242, 564);
            this.EquipmentOperationForm.TabIndex = 0;
            // 
            // pbStatusError
            // 
            this.pbStatusError.Location = new System.Drawing.Point(1200, 134);
            this.pbStatusError.Name = "pbStatusError";
            this.pbStatusError.Size = new System.Drawing.Size(25, 25);
            this.pbStatusError.TabIndex = 25;
            this.pbStatusError.TabStop = false;
            // 
            // dgvStep
            // 
            this.dgvStep.AllowUserToAddRows = false;
            this.dgvStep.AllowUserToDeleteRows = false;
            this.dgvStep.AllowUserToResizeColumns = false;
            this.dgvStep.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvStep.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvStep.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvStep.Location = new System.Drawing.Point(345, 48);
            this.dgvStep.Name = "dgvStep";
            this.dgvStep.RowTemplate.Height = 21;
            this.dgvStep.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dgvStep.Size = new System.Drawing.Size(371, 171);
            this.dgvStep.TabIndex = 24;
            this.dgvStep.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.dgvStep_CellPainting);
            this.dgvStep.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvStep_KeyDown);
            // 
            // btnRemRecording
            // 
            this.btnRemRecording.Location = new System.Drawing.Point(544, 472);
            this.btnRemRecording.Name = "btnRemRecording";
            this.btnRemRecording.Size = new System.Drawing.Size(95, 47);
            this.btnRemRecording.TabIndex = 23;
            this.btnRemRecording.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnRemRecording.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnRemRecording.UseVisualStyleBackColor = true;
            this.btnRemRecording.Click += new System.EventHandler(this.btnRemRecording_Click);
            // 
            // lblRemInfo
            // 
            this.lblRemInfo.AutoSize = true;
            this.lblRemInfo.Location = new System.Drawing.Point(540, 456);
            this.lblRemInfo.Name = "lblRemInfo";
            this.lblRemInfo.Size = new System.Drawing.Size(45, 12);
            this.lblRemInfo.TabIndex = 12;
            this.lblRemInfo.Text = "remmes";
            // 
            // lblRem
            // 
            this.lblRem.AutoSize = true;
            this.lblRem.Location = new System.Drawing.Point(512, 432);
            this.lblRem.Name = "lblRem";
            this.lblRem.Size = new System.Drawing.Size(24, 12);
            this.lblRem.TabIndex = 13;
            this.lblRem.Text = "rem";
            // 
            // lblbtnEmergencyPlay
            // 
            this.lblbtnEmergencyPlay.AutoSize = true;
            this.lblbtnEmergencyPlay.Location = new System.Drawing.Point(512, 320);
            this.lblbtnEmergencyPlay.Name = "lblbtnEmergencyPlay";
            this.lblbtnEmergencyPlay.Size = new System.Drawing.Size(39, 12);
            this.lblbtnEmergencyPlay.TabIndex = 8;
            this.lblbtnEmergencyPlay.Text = "emrply";
            // 
            // btnMemoryClearSt
            // 
            this.btnMemoryClearSt.Location = new System.Drawing.Point(987, 304);
            this.btnMemoryClearSt.Name = "btnMemoryClearSt";
            this.btnMemoryClearSt.Size = new System.Drawing.Size(139, 30);
            this.btnMemoryClearSt.TabIndex = 22;
            this.btnMemoryClearSt.UseVisualStyleBackColor = true;
            this.btnMemoryClearSt.Click += new System.EventHandler(this.btnMemoryClearSt_Click);
            // 
            // gbStopOptionStatus
            // 
            this.gbStopOptionStatus.Controls.Add(this.rdoForcedOutageSt);
            this.gbStopOptionStatus.Controls.Add(this.rdoNaturalStopSt);
            this.gbStopOptionStatus.Controls.Add(this.cheMemoryClearSt);
            this.gbStopOptionStatus.Location = new System.Drawing.Point(987, 186);
            this.gbStopOptionStatus.Name = "gbStopOptionStatus";
            this.gbStopOptionStatus.Size = new System.Drawing.Size(235, 100);
            this.gbStopOptionStatus.TabIndex = 21;
            this.gbStopOptionStatus.TabStop = false;
            // 
            // rdoForcedOutageSt
            // 
            this.rdoForcedOutageSt.AutoSize = true;
            this.rdoForcedOutageSt.Location = new System.Drawing.Point(12, 41);
            this.rdoForcedOutageSt.Name = "rdoForcedOutageSt";
            this.rdoForcedOutageSt.Size = new System.Drawing.Size(14, 13);
            this.rdoForcedOutageSt.TabIndex = 1;
            this.rdoForcedOutageSt.TabStop = true;
            this.rdoForcedOutageSt.UseVisualStyleBackColor = true;
            // 
            // rdoNaturalStopSt
            // 
            this.rdoNaturalStopSt.AutoSize = true;
            this.rdoNaturalStopSt.Location = new System.Drawing.Point(12, 23);
            this.rdoNaturalStopSt.Name = "rdoNaturalStopSt";
            this.rdoNaturalStopSt.Size = new System.Drawing.Size(14, 13);
            this.rdoNaturalStopSt.TabIndex = 0;
            this.rdoNaturalStopSt.TabStop = true;
            this.rdoNaturalStopSt.UseVisualStyleBackColor = true;
            // 
            // cheMemoryClearSt
            // 
            this.cheMemoryClearSt.AutoSize = true;
            this.cheMemoryClearSt.Location = new System.Drawing.Point(12, 66);
            this.cheMemoryClearSt.Name = "cheMemoryClearSt";
            this.cheMemoryClearSt.Size = new System.Drawing.Size(15, 14);
            this.cheMemoryClearSt.TabIndex = 2;
            this.cheMemoryClearSt.UseVisualStyleBackColor = true;
            // 
            // btnStop
            // 
            this.btnStop.Location = new System.Drawing.Point(987, 153);
            this.btnStop.Name = "btnStop";
            this.btnStop.Size = new System.Drawing.Size(93, 30);
            this.btnStop.TabIndex = 20;
            this.btnStop.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnStop.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnStop.UseVisualStyleBackColor = true;
            this.btnStop.Click += new System.EventHandler(this.btnStop_Click);
            // 
            // lblStatusDisplay
            // 
            this.lblStatusDisplay.ForeColor = System.Drawing.Color.White;
            this.lblStatusDisplay.Location = new System.Drawing.Point(987, 64);
            this.lblStatusDisplay.Name = "lblStatusDisplay";
            this.lblStatusDisplay.Size = new System.Drawing.Size(231, 64);
            this.lblStatusDisplay.TabIndex = 19;
            this.lblStatusDisplay.Text = "stat";
            this.lblStatusDisplay.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // btnTimeSetting
            // 
            this.btnTimeSetting.Image = global::EV700Manager.Properties.Resources.icon_44;
            this.btnTimeSetting.Location = new System.Drawing.Point(1198, 16);
            this.btnTimeSetting.Name = "btnTimeSetting";
            this.btnTimeSetting.Size = new System.Drawing.Size(28, 28);
            this.btnTimeSetting.TabIndex = 18;
            this.btnTimeSetting.UseVisualStyleBackColor = true;
            this.btnTimeSetting.Click += new System.EventHandler(this.btnTimeSetting_Click);
            // 
            // lblTime
            // 
            this.lblTime.Location = new System.Drawing.Point(1110, 16);
            this.lblTime.Name = "lblTime";
            this.lblTime.Size = new System.Drawing.Size(81, 36);
            this.lblTime.TabIndex = 17;
            this.lblTime.Text = "tme";
            this.lblTime.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblEquipmentTime
            // 
            this.lblEquipmentTime.AutoSize = true;
            this.lblEquipmentTime.Location = new System.Drawing.Point(1040, 16);
            this.lblEquipmentTime.Name = "lblEquipmentTime";
            this.lblEquipmentTime.Size = new System.Drawing.Size(27, 12);
            this.lblEquipmentTime.TabIndex = 16;
            this.lblEquipmentTime.Text = "time";
            // 
            // btnEmgDelet
            // 
            this.btnEmgDelet.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnEmgDelet.Location = new System.Drawing.Point(744, 369);
            this.btnEmgDelet.Name = "btnEmgDelet";
            this.btnEmgDelet.Size = new System.Drawing.Size(90, 30);
            this.btnEmgDelet.TabIndex = 11;
            this.btnEmgDelet.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnEmgDelet.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnEmgDelet.UseVisualStyleBackColor = true;
            this.btnEmgDelet.Click += new System.EventHandler(this.btnEmgDelet_Click);
            // 
            // btnEmgBroadcast
            // 
            this.btnEmgBroadcast.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnEmgBroadcast.Location = new System.Drawing.Point(544, 352);
            this.btnEmgBroadcast.Name = "btnEmgBroadcast";
            this.btnEmgBroadcast.Size = new System.Drawing.Size(95, 47);
            this.btnEmgBroadcast.TabIndex = 9;
            this.btnEmgBroadcast.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnEmgBroadcast.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnEmgBroadcast.UseVisualStyleBackColor = true;
            this.btnEmgBroadcast.Click += new System.EventHandler(this.btnEmgBroadcast_Click);
            // 
            // btnRemStopBroadcasting
            // 
            this.btnRemStopBroadcasting.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnRemStopBroadcasting.Location = new System.Drawing.Point(647, 489);
            this.btnRemStopBroadcasting.Name = "btnRemStopBroadcasting";
            this.btnRemStopBroadcasting.Size = new System.Drawing.Size(110, 30);
            this.btnRemStopBroadcasting.TabIndex = 15;
            this.btnRemStopBroadcasting.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnRemStopBroadcasting.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnRemStopBroadcasting.UseVisualStyleBackColor = true;
            this.btnRemStopBroadcasting.Click += new System.EventHandler(this.btnRemStopBroadcasting_Click);
            // 
            // btnEmgRecording
            // 
            this.btnEmgRecording.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnEmgRecording.Location = new System.Drawing.Point(647, 369);
            this.btnEmgRecording.Name = "btnEmgRecording";
            this.btnEmgRecording.Size = new System.Drawing.Size(90, 30);
            this.btnEmgRecording.TabIndex = 10;
            this.btnEmgRecording.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnEmgRecording.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnEmgRecording.UseVisualStyleBackColor = true;
            this.btnEmgRecording.Click += new System.EventHandler(this.btnEmgRecording_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.Location = new System.Drawing.Point(381, 320);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(80, 30);
            this.btnDelete.TabIndex = 5;
            this.btnDelete.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnDelete.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // pnlOperation
            // 
            this.pnlOperation.BackColor = System.Drawing.SystemColors.ControlDark;
            this.pnlOperation.Controls.Add(this.gbStopOption);
            this.pnlOperation.Controls.Add(this.gbBroadcasting);
            this.pnlOperation.Controls.Add(this.btnPgBroadcast);
            this.pnlOperation.Location = new System.Drawing.Point(55, 220);
            this.pnlOperation.Name = "pnlOperation";
            this.pnlOperation.Size = new System.Drawing.Size(661, 69);
            this.pnlOperation.TabIndex = 3;
            // 
            // gbStopOption
            // 
            this.gbStopOption.Controls.Add(this.cheMemoryClear);
            this.gbStopOption.Controls.Add(this.rdoForcedOutage);
            this.gbStopOption.Controls.Add(this.rdoNaturalStop);
            this.gbStopOption.Location = new System.Drawing.Point(396, 4);
            this.gbStopOption.Name = "gbStopOption";
            this.gbStopOption.Size = new System.Drawing.Size(255, 54);
            this.gbStopOption.TabIndex = 2;
            this.gbStopOption.TabStop = false;
            // 
            // cheMemoryClear
            // 
            this.cheMemoryClear.AutoSize = true;
            this.cheMemoryClear.Location = new System.Drawing.Point(103, 33);
            this.cheMemoryClear.Name = "cheMemoryClear";
            this.cheMemoryClear.Size = new System.Drawing.Size(15, 14);
            this.cheMemoryClear.TabIndex = 2;
            this.cheMemoryClear.UseVisualStyleBackColor = true;
            // 
            // rdoForcedOutage
            // 
            this.rdoForcedOutage.AutoSize = true;
            this.rdoForcedOutage.Location = new System.Drawing.Point(10, 33);
            this.rdoForcedOutage.Name = "rdoForcedOutage";
            this.rdoForcedOutage.Size = new System.Drawing.Size(14, 13);
            this.rdoForcedOutage.TabIndex = 1;
            this.rdoForcedOutage.TabStop = true;
            this.rdoForcedOutage.UseVisualStyleBackColor = true;
            // 
            // rdoNaturalStop
            // 
            this.rdoNaturalStop.AutoSize = true;
            this.rdoNaturalStop.Location = new System.Drawing.Point(10, 15);
            this.rdoNaturalStop.Name = "rdoNaturalStop";
            this.rdoNaturalStop.Size = new System.Drawing.Size(14, 13);
            this.rdoNaturalStop.TabIndex = 0;
            this.rdoNaturalStop.TabStop = true;
            this.rdoNaturalStop.UseVisualStyleBackColor = true;
            // 
            // gbBroadcasting
            // 
            this.gbBroadcasting.Controls.Add(this.chePriorityBroadcast);
            this.gbBroadcasting.Location = new System.Drawing.Point(258, 4);
            this.gbBroadcasting.Name = "gbBroadcasting";
            this.gbBroadcasting.Size = new System.Drawing.Size(129, 55);
            this.gbBroadcasting.TabIndex = 1;
            this.gbBroadcasting.TabStop = false;
            // 
            // chePriorityBroadcast
            // 
            this.chePriorityBroadcast.AutoSize = true;
            this.chePriorityBroadcast.Location = new System.Drawing.Point(7, 24);
            this.chePriorityBroadcast.Name = "chePriorityBroadcast";
            this.chePriorityBroadcast.Size = new System.Drawing.Size(15, 14);
            this.chePriorityBroadcast.TabIndex = 0;
            this.chePriorityBroadcast.UseVisualStyleBackColor = true;
            this.chePriorityBroadcast.CheckedChanged += new System.EventHandler(this.chePriorityBroadcast_CheckedChanged);
            // 
            // btnPgBroadcast
            // 
            this.btnPgBroadcast.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnPgBroadcast.Location = new System.Drawing.Point(84, 9);
            this.btnPgBroadcast.Name = "btnPgBroadcast";
            this.btnPgBroadcast.Size = new System.Drawing.Size(95, 47);
            this.btnPgBroadcast.TabIndex = 0;
            this.btnPgBroadcast.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnPgBroadcast.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnPgBroadcast.UseVisualStyleBackColor = true;
            this.btnPgBroadcast.Click += new System.EventHandler(this.btnPgBroadcast_Click);
            // 
            // pnlPhrase
            // 
            this.pnlPhrase.BackColor = System.Drawing.SystemColors.ControlDark;
            this.pnlPhrase.Controls.Add(this.btnPhraseRecording);
            this.pnlPhrase.Location = new System.Drawing.Point(56, 503);
            this.pnlPhrase.Name = "pnlPhrase";
            this.pnlPhrase.Size = new System.Drawing.Size(404, 45);
            this.pnlPhrase.TabIndex = 7;
            // 
            // btnPhraseRecording
            // 
            this.btnPhraseRecording.Location = new System.Drawing.Point(22, 6);
            this.btnPhraseRecording.Name = "btnPhraseRecording";
            this.btnPhraseRecording.Size = new System.Drawing.Size(90, 33);
            this.btnPhraseRecording.TabIndex = 0;
            this.btnPhraseRecording.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnPhraseRecording.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnPhraseRecording.UseVisualStyleBackColor = true;
            this.btnPhraseRecording.Click += new System.EventHandler(this.btnPhraseRecording_Click);
            // 
            // lblInfoPhrase
            // 
            this.lblInfoPhrase.AutoSize = true;
            this.lblInfoPhrase.Location = new System.Drawing.Point(32, 320);
            this.lblInfoPhrase.Name = "lblInfoPhrase";
            this.lblInfoPhrase.Size = new System.Drawing.Size(39, 12);
            this.lblInfoPhrase.TabIndex = 4;
            this.lblInfoPhrase.Text = "phrase";
            // 
            // dgvPhrase
            // 
            this.dgvPhrase.AllowUserToAddRows = false;
            this.dgvPhrase.AllowUserToDeleteRows = false;
            this.dgvPhrase.AllowUserToResizeColumns = false;
            this.dgvPhrase.AllowUserToResizeRows = false;
            this.dgvPhrase.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvPhrase.Location = new System.Drawing.Point(56, 352);
            this.dgvPhrase.Name = "dgvPhrase";
            this.dgvPhrase.RowTemplate.Height = 21;
            this.dgvPhrase.Size = new System.Drawing.Size(404, 150);
            this.dgvPhrase.TabIndex = 6;
            this.dgvPhrase.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.dgvPhrase_CellPainting);
            this.dgvPhrase.CellToolTipTextNeeded += new System.Windows.Forms.DataGridViewCellToolTipTextNeededEventHandler(this.dgvPhrase_CellToolTipTextNeeded);
            this.dgvPhrase.SelectionChanged += new System.EventHandler(this.dgvPhrase_SelectionChanged);
            this.dgvPhrase.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvPhrase_KeyDown);
            // 
            // dgvProgram
            // 
            this.dgvProgram.AllowUserToAddRows = false;
            this.dgvProgram.AllowUserToDeleteRows = false;
            this.dgvProgram.AllowUserToResizeColumns = false;
            this.dgvProgram.AllowUserToResizeRows = false;
            this.dgvProgram.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvProgram.Location = new System.Drawing.Point(56, 48);
            this.dgvProgram.Name = "dgvProgram";
            this.dgvProgram.RowTemplate.Height = 21;
            this.dgvProgram.Size = new System.Drawing.Size(290, 171);
            this.dgvProgram.TabIndex = 1;
            this.dgvProgram.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.dgvProgram_CellPainting);
            this.dgvProgram.CellToolTipTextNeeded += new System.Windows.Forms.DataGridViewCellToolTipTextNeededEventHandler(this.dgvProgram_CellToolTipTextNeeded);
            this.dgvProgram.SelectionChanged += new System.EventHandler(this.dgvProgram_SelectionChanged);
            this.dgvProgram.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvProgram_KeyDown);
            // 
            // lblInfoProgram
            // 
            this.lblInfoProgram.AutoSize = true;
            this.lblInfoProgram.Location = new System.Drawing.Point(32, 16);
            this.lblInfoProgram.Name = "lblInfoProgram";
            this.lblInfoProgram.Size = new System.Drawing.Size(25, 12);
            this.lblInfoProgram.TabIndex = 0;
            this.lblInfoProgram.Text = "title";
            // 
            // MonitoringForm
            // 
            this.MonitoringForm.BackColor = System.Drawing.SystemColors.Control;
            this.MonitoringForm.Controls.Add(this.lblRestartInfo);
            this.MonitoringForm.Controls.Add(this.groupBox);
            this.MonitoringForm.Controls.Add(this.btnRestart);
            this.MonitoringForm.Location = new System.Drawing.Point(4, 22);
            this.MonitoringForm.Name = "MonitoringForm";
            this.MonitoringForm.Padding = new System.Windows.Forms.Padding(3);
            this.MonitoringForm.Size = new System.Drawing.Size(1242, 564);
            this.MonitoringForm.TabIndex = 1;
            // 
            // lblRestartInfo
            // 
            this.lblRestartInfo.AutoSize = true;
            this.lblRestartInfo.Location = new System.Drawing.Point(1060, 20);
            this.lblRestartInfo.Name = "lblRestartInfo";
            this.lblRestartInfo.Size = new System.Drawing.Size(25, 12);
            this.lblRestartInfo.TabIndex = 1;
            this.lblRestartInfo.Text = "rest";
            // 
            // groupBox
            // 
            this.groupBox.Controls.Add(this.pnlRight);
            this.groupBox.Controls.Add(this.pnlCenter);
            this.groupBox.Controls.Add(this.pnlLeft);
            this.groupBox.Controls.Add(this.lblReturnCardAInfo);
            this.groupBox.Controls.Add(this.btnReturnCardA);
            this.groupBox.Controls.Add(this.lblSoundConfirmation);
            this.groupBox.Controls.Add(this.lblFaultDetectionInfo);
            this.groupBox.Controls.Add(this.btnSoundConfirmation);
            this.groupBox.Controls.Add(this.btnFaultDetection);
            this.groupBox.Controls.Add(this.lblOperationCheck);
            this.groupBox.Controls.Add(this.lbloutputEquipment);
            this.groupBox.Controls.Add(this.lblStateEquipment);
            this.groupBox.Controls.Add(this.lblInputDevice);
            this.groupBox.Controls.Add(this.lblStateMonitoring);
            this.groupBox.Location = new System.Drawing.Point(24, 46);
            this.groupBox.Name = "groupBox";
            this.groupBox.Size = new System.Drawing.Size(1192, 491);
            this.groupBox.TabIndex = 2;
            this.groupBox.TabStop = false;
            // 
            // pnlRight
            // 
            this.pnlRight.BackColor = System.Drawing.SystemColors.Control;
            this.pnlRight.Controls.Add(this.lblLineOutput2);
            this.pnlRight.Controls.Add(this.panel4);
            this.pnlRight.Controls.Add(this.lblLineOutputState2);
            this.pnlRight.Controls.Add(this.lblLineOutputState1);
            this.pnlRight.Controls.Add(this.lblLineOutput1);
            this.pnlRight.Controls.Add(this.lblItemRight);
            this.pnlRight.Controls.Add(this.llblRightState);
            this.pnlRight.Location = new System.Drawing.Point(792, 58);
            this.pnlRight.Name = "pnlRight";
            this.pnlRight.Size = new System.Drawing.Size(384, 388);
            this.pnlRight.TabIndex = 6;
            // 
            // lblLineOutput2
            // 
            this.lblLineOutput2.BackColor = System.Drawing.SystemColors.Window;
            this.lblLineOutput2.Location = new System.Drawing.Point(6, 46);
            this.lblLineOutput2.Name = "lblLineOutput2";
            this.lblLineOutput2.Size = new System.Drawing.Size(150, 20);
            this.lblLineOutput2.TabIndex = 4;
            this.lblLineOutput2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // panel4
            // 
            this.panel4.BackColor = System.Drawing.SystemColors.Window;
            this.panel4.Controls.Add(this.lblContact);
            this.panel4.Controls.Add(this.lblContact8);
            this.panel4.Controls.Add(this.lblContact7);
            this.panel4.Controls.Add(this.lblContact6);
            this.panel4.Controls.Add(this.lblContact5);
            this.panel4.Controls.Add(this.lblContact4);
            this.panel4.Controls.Add(this.lblContact3);
            this.panel4.Controls.Add(this.lblContact2);
            this.panel4.Controls.Add(this.lblContact1);
            this.panel4.Controls.Add(this.pbContact8);
            this.panel4.Controls.Add(this.pbContact7);
            this.panel4.Controls.Add(this.pbContact6);
            this.panel4.Controls.Add(this.pbContact5);
            this.panel4.Controls.Add(this.pbContact4);
            this.panel4.Controls.Add(this.pbContact3);
            this.panel4.Controls.Add(this.pbContact2);
            this.panel4.Controls.Add(this.pbContact1);
            this.panel4.Location = new System.Drawing.Point(7, 66);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(366, 54);
            this.panel4.TabIndex = 8;
            // 
            // lblContact
            // 
            this.lblContact.BackColor = System.Drawing.SystemColors.Window;
            this.lblContact.Location = new System.Drawing.Point(17, 6);
            this.lblContact.Name = "lblContact";
            this.lblContact.Size = new System.Drawing.Size(136, 20);
            this.lblContact.TabIndex = 7;
            this.lblContact.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // lblContact8
            // 
            this.lblContact8.BackColor = System.Drawing.SystemColors.Window;
            this.lblContact8.Location = new System.Drawing.Point(326, 6);
            this.lblContact8.Name = "lblContact8";
            this.lblContact8.Size = new System.Drawing.Size(20, 20);
            this.lblContact8.TabIndex = 7;
            this.lblContact8.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // lblContact7
            // 
            this.lblContact7.BackColor = System.Drawing.SystemColors.Window;
            this.lblContact7.Location = new System.Drawing.Point(302, 6);
            this.lblContact7.Name = "lblContact7";
            this.lblContact7.Size = new System.Drawing.Size(20, 20);
            this.lblContact7.TabIndex = 6;
            this.lblContact7.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // lblContact6
            // 
            this.lblContact6.BackColor = System.Drawing.SystemColors.Window;
            this.lblContact6.Location = new System.Drawing.Point(278, 6);
            this.lblContact6.Name = "lblContact6";
            this.lblContact6.Size = new System.Drawing.Size(20, 20);
            this.lblContact6.TabIndex = 5;
            this.lblContact6.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // lblContact5
            // 
            this.lblContact5.BackColor = System.Drawing.SystemColors.Window;
            this.lblContact5.Location = new System.Drawing.Point(254, 6);
            this.lblContact5.Name = "lblContact5";
            this.lblContact5.Size = new System.Drawing.Size(20, 20);
            this.lblContact5.TabIndex = 4;
            this.lblContact5.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // lblContact4
            // 
            this.lblContact4.BackColor = System.Drawing.SystemColors.Window;
            this.lblContact4.Location = new System.Drawing.Point(229, 6);
            this.lblContact4.Name = "lblContact4";
            this.lblContact4.Size = new System.Drawing.Size(20, 20);
            this.lblContact4.TabIndex = 3;
            this.lblContact4.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // lblContact3
            // 
            this.lblContact3.BackColor = System.Drawing.SystemColors.Window;
            this.lblContact3.Location = new System.Drawing.Point(205, 6);
            this.lblContact3.Name = "lblContact3";
            this.lblContact3.Size = new System.Drawing.Size(20, 20);
            this.lblContact3.TabIndex = 2;
            this.lblContact3.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // lblContact2
            // 
            this.lblContact2.BackColor = System.Drawing.SystemColors.Window;
            this.lblContact2.Location = new System.Drawing.Point(181, 6);
            this.lblContact2.Name = "lblContact2";
            this.lblContact2.Size = new System.Drawing.Size(20, 20);
            this.lblContact2.TabIndex = 1;
            this.lblContact2.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // lblContact1
            // 
            this.lblContact1.BackColor = System.Drawing.SystemColors.Window;
            this.lblContact1.Location = new System.Drawing.Point(156, 6);
            this.lblContact1.Name = "lblContact1";
            this.lblContact1.Size = new System.Drawing.Size(20, 20);
            this.lblContact1.TabIndex = 0;
            this.lblContact1.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // pbContact8
            // 
            this.pbContact8.BackColor = System.Drawing.SystemColors.Window;
            this.pbContact8.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.pbContact8.Image = global::EV700Manager.Properties.Resources.icon_01;
            this.pbContact8.Location = new System.Drawing.Point(326, 30);
            this.pbContact8.Name = "pbContact8";
            this.pbContact8.Size = new System.Drawing.Size(20, 20);
            this.pbContact8.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pbContact8.TabIndex = 57;
            this.pbContact8.TabStop = false;
            // 
            // pbContact7
            // 
            this.pbContact7.BackColor = System.Drawing.SystemColors.Window;
            this.pbContact7.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.pbContact7.Image = global::EV700Manager.Properties.Resources.icon_01;
            this.pbContact7.Location = new System.Drawing.Point(302, 30);
            this.pbContact7.Name = "pbContact7";
            this.pbContact7.Size = new System.Drawing.Size(20, 20);
            this.pbContact7.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pbContact7.TabIndex = 56;
            this.pbContact7.TabStop = false;
            // 
            // pbContact6
            // 
            this.pbContact6.BackColor = System.Drawing.SystemColors.Window;
            this.pbContact6.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.pbContact6.Image = global::EV700Manager.Properties.Resources.icon_01;
            this.pbContact6.Location = new System.Drawing.Point(278, 30);
            this.pbContact6.Name = "pbContact6";
            this.pbContact6.Size = new System.Drawing.Size(20, 20);
            this.pbContact6.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pbContact6.TabIndex = 55;
            this.pbContact6.TabStop = false;
            // 
            // pbContact5
            // 
            this.pbContact5.BackColor = System.Drawing.SystemColors.Window;
            this.pbContact5.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.pbContact5.Image = global::EV700Manager.Properties.Resources.icon_01;
            this.pbContact5.Location = new System.Drawing.Point(254, 30);
            this.pbContact5.Name = "pbContact5";
            this.pbContact5.Size = new System.Drawing.Size(20, 20);
            this.pbContact5.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pbContact5.TabIndex = 54;
            this.pbContact5.TabStop = false;
            // 
            // pbContact4
            // 
            this.pbContact4.BackColor = System.Drawing.SystemColors.Window;
            this.pbContact4.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.pbContact4.Image = global::EV700Manager.Properties.Resources.icon_01;
            this.pbContact4.Location = new System.Drawing.Point(229, 30);
            this.pbContact4.Name = "pbContact4";
            this.pbContact4.Size = new System.Drawing.Size(20, 20);
            this.pbContact4.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pbContact4.TabIndex = 53;
            this.pbContact4.TabStop = false;
            // 
            // pbContact3
            // 
            this.pbContact3.BackColor = System.Drawing.SystemColors.Window;
            this.pbContact3.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.pbContact3.Image = global::EV700Manager.Properties.Resources.icon_01;
            this.pbContact3.Location = new System.Drawing.Point(205, 30);
            this.pbContact3.Name = "pbContact3";
            this.pbContact3.Size = new System.Drawing.Size(20, 20);
            this.pbContact3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pbContact3.TabIndex = 52;
            this.pbContact3.TabStop = false;
            // 
            // pbContact2
            // 
            this.pbContact2.BackColor = System.Drawing.SystemColors.Window;
            this.pbContact2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.pbContact2.Image = global::EV700Manager.Properties.Resources.icon_01;
            this.pbContact2.Location = new System.Drawing.Point(181, 30);
            this.pbContact2.Name = "pbContact2";
            this.pbContact2.Size = new System.Drawing.Size(20, 20);
            this.pbContact2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pbContact2.TabIndex = 51;
            this.pbContact2.TabStop = false;
            // 
            // pbContact1
            // 
            this.pbContact1.BackColor = System.Drawing.SystemColors.Window;
            this.pbContact1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.pbContact1.Image = global::EV700Manager.Properties.Resources.icon_01;
            this.pbContact1.Location = new System.Drawing.Point(156, 30);
            this.pbContact1.Name = "pbContact1";
            this.pbContact1.Size = new System.Drawing.Size(20, 20);
            this.pbContact1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pbContact1.TabIndex = 50;
            this.pbContact1.TabStop = false;
            // 
            // lblLineOutputState2
            // 
            this.lblLineOutputState2.BackColor = System.Drawing.SystemColors.Window;
            this.lblLineOutputState2.Image = global::EV700Manager.Properties.Resources.icon_01;
            this.lblLineOutputState2.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblLineOutputState2.Location = new System.Drawing.Point(156, 46);
            this.lblLineOutputState2.Name = "lblLineOutputState2";
            this.lblLineOutputState2.Size = new System.Drawing.Size(215, 20);
            this.lblLineOutputState2.TabIndex = 5;
            this.lblLineOutputState2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblLineOutputState1
            // 
            this.lblLineOutputState1.BackColor = System.Drawing.SystemColors.Window;
            this.lblLineOutputState1.Image = global::EV700Manager.Properties.Resources.icon_01;
            this.lblLineOutputState1.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblLineOutputState1.Location = new System.Drawing.Point(156, 26);
            this.lblLineOutputState1.Name = "lblLineOutputState1";
            this.lblLineOutputState1.Size = new System.Drawing.Size(215, 20);
            this.lblLineOutputState1.TabIndex = 3;
            this.lblLineOutputState1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblLineOutput1
            // 
            this.lblLineOutput1.BackColor = System.Drawing.SystemColors.Window;
            this.lblLineOutput1.Location = new System.Drawing.Point(6, 26);
            this.lblLineOutput1.Name = "lblLineOutput1";
            this.lblLineOutput1.Size = new System.Drawing.Size(150, 20);
            this.lblLineOutput1.TabIndex = 2;
            this.lblLineOutput1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblItemRight
            // 
            this.lblItemRight.BackColor = System.Drawing.Color.Gainsboro;
            this.lblItemRight.Location = new System.Drawing.Point(6, 3);
            this.lblItemRight.Name = "lblItemRight";
            this.lblItemRight.Size = new System.Drawing.Size(150, 23);
            this.lblItemRight.TabIndex = 0;
            this.lblItemRight.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // llblRightState
            // 
            this.llblRightState.BackColor = System.Drawing.Color.Gainsboro;
            this.llblRightState.Location = new System.Drawing.Point(156, 3);
            this.llblRightState.Name = "llblRightState";
            this.llblRightState.Size = new System.Drawing.Size(215, 23);
            this.llblRightState.TabIndex = 1;
            this.llblRightState.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pnlCenter
            // 
            this.pnlCenter.BackColor = System.Drawing.SystemColors.Control;
            this.pnlCenter.Controls.Add(this.pbError);
            this.pnlCenter.Controls.Add(this.pbBackup);
            this.pnlCenter.Controls.Add(this.pbB);
            this.pnlCenter.Controls.Add(this.pbA);
            this.pnlCenter.Controls.Add(this.lblErrorState);
            this.pnlCenter.Controls.Add(this.lblBackupState);
            this.pnlCenter.Controls.Add(this.lblBBackupStateState);
            this.pnlCenter.Controls.Add(this.lblAState);
            this.pnlCenter.Controls.Add(this.lblPriority3);
            this.pnlCenter.Controls.Add(this.lblPriority2);
            this.pnlCenter.Controls.Add(this.lblPriority1);
            this.pnlCenter.Controls.Add(this.lblThree);
            this.pnlCenter.Controls.Add(this.lblTwo);
            this.pnlCenter.Controls.Add(this.lblOne);
            this.pnlCenter.Controls.Add(this.lblDetails2);
            this.pnlCenter.Controls.Add(this.lblDetails1);
            this.pnlCenter.Controls.Add(this.lblOperationDetails);
            this.pnlCenter.Controls.Add(this.lblModeOperation);
            this.pnlCenter.Controls.Add(this.lblFirmwareState);
            this.pnlCenter.Controls.Add(this.lblError);
            this.pnlCenter.Controls.Add(this.lblBackup);
            this.pnlCenter.Controls.Add(this.lblCard);
            this.pnlCenter.Controls.Add(this.lblEmptiness3);
            this.pnlCenter.Controls.Add(this.lblEmptiness2);
            this.pnlCenter.Controls.Add(this.lblBroadcastingPriority);
            this.pnlCenter.Controls.Add(this.lblEmptiness1);
            this.pnlCenter.Controls.Add(this.lblA);
            this.pnlCenter.Controls.Add(this.lblB);
            this.pnlCenter.Controls.Add(this.lblEquipmentState);
            this.pnlCenter.Controls.Add(this.lblFirmwareVersion);
            this.pnlCenter.Controls.Add(this.lblCentralItem);
            this.pnlCenter.Controls.Add(this.lblCentralState);
            this.pnlCenter.Location = new System.Drawing.Point(296, 58);
            this.pnlCenter.Name = "pnlCenter";
            this.pnlCenter.Size = new System.Drawing.Size(412, 293);
            this.pnlCenter.TabIndex = 4;
            // 
            // pbError
            // 
            this.pbError.BackColor = System.Drawing.SystemColors.Window;
            this.pbError.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.pbError.Image = global::EV700Manager.Properties.Resources.icon_01;
            this.pbError.Location = new System.Drawing.Point(204, 270);
            this.pbError.Name = "pbError";
            this.pbError.Size = new System.Drawing.Size(40, 20);
            this.pbError.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pbError.TabIndex = 49;
            this.pbError.TabStop = false;
            // 
            // pbBackup
            // 
            this.pbBackup.BackColor = System.Drawing.SystemColors.Window;
            this.pbBackup.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.pbBackup.Image = global::EV700Manager.Properties.Resources.icon_01;
            this.pbBackup.Location = new System.Drawing.Point(204, 246);
            this.pbBackup.Name = "pbBackup";
            this.pbBackup.Size = new System.Drawing.Size(40, 20);
            this.pbBackup.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pbBackup.TabIndex = 48;
            this.pbBackup.TabStop = false;
            // 
            // pbB
            // 
            this.pbB.BackColor = System.Drawing.SystemColors.Window;
            this.pbB.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.pbB.Image = global::EV700Manager.Properties.Resources.icon_01;
            this.pbB.Location = new System.Drawing.Point(204, 222);
            this.pbB.Name = "pbB";
            this.pbB.Size = new System.Drawing.Size(40, 20);
            this.pbB.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pbB.TabIndex = 47;
            this.pbB.TabStop = false;
            // 
            // pbA
            // 
            this.pbA.BackColor = System.Drawing.SystemColors.Window;
            this.pbA.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.pbA.Image = global::EV700Manager.Properties.Resources.icon_01;
            this.pbA.Location = new System.Drawing.Point(204, 202);
            this.pbA.Name = "pbA";
            this.pbA.Size = new System.Drawing.Size(40, 20);
            this.pbA.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pbA.TabIndex = 30;
            this.pbA.TabStop = false;
            // 
            // lblErrorState
            // 
            this.lblErrorState.BackColor = System.Drawing.SystemColors.Window;
            this.lblErrorState.Location = new System.Drawing.Point(244, 270);
            this.lblErrorState.Name = "lblErrorState";
            this.lblErrorState.Size = new System.Drawing.Size(160, 20);
            this.lblErrorState.TabIndex = 27;
            this.lblErrorState.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblBackupState
            // 
            this.lblBackupState.BackColor = System.Drawing.SystemColors.Window;
            this.lblBackupState.Location = new System.Drawing.Point(244, 246);
            this.lblBackupState.Name = "lblBackupState";
            this.lblBackupState.Size = new System.Drawing.Size(160, 20);
            this.lblBackupState.TabIndex = 25;
            this.lblBackupState.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblBBackupStateState
            // 
            this.lblBBackupStateState.BackColor = System.Drawing.SystemColors.Window;
            this.lblBBackupStateState.Location = new System.Drawing.Point(244, 222);
            this.lblBBackupStateState.Name = "lblBBackupStateState";
            this.lblBBackupStateState.Size = new System.Drawing.Size(160, 20);
            this.lblBBackupStateState.TabIndex = 23;
            this.lblBBackupStateState.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblAState
            // 
            this.lblAState.BackColor = System.Drawing.SystemColors.Window;
            this.lblAState.Location = new System.Drawing.Point(244, 202);
            this.lblAState.Name = "lblAState";
            this.lblAState.Size = new System.Drawing.Size(160, 20);
            this.lblAState.TabIndex = 22;
            this.lblAState.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblPriority3
            // 
            this.lblPriority3.BackColor = System.Drawing.SystemColors.Window;
            this.lblPriority3.Location = new System.Drawing.Point(244, 178);
            this.lblPriority3.Name = "lblPriority3";
            this.lblPriority3.Size = new System.Drawing.Size(160, 20);
            this.lblPriority3.TabIndex = 18;
            this.lblPriority3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblPriority2
            // 
            this.lblPriority2.BackColor = System.Drawing.SystemColors.Window;
            this.lblPriority2.Location = new System.Drawing.Point(244, 156);
            this.lblPriority2.Name = "lblPriority2";
            this.lblPriority2.Size = new System.Drawing.Size(160, 20);
            this.lblPriority2.TabIndex = 15;
            this.lblPriority2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblPriority1
            // 
            this.lblPriority1.BackColor = System.Drawing.SystemColors.Window;
            this.lblPriority1.Location = new System.Drawing.Point(244, 134);
            this.lblPriority1.Name = "lblPriority1";
            this.lblPriority1.Size = new System.Drawing.Size(160, 20);
            this.lblPriority1.TabIndex = 12;
            this.lblPriority1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblThree
            // 
            this.lblThree.BackColor = System.Drawing.Color.Gainsboro;
            this.lblThree.Location = new System.Drawing.Point(204, 178);
            this.lblThree.Name = "lblThree";
            this.lblThree.Size = new System.Drawing.Size(40, 20);
            this.lblThree.TabIndex = 17;
            this.lblThree.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblTwo
            // 
            this.lblTwo.BackColor = System.Drawing.Color.Gainsboro;
            this.lblTwo.Location = new System.Drawing.Point(204, 156);
            this.lblTwo.Name = "lblTwo";
            this.lblTwo.Size = new System.Drawing.Size(40, 20);
            this.lblTwo.TabIndex = 14;
            this.lblTwo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblOne
            // 
            this.lblOne.BackColor = System.Drawing.Color.Gainsboro;
            this.lblOne.Location = new System.Drawing.Point(204, 134);
            this.lblOne.Name = "lblOne";
            this.lblOne.Size = new System.Drawing.Size(40, 20);
            this.lblOne.TabIndex = 11;
            this.lblOne.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblDetails2
            // 
            this.lblDetails2.BackColor = System.Drawing.SystemColors.Window;
            this.lblDetails2.Location = new System.Drawing.Point(204, 111);
            this.lblDetails2.Name = "lblDetails2";
            this.lblDetails2.Size = new System.Drawing.Size(200, 20);
            this.lblDetails2.TabIndex = 9;
            this.lblDetails2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblDetails1
            // 
            this.lblDetails1.BackColor = System.Drawing.SystemColors.Window;
            this.lblDetails1.Location = new System.Drawing.Point(204, 90);
            this.lblDetails1.Name = "lblDetails1";
            this.lblDetails1.Size = new System.Drawing.Size(200, 20);
            this.lblDetails1.TabIndex = 7;
            this.lblDetails1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblOperationDetails
            // 
            this.lblOperationDetails.BackColor = System.Drawing.SystemColors.Window;
            this.lblOperationDetails.Location = new System.Drawing.Point(204, 70);
            this.lblOperationDetails.Name = "lblOperationDetails";
            this.lblOperationDetails.Size = new System.Drawing.Size(200, 20);
            this.lblOperationDetails.TabIndex = 6;
            this.lblOperationDetails.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblModeOperation
            // 
            this.lblModeOperation.BackColor = System.Drawing.SystemColors.Window;
            this.lblModeOperation.Location = new System.Drawing.Point(204, 50);
            this.lblModeOperation.Name = "lblModeOperation";
            this.lblModeOperation.Size = new System.Drawing.Size(200, 20);
            this.lblModeOperation.TabIndex = 5;
            this.lblModeOperation.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblFirmwareState
            // 
            this.lblFirmwareState.BackColor = System.Drawing.SystemColors.Window;
            this.lblFirmwareState.Location = new System.Drawing.Point(204, 27);
            this.lblFirmwareState.Name = "lblFirmwareState";
            this.lblFirmwareState.Size = new System.Drawing.Size(200, 20);
            this.lblFirmwareState.TabIndex = 3;
            this.lblFirmwareState.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblError
            // 
            this.lblError.BackColor = System.Drawing.SystemColors.Window;
            this.lblError.Location = new System.Drawing.Point(4, 270);
            this.lblError.Name = "lblError";
            this.lblError.Size = new System.Drawing.Size(200, 20);
            this.lblError.TabIndex = 26;
            this.lblError.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblBackup
            // 
            this.lblBackup.BackColor = System.Drawing.SystemColors.Window;
            this.lblBackup.Location = new System.Drawing.Point(4, 246);
            this.lblBackup.Name = "lblBackup";
            this.lblBackup.Size = new System.Drawing.Size(200, 20);
            this.lblBackup.TabIndex = 24;
            this.lblBackup.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblCard
            // 
            this.lblCard.BackColor = System.Drawing.SystemColors.Window;
            this.lblCard.Location = new System.Drawing.Point(4, 202);
            this.lblCard.Name = "lblCard";
            this.lblCard.Size = new System.Drawing.Size(100, 40);
            this.lblCard.TabIndex = 19;
            // 
            // lblEmptiness3
            // 
            this.lblEmptiness3.BackColor = System.Drawing.SystemColors.Window;
            this.lblEmptiness3.Location = new System.Drawing.Point(4, 178);
            this.lblEmptiness3.Name = "lblEmptiness3";
            this.lblEmptiness3.Size = new System.Drawing.Size(200, 20);
            this.lblEmptiness3.TabIndex = 16;
            this.lblEmptiness3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblEmptiness2
            // 
            this.lblEmptiness2.BackColor = System.Drawing.SystemColors.Window;
            this.lblEmptiness2.Location = new System.Drawing.Point(4, 156);
            this.lblEmptiness2.Name = "lblEmptiness2";
            this.lblEmptiness2.Size = new System.Drawing.Size(200, 20);
            this.lblEmptiness2.TabIndex = 13;
            this.lblEmptiness2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblBroadcastingPriority
            // 
            this.lblBroadcastingPriority.BackColor = System.Drawing.SystemColors.Window;
            this.lblBroadcastingPriority.Location = new System.Drawing.Point(4, 134);
            this.lblBroadcastingPriority.Name = "lblBroadcastingPriority";
            this.lblBroadcastingPriority.Size = new System.Drawing.Size(200, 20);
            this.lblBroadcastingPriority.TabIndex = 10;
            this.lblBroadcastingPriority.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblEmptiness1
            // 
            this.lblEmptiness1.BackColor = System.Drawing.SystemColors.Window;
            this.lblEmptiness1.Location = new System.Drawing.Point(4, 111);
            this.lblEmptiness1.Name = "lblEmptiness1";
            this.lblEmptiness1.Size = new System.Drawing.Size(200, 20);
            this.lblEmptiness1.TabIndex = 8;
            this.lblEmptiness1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblA
            // 
            this.lblA.BackColor = System.Drawing.SystemColors.Window;
            this.lblA.Location = new System.Drawing.Point(104, 202);
            this.lblA.Name = "lblA";
            this.lblA.Size = new System.Drawing.Size(100, 20);
            this.lblA.TabIndex = 20;
            this.lblA.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblB
            // 
            this.lblB.BackColor = System.Drawing.SystemColors.Window;
            this.lblB.Location = new System.Drawing.Point(104, 222);
            this.lblB.Name = "lblB";
            this.lblB.Size = new System.Drawing.Size(100, 20);
            this.lblB.TabIndex = 21;
            this.lblB.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblEquipmentState
            // 
            this.lblEquipmentState.BackColor = System.Drawing.SystemColors.Window;
            this.lblEquipmentState.Location = new System.Drawing.Point(4, 50);
            this.lblEquipmentState.Name = "lblEquipmentState";
            this.lblEquipmentState.Size = new System.Drawing.Size(200, 60);
            this.lblEquipmentState.TabIndex = 4;
            // 
            // lblFirmwareVersion
            // 
            this.lblFirmwareVersion.BackColor = System.Drawing.SystemColors.Window;
            this.lblFirmwareVersion.Location = new System.Drawing.Point(4, 27);
            this.lblFirmwareVersion.Name = "lblFirmwareVersion";
            this.lblFirmwareVersion.Size = new System.Drawing.Size(200, 20);
            this.lblFirmwareVersion.TabIndex = 2;
            this.lblFirmwareVersion.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblCentralItem
            // 
            this.lblCentralItem.BackColor = System.Drawing.Color.Gainsboro;
            this.lblCentralItem.Location = new System.Drawing.Point(4, 3);
            this.lblCentralItem.Name = "lblCentralItem";
            this.lblCentralItem.Size = new System.Drawing.Size(200, 23);
            this.lblCentralItem.TabIndex = 0;
            this.lblCentralItem.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblCentralState
            // 
            this.lblCentralState.BackColor = System.Drawing.Color.Gainsboro;
            this.lblCentralState.Location = new System.Drawing.Point(204, 3);
            this.lblCentralState.Name = "lblCentralState";
            this.lblCentralState.Size = new System.Drawing.Size(200, 23);
            this.lblCentralState.TabIndex = 1;
            this.lblCentralState.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pnlLeft
            // 
            this.pnlLeft.BackColor = System.Drawing.SystemColors.Control;
            this.pnlLeft.Controls.Add(this.lblLeftItems);
            this.pnlLeft.Controls.Add(this.lblMikeState);
            this.pnlLeft.Controls.Add(this.lblLeftState);
            this.pnlLeft.Controls.Add(this.lblMicrophoneInput);
            this.pnlLeft.Controls.Add(this.lblLineInput);
            this.pnlLeft.Controls.Add(this.lblLineState);
            this.pnlLeft.Location = new System.Drawing.Point(42, 58);
            this.pnlLeft.Name = "pnlLeft";
            this.pnlLeft.Size = new System.Drawing.Size(209, 75);
            this.pnlLeft.TabIndex = 2;
            // 
            // lblLeftItems
            // 
            this.lblLeftItems.BackColor = System.Drawing.Color.Gainsboro;
            this.lblLeftItems.Location = new System.Drawing.Point(4, 4);
            this.lblLeftItems.Name = "lblLeftItems";
            this.lblLeftItems.Size = new System.Drawing.Size(100, 23);
            this.lblLeftItems.TabIndex = 0;
            this.lblLeftItems.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblMikeState
            // 
            this.lblMikeState.BackColor = System.Drawing.SystemColors.Window;
            this.lblMikeState.Image = global::EV700Manager.Properties.Resources.icon_01;
            this.lblMikeState.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblMikeState.Location = new System.Drawing.Point(104, 52);
            this.lblMikeState.Name = "lblMikeState";
            this.lblMikeState.Size = new System.Drawing.Size(100, 23);
            this.lblMikeState.TabIndex = 5;
            // 
            // lblLeftState
            // 
            this.lblLeftState.BackColor = System.Drawing.Color.Gainsboro;
            this.lblLeftState.Location = new System.Drawing.Point(104, 4);
            this.lblLeftState.Name = "lblLeftState";
            this.lblLeftState.Size = new System.Drawing.Size(100, 23);
            this.lblLeftState.TabIndex = 1;
            this.lblLeftState.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblMicrophoneInput
            // 
            this.lblMicrophoneInput.BackColor = System.Drawing.SystemColors.Window;
            this.lblMicrophoneInput.Location = new System.Drawing.Point(4, 52);
            this.lblMicrophoneInput.Name = "lblMicrophoneInput";
            this.lblMicrophoneInput.Size = new System.Drawing.Size(100, 23);
            this.lblMicrophoneInput.TabIndex = 4;
            this.lblMicrophoneInput.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblLineInput
            // 
            this.lblLineInput.BackColor = System.Drawing.SystemColors.Window;
            this.lblLineInput.Location = new System.Drawing.Point(4, 27);
            this.lblLineInput.Name = "lblLineInput";
            this.lblLineInput.Size = new System.Drawing.Size(100, 23);
            this.lblLineInput.TabIndex = 2;
            this.lblLineInput.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblLineState
            // 
            this.lblLineState.BackColor = System.Drawing.SystemColors.Window;
            this.lblLineState.Image = global::EV700Manager.Properties.Resources.icon_01;
            this.lblLineState.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblLineState.Location = new System.Drawing.Point(104, 27);
            this.lblLineState.Name = "lblLineState";
            this.lblLineState.Size = new System.Drawing.Size(100, 23);
            this.lblLineState.TabIndex = 3;
            // 
            // lblReturnCardAInfo
            // 
            this.lblReturnCardAInfo.Location = new System.Drawing.Point(411, 362);
            this.lblReturnCardAInfo.Name = "lblReturnCardAInfo";
            this.lblReturnCardAInfo.Size = new System.Drawing.Size(166, 32);
            this.lblReturnCardAInfo.TabIndex = 9;
            this.lblReturnCardAInfo.Text = "Recovers operation by card A during operation by card B.";
            this.lblReturnCardAInfo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnReturnCardA
            // 
            this.btnReturnCardA.Location = new System.Drawing.Point(296, 366);
            this.btnReturnCardA.Name = "btnReturnCardA";
            this.btnReturnCardA.Size = new System.Drawing.Size(104, 24);
            this.btnReturnCardA.TabIndex = 8;
            this.btnReturnCardA.Text = "Card A recovery";
            this.btnReturnCardA.UseVisualStyleBackColor = true;
            this.btnReturnCardA.Click += new System.EventHandler(this.btnReturnCardA_Click);
            // 
            // lblSoundConfirmation
            // 
            this.lblSoundConfirmation.AutoSize = true;
            this.lblSoundConfirmation.Location = new System.Drawing.Point(178, 452);
            this.lblSoundConfirmation.Name = "lblSoundConfirmation";
            this.lblSoundConfirmation.Size = new System.Drawing.Size(23, 12);
            this.lblSoundConfirmation.TabIndex = 13;
            this.lblSoundConfirmation.Text = "sc2";
            // 
            // lblFaultDetectionInfo
            // 
            this.lblFaultDetectionInfo.AutoSize = true;
            this.lblFaultDetectionInfo.Location = new System.Drawing.Point(178, 428);
            this.lblFaultDetectionInfo.Name = "lblFaultDetectionInfo";
            this.lblFaultDetectionInfo.Size = new System.Drawing.Size(23, 12);
            this.lblFaultDetectionInfo.TabIndex = 11;
            this.lblFaultDetectionInfo.Text = "sc1";
            // 
            // btnSoundConfirmation
            // 
            this.btnSoundConfirmation.Location = new System.Drawing.Point(42, 447);
            this.btnSoundConfirmation.Name = "btnSoundConfirmation";
            this.btnSoundConfirmation.Size = new System.Drawing.Size(121, 23);
            this.btnSoundConfirmation.TabIndex = 12;
            this.btnSoundConfirmation.Text = "Sound source check";
            this.btnSoundConfirmation.UseVisualStyleBackColor = true;
            this.btnSoundConfirmation.Click += new System.EventHandler(this.btnSoundConfirmation_Click);
            // 
            // btnFaultDetection
            // 
            this.btnFaultDetection.Location = new System.Drawing.Point(42, 423);
            this.btnFaultDetection.Name = "btnFaultDetection";
            this.btnFaultDetection.Size = new System.Drawing.Size(121, 23);
            this.btnFaultDetection.TabIndex = 10;
            this.btnFaultDetection.Text = "Failure detection";
            this.btnFaultDetection.UseVisualStyleBackColor = true;
            this.btnFaultDetection.Click += new System.EventHandler(this.btnFaultDetection_Click);
            // 
            // lblOperationCheck
            // 
            this.lblOperationCheck.AutoSize = true;
            this.lblOperationCheck.Location = new System.Drawing.Point(16, 400);
            this.lblOperationCheck.Name = "lblOperationCheck";
            this.lblOperationCheck.Size = new System.Drawing.Size(17, 12);
            this.lblOperationCheck.TabIndex = 7;
            this.lblOperationCheck.Text = "pc";
            // 
            // lbloutputEquipment
            // 
            this.lbloutputEquipment.AutoSize = true;
            this.lbloutputEquipment.Location = new System.Drawing.Point(792, 40);
            this.lbloutputEquipment.Name = "lbloutputEquipment";
            this.lbloutputEquipment.Size = new System.Drawing.Size(23, 12);
            this.lbloutputEquipment.TabIndex = 5;
            this.lbloutputEquipment.Text = "equ";
            // 
            // lblStateEquipment
            // 
            this.lblStateEquipment.AutoSize = true;
            this.lblStateEquipment.Location = new System.Drawing.Point(296, 42);
            this.lblStateEquipment.Name = "lblStateEquipment";
            this.lblStateEquipment.Size = new System.Drawing.Size(17, 12);
            this.lblStateEquipment.TabIndex = 3;
            this.lblStateEquipment.Text = "qu";
            // 
            // lblInputDevice
            // 
            this.lblInputDevice.AutoSize = true;
            this.lblInputDevice.Location = new System.Drawing.Point(40, 42);
            this.lblInputDevice.Name = "lblInputDevice";
            this.lblInputDevice.Size = new System.Drawing.Size(25, 12);
            this.lblInputDevice.TabIndex = 1;
            this.lblInputDevice.Text = "title";
            // 
            // lblStateMonitoring
            // 
            this.lblStateMonitoring.AutoSize = true;
            this.lblStateMonitoring.Location = new System.Drawing.Point(16, 16);
            this.lblStateMonitoring.Name = "lblStateMonitoring";
            this.lblStateMonitoring.Size = new System.Drawing.Size(25, 12);
            this.lblStateMonitoring.TabIndex = 0;
            this.lblStateMonitoring.Text = "title";
            // 
            // btnRestart
            // 
            this.btnRestart.Location = new System.Drawing.Point(978, 13);
            this.btnRestart.Name = "btnRestart";
            this.btnRestart.Size = new System.Drawing.Size(75, 25);
            this.btnRestart.TabIndex = 0;
            this.btnRestart.UseVisualStyleBackColor = true;
            this.btnRestart.Click += new System.EventHandler(this.btnRestart_Click);
            // 
            // HistoryDispForm
            // 
            this.HistoryDispForm.BackColor = System.Drawing.SystemColors.Control;
            this.HistoryDispForm.Controls.Add(this.btnHistoryOutputCSV);
            this.HistoryDispForm.Controls.Add(this.dgvHistory);
            this.HistoryDispForm.Controls.Add(this.btnHistoryFileReading);
            this.HistoryDispForm.Controls.Add(this.btnDownloadHistory);
            this.HistoryDispForm.Location = new System.Drawing.Point(4, 22);
            this.HistoryDispForm.Name = "HistoryDispForm";
            this.HistoryDispForm.Padding = new System.Windows.Forms.Padding(3);
            this.HistoryDispForm.Size = new System.Drawing.Size(1242, 564);
            this.HistoryDispForm.TabIndex = 2;
            // 
            // btnHistoryOutputCSV
            // 
            this.btnHistoryOutputCSV.Location = new System.Drawing.Point(793, 13);
            this.btnHistoryOutputCSV.Name = "btnHistoryOutputCSV";
            this.btnHistoryOutputCSV.Size = new System.Drawing.Size(120, 25);
            this.btnHistoryOutputCSV.TabIndex = 3;
            this.btnHistoryOutputCSV.Text = "CSV出力";
            this.btnHistoryOutputCSV.UseVisualStyleBackColor = true;
            this.btnHistoryOutputCSV.Click += new System.EventHandler(this.btnHistoryOutputCSV_Click);
            // 
            // dgvHistory
            // 
            this.dgvHistory.AllowUserToAddRows = false;
            this.dgvHistory.AllowUserToDeleteRows = false;
            this.dgvHistory.AllowUserToResizeColumns = false;
            this.dgvHistory.AllowUserToResizeRows = false;
            this.dgvHistory.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvHistory.Location = new System.Drawing.Point(24, 53);
            this.dgvHistory.Name = "dgvHistory";
            this.dgvHistory.ReadOnly = true;
            this.dgvHistory.RowTemplate.Height = 21;
            this.dgvHistory.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dgvHistory.Size = new System.Drawing.Size(1192, 484);
            this.dgvHistory.TabIndex = 2;
            this.dgvHistory.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(this.dgvHistory_DataBindingComplete);
            this.dgvHistory.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvHistory_KeyDown);
            // 
            // btnHistoryFileReading
            // 
            this.btnHistoryFileReading.Location = new System.Drawing.Point(1097, 13);
            this.btnHistoryFileReading.Name = "btnHistoryFileReading";
            this.btnHistoryFileReading.Size = new System.Drawing.Size(120, 25);
            this.btnHistoryFileReading.TabIndex = 1;
            this.btnHistoryFileReading.Text = "履歴ファイル読出し";
            this.btnHistoryFileReading.UseVisualStyleBackColor = true;
            this.btnHistoryFileReading.Click += new System.EventHandler(this.btnHistoryFileReading_Click);
            // 
            // btnDownloadHistory
            // 
            this.btnDownloadHistory.Location = new System.Drawing.Point(978, 13);
            this.btnDownloadHistory.Name = "btnDownloadHistory";
            this.btnDownloadHistory.Size = new System.Drawing.Size(120, 25);
            this.btnDownloadHistory.TabIndex = 0;
            this.btnDownloadHistory.Text = "履歴ダウンロード";
            this.btnDownloadHistory.UseVisualStyleBackColor = true;
            this.btnDownloadHistory.Click += new System.EventHandler(this.btnDownloadHistory_Click);
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Interval = 500;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // OperationMonitoringForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabOperationMonitoringForm);
            this.Name = "OperationMonitoringForm";
            this.Size = new System.Drawing.Size(1260, 605);
            this.Load += new System.EventHandler(this.OperationMonitoringForm_Load);
            this.VisibleChanged += new System.EventHandler(this.OperationMonitoringForm_VisibleChanged);
            this.tabOperationMonitoringForm.ResumeLayout(false);
            this.EquipmentOperationForm.ResumeLayout(false);
            this.EquipmentOperationForm.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbStatusError)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvStep)).EndInit();
            this.gbStopOptionStatus.ResumeLayout(false);
            this.gbStopOptionStatus.PerformLayout();
            this.pnlOperation.ResumeLayout(false);
            this.gbStopOption.ResumeLayout(false);
            this.gbStopOption.PerformLayout();
            this.gbBroadcasting.ResumeLayout(false);
            this.gbBroadcasting.PerformLayout();
            this.pnlPhrase.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvPhrase)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvProgram)).EndInit();
            this.MonitoringForm.ResumeLayout(false);
            this.MonitoringForm.PerformLayout();
            this.groupBox.ResumeLayout(false);
            this.groupBox.PerformLayout();
            this.pnlRight.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbContact8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbContact7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbContact6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbContact5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbContact4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbContact3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbContact2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbContact1)).EndInit();
            this.pnlCenter.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbError)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbBackup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbB)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbA)).EndInit();
            this.pnlLeft.ResumeLayout(false);
            this.HistoryDispForm.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvHistory)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
