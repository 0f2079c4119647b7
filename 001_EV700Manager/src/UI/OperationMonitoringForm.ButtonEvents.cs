/*
 * Handles the button, grid, tab and menu events of the operation monitoring screen. Each command
 * handler checks the connection, usually asks for confirmation, then sends a request through
 * mainController and records what it expects back in shared fields such as recKind, isStopAll and
 * the request-status values. Replies come in through ReceiveMsg, ReceiveErrorMsg and the
 * backup-status handler, which marshal onto the UI thread when needed and read those fields to
 * redraw buttons, open or close the recording dialog, and wait for an SD backup. History arrives
 * either from an asynchronous download that ends in ShowHistoryData or from a file, and both paths
 * rebuild the grid from LogInformation.Instance in ShowHistory. Binding that grid recolors error
 * rows and raises the private change event for handlers registered through setDispChangedEvent.
 */
namespace EV700Manager.UI
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Drawing;
    using System.Net;
    using System.Reflection;
    using System.Threading;
    using System.Windows.Forms;
    using System.IO;
    using System.Text;
    using System.Diagnostics.CodeAnalysis;

    using EV700Manager.Common;
    using EV700Manager.DataManagementUnit;
    using EV700Manager.Main;
    using EV700Manager.Properties;
    using EV700Manager.FileManagementUnit;
    using EV700Manager.Language;

    /// <summary>
    /// OperationMonitoringFormクラス
    /// </summary>
    public partial class OperationMonitoringForm : SubCtrlBase
    {
        #region //イベントハンドラ

        #region //ボタンイベント

        /// <summary>
        /// 停止ボタンのイベントハンドラです。
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void btnStop_Click(object sender, EventArgs e)
        {
            bool isError = false;

            try
            {
                // Like most handlers below, this one starts with ConfirmConnection; when that
                // returns false, nothing is sent and no shared field is touched.
                if (ConfirmConnection() == false)
                {
                    return;
                }

                // The confirmation text is two resource strings joined by Environment.NewLine, so
                // the dialog shows them on separate lines.
                string msg = Resource.INF_00321 + Environment.NewLine + Resource.INF_00322;

                using (ConfirmDialog dlg = new ConfirmDialog(msg, Resource.INF_00392, Resource.INF_00393, string.Empty, null))
                {
                    // Any result other than OK, including closing the dialog, cancels the stop
                    // with no request sent.
                    if (dlg.ShowDialog() != DialogResult.OK)
                    {
                        return;
                    }

                    // モードチェック
                    if (TargetStatus.Instance.OperateMode == Common.Identification.MODE_EMERGENCY)
                    {
                        // 緊急放送モード
                        if (TargetStatus.Instance.Status == 17)
                        {
                            // 押下中の場合STOPではなく再生停止要求
                            mainController.SendRemPlayStart();
                        }
                        else
                        {
                            // その他の場合は通常のSTOP要求
                            if (mainController.SendEmergencyStop() == Common.Identification.EXEC)
                            {
                                //放送要求区分のクリア
                                RequestEmgStatus = 0;
                            }
                        }
                        // In emergency mode the handler returns here whichever request was sent,
                        // so the program-stop options below never apply in that mode.
                        return;
                    }

                    // Outside emergency mode, status 4 gets a word-recording stop instead of a
                    // program stop. This check must come before the program stop so that this
                    // status is never sent the N/F and CL/UC options.
                    if (TargetStatus.Instance.Status == 4)
                    {
                        // 録音中
                        mainController.SendWordRecStop();
                        return;
                    }

                    // The options come from the stop-mode radio button and the clear checkbox.
                    // Natural stop checked with clear unchecked gives N and UC; natural stop
                    // unchecked with clear checked gives F and CL, the same pair
                    // btnSoundConfirmation_Click sends.
                    string e_opt = rdoNaturalStopSt.Checked ? "N" : "F";
                    string cc = cheMemoryClearSt.Checked ? "CL" : "UC";

                    // isStopAll is raised before sending so that ReceiveErrorMsg returns early on
                    // an E03 reply to ISP or emergency-stop commands; the ISP reply in ReceiveMsg
                    // lowers it again.
                    isStopAll = true;
                    // The request status and count are reset only when the send returns EXEC; on
                    // any other result the handler returns and they keep their values.
                    if (mainController.SendProgramStop(e_opt, cc) != Common.Identification.EXEC)
                    {
                        isError = true;
                        return;
                    }

                    //放送要求区分のクリア
                    RequestBrcStatus = 0;
                    //放送要求数（条件数）の初期化
                    RequestBrcNumber = Common.Identification.RECEIVE_TIMEOUT;
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 削除ボタンのイベントハンドラです。
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                if (ConfirmConnection() == false)
                {
                    return;
                }

                using (ConfirmDialog dlg = new ConfirmDialog(Resource.MSG_00020, Resource.INF_00392, Resource.INF_00393, string.Empty, null))
                {
                    if (dlg.ShowDialog() != DialogResult.OK)
                    {
                        return;
                    }

                    // With no selected row, nothing is sent even after OK. Grid rows are 0-based
                    // while words are numbered from 1, so row 0 deletes word 1 and row 4 deletes
                    // word 5.
                    if (dgvPhrase.SelectedRows.Count > 0)
                    {
                        mainController.SendWordDelete(dgvPhrase.SelectedRows[0].Index + 1);
                        // The button stays disabled after sending. The IDW reply keeps it
                        // disabled, and it comes back on when the selection changes or when
                        // ReceiveErrorMsg gets an error whose SendCmd is exactly IDW.
                        btnDelete.Enabled = false;
                    }
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// フレーズ録音ボタンのイベントハンドラです。
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void btnPhraseRecording_Click(object sender, EventArgs e)
        {
            try
            {
                if (ConfirmConnection() == false)
                {
                    return;
                }

                // Without a selected row there is no word number to record into, so the handler
                // stops before any dialog is shown.
                if (dgvPhrase.SelectedRows.Count == 0)
                {
                    return;
                }

                StringBuilder sb = new StringBuilder();

                // メッセージ　マイクに向かって録音してください。
                sb.Append(Resource.INF_00334).Append(Resource.MSG_00007);

                // This dialog gets the rec image, whereas the stop and delete confirmations pass
                // null.
                using (ConfirmDialog dlg = new ConfirmDialog(sb.ToString(), Resource.INF_00335, Resource.INF_00095, String.Empty, Resources.rec))
                {
                    if (dlg.ShowDialog() != DialogResult.OK)
                    {
                        return;
                    }

                    // recKind must be set before the send, because ReceiveMsg builds WordRecDialog
                    // from this field when the IRW reply arrives and reads it again on stop
                    // replies.
                    recKind = RecKind.WORD;

                    // selectedWordIndex keeps the 1-based word number (row 2 becomes 3) for use
                    // after this handler returns.
                    selectedWordIndex = dgvPhrase.SelectedRows[0].Index + 1;
                    mainController.SendWordRecStart(selectedWordIndex);
                }
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// ワード録音ダイアログを閉じる
        /// </summary>
        public void CloseRecDlg()
        {
            // When called from a non-UI thread, the call is queued with BeginInvoke and returns at
            // once, so the caller does not wait for the dialog to close.
            if(this.InvokeRequired)
            {
                this.BeginInvoke(new Action(CloseRecDlg));
                return;
            }
            try
            {
                if (null != wordRecDlg)
                {
                    // The null check is needed because wordRecDlg is created only when ReceiveMsg
                    // handles a recording reply.
                    wordRecDlg.FormClose();
                    wordRecDlg.Dispose();
                }
            }
            catch
            {
                //閉じるのに失敗しても次のコマンドが送信できるように例外処理
            }
        }

        /// <summary>
        /// フレーズボタン選択のイベントハンドラです。
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void dgvPhrase_SelectionChanged(object sender, EventArgs e)
        {
            // The delete button follows the current row: it is disabled when CursolEmptyCheck
            // reports that row's message file name as empty, and enabled otherwise.
            int i = dgvPhrase.CurrentCell.RowIndex;
            int j = dgvPhrase.CurrentCell.ColumnIndex;


            // カーソル位置が空の場合はボタンを非活性にする
            if (CursolEmptyCheck(i, Identification.MESSAGE_FILE_NAME) == true)
            {
                btnDelete.Enabled = false;
                return;
            }
            btnDelete.Enabled = true;
        }

        /// <summary>
        /// 定時放送録音ボタンのイベントハンドラです。
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void btnRemRecording_Click(object sender, EventArgs e)
        {
            if (ConfirmConnection() == false)
            {
                return;
            }

            // Clicks are ignored while the scheduled-broadcast button is in its playing state,
            // which only remRecordingDisp sets.
            if (btnRemRecording.IsPlaying)
            {
                return;
            }

            StringBuilder sb = new StringBuilder();

            // メッセージ　マイクに向かって録音してください。
            sb.Append(Resource.INF_00334).Append(Resource.MSG_00007);

            using (ConfirmDialog dlg = new ConfirmDialog(sb.ToString(), Resource.INF_00335, Resource.INF_00095, String.Empty, Resources.rec))
            {
                if (dlg.ShowDialog() != DialogResult.OK)
                {
                    return;
                }

                // REM makes ReceiveMsg open the recording dialog in this mode on the REM,R reply.
                // On the emergency-stop reply, it makes ReceiveMsg reset this button through
                // remRecordingDisp rather than the emergency button.
                recKind = RecKind.REM;
                mainController.SendRemRecStart();
            }
        }

        /// <summary>
        /// 定時放送部表示
        /// </summary>
        /// <param name="isPlaying">再生中の場合はTRUE</param>
        private void remRecordingDisp(bool isPlaying)
        {
            // IsPlaying, image and text are switched together so that the IsPlaying guard in
            // btnRemRecording_Click matches what the user sees.
            if (isPlaying)
            {
                btnRemRecording.IsPlaying = true;
                btnRemRecording.Image = Resources.rec_Stop;
                btnRemRecording.Text = " " + Resource.INF_00337;
            }
            else
            {
                btnRemRecording.IsPlaying = false;
                btnRemRecording.Image = Resources.rec;
                btnRemRecording.Text = " " + Resource.INF_00212;
            }
        }

        /// <summary>
        /// 定時放送停止ボタンのイベントハンドラです。
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void btnRemStopBroadcasting_Click(object sender, EventArgs e)
        {
            if (ConfirmConnection() == false)
            {
                return;
            }

            // NOT_REC makes the emergency-stop reply reset the emergency broadcast button.
            // Lowering isStopAll keeps the E03 early return in ReceiveErrorMsg from applying to
            // this stop. No confirmation is shown and the send result is not checked.
            recKind = RecKind.NOT_REC;
            isStopAll = false;
            mainController.SendEmergencyStop();
        }

        /// <summary>
        /// 非常放送ボタンのイベントハンドラです。
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void btnEmgBroadcast_Click(object sender, EventArgs e)
        {
            try
            {
                if (ConfirmConnection() == false)
                {
                    return;
                }

                // recKind is cleared before either branch so that a later emergency-stop reply is
                // routed to the emergency button display.
                recKind = RecKind.NOT_REC;

                // IsPlaying selects play or stop. This click does not change it;
                // btnEmgBroadcastDisp does, when ReceiveMsg handles the play and stop replies.
                if (btnEmgBroadcast.IsPlaying == false)
                {
                    // RequestEmgStatus becomes 1 only once the play request returns EXEC; a failed
                    // send leaves every field as it was.
                    if (mainController.SendEmergencyPlay() != Common.Identification.EXEC)
                    {
                        return;
                    }
                    //放送要求区分の設定
                    RequestEmgStatus = 1;

                    //条件付き放送の場合は、放送要求区分の再設定と放送要求数の初期化及び条件付き放送ボタンの設定変更の実施
                    if (RequestBrcStatus != 0)
                    {
                        //放送要求区分の初期化
                        RequestBrcStatus = 0;
                        //放送要求数（条件数）の初期化
                        RequestBrcNumber = Common.Identification.RECEIVE_TIMEOUT;

                        //条件付き放送ボタンの初期化
                        btnPgBroadcast.Text = " " + Resource.INF_00375;
                        // The program broadcast button returns to its idle image and text with
                        // IsPlaying false, the same values the ISP reply sets in ReceiveMsg.
                        btnPgBroadcast.Image = Resources.icon_38;
                        btnPgBroadcast.IsPlaying = false;
                    }
                }
                else
                {
                    // isStopAll is lowered so that the E03 early return in ReceiveErrorMsg does
                    // not apply to this stop.
                    isStopAll = false;
                    if (mainController.SendEmergencyStop() == Common.Identification.EXEC)
                    {
                        //放送要求区分のクリア
                        RequestEmgStatus = 0;
                    }
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 非常放送ボタン表示
        /// </summary>
        /// <param name="isPlaying">再生中の場合はTRUE</param>
        /// <param name="isEnable">使用可能な場合はTRUE</param>
        private void btnEmgBroadcastDisp(bool isPlaying, bool isEnable = true)
        {
            // Enabled is applied first and independently of isPlaying. Calls that omit isEnable,
            // as both calls in ReceiveMsg do, enable the button.
            btnEmgBroadcast.Enabled = isEnable;

            // Not playing shows icon_38 and INF_00375, the same idle values used for
            // btnPgBroadcast; playing shows the stop image and text.
            if (isPlaying)
            {
                btnEmgBroadcast.Image = Resources.b_stop;
                btnEmgBroadcast.Text = " " + Resource.INF_00238;
                btnEmgBroadcast.IsPlaying = true;
            }
            else
            {
                btnEmgBroadcast.Image = Resources.icon_38;
                btnEmgBroadcast.Text = " " + Resource.INF_00375;
                btnEmgBroadcast.IsPlaying = false;
            }
        }

        /// <summary>
        /// 非常放送録音ボタンのイベントハンドラです。
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void btnEmgRecording_Click(object sender, EventArgs e)
        {
            try
            {
                if (ConfirmConnection() == false)
                {
                    return;
                }

                StringBuilder sb = new StringBuilder();

                // メッセージ　マイクに向かって録音してください。
                sb.Append(Resource.INF_00334).Append(Resource.MSG_00007);
                
                using (ConfirmDialog dlg = new ConfirmDialog(sb.ToString(), Resource.INF_00335, Resource.INF_00095, String.Empty, Resources.rec))
                {
                    if (dlg.ShowDialog() != DialogResult.OK)
                    {
                        return;
                    }

                    // EMG makes the EMR reply open WordRecDialog in emergency mode; the ISR reply
                    // later closes it and may start the backup wait.
                    recKind = RecKind.EMG;
                    mainController.SendEmergencyRec();
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 非常放送削除ボタンのイベントハンドラです。
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void btnEmgDelet_Click(object sender, EventArgs e)
        {
            try
            {
                if (ConfirmConnection() == false)
                {
                    return;
                }

                using (ConfirmDialog dlg = new ConfirmDialog(Resource.MSG_00020, Resource.INF_00392, Resource.INF_00393, String.Empty, null))
                {
                    if (dlg.ShowDialog() != DialogResult.OK)
                    {
                        return;
                    }

                    // The delete runs inside a maintenance session. Unless the start request
                    // returns EXEC, nothing else happens and no waiting thread is created.
                    int rc = mainController.SendMainteStartSt();
                    if (rc != Common.Identification.EXEC)
                    {
                        return;
                    }

                    //自装置状態通知の確認待ち起動
                    OpMoniwaitStatus = Identification.STATE_SOUND2;
                    // The wait state fields and WavStatusshift are set before the delete is sent,
                    // so they are already in place when the device reports back.
                    OpMoniFormStatus = OpMoniwaitStatus;
                    //WavStatusshiftの設定
                    TargetStatus.Instance.WavStatusshift = EV700Manager.Common.Identification.COMPOSE_VERIFICATION;
                    //待ち用スレッドの生成
                    System.Threading.Thread t1 = new System.Threading.Thread(OpMoniWait);

                    // The thread starts before SendEmergencyDelete, so the monitor is already
                    // running when the delete goes out. A new Thread is a foreground thread by
                    // default, so it can keep the process alive while it waits.
                    t1.Start();

                    // The delete result is not checked; the maintenance session is ended by
                    // OpMoniWait, not here.
                    mainController.SendEmergencyDelete();
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 自装置状態をモニタする処理
        /// </summary>
        private void OpMoniWait()
        {
            //ステータスの通知が発生するまで待つ
            mainController.MoniEventReset();
            // This blocks the worker thread, not the UI, until mainController signals its monitor
            // event. The maintenance quit is sent only after that wait returns.
            mainController.MoniEventWait();
            mainController.SendMainteQuitSt();

        }

        /// <summary>
        /// 操作監視タブのタブ切り替えのイベントハンドラです。
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void tabOperationMonitoringForm_SelectedIndexChanged(object sender, EventArgs e)
        {
            // isStatusMonitoringShow is true only while tab 1 is selected.
            if (tabOperationMonitoringForm.SelectedIndex == 1)
            {
                isStatusMonitoringShow = true;
            }
            else
            {
                isStatusMonitoringShow = false;
            }

            // Indexes 0, 1 and 2 map to screen ids C-002, C-003 and C-004. Any other index, such
            // as -1 when no tab is selected, falls back to C-002 before the main form refreshes
            // its menus.
            switch (tabOperationMonitoringForm.SelectedIndex)
            {
                // 端子確認表示
                case 0:
                    context["ScreenId"] = "C-002";
                    break;

                // 状態確認表示
                case 1:
                    context["ScreenId"] = "C-003";
                    break;

                // 履歴確認表示
                case 2:
                    context["ScreenId"] = "C-004";
                    break;

                default:
                    context["ScreenId"] = "C-002";
                    break;
            }

            ((MainForm)Program.MainForm).SetMenuEnable();
        }
        #endregion //ボタンイベント

        #region //Common
        /// <summary>
        /// 各画面CSV出力の可否チェック
        /// </summary>
        /// <returns>
        /// true.可能
        /// false.不可
        /// </returns>
        public override bool chkHistory()
        {
            // CSV output is allowed only while the tab whose index equals TAB_HISTORY is selected.
            if (this.tabOperationMonitoringForm.SelectedIndex.Equals(Identification.TAB_HISTORY))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// CSV出力メニュー有効無効チェック
        /// </summary>
        /// <returns>
        /// true.有効
        /// false.無効
        /// </returns>
        public override bool CheckData()
        {
            // The CSV menu is enabled as soon as the history grid has any data source, even a
            // table with no rows; the history loaders set it to null before rebinding.
            if (this.dgvHistory.DataSource != null)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// ファイルメニューのイベントハンドラ
        /// </summary>
        /// <param name="obj">
        /// null.アイテムにobjectがない場合
        /// other.アイテムにobject存在時
        /// </param>
        public override void menuItem_Click(object obj)
        {
            // obj is cast to string, so a null item compares unequal and does nothing, while a
            // non-string object throws InvalidCastException. Control.Invoke runs an EventHandler
            // synchronously on the UI thread, with this form as sender and EventArgs.Empty.
            if (Identification.CSV_MENU == (string)obj)
            {
                this.Invoke(new EventHandler(this.btnHistoryOutputCSV_Click));
            }
        }
        #region //Event

        /// <summary>
        /// フォームのオブジェクトがイベントを発生させたら、そのイベントが発生したことをイベントの登録オブジェクトに通知します。
        /// </summary>
        private event EventHandler<string> operationMonitorChangeEvent
        {
            // Handlers are added without a lock. The current delegate is read and combined with
            // the new handler, and CompareExchange writes the result only if ee still holds the
            // value that was read; otherwise it returns the newer value and the loop retries with
            // it.
            add
            {
                EventHandler<string> eventHandler = this.ee;
                EventHandler<string> eventHandler2;
                do
                {
                    eventHandler2 = eventHandler;
                    EventHandler<string> value2 = (EventHandler<string>)Delegate.Combine(eventHandler2, value);
                    // For example, a thread reads ee as A and builds A+H. If ee has meanwhile
                    // become A+G, the exchange fails and returns A+G, and the next pass builds
                    // A+G+H, so neither handler is lost.
                    eventHandler = Interlocked.CompareExchange<EventHandler<string>>(ref this.ee, value2, eventHandler2);
                }
                while (eventHandler != eventHandler2);
            }
            // Removal uses the same retry loop with Delegate.Remove; removing a handler that is
            // not registered leaves ee unchanged.
            remove
            {
                EventHandler<string> eventHandler = this.ee;
                EventHandler<string> eventHandler2;
                do
                {
                    eventHandler2 = eventHandler;
                    EventHandler<string> value2 = (EventHandler<string>)Delegate.Remove(eventHandler2, value);
                    eventHandler = Interlocked.CompareExchange<EventHandler<string>>(ref this.ee, value2, eventHandler2);
                }
                while (eventHandler != eventHandler2);
            }
        }

        /// <summary>
        /// setDispChangedEventをします。
        /// </summary>
        /// <param name="handler">handlerのパラメータです。</param>
        public override void setDispChangedEvent(EventHandler<string> handler)
        {
            // The handler is added to the private event, which dgvHistory_DataBindingComplete
            // raises with HISTORY. A handler registered twice runs twice.
            this.operationMonitorChangeEvent += handler;
        }
        #endregion //Event
        #endregion //Common

        /// <summary>
        /// 故障検出ボタンのイベントハンドラです。
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void btnFaultDetection_Click(object sender, EventArgs e)
        {
            if (ConfirmConnection() == false)
            {
                return;
            }

            using (ConfirmDialog dlg = new ConfirmDialog(Resource.MSG_00089, Resource.INF_00392, Resource.INF_00393, String.Empty, null))
            {
                if (dlg.ShowDialog() != DialogResult.OK)
                {
                    return;
                }

                // The second dialog appears only after the self-check send returns EXEC; a failed
                // send returns with no message.
                if (mainController.SendSelfCheck() != Common.Identification.EXEC)
                {
                    return;
                }

                using (Confirm1Dialog d1 = new Confirm1Dialog(Resource.MSG_00090, Resource.INF_00332, string.Empty, null))
                {
                    d1.ShowDialog();
                }
            }
        }

        /// <summary>
        /// SDカードバックアップが完了した時のハンドラです。
        /// </summary>
        private void mainController_ReceiveUnitStatusBackupDTEventHandler()
        {
            // 別スレッドからの通知の場合は、メインスレッドに処理を渡す
            if (this.InvokeRequired)
            {
                // No return follows BeginInvoke. On a worker thread, the call queues itself for
                // the UI thread and still reaches the status check at the end. That check then
                // runs on the worker thread and can release backupWait while ReceiveMsg holds the
                // UI thread in WaitOne.
                this.BeginInvoke(new Action(this.mainController_ReceiveUnitStatusBackupDTEventHandler));
            }
            else if (waitBackupCopyDlg != null)
            {
                // The progress dialog is closed and cleared once the status is neither
                // STATUS_SD_BACKUP nor 4; while it is either value, the dialog just receives
                // BackupStatus as progress.
                if (TargetStatus.Instance.Status != Identification.STATUS_SD_BACKUP && TargetStatus.Instance.Status != 4)
                {
                    waitBackupCopyDlg.Close();
                    waitBackupCopyDlg.Dispose();
                    waitBackupCopyDlg = null;
                }
                else
                {
                    waitBackupCopyDlg.SetProgress(TargetStatus.Instance.BackupStatus);
                }
            }

            // backupWait is set whenever the status is not STATUS_SD_BACKUP, even when no progress
            // dialog exists. This is what ends the wait begun in the ISR branch of ReceiveMsg.
            if (TargetStatus.Instance.Status != Identification.STATUS_SD_BACKUP)
            {
                this.backupWait.Set();
            }
        }

        /// <summary>
        /// メッセージ受信通知イベント処理
        /// </summary>
        /// <param name="SendCmd">送信コマンド</param>
        private void ReceiveMsg(string SendCmd)
        {
            // 別スレッドからの通知の場合は、メインスレッドに処理を渡す
            if (this.InvokeRequired)
            {
                // The call is queued on the UI thread with the same command and then returns, so
                // the body below only ever runs there.
                this.BeginInvoke(new Action<string>(this.ReceiveMsg), SendCmd);
                return;
            }

            // Most replies are matched on their first three characters, so SendCmd must be at
            // least three characters long or Substring throws; IBC, REM,R, REM,P, EMR and ISR are
            // matched in full. Branches are tested in order and only the first match runs.
            if (SendCmd.Substring(0, 3) == "IPP" || SendCmd.Substring(0, 3) == "IIP")	// 放送要求応答
            {
                // The program broadcast button switches to its stop state here, on the device's
                // reply, not when the request is sent.
                btnPgBroadcast.IsPlaying = true;
                btnPgBroadcast.Image = Resources.b_stop;
                btnPgBroadcast.Text =  " " + Resource.INF_00238;
            }
            //条件停止の時
            else if (SendCmd.Substring(0, 3) == "ISP")	// 停止要求応答
            {
                // After a stop reply, the program broadcast button and btnStop are both disabled,
                // and isStopAll is lowered so that later E03 errors are no longer ignored.
                btnPgBroadcast.Image = Resources.icon_38;
                btnPgBroadcast.Text = " " + Resource.INF_00375;
                btnPgBroadcast.IsPlaying = false;
                btnPgBroadcast.Enabled = false;

                isStopAll = false;
                btnStop.Enabled = false;
            }
            else if (SendCmd == "IBC")	// バックアップ要求応答
            {
                // The dialog is modal, so the UI thread stays in this call until the user closes
                // it.
                using (Confirm1Dialog dlg = new Confirm1Dialog(Resource.MSG_00073, Resource.INF_00332, string.Empty, null))
                {
                    dlg.ShowDialog();
                }
            }
            else if (SendCmd.Substring(0, 3) == "IDW")	// ワード削除要求応答
            {
                btnDelete.Enabled = false;
            }
            else if (SendCmd.Substring(0, 3) == "IRW" || SendCmd == "REM,R" || SendCmd == "EMR")	// ワード録音、定時放送録音、非常放送録音要求応答
            {
                // A new WordRecDialog is built from recKind, which the clicking handler set to
                // WORD, REM or EMG before sending. ShowDialog runs a nested message loop, so
                // queued BeginInvoke calls such as CloseRecDlg or the REM,P branch can still run
                // and close it.
                isStopAll = false;

                wordRecDlg = new WordRecDialog(recKind);
                wordRecDlg.ShowDialog();
            }
            else if (SendCmd == "REM,P")	// 定時放送録音終了、定時放送再生開始応答
            {
                // The recording dialog is closed and its field cleared before any backup dialog
                // may open.
                if (wordRecDlg != null)
                {
                    wordRecDlg.Close();
                    wordRecDlg.Dispose();
                    wordRecDlg = null;
                }

                // The backup wait dialog opens only when Backup is F, OperatingCf is 0, both
                // CfCard entries are true and neither CfError entry is set; otherwise REM,P just
                // closes the recording dialog. The backup status handler closes the wait dialog
                // once the status leaves STATUS_SD_BACKUP and 4.
                if (TargetStatus.Instance.Backup == "F" && TargetStatus.Instance.OperatingCf == 0)
                {
                    // CF搭載あり CF異常なしの場合はバックアップ実施
                    if (TargetStatus.Instance.CfCard[0] && TargetStatus.Instance.CfCard[1] && !TargetStatus.Instance.CfError[0] && !TargetStatus.Instance.CfError[1])
                    {
                        waitBackupCopyDlg = new WaitBackupDialog(Resource.MSG_00129);
                        waitBackupCopyDlg.ShowDialog();
                    }
                }
            }
            else if (SendCmd == "ISR")	// 非常放送録音終了、非常放送再生開始応答
            {
                if (wordRecDlg != null)
                {
                    wordRecDlg.Close();
                    wordRecDlg.Dispose();
                    wordRecDlg = null;
                }

                // CF搭載あり CF異常なしの場合はバックアップ実施
                if (TargetStatus.Instance.Backup == "F" && TargetStatus.Instance.OperatingCf == 0
                    && TargetStatus.Instance.CfCard[0] && TargetStatus.Instance.CfCard[1] && !TargetStatus.Instance.CfError[0] && !TargetStatus.Instance.CfError[1])
                {
                    // ISR opens the wait dialog under the same conditions as REM,P. When they do
                    // not hold, it blocks on backupWait instead of returning.
                    waitBackupCopyDlg = new WaitBackupDialog(Resource.MSG_00129);
                    waitBackupCopyDlg.ShowDialog();
                }
                else
                {
                    // SDカードバックアップ完了を待つ
                    this.backupWait.Reset();
                    // The event is reset first so that an earlier Set cannot end this wait.
                    // WaitOne has no timeout here, so the UI thread stays blocked until the backup
                    // status handler sets backupWait from another thread.
                    this.backupWait.WaitOne();
                }
            }
            else if (SendCmd == Identification.SEND_EMG_PLAY)
            {
                // The emergency button shows its playing state only after the device confirms the
                // play request.
                btnEmgBroadcastDisp(true);
            }
            else if (SendCmd == Identification.SEND_EMG_STOP)
            {
                // recKind decides which button the stop reply resets: NOT_REC resets the emergency
                // broadcast button, REM resets the scheduled-broadcast recording button, and WORD
                // or EMG reset neither.
                if (recKind == RecKind.NOT_REC)
                {
                    btnEmgBroadcastDisp(false);
                }
                else if (recKind == RecKind.REM)
                {
                    remRecordingDisp(false);
                }

                // Any recording dialog is closed too, so it does not stay open after a stop reply.
                if (wordRecDlg != null)
                {
                    wordRecDlg.Close();
                    wordRecDlg.Dispose();
                }
            }
        }

        /// <summary>
        /// 表示クリア及びステータスタイマーをStopする処理
        /// </summary>
        private void DispClearTimeOutEvent()
        {
            // 別スレッドからの通知の場合は、メインスレッドに処理を渡す
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new Action(this.DispClearTimeOutEvent));
                return;
            }
            // The status area is returned to its not-connected look: the fields are reinitialised,
            // time setting is disabled, the label is cleared with COLOR_MODE_NOT_CONNECTED, the
            // error image is removed and the clock timer stops.
            InitializeStateMonitoringFormInfo();

            btnTimeSetting.Enabled = false;
            lblStatusDisplay.BackColor = Identification.COLOR_MODE_NOT_CONNECTED;
            lblStatusDisplay.Text = string.Empty;
            pbStatusError.Image = null;
            dateTimeTimer.Enabled = false;
            lblTime.Text = string.Empty;

            InitializeStateMonitoringFormInfo();

            btnTimeSetting.Enabled = false;
            lblStatusDisplay.BackColor = Identification.COLOR_MODE_NOT_CONNECTED;
            lblStatusDisplay.Text = string.Empty;
            pbStatusError.Image = null;
            dateTimeTimer.Enabled = false;
            lblTime.Text = string.Empty;
        }

        /// <summary>
        /// メッセージ受信エラー通知イベント処理
        /// </summary>
        /// <param name="SendCmd">送信コマンド</param>
        /// <param name="receiveMsg">受信メッセージ</param>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "通信毎にエラーハンドリングするようにして下さい。")]
        private void ReceiveErrorMsg(string SendCmd, string receiveMsg)
        {
            // Visibility is checked before marshalling, so an error that arrives while the form is
            // hidden is dropped and never reaches the UI thread.
            try
            {
                // 画面非表示時は処理しない
                if (this.Visible == false)
                {
                    return;
                }

                // 別スレッドからの通知の場合は、メインスレッドに処理を渡す
                if (this.InvokeRequired)
                {
                    this.BeginInvoke(new Action<string, string>(this.ReceiveErrorMsg), SendCmd, receiveMsg);
                    return;
                }

                // For ISP and emergency-stop errors, the only rule is the early return for E03
                // while isStopAll is true; other codes fall through to the end with no action.
                if (SendCmd.Substring(0, 3) == "ISP" || SendCmd == Identification.SEND_EMG_STOP)
                {
                    if (isStopAll && receiveMsg == "E03")
                    {
                        return;
                    }
                }
                else if (SendCmd == "IBC")   // バックアップ要求応答
                {
                    // A failed backup request shows MSG_00074, in place of the MSG_00073 that
                    // ReceiveMsg shows on success.
                    using (Confirm1Dialog dlg = new Confirm1Dialog(Resource.MSG_00074, Resource.INF_00332, string.Empty, null))
                    {
                        dlg.ShowDialog();
                    }
                }
                else if (SendCmd == "IDW")	// ワード削除要求応答
                {
                    // Here IDW must match the whole SendCmd, unlike the three-character prefix
                    // match in ReceiveMsg. A match re-enables the delete button that
                    // btnDelete_Click disabled.
                    btnDelete.Enabled = true;
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 音確認ボタンのイベントハンドラです。
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void btnSoundConfirmation_Click(object sender, EventArgs e)
        {
            try
            {
                if (ConfirmConnection() == false)
                {
                    return;
                }


                // One button serves two purposes: unless the status is STATUS_EMG_START_SOUND it
                // runs a confirmed file check, and in that status it sends a program stop instead.
                if (TargetStatus.Instance.Status != Identification.STATUS_EMG_START_SOUND)
                {

                    using (ConfirmDialog dlg = new ConfirmDialog(Resource.MSG_00077, Resource.INF_00392, Resource.INF_00393, String.Empty, null))
                    {
                        if (dlg.ShowDialog() != DialogResult.OK)
                        {
                            return;
                        }

                        // The follow-up message appears only when SendFileCheck returns EXEC.
                        if (mainController.SendFileCheck() != Common.Identification.EXEC)
                        {
                            return;
                        }

                        using (Confirm1Dialog d1 = new Confirm1Dialog(Resource.MSG_00078, Resource.INF_00332, string.Empty, null))
                        {
                            d1.ShowDialog();
                        }
                    }
                }
                else
                {
                    // The stop options are fixed to F and CL, matching btnStop_Click with natural
                    // stop unchecked and the clear checkbox checked. No confirmation is asked in
                    // this branch.
                    string e_opt = "F";
                    string cc = "CL";
                    isStopAll = true;

                    // As in btnStop_Click, isStopAll is raised before sending and the request
                    // status and count are reset only on EXEC.
                    if (mainController.SendProgramStop(e_opt, cc) == Common.Identification.EXEC)
                    {
                        //放送要求区分のクリア
                        RequestBrcStatus = 0;
                        //放送要求数（条件数）の初期化
                        RequestBrcNumber = Common.Identification.RECEIVE_TIMEOUT;
                    }
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// カードＡへ戻すボタンのイベントハンドラです。
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void btnReturnCardA_Click(object sender, EventArgs e)
        {
            if (ConfirmConnection() == false)
            {
                return;
            }

            // The request is sent straight after the connection check, with no confirmation, and
            // its result is ignored.
            mainController.SendComeBackA();
        }

        /// <summary>
        /// 再起動ボタンのイベントハンドラです。
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void btnRestart_Click(object sender, EventArgs e)
        {
            if (ConfirmConnection() == false)
            {
                return;
            }

            using (ConfirmDialog dlg = new ConfirmDialog(Resource.MSG_00079, Resource.INF_00299, Resource.INF_00095, String.Empty, null))
            {
                if (dlg.ShowDialog() != DialogResult.OK)
                {
                    return;
                }

                // Restart is sent only after OK, and its result is not checked.
                mainController.SendRestart();
            }
        }

        /// <summary>
        /// 履歴ダウンロードボタンのイベントハンドラです。
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベント引数</param>
        internal void btnDownloadHistory_Click(object sender, EventArgs e)
        {
            // Connection is judged by TargetStatus.Instance.Online instead of ConfirmConnection;
            // when offline, MSG_00091 is shown and nothing else happens.
            if (TargetStatus.Instance.Online == false)
            {
                using (Confirm1Dialog d1 = new Confirm1Dialog(Resource.MSG_00091, Resource.INF_00332, string.Empty, null))
                {
                    d1.ShowDialog();
                }
                return;
            }

            try
            {
                // ダイアログによる保存先及び履歴ファイル名の指定
                SaveFileDialog saveFileDialog = new SaveFileDialog();

                // セーブファイルダイアログボックスの設定
                saveFileDialog.AddExtension = true;
                saveFileDialog.CheckFileExists = false;
                saveFileDialog.CheckPathExists = true;
                // The default file name comes from HISTORY_FILENAME, the filter lists .log files,
                // and OverwritePrompt asks before an existing file is replaced.
                saveFileDialog.FileName = Identification.HISTORY_FILENAME;
                saveFileDialog.CreatePrompt = false;
                saveFileDialog.OverwritePrompt = true;
                saveFileDialog.Filter = Resource.INF_00401 + "|*.log";
                saveFileDialog.Title = Resource.INF_00373;

                if (saveFileDialog.ShowDialog().Equals(DialogResult.OK) == false)
                {
                    return;
                }

                // confirmDlg is a form field rather than a local because ShowHistoryData closes it
                // later, from the completion callback.
                confirmDlg = new ConfirmDialog(Resource.MSG_00098);

                confirmDlg.StartPosition = FormStartPosition.Manual;

                // The dialog is placed relative to the position stored in context: with X 100 and
                // Y 50 it opens at 415, 275 with a size of 360 by 196. context must hold X and Y
                // as boxed int, or the casts throw into the catch below.
                int dialogLocationX = (int)context["X"] + 315;
                int dialogLocationY = (int)context["Y"] + 225;
                confirmDlg.DesktopBounds = new Rectangle(dialogLocationX, dialogLocationY, 360, 196);

                // Show rather than ShowDialog is used, so this handler returns while the download
                // continues.
                confirmDlg.Show(Program.MainForm);

                // The download button stays disabled until the finally block in ShowHistoryData,
                // or the catch below, turns it back on.
                btnDownloadHistory.Enabled = false;

                AsyncCallback cb = new AsyncCallback(this.ShowHistoryData);
                // ShowHistoryData is passed as the completion callback, and it expects the
                // operation's AsyncState to be the Func<string, List<string>> that ran the
                // download.
                mainController.DownloadHistory(saveFileDialog.FileName, cb);
            }
            catch (Exception ex)
            {
                // An inner WebException skips the MSG_00063 dialog; any other exception, including
                // one with no inner exception, shows it.
                if ((ex.InnerException is WebException) == false)
                {
                    using (Confirm1Dialog d1 = new Confirm1Dialog(Resource.MSG_00063, Resource.INF_00332, string.Empty, null))
                    {
                        d1.ShowDialog();
                    }
                }

                // When confirmDlg is set, the waiting dialog is closed and the download button
                // enabled again.
                if (confirmDlg != null)
                {
                    confirmDlg.FormClose();
                    btnDownloadHistory.Enabled = true;
                }
            }
        }

        /// <summary>
        /// 履歴を表示用データテーブルに格納する
        /// </summary>
        /// <param name="result"></param>
        private void ShowHistoryData(IAsyncResult result)
        {
            // DataGridViewへのデータセットとダイアログ操作はメインスレッドで実施
            if (this.InvokeRequired)
            {
                // Invoke is used rather than BeginInvoke, so the callback thread waits until the
                // grid and dialogs have been handled on the UI thread.
                this.Invoke(new Action<IAsyncResult>(this.ShowHistoryData), new object[] { result });
                return;
            }

            // showGridView only clears the grid's data source, and btnHistoryDownload only
            // re-enables the download button.
            var showGridView = new MethodInvoker(() =>
            {
                dgvHistory.DataSource = null;
            });

            var btnHistoryDownload = new MethodInvoker(() =>
            {
                btnDownloadHistory.Enabled = true;
            });

            try
            {
                List<string> returnData = null;

                try
                {
                    // EndInvoke returns the download's result or rethrows its exception. That, a
                    // failed cast or a null AsyncState shows MSG_00011 and returns, and the
                    // finally block still runs.
                    Func<string, List<string>> target = (Func<string, List<string>>)result.AsyncState;
                    returnData = target.EndInvoke(result);
                }
                catch (Exception)
                {
                    using (Confirm1Dialog d1 = new Confirm1Dialog(Resource.MSG_00011, Resource.INF_00332, string.Empty, null))
                    {
                        d1.ShowDialog();
                    }
                    return;
                }

                // A null list means no data came back, and MSG_00012 is shown.
                if (returnData == null)
                {
                    using (Confirm1Dialog d1 = new Confirm1Dialog(Resource.MSG_00012, Resource.INF_00332, string.Empty, null))
                    {
                        d1.ShowDialog();
                    }
                    return;
                }

                // Only the first element is examined, and an empty list makes this index throw
                // into the outer catch, which shows MSG_00012. A first element of --- returns
                // without touching the grid, so it keeps what it showed before.
                string resultString = returnData[0];

                if (resultString == "---")
                {
                    return;
                }

                // The grid is cleared before ShowHistory rebuilds it; when LogNumber is 0, the
                // grid is left empty.
                showGridView();

                ShowHistory();
            }
            catch(Exception)
            {
                using (Confirm1Dialog d1 = new Confirm1Dialog(Resource.MSG_00012, Resource.INF_00332, string.Empty, null))
                {
                    d1.ShowDialog();
                }
            }
            finally
            {
                // This runs on every exit path, including the early returns, so the button is
                // re-enabled and the waiting dialog closed whatever the outcome.
                btnHistoryDownload();

                if (confirmDlg != null)
                {
                    confirmDlg.FormClose();
                }
            }
        }

        /// <summary>
        /// 履歴を表示用データテーブルに格納する
        /// </summary>
        private void ShowHistory()
        {
            try
            {
                // Nothing happens when LogNumber is 0 or less, and the grid keeps its current data
                // source; callers clear it first when they need a fresh view.
                if(LogInformation.Instance.LogNumber > 0)
                {
                    dgvHistory.DataSource = null;

                    DataTable dt = new DataTable();
                    // There are five string columns, in the order number, date, type, code and
                    // comment. The width settings, the row coloring in
                    // dgvHistory_DataBindingComplete and the sort below address them by these
                    // positions.
                    dt.Columns.Add(Resource.INF_00524, typeof(string));
                    dt.Columns.Add(Resource.INF_00271, typeof(string));
                    dt.Columns.Add(Resource.INF_00272, typeof(string));
                    dt.Columns.Add(Resource.INF_00273, typeof(string));
                    dt.Columns.Add(Resource.INF_00072, typeof(string));
                    // The loop runs LogNumber times over LogList, so LogList must hold at least
                    // that many entries.
                    for (int i = 0; i < LogInformation.Instance.LogNumber; i++)
                    {
                        LogItem item = LogInformation.Instance.LogList[i];

                        // A null entry is skipped and adds no row.
                        if (item == null)
                        {
                            continue;
                        }

                        string no = item.No;
                        // The date is written as yyyy/MM/dd and HH:mm:ss, joined by a single
                        // space.
                        string dateInfo = item.DateInfo.ToString("yyyy/MM/dd") + " " + item.DateInfo.ToString("HH:mm:ss");
                        string type = string.Empty;

                        // Only LOG_ACTION, LOG_EVENT and LOG_ERROR produce a row. For any other
                        // type, continue moves to the next log item, because continue inside a
                        // switch applies to the enclosing for loop.
                        switch (item.Type)
                        {
                            case Identification.LOG_ACTION:
                                type = Identification.LOG_TYPE_ACTION;
                                break;

                            case Identification.LOG_EVENT:
                                type = Identification.LOG_TYPE_EVENT;
                                break;

                            case Identification.LOG_ERROR:
                                type = Identification.LOG_TYPE_ERROR;
                                break;

                            default:
                                continue;
                        }

                        // The code column is the raw type value followed by the code, joined by
                        // string concatenation.
                        string code = item.Type + item.Code;
                        string comment = item.Comment;

                        dt.Rows.Add(no, dateInfo, type, code, comment);
                    }

                    // Setting the data source raises DataBindingComplete, which recolors the rows
                    // and notifies the registered change handlers.
                    dgvHistory.DataSource = dt;

                    dgvHistory.Columns[0].Width = Identification.HISTORY_NO_WIDTH;
                    dgvHistory.Columns[1].Width = Identification.HISTORY_DATE_WIDTH;
                    dgvHistory.Columns[2].Width = Identification.HISTORY_TYPE_WIDTH;
                    dgvHistory.Columns[3].Width = Identification.HISTORY_CODE_WIDTH;
                    // DataGridView exposes its vertical scroll bar only through a non-public
                    // property, so reflection is used to read it, letting the comment column width
                    // account for a visible bar.
                    PropertyInfo verticalScrollBarProperty = dgvHistory.GetType().GetProperty("VerticalScrollBar", BindingFlags.NonPublic | BindingFlags.Instance);      // VerticalScrollBarのtypeは非公開なので獲得
                    VScrollBar verticalScrollBar = verticalScrollBarProperty.GetValue(dgvHistory, null) as VScrollBar;                                          // VerticalScrollBarのPropertyInfoを獲得する
                    if (verticalScrollBar.Visible)
                    {
                        dgvHistory.Columns[4].Width = Identification.HISTORY_COMMENT_SCROLL_WIDTH;
                    }
                    else
                    {
                        dgvHistory.Columns[4].Width = Identification.HISTORY_COMMENT_WIDTH;
                    }
                    // The comment column cannot be sorted by the user.
                    dgvHistory.Columns[4].SortMode = DataGridViewColumnSortMode.NotSortable;

                    // 初期表示時に降順表示
                    // 表示されている画面にて昇順降順を戻すとソートの矢印がどちらか分からなくなるため矢印も表示する
                    DataView dataView = dt.DefaultView;
                    string columnName = Resource.INF_00524;
                    // The grid is bound to the table through its DefaultView, so sorting that view
                    // reorders the displayed rows without rebinding.
                    dataView.Sort = columnName + " DESC";
                    dgvHistory.Columns[columnName].HeaderCell.SortGlyphDirection = System.Windows.Forms.SortOrder.Descending;
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// DataGridViewが描画を完了した時のハンドラです。
        /// </summary>
        /// <param name="sender">受信したオブジェクト</param>
        /// <param name="e">発生したイベント</param>
        private void dgvHistory_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            // Column 2 holds the type label. Rows labelled LOG_TYPE_ERROR get COLOR_MODE_EMERGENCY
            // text, and all others are set back to black; this repeats on every binding.
            for (int i = 0; i < dgvHistory.Rows.Count; i++)
            {
                if (dgvHistory[2, i].Value.ToString() == Identification.LOG_TYPE_ERROR)
                {
                    dgvHistory.Rows[i].DefaultCellStyle.ForeColor = Identification.COLOR_MODE_EMERGENCY;
                }
                else
                {
                    dgvHistory.Rows[i].DefaultCellStyle.ForeColor = Color.Black;
                }
            }

            // Subscribers receive HISTORY after each binding, including when the grid has just
            // been cleared. With no subscriber ee is null and nothing is raised.
            if (ee != null)
            {
                ee(this, Identification.HISTORY);
            }
        }

        /// <summary>
        /// 履歴読込みボタンのイベントハンドラです。
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void btnHistoryFileReading_Click(object sender, EventArgs e)
        {
            try
            {
                using (OpenFileDialog dlg = new OpenFileDialog())
                {
                    dlg.AddExtension = true;                          // [ダイアログで指定した拡張子を設定する
                    dlg.CheckFileExists = true;                       // 存在しないファイルの名前が指定された場合警告を表示する
                    dlg.CheckPathExists = true;                       // 存在しないパスを指定した場合に警告を表示する
                    dlg.Filter = Resource.INF_00373 + "|*.log;*.csv|" + Resource.INF_00412 + "|*.*";                  // ファイルダイアログに表示するファイルの種類の設定
                    dlg.FilterIndex = 1;                              // 最初に表示する種類
                    dlg.Multiselect = false;                          // 複数ファイルの選択を許可しない
                    dlg.ReadOnlyChecked = false;                      // 読み取り専用として開くボタンを選択済みにしない
                    dlg.Title = Resource.INF_00270;                // 読込対象ファイル選択
                    if (dlg.ShowDialog() == DialogResult.OK)          // [OK]ボタンが押されたかを判断
                    {
                        string path = dlg.FileName;                   // 読込対象ファイルのファイルパスを取得

                        // File.Exists is checked again after the dialog's own CheckFileExists; a
                        // missing file does nothing and shows no message.
                        if (File.Exists(path))
                        {
                            bool result = false;
                            // HistoryControlManager.Read signals failure by returning false;
                            // MSG_00012 is then shown and the grid is left unchanged.
                            result = HistoryControlManager.Read(path);
                            if (!result)
                            {
                                using (Confirm1Dialog d1 = new Confirm1Dialog(Resource.MSG_00012, Resource.INF_00332, string.Empty, null))
                                {
                                    d1.ShowDialog();
                                }
                                return;
                            }
                            // 既存データを破棄
                            dgvHistory.DataSource = null;

                            // 履歴表示
                            ShowHistory();
                        }
                    }
                }
            }
            catch
            {
                // Any exception from the dialog, the read or the grid rebuild ends here with
                // MSG_00063 and is not rethrown.
                using (Confirm1Dialog d1 = new Confirm1Dialog(Resource.MSG_00063, Resource.INF_00332, string.Empty, null))
                {
                    d1.ShowDialog();
                }
            }
        }
        #endregion //イベントハンドラ
    }
}
