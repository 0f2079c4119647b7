/*
 * Discovers and configures networked devices over UDP. Search, Write and Ctrl each build one
 * request frame, send it from a socket bound to a chosen local IPv4 address, and report replies
 * through a callback queued on the caller's Dispatcher. Each request gets its own short-lived
 * IPConfig instance: the constructor binds the socket and posts an asynchronous receive before
 * anything is sent, OnReceive matches replies by identifier, response byte and exact length, and a
 * final reply, an error or OnTimeout ends the instance through DeleteResource. A callback argument
 * of null means timeout or failure, and for Search it also marks the end of the replies. Frames
 * share one layout: a 4-byte identifier, a 2-byte version, a command byte, an optional payload
 * from TOAIPCFG or TOAIPCTRLACK, and a 2-byte checksum from CalcMagicNumber, with the header
 * fields in big-endian order.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Net.NetworkInformation;
using System.Windows.Threading;

using MELDARIA.WPFHelper;

namespace MELDARIA.IPConfigHelper
{
    // global definition

    // DHCP
    public enum DHCPMODE { DHCP_UNSUP, DHCP_OFF, DHCP_ON_1, DHCP_ON_2 };

    // IP config write status
    public enum WRITESTATUS : int { WSOK = 0x00, WSDISABLED = 0x01, WSNG = 0x0B };

    // IP control command
    public enum CTRLCMD : int { CC_RESET = 0, CC_TEST_START = 0x01, CC_TEST_STOP = 0x02 };

    // IP control result
    public enum CTRLSTATUS : int { CSOK = 0, CSFORBIDDEN = 0x01 };


    /// <summary>
    /// Each instance carries one request from send to final callback. Callers never construct it;
    /// they use the static Search, Write or Ctrl. The instance then releases its own socket and
    /// timer when a final reply, an error or the timeout arrives.
    /// </summary>
    public class IPConfig : IDisposable
    {
        // UDP baseline 

        // UDP target port number
        private static readonly ushort g_nTargetPortNo = 35286;

        // packet ID
        private static readonly uint g_nCmdIdentifer = 0x9F38A581;

        // packet version
        private static readonly ushort g_nVersionNo = 0x0100;


        // command search
        private static readonly byte g_bCmndSearch = 0x90;

        // command write
        private static readonly byte g_bCmndWrite = 0xA0;

        // command control
        private static readonly byte g_bCmndCtrl = 0xB0;


        // response search
        private static readonly byte g_bRespSearch = 0x91;

        // response write
        private static readonly byte g_bRespWrite = 0xA1;

        // response control
        private static readonly byte g_bRespCtrl = 0xB1;


        /* search */
        // Tx Size
        private static readonly int g_nTxSearchLen = 9;

        // Rx Size
        private static readonly int g_nRxSearchLen = 134;


        /* write */
        // Tx Size
        private static readonly int g_bTxWriteLen = 102;

        // Rx Size
        private static readonly int g_bRxWriteLen = 14;


        /* control */
        // Tx Size
        private static readonly int g_bTxCtrlLen = 16;

        // Rx Size
        private static readonly int g_bRxCtrlLen = 15;


        // local port
        // assigned automatically

        /// <summary>
        /// Destination of every request: the setting MELDARIA_IPCONFIG_TARGET (an environment
        /// variable) where it is set, else the limited broadcast 255.255.255.255.
        /// </summary>
        private static IPAddress TargetAddress
        {
            // The variable is read and parsed on every access, so a change affects the next
            // request. A value IPAddress.Parse cannot read throws FormatException, which lands in
            // the catch of Search, Write or Ctrl and produces a null callback.
            get { return IPAddress.Parse(Environment.GetEnvironmentVariable("MELDARIA_IPCONFIG_TARGET") ?? "255.255.255.255"); }
        }


        /* Timeout */
        private static readonly int g_nTimeout1 = 5000;     // 5s
        /// <summary>
        /// Search restarts the timer with this value after every accepted reply, so a search ends
        /// only once this long passes with no further answer. The first wait of every request uses
        /// g_nTimeout1.
        /// </summary>
        private static readonly int g_nTimeout2 = 5000;     // 5s


        // socket
        private Socket m_sock;

        // remote endpoint
        private IPEndPoint m_ipRxEndPoint;

        // callback dispatcher
        private Dispatcher m_dspResultCallback;

        // preserved for search callback
        private Action<TOAIPCFG> m_dlgResultSearch;

        // preserved for write callback
        private Action<TOAIPWRIACK> m_dlgResultWrite;

        // preserved for ctrl callback
        private Action<TOAIPCTRLACK> m_dlgResultCtrl;

        // timeout
        private TimerHelper m_thTimeout;


        /// <summary>
        /// Broadcasts a discovery request and calls dlgResultCallback once for each answering
        /// device, passing a TOAIPCFG parsed from its 134-byte reply. A final call with null
        /// follows when no further reply arrives in time. The method returns right after sending,
        /// and results arrive only through the callback.
        /// </summary>
        public static void Search(IPAddress ipNIC, Action<TOAIPCFG> dlgResultCallback)
        {
            IPConfig ipCfg = null;
            try
            {
                ipCfg = new IPConfig(ipNIC);
                // Callbacks are queued to this thread's dispatcher, so they run on the calling
                // thread and only while that thread pumps a Dispatcher loop, as a WPF UI thread
                // does.
                ipCfg.m_dspResultCallback = Dispatcher.CurrentDispatcher;
                ipCfg.m_dlgResultSearch = dlgResultCallback;

                // The local address is part of the checksum, so the same request sent from another
                // NIC ends in different final two bytes.
                byte[] aryTxBuff = CreateQueryPacket(ipNIC);
                // Limited broadcast unless the setting names another target. The socket is bound
                // to ipNIC, which fixes the local address the packet is sent from.
                IPEndPoint ipEpTarget = new IPEndPoint(TargetAddress, g_nTargetPortNo);

                // The constructor already posted the receive, so a reply arriving right after
                // SendTo is not lost. Starting the timer here makes a request that gets no reply
                // still end.
                ipCfg.m_thTimeout.Start(1, g_nTimeout1);
                ipCfg.m_sock.SendTo(aryTxBuff, ipEpTarget);
            }
            catch (Exception x)
            {
                // ipCfg is still null when the constructor threw, because the constructor disposes
                // its own partial state before rethrowing.
                if (ipCfg != null) { ipCfg.Dispose(); }

                // Log Error
                LoggingHelper.ErrorLog(x);

                // callback
                if (dlgResultCallback != null) { Dispatcher.CurrentDispatcher.BeginInvoke(DispatcherPriority.Normal, dlgResultCallback, null); }
            }
        }

        /// <summary>
        /// Write
        /// </summary>
        /// <param name="ipNIC"></param>
        /// <param name="cfg"></param>
        /// <param name="dlgResultCallback"></param>
        public static void Write(IPAddress ipNIC, TOAIPCFG cfg, Action<TOAIPWRIACK> dlgResultCallback)
        {
            IPConfig ipCfg = null;
            try
            {
                ipCfg = new IPConfig(ipNIC);
                ipCfg.m_dspResultCallback = Dispatcher.CurrentDispatcher;
                ipCfg.m_dlgResultWrite = dlgResultCallback;

                // Unlike Search and Ctrl, this checksum is keyed to cfg.LocalAddress rather than
                // to ipNIC; a TOAIPCFG built from a search reply holds the NIC that search used.
                // The callback receives one TOAIPWRIACK, or null on timeout or error.
                byte[] aryTxBuff = CreateWritePacket(cfg);
                IPEndPoint ipEpTarget = new IPEndPoint(TargetAddress, g_nTargetPortNo);

                ipCfg.m_thTimeout.Start(1, g_nTimeout1);
                ipCfg.m_sock.SendTo(aryTxBuff, ipEpTarget);
            }
            catch (Exception x)
            {
                if (ipCfg != null) { ipCfg.Dispose(); }

                // Log Error
                LoggingHelper.ErrorLog(x);

                // callback
                if (dlgResultCallback != null) { Dispatcher.CurrentDispatcher.BeginInvoke(DispatcherPriority.Normal, dlgResultCallback, null); }
            }
        }

        /// <summary>
        /// Ctrl
        /// </summary>
        /// <param name="ipNIC"></param>
        /// <param name="ctrl"></param>
        /// <param name="dlgResultCallback"></param>
        public static void Ctrl(IPAddress ipNIC, TOAIPCTRLACK ctrl, Action<TOAIPCTRLACK> dlgResultCallback)
        {
            IPConfig ipCfg = null;
            try
            {
                ipCfg = new IPConfig(ipNIC);
                ipCfg.m_dspResultCallback = Dispatcher.CurrentDispatcher;
                ipCfg.m_dlgResultCtrl = dlgResultCallback;

                // ctrl supplies the command byte and the target MAC; its status field is not sent.
                // The callback receives a TOAIPCTRLACK parsed from the 15-byte reply, or null on
                // timeout or error.
                byte[] aryTxBuff = CreateCtrlPacket(ipNIC, ctrl);
                IPEndPoint ipEpTarget = new IPEndPoint(TargetAddress, g_nTargetPortNo);

                ipCfg.m_thTimeout.Start(1, g_nTimeout1);
                ipCfg.m_sock.SendTo(aryTxBuff, ipEpTarget);
            }
            catch (Exception x)
            {
                if (ipCfg != null) { ipCfg.Dispose(); }

                // Log Error
                LoggingHelper.ErrorLog(x);

                // callback
                if (dlgResultCallback != null) { Dispatcher.CurrentDispatcher.BeginInvoke(DispatcherPriority.Normal, dlgResultCallback, null); }
            }
        }

        /// <summary>
        /// Return all target network interface
        /// </summary>
        /// <returns></returns>
        private static NetworkInterface[] GetTargetNetworkInterfaces()
        {
            // Keeps only Ethernet and Wi-Fi adapters. Loopback, tunnel and other types are
            // dropped, so their addresses never appear in EnumLocalAddress and never match in
            // GetLocalNICInfo.
            Predicate<NetworkInterface> pr = delegate(NetworkInterface netIntf)
            {
                NetworkInterfaceType nType = netIntf.NetworkInterfaceType;

                if (nType == NetworkInterfaceType.Ethernet || nType == NetworkInterfaceType.Wireless80211) { return true; }
                return false;
            };

            return Array.FindAll<NetworkInterface>(NetworkInterface.GetAllNetworkInterfaces(), pr);
        }

        /// <summary>
        /// Enum all ipv4 addresses with ipv4 mask
        /// </summary>
        /// <returns></returns>
        public static IPAddress[] EnumLocalAddress()
        {
            NetworkInterface[] netIntfs = GetTargetNetworkInterfaces();

            List<IPAddress> lstIPAddr = new List<IPAddress>();
            UnicastIPAddressInformationCollection netIPInfoCollection;

            foreach (NetworkInterface netIntf in netIntfs)
            {
                netIPInfoCollection = netIntf.GetIPProperties().UnicastAddresses;
                foreach (UnicastIPAddressInformation netIPInfo in netIPInfoCollection)
                {
                    // Only IPv4 entries with a known mask are listed. The array is empty when no
                    // adapter qualifies.
                    if ((netIPInfo.Address.AddressFamily == AddressFamily.InterNetwork) && (netIPInfo.IPv4Mask != null)) { lstIPAddr.Add(netIPInfo.Address); }
                }
            }

            return lstIPAddr.ToArray();
        }

        /// <summary>
        /// Get NIC info
        /// </summary>
        /// <param name="ipAddress"></param>
        /// <returns></returns>
        public static NetworkInterface GetLocalNICInfo(IPAddress ipAddress)
        {
            NetworkInterface[] netIntfs = GetTargetNetworkInterfaces();

            UnicastIPAddressInformationCollection netIPInfoCollection;

            foreach (NetworkInterface netIntf in netIntfs)
            {
                netIPInfoCollection = netIntf.GetIPProperties().UnicastAddresses;
                foreach (UnicastIPAddressInformation netIPInfo in netIPInfoCollection)
                {
                    // Returns the first filtered adapter that owns this exact IPv4 address, or
                    // null when none does.
                    if ((netIPInfo.Address.AddressFamily == AddressFamily.InterNetwork) && netIPInfo.Address.Equals(ipAddress)) { return netIntf; }
                }
            }

            return null;
        }

        /// <summary>
        /// Get UnicastIPAddressInformation
        /// </summary>
        /// <param name="netIntf"></param>
        /// <param name="ipAddress"></param>
        /// <returns></returns>
        public static UnicastIPAddressInformation GetUnicastIPAddressInformation(NetworkInterface netIntf, IPAddress ipAddress)
        {
            // Calling this with a null netIntf throws. Otherwise it returns the first IPv4 entry
            // equal to ipAddress, or null.
            UnicastIPAddressInformationCollection netIPInfoCollection = netIntf.GetIPProperties().UnicastAddresses;
            foreach (UnicastIPAddressInformation netIPInfo in netIPInfoCollection)
            {
                if ((netIPInfo.Address.AddressFamily == AddressFamily.InterNetwork) && netIPInfo.Address.Equals(ipAddress)) { return netIPInfo; }
            }

            return null;
        }

        /// <summary>
        /// Get GatewayIPAddressInformation
        /// </summary>
        /// <param name="netIntf"></param>
        /// <returns></returns>
        public static GatewayIPAddressInformation GetGatewayIPAddressInformation(NetworkInterface netIntf)
        {
            GatewayIPAddressInformationCollection netGWInfoCollection = netIntf.GetIPProperties().GatewayAddresses;
            foreach (GatewayIPAddressInformation netGWInfo in netGWInfoCollection)
            {
                // IPv6 gateways are skipped and only the first IPv4 gateway is returned, or null
                // when there is none.
                if (netGWInfo.Address.AddressFamily == AddressFamily.InterNetwork) { return netGWInfo; }
            }

            return null;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="ipNIC"></param>
        private IPConfig(IPAddress ipNIC)
        {
            try
            {
                // timer
                m_thTimeout = new TimerHelper();
                // The id 1 given here is the same id that Start(1, ...) uses to arm this timer.
                m_thTimeout.RegisterTimer(1, OnTimeout);

                // connection
                m_ipRxEndPoint = new IPEndPoint(0, 0);

                IPEndPoint ipEpLocal = new IPEndPoint(ipNIC, 0);
                byte[] aryLocalAddr = ipNIC.GetAddressBytes();

                m_sock = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
                m_sock.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.Broadcast, true);

                // Port 0 lets the OS pick a free local port. Replies addressed to this address and
                // port are received by this socket.
                m_sock.Bind(ipEpLocal);

                // async receive
                SockState sockState = new SockState(m_sock, 1024);
                // The SockState buffer was created with 1024 bytes, more than the largest expected
                // reply of 134 bytes. The receive is posted before any send.
                EndPoint epRemote = m_ipRxEndPoint;
                m_sock.BeginReceiveFrom(sockState.GetBuffer(),
                                        0,
                                        sockState.GetBufferSize(),
                                        SocketFlags.None,
                                        ref epRemote,
                                        OnReceive,
                                        sockState);
            }
            catch (Exception x) { Dispose(); throw x; }
        }

        /// <summary>
        /// Fallback cleanup for when Dispose was never called; Dispose suppresses it.
        /// </summary>
        ~IPConfig() { Dispose(); }

        /// <summary>
        /// IDisposable
        /// </summary>
        public void Dispose()
        {
            // DeleteResource nulls each field it closes, so calling Dispose again, or after the
            // request has already ended, does nothing more.
            DeleteResource();
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Release Resources
        /// </summary>
        private void DeleteResource()
        {
            // timer
            if (m_thTimeout != null) { m_thTimeout.Close(); m_thTimeout = null; }

            // socket
            if (m_sock != null) { m_sock.Close(); m_sock = null; }
        }

        /// <summary>
        /// BeginReceiveFrom
        /// </summary>
        /// <param name="ar"></param>
        private void OnReceive(IAsyncResult ar)
        {
            try
            {
                SockState sockState = ar.AsyncState as SockState;
                Socket sockDevice = sockState.GetSocket();

                // DeleteResource sets m_thTimeout to null when a request ends. Closing the socket
                // then completes the pending receive, and this return skips EndReceiveFrom on the
                // closed socket.
                if (m_thTimeout == null) { return; }

                EndPoint epRemote = m_ipRxEndPoint;
                int nRcvLen = sockDevice.EndReceiveFrom(ar, ref epRemote);
                // A zero-length datagram falls through to the throw below and ends the request.
                if (nRcvLen >= 1)
                {
                    byte[] aryRcv = new byte[nRcvLen];

                    Array.Copy(sockState.GetBuffer(), 0, aryRcv, 0, nRcvLen);
                    // The next receive is posted before parsing, so further replies, such as other
                    // devices answering the same search, are still captured.
                    sockDevice.BeginReceiveFrom(sockState.GetBuffer(),
                                                0,
                                                sockState.GetBufferSize(),
                                                SocketFlags.None,
                                                ref epRemote,
                                                OnReceive,
                                                sockState);

                    // Only the local copy is reversed, to read the big-endian identifier on
                    // little-endian hosts. A datagram shorter than 4 bytes throws here. One of 4
                    // to 6 bytes that carries the right identifier throws at the byte-6 check.
                    // Both cases end in the catch.
                    if (BitConverter.IsLittleEndian) { Array.Reverse(aryRcv, 0, 4); }
                    uint nIden = BitConverter.ToUInt32(aryRcv, 0);
                    if (nIden == g_nCmdIdentifer)
                    {
                        // search
                        if (aryRcv[6] == g_bRespSearch)
                        {
                            // Only an exact 134-byte reply is accepted; any other length falls
                            // through to the throw.
                            if (nRcvLen == g_nRxSearchLen)
                            {
                                IPEndPoint ipEpLocal = sockDevice.LocalEndPoint as IPEndPoint;
                                // The socket's bound address identifies the NIC. Its mask is
                                // handed to TOAIPCFG together with the raw reply, which TOAIPCFG
                                // parses from fixed offsets.
                                UnicastIPAddressInformation uip = GetUnicastIPAddressInformation(GetLocalNICInfo(ipEpLocal.Address), ipEpLocal.Address);

                                TOAIPCFG cfg = new TOAIPCFG(ipEpLocal.Address, uip.IPv4Mask, aryRcv);

                                m_dspResultCallback.BeginInvoke(DispatcherPriority.Normal, m_dlgResultSearch, cfg);
                                // The search stays open: the timer is rearmed with g_nTimeout2
                                // instead of releasing resources, so more devices can answer
                                // before the final null callback.
                                if (m_thTimeout != null) { m_thTimeout.Start(1, g_nTimeout2); }

                                return;
                            }
                        }
                        // write
                        else if (aryRcv[6] == g_bRespWrite)
                        {
                            // A write reply must be exactly 14 bytes and a control reply exactly
                            // 15.
                            if (nRcvLen == g_bRxWriteLen)
                            {
                                TOAIPWRIACK ack = new TOAIPWRIACK(aryRcv);
                                m_dspResultCallback.BeginInvoke(DispatcherPriority.Normal, m_dlgResultWrite, ack);

                                // Write and control each expect one reply. Once the callback is
                                // queued, the socket is closed, and the receive re-posted above
                                // returns early.
                                DeleteResource();
                                return;
                            }
                        }
                        // control
                        else if (aryRcv[6] == g_bRespCtrl)
                        {
                            if (nRcvLen == g_bRxCtrlLen)
                            {
                                TOAIPCTRLACK ack = new TOAIPCTRLACK(aryRcv);
                                m_dspResultCallback.BeginInvoke(DispatcherPriority.Normal, m_dlgResultCtrl, ack);

                                DeleteResource();
                                return;
                            }
                        }
                    }
                }

                // Reached by anything not consumed above: empty data, a wrong identifier, an
                // unknown response byte or a wrong length. One such datagram ends the whole
                // request, even a search that has already delivered results.
                throw new Exception(WPFHelper.Properties.Resources.MES_RECEIVEDDATA_INCORRECT + "\n");
            }
            catch (Exception x)
            {
                LoggingHelper.ErrorLog(x);
                // Ends the request with the same null callback as a timeout, then releases resources.
                if (m_thTimeout != null) { OnTimeout(this, EventArgs.Empty); }
            }
        }

        /// <summary>
        /// OnTimeout
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnTimeout(object sender, EventArgs e)
        {
            try
            {
                // Each request sets only one of the three delegates, so at most one null callback
                // is queued. If the caller passed a null delegate, nothing is queued, but
                // resources are still released.
                if (m_dlgResultSearch != null) { m_dspResultCallback.BeginInvoke(DispatcherPriority.Normal, m_dlgResultSearch, null); }
                else if (m_dlgResultWrite != null) { m_dspResultCallback.BeginInvoke(DispatcherPriority.Normal, m_dlgResultWrite, null); }
                else if (m_dlgResultCtrl != null) { m_dspResultCallback.BeginInvoke(DispatcherPriority.Normal, m_dlgResultCtrl, null); }

                // m_thTimeout becomes null here, which makes a later OnReceive return early and
                // stops OnReceive's catch from calling OnTimeout a second time.
                DeleteResource();
            }
            catch (Exception x) { LoggingHelper.ErrorLog(x); }
        }

        /// <summary>
        /// Calc MagicNumber
        /// </summary>
        /// <param name="ipNICLocal"></param>
        /// <param name="aryData"></param>
        /// <param name="nLength"></param>
        /// <returns></returns>
        private static ushort CalcMagicNumber(IPAddress ipNICLocal, byte[] aryData, int nLength)
        {
            // The buffer holds the four address bytes followed by the first nLength frame bytes.
            // Callers pass the frame length minus 2, so the two trailing checksum bytes are left
            // out.
            byte[] aryCalcSrc = new byte[nLength + 4];      // destination
            Array.Copy(ipNICLocal.GetAddressBytes(), 0, aryCalcSrc, 0, 4);
            Array.Copy(aryData, 0, aryCalcSrc, 4, nLength);

            // make indexer ready
            uint nTotal = Convert.ToUInt32(aryCalcSrc[0] + aryCalcSrc[1] + aryCalcSrc[2] + aryCalcSrc[3]);

            // loop 
            foreach (byte b in aryCalcSrc) { nTotal = ((nTotal * 11035) + b) & 0x0000FFFF; }

            return Convert.ToUInt16(nTotal);
        }

        /// <summary>
        /// CreateQueryPacket
        /// </summary>
        /// <param name="ipNICLocal"></param>
        /// <returns></returns>
        private static byte[] CreateQueryPacket(IPAddress ipNICLocal)
        {
            /* Tx Frame   : Header(9) */
            byte[] buff = new byte[g_nTxSearchLen];

            // IDF
            byte[] nIden = BitConverter.GetBytes(g_nCmdIdentifer);

            // Ver.
            byte[] nVerNo = BitConverter.GetBytes(g_nVersionNo);

            // BitConverter gives host-order bytes, so they are flipped to big-endian on
            // little-endian machines, matching how OnReceive reads the identifier.
            if (BitConverter.IsLittleEndian) { Array.Reverse(nIden); Array.Reverse(nVerNo); }
            Array.Copy(nIden, 0, buff, 0, nIden.Length);                // 4byte
            Array.Copy(nVerNo, 0, buff, 4, nVerNo.Length);              // 2byte

            // Cmnd
            buff[6] = g_bCmndSearch;                  // 1byte

            // Magic Number
            ushort nCalc = CalcMagicNumber(ipNICLocal, buff, buff.Length - 2);
            byte[] nCalcMagicNo = BitConverter.GetBytes(nCalc);
            if (BitConverter.IsLittleEndian) { Array.Reverse(nCalcMagicNo); }
            // The checksum fills the last two bytes, offsets 7 and 8, in big-endian order.
            Array.Copy(nCalcMagicNo, 0, buff, g_nTxSearchLen - 2, nCalcMagicNo.Length);   // 2byte

            return buff;
        }

        /// <summary>
        /// CreateWritePacket
        /// </summary>
        /// <param name="cfg"></param>
        /// <returns></returns>
        private static byte[] CreateWritePacket(TOAIPCFG cfg)
        {
            /* Tx Frame   : Header(9) + OPT(93) */
            byte[] buff = new byte[g_bTxWriteLen];

            // IDF
            byte[] nIden = BitConverter.GetBytes(g_nCmdIdentifer);

            // Ver.
            byte[] nVerNo = BitConverter.GetBytes(g_nVersionNo);

            if (BitConverter.IsLittleEndian) { Array.Reverse(nIden); Array.Reverse(nVerNo); }
            Array.Copy(nIden, 0, buff, 0, nIden.Length);                // 4byte
            Array.Copy(nVerNo, 0, buff, 4, nVerNo.Length);              // 2byte

            // Cmnd
            buff[6] = g_bCmndWrite;                  // 1byte

            // optional data
            byte[] aryOpt = cfg.CreateWritePacket();
            // The 93-byte payload fills offsets 7 to 99, leaving 100 and 101 for the checksum.
            Array.Copy(aryOpt, 0, buff, 7, aryOpt.Length);

            // Magic Number
            ushort nCalc = CalcMagicNumber(cfg.LocalAddress, buff, buff.Length - 2);
            byte[] nCalcMagicNo = BitConverter.GetBytes(nCalc);
            if (BitConverter.IsLittleEndian) { Array.Reverse(nCalcMagicNo); }
            Array.Copy(nCalcMagicNo, 0, buff, g_bTxWriteLen - 2, nCalcMagicNo.Length);   // 2byte

            return buff;
        }

        /// <summary>
        /// CreateCtrlPacket
        /// </summary>
        /// <param name="ipNICLocal"></param>
        /// <param name="ctrl"></param>
        /// <returns></returns>
        private static byte[] CreateCtrlPacket(IPAddress ipNICLocal, TOAIPCTRLACK ctrl)
        {
            /* Tx Frame   : Header(9) + OPT(7) */
            byte[] buff = new byte[g_bTxCtrlLen];

            // IDF
            byte[] nIden = BitConverter.GetBytes(g_nCmdIdentifer);

            // Ver.
            byte[] nVerNo = BitConverter.GetBytes(g_nVersionNo);

            if (BitConverter.IsLittleEndian) { Array.Reverse(nIden); Array.Reverse(nVerNo); }
            Array.Copy(nIden, 0, buff, 0, nIden.Length);                // 4byte
            Array.Copy(nVerNo, 0, buff, 4, nVerNo.Length);              // 2byte

            // Cmnd
            buff[6] = g_bCmndCtrl;                  // 1byte

            // optional data
            byte[] aryOpt = ctrl.CreateCtrlPacket();
            // The 7-byte payload of command plus MAC takes offsets 7 to 13, and the checksum goes
            // in 14 and 15.
            Array.Copy(aryOpt, 0, buff, 7, aryOpt.Length);

            // Magic Number
            ushort nCalc = CalcMagicNumber(ipNICLocal, buff, buff.Length - 2);
            byte[] nCalcMagicNo = BitConverter.GetBytes(nCalc);
            if (BitConverter.IsLittleEndian) { Array.Reverse(nCalcMagicNo); }
            Array.Copy(nCalcMagicNo, 0, buff, g_bTxCtrlLen - 2, nCalcMagicNo.Length);   // 2byte

            return buff;
        }
    }
}
