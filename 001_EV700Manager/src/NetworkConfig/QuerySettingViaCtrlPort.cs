/*
 * Queries a networked device over its TCP control port by sending up to three ASCII commands in
 * turn, each one only after the previous reply is accepted. Each constructor passes a different
 * result delegate type, which selects one of three Create overloads, and the delegate that is set
 * decides how far the exchange runs: the first stops once CCS is acknowledged, the second once CFV
 * returns a version, and the third once CPN returns FTP ports. Connection, reply parsing and the
 * timeouts all end either in a success call or in NotifyError, and every delegate is cleared after
 * it is called. If a connect fails while Retry is set, the control port is fetched through
 * QuerySettingViaWebPort and the connection is tried once more.
 */
using System;
using System.Text;
using System.Globalization;
using System.Net;
using System.Windows;
using System.Windows.Threading;
using MELDARIA.WPFHelper;
using MELDARIA.IPConfigHelper;

namespace EV700Manager.NetworkConfig
{
	//--------------------------------------------------
	/// <summary>
	/// TCPポートからの問い合わせクラス
	/// </summary>
	//--------------------------------------------------
	internal class QuerySettingViaCtrlPort
	{
		//--------------------------------------------------
		/// <summary>
		///  接続状態列挙型
		/// </summary>
		//--------------------------------------------------
		private enum CtrlPhase
		{
			/// <summary>
			/// m_phase starts here because OffLine is the enum's default value; a reply that
			/// arrives in OffLine or Idle matches no case in ProcessReceive and is handled as a
			/// failure.
			/// </summary>
			OffLine,
			Idle,
			WaitCCSRep,
			WaitCFVRep,
			WaitCPNRep,
		}
        //--------------------------------------------------
        /// <summary>
        ///  タイマーキー列挙型
        /// </summary>
        //--------------------------------------------------
        public enum TIMERKEY
        {
            /// <summary>
            /// Keys under which Create registers the connect and receive timeout handlers in
            /// m_tmout.
            /// </summary>
            CONNECT,
            RECEIVE,
        }

		//--------------------------------------------------
		/// <summary>
		/// TCPアクセス用
		/// </summary>
		//--------------------------------------------------
		TCPAsyncClient m_client;

		//--------------------------------------------------
		/// <summary>
		/// デリゲートリターン
		/// arg1:IPAddress
		/// arg2:制御ポート番号
		/// arg3:成功したか？
		/// </summary>
		//--------------------------------------------------
		private Action<IPAddress, int, bool> m_dlgResultShort;

		//--------------------------------------------------
		/// <summary>
		/// デリゲートリターン
		/// arg1:バージョン番号
		/// arg2:制御ポート番号
		/// arg3:成功したか？
		/// </summary>
		//--------------------------------------------------
		private Action<uint, ushort, bool> m_dlgResultVersion;

		//--------------------------------------------------
		/// <summary>
		/// デリゲートリターン
		/// arg1:QuerySettingViaCtrlPort
		/// arg2:成功したか？
		/// </summary>
		//--------------------------------------------------
		private Action<QuerySettingViaCtrlPort, bool> m_dlgResultFull;

		//--------------------------------------------------
		/// <summary>
		/// タイムアウトタイマー
		/// </summary>
		//--------------------------------------------------
		private TimerHelper m_tmout;

		//--------------------------------------------------
		/// <summary>
		/// 状態
		/// </summary>
		//--------------------------------------------------
		private CtrlPhase m_phase;

		//--------------------------------------------------
		/// <summary>
		///  IPConfigHelper.TOAIPCFG
		/// </summary>
		//--------------------------------------------------
		public TOAIPCFG m_meldariaIPCFG;

		//--------------------------------------------------
		/// <summary>
		///  IPAddress プロパティ(get)
		/// </summary>
		//--------------------------------------------------
		public IPAddress HostAddress { get; private set; }

            //--------------------------------------------------
            /// <summary>
            /// 制御ポートNo プロパティ(get)
            /// </summary>
            //--------------------------------------------------
            public Int32 PortNo { get; private set; }

		//--------------------------------------------------
		/// <summary>
		///  WEBポートNo プロパティ(set/get)
		/// </summary>
		//--------------------------------------------------
		ushort WebPortNo { get; set; }

		//--------------------------------------------------
		/// <summary>
		/// バージョンNo プロパティ(get)
		/// </summary>
		//--------------------------------------------------
		public uint VersionNo { get; private set; }

		//--------------------------------------------------
		/// <summary>
		/// バージョン表示　プロパティ(get)
		/// </summary>
		//--------------------------------------------------
		public string VersionString { get; private set; }

		//--------------------------------------------------
		/// <summary>
		/// TOAIPCFG結果　プロパティ(get)
		/// </summary>
		//--------------------------------------------------
		public TOAIPCFG ResultConfig
		{
			get
			{
				// When built from a TOAIPCFG, that same object is returned, including any FTP
				// ports filled in from the CPN reply; otherwise a new object is made from the host
				// and control port on every read.
				if (this.m_meldariaIPCFG != null)
				{
					return m_meldariaIPCFG;
				}
				else
				{
					// Convert.ToUInt16 throws OverflowException if PortNo is outside 0–65535.
					return new TOAIPCFG(this.HostAddress) { ControlPort = Convert.ToUInt16(this.PortNo) };
				}
			}
		}

		//--------------------------------------------------
		/// <summary>
		/// リトライ有り　プロパティ(set/get)
		/// </summary>
		//--------------------------------------------------
		bool Retry { get; set; }

		//--------------------------------------------------
		/// <summary>
		/// コンストラクタ
		/// </summary>
		//--------------------------------------------------
		public QuerySettingViaCtrlPort(IPAddress ipAddress, int portNo, Action<IPAddress, int, bool> dlgResult)
		{
			try
			{
				// The delegate type selects the short Create overload, and 5000 is handed to
				// TimerHelper.Start as the connect timeout.
				this.Create(ipAddress, portNo, dlgResult, 5000);
			}
			catch (Exception ex)
			{
				LoggingHelper.ErrorLog(ex);
				// Construction errors are logged and rethrown, so they reach the caller as
				// exceptions rather than through the delegate.
				throw ex;
			}
		}

		//--------------------------------------------------
		/// <summary>
		/// コンストラクタ
		/// </summary>
		//--------------------------------------------------
		public QuerySettingViaCtrlPort(IPAddress ipAddress, int portNo, int webPortNo, Action<uint, ushort, bool> dlgResult)
		{
			try
			{
				// The delegate type selects the version overload, so the exchange stops after the
				// CFV reply; Retry is set only after Create has already begun connecting.
				this.Create(ipAddress, portNo, webPortNo, dlgResult, 5000);
				//リトライ可能にしておく。TCPパケットが流れてこないようにしたため
				this.Retry = true;
			}
			catch (Exception ex)
			{
				LoggingHelper.ErrorLog(ex);
				throw ex;
			}
		}

		//--------------------------------------------------
		/// <summary>
		/// コンストラクタ
		/// </summary>
		//--------------------------------------------------
		public QuerySettingViaCtrlPort(TOAIPCFG meldariaIPCFG, Action<QuerySettingViaCtrlPort, bool> dlgResult)
		{
			try
			{
				//web経由の取得データを保持するデータ作っておく。
				this.m_meldariaIPCFG = meldariaIPCFG;

				//リトライ可能にしておく。TCPパケットが流れてこないようにしたため
				this.Retry = true;
				// m_meldariaIPCFG must be assigned before this call because the full Create reads
				// its WEBPort; Retry is set first so that a failed connect can fall back to the
				// web-port query.
				this.Create(meldariaIPCFG.HostAddress, (int)meldariaIPCFG.ControlPort, dlgResult, 5000);
			}
			catch (Exception ex)
			{
				LoggingHelper.ErrorLog(ex);
				throw ex;
			}
		}
		//--------------------------------------------------
		/// <summary>
		/// インスタンス作成（ショート）(EV-700_NetWorkSetting)
		/// </summary>
		/// <param name="ipHostAddress">IPアドレス</param>
		/// <param name="portNo">ポート番号</param>
		/// <param name="dlgResult">処理結果デリゲート</param>
		/// <param name="nConnectTimeOut">タイムアウト監理時間</param>
		//--------------------------------------------------
		void Create(IPAddress ipHostAddress, int portNo, Action<IPAddress, int, bool> dlgResult, int nConnectTimeOut)
		{
			// Reset to 0 because ProcessReceive builds the version by shifting parts into this
			// value.
			this.VersionNo = 0;
			this.HostAddress = ipHostAddress;
            this.PortNo = portNo;
			// Only this delegate is set, so ProcessReceive ends the exchange right after the CCS
			// acknowledgement.
			this.m_dlgResultShort = dlgResult;

			// ProcessClose becomes the client's close callback, and ProcessConnect runs when the
			// connect attempt finishes.
			this.m_client = new TCPAsyncClient(ProcessClose);
			this.m_client.BeginConnect(new IPEndPoint(ipHostAddress, portNo), ProcessConnect);
			this.m_tmout = new TimerHelper();
			this.m_tmout.RegisterTimer(TIMERKEY.CONNECT, OnConnectTimeout);
			this.m_tmout.RegisterTimer(TIMERKEY.RECEIVE, OnReceiveTimeout);
			// Only the connect timer starts here; the receive timer is started in ProcessConnect
			// after CCS is sent.
			this.m_tmout.Start(TIMERKEY.CONNECT, nConnectTimeOut);
		}

		//--------------------------------------------------
		/// <summary>
		/// インスタンス作成（ロング）(EV-700_NetWorkSetting)
		/// </summary>
		/// <param name="ipHostAddress">IPアドレス</param>
		/// <param name="portNo">ポート番号</param>
		/// <param name="webPortNo">Webポート番号</param>
		/// <param name="dlgResult">処理結果デリゲート</param>
		/// <param name="nConnectTimeOut">タイムアウト監理時間</param>
		//--------------------------------------------------
		void Create(IPAddress ipHostAddress, int portNo, int webPortNo, Action<uint, ushort, bool> dlgResult, int nConnectTimeOut)
		{
			this.VersionNo = 0;
			this.HostAddress = ipHostAddress;
            this.PortNo = portNo;
			// Convert.ToUInt16 throws OverflowException outside 0–65535; this port is used only if
			// the connect fails and the web-port query runs.
			this.WebPortNo = Convert.ToUInt16(webPortNo);
			this.m_dlgResultVersion = dlgResult;

			this.m_client = new TCPAsyncClient(ProcessClose);
			this.m_client.BeginConnect(new IPEndPoint(ipHostAddress, portNo), ProcessConnect);
			this.m_tmout = new TimerHelper();
			this.m_tmout.RegisterTimer(TIMERKEY.CONNECT, OnConnectTimeout);
			this.m_tmout.RegisterTimer(TIMERKEY.RECEIVE, OnReceiveTimeout);
			this.m_tmout.Start(TIMERKEY.CONNECT, nConnectTimeOut);
		}

		//--------------------------------------------------
		/// <summary>
		/// インスタンス作成（フル）(TOC008_Main)
		/// </summary>
		/// <param name="ipHostAddress">IPアドレス</param>
		/// <param name="portNo">ポート番号</param>
		/// <param name="dlgResult">処理結果デリゲート</param>
		/// <param name="nConnectTimeOut">タイムアウト監理時間</param>
		//--------------------------------------------------
		void Create(IPAddress ipHostAddress, int portNo, Action<QuerySettingViaCtrlPort, bool> dlgResult, int nConnectTimeOut)
		{
			this.VersionNo = 0;
			this.HostAddress = ipHostAddress;
            this.PortNo = portNo;
			// Reads the web port from the configuration object, so the constructor must set
			// m_meldariaIPCFG first; a null there throws.
			this.WebPortNo = this.m_meldariaIPCFG.WEBPort;
			this.m_dlgResultFull = dlgResult;

			this.m_client = new TCPAsyncClient(ProcessClose);
			this.m_client.BeginConnect(new IPEndPoint(ipHostAddress, portNo), ProcessConnect);
			this.m_tmout = new TimerHelper();
			this.m_tmout.RegisterTimer(TIMERKEY.CONNECT, OnConnectTimeout);
			this.m_tmout.RegisterTimer(TIMERKEY.RECEIVE, OnReceiveTimeout);
			this.m_tmout.Start(TIMERKEY.CONNECT, nConnectTimeOut);
		}

		//--------------------------------------------------
		/// <summary>
		/// エラーを通知する
		/// </summary>
		//--------------------------------------------------
		void NotifyError()
		{
			// Each delegate is cleared after its call, so a second failure path (a timeout
			// followed by a close, for example) reports nothing more to a delegate already
			// notified.
			if (m_dlgResultShort != null)
			{
                m_dlgResultShort(this.HostAddress, this.PortNo, false);
				m_dlgResultShort = null;
			}
			if (m_dlgResultVersion != null)
			{
				// Version mode reports zero for both the version and the port on failure.
				m_dlgResultVersion(0, 0, false);
				m_dlgResultVersion = null;
			}
			if (m_dlgResultFull != null)
			{
				m_dlgResultFull(this, false);
				m_dlgResultFull = null;
			}
		}

		//--------------------------------------------------
		/// <summary>
		/// WEBポートから取ってきたポート番号で、command取る。
		/// </summary>
		/// <param name="hostAddress">IPAddress</param>
		/// <param name="controlPort">制御ポート</param>
		/// <param name="success">取得できたか。</param>
		//--------------------------------------------------
		void DoResultGetControlPort(IPAddress hostAddress, ushort controlPort, bool success)
		{
			// Callback from QuerySettingViaWebPort: on success the learned port replaces PortNo
			// and the same client connects again with a fresh TimerHelper, since the earlier one
			// was closed when the first connect failed; Retry is already false, so another failed
			// connect goes straight to NotifyError.
			if (success)
			{
				this.PortNo = controlPort;

				this.m_client.BeginConnect(new IPEndPoint(hostAddress, controlPort), this.ProcessConnect);
				this.m_tmout = new TimerHelper();
				this.m_tmout.RegisterTimer(TIMERKEY.CONNECT, OnConnectTimeout);
				this.m_tmout.RegisterTimer(TIMERKEY.RECEIVE, OnReceiveTimeout);
				this.m_tmout.Start(TIMERKEY.CONNECT, 5000);
			}
			else
			{
				NotifyError();
			}
		}

		//--------------------------------------------------
		/// <summary>
		/// Client_Connect
		/// </summary>
		/// <param name="client">接続元クライアント</param>
		/// <param name="bSuccess">接続できたか。</param>
		//--------------------------------------------------
		public void ProcessConnect(TCPAsyncClient client, bool bSuccess)
		{
			// Set only when this attempt is final and failed, so the finally block reports it; the
			// web-port fallback leaves it false because that query reports later through
			// DoResultGetControlPort.
			bool bHandled = false;
			try
			{
				this.m_tmout.Stop(TIMERKEY.CONNECT);
				if (bSuccess)
				{
					// The receive is posted before CCS is sent so a handler is in place for the
					// reply, reading up to 1024 bytes.
					client.BeginReceive(1024, this.ProcessReceive);
					client.BeginSend(System.Text.Encoding.ASCII.GetBytes("CCS\r\n"), null);
					this.m_phase = CtrlPhase.WaitCCSRep;
					// ProcessReceive stops this timer when the first reply arrives.
					this.m_tmout.Start(TIMERKEY.RECEIVE, 5000);
				}
				else
				{
					this.m_tmout.Close();
					client.Close();
					if (Retry)
					{
						// The query object is not kept; it reports back through
						// DoResultGetControlPort, and clearing Retry lets this fallback happen at
						// most once.
						new QuerySettingViaWebPort(this.HostAddress, this.WebPortNo, DoResultGetControlPort);
						this.Retry = false;
					}
					else
					{
						bHandled = true;
					}
				}
			}
			catch (Exception ex)
			{
				LoggingHelper.ErrorLog(ex);
				// Any exception here counts as a final failure.
				bHandled = true;
			}
			finally
			{
				if (bHandled)
				{
					this.NotifyError();
				}
			}
		}

		//--------------------------------------------------
		/// <summary>
		/// Client_Close
		/// </summary>
		/// <param name="client">切断したクライアント</param>
		//--------------------------------------------------
		public void ProcessClose(TCPAsyncClient client)
		{
			try
			{
				// Closing the timers keeps a pending timeout from firing after the link is gone;
				// NotifyError runs even if Close throws and does nothing for delegates a success
				// path has already cleared.
				this.m_tmout.Close();
			}
			catch (Exception ex)
			{
				LoggingHelper.ErrorLog(ex);
			}
			finally
			{
				this.NotifyError();
			}
		}

		//--------------------------------------------------
		/// <summary>
		/// Client_Receive
		/// </summary>
		/// <param name="client">受信したクライアント</param>
		/// <param name="aryReceiveData">受信データ</param>
		//--------------------------------------------------
		public void ProcessReceive(TCPAsyncClient client, byte[] aryReceiveData)
		{
			try
			{
				this.m_tmout.Stop(TIMERKEY.RECEIVE);

				// The whole buffer is decoded as ASCII; each phase inspects only the leading
				// characters.
				string strRecBuffer = Encoding.ASCII.GetString(aryReceiveData);
				bool bHandled = false;
				switch (this.m_phase)
				{
					case CtrlPhase.WaitCCSRep:
						//ACCS_{GPW}<CR><LF>
						//※正常の場合
						//RCCS_{GPW}<CR><LF>
						//他機器からロック中
						if (strRecBuffer.Length > 0)
						{
							// Any reply starting with 'A' is accepted; an 'R' reply (locked by
							// another device, per the notes above) or an empty buffer leaves
							// bHandled false and ends in NotifyError.
							if (strRecBuffer[0] == 'A')
							{
								if (this.m_dlgResultShort != null)
								{
									this.m_phase = CtrlPhase.Idle;
									bHandled = true;
									// The link is dropped before the delegate is called, and the
									// delegate is then cleared so a later NotifyError finds
									// nothing to report.
									client.Disconnect();
									this.m_dlgResultShort(this.HostAddress, this.PortNo, true);
									this.m_dlgResultShort = null;
								}
								else
								{
									// Version and full modes go on to CFV.
									client.BeginSend(Encoding.ASCII.GetBytes("CFV\r\n"), null);
									this.m_phase = CtrlPhase.WaitCFVRep;
									bHandled = true;
								}
							}
						}
						break;
					case CtrlPhase.WaitCFVRep:
						string command;
						string[] vers;
						//RFV 01.01.00.01<CR><LF>
						//※異常時
						//AFV<CR><LF>
						if (strRecBuffer.Length > 0)
						{
							// Substring(0, 3) throws on replies shorter than three characters, and
							// the catch block then disconnects and reports an error; "AFV" is not
							// "RFV", so bHandled stays false.
							command = strRecBuffer.Substring(0, 3);
							if (command.CompareTo("RFV") == 0)
							{
								this.VersionString = strRecBuffer.Substring(4).TrimEnd(new char[] { '\r', '\n' });
								//表示用変数のフォーマット設定
								vers = this.VersionString.Split('.');
								foreach (string ver in vers)
								{
									this.VersionNo <<= 8;
									this.VersionNo += Convert.ToUInt32(ver);
								}
								// A three-part version such as "1.2.3" is padded to 0x01020300 to
								// line up with four-part values; only one byte is added whatever
								// the part count.
								if (vers.Length < 4)
								{
									this.VersionNo <<= 8;
								}
								if (this.m_dlgResultVersion != null)
								{
									this.m_phase = CtrlPhase.Idle;
									bHandled = true;
									client.Disconnect();
									this.m_dlgResultVersion(this.VersionNo, Convert.ToUInt16(this.PortNo), true);
									this.m_dlgResultVersion = null;
								}
								else
								{
									// Full mode goes on to CPN to read the FTP ports.
									client.BeginSend(Encoding.ASCII.GetBytes("CPN\r\n"), null);
									this.m_phase = CtrlPhase.WaitCPNRep;
									bHandled = true;
								}
							}
						}
						break;

					case CtrlPhase.WaitCPNRep:
						string command2;
						string portdata;
						string[] porttbl;
						//RPN 0000,0014,0015 <CR> <LF>    
						//操作可能(待ち受け中)
						//RPN <CR> <LF>                    
						//操作可能(接続せず)
						//RPN 0000,****,**** <CR> <LF>     
						//操作可能(接続無効中)
						//ANG <CR> <LF>           
						//操作不可(動作モード=ミキサー拡張モード)
						//RPN 0000,0014,0015 <CR> <LF>    
						if (strRecBuffer.Length > 0)
						{
							// Only "RPN" is accepted; "ANG" (mixer extension mode, per the notes
							// above) leaves bHandled false and ends in an error.
							command2 = strRecBuffer.Substring(0, 3);
							if (command2.CompareTo("RPN") == 0)
							{
								// For "RPN 0000,0014,0015" porttbl holds "0000", "0014" and
								// "0015"; a bare "RPN" reply gives one empty entry, and the ports
								// stay unchanged.
								portdata = strRecBuffer.Substring(4).TrimEnd(new char[] { '\r', '\n' });
								porttbl = portdata.Split(',');
								if (porttbl.Length >= 3)//ポートがFTPでないといけないけど・・・
								{
									ushort ftpCtrlPort;
									ushort ftpDataPort;
									// The ports are parsed as hexadecimal, so "0014" becomes 20
									// and "0015" becomes 21; "****" fails TryParse and leaves the
									// existing FTP port in place.
									if (ushort.TryParse(porttbl[1], NumberStyles.HexNumber, CultureInfo.InvariantCulture, out ftpCtrlPort))
									{
										this.m_meldariaIPCFG.FTPControlPort = ftpCtrlPort;
									}
									if (ushort.TryParse(porttbl[2], NumberStyles.HexNumber, CultureInfo.InvariantCulture, out ftpDataPort))
									{
										this.m_meldariaIPCFG.FTPDataPort = ftpDataPort;
									}
								}
								// Any "RPN" reply counts as success even when no port was parsed.
								this.m_phase = CtrlPhase.Idle;
								bHandled = true;
								client.Disconnect();
								if (this.m_dlgResultFull != null)
								{
									// Stores the control port actually used, which after a retry
									// is the one learned through the web port.
									this.m_meldariaIPCFG.ControlPort = Convert.ToUInt16(this.PortNo);
									this.m_dlgResultFull(this, true);
									this.m_dlgResultFull = null;
								}
							}
						}
						break;
				}
				//。。NGの時
				if (!bHandled)
				{
					// Any reply not accepted above, whether a wrong prefix or an unexpected phase,
					// closes the link and reports failure.
					client.Disconnect();
					this.NotifyError();
				}
			}
			catch (Exception ex)
			{
				LoggingHelper.ErrorLog(ex);
				client.Disconnect();
				this.NotifyError();
			}
		}

		//--------------------------------------------------
		/// <summary>
		/// 【タイムアウト】接続要求
		/// </summary>
		/// <param name="sender">送信元</param>
		/// <param name="e">イベント情報</param>
		//--------------------------------------------------
		void OnConnectTimeout(object sender, EventArgs e)
		{
			try
			{
				// The handler needs the sender to be a DispatcherTimer whose Tag names the timer
				// to stop; if it is not, nothing is stopped, but NotifyError still runs.
				DispatcherTimer tm = sender as DispatcherTimer;
				if (tm != null)
				{
					this.m_tmout.Stop(tm.Tag);
					// Closing the client abandons the pending connect, and the finally block
					// reports the timeout.
					this.m_client.Close();
				}
			}
			catch (Exception ex)
			{
				LoggingHelper.ErrorLog(ex);
			}
			finally
			{
				this.NotifyError();
			}
		}

		//--------------------------------------------------
		/// <summary>
		/// 【タイムアウト】受信完了待ち
		/// </summary>
		/// <param name="sender">送信元</param>
		/// <param name="e">イベント情報</param>
		//--------------------------------------------------
		void OnReceiveTimeout(object sender, EventArgs e)
		{
			try
			{
				DispatcherTimer tm = sender as DispatcherTimer;
				if (tm != null)
				{
					this.m_tmout.Stop(tm.Tag);
					// Close is called only while a connection is still open; the failure is
					// reported either way.
					if (this.m_client.Connected)
					{
						this.m_client.Close();
					}
				}
			}
			catch (Exception ex)
			{
				LoggingHelper.ErrorLog(ex);
			}
			finally
			{
				this.NotifyError();
			}
		}
	}
}
