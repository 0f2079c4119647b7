/*
 * Hosts two pages: a settings page, whose left list switches among the broadcasting, network,
 * streaming and control sub-screens, and a project page, whose list switches among the listing,
 * sound and program sub-screens. The constructor registers every sub-screen with WindowsManager
 * under a WINDOW_ID and places it in its page's panel. Load then fills the captions and menu items
 * and shows a start screen chosen from context["ScreenId"]. Menu clicks and tab switches turn a
 * screen id string into a ShowWindow call through DispSubMenu. Static fields keep the last screen
 * id and list index per page, shared by every instance. Saving runs the four settings sub-screens'
 * DispDataSave and then writes EV700.cfg.
 */
using EV700Manager.Common;
using EV700Manager.Language;
using EV700Manager.FileManagementUnit;
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using EV700Manager.DataManagementUnit;
using System.IO;

namespace EV700Manager.UI
{
    /// <summary>
    /// 分類ﾀﾌﾞ画面
    /// </summary>
    public partial class SettingFileTab : SubCtrlBase
    {
        /// <summary>
        /// データバンクインスタンス
        /// </summary>
        private DataBanker context = DataBanker.GetInstance();

        /// <summary>
        /// ストリーミングインスタンス
        /// </summary>
        private SubCtrlBase Streaming = new UI.Streaming();

        /// <summary>
        /// ネットワーク設定インスタンス
        /// </summary>
        private SubCtrlBase NetworkSetting = new UI.NetworkSetting();

        /// <summary>
        /// 放送システム設定インスタンス
        /// </summary>
        private SubCtrlBase BroadcastingSystem = new UI.BroadcastingSystem();

        /// <summary>
        /// 制御機器設定インスタンス
        /// </summary>
        private SubCtrlBase ControlSettingForm = new UI.ControlSettingForm();

        /// <summary>
        /// Listing form
        /// </summary>
        private SubCtrlBase ListingForm = new UI.ListingForm();

        /// <summary>
        /// Sound form
        /// </summary>
        private SubCtrlBase SetSound = new UI.SetSound();

        /// <summary>
        /// Program info form
        /// </summary>
        private SubCtrlBase programform = new ProgramForm();

        /// <summary>
        /// Last selected screen ID of setting
        /// </summary>
        private static string oldSettingId = string.Empty;

        /// <summary>
        /// Last selected screen ID of project
        /// </summary>
        private static string oldProjectId = string.Empty;

        /// <summary>
        /// The index of last selected project
        /// </summary>
        private static int oldProjectIndex = 0;

        /// <summary>
        /// The index of last selected setting
        /// </summary>
        private static int oldEquipmentIndex = 0;

        /// <summary>
        /// 初期表示
        /// </summary>
        public SettingFileTab()
        {
            // InitializeComponent must come first, because ShowDisp adds the sub-screens to
            // pnlEquip and pnlProject, which it creates. ShowDisp also clears the texts and items
            // that Load fills in later.
            InitializeComponent();

            //インスタンス取得
            this.DispInstance();

            //初期表示データ設定
            this.ShowDisp();
        }

        /// <summary>
        /// 設定ファイル表示
        /// </summary>
        /// <param name="sender">Event source</param>
        /// <param name="e">Event data</param>
        private void SettingFileTab_Load(object sender, EventArgs e)
        {
            try
            {
                // Captions are set before Clear removes both pages from the tab control. The page
                // objects and their panels remain fields of this control. Until two pages are
                // present again, tabSettingFile_SelectedIndexChanged does nothing because of its
                // Count > 1 check.
                this.tabPageSetting.Text = Resource.INF_00009;
                this.tabPageProject.Text = Resource.INF_00017;
                this.tabSettingFile.TabPages.Clear();

                // Item order is the index mapping used by listEquipMenu_Click: 0 gives E-002, 1
                // gives E-003 and 2 gives E-005.
                this.listEquipMenu.Items.Add(Resource.INF_00020);
                this.listEquipMenu.Items.Add(Resource.INF_00108);
                this.listEquipMenu.Items.Add(Resource.INF_00347);

                // Item order is the index mapping used by listProjectMenu_Click: 0 gives E-007, 1
                // gives E-008 and 2 gives E-009.
                this.listProjectMenu.Items.Add(Resource.INF_00186);
                this.listProjectMenu.Items.Add(Resource.INF_00046);
                this.listProjectMenu.Items.Add(Resource.INF_00058);

                this.btnSaveSettings.Text = Resource.INF_00097;

                // These are the ids each page shows on its first tab switch, before any menu click
                // replaces them.
                oldSettingId = "E-002";
                oldProjectId = "E-007";

                // context["ScreenId"] must already hold a string here; a null value would throw on
                // Equals, and the catch rethrows it.
                if (((string)context["ScreenId"]).Equals("E-006"))
                {
                    WindowsManager.Instance.ShowWindow(WINDOW_ID.LISTINGFORM);

                    // Setting SelectedIndex in code only highlights the item. It does not raise
                    // Click, so the click handlers and the static index fields are not run or
                    // changed here.
                    this.listEquipMenu.SelectedIndex = 0;
                    this.listProjectMenu.SelectedIndex = 0;
                }
                else
                {
                    WindowsManager.Instance.ShowWindow(WINDOW_ID.BROADCASTINGSYSTEM);

                    this.listProjectMenu.SelectedIndex = 0;
                    this.listEquipMenu.SelectedIndex = 0;
                }

            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Initialize setting tab
        /// </summary>
        public void SettingTab_Init()
        {
            // Resets only the remembered id, so the next switch to the settings page shows the
            // broadcasting system screen. oldEquipmentIndex is left unchanged.
            try
            {
                oldSettingId = "E-002";
            }
            catch
            {
                throw;
            }            
        }

        /// <summary>
        /// Initialize project tab
        /// </summary>
        public void ProjectTab_Init()
        {
            // Resets only the remembered id, so the next switch to the project page shows the
            // listing screen. oldProjectIndex is left unchanged.
            try
            {
                oldProjectId = "E-007";
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 画面インスタンス登録
        /// </summary>
        private void DispInstance()
        {
            // Load and DispSubMenu reach the sub-screens only through these ids, so each one must
            // be registered here before ShowWindow names it.
            WindowsManager.Instance.RegistWindow(WINDOW_ID.BROADCASTINGSYSTEM, this.BroadcastingSystem);
            WindowsManager.Instance.RegistWindow(WINDOW_ID.NETWORKSETTING, this.NetworkSetting);
            WindowsManager.Instance.RegistWindow(WINDOW_ID.STREAMING, this.Streaming);
            WindowsManager.Instance.RegistWindow(WINDOW_ID.CONTROLSETTINGFORM, this.ControlSettingForm);
            WindowsManager.Instance.RegistWindow(WINDOW_ID.LISTINGFORM, this.ListingForm);
            WindowsManager.Instance.RegistWindow(WINDOW_ID.SETSOUND, this.SetSound);
            WindowsManager.Instance.RegistWindow(WINDOW_ID.PROGRAMFORM, this.programform);
        }

        /// <summary>
        /// 初期表示データ設定
        /// </summary>
        private void ShowDisp()
        {
            this.tabPageSetting.Text = string.Empty;
            this.tabPageProject.Text = string.Empty;
            this.listEquipMenu.Items.Clear();
            this.listProjectMenu.Items.Clear();
            this.btnSaveSettings.Text = string.Empty;

            // Settings sub-screens go into pnlEquip and project sub-screens into pnlProject. Which
            // one is visible is then decided by ShowWindow calls.
            this.pnlEquip.Controls.Add(NetworkSetting);
            this.pnlEquip.Controls.Add(Streaming);
            this.pnlEquip.Controls.Add(ControlSettingForm);
            this.pnlEquip.Controls.Add(BroadcastingSystem);
            this.pnlProject.Controls.Add(ListingForm);
            this.pnlProject.Controls.Add(SetSound);
            this.pnlProject.Controls.Add(programform);

            // With Fixed mode, every tab header is 200 by 21 pixels, whatever the length of its
            // caption.
            this.tabSettingFile.SizeMode = TabSizeMode.Fixed;
            this.tabSettingFile.ItemSize = new Size(200, 21);
        }

        /// <summary>
        /// サブメニュー表示
        /// </summary>
        /// <param name="dispId">画面ID</param>
        /// <returns></returns>
        public bool DispSubMenu(string dispId)
        {
            try
            {
                // E-001 and E-002 both show the broadcasting system screen, and E-001 is the id
                // listEquipMenu_Click uses when no item is selected. When ShowWindow returns
                // false, the list goes back to the index stored by the last click. For example, if
                // the user is on index 0 and clicks index 1, and NETWORKSETTING cannot be shown,
                // SelectedIndex returns to 0 and the false result stops the caller from storing
                // E-003.
                if (dispId.Equals((string)"E-001") || dispId.Equals((string)"E-002"))
                {
                    if (!WindowsManager.Instance.ShowWindow(WINDOW_ID.BROADCASTINGSYSTEM))
                    {
                        this.listEquipMenu.SelectedIndex = oldEquipmentIndex;
                        return false;
                    }
                }
                else if (dispId.Equals((string)"E-003"))
                {
                    if (!WindowsManager.Instance.ShowWindow(WINDOW_ID.NETWORKSETTING))
                    {
                        this.listEquipMenu.SelectedIndex = oldEquipmentIndex;
                        return false;
                    }
                }
                else if (dispId.Equals((string)"E-004"))
                {
                    // listEquipMenu_Click never produces E-004, so the streaming screen is reached
                    // only through an id held in context or oldSettingId.
                    if (!WindowsManager.Instance.ShowWindow(WINDOW_ID.STREAMING))
                    {
                        this.listEquipMenu.SelectedIndex = oldEquipmentIndex;
                        return false;
                    }
                }
                else if (dispId.Equals((string)"E-005"))
                {
                    if (!WindowsManager.Instance.ShowWindow(WINDOW_ID.CONTROLSETTINGFORM))
                    {
                        this.listEquipMenu.SelectedIndex = oldEquipmentIndex;
                        return false;
                    }
                }
                else if (dispId.Equals((string)"E-006") || dispId.Equals((string)"E-007"))
                {
                    // E-006, the id Load checks for, and E-007 both show the listing screen.
                    if (!WindowsManager.Instance.ShowWindow(WINDOW_ID.LISTINGFORM))
                    {
                        this.listProjectMenu.SelectedIndex = oldProjectIndex;
                        return false;
                    }

                }
                else if (dispId.Equals((string)"E-008"))
                {
                    if (!WindowsManager.Instance.ShowWindow(WINDOW_ID.SETSOUND))
                    {
                        this.listProjectMenu.SelectedIndex = oldProjectIndex;
                        return false;
                    }
                }
                else if (dispId.Equals((string)("E-009")))
                {
                    if (!WindowsManager.Instance.ShowWindow(WINDOW_ID.PROGRAMFORM))
                    {
                        this.listProjectMenu.SelectedIndex = oldProjectIndex;
                        return false;
                    }
                }
                else
                {
                    // An id that matches no screen shows NONE and reports failure, without
                    // restoring either list.
                    WindowsManager.Instance.ShowWindow(WINDOW_ID.NONE);
                    return false;
                }
            }
            catch (Exception error)
            {
                // Unlike the other handlers here, which rethrow, this method shows the exception
                // message in a dialog and returns false.
                using (Confirm1Dialog confirm1 = new Confirm1Dialog(error.Message, Resource.INF_00332))
                {
                    confirm1.ShowDialog();
                }
                return false;
            }
            return true;
        }

        /// <summary>
        /// 設定、プロジェクトタブ切り替え時に呼ばれる
        /// </summary>
        /// <param name="sender">Event source</param>
        /// <param name="e">Event data</param>
        private void tabSettingFile_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The check also keeps SelectedTab from being used while the pages are cleared. The
            // result of DispSubMenu is ignored here, so ScreenId keeps the remembered id even if
            // showing that screen fails.
            if (this.tabSettingFile.TabPages.Count > 1)
            {
                if (tabSettingFile.SelectedTab.Equals(tabPageSetting))
                {
                    context["ScreenId"] = oldSettingId;
                }
                else
                {
                    context["ScreenId"] = oldProjectId;
                }

                this.DispSubMenu((string)context["ScreenId"]);
                ((MainForm)(Program.MainForm)).SetMenuEnable();
            }
        }

        /// <summary>
        /// 設定一覧、メニュー選択時に呼ばれる
        /// </summary>
        /// <param name="sender">Event source</param>
        /// <param name="e">Event data</param>
        private void listEquipMenu_Click(object sender, EventArgs e)
        {
            try
            {
                string screenId;

                // The default case covers SelectedIndex -1, for example a click with no item
                // selected. It yields E-001, which DispSubMenu treats like E-002.
                switch (this.listEquipMenu.SelectedIndex)
                {
                    case 0:
                        {
                            screenId = "E-002";
                            break;
                        }
                    case 1:
                        {
                            screenId = "E-003";
                            break;
                        }
                    case 2:
                        {
                            screenId = "E-005";
                            break;
                        }
                    default:
                        {
                            screenId = "E-001";
                            break;
                        }
                }

                // ScreenId and oldSettingId change only on success. oldEquipmentIndex is stored
                // either way, but after a failure DispSubMenu has already restored the selection,
                // so the old index is stored again.
                if (this.DispSubMenu(screenId))
                {
                    context["ScreenId"] = screenId;
                    oldSettingId = (string)context["ScreenId"];
                }

                oldEquipmentIndex = this.listEquipMenu.SelectedIndex;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 設定一覧、メニュー選択時に呼ばれる
        /// </summary>
        /// <param name="sender">Event source</param>
        /// <param name="e">Event data</param>
        private void listProjectMenu_Click(object sender, EventArgs e)
        {
            try
            {
                string screenId;
                // saveEnabled is false only for the program info entry. It chooses the argument passed
                // to Save_overwrite below.
                bool saveEnabled = true;

                switch (this.listProjectMenu.SelectedIndex)
                {
                    case 0:
                        {
                            screenId = "E-007";
                            break;
                        }
                    case 1:
                        {
                            screenId = "E-008";
                            break;
                        }

                    case 2:
                        {
                                // Clicking program info while it is already the remembered project
                                // screen returns at once, skipping both the save call and the
                                // redisplay.
                                if (oldProjectId == "E-009")
                                {
                                    return;
                                }
                                saveEnabled = false;
                                screenId = "E-009";
                                break;
                        }
                    default:
                        {
                            screenId = "E-007";
                            break;
                        }
                }
                // This call runs before DispSubMenu, so it happens even when the screen switch
                // then fails.
                if (saveEnabled)
                {
                    ((MainForm)(Program.MainForm)).Save_overwrite(null);
                }
                else
                {
                    ((MainForm)(Program.MainForm)).Save_overwrite(false);
                }
                if (this.DispSubMenu(screenId))
                {
                    // The previous ScreenId is copied into ScreenSubId before being overwritten.
                    // For example, going from E-007 to E-009 leaves ScreenSubId = E-007 and
                    // ScreenId = E-009.
                    context["ScreenSubId"] = context["ScreenId"];
                    context["ScreenId"] = screenId;
                    oldProjectId = (string)context["ScreenId"];
                }
                
                // As with the settings list, a failed switch has already restored SelectedIndex,
                // so the unchanged index is stored.
                oldProjectIndex = this.listProjectMenu.SelectedIndex;
                ((MainForm)(Program.MainForm)).SetMenuEnable();
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 設定一覧、メニューDrowItem時に呼ばれる
        /// </summary>
        /// <param name="sender">Event source</param>
        /// <param name="e">Event data</param>
        private void listMenu_DrawItem(object sender, DrawItemEventArgs e)
        {
            ListBox menulist = (ListBox)sender;

            // Index is -1 when there is no item to draw, for example in an empty list.
            if (e.Index < 0)
            {
                return;
            }

            // Clearing the Selected flag with XOR and passing COLOR_LIST_BOX as the back color
            // makes DrawBackground paint the selected row in that color instead of the system
            // highlight. Unselected rows keep the list's own back color, and all text is drawn in
            // black.
            if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
            {
                e = new DrawItemEventArgs(
                    e.Graphics,
                    e.Font,
                    e.Bounds,
                    e.Index,
                    e.State ^ DrawItemState.Selected,
                    e.ForeColor,
                    Identification.COLOR_LIST_BOX);
            }
            // 背景を描く
            e.DrawBackground();
            // 文字列を描く
            e.Graphics.DrawString(
                menulist.Items[e.Index].ToString(), // 文字列を取得
                e.Font, // 選択された項目に設定しているフォントを使う
                System.Drawing.Brushes.Black, // 文字列を黒色で表示する
                e.Bounds,
                StringFormat.GenericDefault); // 描画に関する情報
            // 選択カーソル部分を描く
            e.DrawFocusRectangle();
        }


        /// <summary>
        /// Save the data of each setting screen.
        /// </summary>
        /// <param name="option">Option</param>
        /// <param name="ngPopup">Not used here.</param>
        /// <returns>True if all setting screens were saved successfully.</returns>
        public override bool DispDataSave(bool option = false, bool ngPopup = false)
        {
            try
            {                
                    // Each settings sub-screen is called twice, first with (true, true) and then
                    // with (false, false), in the order broadcasting, network, streaming, control.
                    // The first false result stops the chain, so later screens are not saved. The
                    // option and ngPopup arguments of this method are not passed on, and the
                    // project sub-screens are not included.
                    if (!BroadcastingSystem.DispDataSave(true, true)) return false;
                    if (!BroadcastingSystem.DispDataSave(false, false)) return false;
                    if (!NetworkSetting.DispDataSave(true, true)) return false;
                    if (!NetworkSetting.DispDataSave(false, false)) return false;
                    if (!Streaming.DispDataSave(true, true)) return false;
                    if (!Streaming.DispDataSave(false, false)) return false;
                    if (!ControlSettingForm.DispDataSave(true, true)) return false;
                    if (!ControlSettingForm.DispDataSave(false, false)) return false;

                return true;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 保存ボタン押下時に呼ばれる
        /// </summary>
        /// <param name="sender">Event source</param>
        /// <param name="e">Event data</param>
        private void btnSaveSettings_Click(object sender, EventArgs e)
        {
            // Any result other than OK, including closing the dialog, returns without saving.
            using (ConfirmDialog cDialog = new ConfirmDialog(Resource.MSG_00044, Resource.INF_00392, Resource.INF_00393))
            {
                if (cDialog.ShowDialog() != DialogResult.OK)
                {
                    return ;
                }
            }

            // The file is written only when all four sub-screens return true. If they do not,
            // flgFileNG is left unchanged and this handler shows no dialog.
            if (DispDataSave())
            {
                // The file is written to CurrentFolder\EV700.cfg. flgFileNG records whether that
                // write succeeded, and a failure also shows an error dialog.
                if (SettingControlManager.WriteSetting(Path.Combine(ToolSetting.instance.CurrentFolder, "EV700.cfg")))
                {
                    context["flgFileNG"] = false;
                }
                else
                {
                    context["flgFileNG"] = true;
                    using (Confirm1Dialog screen = new Confirm1Dialog(Resource.MSG_00124, Resource.INF_00332))
                    {
                        screen.ShowDialog();
                    }
                }
            }

        }

        /// <summary>
        /// タブ切り替え時に呼ばれる
        /// </summary>
        /// <param name="sender">Event source</param>
        /// <param name="e">Event data</param>
        private void tabSettingFile_Selecting(object sender, TabControlCancelEventArgs e)
        {
            // Selecting fires before the switch. TabPageIndex is the page's position in TabPages,
            // so this code depends on the settings page being at 0 and the project page at 1.
            // Entering the project page asks ConfirmOnSettingChange and entering the settings page
            // asks ConfirmOnProjectChange. Cancelling keeps the current page, and
            // SelectedIndexChanged does not fire.
            if (e.TabPageIndex == 1)
            {
                if (!((MainForm)(Program.MainForm)).ConfirmOnSettingChange(Resource.MSG_00019))
                {
                    e.Cancel = true;
                }

            }
            else if (e.TabPageIndex == 0)
            {
                if (!((MainForm)(Program.MainForm)).ConfirmOnProjectChange(Resource.MSG_00019))
                {
                    e.Cancel = true;
                }

            }
        }

        /// <summary>
        /// 上下左右ｷｰ押下時の挙動を制御する
        /// </summary>
        /// <param name="sender">Event source</param>
        /// <param name="e">Event data</param>
        private void btnSaveSettings_KeyDown(object sender, KeyEventArgs e)
        {
            // Arrow keys and Tab are marked handled when the save button has focus.
            switch (e.KeyCode)
            {
                case Keys.Left:
                case Keys.Up:
                case Keys.Right:
                case Keys.Down:
                    {
                        e.Handled = true;
                        break;
                    }

                case Keys.Tab:
                    {
                        e.Handled = true;
                        break;
                    }

            }
        }

        /// <summary>
        /// 設定ﾒﾆｭｰ位置で上下左右ｷｰ押下時の挙動を制御する
        /// </summary>
        /// <param name="sender">Event source</param>
        /// <param name="e">Event data</param>
        private void listEquipMenu_KeyDown(object sender, KeyEventArgs e)
        {
            // Marking the arrow keys handled keeps the list from moving its selection by keyboard,
            // so the highlighted item changes by mouse, the path that runs listEquipMenu_Click and
            // keeps oldEquipmentIndex in step. Tab is left unhandled.
            switch (e.KeyCode)
            {
                case Keys.Left:
                case Keys.Up:
                case Keys.Right:
                case Keys.Down:
                    {
                        e.Handled = true;
                        break;
                    }
                case Keys.Tab:
                    {
                        break;
                    }

            }
        }

        /// <summary>
        /// 分類メニューで上下左右ｷｰ押下時の挙動を制御する
        /// </summary>
        /// <param name="sender">Event source</param>
        /// <param name="e">Event data</param>
        private void listProjectMenu_KeyDown(object sender, KeyEventArgs e)
        {
            // Same as the settings menu: arrow keys are handled so selection changes by mouse
            // through listProjectMenu_Click, and Tab is left unhandled.
            switch (e.KeyCode)
            {
                case Keys.Left:
                case Keys.Up:
                case Keys.Right:
                case Keys.Down:
                    {
                        e.Handled = true;
                        break;
                    }
                case Keys.Tab:
                    {
                        break;
                    }

            }
        }

        /// <summary>
        /// プロジェクトタブページクリック時に呼ばれる
        /// </summary>
        /// <param name="sender">Event source</param>
        /// <param name="e">Event data</param>
        private void tabPageProject_Click(object sender, EventArgs e)
        {

        }

    }
}
