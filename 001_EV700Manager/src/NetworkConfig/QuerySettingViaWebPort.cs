/*
 * Asks a device's built-in web server for a number held on its settings page and reports the
 * outcome once through a callback. The constructor reads the stored credentials and passes them to
 * Create, which starts an asynchronous HTTP download with Basic authentication and arms a connect
 * timer. Either the download completion or the timer timeout reports first. The callback field is
 * cleared after its first use, so later reports do nothing. On success the callback gets the
 * queried address, the number parsed from the page and true; on failure it gets null, 0 and false.
 */
using System;
using System.Text;
using System.Net;
using System.Diagnostics;
using System.Windows;
using System.Windows.Threading;
using MELDARIA.WPFHelper;
using MELDARIA.IPConfigHelper;

namespace EV700Manager.NetworkConfig
{
	//--------------------------------------------------
	/// <summary>
	/// ウェブポートからの問い合わせクラス
	/// </summary>
	//--------------------------------------------------
	internal class QuerySettingViaWebPort
	{
        //--------------------------------------------------
        /// <summary>
        ///  タイマーキー列挙型
        /// </summary>
        //--------------------------------------------------
        public enum TIMERKEY
        {
            CONNECT,
            RECEIVE,
        }

        //--------------------------------------------------
        /// <summary>
		/// デリゲートリターン
        /// arg1:IPAddress
        /// arg2:WEBポート番号
        /// arg3:成功したか？
        /// </summary>
        //--------------------------------------------------
        Action<IPAddress, ushort, bool> m_dlgResult;

		//--------------------------------------------------
		/// <summary>
		/// タイムアウトタイマー
		/// </summary>
		//--------------------------------------------------
		private TimerHelper m_tmout;

		//--------------------------------------------------
		/// <summary>
		///  IPAddress プロパティ(get)
		/// </summary>
		//--------------------------------------------------
		public IPAddress HostAddress { get; private set; }

		//--------------------------------------------------
		/// <summary>
		/// バージョン プロパティ(get)
		/// </summary>
		//--------------------------------------------------
		public uint VersionNo { get; private set; }

		//--------------------------------------------------
		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="hostAddress">IPAddress</param>
		/// <param name="webPortNo">WEBポート番号</param>
		/// <param name="dlgResult">実行結果デリゲート</param>
		//--------------------------------------------------
		public QuerySettingViaWebPort(IPAddress hostAddress, ushort webPortNo, Action<IPAddress, ushort, bool> dlgResult)
		{
			try
			{
				// The credentials come from application settings, and 5000 is passed as the
				// connect timeout for the timer.
				this.Create(hostAddress, webPortNo, Properties.Settings.Default.WebUserName, Properties.Settings.Default.WebPassword, dlgResult, 5000);
			}
			catch (Exception ex)
			{
				LoggingHelper.ErrorLog(ex);
				throw ex;
			}
		}

		//--------------------------------------------------
		/// <summary>
		/// インスタンス作成
		/// </summary>
		/// <param name="hostAddress">IPAddress</param>
		/// <param name="webPortNo">WEBポート番号</param>
		/// <param name="userName">ユーザー名</param>
		/// <param name="passWord">パスワード</param>
		/// <param name="dlgResult">実行結果デリゲート</param>
		/// <param name="nConnectTimeOut">接続タイムアウト管理時間</param>
		//--------------------------------------------------
		void Create(IPAddress hostAddress, ushort webPortNo, String userName, String passWord, Action<IPAddress, ushort, bool> dlgResult, int nConnectTimeOut)
		{
			this.VersionNo = 0;
			this.HostAddress = hostAddress;
			// The callback is kept in a field so that the completion handler, the timeout and
			// NotifyError can all reach it and clear it.
			this.m_dlgResult = dlgResult;

			//HTMLから取りにいく。
			WebClient web = new WebClient();
			// The header value is the Base64 form of the text "user:password" in ASCII, as the
			// HTTP Basic scheme defines; ASCII encoding turns any non-ASCII character into '?'.
			web.Headers[HttpRequestHeader.Authorization] = "Basic " + Convert.ToBase64String(System.Text.Encoding.ASCII.GetBytes(string.Format("{0}:{1}", userName, passWord)));
			Uri uri = new Uri(String.Format("http://{0}:{1}/{2}", this.HostAddress.ToString(), webPortNo, "RightItemFrame_DevSet.html"));
			try
			{
				// The host address is passed as the user state, so the completion handler gets it
				// back as e.UserState.
				web.DownloadDataAsync(uri, hostAddress);
				web.DownloadDataCompleted += new DownloadDataCompletedEventHandler(client_DownloadDataCompleted);
				this.m_tmout = new TimerHelper();
				this.m_tmout.RegisterTimer(TIMERKEY.CONNECT, OnConnectTimeout);
				// The CONNECT key registered here is the key that OnConnectTimeout later stops
				// through the timer's Tag.
				this.m_tmout.Start(TIMERKEY.CONNECT, nConnectTimeOut);
			}
			catch (Exception ex)
			{
				LoggingHelper.ErrorLog(ex);
				throw ex;
			}
		}

		//--------------------------------------------------
		/// <summary>
		/// 接続応答
		/// </summary>
		/// <param name="sender">結果の送信元オブジェクトです。</param>
		/// <param name="e">ダウンロード結果</param>
		//--------------------------------------------------
		void client_DownloadDataCompleted(Object sender, DownloadDataCompletedEventArgs e)
		{
			try
			{
				// The timer is stopped first so that a late timeout does not fire after the
				// response has arrived.
				this.m_tmout.Stop(TIMERKEY.CONNECT);
				// e.Result throws if the download failed or was cancelled, and the catch below
				// turns that into a failure report.
				string html = System.Text.Encoding.UTF8.GetString(e.Result);
				string command = null;
				int index = html.IndexOf("name=\"DeviceCtrlTx\"");
				if (index >= 0)
				{
					index = html.IndexOf("value=", index);
					if (index >= 0)
					{

						// For a page containing name="DeviceCtrlTx" value="10001", start is the
						// index of the opening quote, end is the index of the next quote, and
						// command becomes "10001".
						int start = html.IndexOf("\"", index + "value=".Length);
						if (start >= 0)
						{
							int end = html.IndexOf("\"", start + 1);
							// If there is no closing quote, end is -1 and Substring throws, which
							// the catch reports as a failure.
							command = html.Substring(start + 1, end - (start + 1));
							if (m_dlgResult != null)
							{
								// Convert.ToUInt16 throws on text that is not a number or is above
								// 65535, and that exception also ends in the catch.
								m_dlgResult(e.UserState as IPAddress, Convert.ToUInt16(command), true);
								m_dlgResult = null;
							}
						}
					}
				}
				// Both outcomes reach this point. After a success the callback is already null, so
				// NotifyError does nothing. When a marker is missing, this is the failure report.
				Trace.TraceError("Message : {0}", html);
				this.NotifyError();
			}
			catch (Exception ex)
			{
				LoggingHelper.ErrorLog(ex);
				this.NotifyError();
			}
		}

		//--------------------------------------------------
		/// <summary>
		/// エラーを通知する
		/// </summary>
		//--------------------------------------------------
		void NotifyError()
		{
			if (m_dlgResult != null)
			{
				m_dlgResult(null, 0, false);
				// Clearing the callback means it is called at most once, whichever path reports
				// first.
				m_dlgResult = null;
			}
		}

		//--------------------------------------------------
		/// <summary>
		///  【タイムアウト】接続要求
		/// </summary>
		/// <param name="sender">送信元</param>
		/// <param name="e">イベント情報</param>
		//--------------------------------------------------
		void OnConnectTimeout(object sender, EventArgs e)
		{
			try
			{
				DispatcherTimer tm = sender as DispatcherTimer;
				if (tm != null)
				{
					// The Tag holds the key the timer was started with.
					this.m_tmout.Stop(tm.Tag);
				}
			}
			catch (Exception ex)
			{
				LoggingHelper.ErrorLog(ex);
			}
			finally
			{
				// The finally block reports the failure even if stopping the timer throws. If the
				// download has already reported, this call has no effect.
				this.NotifyError();
			}
		}
	}
}
