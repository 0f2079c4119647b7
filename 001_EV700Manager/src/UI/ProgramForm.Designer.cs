using EV700Manager.DataManagementUnit;

namespace EV700Manager.UI;

partial class ProgramForm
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
        if (disposing && (this.components != null))
        {
            this.components.Dispose();
        }

        base.Dispose(disposing);
    }

    #region コンポーネント デザイナーで生成されたコード

    /// <summary> 
    /// デザイナー サポートに必要なメソッドです。このメソッドの内容を変更することはできません。
    /// </summary>
    private void InitializeComponent()
    {
        System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
        this.pnlSubForm = new System.Windows.Forms.Panel();
        this.btnRem = new System.Windows.Forms.Button();
        this.btnEmergencyPlay = new System.Windows.Forms.Button();
        this.dgvProgram = new System.Windows.Forms.DataGridView();
        this.btnDelete = new System.Windows.Forms.Button();
        this.lblInfoTitle = new System.Windows.Forms.Label();
        ((System.ComponentModel.ISupportInitialize)(this.dgvProgram)).BeginInit();
        this.SuspendLayout();
        // 
        // pnlSubForm
        // 
        this.pnlSubForm.Location = new System.Drawing.Point(227, 32);
        this.pnlSubForm.Name = "pnlSubForm";
        this.pnlSubForm.Size = new System.Drawing.Size(810, 496);
        this.pnlSubForm.TabIndex = 5;
        // 
        // btnRem
        // 
        this.btnRem.Location = new System.Drawing.Point(44, 472);
        this.btnRem.Name = "btnRem";
        this.btnRem.Size = new System.Drawing.Size(176, 23);
        this.btnRem.TabIndex = 4;
        this.btnRem.UseVisualStyleBackColor = true;
        this.btnRem.Click += new System.EventHandler(this.btnRem_Click);
        // 
        // btnEmergencyPlay
        // 
        this.btnEmergencyPlay.Location = new System.Drawing.Point(44, 443);
        this.btnEmergencyPlay.Name = "btnEmergencyPlay";
        this.btnEmergencyPlay.Size = new System.Drawing.Size(176, 23);
        this.btnEmergencyPlay.TabIndex = 3;
        this.btnEmergencyPlay.UseVisualStyleBackColor = true;
        this.btnEmergencyPlay.Click += new System.EventHandler(this.btnEmergencyPlay_Click);
        // 
        // dgvProgram
        // 
        this.dgvProgram.AllowUserToAddRows = false;
        this.dgvProgram.AllowUserToDeleteRows = false;
        this.dgvProgram.AllowUserToResizeColumns = false;
        this.dgvProgram.AllowUserToResizeRows = false;
        this.dgvProgram.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        this.dgvProgram.Location = new System.Drawing.Point(44, 74);
        this.dgvProgram.Name = "dgvProgram";
        this.dgvProgram.ReadOnly = true;
        this.dgvProgram.RowHeadersVisible = false;
        dataGridViewCellStyle1.ForeColor = System.Drawing.Color.Black;
        dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(228)))), ((int)(((byte)(208)))));
        dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.Black;
        this.dgvProgram.RowsDefaultCellStyle = dataGridViewCellStyle1;
        this.dgvProgram.RowTemplate.Height = 21;
        this.dgvProgram.Size = new System.Drawing.Size(176, 362);
        this.dgvProgram.TabIndex = 2;
        this.dgvProgram.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvProgram_CellClick);
        this.dgvProgram.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(dgvProgram_CellMouseDown);
        this.dgvProgram.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvProgram_KeyDown);
        // 
        // btnDelete
        // 
        this.btnDelete.Location = new System.Drawing.Point(146, 44);
        this.btnDelete.Name = "btnDelete";
        this.btnDelete.Size = new System.Drawing.Size(75, 23);
        this.btnDelete.TabIndex = 1;
        this.btnDelete.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        this.btnDelete.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
        this.btnDelete.UseVisualStyleBackColor = true;
        this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
        // 
        // lblInfoTitle
        // 
        this.lblInfoTitle.AutoSize = true;
        this.lblInfoTitle.Location = new System.Drawing.Point(16, 16);
        this.lblInfoTitle.Name = "lblInfoTitle";
        this.lblInfoTitle.Size = new System.Drawing.Size(0, 12);
        this.lblInfoTitle.TabIndex = 0;
        // 
        // ProgramForm
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Controls.Add(this.pnlSubForm);
        this.Controls.Add(this.btnRem);
        this.Controls.Add(this.btnEmergencyPlay);
        this.Controls.Add(this.dgvProgram);
        this.Controls.Add(this.btnDelete);
        this.Controls.Add(this.lblInfoTitle);
        this.Name = "ProgramForm";
        this.Size = new System.Drawing.Size(1045, 560);
        this.Load += new System.EventHandler(this.ProgramForm_Load);
        ((System.ComponentModel.ISupportInitialize)(this.dgvProgram)).EndInit();
        this.ResumeLayout(false);
        this.PerformLayout();

    }

    #endregion

    private System.Windows.Forms.Label lblInfoTitle;
    private System.Windows.Forms.Button btnDelete;
    private System.Windows.Forms.Button btnEmergencyPlay;
    private System.Windows.Forms.Button btnRem;
    private System.Windows.Forms.Panel pnlSubForm;
    private System.Windows.Forms.DataGridView dgvProgram;
}
