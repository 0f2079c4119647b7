namespace EV700Manager.UI
{
    partial class EditProgramForm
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.stepDataSet = new EV700Manager.Common.StepDataSet();
            this.label1 = new System.Windows.Forms.Label();
            this.lbldB = new System.Windows.Forms.Label();
            this.dgvSoundlist = new System.Windows.Forms.DataGridView();
            this.cmbPlaySystem = new System.Windows.Forms.ComboBox();
            this.lblSoundSource = new System.Windows.Forms.Label();
            this.cmbUpper = new System.Windows.Forms.ComboBox();
            this.cmbLower = new System.Windows.Forms.ComboBox();
            this.chkBusyDInterval = new System.Windows.Forms.CheckBox();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnDefault = new System.Windows.Forms.Button();
            this.lblBusyPg8 = new System.Windows.Forms.Label();
            this.lblBusyPg7 = new System.Windows.Forms.Label();
            this.lblBusyPg6 = new System.Windows.Forms.Label();
            this.lblBusyPg5 = new System.Windows.Forms.Label();
            this.lblBusyPg4 = new System.Windows.Forms.Label();
            this.lblBusyPg3 = new System.Windows.Forms.Label();
            this.lblBusyPg2 = new System.Windows.Forms.Label();
            this.lblBusyPg1 = new System.Windows.Forms.Label();
            this.chkBusyPg8 = new System.Windows.Forms.CheckBox();
            this.chkBusyPg7 = new System.Windows.Forms.CheckBox();
            this.chkBusyPg6 = new System.Windows.Forms.CheckBox();
            this.chkBusyPg5 = new System.Windows.Forms.CheckBox();
            this.chkBusyPg4 = new System.Windows.Forms.CheckBox();
            this.chkBusyPg3 = new System.Windows.Forms.CheckBox();
            this.chkBusyPg2 = new System.Windows.Forms.CheckBox();
            this.chkBusyPg1 = new System.Windows.Forms.CheckBox();
            this.chkOutput2 = new System.Windows.Forms.CheckBox();
            this.chkOutput1 = new System.Windows.Forms.CheckBox();
            this.chkVolume = new System.Windows.Forms.CheckBox();
            this.UdVolume = new System.Windows.Forms.NumericUpDown();
            this.lblBusyPg = new System.Windows.Forms.Label();
            this.lblVolume = new System.Windows.Forms.Label();
            this.pnlHeader = new System.Windows.Forms.Panel();
            this.btnPlayback = new ButtonEx();
            this.lblTime = new System.Windows.Forms.Label();
            this.lblPlayTime = new System.Windows.Forms.Label();
            this.lblStep = new System.Windows.Forms.Label();
            this.btnEdit = new System.Windows.Forms.Button();
            this.btnFastForward = new System.Windows.Forms.Button();
            this.btnSentBack = new System.Windows.Forms.Button();
            this.cmbPriority = new System.Windows.Forms.ComboBox();
            this.lblOutput = new System.Windows.Forms.Label();
            this.lblPriority = new System.Windows.Forms.Label();
            this.dgvPlaylist = new System.Windows.Forms.DataGridView();
            this.lblMiddle = new System.Windows.Forms.Label();
            this.lblUpper = new System.Windows.Forms.Label();
            this.txtPgName = new System.Windows.Forms.TextBox();
            this.lblPlaySystem = new System.Windows.Forms.Label();
            this.lblPgName = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.stepDataSet)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSoundlist)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.UdVolume)).BeginInit();
            this.pnlHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPlaylist)).BeginInit();
            this.SuspendLayout();
            // 
            // stepDataSet
            // 
            this.stepDataSet.DataSetName = "StepDataSet";
            this.stepDataSet.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(177, 427);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(10, 12);
            this.label1.TabIndex = 51;
            this.label1.Text = "[";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbldB
            // 
            this.lbldB.Location = new System.Drawing.Point(181, 427);
            this.lbldB.Name = "lbldB";
            this.lbldB.Size = new System.Drawing.Size(45, 12);
            this.lbldB.TabIndex = 50;
            this.lbldB.Text = "-60dB]";
            this.lbldB.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // dgvSoundlist
            // 
            this.dgvSoundlist.AllowUserToAddRows = false;
            this.dgvSoundlist.AllowUserToDeleteRows = false;
            this.dgvSoundlist.AllowUserToResizeColumns = false;
            this.dgvSoundlist.AllowUserToResizeRows = false;
            this.dgvSoundlist.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvSoundlist.Location = new System.Drawing.Point(137, 132);
            this.dgvSoundlist.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.dgvSoundlist.Name = "dgvSoundlist";
            this.dgvSoundlist.ReadOnly = true;
            this.dgvSoundlist.RowHeadersVisible = false;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(228)))), ((int)(((byte)(208)))));
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.Black;
            this.dgvSoundlist.RowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvSoundlist.RowTemplate.Height = 21;
            this.dgvSoundlist.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dgvSoundlist.Size = new System.Drawing.Size(530, 191);
            this.dgvSoundlist.TabIndex = 49;
            // 
            // cmbPlaySystem
            // 
            this.cmbPlaySystem.FormattingEnabled = true;
            this.cmbPlaySystem.Location = new System.Drawing.Point(137, 40);
            this.cmbPlaySystem.Name = "cmbPlaySystem";
            this.cmbPlaySystem.Size = new System.Drawing.Size(130, 20);
            this.cmbPlaySystem.TabIndex = 4;
            this.cmbPlaySystem.DropDown += new System.EventHandler(this.cmbPlaySystem_DropDown);
            this.cmbPlaySystem.SelectionChangeCommitted += new System.EventHandler(this.cmbPlaySystem_SelectionChangeCommitted);
            // 
            // lblSoundSource
            // 
            this.lblSoundSource.AutoSize = true;
            this.lblSoundSource.Location = new System.Drawing.Point(16, 132);
            this.lblSoundSource.Name = "lblSoundSource";
            this.lblSoundSource.Size = new System.Drawing.Size(0, 12);
            this.lblSoundSource.TabIndex = 48;
            // 
            // cmbUpper
            // 
            this.cmbUpper.FormattingEnabled = true;
            this.cmbUpper.Location = new System.Drawing.Point(416, 40);
            this.cmbUpper.Name = "cmbUpper";
            this.cmbUpper.Size = new System.Drawing.Size(80, 20);
            this.cmbUpper.TabIndex = 44;
            // 
            // cmbLower
            // 
            this.cmbLower.FormattingEnabled = true;
            this.cmbLower.Location = new System.Drawing.Point(416, 64);
            this.cmbLower.Name = "cmbLower";
            this.cmbLower.Size = new System.Drawing.Size(80, 20);
            this.cmbLower.TabIndex = 9;
            // 
            // chkBusyDInterval
            // 
            this.chkBusyDInterval.AutoSize = true;
            this.chkBusyDInterval.Location = new System.Drawing.Point(505, 43);
            this.chkBusyDInterval.Name = "chkBusyDInterval";
            this.chkBusyDInterval.Size = new System.Drawing.Size(15, 14);
            this.chkBusyDInterval.TabIndex = 11;
            this.chkBusyDInterval.UseVisualStyleBackColor = true;
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(686, 456);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(115, 30);
            this.btnSave.TabIndex = 41;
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
            this.btnDefault.TabIndex = 2;
            this.btnDefault.UseVisualStyleBackColor = true;
            this.btnDefault.Click += new System.EventHandler(this.btnDefault_Click);
            // 
            // lblBusyPg8
            // 
            this.lblBusyPg8.AutoSize = true;
            this.lblBusyPg8.Location = new System.Drawing.Point(415, 448);
            this.lblBusyPg8.Name = "lblBusyPg8";
            this.lblBusyPg8.Size = new System.Drawing.Size(0, 12);
            this.lblBusyPg8.TabIndex = 39;
            // 
            // lblBusyPg7
            // 
            this.lblBusyPg7.AutoSize = true;
            this.lblBusyPg7.Location = new System.Drawing.Point(389, 448);
            this.lblBusyPg7.Name = "lblBusyPg7";
            this.lblBusyPg7.Size = new System.Drawing.Size(0, 12);
            this.lblBusyPg7.TabIndex = 37;
            // 
            // lblBusyPg6
            // 
            this.lblBusyPg6.AutoSize = true;
            this.lblBusyPg6.Location = new System.Drawing.Point(363, 448);
            this.lblBusyPg6.Name = "lblBusyPg6";
            this.lblBusyPg6.Size = new System.Drawing.Size(0, 12);
            this.lblBusyPg6.TabIndex = 35;
            // 
            // lblBusyPg5
            // 
            this.lblBusyPg5.AutoSize = true;
            this.lblBusyPg5.Location = new System.Drawing.Point(337, 448);
            this.lblBusyPg5.Name = "lblBusyPg5";
            this.lblBusyPg5.Size = new System.Drawing.Size(0, 12);
            this.lblBusyPg5.TabIndex = 33;
            // 
            // lblBusyPg4
            // 
            this.lblBusyPg4.AutoSize = true;
            this.lblBusyPg4.Location = new System.Drawing.Point(311, 448);
            this.lblBusyPg4.Name = "lblBusyPg4";
            this.lblBusyPg4.Size = new System.Drawing.Size(0, 12);
            this.lblBusyPg4.TabIndex = 31;
            // 
            // lblBusyPg3
            // 
            this.lblBusyPg3.AutoSize = true;
            this.lblBusyPg3.Location = new System.Drawing.Point(285, 448);
            this.lblBusyPg3.Name = "lblBusyPg3";
            this.lblBusyPg3.Size = new System.Drawing.Size(0, 12);
            this.lblBusyPg3.TabIndex = 29;
            // 
            // lblBusyPg2
            // 
            this.lblBusyPg2.AutoSize = true;
            this.lblBusyPg2.Location = new System.Drawing.Point(259, 448);
            this.lblBusyPg2.Name = "lblBusyPg2";
            this.lblBusyPg2.Size = new System.Drawing.Size(0, 12);
            this.lblBusyPg2.TabIndex = 27;
            // 
            // lblBusyPg1
            // 
            this.lblBusyPg1.AutoSize = true;
            this.lblBusyPg1.Location = new System.Drawing.Point(233, 448);
            this.lblBusyPg1.Name = "lblBusyPg1";
            this.lblBusyPg1.Size = new System.Drawing.Size(0, 12);
            this.lblBusyPg1.TabIndex = 25;
            // 
            // chkBusyPg8
            // 
            this.chkBusyPg8.AutoSize = true;
            this.chkBusyPg8.Location = new System.Drawing.Point(415, 464);
            this.chkBusyPg8.Name = "chkBusyPg8";
            this.chkBusyPg8.Size = new System.Drawing.Size(15, 14);
            this.chkBusyPg8.TabIndex = 40;
            this.chkBusyPg8.UseVisualStyleBackColor = true;
            this.chkBusyPg8.CheckedChanged += new System.EventHandler(this.chkBusyPg8_CheckedChanged);
            this.chkBusyPg8.Click += new System.EventHandler(this.chkBusyPg8_Click);
            // 
            // chkBusyPg7
            // 
            this.chkBusyPg7.AutoSize = true;
            this.chkBusyPg7.Location = new System.Drawing.Point(389, 464);
            this.chkBusyPg7.Name = "chkBusyPg7";
            this.chkBusyPg7.Size = new System.Drawing.Size(15, 14);
            this.chkBusyPg7.TabIndex = 38;
            this.chkBusyPg7.UseVisualStyleBackColor = true;
            this.chkBusyPg7.CheckedChanged += new System.EventHandler(this.chkBusyPg7_CheckedChanged);
            this.chkBusyPg7.Click += new System.EventHandler(this.chkBusyPg7_Click);
            // 
            // chkBusyPg6
            // 
            this.chkBusyPg6.AutoSize = true;
            this.chkBusyPg6.Location = new System.Drawing.Point(363, 464);
            this.chkBusyPg6.Name = "chkBusyPg6";
            this.chkBusyPg6.Size = new System.Drawing.Size(15, 14);
            this.chkBusyPg6.TabIndex = 36;
            this.chkBusyPg6.UseVisualStyleBackColor = true;
            this.chkBusyPg6.CheckedChanged += new System.EventHandler(this.chkBusyPg6_CheckedChanged);
            this.chkBusyPg6.Click += new System.EventHandler(this.chkBusyPg6_Click);
            // 
            // chkBusyPg5
            // 
            this.chkBusyPg5.AutoSize = true;
            this.chkBusyPg5.Location = new System.Drawing.Point(337, 464);
            this.chkBusyPg5.Name = "chkBusyPg5";
            this.chkBusyPg5.Size = new System.Drawing.Size(15, 14);
            this.chkBusyPg5.TabIndex = 34;
            this.chkBusyPg5.UseVisualStyleBackColor = true;
            this.chkBusyPg5.CheckedChanged += new System.EventHandler(this.chkBusyPg5_CheckedChanged);
            this.chkBusyPg5.Click += new System.EventHandler(this.chkBusyPg5_Click);
            // 
            // chkBusyPg4
            // 
            this.chkBusyPg4.AutoSize = true;
            this.chkBusyPg4.Location = new System.Drawing.Point(311, 464);
            this.chkBusyPg4.Name = "chkBusyPg4";
            this.chkBusyPg4.Size = new System.Drawing.Size(15, 14);
            this.chkBusyPg4.TabIndex = 32;
            this.chkBusyPg4.UseVisualStyleBackColor = true;
            this.chkBusyPg4.CheckedChanged += new System.EventHandler(this.chkBusyPg4_CheckedChanged);
            this.chkBusyPg4.Click += new System.EventHandler(this.chkBusyPg4_Click);
            // 
            // chkBusyPg3
            // 
            this.chkBusyPg3.AutoSize = true;
            this.chkBusyPg3.Location = new System.Drawing.Point(285, 464);
            this.chkBusyPg3.Name = "chkBusyPg3";
            this.chkBusyPg3.Size = new System.Drawing.Size(15, 14);
            this.chkBusyPg3.TabIndex = 30;
            this.chkBusyPg3.UseVisualStyleBackColor = true;
            this.chkBusyPg3.CheckedChanged += new System.EventHandler(this.chkBusyPg3_CheckedChanged);
            this.chkBusyPg3.Click += new System.EventHandler(this.chkBusyPg3_Click);
            // 
            // chkBusyPg2
            // 
            this.chkBusyPg2.AutoSize = true;
            this.chkBusyPg2.Location = new System.Drawing.Point(259, 464);
            this.chkBusyPg2.Name = "chkBusyPg2";
            this.chkBusyPg2.Size = new System.Drawing.Size(15, 14);
            this.chkBusyPg2.TabIndex = 28;
            this.chkBusyPg2.UseVisualStyleBackColor = true;
            this.chkBusyPg2.CheckedChanged += new System.EventHandler(this.chkBusyPg2_CheckedChanged);
            this.chkBusyPg2.Click += new System.EventHandler(this.chkBusyPg2_Click);
            // 
            // chkBusyPg1
            // 
            this.chkBusyPg1.AutoSize = true;
            this.chkBusyPg1.Location = new System.Drawing.Point(233, 464);
            this.chkBusyPg1.Name = "chkBusyPg1";
            this.chkBusyPg1.Size = new System.Drawing.Size(15, 14);
            this.chkBusyPg1.TabIndex = 26;
            this.chkBusyPg1.UseVisualStyleBackColor = true;
            this.chkBusyPg1.CheckedChanged += new System.EventHandler(this.chkBusyPg1_CheckedChanged);
            this.chkBusyPg1.Click += new System.EventHandler(this.chkBusyPg1_Click);
            // 
            // chkOutput2
            // 
            this.chkOutput2.AutoSize = true;
            this.chkOutput2.Location = new System.Drawing.Point(137, 384);
            this.chkOutput2.Name = "chkOutput2";
            this.chkOutput2.Size = new System.Drawing.Size(15, 14);
            this.chkOutput2.TabIndex = 18;
            this.chkOutput2.UseVisualStyleBackColor = true;
            // 
            // chkOutput1
            // 
            this.chkOutput1.AutoSize = true;
            this.chkOutput1.Location = new System.Drawing.Point(137, 368);
            this.chkOutput1.Name = "chkOutput1";
            this.chkOutput1.Size = new System.Drawing.Size(15, 14);
            this.chkOutput1.TabIndex = 17;
            this.chkOutput1.UseVisualStyleBackColor = true;
            // 
            // chkVolume
            // 
            this.chkVolume.AutoSize = true;
            this.chkVolume.Location = new System.Drawing.Point(232, 426);
            this.chkVolume.Name = "chkVolume";
            this.chkVolume.Size = new System.Drawing.Size(15, 14);
            this.chkVolume.TabIndex = 23;
            this.chkVolume.UseVisualStyleBackColor = true;
            // 
            // UdVolume
            // 
            this.UdVolume.Location = new System.Drawing.Point(137, 424);
            this.UdVolume.Name = "UdVolume";
            this.UdVolume.Size = new System.Drawing.Size(40, 19);
            this.UdVolume.TabIndex = 22;
            this.UdVolume.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.UdVolume.ValueChanged += new System.EventHandler(this.UdVolume_ValueChanged);
            // 
            // lblBusyPg
            // 
            this.lblBusyPg.AutoSize = true;
            this.lblBusyPg.Location = new System.Drawing.Point(16, 464);
            this.lblBusyPg.Name = "lblBusyPg";
            this.lblBusyPg.Size = new System.Drawing.Size(0, 12);
            this.lblBusyPg.TabIndex = 24;
            // 
            // lblVolume
            // 
            this.lblVolume.AutoSize = true;
            this.lblVolume.Location = new System.Drawing.Point(16, 428);
            this.lblVolume.Name = "lblVolume";
            this.lblVolume.Size = new System.Drawing.Size(0, 12);
            this.lblVolume.TabIndex = 21;
            // 
            // pnlHeader
            // 
            this.pnlHeader.BackColor = System.Drawing.SystemColors.ControlDark;
            this.pnlHeader.Controls.Add(this.btnPlayback);
            this.pnlHeader.Controls.Add(this.lblTime);
            this.pnlHeader.Controls.Add(this.lblPlayTime);
            this.pnlHeader.Controls.Add(this.lblStep);
            this.pnlHeader.Controls.Add(this.btnEdit);
            this.pnlHeader.Controls.Add(this.btnFastForward);
            this.pnlHeader.Controls.Add(this.btnSentBack);
            this.pnlHeader.Location = new System.Drawing.Point(137, 96);
            this.pnlHeader.Name = "pnlHeader";
            this.pnlHeader.Size = new System.Drawing.Size(660, 48);
            this.pnlHeader.TabIndex = 12;
            // 
            // btnPlayback
            // 
            this.btnPlayback.Location = new System.Drawing.Point(201, 4);
            this.btnPlayback.Name = "btnPlayback";
            this.btnPlayback.Size = new System.Drawing.Size(75, 39);
            this.btnPlayback.TabIndex = 7;
            this.btnPlayback.UseVisualStyleBackColor = true;
            this.btnPlayback.Click += new System.EventHandler(this.btnPlayback_Click);
            // 
            // lblTime
            // 
            this.lblTime.AutoSize = true;
            this.lblTime.Location = new System.Drawing.Point(448, 32);
            this.lblTime.Name = "lblTime";
            this.lblTime.Size = new System.Drawing.Size(0, 12);
            this.lblTime.TabIndex = 5;
            // 
            // lblPlayTime
            // 
            this.lblPlayTime.AutoSize = true;
            this.lblPlayTime.Location = new System.Drawing.Point(368, 32);
            this.lblPlayTime.Name = "lblPlayTime";
            this.lblPlayTime.Size = new System.Drawing.Size(0, 12);
            this.lblPlayTime.TabIndex = 4;
            // 
            // lblStep
            // 
            this.lblStep.AutoSize = true;
            this.lblStep.Location = new System.Drawing.Point(16, 8);
            this.lblStep.Name = "lblStep";
            this.lblStep.Size = new System.Drawing.Size(0, 12);
            this.lblStep.TabIndex = 0;
            // 
            // btnEdit
            // 
            this.btnEdit.Location = new System.Drawing.Point(570, 16);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(75, 23);
            this.btnEdit.TabIndex = 6;
            this.btnEdit.UseVisualStyleBackColor = true;
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // btnFastForward
            // 
            this.btnFastForward.Location = new System.Drawing.Point(280, 13);
            this.btnFastForward.Name = "btnFastForward";
            this.btnFastForward.Size = new System.Drawing.Size(48, 31);
            this.btnFastForward.TabIndex = 3;
            this.btnFastForward.UseVisualStyleBackColor = true;
            this.btnFastForward.Click += new System.EventHandler(this.btnFastForward_Click);
            // 
            // btnSentBack
            // 
            this.btnSentBack.Location = new System.Drawing.Point(152, 13);
            this.btnSentBack.Name = "btnSentBack";
            this.btnSentBack.Size = new System.Drawing.Size(43, 31);
            this.btnSentBack.TabIndex = 1;
            this.btnSentBack.UseVisualStyleBackColor = true;
            this.btnSentBack.Click += new System.EventHandler(this.btnSentBack_Click);
            // 
            // cmbPriority
            // 
            this.cmbPriority.FormattingEnabled = true;
            this.cmbPriority.Location = new System.Drawing.Point(137, 341);
            this.cmbPriority.Name = "cmbPriority";
            this.cmbPriority.Size = new System.Drawing.Size(102, 20);
            this.cmbPriority.TabIndex = 15;
            // 
            // lblOutput
            // 
            this.lblOutput.AutoSize = true;
            this.lblOutput.Location = new System.Drawing.Point(16, 368);
            this.lblOutput.Name = "lblOutput";
            this.lblOutput.Size = new System.Drawing.Size(0, 12);
            this.lblOutput.TabIndex = 16;
            // 
            // lblPriority
            // 
            this.lblPriority.AutoSize = true;
            this.lblPriority.Location = new System.Drawing.Point(16, 345);
            this.lblPriority.Name = "lblPriority";
            this.lblPriority.Size = new System.Drawing.Size(0, 12);
            this.lblPriority.TabIndex = 14;
            // 
            // dgvPlaylist
            // 
            this.dgvPlaylist.AllowUserToAddRows = false;
            this.dgvPlaylist.AllowUserToDeleteRows = false;
            this.dgvPlaylist.AllowUserToResizeColumns = false;
            this.dgvPlaylist.AllowUserToResizeRows = false;
            this.dgvPlaylist.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvPlaylist.Location = new System.Drawing.Point(137, 144);
            this.dgvPlaylist.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.dgvPlaylist.Name = "dgvPlaylist";
            this.dgvPlaylist.ReadOnly = true;
            this.dgvPlaylist.RowHeadersVisible = false;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(228)))), ((int)(((byte)(208)))));
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.Black;
            this.dgvPlaylist.RowsDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvPlaylist.RowTemplate.Height = 21;
            this.dgvPlaylist.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dgvPlaylist.Size = new System.Drawing.Size(660, 179);
            this.dgvPlaylist.TabIndex = 13;
            this.dgvPlaylist.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.dgvPlaylist_CellPainting);
            this.dgvPlaylist.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvPlaylist_KeyDown);
            // 
            // lblMiddle
            // 
            this.lblMiddle.Location = new System.Drawing.Point(279, 68);
            this.lblMiddle.Name = "lblMiddle";
            this.lblMiddle.Size = new System.Drawing.Size(136, 12);
            this.lblMiddle.TabIndex = 7;
            this.lblMiddle.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblUpper
            // 
            this.lblUpper.Location = new System.Drawing.Point(280, 44);
            this.lblUpper.Name = "lblUpper";
            this.lblUpper.Size = new System.Drawing.Size(136, 12);
            this.lblUpper.TabIndex = 5;
            this.lblUpper.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtPgName
            // 
            this.txtPgName.Location = new System.Drawing.Point(137, 8);
            this.txtPgName.MaxLength = 256;
            this.txtPgName.Name = "txtPgName";
            this.txtPgName.Size = new System.Drawing.Size(456, 19);
            this.txtPgName.TabIndex = 1;
            // 
            // lblPlaySystem
            // 
            this.lblPlaySystem.AutoSize = true;
            this.lblPlaySystem.Location = new System.Drawing.Point(16, 44);
            this.lblPlaySystem.Name = "lblPlaySystem";
            this.lblPlaySystem.Size = new System.Drawing.Size(0, 12);
            this.lblPlaySystem.TabIndex = 3;
            // 
            // lblPgName
            // 
            this.lblPgName.AutoSize = true;
            this.lblPgName.Location = new System.Drawing.Point(16, 12);
            this.lblPgName.Name = "lblPgName";
            this.lblPgName.Size = new System.Drawing.Size(0, 12);
            this.lblPgName.TabIndex = 0;
            // 
            // EditProgramForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lbldB);
            this.Controls.Add(this.dgvSoundlist);
            this.Controls.Add(this.cmbPlaySystem);
            this.Controls.Add(this.lblSoundSource);
            this.Controls.Add(this.cmbUpper);
            this.Controls.Add(this.cmbLower);
            this.Controls.Add(this.chkBusyDInterval);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnDefault);
            this.Controls.Add(this.lblBusyPg8);
            this.Controls.Add(this.lblBusyPg7);
            this.Controls.Add(this.lblBusyPg6);
            this.Controls.Add(this.lblBusyPg5);
            this.Controls.Add(this.lblBusyPg4);
            this.Controls.Add(this.lblBusyPg3);
            this.Controls.Add(this.lblBusyPg2);
            this.Controls.Add(this.lblBusyPg1);
            this.Controls.Add(this.chkBusyPg8);
            this.Controls.Add(this.chkBusyPg7);
            this.Controls.Add(this.chkBusyPg6);
            this.Controls.Add(this.chkBusyPg5);
            this.Controls.Add(this.chkBusyPg4);
            this.Controls.Add(this.chkBusyPg3);
            this.Controls.Add(this.chkBusyPg2);
            this.Controls.Add(this.chkBusyPg1);
            this.Controls.Add(this.chkOutput2);
            this.Controls.Add(this.chkOutput1);
            this.Controls.Add(this.chkVolume);
            this.Controls.Add(this.UdVolume);
            this.Controls.Add(this.lblBusyPg);
            this.Controls.Add(this.lblVolume);
            this.Controls.Add(this.pnlHeader);
            this.Controls.Add(this.cmbPriority);
            this.Controls.Add(this.lblOutput);
            this.Controls.Add(this.lblPriority);
            this.Controls.Add(this.dgvPlaylist);
            this.Controls.Add(this.lblMiddle);
            this.Controls.Add(this.lblUpper);
            this.Controls.Add(this.txtPgName);
            this.Controls.Add(this.lblPlaySystem);
            this.Controls.Add(this.lblPgName);
            this.Name = "EditProgramForm";
            this.Size = new System.Drawing.Size(810, 490);
            ((System.ComponentModel.ISupportInitialize)(this.stepDataSet)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSoundlist)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.UdVolume)).EndInit();
            this.pnlHeader.ResumeLayout(false);
            this.pnlHeader.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPlaylist)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblBusyPg8;
        private System.Windows.Forms.Label lblBusyPg7;
        private System.Windows.Forms.Label lblBusyPg6;
        private System.Windows.Forms.Label lblBusyPg5;
        private System.Windows.Forms.Label lblBusyPg4;
        private System.Windows.Forms.Label lblBusyPg3;
        private System.Windows.Forms.Label lblBusyPg2;
        private System.Windows.Forms.Label lblBusyPg1;
        private System.Windows.Forms.CheckBox chkBusyPg8;
        private System.Windows.Forms.CheckBox chkBusyPg7;
        private System.Windows.Forms.CheckBox chkBusyPg6;
        private System.Windows.Forms.CheckBox chkBusyPg5;
        private System.Windows.Forms.CheckBox chkBusyPg4;
        private System.Windows.Forms.CheckBox chkBusyPg3;
        private System.Windows.Forms.CheckBox chkBusyPg2;
        private System.Windows.Forms.CheckBox chkBusyPg1;
        private System.Windows.Forms.CheckBox chkOutput2;
        private System.Windows.Forms.CheckBox chkOutput1;
        private System.Windows.Forms.CheckBox chkVolume;
        private System.Windows.Forms.NumericUpDown UdVolume;
        private System.Windows.Forms.Label lblBusyPg;
        private System.Windows.Forms.Label lblVolume;
        private System.Windows.Forms.Panel pnlHeader;
        private System.Windows.Forms.Button btnEdit;
        private System.Windows.Forms.Button btnFastForward;
        private System.Windows.Forms.Button btnSentBack;
        private System.Windows.Forms.ComboBox cmbPriority;
        private System.Windows.Forms.Label lblOutput;
        private System.Windows.Forms.Label lblPriority;
        private System.Windows.Forms.Label lblMiddle;
        private System.Windows.Forms.Label lblUpper;
        private System.Windows.Forms.ComboBox cmbPlaySystem;
        private System.Windows.Forms.Label lblPlaySystem;
        private System.Windows.Forms.Label lblPgName;
        private System.Windows.Forms.Button btnDefault;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Label lblPlayTime;
        private System.Windows.Forms.Label lblStep;
        private System.Windows.Forms.CheckBox chkBusyDInterval;
        private System.Windows.Forms.Label lblTime;
        private System.Windows.Forms.ComboBox cmbLower;
        private System.Windows.Forms.ComboBox cmbUpper;
        private System.Windows.Forms.Label lblSoundSource;
        public System.Windows.Forms.DataGridView dgvPlaylist;
        private ButtonEx btnPlayback;
        private EV700Manager.Common.StepDataSet stepDataSet;
        private System.Windows.Forms.TextBox txtPgName;
        private System.Windows.Forms.DataGridView dgvSoundlist;
        private System.Windows.Forms.Label lbldB;
        private System.Windows.Forms.Label label1;
    }
}
