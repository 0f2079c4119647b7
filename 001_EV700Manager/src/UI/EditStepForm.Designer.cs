namespace EV700Manager.UI
{
    partial class EditStepForm
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent()
        {
            this.panel4 = new System.Windows.Forms.Panel();
            this.btnClose = new System.Windows.Forms.PictureBox();
            this.lblInfoTitle = new System.Windows.Forms.Label();
            this.pnlTop = new System.Windows.Forms.Panel();
            this.btnPlayback = new ButtonEx();
            this.lblTime = new System.Windows.Forms.Label();
            this.lblPlayTime = new System.Windows.Forms.Label();
            this.btnSkip = new System.Windows.Forms.Button();
            this.btnReverse = new System.Windows.Forms.Button();
            this.dgvStep = new System.Windows.Forms.DataGridView();
            this.btnAdd = new System.Windows.Forms.Button();
            this.pnUnder = new System.Windows.Forms.Panel();
            this.btnDown = new System.Windows.Forms.Button();
            this.btnUp = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnSetting = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.panel2 = new System.Windows.Forms.Panel();
            this.lblUnit = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.pbPlus = new System.Windows.Forms.PictureBox();
            this.pbMinus = new System.Windows.Forms.PictureBox();
            this.lblVolume = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.trackBar = new System.Windows.Forms.TrackBar();
            this.rdoSoundless = new System.Windows.Forms.RadioButton();
            this.rdoSoundSource = new System.Windows.Forms.RadioButton();
            this.dgvSoundSource = new System.Windows.Forms.DataGridView();
            this.stepDataSet = new EV700Manager.Common.StepDataSet();
            this.panel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnClose)).BeginInit();
            this.pnlTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvStep)).BeginInit();
            this.pnUnder.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbPlus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbMinus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSoundSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.stepDataSet)).BeginInit();
            this.SuspendLayout();
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.btnClose);
            this.panel4.Controls.Add(this.lblInfoTitle);
            this.panel4.Controls.Add(this.pnlTop);
            this.panel4.Controls.Add(this.dgvStep);
            this.panel4.Controls.Add(this.btnAdd);
            this.panel4.Controls.Add(this.pnUnder);
            this.panel4.Controls.Add(this.btnSetting);
            this.panel4.Controls.Add(this.btnCancel);
            this.panel4.Controls.Add(this.panel2);
            this.panel4.Location = new System.Drawing.Point(3, 4);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(785, 473);
            this.panel4.TabIndex = 18;
            // 
            // btnClose
            // 
            this.btnClose.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnClose.Image = global::EV700Manager.Properties.Resources.StatusAnnotations_Critical_32xMD;
            this.btnClose.Location = new System.Drawing.Point(748, 16);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(20, 20);
            this.btnClose.TabIndex = 28;
            this.btnClose.TabStop = false;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // lblInfoTitle
            // 
            this.lblInfoTitle.AutoSize = true;
            this.lblInfoTitle.Location = new System.Drawing.Point(8, 10);
            this.lblInfoTitle.Name = "lblInfoTitle";
            this.lblInfoTitle.Size = new System.Drawing.Size(0, 12);
            this.lblInfoTitle.TabIndex = 18;
            // 
            // pnlTop
            // 
            this.pnlTop.Controls.Add(this.btnPlayback);
            this.pnlTop.Controls.Add(this.lblTime);
            this.pnlTop.Controls.Add(this.lblPlayTime);
            this.pnlTop.Controls.Add(this.btnSkip);
            this.pnlTop.Controls.Add(this.btnReverse);
            this.pnlTop.Location = new System.Drawing.Point(16, 34);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(350, 56);
            this.pnlTop.TabIndex = 20;
            // 
            // btnPlayback
            // 
            this.btnPlayback.Location = new System.Drawing.Point(52, 8);
            this.btnPlayback.Name = "btnPlayback";
            this.btnPlayback.Size = new System.Drawing.Size(56, 40);
            this.btnPlayback.TabIndex = 8;
            this.btnPlayback.UseVisualStyleBackColor = true;
            this.btnPlayback.Click += new System.EventHandler(this.btnPlayback_Click);
            // 
            // lblTime
            // 
            this.lblTime.AutoSize = true;
            this.lblTime.Location = new System.Drawing.Point(230, 31);
            this.lblTime.Name = "lblTime";
            this.lblTime.Size = new System.Drawing.Size(0, 12);
            this.lblTime.TabIndex = 4;
            // 
            // lblPlayTime
            // 
            this.lblPlayTime.AutoSize = true;
            this.lblPlayTime.Location = new System.Drawing.Point(160, 31);
            this.lblPlayTime.Name = "lblPlayTime";
            this.lblPlayTime.Size = new System.Drawing.Size(0, 12);
            this.lblPlayTime.TabIndex = 3;
            // 
            // btnSkip
            // 
            this.btnSkip.Enabled = false;
            this.btnSkip.Image = global::EV700Manager.Properties.Resources.StepAdvance;
            this.btnSkip.Location = new System.Drawing.Point(112, 16);
            this.btnSkip.Name = "btnSkip";
            this.btnSkip.Size = new System.Drawing.Size(40, 32);
            this.btnSkip.TabIndex = 1;
            this.btnSkip.UseVisualStyleBackColor = true;
            this.btnSkip.Click += new System.EventHandler(this.btnSkip_Click);
            // 
            // btnReverse
            // 
            this.btnReverse.Enabled = false;
            this.btnReverse.Image = global::EV700Manager.Properties.Resources.ReturnStep;
            this.btnReverse.Location = new System.Drawing.Point(8, 16);
            this.btnReverse.Name = "btnReverse";
            this.btnReverse.Size = new System.Drawing.Size(40, 32);
            this.btnReverse.TabIndex = 0;
            this.btnReverse.UseVisualStyleBackColor = true;
            this.btnReverse.Click += new System.EventHandler(this.btnReverse_Click);
            // 
            // dgvStep
            // 
            this.dgvStep.AllowUserToAddRows = false;
            this.dgvStep.AllowUserToDeleteRows = false;
            this.dgvStep.AllowUserToResizeColumns = false;
            this.dgvStep.AllowUserToResizeRows = false;
            this.dgvStep.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvStep.Location = new System.Drawing.Point(16, 130);
            this.dgvStep.Name = "dgvStep";
            this.dgvStep.ReadOnly = true;
            this.dgvStep.RowHeadersVisible = false;
            this.dgvStep.RowTemplate.Height = 21;
            this.dgvStep.Size = new System.Drawing.Size(350, 300);
            this.dgvStep.TabIndex = 19;
            this.dgvStep.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.dgvStep_CellPainting);
            this.dgvStep.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvStep_KeyDown);
            // 
            // btnAdd
            // 
            this.btnAdd.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnAdd.Image = global::EV700Manager.Properties.Resources.add;
            this.btnAdd.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnAdd.Location = new System.Drawing.Point(371, 178);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(90, 64);
            this.btnAdd.TabIndex = 22;
            this.btnAdd.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // pnUnder
            // 
            this.pnUnder.Controls.Add(this.btnDown);
            this.pnUnder.Controls.Add(this.btnUp);
            this.pnUnder.Controls.Add(this.btnDelete);
            this.pnUnder.Location = new System.Drawing.Point(16, 90);
            this.pnUnder.Name = "pnUnder";
            this.pnUnder.Size = new System.Drawing.Size(350, 40);
            this.pnUnder.TabIndex = 23;
            // 
            // btnDown
            // 
            this.btnDown.Image = global::EV700Manager.Properties.Resources.icon_Under;
            this.btnDown.Location = new System.Drawing.Point(314, 4);
            this.btnDown.Name = "btnDown";
            this.btnDown.Size = new System.Drawing.Size(32, 32);
            this.btnDown.TabIndex = 2;
            this.btnDown.UseVisualStyleBackColor = true;
            this.btnDown.Click += new System.EventHandler(this.btnDown_Click);
            // 
            // btnUp
            // 
            this.btnUp.Image = global::EV700Manager.Properties.Resources.icon_Top;
            this.btnUp.Location = new System.Drawing.Point(278, 4);
            this.btnUp.Name = "btnUp";
            this.btnUp.Size = new System.Drawing.Size(32, 32);
            this.btnUp.TabIndex = 1;
            this.btnUp.UseVisualStyleBackColor = true;
            this.btnUp.Click += new System.EventHandler(this.btnUp_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.Image = global::EV700Manager.Properties.Resources.delete;
            this.btnDelete.Location = new System.Drawing.Point(234, 4);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(32, 32);
            this.btnDelete.TabIndex = 0;
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnSetting
            // 
            this.btnSetting.Location = new System.Drawing.Point(586, 442);
            this.btnSetting.Name = "btnSetting";
            this.btnSetting.Size = new System.Drawing.Size(75, 23);
            this.btnSetting.TabIndex = 25;
            this.btnSetting.UseVisualStyleBackColor = true;
            this.btnSetting.Click += new System.EventHandler(this.btnSetting_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(690, 442);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 24;
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.lblUnit);
            this.panel2.Controls.Add(this.label1);
            this.panel2.Controls.Add(this.pbPlus);
            this.panel2.Controls.Add(this.pbMinus);
            this.panel2.Controls.Add(this.lblVolume);
            this.panel2.Controls.Add(this.label6);
            this.panel2.Controls.Add(this.label5);
            this.panel2.Controls.Add(this.label4);
            this.panel2.Controls.Add(this.trackBar);
            this.panel2.Controls.Add(this.rdoSoundless);
            this.panel2.Controls.Add(this.rdoSoundSource);
            this.panel2.Controls.Add(this.dgvSoundSource);
            this.panel2.Location = new System.Drawing.Point(465, 48);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(310, 384);
            this.panel2.TabIndex = 21;
            // 
            // lblUnit
            // 
            this.lblUnit.AutoSize = true;
            this.lblUnit.Location = new System.Drawing.Point(235, 337);
            this.lblUnit.Name = "lblUnit";
            this.lblUnit.Size = new System.Drawing.Size(17, 12);
            this.lblUnit.TabIndex = 28;
            this.lblUnit.Text = "秒";
            // 
            // label1
            // 
            this.label1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label1.Location = new System.Drawing.Point(135, 347);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(1, 20);
            this.label1.TabIndex = 27;
            this.label1.Text = "label1";
            // 
            // pbPlus
            // 
            this.pbPlus.Image = global::EV700Manager.Properties.Resources.Plus;
            this.pbPlus.Location = new System.Drawing.Point(235, 350);
            this.pbPlus.Name = "pbPlus";
            this.pbPlus.Size = new System.Drawing.Size(16, 16);
            this.pbPlus.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbPlus.TabIndex = 9;
            this.pbPlus.TabStop = false;
            this.pbPlus.Click += new System.EventHandler(this.pbPlus_Click);
            // 
            // pbMinus
            // 
            this.pbMinus.Image = global::EV700Manager.Properties.Resources.Minus;
            this.pbMinus.ImageLocation = "";
            this.pbMinus.Location = new System.Drawing.Point(20, 351);
            this.pbMinus.Name = "pbMinus";
            this.pbMinus.Size = new System.Drawing.Size(16, 16);
            this.pbMinus.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbMinus.TabIndex = 8;
            this.pbMinus.TabStop = false;
            this.pbMinus.Click += new System.EventHandler(this.pbMinus_Click);
            // 
            // lblVolume
            // 
            this.lblVolume.AutoSize = true;
            this.lblVolume.Location = new System.Drawing.Point(35, 369);
            this.lblVolume.Name = "lblVolume";
            this.lblVolume.Size = new System.Drawing.Size(17, 12);
            this.lblVolume.TabIndex = 7;
            this.lblVolume.Text = "60";
            this.lblVolume.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(219, 337);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(17, 12);
            this.label6.TabIndex = 6;
            this.label6.Text = "60";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(127, 337);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(17, 12);
            this.label5.TabIndex = 5;
            this.label5.Text = "10";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(38, 337);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(11, 12);
            this.label4.TabIndex = 4;
            this.label4.Text = "0";
            // 
            // trackBar
            // 
            this.trackBar.AutoSize = false;
            this.trackBar.BackColor = System.Drawing.SystemColors.Control;
            this.trackBar.LargeChange = 1;
            this.trackBar.Location = new System.Drawing.Point(30, 349);
            this.trackBar.Maximum = 200;
            this.trackBar.Name = "trackBar";
            this.trackBar.Size = new System.Drawing.Size(210, 24);
            this.trackBar.TabIndex = 3;
            this.trackBar.TickStyle = System.Windows.Forms.TickStyle.None;
            this.trackBar.ValueChanged += new System.EventHandler(this.trackBar_ValueChanged);
            this.trackBar.KeyDown += new System.Windows.Forms.KeyEventHandler(this.trackBar_KeyDown);
            // 
            // rdoSoundless
            // 
            this.rdoSoundless.AutoSize = true;
            this.rdoSoundless.Location = new System.Drawing.Point(3, 324);
            this.rdoSoundless.Name = "rdoSoundless";
            this.rdoSoundless.Size = new System.Drawing.Size(14, 13);
            this.rdoSoundless.TabIndex = 2;
            this.rdoSoundless.TabStop = true;
            this.rdoSoundless.UseVisualStyleBackColor = true;
            this.rdoSoundless.CheckedChanged += new System.EventHandler(this.CheckedChanged);
            // 
            // rdoSoundSource
            // 
            this.rdoSoundSource.AutoSize = true;
            this.rdoSoundSource.Location = new System.Drawing.Point(3, 8);
            this.rdoSoundSource.Name = "rdoSoundSource";
            this.rdoSoundSource.Size = new System.Drawing.Size(14, 13);
            this.rdoSoundSource.TabIndex = 1;
            this.rdoSoundSource.TabStop = true;
            this.rdoSoundSource.UseVisualStyleBackColor = true;
            this.rdoSoundSource.CheckedChanged += new System.EventHandler(this.CheckedChanged);
            // 
            // dgvSoundSource
            // 
            this.dgvSoundSource.AllowUserToAddRows = false;
            this.dgvSoundSource.AllowUserToDeleteRows = false;
            this.dgvSoundSource.AllowUserToResizeColumns = false;
            this.dgvSoundSource.AllowUserToResizeRows = false;
            this.dgvSoundSource.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvSoundSource.Location = new System.Drawing.Point(20, 29);
            this.dgvSoundSource.Name = "dgvSoundSource";
            this.dgvSoundSource.RowHeadersVisible = false;
            this.dgvSoundSource.RowTemplate.Height = 21;
            this.dgvSoundSource.Size = new System.Drawing.Size(284, 285);
            this.dgvSoundSource.TabIndex = 0;
            this.dgvSoundSource.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.dgvSoundSource_CellPainting);
            this.dgvSoundSource.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvSoundSource_KeyDown);
            // 
            // stepDataSet
            // 
            this.stepDataSet.DataSetName = "StepDataSet";
            this.stepDataSet.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // EditStepForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(790, 480);
            this.Controls.Add(this.panel4);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EditStepForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.EditStepForm_Closing);
            this.Load += new System.EventHandler(this.EditStepForm_Load);
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnClose)).EndInit();
            this.pnlTop.ResumeLayout(false);
            this.pnlTop.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvStep)).EndInit();
            this.pnUnder.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbPlus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbMinus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSoundSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.stepDataSet)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Label lblInfoTitle;
        private System.Windows.Forms.Panel pnlTop;
        private System.Windows.Forms.Label lblTime;
        private System.Windows.Forms.Label lblPlayTime;
        private System.Windows.Forms.Button btnSkip;
        private System.Windows.Forms.Button btnReverse;
        private System.Windows.Forms.DataGridView dgvStep;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.Panel pnUnder;
        private System.Windows.Forms.Button btnDown;
        private System.Windows.Forms.Button btnUp;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.Button btnSetting;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.PictureBox pbPlus;
        private System.Windows.Forms.PictureBox pbMinus;
        private System.Windows.Forms.Label lblVolume;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TrackBar trackBar;
        private System.Windows.Forms.RadioButton rdoSoundless;
        private System.Windows.Forms.RadioButton rdoSoundSource;
        private System.Windows.Forms.DataGridView dgvSoundSource;
        public EV700Manager.Common.StepDataSet stepDataSet;
        private System.Windows.Forms.Label label1;
        private ButtonEx btnPlayback;
        private System.Windows.Forms.PictureBox btnClose;
        private System.Windows.Forms.Label lblUnit;
    }
}
