/*
 * Describes one streaming output destination: a type code, an address, a control port, a sound
 * port and a group number. StreamingSetting keeps 32 of these. Initialize puts an entry back into
 * its unused state, and Clone copies another entry's values into this one.
 */
using System;
using System.Net;

namespace EV700Manager.DataManagementUnit
{
    public class OutputUnicast
    {
        //==========================================
        //〔役割〕
        //・ユニキャスト出力の設定情報を保持するクラス。
        //==========================================
        //-----------
        // メンバ変数
        //-----------
        private long type;          // Output type(4 bytes)
        private IPAddress ipAddress;        // Output address(16 bytes)
        private long ctrlPort;      // Output control port(4 bytes)
        private long soundPort;     // Output sound port(4 bytes)
        private long groupNo;       // Output group number(4 bytes)

        //--------------
        // コンストラクタ
        //--------------
        //-----------------------
        // システム
        //-----------------------
        public OutputUnicast()
        {
            Initialize();
        }

        //-----------------------
        // 初期化
        //-----------------------
        public void Initialize()
        {
            type = -1;
            ipAddress = IPAddress.Parse("0.0.0.0");
            ctrlPort = 0;
            soundPort = 0;
            groupNo = 0;
        }

        //=========================
        // プロパティ
        //=========================
        #region プロパティ
        public long Type
        {
            get { return type; }
            set { type = value; }
        }

        public IPAddress IpAddress
        {
            get { return ipAddress; }
            set { ipAddress = value; }
        }

        public long CtrlPort
        {
            get { return ctrlPort; }
            set { ctrlPort = value; }
        }

        public long SoundPort
        {
            get { return soundPort; }
            set { soundPort = value; }
        }

        public long GroupNo
        {
            get { return groupNo; }
            set { groupNo = value; }
        }
        #endregion

        //==============================
        // コピー生成(ディープコピー)
        //==============================
        public void Clone(OutputUnicast dist)
        {
            this.Type       = dist.Type;
            // The same IPAddress object is assigned rather than a new one. A null argument throws
            // NullReferenceException on its first line, before any field changes.
            this.IpAddress  = dist.IpAddress;
            this.CtrlPort   = dist.CtrlPort;
            this.SoundPort  = dist.SoundPort;
            this.GroupNo    = dist.GroupNo;
        }
    }
}
