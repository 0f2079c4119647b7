/*
 * Builds the main window's File, Edit, Settings and Help menus and its icon buttons, and keeps
 * them in step with the display mode, the current screen and the connected device. Every method
 * reads the shared context dictionary, and "MODE" chooses between the EASY layout and the full
 * layout. MenuItem must run before Save_overwrite, because Save_overwrite finds the save entry by
 * its position in the first top-level menu that MenuItem creates. DispIconControl may be called
 * from a non-UI thread and passes itself to the UI thread before it touches any control. The click
 * handlers stop any word playback in the shown window and then start the new or open work.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.Remoting.Contexts;
using System.Windows.Forms;
using EV700Manager.Common;
using EV700Manager.DataManagementUnit;
using EV700Manager.Language;
using EV700Manager.Main;
using EV700Manager.UI;
using Microsoft.Win32;

namespace EV700Manager
{
	public partial class MainForm : Form
	{
		/// <summary>
		/// 上書き保存メニュー・ボタンの使用可否を切り替えます。
		/// </summary>
		/// <param name="enable">trueの場合上書き保存を使用不可でも常に使用可能な状態にします。</param>
		public void Save_overwrite(bool? enable = null)
		{
			// A true argument sets PermanentSaveEnabled, and that flag is never cleared here. Once
			// it is set, a later call with false still leaves saving enabled.
			if (enable?.Equals(true) ?? false)
				PermanentSaveEnabled = true;
			// The index must match the File menu order built in MenuItem. In NORMAL mode the order
			// is New(0), Open(1), separator(2), Save(3). In the other mode it is Open(0),
			// separator(1), Save(2).
			int saveIndex = ( string ) this.context [ "MODE" ] == "NORMAL" ? 3 : 2;
			// For a bool? that has a value, Equals(null) is false, so this test is true only when
			// enable is null, which is the default. With null or true the entry is enabled; with
			// false it is disabled, unless PermanentSaveEnabled was set earlier.
			if ((enable?.Equals(null) ?? true) || PermanentSaveEnabled) {
				((ToolStripMenuItem)this.MainMenuStrip.Items[0]).DropDownItems[saveIndex].Enabled = true;
				// btnDynamic005 is the full-layout save button that DispIcon wires to
				// OverwriteSave_Click, so it follows the menu entry.
				this.btnDynamic005.Enabled = true;
			}
			else {
				((ToolStripMenuItem)this.MainMenuStrip.Items[0]).DropDownItems[saveIndex].Enabled = false;
				this.btnDynamic005.Enabled = false;
			}
		}

		/// <summary>
		/// Button表示切替
		/// </summary>
		private void IconVisible()
		{
			// context["ScreenId"] must hold a non-null string, because Equals is called on it
			// below.
			string ScreenId = ( string ) context [ "ScreenId" ];
			// Only one of the two base panels is shown at a time, and the shown one is docked to
			// fill the form.
			if ( ( string ) context [ "MODE" ] == "EASY" ) {
				this.pnlBase.Visible		= false;
				this.pnlBaseSimple.Visible	= true;
				this.pnlBaseSimple.Dock		= DockStyle.Fill;
			}
			else {
				this.pnlBase.Visible		= true;
				this.pnlBaseSimple.Visible	= false;
				this.pnlBase.Dock			= DockStyle.Fill;
			}
			//2015/06/09 追加 Start ->
			if ( ScreenId.Equals( "C-001" ) || ScreenId.Equals( "H-001" ) )
			{
				// Screens C-001 and H-001 show only the first two dynamic buttons, which DispIcon
				// wires to the two new-file commands.
				this.btnDynamic001.Visible = true;
				this.btnDynamic002.Visible = true;
				this.btnDynamic003.Visible = false;
				this.btnDynamic004.Visible = false;
				this.btnDynamic005.Visible = false;
				this.btnDynamic007.Visible = false;
				this.btnDynamic008.Visible = false;
				this.btnDynamic009.Visible = false;
				this.btnDynamic010.Visible = false;
			}
			else if ( ScreenId.Equals( "E-006" ) )
			{
				// Screen E-006 is the only case that also shows btnDynamic010.
				this.btnDynamic001.Visible = true;
				this.btnDynamic002.Visible = true;
				this.btnDynamic003.Visible = true;
				this.btnDynamic004.Visible = true;
				this.btnDynamic005.Visible = true;
				this.btnDynamic007.Visible = true;
				this.btnDynamic008.Visible = true;
				this.btnDynamic009.Visible = true;
				this.btnDynamic010.Visible = true;
			}
			else
			{
				// On every other screen, all dynamic buttons set here are shown except
				// btnDynamic010.
				this.btnDynamic001.Visible = true;
				this.btnDynamic002.Visible = true;
				this.btnDynamic003.Visible = true;
				this.btnDynamic004.Visible = true;
				this.btnDynamic005.Visible = true;
				this.btnDynamic007.Visible = true;
				this.btnDynamic008.Visible = true;
				this.btnDynamic009.Visible = true;
				this.btnDynamic010.Visible = false;
			}
			//2015/06/09 追加 End <-
			this.btnSetting.Visible = true;
			// The three screen-switch buttons are shown on every screen, whatever the mode.
			this.btnOperationMonitoring.Visible = true;
			this.btnMaintenance.Visible = true;
		}
		/// <summary>
		/// アイコン
		/// </summary>
		private void DispIcon()
		{
			// ScreenId is read here but none of the branches below uses it.
			var ScreenId = ( string ) this.context[ "ScreenId" ];
			if ( ( string ) context [ "MODE" ] == "EASY" ) {
				// シンプルモード設定画面の情報投入アイコン群表示
				this.pnlSimpleHeader.BringToFront();
				// EASY layout: btn1 to btn5 cover open, overwrite save, upload, download of the
				// project, and difference upload. DispIconControl later enables or disables btn3
				// to btn5 by device status.
				this.btn1.Image = Properties.Resources.icon_05;
				this.btn1.Click += OpenProject_Click;
				// Each tooltip is a separate ToolTip object. AutoPopDelay is 10000 ms, so the tip
				// stays up for 10 seconds, and ShowAlways shows it even when the form is not the
				// active window.
				new ToolTip() {
					AutoPopDelay	= 10000,
					ShowAlways		= true
				}.SetToolTip( this.btn1, Resource.INF_00017 + ' ' + Resource.INF_00345 );
				this.btn2.Image = Properties.Resources.icon_14;
				this.btn2.Click += OverwriteSave_Click;
				new ToolTip() {
					AutoPopDelay	= 10000,
					ShowAlways		= true
				}.SetToolTip( this.btn2, Resource.INF_00015 );
				this.btn3.Image = Properties.Resources.icon_07;
				this.btn3.Click += UploadedDevice_Click;
				new ToolTip() {
					AutoPopDelay	= 10000,
					ShowAlways		= true
				}.SetToolTip( this.btn3, Resource.INF_00199 );
				this.btn4.Image = Properties.Resources.icon_08;
				this.btn4.Click += DownloadProject_Click;
				new ToolTip() {
					AutoPopDelay	= 10000,
					ShowAlways		= true
				}.SetToolTip( this.btn4, Resource.INF_00006 );
				this.btn5.Image = Properties.Resources.icon_09;
				this.btn5.Click += DifferenceUpload_Click;
				//個別で開く対応
				// 個別で開く
				this.btnDynamic003.Image = Properties.Resources.icon_05;
				new ToolTip() {
					AutoPopDelay	= 10000,
					ShowAlways		= true
				}.SetToolTip( this.btn5, Resource.INF_00005 );
				// In the EASY layout btnDynamic003 gets the same open-project handler as btn1.
				this.btnDynamic003.Click += OpenProject_Click;

				//機器設定画面遷移ボタン
				this.btnSimpleSet.Text = Resource.INF_00053;
				// Both simple-mode screen buttons share btnSetting_Paint as their Paint handler,
				// and each gets its own Click handler.
				this.btnSimpleSet.BackgroundImage = Properties.Resources.btn_simple_set;
				this.btnSimpleSet.Paint += new PaintEventHandler(this.btnSetting_Paint);
				this.btnSimpleSet.Click += new System.EventHandler(this.btnSimpleSet_Click);
				//オペレーション画面遷移ボタン
				this.btnSimpleMonitor.BackgroundImage = Properties.Resources.btn_simple_operation;
				this.btnSimpleMonitor.Text = Resource.INF_00054;
				this.btnSimpleMonitor.Paint += new System.Windows.Forms.PaintEventHandler(this.btnSetting_Paint);
				this.btnSimpleMonitor.Click += new System.EventHandler(this.btnSimpleMonitor_Click);
			}
			else {
				// 開く・閉じる
				this.btnOpenHistory.Image = Properties.Resources.foldericon_s;
				// Full layout: each button gets an image, a click handler and a tooltip.
				// btnDynamic007, 008 and 009 are the upload, download and difference-upload
				// buttons whose Enabled state DispIconControl manages.
				this.btnOpenHistory.Click += btnOpenHistory_Click;
				new ToolTip() {
					AutoPopDelay	= 10000,
					ShowAlways		= true
				}.SetToolTip( this.btnOpenHistory, Resource.INF_00270 );
				// ダウンロード履歴を開く
				this.btnDownHistory.Image = Properties.Resources.icon_08;
				this.btnDownHistory.Click += btnDownHistory_Click;
				new ToolTip() {
					AutoPopDelay	= 10000,
					ShowAlways		= true
				}.SetToolTip( this.btnDownHistory, Resource.INF_00269 );
				// 機器新規作成
				this.btnDynamic001.Image = Properties.Resources.icon_11;
				this.btnDynamic001.Click += NewEquipSetting_Click;
				new ToolTip() {
					AutoPopDelay	= 10000,
					ShowAlways		= true
				}.SetToolTip( this.btnDynamic001, Resource.INF_00009 + ' ' + Resource.INF_00013 );
				// 案件新規作成
				this.btnDynamic002.Image = Properties.Resources.icon_12;
				this.btnDynamic002.Click += NewProject_Click;
				new ToolTip() {
					AutoPopDelay	= 10000,
					ShowAlways		= true
				}.SetToolTip( this.btnDynamic002, Resource.INF_00017 + ' ' + Resource.INF_00013 );
				//案件ファイルを開く
				this.btnDynamic003.Image = Properties.Resources.icon_05;
				this.btnDynamic003.Click += OpenProject_Click;
				new ToolTip() {
					AutoPopDelay	= 10000,
					ShowAlways		= true
				}.SetToolTip( this.btnDynamic003, Resource.INF_00017 + ' ' + Resource.INF_00345 );
				//機器ファイルを開く
				this.btnDynamic004.Image = Properties.Resources.icon_06;
				this.btnDynamic004.Click += OpenEquipSetting_Click;
				new ToolTip() {
					AutoPopDelay	= 10000,
					ShowAlways		= true
				}.SetToolTip( this.btnDynamic004, Resource.INF_00009 + ' ' + Resource.INF_00345 );
				// 上書き保存
				this.btnDynamic005.Image = Properties.Resources.icon_14;
				this.btnDynamic005.Click += OverwriteSave_Click;
				new ToolTip() {
					AutoPopDelay	= 10000,
					ShowAlways		= true
				}.SetToolTip( this.btnDynamic005, Resource.INF_00015);
				// アップロードデバイス
				this.btnDynamic007.Image = Properties.Resources.icon_07;
				this.btnDynamic007.Click += UploadedDevice_Click;
				new ToolTip() {
					AutoPopDelay	= 10000,
					ShowAlways		= true
				}.SetToolTip( this.btnDynamic007, Resource.INF_00199 );
				// ダウンロード
				this.btnDynamic008.Image = Properties.Resources.icon_08;
				// In this layout the download button calls DownloadDevice_Click, while the EASY
				// btn4 calls DownloadProject_Click.
				this.btnDynamic008.Click += DownloadDevice_Click;
				new ToolTip() {
					AutoPopDelay	= 10000,
					ShowAlways		= true
				}.SetToolTip( this.btnDynamic008, Resource.INF_00006 );
				//差分アップロード
				this.btnDynamic009.Image = Properties.Resources.icon_09;
				this.btnDynamic009.Click += DifferenceUpload_Click;
				new ToolTip() {
					AutoPopDelay	= 10000,
					ShowAlways		= true
				}.SetToolTip( this.btnDynamic009, Resource.INF_00005 );
				//機器設定画面遷移ボタン
				this.btnSetting.Text = Resource.INF_00053;
				this.btnSetting.BackgroundImage = Properties.Resources.icon_btn_Setting;
				// btnSetting, btnOperationMonitoring and btnMaintenance reuse btnSetting_Paint.
				// Only btnMaintenance gets a tooltip, and no Click handler is attached to these
				// three here.
				this.btnSetting.Paint += new PaintEventHandler(this.btnSetting_Paint);
				//オペレーション画面遷移ボタン
				this.btnOperationMonitoring.BackgroundImage = Properties.Resources.btn_operation;
				this.btnOperationMonitoring.Text = Resource.INF_00054;
				this.btnOperationMonitoring.Paint += new System.Windows.Forms.PaintEventHandler(this.btnSetting_Paint);
				//2016/08/02 Add, 「メンテナンス」機能追加 ---------------->
				//メンテナンス画面遷移ボタン
				this.btnMaintenance.BackgroundImage = Properties.Resources.icon_btn_Maint2;
				this.btnMaintenance.Paint += new System.Windows.Forms.PaintEventHandler(this.btnSetting_Paint);
				new ToolTip() {
					AutoPopDelay	= 10000,
					ShowAlways		= true
				}.SetToolTip( this.btnMaintenance, Resource.INF_00217 );
				//2016/08/02 Add ----------------<
			}
		}
		/// <summary>
		/// アイコンの有効・無効制御
		/// </summary>
		public void DispIconControl()
		{
			if (this.InvokeRequired) {
				// BeginInvoke does not wait, so the status timer's thread goes on polling while the
				// UI thread waits for a device status. The return stops the same body running a
				// second time on the calling thread.
				this.BeginInvoke(new Action(DispIconControl));
				return;
			}

			// When the device is offline, every transfer button is disabled, whatever screen is
			// shown.
			if (TargetStatus.Instance.Online) {
				if ((string)context["MODE"] == "EASY") {
					// && binds tighter than ||, so this reads as (slot 0 active and card 0
					// present) or (slot 1 active and card 1 present). For example, OperatingCf = 1
					// with CfCard[1] = false disables the buttons even if CfCard[0] is true, and
					// any OperatingCf other than 0 or 1 always disables them.
					if (TargetStatus.Instance.OperatingCf == 0 && TargetStatus.Instance.CfCard[0] || TargetStatus.Instance.OperatingCf == 1 && TargetStatus.Instance.CfCard[1]) {
						btn3.Enabled = true;
						btn4.Enabled = true;
						btn5.Enabled = true;
					}
					else {
						btn3.Enabled = false;
						btn4.Enabled = false;
						btn5.Enabled = false;
					}
				}
				else {
					// The full layout decides by which window is currently shown.
					switch ( WindowsManager.Instance.ShowWindowID ) {
						case WINDOW_ID.BROADCASTINGSYSTEM:
						case WINDOW_ID.NETWORKSETTING:
						case WINDOW_ID.STREAMING:
						case WINDOW_ID.CONTROLSETTINGFORM:
							// On these setting windows, upload and download need only ModeDetails
							// above 1, with no card check, and difference upload stays disabled.
							if ( TargetStatus.Instance.ModeDetails > 1 ) {
								//送信先選択
								btnDynamic007.Enabled = true;
								btnDynamic008.Enabled = true;
								btnDynamic009.Enabled = false;
							}
							else {
								btnDynamic007.Enabled = false;
								btnDynamic008.Enabled = false;
								btnDynamic009.Enabled = false;
							}
							break;
						case WINDOW_ID.LISTINGFORM:
						case WINDOW_ID.SETSOUND:
						case WINDOW_ID.EDITPROGRAMFORM:
						case WINDOW_ID.EMGPLAYITEMSETTINGFORM:
						case WINDOW_ID.EMGREPEATITEMSETTINGFORM:
							// On these content windows, all three transfer buttons need
							// ModeDetails above 1 and a card in the active slot.
							if ( TargetStatus.Instance.ModeDetails > 1 ) {
								//送信先選択
								if ( TargetStatus.Instance.OperatingCf == 0 && TargetStatus.Instance.CfCard[0] || TargetStatus.Instance.OperatingCf == 1 && TargetStatus.Instance.CfCard[1] ) {
									btnDynamic007.Enabled = true;
									btnDynamic008.Enabled = true;
									btnDynamic009.Enabled = true;
								}
								else {
									btnDynamic007.Enabled = false;
									btnDynamic008.Enabled = false;
									btnDynamic009.Enabled = false;
								}
							}
							else {
								btnDynamic007.Enabled = false;
								btnDynamic008.Enabled = false;
								btnDynamic009.Enabled = false;
							}
							break;
						default:
							// Every other window uses the same rule as the content windows above.
							if ( TargetStatus.Instance.ModeDetails > 1 ) {
								//送信先選択
								if ( TargetStatus.Instance.OperatingCf == 0 && TargetStatus.Instance.CfCard[0] || TargetStatus.Instance.OperatingCf == 1 && TargetStatus.Instance.CfCard[1] ) {
									btnDynamic007.Enabled = true;
									btnDynamic008.Enabled = true;
									btnDynamic009.Enabled = true;
								}
								else {
									btnDynamic007.Enabled = false;
									btnDynamic008.Enabled = false;
									btnDynamic009.Enabled = false;
								}
							}
							else {
								btnDynamic007.Enabled = false;
								btnDynamic008.Enabled = false;
								btnDynamic009.Enabled = false;
							}
							break;
					}
				}
			}
			else {
				// Offline, only the transfer buttons of the current layout are disabled; the other
				// layout's buttons are left as they are.
				if ( ( string ) context [ "MODE" ] == "EASY" ) {
					btn3.Enabled = false;
					btn4.Enabled = false;
					btn5.Enabled = false;
				}
				else {
					btnDynamic007.Enabled = false;
					btnDynamic008.Enabled = false;
					btnDynamic009.Enabled = false;
				}
			}
		}

		/// <summary>
		/// 系統(CADEA・CADEB)アイコン(オフライン)に復帰
		/// </summary>
		private void DispCade()
		{
			//2016/08/12 基アイコンデータ変更 ----->
			this.pbCadeA.Image = Properties.Resources.icon_04;
			// Both system icons and the backup icon go back to the same base image, and their
			// labels go back to fixed resource texts.
			this.lblCadeA.Text = Resource.INF_00056;//system
			this.pbCadeB.Image = Properties.Resources.icon_04;
			this.lblCadeB.Text = Resource.INF_00057;//system
			// lblOffLineDisp is called with false as part of returning to this base display.
			this.lblOffLineDisp(false);
			//2016/09/06 仕様変更
			this.pbBackUp.Image = Properties.Resources.icon_04;
			this.lblBackup.Text = Resource.INF_00044;//system
			//<-----------------2016/08/12
		}

		/// <summary>
		/// Menu
		/// </summary>
		public void MenuItem(bool IsFirst = true)
		{
			// The mode is read once and decides both the File menu contents and which top-level
			// menus are used.
			var mode = ( string ) this.context [ "MODE" ];
			ToolStripMenuItem fileItem = new ToolStripMenuItem( Resource.INF_00010 );
			// fileItem is first added to the ms strip, and later also placed in the new menuStrip
			// built below.
			this.ms.Items.Add( fileItem );
			// simple-mode 追加対応
            if ( mode.Equals( "NORMAL" ) ) {
                //新規作成メニュー
                ToolStripMenuItem newCreationEquipMenu = new ToolStripMenuItem(Resource.INF_00009);
                newCreationEquipMenu.Click += NewEquipSetting_Click;
                ToolStripMenuItem newCreationProjMenu = new ToolStripMenuItem(Resource.INF_00017);
                newCreationProjMenu.Click += NewProject_Click;
                ToolStripMenuItem newCreationItem = new ToolStripMenuItem(Resource.INF_00013);
                newCreationItem.DropDownItems.AddRange(new ToolStripItem[] { newCreationEquipMenu, new ToolStripSeparator(), newCreationProjMenu });
                // 開くメニュー
                ToolStripMenuItem OpenEquipMenu = new ToolStripMenuItem(Resource.INF_00009);
                OpenEquipMenu.Click += OpenEquipSetting_Click;
                ToolStripMenuItem OpenMenu = new ToolStripMenuItem(Resource.INF_00017);
                OpenMenu.Click += OpenProject_Click;
                ToolStripMenuItem OpenItem = new ToolStripMenuItem(Resource.INF_00345);
                OpenItem.DropDownItems.AddRange(new ToolStripItem[] { OpenEquipMenu, new ToolStripSeparator(), OpenMenu });
                ToolStripMenuItem SaveMenu = new ToolStripMenuItem(Resource.INF_00015);
                SaveMenu.Click += OverwriteSave_Click;
                ToolStripMenuItem SaveAsMenu = new ToolStripMenuItem(Resource.INF_00019);
                SaveAsMenu.Click += SaveSpecifying_Click;
                // CSV出力
                ToolStripMenuItem OutputCsv = new ToolStripMenuItem(Resource.INF_00402);
                OutputCsv.Click += CsvOutputDeviceSetting_Click;
                ToolStripMenuItem OutputCsvHistory = new ToolStripMenuItem(Resource.INF_00202);
                OutputCsvHistory.Click += CsvOutputHistory_Click;
                ToolStripMenuItem Csv_Output = new ToolStripMenuItem(Resource.INF_00399);
                Csv_Output.DropDownItems.AddRange(new ToolStripItem[] { OutputCsv, OutputCsvHistory });
                // デバイスからダウンロードメニュー
                ToolStripMenuItem DownDevSettingMenu = new ToolStripMenuItem(Resource.INF_00009);
                DownDevSettingMenu.Click += DownlodeEquipSetting_Click;
                ToolStripMenuItem DownDevProjMenu = new ToolStripMenuItem(Resource.INF_00017);
                DownDevProjMenu.Click += DownloadProject_Click;
                ToolStripMenuItem DownDevItem = new ToolStripMenuItem(Resource.INF_00006);
                DownDevItem.DropDownItems.AddRange(new ToolStripItem[] { DownDevSettingMenu, new ToolStripSeparator(), DownDevProjMenu });
                //アップロードデバイスメニュー
                ToolStripMenuItem UploadedDeviceMenu = new ToolStripMenuItem(Resource.INF_00199);
                UploadedDeviceMenu.Click += UploadedDevice_Click;
                //デバイスへ差分アップロードメニュー
                ToolStripMenuItem DiffUploadMenu = new ToolStripMenuItem(Resource.INF_00005);
                DiffUploadMenu.Click += DifferenceUpload_Click;
                //終了メニュー
                ToolStripMenuItem ExitMenu = new ToolStripMenuItem(Resource.INF_00008);
                ExitMenu.Click += End_Click;

                // This order fixes the positions Save_overwrite depends on: Save must stay at
                // index 3 in this layout. Inserting or removing an entry before it shifts the
                // index that Save_overwrite enables.
                fileItem.DropDownItems.Add(newCreationItem);
                fileItem.DropDownItems.Add(OpenItem);
                fileItem.DropDownItems.Add(new ToolStripSeparator());
                fileItem.DropDownItems.Add(SaveMenu);
                fileItem.DropDownItems.Add(SaveAsMenu);
                fileItem.DropDownItems.Add(Csv_Output);
                fileItem.DropDownItems.Add(new ToolStripSeparator());
                fileItem.DropDownItems.Add(DownDevItem);
                fileItem.DropDownItems.Add(UploadedDeviceMenu);
                fileItem.DropDownItems.Add(DiffUploadMenu);
                fileItem.DropDownItems.Add(new ToolStripSeparator());
                fileItem.DropDownItems.Add(ExitMenu);
            }
            else {
                //開くメニュー
                ToolStripMenuItem OpenMenu = new ToolStripMenuItem(Resource.INF_00017);
                OpenMenu.Click += OpenProject_Click;
                ToolStripMenuItem OpenItem = new ToolStripMenuItem(Resource.INF_00345);
                OpenItem.DropDownItems.AddRange(new ToolStripItem[] { OpenMenu });
                ToolStripMenuItem SaveMenu = new ToolStripMenuItem(Resource.INF_00015);
                SaveMenu.Click += OverwriteSave_Click;
                ToolStripMenuItem SaveAsMenu = new ToolStripMenuItem(Resource.INF_00019);
                SaveAsMenu.Click += SaveSpecifying_Click;
                ToolStripMenuItem DownDevProjMenu = new ToolStripMenuItem(Resource.INF_00017);
                DownDevProjMenu.Click += DownloadProject_Click;
                ToolStripMenuItem DownDevItem = new ToolStripMenuItem(Resource.INF_00006);
                DownDevItem.DropDownItems.AddRange(new ToolStripItem[] { DownDevProjMenu });
                //アップロードデバイスメニュー
                ToolStripMenuItem UploadedDeviceMenu = new ToolStripMenuItem(Resource.INF_00199);
                UploadedDeviceMenu.Click += UploadedDevice_Click;
                //デバイスへ差分アップロードメニュー
                ToolStripMenuItem DiffUploadMenu = new ToolStripMenuItem(Resource.INF_00005);
                DiffUploadMenu.Click += DifferenceUpload_Click;
                //終了メニュー
                ToolStripMenuItem ExitMenu = new ToolStripMenuItem(Resource.INF_00008);
                ExitMenu.Click += End_Click;

                // In this layout Save sits at index 2, which matches Save_overwrite. There is no
                // New submenu and no CSV output, and Open and Download each have one entry.
                fileItem.DropDownItems.Add(OpenItem);
                fileItem.DropDownItems.Add(new ToolStripSeparator());
                fileItem.DropDownItems.Add(SaveMenu);
                fileItem.DropDownItems.Add(SaveAsMenu);
                fileItem.DropDownItems.Add(new ToolStripSeparator());
                fileItem.DropDownItems.Add(DownDevItem);
                fileItem.DropDownItems.Add(UploadedDeviceMenu);
                fileItem.DropDownItems.Add(DiffUploadMenu);
                fileItem.DropDownItems.Add(new ToolStripSeparator());
                fileItem.DropDownItems.Add(ExitMenu);
            }


            //編集
            itemCopy = new ToolStripMenuItem( Resource.INF_00004 );
			// itemCopy and itemPaste are assigned to form fields, not locals. The Edit menu runs
			// Edit_DropDownOpend each time it drops down.
			itemCopy.Click += Copy_Click;
			itemPaste = new ToolStripMenuItem( Resource.INF_00016 );
			itemPaste.Click += Paste_Click;
			ToolStripMenuItem editMenu = new ToolStripMenuItem( Resource.INF_00007 );
			editMenu.DropDownItems.Add( itemCopy );
			editMenu.DropDownItems.Add( itemPaste );
			editMenu.DropDownOpened += Edit_DropDownOpend;

			//設定
			ToolStripMenuItem constructionItem = new ToolStripMenuItem( Resource.INF_00198 );
			ToolStripMenuItem selectItem = new ToolStripMenuItem( Resource.INF_00012 );					// 構成選択
			selectItem.Click += ConSelect_Click;
            ToolStripMenuItem offLineItem = new ToolStripMenuItem(Resource.INF_00014);                  // オフラインモード
            offLineItem.Click += OffLine_Click;
            // The offline-mode entry is created disabled, and nothing here enables it.
            offLineItem.Enabled = false;
            ToolStripMenuItem detectionItem = new ToolStripMenuItem( Resource.INF_00002 );				// 構成検出
			detectionItem.Click += ConDetection_Click;

			constructionItem.DropDownItems.Add( selectItem );
			constructionItem.DropDownItems.Add( offLineItem );
			constructionItem.DropDownItems.Add( new ToolStripSeparator() );
			constructionItem.DropDownItems.Add( detectionItem );

			//ヘルプ
			ToolStripMenuItem helpItem = new ToolStripMenuItem( Resource.INF_00200 );
			helpItem.Click += Version_Click;

			ToolStripMenuItem versionItem = new ToolStripMenuItem( Resource.INF_00011 );
			versionItem.DropDownItems.Add( helpItem );

			// A new MenuStrip is built on every call, including calls with IsFirst set to false.
			menuStrip = new MenuStrip();

			// Only NORMAL mode gets the Edit menu on the first build.
			if( mode.Equals( "NORMAL" ) ) {
				menuStrip.Items.AddRange( new ToolStripItem[]{ fileItem, editMenu, constructionItem, versionItem } );
			}
			else {
				menuStrip.Items.AddRange( new ToolStripItem[]{ fileItem, constructionItem, versionItem } );
			}
			// On the first call the new strip is added to the form and becomes MainMenuStrip,
			// which Save_overwrite later indexes.
			if ( IsFirst ) {
				this.Controls.Add( menuStrip );
				this.MainMenuStrip = menuStrip;
			}
			else {
				// On later calls the existing MainMenuStrip is emptied and refilled with all four
				// top-level menus, Edit included, whatever the mode.
				this.MainMenuStrip.Items.Clear();
				this.MainMenuStrip.Items.AddRange( new ToolStripItem[]{ fileItem, editMenu, constructionItem, versionItem } );
			}
		}

		/// <summary>
		/// [新規作成(機器)]メニューをクリック 
		/// </summary>
		public void NewEquipSetting_Click( object sender, EventArgs e)
		{
			try {
				// Any word playback in the shown window is stopped before new data is created.
				if ( WindowsManager.Instance.GetShowWindow() != null ) {
					WindowsManager.Instance.GetShowWindow().StopWordPlaying();
				}
				CreateNewSettingData();
			}
			// OfflineSet
			catch ( Exception exception )
			{
				// Any exception from stopping playback or creating data is shown to the user in a
				// dialog with a fixed title text, and not thrown further. The using block disposes
				// the dialog after it closes.
				using ( Confirm1Dialog dlg = new Confirm1Dialog( exception.Message, Resource.INF_00332 ) ) {
					dlg.ShowDialog();
				}
			}
		}

		/// <summary>
		/// [新規作成(案件)]メニューをクリック 
		/// </summary>
		public void NewProject_Click( object sendr, EventArgs e )
		{
			try {
				if ( WindowsManager.Instance.GetShowWindow() != null ) {
					WindowsManager.Instance.GetShowWindow().StopWordPlaying();
				}
				CreateNewProjectData();
			}
			catch ( Exception exception ) {
				// OfflineSet
				using ( Confirm1Dialog dlg = new Confirm1Dialog( exception.Message, Resource.INF_00332 ) ) {
					dlg.ShowDialog();
				}
			}
		}

		/// <summary>
		/// [機器ファイルを開く]メニューをクリック 
		/// </summary>
		public void OpenEquipSetting_Click( object sendr, EventArgs e )
		{
			// "DISPLAY" is set to "EXISTING" before the file is opened. Unlike the new-file
			// handlers, this handler has no try/catch.
			context[ "DISPLAY" ] = "EXISTING";
			if ( WindowsManager.Instance.GetShowWindow() != null ) {
				WindowsManager.Instance.GetShowWindow().StopWordPlaying();
			}
			OpenSettingFile();
		}

		/// <summary>
		/// [案件ファイルを開く]メニューをクリック 
		/// </summary>
		public void OpenProject_Click( object sendr, EventArgs e )
		{
			// Outside the SimpleSetting display mode, "DISPLAY" is set and the full project open
			// runs. In SimpleSetting, OpenSimpleProject runs without changing "DISPLAY", and
			// neither path stops playback first.
			if ( MainController.DispMode.SimpleSetting != MainController.Instance.dispMode ) {
				context[ "DISPLAY" ] = "EXISTING";
				OpenProject();
			}
			else
				OpenSimpleProject();
		}


	}
}
