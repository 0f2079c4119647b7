/*
 * Hosts the program's main window and switches between two layouts chosen by the shared DataBanker
 * key "MODE": a tabbed settings, maintenance and monitoring layout when it is not "EASY", and a
 * two-panel simple layout when it is "EASY". The constructor builds the window, subscribes to
 * MainController events and registers the monitoring control with WindowsManager. MainForm_Load
 * then adds the sub-controls to their panels. DispSubForm shows whichever sub-screen the
 * "ScreenId" key names, so callers set that key first and then call it. Handlers for socket,
 * timeout, difference and error events can arrive on worker threads and marshal themselves onto
 * the UI thread before showing a dialog.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using EV700Manager.Common;
using EV700Manager.CommunicationUnit;
using EV700Manager.DataManagementUnit;
using EV700Manager.FileManagementUnit;
using EV700Manager.Language;
using EV700Manager.Main;
using EV700Manager.UI;
using EV700Manager.Properties;
using System.Threading;
using System.Timers;
using Timer = System.Windows.Forms.Timer;
using System.Drawing.Imaging;
using System.ComponentModel;
using System.Windows.Threading;
using System.Text;

namespace EV700Manager
{
    public partial class MainForm : Form
    {
        #region インスタンス変数定義
        #region フィールド
        /// <summary>
        /// IsSmallWindow compares the current window against these two sizes; falling below either
        /// one counts as small.
        /// </summary>
        public const int WindowSizeX = 1280;
        public const int WindowSizeY = 727;

        /// <summary>
        /// DispSubForm reads this: while it is false, a ScreenId of "E-001" is redirected to
        /// "O-002" and the program window is shown instead.
        /// </summary>
        public bool FirstDisplay;
        public ConfirmDialog confirmDlg;

        //Add-Sta 2018/01/29 PG-Debug後回し項目対応
        private FtpTransfer ftpTransfer;
        //Add-end
        private int SimpleSaveFlag;
        //Add-Sta 2018/03/5 手動・常設保存
        private Boolean PermanentSaveEnabled = false;
        private Boolean PermanentFsaveEnabled = false;
        //Add-End

        public const string settingFileName = "EV700.cfg";
        public const string logFileName = "EV700.log";
        public const string articleFileName = "EV700T";
        /// <summary>
        /// The names with a {0} placeholder are meant to be filled with string.Format;
        /// programFileName uses a %d token instead, so whatever fills it must replace that token
        /// itself.
        /// </summary>
        public const string commentFileName = "EVCMT{0}.xml";
        public const string wrdTableFileName = "EVWRD{0}.xml";
        public const string programFileName = "EVPRG%d.xml";
        public const string programEmgFileName = "EVPRG_EMG.xml";
        public const string programRemFileName = "EVPRG_REM.xml";

        public const string wrdTableFolderName = "EVWRD";
        public const string programFolderName = "EVPRG";
        public const string programEmgFolderName = "EVEMG";
        public const string commentFolderName = "EVCMT";
        public const string wrdFolderName = "WORD{0}";
        public const string logCSVDefaultFileName = "EV700log.csv";
        public const string settingFileCSVDefaultFileName = "EV700cfg.csv";

        /// <summary>
        /// Shared singleton store of string-keyed values such as "MODE", "ScreenId", "X", "Y",
        /// "tabPageSetting" and "FlgMaintenanceForm", read and written across the application.
        /// </summary>
        private DataBanker context = DataBanker.GetInstance();
        private SettingFileTab settingfiletab = new SettingFileTab();
        private MaintenanceForm maintenanceForm = new MaintenanceForm();
        /// <summary>
        /// Declared as SubCtrlBase but always created as an OperationMonitoringForm, so the "as
        /// OperationMonitoringForm" casts further down yield a non-null value.
        /// </summary>
        private SubCtrlBase OperationMonitoringForm = new OperationMonitoringForm();
        private SubCtrlBase subctrlBase = new SubCtrlBase();
        private ConfirmDialog ConnectingDlg;
        /// <summary>
        /// Created in ShowDisp and created again in MainForm_Load, in both cases only outside EASY
        /// mode; DispSubForm uses it in NORMAL mode to show tab page 0 or 1.
        /// </summary>
        private TabPageManager _tabPageManager;
        private SettingSimply SettingSimplly;
        private OperationSimply operationSimply;
        private ToolStrip ts = new ToolStrip();
        private MenuStrip ms = new MenuStrip();
        private const string m_sKeyNameForSettings = "MainFormSettings";
        private ToolStripMenuItem itemHostSelection;
        private ToolStripMenuItem itemCopy;
        private ToolStripMenuItem itemPaste;

        /// <summary>
        /// Holds the modeless error dialogs opened by ErrorMessageDlg; the newest one is always the
        /// last entry.
        /// </summary>
        private List<Confirm1Dialog> ErrDlg = new List<Confirm1Dialog>();

        private IContainer components;
        private Panel pnlHeader;
        private Panel pnlForm;
        private Button btnMaintenance;
        private Button btnOperationMonitoring;
        private Button btnSetting;
        private Panel tbMonitor;
        private Button btnDownHistory;
        private Button btnOpenHistory;
        private Panel tbSet;
        private Button btnDynamic001;
        private Button btnDynamic010;
        private Button btnDynamic002;
        private Button btnDynamic003;
        private Button btnDynamic004;
        private Button btnDynamic005;
        private Button btnDynamic007;
        private Button btnDynamic008;
        private Button btnDynamic009;
        private Panel pnlSimpleHeader;
        private Button btnSimpleMonitor;
        private Button btnSimpleSet;
        private Button btn5;
        private Button btn4;
        private Button btn3;
        private Button btn2;
        private Button btn1;
        private Panel pnlSimple;
        private Label lblCadeB;
        private Label lblCadeA;
        private Label lblBackup;
        private Label lblOffLine;
        private PictureBox pbOffLine;
        private PictureBox pbCadeA;
        private PictureBox pbBackUp;
        private PictureBox pbCadeB;
        private PictureBox pbOffLineSimple;
        private Label lblOffLineSimple;
        private Timer timer1;
        private MenuStrip menuStrip;
        private Panel pnlBase;
        private Panel pnlBaseSimple;

        #endregion
        #endregion

        /// <summary>
        /// A System.Timers.Timer, so Elapsed runs on a thread-pool thread rather than the UI
        /// thread; the constructor does not start it, and SetTimerEnabled turns it on or off.
        /// </summary>
        private System.Timers.Timer timer = new System.Timers.Timer();

        private bool IsFileOpen { get; set; }

        /// <summary>
        /// Reads the size through Program.MainForm rather than through an instance. Example: a
        /// 1280x700 window returns true, because 700 is below 727 even though the width matches
        /// exactly.
        /// </summary>
        public static bool IsSmallWindow()
        {
            return Program.MainForm.Size.Width < WindowSizeX || Program.MainForm.Size.Height < WindowSizeY;
        }

        /// <summary>
        /// Returns the top-left point that centres a window of the given size on the screen holding
        /// ctrl. Example: screen bounds (0,0,1920,1080) and size 800x600 give (0+960-400,
        /// 0+540-300) = (560, 240).
        /// </summary>
        public static Point SetWindowLocation(Control ctrl, Size? size = null)
        {
            // When no size is passed, ctrl's own current size is used.
            Size windowSize = size ?? ctrl.Size;
            // Screen.GetBounds(Control) picks the screen that contains most of ctrl, so
            // multi-monitor setups centre on that screen.
            Rectangle bounds = Screen.GetBounds(ctrl);
            return new Point(bounds.Location.X + bounds.Width / 2 - windowSize.Width / 2,
                             bounds.Location.Y + bounds.Height / 2 - windowSize.Height / 2);
        }

        /// <summary>
        /// Order matters: the designer controls must exist before ShowDisp sets form properties and
        /// toggles the tbMonitor/tbSet panels, and ShowDisp must set "ScreenId" before DispSubForm
        /// reads it.
        /// </summary>
        public MainForm()
        {
            InitializeComponent();
            ShowDisp();
            MenuItem(true);
            // At this point ShowDisp has just set ScreenId to "O-002" (or "K-001" in EASY mode),
            // so in NORMAL mode this hides all three sub-controls, and in EASY mode no branch
            // matches, because SettingSimplly does not exist until MainForm_Load.
            DispSubForm();
            //Add-Sta 2018/01/30 PG-Debug後回し項目
            if (!ToolSetting.instance.Startpopup.Equals("true"))
            {
                // PopUp runs unless the Startpopup setting is exactly the string "true"; the
                // comparison is ordinal and case-sensitive, so "True" still shows the popup.
                PopUp();
            }
            //Add-end
            #region ステータス確認処理用
            timer.Interval = Convert.ToDouble(Settings.Default.StatusCheckInterval);
            // The interval comes from StatusCheckInterval and is in milliseconds, as
            // System.Timers.Timer expects; each Elapsed event calls timer_Tick on a pool thread.
            timer.Elapsed += (x, y) => { timer_Tick(); };
            // These handlers stay subscribed on the MainController singleton for the life of the
            // form. The shown handlers marshal to the UI thread before showing any dialog.
            MainController.Instance.SocketStatusEventHandler += OnStsConnectEvent;
            MainController.Instance.ReceiveDifferenceMessageEventHandler += DifferenceMessageShow;
            MainController.Instance.ReceiveErrorMessageEventHandler += ErrorMessageShow;
            MainController.Instance.MainControlSendCmdTimeOutEventHandler += TimeOutMessageShow;
            MainController.Instance.ReceiveErrorStatusEventHandler += ErrorStatusResponseMessageShow;
            #endregion

            // Lets the monitoring control notify this form of display changes; only the "HISTORY"
            // notification triggers any action (see operationMonitorDispChanged).
            OperationMonitoringForm.setDispChangedEvent(operationMonitorDispChanged);

            // Registering under EQUIPMENTOPERATIONFORM is what lets the "C-001" branch of
            // DispSubForm show this same control instance through WindowsManager.
            WindowsManager.Instance.RegistWindow(WINDOW_ID.EQUIPMENTOPERATIONFORM, OperationMonitoringForm);

            //Add-Sta 2015/11/24 ステータス状態未取得問題対応
            TargetStatus.Instance.CardStatusbackup = BackupStatusKind.NONE;
            // The backup, compare and delete status slots, together with their "wait"
            // counterparts, all start at NONE, so status checks begin without values left over
            // from an earlier run.
            TargetStatus.Instance.CardStatusbackupwait = BackupStatusKind.NONE;
            TargetStatus.Instance.CardStatuscomp = BackupCompKind.NONE;
            TargetStatus.Instance.CardStatuscompwait = BackupCompKind.NONE;
            TargetStatus.Instance.CardDeleteStatus = CardDeleteKind.NONE;
            TargetStatus.Instance.CardDeleteStatuswait = CardDeleteKind.NONE;
            //Add-End 2015/11/24 ステータス状態未取得問題対応
        }

        #region プライベート メソッド

        //Add-Sta 2017/12/15 メディア変換で出力された加工方法ファイルの絶対マーカ対応
        private bool ConvertAndSaveWordTable()
        {
            // Result stays true when no conversion is needed; otherwise it is whatever WriteWord
            // returns for the project folder.
            bool result = true;

            // Only an old-type word table is rewritten, and it is written to
            // ToolSetting.instance.ProjectFolder.
            if (WordTableManager.IsOldTypeWrdTable())
            {
                result = ProjectFileControlManager.WriteWord(ToolSetting.instance.ProjectFolder);
            }

            return result;
        }
        //Add-End

        private void ErrorStatusResponseMessageShow(string sendCmd)
        {
            // Any exception while parsing or showing the codes is caught and discarded, so the
            // event raiser never sees it.
            try
            {
                // Only a reply to the "RES" command is handled; every other command is ignored.
                if (sendCmd == "RES")
                {
                    string str = string.Empty;
                    string strcommand = string.Empty;

                    str = TargetStatus.Instance.ErrorCodeListDisp();
                    if (str.Length > 0)
                    {
                        // The loop bound is Length/3, but codes are read every four characters
                        // starting at offset 1, and the inner check stops the loop once a full
                        // code would run past the end. Example: a 12-character string allows i =
                        // 0..3; codes are read at offsets 1, 5 and 9, and at i = 3 the check 12 >
                        // 15 fails and the loop breaks.
                        for (int i = 0; i < (str.Length) / 3; i++)
                        {
                            if (str.Length > (i * 4) + 3)
                            {
                                strcommand = str.Substring((i * 4) + 1, 3);
                                // "RES" is not in ErrorMessageDlg's skip list, so each code opens
                                // its own modeless error dialog, marshalled to the UI thread if
                                // needed.
                                ErrorMessageDlg(sendCmd, strcommand);
                            }
                            else
                            {
                                break;
                            }
                        }

                    }
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// With cantConnect true, answering Yes retries through DetectAndConnectAsync; otherwise
        /// the user is offered VersionUpAndConnect. Answering No does nothing further.
        /// </summary>
        public void VersionUnmatchDlg(bool cantConnect)
        {
            //バージョン違いで接続できなかった場合、その報告
            string message;
            System.Action nextAction = null;
            if (cantConnect)
            {
                message = Resource.MSG_00010 + "\r\n" + Resource.MES_TRYNETCONFIG;
                nextAction = DetectAndConnectAsync;
            }
            else
            {
                message = Resource.MSG_00135 + "\r\n" + Resource.MSG_00136;
                nextAction = VersionUpAndConnect;
            }
            if (MessageBox.Show(this, message, Resource.MES_CONNECTION,
                MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                // The chosen action is queued on the current thread's WPF dispatcher rather than
                // called inline, so it runs later, not inside this method.
                System.Windows.Threading.Dispatcher.CurrentDispatcher.BeginInvoke(DispatcherPriority.Normal, nextAction);
            }
        }


        #region エラーダイアログ

        /// <summary>
        /// sendCmd must be at least three characters long, because Substring(0, 3) throws
        /// ArgumentOutOfRangeException otherwise; that check happens before any thread marshalling.
        /// </summary>
        public void ErrorMessageDlg(string sendCmd, string receiveMsg)
        {
            //送信コマンド取得
            string strcommand = sendCmd.Substring(0, 3);

            if (this.InvokeRequired)
            {

                // The skip list applies only when called off the UI thread; the same commands
                // reaching this method on the UI thread still get a dialog.
                if (strcommand == "IFD" || strcommand == "IFC" || strcommand == "IBC" || strcommand == "SFA")
                {
                    return;
                }

                // Invoke is synchronous: the calling thread waits until the UI-thread call has
                // built and shown the dialog.
                this.Invoke(new System.Action<string, string>(this.ErrorMessageDlg), sendCmd, receiveMsg);
                return;
            }

            StringBuilder stbuilder = new StringBuilder(); //エラー内容を格納するStringBuilderクラスを生成

            //リストに表示する項目を生成
            if (receiveMsg == "E30")
            {
                // A reply code of "E30" produces no dialog at all in this method, unlike in
                // ErrorMessageShow.
                return;
            }

            //エラー内容の文字列生成
            stbuilder.AppendLine(Resource.MSG_00001);
            // The dialog text is three lines: a fixed header, a label followed by the raw reply
            // code, and the text that ErrorCordRead returns for that code.
            stbuilder.AppendLine(Resource.MSG_00002 + receiveMsg);

            string msg = ErrorCordRead.GetErrorCode(receiveMsg);
            stbuilder.AppendLine(msg);

            //基本ダイアログ生成
            ErrDlg.Add(new Confirm1Dialog(stbuilder.ToString(), Resource.INF_00332, "", null));

            // Shown modeless, so several errors from one "RES" reply can be open at once, and the
            // method returns without waiting for the user.
            ErrDlg[ErrDlg.Count - 1].Show();
        }
        //Updt-End 2015/10/02

        //ADD-Sta 2015/12/9
        public void ErrorMessageShow(string sendCmd, string receiveMsg)
        {
            // This handler uses BeginInvoke, so the raising thread does not wait for the modal
            // dialog to close, unlike the other handlers here, which use Invoke.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new System.Action<string, string>(this.ErrorMessageShow), sendCmd, receiveMsg);
                return;
            }
            //送信コマンド取得
            string strcommand = sendCmd.Substring(0, 3);

            //Updt-Sta 2017/11/28 インターロック中にインターロックで配信開始ができない
            if (strcommand == "IBC" || strcommand == "SFA")
            {
                // Errors for "IBC" and "SFA" are suppressed here whichever thread raised them.
                return;
            }
            //Updt-End

            StringBuilder stbuilder = new StringBuilder(); //エラー内容を格納するStringBuilderクラスを生成

            //リストに表示する項目を生成
            if (receiveMsg == "E01")
            {
                // "E01" and "E30" map to fixed resource messages, and "E60" shows only the
                // ErrorCordRead text; every other code gets the three-line header, code and lookup
                // form.
                stbuilder.AppendLine(Resource.MSG_00132);
            }
            else if (receiveMsg == "E30")//Updt 2017/12/08 数値入力チェック強化対応
            {
                stbuilder.AppendLine(Resource.MSG_00083);
            }
            //Add-Sta 2017/07/07
            else if (receiveMsg == "E60")
            {
                stbuilder.AppendLine(ErrorCordRead.GetErrorCode(receiveMsg));
            }
            //Add-End
            else
            {
                //エラー内容の文字列生成
                stbuilder.AppendLine(Resource.MSG_00001);
                stbuilder.AppendLine(Resource.MSG_00002 + receiveMsg);

                string msg = ErrorCordRead.GetErrorCode(receiveMsg);
                stbuilder.AppendLine(msg);
            }

            //基本ダイアログ生成
            using (Confirm1Dialog dlg = new Confirm1Dialog(stbuilder.ToString(), Resource.INF_00332, "", null))
            {
                // Modal: the UI thread stays in this dialog until the user closes it.
                dlg.ShowDialog();
            }
        }
        //ADD-End

        #endregion

        private void TimeOutMessageShow()
        {
            // Invoke blocks the raising thread until the modal dialog below is closed and the
            // cleanup steps have run.
            if (this.InvokeRequired)
            {
                this.Invoke(new System.Action(this.TimeOutMessageShow));
                return;
            }
            using (Confirm1Dialog dlg = new Confirm1Dialog(Resource.MSG_00003 + Environment.NewLine + Resource.MSG_00006, Resource.INF_00332, "", null))
            {
                dlg.ShowDialog();
            }
            (OperationMonitoringForm as OperationMonitoringForm).DisableDateTimeDisp();
            //Updt-Sta 2017/12/12 OFFMODE対応
            if (context["MODE"].Equals("NORMAL"))
            {
                (OperationMonitoringForm as OperationMonitoringForm).CloseRecDlg();
            }
            else
            {
                // Outside NORMAL mode this relies on SettingSimplly, which MainForm_Load creates
                // only in the EASY branch.
                SettingSimplly.OfflineProcess();
            }
            // The menu state is refreshed before MainController.DatEventSet is called, so the
            // menus reflect the timeout first.
            SetMenuEnable();
            MainController.Instance.DatEventSet();
        }

        /// <summary>
        /// Called back by the monitoring control through setDispChangedEvent; any string other than
        /// "HISTORY" is ignored.
        /// </summary>
        private void operationMonitorDispChanged(object obj, string str)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new EventHandler<string>(this.operationMonitorDispChanged), obj, str);
                return;
            }
            if ("HISTORY" == str)
            {
                SetMenuEnable();
            }
        }

        /// <summary>
        /// Closes whichever recording UI belongs to the current mode: the monitoring control's
        /// dialog in NORMAL mode, or SettingSimplly's offline handling otherwise.
        /// </summary>
        public void RecDialg_Close()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new System.Action(RecDialg_Close));
                return;
            }
            //Updt-Sta 2017/12/13 OFFMODE対応
            if (context["MODE"].Equals("NORMAL"))
            {
                (OperationMonitoringForm as OperationMonitoringForm).CloseRecDlg();
            }
            else
            {
                SettingSimplly.OfflineProcess();
            }
            //Updt-End
        }

        /// <summary>
        /// msg and msg2 are shown after two resource labels in one modal dialog; afterwards the
        /// mode-specific close runs, followed by OffLine_Proc.
        /// </summary>
        private void DifferenceMessageShow(string msg, string msg2)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new System.Action<string, string>(this.DifferenceMessageShow), msg, msg2);
                return;
            }
            // Exceptions from the dialog or the follow-up steps are caught here, so they do not
            // travel back through Invoke to the thread that raised the event.
            try
            {
                using (Confirm1Dialog dlg = new Confirm1Dialog(Resource.MSG_00003 + "\n" + Resource.MSG_00004 + msg + "\n" + Resource.MSG_00005 + msg2, Resource.INF_00332, "", null))
                {
                    dlg.ShowDialog();
                }
                //Updt-Sta 2017/12/13 OFFMODE対応
                if (context["MODE"].Equals("NORMAL"))
                {
                    (OperationMonitoringForm as OperationMonitoringForm).CloseRecDlg();
                }
                else
                {
                    SettingSimplly.OfflineProcess();
                }
                OffLine_Proc();
                //Updt-End
            }
            catch
            {
            }
        }

        /// <summary>
        /// Turning the timer on starts periodic timer_Tick calls on pool threads; turning it off
        /// stops new Elapsed events.
        /// </summary>
        public void SetTimerEnabled(bool value)
        {
            timer.Enabled = value;
        }

        public bool GetTimerEnabled()
        {
            return timer.Enabled;
        }

        public void OffLineSelectClear()
        {
        }

        #region 初期画面
        /// <summary>
        /// Sets the window chrome, picks the initial ScreenId from the mode and, outside EASY mode,
        /// prepares the tab manager and shows the settings tool bar.
        /// </summary>
        private void ShowDisp()
        {
            FormBorderStyle = FormBorderStyle.Sizable;
            Text = Resource.INF_00000;
            MaximizeBox = true;
            MinimizeBox = true;
            StartPosition = FormStartPosition.CenterScreen;
            // The default is "O-002"; EASY mode overrides it with "K-001".
            context["ScreenId"] = "O-002";
            if ("EASY".Equals(context["MODE"]))
            {
                context["ScreenId"] = "K-001";
            }
            // Any mode other than "EASY", including values other than "NORMAL", takes this branch.
            if (!context["MODE"].Equals("EASY"))
            {
                _tabPageManager = new TabPageManager(settingfiletab.tabSettingFile);
                ChangeToolBar(true);
            }
            // Both tab-page flags start at "OFF"; DispSubForm sets them to "ON" when it shows a
            // settings or project screen.
            context["tabPageSetting"] = "OFF";
            context["tabPageProject"] = "OFF";

            // Keeps the shared "X" and "Y" keys equal to the window's latest position; it runs
            // only on Move events, so the keys are not written until the first move.
            System.Action SetLabel = () =>
            {
                context["Y"] = Location.Y;
                context["X"] = Location.X;
            };

            context["flgFileNG"] = false;

            this.Move += (s, e) => SetLabel();
        }

        /// <summary>
        /// Exactly one of the two tool-bar panels is visible afterwards: tbSet when isSetting is
        /// true, tbMonitor otherwise.
        /// </summary>
        public void ChangeToolBar(Boolean isSetting)
        {
            if (isSetting)
            {               
                tbMonitor.Visible= false;
                tbSet.Visible = true;
            }
            else
            {
                tbSet.Visible = false;
                tbMonitor.Visible = true;


            }
        }
        #endregion

        /// <summary>
        /// Adds the sub-controls for the current mode, selects the start button and sets
        /// MainController.dispMode. Any exception is shown in a dialog rather than stopping the
        /// form from loading.
        /// </summary>
        private void MainForm_Load(object sender, EventArgs e)
        {
            try
            {
                IconVisible();
                DispIcon();
                DispCade();

                ts.Name = "ToolStrip";
                ms.Name = "MenuStrip";
                ms.Dock = DockStyle.Top;
                // ToolStripManager.Renderer is static, so this colour table applies to every tool
                // strip in the application that uses the manager render mode.
                ToolStripManager.Renderer = new ToolStripProfessionalRenderer(new ColorTable());

                if (!context["MODE"].Equals("EASY"))
                {
                    BtnImageChange(btnSetting, Resources.icon_btn_Setting_Select);
                    MainController.Instance.dispMode = MainController.DispMode.Setting;
                    // All three sub-controls are added to pnlForm here; DispSubForm later decides
                    // which one is visible.
                    pnlForm.Controls.Add(settingfiletab);
                    pnlForm.Controls.Add(maintenanceForm);
                    pnlForm.Controls.Add(OperationMonitoringForm);
                    pnlSimple.Visible = false;
                    // Replaces the TabPageManager that ShowDisp already created over the same tab
                    // control.
                    _tabPageManager = new TabPageManager(settingfiletab.tabSettingFile);
                    ChangeToolBar(true);
                    ActiveControl = btnSetting;
                }
                else
                {
                    BtnImageChange(btnSimpleSet, Resources.btn_simple_select_set);
                    MainController.Instance.dispMode = MainController.DispMode.SimpleSetting;
                    SettingSimplly = new SettingSimply();
                    operationSimply = new OperationSimply();
                    SettingSimplly.Visible = false;
                    operationSimply.Visible = false;
                    // Controls.Add appends in order, so Controls[0] is SettingSimplly and
                    // Controls[1] is operationSimply; the next two lines rely on that order.
                    pnlSimple.Controls.Add(SettingSimplly);
                    pnlSimple.Controls.Add(operationSimply);
                    pnlSimple.Controls[0].Visible = true;
                    pnlSimple.Controls[1].Visible = false;
                    pnlSimple.BringToFront();
                    pnlForm.Visible = false;
                    ActiveControl = btnSimpleSet;
                }
                // Runs before the mode-specific disabling below, so those Enabled = false
                // assignments are the last ones applied.
                SetMenuEnable();

                // dispMode was set a few lines above to Setting or SimpleSetting. In
                // SimpleSetting, the first menu of MainMenuStrip must be a ToolStripMenuItem with
                // at least four drop-down items; otherwise the cast or index throws and the catch
                // shows the message.
                if (MainController.Instance.dispMode == MainController.DispMode.SimpleSetting)
                {
                    ((ToolStripMenuItem)MainMenuStrip.Items[0]).DropDownItems[2].Enabled = false;
                    ((ToolStripMenuItem)MainMenuStrip.Items[0]).DropDownItems[3].Enabled = false;
                    btn2.Enabled = false;
                }
                else if (MainController.Instance.dispMode == MainController.DispMode.Monitor)
                {
                    btnDynamic005.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                // The dialog shows only the exception message; the stack trace is not displayed or
                // logged here.
                using (Confirm1Dialog dlg = new Confirm1Dialog(ex.Message, Resource.INF_00332, "", null))
                    dlg.ShowDialog();
            }
        }

        #region 画面遷移処理
        /// <summary>
        /// Shows the sub-screen named by context["ScreenId"] for the current mode; it marshals
        /// itself to the UI thread, so it can be called from any thread.
        /// </summary>
        public void DispSubForm()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new System.Action(this.DispSubForm));
                return;
            }
            try
            {
                // In EASY mode only "K-002" (settings) and "K-003" (operation) change anything;
                // for any other id, including the initial "K-001", nothing happens and
                // SetMenuEnable is not called.
                if (context["MODE"].Equals("EASY"))
                {
                    string menu_id = (string)context["ScreenId"];

                    // LoadProgramData runs every time "K-002" is shown, so the simple settings
                    // view reloads its data on each switch.
                    if (menu_id.Equals("K-002"))
                    {
                        SettingSimplly.Visible = true;
                        SettingSimplly.LoadProgramData();
                        operationSimply.Visible = false;
                        SetMenuEnable();
                    }
                    else if (menu_id.Equals("K-003"))
                    {
                        SettingSimplly.Visible = false;
                        operationSimply.Visible = true;
                        SetMenuEnable();
                    }
                }
                else if (context["MODE"].Equals("NORMAL"))
                {
                    // Example: with FirstDisplay false and ScreenId "E-001", the id becomes
                    // "O-002", PROGRAMFORM is shown, and the "O-002" branch below then hides all
                    // three sub-controls.
                    if (!FirstDisplay && context["ScreenId"].Equals("E-001"))
                    {
                        context["ScreenId"] = "O-002";
                        WindowsManager.Instance.ShowWindow(WINDOW_ID.PROGRAMFORM);
                    }
                    string menu_id = (string)context["ScreenId"];

                    // Every NORMAL-mode branch except "C-005" removes "FlgMaintenanceForm", so the
                    // key exists only while the maintenance control is the one shown.
                    if (menu_id.Equals("O-002"))
                    {
                        settingfiletab.Visible = false;
                        maintenanceForm.Visible = false;
                        OperationMonitoringForm.Visible = false;
                        context.Remove("FlgMaintenanceForm");
                    }
                    else if (menu_id.Equals("E-001") ||
                            menu_id.Equals("E-002") ||
                            menu_id.Equals("E-003") ||
                            menu_id.Equals("E-004") ||
                            menu_id.Equals("E-005"))
                    {
                        // In each equipment branch, one window is shown and loaded with
                        // ShowWindowLoadData, and DispDataSet(false) is called on the other three
                        // settings windows.
                        if (menu_id.Equals("E-001") ||
                            menu_id.Equals("E-002"))
                        {
                            WindowsManager.Instance.ShowWindow(WINDOW_ID.BROADCASTINGSYSTEM);
                            WindowsManager.Instance.ShowWindowLoadData();
                            WindowsManager.Instance.GetWindow(WINDOW_ID.NETWORKSETTING).DispDataSet(false);
                            WindowsManager.Instance.GetWindow(WINDOW_ID.STREAMING).DispDataSet(false);
                            WindowsManager.Instance.GetWindow(WINDOW_ID.CONTROLSETTINGFORM).DispDataSet(false);
                            settingfiletab.Visible = true;
                            maintenanceForm.Visible = false;
                            OperationMonitoringForm.Visible = false;

                            // Tab page 0 is the equipment settings tab; listEquipMenu indexes 0, 1
                            // and 2 select the broadcasting, network and control entries to match
                            // the window just shown.
                            _tabPageManager.ChangeTabPageVisible(0, true, "tabPageSetting");
                            settingfiletab.tabSettingFile.SelectedIndex = 0;
                            settingfiletab.listEquipMenu.SelectedIndex = 0;
                        }
                        else if (menu_id.Equals("E-003"))
                        {
                            WindowsManager.Instance.ShowWindow(WINDOW_ID.NETWORKSETTING);
                            WindowsManager.Instance.ShowWindowLoadData();
                            WindowsManager.Instance.GetWindow(WINDOW_ID.BROADCASTINGSYSTEM).DispDataSet(false);
                            WindowsManager.Instance.GetWindow(WINDOW_ID.STREAMING).DispDataSet(false);
                            WindowsManager.Instance.GetWindow(WINDOW_ID.CONTROLSETTINGFORM).DispDataSet(false);
                            settingfiletab.Visible = true;
                            maintenanceForm.Visible = false;
                            OperationMonitoringForm.Visible = false;

                            _tabPageManager.ChangeTabPageVisible(0, true, "tabPageSetting");
                            settingfiletab.tabSettingFile.SelectedIndex = 0;
                            settingfiletab.listEquipMenu.SelectedIndex = 1;
                        }
                        else
                        {
                            // "E-004" and "E-005" both fall through to this control-settings
                            // branch.
                            WindowsManager.Instance.ShowWindow(WINDOW_ID.CONTROLSETTINGFORM);
                            WindowsManager.Instance.ShowWindowLoadData();
                            WindowsManager.Instance.GetWindow(WINDOW_ID.BROADCASTINGSYSTEM).DispDataSet(false);
                            WindowsManager.Instance.GetWindow(WINDOW_ID.NETWORKSETTING).DispDataSet(false);
                            WindowsManager.Instance.GetWindow(WINDOW_ID.STREAMING).DispDataSet(false);
                            settingfiletab.Visible = true;
                            maintenanceForm.Visible = false;
                            OperationMonitoringForm.Visible = false;

                            _tabPageManager.ChangeTabPageVisible(0, true, "tabPageSetting");
                            settingfiletab.tabSettingFile.SelectedIndex = 0;
                            settingfiletab.listEquipMenu.SelectedIndex = 2;
                        }
                        context["tabPageSetting"] = "ON";
                        context.Remove("FlgMaintenanceForm");
                    }
                    else if (menu_id.Equals("E-006") ||
                       menu_id.Equals("E-007") ||
                       menu_id.Equals("E-008") ||
                       menu_id.Equals("E-009") ||
                       menu_id.Equals("E-010") ||
                       menu_id.Equals("E-011") ||
                       menu_id.Equals("E-012") ||
                       menu_id.Equals("E-013") ||
                       menu_id.Equals("E-014")
                       )
                    {
                        // Project screens use tab page 1 with listProjectMenu indexes 0 (listing),
                        // 1 (sound) and 2 (program); "E-009" and "E-011" to "E-014" all go to the
                        // program window.
                        if (menu_id.Equals("E-006") ||
                            menu_id.Equals("E-007"))
                        {
                            WindowsManager.Instance.ShowWindow(WINDOW_ID.LISTINGFORM);
                            WindowsManager.Instance.ShowWindowLoadData();
                            settingfiletab.Visible = true;
                            maintenanceForm.Visible = false;
                            OperationMonitoringForm.Visible = false;

                            _tabPageManager.ChangeTabPageVisible(1, true, "tabPageProject");
                            // The guard skips selecting tab 1 when fewer than two tabs exist,
                            // since an out-of-range SelectedIndex throws
                            // ArgumentOutOfRangeException.
                            if (settingfiletab.tabSettingFile.TabCount >= 2)
                            {
                                settingfiletab.tabSettingFile.SelectedIndex = 1;
                            }
                            settingfiletab.listProjectMenu.SelectedIndex = 0;
                        }
                        else if (menu_id.Equals("E-008"))
                        {
                            WindowsManager.Instance.ShowWindow(WINDOW_ID.SETSOUND);
                            WindowsManager.Instance.ShowWindowLoadData();
                            settingfiletab.Visible = true;
                            maintenanceForm.Visible = false;
                            OperationMonitoringForm.Visible = false;

                            _tabPageManager.ChangeTabPageVisible(1, true, "tabPageProject");
                            if (settingfiletab.tabSettingFile.TabCount >= 2)
                            {
                                settingfiletab.tabSettingFile.SelectedIndex = 1;
                            }
                            settingfiletab.listProjectMenu.SelectedIndex = 1;
                        }
                        else
                        {
                            WindowsManager.Instance.ShowWindow(WINDOW_ID.PROGRAMFORM);
                            if (menu_id.Equals("E-010"))
                            {
                                // For "E-010" only, the sub-menu is switched before the program
                                // window loads its data.
                                settingfiletab.DispSubMenu("E-010");
                            }
                            WindowsManager.Instance.ShowWindowLoadData();
                            settingfiletab.Visible = true;
                            maintenanceForm.Visible = false;
                            OperationMonitoringForm.Visible = false;
                            _tabPageManager.ChangeTabPageVisible(1, true, "tabPageProject");
                            if (settingfiletab.tabSettingFile.TabCount >= 2)
                            {
                                settingfiletab.tabSettingFile.SelectedIndex = 1;
                            }
                            settingfiletab.listProjectMenu.SelectedIndex = 2;
                        }
                        // Marks the project tab as shown, in the same way that "tabPageSetting" is
                        // set to "ON" in the equipment branch.
                        context["tabPageProject"] = "ON";
                        context.Remove("FlgMaintenanceForm");
                    }
                    else if (menu_id.Equals("C-005"))
                    {
                        // "C-005" is the only branch that shows maintenanceForm and sets
                        // "FlgMaintenanceForm" to true.
                        settingfiletab.Visible = false;
                        maintenanceForm.Visible = true;
                        OperationMonitoringForm.Visible = false;
                        context["FlgMaintenanceForm"] = true;
                    }
                    else if (menu_id.Equals("C-001"))
                    {
                        // Shows the monitoring control that the constructor registered under
                        // EQUIPMENTOPERATIONFORM.
                        WindowsManager.Instance.ShowWindow(WINDOW_ID.EQUIPMENTOPERATIONFORM);
                        settingfiletab.Visible = false;
                        maintenanceForm.Visible = false;
                        OperationMonitoringForm.Visible = true;
                        context.Remove("FlgMaintenanceForm");

                    }
                    // Runs for every NORMAL-mode id, including ids no branch matched, which leave
                    // visibility unchanged.
                    SetMenuEnable();
                }
            }
            catch (Exception e)
            {
                // The exception is logged and traced with its stack, then thrown again to the
                // caller; when the method was reached through Invoke, it surfaces on the calling
                // thread.
                MELDARIA.WPFHelper.LoggingHelper.ErrorLog(e);
                System.Diagnostics.Trace.TraceError("Message : {0}", e.Message);
                System.Diagnostics.Trace.TraceError("\n{0}", e.StackTrace);
                throw e;
            }
        }

        #endregion
        #endregion
    }
}
