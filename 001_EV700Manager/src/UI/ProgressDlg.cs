/*
 * A progress window that other dialogs build on. The constructor places a percent-showing progress
 * bar on the form. SetProgressValue and ProgressRangeSet can be called from any thread because
 * they re-run themselves on the UI thread. FuncCancel asks for confirmation before raising Cancel,
 * and FuncOK hands dir to the Ok handlers.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using EV700Manager.Language;

namespace EV700Manager.UI
{
    #region Result
    public partial class ProgressDlg : Form
    {
        #region enum

        /// <summary>
        /// Values count up from Completed = 0, so Project_ArticleInfoNothing is 5.
        /// </summary>
        public enum Result : int
        {
            Completed = 0,
            Cancel,
            Failed,
            FileNG,
            NonDrive,
            Project_ArticleInfoNothing,
            // max == 5
        }

        #endregion

        #region field

        const int incrementValue = 0x7ffffff0;
        protected bool IsClose;
        protected string dir;
        protected Common.ProgressBarWithPercent progressBar1;
        List<int> MaxValueList = new List<int>();
        #endregion

        #region event

        public event EventHandler Cancel = null;
        public event Action<string> Ok = null;

        #endregion

        #region constructor

        public ProgressDlg()
        {
            InitializeComponent();
            this.Text = Application.ProductName;
            progressBar1 = new Common.ProgressBarWithPercent();
            // The range 0–32767 is only a default until ProgressRangeSet replaces Maximum.
            progressBar1.Maximum = 32767;
            progressBar1.Minimum = 0;
            progressBar1.MarqueeAnimationSpeed = 0;
            progressBar1.Location = new System.Drawing.Point(12, 32);
            progressBar1.Size = new System.Drawing.Size(360, 23);
            this.Controls.Add(progressBar1);
        }

        public virtual void SetDirectory(string dir)
        {
        }
        #endregion

        #region ProgressBar

        public void SetProgressValue(int value)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action<int>(this.SetProgressValue), new object[] { value });
                return;
            }
            // The value is clamped into the bar's range, so 40000 with Maximum 32767 becomes
            // 32767.
            value = Math.Max(value, this.progressBar1.Minimum);
            value = Math.Min(value, this.progressBar1.Maximum);
            int curvalue = progressBar1.Value;
            // Stepping to value+1 and then back to value is meant to make the bar draw the new
            // position at once, since a backward move is not animated.
            if (value < progressBar1.Maximum)
            {
                progressBar1.Value = value + 1;
                progressBar1.Value = value;
            }
            else
            {
                // At the maximum, value+1 would be out of range, so Maximum is raised for the step
                // and then restored: with Maximum 100 and value 100 the sequence is Maximum 101,
                // Value 101, Value 100, Maximum 100.
                progressBar1.Maximum = progressBar1.Maximum + 1;
                progressBar1.Value = value + 1;
                progressBar1.Value = value;
                progressBar1.Maximum = progressBar1.Maximum - 1;
            }
        }

        public void ProgressRangeSet(int maxValue)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action<int>(this.ProgressRangeSet), new object[] { maxValue });
                return;
            }
            // Setting a new range also resets the position to 0.
            progressBar1.Maximum = maxValue;
            progressBar1.Value = 0;
        }

        public int ProgressValue
        {
            get { return progressBar1.Value; }
        }
        #endregion

        #region Result描画

        public virtual void SetResult(Result result)
        {

        }

        #endregion

        #region 共通処理

        /// <summary>
        /// Returns true only when the user confirms and a Cancel handler is attached; a
        /// confirmation with no handler still returns false.
        /// </summary>
        protected bool FuncCancel(string msg, object sender, EventArgs e)
        {
            // 確認ダイアログでキャンセル選択
            ConfirmDialog cd = new ConfirmDialog(msg, Resource.INF_00363, Resource.INF_00095, "", null);
            if (DialogResult.OK == cd.ShowDialog())
            {
                if (Cancel != null)
                {
                    Cancel(sender, e);
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// BeginInvoke runs the handlers on a pool thread, so FuncOK returns without waiting;
        /// SetDirectory is empty here, so dir holds whatever a subclass assigns.
        /// </summary>
        protected void FuncOK()
        {
            // イベント呼出し
            Ok.BeginInvoke(this.dir, null, Ok);
        }

        #endregion
    }
    #endregion
}
