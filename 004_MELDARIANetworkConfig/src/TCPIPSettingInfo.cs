/*
 * Wraps one device's IP configuration record as a bindable object and groups such objects into
 * collections that sort devices into caller-supplied "available" and "unavailable" lists. Property
 * setters write straight into the wrapped record and raise PropertyChanged, and the matching
 * *String properties turn the raw values into display text. CheckNetworkArea decides by subnet
 * whether the local network interface can reach each device. RemoveConflict and CheckConflict then
 * take out duplicate host addresses, editing the same two lists in place. None of these methods
 * clears the lists, so entries placed there by an earlier call stay unless a later call removes
 * them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.ComponentModel;
using System.Collections.ObjectModel;
using MELDARIA.IPConfigHelper;
using MELDARIA.WPFHelper;
using System.Collections.Specialized;
using MELDARIA.NetworkConfig.Properties;

namespace MELDARIA.NetworkConfig
{
    /// <summary>
    /// Every member has an explicit number, so reordering the members does not change their numeric
    /// values.
    /// </summary>
    public enum ConnectingCommStatus
    {
        Searching = 0,
        OK = 1,
        NotFound = 2,
        DiffID = 3,
        UndefIP = 4,
        OlderVersion = 5,
        NewerVersion = 6,
    }
    /// <summary>
    /// Only the setters raise PropertyChanged, each with its own property name. The derived *String
    /// properties raise no event of their own, so a binding to MACAddressString is not refreshed
    /// when MACAddress changes.
    /// </summary>
    public class TCPIPSettingInfo : INotifyPropertyChanged
    {
        private int m_nUnitID;
        /// <summary>
        /// Every property reads and writes this record, so it is the only store for the
        /// configuration values and must be set before any property is used.
        /// </summary>
        public TCPIPSettingInfo(TOAIPCFG meldariaIPCFG)
        {
            this.meldariaIPCFG = meldariaIPCFG;
        }
        /// -------------------
        // パブリックプロパティ
        /// -------------------
        public MELDARIA.IPConfigHelper.TOAIPCFG meldariaIPCFG { get; private set; }

        public ulong MACAddress
        {
            get { return meldariaIPCFG.MACAddress; }
            set { 
                meldariaIPCFG.MACAddress = value;
                NotifyPropertyChange("MACAddress");
            }
        }
        /// <summary>
        /// Uses the low 48 bits, most significant byte first, and ignores any higher bits; for
        /// example 0x001122334455 gives "00:11:22:33:44:55", and 0 gives the dashed placeholder.
        /// </summary>
        public string MACAddressString
        {
            get
            {
                if (MACAddress == 0)
                    return "--:--:--:--:--:--";
                else
                    return String.Format("{0:X02}:{1:X02}:{2:X02}:{3:X02}:{4:X02}:{5:X02}",
                        (ulong)((MACAddress >> 40) & 0xff),
                        (ulong)((MACAddress >> 32) & 0xff),
                        (ulong)((MACAddress >> 24) & 0xff),
                        (ulong)((MACAddress >> 16) & 0xff),
                        (ulong)((MACAddress >> 8) & 0xff),
                        (ulong)(MACAddress & 0xff)
                        );
            }
        }
        public IPAddress HostAddress
        {
            get { return meldariaIPCFG.HostAddress; }
            set { 
                meldariaIPCFG.HostAddress = value;
                NotifyPropertyChange("HostAddress");
            }
        }
        /// <summary>
        /// This has no null placeholder, unlike SubnetMaskString and DefaultGWString, so
        /// HostAddress must be non-null whenever this is read.
        /// </summary>
        public string HostAddressString
        {
            get
            {
                return HostAddress.ToString();
            }
        }

        public IPAddress SubnetMask
        {
            get { return meldariaIPCFG.SubnetMask; }
            set { 
                meldariaIPCFG.SubnetMask = value;
                NotifyPropertyChange("SubnetMask");
            }
        }
        /// <summary>
        /// A null mask is shown as "-----" instead of throwing.
        /// </summary>
        public string SubnetMaskString
        {
            get { return SubnetMask==null? "-----":SubnetMask.ToString(); }
        }
        public IPAddress DefaultGW
        {
            get { return meldariaIPCFG.DefaultGW; }
            set { 
                meldariaIPCFG.DefaultGW = value;
                NotifyPropertyChange("DefaultGW");
            }
        }
        public string DefaultGWString
        {
            get { return DefaultGW==null? "-----": DefaultGW.ToString(); }
        }

        public ushort WebPortNo
        {
            get { return meldariaIPCFG.WEBPort; }
            set { 
                meldariaIPCFG.WEBPort = value;
                NotifyPropertyChange("WebPortNo");
            }
        }
        /// <summary>
        /// Port 0 is shown as "-----", while the FTP and control port strings below show 0 as "0".
        /// </summary>
        public string WebPortNoString
        {
            get { return ((meldariaIPCFG.WEBPort != 0x0000) ? WebPortNo.ToString() : "-----"); }
        }
        public ushort FTPControlPortNo
        {
            get { return meldariaIPCFG.FTPControlPort; }
            set { 
                meldariaIPCFG.FTPControlPort = value;
                NotifyPropertyChange("FTPControlPortNo");
            }
        }
        public string FTPControlPortNoString
        {
            get { return FTPControlPortNo.ToString();}
        }
        public ushort FTPDataPortNo
        {
            get { return meldariaIPCFG.FTPDataPort; }
            set { 
                meldariaIPCFG.FTPDataPort = value;
                NotifyPropertyChange("FTPDataPortNo");
            }
        }
        public string FTPDataPortNoString
        {
            get { return FTPDataPortNo.ToString(); }
        }

        public ushort ControlPortNo
        {
            get { return meldariaIPCFG.ControlPort; }
            set { 
                meldariaIPCFG.ControlPort = value;
                NotifyPropertyChange("ControlPortNo");
            }
        }
        public string ControlPortNoString
        {
            get { return ControlPortNo.ToString(); }
        }

        public string Name
        {
            get { return meldariaIPCFG.Name;}
        }
        public string SystemName
        {
            get { return meldariaIPCFG.ModelName; }
        }

        /// <summary>
        /// The status text lives only in this object, not in the wrapped record.
        /// </summary>
        private string m_sStatus;
        public string StatusString
        {
            get
            {
                return m_sStatus;
            }
            set
            {
                m_sStatus = value;
                NotifyPropertyChange("StatusString");
            }
        }
        public IPAddress NICAddress
        {
            get { return meldariaIPCFG.LocalAddress; }
        }
        public IPAddress NICIPv4Mask
        {
            get { return meldariaIPCFG.IPv4Mask; }
        }

        /// <summary>
        /// 環境がワイドエリアの場合はtrue
        /// </summary>
        public bool IsWideArea
        {
            get;
            set;
        }

        /// <summary>
        /// Packed version number with major in bits 24–31, minor in bits 16–23 and patch in bits
        /// 8–15; 0 means unknown.
        /// </summary>
        private uint m_nVersionNo;
        public uint VersionNo
        {
            get { return m_nVersionNo; }
            set {
                m_nVersionNo = value;
                NotifyPropertyChange("VersionNo");
            }
        }

        /// <summary>
        /// The low byte is dropped; for example 0x01020300 gives "1.02.03". Any value of 0 gives
        /// "Unknown".
        /// </summary>
        public string VersionNoString
        {
            get {
                if (m_nVersionNo > 0)
                {
                    uint major = (m_nVersionNo >> 24) & 0xff;
                    uint minor = (m_nVersionNo >> 16) & 0xff;
                    uint patch = (m_nVersionNo >> 8) & 0xff;
                    return string.Format("{0:D1}.{1:D2}.{2:D2}", major, minor, patch);
                }
                else
                    return "Unknown";
            }
        }

        /// <summary>
        /// Raises the event only when someone has subscribed.
        /// </summary>
        private void NotifyPropertyChange(String name)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(name));
        }

        /// <summary>
        /// Writes the model name without raising PropertyChanged, so bindings to SystemName are not
        /// refreshed.
        /// </summary>
        public void SetSystemName(String sSystemName)
        {
            meldariaIPCFG.ModelName = sSystemName;
        }

        public virtual event PropertyChangedEventHandler PropertyChanged;
    }

    public class TCPIPSettingCollection : ObservableCollection<TCPIPSettingInfo>
    {
        /// <summary>
        /// A Reset event tells bound views to re-read the whole list. CheckConflict uses this after
        /// moving several items.
        /// </summary>
        public void NotifyChange()
        {
            NotifyCollectionChangedEventArgs eArgs = new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset);
            OnCollectionChanged(eArgs);
        }

        /// <summary>
        /// Wide-area entries are accepted without any address test. Any other entry must pass two
        /// tests. First, under the NIC's mask, the host must match the NIC's network. Second, under
        /// the device's own mask it must also match, unless its gateway value is 0. An entry that
        /// fails goes to lstUnavailable and the result becomes false. Contains checks keep
        /// duplicates out, but an entry already in the other list is not removed from it.
        /// </summary>
        public bool CheckNetworkArea(TCPIPSettingCollection lstAvailable, TCPIPSettingCollection lstUnavailable)
        {
            bool bRet = true;
            foreach (TCPIPSettingInfo si in this)
            {
                if (si.IsWideArea == true)
                {
                    if (!lstAvailable.Contains(si))
                        lstAvailable.Add(si);

                    continue;
                }

                long i_HostAddess = IPSettingDlg.GetValueOfIPAddress(si.HostAddress);
                long i_Subnet = IPSettingDlg.GetValueOfIPAddress(si.SubnetMask);
                long i_GW = IPSettingDlg.GetValueOfIPAddress(si.DefaultGW);

                long i_NIC = IPSettingDlg.GetValueOfIPAddress(si.NICAddress);
                long i_NIC_Mask = IPSettingDlg.GetValueOfIPAddress(si.NICIPv4Mask);

                bool bHostAddress = false;
                // The host must fall inside the local NIC's network as defined by the NIC's own
                // mask.
                if ((i_HostAddess & i_NIC_Mask) == (i_NIC & i_NIC_Mask))
                    bHostAddress = true;

                bool bSubnetMask = false;
                // The device's own mask must also put the NIC in the same network. A device with
                // no gateway (value 0) is let through even when this test fails.
                if ((i_HostAddess & i_Subnet) == (i_NIC & i_Subnet))
                    bSubnetMask = true;
                else if (i_GW == 0)
                    bSubnetMask = true;

                if ((bHostAddress == true) &&
                    (bSubnetMask == true))
                {
                    if (!lstAvailable.Contains(si))
                        lstAvailable.Add(si);
                }
                else
                {
                    if (!lstUnavailable.Contains(si))
                        lstUnavailable.Add(si);
                    bRet = false;
                }
            }
            return bRet;
        }
        /// <summary>
        /// Removes wide-area entries whose host address equals that of a local (non-wide-area)
        /// entry in this collection. The local entry is kept. Any wide-area entry that is checked
        /// needs a non-null HostAddress.
        /// </summary>
        public void RemoveConflict(TCPIPSettingCollection lstAvailable,
                TCPIPSettingCollection lstUnavailable)
        {
            List<TCPIPSettingInfo> lstTemp = new List<TCPIPSettingInfo>();
            foreach (TCPIPSettingInfo si in this)
            {
                if (si.IsWideArea == false)
                    continue;

                IPAddress hostaddr = si.HostAddress;
                foreach (TCPIPSettingInfo si2 in this)
                {
                    if (si2 == si)
                        continue;
                    if (hostaddr.Equals(si2.HostAddress) && 
                        (si2.IsWideArea == false))
                    {
                        // Entries are collected first and removed after the loop, because changing
                        // an ObservableCollection while enumerating it throws
                        // InvalidOperationException.
                        lstTemp.Add(si);
                        break;
                    }
                }
            }
            foreach (TCPIPSettingInfo si in lstTemp)
                this.Remove(si);

            // Matches are removed from this collection and from both caller lists, so they appear
            // in none of them.
            foreach (TCPIPSettingInfo si in lstTemp)
                lstAvailable.Remove(si);
            
            foreach (TCPIPSettingInfo si in lstTemp)
                lstUnavailable.Remove(si);
        }
        /// <summary>
        /// Moves from lstAvailable to lstUnavailable each entry that either has the same address as
        /// the NIC it was found through, or shares its host address with another available entry
        /// seen through the same NIC. An entry with a null NIC address conflicts with any entry
        /// that has the same host. Returns true only when nothing was moved.
        /// </summary>
        public static bool CheckConflict(
            TCPIPSettingCollection lstAvailable,
            TCPIPSettingCollection lstUnavailable)
        {
            bool bRet = true;
            List<TCPIPSettingInfo> lstTemp = new List<TCPIPSettingInfo>();
            foreach (TCPIPSettingInfo si in lstAvailable)
            {
                IPAddress hostaddr = si.HostAddress;
                IPAddress nicaddr = si.NICAddress;
                // A device using the PC's own NIC address always conflicts, with no need to
                // compare it to other entries.
                if (hostaddr.Equals(nicaddr))
                {
                    if (!lstTemp.Contains(si))
                        lstTemp.Add(si);
                    continue;
                }
                foreach (TCPIPSettingInfo si2 in lstAvailable)
                {
                    if (si2 == si)
                        continue;
                    if (hostaddr.Equals(si2.HostAddress))
                    {
                        // This test is not symmetric. If this entry's NIC is null and the other's
                        // is not, only this entry is flagged, because the other's check compares a
                        // non-null NIC with null.
                        if ((nicaddr == null) || nicaddr.Equals(si2.NICAddress))
                        {
                            if (!lstTemp.Contains(si))
                                lstTemp.Add(si);
                            break;
                        }
                    }
                }
            }
            // Moving happens after the scan so lstAvailable is not changed while it is being
            // enumerated.
            foreach (TCPIPSettingInfo si in lstTemp)
            {
                lstAvailable.Remove(si);
                if (!lstUnavailable.Contains(si))
                    lstUnavailable.Add(si);
                bRet = false;
            }
            // Reset notifications are sent only when something moved, so bound views refresh once
            // rather than once per item.
            if (!bRet)
            {
                lstAvailable.NotifyChange();
                lstUnavailable.NotifyChange();
            }
            return bRet;
        }
    }
}
