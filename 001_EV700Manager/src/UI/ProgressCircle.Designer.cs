using System.ComponentModel;
using System.Windows.Forms;
using EV700Manager.Properties;

namespace EV700Manager.UI
{

    public class ProgressCircle : UserControl
    {
        #region メンバー定数

        private const ushort DOT_NUM = 16;

        #endregion メンバー定数

        #region フィールド変数

        private IContainer components;
        private ushort visibleControl;

        private Label ProgressDot1;
        private Label ProgressDot9;
        private Label ProgressDot5;
        private Label ProgressDot13;
        private Label ProgressDot2;
        private Label ProgressDot3;
        private Label ProgressDot6;
        private Label ProgressDot7;
        private Label ProgressDot15;
        private Label ProgressDot14;
        private Label ProgressDot11;
        private Label ProgressDot10;
        private Label ProgressDot4;
        private Label ProgressDot8;
        private Label ProgressDot12;
        private Label ProgressDot16;

        private Timer progressDotTimer;

        //	プログレスドットに対するアクセスの効率化のため
        private object[] progDot = new object[DOT_NUM];

        #endregion フィールド変数

        #region コンストラクタ

        public ProgressCircle()
        {
            InitializeComponent();

            progDot[0] = ProgressDot1;
            progDot[1] = ProgressDot2;
            progDot[2] = ProgressDot3;
            progDot[3] = ProgressDot4;
            progDot[4] = ProgressDot5;
            progDot[5] = ProgressDot6;
            progDot[6] = ProgressDot7;
            progDot[7] = ProgressDot8;
            progDot[8] = ProgressDot9;
            progDot[9] = ProgressDot10;
            progDot[10] = ProgressDot11;
            progDot[11] = ProgressDot12;
            progDot[12] = ProgressDot13;
            progDot[13] = ProgressDot14;
            progDot[14] = ProgressDot15;
            progDot[15] = ProgressDot16;

            for (int ii = 0; ii < DOT_NUM; ii++)
            {
                ((Label)progDot[ii]).Visible = false;
            }

            progressDotTimer.Interval = 50;
            progressDotTimer.Enabled = true;
        }

        #endregion コンストラクタ

        #region メソッド

        private void progressDotTimer_Tick(object sender, System.EventArgs e)
        {
            ushort uIndex = 0;

            ((Label)progDot[visibleControl]).Visible = false;

            uIndex = (ushort)((visibleControl + 1) % DOT_NUM);
            ((Label)progDot[uIndex]).Image = Resources.progPic06;

            uIndex = (ushort)((visibleControl + 2) % DOT_NUM);
            ((Label)progDot[uIndex]).Image = Resources.progPic05;

            uIndex = (ushort)((visibleControl + 3) % DOT_NUM);
            ((Label)progDot[uIndex]).Image = Resources.progPic04;

            uIndex = (ushort)((visibleControl + 4) % DOT_NUM);
            ((Label)progDot[uIndex]).Image = Resources.progPic03;

            uIndex = (ushort)((visibleControl + 5) % DOT_NUM);
            ((Label)progDot[uIndex]).Image = Resources.progPic02;


            //	最後に消えるドットが一番薄い色なので、ずれたインデックスで Visible を変更する
            uIndex = (ushort)((visibleControl + DOT_NUM - 1) % DOT_NUM);
            ((Label)progDot[uIndex]).Visible = true;
            ((Label)progDot[uIndex]).Image = Resources.progPic01;


            ++visibleControl;
            visibleControl %= DOT_NUM;
        }

        #endregion メソッド

        #region クラス API

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.progressDotTimer = new System.Windows.Forms.Timer(this.components);
            this.ProgressDot16 = new System.Windows.Forms.Label();
            this.ProgressDot12 = new System.Windows.Forms.Label();
            this.ProgressDot8 = new System.Windows.Forms.Label();
            this.ProgressDot4 = new System.Windows.Forms.Label();
            this.ProgressDot10 = new System.Windows.Forms.Label();
            this.ProgressDot11 = new System.Windows.Forms.Label();
            this.ProgressDot14 = new System.Windows.Forms.Label();
            this.ProgressDot15 = new System.Windows.Forms.Label();
            this.ProgressDot7 = new System.Windows.Forms.Label();
            this.ProgressDot6 = new System.Windows.Forms.Label();
            this.ProgressDot3 = new System.Windows.Forms.Label();
            this.ProgressDot2 = new System.Windows.Forms.Label();
            this.ProgressDot13 = new System.Windows.Forms.Label();
            this.ProgressDot5 = new System.Windows.Forms.Label();
            this.ProgressDot9 = new System.Windows.Forms.Label();
            this.ProgressDot1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // progressDotTimer
            // 
            this.progressDotTimer.Tick += new System.EventHandler(this.progressDotTimer_Tick);
            // 
            // ProgressDot16
            // 
            this.ProgressDot16.Image = global::EV700Manager.Properties.Resources.progPic01;
            this.ProgressDot16.Location = new System.Drawing.Point(22, 3);
            this.ProgressDot16.Name = "ProgressDot16";
            this.ProgressDot16.Size = new System.Drawing.Size(8, 8);
            this.ProgressDot16.TabIndex = 15;
            // 
            // ProgressDot12
            // 
            this.ProgressDot12.Image = global::EV700Manager.Properties.Resources.progPic01;
            this.ProgressDot12.Location = new System.Drawing.Point(3, 50);
            this.ProgressDot12.Name = "ProgressDot12";
            this.ProgressDot12.Size = new System.Drawing.Size(8, 8);
            this.ProgressDot12.TabIndex = 14;
            // 
            // ProgressDot8
            // 
            this.ProgressDot8.Image = global::EV700Manager.Properties.Resources.progPic01;
            this.ProgressDot8.Location = new System.Drawing.Point(50, 69);
            this.ProgressDot8.Name = "ProgressDot8";
            this.ProgressDot8.Size = new System.Drawing.Size(8, 8);
            this.ProgressDot8.TabIndex = 13;
            // 
            // ProgressDot4
            // 
            this.ProgressDot4.Image = global::EV700Manager.Properties.Resources.progPic01;
            this.ProgressDot4.Location = new System.Drawing.Point(69, 22);
            this.ProgressDot4.Name = "ProgressDot4";
            this.ProgressDot4.Size = new System.Drawing.Size(8, 8);
            this.ProgressDot4.TabIndex = 12;
            // 
            // ProgressDot10
            // 
            this.ProgressDot10.Image = global::EV700Manager.Properties.Resources.progPic01;
            this.ProgressDot10.Location = new System.Drawing.Point(22, 69);
            this.ProgressDot10.Name = "ProgressDot10";
            this.ProgressDot10.Size = new System.Drawing.Size(8, 8);
            this.ProgressDot10.TabIndex = 11;
            // 
            // ProgressDot11
            // 
            this.ProgressDot11.Image = global::EV700Manager.Properties.Resources.progPic01;
            this.ProgressDot11.Location = new System.Drawing.Point(10, 61);
            this.ProgressDot11.Name = "ProgressDot11";
            this.ProgressDot11.Size = new System.Drawing.Size(8, 8);
            this.ProgressDot11.TabIndex = 10;
            // 
            // ProgressDot14
            // 
            this.ProgressDot14.Image = global::EV700Manager.Properties.Resources.progPic01;
            this.ProgressDot14.Location = new System.Drawing.Point(3, 22);
            this.ProgressDot14.Name = "ProgressDot14";
            this.ProgressDot14.Size = new System.Drawing.Size(8, 8);
            this.ProgressDot14.TabIndex = 9;
            // 
            // ProgressDot15
            // 
            this.ProgressDot15.Image = global::EV700Manager.Properties.Resources.progPic01;
            this.ProgressDot15.Location = new System.Drawing.Point(10, 11);
            this.ProgressDot15.Name = "ProgressDot15";
            this.ProgressDot15.Size = new System.Drawing.Size(8, 8);
            this.ProgressDot15.TabIndex = 8;
            // 
            // ProgressDot7
            // 
            this.ProgressDot7.Image = global::EV700Manager.Properties.Resources.progPic01;
            this.ProgressDot7.Location = new System.Drawing.Point(62, 61);
            this.ProgressDot7.Name = "ProgressDot7";
            this.ProgressDot7.Size = new System.Drawing.Size(8, 8);
            this.ProgressDot7.TabIndex = 7;
            // 
            // ProgressDot6
            // 
            this.ProgressDot6.Image = global::EV700Manager.Properties.Resources.progPic01;
            this.ProgressDot6.Location = new System.Drawing.Point(69, 50);
            this.ProgressDot6.Name = "ProgressDot6";
            this.ProgressDot6.Size = new System.Drawing.Size(8, 8);
            this.ProgressDot6.TabIndex = 6;
            // 
            // ProgressDot3
            // 
            this.ProgressDot3.Image = global::EV700Manager.Properties.Resources.progPic01;
            this.ProgressDot3.Location = new System.Drawing.Point(62, 11);
            this.ProgressDot3.Name = "ProgressDot3";
            this.ProgressDot3.Size = new System.Drawing.Size(8, 8);
            this.ProgressDot3.TabIndex = 5;
            // 
            // ProgressDot2
            // 
            this.ProgressDot2.Image = global::EV700Manager.Properties.Resources.progPic01;
            this.ProgressDot2.Location = new System.Drawing.Point(50, 3);
            this.ProgressDot2.Name = "ProgressDot2";
            this.ProgressDot2.Size = new System.Drawing.Size(8, 8);
            this.ProgressDot2.TabIndex = 4;
            // 
            // ProgressDot13
            // 
            this.ProgressDot13.Image = global::EV700Manager.Properties.Resources.progPic01;
            this.ProgressDot13.Location = new System.Drawing.Point(0, 36);
            this.ProgressDot13.Name = "ProgressDot13";
            this.ProgressDot13.Size = new System.Drawing.Size(8, 8);
            this.ProgressDot13.TabIndex = 3;
            // 
            // ProgressDot5
            // 
            this.ProgressDot5.Image = global::EV700Manager.Properties.Resources.progPic01;
            this.ProgressDot5.Location = new System.Drawing.Point(72, 36);
            this.ProgressDot5.Name = "ProgressDot5";
            this.ProgressDot5.Size = new System.Drawing.Size(8, 8);
            this.ProgressDot5.TabIndex = 2;
            // 
            // ProgressDot9
            // 
            this.ProgressDot9.Image = global::EV700Manager.Properties.Resources.progPic01;
            this.ProgressDot9.Location = new System.Drawing.Point(36, 72);
            this.ProgressDot9.Name = "ProgressDot9";
            this.ProgressDot9.Size = new System.Drawing.Size(8, 8);
            this.ProgressDot9.TabIndex = 1;
            // 
            // ProgressDot1
            // 
            this.ProgressDot1.Image = global::EV700Manager.Properties.Resources.progPic01;
            this.ProgressDot1.Location = new System.Drawing.Point(36, 0);
            this.ProgressDot1.Name = "ProgressDot1";
            this.ProgressDot1.Size = new System.Drawing.Size(8, 8);
            this.ProgressDot1.TabIndex = 0;
            // 
            // ProgressCircle
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ProgressDot16);
            this.Controls.Add(this.ProgressDot12);
            this.Controls.Add(this.ProgressDot8);
            this.Controls.Add(this.ProgressDot4);
            this.Controls.Add(this.ProgressDot10);
            this.Controls.Add(this.ProgressDot11);
            this.Controls.Add(this.ProgressDot14);
            this.Controls.Add(this.ProgressDot15);
            this.Controls.Add(this.ProgressDot7);
            this.Controls.Add(this.ProgressDot6);
            this.Controls.Add(this.ProgressDot3);
            this.Controls.Add(this.ProgressDot2);
            this.Controls.Add(this.ProgressDot13);
            this.Controls.Add(this.ProgressDot5);
            this.Controls.Add(this.ProgressDot9);
            this.Controls.Add(this.ProgressDot1);
            this.Name = "ProgressCircle";
            this.Size = new System.Drawing.Size(80, 80);
            this.ResumeLayout(false);

        }

        #endregion クラス API
    }
}
