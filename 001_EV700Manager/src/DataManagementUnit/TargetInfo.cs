/*
 * Describes one target device: its name, IPv4 addressing, service ports and firmware version, each
 * readable and writable. Initialize, called by the constructor, sets defaults, and
 * FirmVersionString turns the packed version number into dotted text.
 */
using System;
using System.Net;

namespace EV700Manager.DataManagementUnit
{
	public class TargetInfo
	{
		private string machineName;
		private IPAddress ipAddress, subnetMask, defaultGW;
		private int httpPort;
		private int ftpControlPort;
		private int ftpDataPort;
		private int controlPort;
		private uint firmVersion;


		public TargetInfo()
		{
			this.Initialize();
		}

		public void Initialize()
		{
			this.machineName = "EV-700";
			this.ipAddress = IPAddress.Parse("0.0.0.0");
            this.subnetMask = IPAddress.Parse("0.0.0.0");
            this.defaultGW = IPAddress.Parse("0.0.0.0");
            this.httpPort = 80;
			this.ftpControlPort = 21;
			this.ftpDataPort = 60020;
			this.controlPort = 60007;
			this.firmVersion = 0;
		}

		//機種名
		public string MachineName
		{
			get { return this.machineName; }
			set { this.machineName = value; }
		}

		//IPアドレス
		public IPAddress IpAddress
		{
			get { return this.ipAddress; }
			set { this.ipAddress = value; }
		}

		//サブネットマスクアドレス
		public IPAddress SubnetMask
		{
			get { return this.subnetMask; }
			set { this.subnetMask = value; }
		}

		//デフォルトゲートウェイアドレス
		public IPAddress DefaultGW
		{
			get { return this.defaultGW; }
			set { this.defaultGW = value; }
		}

		//HTTPポート
		public int HttpPort
		{
			get { return this.httpPort; }
			set { this.httpPort = value; }
		}

		//FTPポート(コントロール用)
		public int FtpControlPort
		{
			get { return this.ftpControlPort; }
			set { this.ftpControlPort = value; }
		}

		//FTPポート(データ用)
		public int FtpDataPort
		{
			get { return this.ftpDataPort; }
			set { this.ftpDataPort = value; }
		}

		public int ControlPort
		{
			get { return this.controlPort; }
			set { this.controlPort = value; }
		}

		/// <summary>
		/// Not set in Initialize, so it starts false and keeps its value across later Initialize
		/// calls.
		/// </summary>
		public bool IsWideArea{ get; set; }

		//ファームウェアバージョン
		public uint FirmVersion
		{
            get { return this.firmVersion; }
			set { this.firmVersion = value; }
		}

        public string FirmVersionString
        {
            // Uses the top three bytes of firmVersion, most significant first, and ignores the
            // lowest; 0x01020300 gives 1.02.03, as the last two parts are zero-padded to two
            // digits.
            get { return String.Format("{0:D1}" + "." + "{1:D2}" + "." + "{2:D2}", Convert.ToByte((firmVersion >> 24) & 0x000000FF), Convert.ToByte((firmVersion >> 16) & 0x000000FF), Convert.ToByte((firmVersion >> 8) & 0x000000FF)); }
        }
    }
}
