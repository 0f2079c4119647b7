/*
 * Saves the TargetConfig singleton to .cfg files, reads them back, compares them and exports them,
 * through SettingControlManager and ConfigFileManager. The first test keeps the default settings
 * in new.cfg. It then changes several groups of settings, writes EV700.cfg, resets and rereads the
 * file, and checks the values. CompareSetting must return 0 against a fresh copy and a bit mask
 * against the defaults. The second test shows that the structural check by CheckFileFormat is
 * separate from the value check done when reading: a file can pass the first and still be refused
 * by the second.
 */
using System.IO;
using System.Net;
using EV700Manager.DataManagementUnit;
using EV700Manager.FileManagementUnit;
using Xunit;

namespace EV700.Tests
{
    /// <summary>001: the device settings file EV700.cfg through SettingControlManager and ConfigFileManager.</summary>
    public class SettingFileTests
    {
        /// <summary>
        /// Each test instance gets its own empty folder, so file names can repeat across tests.
        /// </summary>
        private readonly string m_dir = ProgramFiles.NewFolder();

        private string PathOf(string sName) { return Path.Combine(m_dir, sName); }

        [Fact]
        public void ANewSettingIsSavedReadBackComparedAndExported()
        {
            TargetConfig.Instance.Initialize();
            // The defaults written here are the baseline for the bit-mask comparison further down.
            Assert.True(SettingControlManager.WriteSetting(PathOf("new.cfg")));
            Assert.True(SettingControlManager.ReadSetting(PathOf("new.cfg")));

            TargetConfig cfg = TargetConfig.Instance;
            cfg.BroadcastSetting.Volume = 12;
            cfg.BroadcastSetting.Priority = new long[] { 2, 3, 1 };
            // The read-back expects Enable to be { true, true, false }, so only this entry, the
            // last of three, changes.
            cfg.BroadcastSetting.Enable[(int)EV700Manager.DataManagementUnit.Common.BroadcastDevice.Mic] = false;
            cfg.NetworkSetting.IpAddress = IPAddress.Parse("192.168.14.2");
            cfg.StreamingSetting.StreamingEnable = true;
            cfg.StreamingSetting.OutputUnicast[0].Type = StreamingSetting.OUT_TYPE_DEV_IP;
            cfg.StreamingSetting.OutputUnicast[0].IpAddress = IPAddress.Parse("192.168.14.20");
            cfg.StreamingSetting.OutputUnicast[0].CtrlPort = 5000;
            cfg.StreamingSetting.OutputUnicast[0].SoundPort = 5002;
            cfg.WakeUpMode.ControlMode = WakeUpMode.CONTROL_DEVICE_EV;
            Assert.True(SettingControlManager.WriteSetting(PathOf("EV700.cfg")));
            Assert.True(ConfigFileManager.CheckFileFormat(PathOf("EV700.cfg")));

            // Reset first, so the values checked below can only come from EV700.cfg.
            TargetConfig.Instance.Initialize();
            Assert.True(SettingControlManager.ReadSetting(PathOf("EV700.cfg")));
            cfg = TargetConfig.Instance;
            Assert.Equal(12, cfg.BroadcastSetting.Volume);
            Assert.Equal(new long[] { 2, 3, 1 }, cfg.BroadcastSetting.Priority);
            Assert.Equal(new[] { true, true, false }, cfg.BroadcastSetting.Enable);
            Assert.Equal(IPAddress.Parse("192.168.14.2"), cfg.NetworkSetting.IpAddress);
            Assert.True(cfg.StreamingSetting.StreamingEnable);
            Assert.Equal(IPAddress.Parse("192.168.14.20"), cfg.StreamingSetting.OutputUnicast[0].IpAddress);
            Assert.Equal(5002, cfg.StreamingSetting.OutputUnicast[0].SoundPort);
            Assert.Equal(WakeUpMode.CONTROL_DEVICE_EV, cfg.WakeUpMode.ControlMode);

            Assert.True(SettingControlManager.WriteSetting(PathOf("copy.cfg")));
            // A copy written from the same settings compares as 0, meaning no differences.
            Assert.Equal(0, SettingControlManager.CompareSetting(PathOf("EV700.cfg"), PathOf("copy.cfg")));
            // The expected mask is 1 + 4 + 8 + 16 = 29, so bits 0, 2, 3 and 4 differ and bit 1
            // does not.
            Assert.Equal(1 | 1 << 2 | 1 << 3 | 1 << 4, SettingControlManager.CompareSetting(PathOf("EV700.cfg"), PathOf("new.cfg")));

            Assert.True(SettingControlManager.WriteSettingCSV(PathOf("EV700.csv")));
            string csv = File.ReadAllText(PathOf("EV700.csv"));
            // A Volume of 12 is expected to appear in the CSV as -12 dB.
            Assert.Contains(",-12,dB", csv);
        }

        [Fact]
        public void AFileThatIsNotASettingOrHasABadValueIsRefused()
        {
            File.WriteAllText(PathOf("other.cfg"), "<OTHER/>");
            Assert.False(ConfigFileManager.CheckFileFormat(PathOf("other.cfg")));
            Assert.False(SettingControlManager.ReadSetting(PathOf("other.cfg")));

            TargetConfig.Instance.Initialize();
            Assert.True(SettingControlManager.WriteSetting(PathOf("EV700.cfg")));
            // A default file has BASE_VOL 0. Changing it to 61 keeps the XML well formed but gives
            // a value that reading must refuse.
            File.WriteAllText(PathOf("bad.cfg"), File.ReadAllText(PathOf("EV700.cfg")).Replace("<BASE_VOL>0</BASE_VOL>", "<BASE_VOL>61</BASE_VOL>"));
            Assert.True(ConfigFileManager.CheckFileFormat(PathOf("bad.cfg")));
            Assert.False(SettingControlManager.ReadSetting(PathOf("bad.cfg")));
            // ConfigFileManager returns null for this file, where SettingControlManager reports
            // the failure as false.
            Assert.Null(ConfigFileManager.ReadSetting(PathOf("bad.cfg")));
        }
    }
}
