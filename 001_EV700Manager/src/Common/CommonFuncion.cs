/*
 * Groups three Windows Forms helpers. A singleton validates an IPv4 address, subnet mask and
 * default gateway as one set and returns a single pass or fail. A ProgressBar subclass paints its
 * percentage over itself after each native repaint and passes its range and value to subscribed
 * handlers, and a Label subclass shows a title followed by a percentage of its own range. Both
 * percentage controls share one formula: distance above the minimum over the range, capped at 100,
 * and 100 whenever the value equals the maximum.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using System.Timers;
using EV700Manager.DataManagementUnit;

namespace EV700Manager.Common
{
    public class CommonFunction
    {
        private static readonly CommonFunction instance = new CommonFunction();
        private CommonFunction(){
        }

        public static CommonFunction Instance
        {
            get { return instance; }
        }

        /// <summary>
        /// ret starts true and failing checks only set it false, so every check runs and their
        /// order does not change the result; only the first four bytes of each address are read.
        /// </summary>
        public bool Common_IpCheck(NetworkSetting netSet)
        {
            bool    ret = true;             // 判定結果OK
            byte[]  IpBuf   = netSet.IpAddress.GetAddressBytes();       // IPアドレスバイト型移送
            byte[]  SnmBuf  = netSet.SubnetMask.GetAddressBytes();      // サブネットマスクバイト型移送
            byte[]  GateBuf = netSet.DefaultGateway.GetAddressBytes();  // ゲートウェイバイト型移送

            // IPチェック
            //IPアドレス
            if (IpBuf[0] == 0)
            {// 　0.0.0.0 
                ret = false;
            }
            if (IpBuf[0] == 127)
            {// 　127.x.x.x 
                ret = false;
            }
            if ((224 <= IpBuf[0]) && (IpBuf[0] < 240))
            {// 　224.x.x.x～239.x.x.x 
                ret = false;
            }
            if ((240 <= IpBuf[0]) && (IpBuf[0] <= 255))
            {// 　240.x.x.x～255.x.x.x 
                ret = false;
            }
            if ((IpBuf[0] == 255) && (IpBuf[1] == 255) && (IpBuf[2] == 255) && (IpBuf[3] == 255))
            {// 　255.255.255.255 
                ret = false;
            }

            if (((IpBuf[0] & ~SnmBuf[0]) | (IpBuf[1] & ~SnmBuf[1]) | (IpBuf[2] & ~SnmBuf[2]) | (IpBuf[3] & ~SnmBuf[3])) == 0)
            {// ホスト部が全て0 
                ret = false;
            }
               
            if ((IpBuf[0] | SnmBuf[0]) == 255 && (IpBuf[1] | SnmBuf[1]) == 255 && (IpBuf[2] | SnmBuf[2]) == 255 && (IpBuf[3] | SnmBuf[3]) == 255)
            {// ホスト部が全て1 
                ret = false;
            }

            // サブネットマスク
            int CountBit = 0;
            for (int i = 0; i < 32; i++ )
            {
                if (CountBit == 0)
                {
                    if ((SnmBuf[i / 8] & (0x80 >> (i % 8))) == 0)
                    {//最初に0が現れたとき 
                        CountBit = 1;
                    }
                }
                else if (CountBit == 1)
                {
                    if ((SnmBuf[i / 8] & (0x80 >> (i % 8))) != 0)
                    {//1が現れたとき(0の後に１） 
                        ret = false;
                        break;
                    }
                }
            }

            // デフォルトゲートウェイ
            if (GateBuf[0] == 0)
            {// 　0.x.x.x 
                if (GateBuf[0] != 0 || GateBuf[1] != 0 || GateBuf[2] != 0 || GateBuf[3] != 0)
                {// 0.0.0.0以外 
                    ret = false;
                }
            }
            if (GateBuf[0] == 127)
            {// 　127.x.x.x 
                ret = false;
            }
            if ((224 <= GateBuf[0]) && (GateBuf[0] < 240))
            {// 　224.x.x.x～239.x.x.x 
                ret = false;
            }
            if ((240 <= GateBuf[0]) && (GateBuf[0] <= 255))
            {// 　240.x.x.x～255.x.x.x 
                ret = false;
            }
            if ((GateBuf[0] == 255) && (GateBuf[1] == 255) && (GateBuf[2] == 255) && (GateBuf[3] == 255))
            {// 　255.255.255.255 
                ret = false;
            }

            if (((GateBuf[0] & ~SnmBuf[0]) | (GateBuf[1] & ~SnmBuf[1]) | (GateBuf[2] & ~SnmBuf[2]) | (GateBuf[3] & ~SnmBuf[3])) == 0)
            {// ホスト部が全て0 
                if (GateBuf[0] != 0 || GateBuf[1] != 0 || GateBuf[2] != 0 || GateBuf[3] != 0)
                {// 0.0.0.0以外 
                    ret = false;
                }
            }
            if ((GateBuf[0] | SnmBuf[0]) == 255 && (GateBuf[1] | SnmBuf[1]) == 255 && (GateBuf[2] | SnmBuf[2]) == 255 && (GateBuf[3] | SnmBuf[3]) == 255)
            {// ホスト部が全て1
                ret = false;
            }

            return ret;

        }
    }
    public class ProgressBarWithPercent : System.Windows.Forms.ProgressBar
    {
        private event Action<int, int, int> ValueChangeNoticeHandler;
        int WM_PAINT = 15;
        long prePercent;


        public ProgressBarWithPercent()
        {
        }
        public void setValueChangeNoticeEvent(Action<int, int, int> handler)
        {
            ValueChangeNoticeHandler += handler;
        }

        protected override void WndProc(ref Message m)
        {
            // The native bar paints first so the percentage text lands on top of it.
            base.WndProc(ref m);

            if (m.Msg == WM_PAINT)
            {
                long progPercent;

                if (Maximum - Minimum <= 0)
                {
                    progPercent = 0;
                }
                else
                {
                    // The 100L widens the product to long; Minimum 0, Maximum 200 and Value 50
                    // give 25.
                    progPercent = (this.Value - this.Minimum) * 100L / (Maximum - Minimum);
                }
                if (progPercent > 100)
                {
                    progPercent = 100;
                }
                // Matters for an empty range: Minimum, Maximum and Value all equal show 100
                // instead of 0.
                if (Value == Maximum)
                {
                    progPercent = 100;
                }


                this.prePercent = progPercent;

                string Ptext = progPercent.ToString() + "%";
                TextFormatFlags flags = TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine;
                Graphics g = this.CreateGraphics();
                TextRenderer.DrawText(g, Ptext, new Font("Arial", (float)12.0), this.ClientRectangle, SystemColors.ControlText, flags);
                g.Dispose();
                // Runs on every WM_PAINT, not only when Value changes, so handlers may see the
                // same values many times.
                ONPercentNotice(Maximum, Minimum, Value);
            }
        }
        private void ONPercentNotice(int Max, int Min, int value)
        {
            if (ValueChangeNoticeHandler != null)
            {
                // イベントを呼び出す時に EventHandler に渡す。
                ValueChangeNoticeHandler(Max,Min,value);
            }
        }
    }
    public class TextProgress : System.Windows.Forms.Label
    {
        private int minimumValue;
        private int maximumValue;
        private int currentValue;
        private string progressTitle;

        public TextProgress()
        {
            this.minimumValue = 0;
            this.maximumValue = 32767;
            this.currentValue = 0;
        }
        /// <summary>
        /// The title is shown at 0% at once; the parameterless constructor leaves it null, which
        /// adds nothing to the text.
        /// </summary>
        public TextProgress(string title)
            :this()
        {
            this.progressTitle = title;
            this.Text = title + "(0%)";
        }
        public int MaximumValue
        {
            get
            {
                return maximumValue;
            }
            set
            {
                this.maximumValue = value;
                this.progChange();
            }
        }
        public int MinimumValue
        {
            get
            {
                return minimumValue;
            }
            set
            {
                this.minimumValue = value;
                this.progChange();
            }
        }
        public int CurrentValue
        {
            get
            {
                return currentValue;
            }
            set
            {
                this.currentValue = value;
                this.progChange();
            }
        }

        // 共通関数メンバ
        // プログレス変更処理関数
        private void progChange()
        {
            // Setters store their field first; off the UI thread the method then re-runs itself
            // through Invoke, which waits until the text is set.
            long progPercent=0;

            // プログレスバー操作処理
            if (this.InvokeRequired)
            {
                //インスタンス生成したフォーム以外から呼び出す際のInvoke.  
                this.Invoke(new Action(progChange));
                return;
            }

            // 入力値異常等
            if (this.maximumValue - this.minimumValue <= 0)
            {
                // Set for an empty or inverted range. Otherwise the long cast keeps the multiply
                // by 100 from overflowing int: the default range 0 to 32767 with current 16384
                // gives 1638400 / 32767 = 50.
                progPercent = 0;
            }
            else
            {
                // As with the progress bar, the minimum is subtracted from the current value.
                // Example: Min 100, Max 200, Current 150 gives 50%.
                progPercent = ((long)this.currentValue - this.minimumValue) * 100 / (this.maximumValue - this.minimumValue);
            }

            // 正常値超え処理
            if (progPercent > 100)
            {
                progPercent = 100;
            }

            // 最大値の場合は100％
            if (this.currentValue == this.maximumValue)
            {
                progPercent = 100;
            }

            this.Text = progressTitle + "(" + progPercent.ToString() + "%)";
        }



    }


}
