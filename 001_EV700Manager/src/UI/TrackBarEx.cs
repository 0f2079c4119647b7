/*
 * Wraps a 0–200 TrackBar with minus and plus images and a moving value label. Raw positions map
 * onto a two-part scale: raw 0–100 stays 0–100, and raw 100–200 covers 100–600 in steps of 10.
 * Value converts between that scale and the raw position. The ValueChanged handler keeps positions
 * above 100 even, shows a tenth of the scaled value and moves label1 with the thumb. Up, Down and
 * Tab keys are swallowed.
 */
using System;
using System.Windows.Forms;
using EV700Manager.Language;

namespace EV700Manager.UI
{
    /// <summary>
    /// トラックバー独自クラス
    /// </summary> 
    public partial class TrackBarEx : UserControl
    {
        /// <summary>
        /// label1's designer position, the origin from which the label is shifted to follow the
        /// thumb.
        /// </summary>
        private int left;
        /// <summary>
        /// Last settled position, used to tell which way the thumb is moving.
        /// </summary>
        private int beforevalue;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public TrackBarEx()
        {
            this.InitializeComponent();

            this.trackBar1.ValueChanged += new System.EventHandler(this.trackBar1_ValueChanged);
            this.trackBar1.KeyDown += new KeyEventHandler(this.trackBar1_KeyDown);
            left = label1.Left;

            this.label1.Text = "0";
            // The midpoint 100 of this range splits the linear part of the scale from the coarse
            // part.
            this.trackBar1.Maximum = 200;
            this.trackBar1.Minimum = 0;
            this.label1.Font = new System.Drawing.Font("MS UI Gothic",11, System.Drawing.FontStyle.Regular,
                System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label4.Font = new System.Drawing.Font("MS UI Gothic", 11, System.Drawing.FontStyle.Regular,
                System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label5.Font = new System.Drawing.Font("MS UI Gothic", 11, System.Drawing.FontStyle.Regular,
                System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label6.Font = new System.Drawing.Font("MS UI Gothic", 11, System.Drawing.FontStyle.Regular,
                System.Drawing.GraphicsUnit.Point, ((byte)(128)));
        }

        /// <summary>
        /// キー操作不可処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void trackBar1_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Up:           //上
                case Keys.Down:         //下
                case Keys.Tab:          //タブ
                    // Marking these keys handled keeps the TrackBar from acting on them; Left and
                    // Right are not handled and still move the thumb.
                    e.Handled = true;
                    break;
                case Keys.Right:        //右
                    break;
            }
        }

        /// <summary>
        /// スライダー設定値
        /// </summary>
        public int Value
        {
            get
            {
                int value = 0;
                // Above 100, each two raw steps count 10 units, using integer division: raw 150
                // gives 25*10+100 = 350, raw 200 gives 600, and raw 101 gives 100.
                if (this.trackBar1.Value > this.trackBar1.Maximum / 2)
                {
                    value = (this.trackBar1.Value - 100) / 2 * 10 + 100;
                }
                else
                {
                    value = this.trackBar1.Value;
                }

                return value;
            }

            set
            {
                // Inverse of the getter: 350 maps to raw 150 and 600 to raw 200. Values between
                // multiples of 10 truncate, e.g. 357 gives raw 151, and anything outside 0–600
                // resets the thumb to 0.
                if (0 <= value && value <= 100)
                {
                    this.trackBar1.Value = value;
                }
                else if (100 < value && value <= 600)
                {
                    this.trackBar1.Value = (value - 100) / 5 + 100;
                }
                else
                {
                    this.trackBar1.Value = 0;
                }
            }
        }

        /// <summary>
        /// 画像クリック処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pictureBox1_Click(object sender, EventArgs e)
        {
            if (this.trackBar1.Value > this.trackBar1.Minimum)
            {
                // Above 100, the ValueChanged handler pushes the odd result on one more step, so
                // this click moves two raw positions there.
                this.trackBar1.Value -= 1;
            }
        }

        /// <summary>
        /// 画像クリック処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pictureBox2_Click(object sender, EventArgs e)
        {
            if (this.trackBar1.Value < this.trackBar1.Maximum)
            {
                this.trackBar1.Value += 1;
            }
        }

        /// <summary>
        /// トラックバー選択変更処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void trackBar1_ValueChanged(object sender, EventArgs e)
        {
            double value = 0;
            if (this.trackBar1.Value > this.trackBar1.Maximum / 2)
            {
                // Odd positions above 100 snap in the direction of travel, judged against
                // beforevalue: 102→103 becomes 104, and 104→103 becomes 102. Assigning Value
                // re-raises this handler, which then sees an even position.
                if (this.trackBar1.Value < 200 && this.trackBar1.Value % 2 == 1)
                {
                    if (beforevalue < this.trackBar1.Value)
                    {
                        this.trackBar1.Value += 1;
                    }
                    else
                    {
                        this.trackBar1.Value -= 1;
                    }
                }
                int t1 = (this.trackBar1.Value);
                // The upper half reads 10 to 60: raw 104 gives (104−100)/2+10 = 12.
                value = (t1 - 100d) / 2 + 10d;
                beforevalue = this.trackBar1.Value;
            }
            else
            {
                int t1 = (this.trackBar1.Value);
                // The lower half reads 0 to 10 in tenths: raw 55 shows 5.5.
                value = t1 / 10.0;
                beforevalue = this.trackBar1.Value;
            }
            this.label1.Text = value.ToString();       

            // Moves label1 0.88 pixels per raw step, so raw 200 places it 176 pixels right of its
            // start.
            this.label1.Left = (int)(left + this.trackBar1.Value * 0.88);

        }

    }

}
