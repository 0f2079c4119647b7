/*
 * Edits one playback settings record, kept in ProjectConfig.Instance.EvPrgRem, and writes it out
 * as a REM file through ProjectFileControlManager. InitialDisplay builds the choice lists and
 * starting values. DispDataSet copies the stored record into the controls and into evPrgRem.
 * CheckData compares the controls against evPrgRem, and DataSave validates the controls, turns
 * their text back into record fields and writes the file. Within this form, DataSave is called by
 * DispDataSave and btnSave_Click, each after a confirmation dialog, and the DataBanker entry
 * "flgFileNG" carries the result of the last file write. The 32-entry StreamingOutputPat array is
 * exchanged with a StreamingOutputForm dialog and copied into the record on save.
 */
using System;
using System.Windows.Forms;
using EV700Manager.Common;
using EV700Manager.DataManagementUnit;
using EV700Manager.FileManagementUnit;
using EV700Manager.Language;
using EV700Manager.Properties;

namespace EV700Manager.UI
{
    /// <summary>
    /// EmgRepeatItemSetting
    /// </summary>
    /// <remarks>
    /// 非常録音項目設定
    /// </remarks>
    public partial class EmgRepeatItemSettingForm : SubCtrlBase
    {
        #region [EmgRepeatItemSetting クラスコード記述]
        #region [コンストラクタ]  
        /// <summary>
        /// コンストラクタ 
        /// </summary>
        /// <remarks>
        /// 初期表示処理を実行する
        /// </remarks>
        public EmgRepeatItemSettingForm()
        {
            // Must run before InitialDisplay, which fills controls created here and relies on the
            // SelectedIndexChanged and ValueChanged handlers wired here.
            InitializeComponent();
            // Setting SelectedIndex and Value inside InitialDisplay already fires
            // cmbUpper_SelectedIndexChanged and UdVolume_ValueChanged, so the enabled state of the
            // repeat-time box and the dB label are correct before any data is loaded.
            InitialDisplay();
        }
        #endregion

        #region [メモ帳情報]
        /// <summary>
        /// メモ帳情報
        /// </summary>
        /// <remarks>
        /// <para>グローバルコンテキスト格納クラスインスタンス取得</para>
        /// <para>DataBankerクラスのインスタンスを取得する</para>
        /// </remarks>
        private DataBanker context = DataBanker.GetInstance();

        /// <summary>
        /// StreamingOutputFormクラス宣言
        /// </summary>
        private StreamingOutputForm sof = new StreamingOutputForm();

        /// <summary>
        /// ストリーム出力デフォルトパターン(32*1)
        /// </summary>
        public int[] StreamingOutputPat = new int[32];

        /// <summary>
        /// EvPrgRem構造体宣言
        /// </summary>
        private EvPrgRem evPrgRem = new EvPrgRem();

        /// <summary>
        /// ツール設定データインスタンス
        /// </summary>
        private DataManagementUnit.ToolSetting ts = DataManagementUnit.ToolSetting.instance;
        #endregion
        #endregion

        #region [EmgRepeatItemSetting インタフェース記述]

        #region [InitialDisplay 初期表示処理]
        /// <summary>
        /// InitialDisplay
        /// </summary>
        /// <remarks>
        /// 初期表示処理
        /// </remarks>
        /// <category>初期表示処理</category>
        public override void InitialDisplay()
        {
            //== コントロールの設定 ==
            //プログラム名
            lblPgName.Text = string.Empty;
            txtPgName.Text = string.Empty;
            //デフォルトボタン
            btnDefault.Text = string.Empty;
            //くりかえし
            lblUpper.Text = string.Empty;
            // The three choice lists are cleared before they are refilled below, so calling
            // InitialDisplay again does not duplicate entries.
            cmbUpper.Items.Clear();
            //リピートタイム
            lblRepeatTime.Text = string.Empty;
            cmbMiddle.Items.Clear();
            //インターバル
            lblInterval.Text = string.Empty;
            cmbLower.Items.Clear();
            //業務待機Dインターバル
            chkBusyDInterval.Text = string.Empty;
            chkBusyDInterval.Text = string.Empty;
            //優先度
            lblPriority.Text = string.Empty;
            cmbPriority.Items.Clear();
            //出力
            lblOutput.Text = string.Empty;
            chkOutput1.Text = string.Empty;
            chkOutput2.Text = string.Empty;
            //再生時ボリューム
            lblVolume.Text = string.Empty;
            /* コンテンツに応じて表示 */
            lbldB.Text = string.Empty;
            // Limits the volume to 0..10, which is also the range of indexes UdVolume_ValueChanged
            // uses on Identification.ProgramVolume2dB.
            UdVolume.Minimum = 0;
            UdVolume.Maximum = 10;
            // Changing Value from its designer value fires UdVolume_ValueChanged, which refills
            // lbldB after it was cleared above.
            UdVolume.Value = 8;
            chkVolume.Text = string.Empty;
            //保存ボタン
            btnSave.Text = string.Empty;
            btnSave.Image = Resources.save;
            //すべてのラベル領域の初期化
            //プログラム名
            lblPgName.Text = Resource.INF_00062;
            //デフォルトボタン
            btnDefault.Text = Resource.INF_00067;
            //くりかえし
            lblUpper.Text = Resource.INF_00366;
            // Index 0 is the INF_00369 entry, which stands for RepeatNum -1 in DispDataSet,
            // DataSave and CheckData. Count k then sits at index k + 1.
            cmbUpper.Items.Add(Resource.INF_00369);
            // Adds counts 0 to 127, each followed by the INF_00372 suffix that DataSave strips off
            // again before parsing.
            for (int i = 0; i < 128; i++)
            {
                cmbUpper.Items.Add(i + Resource.INF_00372);
            }
            cmbUpper.DropDownStyle = ComboBoxStyle.DropDownList;
            // Selecting index 0 fires cmbUpper_SelectedIndexChanged, which enables the repeat-time
            // box.
            cmbUpper.SelectedIndex = 0;
            //リピートタイム
            lblRepeatTime.Text = Resource.INF_00367;
            cmbMiddle.Items.Add(Resource.INF_00369);
            // Index 0 is the INF_00369 entry (RepeatTime -1), followed by 24 entries 5, 10, ...
            // 120, each with the INF_00244 suffix. For example, i = 3 gives 15.
            for (int i = 1; i < 25; i++)
            {
                cmbMiddle.Items.Add(5 * i + Resource.INF_00244);
            }
            cmbMiddle.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbMiddle.SelectedIndex = 0;
            //インターバル
            lblInterval.Text = Resource.INF_00368;
            // tenCount starts at 10 so that i = 0 is added at once. It then reaches 10 again every
            // ten steps, which adds 0, 10, 20, 30, 40 and 50 with the INF_00245 suffix, six
            // entries in all.
            int tenCount = 10;
            for (int i = 0; i < 60; i++)
            {
                if (10 == tenCount)
                {
                    //60秒より小さい場合
                    cmbLower.Items.Add(i + Resource.INF_00245);
                    tenCount = 0;
                }
                tenCount += 1;
            }
            // Then 1 to 99 with the INF_00244 suffix, giving 105 interval entries. DataSave treats
            // one INF_00244 unit as 60 INF_00245 units.
            for (int i = 1; i < 100; i++)
            {
                cmbLower.Items.Add(i + Resource.INF_00244);
            }
            // Index 0 is the entry 0 with the INF_00245 suffix, which DataSave turns into
            // RepeatInterval 0.
            cmbLower.SelectedIndex = 0;
            cmbLower.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbLower.SelectedIndex = 0;
            //業務待機Dインターバル
            chkBusyDInterval.Text = Resource.INF_00362;
            // Starting value only; DispDataSet replaces it with RepeatBusy from the stored record.
            chkBusyDInterval.Checked = true;
            //優先度
            lblPriority.Text = Resource.INF_00073;
            cmbPriority.Items.Add(Resource.INF_00090);
            // The priority box holds a single disabled entry, and DataSave writes Priority 1 no
            // matter what it shows.
            cmbPriority.Enabled = false;
            cmbPriority.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbPriority.SelectedIndex = 0;
            //出力
            lblOutput.Text = Resource.INF_00074;
            chkOutput1.Text = Resource.INF_00075;
            chkOutput2.Text = Resource.INF_00077;
            //再生時ボリューム
            lblVolume.Text = Resource.INF_00080;
            // Value is already 8 here, so no ValueChanged event fires again.
            UdVolume.Value = 8;
            chkVolume.Text = Resource.INF_00081;
            //保存ボタン
            btnSave.Text = " " + Resource.INF_00101;
            //ストリーム出力パターンの初期化
            for (int i = 0; i < StreamingOutputPat.Length; i++)
            {
                // Starts every pattern entry at 0. btnDefault_Click sets them all to 1 instead,
                // and DispDataSet overwrites them from the record.
                this.StreamingOutputPat[i] = 0;
            }
        }
        #endregion [InitialDisplay 初期表示処理]

        #region [btnOutput_Click 出力ボタン 押下 時の挙動]
        /// <summary>
        /// btnOutput_Click
        /// </summary>
        /// <remarks>
        /// 出力ボタン 押下 時の挙動
        /// </remarks>
        /// <category>入力/操作系</category>
        /// <param name="sender">イベントソース</param>
        /// <param name="e">イベント引数</param>
        private void btnOutput_Click(object sender, EventArgs e)
        {
            //イベント登録解除
            sof.RefreshEvent -= new StreamingOutputForm.RefreshEventHandler(editStreamingOutput_RefreshEvent);

            //画面サイズがSmall画面(1024x768)か
            if (MainForm.IsSmallWindow())
            {
                //メイン画面の中央に表示
                sof.StartPosition = FormStartPosition.CenterScreen;
            }
            else
            {
                // On larger screens the dialog is placed manually, offset from the main form
                // position stored in DataBanker under "X" and "Y".
                sof.StartPosition = FormStartPosition.Manual;
                // 位置はメイン画面に相対的なものになるので変換します
                sof.Location = new System.Drawing.Point((int)context["X"] + 425, (int)context["Y"] + 139);
            }

            // The handler is removed above and added again here on the same sof instance, so
            // repeated clicks leave exactly one subscription.
            sof.RefreshEvent += new StreamingOutputForm.RefreshEventHandler(editStreamingOutput_RefreshEvent);

            //値の受け渡し
            for (int i = 0; i < sof.StreamingOutputPat.Length; i++)
            {
                // Copies this form's pattern into the dialog before it opens. The loop bound comes
                // from the dialog's array, so both arrays are expected to be the same length.
                sof.StreamingOutputPat[i] = this.StreamingOutputPat[i];
            }

            // Modal: the pattern comes back only when the dialog raises RefreshEvent, which runs
            // editStreamingOutput_RefreshEvent below.
            sof.ShowDialog();
        }

        /// <summary>
        /// StreamingOutputSettingFormのRefreshEvent
        /// </summary>
        /// <remarks>
        /// <para>編集後にメイン画面での数値更新を指示する</para>
        /// </remarks>
        /// <param name="sender">イベントソース</param>
        /// <param name="e">イベント引数</param>
        private void editStreamingOutput_RefreshEvent(Object sender, EventArgs e)
        {
            try
            {
                // 編集完了時にデータを反映させる
                for (int i = 0; i < StreamingOutputPat.Length; i++)
                {
                    // Copies the dialog's edited pattern back entry by entry, so CheckData sees
                    // the change against evPrgRem.StreamPattern and DataSave stores it. The catch
                    // below rethrows unchanged.
                    StreamingOutputPat[i] = sof.StreamingOutputPat[i];
                }
            }
            catch (Exception)
            {
                //例外発生時
                throw;
            }
        }
        #endregion [btnOutput_Click 出力ボタン 押下 時の挙動]

        #region [DispDataSet 画面表示処理]
        /// <summary>
        /// DispDataSet
        /// </summary>
        /// <remarks>
        /// 画面表示処理
        /// </remarks>
        /// <param name="option">false：初期表示処理、true：表示更新</param>
        /// <category>画面表示処理</category>
        public override void DispDataSet(bool option = false)
        {
            // Controls may only be touched on their UI thread, so a call from another thread is
            // marshalled with Invoke, which waits for the call to finish.
            if (InvokeRequired)
            {
                //別スレッドのコントロールから呼ばれた場合
                Invoke(new Action<bool>(DispDataSet), new object[] { option });
                // Returns so the body does not run a second time on the calling thread.
                return;
            }

            // EvPrjRem構造体を取得
            evPrgRem = ProjectConfig.Instance.EvPrgRem;
            //プログラム名
            txtPgName.Text = evPrgRem.ProgamName;
            //くりかえし
            int repeatNum = evPrgRem.RepeatNum;
            //くりかえしが∞だったら、∞が選択されるように
            if (repeatNum == -1)
            {
                // RepeatNum -1 maps to the INF_00369 entry at index 0.
                cmbUpper.SelectedIndex = 0;
            }
            else
            {
                // Selects by text, so the string must match the list built in InitialDisplay
                // exactly. For example, RepeatNum 5 becomes 5 followed by INF_00372.
                cmbUpper.Text = repeatNum + Resource.INF_00372;
            }
            //リピートタイム
            int repeatTime = evPrgRem.RepeatTime;
            //リピートタイムが∞選択ならば、∞が選択
            if (repeatTime == -1)
            {
                cmbMiddle.SelectedIndex = 0;
            }
            else
            {
                // RepeatTime is shown as its number plus the INF_00244 suffix, the same format the
                // cmbMiddle entries use.
                cmbMiddle.Text = evPrgRem.RepeatTime + Resource.INF_00244;
            }
            //インターバル
            int interval = evPrgRem.RepeatInterval;
            // RepeatInterval is stored in tens of INF_00245 units. Values 0 to 5 (0 to 50) are
            // shown in that unit, and larger ones are converted to INF_00244 units.
            if (interval < 6)
            {
                // For example, stored 3 gives the text 30 followed by INF_00245.
                cmbLower.Text = (interval * 10) + Resource.INF_00245;
            }
            else
            {
                // Integer division: stored 12 gives 120 / 60 = 2 with the INF_00244 suffix, and
                // stored 7 gives 70 / 60 = 1.
                cmbLower.Text = (interval * 10 / 60) + Resource.INF_00244;
            }
            //業務待機Dインターバル
            chkBusyDInterval.Checked = evPrgRem.RepeatBusy;
            //出力
            //output1
            chkOutput1.Checked = evPrgRem.Line1;
            //output2
            chkOutput2.Checked = evPrgRem.Line2;
            //再生時ボリューム
            chkVolume.Checked = evPrgRem.Agc;
            // NumericUpDown.Value throws ArgumentOutOfRangeException for a stored Volume outside
            // 0..10. Setting it also runs UdVolume_ValueChanged to refresh the dB label. Text is
            // set as well because the save and check code parse UdVolume.Text.
            UdVolume.Value = evPrgRem.Volume;
            UdVolume.Text = evPrgRem.Volume.ToString();
            //ストリーム出力設定
            for (int i = 0; i < StreamingOutputPat.Length; i++)
            {
                // Loads the record's stream pattern into this form's array, so CheckData starts
                // from "no change".
                StreamingOutputPat[i] = evPrgRem.StreamPattern[i];
            }
        }
        #endregion [DispDataSet 画面表示処理]

        #region [DispDataSave 画面保存処理]
        /// <summary>
        /// DispDataSave
        /// </summary>
        /// <remarks>
        /// 画面設定値を保管する
        /// </remarks>
        /// <param name="option">false：通常処理、true：保存ダイアログ表示なし</param>
        /// <param name="ngPopup">false:通常処理、trueNGポップアップを表示する</param>
        /// <returns>保存処理の成功/失敗</returns>
        /// <category>画面表示処理</category>
        public override bool DispDataSave(bool option = false, bool ngPopup = false)
        {
            //ファイルのコンバート処理中はファイル処理を行わない
            if (this.context["flgFileNG"].ToString() == true.ToString())
            {
                //コンバート処理中メッセージ
                using (Confirm1Dialog confirmMsg = new Confirm1Dialog(Resource.MSG_00128, Resource.INF_00332, string.Empty, null))
                {
                    // While the flag reads True (a boxed bool's ToString gives "True"), nothing is
                    // compared or saved.
                    confirmMsg.ShowDialog();
                }
                // False tells the caller that leaving this screen should not go ahead.
                return false;
            }

            //画面内容が変更されているか
            if (this.CheckData() == false)
            {
                //保存確認ダイアログ呼び出し
                using (Confirm3Dialog confirmMsg = new Confirm3Dialog(Resource.MSG_00019,
               Resource.INF_00392, Resource.INF_00393, Resource.INF_00095, string.Empty, null))
                {
                    // Reached only when CheckData reports a change. Yes saves, No discards the
                    // edits by reloading the record, and any other result cancels.
                    DialogResult result = confirmMsg.ShowDialog();
                    //Yesなら保存処理
                    if (result == DialogResult.Yes)
                    {
                        //保存処理
                        string msgEmgItem;
                        // Repeats the same volume and name checks as SaveCheck and DataSave, so a
                        // failure returns false here without calling DataSave.
                        int volumeResult = -1;

                        //ボリューム数値チェック
                        msgEmgItem = "\n[ " + Resource.INF_00080 + " ]";
                        //文字列チェック
                        if (string.IsNullOrEmpty(this.UdVolume.Text))
                        {
                            //未入力時
                            using (Confirm1Dialog confirmMsg1 = new Confirm1Dialog(Resource.MSG_00125 + msgEmgItem,
                           Resource.INF_00332, string.Empty, null))
                            {
                                confirmMsg1.ShowDialog();
                            }
                            // An empty volume text counts as a failed save, and false is returned
                            // to the caller.
                            return false;
                        }
                        //数値チェック
                        else if (!int.TryParse(this.UdVolume.Text, out volumeResult))
                        {
                            //非数値入力時
                            using (Confirm1Dialog confirmMsg2 = new Confirm1Dialog(Resource.MSG_00112 + msgEmgItem,
                           Resource.INF_00332, string.Empty, null))
                            {
                                confirmMsg2.ShowDialog();
                            }
                            // A volume text that does not parse as an int stops the save here,
                            // before DataSave parses the same text with int.Parse.
                            return false;
                        }

                        //プログラム名未入力チェック
                        msgEmgItem = "\n[ " + Resource.INF_00062 + " ]";
                        //文字列チェック
                        if (string.IsNullOrEmpty(this.txtPgName.Text) == true)
                        {
                            //未入力時
                            using (Confirm1Dialog confirmMsg1 = new Confirm1Dialog(Resource.MSG_00125 + msgEmgItem,
                           Resource.INF_00332, string.Empty, null))
                            {
                                confirmMsg1.ShowDialog();
                            }
                            // An empty program name is rejected here before anything is written.
                            return false;
                        }

                        //データセーブ
                        this.DataSave();
                        // DataSave returns nothing, so a failed REM write is detected through the
                        // flag it sets.
                        if (this.context["flgFileNG"].ToString() == true.ToString())
                        {
                            return false;
                        }
                        // True lets the caller go on after a successful save.
                        return true;
                    }
                    else if (result == DialogResult.No)
                    {
                        //表示をもとに戻す
                        this.DispDataSet(false);
                        // The edits are discarded by DispDataSet, and true lets the caller go on
                        // without saving.
                        return true;
                    }
                    else
                    {
                        // Cancel or a closed dialog keeps the user on this screen.
                        return false;
                    }
                }
            }
            else
            {
                //変更なし
                return true;
            }
        }
        #endregion [DispDataSave 画面保存処理]

        #region [SaveCheck 保存時制約チェック]
        /// <summary>
        /// SaveCheck
        /// </summary>
        /// <remarks>
        /// 保存時制約チェック
        /// </remarks>
        /// <param name="option">ダイアログ表示確認</param>
        /// <returns>保存処理の成功/失敗</returns>
        /// <category>保存処理</category>
        public override bool SaveCheck(bool option = false)
        {
            // Callers pass true to skip the confirmation and run only the input checks.
            if (!option)
            {
                // ダイアログの表示
                using (ConfirmDialog confirmMsg = new ConfirmDialog(Resource.MSG_00044,
                    Resource.INF_00392, Resource.INF_00393, string.Empty, null))
                {
                    if (confirmMsg.ShowDialog() != DialogResult.OK)
                    {
                        return false;
                    }
                }
            }
            // Same checks and messages as DataSave, but nothing is written; a true result means
            // DataSave's own checks will pass for the current input.
            string msgEmgItem;
            int volumeResult = -1;
            //ボリューム数値チェック
            msgEmgItem = "\n[ " + Resource.INF_00080 + " ]";
            //文字列チェック
            if (string.IsNullOrEmpty(this.UdVolume.Text))
            {
                //未入力時
                using (Confirm1Dialog confirmMsg1 = new Confirm1Dialog(Resource.MSG_00125 + msgEmgItem, Resource.INF_00332,
                    string.Empty, null))
                {
                    confirmMsg1.ShowDialog();
                }
                return false;
            }
            //数値チェック
            else if (!int.TryParse(this.UdVolume.Text, out volumeResult))
            {
                //非数値時
                using (Confirm1Dialog confirmMsg2 = new Confirm1Dialog(Resource.MSG_00112 + msgEmgItem, Resource.INF_00332,
                    string.Empty, null))
                {
                    confirmMsg2.ShowDialog();
                }
                return false;
            }

            //プログラム名未入力チェック
            msgEmgItem = "\n[ " + Resource.INF_00062 + " ]";
            //文字列チェック
            if (string.IsNullOrEmpty(this.txtPgName.Text) == true)
            {
                //未入力時
                using (Confirm1Dialog confirmMsg1 = new Confirm1Dialog(Resource.MSG_00125 + msgEmgItem, Resource.INF_00332,
                    string.Empty, null))
                {
                    confirmMsg1.ShowDialog();
                }
                return false;
            }

            // All checks passed.
            return true;
        }
        #endregion [SaveCheck 保存時制約チェック]

        #region [DataSave データ保管処理]
        /// <summary>
        /// DataSave
        /// </summary>
        /// <remarks>
        /// データ保管処理
        /// </remarks>
        /// <param name="folderPath">フォルダパス</param>
        /// <category>作成系</category>
        public override void DataSave(string folderPath = null)
        {
            // Checks run first, so an invalid input returns before evPrgRem or any file is
            // touched. These early returns leave "flgFileNG" as it was.
            string msgEmgItem;
            int volumeResult = -1;
            //ボリューム数値チェック
            msgEmgItem = "\n[ " + Resource.INF_00080 + " ]";
            //文字列チェック
            if (string.IsNullOrEmpty(this.UdVolume.Text))
            {
                //未入力時
                using (Confirm1Dialog confirmMsg = new Confirm1Dialog(Resource.MSG_00125 + msgEmgItem, Resource.INF_00332,
                    string.Empty, null))
                {
                    confirmMsg.ShowDialog();
                }
                return;
            }
            //数値チェック
            else if (!int.TryParse(this.UdVolume.Text, out volumeResult))
            {
                //非数値入力時
                using (Confirm1Dialog confirmMsg = new Confirm1Dialog(Resource.MSG_00112 + msgEmgItem, Resource.INF_00332,
                    string.Empty, null))
                {
                    confirmMsg.ShowDialog();
                }
                return;
            }

            //プログラム名未入力チェック
            msgEmgItem = "\n[ " + Resource.INF_00062 + " ]";
            //文字列チェック
            if (string.IsNullOrEmpty(this.txtPgName.Text) == true)
            {
                //未入力時
                using (Confirm1Dialog confirmMsg = new Confirm1Dialog(Resource.MSG_00125 + msgEmgItem, Resource.INF_00332,
                    string.Empty, null))
                {
                    confirmMsg.ShowDialog();
                }
                return;
            }

            // With a folder path, WriteFile is called with the current ProjectFolder before
            // ProjectFolder is replaced by folderPath, so that call sees the old folder and
            // WriteRem below sees the new one.
            if (folderPath != null)
            {
                // If that write fails, the flag is raised and the method stops before changing
                // ProjectFolder or the record.
                if (!ProjectFileControlManager.WriteFile(DataManagementUnit.ToolSetting.instance.ProjectFolder + "\\"))
                {
                    this.context["flgFileNG"] = true;
                    using (Confirm1Dialog confirmMsg = new Confirm1Dialog(Resource.MSG_00124, Resource.INF_00332,
                      string.Empty, null))
                    {
                        confirmMsg.ShowDialog();
                    }
                    return;
                }
                // From here on, the REM file is written into the new folder.
                DataManagementUnit.ToolSetting.instance.ProjectFolder = folderPath;
            }

            //プログラム名
            evPrgRem.ProgamName = this.txtPgName.Text;

            //再生方法
            evPrgRem.PlayMethod = 0;
            //くりかえし
            if (this.cmbUpper.SelectedIndex == 0)
            {
                // Index 0 (INF_00369) is stored as -1. Its text holds no number, so it must not
                // reach int.Parse.
                evPrgRem.RepeatNum = -1;
            }
            else
            {
                // Strips the INF_00372 suffix and parses the rest. For example, the entry built
                // from 5 gives RepeatNum 5.
                evPrgRem.RepeatNum = int.Parse(this.cmbUpper.Text.Replace(Resource.INF_00372, string.Empty).ToString());
            }
            //リピートタイム
            if (this.cmbMiddle.SelectedIndex == 0)
            {
                evPrgRem.RepeatTime = -1;
            }
            else
            {
                // For example, the entry 15 followed by INF_00244 gives RepeatTime 15.
                evPrgRem.RepeatTime = int.Parse(this.cmbMiddle.Text.Replace(Resource.INF_00244, string.Empty).ToString());
            }
            //インターバル
            int interval = int.Parse(this.cmbLower.Text.Replace(Resource.INF_00245, string.Empty).Replace(Resource.INF_00244, string.Empty).ToString());
            // Both suffixes are removed before parsing, and the unit is then judged by whether the
            // INF_00245 suffix was present.
            if (0 <= this.cmbLower.Text.IndexOf(Resource.INF_00245))
            {
                // Tens of INF_00245 units: 30 becomes 3.
                evPrgRem.RepeatInterval = interval / 10;
            }
            else
            {
                // One INF_00244 unit is 60 INF_00245 units, stored in tens: 2 becomes 2 * 60 / 10
                // = 12.
                evPrgRem.RepeatInterval = interval * 60 / 10;
            }
            //業務待機Dインターバル
            evPrgRem.RepeatBusy = this.chkBusyDInterval.Checked;
            //再生時ボリューム
            evPrgRem.Agc = this.chkVolume.Checked;
            //ボリューム
            evPrgRem.Volume = int.Parse(this.UdVolume.Text);
            //優先度
            evPrgRem.Priority = 1;
            //出力
            //output1
            evPrgRem.Line1 = this.chkOutput1.Checked;
            //output2
            evPrgRem.Line2 = this.chkOutput2.Checked;
            //ストリーム出力設定
            evPrgRem.StreamOutput = false;
            //ストリーム出力設定
            for (int i = 0; i < evPrgRem.StreamPattern.Length; i++)
            {
                // The loop bound is the record's StreamPattern length, so this form's 32-entry
                // array must be at least that long.
                evPrgRem.StreamPattern[i] = this.StreamingOutputPat[i];
            }
            //構造体情報を格納
            ProjectConfig.Instance.EvPrgRem = evPrgRem;

            //REMファイル出力
            if (!ProjectFileControlManager.WriteRem(DataManagementUnit.ToolSetting.instance.ProjectFolder))
            {
                //ファイルコンバート処理中フラグがONとする
                this.context["flgFileNG"] = true;
                // Raises the flag so the save paths know the REM write failed.
                using (Confirm1Dialog confirmMsg = new Confirm1Dialog(Resource.MSG_00124, Resource.INF_00332,
                  string.Empty, null))
                {
                    confirmMsg.ShowDialog();
                }
                return;
            }
            // Cleared only after a successful write, which lets DispDataSave and btnSave_Click go
            // on.
            this.context["flgFileNG"] = false;
        }
        #endregion [DataSave データ保管処理]

        #region [CheckData データチェック処理]
        /// <summary>
        /// CheckData
        /// </summary>
        /// <remarks>
        /// データチェック処理
        /// </remarks>
        /// <returns>データ変更有無(true:変更なし、false:変更あり)</returns>
        /// <category>チェック</category>
        public override bool CheckData()
        {
            //データの候補検査
            bool isCandidate = true;
            //プログラム名
            if (isCandidate && !this.txtPgName.Text.Equals(evPrgRem.ProgamName))
            {
                isCandidate = false;
            }
            //くりかえし
            int repeat = evPrgRem.RepeatNum;
            // Each check below is guarded by isCandidate, so after the first difference the
            // remaining comparisons are skipped, and the result stays false.
            if (repeat == -1)
            {
                if (isCandidate && this.cmbUpper.SelectedIndex != 0)
                {
                    isCandidate = false;
                }
            }
            else
            {
                // Compares the text against the same format that DispDataSet and InitialDisplay
                // build, so a different count or suffix counts as a change.
                if (isCandidate && !this.cmbUpper.Text.Equals(repeat + Resource.INF_00372))
                {
                    isCandidate = false;
                }
            }
            //リピートタイム
            int repeatTime = evPrgRem.RepeatTime;
            if (repeatTime == -1)
            {
                if (isCandidate && this.cmbMiddle.SelectedIndex != 0)
                {
                    isCandidate = false;
                }
            }
            else
            {
                if (isCandidate && !this.cmbMiddle.Text.Equals(evPrgRem.RepeatTime + Resource.INF_00244))
                {
                    isCandidate = false;
                }
            }
            //インターバル
            int interval = int.Parse(this.cmbLower.Text.Replace(Resource.INF_00245, string.Empty).Replace(Resource.INF_00244, string.Empty).ToString());
            // Converts the selected interval text exactly as DataSave would, then compares it with
            // the stored value. A stored value that DispDataSet had to round down, such as 7,
            // reads as changed.
            if (0 <= this.cmbLower.Text.IndexOf(Resource.INF_00245))
            {
                // For example, 30 with INF_00245 matches a stored 3.
                if (isCandidate && evPrgRem.RepeatInterval != interval / 10)
                {
                    isCandidate = false;
                }
            }
            else
            {
                // For example, 2 with INF_00244 matches a stored 12.
                if (isCandidate && evPrgRem.RepeatInterval != interval * 60 / 10)
                {
                    isCandidate = false;
                }
            }
            //業務待機Dインターバル
            if (isCandidate && this.chkBusyDInterval.Checked != evPrgRem.RepeatBusy)
            {
                isCandidate = false;
            }
            //再生時ボリューム
            if (isCandidate && this.chkVolume.Checked != evPrgRem.Agc)
            {
                isCandidate = false;
            }
            //ボリューム
            if (isCandidate && (string.IsNullOrEmpty(this.UdVolume.Text)))
            {
                // An empty volume text counts as a change, which also keeps int.Parse below from
                // running on an empty string.
                isCandidate = false;
            }
            else if (isCandidate && evPrgRem.Volume != int.Parse(this.UdVolume.Text))
            {
                // int.Parse throws on non-numeric text here, since this check does not use
                // TryParse.
                isCandidate = false;
            }
            //出力
            //output1
            if (isCandidate && this.chkOutput1.Checked != evPrgRem.Line1)
            {
                isCandidate = false;
            }
            //output2
            if (isCandidate && this.chkOutput2.Checked != evPrgRem.Line2)
            {
                isCandidate = false;
            }

            //ストリーム出力設定
            for (int i = 0; i < StreamingOutputPat.Length; i++)
            {
                // Any single differing pattern entry marks the form as changed.
                if (isCandidate && evPrgRem.StreamPattern[i] != this.StreamingOutputPat[i])
                {
                    isCandidate = false;
                }
            }

            // true means no difference from evPrgRem, and false means at least one field differs.
            return isCandidate;
        }
        #endregion [CheckData データチェック処理]

        #region [btnDefault_Click デフォルトボタン 押下 時の挙動]
        /// <summary>
        /// btnDefault_Click
        /// </summary>
        /// <remarks>
        /// デフォルトボタン押下 時の挙動
        /// </remarks>
        /// <category>操作系</category>
        /// <param name="sender">イベントソース</param>
        /// <param name="e">イベント引数</param>
        private void btnDefault_Click(object sender, EventArgs e)
        {
            // Resets only the controls and the pattern array. Nothing is saved, and CheckData will
            // report the difference until the user saves or reloads.
            this.txtPgName.Text = Resource.INF_00061;
            this.chkOutput1.Checked = true;
            this.chkOutput2.Checked = true;
            // Sets the volume to the top of the 0..10 range, which runs UdVolume_ValueChanged.
            this.UdVolume.Value = 10;
            this.chkVolume.Checked = true;
            this.chkBusyDInterval.Checked = true;
            this.cmbPriority.Enabled = false;
            this.cmbPriority.SelectedIndex = 0;
            this.cmbUpper.SelectedIndex = 0;
            this.cmbMiddle.SelectedIndex = 0;
            this.cmbLower.SelectedIndex = 0;
            //ストリーム出力デフォルトパターン
            for (int i = 0; i < sof.StreamingOutputPat.Length; i++)
            {
                // The loop bound is the dialog's array length while this form's array is indexed,
                // so both are expected to be the same length.
                this.StreamingOutputPat[i] = 1;
            }
        }
        #endregion [btnDefault_Click デフォルトボタン 押下 時の挙動]

        #region [btnSave_Click 保存ボタン 押下 時の挙動]
        /// <summary>
        /// btnSave_Click
        /// </summary>
        /// <remarks>
        /// 保存ボタン 押下 時の挙動
        /// </remarks>
        /// <category>操作系</category>
        /// <param name="sender">イベントソース</param>
        /// <param name="e">イベント引数</param>
        private void btnSave_Click(object sender, EventArgs e)
        {
            // The catch below only rethrows, so exceptions reach the caller unchanged.
            try
            {
                // ダイアログの表示
                using (ConfirmDialog confirmMsg = new ConfirmDialog(Resource.MSG_00044, Resource.INF_00392,
                    Resource.INF_00393, string.Empty, null))
                {
                    // OKボタン押下
                    if (confirmMsg.ShowDialog() == DialogResult.OK)
                    {
                        // 保存処理
                        this.DataSave();
                        // Only the file write results inside DataSave change this flag, and True
                        // means the REM write failed.
                        if (this.context["flgFileNG"].ToString() == true.ToString())
                        {
                            return;
                        }
                        //ファイル保存後にEVファイルの存在チェック
                        if (!ProjectFileControlManager.CheckEvFile(DataManagementUnit.ToolSetting.instance.ProjectFolder + "\\"))
                        {
                            // Shown when CheckEvFile returns false for the project folder after
                            // the save, although the REM data is already written.
                            using (Confirm1Dialog confirmMsg1 = new Confirm1Dialog(Resource.MSG_00012, Resource.INF_00332,
                              string.Empty, null))
                            {
                                confirmMsg1.ShowDialog();
                            }
                        }
                    }
                    else
                    {
                        // キャンセルボタン押下
                        return;
                    }
                }
            }
            catch (Exception)
            {
                //例外発生時
                throw;
            }
        }
        #endregion [btnSave_Click 保存ボタン 押下 時の挙動]

        /// <summary>
        /// くりかえしのSelectedIndexChangedイベント
        /// </summary>
        /// <remarks>
        /// <para>くりかえしの選択変更による動作</para>
        /// </remarks>
        /// <param name="sender">イベントソース</param>
        /// <param name="e">イベント引数</param>
        private void cmbUpper_SelectedIndexChanged(object sender, EventArgs e)
        {
            //くりかえしが∞の場合のみリピートタイムを有効にする
            if (this.cmbUpper.SelectedIndex.Equals(0))
            {
                // Repeat time is editable only while the INF_00369 entry (RepeatNum -1) is
                // selected.
                lblRepeatTime.Enabled = true;
                cmbMiddle.Enabled = true;
            }
            else
            {
                // With a finite count chosen, the repeat-time box is disabled but keeps its
                // selection, which DataSave still stores.
                lblRepeatTime.Enabled = false;
                cmbMiddle.Enabled = false;
            }
        }

        /// <summary>
        /// ボリューム - ValueChanged
        /// </summary>
        /// <param name="sender">イベントソース</param>
        /// <param name="e">イベント引数</param>
        private void UdVolume_ValueChanged(object sender, EventArgs e)
        {
            // Builds the text shown in lbldB, inside the brackets that label1 and the "dB]" suffix
            // form around it.
            string UIDisp = string.Empty;
            string UdDisp = string.Empty;

            // The up-down value, held to 0..10 by InitialDisplay, indexes
            // Identification.ProgramVolume2dB directly. The default value 10 needs that table to
            // have at least 11 entries.
            UIDisp = Identification.ProgramVolume2dB[(int)UdVolume.Value].ToString();
            // Pads the text on the left to three characters so the label width stays the same. For
            // example, a two-character value gets one leading space.
            if (1 == UIDisp.Length)
            {
                UdDisp = "  " + UIDisp;
            }
            else if (2 == UIDisp.Length)
            {
                UdDisp = " " + UIDisp;
            }
            else if (3 == UIDisp.Length)
            {
                UdDisp = UIDisp;
            }
            else
            {
                // Values with no characters or more than three are shown as three spaces instead.
                UdDisp = "   ";
            }
            // The label then reads, for example, three characters followed by "dB]", closing the
            // bracket that label1 opens.
            lbldB.Text = UdDisp + "dB]";
        }

        #endregion [EmgRepeatItemSetting インタフェース記述]
    }
}
