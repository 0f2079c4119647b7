/*
 * Runs a firmware update against DeviceStandIn through FirmUpdateManager. Run starts the connect,
 * pumps until either the completed or the aborted event fires, and reports whether the connected
 * event fired before that. One test expects success, the Done wait mode and a 128-byte image on
 * the device; the other points at a port with no listener and expects CONNECTERROR.
 */
using System.IO;
using System.Net;
using System.Net.Sockets;
using MELDARIA.FirmUpdate;
using Xunit;

namespace EV700.Tests
{
    /// <summary>002: the firmware update against the device stand-in.</summary>
    public class FirmUpdateTests
    {
        private static FirmUpdateManager Run(int nCmdPort, int nFtpPort, out bool bConnected)
        {
            FirmUpdateManager manager = new FirmUpdateManager(DeviceStandIn.Address, nCmdPort, nFtpPort);
            bool bConnectedEvent = false, bEnded = false;
            manager.NotifyConnectedEvent += (s, e) => bConnectedEvent = true;
            manager.NotifyCompletedEvent += (s, e) => bEnded = true;
            manager.NotifyAbortedEvent += (s, e) => bEnded = true;
            manager.BeginConnect();
            // Either ending event stops the wait; the assertion fails if neither fires within 90
            // seconds.
            Assert.True(Pump.Until(() => bEnded, 90000));
            bConnected = bConnectedEvent;
            return manager;
        }

        [Fact]
        public void AnUpdateUploadsTheImageAndEndsInSuccessAfterTheReboot()
        {
            DeviceStandIn device = DeviceStandIn.Instance;
            FirmUpdateManager manager = Run(device.CmdPort, device.FtpPort, out bool bConnected);
            Assert.True(bConnected);
            Assert.Equal(ERRORCODE.SUCCESS, manager.ErrorCode);
            Assert.Equal(WAITMODE.Done, manager.WaitMode);
            // The image the device received is 128 bytes long.
            Assert.Equal(128, new FileInfo(Path.Combine(device.Root, "data", "firmware.bin")).Length);
        }

        [Fact]
        public void NoDeviceOnThePortEndsInConnectError()
        {
            // Binding to port 0 lets the system pick a free port; stopping the listener right away
            // leaves that port without a listener for the connect.
            TcpListener listener = new TcpListener(DeviceStandIn.Address, 0);
            listener.Start();
            int nPort = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            FirmUpdateManager manager = Run(nPort, nPort, out bool bConnected);
            Assert.False(bConnected);
            Assert.Equal(ERRORCODE.CONNECTERROR, manager.ErrorCode);
        }
    }
}
