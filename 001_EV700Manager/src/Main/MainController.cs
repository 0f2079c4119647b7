using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Threading;
using System.Windows.Forms;
using EV700Manager.Common;
using EV700Manager.CommunicationUnit;
using EV700Manager.DataManagementUnit;
using EV700Manager.FileManagementUnit;
using EV700Manager.UI;

namespace EV700Manager.Main
{
    /// <summary>
    /// The program's link to the device: the control channel (TcpCommunication: CRLF command
    /// lines, one command outstanding at a time), the file transfers (FtpComminucation with the
    /// user's FTP login) and the device state (TargetStatus).
    /// A reply "A" + command accepts a command, "N" + command + "," + error code refuses it;
    /// "RUS", "RES", "RFV" and "RRC" lines answer the status, error, version and date queries.
    /// </summary>
    public class MainController
    {
        public enum DispMode { Setting, SimpleSetting, SimpleOpeMonitor, OpeMonitor, Monitor, Maintenance }

        public enum ProcState { Idle, Busy, Completed, FtpFailed, FtpCanceled }

        /// <summary>Outcome of the file transfer that is running; FtpComminucation clears it on failure.</summary>
        public class TransferResult
        {
            public bool result = true;
        }

        /// <summary>A command sent on the control channel and the reply line that answered it.</summary>
        private class Pending
        {
            public string Command;
            public string Reply;
            public readonly ManualResetEvent Done = new ManualResetEvent(false);
        }

        public static MainController Instance = new MainController();

        // 0: connecting or online, 1: going offline on purpose
        private static int offlineState = 1;

        /// <summary>The screen shown; the simple mode's screens from the start when the program runs in it.</summary>
        public DispMode dispMode = "EASY".Equals(DataBanker.GetInstance()["MODE"]) ? DispMode.SimpleSetting : DispMode.Setting;
        public ProcState procState = ProcState.Idle;
        public TransferResult Gfilepath;

        public event Action<SocketEventArgs> SocketStatusEventHandler;
        public event Action<string, string> ReceiveErrorMessageEventHandler;
        public event Action<string, string> ReceiveDifferenceMessageEventHandler;
        public event Action<string> ReceiveErrorStatusEventHandler;
        public event Action<string> ReceiveUnitStatusEventHandler;
        public event Action<string> ReceiveNormalMessageEventHandler;
        public event Action<string> ReceiveDateTimeEventHandler;
        public event Action<string> StatusSendOpMonEventHandler;
        public event Action MainControlSendCmdTimeOutEventHandler;
        public event Action EnableDateTimeEventHandler;
        public event Action DisableDateTimeEventHandler;
        public event Action ReceiveUnitStatusBackupDTEventHandler;

        private TcpCommunication tcp;
        private TargetInfo target;
        private FtpComminucation ftp;
        private readonly Queue<Pending> pending = new Queue<Pending>();
        private readonly ManualResetEvent datEvent = new ManualResetEvent(false);
        private readonly ManualResetEvent moniEvent = new ManualResetEvent(false);

        /// <summary>
        /// The events of the replies, raised in order on a thread of their own, so that a listener
        /// that waits for the GUI thread (Invoke) does not hold up the reading of the reply that a
        /// command sent from the GUI thread waits for.
        /// </summary>
        private readonly System.Collections.Concurrent.BlockingCollection<Action> replyEvents = StartEventThread();

        private static System.Collections.Concurrent.BlockingCollection<Action> StartEventThread()
        {
            var queue = new System.Collections.Concurrent.BlockingCollection<Action>();
            new Thread(() => { foreach (Action raise in queue.GetConsumingEnumerable()) raise(); }) { IsBackground = true }.Start();
            return queue;
        }

        /// <summary>
        /// Receive timeout of a command (ms). The channel itself gives up after 25 s; a caller that
        /// waits gives up a little later.
        /// </summary>
        private const int ReplyTimeout = 30000;

        public static void SetOfflineState(int state)
        {
            offlineState = state;
        }

        public bool Connected
        {
            get { return tcp != null && tcp.Connected; }
        }

        #region connection

        /// <summary>Opens the control channel to the device and starts control (CCS).</summary>
        public void SocketConnect(TargetInfo info)
        {
            target = info;
            datEvent.Reset();
            tcp = new TcpCommunication { IpAddress = info.IpAddress.ToString(), PortNo = info.ControlPort };
            ManualResetEvent ready = new ManualResetEvent(false);
            tcp.ConnectEventHandler += (s, e) => { ready.Set(); RaiseSocketStatus(SocketEventArgs.State.Connect); };
            tcp.CloseEventHandler += OnClose;
            tcp.ReceiveEventHandler += OnReceive;
            tcp.SendTimeOutEventHandler += OnSendTimeOut;
            // The connect itself is done when StartSock returns; the channel is ready for commands
            // once its connect event comes, from another thread, whose listeners may wait for this
            // (the GUI) thread.
            tcp.StartSock();
            if (Connected && ready.WaitOne(ReplyTimeout))
            {
                SendSync(CommunicationManager.CONTROL_START);
                // Connected from a setting or the maintenance screen of the normal mode, the device
                // goes into the maintenance mode that MainForm.ConfirmChangeMode announced.
                if (dispMode == DispMode.Setting || dispMode == DispMode.Maintenance)
                {
                    SendSync(CommunicationManager.MAINTE_START);
                }
                SendCommand(CommunicationManager.CONFIRM_FIRM_VER);
            }
        }

        /// <summary>Prepares the file transfers with the login that UserInfo has checked.</summary>
        public void InitFtp()
        {
            ftp = new FtpComminucation(UserInfo.instance.UserName, UserInfo.instance.UserPassword);
        }

        public void SocketClose()
        {
            if (tcp != null && tcp.Connected)
            {
                tcp.StopSock();
            }
        }

        private void OnClose(object sender, SockComEventArgs e)
        {
            // The channel reports its close more than once (StopSock, then its reader's end):
            // the first one closes the connection.
            if (Interlocked.CompareExchange(ref tcp, null, (TcpCommunication)sender) != sender)
            {
                return;
            }
            lock (pending)
            {
                foreach (Pending p in pending)
                {
                    p.Done.Set();
                }
                pending.Clear();
            }
            DisableDateTimeEventHandler?.Invoke();
            RaiseSocketStatus(SocketEventArgs.State.Close);
        }

        private void RaiseSocketStatus(SocketEventArgs.State state)
        {
            SocketStatusEventHandler?.Invoke(new SocketEventArgs(state));
        }

        private void OnSendTimeOut()
        {
            if (offlineState == 0)
            {
                datEvent.Reset();
                MainControlSendCmdTimeOutEventHandler?.Invoke();
            }
        }

        #endregion

        #region control channel

        /// <summary>Queues a command; its reply comes through the events.</summary>
        private Pending SendCommand(string command)
        {
            Pending p = new Pending { Command = command };
            if (!Connected)
            {
                p.Done.Set();
                return p;
            }
            lock (pending)
            {
                pending.Enqueue(p);
            }
            tcp?.AddCommand(command);
            return p;
        }

        /// <summary>Sends a command and waits for its reply: Identification.EXEC when accepted.</summary>
        private int SendSync(string command)
        {
            Pending p = SendCommand(command);
            WaitHandle.WaitAny(new WaitHandle[] { p.Done, datEvent }, ReplyTimeout);
            return (p.Reply != null && p.Reply.StartsWith(CommunicationManager.ACK)) ? Identification.EXEC : 0;
        }

        private void OnReceive(object sender, SockComEventArgs e)
        {
            string line = e.RecvData ?? string.Empty;
            Pending p;
            lock (pending)
            {
                p = (pending.Count > 0) ? pending.Dequeue() : null;
            }
            string command = p != null ? p.Command : string.Empty;
            replyEvents.Add(() =>
            {
                try
                {
                    Dispatch(command, line);
                }
                catch (Exception ex)
                {
                    MELDARIA.WPFHelper.LoggingHelper.ErrorLog(ex);
                }
            });
            if (p != null)
            {
                p.Reply = line;
                p.Done.Set();
            }
        }

        private void Dispatch(string command, string line)
        {
            string code = line.Length >= 3 ? line.Substring(0, 3) : line;
            switch (code)
            {
                case CommunicationManager.RECEIVE_UNIT_STA:
                    TargetStatus.Instance.SetData(line);
                    moniEvent.Set();
                    ReceiveUnitStatusEventHandler?.Invoke(code);
                    ReceiveUnitStatusBackupDTEventHandler?.Invoke();
                    return;
                case CommunicationManager.RECEIVE_ERR_STA:
                    ReceiveErrorStatus(line.Length > 4 ? line.Substring(4) : string.Empty);
                    return;
                case CommunicationManager.RECEIVE_FIRM_VER:
                    TargetStatus.Instance.FirmwareVersion = line.Length > 4 ? line.Substring(4) : string.Empty;
                    ReceiveUnitStatusEventHandler?.Invoke(code);
                    return;
                case CommunicationManager.RECEIVE_DATETIME:
                    ReceiveDateTimeEventHandler?.Invoke(line.Length > 4 ? line.Substring(4) : string.Empty);
                    return;
            }
            if (line == CommunicationManager.ACK + command)
            {
                ReceiveNormalMessageEventHandler?.Invoke(command);
                StatusSendOpMonEventHandler?.Invoke(command);
            }
            else if (line.StartsWith("N" + command + ","))
            {
                ReceiveErrorMessageEventHandler?.Invoke(command, line.Substring(command.Length + 2));
            }
            else
            {
                ReceiveDifferenceMessageEventHandler?.Invoke(command, line);
            }
        }

        /// <summary>Keeps the device's error codes; codes not seen before are reported.</summary>
        private void ReceiveErrorStatus(string codes)
        {
            TargetStatus status = TargetStatus.Instance;
            status.ErrorCode = codes;
            bool added = false;
            foreach (string c in codes.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                if (!status.ErrorCodeListSearch(c))
                {
                    status.ErrorCodeListAdd(c);
                    added = true;
                }
            }
            ReceiveUnitStatusEventHandler?.Invoke(CommunicationManager.RECEIVE_ERR_STA);
            if (added)
            {
                ReceiveErrorStatusEventHandler?.Invoke(CommunicationManager.RECEIVE_ERR_STA);
            }
        }

        /// <summary>Asks for the device's status and error codes (RUS, RES).</summary>
        public void GetState()
        {
            // The periodic status monitoring runs: its replies move TargetStatus.ModeDetails.
            TargetStatus.Instance.StateWatchs = true;
            SendCommand(CommunicationManager.CONFIRM_UNIT_STA);
            SendCommand(CommunicationManager.CONFIRM_ERR_STA);
        }

        public void DatEventSet() { datEvent.Set(); }

        public void MoniEventReset() { moniEvent.Reset(); }

        public void MoniEventWait() { moniEvent.WaitOne(ReplyTimeout); }

        public int SendMainteStart() { return SendSync(CommunicationManager.MAINTE_START); }

        public int SendMainteQuit() { return SendSync(CommunicationManager.MAINTE_QUIT); }

        public int SendMainteStartSt() { return SendSync(CommunicationManager.MAINTE_START); }

        public void SendMainteQuitSt() { SendCommand(CommunicationManager.MAINTE_QUIT); }

        public void SendControlQuit() { SendSync(CommunicationManager.CONTROL_QUIT); }

        public int SendProgramStart(int num) { return SendSync(CommunicationManager.PRG_PLAY_START + "," + num.ToString("D3")); }

        public int SendPriorityPlayStart(int num) { return SendSync(CommunicationManager.PRG_PRI_PLAY_START + "," + num.ToString("D3")); }

        public int SendProgramStop(string stopType, string memClear) { return SendSync(CommunicationManager.PRG_PLAY_STOP + "," + stopType + "," + memClear); }

        public int SendEmergencyPlay() { return SendSync(CommunicationManager.EMERGENCY_PLAY); }

        public int SendEmergencyStop() { return SendSync(CommunicationManager.EMERGENCY_STOP); }

        public void SendEmergencyRec() { SendCommand(CommunicationManager.EMERGENCY_REC); }

        public void SendEmergencyDelete() { SendCommand(CommunicationManager.EMERGENCY_DEL); }

        public void SendRemPlayStart() { SendCommand(CommunicationManager.REM_PLAY_START); }

        public void SendRemRecStart() { SendCommand(CommunicationManager.REM_REC_START); }

        public void SendWordRecStart(int word) { SendCommand(CommunicationManager.WRD_REC_START + "," + word.ToString("D4")); }

        public void SendWordRecStop() { SendCommand(CommunicationManager.WRD_REC_STOP); }

        public void SendWordDelete(int word) { SendCommand(CommunicationManager.WRD_DEL + "," + word.ToString("D4")); }

        public int SendSelfCheck() { return SendSync(CommunicationManager.SELF_CHECK); }

        public int SendFileCheck() { return SendSync(CommunicationManager.FILE_CHECK); }

        public void SendComeBackA() { SendCommand(CommunicationManager.CARD_A); }

        public void SendRestart() { SendCommand(CommunicationManager.RESET); }

        public void SendBuffMomoryCrear() { SendCommand(CommunicationManager.CLEAR_BUFF_MEMORY); }

        public void SendConfirmDateTime() { SendCommand(CommunicationManager.CONFIRM_DATETIME); }

        public int SendSettingDateTime(string year, string month, string day, string hour, string minute, string second)
        {
            int rc = SendSync(string.Join(",", CommunicationManager.SET_DATETIME, year, month, day, hour, minute, second));
            if (rc == Identification.EXEC)
            {
                EnableDateTimeEventHandler?.Invoke();
                SendConfirmDateTime();
            }
            return rc;
        }

        #endregion

        #region file transfer

        private string FtpUri(string remote)
        {
            return string.Format("ftp://{0}:{1}/{2}", target.IpAddress, target.FtpControlPort, remote.Replace('\\', '/'));
        }

        private bool Download(string remote, string local)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(local));
            return ftp.DownloadFile(FtpUri(remote), local);
        }

        private bool Upload(string local, string remote)
        {
            return ftp.UploadFile(FtpUri(remote), local);
        }

        /// <summary>True when the device holds the file (remote path relative to the login folder).</summary>
        private bool Exists(string remote)
        {
            try
            {
                List<FtpFileInfoManager.FtpFileInfo> list = new List<FtpFileInfoManager.FtpFileInfo>();
                string dir = Path.GetDirectoryName(remote).Replace('\\', '/');
                ftp.GetDirectory(FtpUri(dir == string.Empty ? string.Empty : dir + "/"), ref list);
                return list.Exists(f => f.Name == Path.GetFileName(remote));
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>The device's settings file into the folder, for comparing.</summary>
        public bool GetSettingFile(string dir)
        {
            return Connected && Download(MainForm.settingFileName, Path.Combine(dir, MainForm.settingFileName));
        }

        public bool DownloadSetting(string dir)
        {
            return GetSettingFile(dir);
        }

        public bool DownloadStreamingFile(string dir)
        {
            return GetSettingFile(dir);
        }

        public bool CheckConnectTarget()
        {
            return Connected && ftp != null;
        }

        /// <summary>Uploads the current folder's settings file; AsyncState is the Action that ran.</summary>
        public void UploadSetting(AsyncCallback callback)
        {
            Action<string> action = dir =>
            {
                procState = ProcState.Busy;
                if (Upload(Path.Combine(dir, MainForm.settingFileName), MainForm.settingFileName))
                {
                    procState = ProcState.Completed;
                }
            };
            action.BeginInvoke(ToolSetting.instance.CurrentFolder, callback, action);
        }

        /// <summary>
        /// Reads the busy outputs of the device's settings into ErrorBusyList.Instance; false when
        /// the device could not be asked.
        /// </summary>
        public bool CheckProgramBusy()
        {
            string dir = Program.CreateTempDirectory();
            if (dir == null || !GetSettingFile(dir))
            {
                return false;
            }
            ErrorBusyList.Instance = ProjectFileControlManager.ConfirmProgramBusy(ConfigFileManager.ReadProgramBusyPattern(Path.Combine(dir, MainForm.settingFileName)));
            return true;
        }

        public bool RamArticleFileCheck()
        {
            return Connected && Exists(ArticleFile);
        }

        public bool DownloadRAMDriveArticleFile(string dir)
        {
            return Download(ArticleFile, Path.Combine(dir, ArticleFile));
        }

        private const string ArticleFile = "EV700T";

        /// <summary>
        /// Downloads the device's history log to the file and reads it into LogInformation. The
        /// result list starts with "OK", or "---" when the device has no log.
        /// </summary>
        public void DownloadHistory(string path, AsyncCallback callback)
        {
            Func<string, List<string>> func = file =>
            {
                string remote = Identification.FOLDER_LOG + "/" + Identification.FILE_LOG;
                if (!Exists(remote))
                {
                    return new List<string> { "---" };
                }
                if (!Download(remote, file) || !HistoryControlManager.Read(file))
                {
                    return null;
                }
                return new List<string> { "OK" };
            };
            func.BeginInvoke(path, callback, func);
        }

        public void UploadProject(AsyncCallback callback)
        {
            RunTransfer(false, () => TransferProject(true, ToolSetting.instance.ProjectFolder, false), callback);
        }

        /// <summary>clear: the device holds this project (MainForm compared its EV700T), so only changed files go up.</summary>
        public void DifferenceUploadProject(bool clear, AsyncCallback callback)
        {
            RunTransfer(false, () => TransferProject(true, ToolSetting.instance.ProjectFolder, clear), callback);
        }

        public void DownloadProject(string dir, AsyncCallback callback)
        {
            RunTransfer(true, () => TransferProject(false, dir, false), callback);
        }

        /// <summary>
        /// Runs a project transfer on a worker while a progress box is shown, then reports the
        /// result to the callback, or to the user where there is none.
        /// </summary>
        private void RunTransfer(bool download, Func<bool> work, AsyncCallback callback)
        {
            ProgressDlg dlg = new ProgressDlg();
            bool ok = false;
            Gfilepath = new TransferResult();
            procState = ProcState.Busy;
            Thread worker = new Thread(() =>
            {
                try { ok = work() && Gfilepath.result; }
                catch (Exception ex) { MELDARIA.WPFHelper.LoggingHelper.ErrorLog(ex); }
                procState = ok ? ProcState.Completed : ProcState.FtpFailed;
                while (!dlg.IsHandleCreated) { Thread.Sleep(10); }
                dlg.BeginInvoke(new Action(dlg.Close));
            }) { IsBackground = true };
            transferProgress = dlg;
            worker.Start();
            dlg.ShowDialog(Program.MainForm);
            dlg.Dispose();
            transferProgress = null;
            if (callback != null)
            {
                callback(null);
                return;
            }
            string msg = download ? (ok ? Language.Resource.MSG_00027 : Language.Resource.MSG_00028)
                                  : (ok ? Language.Resource.MSG_00021 : Language.Resource.MSG_00022);
            using (Confirm1Dialog result = new Confirm1Dialog(msg, Language.Resource.INF_00332))
            {
                result.ShowDialog(Program.MainForm);
            }
        }

        private ProgressDlg transferProgress;

        /// <summary>
        /// Copies the project's files (EV700T and the files of EVWRD, EVCMT, EVPRG, EVEMG and the
        /// WORDnnnn folders) between the project folder and the device's login folder.
        /// Only the files that differ from the device's copies are uploaded when onlyChanged is set.
        /// </summary>
        private bool TransferProject(bool upload, string folder, bool onlyChanged)
        {
            List<string> files = upload ? LocalProjectFiles(folder) : RemoteProjectFiles();
            if (transferProgress != null)
            {
                transferProgress.ProgressRangeSet(Math.Max(1, files.Count));
            }
            string deviceCopies = onlyChanged ? Program.CreateTempDirectory() : null;
            for (int i = 0; i < files.Count; i++)
            {
                string local = Path.Combine(folder, files[i]);
                if (upload)
                {
                    bool exists = Exists(files[i]);
                    string copy = onlyChanged && exists ? Path.Combine(deviceCopies, files[i]) : null;
                    if (copy == null || !Download(files[i], copy) || !FilesEqual(local, copy))
                    {
                        if (!exists && Path.GetDirectoryName(files[i]) != string.Empty)
                        {
                            ftp.MakeDirectory(target.IpAddress, FtpUri(Path.GetDirectoryName(files[i])));
                        }
                        if (!Upload(local, files[i]))
                        {
                            return false;
                        }
                    }
                }
                else if (!Download(files[i], local))
                {
                    return false;
                }
                if (transferProgress != null)
                {
                    transferProgress.SetProgressValue(i + 1);
                }
            }
            return true;
        }

        private static bool FilesEqual(string a, string b)
        {
            byte[] x = File.ReadAllBytes(a), y = File.ReadAllBytes(b);
            return System.Linq.Enumerable.SequenceEqual(x, y);
        }

        private static bool IsProjectEntry(string name)
        {
            return name == ArticleFile || name == "EVWRD" || name == "EVCMT" || name == "EVPRG" || name == "EVEMG"
                || (name.Length == 8 && name.StartsWith("WORD") && int.TryParse(name.Substring(4), out int n));
        }

        private static List<string> LocalProjectFiles(string folder)
        {
            List<string> files = new List<string>();
            foreach (string entry in Directory.GetFileSystemEntries(folder))
            {
                string name = Path.GetFileName(entry);
                if (!IsProjectEntry(name))
                {
                    continue;
                }
                if (Directory.Exists(entry))
                {
                    foreach (string f in Directory.GetFiles(entry))
                    {
                        files.Add(Path.Combine(name, Path.GetFileName(f)));
                    }
                }
                else
                {
                    files.Add(name);
                }
            }
            return files;
        }

        private List<string> RemoteProjectFiles()
        {
            List<string> files = new List<string>();
            List<FtpFileInfoManager.FtpFileInfo> root = new List<FtpFileInfoManager.FtpFileInfo>();
            ftp.GetDirectory(FtpUri(string.Empty), ref root);
            foreach (FtpFileInfoManager.FtpFileInfo info in root)
            {
                if (!IsProjectEntry(info.Name))
                {
                    continue;
                }
                if (!info.IsDirectory)
                {
                    files.Add(info.Name);
                    continue;
                }
                List<FtpFileInfoManager.FtpFileInfo> sub = new List<FtpFileInfoManager.FtpFileInfo>();
                ftp.GetDirectory(FtpUri(info.Name + "/"), ref sub);
                foreach (FtpFileInfoManager.FtpFileInfo f in sub)
                {
                    if (!f.IsDirectory)
                    {
                        files.Add(Path.Combine(info.Name, f.Name));
                    }
                }
            }
            return files;
        }

        #endregion
    }
}
