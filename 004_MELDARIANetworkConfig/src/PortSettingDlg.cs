/*
 * Edits one port number and returns it through PortNo when OK closes the dialog with
 * DialogResult.OK. The caller may preset PortNo, and Load copies it into the box. The first
 * activation enables and focuses the box, and each text change enables OK only for a value from 1
 * to 65535.
 */
using System;
using System.Windows.Forms;
using MELDARIA.WPFHelper;

namespace MELDARIA.NetworkConfig {
	public partial class PortSettingDlg : Form {

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public PortSettingDlg() {
			try {
				InitializeComponent();

				// OKボタンの無効化
				this.m_btnOK.Enabled = false;

				// MaskedTextBoxのプロパティセット
				this.m_tbPortNo.PromptChar = ' ';

				// 各部表示言語の修正
				this.Text = MELDARIA.WPFHelper.Properties.Resources.IP_SETTING;
				this.m_btnOK.Text = MELDARIA.WPFHelper.Properties.Resources.OK;
				this.m_btnCancel.Text = MELDARIA.WPFHelper.Properties.Resources.CANCEL;

			}
			catch ( Exception e ) {
				LoggingHelper.ErrorLog( e );
				// Logs and rethrows, so a failed construction still reaches the caller.
				throw e;
			}
		}

		/// <summary>ポート番号</summary>
		public ushort PortNo { get; set; }

		#region フォームコントロールのイベント
		private void PortSettingDlg_Load( object sender, EventArgs e ) {
			try {
				// ポート番号の初期化
				this.m_tbPortNo.Text = Convert.ToString( this.PortNo );
			}
			catch ( Exception ex ) {
				LoggingHelper.ErrorLog( ex );
			}
		}

		/// <summary>
		/// フォームがActiveになった際に、内容を編集可能にし、内容を全部選択状態にする
		/// </summary>
		private bool m_firstActvation = true;
		private void PortSettingDlg_Activated( object sender, EventArgs e ) {
			try {
				if ( this.m_firstActvation ) {
					this.m_firstActvation = false;

					// The box starts disabled in the designer and is enabled here, once, on the
					// first activation.
					this.m_tbPortNo.Enabled = true;
					this.m_tbPortNo.SelectAll();
					this.m_tbPortNo.Focus();
				}
			}
			catch ( Exception ex ) {
				LoggingHelper.ErrorLog( ex );
			}
		}

		/// <summary>ポート番号入力欄の入力された際に</summary>
		private void m_tbPortNo_TextChanged( object sender, EventArgs e ) {
			try {
				ushort usResult = 0;
				// Re-evaluated on every edit: "0" fails the range check and "70000" fails ushort
				// parsing, so only 1..65535 enables OK.
				this.m_btnOK.Enabled = IsValidEntry( this.m_tbPortNo.Text, 1, 65535, out usResult );
			}
			catch ( Exception ex ) {
				LoggingHelper.ErrorLog( ex );
			}
		}

		/// <summary>ポート番号入川欄からフォーカスが失われた</summary>
		private void m_tbPortNo_Leave( object sender, EventArgs e ) {
			try {
				this.m_tbPortNo.SelectAll();
			}
			catch ( Exception ex ) {
				LoggingHelper.ErrorLog( ex );
			}
		}

		/// <summary>OKボタン Click Event</summary>
		private void m_btnOK_Click( object sender, EventArgs e ) {
			// OK is enabled only for 1..65535, so the conversion is expected to succeed; any
			// exception is logged and the dialog stays open.
			try {

				// ポート番号の変換
				ushort sPortNo = Convert.ToUInt16( this.m_tbPortNo.Text );
				this.PortNo = sPortNo;

				// OKに変更
				this.DialogResult = DialogResult.OK;

				// ダイアログは閉じる
				Close();

			}
			catch ( Exception ex ) {
				LoggingHelper.ErrorLog( ex );
			}
		}
		#endregion

		/// <summary>
		/// ポート番号入力値が有効なキャラクタ数で、数字で構成されているかをチェック
		/// </summary>
		public static bool IsValidEntry( string sEntry, int nMin, int nMax, out ushort nResult ) {
			// With the caller's bounds of 1..65535, ushort.TryParse already rejects negatives and
			// values above 65535, so nMin is what rejects 0.
			if ( ushort.TryParse( sEntry, out nResult ) && ( nResult >= nMin ) && ( nResult <= nMax ) ) {
				return true;
			}
			return false;
		}
	}
}
