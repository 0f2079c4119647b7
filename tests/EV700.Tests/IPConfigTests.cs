/*
 * Exercises IPConfig's UDP search, write and control requests from the adapter whose address
 * equals DeviceStandIn.Card. Each request reports through a callback, and the tests pump until the
 * callback fires. The write test changes the device's address and then writes the original one
 * back, so later tests find the device where they expect it.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net;
using MELDARIA.IPConfigHelper;
using Xunit;

namespace EV700.Tests
{
    /// <summary>003: search, write and control over UDP against the device stand-in.</summary>
    public class IPConfigTests
    {
        private readonly DeviceStandIn m_device = DeviceStandIn.Instance;
        /// <summary>The card that setup.sh gives the machine.</summary>
        private readonly IPAddress m_nic = IPConfig.EnumLocalAddress().First(a => a.Equals(DeviceStandIn.Card));

        private List<TOAIPCFG> Search()
        {
            List<TOAIPCFG> found = new List<TOAIPCFG>();
            bool bEnded = false;
            // The callback gets each found configuration and then null, which marks the end of the
            // search.
            IPConfig.Search(m_nic, cfg => { if (cfg == null) { bEnded = true; } else { found.Add(cfg); } });
            Assert.True(Pump.Until(() => bEnded, 15000));
            return found;
        }

        [Fact]
        public void SearchFindsTheDeviceAndWriteChangesItsAddress()
        {
            // Assert.Single checks that exactly one device answered and returns it.
            TOAIPCFG cfg = Assert.Single(Search());
            Assert.Equal(0x001122334455UL, cfg.MACAddress);
            Assert.Equal("EV-700", cfg.ModelName);
            Assert.Equal((ushort)m_device.WebPort, cfg.WEBPort);
            Assert.Equal(m_nic, cfg.LocalAddress);

            // A copy of the found configuration with only the host address and the mask changed.
            TOAIPCFG changed = new TOAIPCFG(cfg) { HostAddress = IPAddress.Parse("192.168.170.120"), SubnetMask = IPAddress.Parse("255.255.0.0") };
            TOAIPWRIACK ack = null;
            IPConfig.Write(m_nic, changed, a => ack = a);
            Assert.True(Pump.Until(() => ack != null, 10000));
            Assert.Equal(WRITESTATUS.WSOK, ack.GetStatus());
            Assert.Equal(cfg.MACAddress, ack.nMACAddress);

            TOAIPCFG after = Assert.Single(Search());
            Assert.Equal(IPAddress.Parse("192.168.170.120"), after.HostAddress);
            Assert.Equal(IPAddress.Parse("255.255.0.0"), after.SubnetMask);

            // Puts the device back at DeviceStandIn.Address with a /24 mask. The 300 ms pump uses
            // a condition that never holds, so it only gives the request time to go out before the
            // test ends.
            IPConfig.Write(m_nic, new TOAIPCFG(after) { HostAddress = DeviceStandIn.Address, SubnetMask = IPAddress.Parse("255.255.255.0") }, a => ack = a);
            Pump.Until(() => false, 300);
        }

        [Fact]
        public void CtrlIsAnsweredWithTheCommandAndStatus()
        {
            TOAIPCTRLACK ack = null;
            IPConfig.Ctrl(m_nic, new TOAIPCTRLACK(CTRLCMD.CC_TEST_START, 0x001122334455UL), a => ack = a);
            Assert.True(Pump.Until(() => ack != null, 10000));
            Assert.Equal(CTRLCMD.CC_TEST_START, ack.nCommand);
            Assert.Equal(CTRLSTATUS.CSOK, ack.nStatus);
            Assert.Equal(0x001122334455UL, ack.nMACAddress);
        }

        [Fact]
        public void ARequestNoDeviceAnswersEndsWithNull()
        {
            bool bCalled = false;
            // Starts non-null, so Assert.Null proves that the callback itself passed null.
            TOAIPCTRLACK ack = new TOAIPCTRLACK(CTRLCMD.CC_RESET, 0);
            // No device has this MAC address, so nothing answers and the callback ends with null.
            IPConfig.Ctrl(m_nic, new TOAIPCTRLACK(CTRLCMD.CC_TEST_STOP, 0x00AABBCCDDEEUL), a => { bCalled = true; ack = a; });
            Assert.True(Pump.Until(() => bCalled, 15000));
            Assert.Null(ack);
        }
    }
}
