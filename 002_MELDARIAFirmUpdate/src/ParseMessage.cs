/*
 * Converts between byte messages and their fields on the update command channel, where all content
 * is ASCII text. An incoming message is a direction character, a two-hex-digit command, an ack/nak
 * character, then two hex digits per data byte and two trailing characters. Messages built by
 * CreateMessage carry no ack/nak character and end in CR LF.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using MELDARIA.WPFHelper;

namespace MELDARIA.FirmUpdate
{
    public class ParseMessage
    {
        #region ParseMessage(byte[] aryReceiveData)
        /// <summary>
        /// Parse failures, such as a non-hex digit or a message shorter than 4 bytes, are logged
        /// and rethrown. For example, ASCII D1FA01 plus CR LF is 8 bytes: 1F gives command value
        /// 31, and the loop reads only position 4, so Data is the single byte 0x01.
        /// </summary>
        public ParseMessage(byte[] aryReceiveData)
        {
            try
            {
                string strDirection = System.Text.Encoding.ASCII.GetString(aryReceiveData, 0, 1);
                this.Direction = strDirection[0];

                string strCommand = System.Text.Encoding.ASCII.GetString(aryReceiveData, 1, 2);
                this.Command = (FirmUpdateCommand)(Convert.ToInt32(strCommand, 16));

                string strAckNak = System.Text.Encoding.ASCII.GetString(aryReceiveData, 3, 1);
                this.AckNak = strAckNak[0];


                List<byte> listData = new List<byte>();
                // The last two bytes are never read as data, so a message of 4 to 6 bytes yields
                // an empty Data array.
                for (int pos = 4; pos < aryReceiveData.Length - 2; pos += 2)
                {
                    string strData = System.Text.Encoding.ASCII.GetString(aryReceiveData, pos, 2);
                    listData.Add(Convert.ToByte(strData, 16));
                }
                this.Data = listData.ToArray();
            }
            catch (Exception ex)
            {
                LoggingHelper.ErrorLog(ex);
                throw ex;
            }
        }
        #endregion


        #region プロパーティ
        /// <summary>
        /// 送信方向を取得します。
        /// </summary>
        public char Direction { get; private set; }
        /// <summary>
        /// コマンドを取得します。
        /// </summary>
        public FirmUpdateCommand Command { get; private set; }
        /// <summary>
        /// AckNakコードを取得します。
        /// </summary>
        public char AckNak  { get; private set; }
        /// <summary>
        /// Dataコードを取得します。
        /// </summary>
        public byte[] Data { get; private set; }
        #endregion

        #region CreateMessage
        /// <summary>
        /// メッセージを生成します。
        /// </summary>
        /// <param name="cDirection">Direction</param>
        /// <param name="nCommand">Command</param>
        /// <param name="aryData">Data</param>
        /// <returns>メッセージ</returns>
        public static byte[] CreateMessage(char cDirection, FirmUpdateCommand nCommand, byte[] aryData)
        {
            // For example, direction U, command value 3 and no data give U03 plus CR LF, which is
            // 5 bytes; a 16-byte payload makes 1 + 2 + 32 + 2 = 37 bytes.
            StringBuilder builder = new StringBuilder(1024);
            builder.Append(string.Format("{0}{1:X2}", cDirection, Convert.ToByte(nCommand)));
            if (aryData != null)
            {
                foreach (byte bt in aryData)
                {
                    builder.Append(string.Format("{0:X2}", bt));
                }
            }
            builder.Append("\r\n");
            return Encoding.ASCII.GetBytes(builder.ToString());
        }
        #endregion

    }
}
