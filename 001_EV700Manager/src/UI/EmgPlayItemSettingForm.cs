/*
 * Edits and saves the emergency broadcast program settings (name, repeat count, repeat time,
 * interval, busy flag, Agc and volume, two output lines and a 32-entry streaming pattern), and
 * lets the user audition a recorded announcement file. DispDataSet loads
 * ProjectConfig.Instance.EvPrgEmg into the controls. DataSave copies the controls back into that
 * object and writes it with ProjectFileControlManager.WriteEmg. CheckData compares the two to
 * detect unsaved edits. The shared DataBanker entry "flgFileNG" holds the result of the last
 * write, and DispDataSave and btnSave_Click read it right after calling DataSave; audition state
 * lives in flgPlay and a one-shot timer whose interval is the file's length.
 */
using EV700Manager.Common;
using EV700Manager.DataManagementUnit;
using EV700Manager.FileManagementUnit;
using EV700Manager.Language;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace EV700Manager.UI
{
    /// <summary>
    ///  緊急放送設定画面
    /// </summary>
    public class EmgPlayItemSettingForm : SubCtrlBase
    {
        public EmgPlayItemSettingForm()
        {
            // InitializeComponent must run first because InitialDisplay fills and configures the
            // controls it creates; InitialDisplay also subscribes timer_Tick, so the timer is
            // wired during construction.
            InitializeComponent();
            InitialDisplay();
        }

        #region 変数定義

        /// <summary>
        /// 音声試聴中判定用フラグ
        /// </summary>
        private bool flgPlay;

        /// <summary>
        /// データ保存クラス
        /// </summary>
        private DataBanker context = DataBanker.GetInstance();

        /// <summary>
        /// Streaming-output dialog kept for the form's lifetime; btnOutput_Click copies this form's
        /// StreamingOutputPat into it before showing it, and the values come back through its
        /// RefreshEvent.
        /// </summary>
        private StreamingOutputForm sof = new StreamingOutputForm();

        /// <summary>
        /// 緊急放送設定格納変数
        /// </summary>
        private DataManagementUnit.EvPrgEmg evPrgEmg = new EV700Manager.DataManagementUnit.EvPrgEmg();

        /// <summary>
        /// プロジェクト環境設定値
        /// </summary>
        private ProjectConfig pc = ProjectConfig.Instance;

        /// <summary>
        /// Windows Forms timer used as a one-shot stop signal for audition: pbPlayButton_Click sets
        /// its Interval to the file length, and timer_Tick stops both the timer and playback.
        /// </summary>
        private Timer timer = new Timer();

        /// <summary>
        /// ストリーミング出力回路選択格納配列
        /// </summary>
        public int[] StreamingOutputPat = new int[32];

        private ToolSetting ts = ToolSetting.instance;

        #endregion

        #region イベント定義

        /// <summary>
        /// 画面を初期化します。
        /// </summary>
        public override void InitialDisplay()
        {
            // テキスト初期化
            this.lblPgName.Text = String.Empty;
            this.txtPgName.Text = String.Empty;
            this.btnDefault.Text = String.Empty;

            this.lblUpper.Text = String.Empty;
            this.cmbUpper.Items.Clear();

            this.lblRepeatTime.Text = String.Empty;
            this.cmbMiddle.Items.Clear();

            this.lblInterval.Text = String.Empty;
            this.cmbLower.Items.Clear();

            this.chkBusyDInterval.Text = String.Empty;
            this.chkBusyDInterval.Text = String.Empty;

            //優先度テキスト
            this.lblPriority.Text = String.Empty;
            this.cmbPriority.Items.Clear();

            //出力先テキスト
            this.lblOutput.Text = String.Empty;
            this.chkOutput1.Text = String.Empty;
            this.chkOutput2.Text = String.Empty;
            //音量テキスト
            this.lblVolume.Text = String.Empty;
            this.lbldB.Text = String.Empty;
            // Volume range is 0 to 10; UdVolume_ValueChanged uses the value as an index into
            // Identification.ProgramVolume2dB, so the range must stay within that table. Setting
            // Value raises ValueChanged, which refreshes lbldB.
            this.UdVolume.Minimum = 0;
            this.UdVolume.Maximum = 10;
            this.UdVolume.Value = 8;
            this.chkVolume.Text = String.Empty;

            this.btnSave.Text = String.Empty;
            this.btnSave.Image = Properties.Resources.save;

            // テキスト内容設定
            this.lblPgName.Text = Resource.INF_00062;
            this.btnDefault.Text = Resource.INF_00067;

            //ユーザー入力エリアのテキスト
            this.lblUpper.Text = Resource.INF_00366;
            // Index 0 is the INF_00369 entry, stored as RepeatNum -1; indexes 1 to 128 show counts
            // 0 to 127 followed by INF_00372, so index k means a count of k-1 (129 items in all).
            this.cmbUpper.Items.Add(Resource.INF_00369);
            for (int i = 0; i < 128; i++)
            {
                this.cmbUpper.Items.Add(i + Resource.INF_00372);
            }
            this.cmbUpper.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbUpper.SelectedIndex = 0;

            this.lblRepeatTime.Text = Resource.INF_00367;
            // Index 0 (INF_00369) maps to RepeatTime -1; the rest are multiples of five from 5 to
            // 120 with suffix INF_00244, 24 entries.
            this.cmbMiddle.Items.Add(Resource.INF_00369);
            for (int i = 1; i < 25; i++)
            {
                this.cmbMiddle.Items.Add((5 * i) + Resource.INF_00244);
            }
            this.cmbMiddle.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbMiddle.SelectedIndex = 0;

            this.lblInterval.Text = Resource.INF_00368;
            // num starts at 10 so the first pass adds an entry, then counts back up to 10 every
            // tenth i: items 0, 10, 20, 30, 40 and 50 with suffix INF_00245 are added, six in all.
            int num = 10;
            for (int i = 0; i < 60; i++)
            {
                if (num == 10)
                {
                    this.cmbLower.Items.Add(i + Resource.INF_00245);
                    num = 0;
                }
                num = num + 1;
            }
            // After those six, 1 to 99 with suffix INF_00244 follow, giving 105 entries; DataSave
            // and CheckData tell the two kinds apart by looking for INF_00245 in the selected
            // text.
            for (int i = 1; i < 100; i++)
            {
                this.cmbLower.Items.Add(i + Resource.INF_00244);
            }
            this.cmbLower.SelectedIndex = 0;
            this.cmbLower.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbLower.SelectedIndex = 0;

            this.chkBusyDInterval.Text = Resource.INF_00362;
            this.chkBusyDInterval.Checked = true;

            //優先度
            this.lblPriority.Text = Resource.INF_00073;

            // Only one priority entry exists and the box is disabled; DataSave stores Priority 1
            // regardless of this control.
            this.cmbPriority.Items.Add(Resource.INF_00090);
            this.cmbPriority.Enabled = false;

            this.cmbPriority.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbPriority.SelectedIndex = 0;

            this.txtPgName.Text = Resource.INF_00060;
            this.lblOutput.Text = Resource.INF_00074;
            this.chkOutput1.Text = Resource.INF_00075;
            this.chkOutput1.Checked = true;
            this.chkOutput2.Text = Resource.INF_00077;
            this.chkOutput2.Checked = true;

            this.lblVolume.Text = Resource.INF_00080;
            // Overrides the 8 set above; 10 is also the default restored by btnDefault_Click.
            this.UdVolume.Value = 10;
            this.chkVolume.Text = Resource.INF_00081;
            this.chkVolume.Checked = true;

            this.btnSave.Text = " " + Resource.INF_00101;

            this.lblSoundSource.Text = Resource.INF_00092;
            this.lblSoundSource.Visible = true;

            // All 32 streaming entries start at 0 here, whereas btnDefault_Click sets them to
            // Identification.Streaming.ON.
            for (int i = 0; i < this.StreamingOutputPat.Length; i++)
            {
                this.StreamingOutputPat[i] = 0;
            }
            // The play button stays disabled until DispDataSet or btnDefault_Click finds a valid
            // announcement file.
            this.pbPlayButton.Enabled = false;
            this.lblResistered.Text = Resource.INF_00520;
            this.lblResistered.Visible = true;

            timer.Tick += new EventHandler(timer_Tick);
        }

        private void EmgPlayItemSettingForm_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 画面OPEN時の画面データ設定
        /// </summary>
        public override void DispDataSet(bool option = false)
        {
            // When called off the UI thread, the method re-invokes itself on the control's thread
            // with the same option and returns, so the control updates below run on the UI thread.
            if (this.InvokeRequired)
            {
                this.Invoke(new Action<bool>(DispDataSet), option);
                return;
            }
            // SuspendLayout and the ResumeLayout at the end bracket the bulk control updates, so
            // layout runs once.
            this.SuspendLayout();

            // evPrgEmg is replaced by the object the project config currently holds; CheckData
            // later compares the controls against it, and DataSave writes the controls into it.
            evPrgEmg = ProjectConfig.Instance.EvPrgEmg;

            this.txtPgName.Text = evPrgEmg.ProgamName;

            int repetNum = evPrgEmg.RepeatNum;
            // RepeatNum -1 selects the first entry. Any other value is shown by assigning the
            // matching item text, e.g. 3 becomes "3" + INF_00372, which selects that item in the
            // DropDownList when it is present.
            if (repetNum == -1)
            {
                this.cmbUpper.SelectedIndex = 0;
            }
            else
            {
                this.cmbUpper.Text = repetNum + Resource.INF_00372;
            }

            int repetTime = evPrgEmg.RepeatTime;
            if (repetTime == -1)
            {
                this.cmbMiddle.SelectedIndex = 0;
            }
            else
            {
                this.cmbMiddle.Text = evPrgEmg.RepeatTime + Resource.INF_00244;
            }

            int repetInterval = evPrgEmg.RepeatInterval;
            // RepeatInterval is stored in units of ten INF_00245 steps. Values below 6 show as
            // value*10 with INF_00245 (3 → "30"), and larger ones as value*10/60 with INF_00244
            // (12 → 120/60 = 2). Integer division drops remainders, so 7 shows as 1 INF_00244.
            if (repetInterval < 6)
            {
                this.cmbLower.Text = (repetInterval * 10) + Resource.INF_00245;
            }
            else
            {
                this.cmbLower.Text = (repetInterval * 10 / 60) + Resource.INF_00244;
            }
            this.chkBusyDInterval.Checked = evPrgEmg.RepeatBusy;

            this.chkVolume.Checked = evPrgEmg.Agc;
            // Volume must lie within UdVolume's 0 to 10 range, because NumericUpDown.Value throws
            // ArgumentOutOfRangeException outside Minimum to Maximum.
            this.UdVolume.Value = evPrgEmg.Volume;

            this.UdVolume.Text = evPrgEmg.Volume.ToString();
            this.chkOutput1.Checked = evPrgEmg.Line1;
            this.chkOutput2.Checked = evPrgEmg.Line2;

            ArticleInfo aInfo = ProjectConfig.Instance.ArticleInfo;

            // Copies the stored pattern element by element into this form's own array, so edits
            // made in the output dialog do not touch evPrgEmg until DataSave runs.
            for (int i = 0; i < this.StreamingOutputPat.Length; i++)
            {
                this.StreamingOutputPat[i] = evPrgEmg.StreamPattern[i];
            }

            // 録音アナウンス
            string savePath = System.IO.Path.Combine(ToolSetting.instance.ProjectFolder, "EVEMG", "evemg.wav");
            // The announcement is ProjectFolder\EVEMG\evemg.wav. The play button is enabled only
            // when that file exists and EvFileManager.ValidateFormat accepts it, and lblResistered
            // switches between INF_00519 and INF_00520 to match.
            bool flgWavExists = false;

            if (System.IO.File.Exists(savePath))
            {
                if (EvFileManager.ValidateFormat(savePath))
                {
                    flgWavExists = true;
                }
            }
            if (flgWavExists)
            {
                this.pbPlayButton.Enabled = true;
                this.lblResistered.Text = Resource.INF_00519;
            }
            else
            {
                this.pbPlayButton.Enabled = false;
                this.lblResistered.Text = Resource.INF_00520;
            }
            this.ResumeLayout();
        }

        /// <summary>
        /// 画面データ保存処理を行います。
        /// </summary>
        public override bool DispDataSave(bool option = false, bool ngPopup = false)
        {
            // A failed earlier write leaves flgFileNG true in the shared DataBanker. While it is
            // set, MSG_00128 is shown and false is returned, so the caller keeps this screen; the
            // stored value is compared through its string form "True".
            if (context["flgFileNG"].ToString() == "True")
            {
                using (Confirm1Dialog cd = new Confirm1Dialog(Resource.MSG_00128, Resource.INF_00332, String.Empty))
                {
                    cd.ShowDialog();
                }

                return false;
            }
            // Audition is stopped before any dialog, so playback and its timer do not outlive the
            // screen.
            if (flgPlay)
            {
                timer.Stop();
                EvFileManager.Stop();
                flgPlay = false;
                this.pbPlayButton.Image = Properties.Resources.icon_btn_audition;
            }
            // CheckData returns false when any control differs from evPrgEmg, meaning there are
            // unsaved edits; only then is the three-way prompt shown.
            if (!CheckData())
            {
                using (Confirm3Dialog cd = new Confirm3Dialog(Resource.MSG_00019, Resource.INF_00392, Resource.INF_00393, Resource.INF_00095, String.Empty))
                {
                    DialogResult result = cd.ShowDialog();

                    // Yes validates and saves, and a failed validation or a write that sets
                    // flgFileNG returns false so the screen stays. No discards the edits by
                    // reloading the controls through DispDataSet, then lets the caller continue.
                    if (result == DialogResult.Yes)
                    {
                        //保存処理
                        if (!IllegalCheck())
                        {
                            return false;
                        }
                        DataSave();

                        if (context["flgFileNG"].ToString() == "True")
                        {
                            return false;
                        }

                        return true;
                    }
                    else if (result == DialogResult.No)
                    {
                        //保存せずに次へ進む
                        DispDataSet();
                        return true;
                    }
                    else
                    {
                        // Any other dialog result, such as closing the dialog, cancels and keeps
                        // the screen.
                        return false;
                    }
                }
            }

            // No unsaved edits, so the caller may proceed without a prompt.
            return true;
        }
        
        /// <summary>
        /// 共通設定保存前処理
        /// </summary>
        /// <param name="option"></param>
        /// <returns></returns>
        public override bool SaveCheck(bool option = false)
        {

            //保存を進めてよいか確認
            if (!option)
            {
                // With option true the confirmation is skipped, and only the playback stop and
                // validation run.
                using (ConfirmDialog cd = new ConfirmDialog(Resource.MSG_00044, Resource.INF_00392, Resource.INF_00393))
                {
                    if (cd.ShowDialog() != DialogResult.OK)
                    {
                        return false;
                    }
                }
            }

            if (flgPlay)
            {
                timer.Stop();
                EvFileManager.Stop();
                flgPlay = false;
                this.pbPlayButton.Image = Properties.Resources.icon_btn_audition;
            }

            // Nothing is written here; true means the caller may go on to save.
            if (!IllegalCheck())
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Checks that the volume text is present and is an integer, then that the program name is
        /// non-empty. It shows one message dialog for the first failure and returns false. logStr
        /// appends the offending field's label on a new line, e.g. MSG_00125 followed by "[ " +
        /// INF_00080 + " ]".
        /// </summary>
        private bool IllegalCheck()
        {
            String logStr;
            int result = -1;

            logStr = "\n[ " + Resource.INF_00080 + " ]";
            if (String.IsNullOrEmpty(this.UdVolume.Text))
            {
                Confirm1Dialog cd = new Confirm1Dialog(Resource.MSG_00125 + logStr,
                              Resource.INF_00332, String.Empty);
                cd.ShowDialog();
                return false;
            }

            else if (!int.TryParse(this.UdVolume.Text, out result))
            {
                Confirm1Dialog cd = new Confirm1Dialog(Resource.MSG_00112 + logStr,
                              Resource.INF_00332, String.Empty);
                cd.ShowDialog();
                return false;
            }

            logStr = "\n[ " + Resource.INF_00062 + " ]";
            if (String.IsNullOrEmpty(this.txtPgName.Text))
            {
                Confirm1Dialog cd = new Confirm1Dialog(Resource.MSG_00125 + logStr,
                              Resource.INF_00332, String.Empty);
                cd.ShowDialog();
                return false;
            }

            return true;
        }

        /// <summary>
        /// 画面NG値補正後保存処理を行います。
        /// </summary>
        public override void DataSave(string folderPath = null)
        {
            IllegalCheck();

            // When a new folder is given, the project is first written to the current
            // ProjectFolder. On failure, flgFileNG is set and the method returns before
            // ProjectFolder or evPrgEmg change. On success, ProjectFolder becomes folderPath, so
            // WriteEmg below writes into the new folder.
            if (folderPath != null)
            {
                if (!ProjectFileControlManager.WriteFile(ToolSetting.instance.ProjectFolder + "\\"))
                {
                    context["flgFileNG"] = true;
                    using (var cd = new Confirm1Dialog(Resource.MSG_00124,
                                   Resource.INF_00332, string.Empty))
                    {
                        cd.ShowDialog();
                    }
                    return;
                }

                ToolSetting.instance.ProjectFolder = folderPath;
            }
            evPrgEmg.ProgamName = txtPgName.Text;

            // The play method is always stored as FREE for this program.
            evPrgEmg.PlayMethod = (int)PlayMethodKbn.FREE;

            // Inverse of DispDataSet: index 0 stores -1; otherwise the suffix is stripped and the
            // number parsed, e.g. "3" + INF_00372 → 3. The parse relies on the DropDownList text
            // being one of the generated items.
            if (this.cmbUpper.SelectedIndex == 0)
            {
                evPrgEmg.RepeatNum = -1;
            }
            else
            {
                evPrgEmg.RepeatNum = int.Parse(this.cmbUpper.Text.Replace(Resource.INF_00372, "").ToString());
            }

            if (this.cmbMiddle.SelectedIndex == 0)
            {
                evPrgEmg.RepeatTime = -1;
            }
            else
            {
                evPrgEmg.RepeatTime = int.Parse(this.cmbMiddle.Text.Replace(Resource.INF_00244, "").ToString());
            }

            // Both suffixes are stripped so either kind of item parses, then the unit is chosen by
            // which suffix the text had: "30"+INF_00245 → 30/10 = 3, and "2"+INF_00244 → 2*6 = 12.
            // This matches the display rule in DispDataSet.
            int repeatInterval = int.Parse(this.cmbLower.Text.Replace(Resource.INF_00245, "").Replace(Resource.INF_00244, "").ToString());
            if (this.cmbLower.Text.IndexOf(Resource.INF_00245) >= 0)
            {
                evPrgEmg.RepeatInterval = repeatInterval / 10;
            }
            else
            {
                evPrgEmg.RepeatInterval = repeatInterval * 6;
            }
            evPrgEmg.RepeatBusy = this.chkBusyDInterval.Checked;
            evPrgEmg.Agc = this.chkVolume.Checked;
            // int.Parse here depends on the volume text being numeric, as IllegalCheck requires.
            evPrgEmg.Volume = int.Parse(this.UdVolume.Text);
            evPrgEmg.Priority = 1;
            evPrgEmg.Line1 = this.chkOutput1.Checked;
            evPrgEmg.Line2 = this.chkOutput2.Checked;

            ArticleInfo aInfo = ProjectConfig.Instance.ArticleInfo;
            // StreamOutput is always stored as false, while the pattern is copied from this form's
            // array.
            evPrgEmg.StreamOutput = false;
            for (int i = 0; i < evPrgEmg.StreamPattern.Length; i++)
            {
                evPrgEmg.StreamPattern[i] = this.StreamingOutputPat[i];
            }

            // The edited object is stored back into the project config before the file write, so
            // the config holds the new values even if WriteEmg fails.
            ProjectConfig.Instance.EvPrgEmg = evPrgEmg;

            // flgFileNG records the write result for the callers that test it right after
            // DataSave: true with MSG_00124 on failure, false on success.
            if (!ProjectFileControlManager.WriteEmg(ToolSetting.instance.ProjectFolder))
            {
                context["flgFileNG"] = true;
                using (var cd = new Confirm1Dialog(Resource.MSG_00124,
                               Resource.INF_00332, string.Empty))
                {
                    cd.ShowDialog();
                }
                return;
            }

            context["flgFileNG"] = false;
        }

        /// <summary>
        /// 画面データチェック
        /// </summary>
        /// <returns></returns>
        public override bool CheckData()
        {
            // Starts true and flips to false at the first mismatch; the comparisons after that are
            // guarded by result, so a later match cannot restore it.
            bool result = true;

            if (result && !this.txtPgName.Text.Equals(evPrgEmg.ProgamName)) result = false;

            if (this.cmbUpper.SelectedIndex == 0)
            {
                if (result && evPrgEmg.RepeatNum != -1) result = false;
            }
            else
            {
                if (result && evPrgEmg.RepeatNum != int.Parse(this.cmbUpper.Text.Replace(Resource.INF_00372, "").ToString())) 
                    result = false;
            }

            string sval;

            // With the first repeat-time entry selected, a difference counts only when the stored
            // RepeatNum is -1. This lines up with cmbUpper_SelectedIndexChanged, which enables
            // cmbMiddle only while cmbUpper is at index 0.
            if (this.cmbMiddle.SelectedIndex == 0)
            {
                if (result && evPrgEmg.RepeatTime != -1 && evPrgEmg.RepeatNum == -1) 
                    result = false;
            }
            else
            {
                sval = this.cmbMiddle.Text.Replace(Resource.INF_00244, "");
                if (result && evPrgEmg.RepeatTime != int.Parse(sval)) result = false;
            }

            // Same conversion as DataSave: "50"+INF_00245 is compared as 50/10 = 5, and
            // "2"+INF_00244 as 2*60/10 = 12.
            int ival = int.Parse(this.cmbLower.Text.Replace(Resource.INF_00245, "").Replace(Resource.INF_00244, ""));
            int repeatInterval = evPrgEmg.RepeatInterval;
            if (this.cmbLower.Text.IndexOf(Resource.INF_00245) >= 0)
            {
                if (result && evPrgEmg.RepeatInterval != ival / 10) result = false;
            }
            else
            {
                if (result && evPrgEmg.RepeatInterval != ival * 60 / 10) result = false;
            }

            if (result && this.chkBusyDInterval.Checked != evPrgEmg.RepeatBusy) result = false;

            if(result && this.chkVolume.Checked != evPrgEmg.Agc) result = false;
            // An empty volume text counts as a change, which leads DispDataSave to prompt.
            if(result && string.IsNullOrEmpty(this.UdVolume.Text))
            {
                result = false;
            }
            else if (result && evPrgEmg.Volume != int.Parse(this.UdVolume.Text))
            {
                result = false;
            }

            if (result && this.chkOutput1.Checked != evPrgEmg.Line1) result = false;
            if (result && this.chkOutput2.Checked != evPrgEmg.Line2) result = false;
            // The loop condition includes result, so it stops at the first differing streaming
            // entry.
            for (int i = 0; result && i < evPrgEmg.StreamPattern.Length; i++)
            {
                if (evPrgEmg.StreamPattern[i] != this.StreamingOutputPat[i]) result = false;
            }

            return result;
        }

        #endregion イベント定義

        /// <summary>
        /// Resets the controls to the defaults InitialDisplay uses, except that every streaming
        /// entry becomes Identification.Streaming.ON. Nothing is saved, so CheckData reports the
        /// differences until DataSave runs.
        /// </summary>
        private void btnDefault_Click(object sender, EventArgs e)
        {
            //初期値の設定
            this.txtPgName.Text = Resource.INF_00060;
            this.chkOutput1.Checked = true;
            this.chkOutput2.Checked = true;

            ArticleInfo aInfo = ProjectConfig.Instance.ArticleInfo;

            this.UdVolume.Value = 10;
            this.chkVolume.Checked = true;

            this.cmbUpper.SelectedIndex = 0;
            this.cmbMiddle.SelectedIndex = 0;
            this.chkBusyDInterval.Checked = true;
            this.cmbLower.SelectedIndex = 0;
          
            //初期表示する出力先回路の切り替え
            for (int i = 0; i < this.sof.StreamingOutputPat.Length; i++)
            {
                this.StreamingOutputPat[i] = (int)Identification.Streaming.ON;
            }

            string savePath = System.IO.Path.Combine(ToolSetting.instance.ProjectFolder, "EVEMG", "evemg.wav");
            bool flgWavExists = false;

            // 音声試聴処理終了
            if (flgPlay)
            {
                timer.Stop();
                EvFileManager.Stop();
                flgPlay = false;
                this.pbPlayButton.Image = Properties.Resources.icon_btn_audition;
            }

            // Re-checks the announcement file, as DispDataSet does, after any audition has been
            // stopped.
            if (System.IO.File.Exists(savePath))
            {
                if (EvFileManager.ValidateFormat(savePath))
                {
                    flgWavExists = true;
                }
            }

            if (flgWavExists)
            {
                this.pbPlayButton.Enabled = true;
                this.lblResistered.Text = Resource.INF_00519;
            }
            else
            {
                this.pbPlayButton.Enabled = false;
                this.lblResistered.Text = Resource.INF_00520;
            }

        }

        /// <summary>
        /// 出力先設定ボタン押下時イベント
        /// </summary>
        /// <param name="e"></param>
        private void btnOutput_Click(object sender, EventArgs e)
        {
            // Playback is stopped before the modal dialog opens.
            StopWordPlaying();
            // Removing and then re-adding the handler keeps exactly one subscription from this
            // form however often the button is pressed, since sof is the same instance each time.
            this.sof.RefreshEvent -= editStreamingOutput_RefreshEvent;

            // Small windows center the dialog on screen; otherwise it is placed at a fixed offset
            // (425, 139) from the coordinates stored in DataBanker under "X" and "Y".
            if (MainForm.IsSmallWindow())
            {
                this.sof.StartPosition = FormStartPosition.CenterScreen;
            }
            else
            {
                this.sof.StartPosition = FormStartPosition.Manual;
                this.sof.Location = new Point((int)context["X"] + 425, (int)context["Y"] + 139);
            }

            //パネルの再描画のために再度ハンドラの登録
            this.sof.RefreshEvent += editStreamingOutput_RefreshEvent;

            // The dialog receives a copy of the current pattern; changes come back only through
            // editStreamingOutput_RefreshEvent.
            for (int i = 0; i < this.sof.StreamingOutputPat.Length; i++)
            {
                this.sof.StreamingOutputPat[i] = this.StreamingOutputPat[i];
            }

            // ShowDialog blocks until the dialog closes.
            sof.ShowDialog();
        }

        /// <summary>
        /// Copies the dialog's pattern into this form's array when sof raises RefreshEvent; the
        /// values stay here until DataSave copies them into evPrgEmg.
        /// </summary>
        private void editStreamingOutput_RefreshEvent(object sender, EventArgs e)
        {
            try
            {
                for (int i = 0; i < this.StreamingOutputPat.Length; i++)
                {
                    this.StreamingOutputPat[i] = this.sof.StreamingOutputPat[i];
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 音声を停止させます。
        /// </summary>
        public override void StopWordPlaying()
        {
            // 音声試聴処理終了
            if (flgPlay)
            {
                // The timer is stopped first so that a pending Tick does not run after playback
                // has already been stopped here; the icon goes back to the audition image.
                timer.Stop();
                EvFileManager.Stop();
                flgPlay = false;
                this.pbPlayButton.Image = Properties.Resources.icon_btn_audition;
            }

        }

        /// <summary>
        /// Toggles audition. While playing, a click stops it the same way timer_Tick would;
        /// otherwise the stop icon is shown, and the file is checked and played.
        /// </summary>
        private void pbPlayButton_Click(object sender, EventArgs e)
        {
            TimeSpan length = default(TimeSpan);            // 音声ファイル演奏時間

            if (flgPlay)
            {
                timer.Stop();
                EvFileManager.Stop();
                flgPlay = false;
                this.pbPlayButton.Image = Properties.Resources.icon_btn_audition;
                return;
            }

            this.pbPlayButton.Image = Properties.Resources.icon_btn_stop;

            // 録音アナウンス
            string savePath = System.IO.Path.Combine(ToolSetting.instance.ProjectFolder, "EVEMG", "evemg.wav");
            if (System.IO.File.Exists(savePath) && EvFileManager.ValidateFormat(savePath))
            {
                // GetEVFIleInfo supplies the playing length, which becomes the timer interval; a
                // 4.5 s file, for example, gives an Interval of 4500 ms.
                length = EvFileManager.GetEVFIleInfo(savePath);
            }
            else
            {
                return;
            }

            // 試聴開始
            timer.Interval = (int)length.TotalMilliseconds;
            // flgPlay is set and the timer started before Play, so the stop paths treat the
            // audition as active from the moment playback begins.
            flgPlay = true;
            timer.Start();
            EvFileManager.Play(System.IO.Path.Combine(ToolSetting.instance.ProjectFolder, "EVEMG", "evemg.wav"));

        }

        /// <summary>
        /// Runs once the file's length has elapsed. Stopping the timer makes it one-shot, and the
        /// remaining steps match StopWordPlaying.
        /// </summary>
        private void timer_Tick(object sender, EventArgs e)
        {
            timer.Stop();

            EvFileManager.Stop();
            flgPlay = false;
            this.pbPlayButton.Image = Properties.Resources.icon_btn_audition;
        }



        /// <summary>
        /// Stops audition, asks for confirmation, validates and saves. Only if the write succeeded
        /// does it run ProjectFileControlManager.CheckEvFile on the project folder, showing
        /// MSG_00012 when that returns false.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                StopWordPlaying();

                //保存を進めてよいか確認
                using (ConfirmDialog cd = new ConfirmDialog(Resource.MSG_00044,
                               Resource.INF_00392, Resource.INF_00393))
                {
                    if (cd.ShowDialog() == DialogResult.OK)
                    {
                        if (!IllegalCheck())
                        {
                            return;
                        }

                        DataSave();

                        if (context["flgFileNG"].ToString() == "True")
                        {
                            return;
                        }

                        if (!ProjectFileControlManager.CheckEvFile
               (ToolSetting.instance.ProjectFolder + "\\"))
                        {
                            using (var cdCheckFrm = new Confirm1Dialog
                                     (Resource.MSG_00012, Resource.INF_00332,
                                      String.Empty))
                            {
                                cdCheckFrm.ShowDialog();
                            }
                        }
                    }
                    else
                    {
                        return;
                    }
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// cmbMiddle and its label are usable only while cmbUpper is at its first entry (RepeatNum
        /// -1). Choosing a repeat count disables them, but their selection stays as it is and
        /// DataSave still saves it.
        /// </summary>
        private void cmbUpper_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.cmbUpper.SelectedIndex.Equals(0))
            {
                this.lblRepeatTime.Enabled = true;
                this.cmbMiddle.Enabled = true;
            }
            else
            {
                this.lblRepeatTime.Enabled = false;
                this.cmbMiddle.Enabled = false;
            }
        }

        /// <summary>
        /// Looks up the value in Identification.ProgramVolume2dB and right-aligns it in three
        /// characters before "dB]", which follows label1's "[". A one-character value gets two
        /// leading spaces, two characters get one, three get none, and anything longer shows three
        /// spaces.
        /// </summary>
        private void UdVolume_ValueChanged(object sender, EventArgs e)
        {
            String val = String.Empty;
            String strVolume = String.Empty;

            val = Identification.ProgramVolume2dB[(int)UdVolume.Value].ToString();

            if (1 == val.Length)
            {
                strVolume = "  " + val;
            }
            else if (2 == val.Length)
            {
                strVolume = " " + val;
            }
            else if (3 == val.Length)
            {
                strVolume = val;
            }
            else
            {
                strVolume = "   ";
            }

            this.lbldB.Text = strVolume + "dB]";
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// Designer container released in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ComboBox cmbUpper;
        private System.Windows.Forms.Label lblRepeatTime;
        private System.Windows.Forms.ComboBox cmbLower;
        private System.Windows.Forms.ComboBox cmbMiddle;
        private System.Windows.Forms.CheckBox chkBusyDInterval;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnDefault;
        private System.Windows.Forms.CheckBox chkOutput2;
        private System.Windows.Forms.CheckBox chkOutput1;
        private System.Windows.Forms.CheckBox chkVolume;
        private System.Windows.Forms.NumericUpDown UdVolume;
        private System.Windows.Forms.Label lblVolume;
        private System.Windows.Forms.ComboBox cmbPriority;
        private System.Windows.Forms.Label lblOutput;
        private System.Windows.Forms.Label lblPriority;
        private System.Windows.Forms.Label lblInterval;
        private System.Windows.Forms.Label lblUpper;
        public System.Windows.Forms.TextBox txtPgName;
        private System.Windows.Forms.Label lblPgName;
        private System.Windows.Forms.Label lblSoundSource;
        private System.Windows.Forms.PictureBox pbPlayButton;
        private System.Windows.Forms.Label lblResistered;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lbldB;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only when disposing is true; base.Dispose runs
            // either way.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-generated layout: creates each control, sets positions, sizes and tab order,
        /// and wires the Click, SelectedIndexChanged, ValueChanged and Load handlers. Most texts
        /// set here, such as lbldB's "-60dB]", are later replaced by InitialDisplay or
        /// UdVolume_ValueChanged.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.lbldB = new System.Windows.Forms.Label();
            this.lblResistered = new System.Windows.Forms.Label();
            this.pbPlayButton = new System.Windows.Forms.PictureBox();
            this.lblSoundSource = new System.Windows.Forms.Label();
            this.cmbUpper = new System.Windows.Forms.ComboBox();
            this.lblRepeatTime = new System.Windows.Forms.Label();
            this.cmbLower = new System.Windows.Forms.ComboBox();
            this.cmbMiddle = new System.Windows.Forms.ComboBox();
            this.chkBusyDInterval = new System.Windows.Forms.CheckBox();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnDefault = new System.Windows.Forms.Button();
            this.chkOutput2 = new System.Windows.Forms.CheckBox();
            this.chkOutput1 = new System.Windows.Forms.CheckBox();
            this.chkVolume = new System.Windows.Forms.CheckBox();
            this.UdVolume = new System.Windows.Forms.NumericUpDown();
            this.lblVolume = new System.Windows.Forms.Label();
            this.cmbPriority = new System.Windows.Forms.ComboBox();
            this.lblOutput = new System.Windows.Forms.Label();
            this.lblPriority = new System.Windows.Forms.Label();
            this.lblInterval = new System.Windows.Forms.Label();
            this.lblUpper = new System.Windows.Forms.Label();
            this.txtPgName = new System.Windows.Forms.TextBox();
            this.lblPgName = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pbPlayButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.UdVolume)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(180, 228);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(10, 12);
            this.label1.TabIndex = 97;
            this.label1.Text = "[";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbldB
            // 
            this.lbldB.Location = new System.Drawing.Point(184, 228);
            this.lbldB.Name = "lbldB";
            this.lbldB.Size = new System.Drawing.Size(45, 12);
            this.lbldB.TabIndex = 96;
            this.lbldB.Text = "-60dB]";
            this.lbldB.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblResistered
            // 
            this.lblResistered.AutoSize = true;
            this.lblResistered.Location = new System.Drawing.Point(165, 120);
            this.lblResistered.Name = "lblResistered";
            this.lblResistered.Size = new System.Drawing.Size(0, 12);
            this.lblResistered.TabIndex = 95;
            // 
            // pbPlayButton
            // 
            this.pbPlayButton.Enabled = false;
            this.pbPlayButton.Image = global::EV700Manager.Properties.Resources.icon_btn_audition;
            this.pbPlayButton.InitialImage = null;
            this.pbPlayButton.Location = new System.Drawing.Point(139, 115);
            this.pbPlayButton.Name = "pbPlayButton";
            this.pbPlayButton.Size = new System.Drawing.Size(20, 20);
            this.pbPlayButton.TabIndex = 94;
            this.pbPlayButton.TabStop = false;
            this.pbPlayButton.Click += new System.EventHandler(this.pbPlayButton_Click);
            // 
            // lblSoundSource
            // 
            this.lblSoundSource.AutoSize = true;
            this.lblSoundSource.Location = new System.Drawing.Point(16, 120);
            this.lblSoundSource.Name = "lblSoundSource";
            this.lblSoundSource.Size = new System.Drawing.Size(0, 12);
            this.lblSoundSource.TabIndex = 93;
            // 
            // cmbUpper
            // 
            this.cmbUpper.FormattingEnabled = true;
            this.cmbUpper.Location = new System.Drawing.Point(352, 40);
            this.cmbUpper.Name = "cmbUpper";
            this.cmbUpper.Size = new System.Drawing.Size(80, 20);
            this.cmbUpper.TabIndex = 89;
            this.cmbUpper.SelectedIndexChanged += new System.EventHandler(this.cmbUpper_SelectedIndexChanged);
            // 
            // lblRepeatTime
            // 
            this.lblRepeatTime.Location = new System.Drawing.Point(256, 68);
            this.lblRepeatTime.Name = "lblRepeatTime";
            this.lblRepeatTime.Size = new System.Drawing.Size(96, 12);
            this.lblRepeatTime.TabIndex = 88;
            this.lblRepeatTime.Text = "label1";
            this.lblRepeatTime.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmbLower
            // 
            this.cmbLower.FormattingEnabled = true;
            this.cmbLower.Location = new System.Drawing.Point(352, 88);
            this.cmbLower.Name = "cmbLower";
            this.cmbLower.Size = new System.Drawing.Size(80, 20);
            this.cmbLower.TabIndex = 55;
            // 
            // cmbMiddle
            // 
            this.cmbMiddle.FormattingEnabled = true;
            this.cmbMiddle.Location = new System.Drawing.Point(352, 64);
            this.cmbMiddle.Name = "cmbMiddle";
            this.cmbMiddle.Size = new System.Drawing.Size(80, 20);
            this.cmbMiddle.TabIndex = 90;
            // 
            // chkBusyDInterval
            // 
            this.chkBusyDInterval.AutoSize = true;
            this.chkBusyDInterval.Location = new System.Drawing.Point(448, 92);
            this.chkBusyDInterval.Name = "chkBusyDInterval";
            this.chkBusyDInterval.Size = new System.Drawing.Size(15, 14);
            this.chkBusyDInterval.TabIndex = 57;
            this.chkBusyDInterval.UseVisualStyleBackColor = true;
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(686, 456);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(115, 30);
            this.btnSave.TabIndex = 87;
            this.btnSave.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnSave.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnDefault
            // 
            this.btnDefault.Location = new System.Drawing.Point(721, 7);
            this.btnDefault.Name = "btnDefault";
            this.btnDefault.Size = new System.Drawing.Size(80, 24);
            this.btnDefault.TabIndex = 49;
            this.btnDefault.UseVisualStyleBackColor = true;
            this.btnDefault.Click += new System.EventHandler(this.btnDefault_Click);
            // 
            // chkOutput2
            // 
            this.chkOutput2.AutoSize = true;
            this.chkOutput2.Location = new System.Drawing.Point(139, 184);
            this.chkOutput2.Name = "chkOutput2";
            this.chkOutput2.Size = new System.Drawing.Size(15, 14);
            this.chkOutput2.TabIndex = 64;
            this.chkOutput2.UseVisualStyleBackColor = true;
            // 
            // chkOutput1
            // 
            this.chkOutput1.AutoSize = true;
            this.chkOutput1.Location = new System.Drawing.Point(139, 168);
            this.chkOutput1.Name = "chkOutput1";
            this.chkOutput1.Size = new System.Drawing.Size(15, 14);
            this.chkOutput1.TabIndex = 63;
            this.chkOutput1.UseVisualStyleBackColor = true;
            // 
            // chkVolume
            // 
            this.chkVolume.AutoSize = true;
            this.chkVolume.Location = new System.Drawing.Point(237, 227);
            this.chkVolume.Name = "chkVolume";
            this.chkVolume.Size = new System.Drawing.Size(15, 14);
            this.chkVolume.TabIndex = 69;
            this.chkVolume.UseVisualStyleBackColor = true;
            // 
            // UdVolume
            // 
            this.UdVolume.Location = new System.Drawing.Point(139, 224);
            this.UdVolume.Name = "UdVolume";
            this.UdVolume.Size = new System.Drawing.Size(40, 19);
            this.UdVolume.TabIndex = 68;
            this.UdVolume.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.UdVolume.ValueChanged += new System.EventHandler(this.UdVolume_ValueChanged);
            // 
            // lblVolume
            // 
            this.lblVolume.AutoSize = true;
            this.lblVolume.Location = new System.Drawing.Point(16, 228);
            this.lblVolume.Name = "lblVolume";
            this.lblVolume.Size = new System.Drawing.Size(0, 12);
            this.lblVolume.TabIndex = 67;
            // 
            // cmbPriority
            // 
            this.cmbPriority.FormattingEnabled = true;
            this.cmbPriority.Location = new System.Drawing.Point(139, 141);
            this.cmbPriority.Name = "cmbPriority";
            this.cmbPriority.Size = new System.Drawing.Size(102, 20);
            this.cmbPriority.TabIndex = 61;
            // 
            // lblOutput
            // 
            this.lblOutput.AutoSize = true;
            this.lblOutput.Location = new System.Drawing.Point(16, 168);
            this.lblOutput.Name = "lblOutput";
            this.lblOutput.Size = new System.Drawing.Size(0, 12);
            this.lblOutput.TabIndex = 62;
            // 
            // lblPriority
            // 
            this.lblPriority.AutoSize = true;
            this.lblPriority.Location = new System.Drawing.Point(16, 145);
            this.lblPriority.Name = "lblPriority";
            this.lblPriority.Size = new System.Drawing.Size(0, 12);
            this.lblPriority.TabIndex = 60;
            // 
            // lblInterval
            // 
            this.lblInterval.Location = new System.Drawing.Point(256, 92);
            this.lblInterval.Name = "lblInterval";
            this.lblInterval.Size = new System.Drawing.Size(96, 12);
            this.lblInterval.TabIndex = 53;
            this.lblInterval.Text = "インターバル";
            this.lblInterval.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblUpper
            // 
            this.lblUpper.Location = new System.Drawing.Point(256, 44);
            this.lblUpper.Name = "lblUpper";
            this.lblUpper.Size = new System.Drawing.Size(96, 12);
            this.lblUpper.TabIndex = 52;
            this.lblUpper.Text = "くりかえし";
            this.lblUpper.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtPgName
            // 
            this.txtPgName.Location = new System.Drawing.Point(139, 8);
            this.txtPgName.MaxLength = 256;
            this.txtPgName.Name = "txtPgName";
            this.txtPgName.Size = new System.Drawing.Size(456, 19);
            this.txtPgName.TabIndex = 48;
            // 
            // lblPgName
            // 
            this.lblPgName.AutoSize = true;
            this.lblPgName.Location = new System.Drawing.Point(16, 12);
            this.lblPgName.Name = "lblPgName";
            this.lblPgName.Size = new System.Drawing.Size(0, 12);
            this.lblPgName.TabIndex = 47;
            // 
            // EmgPlayItemSettingForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lbldB);
            this.Controls.Add(this.lblResistered);
            this.Controls.Add(this.pbPlayButton);
            this.Controls.Add(this.lblSoundSource);
            this.Controls.Add(this.cmbUpper);
            this.Controls.Add(this.lblRepeatTime);
            this.Controls.Add(this.cmbLower);
            this.Controls.Add(this.cmbMiddle);
            this.Controls.Add(this.chkBusyDInterval);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnDefault);
            this.Controls.Add(this.chkOutput2);
            this.Controls.Add(this.chkOutput1);
            this.Controls.Add(this.chkVolume);
            this.Controls.Add(this.UdVolume);
            this.Controls.Add(this.lblVolume);
            this.Controls.Add(this.cmbPriority);
            this.Controls.Add(this.lblOutput);
            this.Controls.Add(this.lblPriority);
            this.Controls.Add(this.lblInterval);
            this.Controls.Add(this.lblUpper);
            this.Controls.Add(this.txtPgName);
            this.Controls.Add(this.lblPgName);
            this.Name = "EmgPlayItemSettingForm";
            this.Size = new System.Drawing.Size(810, 490);
            this.Load += new System.EventHandler(this.EmgPlayItemSettingForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pbPlayButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.UdVolume)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion Windows フォーム デザイナで生成されたコード
    }
}
