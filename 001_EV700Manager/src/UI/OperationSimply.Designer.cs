namespace EV700Manager.UI
{
    partial class OperationSimply
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region コンポーネント デザイナーで生成されたコード

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lblInfoTitle = new System.Windows.Forms.Label();
            this.pnlHeader = new System.Windows.Forms.Panel();
            this.btnPlay = new EV700Manager.UI.ButtonEx();
            this.gbBroadcasting = new System.Windows.Forms.GroupBox();
            this.chePriorityBroadcast = new System.Windows.Forms.CheckBox();
            this.dgvProgram = new System.Windows.Forms.DataGridView();
            this.lblEquipmentTime = new System.Windows.Forms.Label();
            this.lblTime = new System.Windows.Forms.Label();
            this.lblStatusDisplay = new System.Windows.Forms.Label();
            this.dgvStep = new System.Windows.Forms.DataGridView();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pnlHeader.SuspendLayout();
            this.gbBroadcasting.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvProgram)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvStep)).BeginInit();
            this.SuspendLayout();
            // 
            // lblInfoTitle
            // 
            this.lblInfoTitle.AutoSize = true;
            this.lblInfoTitle.Location = new System.Drawing.Point(127, 118);
            this.lblInfoTitle.Name = "lblInfoTitle";
            this.lblInfoTitle.Size = new System.Drawing.Size(0, 12);
            this.lblInfoTitle.TabIndex = 2;
            // 
            // pnlHeader
            // 
            this.pnlHeader.BackColor = System.Drawing.SystemColors.ControlDark;
            this.pnlHeader.Controls.Add(this.btnPlay);
            this.pnlHeader.Controls.Add(this.gbBroadcasting);
            this.pnlHeader.Location = new System.Drawing.Point(127, 420);
            this.pnlHeader.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.pnlHeader.Name = "pnlHeader";
            this.pnlHeader.Size = new System.Drawing.Size(982, 73);
            this.pnlHeader.TabIndex = 13;
            // 
            // btnPlay
            // 
            this.btnPlay.Image = global::EV700Manager.Properties.Resources.icon_38;
            this.btnPlay.Location = new System.Drawing.Point(343, 14);
            this.btnPlay.Name = "btnPlay";
            this.btnPlay.Size = new System.Drawing.Size(108, 47);
            this.btnPlay.TabIndex = 6;
            this.btnPlay.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnPlay.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnPlay.UseVisualStyleBackColor = true;
            this.btnPlay.Click += new System.EventHandler(this.btnPlay_Click);
            // 
            // gbBroadcasting
            // 
            this.gbBroadcasting.BackColor = System.Drawing.SystemColors.ControlDark;
            this.gbBroadcasting.Controls.Add(this.chePriorityBroadcast);
            this.gbBroadcasting.ForeColor = System.Drawing.SystemColors.Control;
            this.gbBroadcasting.Location = new System.Drawing.Point(457, 9);
            this.gbBroadcasting.Name = "gbBroadcasting";
            this.gbBroadcasting.Size = new System.Drawing.Size(132, 52);
            this.gbBroadcasting.TabIndex = 4;
            this.gbBroadcasting.TabStop = false;
            // 
            // chePriorityBroadcast
            // 
            this.chePriorityBroadcast.AutoSize = true;
            this.chePriorityBroadcast.Location = new System.Drawing.Point(12, 21);
            this.chePriorityBroadcast.Name = "chePriorityBroadcast";
            this.chePriorityBroadcast.Size = new System.Drawing.Size(15, 14);
            this.chePriorityBroadcast.TabIndex = 1;
            this.chePriorityBroadcast.UseVisualStyleBackColor = true;
            this.chePriorityBroadcast.CheckedChanged += new System.EventHandler(this.chePriorityBroadcast_CheckedChanged);
            // 
            // dgvProgram
            // 
            this.dgvProgram.AllowUserToAddRows = false;
            this.dgvProgram.AllowUserToDeleteRows = false;
            this.dgvProgram.AllowUserToResizeColumns = false;
            this.dgvProgram.AllowUserToResizeRows = false;
            this.dgvProgram.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvProgram.ColumnHeadersVisible = false;
            this.dgvProgram.Location = new System.Drawing.Point(127, 141);
            this.dgvProgram.Margin = new System.Windows.Forms.Padding(3, 3, 0, 0);
            this.dgvProgram.Name = "dgvProgram";
            this.dgvProgram.ReadOnly = true;
            this.dgvProgram.RowHeadersVisible = false;
            this.dgvProgram.RowTemplate.Height = 21;
            this.dgvProgram.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dgvProgram.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvProgram.Size = new System.Drawing.Size(502, 279);
            this.dgvProgram.TabIndex = 1;
            this.dgvProgram.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.dgvProgram_CellPainting);
            this.dgvProgram.SelectionChanged += new System.EventHandler(this.dgvProgram_SelectionChanged);
            this.dgvProgram.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvProgram_KeyDown);
            // 
            // lblEquipmentTime
            // 
            this.lblEquipmentTime.AutoSize = true;
            this.lblEquipmentTime.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblEquipmentTime.Location = new System.Drawing.Point(920, 15);
            this.lblEquipmentTime.Name = "lblEquipmentTime";
            this.lblEquipmentTime.Size = new System.Drawing.Size(0, 16);
            this.lblEquipmentTime.TabIndex = 14;
            // 
            // lblTime
            // 
            this.lblTime.AutoSize = true;
            this.lblTime.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblTime.Location = new System.Drawing.Point(1026, 15);
            this.lblTime.Name = "lblTime";
            this.lblTime.Size = new System.Drawing.Size(0, 16);
            this.lblTime.TabIndex = 15;
            this.lblTime.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblStatusDisplay
            // 
            this.lblStatusDisplay.Location = new System.Drawing.Point(878, 56);
            this.lblStatusDisplay.Name = "lblStatusDisplay";
            this.lblStatusDisplay.Padding = new System.Windows.Forms.Padding(3);
            this.lblStatusDisplay.Size = new System.Drawing.Size(231, 64);
            this.lblStatusDisplay.TabIndex = 16;
            this.lblStatusDisplay.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // dgvStep
            // 
            this.dgvStep.AllowUserToAddRows = false;
            this.dgvStep.AllowUserToDeleteRows = false;
            this.dgvStep.AllowUserToResizeColumns = false;
            this.dgvStep.AllowUserToResizeRows = false;
            this.dgvStep.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvStep.Location = new System.Drawing.Point(628, 141);
            this.dgvStep.Name = "dgvStep";
            this.dgvStep.RowTemplate.Height = 21;
            this.dgvStep.Size = new System.Drawing.Size(481, 279);
            this.dgvStep.TabIndex = 17;
            this.dgvStep.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.dgvStep_CellPainting);
            this.dgvStep.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvStep_KeyDown);
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Interval = 500;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.HeaderText = "";
            this.dataGridViewTextBoxColumn1.MaxInputLength = 4;
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            this.dataGridViewTextBoxColumn1.Width = 60;
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.HeaderText = "";
            this.dataGridViewTextBoxColumn2.MaxInputLength = 256;
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.ReadOnly = true;
            this.dataGridViewTextBoxColumn2.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewTextBoxColumn2.Width = 436;
            // 
            // OperationSimply
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.Controls.Add(this.dgvStep);
            this.Controls.Add(this.lblStatusDisplay);
            this.Controls.Add(this.lblTime);
            this.Controls.Add(this.lblEquipmentTime);
            this.Controls.Add(this.dgvProgram);
            this.Controls.Add(this.pnlHeader);
            this.Controls.Add(this.lblInfoTitle);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "OperationSimply";
            this.Size = new System.Drawing.Size(1264, 597);
            this.Load += new System.EventHandler(this.OperationSimply_Load);
            this.VisibleChanged += new System.EventHandler(this.OperationSimply_VisibleChanged);
            this.pnlHeader.ResumeLayout(false);
            this.gbBroadcasting.ResumeLayout(false);
            this.gbBroadcasting.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvProgram)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvStep)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblInfoTitle;
        private System.Windows.Forms.Panel pnlHeader;
        private System.Windows.Forms.GroupBox gbBroadcasting;
        private System.Windows.Forms.CheckBox chePriorityBroadcast;
        private System.Windows.Forms.DataGridView dgvProgram;
        private System.Windows.Forms.Label lblEquipmentTime;
        private System.Windows.Forms.Label lblTime;
        private System.Windows.Forms.Label lblStatusDisplay;
        private System.Windows.Forms.DataGridView dgvStep;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private EV700Manager.UI.ButtonEx btnPlay;
        private System.Windows.Forms.Timer timer1;
    }
}
