namespace EV700Manager.UI
{
    partial class SettingFileTab
    {
        /// <summary> 
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージド リソースが破棄される場合 true、破棄されない場合は false です。</param>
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
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を 
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SettingFileTab));
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.tabSettingFile = new System.Windows.Forms.TabControl();
            this.tabPageSetting = new System.Windows.Forms.TabPage();
            this.pnlEquip = new System.Windows.Forms.Panel();
            this.btnSaveSettings = new System.Windows.Forms.Button();
            this.lblLineEquip = new System.Windows.Forms.Label();
            this.listEquipMenu = new System.Windows.Forms.ListBox();
            this.tabPageProject = new System.Windows.Forms.TabPage();
            this.lblLinePorject = new System.Windows.Forms.Label();
            this.pnlProject = new System.Windows.Forms.Panel();
            this.listProjectMenu = new System.Windows.Forms.ListBox();
            this.tabSettingFile.SuspendLayout();
            this.tabPageSetting.SuspendLayout();
            this.tabPageProject.SuspendLayout();
            this.SuspendLayout();
            // 
            // imageList
            // 
            this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList.Images.SetKeyName(0, "EVアイコン140312-22.png");
            this.imageList.Images.SetKeyName(1, "EVアイコン140312-23.png");
            // 
            // tabSettingFile
            // 
            this.tabSettingFile.Controls.Add(this.tabPageSetting);
            this.tabSettingFile.Controls.Add(this.tabPageProject);
            this.tabSettingFile.ImageList = this.imageList;
            this.tabSettingFile.Location = new System.Drawing.Point(8, 8);
            this.tabSettingFile.Name = "tabSettingFile";
            this.tabSettingFile.SelectedIndex = 0;
            this.tabSettingFile.Size = new System.Drawing.Size(1252, 588);
            this.tabSettingFile.TabIndex = 1;
            this.tabSettingFile.SelectedIndexChanged += new System.EventHandler(this.tabSettingFile_SelectedIndexChanged);
            this.tabSettingFile.Selecting += new System.Windows.Forms.TabControlCancelEventHandler(this.tabSettingFile_Selecting);
            // 
            // tabPageSetting
            // 
            this.tabPageSetting.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageSetting.Controls.Add(this.pnlEquip);
            this.tabPageSetting.Controls.Add(this.btnSaveSettings);
            this.tabPageSetting.Controls.Add(this.lblLineEquip);
            this.tabPageSetting.Controls.Add(this.listEquipMenu);
            this.tabPageSetting.ImageIndex = 0;
            this.tabPageSetting.Location = new System.Drawing.Point(4, 22);
            this.tabPageSetting.Name = "tabPageSetting";
            this.tabPageSetting.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageSetting.Size = new System.Drawing.Size(1244, 562);
            this.tabPageSetting.TabIndex = 1;
            // 
            // pnlEquip
            // 
            this.pnlEquip.Location = new System.Drawing.Point(154, 3);
            this.pnlEquip.Name = "pnlEquip";
            this.pnlEquip.Size = new System.Drawing.Size(1086, 560);
            this.pnlEquip.TabIndex = 3;
            // 
            // btnSaveSettings
            // 
            this.btnSaveSettings.Image = global::EV700Manager.Properties.Resources.save;
            this.btnSaveSettings.Location = new System.Drawing.Point(3, 520);
            this.btnSaveSettings.Name = "btnSaveSettings";
            this.btnSaveSettings.Size = new System.Drawing.Size(140, 30);
            this.btnSaveSettings.TabIndex = 2;
            this.btnSaveSettings.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnSaveSettings.UseVisualStyleBackColor = true;
            this.btnSaveSettings.Click += new System.EventHandler(this.btnSaveSettings_Click);
            this.btnSaveSettings.KeyDown += new System.Windows.Forms.KeyEventHandler(this.btnSaveSettings_KeyDown);
            // 
            // lblLineEquip
            // 
            this.lblLineEquip.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblLineEquip.Location = new System.Drawing.Point(148, 13);
            this.lblLineEquip.Name = "lblLineEquip";
            this.lblLineEquip.Size = new System.Drawing.Size(2, 540);
            this.lblLineEquip.TabIndex = 1;
            // 
            // listEquipMenu
            // 
            this.listEquipMenu.BackColor = System.Drawing.SystemColors.Control;
            this.listEquipMenu.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.listEquipMenu.Cursor = System.Windows.Forms.Cursors.Default;
            this.listEquipMenu.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.listEquipMenu.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.listEquipMenu.FormattingEnabled = true;
            this.listEquipMenu.Location = new System.Drawing.Point(13, 32);
            this.listEquipMenu.Name = "listEquipMenu";
            this.listEquipMenu.Size = new System.Drawing.Size(110, 455);
            this.listEquipMenu.TabIndex = 0;
            this.listEquipMenu.Click += new System.EventHandler(this.listEquipMenu_Click);
            this.listEquipMenu.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.listMenu_DrawItem);
            this.listEquipMenu.KeyDown += new System.Windows.Forms.KeyEventHandler(this.listEquipMenu_KeyDown);
            // 
            // tabPageProject
            // 
            this.tabPageProject.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageProject.Controls.Add(this.lblLinePorject);
            this.tabPageProject.Controls.Add(this.pnlProject);
            this.tabPageProject.Controls.Add(this.listProjectMenu);
            this.tabPageProject.ImageIndex = 1;
            this.tabPageProject.Location = new System.Drawing.Point(4, 22);
            this.tabPageProject.Name = "tabPageProject";
            this.tabPageProject.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageProject.Size = new System.Drawing.Size(1244, 562);
            this.tabPageProject.TabIndex = 2;
            this.tabPageProject.Click += new System.EventHandler(this.tabPageProject_Click);
            // 
            // lblLinePorject
            // 
            this.lblLinePorject.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblLinePorject.Location = new System.Drawing.Point(180, 13);
            this.lblLinePorject.Name = "lblLinePorject";
            this.lblLinePorject.Size = new System.Drawing.Size(2, 540);
            this.lblLinePorject.TabIndex = 5;
            // 
            // pnlProject
            // 
            this.pnlProject.Location = new System.Drawing.Point(193, 3);
            this.pnlProject.Name = "pnlProject";
            this.pnlProject.Size = new System.Drawing.Size(1046, 558);
            this.pnlProject.TabIndex = 4;
            // 
            // listProjectMenu
            // 
            this.listProjectMenu.BackColor = System.Drawing.SystemColors.Control;
            this.listProjectMenu.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.listProjectMenu.Cursor = System.Windows.Forms.Cursors.Default;
            this.listProjectMenu.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.listProjectMenu.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.listProjectMenu.FormattingEnabled = true;
            this.listProjectMenu.Location = new System.Drawing.Point(16, 32);
            this.listProjectMenu.Name = "listProjectMenu";
            this.listProjectMenu.Size = new System.Drawing.Size(150, 39);
            this.listProjectMenu.TabIndex = 1;
            this.listProjectMenu.Click += new System.EventHandler(this.listProjectMenu_Click);
            this.listProjectMenu.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.listMenu_DrawItem);
            this.listProjectMenu.KeyDown += new System.Windows.Forms.KeyEventHandler(this.listProjectMenu_KeyDown);
            // 
            // SettingFileTab
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabSettingFile);
            this.Name = "SettingFileTab";
            this.Size = new System.Drawing.Size(1262, 600);
            this.Load += new System.EventHandler(this.SettingFileTab_Load);
            this.tabSettingFile.ResumeLayout(false);
            this.tabPageSetting.ResumeLayout(false);
            this.tabPageProject.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.TabPage tabPageSetting;
        private System.Windows.Forms.Panel pnlEquip;
        private System.Windows.Forms.Label lblLineEquip;
        private System.Windows.Forms.TabPage tabPageProject;
        private System.Windows.Forms.Label lblLinePorject;
        private System.Windows.Forms.Panel pnlProject;
        public System.Windows.Forms.TabControl tabSettingFile;
        private System.Windows.Forms.ImageList imageList;
        private System.Windows.Forms.Button btnSaveSettings;
        public System.Windows.Forms.ListBox listEquipMenu;
        public System.Windows.Forms.ListBox listProjectMenu;
    }
}
