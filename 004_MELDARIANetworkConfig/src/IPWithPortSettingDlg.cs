/*
 * Edits an IPv4 host address in four octet boxes plus a port number, and returns them through
 * HostAddress and PortNo when OK closes the dialog with DialogResult.OK. The caller passes the
 * connection targets already in use and the NIC address, and may preset HostAddress and PortNo
 * before showing the form. Each host-box edit runs CheckEntries, which enables OK only for a
 * well-formed octet set. Only if that passes, CheckValidHost runs and disables OK again when the
 * address is already in the collection or equals the NIC address.
 */
using System;
using System.ComponentModel;
using System.Net;
using System.Linq;
using System.Windows.Forms;
using MELDARIA.WPFHelper;

namespace MELDARIA.NetworkConfig {
	public partial class IPWithPortSettingDlg : Form {
		/// <summary>
		/// The four octet boxes in address order, so index 0 is the first octet, which CheckEntries
		/// checks under stricter rules.
		/// </summary>
		private MaskedTextBox[] m_aryHost;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public IPWithPortSettingDlg(TCPIPSettingCollection lstSettings, IPAddress nicAddress) {
			try {
				InitializeComponent();

				// プロパティ更新
				this.lstOthers = lstSettings;
				this.NICAddress = nicAddress;

				// MaskedTextBox群の初期化
				this.m_aryHost = new MaskedTextBox[] { this.m_tbHost1, this.m_tbHost2, this.m_tbHost3, this.m_tbHost4 };

				// 各部表示言語の修正
				this.m_btnOK.Enabled = false;
				this.Text = MELDARIA.WPFHelper.Properties.Resources.IP_SETTING;
				this.m_btnOK.Text = MELDARIA.WPFHelper.Properties.Resources.OK;
				this.m_btnCancel.Text = MELDARIA.WPFHelper.Properties.Resources.CANCEL;
			}
			catch (Exception e) {
				// Logs and rethrows, so a failed construction still reaches the caller.
				LoggingHelper.ErrorLog(e);
				throw e;
			}

		}

		#region プロパティ

		/// <summary>IPアドレスそのもの</summary>
		public IPAddress HostAddress { get; set; }

		/// <summary>ポート番号</summary>
		public ushort PortNo { get; set; }

		/// <summary>コンピュータの「NIC」に割り当てているアドレス</summary>
		private IPAddress NICAddress { get; set; }

		/// <summary>使用済みの「接続先」</summary>
		private TCPIPSettingCollection lstOthers { get; set; }

		#endregion

		#region フォームコントロールのイベント

		private void IPWithPortSettingDlg_Load(object sender, EventArgs e) {
			try {

				// IPアドレスの初期化
				if (this.HostAddress != null) {
					// Only done when the caller preset HostAddress; each address byte fills one
					// box in order.
					InitEntries(this.m_aryHost, this.HostAddress.GetAddressBytes());
				}

				// MaskedTextBoxを有効に
				foreach (MaskedTextBox tb in this.m_aryHost) {
					tb.Enabled = true;
				}

				// テキスト入力可能なコントロールであるならば、フォーカス許可
				foreach (MaskedTextBox mb in this.m_aryHost) {
					if (mb.Enabled) {
						mb.Focus();
						break;
					}
				}

				// エントリの記入チェック
				CheckEntries(this.m_aryHost);

				// IPアドレスの不正チェック
				if ( this.m_btnOK.Enabled ) {
					// Runs only after CheckEntries has enabled OK, because CheckValidHost
					// int.Parses every box and would throw on an empty or non-numeric one.
					CheckValidHost();
				}

				// ポート番号の初期化
				this.m_tbPortNo.Text = Convert.ToString(this.PortNo);

			}
			catch (Exception ex) {
				LoggingHelper.ErrorLog(ex);
			}
		}

		/// <summary>
		/// フォームがActiveになった際に、内容を編集可能にし、内容を全部選択状態にする
		/// </summary>
		private bool m_firstActvation = true;
		private void IPWithPortSettingDlg_Activated(object sender, System.EventArgs e) {
			try {
				// Runs once, so the port box is enabled and the boxes selected only on the first
				// activation, and later re-activations keep the user's selection.
				if (this.m_firstActvation) {
					this.m_firstActvation = false;

					// テキストボックスの内容の「全選択」、フォーカスのセット
					foreach (MaskedTextBox tb in this.m_aryHost) {
						if (tb.Enabled) {
							tb.SelectAll();
						}
					}
					foreach (MaskedTextBox mb in this.m_aryHost) {
						if (mb.Enabled) {
							mb.Focus();
							break;
						}
					}
					this.m_tbPortNo.Enabled = true;
					this.m_tbPortNo.SelectAll();
				}
			}
			catch (Exception ex) {
				LoggingHelper.ErrorLog(ex);
			}
		}

		/// <summary>OKボタン Click Event</summary>
		private void m_btnOK_Click(object sender, EventArgs e) {
			try {

				// IPアドレスの構築
				string sFormat = "{0}.{1}.{2}.{3}";
				// Each octet is parsed to int before being joined with dots, so spaces around the
				// box text do not reach IPAddress.Parse.
				string sHost = string.Format(
					sFormat,
					int.Parse(this.m_tbHost1.Text), int.Parse(this.m_tbHost2.Text), int.Parse(this.m_tbHost3.Text), int.Parse(this.m_tbHost4.Text));
				// An empty port, or one above 65535 (the five-digit mask admits up to 99999),
				// makes the port conversion below throw. The catch logs it and the dialog stays
				// open, with HostAddress already replaced.
				this.HostAddress = IPAddress.Parse(sHost);

				// ポート番号の変換
				ushort sPortNo = Convert.ToUInt16(this.m_tbPortNo.Text);
				this.PortNo = sPortNo;

				// OKに変更
				this.DialogResult = DialogResult.OK;

				// ダイアログは閉じる
				Close();

			}
			catch (Exception ex) {
				LoggingHelper.ErrorLog(ex);
			}
		}

		/// <summary>
		/// エントリにフォーカスが当たったら、編集しやすいように全選択する
		/// </summary>
		private void EnterFocus(object sender, EventArgs e) {
			try {
				TextBox textbox = sender as TextBox;
				if (( textbox != null )) {
					textbox.SelectAll();
				}

			}
			catch (Exception ex) {
				LoggingHelper.ErrorLog(ex);
			}
		}

		/// <summary>
		/// エントリからフォーカスが外れたら、全選択にする
		/// </summary>
		private void LeaveFocus(object sender, EventArgs e) {
			try {
				TextBox textbox = sender as TextBox;
				if (( textbox != null )) {
					textbox.SelectAll();
				}
			}
			catch (Exception ex) {
				LoggingHelper.ErrorLog(ex);
			}
		}

		/// <summary>
		/// エントリの中身が変更されたら、全エントリの状況を整理する
		/// </summary>
		private void OnTextChanged(object sender, EventArgs e) {
			try {
				MaskedTextBox mtb = sender as MaskedTextBox;
				if (this.m_aryHost.Contains(mtb)) {
					CheckEntries(this.m_aryHost);
					if (this.m_btnOK.Enabled) {
						CheckValidHost();
					}
				}
			}
			catch (Exception ex) {
				LoggingHelper.ErrorLog(ex);
			}
		}

		/// <summary>
		/// ドットキーが押された際に、TABキーが押されたように挙動する
		/// </summary>
		private void OnPreviewKeyDown(object sender, PreviewKeyDownEventArgs e) {
			try {
				// A period press moves focus to the next control in tab order, so typing "192.168"
				// walks from one octet box to the next.
				if (e.KeyValue == (int)Keys.OemPeriod) {
					SendKeys.Send("{TAB}");
				}
			}
			catch (Exception ex) {
				LoggingHelper.ErrorLog(ex);
			}
		}
		/// <summary>
		/// エントリが検証されたら
		/// </summary>
		private void OnValidating(object sender, CancelEventArgs e) {
		}

		#endregion


		#region String Entry表示用

		/// <summary>
		/// Strings to Entry
		/// </summary>
		public static void InitEntries(MaskedTextBox[] aryEntries, byte[] bEntries) {
			// Initializing...
			int i = 0;
			// Fills the boxes by position, so bEntries needs at least as many bytes as there are
			// boxes; a 4-byte IPv4 address fills the four octet boxes.
			foreach (MaskedTextBox mtBox in aryEntries) {
				mtBox.Text = bEntries[i].ToString();
				mtBox.SelectAll();
				i++;
			}
		}

		public static long GetValueOfIPAddress(IPAddress ipa) {
			byte[] b = ipa.GetAddressBytes();
			// The int from BitConverter (byte order per BitConverter.IsLittleEndian) is
			// sign-extended to long, and the mask keeps its low 32 bits, so the result is never
			// negative: bytes 255,255,255,255 give -1 as an int and 4294967295 here.
			return BitConverter.ToInt32(b, 0) & 0x0ffffffff;
		}

		/// <summary>
		/// IPアドレス構成要素が有効なキャラクタ数で、数字で構成されているかをチェック
		/// </summary>
		public static bool IsValidEntry(string sEntry, out int nResult) {
			return IsValidEntry(sEntry, 0, 255, out nResult);
		}

		public static bool IsValidEntry(string sEntry, int nMin, int nMax, out int nResult) {
			// Fails both on text that does not parse and on a value outside nMin..nMax inclusive;
			// for example "300" with 0..255 parses but returns false, with nResult set to 300.
			if (int.TryParse(sEntry, out nResult) &&(nResult >= nMin)&& (nResult <= nMax)){
				return true;
			}
			return false;
		}

		/// <summary>
		/// IPアドレス入力チェック
		/// </summary>
		public void CheckEntries(MaskedTextBox[] aryEntries) {
			// Starts true and any failing box clears it, so OK ends up enabled only when all boxes
			// pass.
			bool bValid = true;
			// 各エントリーに入力チェック
			int nResult;
			foreach (MaskedTextBox mtBox in aryEntries) {
				// 入力文字が１個以上あるか
				if (mtBox.Text.Length < 1) {
					bValid = false;
				}
					// Entry１に対しては、１～223、127以外
				else if (mtBox == aryEntries[0]) {
					// 1～223以内かどうか
					if (!IsValidEntry(mtBox.Text, 1, 223, out nResult)) {
						// The first octet must be 1 to 223, so 0 or 224 fail here, and 127 is
						// rejected separately below.
						bValid = false;
					}
					else {
						// 127ではないか
						if (nResult == 127) {
							bValid = false;
						}
					}
				}
					// 0～255
				else if (!IsValidEntry(mtBox.Text, 0, 255, out nResult)) {
					bValid = false;
				}
			}
			// OKボタン設定
			this.m_btnOK.Enabled = bValid;
		}

		/// <summary>
		/// Only ever disables OK and never enables it, so it has to follow CheckEntries, which sets
		/// the enabled state from scratch.
		/// </summary>
		private void CheckValidHost() {
			// HostAddress の構成
			string sFormat = "{0}.{1}.{2}.{3}";
			string sHost = string.Format(
				sFormat,
				int.Parse(this.m_tbHost1.Text), int.Parse(this.m_tbHost2.Text), int.Parse(this.m_tbHost3.Text), int.Parse(this.m_tbHost4.Text));
			IPAddress ip = IPAddress.Parse(sHost);

			bool bUsed = false;

			// 使用済みでのないか
			foreach (TCPIPSettingInfo ipSetting in lstOthers) {
				// Compares against every collection entry with no early exit; a single match marks
				// the address as taken.
				if (ipSetting.HostAddress.Equals(ip)) {
					bUsed = true;
				}
			}

			// コンピュータ使用中のIPか
			if ((this.NICAddress != null) && (this.NICAddress.Equals(ip))) {
				bUsed = true;
			}

			// 使用済みならば、OKボタンを使えなくする
			if (bUsed) {
				this.m_btnOK.Enabled = false;
			}

		}

		#endregion
	}
}
