/*
 * Shows a dialog that lets the user pick a date and time with six spinners and send it to the
 * device through the shared MainController, or send the PC's current time instead. The caller
 * fills dt before showing the form. Load copies dt into the spinners and starts a one-second timer
 * that keeps the PC clock text current. Year and Month changes resize the Day spinner's maximum to
 * the length of that month. After a send that returns 1, isSetDateTime and dt tell the caller what
 * was applied. A send that returns anything else leaves the form open.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using EV700Manager.Common;
using EV700Manager.Language;
using EV700Manager.Main;

namespace EV700Manager.UI
{
    /// <summary>
    /// 時刻設定画面クラス
    /// </summary>
    public partial class TimeSettingForm : Form
    {
        //コントローラーのインスタンス取得
        private MainController mainController = MainController.Instance;

        /// <summary>
        /// Time shown when the form loads; it must fall within 2000–2099 or assigning UdYear
        /// throws. After a successful send it holds the time that was sent.
        /// </summary>
        public DateTime dt;

        /// <summary>
        /// True only after the controller returned 1 and dt was updated; Cancel sets it false.
        /// </summary>
        public bool isSetDateTime;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public TimeSettingForm()
        {
            // The designer must run first so that InitialDisplay can overwrite its border style,
            // ranges and texts.
            InitializeComponent();
            this.InitialDisplay();
        }

        /// <summary>
        /// ロードイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TimeSettingForm_Load(object sender, EventArgs e)
        {
            try
            {
                // Year and Month are set before Day because their ValueChanged handler changes
                // Day's maximum; e.g. for 2024-02-29, Month 2 sets the limit to 29 before Day
                // receives 29.
                this.UdYear.Value = dt.Year;
                this.UdMonth.Value = dt.Month;
                this.UdDay.Value = dt.Day;
                this.UdHour.Value = dt.Hour;
                this.UdMinute.Value = dt.Minute;
                this.UdSecond.Value = dt.Second;

                // The timer is local, so the FormClosed lambda is the only place that stops and
                // disposes it.
                var timer = new System.Windows.Forms.Timer();
                timer.Interval = 1000;
                timer.Tick += new EventHandler(timer_Tick);
                this.FormClosed += (s, ev) => { timer.Stop(); timer.Dispose(); };
                timer.Start();
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 画面初期表示
        /// </summary>
        private void InitialDisplay()
        {
            try
            {
                this.FormBorderStyle = FormBorderStyle.FixedToolWindow;

                this.lblInfoTitle.Text = string.Empty;
                this.gbTop.Text = string.Empty;
                this.gbBottom.Text = string.Empty;

                this.UdYear.Maximum = 2099;
                this.UdYear.Minimum = 2000;
                this.lblYear.Text = string.Empty;
                // Month and Day get a minimum of 1 here, because the designer leaves them at the
                // default of 0.
                this.UdMonth.Maximum = 12;
                this.UdMonth.Minimum = 1;
                this.lblMonth.Text = string.Empty;
                this.UdDay.Maximum = 31;
                this.UdDay.Minimum = 1;
                this.lblDay.Text = string.Empty;
                this.UdHour.Maximum = 23;
                this.UdHour.Minimum = 0;
                this.lblHour.Text = string.Empty;
                this.UdMinute.Maximum = 59;
                this.UdMinute.Minimum = 0;
                this.lblMinute.Text = string.Empty;
                this.UdSecond.Maximum = 59;
                this.UdSecond.Minimum = 0;
                this.lblSecond.Text = string.Empty;
                this.btnSetting.Text = string.Empty;
                this.btnPcTimeAcquisition.Text = string.Empty;
                this.txtPcTime.Text = string.Empty;
                this.txtPcTime.Enabled = false;

                this.lblInfoTitle.Width = 300;
                this.lblInfoTitle.Height = 20;

                this.lblInfoTitle.Text = Resource.INF_00239;   //時刻情報設定
                this.lblInfoTitle.Font = new Font("Arial", 12, FontStyle.Bold);
                this.lblInfoTitle.ForeColor = Identification.COLOR_INFO;

                this.lblYear.Text = Resource.INF_00240;    //年
                this.lblMonth.Text = Resource.INF_00241;    //月
                this.lblDay.Text = Resource.INF_00242;    //日
                this.lblHour.Text = Resource.INF_00243;    //時
                this.lblMinute.Text = Resource.INF_00244;    //分
                this.lblSecond.Text = Resource.INF_00245;    //秒

                // Fills the PC time at once; the timer only refreshes it from its first tick after
                // Load.
                this.txtPcTime.Text = DateTime.Now.ToString("yyyy年MM月dd日 HH時mm分ss秒");   //Y年M月d日 H時m分s秒

                this.btnSetting.Text = Resource.INF_00053;  //設定
                this.btnPcTimeAcquisition.Text = Resource.INF_00246;    //PC時刻取込み
                this.btnCancel.Text = Resource.INF_00095;  //キャンセル

                this.ActiveControl = this.btnCancel;
            }
            catch (Exception ex)
            {
                // Errors during setup are shown in a dialog instead of propagating.
                using (var dialog = new Confirm1Dialog(ex.Message, Resource.INF_00332, "", null))  //エラー
                {
                    dialog.ShowDialog();
                }
            }
        }

        /// <summary>
        /// 設定ボタンをクリックする
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetting_Click(object sender, EventArgs e)
        {
            int successFlg;

            // Each field is zero-padded, the year to four digits and the rest to two; e.g. 2024,
            // 3, 5, 9, 7, 0 become 2024, 03, 05, 09, 07, 00.
            string year = this.UdYear.Value.ToString("0000");
            string month = this.UdMonth.Value.ToString("00");
            string day = this.UdDay.Value.ToString("00");
            string hour = this.UdHour.Value.ToString("00");
            string minute = this.UdMinute.Value.ToString("00");
            string second = this.UdSecond.Value.ToString("00");

            // Only a return of 1 counts as success; any other value leaves the form open with its
            // fields unchanged.
            successFlg = this.mainController.SendSettingDateTime(year, month, day, hour, minute, second);
            if (successFlg == 1)
            {
                this.isSetDateTime = true;

                string InfoText = year + month + day + hour + minute + second;
                // The padded fields join to e.g. 20240305090700, which parses back into dt. If
                // parsing fails, isSetDateTime is cleared even though the device call succeeded.
                if (!DateTime.TryParseExact(InfoText, "yyyyMMddHHmmss", null, System.Globalization.DateTimeStyles.None, out dt))
                {
                    this.isSetDateTime = false;
                }
                this.Close();
                this.Dispose();
            }
        }

        /// <summary>
        /// PC時刻取得ボタンをクリックする
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnPcTimeAcquisition_Click(object sender, EventArgs e)
        {
            int successFlg;
            // DateTime.Now is read once, so the six sent fields and the stored dt come from the
            // same instant and cannot straddle a second or day rollover.
            DateTime currentDatetime = DateTime.Now;

            successFlg = this.mainController.SendSettingDateTime(currentDatetime.Year.ToString("0000"), currentDatetime.Month.ToString("00"), currentDatetime.Day.ToString("00"), currentDatetime.Hour.ToString("00"), currentDatetime.Minute.ToString("00"), currentDatetime.Second.ToString("00"));
            if (successFlg == 1)
            {
                this.isSetDateTime = true;
                this.dt = currentDatetime;
                this.Close();
                this.Dispose();
            }
        }

        /// <summary>
        /// キャンセルボタンをクリックする
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.isSetDateTime = false;
            this.Close();
            this.Dispose();
        }
        
        /// <summary>
        /// タイマーTick
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void timer_Tick(object sender, EventArgs e)
        {
            DateTime dt = DateTime.Now;
            this.txtPcTime.Text = dt.ToString("yyyy年MM月dd日 HH時mm分ss秒");   //Y年M月d日 H時m分s秒
        }

        /// <summary>
        /// 閉じられた時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TimeSettingForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Any close, including the title-bar button, disposes the form.
            this.Dispose();
        }

        /// <summary>
        /// 年月値が変わった時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Ud_ValueChanged(object sender, EventArgs e)
        {
            // This handler is attached to Year and Month only. It sets Day's ceiling to that
            // month's length, e.g. 28 for 2023-02 and 29 for 2024-02. NumericUpDown pulls a larger
            // value down to a lowered maximum, so Day 31 becomes 30 when April is chosen.
            int maxDays = DateTime.DaysInMonth((int)this.UdYear.Value, (int)this.UdMonth.Value);
            this.UdDay.Maximum = maxDays;
        }

    }

}
