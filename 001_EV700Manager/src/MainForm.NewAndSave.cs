/*
 * Creates new setting and project data, saves the settings file or the project (in place or to
 * another folder), loads a downloaded project, and reports the end of an FTP transfer. Before new
 * data is created, the active tab decides whether ConfirmOnProjectChange or ConfirmOnSettingChange
 * may first save or discard current edits. A SaveFileDialog then picks the target folder, the
 * shared singletons (ToolSetting.instance, TargetConfig, ProjectConfig) are reset and written out,
 * and the edit copies held in this.context are rebuilt from them. The methods share the context
 * keys "flgFileNG", "ScreenId", "DISPLAY" and "MODE", the folder fields of ToolSetting.instance,
 * and the "LastAccessFolder" profile entry. The FTP completion callback runs off the UI thread and
 * hands the result message back to it through Invoke.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using MELDARIA.WPFHelper;
using EV700Manager.Common;
using EV700Manager.UI;
using EV700Manager.Main;
using EV700Manager.Language;
using EV700Manager.FileManagementUnit;
using EV700Manager.DataManagementUnit;
using System.IO;
using System.Linq;

namespace EV700Manager
{
    /// <summary>
    /// 設定管理ツールの基Form
    /// </summary>
    public partial class MainForm : Form
    {
        #region <<-- 各ボタン押下処理 -->>

        #region 固定ボタン

        /// <summary>
        /// [定型文ボタン押下処理]
        /// </summary>
        private void CreateNewSettingData()
        {
            // Only when settingfiletab is visible are there edits to guard. Active tab 1 goes
            // through ConfirmOnProjectChange and any other tab through ConfirmOnSettingChange. A
            // false from either ends the method before the save dialog opens, so nothing is reset.
            if (settingfiletab.Visible)
            {
                // GetActiveTab() == 1 picks the project check. Every other tab index falls to the
                // settings check in the else branch.
                if (WindowsManager.Instance.GetActiveTab() == 1)
                {
                    if (false == this.ConfirmOnProjectChange(Language.Resource.MSG_00019))
                    {
                        return;
                    }
                }
                else
                {
                    if (false == this.ConfirmOnSettingChange(Language.Resource.MSG_00019))
                    {
                        return;
                    }
                }
            }


            // ファイル保存ダイアログのインスタンス生成
            SaveFileDialog dlg = new SaveFileDialog();

            // ファイル保存ダイアログの各プロパティ値をセット
            dlg.AddExtension = false;
            // CheckFileExists is false so the user can type a file name that does not exist yet.
            // Only the folder part of the chosen path is used afterwards. SettingFileDialog_OK is
            // attached to FileOk, and a CancelEventHandler there can set e.Cancel to keep the
            // dialog open.
            dlg.CheckFileExists = false;
            dlg.CheckPathExists = true;
            dlg.FileName = settingFileName;
            dlg.FileOk += new CancelEventHandler(this.SettingFileDialog_OK);
            dlg.CreatePrompt = false;
            // The dialog's own overwrite prompt is off because the existing-file question is asked
            // after the dialog closes, through ConfirmDialog with MSG_00016.
            dlg.OverwritePrompt = false;
            // A filter has the form "label|pattern". Here the pattern is settingFileName itself,
            // so the dialog lists only files with exactly that name.
            dlg.Filter = Resource.INF_00009 + @"|" + settingFileName;
            dlg.Title = Resource.INF_00009;
            // Choice of start folder: if CurrentFolder is empty, ProjectFolder is used when set,
            // otherwise the saved LastAccessFolder profile value, which falls back to the Personal
            // folder. If CurrentFolder is set, Pro_CurFolder is used rather than CurrentFolder.
            // CreateNewProjectData applies the same rule with the two folders swapped.
            if (DataManagementUnit.ToolSetting.instance.CurrentFolder.Equals(""))
            {
                if (DataManagementUnit.ToolSetting.instance.ProjectFolder.Equals(""))
                {
                    dlg.InitialDirectory = ProfileHelper.GetProfileString(m_sAppNameForSettings, m_sKeyNameForSettings, "LastAccessFolder", Environment.GetFolderPath(Environment.SpecialFolder.Personal));
                }
                else
                {
                    dlg.InitialDirectory = DataManagementUnit.ToolSetting.instance.ProjectFolder;
                }
            }
            else
            {
                dlg.InitialDirectory = DataManagementUnit.ToolSetting.instance.Pro_CurFolder;
            }
            // Whichever folder was chosen may no longer exist on disk, so a missing path falls
            // back to the Personal folder.
            if (!Directory.Exists(dlg.InitialDirectory))
            {
                dlg.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            }

            // ファイル保存ダイアログを表示し「保存」ボタン押下時の処理
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                // 新規作成先フォルダ名を保持
                string folderName = Path.GetDirectoryName(dlg.FileName);

                // 選択したフォルダ内に設定ファイルがあるかどうかを取得
                if (SettingControlManager.IsFileExist(folderName) == true)
                {
                    // 確認ダイアログのインスタンス生成
                    using (ConfirmDialog dlg2 = new ConfirmDialog(Resource.MSG_00016, Resource.INF_00392, Resource.INF_00393))
                    {
                        // 確認ダイアログを表示し「変更しない」ボタン押下時の処理
                        if (dlg2.ShowDialog() != DialogResult.OK)
                        {
                            // Any answer other than OK leaves CurrentFolder, the profile and
                            // TargetConfig unchanged.
                            return;
                        }
                    }
                }

                // 新規作成フォルダに応じて情報を初期化
                DataManagementUnit.ToolSetting.instance.CurrentFolder = folderName;
                // The folder is stored in the profile before the file is written, so the next
                // dialog opens here even if the write below fails.
                ProfileHelper.WriteProfileString(m_sAppNameForSettings, m_sKeyNameForSettings, "LastAccessFolder", DataManagementUnit.ToolSetting.instance.CurrentFolder);
                // TargetConfig is reset before the edit copies below are cloned from it, so those
                // copies start from the reset values and not from the previous file.
                TargetConfig.Instance.Initialize();

                // 設定情報ファイルの作成
                if (SettingControlManager.WriteSetting(Path.Combine(folderName, settingFileName)) == false)
                {
                    // 「設定情報ファイル作成」の失敗メッセージダイアログを表示
                    using (Confirm1Dialog dlg2 = new Confirm1Dialog(Resource.MSG_00124, Resource.INF_00332))
                    {
                        // Shows MSG_00124 when WriteSetting reports failure.
                        dlg2.ShowDialog();
                    }
                    // Returns before the context and tab reset. CurrentFolder, the profile entry
                    // and the TargetConfig reset done above stay as they are.
                    return;
                }

                // 最終の結果が残ったままだと新規作成時に書き戻しが発生するため、ここで表示しているフォームのデータをクリアする
                if (WindowsManager.Instance.ShowWindowID != WINDOW_ID.NONE)
                {
                    // WINDOW_ID.NONE means no sub-window is shown, so DispDataSet(false) is called
                    // only when there is a window to clear.
                    WindowsManager.Instance.GetWindow(WindowsManager.Instance.ShowWindowID).DispDataSet(false);
                }

                // 初期化
                this.context["ScreenId"] = "E-001";
                // The settings tab is reset after "ScreenId" is stored in the context. "DISPLAY"
                // and FirstDisplay are then set just as CreateNewProjectData sets them.
                settingfiletab.SettingTab_Init();
                this.context["DISPLAY"] = "NEW";
                this.FirstDisplay = true;

                // 放送条件情報を初期化
                if (this.context.Contains("editBroadcast") == true)
                {
                    // Each of the six edit entries (broadcast, system, network, streaming,
                    // wake-up, control out) is replaced by a new object. The old edit object
                    // therefore does not carry over into the new data.
                    this.context.Remove("editBroadcast");
                }
                // Clone copies from its argument into the object it is called on, as the snapshot
                // and restore in OpenDownLoadProjectData show. Each edit copy therefore gets the
                // current TargetConfig section.
                this.context["editBroadcast"] = new BroadcastSetting();
                ((BroadcastSetting)this.context["editBroadcast"]).Clone(TargetConfig.Instance.BroadcastSetting);

                // システム設定情報を初期化
                if (this.context.Contains("editSystem") == true)
                {
                    this.context.Remove("editSystem");
                }
                this.context["editSystem"] = new SystemSetting();
                ((SystemSetting)this.context["editSystem"]).Clone(TargetConfig.Instance.SystemSetting);

                // ネットワーク設定情報を初期化
                if (this.context.Contains("editNetwork") == true)
                {
                    this.context.Remove("editNetwork");
                }
                this.context["editNetwork"] = new DataManagementUnit.NetworkSetting();
                ((DataManagementUnit.NetworkSetting)this.context["editNetwork"]).Clone(TargetConfig.Instance.NetworkSetting);

                // ストリーミングの初期化
                if (this.context.Contains("editStreaming") == true)
                {
                    this.context.Remove("editStreaming");
                }
                this.context["editStreaming"] = new StreamingSetting();
                ((StreamingSetting)this.context["editStreaming"]).Clone(TargetConfig.Instance.StreamingSetting);

                // WakeupMode設定情報を初期化
                if (this.context.Contains("editWakeUp") == true)
                {
                    this.context.Remove("editWakeUp");
                }
                this.context["editWakeUp"] = new WakeUpMode();
                ((WakeUpMode)this.context["editWakeUp"]).Clone(TargetConfig.Instance.WakeUpMode);

                // 制御出力設定情報を初期化
                if (this.context.Contains("editControl") == true)
                {
                    this.context.Remove("editControl");
                }
                this.context["editControl"] = new ControlOut();
                ((ControlOut)this.context["editControl"]).Clone(TargetConfig.Instance.ControlOut);

                // btnDynamic005 and PermanentFsaveEnabled are set before DispSubForm, so the
                // redrawn sub-form sees them already enabled.
                this.btnDynamic005.Enabled = true;
                this.PermanentFsaveEnabled = true;

                // DispSubForm runs last, after the context, the tab and all six edit copies have
                // been rebuilt.
                DispSubForm();
            }
        }

        /// <summary>
        /// <設定情報保存確認処理>
        /// </summary>
        /// <param name="message">メッセージ文</param>
        /// <returns>処理の成否</returns>
        public bool ConfirmOnSettingChange(string message = null)
        {
            // After a failed settings write, "flgFileNG" holds true, and true.ToString() is
            // "True". Whatever the edits, the method then shows MSG_00128 and returns false, so no
            // new or other data can replace the current data. A later successful SaveSettingFile
            // sets the flag back to false.
            if (context["flgFileNG"].ToString() == true.ToString())
            {
                using (Confirm1Dialog dlgConfirm = new Confirm1Dialog(Resource.MSG_00128, Resource.INF_00332))
                {
                    dlgConfirm.ShowDialog();
                    return false;
                }
            }

            // 値変更チェック対象の画面を列挙
            bool changed = false;
            // Only these four windows are checked for changes. Edits that exist only in windows
            // outside this list do not bring up the save prompt.
            List<WINDOW_ID> flagSels = new List<WINDOW_ID>();
            flagSels.Add(WINDOW_ID.BROADCASTINGSYSTEM);
            flagSels.Add(WINDOW_ID.NETWORKSETTING);
            flagSels.Add(WINDOW_ID.STREAMING);
            flagSels.Add(WINDOW_ID.CONTROLSETTINGFORM);

            // 値変更チェック
            foreach (WINDOW_ID flgSel in flagSels)
            {
                SubCtrlBase frm = WindowsManager.Instance.GetWindow(flgSel);
                // A window that GetWindow returns as null is skipped. The first window whose
                // CheckData reports a change stops the scan.
                if (frm != null && frm.CheckData())
                {
                    // One changed window is enough to show the prompt, so the remaining windows
                    // are not checked.
                    changed = true;
                    break;
                }
            }

            // 値が変更されていたらダイアログを表示
            DialogResult result = DialogResult.No;
            // When nothing changed, result stays No. The No branch then still resets the edit
            // copies and redraws the shown window, and the method returns true.
            if (changed)
            {
                // Yes, No and Cancel arrive as DialogResult values. The caller's message, for
                // example MSG_00019 from the create-new paths, is the question text.
                using (Confirm3Dialog dialog = new Confirm3Dialog(message, Resource.INF_00392, Resource.INF_00393, Resource.INF_00095))
                {
                    result = dialog.ShowDialog();
                }
            }

            // ダイアログの選択結果を返す
            switch (result)
            {
                case DialogResult.Yes:
                    // Yes: the shown window's DispDataSave(true, true) must succeed first, and
                    // then SaveSettingFile(false) writes to CurrentFolder. Only a full success
                    // returns true. A failed check or a failed write returns false, so the caller
                    // stops.
                    if (WindowsManager.Instance.GetWindow(WindowsManager.Instance.ShowWindowID).DispDataSave(true, true))
                    {
                        if (!this.SaveSettingFile(false))
                        {
                            // SaveSettingFile has already set the flag on failure. Setting it
                            // again here keeps the later MSG_00128 block in force.
                            this.context["flgFileNG"] = true;

                            using (Confirm1Dialog dlg = new Confirm1Dialog(Resource.MSG_00124, Resource.INF_00332))
                            {
                                dlg.ShowDialog();
                            }
                        }
                        else
                        {
                            return true;
                        }
                    }
                    // 保存できなかった場合は処理を中断する
                    return false;
                // No: each of the six edit copies is overwritten from TargetConfig, which throws
                // away unsaved edits before the caller moves on.
                case DialogResult.No:
                    ((BroadcastSetting)this.context["editBroadcast"]).Clone(DataManagementUnit.TargetConfig.Instance.BroadcastSetting);
                    ((SystemSetting)this.context["editSystem"]).Clone(DataManagementUnit.TargetConfig.Instance.SystemSetting);
                    ((DataManagementUnit.NetworkSetting)this.context["editNetwork"]).Clone(TargetConfig.Instance.NetworkSetting);
                    ((StreamingSetting)this.context["editStreaming"]).Clone(DataManagementUnit.TargetConfig.Instance.StreamingSetting);
                    ((WakeUpMode)this.context["editWakeUp"]).Clone(TargetConfig.Instance.WakeUpMode);
                    ((ControlOut)this.context["editControl"]).Clone(TargetConfig.Instance.ControlOut);

                    // Redraws the shown window from the edit copies just restored.
                    WindowsManager.Instance.GetShowWindow().DispDataSet(false);
                    return true;
                // Cancel, and any result not handled above, returns false so the caller aborts.
                case DialogResult.Cancel:
                default:
                    return false;
            }
        }

        /// <summary>
        /// [再生定義ボタン押下処理]
        /// </summary>
        private void CreateNewProjectData()
        {
            // 設定画面かプロジェクト定義画面かの判定でConfimDialogのメソッドを呼び分け
            if (settingfiletab.Visible)
            {
                // Same guard as CreateNewSettingData: project tab 1 uses ConfirmOnProjectChange,
                // any other tab uses ConfirmOnSettingChange.
                if (WindowsManager.Instance.GetActiveTab() == 1) // プロジェクト定義画面
                {
                    if (false == this.ConfirmOnProjectChange(Language.Resource.MSG_00019))
                    {
                        return;
                    }
                }
                else  // 設定画面
                {
                    if (false == this.ConfirmOnSettingChange(Language.Resource.MSG_00019))
                    {
                        return;
                    }
                }
            }

            // ファイル保存ダイアログのインスタンス生成
            SaveFileDialog dlgSaveFile = new SaveFileDialog();

            // ファイル保存ダイアログの各プロパティ値をセット
            dlgSaveFile.AddExtension = false;
            dlgSaveFile.CheckFileExists = false;
            dlgSaveFile.CheckPathExists = true;
            dlgSaveFile.FileName = articleFileName;
            // ProjectFileDialog_OK can veto the chosen path by cancelling FileOk.
            dlgSaveFile.FileOk += new CancelEventHandler(this.ProjectFileDialog_OK);
            dlgSaveFile.CreatePrompt = false;
            dlgSaveFile.OverwritePrompt = false;
            // The pattern part is articleFileName, so only project files with that exact name are
            // listed.
            dlgSaveFile.Filter = Resource.INF_00017 + @"|" + articleFileName;
            dlgSaveFile.Title = Resource.INF_00017;
            // ファイル保存ダイアログの初期設定
            if (DataManagementUnit.ToolSetting.instance.ProjectFolder.Equals(""))
            {
                // Mirror of the settings rule: with ProjectFolder empty, CurrentFolder is used if
                // set, otherwise LastAccessFolder. With ProjectFolder set, Pro_CurFolder is used.
                if (DataManagementUnit.ToolSetting.instance.CurrentFolder.Equals(""))
                {
                    dlgSaveFile.InitialDirectory = ProfileHelper.GetProfileString(m_sAppNameForSettings, m_sKeyNameForSettings, "LastAccessFolder", Environment.GetFolderPath(Environment.SpecialFolder.Personal));
                }
                else
                {
                    dlgSaveFile.InitialDirectory = DataManagementUnit.ToolSetting.instance.CurrentFolder;
                }
            }
            else
            {
                dlgSaveFile.InitialDirectory = DataManagementUnit.ToolSetting.instance.Pro_CurFolder;
            }
            // Falls back to the Personal folder when the chosen start folder is missing.
            if (!Directory.Exists(dlgSaveFile.InitialDirectory))
            {
                dlgSaveFile.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            }

            // ファイル保存ダイアログを表示し「保存」ボタン押下時の処理
            if (DialogResult.OK == dlgSaveFile.ShowDialog())
            {
                // 選択したフォルダ名から「\」以下を削除
                string folderName = Path.GetDirectoryName(dlgSaveFile.FileName);

                // 選択したフォルダ内に定義ファイルがあるかどうかを取得
                if (ProjectFileControlManager.IsProjectExist(folderName + @"\") == true)
                {
                    // 確認ダイアログのインスタンス生成
                    using (ConfirmDialog dlgConfirm = new ConfirmDialog(Resource.MSG_00017, Resource.INF_00392, Resource.INF_00393))
                    {
                        // 確認ダイアログを表示し「はい」ボタン押下時の処理
                        if (DialogResult.OK != dlgConfirm.ShowDialog())
                        {
                            // Declining leaves the target folder and every configuration object
                            // unchanged.
                            return;
                        }

                        // 定義ファイルの削除
                        if (ProjectFileControlManager.DeleteProject(folderName) == false)
                        {
                            // 定義作成の失敗メッセージダイアログを表示
                            using (Confirm1Dialog dlg2 = new Confirm1Dialog(Resource.MSG_00124, Resource.INF_00332))
                            {
                                // The existing project files could not be deleted.
                                dlg2.ShowDialog();
                            }
                            // Returns before any reset, so the open project stays loaded.
                            return;
                        }
                    }
                }

                // プロジェクト情報を新確で情報を再設定する（表示更新はない）
                ProjectConfig.Instance.Initialize();
                // ProjectConfig, ErrorBusyList and DisplayInfo are reset, and the shown window
                // reloads, before WriteFile. If the write then fails, these resets remain while
                // ProjectFolder still names the old folder.
                ErrorBusyList.Instance.Initialize();

                /*---------------------------------------------*/
                /*  表シート情報設定ファイルを初期化                 */
                /*---------------------------------------------*/
                DisplayInfo.instance.Initialize();

                // データ保持を解除
                context.Remove("STRPRGSCREENID");

                // 最終の結果が残ったままだと新規作成時に書き戻しが発生するため、ここで表示しているフォームのデータをクリアする
                /*---------------------------------------------*/
                /* 表示中のWindowのデータを設定情報クラスから取得  */
                /*---------------------------------------------*/
                WindowsManager.Instance.ShowWindowLoadData();

                // 定義ファイルの作成
                if (ProjectFileControlManager.WriteFile(folderName + @"\") == false)
                {
                    // 定義作成の失敗メッセージダイアログを表示
                    using (Confirm1Dialog dlg2 = new Confirm1Dialog(Resource.MSG_00124, Resource.INF_00332))
                    {
                        // Shows MSG_00124 when WriteFile reports failure.
                        dlg2.ShowDialog();
                    }
                    // Returns without changing ProjectFolder or the profile entry.
                    return;
                }
                // ProjectFolder and LastAccessFolder change only after the new files were written.
                DataManagementUnit.ToolSetting.instance.ProjectFolder = folderName;
                ProfileHelper.WriteProfileString(m_sAppNameForSettings, m_sKeyNameForSettings, "LastAccessFolder", folderName);

                // 最終の結果が残ったままだと新規作成時に書き戻しが発生するため、ここで表示しているフォームのデータをクリアする
                // ここに来た時点でプロジェクト画面にいることが保障されているので、アクティブだけみればいい
                if (WindowsManager.Instance.ShowWindowID != WINDOW_ID.NONE)
                {
                    // Clears the shown form only when a window is shown (not WINDOW_ID.NONE).
                    WindowsManager.Instance.GetWindow(WindowsManager.Instance.ShowWindowID).DispDataSet(false);
                }

                // The project tab is reset after "ScreenId" is set to "E-006", the same value
                // OpenDownLoadProjectData uses.
                this.context["ScreenId"] = "E-006";
                settingfiletab.ProjectTab_Init();
                this.context["DISPLAY"] = "NEW";
                this.FirstDisplay = true;

                /*---------------------------------------------*/
                /* 登録ボタン表示処理                             */
                /*---------------------------------------------*/

                this.btnDynamic005.Enabled = true;
                // PermanentFsaveEnabled is turned on before DispSubForm redraws.
                this.PermanentFsaveEnabled = true;

                // DispSubForm runs after the tab reset and the FirstDisplay flag.
                DispSubForm();

                // PermanentSaveEnabled is set false only after DispSubForm, so the value left
                // after a new project is false.
                this.PermanentSaveEnabled = false;

                // プログラム定義を開いてDELETE登録ボタンがTrueのままだった場合の対策
                ((ProgramForm)WindowsManager.Instance.GetWindow(WINDOW_ID.PROGRAMFORM)).BtnDeleteFalse();
            }
        }

        /// <summary>
        /// [定義ファイル読み込みボタン押下処理]
        /// </summary>
        /// <returns></returns>
        public bool OpenDownLoadProjectData(string dir)
        {
            // Starts true, but is overwritten straight away by CheckEvFile. The value returned is
            // the result of the last step that ran.
            bool bRet = true;

            // 読み込んだ定義ファイルをチェック
            bRet = ProjectFileControlManager.CheckEvFile(dir + @"\");
            // If the file check fails, the method returns false without touching ProjectConfig or
            // any UI state.
            if (bRet)
            {
                // 表示の切り替え前にクローンしておく
                var prejec = new ProjectConfig();
                // The snapshot is taken before Initialize wipes the singleton, so a failed read
                // can be undone.
                prejec.Clone(ProjectConfig.Instance);

                // 自分自身のProjectConfigに既存のProjectConfig情報を初期化
                // UI情報を更新するため定義ファイル読み込みよりも前に実行する
                ProjectConfig.Instance.Initialize();

                // 指定されたパス（プロジェクトフォルダ）のプロジェクトファイルを読み込む
                bRet = ProjectFileControlManager.ReadFile(dir + @"\");
                // The download time is written only after a successful read. A failure in either
                // step leads to the rollback in the else branch.
                if (bRet)
                {
                    // DateTimeを更新
                    bRet = ProjectFileControlManager.WriteArticleDownloadTime(dir + @"\");
                }
                // Every step below runs only when both the read and the time update succeeded.
                if (bRet)
                {
                    // Busy list and display info are reset for the newly loaded project.
                    ErrorBusyList.Instance.Initialize();
                    /*---------------------------------------------*/
                    /*  表シート情報設定ファイルを初期化                 */
                    /*---------------------------------------------*/
                    DisplayInfo.instance.Initialize();

                    // 最終の結果が残ったままだと新規作成時に書き戻しが発生するため、ここで表示しているフォームのデータをクリアする
                    /*---------------------------------------------*/
                    /* 表示中のWindowのデータを設定情報クラスから取得  */
                    /*---------------------------------------------*/
                    if (WindowsManager.Instance.ShowWindowID != WINDOW_ID.NONE)
                    {
                        // Clears the shown form when any window is shown.
                        WindowsManager.Instance.GetWindow(WindowsManager.Instance.ShowWindowID).DispDataSet(false);
                    }

                    // 正常に定義ファイルを読み込んだのでファイルパスを保持する
                    DataManagementUnit.ToolSetting.instance.ProjectFolder = dir;
                    // ProjectFolder and LastAccessFolder are taken from dir only after a
                    // successful load.
                    ProfileHelper.WriteProfileString(m_sAppNameForSettings, m_sKeyNameForSettings, "LastAccessFolder", dir);

                    // 再生定義に応じて情報を初期化
                    this.context["ScreenId"] = "E-006";
                    // "ScreenId" is set to "E-006" before ProjectTab_Init, the same order
                    // CreateNewProjectData uses.
                    settingfiletab.ProjectTab_Init();
                    
                    // 画面遷移した際に、メモリとしてのデータを残す必要がないため除外する
                    context.Remove("STRPRGSCREENID");

                    // FirstDisplay is set before ShowWindowLoadData and DispSubForm.
                    this.FirstDisplay = true;

                    /*---------------------------------------------*/
                    /* 現在表示されているWindowにデータをロードする         */
                    /*---------------------------------------------*/
                    WindowsManager.Instance.ShowWindowLoadData();

                    // 登録ボタン表示処理
                    this.PermanentFsaveEnabled = true;
                    // DispSubForm redraws after the shown window has loaded the new project.
                    // BtnDeleteFalse on the program form follows it.
                    DispSubForm();
                    ((ProgramForm)WindowsManager.Instance.GetWindow(WINDOW_ID.PROGRAMFORM)).BtnDeleteFalse();
                }
                else
                {
                    // 一部でも失敗していた場合はProjectConfigを元に戻す
                    ProjectConfig.Instance.Initialize();
                    // Rollback: Initialize clears the singleton, then Clone copies the snapshot
                    // back in. ErrorBusyList and DisplayInfo were not reset on this path, so they
                    // need no restore.
                    ProjectConfig.Instance.Clone(prejec);
                }
            }
            // Returns false if CheckEvFile, ReadFile or WriteArticleDownloadTime failed, otherwise
            // true.
            return bRet;
        }

        /// <summary>
        /// <プロジェクトチェンジ確認>
        /// </summary>
        /// <param name="message"></param>
        /// <returns>True/False</returns>
        public bool ConfirmOnProjectChange(string message = null)
        {
            // 入力値をチェック
            if (false == WindowsManager.Instance.GetShowWindow().DispDataSave(false, false))
            {
                // Unlike the settings check, no question is asked. The shown window's
                // DispDataSave(false, false) alone decides, and a failure blocks the change.
                return false;
            }

            // 画面を再描画
            WindowsManager.Instance.GetShowWindow().DispDataSet(false);

            // Returns true once the shown window has been redrawn with DispDataSet(false).
            return true;
        }

        /// <summary>
        /// <設定情報保存処理>
        /// </summary>
        /// <param name="askFolderName"></param>
        /// <returns>True/False</returns>
        private bool SaveSettingFile(bool askFolderName)
        {
            // Stays false when the user cancels the dialog or declines to overwrite. In those
            // cases nothing is written and the flag is not changed.
            bool flg = false;

            // True means save-as: choose a folder. False means write to the current CurrentFolder.
            if (askFolderName) // 名前をつけて保存
            {
                string strFolderName = string.Empty;

                // ファイル保存ダイアログのインスタンス生成
                SaveFileDialog dlgSaveFile = new SaveFileDialog();

                // ファイル保存ダイアログの各プロパティ値をセット
                dlgSaveFile.AddExtension = false;
                dlgSaveFile.CheckFileExists = false;
                dlgSaveFile.CheckPathExists = true;
                dlgSaveFile.FileName = settingFileName;
                dlgSaveFile.FileOk += new CancelEventHandler(this.SettingFileDialog_OK);
                dlgSaveFile.CreatePrompt = false;
                dlgSaveFile.OverwritePrompt = false;
                dlgSaveFile.Filter = Resource.INF_00009 + @"|" + settingFileName;
                dlgSaveFile.Title = Resource.INF_00009;
                // Save-as always starts in CurrentFolder. If that folder is missing it falls back
                // to the Personal folder below.
                dlgSaveFile.InitialDirectory = DataManagementUnit.ToolSetting.instance.CurrentFolder;

                if (!Directory.Exists(dlgSaveFile.InitialDirectory))
                {
                    dlgSaveFile.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                }

                // ファイル保存ダイアログを表示し「保存」ボタン押下時の処理
                if (DialogResult.OK == dlgSaveFile.ShowDialog())
                {
                    // Example: a chosen file "D:\cfg\x" gives strFolderName "D:\cfg", and the
                    // settings file is then written as "D:\cfg" combined with settingFileName.
                    strFolderName = Path.GetDirectoryName(dlgSaveFile.FileName);

                    // 選択したフォルダ内に設定ファイルがあるかどうかを取得
                    if (File.Exists(Path.Combine(strFolderName, settingFileName)))
                    {
                        // 確認ダイアログのインスタンス生成
                        using (ConfirmDialog dlgConfirm = new ConfirmDialog(Resource.MSG_00016, Resource.INF_00392, Resource.INF_00393))
                        {
                            // 確認ダイアログを表示し「はい」ボタン押下時の処理
                            if (DialogResult.OK == dlgConfirm.ShowDialog())
                            {
                                // 入力値をチェック
                                if (true == this.settingfiletab.DispDataSave(false, false))
                                {
                                    // Both save-as branches do the same work. CurrentFolder and
                                    // the profile are updated before WriteSetting, so after a
                                    // failed write they still point at the new folder.
                                    DataManagementUnit.ToolSetting.instance.CurrentFolder = strFolderName;
                                    ProfileHelper.WriteProfileString(m_sAppNameForSettings, m_sKeyNameForSettings, "LastAccessFolder", DataManagementUnit.ToolSetting.instance.CurrentFolder);

                                    // 設定情報ファイルの作成
                                    if (SettingControlManager.WriteSetting(System.IO.Path.Combine(strFolderName, settingFileName)) == false)
                                    {
                                        // The flag stays set until a later successful write clears
                                        // it. Until then ConfirmOnSettingChange refuses to
                                        // continue.
                                        this.context["flgFileNG"] = true;

                                        // 「設定情報ファイル作成」の失敗メッセージダイアログを表示
                                        using (Confirm1Dialog dlg = new Confirm1Dialog(Resource.MSG_00124, Resource.INF_00332))
                                        {
                                            dlg.ShowDialog();
                                        }
                                    }
                                    else
                                    {
                                        // A successful write clears the flag, which unblocks
                                        // ConfirmOnSettingChange again.
                                        this.context["flgFileNG"] = false;
                                        flg = true;
                                    }
                                }
                                else
                                {
                                    // Failed input checks return false without writing and without
                                    // changing CurrentFolder.
                                    return false;
                                }
                            }
                        }
                    }
                    else
                    {
                        // 入力値をチェック
                        if (true == this.settingfiletab.DispDataSave(false, false))
                        {
                            // The folder has no settings file yet, so no overwrite question is
                            // asked. This branch does the same work as the overwrite branch.
                            DataManagementUnit.ToolSetting.instance.CurrentFolder = strFolderName;
                            ProfileHelper.WriteProfileString(m_sAppNameForSettings, m_sKeyNameForSettings, "LastAccessFolder", DataManagementUnit.ToolSetting.instance.CurrentFolder);

                            // 設定情報ファイルの作成
                            if (SettingControlManager.WriteSetting(System.IO.Path.Combine(strFolderName, settingFileName)) == false)
                            {
                                this.context["flgFileNG"] = true;

                                // 「設定情報ファイル作成」の失敗メッセージダイアログを表示
                                using (Confirm1Dialog dlg = new Confirm1Dialog(Resource.MSG_00124, Resource.INF_00332))
                                {
                                    dlg.ShowDialog();
                                }
                            }
                            else
                            {
                                this.context["flgFileNG"] = false;
                                flg = true;
                            }
                        }
                        else
                        {
                            return false;
                        }
                    }
                }
            }
            else // 保存
            {
                // 入力値をチェック
                if (true == this.settingfiletab.DispDataSave(false, false))
                {
                    // 設定情報ファイルの作成
                    if (SettingControlManager.WriteSetting(System.IO.Path.Combine(DataManagementUnit.ToolSetting.instance.CurrentFolder, settingFileName)) == false)
                    {
                        // A failed write in the plain save path also sets the flag. The data stays
                        // where it was, in CurrentFolder.
                        this.context["flgFileNG"] = true;

                        // 「設定情報ファイル作成」の失敗メッセージダイアログを表示
                        using (Confirm1Dialog dlg = new Confirm1Dialog(Resource.MSG_00124, Resource.INF_00332))
                        {
                            dlg.ShowDialog();
                        }
                    }
                    else
                    {
                        this.context["flgFileNG"] = false;
                        flg = true;
                    }
                }
                else
                {
                    // Invalid input returns false before anything is written.
                    return false;
                }
            }

            // True only when the input check passed and WriteSetting succeeded.
            return flg;
        }

        /// <summary>
        /// <プロジェクト情報保存処理>
        /// </summary>
        /// <param name="askProjectFolder"></param>
        /// <returns>True/False</returns>
        private bool SaveProject(bool askProjectFolder)
        {
            bool flg = false;

            // Playback in the shown window is stopped before saving whenever a window is shown.
            if (WindowsManager.Instance.GetShowWindow() != null)
            {
                // 再生中のみんないの再生を停止
                WindowsManager.Instance.GetShowWindow().StopWordPlaying();
            }

            // True means save to a folder the user picks. False means save in place through the
            // shown window.
            if (askProjectFolder) // 定義を変更して登録
            {
                string strFolderName;

                // ファイル保存ダイアログのインスタンス生成
                SaveFileDialog dlgSaveFile = new SaveFileDialog();

                // ファイル保存ダイアログの各プロパティ値をセット
                dlgSaveFile.AddExtension = false;
                dlgSaveFile.CheckFileExists = false;
                dlgSaveFile.CheckPathExists = true;
                dlgSaveFile.FileName = articleFileName;
                dlgSaveFile.FileOk += new CancelEventHandler(this.ProjectFileDialog_OK);
                dlgSaveFile.CreatePrompt = false;
                dlgSaveFile.OverwritePrompt = false;
                dlgSaveFile.Filter = Resource.INF_00017 + @"|" + articleFileName;
                dlgSaveFile.Title = Resource.INF_00017;
                // The dialog starts in the current ProjectFolder, or in the Personal folder if
                // that folder is missing.
                dlgSaveFile.InitialDirectory = DataManagementUnit.ToolSetting.instance.ProjectFolder;

                if (!Directory.Exists(dlgSaveFile.InitialDirectory))
                {
                    dlgSaveFile.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                }
                // In "EASY" mode, step and sound playback on SettingSimplly are stopped before the
                // word table check and the dialog.
                if (this.context["MODE"].Equals("EASY"))
                {
                    SettingSimplly.stepPlayStop();
                    SettingSimplly.soundPlayStop();
                }
                // If ConfirmConvertionWordTable returns false, the method returns false before the
                // folder dialog is shown.
                if (!WordTableManager.ConfirmConvertionWordTable())
                {
                    return flg;
                }
                // ファイル保存ダイアログを表示し「保存」ボタン押下時の処理
                if (DialogResult.OK == dlgSaveFile.ShowDialog())
                {
                    // 選択したフォルダ名から「\」以下を削除
                    strFolderName = Path.GetDirectoryName(dlgSaveFile.FileName);

                    // 選択したフォルダ内に定義ファイルがあるかどうかを取得
                    if (ProjectFileControlManager.IsProjectExist(strFolderName + System.IO.Path.DirectorySeparatorChar) == true)
                    {
                        // 確認ダイアログのインスタンス生成
                        using (ConfirmDialog dlgConfirm = new ConfirmDialog(Resource.MSG_00017, Resource.INF_00392, Resource.INF_00393))
                        {
                            // 確認ダイアログを表示し「はい」ボタン押下時の処理
                            if (DialogResult.OK == dlgConfirm.ShowDialog())
                            {
                                // 定義ファイル削除
                                if (DataManagementUnit.ToolSetting.instance.ProjectFolder != strFolderName && ProjectFileControlManager.DeleteProject(strFolderName) == false)
                                {
                                    // 定義作成の失敗メッセージダイアログを表示
                                    using (Confirm1Dialog dlg2 = new Confirm1Dialog(Resource.MSG_00124, Resource.INF_00332))
                                    {
                                        // Shows MSG_00124 when the existing project in the target
                                        // could not be deleted.
                                        dlg2.ShowDialog();
                                    }
                                    // Returns false; ProjectFolder is unchanged.
                                    return flg;
                                }
                                // The delete is skipped when the target equals ProjectFolder. In
                                // that case SaveCopy also returns true at once, so saving to the
                                // same folder just rewrites the project there.
                                if (this.context["MODE"].Equals("EASY"))
                                {
                                    if (this.SaveCopy(DataManagementUnit.ToolSetting.instance.ProjectFolder, strFolderName))
                                    {
                                        // 正常に定義ファイルを保存したのでファイルパスを保持する
                                        DataManagementUnit.ToolSetting.instance.ProjectFolder = strFolderName;
                                        ProfileHelper.WriteProfileString(m_sAppNameForSettings, m_sKeyNameForSettings, "LastAccessFolder", strFolderName);
                                        // 入力値をチェック
                                        this.SettingSimplly.SaveProgramData(false);
                                        // SaveProgramData does not return a value here. Success is
                                        // read from "flgFileNG", so the result is true only if the
                                        // flag reads "False" afterwards.
                                        if (this.context["flgFileNG"].ToString() == false.ToString())
                                        {
                                            flg = true;
                                        }
                                    }
                                }
                                else
                                {
                                    // 入力値をチェック
                                    if (WindowsManager.Instance.GetShowWindow().SaveCheck(true) && this.SaveCopy(DataManagementUnit.ToolSetting.instance.ProjectFolder, strFolderName))
                                    {
                                        // 正常に定義ファイルを保存したのでファイルパスを保持する
                                        DataManagementUnit.ToolSetting.instance.ProjectFolder = strFolderName;
                                        // Non-EASY path: SaveCheck(true) runs before SaveCopy, and
                                        // && means no copy is made when the check fails.
                                        // ProjectFolder changes only after both pass.
                                        ProfileHelper.WriteProfileString(m_sAppNameForSettings, m_sKeyNameForSettings, "LastAccessFolder", strFolderName);
                                        // "notBusyCheck" is present in the context only for the
                                        // duration of this DataSave call, and it is removed right
                                        // after.
                                        this.context["notBusyCheck"] = true;
                                        // DataSave gets the new folder. The "save only" path below
                                        // passes null instead.
                                        WindowsManager.Instance.GetShowWindow().DataSave(strFolderName);
                                        this.context.Remove("notBusyCheck");
                                        // As in EASY mode, success is judged by "flgFileNG" after
                                        // the save. The result of CheckProjectProgramBusy is not
                                        // used.
                                        if (this.context["flgFileNG"].ToString() == false.ToString())
                                        {
                                            flg = true;
                                        }

                                        // ビジー再生チェック
                                        CheckProjectProgramBusy(DataManagementUnit.ToolSetting.instance.ProjectFolder);
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // The target folder has no project, so there is no overwrite question and
                        // no delete. The copy and save steps match the branch above.
                        if (this.context["MODE"].Equals("EASY"))
                        {
                            if (this.SaveCopy(DataManagementUnit.ToolSetting.instance.ProjectFolder, strFolderName))
                            {
                                // 正常に定義ファイルを保存したのでファイルパスを保持する
                                DataManagementUnit.ToolSetting.instance.ProjectFolder = strFolderName;
                                ProfileHelper.WriteProfileString(m_sAppNameForSettings, m_sKeyNameForSettings, "LastAccessFolder", strFolderName);
                                // 入力値をチェック
                                this.SettingSimplly.SaveProgramData(false);
                                if (this.context["flgFileNG"].ToString() == false.ToString())
                                {
                                    flg = true;
                                }
                            }
                        }
                        else
                        {
                            // 入力値をチェック
                            if (WindowsManager.Instance.GetShowWindow().SaveCheck(true) && this.SaveCopy(DataManagementUnit.ToolSetting.instance.ProjectFolder, strFolderName))
                            {
                                // 正常に定義ファイルを保存したのでファイルパスを保持する
                                DataManagementUnit.ToolSetting.instance.ProjectFolder = strFolderName;
                                ProfileHelper.WriteProfileString(m_sAppNameForSettings, m_sKeyNameForSettings, "LastAccessFolder", strFolderName);
                                // "notBusyCheck" is set only around the DataSave call, as above.
                                this.context["notBusyCheck"] = true;
                                WindowsManager.Instance.GetShowWindow().DataSave(strFolderName);
                                this.context.Remove("notBusyCheck");
                                if (this.context["flgFileNG"].ToString() == false.ToString())
                                {
                                    flg = true;
                                }

                                // ビジー再生チェック
                                CheckProjectProgramBusy(DataManagementUnit.ToolSetting.instance.ProjectFolder);
                            }
                        }
                    }
                }
            }
            else // 保存のみ
            {
                // Plain save: the shown window saves with a null folder, and success again depends
                // only on "flgFileNG".
                WindowsManager.Instance.GetShowWindow().DataSave(null);
                if (context["flgFileNG"].ToString() == false.ToString())
                {
                    flg = true;
                }
            }

            // False for a cancelled dialog, a declined overwrite, a failed check or copy, or a set
            // "flgFileNG".
            return flg;
        }

        /// <summary>
        /// 定義ファイルのコピー
        /// </summary>
        /// <param name="basepath">コピー元のパス</param>
        /// <param name="newpath">コピー先のパス</param>
        /// <returns>true:コピー成功, false:コピー失敗</returns>
        public bool SaveCopy(string basepath, string newpath)
        {
            try
            {
                // Identical paths return true at once: no copy is made and no Evdirectory is
                // rewritten.
                if (basepath == newpath)
                {
                    return true;
                }
                // A failed copy sets "flgFileNG" and throws, so the failure reaches the shared
                // catch block and its message.
                if (ProjectFileControlManager.CopyProject(basepath, newpath) == false)
                {
                    context["flgFileNG"] = true;
                    throw new Exception();
                }
                // コピー先に指定されているのでパスを変更
                for (int i = 0; i < ProjectConfig.Instance.WordObject.Length; i++)
                {
                    // Only non-empty Evdirectory values are rewritten. Replace substitutes every
                    // occurrence of basepath, for example basepath "C:\A" and newpath "C:\B" turn
                    // "C:\A\w1" into "C:\B\w1".
                    if (ProjectConfig.Instance.WordObject[i].Evdirectory.Length > 0)
                    {
                        ProjectConfig.Instance.WordObject[i].Evdirectory = ProjectConfig.Instance.WordObject[i].Evdirectory.Replace(basepath, newpath);
                    }
                }
            }
            catch (Exception)
            {
                // The catch handles exceptions thrown by CopyProject, by the path loop, or by the
                // throw above. ProjectFileControlManager.fileExistFlag decides between MSG_00012
                // and MSG_00124. "flgFileNG" is set only on the CopyProject-false path.
                if (ProjectFileControlManager.fileExistFlag)
                {
                    // 「プロジェクトファイルは読み込み専用です。」メッセージダイアログを表示
                    using (Confirm1Dialog dlg = new Confirm1Dialog(Resource.MSG_00012, Resource.INF_00332))
                    {
                        dlg.ShowDialog();
                        // The return inside using still disposes the dialog before leaving the
                        // method.
                        return false;
                    }
                }
                else
                {
                    // 「\r\nバックアップファイルの作成に失敗しました。\r\n」
                    using (Confirm1Dialog dlg = new Confirm1Dialog(Resource.MSG_00124, Resource.INF_00332))
                    {
                        dlg.ShowDialog();
                        return false;
                    }
                }
            }

            // Reached after a copy or after the equal-path early exit's sibling path, that is,
            // once the copy and every path rewrite succeeded.
            return true;
        }

        /// <summary>
        /// 定義切り替え時のビジー確認
        /// ※ビジー再生や数値設定の該非が無い場合は次のプロジェクトへ移行する
        /// </summary>
        /// <param name="projectPath">Project Folder Path</param>
        /// <returns>true:プロジェクト切り替え可能, false:プロジェクト切り替え不可</returns>
        public bool CheckProjectProgramBusy(string projectPath)
        {
            // プロジェクトの作成・変更見直し
            return true;
        }

        #endregion

        #endregion

        /// <summary>
        /// AsyncCallback for an Action&lt;string&gt; started with BeginInvoke, where the delegate
        /// itself was passed as the async state. It runs on a worker thread, which is why the
        /// message is marshalled through ShowFtpTransferCompleteMsg.
        /// </summary>
        private void FtpTransCompleteCallBack(IAsyncResult result)
        {
            try
            {
                // EndInvoke rethrows any exception the transfer action raised. That exception, or
                // a failed cast of AsyncState, lands in the catch and is reported as failure.
                Action<string> action = (Action<string>)result.AsyncState;
                action.EndInvoke(result);

                // confirmDlg is closed on both the success and the exception path, and only when
                // it exists.
                if (this.confirmDlg != null)
                {
                    this.confirmDlg.FormClose();
                }

                // A normal return from EndInvoke is not enough for success. procState must also be
                // something other than FtpFailed.
                if (MainController.Instance.procState == MainController.ProcState.FtpFailed)
                {
                    this.ShowFtpTransferCompleteMsg(false);
                }
                else
                {
                    this.ShowFtpTransferCompleteMsg(true);
                }
            }
            catch
            {
                // Error path: closes the progress dialog if one is open.
                if (this.confirmDlg != null)
                {
                    this.confirmDlg.FormClose();
                }

                // Any exception during completion is shown as a failed transfer.
                this.ShowFtpTransferCompleteMsg(false);
            }
        }

        private void ShowFtpTransferCompleteMsg(bool isSucceed)
        {
            // When called from the worker thread, the method calls itself again on the UI thread
            // with Invoke, which waits for it to finish. The return stops the message from being
            // shown a second time on the worker thread.
            if (this.InvokeRequired)
            {
                this.Invoke(new Action<bool>(this.ShowFtpTransferCompleteMsg), isSucceed);
                return;
            }

            string msg = string.Empty;
            // ftpTransfer picks the message pair: download uses MSG_00027 or MSG_00028, upload
            // uses MSG_00021 or MSG_00022. Any other value leaves msg empty, and the dialog is
            // still shown.
            switch (this.ftpTransfer)
            {
                case FtpTransfer.DOWNLOAD_SETTING:
                    msg = isSucceed ? Resource.MSG_00027 : Resource.MSG_00028;
                    break;
                case FtpTransfer.UPLOAD_SETTING:
                    msg = isSucceed ? Resource.MSG_00021 : Resource.MSG_00022;
                    break;
            }

            // The dialog is modal and disposed when it closes.
            using (var dlgConfirm1 = new Confirm1Dialog(msg, Resource.INF_00332))
            {
                dlgConfirm1.ShowDialog();
            }
        }
    }
}
