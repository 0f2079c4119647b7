/*
 * Holds network settings: IP address, subnet mask, default gateway, the HTTP, FTP control, FTP
 * data and control port numbers, and a target name. The constructor calls Initialize, which loads
 * fixed defaults. Clone copies another instance's values into this one, so holders of this object
 * see the new values. IP_ADDRESS_LENGTH gives the four octets of an IPv4 address.
 */
using System.Net;

namespace EV700Manager.DataManagementUnit
{
    public class NetworkSetting
    {
        // Number of octets of an IPv4 address
        public const int IP_ADDRESS_LENGTH = 4;

        //==========================================
        //〔クラス概要〕
        //・ネットワーク設定の情報を保持するクラス。
        //==========================================

        //-----------
        // メンバ変数
        //-----------
        private IPAddress ipAddress;        // IPアドレス
        private IPAddress subnetMask;       // サブネットマスク
        private IPAddress defaultGateway;   // デフォルトゲートウェイ
        /// <summary>
        /// Port numbers are held as long. Nothing in this class limits them to the 0 to 65535 TCP
        /// port range, so any checking is left to the code that sets them.
        /// </summary>
        private long httpPortNo;            // HTTPポート番号
        private long ftpCtrlPortNo;         // FTP制御ポート番号
        private long ftpDataPortNo;         // FTPデータポート番号
        private long targetCtrlPortNo;      // 制御ポート番号
        private string targetName;

        //--------------
        // コンストラクタ
        //--------------
        //-----------------------
        // システム
        //-----------------------
        public NetworkSetting()
        {
            Initialize();
        }

        //-----------------------
        // 初期化
        //-----------------------
        public void Initialize()
        {
            ipAddress           = IPAddress.Parse("192.168.14.1");
            subnetMask          = IPAddress.Parse("255.255.255.0");
            defaultGateway      = IPAddress.Parse("0.0.0.0");
            httpPortNo          = 8080;                             // HTTPポート番号
            // 21 is the standard FTP control port. 8080, 60020 and 60007 are this class's own
            // defaults.
            ftpCtrlPortNo       = 21;                               // FTP制御ポート番号
            ftpDataPortNo       = 60020;                            // FTPデータポート番号
            targetCtrlPortNo    = 60007;                            // 制御ポート番号
            targetName          = "EV-700";
        }

        //=========================
        // プロパティ
        //=========================
        #region プロパティ
        public IPAddress IpAddress
        {
            get { return ipAddress; }
            set { ipAddress = value; }
        }

        public IPAddress SubnetMask
        {
            get { return subnetMask; }
            set { subnetMask = value; }
        }

        public IPAddress DefaultGateway
        {
            get { return defaultGateway; }
            set { defaultGateway = value; }
        }

        public long HttpPortNo
        {
            get { return httpPortNo; }
            set { httpPortNo = value; }
        }

        public long FtpCtrlPortNo
        {
            get { return ftpCtrlPortNo; }
            set { ftpCtrlPortNo = value; }
        }

        public long FtpDataPortNo
        {
            get { return ftpDataPortNo; }
            set { ftpDataPortNo = value; }
        }

        public long TargetCtrlPortNo
        {
            get { return targetCtrlPortNo; }
            set { targetCtrlPortNo = value; }
        }

        public string TargetName
        {
            get { return targetName; }
            set { targetName = value; }
        }
        #endregion

        //==============================
        // コピー生成(ディープコピー)
        //==============================
        public void Clone(NetworkSetting dist)
        {
            // Assigns the argument's IPAddress objects as they are, so afterwards both settings
            // refer to the same address instances. Ports are values and strings cannot be changed,
            // so those need no further copying.
            this.IpAddress = dist.IpAddress;
            this.SubnetMask = dist.SubnetMask;
            this.DefaultGateway = dist.DefaultGateway;
            this.HttpPortNo = dist.HttpPortNo;
            this.FtpCtrlPortNo = dist.FtpCtrlPortNo;
            this.FtpDataPortNo = dist.FtpDataPortNo;
            this.TargetCtrlPortNo = dist.TargetCtrlPortNo;
            this.TargetName = dist.TargetName;
        }
    }
}
