using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Windows.Threading;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace EV700.Tests
{
    /// <summary>Runs the calling thread's dispatcher (as the program's GUI thread does) until done or the time is up.</summary>
    public static class Pump
    {
        public static bool Until(Func<bool> done, int nTimeoutMs)
        {
            DispatcherFrame frame = new DispatcherFrame();
            Stopwatch sw = Stopwatch.StartNew();
            DispatcherTimer timer = new DispatcherTimer(TimeSpan.FromMilliseconds(20), DispatcherPriority.Background,
                (s, e) => { if (done() || sw.ElapsedMilliseconds > nTimeoutMs) { frame.Continue = false; } }, Dispatcher.CurrentDispatcher);
            timer.Start();
            Dispatcher.PushFrame(frame);
            timer.Stop();
            return done();
        }
    }

    /// <summary>Temporary folders and the program's data files for the tests of 001.</summary>
    public static class ProgramFiles
    {
        /// <summary>A new empty folder under the temp folder.</summary>
        public static string NewFolder()
        {
            string sDir = Path.Combine(Path.GetTempPath(), "ev700-test-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(sDir);
            return sDir;
        }

        /// <summary>Writes a PCM WAV file: 16-bit samples of silence lasting the given milliseconds.</summary>
        public static string Wave(string sPath, int nRate, short nChannels = 1, int nMilliseconds = 100)
        {
            int nDataSize = nRate * nMilliseconds / 1000 * 2 * nChannels;
            using (BinaryWriter bw = new BinaryWriter(File.Create(sPath)))
            {
                bw.Write(System.Text.Encoding.ASCII.GetBytes("RIFF"));
                bw.Write(36 + nDataSize);
                bw.Write(System.Text.Encoding.ASCII.GetBytes("WAVEfmt "));
                bw.Write(16);
                bw.Write((short)1);
                bw.Write(nChannels);
                bw.Write(nRate);
                bw.Write(nRate * 2 * nChannels);
                bw.Write((short)(2 * nChannels));
                bw.Write((short)16);
                bw.Write(System.Text.Encoding.ASCII.GetBytes("data"));
                bw.Write(nDataSize);
                bw.Write(new byte[nDataSize]);
            }
            return sPath;
        }

        /// <summary>
        /// Installs the data files that ship with the program (001_EV700Manager/data) in its
        /// PROGRAM_DATA folder, which under the test runner is named after the runner, and makes
        /// its USER_APPDATA folder, as the program's start-up dialog does.
        /// </summary>
        public static void InstallData()
        {
            Directory.CreateDirectory(EV700Manager.Common.Identification.USER_APPDATA);
            string sTarget = EV700Manager.Common.Identification.PROGRAM_DATA;
            Directory.CreateDirectory(sTarget);
            foreach (string sFile in Directory.GetFiles(Path.Combine(DeviceStandIn.RepoRoot(), "001_EV700Manager", "data")))
            {
                File.Copy(sFile, Path.Combine(sTarget, Path.GetFileName(sFile)), true);
            }
        }
    }

    /// <summary>
    /// The device stand-in of stubs/device on 192.168.170.101, in the network that setup.sh makes,
    /// one for all tests (its UDP port is fixed). Also points the IP-configuration requests at it,
    /// so that nothing is broadcast.
    /// </summary>
    public sealed class DeviceStandIn : IDisposable
    {
        private static DeviceStandIn g_instance;
        private readonly Process m_process;

        public int CmdPort { get; } = FreePort();
        public int FtpPort { get; } = FreePort();
        public int WebPort { get; } = FreePort();
        public string Root { get; } = Path.Combine(Path.GetTempPath(), "ev700-device-" + Guid.NewGuid().ToString("N"));
        public const string User = "admin", Password = "secret";
        /// <summary>The stand-in's address and the search card's (setup.sh).</summary>
        public static readonly IPAddress Address = IPAddress.Parse("192.168.170.101"), Card = IPAddress.Parse("192.168.170.102");

        public static DeviceStandIn Instance
        {
            get { return g_instance ?? (g_instance = new DeviceStandIn()); }
        }

        /// <summary>Another stand-in, without the IP-configuration port (its UDP port is the first one's).</summary>
        public static DeviceStandIn Another(string sArgs)
        {
            return new DeviceStandIn("--udp-port 0 " + sArgs);
        }

        private DeviceStandIn(string sArgs = "")
        {
            Environment.SetEnvironmentVariable("MELDARIA_IPCONFIG_TARGET", Address.ToString());
            Directory.CreateDirectory(Root);
            string sScript = Path.Combine(RepoRoot(), "stubs", "device", "ev700_device.py");
            ProcessStartInfo psi = new ProcessStartInfo("/usr/bin/python3",
                string.Format("\"{0}\" --root \"{1}\" --cmd-port {2} --ftp-port {3} --ftp-data-port {4} --web-port {5} --user {6} --password {7} --reboot-seconds 1 --host {8} --ip {8} --mask 255.255.255.0 --gateway 192.168.170.1 {9}",
                    sScript, Root, CmdPort, FtpPort, FreePort(), WebPort, User, Password, Address, sArgs))
            { UseShellExecute = false, RedirectStandardOutput = true };
            m_process = Process.Start(psi);
            string sLine = m_process.StandardOutput.ReadLine();
            if (sLine == null || !sLine.Contains("ready")) { throw new InvalidOperationException("device stand-in did not start"); }
            AppDomain.CurrentDomain.ProcessExit += (s, e) => Dispose();
        }

        public static string RepoRoot()
        {
            string sDir = Path.GetDirectoryName(typeof(DeviceStandIn).Assembly.Location);
            while (!Directory.Exists(Path.Combine(sDir, "stubs", "device"))) { sDir = Path.GetDirectoryName(sDir); }
            return sDir;
        }

        // Ports below the system's range for outgoing connections (32768 and up), so that no
        // connection of the program takes one before the stand-in binds it; each is given once.
        private static readonly HashSet<int> g_ports = new HashSet<int>();
        private static readonly Random g_random = new Random();

        private static int FreePort()
        {
            while (true)
            {
                int nPort = g_random.Next(20000, 32768);
                try
                {
                    TcpListener listener = new TcpListener(Address, nPort);
                    listener.Start();
                    listener.Stop();
                }
                catch (SocketException) { continue; }
                if (g_ports.Add(nPort)) { return nPort; }
            }
        }

        public void Dispose()
        {
            try { if (!m_process.HasExited) { m_process.Kill(); } } catch (Exception) { }
        }
    }
}
