/*
 * Handles the main window's File and Edit menu commands and the device search and connect flow.
 * Opening a setting file or a project first asks whether to keep unsaved changes, then shows a
 * file dialog whose start folder comes from the stored folders, falling back to the Personal
 * folder. The file is validated before it is read, and only then are the folder persisted under
 * "LastAccessFolder", context["ScreenId"] set and the sub form redisplayed. Save, CSV, write, read
 * and difference-read commands branch on the active tab or context["MODE"], usually stopping
 * playback first. Detection builds a TargetInfo from a search dialog, connects, and only then
 * stores it in TargetList and applies device settings.
 */
using EV700Manager.Common;
using EV700Manager.DataManagementUnit;
using EV700Manager.FileManagementUnit;
using EV700Manager.Language;
using EV700Manager.NetworkConfig;
using EV700Manager.UI;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Windows.Threading;
using MELDARIA.NetworkConfig;
using MELDARIA.WPFHelper;
using EV700Manager.Main;

namespace EV700Manager
{
    /// <summary>
    /// Main画面のウィンドウです。
    /// </summary>
    public partial class MainForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// 設定ファイルを開きます。
        /// </summary>
        private void OpenSettingFile()
        {
            // Every exception in the open flow, including one thrown while reading the file, ends
            // up in the catch below and is reported with the single MSG_00120 dialog instead of
            // propagating.
            try
            {
                // Confirmation is asked only while the tab control is visible. The project tab
                // uses ConfirmOnProjectChange and every other tab uses ConfirmOnSettingChange,
                // both with MSG_00019. A false result cancels the open before any dialog is shown.
                if (this.settingfiletab.Visible)
                {
                    if (WindowsManager.Instance.GetActiveTab() == (int)TABINDEX.PROJECT)
                    {
                        if (!ConfirmOnProjectChange(Resource.MSG_00019))
                        {
                            return;
                        }
                    }
                    else
                    {
                        if (!ConfirmOnSettingChange(Resource.MSG_00019))
                        {
                            return;
                        }
                    }
                }

                using (OpenFileDialog dialog = new OpenFileDialog())
                {
                    dialog.AddExtension = false;
                    dialog.CheckFileExists = true;
                    dialog.CheckPathExists = true;
                    // The filter is "description|pattern", and the pattern is a literal file name
                    // rather than a wildcard, so the dialog lists only files named exactly
                    // EV700.cfg.
                    dialog.FileName = settingFileName;
                    dialog.Filter = Resource.INF_00009 + "|EV700.cfg";
                    dialog.FilterIndex = 1;
                    dialog.Multiselect = false;
                    dialog.ReadOnlyChecked = false;
                    dialog.Title = Resource.INF_00009;

                    // FileOk is a CancelEventHandler, so SettingFileDialog_OK runs before the
                    // dialog closes and can reject the selection, keeping the dialog open.
                    dialog.FileOk += new System.ComponentModel.CancelEventHandler(SettingFileDialog_OK);
                    // The start folder is chosen in this order. If both CurrentFolder and
                    // ProjectFolder are empty, the profile's "LastAccessFolder" is used,
                    // defaulting to Personal. If only CurrentFolder is empty, ProjectFolder is
                    // used. Otherwise Pro_CurFolder is used.
                    if (ToolSetting.instance.CurrentFolder.Equals(""))
                    {
                        if (ToolSetting.instance.ProjectFolder.Equals(""))
                        {
                            dialog.InitialDirectory = ProfileHelper.GetProfileString(m_sAppNameForSettings, m_sKeyNameForSettings, "LastAccessFolder", Environment.GetFolderPath(Environment.SpecialFolder.Personal));
                        }
                        else
                        {
                            dialog.InitialDirectory = ToolSetting.instance.ProjectFolder;
                        }
                    }
                    else
                    {
                        dialog.InitialDirectory = ToolSetting.instance.Pro_CurFolder;
                    }

                    //When the last access folder in ini file is changed to non-existence
                    //by other application, make it exist.
                    if (!Directory.Exists(dialog.InitialDirectory))
                    {
                        // This also covers an empty InitialDirectory, because Directory.Exists
                        // returns false for an empty string.
                        dialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                    }

                    // Cancelling the dialog leaves the method with no state changed and no
                    // message.
                    if (dialog.ShowDialog() == DialogResult.OK)
                    {
                        string settingFilePath = dialog.FileName;
                        // If the file has vanished between selection and this check, nothing
                        // happens and no message is shown.
                        if (File.Exists(settingFilePath))
                        {
                            // Validation runs in two stages: the format check first, then the
                            // actual read. Either failure shows MSG_00012 and returns before
                            // CurrentFolder, the profile or the screen id are touched, so the
                            // previous file stays current.
                            if (!ConfigFileManager.CheckFileFormat(settingFilePath))
                            {
                                // ファイルチェックNGだったので、処理中断して終了する
                                using (var check = new Confirm1Dialog(Resource.MSG_00012, Resource.INF_00332, string.Empty))
                                {
                                    check.ShowDialog();
                                }
                                return;
                            }

                            if (!SettingControlManager.ReadSetting(settingFilePath))
                            {
                                // ファイルチェックNGだったので、処理中断して終了する
                                using (var check = new Confirm1Dialog(Resource.MSG_00012, Resource.INF_00332, string.Empty))
                                {
                                    check.ShowDialog();
                                }
                                return;
                            }

                            // When a sub window is shown, DispDataSet(false) is called on it
                            // before the screen is switched below. WINDOW_ID.NONE means there is
                            // none, so the call is skipped.
                            if (WindowsManager.Instance.ShowWindowID != WINDOW_ID.NONE)
                            {
                                WindowsManager.Instance.GetWindow(WindowsManager.Instance.ShowWindowID).DispDataSet(false);
                            }
                            // The folder of the opened file becomes CurrentFolder and is also
                            // written to the profile. The profile value is what later dialogs fall
                            // back to when both stored folders are empty.
                            ToolSetting.instance.CurrentFolder = Path.GetDirectoryName(settingFilePath);
                            ProfileHelper.WriteProfileString(m_sAppNameForSettings, m_sKeyNameForSettings, "LastAccessFolder", ToolSetting.instance.CurrentFolder);
                            // The screen id, tab initialisation and flags are all set before
                            // DispSubForm runs at the end of this block.
                            context["ScreenId"] = "E-001";
                            settingfiletab.SettingTab_Init();
                            FirstDisplay = true;
                            // btnDynamic005 is enabled only after a successful load. Both open
                            // methods and the project open enable it at the same point.
                            btnDynamic005.Enabled = true;

                            //保存許可フラグを設定(設定の場合)
                            this.PermanentFsaveEnabled = true;
                            //設定/プロジェクトファイルを開いたフラグを設定
                            this.IsFileOpen = true;
                            // DispSubForm is called only after IsFileOpen and
                            // PermanentFsaveEnabled are set.
                            this.DispSubForm();

                            //既にデバイスと接続していた場合、ネットワーク設定を書きこみ、保存までおこないます
                            if (MainController.Instance.Connected)
                            {
                                // The `as` cast yields null if the window is not a NetworkSetting,
                                // and the null check then skips the whole prompt.
                                var networkConfig = WindowsManager.Instance.GetWindow(WINDOW_ID.NETWORKSETTING) as UI.NetworkSetting;
                                // The prompt appears only when the network page's parameters
                                // differ from the connected target; identical parameters need no
                                // rewrite.
                                if (networkConfig != null && !networkConfig.IsSameParameter(TargetList.instance.TargetInfo))
                                {
                                    // On Yes, the network configuration is applied to the target
                                    // first and the setting file is saved afterwards. On No, the
                                    // loaded file and the device are left as they are.
                                    if (MessageBox.Show(this, Resource.MSG_00170, Resource.INF_00108, MessageBoxButtons.YesNo) == DialogResult.Yes)
                                    {
                                        networkConfig.ApplyNetworkConfig(TargetList.instance.TargetInfo);
                                        // false is the same argument the overwrite-save command
                                        // passes, whereas save-as passes true.
                                        this.SaveSettingFile(false);

                                    }

                                }
                            }//(既に接続されているか

                        }
                    }
                }
            }
            catch
            {
                // This generic message also covers exceptions raised by the nested Confirm1Dialog
                // calls.
                using (var check = new Confirm1Dialog(Resource.MSG_00120, Resource.INF_00332, string.Empty))
                {
                    check.ShowDialog();
                }
            }
        }

        /// <summary>
        /// プロジェクトファイルを開きます。
        /// </summary>
        private void OpenProject()
        {
            // Wraps the whole project open so any exception ends in the MSG_00120 dialog.
            try
            {
                // Word playback in the shown window is stopped before the change confirmation and
                // the file dialog appear.
                if (WindowsManager.Instance.GetShowWindow() != null)
                {
                    WindowsManager.Instance.GetShowWindow().StopWordPlaying();
                }
                if (this.settingfiletab.Visible)
                {
                    // The confirmation logic is the same as for opening a setting file: the
                    // project tab uses the project check, and every other tab uses the setting
                    // check.
                    if (WindowsManager.Instance.GetActiveTab() == (int)TABINDEX.PROJECT)
                    {
                        if (!ConfirmOnProjectChange(Resource.MSG_00019))
                        {
                            return;
                        }
                    }
                    else
                    {
                        if (!ConfirmOnSettingChange(Resource.MSG_00019))
                        {
                            return;
                        }
                    }
                }

                using (OpenFileDialog dialog = new OpenFileDialog())
                {
                    dialog.AddExtension = false;
                    dialog.CheckFileExists = true;
                    dialog.CheckPathExists = true;
                    dialog.FileName = articleFileName;
                    // As with the setting file, the pattern is a literal name, so only files named
                    // exactly EV700T are listed.
                    dialog.Filter = Resource.INF_00017 + "|EV700T";
                    dialog.Multiselect = false;
                    dialog.ReadOnlyChecked = false;
                    dialog.Title = Resource.INF_00017;

                    // ProjectFileDialog_OK can reject the selection before the dialog closes.
                    dialog.FileOk += new System.ComponentModel.CancelEventHandler(ProjectFileDialog_OK);
                    // The folder priority here is the reverse of the setting-file dialog. If both
                    // folders are empty, the profile is used. If only ProjectFolder is empty,
                    // CurrentFolder is used. Otherwise Pro_CurFolder is used.
                    if (ToolSetting.instance.ProjectFolder.Equals(""))
                    {
                        if (ToolSetting.instance.CurrentFolder.Equals(""))
                        {
                            dialog.InitialDirectory = ProfileHelper.GetProfileString(m_sAppNameForSettings, m_sKeyNameForSettings, "LastAccessFolder", Environment.GetFolderPath(Environment.SpecialFolder.Personal));
                        }
                        else
                        {
                            dialog.InitialDirectory = ToolSetting.instance.CurrentFolder;
                        }
                    }
                    else
                    {
                        dialog.InitialDirectory = ToolSetting.instance.Pro_CurFolder;
                    }

                    //When the last access folder in ini file is changed to non-existence
                    //by other application, make it exist.
                    if (!Directory.Exists(dialog.InitialDirectory))
                    {
                        dialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                    }

                    if (dialog.ShowDialog() == DialogResult.OK)
                    {
                        // A project is identified by its folder, and the chosen file only locates
                        // it. For example, picking D:\work\p1\EV700T gives D:\work\p1, and
                        // D:\work\p1\ with the trailing separator is what CheckEvFile and ReadFile
                        // receive.
                        string directoryPath = Path.GetDirectoryName(dialog.FileName);
                        // The check and the read both have to succeed. Either failure shows
                        // MSG_00012 and returns before any list, folder or screen state is reset.
                        if (!ProjectFileControlManager.CheckEvFile(directoryPath + "\\"))
                        {
                            // ファイルチェックNGだったので、処理中断して終了する
                            using (var check = new Confirm1Dialog(Resource.MSG_00012, Resource.INF_00332, string.Empty))
                            {
                                check.ShowDialog();
                            }
                            return;
                        }

                        if (!ProjectFileControlManager.ReadFile(directoryPath + "\\"))
                        {
                            // ファイルチェックNGだったので、処理中断して終了する
                            using (var check = new Confirm1Dialog(Resource.MSG_00012, Resource.INF_00332, string.Empty))
                            {
                                check.ShowDialog();
                            }
                            return;
                        }

                        // ErrorBusyList and DisplayInfo are reinitialised only after ReadFile has
                        // succeeded, so a failed open keeps the previous project's data.
                        ErrorBusyList.Instance.Initialize();
                        DisplayInfo.instance.Initialize();
                        if (WindowsManager.Instance.ShowWindowID != WINDOW_ID.NONE)
                        {
                            WindowsManager.Instance.GetWindow(WindowsManager.Instance.ShowWindowID).DispDataSet(false);
                        }
                        // ProjectFolder and the profile's "LastAccessFolder" both receive the
                        // project directory, not the path of the selected file.
                        ToolSetting.instance.ProjectFolder = directoryPath;
                        ProfileHelper.WriteProfileString(m_sAppNameForSettings, m_sKeyNameForSettings, "LastAccessFolder", directoryPath);
                        context["ScreenId"] = "E-006";
                        settingfiletab.ProjectTab_Init();
                        // "STRPRGSCREENID" is removed from context after the new screen id and tab
                        // are set, so the new project starts without the previous value.
                        context.Remove("STRPRGSCREENID");
                        FirstDisplay = true;
                        // PermanentSaveEnabled and PermanentFsaveEnabled are separate members:
                        // this path clears the first and sets the second.
                        this.PermanentSaveEnabled = false;
                        btnDynamic005.Enabled = true;
                        //保存許可フラグを設定(設定の場合)
                        this.PermanentFsaveEnabled = true;

                        // BtnDeleteFalse on the program form is called after DispSubForm. The
                        // explicit cast throws if that window is not a ProgramForm, and the outer
                        // catch then shows MSG_00120.
                        this.DispSubForm();

                        ((ProgramForm)WindowsManager.Instance.GetWindow(WINDOW_ID.PROGRAMFORM)).BtnDeleteFalse();
                    }
                }
            }
            catch
            {
                using (var check = new Confirm1Dialog(Resource.MSG_00120, Resource.INF_00332, string.Empty))
                {
                    check.ShowDialog();
                }
            }
        }

        /// <summary>
        /// プロジェクトファイルを開きます。
        /// </summary>
        private void OpenSimpleProject()
        {
            try
            {
                // Step and sound playback are stopped and focus moves to btn1 before the save
                // check.
                SettingSimplly.stepPlayStop();
                SettingSimplly.soundPlayStop();
                this.btn1.Focus();
                if (this.settingfiletab.Visible)
                {
                    // Unlike the two methods above, no tab-specific confirmation is made here;
                    // SettingSimplly.SaveCheck alone decides whether to continue.
                    if (!SettingSimplly.SaveCheck())
                    {
                        return;//"いいえ"が押された場合,戻る
                    }
                }

                using (OpenFileDialog dialog = new OpenFileDialog())
                {
                    dialog.AddExtension = false;
                    dialog.CheckFileExists = true;
                    dialog.CheckPathExists = true;
                    dialog.FileName = articleFileName;
                    dialog.Filter = Resource.INF_00017 + "|EV700T";
                    dialog.Multiselect = false;
                    dialog.ReadOnlyChecked = false;
                    dialog.Title = Resource.INF_00017;

                    dialog.FileOk += new System.ComponentModel.CancelEventHandler(ProjectFileDialog_OK);
                    // Only ProjectFolder and the profile are consulted here; CurrentFolder and
                    // Pro_CurFolder play no part in this dialog.
                    if (ToolSetting.instance.ProjectFolder.Equals(""))
                    {
                        dialog.InitialDirectory = ProfileHelper.GetProfileString(m_sAppNameForSettings, m_sKeyNameForSettings, "LastAccessFolder", Environment.GetFolderPath(Environment.SpecialFolder.Personal));

                    }
                    else
                    {
                        dialog.InitialDirectory = ToolSetting.instance.ProjectFolder;
                    }

                    //When the last access folder in ini file is changed to non-existence
                    //by other application, make it exist.
                    if (!Directory.Exists(dialog.InitialDirectory))
                    {
                        dialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                    }

                    if (dialog.ShowDialog() == DialogResult.OK)
                    {
                        string directoryPath = Path.GetDirectoryName(dialog.FileName);
                        // Uses the same two-stage validation as OpenProject, with the same
                        // trailing separator added to the folder.
                        if (!ProjectFileControlManager.CheckEvFile(directoryPath + "\\"))
                        {
                            // ファイルチェックNGだったので、処理中断して終了する
                            using (var check = new Confirm1Dialog(Resource.MSG_00012, Resource.INF_00332, string.Empty))
                            {
                                check.ShowDialog();
                            }
                            return;
                        }

                        if (!ProjectFileControlManager.ReadFile(directoryPath + "\\"))
                        {
                            // ファイルチェックNGだったので、処理中断して終了する
                            using (var check = new Confirm1Dialog(Resource.MSG_00012, Resource.INF_00332, string.Empty))
                            {
                                check.ShowDialog();
                            }
                            return;
                        }


                        // Compared with OpenProject, this path does not reset ErrorBusyList or
                        // DisplayInfo and does not call DispDataSet; it sets screen id "K-002"
                        // instead.
                        ToolSetting.instance.ProjectFolder = directoryPath;
                        ProfileHelper.WriteProfileString(m_sAppNameForSettings, m_sKeyNameForSettings, "LastAccessFolder", directoryPath);
                        context["ScreenId"] = "K-002";
                        context.Remove("STRPRGSCREENID");
                        FirstDisplay = true;
                        //保存状態を変更
                        this.SimpleSaveEnabled(1);
                        this.DispSubForm();

                    }
                }
            }
            catch
            {
                using (var check = new Confirm1Dialog(Resource.MSG_00120, Resource.INF_00332, string.Empty))
                {
                    check.ShowDialog();
                }
            }
        }

        /// <summary>
        /// 簡単Win-PRO(SETTING_SIMPLE.xml)用の保存項目が押下されたときの活性状態を変更する
        /// </summary>
        /// <param name="flg"></param>
        public void SimpleSaveEnabled(int flg = -1)
        {
            // -1, the default, is a no-op: SimpleSaveFlag is not changed and the menu is left
            // alone.
            if (flg == -1)
            {
                return;
            }
            // Any value other than -1 is stored. Values outside 0, 1 and 2 are stored but leave
            // the menu and button unchanged; for example, 5 sets the flag and returns without
            // touching the controls.
            SimpleSaveFlag = flg;
            //「0」・・・編集開始前の状態です。
            if (SimpleSaveFlag == 0)
            {
                ((ToolStripMenuItem)MainMenuStrip.Items[0]).DropDownItems[2].Enabled = false;//上書き保存
                ((ToolStripMenuItem)MainMenuStrip.Items[0]).DropDownItems[3].Enabled = false;//指定保存
                // btn2 always mirrors item 2: on only in state 2.
                btn2.Enabled = false;//保存アイコン
                return;
            }
            //「1」・・・編集した状態です。
            if (SimpleSaveFlag == 1)
            {
                ((ToolStripMenuItem)MainMenuStrip.Items[0]).DropDownItems[2].Enabled = false;
                ((ToolStripMenuItem)MainMenuStrip.Items[0]).DropDownItems[3].Enabled = true;
                btn2.Enabled = false;
                return;
            }
            //「2」・・・上書き保存状態
            if (SimpleSaveFlag == 2)
            {
                ((ToolStripMenuItem)MainMenuStrip.Items[0]).DropDownItems[2].Enabled = true;
                ((ToolStripMenuItem)MainMenuStrip.Items[0]).DropDownItems[3].Enabled = true;
                btn2.Enabled = true;
                return;
            }
        }

        /// <summary>
        /// 上書き保存
        /// </summary>
        /// <param name="sendr"></param>
        /// <param name="e"></param>
        public void OverwriteSave_Click(object sendr, EventArgs e)
        {
            // When the tab control is hidden, overwrite-save does nothing.
            if (this.settingfiletab.Visible)
            {
                // The setting tab saves only when the shown window's SaveCheck passes, then
                // overwrites with SaveSettingFile(false).
                if (WindowsManager.Instance.GetActiveTab() == (int)TABINDEX.SETTING)
                {
                    // This branch calls GetShowWindow() without a null check.
                    if (!WindowsManager.Instance.GetShowWindow().SaveCheck())
                    {
                        return;
                    }
                    SaveSettingFile(false);
                }
                else if (WindowsManager.Instance.GetActiveTab() == (int)TABINDEX.PROJECT)
                {
                    // On the project tab, playback is stopped first. SaveCheck is applied only if
                    // a window is shown; with no window the project is saved unconditionally.
                    if (WindowsManager.Instance.GetShowWindow() != null)
                    {
                        WindowsManager.Instance.GetShowWindow().StopWordPlaying();
                    }
                    if (WindowsManager.Instance.GetShowWindow() != null && !WindowsManager.Instance.GetShowWindow().SaveCheck())
                    {
                        return;
                    }

                    SaveProject(false);
                }
                else
                {
                    // On any other tab, only EASY mode saves, through
                    // SettingSimplly.SaveProgramData(true). Other modes do nothing.
                    if (context["MODE"].Equals("EASY"))
                    {
                        SettingSimplly.SaveProgramData(true);
                    }
                }
            }
        }

        /// <summary>
        /// 指定保存
        /// </summary>
        /// <param name="sendr"></param>
        /// <param name="e"></param>
        public void SaveSpecifying_Click(object sendr, EventArgs e)
        {
            // Save-as has no visibility check. The tab is tested before the mode, so EASY mode
            // with the setting tab active still saves the setting file.
            if (WindowsManager.Instance.GetActiveTab() == (int)TABINDEX.SETTING)
            {
                SaveSettingFile(true);    //設定保存
            }
            else if (WindowsManager.Instance.GetActiveTab() == (int)TABINDEX.PROJECT
                    || context["MODE"].Equals("EASY"))
            {
                SaveProject(true);
            }
        }

        #region [CsvOutput]

        /// <summary>
        /// CSV出力：本体設定
        /// </summary>
        /// <param name="sendr"></param>
        /// <param name="e"></param>
        public void CsvOutputDeviceSetting_Click(object sendr, EventArgs e)
        {
            try
            {
                // Uses the same unsaved-change confirmation as opening a file, so exporting can be
                // cancelled here.
                if (this.settingfiletab.Visible)
                {
                    if (WindowsManager.Instance.GetActiveTab() == (int)TABINDEX.PROJECT)
                    {
                        if (!ConfirmOnProjectChange(Resource.MSG_00019))
                        {
                            return;
                        }
                    }
                    else
                    {
                        if (!ConfirmOnSettingChange(Resource.MSG_00019))
                        {
                            return;
                        }
                    }
                }

                //--- 設定ファイル一覧を表示
                using (SaveFileDialog dialog = new SaveFileDialog())
                {
                    // With AddExtension, a name typed without an extension gets the filter's .csv
                    // appended. OverwritePrompt asks before an existing file is replaced.
                    dialog.AddExtension = true;
                    dialog.CheckFileExists = false;
                    dialog.CheckPathExists = true;
                    dialog.FileName = settingFileCSVDefaultFileName;
                    dialog.CreatePrompt = false;
                    dialog.OverwritePrompt = true;
                    dialog.Filter = Resource.INF_00400 + "|" + "*.csv";
                    dialog.Title = Resource.INF_00399;
                    // Only CurrentFolder is used as the start folder. A missing or empty folder
                    // falls back to Personal below.
                    dialog.InitialDirectory = ToolSetting.instance.CurrentFolder;

                    //When the last access folder in ini file is changed to non-existence
                    //by other application, make it exist.
                    if (!Directory.Exists(ToolSetting.instance.CurrentFolder))
                    {
                        dialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                    }

                    //OKが選択された場合
                    if (DialogResult.OK == dialog.ShowDialog(this))
                    {
                        //SettingFileManager書き込み
                        bool Ret = false;
                        // WriteSettingCSV reports failure through its return value.
                        Ret = SettingControlManager.WriteSettingCSV(dialog.FileName);       // 設定ファイルを書き込む=設定ファイル情報を書き込む

                        //infomation CSV出力処理完了
                        if (Ret)
                        {
                            // Success shows MSG_00142. Cancelling the save dialog shows nothing.
                            using (var check = new Confirm1Dialog(Resource.MSG_00142, Resource.INF_00332, string.Empty))
                            {
                                check.ShowDialog();
                            }
                        }
                        else
                        {
                            // A false result is turned into an exception so that it reaches the
                            // same catch, and the same MSG_00143 message, as a thrown error.
                            throw new Exception();
                        }
                    }
                }
            }
            catch (Exception)
            {
                //Error CSV出力に失敗しました
                using (var check = new Confirm1Dialog(Resource.MSG_00143, Resource.INF_00332, string.Empty))
                {
                    check.ShowDialog();
                }
            }
        }

        /// <summary>
        /// CSV出力：ログ履歴
        /// </summary>
        /// <param name="sendr"></param>
        /// <param name="e"></param>
        public void CsvOutputHistory_Click(object sendr, EventArgs e)
        {
            // Delegates entirely to OperationMonitoringForm with the "CSV" argument; no
            // confirmation or playback stop happens here.
            string arg = "CSV";
            OperationMonitoringForm.menuItem_Click(arg);
        }

        #endregion // CsvOutput

        /// <summary>
        /// 設定本体書込
        /// </summary>
        /// <param name="sendr"></param>
        /// <param name="e"></param>
        public void DownlodeEquipSetting_Click(object sendr, EventArgs e)
        {
            // Stops word playback, then writes the settings regardless of tab visibility or which
            // tab is active.
            if (WindowsManager.Instance.GetShowWindow() != null)
            {
                WindowsManager.Instance.GetShowWindow().StopWordPlaying();
            }

            // Unlike DownloadDevice_Click, this is not gated on the active tab.
            DownloadSetting();
        }

        /// <summary>
        /// 書込
        /// </summary>
        /// <param name="sendr"></param>
        /// <param name="e"></param>
        public void DownloadDevice_Click(object sendr, EventArgs e)
        {
            // Acts only when the tab control is visible, and chooses the setting or project write
            // by active tab. This path stops no playback.
            if (this.settingfiletab.Visible)
            {
                if (WindowsManager.Instance.GetActiveTab() == (int)TABINDEX.SETTING)
                {
                    DownloadSetting();    //書込処理
                }
                else if (WindowsManager.Instance.GetActiveTab() == (int)TABINDEX.PROJECT)
                {
                    DownloadProject();    //書込処理
                }
            }
        }

        /// <summary>
        /// プロジェクト書き込みボタン
        /// </summary>
        /// <param name="sendr"></param>
        /// <param name="e"></param>
        public void DownloadProject_Click(object sendr, EventArgs e)
        {
            // Every mode other than "NORMAL" takes this branch, not just "EASY".
            if (!context["MODE"].Equals("NORMAL"))
            {
                // Step and sound playback are stopped only when a project folder is set. Both
                // branches then stop word playback and write the project.
                if (ToolSetting.instance.ProjectFolder.ToString() != "")
                {
                    SettingSimplly.stepPlayStop();
                    SettingSimplly.soundPlayStop();
                }
                if (WindowsManager.Instance.GetShowWindow() != null)
                {
                    WindowsManager.Instance.GetShowWindow().StopWordPlaying();
                }
                // 書込処理
                DownloadProject();
                
            }
            //通常Win-PRO(SETTING.xml)用
            else
            {
                if (WindowsManager.Instance.GetShowWindow() != null)
                {
                    WindowsManager.Instance.GetShowWindow().StopWordPlaying();
                }
                // 書込処理
                DownloadProject();
            }
        }

        /// <summary>
        /// 吸上げ
        /// </summary>
        /// <param name="sendr"></param>
        /// <param name="e"></param>
        public void UploadedDevice_Click(object sendr, EventArgs e)
        {
            //通常Win-PRO(SETTING.xml)用
            if (context["MODE"].Equals("NORMAL"))
            {
                // In NORMAL mode the active tab decides: the setting tab reads settings, and the
                // project tab stops playback and reads the project. Any other tab does nothing.
                if (WindowsManager.Instance.GetActiveTab() == (int)TABINDEX.SETTING)
                {
                    UploadSetting();
                }

                else if (WindowsManager.Instance.GetActiveTab() == (int)TABINDEX.PROJECT)
                {
                    if (WindowsManager.Instance.GetShowWindow() != null)
                    {
                        WindowsManager.Instance.GetShowWindow().StopWordPlaying();
                    }
                    UploadProject();
                }
            }
            // 簡単モード
            else
            {
                // In every other mode, reading happens only when a project folder is set. With an
                // empty ProjectFolder the command does nothing.
                if (ToolSetting.instance.ProjectFolder.ToString() != "")
                {
                    SettingSimplly.stepPlayStop();
                    SettingSimplly.soundPlayStop();
                    UploadProject();
                }
            }
        }

        /// <summary>
        /// 差分吸上げ
        /// </summary>
        /// <param name="sendr"></param>
        /// <param name="e"></param>
        public void DifferenceUpload_Click(object sendr, EventArgs e)
        {
            // NORMAL mode gates on context["tabPageProject"] being "ON" rather than on
            // GetActiveTab, unlike the neighbouring commands.
            if (context["MODE"].Equals("NORMAL")) //通常モード
            {
                if (context["tabPageProject"].ToString() == "ON")
                {
                    if (WindowsManager.Instance.GetShowWindow() != null)
                    {
                        WindowsManager.Instance.GetShowWindow().StopWordPlaying();
                    }
                    DifferenceUploadProject();
                }
            }
            else //簡単モード
            {
                // The other modes require a project folder, exactly as in UploadedDevice_Click.
                if (ToolSetting.instance.ProjectFolder.ToString() != "")
                {
                    SettingSimplly.stepPlayStop();
                    SettingSimplly.soundPlayStop();
                    DifferenceUploadProject();
                }
            }
        }

        /// <summary>
        /// 終了
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void End_Click(object sender, EventArgs e)
        {
            // Close raises the form's closing events, so any unsaved-change handling attached to
            // them still runs.
            this.Close();
        }

        /// <summary>
        /// 編集メニューが表示される直前に実行されます。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void Edit_DropDownOpend(object sender, EventArgs e)
        {
            // Recomputed every time the Edit menu opens, so the items reflect the current window
            // and clipboard state.
            SubCtrlBase showInterL = WindowsManager.Instance.GetShowWindow();
            if (showInterL != null)
            {
                // Copy and paste can only be enabled when the shown window is EDITPROGRAMFORM and
                // maintenanceForm is hidden. Any other window, or no window, disables both.
                if ((int)WINDOW_ID.EDITPROGRAMFORM == (int)WindowsManager.Instance.ShowWindowID && (this.maintenanceForm.Visible == false))
                {
                    // Copy also needs the program form to report an existing program, then takes
                    // the shown window's CanCopy. For example, with a program present and CanCopy
                    // false, copy stays disabled.
                    if (WindowsManager.Instance.GetWindow(WINDOW_ID.PROGRAMFORM).GetProgramExist() == false)
                    {
                        this.itemCopy.Enabled = false;
                    }
                    else
                    {
                        this.itemCopy.Enabled = showInterL.CanCopy;
                    }
                    // Paste likewise needs the program form to report clipboard data, then takes
                    // CanPaste.
                    if (WindowsManager.Instance.GetWindow(WINDOW_ID.PROGRAMFORM).GetClipBoardExist() == false)
                    {
                        this.itemPaste.Enabled = false;
                    }
                    else
                    {
                        this.itemPaste.Enabled = showInterL.CanPaste;
                    }
                }
                else
                {
                    this.itemCopy.Enabled = false;
                    this.itemPaste.Enabled = false;
                }
            }
            else
            {
                this.itemCopy.Enabled = false;
                this.itemPaste.Enabled = false;
            }
        }

        /// <summary>
        /// [編集]-[コピー]をクリックした際に呼び出されます。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void Copy_Click(object sender, EventArgs e)
        {
            // Playback is stopped before copying. With no shown window the click does nothing.
            SubCtrlBase subForm = WindowsManager.Instance.GetShowWindow();
            if (subForm != null)
            {
                subForm.StopWordPlaying();
                subForm.Copy();
            }
        }

        /// <summary>
        /// [編集]-[ペースト]をクリックした際に呼び出されます。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void Paste_Click(object sender, EventArgs e)
        {
            // Mirrors Copy_Click: playback stops before the paste, and there is no action without
            // a shown window.
            SubCtrlBase subForm = WindowsManager.Instance.GetShowWindow();
            if (subForm != null)
            {
                subForm.StopWordPlaying();
                subForm.Paste();
            }
        }

        /// <summary>
        /// 基本メニュー:接続ボタン クリック時処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void ConDetection_Click(object sender, EventArgs e)
        {
            // Errors from search or connection are only logged; the user gets no error dialog from
            // this handler.
            try
            {
                if (WindowsManager.Instance.GetShowWindow() != null)
                {
                    WindowsManager.Instance.GetShowWindow().StopWordPlaying();
                }

                DetectAndConnectSync();
            }
            catch (Exception ex)
            {
                LoggingHelper.ErrorLog(ex);
            }
        }

        /// <summary>
        /// A one-shot idle handler. It unsubscribes itself first, so it runs only once, then
        /// re-enables and activates the main form.
        /// </summary>
        private void Application_Idle(object sender, EventArgs e)
        {
            Application.Idle -= Application_Idle;
            Program.MainForm.Enabled = true;
            Program.MainForm.Activate();
        }

        /// <summary>
        /// Returns whether the mode change may proceed.
        /// </summary>
        private bool ConfirmChangeMode()
        {
            // Confirmation is needed only in "NORMAL" mode on a screen other than the four listed
            // ids. For example, NORMAL on "E-006" shows the dialog, while NORMAL on "C-002", or
            // any other mode, returns true without asking.
            if ((context["MODE"].Equals("NORMAL")) && ((context["ScreenId"].ToString() != "C-001")
                                                        && (context["ScreenId"].ToString() != "C-002") && (context["ScreenId"].ToString() != "C-003") && (context["ScreenId"].ToString() != "C-004")))
            {
                StringBuilder sb = new StringBuilder();
                // The message is MSG_00014 on its own line followed by MSG_00049. Any result other
                // than OK refuses the change.
                sb.AppendLine(EV700Manager.Language.Resource.MSG_00014).Append(Resource.MSG_00049);
                using (ConfirmDialog confirmdlg = new ConfirmDialog(sb.ToString(), Resource.INF_00299, Resource.INF_00095, string.Empty, null))
                {
                    if (confirmdlg.ShowDialog() != DialogResult.OK)
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// 検索から通信接続までの動作を呼び出します。
        /// </summary>
        private void DetectAndConnectAsync()
        {
            // Runs DetectAndConnectSync on the calling thread and logs any exception instead of
            // rethrowing it.
            try
            {
                DetectAndConnectSync();
            }
            catch (Exception ex)
            {
                LoggingHelper.ErrorLog(ex);
            }
        }

        /// <summary>
        /// A null from Detect (dialog cancelled or no result) ends the flow silently.
        /// </summary>
        private void DetectAndConnectSync()
        {
            //端末検索
            TargetInfo myInfo = Detect();
            if (myInfo != null)
            {
                //接続
                if (Connect(myInfo))
                {
                    // TargetList is updated only after Connect succeeds, so a failed connection
                    // keeps the previous target.
                    TargetList.instance.TargetInfo = myInfo;
                    checkConnectedDeviceSetting(TargetList.instance.TargetInfo);
                }
            }
        }

        /// <summary>
        /// バージョン確認後に接続し、接続できた場合はデバイス設定を適用します。
        /// </summary>
        private void VersionUpAndConnect()
        {
            try
            {
                // && short-circuits: Connect runs only if VersionUp returned true. It connects to
                // TargetList's existing target, whose control port and firmware version VersionUp
                // has just refreshed.
                if (VersionUp() && Connect(TargetList.instance.TargetInfo))
                {
                    //接続完了時にデバイス設定を適用する.
                    checkConnectedDeviceSetting(TargetList.instance.TargetInfo);
                }
            }
            catch (Exception ex)
            {
                LoggingHelper.ErrorLog(ex);
            }
        }

        /// <summary>
        /// DetectAndConnect途中から呼ばれます。
        /// </summary>
        /// <returns></returns>
        private TargetInfo Detect()
        {
            // Fresh, empty collections are passed to the search dialog on every call.
            TCPIPSettingCollection foundTargets = new TCPIPSettingCollection();
            TCPIPSettingCollection disabledTargets = new TCPIPSettingCollection();
            IPSettingCtrl dlg = new IPSettingCtrl(foundTargets, disabledTargets);
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                if (dlg.TargetResult != null)
                {
                    // A new TargetInfo is built from the dialog result. IP address, subnet mask
                    // and gateway are copied only for a non-wide-area target; ports and firmware
                    // version are always copied.
                    TargetInfo myInfo = new TargetInfo();
                    myInfo.IsWideArea = dlg.TargetResult.IsWideArea;
                    if (!myInfo.IsWideArea)
                    {
                        myInfo.IpAddress = dlg.TargetResult.HostAddress;
                        myInfo.SubnetMask = dlg.TargetResult.SubnetMask;
                        myInfo.DefaultGW = dlg.TargetResult.DefaultGW;
                    }
                    myInfo.HttpPort = dlg.TargetResult.WebPortNo;//Http使用しない項目
                    myInfo.ControlPort = dlg.TargetResult.ControlPortNo;
                    myInfo.FtpControlPort = dlg.TargetResult.FTPControlPortNo;
                    myInfo.FtpDataPort = dlg.TargetResult.FTPDataPortNo;
                    myInfo.FirmVersion = dlg.TargetResult.VersionNo;
                    //FWバージョンのみ、ステータス更新を有効化しておく。
                    TargetStatus.Instance.FirmwareVersion = myInfo.FirmVersionString;
                    return myInfo;
                }
            }
            return null;//検索用ダイアログが、成功しなかった場合null
        }

        /// <summary>
        /// VersionUpAndConnect途中から呼ばれます。
        /// </summary>
        /// <returns></returns>
        private bool VersionUp()
        {
            TCPIPSettingCollection foundTargets = new TCPIPSettingCollection();
            // The dialog is opened against the current target's IP and control port. The port must
            // fit in a ushort (0 to 65535), or Convert.ToUInt16 throws, which VersionUpAndConnect
            // logs.
            IPSettingCtrl dlg = new IPSettingCtrl(TargetList.instance.TargetInfo.IpAddress, Convert.ToUInt16(TargetList.instance.TargetInfo.ControlPort));
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                // On OK, only the control port and firmware version of the existing target are
                // overwritten; its address fields stay as they were.
                TargetList.instance.TargetInfo.ControlPort = dlg.TargetResult.ControlPortNo;
                TargetList.instance.TargetInfo.FirmVersion = dlg.TargetResult.VersionNo;
                //--- 「FWバージョン」のみ、ステータス更新を有効化しておく。
                TargetStatus.Instance.FirmwareVersion = TargetList.instance.TargetInfo.FirmVersionString;
                return true;
            }
            return false;
        }

        //トランザクション処理非同期のコールバック
        private void NotifyVersionAsync(uint versionNo, ushort controlPortNo, bool success)
        {
            // Queues NotifyVersionSync with Normal priority on the dispatcher of the thread that
            // invokes this callback, and returns without waiting for it.
            System.Windows.Threading.Dispatcher.CurrentDispatcher.BeginInvoke(DispatcherPriority.Normal, new Action<uint, ushort, bool>(NotifyVersionSync), versionNo, controlPortNo, success);        
        }

        private void NotifyVersionSync(uint versionNo, ushort portNo, bool success)
        {
            // The connecting dialog is hidden and closed first, whatever the outcome below.
            if (this.ConnectingDlg != null)
            {
                this.ConnectingDlg.Visible = false;
                this.ConnectingDlg.FormClose();
            }

            //toaadminのクライアント端末においてのみVersionのバイパスを許可
            if (DataBanker.GetInstance().Contains("toaadmin"))
            {
                //退避
                TargetList.instance.TargetInfo.ControlPort = portNo;
                TargetList.instance.TargetInfo.FirmVersion = versionNo;
                //FWバージョンのみ、ステータス更新を有効化しておく。
                TargetStatus.Instance.FirmwareVersion = TargetList.instance.TargetInfo.FirmVersionString;

                if (Connect(TargetList.instance.TargetInfo))
                {
                    //接続完了時にデバイス設定を適用する.
                    checkConnectedDeviceSetting(TargetList.instance.TargetInfo);
                }
                return;
            }

            // A version of 0 shows the mismatch dialog with true, and a nonzero version below
            // Identification.FirmVersion shows it with false. For example, if the required value
            // were 200, a report of 150 takes the false path and 200 connects. Neither mismatch
            // path updates TargetInfo.
            if (versionNo == 0)
            {
                VersionUnmatchDlg(true);
            }
            else if (versionNo < Identification.FirmVersion)
            {
                VersionUnmatchDlg(false);
            }
            else
            {
                //退避
                TargetList.instance.TargetInfo.ControlPort = portNo;
                TargetList.instance.TargetInfo.FirmVersion = versionNo;
                //FWバージョンのみ、ステータス更新を有効化しておく。
                TargetStatus.Instance.FirmwareVersion = TargetList.instance.TargetInfo.FirmVersionString;

                if (Connect(TargetList.instance.TargetInfo))
                {
                    //接続完了時にデバイス設定を適用する.
                    checkConnectedDeviceSetting(TargetList.instance.TargetInfo);
                }
            }
        }
    }
}
