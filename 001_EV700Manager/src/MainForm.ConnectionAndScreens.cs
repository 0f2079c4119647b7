/*
 * Connects the form to a target device, takes it offline, and switches the window between the
 * settings, operation-monitoring and maintenance screens and the two simple-mode screens. Shared
 * state runs through the context dictionary (ScreenId, PreScreenId, MODE, busyErr,
 * STRPRGSCREENID), the MainController and TargetStatus singletons, and TargetList's current
 * target. ConSelect_Click picks a TargetInfo, either parsed from an open network settings window
 * or taken from TargetList. It then starts a version query with NotifyVersionAsync as its callback
 * while a modal connecting dialog is shown, and Connect performs login followed by the socket and
 * FTP setup. The tab handlers follow a common order: confirm unsaved changes, confirm the mode
 * change with the device, swap the button images, update ScreenId and dispMode, then call
 * DispSubForm. OnStsConnectEvent moves socket state changes onto the UI thread and refreshes the
 * display and menus there.
 */
namespace EV700Manager
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using MELDARIA.WPFHelper;
    using EV700Manager.UI;
    using EV700Manager.Main;
    using EV700Manager.Common;
    using EV700Manager.Language;
    using EV700Manager.CommunicationUnit;
    using EV700Manager.DataManagementUnit;
    using System.Collections.Generic;

    public partial class MainForm : Form
    {
        #region << private >>

        /// <summary>
        /// Returns false if ConfirmChangeMode declines, if the login dialog is cancelled, or if the
        /// device is still not connected after login and socket setup. It returns true only when
        /// all of these succeed, and the menus are refreshed only on that path.
        /// </summary>
        private bool Connect(TargetInfo selectTarget)
        {
            // Stops before any dialog is shown when the mode change is not confirmed.
            if (!ConfirmChangeMode())
            {
                return false;
            }

            // One authentication form is shown repeatedly inside the loop below, and the using
            // block disposes it on every exit path, including each early return.
            using (var p = new ConnectionAuthenticationForm())
            {
                // The loop repeats until SetUserInfo accepts the entered credentials. Cancelling
                // the dialog is the only other way out, so each rejected login shows the error and
                // then prompts again.
                do
                {
                    // Login指定
                    if (p.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                    {
                        return false;
                    }

                    // ユーザー情報設定
                    if (UserInfo.instance.SetUserInfo(selectTarget.IpAddress, selectTarget.FtpControlPort, p.UserName, p.Password))
                    {
                        // Leaves the retry loop only after the credentials have been accepted for
                        // this target's address and FTP control port.
                        break;
                    }

                    // 接続出来ませんでした。
                    using (var confirmDlg = new Confirm1Dialog(Resource.MSG_00010, Resource.INF_00332))
                    {
                        // After the error is acknowledged, control falls back to the top of the
                        // loop and the login dialog reopens.
                        confirmDlg.ShowDialog();
                    }

                } while (true);

                // オフライン状態にする
                MainController.SetOfflineState(0);

                // 接続確認
                MainController.Instance.SocketConnect(selectTarget);  // ソケット通信 （接続確認）
                // FTP is initialised straight after the socket connect attempt, whatever its
                // outcome; Connected is only checked afterwards.
                MainController.Instance.InitFtp();

                // In this case the user is offered a retry through network detection, and the
                // method reports failure either way.
                if (!MainController.Instance.Connected)
                {
                    // 接続出来ませんでした。
                    var InfMsg = Resource.MSG_00010 + "\r\n" + Resource.MES_TRYNETCONFIG;
                    // Yes queues DetectAndConnectAsync through BeginInvoke on the current
                    // dispatcher instead of calling it here, so Connect returns false without
                    // waiting for it.
                    if (MessageBox.Show(this, InfMsg, Resource.MES_CONNECTION,MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        //	接続出来ない場合、ネットワーク設定画面を開いて
                        //	ブロードキャスト通信経由での再接続を試みる
                        System.Windows.Threading.Dispatcher.CurrentDispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, new Action(DetectAndConnectAsync));
                    }

                    return false;
                }
                // The watch flag is reset only on a successful connection, while the login form is
                // still in scope.
                TargetStatus.Instance.StateWatchs = false;

            }
            // Runs only after a successful connection, because every failure path returns earlier.
            SetMenuEnable();
            return true;
        }

        /// <summary>
        /// 接続選択ﾎﾞﾀﾝ 押下時処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void ConSelect_Click(object sender, EventArgs e)
        {
            // The whole handler sits inside one try, so any exception is logged rather than raised
            // to the UI, including a FormatException from the parsing below.
            try
            {
                // Playback in the shown window is stopped before any connection dialog appears.
                if (WindowsManager.Instance.GetShowWindow() != null)
                {
                    WindowsManager.Instance.GetShowWindow().StopWordPlaying();
                }
                // When device settings are open in NORMAL mode, the target comes from the open
                // network settings window instead of from TargetList.
                if (isOpenedDeviceSetting())
                {
                    using (var confirmDlg = new Confirm1Dialog(Resource.MSG_00171, Resource.INF_00299))
                    {
                        confirmDlg.ShowDialog(this);
                    }
                    // The unconfirmed-change prompt appears only when the settings file tab is
                    // visible and tab 0 is active; declining cancels the connection.
                    if (settingfiletab.Visible && WindowsManager.Instance.GetActiveTab() == 0)
                    {
                        if (!ConfirmOnSettingChange(Resource.MSG_00019))	// 変更内容が確定していません。\n変更しますか？
                        {
                            return;
                        }
                    }
                    // ConnectingDlg is a field, so other members of this form can reach the dialog
                    // while it is modal; the using block disposes it once ShowDialog returns.
                    ConnectingDlg = new ConfirmDialog(Resource.MSG_00172);		// 接続しています。しばらくお待ちください。
                    using (ConnectingDlg)
                    {
                        //開いてるネットワーク設定の情報を渡す
                        UI.NetworkSetting setting = WindowsManager.Instance.GetWindow(WINDOW_ID.NETWORKSETTING) as UI.NetworkSetting;
                        TargetInfo inf = new TargetInfo();
                        // Each value is parsed from the window's text. A malformed address or port
                        // throws here, before TargetList is assigned, so the previous target stays
                        // in place and the catch logs the error.
                        inf.IpAddress = System.Net.IPAddress.Parse(setting.GetIPAddress());
                        inf.SubnetMask = System.Net.IPAddress.Parse(setting.GetSubNetmask());
                        inf.DefaultGW = System.Net.IPAddress.Parse(setting.GetDefaultGateway());
                        inf.FtpControlPort = int.Parse(setting.GetFTPControlPortNo());
                        inf.FtpDataPort = int.Parse(setting.GetFTPDataPortNo());
                        inf.HttpPort = int.Parse(setting.GetHttpPortNo());
                        inf.ControlPort = int.Parse(setting.GetDeviceControlPort());
                        // The new target replaces TargetList's current target before the query
                        // starts, so the else branch below reuses it on later clicks.
                        TargetList.instance.TargetInfo = inf;

                        // 接続先のバージョンを確認
                        new NetworkConfig.QuerySettingViaCtrlPort(inf.IpAddress, inf.ControlPort, inf.HttpPort, NotifyVersionAsync);

                        // The version query has already been started with NotifyVersionAsync as
                        // its callback; this call then blocks until the connecting dialog closes.
                        ConnectingDlg.ShowDialog(this);
                    }
                    return;
                }

                // With no remembered target, discovery runs synchronously instead of querying a
                // known address.
                if (TargetList.instance.TargetInfo == null)
                {
                    DetectAndConnectSync();
                }
                else
                {
                    ConnectingDlg = new ConfirmDialog(Resource.MSG_00172);		// 接続しています。しばらくお待ちください。
                    using (ConnectingDlg)
                    {
                        TargetInfo selected = TargetList.instance.TargetInfo;

                        // 接続先のバージョンを確認
                        new NetworkConfig.QuerySettingViaCtrlPort(selected.IpAddress, selected.ControlPort, selected.HttpPort, NotifyVersionAsync);

                        ConnectingDlg.ShowDialog(this);
                    }
                }
                return;
            }
            catch (Exception ex)
            {
                LoggingHelper.ErrorLog(ex);
            }
            return;
        }

        /// <summary>
        /// 指定するﾎﾞﾀﾝ 押下時処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void BusySetting_Click(object sender, EventArgs e)
        {
            if (WindowsManager.Instance.GetShowWindow() != null)
            {
                WindowsManager.Instance.GetShowWindow().StopWordPlaying();
            }

            //パスワード画面表示中、他の画面（開発ツール画面等）から遷移した際に
            //「ネットワーク設定のパスワード表示中です。」の表示がされない。
            //ネットワーク設定を表示している状態でツールバーの指定する押下をすると
            //ネットワーク設定に入力したパスワードで指定できてしまう為対策
            if (WindowsManager.Instance.GetShowWindow() != null && !WindowsManager.Instance.GetShowWindow().DispDataSave(false,false))
            {
                return;
            }

            // The result is kept in res but is acted on only when busyErr is set; the form object
            // is not disposed here.
            PlaybusyConfirmationForm confirmationforme = new PlaybusyConfirmationForm();
            var res = confirmationforme.ShowDialog();

            // busyErr is compared through ToString, so both a stored bool true and the string
            // "True" match. The flag is reset to false only inside this branch.
            if (context["busyErr"].ToString() == "True")
            {
                if (res == System.Windows.Forms.DialogResult.OK)
                {
                    // On OK, the program form is shown and the project menu list is moved to index
                    // 2.
                    WindowsManager.Instance.ShowWindow(WINDOW_ID.PROGRAMFORM);
                    settingfiletab.listProjectMenu.SelectedIndex = 2;
                }
                else
                {
                    // The edit program form's busy error is redisplayed when the stored program
                    // screen ID is E-010. This happens when the dialog is not OK here, and also in
                    // the else branch when no busy error was flagged.
                    if ((string)context["STRPRGSCREENID"] == "E-010")
                    {
                        ((EditProgramForm)WindowsManager.Instance.GetWindow(WINDOW_ID.EDITPROGRAMFORM)).DispBusyErr();
                    }
                }
                context["busyErr"] = false;
            }
            else
            {
                if ((string)context["STRPRGSCREENID"] == "E-010")
                {
                    ((EditProgramForm)WindowsManager.Instance.GetWindow(WINDOW_ID.EDITPROGRAMFORM)).DispBusyErr();
                }
            }
        }

        /// <summary>
        /// オフラインﾎﾞﾀﾝ 押下時処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void OffLine_Click(object sender, EventArgs e)
        {
            if (WindowsManager.Instance.GetShowWindow() != null)
            {
                WindowsManager.Instance.GetShowWindow().StopWordPlaying();
            }
            OffLine_Proc();
        }
        /// <summary>
        /// Can also be called directly, without the toolbar. The offline state is set to 1 first,
        /// and the device teardown runs only while a connection is still open.
        /// </summary>
        public void OffLine_Proc()
        {
            // オフライン状態にする
            MainController.SetOfflineState(1);

            if (MainController.Instance.Connected)
            {
                // Teardown order: SendMainteQuit (NORMAL mode only), then the periodic timer is
                // stopped, then the control quit is sent, and the socket is closed last, so both
                // quit messages go out while the socket is still open.
                if (context["MODE"].Equals("NORMAL"))
                {
                    // PMODEを解除（通常モードのみ）
                    MainController.Instance.SendMainteQuit();
                }

                // 定周期送信停止
                ((MainForm)Program.MainForm).SetTimerEnabled(false);

                // 操作監視の終了受信
                MainController.Instance.SendControlQuit();

                MainController.Instance.SocketClose();
            }

			// Status becomes -1 whether or not a connection existed. btnOperationMonitoring_Click
			// checks for -1 before refreshing unit status.
			TargetStatus.Instance.Status = -1;
            SetMenuEnable();
        }

        /// <summary>
        /// 接続装置の情報とデバイス設定画面の情報が異なった場合の処理
        /// </summary>
        /// <param name="inf"></param>
        private void checkConnectedDeviceSetting(TargetInfo inf)
        {
            // Called from a non-UI thread, it re-enters itself on the UI thread through a blocking
            // Invoke with the same TargetInfo.
            if (this.InvokeRequired)
            {
                this.Invoke(new Action<TargetInfo>(checkConnectedDeviceSetting), new object[] {inf});
            }
            else
            {
                // isOpenedDeviceSetting already checks NORMAL mode, so the explicit MODE test adds
                // no extra condition.
                if (context["MODE"].Equals("NORMAL") && isOpenedDeviceSetting())            // ﾒﾝﾃﾅﾝｽﾓｰﾄﾞ中以外
                {
                    //開いてるネットワーク設定の情報
                    UI.NetworkSetting setting = WindowsManager.Instance.GetWindow(WINDOW_ID.NETWORKSETTING) as UI.NetworkSetting;
                    // The prompt appears only when the open window exists and its parameters
                    // differ from the connected device's; a null window is skipped silently.
                    if (setting != null && !setting.IsSameParameter(inf))
                    {
                        // On Yes, a visible settings file tab is first reset to screen E-001 and
                        // redrawn. The network values from inf are then applied, and the settings
                        // file is saved with false.
                        if (MessageBox.Show(this,Resource.MSG_00170,Resource.INF_00108,MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
                        {
                            if (settingfiletab.Visible)
                            {
                                context["ScreenId"] = "E-001";
                                settingfiletab.SettingTab_Init();
                                DispSubForm();
                            }
                            setting.ApplyNetworkConfig(inf);
                            SaveSettingFile(false);

                        }
                    }
                }
            }
        }

        /// <summary>
        /// 指定する装置のﾊﾞｰｼﾞｮﾝ情報
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void Version_Click(object sender, EventArgs e)
        {
            if (WindowsManager.Instance.GetShowWindow() != null)
            {
                WindowsManager.Instance.GetShowWindow().StopWordPlaying();
            }
            VersionDlg versionDlg = new VersionDlg();
            versionDlg.ShowDialog();
        }

        /// <summary>
        /// アプリケーション初回起動スプラッシュ処理
        /// </summary>
        private void PopUp()
        {
            // Blocks until the startup dialog closes, then disposes it explicitly.
            StartUpDlg startupdlg = new StartUpDlg();
            startupdlg.ShowDialog();
            startupdlg.Dispose();
        }

        /// <summary>
        /// 設定ボタンペイント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetting_Paint(object sender, PaintEventArgs e)
        {
            // Custom painting: the background image is stretched over the client area, then the
            // text is centred on both axes in the button's font and fore colour.
            Button button = (Button)sender;
            e.Graphics.DrawImage(button.BackgroundImage, button.ClientRectangle);
            StringFormat stringFormat = new StringFormat();
            stringFormat.Alignment = StringAlignment.Center;
            stringFormat.LineAlignment = StringAlignment.Center;
            // With Show, an ampersand in the text underlines the next character instead of being
            // drawn.
            stringFormat.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.Show;
            Brush brush = new SolidBrush(button.ForeColor);
            e.Graphics.DrawString(button.Text, button.Font, brush, button.ClientRectangle, stringFormat);
            brush.Dispose();
        }

        /// <summary>
        /// メンテナンス光ボタンの作成
        /// </summary>
        private void DrawImage()
        {
            //光の画像
            Bitmap BackGroundimage = new Bitmap(Properties.Resources.icon_35);
            // White pixels of the overlay become transparent, so only the non-white part is
            // composited onto the base image.
            BackGroundimage.MakeTransparent(Color.White);

            //基本となる画像
            Bitmap Image = new Bitmap(Properties.Resources.icon_btn_Select_Maint);

            Graphics g = Graphics.FromImage(Image);

            // The overlay is scaled into a 26 by 25 pixel area at the top-left corner of the base
            // bitmap.
            g.DrawImage(BackGroundimage, 0, 0, 26, 25);

            g.Dispose();
            BackGroundimage.Dispose();

            // The composed bitmap is handed to the button and is not disposed here, because the
            // button now displays it.
            btnMaintenance.Image = Image;
        }

        /// <summary>
        /// アイコン表示変更
        /// </summary>
        /// <param name="isConnected"></param>
        private void lblOffLineDisp(bool isConnected)
        {

            // タブ切り替わりに再描画（有効時）
            if (isConnected == true)
            {
                // Both the normal and the simple layout get the same icon and text, so they stay
                // in step: icon_01 with INF_00384 when connected, icon_04 with INF_00014
                // otherwise.
                this.pbOffLine.Image         = Properties.Resources.icon_01;
                this.lblOffLine.Text         = Resource.INF_00384;

                this.pbOffLineSimple.Image   = Properties.Resources.icon_01;
                this.lblOffLineSimple.Text   = Resource.INF_00384;

            }
            else
            {
                this.pbOffLine.Image         = Properties.Resources.icon_04;
                this.lblOffLine.Text         = Resource.INF_00014;

                this.pbOffLineSimple.Image   = Properties.Resources.icon_04;
                this.lblOffLineSimple.Text   = Resource.INF_00014;
            }
        }

        /// <summary>
        /// セッションクリア（アプリケーション独自）
        /// </summary>
        private void DataClear()
        {
            // Removes every entry, including ScreenId, MODE and PreScreenId, which the handlers
            // below read.
            context.RemoveAll();
        }

        /// <summary>
        /// True only in NORMAL mode, in one of two cases. Either exactly one tab is open and its
        /// title equals INF_00009, or exactly two tabs are open and the selected one has a
        /// non-empty title. Any other tab count gives false.
        /// </summary>
        private bool isOpenedDeviceSetting()
        {
            if (context["MODE"].Equals("NORMAL"))                       // ﾒﾝﾃﾅﾝｽﾓｰﾄﾞ中以外
            {
                if (settingfiletab.tabSettingFile.TabCount == 1)  	//タブ数が1（新規プロジェクト時）
                {
                    if (settingfiletab.tabSettingFile.SelectedTab.Text.Equals(Resource.INF_00009))	//デバイス設定が開かれている
                    {
                        return true;
                    }
                }
                else if (settingfiletab.tabSettingFile.TabCount == 2)	//タブ数が２（プロジェクトファイルまたは、変更がある同名ファイルを開いている時）
                {
                    // With two tabs, any non-empty title on the selected tab counts, whichever tab
                    // is selected.
                    if (!string.IsNullOrEmpty(settingfiletab.tabSettingFile.SelectedTab.Text))               //パスが設定されていたらデバイス設定が開かれている
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Uses the same tab-count rule as isOpenedDeviceSetting, but without the MODE check and
        /// matching INF_00017 in the single-tab case. With two tabs in NORMAL mode, both methods
        /// therefore return the same answer.
        /// </summary>
        private bool isOpenedProject()
        {
            if (settingfiletab.tabSettingFile.TabCount == 1)  						//タブ数が1（新規プロジェクト時）
            {
                if (settingfiletab.tabSettingFile.SelectedTab.Text.Equals(Resource.INF_00017))	//「プロジェクト設定」が開かれている。
                {
                    return true;
                }
            }
            else if (settingfiletab.tabSettingFile.TabCount == 2)	//タブ数が２（プロジェクトファイルまたは、変更がある同名ファイルを開いている時）
            {
                if (!string.IsNullOrEmpty(settingfiletab.tabSettingFile.SelectedTab.Text))       //パスが設定されていたら「プロジェクト設定」が開かれている
                {
                    return true;
                }
            }
            return false;
        }

        #endregion

        #region << event >>
        /// <summary>
        /// タブの「操作」ﾎﾞﾀﾝ 押下時処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetting_Click(object sender, EventArgs e)
        {
            // Returns without action when the current screen is O-002 or any of E-001 to E-012.
            // E-013 and E-014 are not in this list, so from those screens the switch continues.
            if (context["ScreenId"].ToString() == "O-002"
                || context["ScreenId"].ToString() == "E-001"
                || context["ScreenId"].ToString() == "E-002"
                || context["ScreenId"].ToString() == "E-003"
                || context["ScreenId"].ToString() == "E-004"
                || context["ScreenId"].ToString() == "E-005"
                || context["ScreenId"].ToString() == "E-006"
                || context["ScreenId"].ToString() == "E-007"
                || context["ScreenId"].ToString() == "E-008"
                || context["ScreenId"].ToString() == "E-009"
                || context["ScreenId"].ToString() == "E-010"
                || context["ScreenId"].ToString() == "E-011"
                || context["ScreenId"].ToString() == "E-012")
            {
                return;
            }
            // Leaving any screen except C-005 while online needs confirmation, and in NORMAL mode
            // SendMainteStart must also return 1. Coming from C-005, neither step runs.
            if (context["ScreenId"].ToString() != "C-005")
            {
                if (TargetStatus.Instance.Online)
                {
                    using (var confirmDlg = new ConfirmDialog(Resource.MSG_00014 + "\n" + Resource.MSG_00049, Resource.INF_00299, Resource.INF_00095))
                    {
                        // OKなら処理を実行
                        if (confirmDlg.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                        {
                            return;
                        }
                        if (context["MODE"].Equals("NORMAL") && MainController.Instance.SendMainteStart() != 1)      // ﾒﾝﾃﾅﾝｽﾓｰﾄﾞ中以外
                        {
                            return;
                        }
                    }
                }
            }

            // The settings button gets its selected image and the other two get their unselected
            // images.
            BtnImageChange(btnSetting, Properties.Resources.icon_btn_Setting_Select);
            BtnImageChange(btnOperationMonitoring, Properties.Resources.btn_operation);
            BtnImageChange(btnMaintenance, Properties.Resources.icon_btn_Maint2);

            // Returns to the E-series screen recorded by the monitoring or maintenance handler, or
            // to E-001 when PreScreenId is null.
            if (context["PreScreenId"] != null)
            {
                context["ScreenId"] = context["PreScreenId"];
            }
            else
            {
                context["ScreenId"] = "E-001";
            }

            MainController.Instance.dispMode = MainController.DispMode.Setting;

            // ScreenId and dispMode are both updated before the sub form is redisplayed; after
            // that the settings toolbar replaces the monitor toolbar.
            DispSubForm();

            tbMonitor.Visible = false;
            tbSet.Visible = true;
        }


        /// <summary>
        /// タブの「操作監視」ﾎﾞﾀﾝ 押下時処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOperationMonitoring_Click(object sender, EventArgs e)
        {
            // When the settings file tab is visible, unsaved changes are confirmed first. The
            // project check is used if tab 1 is active, the setting check otherwise, and declining
            // either one cancels the switch.
            if (settingfiletab.Visible)
            {
                if (WindowsManager.Instance.GetActiveTab() == 1)
                {
                    if (!ConfirmOnProjectChange(Resource.MSG_00019))
                            return;	
                }
                else
                {
                    if (!ConfirmOnSettingChange(Resource.MSG_00019))
                            return;	
                }
            }

            // Already on a monitoring screen (C-001 to C-004), so nothing changes.
            if (context["ScreenId"].ToString() == "C-001"
                || context["ScreenId"].ToString() == "C-002"
                || context["ScreenId"].ToString() == "C-003"
                || context["ScreenId"].ToString() == "C-004")
            {
                return;
            }

            // Online, the user must confirm, and in NORMAL mode SendMainteQuit must return 1, or
            // the switch is cancelled.
            if (TargetStatus.Instance.Online)
            {
                using (var confirmDlg = new ConfirmDialog(Resource.MSG_00015, Resource.INF_00299, Resource.INF_00095))
                {
                    if (confirmDlg.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                    {
                        return;
                    }
                    // PMODEを解除
                    if (context["MODE"].Equals("NORMAL") && MainController.Instance.SendMainteQuit() != 1)      // ﾒﾝﾃﾅﾝｽﾓｰﾄﾞ中以外
                    {
                        return;
                    }
                }
            }

            BtnImageChange(btnSetting, Properties.Resources.icon_btn_Setting);
            BtnImageChange(btnOperationMonitoring, Properties.Resources.btn_select_operation);
            BtnImageChange(btnMaintenance, Properties.Resources.icon_btn_Maint2);

            if (context["ScreenId"].ToString() == "E-001"
                || context["ScreenId"].ToString() == "E-002"
                || context["ScreenId"].ToString() == "E-003"
                || context["ScreenId"].ToString() == "E-004"
                || context["ScreenId"].ToString() == "E-005"
                || context["ScreenId"].ToString() == "E-006"
                || context["ScreenId"].ToString() == "E-007"
                || context["ScreenId"].ToString() == "E-008"
                || context["ScreenId"].ToString() == "E-009"
                || context["ScreenId"].ToString() == "E-010"
                || context["ScreenId"].ToString() == "E-011"
                || context["ScreenId"].ToString() == "E-012"
                || context["ScreenId"].ToString() == "E-013"
                || context["ScreenId"].ToString() == "E-014")
            {
                // Example: leaving E-007 stores E-007 in PreScreenId before ScreenId becomes
                // C-001, so btnSetting_Click can return to E-007. Other screens leave PreScreenId
                // unchanged.
                context["PreScreenId"] = context["ScreenId"];
            }

            context["ScreenId"] = "C-001";

            MainController.Instance.dispMode = MainController.DispMode.OpeMonitor;
            DispSubForm();

            // Only with a live connection is the date and time confirmation sent. Unit status is
            // refreshed with "RUS" unless Status is -1, the value OffLine_Proc writes.
            if (MainController.Instance.Connected)
            {
                MainController.Instance.SendConfirmDateTime();
                if (TargetStatus.Instance.Status != -1)
                {
                    ((OperationMonitoringForm)OperationMonitoringForm).RefreshUnitStatus("RUS");
                }
            }

            tbSet.Visible = false;
            tbMonitor.Visible = true;
        }


        /// <summary>
        /// タブの「メンテナンス」ﾎﾞﾀﾝ 押下時処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnMaintenance_Click(object sender, EventArgs e)
        {
            // Applies the same unsaved-change confirmation as the monitoring tab, chosen by the
            // active tab index.
            if (settingfiletab.Visible)
            {
                if (WindowsManager.Instance.GetActiveTab() == 1)
                {
                    if (!ConfirmOnProjectChange(Resource.MSG_00019))
                            return;	
                }
                else
                {
                    if (!ConfirmOnSettingChange(Resource.MSG_00019))
                            return;	
                }
            }
            
            // Already on the maintenance screen, so nothing changes.
            if (context["ScreenId"].ToString() == "C-005")
            {
                return;
            }
            // Maintenance needs an online device; offline, only a notice is shown and the screen
            // stays as it is.
            if (!TargetStatus.Instance.Online)
            {
                //オフライン時はメッセージを表示して終了
                using (var confirmDlg = new Confirm1Dialog(Resource.MSG_00091, Resource.INF_00332))
                {
                    confirmDlg.ShowDialog();
                }
                return;
            }
            else if (context["ScreenId"].ToString() == "C-001"
                || context["ScreenId"].ToString() == "C-002"
                || context["ScreenId"].ToString() == "C-003"
                || context["ScreenId"].ToString() == "C-004")
            {
                // Confirmation, and in NORMAL mode a SendMainteStart result of 1, is required only
                // when coming from C-001 to C-004. From E-series or other screens, the switch goes
                // ahead without asking.
                using (var confirmDlg = new ConfirmDialog(Resource.MSG_00014 + "\n" + Resource.MSG_00049, Resource.INF_00299, Resource.INF_00095))
                {
                    // OKなら処理を実行
                    if (confirmDlg.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                    {
                        return;
                    }
                    if (context["MODE"].Equals("NORMAL") && MainController.Instance.SendMainteStart() != 1)      // ﾒﾝﾃﾅﾝｽﾓｰﾄﾞ中以外
                    {
                        return;
                    }
                }
            }

            BtnImageChange(btnSetting, Properties.Resources.icon_btn_Setting);
            BtnImageChange(btnOperationMonitoring, Properties.Resources.btn_operation);
            BtnImageChange(btnMaintenance, Properties.Resources.icon_btn_Select_Maint2);

            if (context["ScreenId"].ToString() == "E-001"
                || context["ScreenId"].ToString() == "E-002"
                || context["ScreenId"].ToString() == "E-003"
                || context["ScreenId"].ToString() == "E-004"
                || context["ScreenId"].ToString() == "E-005"
                || context["ScreenId"].ToString() == "E-006"
                || context["ScreenId"].ToString() == "E-007"
                || context["ScreenId"].ToString() == "E-008"
                || context["ScreenId"].ToString() == "E-009"
                || context["ScreenId"].ToString() == "E-010"
                || context["ScreenId"].ToString() == "E-011"
                || context["ScreenId"].ToString() == "E-012"
                || context["ScreenId"].ToString() == "E-013"
                || context["ScreenId"].ToString() == "E-014")
            {
                // Records the E-series screen being left, exactly as the monitoring handler does,
                // so the settings tab can return to it.
                context["PreScreenId"] = context["ScreenId"];
            }

            context["ScreenId"] = "C-005";
            MainController.Instance.dispMode = MainController.DispMode.Maintenance;

            // The watch flag is cleared before DispSubForm shows the maintenance screen.
            TargetStatus.Instance.StartWatchs = false;
            DispSubForm();

            // メンテナンス画面は直接 操作画面用パネルに こっそり入れる
            tbSet.Visible = false;
            tbMonitor.Visible = true;
        }

        /// <summary>
        /// ｼﾝﾌﾟﾙ 「設定」ﾎﾞﾀﾝ 押下処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSimpleSet_Click(object sender, EventArgs e)
        {
            BtnImageChange(btnSimpleSet, Properties.Resources.btn_simple_select_set);
            BtnImageChange(btnSimpleMonitor, Properties.Resources.btn_simple_operation);

            // Child 0 of pnlSimple is the settings view and child 1 the monitor view. They are
            // chosen by index, so the panel's control order must stay as it is.
            pnlSimple.Controls[0].Visible = true;
            pnlSimple.Controls[1].Visible = false;

            MainController.Instance.dispMode = MainController.DispMode.SimpleSetting;

            // Sets the simple settings screen ID before the menus are refreshed for it.
            context["ScreenId"] = "K-002";
            SetMenuEnable();
        }

        /// <summary>
        /// ｼﾝﾌﾟﾙ 「操作」 押下処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSimpleMonitor_Click(object sender, EventArgs e)
        {
            // A false SaveCheck cancels the switch. Otherwise step playback is stopped and the
            // grid change log is cleared before the views swap.
            if (!SettingSimplly.SaveCheck())
            {
                return;
            }
            SettingSimplly.stepPlayStop();
            SettingSimplly.dataGridView2_ClearChangeLog();

            BtnImageChange(btnSimpleSet, Properties.Resources.btn_simple_set);
            BtnImageChange(btnSimpleMonitor, Properties.Resources.btn_simple_select_operation);

            MainController.Instance.dispMode = MainController.DispMode.SimpleOpeMonitor;

            pnlSimple.Controls[0].Visible = false;
            pnlSimple.Controls[1].Visible = true;

            // The date and time confirmation is sent only while online; offline, the screen still
            // switches.
            if (TargetStatus.Instance.Online)
            {
                MainController.Instance.SendConfirmDateTime();
            }

            context["ScreenId"] = "K-003";
            SetMenuEnable();
        }

        /// <summary>
        /// ﾎﾞﾀﾝ画像ﾁｪﾝｼﾞ処理
        /// </summary>
        /// <param name="btn"></param>
        /// <param name="image"></param>
        private void BtnImageChange(Button btn, Bitmap image)
        {
            // Sets Image, then copies it into a new bitmap that becomes BackgroundImage. The image
            // is drawn again onto that copy, clipped to a rectangle placed at the button's
            // Location with its Width and Height.
            btn.Image = image;
            var bitmap = new Bitmap(btn.Image);
            btn.BackgroundImage = bitmap;
            using (var g = Graphics.FromImage(bitmap))
            {
                g.DrawImageUnscaledAndClipped(btn.Image, new Rectangle(btn.Location.X, btn.Location.Y, btn.Width, btn.Height));
            }
        }

        /// <summary>
        /// メンテナンス釦画像ﾁｪﾝｼﾞ処理
        /// </summary>
        /// <param name="image"></param>
        private void MaintenanceBtnChange(Bitmap image)
        {
            // Changes only the foreground Image; BackgroundImage is left unchanged, unlike in
            // BtnImageChange.
            btnMaintenance.Image = image;
        }

        /// <summary>
        /// 通信圏内になったタイミングと通信圏外になったタイミングで呼ばれるﾊﾝﾄﾞﾗ
        /// </summary>
        /// <param name="e"></param>
        private void OnStsConnectEvent(SocketEventArgs e)
        {
            // The empty catch below swallows every exception from this handler, so nothing is
            // logged, unlike in ConSelect_Click.
            try
            {
                if (this.InvokeRequired)
                {
                    // A call from the socket thread re-enters this method on the UI thread through
                    // a blocking Invoke.
                    this.Invoke(new Action<SocketEventArgs>(OnStsConnectEvent), new object[] {  e  });
                }
                else
                {
                    if (e.Sts == SocketEventArgs.State.Connect)
                    {
                        lblOffLineDisp(true);
                        // On coming online the timer work runs once at once, then the timer polls.
                        timer_Tick();
                        ((MainForm)Program.MainForm).SetTimerEnabled(true);
                        TargetStatus.Instance.StateWatchs = false;
                        SetMenuEnable();
                    }
                    else
                    {
                        //設定簡易画面は先に終了処理をする
                        if (SettingSimplly != null)
                        {
                            // The simple settings screen does its offline processing first. The
                            // display is then updated and the credentials stored by SetUserInfo in
                            // Connect are cleared.
                            SettingSimplly.OfflineProcess();
                        }
                        DispCade();
                        UserInfo.instance.ClearUserInfo();
                        SetMenuEnable();
                    }
                    // Both connect and disconnect clear the watch flag and put ModeDetails back to
                    // NORMAL.
                    TargetStatus.Instance.StartWatchs = false;
                    TargetStatus.Instance.ModeDetails = (int)Defines.Mode.NORMAL;
                }
            }
            catch
            {
            }
        }


        #endregion
        
        /// <summary>
        /// Simple modes use top-level menu item 1 and all other modes use item 2. In the chosen
        /// menu, drop-down items 0, 1 and 3 are set and item 2 is left untouched.
        /// </summary>
        public void SMenuOfflineEnable()
        {
            // 通常操作と簡易操作で表示が異なるのでどちらか。
            ToolStripMenuItem tsmi = null;

            if (MainController.Instance.dispMode == MainController.DispMode.SimpleSetting || MainController.Instance.dispMode == MainController.DispMode.SimpleOpeMonitor)
            {
                // 簡易操作
                tsmi = this.MainMenuStrip.Items[1] as ToolStripMenuItem;
            }
            else
            {
                // 通常操作
                tsmi = this.MainMenuStrip.Items[2] as ToolStripMenuItem;
            }


            // オフラインとオフラインにするを切り替える
            Dictionary<Tool, bool> enabled = new Dictionary<Tool, bool>();
            // Online: items 0 and 3 are disabled and item 1 is enabled. Offline: the reverse, so
            // only one of connect and go-offline can be chosen at a time.
            if (TargetStatus.Instance.Online)
            {                
                // 通信中
                enabled[Tool.OnLine] = false;
                enabled[Tool.Offline] = true;
                enabled[Tool.Detection] = false;
            }
            else
            {                
                // オフライン
                enabled[Tool.OnLine] = true;
                enabled[Tool.Offline] = false;
                enabled[Tool.Detection] = true;
            }

            // Drop-down indexes are fixed positions, so reordering the menu items changes which
            // entries these lines toggle.
            tsmi.DropDownItems[0].Enabled = enabled[Tool.OnLine];
            tsmi.DropDownItems[1].Enabled = enabled[Tool.Offline];
            tsmi.DropDownItems[3].Enabled = enabled[Tool.Detection];

        }
    }
}
