using System.Windows.Forms;
using EV700Manager.Language;
using EV700Manager.Common;

namespace EV700Manager.UI
{
    partial class BroadcastingSystem
    {
        /// <summary> 
        /// 必要なデザイナ変数です。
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

        #region コンポーネント デザイナで生成されたコード

        /// <summary> 
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BroadcastingSystem));
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.lblThree = new System.Windows.Forms.Label();
            this.lblDgvH = new System.Windows.Forms.Label();
            this.lblTwo = new System.Windows.Forms.Label();
            this.lblOne = new System.Windows.Forms.Label();
            this.lblPriorities = new System.Windows.Forms.Label();
            this.lblBackUpInfo = new System.Windows.Forms.Label();
            this.nudNum = new System.Windows.Forms.NumericUpDown();
            this.nudTerm = new System.Windows.Forms.NumericUpDown();
            this.nudTime = new System.Windows.Forms.NumericUpDown();
            this.nudHealth = new System.Windows.Forms.NumericUpDown();
            this.lblSec4 = new System.Windows.Forms.Label();
            this.lblSec3 = new System.Windows.Forms.Label();
            this.lblSec2 = new System.Windows.Forms.Label();
            this.lblNum = new System.Windows.Forms.Label();
            this.lblTerm = new System.Windows.Forms.Label();
            this.lblTime = new System.Windows.Forms.Label();
            this.lblKeepAlive = new System.Windows.Forms.Label();
            this.lblHealth = new System.Windows.Forms.Label();
            this.rdioON = new System.Windows.Forms.RadioButton();
            this.rdioOFF = new System.Windows.Forms.RadioButton();
            this.lblBackUp = new System.Windows.Forms.Label();
            this.lblInfoSysSet = new System.Windows.Forms.Label();
            this.btnUnder = new System.Windows.Forms.Button();
            this.btnTop = new System.Windows.Forms.Button();
            this.dgvPriority = new System.Windows.Forms.DataGridView();
            this.nudDelayTime = new System.Windows.Forms.NumericUpDown();
            this.nudVolume = new System.Windows.Forms.NumericUpDown();
            this.lblSec1 = new System.Windows.Forms.Label();
            this.lblDb = new System.Windows.Forms.Label();
            this.lblPriority = new System.Windows.Forms.Label();
            this.lblDelayTime = new System.Windows.Forms.Label();
            this.lblVolume = new System.Windows.Forms.Label();
            this.lblInfoTitle = new System.Windows.Forms.Label();
            this.lblQuickStop = new System.Windows.Forms.Label();
            this.pnlQuickStopRadiobutton = new System.Windows.Forms.Panel();
            this.rbQuickstopON = new System.Windows.Forms.RadioButton();
            this.rbQuickstopOFF = new System.Windows.Forms.RadioButton();
            this.lblQuickStopInfo = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.nudNum)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudTerm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudHealth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPriority)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudDelayTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudVolume)).BeginInit();
            this.pnlQuickStopRadiobutton.SuspendLayout();
            this.SuspendLayout();
            // 
            // imageList
            // 
            this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList.Images.SetKeyName(0, "icon_42.png");
            this.imageList.Images.SetKeyName(1, "icon_43.png");
            // 
            // lblThree
            // 
            this.lblThree.BackColor = System.Drawing.Color.Gainsboro;
            this.lblThree.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblThree.Location = new System.Drawing.Point(208, 175);
            this.lblThree.Name = "lblThree";
            this.lblThree.Size = new System.Drawing.Size(80, 22);
            this.lblThree.TabIndex = 32;
            this.lblThree.Text = "3";
            this.lblThree.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblDgvH
            // 
            this.lblDgvH.BackColor = System.Drawing.Color.Gainsboro;
            this.lblDgvH.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblDgvH.Location = new System.Drawing.Point(287, 112);
            this.lblDgvH.Name = "lblDgvH";
            this.lblDgvH.Size = new System.Drawing.Size(140, 20);
            this.lblDgvH.TabIndex = 31;
            // 
            // lblTwo
            // 
            this.lblTwo.BackColor = System.Drawing.Color.Gainsboro;
            this.lblTwo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblTwo.Location = new System.Drawing.Point(208, 153);
            this.lblTwo.Name = "lblTwo";
            this.lblTwo.Size = new System.Drawing.Size(80, 23);
            this.lblTwo.TabIndex = 30;
            this.lblTwo.Text = "2";
            this.lblTwo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblOne
            // 
            this.lblOne.BackColor = System.Drawing.Color.Gainsboro;
            this.lblOne.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblOne.Location = new System.Drawing.Point(208, 131);
            this.lblOne.Name = "lblOne";
            this.lblOne.Size = new System.Drawing.Size(80, 23);
            this.lblOne.TabIndex = 29;
            this.lblOne.Text = "1";
            this.lblOne.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblPriorities
            // 
            this.lblPriorities.BackColor = System.Drawing.Color.Gainsboro;
            this.lblPriorities.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblPriorities.Location = new System.Drawing.Point(208, 112);
            this.lblPriorities.Name = "lblPriorities";
            this.lblPriorities.Size = new System.Drawing.Size(80, 20);
            this.lblPriorities.TabIndex = 28;
            this.lblPriorities.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblBackUpInfo
            // 
            this.lblBackUpInfo.Location = new System.Drawing.Point(392, 272);
            this.lblBackUpInfo.Name = "lblBackUpInfo";
            this.lblBackUpInfo.Size = new System.Drawing.Size(500, 48);
            this.lblBackUpInfo.TabIndex = 27;
            this.lblBackUpInfo.Text = "memo";
            // 
            // nudNum
            // 
            this.nudNum.Location = new System.Drawing.Point(208, 413);
            this.nudNum.Name = "nudNum";
            this.nudNum.Size = new System.Drawing.Size(107, 19);
            this.nudNum.TabIndex = 26;
            // 
            // nudTerm
            // 
            this.nudTerm.Location = new System.Drawing.Point(208, 381);
            this.nudTerm.Name = "nudTerm";
            this.nudTerm.Size = new System.Drawing.Size(107, 19);
            this.nudTerm.TabIndex = 23;
            // 
            // nudTime
            // 
            this.nudTime.Location = new System.Drawing.Point(208, 349);
            this.nudTime.Name = "nudTime";
            this.nudTime.Size = new System.Drawing.Size(107, 19);
            this.nudTime.TabIndex = 20;
            // 
            // nudHealth
            // 
            this.nudHealth.Location = new System.Drawing.Point(208, 301);
            this.nudHealth.Name = "nudHealth";
            this.nudHealth.Size = new System.Drawing.Size(107, 19);
            this.nudHealth.TabIndex = 16;
            // 
            // lblSec4
            // 
            this.lblSec4.AutoSize = true;
            this.lblSec4.Location = new System.Drawing.Point(321, 384);
            this.lblSec4.Name = "lblSec4";
            this.lblSec4.Size = new System.Drawing.Size(23, 12);
            this.lblSec4.TabIndex = 24;
            this.lblSec4.Text = "sec";
            // 
            // lblSec3
            // 
            this.lblSec3.AutoSize = true;
            this.lblSec3.Location = new System.Drawing.Point(321, 352);
            this.lblSec3.Name = "lblSec3";
            this.lblSec3.Size = new System.Drawing.Size(23, 12);
            this.lblSec3.TabIndex = 21;
            this.lblSec3.Text = "sec";
            // 
            // lblSec2
            // 
            this.lblSec2.AutoSize = true;
            this.lblSec2.Location = new System.Drawing.Point(321, 304);
            this.lblSec2.Name = "lblSec2";
            this.lblSec2.Size = new System.Drawing.Size(23, 12);
            this.lblSec2.TabIndex = 17;
            this.lblSec2.Text = "sec";
            // 
            // lblNum
            // 
            this.lblNum.AutoSize = true;
            this.lblNum.Location = new System.Drawing.Point(96, 416);
            this.lblNum.Name = "lblNum";
            this.lblNum.Size = new System.Drawing.Size(26, 12);
            this.lblNum.TabIndex = 25;
            this.lblNum.Text = "num";
            // 
            // lblTerm
            // 
            this.lblTerm.AutoSize = true;
            this.lblTerm.Location = new System.Drawing.Point(96, 384);
            this.lblTerm.Name = "lblTerm";
            this.lblTerm.Size = new System.Drawing.Size(28, 12);
            this.lblTerm.TabIndex = 22;
            this.lblTerm.Text = "term";
            // 
            // lblTime
            // 
            this.lblTime.AutoSize = true;
            this.lblTime.Location = new System.Drawing.Point(96, 352);
            this.lblTime.Name = "lblTime";
            this.lblTime.Size = new System.Drawing.Size(27, 12);
            this.lblTime.TabIndex = 19;
            this.lblTime.Text = "time";
            // 
            // lblKeepAlive
            // 
            this.lblKeepAlive.AutoSize = true;
            this.lblKeepAlive.Location = new System.Drawing.Point(56, 336);
            this.lblKeepAlive.Name = "lblKeepAlive";
            this.lblKeepAlive.Size = new System.Drawing.Size(53, 12);
            this.lblKeepAlive.TabIndex = 18;
            this.lblKeepAlive.Text = "keepalive";
            // 
            // lblHealth
            // 
            this.lblHealth.AutoSize = true;
            this.lblHealth.Location = new System.Drawing.Point(56, 304);
            this.lblHealth.Name = "lblHealth";
            this.lblHealth.Size = new System.Drawing.Size(36, 12);
            this.lblHealth.TabIndex = 15;
            this.lblHealth.Text = "health";
            // 
            // rdioON
            // 
            this.rdioON.AutoSize = true;
            this.rdioON.Location = new System.Drawing.Point(304, 272);
            this.rdioON.Name = "rdioON";
            this.rdioON.Size = new System.Drawing.Size(14, 13);
            this.rdioON.TabIndex = 14;
            this.rdioON.TabStop = true;
            this.rdioON.UseVisualStyleBackColor = true;
            // 
            // rdioOFF
            // 
            this.rdioOFF.AutoSize = true;
            this.rdioOFF.Location = new System.Drawing.Point(208, 272);
            this.rdioOFF.Name = "rdioOFF";
            this.rdioOFF.Size = new System.Drawing.Size(14, 13);
            this.rdioOFF.TabIndex = 13;
            this.rdioOFF.TabStop = true;
            this.rdioOFF.UseVisualStyleBackColor = true;
            // 
            // lblBackUp
            // 
            this.lblBackUp.AutoSize = true;
            this.lblBackUp.Location = new System.Drawing.Point(56, 272);
            this.lblBackUp.Name = "lblBackUp";
            this.lblBackUp.Size = new System.Drawing.Size(41, 12);
            this.lblBackUp.TabIndex = 12;
            this.lblBackUp.Text = "backup";
            // 
            // lblInfoSysSet
            // 
            this.lblInfoSysSet.AutoSize = true;
            this.lblInfoSysSet.Location = new System.Drawing.Point(16, 240);
            this.lblInfoSysSet.Name = "lblInfoSysSet";
            this.lblInfoSysSet.Size = new System.Drawing.Size(31, 12);
            this.lblInfoSysSet.TabIndex = 11;
            this.lblInfoSysSet.Text = "stitle";
            // 
            // btnUnder
            // 
            this.btnUnder.Image = global::EV700Manager.Properties.Resources.icon_Under;
            this.btnUnder.Location = new System.Drawing.Point(432, 168);
            this.btnUnder.Name = "btnUnder";
            this.btnUnder.Size = new System.Drawing.Size(28, 28);
            this.btnUnder.TabIndex = 10;
            this.btnUnder.UseVisualStyleBackColor = true;
            this.btnUnder.Click += new System.EventHandler(this.Updown_Click);
            // 
            // btnTop
            // 
            this.btnTop.Image = global::EV700Manager.Properties.Resources.icon_Top;
            this.btnTop.Location = new System.Drawing.Point(432, 136);
            this.btnTop.Name = "btnTop";
            this.btnTop.Size = new System.Drawing.Size(28, 28);
            this.btnTop.TabIndex = 9;
            this.btnTop.UseVisualStyleBackColor = true;
            this.btnTop.Click += new System.EventHandler(this.btnTop_Click);
            // 
            // dgvPriority
            // 
            this.dgvPriority.AllowUserToAddRows = false;
            this.dgvPriority.AllowUserToDeleteRows = false;
            this.dgvPriority.AllowUserToResizeColumns = false;
            this.dgvPriority.AllowUserToResizeRows = false;
            this.dgvPriority.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvPriority.ColumnHeadersVisible = false;
            this.dgvPriority.Location = new System.Drawing.Point(287, 131);
            this.dgvPriority.Name = "dgvPriority";
            this.dgvPriority.RowHeadersVisible = false;
            this.dgvPriority.RowTemplate.Height = 21;
            this.dgvPriority.Size = new System.Drawing.Size(140, 66);
            this.dgvPriority.TabIndex = 8;
            this.dgvPriority.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvPriority_CellClick);
            this.dgvPriority.KeyDown += new KeyEventHandler(this.dgvPriority_KeyDown);
            // 
            // nudDelayTime
            // 
            this.nudDelayTime.Location = new System.Drawing.Point(208, 77);
            this.nudDelayTime.Name = "nudDelayTime";
            this.nudDelayTime.Size = new System.Drawing.Size(50, 19);
            this.nudDelayTime.TabIndex = 5;
            // 
            // nudVolume
            // 
            this.nudVolume.Location = new System.Drawing.Point(208, 45);
            this.nudVolume.Maximum = new decimal(new int[] {
            60,
            0,
            0,
            0});
            this.nudVolume.Minimum = new decimal(new int[] {
            60,
            0,
            0,
            -2147483648});
            this.nudVolume.Name = "nudVolume";
            this.nudVolume.Size = new System.Drawing.Size(50, 19);
            this.nudVolume.TabIndex = 2;
            // 
            // lblSec1
            // 
            this.lblSec1.AutoSize = true;
            this.lblSec1.Location = new System.Drawing.Point(280, 80);
            this.lblSec1.Name = "lblSec1";
            this.lblSec1.Size = new System.Drawing.Size(23, 12);
            this.lblSec1.TabIndex = 6;
            this.lblSec1.Text = "sec";
            // 
            // lblDb
            // 
            this.lblDb.AutoSize = true;
            this.lblDb.Location = new System.Drawing.Point(280, 48);
            this.lblDb.Name = "lblDb";
            this.lblDb.Size = new System.Drawing.Size(17, 12);
            this.lblDb.TabIndex = 3;
            this.lblDb.Text = "db";
            // 
            // lblPriority
            // 
            this.lblPriority.AutoSize = true;
            this.lblPriority.Location = new System.Drawing.Point(56, 112);
            this.lblPriority.Name = "lblPriority";
            this.lblPriority.Size = new System.Drawing.Size(125, 12);
            this.lblPriority.TabIndex = 7;
            this.lblPriority.Text = "Broadcast priority level";
            // 
            // lblDelayTime
            // 
            this.lblDelayTime.AutoSize = true;
            this.lblDelayTime.Location = new System.Drawing.Point(56, 80);
            this.lblDelayTime.Name = "lblDelayTime";
            this.lblDelayTime.Size = new System.Drawing.Size(33, 12);
            this.lblDelayTime.TabIndex = 4;
            this.lblDelayTime.Text = "dtime";
            // 
            // lblVolume
            // 
            this.lblVolume.AutoSize = true;
            this.lblVolume.Location = new System.Drawing.Point(56, 48);
            this.lblVolume.Name = "lblVolume";
            this.lblVolume.Size = new System.Drawing.Size(20, 12);
            this.lblVolume.TabIndex = 1;
            this.lblVolume.Text = "vol";
            // 
            // lblInfoTitle
            // 
            this.lblInfoTitle.AutoSize = true;
            this.lblInfoTitle.Location = new System.Drawing.Point(16, 16);
            this.lblInfoTitle.Name = "lblInfoTitle";
            this.lblInfoTitle.Size = new System.Drawing.Size(25, 12);
            this.lblInfoTitle.TabIndex = 0;
            this.lblInfoTitle.Text = "title";
            // 
            // lblQuickStop
            // 
            this.lblQuickStop.AutoSize = true;
            this.lblQuickStop.Location = new System.Drawing.Point(56, 448);
            this.lblQuickStop.Name = "lblQuickStop";
            this.lblQuickStop.Size = new System.Drawing.Size(60, 12);
            this.lblQuickStop.TabIndex = 33;
            this.lblQuickStop.Text = "Quick stop";
            // 
            // pnlQuickStopRadiobutton
            // 
            this.pnlQuickStopRadiobutton.BackColor = System.Drawing.Color.Transparent;
            this.pnlQuickStopRadiobutton.Controls.Add(this.rbQuickstopON);
            this.pnlQuickStopRadiobutton.Controls.Add(this.rbQuickstopOFF);
            this.pnlQuickStopRadiobutton.Location = new System.Drawing.Point(196, 438);
            this.pnlQuickStopRadiobutton.Name = "pnlQuickStopRadiobutton";
            this.pnlQuickStopRadiobutton.Size = new System.Drawing.Size(190, 35);
            this.pnlQuickStopRadiobutton.TabIndex = 34;
            // 
            // rbQuickstopON
            // 
            this.rbQuickstopON.AutoSize = true;
            this.rbQuickstopON.Location = new System.Drawing.Point(108, 10);
            this.rbQuickstopON.Name = "rbQuickstopON";
            this.rbQuickstopON.Size = new System.Drawing.Size(63, 16);
            this.rbQuickstopON.TabIndex = 1;
            this.rbQuickstopON.TabStop = true;
            this.rbQuickstopON.Text = "Enabled";
            this.rbQuickstopON.UseVisualStyleBackColor = true;
            // 
            // rbQuickstopOFF
            // 
            this.rbQuickstopOFF.AutoSize = true;
            this.rbQuickstopOFF.Location = new System.Drawing.Point(12, 10);
            this.rbQuickstopOFF.Name = "rbQuickstopOFF";
            this.rbQuickstopOFF.Size = new System.Drawing.Size(67, 16);
            this.rbQuickstopOFF.TabIndex = 0;
            this.rbQuickstopOFF.TabStop = true;
            this.rbQuickstopOFF.Text = "Disabled";
            this.rbQuickstopOFF.UseVisualStyleBackColor = true;
            // 
            // lblQuickStopInfo
            // 
            this.lblQuickStopInfo.Location = new System.Drawing.Point(392, 448);
            this.lblQuickStopInfo.Name = "lblQuickStopInfo";
            this.lblQuickStopInfo.Size = new System.Drawing.Size(500, 16);
            this.lblQuickStopInfo.TabIndex = 35;
            this.lblQuickStopInfo.Text = "You can set whether to validate the reproduction stop by the start / stop key in t" +
    "he lock mode.";
            this.lblQuickStopInfo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // BroadcastingSystem
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblQuickStopInfo);
            this.Controls.Add(this.pnlQuickStopRadiobutton);
            this.Controls.Add(this.lblQuickStop);
            this.Controls.Add(this.lblThree);
            this.Controls.Add(this.lblDgvH);
            this.Controls.Add(this.lblTwo);
            this.Controls.Add(this.lblOne);
            this.Controls.Add(this.lblPriorities);
            this.Controls.Add(this.lblBackUpInfo);
            this.Controls.Add(this.nudNum);
            this.Controls.Add(this.nudTerm);
            this.Controls.Add(this.nudTime);
            this.Controls.Add(this.nudHealth);
            this.Controls.Add(this.lblSec4);
            this.Controls.Add(this.lblSec3);
            this.Controls.Add(this.lblSec2);
            this.Controls.Add(this.lblNum);
            this.Controls.Add(this.lblTerm);
            this.Controls.Add(this.lblTime);
            this.Controls.Add(this.lblKeepAlive);
            this.Controls.Add(this.lblHealth);
            this.Controls.Add(this.rdioON);
            this.Controls.Add(this.rdioOFF);
            this.Controls.Add(this.lblBackUp);
            this.Controls.Add(this.lblInfoSysSet);
            this.Controls.Add(this.btnUnder);
            this.Controls.Add(this.btnTop);
            this.Controls.Add(this.dgvPriority);
            this.Controls.Add(this.nudDelayTime);
            this.Controls.Add(this.nudVolume);
            this.Controls.Add(this.lblSec1);
            this.Controls.Add(this.lblDb);
            this.Controls.Add(this.lblPriority);
            this.Controls.Add(this.lblDelayTime);
            this.Controls.Add(this.lblVolume);
            this.Controls.Add(this.lblInfoTitle);
            this.Name = "BroadcastingSystem";
            this.Size = new System.Drawing.Size(1090, 520);
            this.Load += new System.EventHandler(this.BroadcastingSystem_Load);
            ((System.ComponentModel.ISupportInitialize)(this.nudNum)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudTerm)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudHealth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPriority)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudDelayTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudVolume)).EndInit();
            this.pnlQuickStopRadiobutton.ResumeLayout(false);
            this.pnlQuickStopRadiobutton.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private ImageList imageList;
        private NumericUpDown nudNum;
        private NumericUpDown nudTerm;
        private NumericUpDown nudTime;
        private NumericUpDown nudHealth;
        private Label lblSec4;
        private Label lblSec3;
        private Label lblSec2;
        private Label lblNum;
        private Label lblTerm;
        private Label lblTime;
        private Label lblKeepAlive;
        private Label lblHealth;
        private RadioButton rdioON;
        private Label lblBackUp;
        private Label lblInfoSysSet;
        private Button btnUnder;
        private Button btnTop;
        private DataGridView dgvPriority;
        private NumericUpDown nudDelayTime;
        private NumericUpDown nudVolume;
        private Label lblSec1;
        private Label lblDb;
        private Label lblPriority;
        private Label lblDelayTime;
        private Label lblVolume;
        private Label lblInfoTitle;
        private RadioButton rdioOFF;
        private Label lblBackUpInfo;
        private Label lblPriorities;
        private Label lblOne;
        private Label lblTwo;
        private Label lblDgvH;
        private Label lblThree;

        private Label lblQuickStop;
        private Panel pnlQuickStopRadiobutton;
        private RadioButton rbQuickstopON;
        private RadioButton rbQuickstopOFF;
        private Label lblQuickStopInfo;
    }
}
