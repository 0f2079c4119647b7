/*
 * Carries one control command and the target device's MAC. The first constructor builds a request
 * whose status stays CSFORBIDDEN, and CreateCtrlPacket turns it into the 7-byte payload that
 * IPConfig.Ctrl sends. The byte-array constructor parses the 15-byte reply that OnReceive hands
 * back.
 */
using System;

using MELDARIA.WPFHelper;

namespace MELDARIA.IPConfigHelper
{
    public class TOAIPCTRLACK
    {
        public CTRLCMD nCommand;
        public CTRLSTATUS nStatus;
        public UInt64 nMACAddress;


        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="nCmnd"></param>
        /// <param name="nMACAdrs"></param>
        public TOAIPCTRLACK(CTRLCMD nCmnd, UInt64 nMACAdrs)
        {
            nCommand = nCmnd;
            nMACAddress = nMACAdrs;

            // Preset so that a request never reads as successful before a reply has been parsed.
            nStatus = CTRLSTATUS.CSFORBIDDEN;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="aryBuffer"></param>
        public TOAIPCTRLACK(byte[] aryBuffer)
        {
            try
            {
                // Reply byte 7 echoes the command; unknown values map to CC_RESET.
                switch (aryBuffer[7])
                {
                    case 0x00: nCommand = CTRLCMD.CC_RESET; break;
                    case 0x01: nCommand = CTRLCMD.CC_TEST_START; break;
                    case 0x02: nCommand = CTRLCMD.CC_TEST_STOP; break;
                    default: nCommand = CTRLCMD.CC_RESET; break;
                }

                // Status and MAC are read only from buffers longer than 8 bytes. An 8-byte buffer
                // yields CSOK with MAC 0, and a shorter one throws at the byte-7 read.
                if (aryBuffer.Length > 8)
                {
                    switch (aryBuffer[8])
                    {
                        case 0x00: nStatus = CTRLSTATUS.CSOK; break;
                        case 0x01: nStatus = CTRLSTATUS.CSFORBIDDEN; break;
                        default: nStatus = CTRLSTATUS.CSFORBIDDEN; break;
                    }

                    byte[] aryMac = new byte[8];
                    // The 6 MAC bytes at offsets 9 to 14 fill the low end of a big-endian 8-byte
                    // array, so 00-11-22-33-44-55 becomes 0x001122334455 after the little-endian
                    // reversal.
                    Array.Copy(aryBuffer, 9, aryMac, 2, 6);
                    if (BitConverter.IsLittleEndian) { Array.Reverse(aryMac); }
                    nMACAddress = BitConverter.ToUInt64(aryMac, 0);
                }
                else
                {
                    nStatus = CTRLSTATUS.CSOK;
                }
            }
            catch (Exception x) { LoggingHelper.ErrorLog(x); throw new Exception(WPFHelper.Properties.Resources.MES_RECEIVEDDATA_INCORRECT + "\n"); }
        }

        /// <summary>
        /// CreateCtrlPacket
        /// </summary>
        /// <returns></returns>
        public byte[] CreateCtrlPacket()
        {
            byte[] Result = new byte[7];

            Result[0] = Convert.ToByte(nCommand);

            /* 1 - 6 : MAC address */
            byte[] mac = BitConverter.GetBytes(nMACAddress);    // MSB followed by LSB.
            if (BitConverter.IsLittleEndian) { Array.Reverse(mac); }
            // Only the low 48 bits are sent: after the flip to big-endian, bytes 2 to 7 hold them,
            // so any value above 0xFFFFFFFFFFFF loses its top bits.
            Array.Copy(mac, 2, Result, 1, 6);

            return (Result);
        }

        /// <summary>
        /// GetStatus
        /// </summary>
        /// <returns></returns>
        public CTRLSTATUS GetStatus() { return nStatus; }
    }
}
