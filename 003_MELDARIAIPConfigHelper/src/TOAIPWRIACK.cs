/*
 * Parses the 14-byte write reply. Byte 7 is the write status, and bytes 8 to 13 are the device
 * MAC, stored as a 48-bit number the same way TOAIPCTRLACK stores it.
 */
using System;

using MELDARIA.WPFHelper;

namespace MELDARIA.IPConfigHelper
{
    /// <summary>
    /// IP Config Write Ack
    /// </summary>
    public class TOAIPWRIACK
    {
        public WRITESTATUS nStatus;
        public UInt64 nMACAddress;


        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="aryBuffer"></param>
        public TOAIPWRIACK(byte[] aryBuffer)
        {
            try
            {
                switch (aryBuffer[7])
                {
                    case 0x00: nStatus = WRITESTATUS.WSOK; break;
                    case 0x01: nStatus = WRITESTATUS.WSDISABLED; break;
                    case 0x0B: nStatus = WRITESTATUS.WSNG; break;
                    // Any status other than 0x00, 0x01 or 0x0B is treated as WSNG.
                    default: nStatus = WRITESTATUS.WSNG; break;
                }

                byte[] aryMac = new byte[8];
                // A buffer shorter than 14 bytes throws here, and the error is rethrown as the
                // received-data-incorrect message.
                Array.Copy(aryBuffer, 8, aryMac, 2, 6);
                if (BitConverter.IsLittleEndian) { Array.Reverse(aryMac); }
                nMACAddress = BitConverter.ToUInt64(aryMac, 0);
            }
            catch (Exception x) { LoggingHelper.ErrorLog(x); throw new Exception(WPFHelper.Properties.Resources.MES_RECEIVEDDATA_INCORRECT + "\n"); }
        }

        /// <summary>
        /// GetStatus
        /// </summary>
        /// <returns></returns>
        public WRITESTATUS GetStatus() { return nStatus; }
    }
}
