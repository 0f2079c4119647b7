using System;
using System.Net;
using System.Net.NetworkInformation;
using System.Text;

using MELDARIA.WPFHelper;

namespace MELDARIA.IPConfigHelper
{
    /// <summary>
    /// IP config parameters
    /// </summary>
    public class TOAIPCFG
    {
        /// <summary>
        /// Backing field for DefaultGW, whose getter returns a derived value.
        /// </summary>
        private IPAddress m_ipaDefaultGW;


        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="org"></param>
        public TOAIPCFG(TOAIPCFG org)
        {
            LocalAddress = org.LocalAddress;
            IPv4Mask = org.IPv4Mask;
            WriteProtected = org.WriteProtected;
            MACAddress = org.MACAddress;
            DHCPMode = org.DHCPMode;
            // Copies the stored gateway, not the getter's result, so the copy keeps the raw value.
            HostAddress = org.HostAddress; SubnetMask = org.SubnetMask; DefaultGW = org.m_ipaDefaultGW;
            DNSEnabled = org.DNSEnabled; DNSPri = org.DNSPri; DNSSec = org.DNSSec;
            WEBPort = org.WEBPort;
            FTPControlPort = org.FTPControlPort;
            FTPDataPort = org.FTPDataPort;
            ControlPort = org.ControlPort;
            ModelName = org.ModelName;
            Name = org.Name;
            SystemName = org.SystemName;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="aryBuffer">received search response (134 bytes)</param>
        public TOAIPCFG(IPAddress ipaLocal, IPAddress ipaIPv4Mask, byte[] aryBuffer)
        {
            // Field offsets follow the 7-byte header (identifier, version, command). The last
            // field ends at offset 133, the 134th byte.
            try
            {
                LocalAddress = ipaLocal;
                IPv4Mask = ipaIPv4Mask;

                /* 16th : write protected */
                WriteProtected = (aryBuffer[7] == 0 ? false : true);

                /* 17 - 22 : MAC address */
                byte[] aryMac = new byte[8];
                // The 6 MAC bytes go into the low end of an 8-byte big-endian value with two zero
                // bytes on top. Example: 00-11-22-33-44-55 gives 0x001122334455.
                Array.Copy(aryBuffer, 8, aryMac, 2, 6);
                if (BitConverter.IsLittleEndian) { Array.Reverse(aryMac); }
                MACAddress = BitConverter.ToUInt64(aryMac, 0);

                /* 23rd : DHCP MODE */
                switch (aryBuffer[14])
                {
                    case 0x00: DHCPMode = DHCPMODE.DHCP_UNSUP; break;
                    case 0x01: DHCPMode = DHCPMODE.DHCP_OFF; break;
                    case 0x02: DHCPMode = DHCPMODE.DHCP_ON_1; break;
                    case 0x03: DHCPMode = DHCPMODE.DHCP_ON_2; break;
                    // Unknown modes are read as unsupported.
                    default: DHCPMode = DHCPMODE.DHCP_UNSUP; break;
                }

                byte[] aryIP = new byte[4];

                /* 24th - 27 : IP Address */
                Array.Copy(aryBuffer, 15, aryIP, 0, 4);
                HostAddress = new IPAddress(aryIP);

                /* 28th - 31 : Subnet Mask */
                Array.Copy(aryBuffer, 19, aryIP, 0, 4);
                SubnetMask = new IPAddress(aryIP);

                /* 32th - 35 : Default Gateway */
                Array.Copy(aryBuffer, 23, aryIP, 0, 4);
                DefaultGW = new IPAddress(aryIP);

                /* 36th : DNS Server Mode */
                DNSEnabled = (aryBuffer[27] == 0 ? false : true);

                /* 37th - 40 : DNS Server 1 */
                Array.Copy(aryBuffer, 28, aryIP, 0, 4);
                DNSPri = new IPAddress(aryIP);

                /* 41th - 44 : DNS Server 2 */
                Array.Copy(aryBuffer, 32, aryIP, 0, 4);
                DNSSec = new IPAddress(aryIP);

                /* 45th - 46 : WEB Port */
                if (BitConverter.IsLittleEndian) { Array.Reverse(aryBuffer, 36, 2); }
                WEBPort = BitConverter.ToUInt16(aryBuffer, 36);

                // fixed
                FTPControlPort = 21;
                FTPDataPort = 60020;
                ControlPort = 60007;

                /* 47th - 78th : Original Model Name */
                string strModel = Encoding.UTF8.GetString(aryBuffer, 38, 32);
                // Each name field is NUL-padded to 32 bytes. A field with no NUL makes IndexOf
                // return -1, Substring throw, and the whole reply be reported as incorrect.
                ModelName = strModel.Substring(0, strModel.IndexOf('\0'));

                /* 79th - 110th : Original Name */
                string strName = Encoding.UTF8.GetString(aryBuffer, 70, 32);
                Name = strName.Substring(0, strName.IndexOf('\0'));

                /* 111th - 142th : Original System Name */
                string strSystemName = Encoding.UTF8.GetString(aryBuffer, 102, 32);
                SystemName = strSystemName.Substring(0, strSystemName.IndexOf('\0'));
            }
            catch (Exception x) { LoggingHelper.ErrorLog(x); throw new Exception(WPFHelper.Properties.Resources.MES_RECEIVEDDATA_INCORRECT + "\n"); }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="argIPHostAddress"></param>
        public TOAIPCFG(IPAddress argIPHostAddress)
        {
            // Only HostAddress is set; every other member stays null, false or zero.
            HostAddress = argIPHostAddress;
        }

        /// <summary>
        /// IPAddress
        /// </summary>
        public IPAddress LocalAddress { get; private set; }

        /// <summary>
        /// Subnet Mask
        /// </summary>
        public IPAddress IPv4Mask
        {
            get;
            private set;
        }

        /// <summary>
        /// Write Protected
        /// </summary>
        public bool WriteProtected { get; private set; }

        /// <summary>
        /// DHCP Mode
        /// </summary>
        public DHCPMODE DHCPMode { get; private set; }

        /// <summary>
        /// MAC Address
        /// </summary>
        public UInt64 MACAddress { get; set; }

        /// <summary>        
        /// IPv4 Address
        /// </summary>
        public IPAddress HostAddress { get; set; }

        /// <summary>
        /// Subnet Mask
        /// </summary>
        public IPAddress SubnetMask { get; set; }

        /// <summary>
        /// Default Gateway
        /// </summary>
        public IPAddress DefaultGW
        {
            set { m_ipaDefaultGW = value; }

            get
            {
                // Null when no mask is known. With a mask set, a null stored gateway makes this
                // getter throw.
                if (SubnetMask == null) { return null; }

                byte[] aryTmp = SubnetMask.GetAddressBytes();
                UInt32 nMask = BitConverter.ToUInt32(aryTmp, 0);

                aryTmp = m_ipaDefaultGW.GetAddressBytes();
                UInt32 nGW = BitConverter.ToUInt32(aryTmp, 0);

                if ((nGW & ~nMask) == 0) { aryTmp = new byte[4]; return new IPAddress(aryTmp); }
                else { return m_ipaDefaultGW; }
            }
        }

        /// <summary>
        /// DNS Server Search Mode
        /// </summary>
        public bool DNSEnabled { get; private set; }

        /// <summary>
        /// Primary DNS Server
        /// </summary>
        public IPAddress DNSPri { get; private set; }

        /// <summary>
        /// Secondary DNS Server
        /// </summary>
        public IPAddress DNSSec { get; private set; }

        /// <summary>
        /// HTTP Port
        /// </summary>
        public UInt16 WEBPort { get; set; }

        /// <summary>
        /// FTP control port
        /// </summary>
        public UInt16 FTPControlPort { get; set; }

        /// <summary>
        /// FTP data port
        /// </summary>
        public UInt16 FTPDataPort { get; set; }

        /// <summary>
        /// Control port
        /// </summary>
        public UInt16 ControlPort { get; set; }

        /// <summary>
        /// Model Name
        /// </summary>
        public string ModelName { get; set; }

        /// <summary>
        /// Name
        /// </summary>
        public string Name { get; private set; }

        /// <summary>
        /// SystemName
        /// </summary>
        public string SystemName { get; private set; }

        /// <summary>
        /// CreateWritePacket
        /// </summary>
        /// <returns></returns>
        public byte[] CreateWritePacket()
        {
            // Layout matches the search reply fields from MAC through the port, then Name and
            // System Name. Unused bytes stay zero, which NUL-pads both names.
            byte[] Result = new byte[93];

            /* 0 - 5 : MAC address */
            byte[] mac = BitConverter.GetBytes(MACAddress);    // MSB followed by LSB.
            if (BitConverter.IsLittleEndian) { Array.Reverse(mac); }
            // Takes the low 6 bytes of the big-endian 8-byte value, the reverse of the parse in
            // the constructor.
            Array.Copy(mac, 2, Result, 0, 6);

            /* 6th : DHCP MODE */
            Result[6] = Convert.ToByte(DHCPMode);

            /* 7 - 10 : IP Address */
            Array.Copy(HostAddress.GetAddressBytes(), 0, Result, 7, 4);

            /* 11 - 14 : Subnet Mask */
            Array.Copy(SubnetMask.GetAddressBytes(), 0, Result, 11, 4);

            /* 15 - 18 : Default Gateway */
            Array.Copy(DefaultGW.GetAddressBytes(), 0, Result, 15, 4);

            /* 19 - 22 : DNS Server 1 */
            Array.Copy(DNSPri.GetAddressBytes(), 0, Result, 19, 4);

            /* 23 - 26 : DNS Server 2 */
            Array.Copy(DNSSec.GetAddressBytes(), 0, Result, 23, 4);

            /* 27 - 28 : WEB Port */
            byte[] aryPort = BitConverter.GetBytes(WEBPort);
            if (BitConverter.IsLittleEndian) { Array.Reverse(aryPort); }
            Array.Copy(aryPort, 0, Result, 27, 2);

            /* 29 - 60 : Name */
            byte[] arydest = Encoding.UTF8.GetBytes(Name);
            // Name must encode to at most 32 UTF-8 bytes to stay inside offsets 29-60.
            Array.Copy(arydest, 0, Result, 29, arydest.Length);

            /* 61 - 92 : System Name */
            byte[] arysys = Encoding.UTF8.GetBytes(SystemName);
            // System Name must encode to at most 32 UTF-8 bytes; more makes Array.Copy throw past
            // the array end.
            Array.Copy(arysys, 0, Result, 61, arysys.Length);

            return (Result);
        }
    }
}
