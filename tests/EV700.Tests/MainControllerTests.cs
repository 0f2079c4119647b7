/*
 * Runs MainController against DeviceStandIn over real sockets and FTP, and checks the controller's
 * events, TargetStatus and the files on both sides. Each test instance subscribes four recording
 * handlers in its constructor and removes them in Dispose, which also closes the socket, because
 * the controller and the device are singletons shared by every test. Connect repeats the login and
 * connection order that each networked test needs. WaitFor polls because replies and events arrive
 * on other threads. Two tests use a bare TcpListener as the peer, and one only parses FTP listing
 * text.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using EV700Manager.CommunicationUnit;
using EV700Manager.DataManagementUnit;
using EV700Manager.Main;
using Xunit;

namespace EV700.Tests
{
    /// <summary>001: the device controller against the device stand-in.</summary>
    public class MainControllerTests : IDisposable
    {
        /// <summary>
        /// Both are singletons, so a connection, subscription or TargetStatus value left by one
        /// test is still there in the next; Dispose must undo everything the constructor adds.
        /// </summary>
        private readonly DeviceStandIn m_device = DeviceStandIn.Instance;
        private readonly MainController m_controller = MainController.Instance;
        /// <summary>
        /// Each list is filled on the receiving thread under a lock on that list, and tests read it
        /// under the same lock inside WaitFor; m_errors keeps "command:code" pairs.
        /// </summary>
        private readonly List<string> m_normal = new List<string>();
        private readonly List<string> m_errors = new List<string>();
        private readonly List<string> m_status = new List<string>();
        private readonly List<string> m_dates = new List<string>();

        public MainControllerTests()
        {
            ProgramFiles.InstallData();
            m_controller.ReceiveNormalMessageEventHandler += Normal;
            m_controller.ReceiveErrorMessageEventHandler += Error;
            m_controller.ReceiveUnitStatusEventHandler += Status;
            m_controller.ReceiveDateTimeEventHandler += Date;
        }

        /// <summary>
        /// The controller outlives this instance, so without removing the handlers a later test's
        /// events would also be recorded here; SocketClose ends any connection the test left open.
        /// </summary>
        public void Dispose()
        {
            m_controller.ReceiveNormalMessageEventHandler -= Normal;
            m_controller.ReceiveErrorMessageEventHandler -= Error;
            m_controller.ReceiveUnitStatusEventHandler -= Status;
            m_controller.ReceiveDateTimeEventHandler -= Date;
            m_controller.SocketClose();
        }

        private void Normal(string command) { lock (m_normal) { m_normal.Add(command); } }
        private void Error(string command, string code) { lock (m_errors) { m_errors.Add(command + ":" + code); } }
        private void Status(string code) { lock (m_status) { m_status.Add(code); } }
        private void Date(string date) { lock (m_dates) { m_dates.Add(date); } }

        /// <summary>
        /// Checks done every 20 ms for about nMs, then once more, so a condition met during the
        /// last sleep still counts: the default 10000 gives up to 500 sleeps, and nMs below 20
        /// gives no sleep and one check.
        /// </summary>
        private static bool WaitFor(Func<bool> done, int nMs = 10000)
        {
            for (int i = 0; i < nMs / 20 && !done(); i++) { Thread.Sleep(20); }
            return done();
        }

        /// <summary>
        /// Only the command port changes per test (DeviceStandIn's or a TcpListener's); the FTP
        /// control port is always DeviceStandIn's.
        /// </summary>
        private TargetInfo Target(int nCmdPort)
        {
            return new TargetInfo { IpAddress = DeviceStandIn.Address, ControlPort = nCmdPort, FtpControlPort = m_device.FtpPort };
        }

        /// <summary>Logs in and connects as MainForm.Connect does.</summary>
        private void Connect()
        {
            // The order matters: login data, offline state 0, then the socket, then FTP; Connected
            // is asserted only after all four.
            Assert.True(UserInfo.instance.SetUserInfo(DeviceStandIn.Address, m_device.FtpPort, DeviceStandIn.User, DeviceStandIn.Password));
            MainController.SetOfflineState(0);
            m_controller.SocketConnect(Target(m_device.CmdPort));
            m_controller.InitFtp();
            Assert.True(m_controller.Connected);
        }

        [Fact]
        public void ConnectingChecksTheLoginReadsTheVersionAndGoingOfflineCloses()
        {
            // A wrong password makes SetUserInfo return false before anything connects; Connect
            // then stores the right one.
            Assert.False(UserInfo.instance.SetUserInfo(DeviceStandIn.Address, m_device.FtpPort, DeviceStandIn.User, "wrong"));
            List<SocketEventArgs.State> states = new List<SocketEventArgs.State>();
            // The event comes from the socket's thread, hence the lock on states here and in the
            // WaitFor below.
            Action<SocketEventArgs> onSocket = e => { lock (states) { states.Add(e.Sts); } };
            m_controller.SocketStatusEventHandler += onSocket;
            try
            {
                Connect();
                // The controller reads the firmware version on its own after the connect; the test
                // only waits for it to reach TargetStatus.
                Assert.True(WaitFor(() => TargetStatus.Instance.FirmwareVersion == "1.04.00"));
                Assert.Equal(1, m_controller.SendMainteStart());
                Assert.Equal(1, m_controller.SendMainteQuit());
                // Connected turns false as soon as SocketClose returns, but the Close event
                // arrives later, so it is waited for; the first recorded state must be Connect.
                m_controller.SendControlQuit();
                MainController.SetOfflineState(1);
                m_controller.SocketClose();
                Assert.False(m_controller.Connected);
                Assert.True(WaitFor(() => { lock (states) { return states.Contains(SocketEventArgs.State.Close); } }));
                Assert.Equal(SocketEventArgs.State.Connect, states[0]);
            }
            finally
            {
                m_controller.SocketStatusEventHandler -= onSocket;
            }
        }

        [Fact]
        public void CommandsChangeTheDeviceStateThatPollingReads()
        {
            Directory.CreateDirectory(Path.Combine(m_device.Root, "EVPRG"));
            File.WriteAllText(Path.Combine(m_device.Root, "EVPRG", "EVPRG000.xml"), "<EVPRGTBL/>");
            Connect();

            // Without the main window the status is read into TargetStatus but its menu refresh fails,
            // so the test watches TargetStatus itself. The connect put the device into maintenance,
            // which the operation screen leaves first.
            Assert.Equal(1, m_controller.SendMainteQuit());
            // Accepted commands return 1; GetState only asks for the status, and its reply updates
            // TargetStatus later, hence WaitFor.
            Assert.Equal(1, m_controller.SendProgramStart(1));
            m_controller.GetState();
            Assert.True(WaitFor(() => TargetStatus.Instance.Status == 0x01));
            Assert.Equal(1, TargetStatus.Instance.ProgramNo);
            Assert.Equal(1, m_controller.SendProgramStop("F", "UC"));
            // This start returns 0, and the refusal arrives as an error event, recorded as the
            // command text and code joined by a colon.
            Assert.Equal(0, m_controller.SendProgramStart(2));
            Assert.True(WaitFor(() => { lock (m_errors) { return m_errors.Contains("IPP,002:E10"); } }));

            Assert.Equal(1, m_controller.SendEmergencyPlay());
            m_controller.GetState();
            Assert.True(WaitFor(() => TargetStatus.Instance.Status == 0x10));
            Assert.Equal(1, TargetStatus.Instance.OperateMode);
            Assert.Equal(1, m_controller.SendEmergencyStop());

            // These calls are not checked by return value; the test waits until each command text
            // has appeared among the normal-message events, in any order, since TrueForAll only
            // tests membership.
            m_controller.SendWordRecStart(5);
            m_controller.SendWordRecStop();
            m_controller.SendWordDelete(5);
            m_controller.SendEmergencyRec();
            m_controller.SendEmergencyDelete();
            m_controller.SendRemRecStart();
            m_controller.SendRemPlayStart();
            m_controller.SendBuffMomoryCrear();
            m_controller.SendComeBackA();
            m_controller.SendRestart();
            Assert.Equal(1, m_controller.SendSelfCheck());
            Assert.Equal(1, m_controller.SendFileCheck());
            string[] sent = { "IRW,0005", "ISR", "IDW,0005", "EMR", "EMD", "REM,R", "REM,P", "IBC", "ICA", "RESET", "IFD", "IFC" };
            Assert.True(WaitFor(() => { lock (m_normal) { return Array.TrueForAll(sent, m_normal.Contains); } }));

            Assert.Equal(1, m_controller.SendSettingDateTime("2030", "01", "02", "03", "04", "05"));
            Assert.True(WaitFor(() => { lock (m_dates) { return m_dates.Count > 0; } }));
            // The prefix leaves the last digit of the seconds open, so a second passing between
            // setting and reading still matches.
            Assert.StartsWith("2030/01/02 03:04:0", m_dates[0]);
        }
    
        [Fact]
        public void SettingsProjectsAndHistoryTravelOverFtp()
        {
            Connect();
            string current = ProgramFiles.NewFolder();
            ToolSetting.instance.CurrentFolder = current;
            TargetConfig.Instance.Initialize();
            TargetConfig.Instance.BroadcastSetting.Volume = 7;
            Assert.True(EV700Manager.FileManagementUnit.SettingControlManager.WriteSetting(Path.Combine(current, "EV700.cfg")));
            IAsyncResult upload = null;
            // The callback hands over an IAsyncResult whose AsyncState is the delegate; EndInvoke
            // on it waits for the upload to finish and rethrows anything it threw, so procState is
            // read only after that.
            m_controller.UploadSetting(r => upload = r);
            Assert.True(WaitFor(() => upload != null));
            ((Action<string>)upload.AsyncState).EndInvoke(upload);
            Assert.Equal(MainController.ProcState.Completed, m_controller.procState);
            string down = ProgramFiles.NewFolder();
            // Downloading into a second folder and comparing bytes checks the round trip of the
            // setting file.
            Assert.True(m_controller.DownloadSetting(down));
            Assert.Equal(File.ReadAllBytes(Path.Combine(current, "EV700.cfg")), File.ReadAllBytes(Path.Combine(down, "EV700.cfg")));
            Assert.True(m_controller.CheckProgramBusy());
            Assert.False(ErrorBusyList.Instance.IsBusyError);

            // A project goes up whole, then only what changed, and comes down again.
            string project = ProgramFiles.NewFolder() + "/";
            ProjectConfig.Instance.Initialize();
            // Program 3 is marked present and named, so its file is written into the project and
            // is expected at EVPRG003.xml on the device.
            ProjectConfig.Instance.EvPrg[3].FileStatus = 1;
            ProjectConfig.Instance.EvPrg[3].ProgamName = "First";
            Assert.True(EV700Manager.FileManagementUnit.ProjectFileControlManager.WriteFile(project));
            ToolSetting.instance.ProjectFolder = project;
            bool done = false;
            // done is asserted without WaitFor, so the test expects UploadProject to have run its
            // callback before it returns.
            m_controller.UploadProject(r => done = true);
            Assert.True(done);
            Assert.Equal(MainController.ProcState.Completed, m_controller.procState);
            string remoteProgram = Path.Combine(m_device.Root, "EVPRG", "EVPRG003.xml");
            Assert.Contains("First", File.ReadAllText(remoteProgram));
            Assert.True(m_controller.RamArticleFileCheck());
            Assert.True(m_controller.DownloadRAMDriveArticleFile(down));
            Assert.True(File.Exists(Path.Combine(down, "EV700T")));

            // A marker appended on the device side; its absence after the difference upload shows
            // EV700T was sent again.
            File.AppendAllText(Path.Combine(m_device.Root, "EV700T"), "<!-- kept -->");
            ProjectConfig.Instance.EvPrg[3].ProgamName = "Second";
            // project already ends with a slash, so plain concatenation gives the path of program
            // 3's file.
            Assert.True(EV700Manager.FileManagementUnit.ProgramTableManager.WritePrg(project + "EVPRG/EVPRG003.xml", ProjectConfig.Instance.EvPrg[3], 3));
            // Not marked as this project on the device (clear false): every file goes up again.
            m_controller.DifferenceUploadProject(false, r => done = true);
            Assert.Contains("Second", File.ReadAllText(remoteProgram));
            Assert.DoesNotContain("<!-- kept -->", File.ReadAllText(Path.Combine(m_device.Root, "EV700T")));

            string copy = ProgramFiles.NewFolder();
            m_controller.DownloadProject(copy, r => done = true);
            Assert.Equal(MainController.ProcState.Completed, m_controller.procState);
            Assert.Contains("Second", File.ReadAllText(Path.Combine(copy, "EVPRG", "EVPRG003.xml")));

            // The history log of the device, or "---" where it has none.
            List<string> Download(string file)
            {
                IAsyncResult history = null;
                m_controller.DownloadHistory(file, r => history = r);
                Assert.True(WaitFor(() => history != null));
                return ((Func<string, List<string>>)history.AsyncState).EndInvoke(history);
            }
            Assert.Equal("---", Download(Path.Combine(down, "none.log"))[0]);
            Directory.CreateDirectory(Path.Combine(m_device.Root, "LOG"));
            // One CODE record, so LogNumber is 1; its comment joins the code value and OPTIONCODE1
            // padded to three digits, 7 giving "A17 007".
            File.WriteAllText(Path.Combine(m_device.Root, "LOG", "EV700.log"),
                "<EVLOGTBL><CODE VALUE=\"A17\"><NO>0000000001</NO><DATE>20261212</DATE><TIME>101530</TIME><OPTIONCODE1>7</OPTIONCODE1></CODE></EVLOGTBL>");
            Assert.Equal("OK", Download(Path.Combine(down, "EV700.log"))[0]);
            Assert.Equal(1, LogInformation.Instance.LogNumber);
            Assert.Equal("A17 007", LogInformation.Instance.LogList[0].Comment);
        }

        [Fact]
        public void ADeviceThatDoesNotAnswerEndsInTheTimeout()
        {
            // Port 0 lets the system pick a free port; the listener never accepts or answers, so
            // the controller's command times out and the test allows 30 seconds for it.
            TcpListener silent = new TcpListener(DeviceStandIn.Address, 0);
            silent.Start();
            bool timedOut = false;
            Action onTimeout = () => { timedOut = true; m_controller.DatEventSet(); };
            m_controller.MainControlSendCmdTimeOutEventHandler += onTimeout;
            try
            {
                MainController.SetOfflineState(0);
                m_controller.SocketConnect(Target(((IPEndPoint)silent.LocalEndpoint).Port));
                Assert.True(WaitFor(() => timedOut, 30000));
                Assert.False(m_controller.Connected);
            }
            finally
            {
                m_controller.MainControlSendCmdTimeOutEventHandler -= onTimeout;
                silent.Stop();
            }
        }

        [Fact]
        public void LinesThatArriveTogetherAreReceivedOneByOne()
        {
            TcpListener device = new TcpListener(DeviceStandIn.Address, 0);
            device.Start();
            List<string> lines = new List<string>();
            // TcpCommunication is used without the controller, so only its line splitting is
            // tested.
            TcpCommunication tcp = new TcpCommunication { IpAddress = DeviceStandIn.Address.ToString(), PortNo = ((IPEndPoint)device.LocalEndpoint).Port };
            tcp.ReceiveEventHandler += (s, e) => { lock (lines) { lines.Add(e.RecvData); } };
            try
            {
                tcp.StartSock();
                using (Socket peer = device.AcceptSocket())
                {
                    // Two CRLF-ended lines in a single send; the event must fire once per line, in
                    // order and without the line endings.
                    peer.Send(Encoding.ASCII.GetBytes("ACCS\r\nRUS,0,00\r\n"));
                    Assert.True(WaitFor(() => { lock (lines) { return lines.Count >= 2; } }, 3000));
                }
                Assert.Equal(new[] { "ACCS", "RUS,0,00" }, lines);
            }
            finally
            {
                tcp.StopSock();
                device.Stop();
            }
        }

        [Fact]
        public void ListingsWithPaddedColumnsOrSpacedNamesGiveEachFilesNameAndSize()
        {
            // A Unix-style listing with padded columns and a name containing a space; names must
            // keep the space and sizes come from the size column.
            List<FtpFileInfoManager.FtpFileInfo> unix = FtpFileInfoManager.GetFtpFileInfo(
                "drwxr-xr-x    2 ftp      ftp          4096 Dec 17 19:47 EVPRG\r\n" +
                "-rw-r--r--    1 ftp      ftp        120245 Jan 01  2024 EV700T\r\n" +
                "-rw-r--r--    1 ftp      ftp           512 Dec 17 19:47 my phrase.wav\r\n");
            Assert.Equal(new[] { "EVPRG", "EV700T", "my phrase.wav" }, unix.ConvertAll(f => f.Name));
            Assert.Equal(new[] { 4096, 120245, 512 }, unix.ConvertAll(f => f.Size));
            Assert.True(unix[0].IsDirectory);
            // A Windows-style listing marks folders with <DIR> instead of a size; only the names
            // are checked here.
            List<FtpFileInfoManager.FtpFileInfo> windows = FtpFileInfoManager.GetFtpFileInfo(
                "12-17-26  07:47PM       <DIR>          EVPRG\r\n" +
                "12-17-26  07:47PM                  512 my phrase.wav\r\n");
            Assert.Equal(new[] { "EVPRG", "my phrase.wav" }, windows.ConvertAll(f => f.Name));
        }
    }
}
