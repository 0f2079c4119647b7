namespace EV700Manager.UI
{
    partial class StreamingOutputForm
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

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnClose = new System.Windows.Forms.PictureBox();
            this.lblSubhead = new System.Windows.Forms.Label();
            this.groupBox = new System.Windows.Forms.GroupBox();
            this.btnUpdate = new System.Windows.Forms.Button();
            this.btnReference = new System.Windows.Forms.Button();
            this.txtRoot = new System.Windows.Forms.TextBox();
            this.lblUnder = new System.Windows.Forms.Label();
            this.lblTop = new System.Windows.Forms.Label();
            this.rdoUnder = new System.Windows.Forms.RadioButton();
            this.rdoTop = new System.Windows.Forms.RadioButton();
            this.dgvStreaming = new System.Windows.Forms.DataGridView();
            this.lblInfoTitle = new System.Windows.Forms.Label();
            this.btnSetting = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnClose)).BeginInit();
            this.groupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvStreaming)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnClose);
            this.panel1.Controls.Add(this.lblSubhead);
            this.panel1.Controls.Add(this.groupBox);
            this.panel1.Controls.Add(this.dgvStreaming);
            this.panel1.Controls.Add(this.lblInfoTitle);
            this.panel1.Controls.Add(this.btnSetting);
            this.panel1.Controls.Add(this.btnCancel);
            this.panel1.Location = new System.Drawing.Point(4, 6);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(586, 522);
            this.panel1.TabIndex = 0;
            // 
            // btnClose
            // 
            this.btnClose.Image = global::EV700Manager.Properties.Resources.StatusAnnotations_Critical_32xMD;
            this.btnClose.Location = new System.Drawing.Point(552, 16);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(20, 20);
            this.btnClose.TabIndex = 14;
            this.btnClose.TabStop = false;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // lblSubhead
            // 
            this.lblSubhead.AutoSize = true;
            this.lblSubhead.Location = new System.Drawing.Point(270, 42);
            this.lblSubhead.Name = "lblSubhead";
            this.lblSubhead.Size = new System.Drawing.Size(0, 12);
            this.lblSubhead.TabIndex = 11;
            // 
            // groupBox
            // 
            this.groupBox.Controls.Add(this.btnUpdate);
            this.groupBox.Controls.Add(this.btnReference);
            this.groupBox.Controls.Add(this.txtRoot);
            this.groupBox.Controls.Add(this.lblUnder);
            this.groupBox.Controls.Add(this.lblTop);
            this.groupBox.Controls.Add(this.rdoUnder);
            this.groupBox.Controls.Add(this.rdoTop);
            this.groupBox.Location = new System.Drawing.Point(274, 78);
            this.groupBox.Name = "groupBox";
            this.groupBox.Size = new System.Drawing.Size(286, 203);
            this.groupBox.TabIndex = 9;
            this.groupBox.TabStop = false;
            // 
            // btnUpdate
            // 
            this.btnUpdate.Location = new System.Drawing.Point(85, 163);
            this.btnUpdate.Name = "btnUpdate";
            this.btnUpdate.Size = new System.Drawing.Size(99, 27);
            this.btnUpdate.TabIndex = 6;
            this.btnUpdate.UseVisualStyleBackColor = true;
            this.btnUpdate.Click += new System.EventHandler(this.btnUpdate_Click);
            // 
            // btnReference
            // 
            this.btnReference.Location = new System.Drawing.Point(202, 127);
            this.btnReference.Name = "btnReference";
            this.btnReference.Size = new System.Drawing.Size(70, 23);
            this.btnReference.TabIndex = 5;
            this.btnReference.UseVisualStyleBackColor = true;
            this.btnReference.Click += new System.EventHandler(this.btnReference_Click);
            // 
            // txtRoot
            // 
            this.txtRoot.Location = new System.Drawing.Point(17, 128);
            this.txtRoot.Name = "txtRoot";
            this.txtRoot.Size = new System.Drawing.Size(174, 19);
            this.txtRoot.TabIndex = 4;
            // 
            // lblUnder
            // 
            this.lblUnder.Location = new System.Drawing.Point(46, 85);
            this.lblUnder.Name = "lblUnder";
            this.lblUnder.Size = new System.Drawing.Size(229, 35);
            this.lblUnder.TabIndex = 3;
            // 
            // lblTop
            // 
            this.lblTop.Location = new System.Drawing.Point(47, 27);
            this.lblTop.Name = "lblTop";
            this.lblTop.Size = new System.Drawing.Size(226, 46);
            this.lblTop.TabIndex = 2;
            // 
            // rdoUnder
            // 
            this.rdoUnder.AutoSize = true;
            this.rdoUnder.Location = new System.Drawing.Point(21, 81);
            this.rdoUnder.Name = "rdoUnder";
            this.rdoUnder.Size = new System.Drawing.Size(14, 13);
            this.rdoUnder.TabIndex = 1;
            this.rdoUnder.TabStop = true;
            this.rdoUnder.UseVisualStyleBackColor = true;
            this.rdoUnder.CheckedChanged += new System.EventHandler(this.CheckedChanged);
            // 
            // rdoTop
            // 
            this.rdoTop.AutoSize = true;
            this.rdoTop.Location = new System.Drawing.Point(21, 25);
            this.rdoTop.Name = "rdoTop";
            this.rdoTop.Size = new System.Drawing.Size(14, 13);
            this.rdoTop.TabIndex = 0;
            this.rdoTop.TabStop = true;
            this.rdoTop.UseVisualStyleBackColor = true;
            this.rdoTop.CheckedChanged += new System.EventHandler(this.CheckedChanged);
            // 
            // dgvStreaming
            // 
            this.dgvStreaming.AllowUserToAddRows = false;
            this.dgvStreaming.AllowUserToDeleteRows = false;
            this.dgvStreaming.AllowUserToResizeColumns = false;
            this.dgvStreaming.AllowUserToResizeRows = false;
            this.dgvStreaming.Location = new System.Drawing.Point(14, 38);
            this.dgvStreaming.Name = "dgvStreaming";
            this.dgvStreaming.RowHeadersVisible = false;
            this.dgvStreaming.RowTemplate.Height = 21;
            this.dgvStreaming.Size = new System.Drawing.Size(240, 467);
            this.dgvStreaming.TabIndex = 8;
            this.dgvStreaming.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.dgvStreaming_CellPainting);
            // 
            // lblInfoTitle
            // 
            this.lblInfoTitle.AutoSize = true;
            this.lblInfoTitle.Location = new System.Drawing.Point(12, 7);
            this.lblInfoTitle.Name = "lblInfoTitle";
            this.lblInfoTitle.Size = new System.Drawing.Size(0, 12);
            this.lblInfoTitle.TabIndex = 7;
            // 
            // btnSetting
            // 
            this.btnSetting.Location = new System.Drawing.Point(346, 492);
            this.btnSetting.Name = "btnSetting";
            this.btnSetting.Size = new System.Drawing.Size(109, 23);
            this.btnSetting.TabIndex = 13;
            this.btnSetting.UseVisualStyleBackColor = true;
            this.btnSetting.Click += new System.EventHandler(this.btnSetting_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(463, 492);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(109, 23);
            this.btnCancel.TabIndex = 12;
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // StreamingOutputForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(595, 530);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "StreamingOutputForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Load += new System.EventHandler(this.StreamingOutputForm_Load);
            this.VisibleChanged += new System.EventHandler(this.StreamingOutputForm_VisibleChanged);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnClose)).EndInit();
            this.groupBox.ResumeLayout(false);
            this.groupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvStreaming)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label lblSubhead;
        private System.Windows.Forms.GroupBox groupBox;
        private System.Windows.Forms.Button btnUpdate;
        private System.Windows.Forms.Button btnReference;
        private System.Windows.Forms.TextBox txtRoot;
        private System.Windows.Forms.Label lblUnder;
        private System.Windows.Forms.Label lblTop;
        private System.Windows.Forms.RadioButton rdoUnder;
        private System.Windows.Forms.RadioButton rdoTop;
        private System.Windows.Forms.DataGridView dgvStreaming;
        private System.Windows.Forms.Label lblInfoTitle;
        private System.Windows.Forms.Button btnSetting;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.PictureBox btnClose;
    }
}
