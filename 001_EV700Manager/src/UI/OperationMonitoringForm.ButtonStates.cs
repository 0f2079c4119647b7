/*
 * Keeps the operation monitoring screen in step with the device state held in
 * TargetStatus.Instance. The timer tick calls btnEnable. While the device is online, btnEnable
 * runs one method per button, each switching on OperateMode and then Status to enable or disable
 * one control. It then advances the broadcast request states (RequestEmgStatus, RequestBrcStatus,
 * RequestBrcNumber) that the button handlers share. DispStatus and DispStatus2 write the mode,
 * status and detail labels and colour the combined status panel, and CheckMaintenunceModeBtnEnable
 * reads the label text DispStatus writes. The file also exports the history grid to CSV and
 * handles selection and key input on the program grid.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using EV700Manager.Common;
using EV700Manager.DataManagementUnit;
using EV700Manager.FileManagementUnit;
using EV700Manager.Properties;
using EV700Manager.Language;
//
// 動作監視フォーム
//
namespace EV700Manager.UI
{
	///<summary>
	/// 動作監視フォームクラス
	///</summary>
	public partial class OperationMonitoringForm : SubCtrlBase
	{
		/// <summary>
		/// 「CSV出力」ボタン
		/// </summary>
		void btnHistoryOutputCSV_Click(object sender, EventArgs e)
		{
			bool ret = false;
			string fName = string.Empty;
			List<DataManagementUnit.LogItem> logPool = new List<EV700Manager.DataManagementUnit.LogItem>();

			// ダイアログを表示する
			using (SaveFileDialog dialog = new SaveFileDialog())
			{
				dialog.AddExtension = true;									// 拡張子自動付与
				dialog.CheckFileExists = false;								// 存在ファイルチェック
				dialog.CheckPathExists = true;								// 存在パスチェック
				dialog.FileName = "EV700log.csv";							// 既定ファイル名
				dialog.CreatePrompt = false;								// 存在しないファイル名を指定した時確認メッセージ表示
				dialog.OverwritePrompt = true;								// 既に存在するファイル名を指定した時確認メッセージ表示
				// The filter is a resource label joined to the *.csv pattern, so the dialog offers
				// a single csv entry.
				dialog.Filter = Resource.INF_00400 + string.Format("|*.{0}", "csv");			// ファイルフィルタ設定
				dialog.FilterIndex = 0;										// ファイルフィルタ表示インデックス
				dialog.Title = Resource.INF_00399;							// ダイアログタイトル

				// 表示ダイアログで「OK」が押されたら
				DialogResult result = dialog.ShowDialog();
				// Only OK continues; any other result leaves the method before anything is
				// written, and the using block disposes the dialog either way.
				if (result == DialogResult.OK)
				{
					fName = dialog.FileName;
				}
				else
				{
					return;
				}
			}

			// Write receives an OperationHistory built over the history grid and the chosen path;
			// its bool result picks which message is shown next, with the same title resource in
			// both cases.
			ret = HistoryControlManager.Write(new OperationHistory(this.dgvHistory), fName);

			if (ret)
			{
				// 動作履歴一覧出力完了ダイアログ
				using (Confirm1Dialog dlgCnf1 = new Confirm1Dialog
					(Resource.MSG_00142, Resource.INF_00332, string.Empty, null))
				{
					dlgCnf1.ShowDialog();
				}
			}
			else
			{
				using (Confirm1Dialog dlgCnf1 = new Confirm1Dialog
					(Resource.MSG_00143, Resource.INF_00332, string.Empty, null))
				{
					dlgCnf1.ShowDialog();
				}
			}
		}

		#region メソッド

		#region public メソッド


		/// <summary>
		/// Public pass-through so code outside the form can trigger the private ShowHistory.
		/// </summary>
		public void ShowHistoryPublic()
		{
			ShowHistory();
		}

		/// <summary>
		/// Public pass-through that hands the IAsyncResult unchanged to ShowHistoryData.
		/// </summary>
		public void ShowHistoryDataPublic(IAsyncResult result)
		{
			ShowHistoryData(result);
		}

		#endregion


		#region private メソッド

		/// <summary>
		/// 「メモリクリアST」ボタン
		/// </summary>
		private void btnMemoryClearSt_Click(object sender, EventArgs e)
		{
			// The memory clear request is sent only when ConfirmConnection returns true; otherwise
			// the click does nothing here.
			if (ConfirmConnection())
			{
				mainController.SendBuffMomoryCrear();
			}
		}

		/// <summary>
		/// 表示状態の変更処理
		/// </summary>
		private void OperationMonitoringForm_VisibleChanged(object sender, EventArgs e)
		{
			// pc is reloaded from ProjectConfig.Instance each time the form becomes visible, so
			// the form works with the current instance; hiding the form changes nothing.
			if (this.Visible)
			{
				pc = ProjectConfig.Instance;
			}
		}

		/// <summary>
		/// 「メモリクリアSTボタン」の表示制御
		/// </summary>
		private void btnMemoryClearStEnable()
		{

			// Enabled only when OperateMode is 0 and Status is 1; every other mode or status
			// disables it.
			switch (TargetStatus.Instance.OperateMode)
			{
				case 0:
					switch (TargetStatus.Instance.Status)
					{
						case 1:
							this.btnMemoryClearSt.Enabled = true;
							break;
						default:
							this.btnMemoryClearSt.Enabled = false;
							break;
					}
					break;
				default:
					this.btnMemoryClearSt.Enabled = false;
					break;
			}
		}

		/// <summary>
		/// 「停止ボタン」の表示制御
		/// </summary>
		private void btnStopEnable()
		{
			// Besides btnStop this sets the two stop-type radio buttons. Mode 0 enables Stop for
			// status 1, 4, 9 or 10, mode 2 only for status 4, and other modes disable it. Every
			// mode except 1 re-enables both radio buttons.
			switch (TargetStatus.Instance.OperateMode)
			{
				case 0:
					switch (TargetStatus.Instance.Status)
					{
						case 1:
						case 4:
						case 9:
						case 10:
							btnStop.Enabled = true;
							break;
						default:
							btnStop.Enabled = false;
							break;
					}
					this.rdoForcedOutageSt.Enabled = true;
					this.rdoNaturalStopSt.Enabled = true;
					break;
				// In mode 1 Stop is always enabled. For status 16 or 18 the forced-outage option
				// is checked and both options are locked; for other statuses the radio buttons
				// keep whatever state they had.
				case 1:
					switch (TargetStatus.Instance.Status)
					{
						// 緊急放送放送中

						case 16:
						case 18:
							this.rdoForcedOutageSt.Checked = true;
							this.rdoForcedOutageSt.Enabled = false;
							this.rdoNaturalStopSt.Enabled = false;
							break;
					}
					btnStop.Enabled = true;
					break;
				case 2:
					switch (TargetStatus.Instance.Status)
					{
						case 4:
							btnStop.Enabled = true;
							break;
						default:
							btnStop.Enabled = false;
							break;
					}
					this.rdoForcedOutageSt.Enabled = true;
					this.rdoNaturalStopSt.Enabled = true;
					break;
				default:
					btnStop.Enabled = false;
					this.rdoForcedOutageSt.Enabled = true;
					this.rdoNaturalStopSt.Enabled = true;
					break;
			}
		}

		/// <summary>
		/// 「緊急停止解除ボタン」の表示制御
		/// </summary>
		private void btnRemStopBroadcastingEnable()
		{

			// Enabled only in mode 1 with status 18; DispStatus applies the same rule again at its
			// end.
			switch (TargetStatus.Instance.OperateMode)
			{
				case 1:
					switch (TargetStatus.Instance.Status)
					{
						// 緊急放送放送中
						case 18:
							this.btnRemStopBroadcasting.Enabled = true;
							break;
						default:
							this.btnRemStopBroadcasting.Enabled = false;
							break;
					}
					break;
				default:
					this.btnRemStopBroadcasting.Enabled = false;
					break;
			}

		}

		/// <summary>
		/// 「緊急解除録音ボタン」の表示制御
		/// </summary>
		private void btnRemRecordingEnable()
		{

			// Each branch pairs the button state with a dialog helper. Disabling sets
			// PhraseRemRecordingState to 1; enabling calls the helper that closes the recording
			// dialog when that flag was set. Mode 0 disables for status 48, 80 or 81, and mode 1
			// enables only for status 18. Other modes disable without touching the flag.
			switch (TargetStatus.Instance.OperateMode)
			{
				case 0:
					switch (TargetStatus.Instance.Status)
					{
						case 48:
						case 80:
						case 81:
							this.btnRemRecording.Enabled = false;
							PhraseRemRecordingDialogControlState();
							break;
						default:
							this.btnRemRecording.Enabled = true;
							PhraseRemRecordingDialogControl();
							break;
					}
					break;
				case 1:
					switch (TargetStatus.Instance.Status)
					{
						case 18:
							this.btnRemRecording.Enabled = true;
							PhraseRemRecordingDialogControl();
							break;
						default:
							this.btnRemRecording.Enabled = false;
							PhraseRemRecordingDialogControlState();
							break;
					}
					break;
				default:
					this.btnRemRecording.Enabled = false;
					break;
			}
		}

		/// <summary>
		/// 緊急消去ボタン」
		/// </summary>
		private void btnEmgDeletEnable()
		{
			// Mode 0 disables for status 1, 48, 80 or 81 and enables otherwise. Mode 2 enables
			// only at status 0, and then only when CheckMaintenunceModeBtnEnable allows it; every
			// other mode disables.
			switch (TargetStatus.Instance.OperateMode)
			{
				case 0:
					switch (TargetStatus.Instance.Status)
					{
						case 1:
						case 48:
						case 80:
						case 81:
							btnEmgDelet.Enabled = false;
							break;
						default:
							btnEmgDelet.Enabled = true;
							break;
					}
					break;
				case 2:
					switch (TargetStatus.Instance.Status)
					{
						case 0:
							if (CheckMaintenunceModeBtnEnable())
							{
								btnEmgDelet.Enabled = true;
							}
							else
							{
								btnEmgDelet.Enabled = false;
							}
							break;
						default:
							btnEmgDelet.Enabled = false;
							break;
					}
					break;
				default:
					btnEmgDelet.Enabled = false;
					break;
			}
		}

		/// <summary>
		/// メンテナンスモード時のボタンの有効設定
		/// </summary>
		private bool CheckMaintenunceModeBtnEnable()
		{
			// Returns false when the operation details label shows any of the listed codes, true
			// otherwise. It reads the label text, so the result reflects the status DispStatus
			// last wrote, not TargetStatus directly.
			bool ret = true;

			if (this.lblOperationDetails.Text == "EMEDT"
				|| this.lblOperationDetails.Text == "PGVOL"
				|| this.lblOperationDetails.Text == "__SET"
				|| this.lblOperationDetails.Text == "CFBKP"
				|| this.lblOperationDetails.Text == "_FWUD"
				|| this.lblOperationDetails.Text == "INSET")
			{
				ret = false;
			}

			return ret;
		}

		/// <summary>
		/// 「緊急録音ボタン」
		/// </summary>
		private void btnEmgRecordingEnable()
		{
			// Same mode 0 rule as the emergency delete button, plus the dialog flag helpers as in
			// btnRemRecordingEnable. In mode 2 at status 0 the enabled state follows
			// CheckMaintenunceModeBtnEnable, and the close helper runs in both outcomes. Any other
			// status in mode 2 disables the button and sets the flag.
			switch (TargetStatus.Instance.OperateMode)
			{
				case 0:
					switch (TargetStatus.Instance.Status)
					{
						case 1:
						case 48:
						case 80:
						case 81:
							btnEmgRecording.Enabled = false;
							PhraseEmgRecordingDialogControlState();
							break;
						default:
							btnEmgRecording.Enabled = true;
							PhraseEmgRecordingDialogControl();
							break;
					}
					break;
				case 2:
					switch (TargetStatus.Instance.Status)
					{
						case 0:
							if (CheckMaintenunceModeBtnEnable())
							{
			                    btnEmgRecording.Enabled = true;
							}
							else
					      {
			                    btnEmgRecording.Enabled = false;
							}
		                    PhraseEmgRecordingDialogControl();
							break;
						default:
							btnEmgRecording.Enabled = false;
							PhraseEmgRecordingDialogControlState();
							break;
					}
					break;
				default:
					btnEmgRecording.Enabled = false;
		            break;
			}
		}

		/// <summary>
		/// 「緊急放送ボタン」の表示制御
		/// </summary>
		private void btnEmgBroadcastEnable()
		{
			// Mode 0 disables only for status 48, 80 or 81. In mode 1 the button is usable only at
			// status 16, and only while RequestEmgStatus is not 0; other modes disable.
			switch (TargetStatus.Instance.OperateMode)
			{
				case 0:
					switch (TargetStatus.Instance.Status)
					{
						case 48:
						case 80:
						case 81:
							btnEmgBroadcast.Enabled = false;
							break;
						default:
							btnEmgBroadcast.Enabled = true;
							break;
					}
					break;
				case 1:
					switch (TargetStatus.Instance.Status)
					{
						// 緊急放送
						case 16:
							// 緊急放送要求状態
							// 緊急放送開始要求
							// 緊急放送停止要求
							if (RequestEmgStatus == 0)
							{
								btnEmgBroadcast.Enabled = false;
							}
							else
							{
								btnEmgBroadcast.Enabled = true;
							}
							break;
						default:
							btnEmgBroadcast.Enabled = false;
							break;
					}
					break;
				default:
					btnEmgBroadcast.Enabled = false;
					break;
			}
		}

		/// <summary>
		///「削除」ボタン 
		/// </summary>
		private void btnDeleteEnable()
		{
			// Mode 0 disables for status 1, 4, 5, 48, 80 or 81. For other statuses the phrase grid
			// decides: with a current cell the button is enabled unless CursolEmptyCheck reports
			// that row empty for column 1, and with no current cell the button keeps its previous
			// state. Other modes disable.
			switch (TargetStatus.Instance.OperateMode)
			{
				case 0:
					switch (TargetStatus.Instance.Status)
					{
						case 1:
						case 4:
						case 5:
						case 48:
						case 80:
						case 81:
							btnDelete.Enabled = false;
							break;
						default:
							if (dgvPhrase.CurrentCell != null)
							{
								int row = dgvPhrase.CurrentCell.RowIndex;
								int col = dgvPhrase.CurrentCell.ColumnIndex;
								if (CursolEmptyCheck(row, 1))
								{
									btnDelete.Enabled = false;
									return;
								}
								btnDelete.Enabled = true;
								return;
							}
							break;
					}
					break;
				default:
					btnDelete.Enabled = false;
					break;
			}
		}

		/// <summary>
		/// 「フレーズ録音」ボタン 
		/// </summary>
		private void btnPhraseRecordingEnable()
		{
			// Enabled in mode 0 except for status 1, 4, 5, 48, 80 or 81, with PhraseRecordingState
			// kept in step as for the other recording buttons; other modes disable without
			// touching the flag.
			switch (TargetStatus.Instance.OperateMode)
			{
				case 0:
					switch (TargetStatus.Instance.Status)
					{
						case 1:
						case 4:
						case 5:
						case 48:
						case 80:
						case 81:
							btnPhraseRecording.Enabled = false;
							PhraseRecordingDialogControlState();
							break;
						default:
							btnPhraseRecording.Enabled = true;
							PhraseRecordingDialogControl();
							break;
					}
					break;
				default:
					btnPhraseRecording.Enabled = false;
					break;
			}
		}

		/// <summary>
		/// 「ＰＧ放送開始ボタン」の表示制御 
		/// </summary>
		private void btnPgBroadcastEnable()
		{
			// In mode 0 at status 1 the button stays enabled if priority broadcast is checked or a
			// program request is under way (RequestBrcStatus not 0), and is disabled when neither
			// holds. Status 4, 5, 48, 80 and 81 disable it, other statuses enable it, and other
			// modes disable it.
			switch (TargetStatus.Instance.OperateMode)
			{
				case 0:
					switch (TargetStatus.Instance.Status)
					{
						case 1:	

							// n優先放送をチェックが入っていないかつ
							// ＰＧ放送開始要求が初期の場合
							if (!this.chePriorityBroadcast.Checked && RequestBrcStatus == 0)
							{
								this.btnPgBroadcast.Enabled = false;
							}
							else
							{
								this.btnPgBroadcast.Enabled = true;
							}
							break;
						case 4:	// 録音中
						case 5:	// 消去中
						case 48:// 緊急録音中
						case 80:
						case 81:
							this.btnPgBroadcast.Enabled = false;
							break;
						default:
							this.btnPgBroadcast.Enabled = true;
							break;
					}
					break;
				default:
					this.btnPgBroadcast.Enabled = false;
					break;
			}
		}

		/// <summary>
		/// 「緊急放送ボタン」の表示制御
		/// </summary>
		private void btnEmgBroadcastChange()
		{
			//緊急放送を開始
			if (RequestEmgStatus == 1)
			{
				// RequestEmgStatus moves from 1 to 2 once the device reports status 16. The stop
				// check below is a separate if, so a 2 reached here is tested in the same call,
				// but it cannot drop back while status is still 16.
				if (TargetStatus.Instance.Status == 16)
				{
					RequestEmgStatus = 2;
				}
			}

			//緊急放送を停止
			if (RequestEmgStatus == 2)
			{
				if (TargetStatus.Instance.Status != 16)
				{
					// Returning to 0 also restores the button's caption, icon and IsPlaying flag,
					// with the same leading-space caption every reset in this file uses.
					RequestEmgStatus = 0;
					this.btnEmgBroadcast.Text = " " + Resource.INF_00375;
					this.btnEmgBroadcast.Image = Resources.icon_38;
					this.btnEmgBroadcast.IsPlaying = false;
				}
			}
		}

		/// <summary>
		/// 「ＰＧ放送開始ボタン」の表示制御
		/// </summary>
		private void btnPgBroadcastChange()
		{

			//プログラムを放送を開始
			if (RequestBrcStatus == 1)
			{
				// A request advances from 1 to 2 only when the device is at status 1 and is
				// playing exactly the requested program number.
				if (TargetStatus.Instance.Status == 1 && TargetStatus.Instance.ProgramNo == RequestBrcNumber)
				{
					RequestBrcStatus = 2;
				}
			}

			//プログラムを放送を停止
			else if (RequestBrcStatus == 2)
			{
				// From state 2 the request resets as soon as status leaves 1 or the playing
				// program differs from RequestBrcNumber. Both branches do the same reset: number
				// 300, state 0 and the default button look.
				if (TargetStatus.Instance.Status != 1)
				{
					RequestBrcNumber = 300;
					RequestBrcStatus = 0;
					this.btnPgBroadcast.Text = " " + Resource.INF_00375;
					this.btnPgBroadcast.Image = Resources.icon_38;
					this.btnPgBroadcast.IsPlaying = false;
				}
				else if (TargetStatus.Instance.ProgramNo != RequestBrcNumber)
				{
					RequestBrcNumber = 300;
					RequestBrcStatus = 0;
					this.btnPgBroadcast.Text = " " + Resource.INF_00375;
					this.btnPgBroadcast.Image = Resources.icon_38;
					this.btnPgBroadcast.IsPlaying = false;
				}
			}

			//動作モードが自動動作でない場合は、
			//状態チェックを圧給し、最初に戻して、ボタンを最初の状態に戻す
			if (TargetStatus.Instance.OperateMode != 0)
			{
				// Any OperateMode other than 0 resets the request and the button on every call,
				// whatever state the steps above reached.
				RequestBrcStatus = 0;
				RequestBrcNumber = 300;
				// A char plus a string concatenates, so this yields the same leading-space caption
				// as the string form used elsewhere.
				this.btnPgBroadcast.Text = ' ' + Resource.INF_00375;
				this.btnPgBroadcast.Image = Resources.icon_38;
				this.btnPgBroadcast.IsPlaying = false;
			}
		}

		/// <summary>
		/// 「フレーズ録音」ダイアログ処理
		/// </summary>
		private void PhraseRecordingDialogControlState()
		{
			// Records that the recording button was disabled. The matching close helper checks
			// this flag, so the dialog is closed once per disabled-to-enabled change rather than
			// on every tick.
			if (PhraseRecordingState != 1)
			{
				PhraseRecordingState = 1;
			}
		}

		/// <summary>
		/// 「フレーズ録音」ダイアログ閉処理
		/// </summary>
		private void PhraseRecordingDialogControl()
		{
			// Only when the flag was set does it clear the flag and ask the main form to close the
			// recording dialog; with the flag already 0, each tick does nothing here.
			if (PhraseRecordingState != 0)
			{
				PhraseRecordingState = 0;
				((MainForm)Program.MainForm).RecDialg_Close();
			}
		}

		/// <summary>
		/// 「解除録音」ダイアログ処理
		/// </summary>
		private void PhraseRemRecordingDialogControlState()
		{
			// Same flag pattern as PhraseRecordingDialogControlState, for PhraseRemRecordingState.
			if (PhraseRemRecordingState != 1)
			{
				PhraseRemRecordingState = 1;
			}
		}

		/// <summary>
		/// 「解除録音」ダイアログ閉処理
		/// </summary>
		private void PhraseRemRecordingDialogControl()
		{
			// Clears PhraseRemRecordingState and calls the same RecDialg_Close on the main form as
			// the other two close helpers.
			if (PhraseRemRecordingState != 0)
			{
				PhraseRemRecordingState = 0;
				((MainForm)Program.MainForm).RecDialg_Close();
			}
		}

		/// <summary>
		/// 「緊急録音」ダイアログ処理
		/// </summary>
		private void PhraseEmgRecordingDialogControlState()
		{
			// Same flag pattern, for PhraseEmgRecordingState.
			if (PhraseEmgRecordingState != 1)
			{
				PhraseEmgRecordingState = 1;
			}
		}


		/// <summary>
		/// 「緊急録音」ダイアログ終了処理
		/// </summary>
		private void PhraseEmgRecordingDialogControl()
		{
			// Clears PhraseEmgRecordingState and closes the recording dialog through the main
			// form, like the other close helpers.
			if (PhraseEmgRecordingState != 0)
			{
				PhraseEmgRecordingState = 0;
				((MainForm)Program.MainForm).RecDialg_Close();
			}
		}

		/// <summary>
		/// コントロール表示制御
		/// </summary>
		private void btnEnable()
		{
			// Online, each per-button method runs first and the two Change methods run afterwards.
			// The enable decisions this tick therefore use the request states left by the previous
			// tick. Offline, controls are set directly, both requests are reset to 0 with
			// RequestBrcNumber 300, and two open dialogs are closed and disposed.
			if (TargetStatus.Instance.Online)
			{
				btnMemoryClearStEnable();
				btnStopEnable();
				btnRemStopBroadcastingEnable();
				btnRemRecordingEnable();
				btnEmgDeletEnable();
				btnEmgRecordingEnable();
				btnEmgBroadcastEnable();
				btnDeleteEnable();
				btnPhraseRecordingEnable();
				btnPgBroadcastEnable();
				btnEmgBroadcastChange();
				btnPgBroadcastChange();
				btnDownloadHistory.Enabled = true;
			}
			else
			{
				btnMemoryClearSt.Enabled = false;
				btnStop.Enabled = false;
				btnRemStopBroadcasting.Enabled = false;
				btnRemRecording.Enabled = true;
				btnEmgDelet.Enabled = true;
				btnEmgRecording.Enabled = true;
				btnEmgBroadcast.Enabled = true;
				btnPhraseRecording.Enabled = true;
				btnPgBroadcast.Enabled = true;

				btnPgBroadcast.Text = " " + Resource.INF_00375;
				btnPgBroadcast.Image = Resources.icon_38;
				btnPgBroadcast.IsPlaying = false;

				btnEmgBroadcast.Text = " " + Resource.INF_00375;
				btnEmgBroadcast.Image = Resources.icon_38;
				btnEmgBroadcast.IsPlaying = false;

				RequestBrcStatus = 0;	//ＰＧ放送開始要求の状態
				RequestEmgStatus = 0;	//緊急放送停止要求の状態 0
				RequestBrcNumber = 300;

				// Each dialog is closed, disposed and set to null, so the null check fails on
				// later ticks and the disposed form is not touched again.
				if (this.waitBackupCopyDlg != null)
				{
					this.waitBackupCopyDlg.Close();
					this.waitBackupCopyDlg.Dispose();
					this.waitBackupCopyDlg = null;
				}

				if (this.wordRecDlg != null)
				{
					this.wordRecDlg.Close();
					this.wordRecDlg.Dispose();
					this.wordRecDlg = null;
				}
				btnDownloadHistory.Enabled = false;
			}
			// CSV export is enabled whenever the history grid has a DataSource, online or not.
			if (dgvHistory.DataSource != null)
			{
				btnHistoryOutputCSV.Enabled = true;
			}
			else
			{
				btnHistoryOutputCSV.Enabled = false;
			}

		}

		/// <summary>
		/// 状態表示
		/// </summary>
		private void DispStatus()
		{
			if (TargetStatus.Instance.LineInputStatus)
			{
				this.lblLineState.Image = Resources.icon_01;
			}
			else
			{
			    this.lblLineState.Image = Resources.icon_04;
			}
			if (TargetStatus.Instance.MicInputStatus)
			{
				this.lblMikeState.Image = Resources.icon_01;
			}
			else
			{
				this.lblMikeState.Image = Resources.icon_04;
			}
			this.lblFirmwareState.Text = TargetStatus.Instance.FirmwareVersion;
			this.lblModeOperation.Text = TargetStatus.Instance.GetOperateMode();
			this.lblOperationDetails.Text = TargetStatus.Instance.GetStatus();
			// The detail labels are cleared first so that a status without details does not keep
			// the text from a previous tick.
			this.lblDetails1.Text = string.Empty;
			this.lblDetails2.Text = string.Empty;

			//確認放送中は測定不可状態のため
			//測定ボタンを無効状態
			bool fildSoundStatus = false;

			//バイパス放送中は確認ボタンの表示を切り替える
			bool ctrlUninStatus = false;

			// Status 1 and 9 show the program number as P plus three digits (7 becomes P007) and
			// the play method. Status 4, 5, 10 and 48 show the number padded to five digits (7
			// becomes 00007), or nothing when it is 0. Status 11 and 12 only set the flags used
			// below.
			switch (TargetStatus.Instance.Status)
			{
				case 9: //プログラム再開履案内
				case 1:	//プログラム放送中
					lblDetails1.Text = "P" + TargetStatus.Instance.ProgramNo.ToString().PadLeft(3, '0');

					this.lblDetails2.Text = TargetStatus.Instance.GetPlayMethod();

					break;
				case 4: //録音中
				case 5: //消去中
				case 10://緊急放送中

				case 48:// 緊急録音中
					if (TargetStatus.Instance.ProgramNo != 0)
					{
						this.lblDetails1.Text = TargetStatus.Instance.ProgramNo.ToString().PadLeft(5, '0');
					}
					else
					{
						this.lblDetails1.Text = string.Empty;
					}
					break;
				case 11://確認放送中
					fildSoundStatus = true;
					break;
				case 12://バイパス放送中
					ctrlUninStatus = true;
					break;
				case 2:	//アナログ入力放送中
				case 3:	//ネットワークオーディオ入力放送中
				case 6://緊急音声入力中
				case 7://緊急CF再生中
				case 8://緊急CF録音中
					break;
				default:
					break;
			}

			//---------------------
			if (fildSoundStatus)
			{
				// The fault detection button is disabled only while status is 11.
				this.btnFaultDetection.Enabled = false;
			}
			else
			{
				this.btnFaultDetection.Enabled = true;
			}

			// Status 12 switches the sound confirmation caption to the other resource text.
			if (ctrlUninStatus)
			{
				this.btnSoundConfirmation.Text = Resource.INF_00398;
			}
			else
			{
				this.btnSoundConfirmation.Text = Resource.INF_00264;
			}
			//---------------------

			lblStatusDisplay.Text = this.lblModeOperation.Text + Environment.NewLine + lblOperationDetails.Text + Environment.NewLine +
				(lblDetails1.Text.Trim() == string.Empty ? string.Empty : lblDetails1.Text) + Environment.NewLine +
				(lblDetails2.Text.Trim() == string.Empty ? string.Empty : lblDetails2.Text);

			// The combined panel above joins mode, status and the two details with newlines,
			// always as four lines, and a detail of only spaces becomes empty.
			lblStatusDisplay.TextAlign = ContentAlignment.MiddleCenter;

			// Mode 0 colours the panel by status: standby, playing, or recording/erasing colour,
			// with unlisted statuses getting standby. Mode 1 uses the emergency colour and modes 2
			// and 3 the factory colour. Any other mode keeps the previous colour.
			if (TargetStatus.Instance.OperateMode == 0)
			{
				if (TargetStatus.Instance.Status == 0 || TargetStatus.Instance.Status == 11 || TargetStatus.Instance.Status == 12 || TargetStatus.Instance.Status == 80 || TargetStatus.Instance.Status == 81)
				{
					lblStatusDisplay.BackColor = Identification.COLOR_MODE_STANDBY;
				}
				else if (TargetStatus.Instance.Status == 1 || TargetStatus.Instance.Status == 9 || TargetStatus.Instance.Status == 10)
				{
					lblStatusDisplay.BackColor = Identification.COLOR_MODE_PLAYING;
				}
				else if (TargetStatus.Instance.Status == 2 || TargetStatus.Instance.Status == 3)
				{
					lblStatusDisplay.BackColor = Identification.COLOR_MODE_PLAYING;
				}
				else if (TargetStatus.Instance.Status == 4 || TargetStatus.Instance.Status == 48)
				{
					lblStatusDisplay.BackColor = Identification.COLOR_MODE_REC_ERASURE;
				}
				else if (TargetStatus.Instance.Status == 5)
				{
					lblStatusDisplay.BackColor = Identification.COLOR_MODE_REC_ERASURE;
				}
				else
				{
					lblStatusDisplay.BackColor = Identification.COLOR_MODE_STANDBY;
				}
			}
			else if (TargetStatus.Instance.OperateMode == 1)
			{
				lblStatusDisplay.BackColor = Identification.COLOR_MODE_EMERGENCY;
			}
			else if (TargetStatus.Instance.OperateMode == 2)
			{
				lblStatusDisplay.BackColor = Identification.COLOR_MODE_FACTORY;
			}
			else if (TargetStatus.Instance.OperateMode == 3)
			{
				lblStatusDisplay.BackColor = Identification.COLOR_MODE_FACTORY;
			}

			ShowPriority();
			ShowCardCondition();

			// Backup is compared as a string: 0, 1 and F each map to their own icon, and any other
			// value, including null, maps to icon_02.
			if ("0" == TargetStatus.Instance.Backup)
			{
				this.pbBackup.Image = Properties.Resources.icon_04;
			}
			else if ("1" == TargetStatus.Instance.Backup)
			{
				this.pbBackup.Image = Properties.Resources.icon_03;
			}
			else if ("F" == TargetStatus.Instance.Backup)
			{
				this.pbBackup.Image = Properties.Resources.icon_01;
			}
			else
			{
				this.pbBackup.Image = Properties.Resources.icon_02;
			}

			// ErrorCode is split on commas and only the first code is shown. With more than one
			// code, an ellipsis is appended and the loop stops, so E1,E2,E3 shows as E1 followed
			// by the ellipsis.
			if (TargetStatus.Instance.ErrorCode.Length > 0)
			{
				this.pbError.Image = Properties.Resources.icon_02;
				this.pbStatusError.Image = Properties.Resources.icon_02;

				string[] strErrorCode = TargetStatus.Instance.ErrorCode.Split(',');

				
				for (int i = 0; i < strErrorCode.Length; i++)
				{
					if (i > 0)
					{
						this.lblErrorState.Text += " ．．．";
						break;
					}
					else
					{
						this.lblErrorState.Text = strErrorCode[i];
					}
				}

			}
			else
			{
				// With no error codes, both error icons and the error text are cleared.
				this.pbError.Image = null;
				this.lblErrorState.Text = string.Empty;
				this.pbStatusError.Image = null;
			}

			// The card A return button needs the first card slot to be present and OperatingCf to
			// equal 1.
			if (TargetStatus.Instance.CfCard[0] && TargetStatus.Instance.OperatingCf == 1)
			{
				btnReturnCardA.Enabled = true;
			}
			else
			{
				btnReturnCardA.Enabled = false;
			}

			// Each of the two line outputs gets icon_01 when its flag is set and icon_04
			// otherwise, matching the line and mic inputs above.
			if (TargetStatus.Instance.LineOutputStaus[0])
			{
				this.lblLineOutputState1.Image = Resources.icon_01;
			}
			else
			{
				this.lblLineOutputState1.Image = Resources.icon_04;
			}

			if (TargetStatus.Instance.LineOutputStaus[1])
			{
				this.lblLineOutputState2.Image = Resources.icon_01;
			}
			else
			{
				this.lblLineOutputState2.Image = Resources.icon_04;
			}


			#region コントロール出力情報２側の表示制御
			// コントロール出力情報２側の表示制御 ++++ ここから

			// 表示制御
			ShowControlOutputInfo();

			// コントロール出力情報２側の表示制御 ここまで ----

			#endregion

			switch (TargetStatus.Instance.OperateMode)
			{
				// Repeats the rule of btnRemStopBroadcastingEnable: enabled only in mode 1 with
				// status 18.
				case 0:
					this.btnRemStopBroadcasting.Enabled = false;
					break;
				case 1:
				switch (TargetStatus.Instance.Status)
				{
					case 18:
						this.btnRemStopBroadcasting.Enabled = true;
						break;
					default:
						this.btnRemStopBroadcasting.Enabled = false;
						break;
				}
					break;
				case 2:
					this.btnRemStopBroadcasting.Enabled = false;
					break;
				default:
					this.btnRemStopBroadcasting.Enabled = false;
					break;
			}
		}

		/// <summary>
		/// 状態表示２側
		/// </summary>
		private void DispStatus2()
		{
			// Lighter refresh that updates only the mode, status and detail labels and the
			// combined panel; icons, error, backup and button states are left as they are. Status
			// 48 is not in its detail list, so it shows no details here.
			this.lblModeOperation.Text = TargetStatus.Instance.GetOperateMode();
			this.lblOperationDetails.Text = TargetStatus.Instance.GetStatus();
			this.lblDetails1.Text = string.Empty;
			this.lblDetails2.Text = string.Empty;

			switch (TargetStatus.Instance.Status)
			{
				case 9: //プログラム再開案内
				case 1:	//プログラム放送中
					this.lblDetails1.Text = "P" + TargetStatus.Instance.ProgramNo.ToString().PadLeft(3, '0');

					this.lblDetails2.Text = TargetStatus.Instance.GetPlayMethod();

					break;
				case 4:
				case 5:
				case 10:
					if (TargetStatus.Instance.ProgramNo != 0)
					{
						this.lblDetails1.Text = TargetStatus.Instance.ProgramNo.ToString().PadLeft(5, '0');
					}
					else
					{
						this.lblDetails1.Text = string.Empty;
					}
					break;
				default:
					break;
			}

			lblStatusDisplay.Text = this.lblModeOperation.Text + Environment.NewLine + lblOperationDetails.Text + Environment.NewLine +
				(lblDetails1.Text.Trim() == string.Empty ? string.Empty : lblDetails1.Text) + Environment.NewLine +
				(lblDetails2.Text.Trim() == string.Empty ? string.Empty : lblDetails2.Text);

			lblStatusDisplay.TextAlign = ContentAlignment.MiddleCenter;

			// Same colouring as DispStatus, except that status 48 is not listed for mode 0 and so
			// takes the standby colour.
			if (TargetStatus.Instance.OperateMode == 0)
			{
				if (TargetStatus.Instance.Status == 0 || TargetStatus.Instance.Status == 11 || TargetStatus.Instance.Status == 12 || TargetStatus.Instance.Status == 80 || TargetStatus.Instance.Status == 81)
				{
					lblStatusDisplay.BackColor = Identification.COLOR_MODE_STANDBY;
				}
				else if (TargetStatus.Instance.Status == 1 || TargetStatus.Instance.Status == 9 || TargetStatus.Instance.Status == 10)
				{
					lblStatusDisplay.BackColor = Identification.COLOR_MODE_PLAYING;
				}
				else if (TargetStatus.Instance.Status == 2 || TargetStatus.Instance.Status == 3)
				{
					lblStatusDisplay.BackColor = Identification.COLOR_MODE_PLAYING;
				}
				else if (TargetStatus.Instance.Status == 4)
				{
					lblStatusDisplay.BackColor = Identification.COLOR_MODE_REC_ERASURE;
				}
				else if (TargetStatus.Instance.Status == 5)
				{
					lblStatusDisplay.BackColor = Identification.COLOR_MODE_REC_ERASURE;
				}
				else
				{
					lblStatusDisplay.BackColor = Identification.COLOR_MODE_STANDBY;
				}
			}
			else if (TargetStatus.Instance.OperateMode == 1)
			{
				lblStatusDisplay.BackColor = Identification.COLOR_MODE_EMERGENCY;
			}
			else if (TargetStatus.Instance.OperateMode == 2)
			{
				lblStatusDisplay.BackColor = Identification.COLOR_MODE_FACTORY;
			}
			else if (TargetStatus.Instance.OperateMode == 3)
			{
				lblStatusDisplay.BackColor = Identification.COLOR_MODE_FACTORY;
			}
		}

		/// <summary>
		/// タイマー
		/// </summary>
		void timer1_Tick(object sender, EventArgs e)
		{
			// Each tick recomputes every control state through btnEnable.
			btnEnable();
		}

		/// <summary>
		/// 「プログラム一覧」選択セルの変更処理
		/// </summary>
		private void dgvProgram_SelectionChanged(object sender, EventArgs e)
		{
			try
			{
				// プログラム一覧選択セルの変更
				int rowIndex = -1;					// 更新が必要な行のインデックス

				if (dgvProgram.CurrentCell == null)
				{
					// With no current cell, the first cell is selected; setting CurrentCell can
					// raise SelectionChanged again before this call continues.
					dgvProgram.CurrentCell = dgvProgram[0, 0];
				}

				if (dgvProgram.CurrentCell.RowIndex > -1)
				{
					rowIndex = dgvProgram.CurrentCell.RowIndex;
				}

				if (rowIndex < 0)
				{
					return;
				}

				// ShowStepInfo only ever receives a non-negative row index from here.
				ShowStepInfo(rowIndex);
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// 「プログラム一覧」キー押下処理 
		/// </summary>
		private void dgvProgram_KeyDown(object sender, KeyEventArgs e)
		{
			switch (e.KeyCode)
			{
				case Keys.Left:
				case Keys.Right:
					// Left and Right are swallowed so the arrows do not move between columns;
					// every other key goes through dgvProgram_keyChanged.
					e.Handled = true;
					break;
				default:
					dgvProgram_keyChanged(e);
					break;
			}
		}

		/// <summary>
		/// 「プログラム一覧」キー変更処理
		/// </summary>
		private void dgvProgram_keyChanged(KeyEventArgs e)
		{
			try
			{
				int rowIndex;						// 選択された行のインデックス
				int colIndex;						// 選択された列のインデックス
				int newRow = 0;						// 新しくセンターを設定する行

				rowIndex = dgvProgram.CurrentCell.RowIndex;
				colIndex = dgvProgram.CurrentCell.ColumnIndex;

				// newRow ends as the index of the last row in SelectedRows enumeration order, and
				// stays 0 when no row is selected.
				foreach (DataGridViewRow row in dgvProgram.SelectedRows)
				{
					newRow = row.Index;
				}

				// Only Tab changes the target. For any other key, the current cell is set to its
				// own column on newRow; this runs in KeyDown, before the grid processes the key
				// itself.
				switch (e.KeyCode)
				{
					case Keys.Tab:
						// Handled stops the grid's own Tab move. For example, row 2 column 0 goes
						// to column 1, row 2 column 1 goes to row 3 column 0, and column 1 on the
						// last row stays put.
						e.Handled = true;

						// Tab from column 1 wraps to column 0 of the next row, if there is one;
						// from any other column it moves right within the row.
						if (colIndex == 1)
						{
							if (newRow < dgvProgram.RowCount - 1)
							{
								newRow++;
								colIndex = 0;
							}
						}
						else
						{							
							colIndex++;
						}
						
						break;
				}

				// プログラム一覧選択セルの変更
				dgvProgram.CurrentCell = dgvProgram[colIndex, newRow];
				// ShowStepInfo is called for newRow directly; the SelectionChanged handler may
				// also call it when the assignment above changes the cell.
				ShowStepInfo(newRow);
			}
			catch
			{
				throw;
			}
		}
		#endregion

		#endregion
	}
}
