/*
 * Implements the main form's transfer commands, which move the setting file and project files
 * between this tool and the connected unit, along with the status poll and the history-file
 * loader. Each transfer method refuses to run while TargetStatus reports offline. It then runs
 * save-and-check prompts that depend on the shared context entries MODE, ScreenId and
 * STRPRGSCREENID and on which tab is visible, and only then calls the matching MainController
 * operation. The project uploads also ask the unit, in NORMAL mode, whether its program is busy,
 * and let the user choose which side takes priority. timer_Tick pauses the shared timer while it
 * queries the unit's state, and SetStatus redraws the card and backup icons from TargetStatus.
 */
using System;
using System.IO;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Timers;
using MELDARIA.WPFHelper;

namespace EV700Manager
{
	/// <summary>
	/// メインメニュー画面
	/// </summary>
	public partial class MainForm : Form
	{
		#region メソッド
        #region 共通処理
        /// <summary>
        /// 設定ファイルアップロードを行う
        /// </summary>
        private void UploadSetting()
        {
            // Add Start 液晶裏返し差分対応
            if (!DataManagementUnit.TargetStatus.Instance.Online)
            {
                // While the target is offline nothing is transferred: the user sees a message and
                // the method returns before ftpTransfer is touched.
                using (UI.Confirm1Dialog dlg = new UI.Confirm1Dialog(Language.Resource.MSG_00091, Language.Resource.INF_00332, "", null))
                {
                    dlg.ShowDialog();
                }
                return;
            }
            // Add End 液晶裏返し差分対応
                        
            bool settingChangeCheck = true;
            try
            {

                // The form-level ftpTransfer field is set before any prompt, so it already holds
                // UPLOAD_SETTING even if the user cancels one of the dialogs below.
                ftpTransfer = FtpTransfer.UPLOAD_SETTING;
                // コンテキストからScreenIDを読み取る（各コントローラの初期起動画面が「C-001～K-003」である場合、設定ファイル編集確認は行わない
                switch ((string)context["ScreenId"] )
                {
                // For the screen IDs listed here, the unsaved-change confirmation is skipped. Any
                // other value, including a null entry (a null string switch falls to default),
                // requires the confirmation. A non-string entry makes the cast throw, and the
                // catch at the end reports that.
                case ("C-001"):
                    case ("C-002"):
                    case ("C-003"):
                    case ("C-004"):
                    case ("C-005"):
                    case ("K-001"):
                case ("K-002"):
                    case ("K-003"):
                    case ("O-002"):
                        settingChangeCheck = false;
                    break;
                default:
                        settingChangeCheck = true;
                    break;
                }

                if (settingChangeCheck)
                {
                    // A false answer from ConfirmOnSettingChange ends the upload quietly, with no
                    // further message.
                    if (!this.ConfirmOnSettingChange(Language.Resource.MSG_00019))
                    {
                        return;
                    }
                }

				//通常／カンタンモードともに、メンバのチェックを行う
				string tempdir = Program.CreateTempDirectory();
                // check ends up as a bit mask whose low six bits each select one line of the
                // confirmation text built below.
                int check = 0;
                // The unit's current setting file is fetched into a fresh temp folder and compared
                // by CompareSetting with the local copy of the same name in CurrentFolder.
                if (Main.MainController.Instance.GetSettingFile(tempdir))
                {
                    check = FileManagementUnit.SettingControlManager.CompareSetting(Path.Combine(tempdir,settingFileName), Path.Combine(DataManagementUnit.ToolSetting.instance.CurrentFolder, settingFileName));

                    // If flag 0x100 or 0x200 is set, the mask is replaced by 0x3F, which turns on
                    // all six low bits. For example, a result of 0x105 becomes 0x3F instead of
                    // listing only bits 1 and 4.
                    if (((check & 0x100)==0x100) || ((check & 0x200)==0x200))
                    {
                        check = 0x3F;
                    }
                }
                else
                {
                    // When the setting file cannot be fetched there is nothing to compare with, so
                    // the same 0x3F is used and all six lines are shown.
                    check = 0x3F;
                }

                // Each set bit adds its own resource line, in the order 1, 2, 4, 8, 16, 32. For
                // example, a mask of 0x0A adds INF_00033 and INF_00132. A mask of 0 leaves the
                // text empty, and the dialog is still shown.
                StringBuilder text = new StringBuilder();
                if ((check & 1) == 1)
                {
                    text.AppendLine(Language.Resource.INF_00154);
                }
                if ((check & 2) == 2)
                {
                    text.AppendLine(Language.Resource.INF_00033);
                }
                if ((check & 4) == 4)
                {
                    text.AppendLine(Language.Resource.INF_00108);
                }
                if ((check & 8) == 8)
                {
                    text.AppendLine(Language.Resource.INF_00132);
                }
                if ((check & 16) == 16)
                {
                    text.AppendLine(Language.Resource.INF_00153);
                }
                if ((check & 32) == 32)
                {
                    text.AppendLine(Language.Resource.INF_00174);
                }

				//通常／カンタンモードともに、内部ドライブまたはRAMドライブの選択ダイアログを表示する
				using (UI.SettingUploadConfirm m = new UI.SettingUploadConfirm(text.ToString()))
				{
					// Only OK starts the upload. MainController receives FtpTransCompleteCallBack
					// as its AsyncCallback, and this method returns at once without waiting for
					// the transfer.
					if (m.ShowDialog() == DialogResult.OK)
					{
                        AsyncCallback callback = FtpTransCompleteCallBack;
                        Main.MainController.Instance.UploadSetting(callback);
						return;
					}
				}
			}
            catch
            {
                //メッセージ出力
                using (UI.Confirm1Dialog dlg = new UI.Confirm1Dialog(Language.Resource.MSG_00022, Language.Resource.INF_00332, "", null))
                {
                    // Any exception from the screen check, the comparison or the dialogs is turned
                    // into one generic message instead of propagating to the caller.
                    dlg.ShowDialog();
                }
            }
        }

        /// <summary>
        /// プロジェクトファイルアップロードを行う
        /// </summary>
        private void UploadProject()
        {
            UI.ProcessingCompletionDlg busyDlg;

            // With no project folder set, the whole method does nothing, not even the offline
            // message.
            if (DataManagementUnit.ToolSetting.instance.ProjectFolder != "")
            {
                // Add Start 液晶裏返し差分対応
                if (!DataManagementUnit.TargetStatus.Instance.Online)
                {
                    using (UI.Confirm1Dialog dlg = new UI.Confirm1Dialog(Language.Resource.MSG_00091, Language.Resource.INF_00332, "", null))
                    {
                        dlg.ShowDialog();
                    }
                    return;
                }
                // Add End 液晶裏返し差分対応

                //設定画面の保存確認+データチェックは設定画面のタブ（通常モード、カンタンモード問わず）で選択している場合のみ実施する
                //（プロジェクト画面で通信開始を押した場合は設定チェックは不要）
                try
                {
                    // The save and word-table checks run only while the setting tab is visible. In
                    // NORMAL mode they run only with tab index 1 active; in any other MODE value
                    // they always run.
                    if (settingfiletab.Visible == true)
                    {
                        //通常モード
                        if (context["MODE"].Equals("NORMAL"))
                        {
                            //プロジェクト画面を選択している時は現在のプロジェクト設定のチェック
                            if (Common.WindowsManager.Instance.GetActiveTab() == 1)
                            {
                                // The order matters. Unsaved project changes are confirmed first,
                                // then the word-table conversion, and only then does
                                // ConvertAndSaveWordTable write. A false from any step stops the
                                // upload.
                                if (!ConfirmOnProjectChange(Language.Resource.MSG_00019))
                                    return;

                                if ( !FileManagementUnit.WordTableManager.ConfirmConvertionWordTable() )
                                {
                                    return;
                                }
                                else
                                {
                                    if ( !ConvertAndSaveWordTable() ) return;
                                }
                            }
                        }
                        //カンタンモード
                        else
                        {
                            //定型文CSV保存
                            if (!SettingSimplly.SaveCheck()) return;
                            //設定画面を選択している時は現在の設定のチェック
                            if ( !FileManagementUnit.WordTableManager.ConfirmConvertionWordTable() )
                            {
                                return;
                            }
                            else
                            {
                                if ( !ConvertAndSaveWordTable() ) return;
                            }
                        }
                        
                    }
                }
                catch 
                { 
                    // Exceptions from these checks go up to the caller, unlike the busy check
                    // below, whose exceptions become a message.
                    throw; 
                }

                //通常モードのとき
                if (context["MODE"].Equals("NORMAL"))
                {
                    //操作開始前に、EV-700の動作中状態をチェックするメソッドを呼び出し
                    bool result;

                    // In NORMAL mode the unit is asked whether its program is busy before anything
                    // is sent.
                    try
                    {
                        //メッセージボックス表示
                        result = Main.MainController.Instance.CheckProgramBusy();
                        // A false return stops the upload with the same message that the catch
                        // below shows when the check throws.
                        if (result == false)
                        {
                            using (UI.Confirm1Dialog dlg = new UI.Confirm1Dialog(Language.Resource.MSG_00003, Language.Resource.INF_00332, "", null))
                            {
                                dlg.ShowDialog();
                            }
                            return;
                        }

                        //呼び出し結果がビジーエラーだった場合
                        if (DataManagementUnit.ErrorBusyList.Instance.IsBusyError == true)
                        {
                            //EV-700の操作を優先するか、PCのツールを優先するかの確認メッセージダイアログを表示
                            busyDlg = new UI.ProcessingCompletionDlg();

                            // The choice is stored in the form's own DialogResult property and
                            // tested below. This busy branch always returns at the end, so the
                            // upload never starts while the unit reports busy.
                            DialogResult = busyDlg.ShowDialog();

                            //ビジーエラー発生フラグがTRUEである場合
                            if (context["busyErr"].ToString() == "True")
                            {
                                // 「EV-700の操作を優先する」が選択された場合は、プログラム期をビジーエラー発生前のら他面の表示に戻す処理を呼び出す
                                if (DialogResult == DialogResult.OK)
                                {
                                    //プログラム画面（プロジェクト画面）を開き、操作環境を無効にする
                                    Common.WindowsManager.Instance.ShowWindow(Common.WINDOW_ID.PROGRAMFORM);
                                    settingfiletab.listProjectMenu.SelectedIndex = 2;
                                }
                                //「PCのツールを優先する」が選択された場合は、プログラム編集画面なら
                                else if ((string)context["STRPRGSCREENID"] == "E-010")
                                {
                                    UI.EditProgramForm programForm;
                                    // This cast expects GetWindow to return an EditProgramForm for
                                    // EDITPROGRAMFORM. It is reached only when the user did not
                                    // choose OK and STRPRGSCREENID is E-010.
                                    programForm = (UI.EditProgramForm)Common.WindowsManager.Instance.GetWindow(Common.WINDOW_ID.EDITPROGRAMFORM);
                                    //再描画前に保持していた描画オブジェクトを復帰する処理を呼び出す
                                    programForm.DispBusyErr();
                                }
                                // The flag is reset after either choice. It is written as a bool
                                // but read through ToString(), and bool false.ToString() gives
                                // "False", so the next comparison with "True" fails until
                                // something sets it again.
                                context["busyErr"] = false;
                            }
                            else
                            {
                                // ビジーエラー発生フラグがFalseの場合も、プログラム編集画面なら
                                if ((string)context["STRPRGSCREENID"] == "E-010")
                                {
                                    //再描画前に保持していた描画オブジェクトを復帰する処理を呼び出す
                                    UI.EditProgramForm programForm;
                                    programForm = (UI.EditProgramForm)Common.WindowsManager.Instance.GetWindow(Common.WINDOW_ID.EDITPROGRAMFORM);
                                    programForm.DispBusyErr();
                                }
                            }
                            return;
                        }

                        //プログラム編集画面の場合は
                        if ((string)context["STRPRGSCREENID"] == "E-010")
                        {
                            //再描画前に保持していた描画オブジェクトを復帰する処理を呼び出す
                            UI.EditProgramForm programForm;
                            programForm = (UI.EditProgramForm)Common.WindowsManager.Instance.GetWindow(Common.WINDOW_ID.EDITPROGRAMFORM);
                            // When the unit is not busy, the edit screen is restored the same way
                            // and execution carries on to the article file comparison.
                            programForm.DispBusyErr();
                        }
                    }
                    catch(Exception ex)
                    {
                        //メッセージ出力
                        using (UI.Confirm1Dialog dlg = new UI.Confirm1Dialog(Language.Resource.MSG_00003, Language.Resource.INF_00332, "", null))
                        {
                            // Any exception during the busy check shows the same message as a
                            // false result and abandons the upload.
                            dlg.ShowDialog();
                        }
                        return;
                    }
                }//↑通常モード↑


                // ユーザーファイルのプロジェクトファイルとの差異を知らせ、プロジェクトファイルで上書きしても良いか確認する
                if (Main.MainController.Instance.RamArticleFileCheck())
                {
                    // Only when RamArticleFileCheck is true is the unit's RAM-drive article file
                    // downloaded into a new temp folder for comparison. A null folder path aborts
                    // with a message.
                    string TempPath = Program.CreateTempDirectory();
                    if (TempPath == null)
                    {
                        using (UI.Confirm1Dialog dlg = new UI.Confirm1Dialog(Language.Resource.MSG_00003, Language.Resource.INF_00332, "", null))
                        {
                            dlg.ShowDialog();
                        }
                        return;
                    }
                    else
                    {
                        // If this download fails, the comparison and its prompt are skipped and
                        // the upload goes ahead.
                        if (Main.MainController.Instance.DownloadRAMDriveArticleFile(TempPath))
                        {
                            bool UploadResult = FileManagementUnit.ArticleFileManager.Compare(TempPath);
                            // A false from Compare makes the user confirm with MSG_00041 first;
                            // any answer but OK cancels the upload.
                            if (UploadResult == false)
                            {
                                using (UI.ConfirmDialog dlg2 = new UI.ConfirmDialog(Language.Resource.MSG_00041, Language.Resource.INF_00392, Language.Resource.INF_00393, ""))
                                {
                                    if (dlg2.ShowDialog() != DialogResult.OK) return;
                                }
                            }
                        }
                    }
                }

                if (context["MODE"].Equals("EASY"))
                {
                    // In EASY mode the change log of SettingSimplly's grid is cleared only after
                    // every prompt has passed, just before the transfer starts.
                    SettingSimplly.dataGridView2_ClearChangeLog();
                }

                //プログラムファイルのアップロードを開始する
                Main.MainController.Instance.UploadProject(null);

            }
        }

        /// <summary>
        /// 設定ファイルダウンロードを行う
        /// </summary>
        private void DownloadSetting()
        {
            // ret carries the download and read result into the finally block. flg marks exits
            // that already showed their own outcome or were cancelled, so that finally adds no
            // completion message for them.
            bool ret = false;
            bool flg = false;

            // Add Start 液晶裏返し差分対応
            if (!DataManagementUnit.TargetStatus.Instance.Online)
            {
                using (UI.Confirm1Dialog dlg = new UI.Confirm1Dialog(Language.Resource.MSG_00091, Language.Resource.INF_00332, "", null))
                {
                    dlg.ShowDialog();
                }
                return;
            }
            // Add End 液晶裏返し差分対応

            try
            {
                // This is set after the offline check and before any prompt, so a cancelled
                // download still leaves DOWNLOAD_SETTING here.
                ftpTransfer = FtpTransfer.DOWNLOAD_SETTING;

                //設定画面の保存ボタンの挙動の確認はEV700.cfgの保存先を指定するダイアログを表示する前に実施する
                //設定画面の保存確認+データチェックは設定画面のタブ（通常モード、カンタンモード問わず）で選択している場合のみ実施する
                if (settingfiletab.Visible == true)
                {
                    //通常モード
                    if (context["MODE"].Equals("NORMAL"))
                    {
                        //プロジェクト画面を選択している時は現在のプロジェクト設定のチェック
                        if (Common.WindowsManager.Instance.GetActiveTab() == 1)
                        {
                            // In NORMAL mode the project is checked when tab 1 is active and the
                            // settings otherwise. EASY mode runs no check before the save dialog.
                            if (!ConfirmOnProjectChange(Language.Resource.MSG_00019))
                            {
                            	flg = true;
                                return;
                            }
                        }
                        else
                        {
	                    	//設定画面を選択している時は現在の設定のチェック
	                        if (!ConfirmOnSettingChange(Language.Resource.MSG_00019))
                            {
                            	flg = true;
                                return;
                            }
                        }
                    }
                }

                // The save dialog is used only to pick a folder. The name is preset, and whatever
                // the user types, the download is written as settingFileName in the chosen
                // directory.
                using (SaveFileDialog dlg = new SaveFileDialog())
                {
                    //保存ダイアログの表示
                    dlg.AddExtension = false;
                    dlg.CheckFileExists = false;
                    dlg.CheckPathExists = true;
                    dlg.FileName = settingFileName;
                    // SettingFileDialog_OK is attached to FileOk, whose CancelEventArgs lets it
                    // keep the dialog open by rejecting the chosen path.
                    dlg.FileOk += new System.ComponentModel.CancelEventHandler(SettingFileDialog_OK);
                    dlg.CreatePrompt = false;
                    // The built-in overwrite and create prompts are turned off because an existing
                    // file is confirmed by this method's own ConfirmDialog after the dialog
                    // closes.
                    dlg.OverwritePrompt = false;
                    // The filter pairs the description with the exact file name, so the dialog
                    // lists only files with that name.
                    dlg.Filter = Language.Resource.INF_00009 +"|"+ settingFileName;
                    dlg.Title = Language.Resource.INF_00009;

                    //初期フォルダの設定
                    if (DataManagementUnit.ToolSetting.instance.CurrentFolder.Equals(""))
                    {
                        // When CurrentFolder is empty, the initial folder is ProjectFolder. If
                        // that is empty too, the LastAccessFolder profile entry is used, and it
                        // falls back to My Documents when missing.
                        if (DataManagementUnit.ToolSetting.instance.ProjectFolder.Equals(""))
                        {
                            dlg.InitialDirectory = ProfileHelper.GetProfileString(m_sAppNameForSettings, m_sKeyNameForSettings, "LastAccessFolder", System.Environment.GetFolderPath(System.Environment.SpecialFolder.MyDocuments));
                        }
                        else
                        {
                            dlg.InitialDirectory = DataManagementUnit.ToolSetting.instance.ProjectFolder;
                        }
                    }
                    else
                    {
                        // When CurrentFolder is set, the dialog opens in Pro_CurFolder.
                        dlg.InitialDirectory = DataManagementUnit.ToolSetting.instance.Pro_CurFolder;
                    }

                    //初期フォルダが存在しない時は初期値に戻す
                    if (System.IO.Directory.Exists(dlg.InitialDirectory) == false)
                    {
                        // Any initial folder that does not exist, including an empty or null path
                        // (Directory.Exists returns false for both), is replaced by My Documents.
                        dlg.InitialDirectory = System.Environment.GetFolderPath(System.Environment.SpecialFolder.MyDocuments);
                    }

                    if (dlg.ShowDialog() == DialogResult.OK)
                    {
                        // Only the directory is kept. For example, choosing other.cfg in C:\work
                        // still downloads settingFileName into C:\work.
                        string downDir = Path.GetDirectoryName(dlg.FileName);
                        string fileName = Path.Combine(downDir, settingFileName);
                        if (File.Exists(fileName))
                        {
                            using (UI.ConfirmDialog dlgConfrim
                                        = new UI.ConfirmDialog(Language.Resource.MSG_00016, Language.Resource.INF_00392,
                                                               Language.Resource.INF_00393, ""))
                            {
                                // Declining to overwrite sets flg, so finally shows no completion
                                // message.
                                if (dlgConfrim.ShowDialog() != DialogResult.OK)
                                {
                                    flg = true;
                                    return;
                                }
                            }
                        }

                        // MainController is given only the directory. Its bool result stays in ret
                        // for the finally block.
                        ret = Main.MainController.Instance.DownloadSetting(Path.GetDirectoryName(fileName));

                        if (ret == true)
                        {
                            //ダウンロードしたcfgファイルをチェックする
                            if (!FileManagementUnit.ConfigFileManager.CheckFileFormat(fileName))
                            {
                                //メッセージ出力
                                using (UI.Confirm1Dialog dlgMsg = new UI.Confirm1Dialog(Language.Resource.MSG_00012, Language.Resource.INF_00332, "", null))
                                {
                                    dlgMsg.ShowDialog();
                                }
                                // A file that fails CheckFileFormat is deleted after its error
                                // message, and flg keeps finally from also reporting the transfer.
                                File.Delete(fileName);
                                flg = true;
                                return;
                            }

                            // ReadSetting overwrites ret. Because a failed read sets flg, finally
                            // reports success only when both the download and the read succeeded.
                            ret = FileManagementUnit.SettingControlManager.ReadSetting(fileName);

                            if (ret == true)
                            {
                                //K-001等でダウンロードしたらデータをセットしないといけないので
								//現在表示している画面がNONEの時は（ログインフォームやデフォルトログインフォームから設定したとき）スルーする
								if (Common.WindowsManager.Instance.ShowWindowID != Common.WINDOW_ID.NONE)
                                {
                                    // The window currently shown, if any, reloads its data with
                                    // DispDataSet(false) first. WINDOW_ID.NONE is skipped because
                                    // there is no window to refresh.
                                    Common.WindowsManager.Instance.GetWindow(Common.WindowsManager.Instance.ShowWindowID).DispDataSet(false);
                                }

                                //設定データ画面へ切り替えて表示する
                                Common.WindowsManager.Instance.ShowWindow(Common.WINDOW_ID.BROADCASTINGSYSTEM);

								//ツール管理データバンカー設定に保存
								DataManagementUnit.ToolSetting.instance.CurrentFolder = Path.GetDirectoryName(fileName);
                                // The folder just used becomes CurrentFolder and is also written
                                // to the LastAccessFolder profile entry, which the initial-folder
                                // logic above reads next time.
                                ProfileHelper.WriteProfileString(m_sAppNameForSettings, m_sKeyNameForSettings, "LastAccessFolder", DataManagementUnit.ToolSetting.instance.CurrentFolder);

                                //読み込んだ設定ファイルのSettingTabのオブジェクトが保持するScreenIDを設定ファイルタブ表示時に
                                //セットする各設定オブジェクトの初期表示画面に強制させる
                                context["ScreenId"] = "E-001";

								//コンテキストを画面起動時の変更がないデータに戻す
								settingfiletab.SettingTab_Init();

								//このフラグはtabControlMode_SelectedIndexChange時に画像も現在の設定パスがデフォルトであることの
								//判別に使われる
								this.PermanentFsaveEnabled = true;
								// Both flags are set before DispSubForm, which runs last, after
								// ScreenId has been forced to E-001 and the setting tab has been
								// reinitialised.
								this.FirstDisplay = true;
								DispSubForm();
                            }
                            else
                            {
                                //読み込みがエラーだった場合
                                using (UI.Confirm1Dialog dlgMsg = new UI.Confirm1Dialog(Language.Resource.MSG_00012, Language.Resource.INF_00332, "", null ))
                                {
                                    dlgMsg.ShowDialog();
                                }
                                // A read error also deletes the downloaded file, so no unreadable
                                // file is left in the chosen folder.
                                File.Delete(fileName);
                                flg = true;
                                return;
                            }
                        }
                    }
                    else
                    {
                        //保存ダイアログでキャンセルされた場合
                        flg = true;
                        // Cancelling the save dialog is a silent exit: flg stops finally from
                        // showing any message.
                        return;
                    }
                }
            }
            catch
            {
            }
            finally
            {
                // The catch above swallows every exception, and finally runs on every exit. With
                // flg false it closes confirmDlg if one is open and reports ret. For example, if
                // DispSubForm throws after ReadSetting returned true, ret is still true, so
                // success is shown.
                if (flg == false)
                {
                    if (confirmDlg != null)
                    {
                        confirmDlg.FormClose();
                    }

                    //DowonLoadの成功・失敗に従って成功・失敗を表示する
                    //Programのビジー状態判定のため、戻り値がFalseでも成功ダイアログを表示している連絡の対応
                    if (ret == true)
                    {
                        ShowFtpTransferCompleteMsg(true);
                    }
                    else
                    {
                        ShowFtpTransferCompleteMsg(false);
                    }
                }
            }
        }
        
        /// <summary>
        /// プロジェクトファイルダウンロードを行う。
        /// </summary>
        private void DownloadProject()
        {
            // Add Start 液晶裏返し差分対応
            if (!DataManagementUnit.TargetStatus.Instance.Online)
            {
                // As with the other transfers, nothing happens while offline apart from this
                // message.
                using (UI.Confirm1Dialog dlg = new UI.Confirm1Dialog(Language.Resource.MSG_00091, Language.Resource.INF_00332, "", null))
                {
                    dlg.ShowDialog();
                }
                return;
            }
            // Add End 液晶裏返し差分対応
            
            //設定画面のタブ（通常モード、カンタンモード問わず）で選択している場合、（プロジェクト画面で通信開始を押した場合は設定チェック不要）
            try
            {
                // The checks run only with the setting tab visible. Exceptions from them are
                // rethrown below, so the caller sees them.
                if (settingfiletab.Visible == true)
                {
                    //通常モード
                    if (context["MODE"].Equals("NORMAL"))
                    {
                        //プロジェクト画面を選択している（Common.WindowsManager.Instance.GetActiveTab()）時は現在のプロジェクト設定のチェック
                        if (Common.WindowsManager.Instance.GetActiveTab() == 1)
                        {
                            if (!ConfirmOnProjectChange(Language.Resource.MSG_00019))
                                return;
                        }
                        else
                        {
                            //設定画面を選択している時は現在の設定値のチェック
                            if (!ConfirmOnSettingChange(Language.Resource.MSG_00019))
                                return;
                        }
                    }
                    //カンタンモード
                    else
                    {
                        // EASY mode requires SaveCheck to pass and then an explicit confirmation.
                        // Any answer but OK cancels the download before the folder dialog opens.
                        if (!SettingSimplly.SaveCheck()) return;
                        
                        using (UI.ConfirmDialog dlg = new UI.ConfirmDialog(Language.Resource.MSG_00141, Language.Resource.INF_00299,
                                                            Language.Resource.INF_00095, ""))//データを保存する
                        {
                            if (dlg.ShowDialog() != DialogResult.OK) return;
                        }
                    }
                }
            }
            catch
            {
                // Exceptions go up to the caller. The folder dialog below has no handler of its
                // own either.
                throw;
            }


            //ファイル保存ダイアログ表示
            using (SaveFileDialog dlg = new SaveFileDialog())
            {
                //保存ダイアログの表示
                dlg.AddExtension = false;
                // The dialog serves only to pick a target folder: it is preset to articleFileName
                // and filtered to that name, and ProjectFileDialog_OK can reject the choice.
                dlg.CheckFileExists = false;
                dlg.CheckPathExists = true;
                dlg.FileName = articleFileName;
                dlg.FileOk += new System.ComponentModel.CancelEventHandler(ProjectFileDialog_OK);
                dlg.CreatePrompt = false;
                dlg.OverwritePrompt = false;
                dlg.Filter = Language.Resource.INF_00017 +"|"+ articleFileName;
                dlg.Title = Language.Resource.INF_00017;

                //初期フォルダの設定
                if (DataManagementUnit.ToolSetting.instance.ProjectFolder.Equals(""))
                {
                    // The initial folder order is the reverse of the setting download. With
                    // ProjectFolder empty it uses CurrentFolder, or the LastAccessFolder profile
                    // entry if that is also empty. With ProjectFolder set it uses Pro_CurFolder.
                    if (DataManagementUnit.ToolSetting.instance.CurrentFolder.Equals(""))
                    {
                        dlg.InitialDirectory = ProfileHelper.GetProfileString(m_sAppNameForSettings, m_sKeyNameForSettings, "LastAccessFolder", System.Environment.GetFolderPath(System.Environment.SpecialFolder.MyDocuments));
                    }
                    else
                    {
                        dlg.InitialDirectory = DataManagementUnit.ToolSetting.instance.CurrentFolder;
                    }
                }
                else
                {
                    dlg.InitialDirectory = DataManagementUnit.ToolSetting.instance.Pro_CurFolder;
                }

                //初期フォルダが存在しない時は初期値に戻す
                if (System.IO.Directory.Exists(dlg.InitialDirectory) == false)
                {
                    // A missing initial folder, including an empty path, falls back to My
                    // Documents.
                    dlg.InitialDirectory = System.Environment.GetFolderPath(System.Environment.SpecialFolder.MyDocuments);
                }

                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    // Only the chosen directory is used; the typed file name is discarded.
                    string downDir = Path.GetDirectoryName(dlg.FileName);

                    //ダウンロード先となるフォルダに既にマスタのフォルダ名と同じ名前のフォルダが存在する場合
                    if (FileManagementUnit.ProjectFileControlManager.IsProjectExist(downDir + "\\") == true)
                    {
                        //ダウンロードするプロジェクトファイルの中に、ダウンロード先となるフォルダと同じ名称のフォルダが存在した場合の確認ダイアログを表示する
                        using (UI.ConfirmDialog dlgConfrim
                                            = new UI.ConfirmDialog(Language.Resource.MSG_00017, Language.Resource.INF_00392,
                                                                   Language.Resource.INF_00393, ""))
                        {
                            // IsProjectExist received the folder with a trailing backslash
                            // appended. When it reports an existing project, the user must
                            // approve, or the download stops here.
                            if (dlgConfrim.ShowDialog() != DialogResult.OK)
                            {
                                return;
                            }
                        }
                    }
                    if (context["MODE"].Equals("EASY"))
                    {
                        // The EASY-mode change log is cleared only once the target folder is
                        // confirmed.
                        SettingSimplly.dataGridView2_ClearChangeLog();
                    }
                    
                    // DownloadProject receives the folder and a null callback, and this method
                    // neither waits for the result nor reports it.
                    Main.MainController.Instance.DownloadProject(downDir, null);
                }
            }   
        }

        /// <summary>
        /// プロジェクトファイル差分アップロードを行う
        /// </summary>
        private void DifferenceUploadProject()
        {
            // As with UploadProject, the method does nothing when no project folder is set.
            if (DataManagementUnit.ToolSetting.instance.ProjectFolder != "")
            {
                // Add Start 液晶裏返し差分対応
                if (!DataManagementUnit.TargetStatus.Instance.Online)
                {
                    using (UI.Confirm1Dialog dlg2 = new UI.Confirm1Dialog(Language.Resource.MSG_00091, Language.Resource.INF_00332, "", null))
                    {
                        dlg2.ShowDialog();
                    }
                    return;
                }
                // Add End 液晶裏返し差分対応

				//設定画面の保存確認+データチェックは設定画面のタブ（通常モード、カンタンモード問わず）で選択している場合のみ実施する
                //（プロジェクト画面で差分アップロードを押した場合は設定チェック不要）
                bool settingChangeCheck = true;
                // For C-001 to C-005, K-001, K-003 and O-002 the save checks are skipped. Any
                // other ID, including null, runs them.
                switch ((string)context["ScreenId"])
                {
                case ("C-001"):
                    case ("C-002"):
                    case ("C-003"):
                    case ("C-004"):
                    case ("C-005"):
                    case ("K-001"):
                    case ("K-003"):
                    case ("O-002"):
                        settingChangeCheck = false;
                    break;
                default:
                        settingChangeCheck = true;
                    break;
                }

                // Both conditions must hold. In NORMAL mode the checks then run only with tab 1
                // active; there is no settings check for other tabs here.
                if (settingChangeCheck && settingfiletab.Visible == true)
                {
                    //通常モード
                    if (context["MODE"].Equals("NORMAL"))
                    {
                        //プロジェクト画面を選択している時は現在のプロジェクト設定のチェック
                        if (Common.WindowsManager.Instance.GetActiveTab() == 1)
                        {
                            // The project changes are confirmed first, then the word-table
                            // conversion, then ConvertAndSaveWordTable; each false return stops
                            // the upload.
                            if (!ConfirmOnProjectChange(Language.Resource.MSG_00019))
                            {
                                return;
                            }
                            else
                            {
                                if (!FileManagementUnit.WordTableManager.ConfirmConvertionWordTable())
                                {
                                    return;
                                }
                                else
                                {
                                    if (!ConvertAndSaveWordTable()) return;
                                }
                            }
                        }

                    }
                    //カンタンモード
                    else
                    {
                        //定型文CSV保存
                        if (!SettingSimplly.SaveCheck()) return;
                        //設定画面を選択している時は現在の設定のチェック
                        if (!FileManagementUnit.WordTableManager.ConfirmConvertionWordTable())
                        {
                            // In EASY mode the fixed-phrase CSV is always saved through SaveCheck
                            // before the word-table confirmation and conversion, and a false from
                            // any of them stops the upload.
                            return;
                        }
                        else
                        {
                            if (!ConvertAndSaveWordTable()) return;
                        }
                    }
                }

                //通常モードのとき
                if (context["MODE"].Equals("NORMAL"))
                {
                    //操作開始前に、EV-700の動作中状態をチェックするメソッドを呼び出し
                    UI.ProcessingCompletionDlg processingCompletionDlg;
                    // The busy check matches UploadProject, except that a false result is turned
                    // into an exception so that the catch below shows the message and returns.
                    try
                    {
                        //メッセージボックス表示
                        if (!Main.MainController.Instance.CheckProgramBusy())
                        {
                            // This bare exception exists only to reach the catch block; its
                            // message is never shown.
                            throw new Exception();
                        }

                        //呼び出し結果がビジーエラーだった場合
                        if (DataManagementUnit.ErrorBusyList.Instance.IsBusyError == true)
                        {
                            //EV-700の操作を優先するか、PCのツールを優先するかの確認メッセージダイアログを表示
                            processingCompletionDlg = new UI.ProcessingCompletionDlg();
                            // The choice goes into the form's DialogResult property and is tested
                            // just below.
                            DialogResult = processingCompletionDlg.ShowDialog();

                            //ビジーエラー発生フラグがTRUEである場合
                            if (context["busyErr"].ToString() == "True")
                            {
                                // 「EV-700の操作を優先する」が選択された場合は、プログラム期をビジーエラー発生前のら他面の表示に戻す処理を呼び出す
                                if (DialogResult == DialogResult.OK)
                                {
                                    //プログラム画面（プロジェクト画面）を開き、操作環境を無効にする
                                    Common.WindowsManager.Instance.ShowWindow(Common.WINDOW_ID.PROGRAMFORM);
                                    // After OK, the program window is shown and item 2 of
                                    // listProjectMenu is selected.
                                    settingfiletab.listProjectMenu.SelectedIndex = 2;                                    

                                }
                                //「PCのツールを優先する」が選択された場合は、プログラム編集画面なら
                                else
                                {
                                    
                                    // Here the E-010 restore sits in the else branch, so it runs
                                    // for every choice other than OK.
                                    if ((string)context["STRPRGSCREENID"] == "E-010")
                                    {
                                        UI.EditProgramForm programForm;
                                        programForm = (UI.EditProgramForm)Common.WindowsManager.Instance.GetWindow(Common.WINDOW_ID.EDITPROGRAMFORM);
                                        //再描画前に保持していた描画オブジェクトを復帰する処理を呼び出す
                                        programForm.DispBusyErr();
                                    }
                                }
                                // The context flag is reset as a bool. Read back through
                                // ToString() it gives "False", so the "True" branch is skipped
                                // until it is set again.
                                context["busyErr"] = false;
                            }
                            else
                            {
                                // ビジーエラー発生フラグがFalseの場合も、プログラム編集画面なら
                                if ((string)context["STRPRGSCREENID"] == "E-010")
                                {
                                    //再描画前に保持していた描画オブジェクトを復帰する処理を呼び出す
                                    UI.EditProgramForm programForm;
                                    programForm = (UI.EditProgramForm)Common.WindowsManager.Instance.GetWindow(Common.WINDOW_ID.EDITPROGRAMFORM);
                                    programForm.DispBusyErr();
                                }
                            }
                            // Whatever the choice, the busy branch ends the method without
                            // uploading.
                            return;
                        }
                        else
                        {
                            //プログラム編集画面の場合は
                            if ((string)context["STRPRGSCREENID"] == "E-010")
                            {
                                //再描画前に保持していた描画オブジェクトを復帰する処理を呼び出す
                                UI.EditProgramForm programForm;
                                programForm = (UI.EditProgramForm)Common.WindowsManager.Instance.GetWindow(Common.WINDOW_ID.EDITPROGRAMFORM);
                                // When the unit is not busy, only the E-010 edit screen restore
                                // runs before continuing.
                                programForm.DispBusyErr();
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        //メッセージ出力
                        using (UI.Confirm1Dialog dlgex = new UI.Confirm1Dialog(Language.Resource.MSG_00003, Language.Resource.INF_00332, "", null))
                        {
                            // This catch handles both real failures and the forced exception from
                            // a false busy check.
                            dlgex.ShowDialog();
                        }
                        return;
                    }
                } //↑通常モード↑

                // ユーザーファイルの差分チェックしてアップロードするか否かを選択出来るように
                bool ClearFlag = false;

                if (Main.MainController.Instance.RamArticleFileCheck())
                {
                    // ClearFlag starts true once RamArticleFileCheck passes. It stays true when
                    // Compare succeeds or the RAM-drive download fails, and becomes false only
                    // when the user had to approve a difference.
                    ClearFlag = true;

                    string TempPath = Program.CreateTempDirectory();
                    // A null temp folder aborts with a message before anything is downloaded.
                    if (TempPath == null)
                    {
                        using (UI.Confirm1Dialog dlg2 = new UI.Confirm1Dialog(Language.Resource.MSG_00003, Language.Resource.INF_00332, "", null))
                        {
                            dlg2.ShowDialog();
                        }
                        return;
                    }
                    else
                    {
                        // If this download fails, no comparison is made and ClearFlag stays true.
                        if (Main.MainController.Instance.DownloadRAMDriveArticleFile(TempPath))
                        {
                            bool UploadResult = FileManagementUnit.ArticleFileManager.Compare(TempPath);
                            if (UploadResult == false)
                            {
                                // The flag is cleared before the prompt, so an approved difference
                                // uploads with ClearFlag false, while a cancel returns without
                                // uploading.
                                ClearFlag = false;

                                using (UI.ConfirmDialog dlg2 = new UI.ConfirmDialog(Language.Resource.MSG_00041, Language.Resource.INF_00392, Language.Resource.INF_00393, ""))
                                {
                                    if (dlg2.ShowDialog() != DialogResult.OK) return;
                                }
                            }
                        }
                    }
                }
                else
                {
                    // When RamArticleFileCheck is false, no comparison is attempted and the upload
                    // runs with ClearFlag false.
                    ClearFlag = false;
                }

                if (context["MODE"].Equals("EASY"))
                {
                    // In EASY mode the grid change log is cleared only after every check has
                    // passed, just before DifferenceUploadProject receives ClearFlag and a null
                    // callback.
                    SettingSimplly.dataGridView2_ClearChangeLog();
                }

                //プログラムファイルのアップロードを開始する
                Main.MainController.Instance.DifferenceUploadProject(ClearFlag, null);
            }
        }

		/// <summary>
		/// プログラムビジーのチェック（メインメニュー画面から呼ばれるメソッド）
		/// </summary>
        public void CheckProgramBusy()
        {
			// The unit is queried only while online; offline calls do nothing.
			if (DataManagementUnit.TargetStatus.Instance.Online == true)
			{
				try
				{
						// The bool result is ignored here. Only IsBusyError decides whether the
						// dialog appears, and the user's choice in it is not acted on. Exceptions
						// are swallowed.
						Main.MainController.Instance.CheckProgramBusy(); 

						//呼び出し結果がビジーエラーだった場合
						if ( DataManagementUnit.ErrorBusyList.Instance.IsBusyError == true )
						{
							//EV-700の操作を優先するか、PCのツールを優先するかの確認メッセージダイアログを表示
							using ( UI.ProcessingCompletionDlg dlg = new UI.ProcessingCompletionDlg())
							{
								dlg.ShowDialog();
							}
						}
				}
				catch
				{
				}
			}
			return ;

		}
        #endregion

		/// <summary>
		/// Memoryデータ保持の通信先状態の情報と、各画面の更新日時を取得する
		/// </summary>
		private void timer_Tick()
		{
				// While connected, the shared timer is disabled through SetTimerEnabled for the
				// duration of GetState and the redraws, so ticks cannot overlap. finally turns it
				// back on whenever the connection is still up, even after an exception.
				try
				{
					//通信接続中のみステータス取得
					if ( Main.MainController.Instance.Connected == true )
					{
                        //タイマーの同時起動を抑止する (for FTPとの排他)
                        ((MainForm)Program.MainForm).SetTimerEnabled(false);
                        //通信先の状態を取得する
                        Main.MainController.Instance.GetState();

                        // ステータスバーを設定する。
						SetStatus();

						// 通信先の状態に合わせて、アイコン表示
                        DispIconControl();
                    }
                    else
                    {
                        //通信が切断されていたら、タイマーを起動しない
                        timer.Enabled = false;
                    }

				}
                catch (Exception ex)
                {
                    // The exception text is shown as it is. While this modal dialog is open the
                    // timer stays off, because finally runs only after it closes.
                    using (UI.Confirm1Dialog dlg = new UI.Confirm1Dialog(ex.Message,Language.Resource.INF_00332))
                    {
                        dlg.ShowDialog();
                    }
                }
            finally
            {
				// If the connection has dropped, the timer stays disabled, which matches the else
				// branch above.
				if ( Main.MainController.Instance.Connected == true )
				{
                    //通信接続中はタイマーを再開する
				    ((MainForm)Program.MainForm).SetTimerEnabled(true);
                }

            }

        }

        /// <summary>
        /// 通信先の状態に合わせて、CFカードと記憶回路の状態表示を更新する。
        /// </summary>
        private void SetStatus()
        {
            //必ずUIスレッド上で実行されることを保証する
            if (InvokeRequired)
            {
                // When called off the UI thread, the method queues itself with BeginInvoke and
                // returns at once, so the icons change later on the UI thread.
                BeginInvoke(new Action(SetStatus));
                return;
            }

            //通信状態により、表示を更新
			if ( Main.MainController.Instance.Connected == true )//! 通信先接続中
			{

				// Each slot shows icon_01 when the card is present and OperatingCf equals that
				// slot's index, icon_01_1 when it is present but not operating, and icon_04 when
				// it is absent. For example, CfCard {true, true} with OperatingCf 1 gives A
				// icon_01_1 and B icon_01.
				if (DataManagementUnit.TargetStatus.Instance.CfCard[0] == true)
				{
					if (DataManagementUnit.TargetStatus.Instance.OperatingCf == 0)
					{
						pbCadeA.Image = Properties.Resources.icon_01;
					}
					else
					{
						pbCadeA.Image = Properties.Resources.icon_01_1;
					}
				}
				else
				{
					pbCadeA.Image = Properties.Resources.icon_04;
				}

				if (DataManagementUnit.TargetStatus.Instance.CfCard[1] == true)
				{
					if (DataManagementUnit.TargetStatus.Instance.OperatingCf == 1)
					{
						pbCadeB.Image = Properties.Resources.icon_01;
					}
					else
					{
						pbCadeB.Image = Properties.Resources.icon_01_1;
					}
				}
				else
				{
					pbCadeB.Image = Properties.Resources.icon_04;
				}

				//CFカードのエラー
				if ( DataManagementUnit.TargetStatus.Instance.CfError != null )
				{
					// Error flags are applied after the presence icons, so icon_02 replaces
					// whatever those chose. The null check skips this when no error array exists.
					if ( DataManagementUnit.TargetStatus.Instance.CfError[0] == true )
					{
						pbCadeA.Image = Properties.Resources.icon_02;
					}
					if ( DataManagementUnit.TargetStatus.Instance.CfError[1] == true )
					{
						pbCadeB.Image = Properties.Resources.icon_02;
					}

				}

				//通信状態仮表示
				if (DataManagementUnit.TargetStatus.Instance.Online == true)
				{
					// The offline label follows TargetStatus.Online, which is separate from the
					// Connected check above.
					this.lblOffLineDisp(true);
				}
				else
				{
					this.lblOffLineDisp(false);
				}
				//記憶回路

				if ("0" == DataManagementUnit.TargetStatus.Instance.Backup)
				{
					// The Backup string maps "0", "1" and "F" to fixed icons. Any other value,
					// including null (the literal compared with null is false), shows the error
					// icon.
					pbBackUp.Image = Properties.Resources.icon_04; //使用中
				}
				else if ("1" == DataManagementUnit.TargetStatus.Instance.Backup)
				{
					pbBackUp.Image = Properties.Resources.icon_03; //待機
				}
				else if ("F" == DataManagementUnit.TargetStatus.Instance.Backup)
				{
					pbBackUp.Image = Properties.Resources.icon_01; //使用可能
				}
				else
				{
					pbBackUp.Image = Properties.Resources.icon_02; //エラー
				}

            }
			else 
			{
                // When disconnected, both card slots and the backup icon are set to icon_04 and
                // the offline label is cleared.
                this.pbCadeA.Image = Properties.Resources.icon_04;                        //CADE灰
                this.pbCadeB.Image = Properties.Resources.icon_04;                        //CADE灰

                //通信状態仮表示
                lblOffLineDisp(false);

				pbBackUp.Image = Properties.Resources.icon_04; //記憶回路灰
				}
            }
        #endregion

        #region イベントハンドラ

        #region 運用履歴ボタンクリック

        /// <summary>
        /// 運用履歴ボタンクリックイベントハンドラ
        /// </summary>
        private void btnOpenHistory_Click(object sender, EventArgs e)
        {
			// Any exception while choosing or reading the file shows MSG_00063, the same message
			// as a failed read.
			try
			{
				//OpenFileDialogインスタンス生成
				using ( OpenFileDialog dlg = new OpenFileDialog() )
				{
					dlg.AddExtension = true;
					dlg.CheckFileExists = true;
					dlg.CheckPathExists = true;
					// The filter alternates description and pattern: the first entry covers *.log
					// and *.csv, the second all files. FilterIndex is 1-based, so 1 preselects the
					// log/csv entry.
					dlg.Filter = Language.Resource.INF_00373 +"|*.log;*.csv|"+ Language.Resource.INF_00412 + "|*.*";
					dlg.FilterIndex = 1;
					dlg.Multiselect = false;
					dlg.ReadOnlyChecked = false;
					dlg.Title = Language.Resource.INF_00270;
					//ファイルダイアログにてOKボタンが押された場合
					if ( dlg.ShowDialog() == DialogResult.OK )
					{
						//指定されたファイル名取得
						string path = dlg.FileName;
						//指定されたファイルが実在する場合
						if ( File.Exists(path) )
						{
                            //指定された運用履歴ファイルを運用履歴ファイルの形式に従って
                            //読み込みを行った結果を返す。
                            bool result = false;
                            // Only when Read succeeds does ShowHistoryPublic display the loaded
                            // history on the operation monitoring form; a false result shows the
                            // error and leaves that form untouched.
                            result = FileManagementUnit.HistoryControlManager.Read(path);

							// 読み込みがエラーのときは終了
							if (result == false)
							{
								//メッセージ出力
								using (UI.Confirm1Dialog dlgConfirm = new UI.Confirm1Dialog(Language.Resource.MSG_00063, Language.Resource.INF_00332, "", null))
								{
									dlgConfirm.ShowDialog();
								}
								return;
							}
                            //読み込んだファイルを運用履歴画面に表示する
                            //ログのロード
                            ((EV700Manager.UI.OperationMonitoringForm)(OperationMonitoringForm)).ShowHistoryPublic();
						}
					}
				}
			}
			catch
			{
				//メッセージ出力
				using (UI.Confirm1Dialog dlg = new UI.Confirm1Dialog(Language.Resource.MSG_00063, Language.Resource.INF_00332, "", null))
				{
					dlg.ShowDialog();
				}
				return;
			}
        }
        #endregion
        #endregion
    }
}
