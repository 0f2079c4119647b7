/*
 * Builds and drives a tabbed control with three pages: equipment operation (program broadcast,
 * phrase recording, emergency and remote playback, stop options), equipment status monitoring, and
 * history. Construction runs in a fixed order: the designer controls are created, InitialDisplay
 * fills every caption from Resource strings and sets the starting enabled, hidden and icon state,
 * the shared DataBanker store is marked with DISPLAY set to MAINTENANCE, and a clock timer is
 * prepared but left stopped. Only when the shared MODE value equals NORMAL does the form subscribe
 * its handlers to the MainController singleton, which then pushes connection, unit status, reply,
 * time and timeout events into it. Layout positions are chosen by comparing the tool's language
 * with the configured Japanese setting. Broadcast, request and recording progress is kept in plain
 * int flag fields that all start at zero.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Timers;
using System.Windows.Forms;
using EV700Manager.Common;
using EV700Manager.DataManagementUnit;
using EV700Manager.Main;
using EV700Manager.Properties;
using EV700Manager.CommunicationUnit;
using EV700Manager.Language;
using System.IO;

namespace EV700Manager.UI
{
    public partial class OperationMonitoringForm : SubCtrlBase
    {

        /// <summary>
        /// UnitStatus生成イベント用
        /// ネットワーク切断時の初期化
        /// </summary>
        enum TimeOut
        {
            /// <summary>
            /// ON is declared first, so it has underlying value 0 and is what default(TimeOut)
            /// yields; OFF is 1.
            /// </summary>
            ON,
            OFF
        }
        /// <summary>
        /// Has the same two-value shape as TimeOut, so ON is again 0 and the default, and OFF is 1.
        /// </summary>
        enum UnitReceive
        {
            ON,
            OFF
        }
        enum UnitStatusBkupDT
        {
            ON,
            OFF
        }

        /// <summary>
        /// Stays null until some code assigns a dialog; nothing in the constructor or
        /// InitialDisplay creates one.
        /// </summary>
        private ConfirmDialog confirmDlg;

        bool isStatusMonitoringShow = false; //運転・監視画面で'Status Monitoring'行を表示するかどうかのフラグ

        /// <summary>
        /// 放送待機のステータスを表すプロパティ
        /// </summary>
        public int POpMoniwaitStatus
        {
            // Reads and writes the backing int directly with no range check, so any value,
            // negative ones included, is stored and read back unchanged; before the first set it
            // returns 0.
            get { return this.OpMoniwaitStatus; }
            set { this.OpMoniwaitStatus = value; }
        }

        
        /// <summary>
        /// Like confirmDlg, this dialog reference starts null and is not created during
        /// construction.
        /// </summary>
        WordRecDialog wordRecDlg;
        /// <summary>
        /// new DateTime() gives DateTime.MinValue, the same value InitialDisplay assigns again, so
        /// both paths leave the field at the minimum date.
        /// </summary>
        DateTime dateTime = new DateTime();
        /// <summary>
        /// Created non-signaled, so a WaitOne on it blocks until Set is called; once set it stays
        /// signaled for every waiter until Reset. Being readonly, the same event instance serves
        /// the whole life of the form.
        /// </summary>
        readonly System.Threading.ManualResetEvent backupWait = new System.Threading.ManualResetEvent(false);
        /// <summary>
        /// Explicitly null until a backup wait dialog is created.
        /// </summary>
        WaitBackupDialog waitBackupCopyDlg = null;
        /// <summary>
        /// The shared keyed store: the constructor reads its MODE entry and writes its DISPLAY
        /// entry, so other users of the same instance see that change.
        /// </summary>
        DataBanker context = DataBanker.GetInstance();
        ProjectConfig pc = ProjectConfig.Instance;
        MainController mainController = MainController.Instance;
        /// <summary>
        /// A System.Timers.Timer rather than the Forms timer; the constructor gives it its interval
        /// and hooks its Elapsed event, but leaves it disabled.
        /// </summary>
        System.Timers.Timer dateTimeTimer = new System.Timers.Timer();
        bool isStopAll = false;
        /// <summary>
        /// Starts at NOT_REC, so the form begins in a non-recording state.
        /// </summary>
        RecKind recKind = RecKind.NOT_REC;
        
        private int RequestBrcNumber = 300;

        /// <summary>
        /// Has no initializer, so it starts at 0 like the int flag fields below.
        /// </summary>
        private int selectedWordIndex;

        /// <summary>
        /// None of these flags has an initializer, so all start at 0 before any handler or caller
        /// sets them.
        /// </summary>
        int OpMoniwaitStatus; //ウエイト系の状態フラグ(放送待機状態判断)
        int OpMoniFormStatus; //フォーム状態フラグ(放送中操作中判断/AreaTest独自対応)
        int RequestBrcStatus; //400(放送要求待機)ScenarioAccessorのフラグOFF判断用(放送要求中であることを判別する)
        int RequestEmgStatus; //400(放送要求待機)ScenarioAccessorのフラグOFF判断用(放送要求中であることを判別する)
        int PhraseRecordingState; //定型音声録音状態フラグ
        int PhraseRemRecordingState; //定型音声リモコン録音状態フラグ
        int PhraseEmgRecordingState; //定型音声緊急録音状態フラグ
        /// <summary>
        /// Stays null unless assigned; no handler is attached to it during construction.
        /// </summary>
        private EventHandler<string> ee;
        private ToolSetting ts = ToolSetting.instance;

        public OperationMonitoringForm()
        {
            // Must run first: InitialDisplay and the layout code below dereference the designer
            // controls, which do not exist until this call creates them.
            InitializeComponent();

            // Runs after the designer setup so its resource captions and starting states overwrite
            // whatever the designer assigned.
            InitialDisplay();

            //初期状態ではFW転送表示を切替
            context["DISPLAY"] = "MAINTENANCE";
      
            // The value is taken as milliseconds; System.Timers.Timer rejects an interval of zero
            // or less with an ArgumentException, so the setting must be positive.
            dateTimeTimer.Interval = Settings.Default.DateTimeInterval;
            // With Enabled false no Elapsed event fires until something enables the timer, for
            // example through the EnableDateTime handler subscribed below.
            dateTimeTimer.Enabled = false;
            // The lambda ignores the sender and event arguments and only forwards to
            // dateTimeTimer_Tick.
            dateTimeTimer.Elapsed += new ElapsedEventHandler(
                                        (x, y) =>
                                        {
                                            //本当は他スレッドからcallされていいメソッドではないが、
                                            //もはや手が付けられなくなっているので、目をつむる。
                                            dateTimeTimer_Tick();
                                        });


            // Any other mode value skips every subscription, so the form shows only its
            // InitialDisplay state and receives nothing from the controller. The MODE entry must
            // be non-null because Equals is called on it, and for a string value the comparison is
            // exact and case-sensitive, so "normal" would not match.
            if (context["MODE"].Equals("NORMAL") )
            {
                //ステータス受信
                mainController.SocketStatusEventHandler += this.OnStsConnectEvent;

                //ユニットステータス受信
                mainController.ReceiveUnitStatusEventHandler += this.RefreshUnitStatus;

                //エラー応答
                mainController.ReceiveErrorMessageEventHandler += this.ReceiveErrorMsg;

                //正常応答
                mainController.ReceiveNormalMessageEventHandler += this.ReceiveMsg;

                // 時刻取得コマンドのイベントハンドラ
                mainController.ReceiveDateTimeEventHandler += this.ReceiveDateTime;

                // 内部時刻タイマーのイベントハンドラ
                mainController.EnableDateTimeEventHandler += this.EnableDateTime;
                // Enable and Disable are paired subscriptions, letting the controller start and
                // stop this form's time handling from outside.
                mainController.DisableDateTimeEventHandler += this.DisableDateTime;
                mainController.StatusSendOpMonEventHandler += this.NormalCompleteOpMonEvent;

                // Also wired only in NORMAL mode, so command timeouts reach the form only when the
                // controller events are connected.
                mainController.MainControlSendCmdTimeOutEventHandler += this.DispClearTimeOutEvent;
                // Wrapping the method in new Action is the same as passing the method group; the
                // event takes a parameterless callback.
                mainController.ReceiveUnitStatusBackupDTEventHandler += new Action(mainController_ReceiveUnitStatusBackupDTEventHandler);

            }

            //特定言語ではレイアウト変更
            if (!Settings.Default.JP_LANG.Equals(ts.Language))
            {
                // Non-Japanese layout: the stop controls move 85 pixels left (1072 to 987) and
                // widen, so the stop option group's right edge lands at 987 + 235 = 1222 instead
                // of 1072 + 132 = 1204, which leaves room for the longer captions.
                cheMemoryClear.Location = new Point(103, 33);
                btnStop.Location = new Point(987, 153);
                gbStopOptionStatus.Location = new Point(987, 186);
                gbStopOptionStatus.Size = new Size(235, 100);
                btnMemoryClearSt.Location = new Point(987, 304);
                btnMemoryClearSt.Size = new Size(139, 30);
             }
            else
            {
                // Japanese layout: narrower controls further right, for example the memory clear
                // button spans 1072 to 1072 + 109 = 1181.
                cheMemoryClear.Location = new Point(123, 16);
                btnStop.Location = new Point(1072, 153);
                gbStopOptionStatus.Location = new Point(1072, 186);
                gbStopOptionStatus.Size = new Size(132, 100);
                btnMemoryClearSt.Location = new Point(1072, 304);
                btnMemoryClearSt.Size = new Size(109, 30);
            }

        }

        /// <summary>
        /// Resets every caption, icon, enabled state and size-dependent position to the starting,
        /// not-yet-connected view. It is called from the constructor after the controls exist. It
        /// first blanks each control's text and then assigns the localized resource text, so no
        /// designer caption survives.
        /// </summary>
        public override void InitialDisplay()
        {
            // The catch only rethrows, so any exception raised here, such as from resource lookup
            // or the grid header helpers, reaches the caller unchanged, which during construction
            // means the constructor.
            try
            {
                //Form
                this.EquipmentOperationForm.Text = Resource.INF_00201;		//  "Equipment Operation";
                // The three tab pages take their titles from resources, so the tab captions follow
                // the tool language.
                this.MonitoringForm.Text = Resource.INF_00376;
                this.HistoryDispForm.Text = Resource.INF_00202;		//  "History View";

                //Label
                this.lblInfoProgram.Text = string.Empty;
                // From here on every operation-tab control is blanked; most get a resource caption
                // further down, and any left blank stays empty.
                this.dgvProgram.Text = string.Empty;
                this.dgvStep.Text = string.Empty;
                this.btnPgBroadcast.Text = string.Empty;
                this.gbBroadcasting.Text = string.Empty;
                this.chePriorityBroadcast.Text = string.Empty;
                this.gbStopOption.Text = string.Empty;
                this.rdoNaturalStop.Text = string.Empty;
                this.rdoForcedOutage.Text = string.Empty;
                this.cheMemoryClear.Text = string.Empty;
                this.lblInfoPhrase.Text = string.Empty;
                this.btnDelete.Text = string.Empty;
                this.btnPhraseRecording.Text = string.Empty;
                this.lblbtnEmergencyPlay.Text = string.Empty;
                this.btnEmgBroadcast.Text = string.Empty;
                this.btnEmgRecording.Text = string.Empty;
                this.btnEmgDelet.Text = string.Empty;
                this.lblRem.Text = string.Empty;
                this.lblRemInfo.Text = string.Empty;
                this.btnRemRecording.Text = string.Empty;
                this.btnRemStopBroadcasting.Text = string.Empty;
                this.lblEquipmentTime.Text = string.Empty;
                this.lblTime.Text = string.Empty;
                this.btnTimeSetting.Text = string.Empty;
                this.lblStatusDisplay.Text = string.Empty;
                this.btnStop.Text = string.Empty;
                this.gbStopOptionStatus.Text = string.Empty;
                this.rdoNaturalStopSt.Text = string.Empty;
                this.rdoForcedOutageSt.Text = string.Empty;
                this.cheMemoryClearSt.Text = string.Empty;
                this.btnMemoryClearSt.Text = string.Empty;
                ////Program
                this.lblInfoProgram.Width = 300;
                this.lblInfoProgram.Height = 20;
                this.lblInfoProgram.Text = Resource.INF_00058;		//  "Operates the program"
                this.lblInfoProgram.Font = new Font("Arial", 12, FontStyle.Bold);
                this.lblInfoProgram.ForeColor = Identification.COLOR_INFO;

                // The program and step grids get their column headers before any data can be shown
                // in them.
                ProgramGridHeader();
                StepGridHeader();

                this.pnlOperation.BackColor = Identification.COLOR_PANEL;
                // The leading space keeps the caption from touching the icon that is set on the
                // next line.
                this.btnPgBroadcast.Text = " " + Resource.INF_00375;		//  "Broadcast";
                this.btnPgBroadcast.Image = EV700Manager.Properties.Resources.icon_38;

                this.gbBroadcasting.Text = Resource.INF_00206;		//  "Broadcasting Priority";
                this.gbBroadcasting.ForeColor = Color.White;
                this.chePriorityBroadcast.Text = Resource.INF_00208;		//  "Priority broadcast";

                this.gbStopOption.Text = Resource.INF_00207;		//  "Stop Option";
                this.gbStopOption.ForeColor = Color.White;
                this.rdoNaturalStop.Text = Resource.INF_00209;		//  "Natural stop";
                this.rdoForcedOutage.Text = Resource.INF_00211;		//  "Forced outage";
                // Forced outage is preselected in the operation panel; the status panel's stop
                // option below is preselected the same way, so both start on forced outage.
                this.rdoForcedOutage.Checked = true;
                this.cheMemoryClear.Text = Resource.INF_00210;		//  "Memory clear";

                ////PhraseRecording
                this.lblInfoPhrase.Width = 300;
                this.lblInfoPhrase.Height = 20;
                this.lblInfoPhrase.Text = Resource.INF_00204;		//  "Broadcast phrase recording registered";
                this.lblInfoPhrase.Font = new Font("Arial", 12, FontStyle.Bold);
                this.lblInfoPhrase.ForeColor = Identification.COLOR_INFO;

                PhraseGridHeader();

                this.pnlPhrase.BackColor = Identification.COLOR_PANEL;
                this.btnDelete.Text = " " + Resource.INF_00050;		//  "Delete";
                this.btnDelete.Image = EV700Manager.Properties.Resources.delete;
                this.btnPhraseRecording.Text = " " + Resource.INF_00212;		//  "Recording";
                this.btnPhraseRecording.Image = EV700Manager.Properties.Resources.rec;

                ////EmergencyPlay
                this.lblbtnEmergencyPlay.Width = 300;
                this.lblbtnEmergencyPlay.Height = 20;
                this.lblbtnEmergencyPlay.Text = Resource.INF_00060;
                this.lblbtnEmergencyPlay.Font = new Font("Arial", 12, FontStyle.Bold);
                this.lblbtnEmergencyPlay.ForeColor = Identification.COLOR_INFO;
                this.btnEmgBroadcast.Text = " " + Resource.INF_00375;		//  "Broadcast";
                this.btnEmgBroadcast.Image = EV700Manager.Properties.Resources.icon_38;
                this.btnEmgRecording.Text = " " + Resource.INF_00212;		//  "Recording";
                this.btnEmgRecording.Image = EV700Manager.Properties.Resources.rec;
                this.btnEmgDelet.Text = " " + Resource.INF_00050;		//  "Delete";
                this.btnEmgDelet.Image = EV700Manager.Properties.Resources.delete;

                ////REMPlay
                this.lblRem.Width = 300;
                this.lblRem.Height = 20;
                this.lblRem.Text = Resource.INF_00061;
                this.lblRem.Font = new Font("Arial", 12, FontStyle.Bold);
                this.lblRem.ForeColor = Identification.COLOR_INFO;
                // Resource INF_00214, whose existing comment says recording is not possible during
                // a performance.
                this.lblRemInfo.Text = Resource.INF_00214;		//演出中は録音できません
                this.btnRemRecording.Text = " " + Resource.INF_00212;		//  "Recording";
                this.btnRemRecording.Image = EV700Manager.Properties.Resources.rec;
                this.btnRemStopBroadcasting.Text = " " + Resource.INF_00213;		//  "Stop";
                this.btnRemStopBroadcasting.Image = EV700Manager.Properties.Resources.stop;
                // The remote stop button starts disabled, so it cannot be pressed before any
                // playback state arrives.
                this.btnRemStopBroadcasting.Enabled = false;

                ////TimeRange
                this.lblEquipmentTime.Text = Resource.INF_00203 + ":";		//  "Equipment time setting";
                this.lblTime.Text = String.Empty;
                this.btnTimeSetting.Text = string.Empty;
                // The time setting button starts disabled and with no caption.
                this.btnTimeSetting.Enabled = false;

                ////通信待機中として↓設定済
                this.dateTime = new DateTime();

                // The equipment time label and its value are hidden at start, so no stale or
                // minimum time is shown before a real time is received.
                this.lblEquipmentTime.Hide();
                this.lblTime.Hide();

                this.lblStatusDisplay.Text = string.Empty; //放送中/録音中/緊急放送中 と白字で表示
                // Both branches keep the same right edge: Japanese 1058 + 160 = 1218 and wide
                // layout 987 + 231 = 1218, so only the left edge moves to fit longer text.
                if (Properties.Settings.Default.JP_LANG.Equals(ts.Language))
                {
                    //JP
                    this.lblStatusDisplay.Location = new Point(1058, 64);
                    this.lblStatusDisplay.Size = new Size(160, 64);
                }
                else
                {
                    //W版サイズ
                    this.lblStatusDisplay.Location = new Point(987, 64);
                    this.lblStatusDisplay.Size = new Size(231, 64);
                }
                // The status banner starts in the not-connected color with empty text, and the
                // status error picture starts with no image.
                this.lblStatusDisplay.BackColor = Identification.COLOR_MODE_NOT_CONNECTED;
                this.pbStatusError.Image = null;
                this.btnStop.Text = " " + Resource.INF_00238;		//  "Stop";
                this.btnStop.Image = EV700Manager.Properties.Resources.stop;
                // Stop starts disabled along with its option group's captions being set, so
                // nothing can be stopped before a broadcast state exists.
                this.btnStop.Enabled = false;
                this.gbStopOptionStatus.Text = Resource.INF_00207;
                this.rdoNaturalStopSt.Text = Resource.INF_00209;
                this.rdoForcedOutageSt.Text = Resource.INF_00211;
                // Forced outage is again the default, matching the operation tab's stop option.
                this.rdoForcedOutageSt.Checked = true;
                this.cheMemoryClearSt.Text = Resource.INF_00210;
                // The memory clear checkbox and button share the same resource caption.
                this.btnMemoryClearSt.Text = Resource.INF_00210;

                ////1段目
                this.lblStateMonitoring.Text = string.Empty;

                ////2段目
                this.lblInputDevice.Text = string.Empty;

                ////3段目左
                this.lblLeftItems.Text = string.Empty;
                this.lblLeftState.Text = string.Empty;
                this.lblLineInput.Text = string.Empty;
                this.lblLineState.Text = string.Empty;
                // Clearing the image as well as the text ensures no designer icon remains before
                // icon_04 is assigned further down.
                this.lblLineState.Image = null;
                this.lblMicrophoneInput.Text = string.Empty;
                this.lblMikeState.Text = string.Empty;
                this.lblMikeState.Image = null;

                ////中項目
                this.lblStateEquipment.Text = string.Empty;

                ////下項目左
                this.lblCentralItem.Text = string.Empty;
                this.lblCentralState.Text = string.Empty;
                this.lblFirmwareVersion.Text = string.Empty;
                this.lblFirmwareState.Text = string.Empty;
                this.lblEquipmentState.Text = string.Empty;
                this.lblEmptiness1.Text = string.Empty;
                this.lblModeOperation.Text = string.Empty;
                this.lblOperationDetails.Text = string.Empty;
                this.lblDetails1.Text = string.Empty;
                this.lblDetails2.Text = string.Empty;
                this.lblBroadcastingPriority.Text = string.Empty;
                this.lblEmptiness2.Text = string.Empty;
                this.lblEmptiness3.Text = string.Empty;
                this.lblOne.Text = string.Empty;
                this.lblTwo.Text = string.Empty;
                this.lblThree.Text = string.Empty;
                this.lblPriority1.Text = string.Empty;
                this.lblPriority2.Text = string.Empty;
                this.lblPriority3.Text = string.Empty;
                this.lblCard.Text = string.Empty;
                this.lblA.Text = string.Empty;
                this.pbA.Image = null;
                this.lblAState.Text = string.Empty;
                this.lblB.Text = string.Empty;
                this.pbB.Image = null;
                this.lblBBackupStateState.Text = string.Empty;
                this.lblBackup.Text = string.Empty;
                this.pbBackup.Image = null;
                this.lblBackupState.Text = string.Empty;
                this.lblError.Text = string.Empty;
                this.pbError.Image = null;
                this.lblErrorState.Text = string.Empty;
                this.btnReturnCardA.Text = string.Empty;
                this.lblReturnCardAInfo.Text = string.Empty;

                ////下項目右
                this.lbloutputEquipment.Text = string.Empty;
                this.lblItemRight.Text = string.Empty;
                this.llblRightState.Text = string.Empty;
                this.lblLineOutput1.Text = string.Empty;
                this.lblLineOutputState1.Text = string.Empty;
                this.lblLineOutputState1.Image = null;
                this.lblLineOutput2.Text = string.Empty;
                this.lblLineOutputState2.Text = string.Empty;
                this.lblLineOutputState2.Image = null;
                this.lblContact.Text = string.Empty;
                this.lblContact1.Text = string.Empty;
                this.pbContact1.Image = null;
                this.lblContact2.Text = string.Empty;
                this.pbContact2.Image = null;
                this.lblContact3.Text = string.Empty;
                this.pbContact3.Image = null;
                this.lblContact4.Text = string.Empty;
                this.pbContact4.Image = null;
                this.lblContact5.Text = string.Empty;
                this.pbContact5.Image = null;
                this.lblContact6.Text = string.Empty;
                this.pbContact6.Image = null;
                this.lblContact7.Text = string.Empty;
                this.pbContact7.Image = null;
                this.lblContact8.Text = string.Empty;
                this.pbContact8.Image = null;
                this.lblOperationCheck.Text = string.Empty;
                this.btnFaultDetection.Text = string.Empty;
                this.lblFaultDetectionInfo.Text = string.Empty;
                this.btnSoundConfirmation.Text = string.Empty;
                this.lblSoundConfirmation.Text = string.Empty;
                this.btnRestart.Text = string.Empty;
                this.lblRestartInfo.Text = string.Empty;

                //Monitoring
                this.lblStateMonitoring.Width = 300;
                this.lblStateMonitoring.Height = 20;
                this.lblStateMonitoring.Text = Resource.INF_00247;		//  "Display equipment status";
                this.lblStateMonitoring.Font = new Font("Arial", 12, FontStyle.Bold);
                this.lblStateMonitoring.ForeColor = Identification.COLOR_INFO;

                this.lblInputDevice.Text = Resource.INF_00248;		//  "Input device";
 
                this.lblLeftItems.Text = Resource.INF_00251;		//  "Items";
                this.lblLeftItems.ForeColor = Color.White;
                this.lblLeftItems.BackColor = Identification.COLOR_LBL_HEADER;
                this.lblLeftState.Text = Resource.INF_00252;		//  "State";
                this.lblLeftState.ForeColor = Color.White;
                this.lblLeftState.BackColor = Identification.COLOR_LBL_HEADER;
                this.lblLineInput.Text = Resource.INF_00182;		//  "Line Input";
                this.lblLineInput.BackColor = Identification.COLOR_LBL_WHITE;
                this.lblLineState.BackColor = Identification.COLOR_LBL_WHITE;
                // icon_04 is the starting indicator for the line and microphone input rows and for
                // the card, backup, line output and contact indicators below.
                this.lblLineState.Image = EV700Manager.Properties.Resources.icon_04;
                this.lblMicrophoneInput.Text = Resource.INF_00183;		//  "Microphone Input";
                this.lblMikeState.BackColor = Identification.COLOR_LBL_WHITE;
                this.lblMikeState.Image = EV700Manager.Properties.Resources.icon_04;

                this.lblStateEquipment.Text = Resource.INF_00249;		//  "Output device input status";

                this.lblCentralItem.Text = Resource.INF_00251;		//  "Items";
                this.lblCentralItem.ForeColor = Color.White;
                this.lblCentralItem.BackColor = Identification.COLOR_LBL_HEADER;
                this.lblCentralState.Text = Resource.INF_00252;		//  "State";
                this.lblCentralState.ForeColor = Color.White;
                this.lblCentralState.BackColor = Identification.COLOR_LBL_HEADER;
                this.lblFirmwareVersion.Text = Resource.INF_00253;		//  "FirmwareVersion";
                this.lblFirmwareState.Text = string.Empty;
                this.lblEquipmentState.Text = Resource.INF_00254;		//  "Equipment Status";
                this.lblEmptiness1.Text = string.Empty;
                this.lblModeOperation.Text = string.Empty;
                this.lblOperationDetails.Text = string.Empty;
                this.lblDetails1.Text = string.Empty;
                this.lblDetails2.Text = string.Empty;
                this.lblBroadcastingPriority.Text = Resource.INF_00187;		//  "Broadcasting Priority";
                this.lblEmptiness2.Text = string.Empty;
                this.lblEmptiness3.Text = string.Empty;
                // The priority ranks are literal digits, not resources, so they stay the same in
                // every language.
                this.lblOne.Text = "1";
                this.lblTwo.Text = "2";
                this.lblThree.Text = "3";
                this.lblPriority1.Text = string.Empty;
                this.lblPriority2.Text = string.Empty;
                this.lblPriority3.Text = string.Empty;
                this.lblCard.Text = Resource.INF_00255;		//  "Card";
                this.lblA.Text = "A";
                this.pbA.Image = EV700Manager.Properties.Resources.icon_04;
                this.lblAState.Text = string.Empty;
                this.lblB.Text = "B";
                this.pbB.Image = EV700Manager.Properties.Resources.icon_04;
                this.lblBBackupStateState.Text = string.Empty;
                this.lblBackup.Text = Resource.INF_00044;		//  "Backup";
                this.pbBackup.Image = EV700Manager.Properties.Resources.icon_04;
                this.lblBackupState.Text = string.Empty;
                this.lblError.Text = Resource.INF_00256;		//  "Error";
                // Unlike the other indicators, the error picture starts with no image rather than
                // icon_04.
                this.pbError.Image = null;
                this.lblErrorState.Text = string.Empty;
                // Return Card A starts disabled.
                this.btnReturnCardA.Enabled = false;
                this.btnReturnCardA.Text = Resource.INF_00260;		//  "Return Card A";
                this.lblReturnCardAInfo.Text = Resource.INF_00261;		//  "Retrieve Card A from SUB";

                // The button width and its description's position change by the same amount: 104 -
                // 93 = 11 and 411 - 400 = 11, so the gap between the button and the text stays the
                // same in both languages.
                if (Properties.Settings.Default.JP_LANG.Equals(ts.Language))
                {
                    this.btnReturnCardA.Size = new System.Drawing.Size(93, 24); //「Card A返却」を収める
                    this.lblReturnCardAInfo.Location = new System.Drawing.Point(400, 362); //「Retrieve Card A from SUB」フィールド
                }
                else
                {
                    this.btnReturnCardA.Size = new System.Drawing.Size(104, 24); //「Return Card A」を収める
                    this.lblReturnCardAInfo.Location = new System.Drawing.Point(411, 362); //「Retrieve Card A from SUB」フィールド
                }

                this.lbloutputEquipment.Text = Resource.INF_00250;		//  "Output device";
                this.lblItemRight.Text = Resource.INF_00251;		//  "Items";
                this.lblItemRight.ForeColor = Color.White;
                this.lblItemRight.BackColor = Identification.COLOR_LBL_HEADER;
                this.llblRightState.Text = Resource.INF_00252;		//  "State";
                this.llblRightState.BackColor = Identification.COLOR_LBL_HEADER;
                this.llblRightState.ForeColor = Color.White;
                // Only the first line output row carries the resource word plus "1"; the second
                // shows just "2", so the two rows read as one heading with two numbers.
                this.lblLineOutput1.Text = Resource.INF_00257 + "1";		//  "Line out";
                this.lblLineOutputState1.Text = string.Empty;
                this.lblLineOutputState1.Image = EV700Manager.Properties.Resources.icon_04;
                this.lblLineOutput2.Text = "2";
                this.lblLineOutputState2.Text = string.Empty;
                this.lblLineOutputState2.Image = EV700Manager.Properties.Resources.icon_04;
                this.lblContact.Text = Resource.INF_00259;		//  "Contact"
                // The eight contact rows are labeled with literal digits 1 to 8, each with an
                // icon_04 indicator.
                this.lblContact1.Text = "1";
                this.pbContact1.Image = EV700Manager.Properties.Resources.icon_04;
                this.lblContact2.Text = "2";
                this.pbContact2.Image = EV700Manager.Properties.Resources.icon_04;
                this.lblContact3.Text = "3";
                this.pbContact3.Image = EV700Manager.Properties.Resources.icon_04;
                this.lblContact4.Text = "4";
                this.pbContact4.Image = EV700Manager.Properties.Resources.icon_04;
                this.lblContact5.Text = "5";
                this.pbContact5.Image = EV700Manager.Properties.Resources.icon_04;
                this.lblContact6.Text = "6";
                this.pbContact6.Image = EV700Manager.Properties.Resources.icon_04;
                this.lblContact7.Text = "7";
                this.pbContact7.Image = EV700Manager.Properties.Resources.icon_04;
                this.lblContact8.Text = "8";
                this.pbContact8.Image = EV700Manager.Properties.Resources.icon_04;
                this.lblOperationCheck.Width = 300;
                this.lblOperationCheck.Height = 20;
                this.lblOperationCheck.Text = Resource.INF_00262;		//  "Operation Check";
                this.lblOperationCheck.Font = new Font("Arial", 12, FontStyle.Bold);
                this.lblOperationCheck.ForeColor = Identification.COLOR_INFO;
                this.btnFaultDetection.Text = Resource.INF_00263;		//  "Fault Detection";
                this.lblFaultDetectionInfo.Text = Resource.INF_00265;		//  "Log output of malfunction detail"
                this.btnSoundConfirmation.Text = Resource.INF_00264;		//  "Sound Confirmation";
                this.lblSoundConfirmation.Text = Resource.INF_00266;		//  " DA output of test tone"
                // Same rule as Return Card A: widening the buttons from 75 to 121 (46 pixels)
                // moves their description labels from x 132 to 178, also 46 pixels, keeping the
                // spacing constant.
                if (Properties.Settings.Default.JP_LANG.Equals(ts.Language))
                {
                    this.btnFaultDetection.Size = new System.Drawing.Size(75, 23);
                    this.lblFaultDetectionInfo.Location = new System.Drawing.Point(132, 428);
                    this.btnSoundConfirmation.Size = new System.Drawing.Size(75, 23);
                    this.lblSoundConfirmation.Location = new System.Drawing.Point(132, 452);
                }
                else
                {
                    this.btnFaultDetection.Size = new System.Drawing.Size(121, 23);
                    this.lblFaultDetectionInfo.Location = new System.Drawing.Point(178, 428);
                    this.btnSoundConfirmation.Size = new System.Drawing.Size(121, 23);
                    this.lblSoundConfirmation.Location = new System.Drawing.Point(178, 452);
                }
                this.btnRestart.Text = Resource.INF_00267;		//  "Restart";
                this.lblRestartInfo.Text = Resource.INF_00268;		//  "Reboot the device";

                // The history buttons are blanked, the history grid header is built, they are
                // blanked again and only then get their resource captions, so the final text is
                // always the resource value.
                this.btnDownloadHistory.Text = string.Empty;
                this.btnHistoryFileReading.Text = string.Empty;
                this.btnHistoryOutputCSV.Text = string.Empty;


                HistoryGridHeader();
                this.btnDownloadHistory.Text = string.Empty;
                this.btnHistoryFileReading.Text = string.Empty;

                this.btnDownloadHistory.Text = Resource.INF_00269;		//  "Download";
                this.btnHistoryFileReading.Text = Resource.INF_00270;		//  "History File Reading";
                this.btnHistoryOutputCSV.Text = Resource.INF_00399; // CSV出力
                // With fixed sizing every tab header gets the same 200 by 21 size whatever its
                // caption length; widths of 200 or more control how wide the tabs appear.
                tabOperationMonitoringForm.SizeMode = TabSizeMode.Fixed;
                tabOperationMonitoringForm.ItemSize = new Size(200, 21); //ここでItemSizeいじって(200以上)タブの幅調整
            }
            catch
            {
                // throw without an operand rethrows the caught exception and keeps its original
                // stack trace.
                throw;
            }
        }

        /// <summary>
        /// Designer container for components owned by the form.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Holds the three pages whose titles InitialDisplay sets from resources.
        /// </summary>
        private System.Windows.Forms.TabControl tabOperationMonitoringForm;
        private System.Windows.Forms.TabPage EquipmentOperationForm;
        private System.Windows.Forms.TabPage MonitoringForm;
        private System.Windows.Forms.TabPage HistoryDispForm;
        private System.Windows.Forms.Button btnHistoryFileReading;
        private System.Windows.Forms.Button btnDownloadHistory;
        private System.Windows.Forms.GroupBox groupBox;
        private System.Windows.Forms.Panel pnlLeft;
        private System.Windows.Forms.Label lblLeftItems;
        private System.Windows.Forms.Label lblMikeState;
        private System.Windows.Forms.Label lblLeftState;
        private System.Windows.Forms.Label lblMicrophoneInput;
        private System.Windows.Forms.Label lblLineInput;
        private System.Windows.Forms.Label lblLineState;
        private System.Windows.Forms.Label lblReturnCardAInfo;
        private System.Windows.Forms.Button btnReturnCardA;
        private System.Windows.Forms.Label lblSoundConfirmation;
        private System.Windows.Forms.Label lblFaultDetectionInfo;
        private System.Windows.Forms.Button btnSoundConfirmation;
        private System.Windows.Forms.Button btnFaultDetection;
        private System.Windows.Forms.Label lblOperationCheck;
        private System.Windows.Forms.Label lbloutputEquipment;
        private System.Windows.Forms.Label lblStateEquipment;
        private System.Windows.Forms.Label lblInputDevice;
        private System.Windows.Forms.Label lblStateMonitoring;
        private System.Windows.Forms.Button btnRestart;
        private System.Windows.Forms.DataGridView dgvHistory;
        private System.Windows.Forms.Panel pnlRight;
        private System.Windows.Forms.Panel pnlCenter;
        private System.Windows.Forms.Label lblBroadcastingPriority;
        private System.Windows.Forms.Label lblEmptiness1;
        private System.Windows.Forms.Label lblA;
        private System.Windows.Forms.Label lblB;
        private System.Windows.Forms.Label lblEquipmentState;
        private System.Windows.Forms.Label lblFirmwareVersion;
        private System.Windows.Forms.Label lblCentralItem;
        private System.Windows.Forms.Label lblCentralState;
        private System.Windows.Forms.Label lblRestartInfo;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Label lblContact8;
        private System.Windows.Forms.Label lblContact7;
        private System.Windows.Forms.Label lblContact6;
        private System.Windows.Forms.Label lblContact5;
        private System.Windows.Forms.Label lblContact4;
        private System.Windows.Forms.Label lblContact3;
        private System.Windows.Forms.Label lblContact2;
        private System.Windows.Forms.Label lblContact1;
        private System.Windows.Forms.PictureBox pbContact8;
        private System.Windows.Forms.PictureBox pbContact7;
        private System.Windows.Forms.PictureBox pbContact6;
        private System.Windows.Forms.PictureBox pbContact5;
        private System.Windows.Forms.PictureBox pbContact4;
        private System.Windows.Forms.PictureBox pbContact3;
        private System.Windows.Forms.PictureBox pbContact2;
        private System.Windows.Forms.PictureBox pbContact1;
        private System.Windows.Forms.Label lblLineOutputState2;
        private System.Windows.Forms.Label lblLineOutputState1;
        private System.Windows.Forms.Label lblLineOutput1;
        private System.Windows.Forms.Label lblItemRight;
        private System.Windows.Forms.Label llblRightState;
        private System.Windows.Forms.PictureBox pbError;
        private System.Windows.Forms.PictureBox pbBackup;
        private System.Windows.Forms.PictureBox pbB;
        private System.Windows.Forms.PictureBox pbA;
        private System.Windows.Forms.Label lblErrorState;
        private System.Windows.Forms.Label lblBackupState;
        private System.Windows.Forms.Label lblBBackupStateState;
        private System.Windows.Forms.Label lblAState;
        private System.Windows.Forms.Label lblPriority3;
        private System.Windows.Forms.Label lblPriority2;
        private System.Windows.Forms.Label lblPriority1;
        private System.Windows.Forms.Label lblThree;
        private System.Windows.Forms.Label lblTwo;
        private System.Windows.Forms.Label lblOne;
        private System.Windows.Forms.Label lblDetails2;
        private System.Windows.Forms.Label lblDetails1;
        private System.Windows.Forms.Label lblOperationDetails;
        private System.Windows.Forms.Label lblModeOperation;
        private System.Windows.Forms.Label lblFirmwareState;
        private System.Windows.Forms.Label lblError;
        private System.Windows.Forms.Label lblBackup;
        private System.Windows.Forms.Label lblCard;
        private System.Windows.Forms.Label lblEmptiness3;
        private System.Windows.Forms.Label lblEmptiness2;
        private System.Windows.Forms.Label lblContact;
        private System.Windows.Forms.Label lblLineOutput2;
        /// <summary>
        /// The program grid, whose header is built by ProgramGridHeader and whose Text
        /// InitialDisplay sets to empty.
        /// </summary>
        private System.Windows.Forms.DataGridView dgvProgram;
        private System.Windows.Forms.Label lblInfoProgram;
        private System.Windows.Forms.Button btnMemoryClearSt;
        private System.Windows.Forms.GroupBox gbStopOptionStatus;
        private System.Windows.Forms.RadioButton rdoForcedOutageSt;
        private System.Windows.Forms.RadioButton rdoNaturalStopSt;
        private System.Windows.Forms.CheckBox cheMemoryClearSt;
        private System.Windows.Forms.Button btnStop;
        private System.Windows.Forms.Label lblStatusDisplay;
        private System.Windows.Forms.Button btnTimeSetting;
        private System.Windows.Forms.Label lblTime;
        private System.Windows.Forms.Label lblEquipmentTime;
        private System.Windows.Forms.Button btnEmgDelet;
        /// <summary>
        /// The emergency broadcast, remote recording and program broadcast buttons are declared as
        /// ButtonEx, while InitialDisplay sets their Text and Image the same way as for the plain
        /// buttons.
        /// </summary>
        private ButtonEx btnEmgBroadcast;
        private System.Windows.Forms.Button btnRemStopBroadcasting;
        private System.Windows.Forms.Button btnEmgRecording;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.Panel pnlOperation;
        private System.Windows.Forms.GroupBox gbStopOption;
        private System.Windows.Forms.CheckBox cheMemoryClear;
        private System.Windows.Forms.RadioButton rdoForcedOutage;
        private System.Windows.Forms.RadioButton rdoNaturalStop;
        private System.Windows.Forms.GroupBox gbBroadcasting;
        private System.Windows.Forms.CheckBox chePriorityBroadcast;
        private System.Windows.Forms.Panel pnlPhrase;
        private System.Windows.Forms.Button btnPhraseRecording;
        private System.Windows.Forms.Label lblInfoPhrase;
        private System.Windows.Forms.DataGridView dgvPhrase;
        private System.Windows.Forms.Label lblRemInfo;
        private System.Windows.Forms.Label lblRem;
        private System.Windows.Forms.Label lblbtnEmergencyPlay;
        private ButtonEx btnRemRecording;
        private System.Windows.Forms.DataGridView dgvStep;
        private ButtonEx btnPgBroadcast;
        private System.Windows.Forms.PictureBox pbStatusError;
        /// <summary>
        /// A Windows Forms timer raises Tick on the UI thread, unlike dateTimeTimer, whose Elapsed
        /// comes from System.Timers; nothing in the constructor or InitialDisplay starts it.
        /// </summary>
        private System.Windows.Forms.Timer timer1;
        /// <summary>
        /// The CSV output button, whose caption InitialDisplay sets from INF_00399.
        /// </summary>
        private System.Windows.Forms.Button btnHistoryOutputCSV;

    }
}
