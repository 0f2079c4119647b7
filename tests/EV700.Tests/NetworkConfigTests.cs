/*
 * Checks how TCPIPSettingCollection sorts found devices into available and unavailable ones. It
 * also drives IPSettingDlg, IPWithPortSettingDlg and PortSettingDlg by setting their text boxes
 * while each is shown modally. Found builds a search reply by hand, so each case sets only the
 * host, mask and gateway. The dialogs are filled from their Shown event, and the tests record
 * which inputs left OK disabled and what each dialog returns.
 */
using System;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using MELDARIA.IPConfigHelper;
using MELDARIA.NetworkConfig;
using Xunit;

namespace EV700.Tests
{
    /// <summary>004: the rules of TCPIPSettingCollection and the three setting dialogs.</summary>
    public class NetworkConfigTests
    {
        private static readonly IPAddress g_nic = IPAddress.Parse("192.168.1.10");

        /// <summary>A found device as a search reply gives it, seen from an adapter 192.168.1.10/24.</summary>
        private static TCPIPSettingInfo Found(string sHost, string sMask = "255.255.255.0", string sGW = "0.0.0.0", IPAddress nic = null)
        {
            // A reply buffer of 134 bytes, with the host address at offset 15, the mask at 19 and
            // the gateway at 23; every other byte stays zero.
            byte[] reply = new byte[134];
            Array.Copy(IPAddress.Parse(sHost).GetAddressBytes(), 0, reply, 15, 4);
            Array.Copy(IPAddress.Parse(sMask).GetAddressBytes(), 0, reply, 19, 4);
            Array.Copy(IPAddress.Parse(sGW).GetAddressBytes(), 0, reply, 23, 4);
            return new TCPIPSettingInfo(new TOAIPCFG(nic ?? g_nic, IPAddress.Parse("255.255.255.0"), reply));
        }

        [Fact]
        public void CheckNetworkAreaSortsDevicesByTheAdaptersSubnet()
        {
            TCPIPSettingInfo inside = Found("192.168.1.20");
            TCPIPSettingInfo outside = Found("192.168.2.20");
            TCPIPSettingInfo maskDisagrees = Found("192.168.1.30", "255.255.255.252", "192.168.1.1");
            TCPIPSettingInfo maskDisagreesNoGateway = Found("192.168.1.40", "255.255.255.252");
            TCPIPSettingInfo wide = Found("10.0.0.5");
            wide.IsWideArea = true;
            TCPIPSettingCollection all = new TCPIPSettingCollection { inside, outside, maskDisagrees, maskDisagreesNoGateway, wide };
            TCPIPSettingCollection available = new TCPIPSettingCollection(), unavailable = new TCPIPSettingCollection();

            // Returns false because some devices do not fit, and each device keeps its order in
            // the list it lands in. A wide-area device is available whatever its address. A device
            // inside the adapter's subnet whose own mask differs is unavailable only when it has a
            // gateway.
            Assert.False(all.CheckNetworkArea(available, unavailable));
            Assert.Equal(new[] { inside, maskDisagreesNoGateway, wide }, available.ToArray());
            Assert.Equal(new[] { outside, maskDisagrees }, unavailable.ToArray());
            // With every device fitting, the check returns true.
            Assert.True(new TCPIPSettingCollection { inside }.CheckNetworkArea(new TCPIPSettingCollection(), new TCPIPSettingCollection()));
        }

        [Fact]
        public void ConflictsMoveDevicesOutAndWideAreaDuplicatesAreDropped()
        {
            TCPIPSettingInfo onNic = Found("192.168.1.10");
            TCPIPSettingInfo twinA = Found("192.168.1.20"), twinB = Found("192.168.1.20");
            TCPIPSettingInfo twinOtherNic = Found("192.168.1.30"), other = Found("192.168.1.30", nic: IPAddress.Parse("192.168.1.11"));
            TCPIPSettingCollection available = new TCPIPSettingCollection { onNic, twinA, twinB, twinOtherNic, other };
            TCPIPSettingCollection unavailable = new TCPIPSettingCollection();
            // Moved out: a device on the adapter's own address, and both devices that share an
            // address on the same adapter. The same address seen from two different adapters is no
            // conflict.
            Assert.False(TCPIPSettingCollection.CheckConflict(available, unavailable));
            Assert.Equal(new[] { twinOtherNic, other }, available.ToArray());
            Assert.Equal(new[] { onNic, twinA, twinB }, unavailable.ToArray());
            // A second check finds nothing left to move and returns true.
            Assert.True(TCPIPSettingCollection.CheckConflict(available, unavailable));

            TCPIPSettingInfo local = Found("192.168.1.50"), wide = Found("192.168.1.50");
            wide.IsWideArea = true;
            TCPIPSettingCollection all = new TCPIPSettingCollection { local, wide };
            TCPIPSettingCollection avail2 = new TCPIPSettingCollection { local, wide };
            // A wide-area entry with the same address as a local one is removed from this
            // collection and from the available one, and the local entry stays.
            all.RemoveConflict(avail2, unavailable);
            Assert.Equal(new[] { local }, all.ToArray());
            Assert.Equal(new[] { local }, avail2.ToArray());
        }

        private static T Control<T>(Form form, string sName) where T : Control
        {
            return (T)form.Controls.Find(sName, true).Single();
        }

        /// <summary>Shows the dialog modally, lets the action fill it while it is open, and returns its result.</summary>
        private static DialogResult ShowAndDo(Form dlg, Action act)
        {
            // The action runs once the dialog is on screen inside its modal loop; if the action
            // did not close the dialog, the handler closes it so ShowDialog returns.
            dlg.Shown += (s, e) => { act(); if (dlg.Visible) { dlg.Close(); } };
            return dlg.ShowDialog();
        }

        private static void Type(Form dlg, string sPrefix, string sAddress)
        {
            // The address must have four dot-separated parts; part i goes into the box named by
            // the prefix followed by i+1.
            string[] parts = sAddress.Split('.');
            for (int i = 0; i < 4; i++) { Control<MaskedTextBox>(dlg, sPrefix + (i + 1)).Text = parts[i]; }
        }

        /// <summary>Three-digit octets only: under Mono a MaskedTextBox reports its unfilled places as spaces while TextChanged runs.</summary>
        [Fact]
        public void IPSettingDlgReturnsTheEnteredAddressesAndRefusesADuplicateOrLoopback()
        {
            IPAddress nic = IPAddress.Parse("192.168.100.110");
            TCPIPSettingInfo device = Found("192.168.100.120", sGW: "192.168.100.101", nic: nic);
            TCPIPSettingCollection others = new TCPIPSettingCollection { Found("192.168.100.130", nic: nic) };
            IPSettingDlg dlg = new IPSettingDlg(device, others) { HostAddress = device.HostAddress, SubnetMask = device.SubnetMask, DefaultGW = device.DefaultGW };
            // Each flag records whether OK was disabled right after one refused address was typed.
            bool bDuplicateRefused = false, bLoopbackRefused = false, bOwnNicRefused = false;
            DialogResult result = ShowAndDo(dlg, () =>
            {
                Button ok = Control<Button>(dlg, "m_btnOK");
                // Refused in turn: the address of another device on the same adapter, the
                // adapter's own address, and an address starting with 127. The fourth address is
                // accepted.
                Type(dlg, "m_tbHost", "192.168.100.130");
                bDuplicateRefused = !ok.Enabled;
                Type(dlg, "m_tbHost", "192.168.100.110");
                bOwnNicRefused = !ok.Enabled;
                Type(dlg, "m_tbHost", "127.168.100.121");
                bLoopbackRefused = !ok.Enabled;
                Type(dlg, "m_tbHost", "192.168.100.121");
                ok.PerformClick();
            });
            Assert.True(bDuplicateRefused && bOwnNicRefused && bLoopbackRefused);
            Assert.Equal(DialogResult.OK, result);
            Assert.Equal(IPAddress.Parse("192.168.100.121"), dlg.HostAddress);
            // Only the host was retyped, so the mask and gateway are the ones the dialog was
            // given.
            Assert.Equal(IPAddress.Parse("255.255.255.0"), dlg.SubnetMask);
            Assert.Equal(IPAddress.Parse("192.168.100.101"), dlg.DefaultGW);
        }

        [Fact]
        public void IPWithPortSettingDlgReturnsAddressAndPort()
        {
            IPWithPortSettingDlg dlg = new IPWithPortSettingDlg(new TCPIPSettingCollection { Found("192.168.1.30") }, g_nic) { PortNo = 60007 };
            DialogResult result = ShowAndDo(dlg, () =>
            {
                Type(dlg, "m_tbHost", "192.168.100.140");
                Control<MaskedTextBox>(dlg, "m_tbPortNo").Text = "60008";
                Control<Button>(dlg, "m_btnOK").PerformClick();
            });
            Assert.Equal(DialogResult.OK, result);
            Assert.Equal(IPAddress.Parse("192.168.100.140"), dlg.HostAddress);
            // The typed port replaces the preset 60007.
            Assert.Equal(60008, dlg.PortNo);
        }

        [Fact]
        public void AnOctetWithALeadingZeroIsTakenAsDecimal()
        {
            TCPIPSettingInfo device = Found("192.168.1.20", sGW: "192.168.1.1");
            IPSettingDlg dlg = new IPSettingDlg(device, new TCPIPSettingCollection()) { HostAddress = device.HostAddress, SubnetMask = device.SubnetMask, DefaultGW = device.DefaultGW };
            // Octets 001 and 021 give 1 and 21, and 010 below gives 10, not the octal value 8.
            ShowAndDo(dlg, () => { Type(dlg, "m_tbHost", "192.168.001.021"); Control<Button>(dlg, "m_btnOK").PerformClick(); });
            Assert.Equal(IPAddress.Parse("192.168.1.21"), dlg.HostAddress);
            IPWithPortSettingDlg withPort = new IPWithPortSettingDlg(new TCPIPSettingCollection(), g_nic) { PortNo = 60007 };
            ShowAndDo(withPort, () => { Type(withPort, "m_tbHost", "192.168.100.010"); Control<Button>(withPort, "m_btnOK").PerformClick(); });
            Assert.Equal(IPAddress.Parse("192.168.100.10"), withPort.HostAddress);
        }

        [Fact]
        public void PortSettingDlgRefusesPortZeroAndReturnsTheEnteredPort()
        {
            PortSettingDlg dlg = new PortSettingDlg { PortNo = 60007 };
            bool bZeroRefused = false;
            DialogResult result = ShowAndDo(dlg, () =>
            {
                MaskedTextBox port = Control<MaskedTextBox>(dlg, "m_tbPortNo");
                Button ok = Control<Button>(dlg, "m_btnOK");
                // Port 0 leaves OK disabled; typing 8080 enables it again.
                port.Text = "0";
                bZeroRefused = !ok.Enabled;
                port.Text = "8080";
                ok.PerformClick();
            });
            Assert.True(bZeroRefused);
            Assert.Equal(DialogResult.OK, result);
            Assert.Equal(8080, dlg.PortNo);
        }
    }
}
