/*
 * Sets which main-menu entries are enabled and which toolbar buttons are shown, based on the
 * display mode, the open window, the target's connection and card state, and the save flags.
 * SetMenuEnable can be called from any thread; a call off the UI thread is re-posted to the UI
 * thread and returns at once. The outer switch picks one of three layouts from MainController's
 * dispMode. In the Setting layout, an inner switch on the shown window ID sets a per-window
 * baseline. Later overrides for screen C-005, screen E-009 and the save flags then run in a fixed
 * order after that baseline. The rules address menu entries by position in MainMenuStrip, so
 * reordering the menu designer's items silently changes which entries they affect.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using EV700Manager.Common;
using EV700Manager.DataManagementUnit;

namespace EV700Manager
{
    /// <summary>
    /// [MainForm.cs]
    /// クラス概要:メインフォームクラス
    /// </summary>
    public partial class MainForm : Form
    {
        /// <summary>
        /// Rebuilds the Enabled state of the top menu's drop-down items by index. The File-side
        /// menu is Items[0], and Items[1] and Items[3] are also touched. It also sets the
        /// visibility or Enabled state of the btn1–btn5, history and btnDynamic005 controls. Each
        /// branch writes only the items it cares about, so an item a branch does not write keeps
        /// the value left by the previous call.
        /// </summary>
        public void SetMenuEnable()
        {
            Dictionary<STopMenu, ToolStripMenuItem> dicMenu = new Dictionary<STopMenu, ToolStripMenuItem>();
            
            dicMenu.Add(STopMenu.Menu, MainMenuStrip.Items[1] as ToolStripMenuItem);
            dicMenu.Add(STopMenu.Tool, MainMenuStrip.Items[1] as ToolStripMenuItem);
            dicMenu.Add(STopMenu.Help, MainMenuStrip.Items[2] as ToolStripMenuItem);
            ToolStripMenuItem itemp = MainMenuStrip.Items[2] as ToolStripMenuItem;

            

            // WinForms controls may only be touched on the thread that created them. A call from a
            // worker thread re-posts the whole method with BeginInvoke and returns without
            // waiting, so the menu update happens later on the UI thread.
            if (InvokeRequired)
            {// 別スレッドからのアクセスの場合、Invokeを使用してメインスレッドからアクセスさせる。
                BeginInvoke(new Action(SetMenuEnable));
                return;
            }
            // The timer is switched on every time the method runs on the UI thread, before any
            // mode-specific handling.
            timer1.Enabled = true;
            // Three layouts are chosen here: SimpleSetting, SimpleOpeMonitor, and Setting. Setting
            // also catches any other dispMode value.
            switch (EV700Manager.Main.MainController.Instance.dispMode)
            {
                    // In the simple setting layout, entries 0 and 9 of Items[0] and entry 0 of
                    // Items[2] are always enabled. Entries 5–7 depend on the target connection
                    // below.
                    case EV700Manager.Main.MainController.DispMode.SimpleSetting:
                    ((ToolStripMenuItem)MainMenuStrip.Items[0]).DropDownItems[0].Enabled = true;
                    ((ToolStripMenuItem)MainMenuStrip.Items[0]).DropDownItems[9].Enabled = true;
                    ((ToolStripMenuItem)MainMenuStrip.Items[2]).DropDownItems[0].Enabled = true;


                    // Entry 5 is enabled while online. Entries 6 and 7 are enabled only when the
                    // project has been read. If IsReadProject is false, entries 6 and 7 are not
                    // written here, so they keep their earlier state unless the card check below
                    // clears them.
                    if (TargetStatus.Instance.Online == true)
                    {
                        ((ToolStripMenuItem)MainMenuStrip.Items[0]).DropDownItems[5].Enabled = true;
                        if (SettingSimplly.IsReadProject())
                        {
                             ((ToolStripMenuItem)MainMenuStrip.Items[0]).DropDownItems[6].Enabled = true;
                             ((ToolStripMenuItem)MainMenuStrip.Items[0]).DropDownItems[7].Enabled = true;
                        }
                        // Together with the nested test, this branch runs when the active card
                        // slot has no card. For example, OperatingCf = 1 and CfCard[1] = false:
                        // the outer test is true because 1 != 0, and the inner test is true
                        // because !false. Entries 5–7 are then disabled even though the target is
                        // online. With OperatingCf = 0 and CfCard[0] = true, the outer test is
                        // false and the entries stay as set above.
                        if (TargetStatus.Instance.OperatingCf != 0 || !TargetStatus.Instance.CfCard[0])
                        {
                            if (TargetStatus.Instance.OperatingCf != 1 || !TargetStatus.Instance.CfCard[1])
                            {
                                ((ToolStripMenuItem)MainMenuStrip.Items[0]).DropDownItems[5].Enabled = false;
                                ((ToolStripMenuItem)MainMenuStrip.Items[0]).DropDownItems[6].Enabled = false;
                                ((ToolStripMenuItem)MainMenuStrip.Items[0]).DropDownItems[7].Enabled = false;
                            }
                        }
                    }
                    else
                    {
                        ((ToolStripMenuItem)MainMenuStrip.Items[0]).DropDownItems[5].Enabled = false;
                        ((ToolStripMenuItem)MainMenuStrip.Items[0]).DropDownItems[6].Enabled = false;
                        ((ToolStripMenuItem)MainMenuStrip.Items[0]).DropDownItems[7].Enabled = false;
                    }
                    // Called with -1 before the offline adjustments and the button and icon
                    // updates that follow.
                    SimpleSaveEnabled(-1);
                    // Runs after the index-based settings above in this branch.
                    SMenuOfflineEnable();
                    // The five toolbar buttons are shown in the simple setting layout and hidden
                    // in the simple monitor layout, so each of these two branches must set all
                    // five.
                    btn1.Visible = true;
                    btn2.Visible = true;
                    btn3.Visible = true;
                    btn4.Visible = true;
                    btn5.Visible = true;
                   
                    DispIconControl();
                    break;

                // The simple monitor layout disables entries 0, 2, 3, 5, 6 and 7 no matter the
                // connection state, and keeps entry 9 and Items[2] entry 0 available.
                case EV700Manager.Main.MainController.DispMode.SimpleOpeMonitor:
                   
                    ((ToolStripMenuItem)MainMenuStrip.Items[0]).DropDownItems[0].Enabled = false;
                    ((ToolStripMenuItem)MainMenuStrip.Items[0]).DropDownItems[2].Enabled = false;
                    ((ToolStripMenuItem)MainMenuStrip.Items[0]).DropDownItems[3].Enabled = false;
                    ((ToolStripMenuItem)MainMenuStrip.Items[0]).DropDownItems[5].Enabled = false;
                    ((ToolStripMenuItem)MainMenuStrip.Items[0]).DropDownItems[6].Enabled = false;
                    ((ToolStripMenuItem)MainMenuStrip.Items[0]).DropDownItems[7].Enabled = false;
                    ((ToolStripMenuItem)MainMenuStrip.Items[0]).DropDownItems[9].Enabled = true;
                    ((ToolStripMenuItem)MainMenuStrip.Items[2]).DropDownItems[0].Enabled = true;
                    SMenuOfflineEnable();
                    btn1.Visible = false;
                    btn2.Visible = false;
                    btn3.Visible = false;
                    btn4.Visible = false;
                    btn5.Visible = false;
                    DispIconControl();
                    break;

                // Any dispMode other than the two simple layouts falls through to the full Setting
                // layout.
                case EV700Manager.Main.MainController.DispMode.Setting:
                default:
                    
                    {
                        // Each case group below writes a baseline for entries 0–11 of Items[0],
                        // sub-entries of entries 5 and 7, and Items[1] and Items[3]. The C-005,
                        // E-009 and save-flag checks after this switch run on top of that
                        // baseline.
                        switch (EV700Manager.Common.WindowsManager.Instance.ShowWindowID)
                        {
                            // In these windows, sub-entry 0 of entry 5 is enabled and sub-entry 1
                            // disabled. In the list, sound, program and default groups, both are
                            // disabled.
                            case WINDOW_ID.BROADCASTINGSYSTEM:
                            case WINDOW_ID.NETWORKSETTING:
                            case WINDOW_ID.STREAMING:
                            case WINDOW_ID.CONTROLSETTINGFORM:
                            
                                ((ToolStripMenuItem)MainMenuStrip.Items[0]).DropDownItems[0].Enabled = true;
                                ((ToolStripMenuItem)MainMenuStrip.Items[0]).DropDownItems[1].Enabled = true;
                                ((ToolStripMenuItem)MainMenuStrip.Items[0]).DropDownItems[3].Enabled = true;
                                ((ToolStripMenuItem)MainMenuStrip.Items[0]).DropDownItems[4].Enabled = true;


                                ((ToolStripMenuItem)((ToolStripMenuItem)MainMenuStrip.Items[0]).DropDownItems[5]).DropDownItems[0].Enabled = true;
                                ((ToolStripMenuItem)((ToolStripMenuItem)MainMenuStrip.Items[0]).DropDownItems[5]).DropDownItems[1].Enabled = false;

                                // Entries 7–9 need the target to be online and ModeDetails above
                                // 1. For example, ModeDetails = 2 passes, while 0 or 1 takes the
                                // else branch and disables all three.
                                if (TargetStatus.Instance.Online)
                                {
                                    if (TargetStatus.Instance.ModeDetails > 1)
                                    {
                                        // The test is true when the slot named by OperatingCf (0
                                        // or 1) holds a card. Here, with a card, entry 7 and its
                                        // sub-entry 2 are enabled. Without a card, sub-entry 2 is
                                        // disabled but entry 8 stays enabled. In this group, entry
                                        // 9 is disabled in both cases.
                                        if ((TargetStatus.Instance.OperatingCf == 0 && TargetStatus.Instance.CfCard[0]) || (TargetStatus.Instance.OperatingCf == 1 && TargetStatus.Instance.CfCard[1]))
                                        {
                                            ((ToolStripMenuItem)MainMenuStrip.Items[0]).DropDownItems[7].Enabled = true;
                                            ((ToolStripMenuItem)((ToolStripMenuItem)MainMenuStrip.Items[0]).DropDownItems[7]).DropDownItems[0].Enabled = true;
                                            ((ToolStripMenuItem)((ToolStripMenuItem)MainMenuStrip.Items[0]).DropDownItems[7]).DropDownItems[2].Enabled = true;
                                            ((ToolStripMenuItem)MainMenuStrip.Items[0]).DropDownItems[8].Enabled = true;
                                            ((ToolStripMenuItem)MainMenuStrip.Items[0]).DropDownItems[9].Enabled = false;
                                        }
                                        else
                                        {
                                            ((ToolStripMenuItem)MainMenuStrip.Items[0]).DropDownItems[7].Enabled = true;
                                            ((ToolStripMenuItem)((ToolStripMenuItem)MainMenuStrip.Items[0]).DropDownItems[7]).DropDownItems[0].Enabled = true;
                                            ((ToolStripMenuItem)((ToolStripMenuItem)MainMenuStrip.Items[0]).DropDownItems[7]).DropDownItems[2].Enabled = false;
                                            ((ToolStripMenuItem)MainMenuStrip.Items[0]).DropDownItems[8].Enabled = true;
                                            ((ToolStripMenuItem)MainMenuStrip.Items[0]).DropDownItems[9].Enabled = false;
                                        }
                                    }
                                    else
                                    {
                                        ((ToolStripMenuItem)MainMenuStrip.Items[0]).DropDownItems[7].Enabled = false;
                                        ((ToolStripMenuItem)MainMenuStrip.Items[0]).DropDownItems[8].Enabled = false;
                                        ((ToolStripMenuItem)MainMenuStrip.Items[0]).DropDownItems[9].Enabled = false;
                            
                                    }
                                }
                                else
                                {
                                    ((ToolStripMenuItem)MainMenuStrip.Items[0]).DropDownItems[7].Enabled = false;
                                    ((ToolStripMenuItem)MainMenuStrip.Items[0]).DropDownItems[8].Enabled = false;
                                    ((ToolStripMenuItem)MainMenuStrip.Items[0]).DropDownItems[9].Enabled = false;
                                }
                                ((ToolStripMenuItem)MainMenuStrip.Items[0]).DropDownItems[11].Enabled = true;

                                ((ToolStripMenuItem)MainMenuStrip.Items[1]).DropDownItems[0].Enabled = false;
                                ((ToolStripMenuItem)MainMenuStrip.Items[1]).DropDownItems[1].Enabled = false;
                                ((ToolStripMenuItem)MainMenuStrip.Items[3]).DropDownItems[0].Enabled = true;
                                // Called after this window group's settings, and called again for
                                // every Setting-layout path after the inner switch.
                                SMenuOfflineEnable();
                                break;

                            // List and sound windows follow the same online, ModeDetails and card
                            // test as the group above, but with different results. With a card,
                            // entry 9 is also enabled. Without a card, entries 8 and 9 are both
                            // disabled.
                            case WINDOW_ID.LISTINGFORM:
                            case WINDOW_ID.SETSOUND:
                                ((ToolStripMenuItem)MainMenuStrip.Items[0]).DropDownItems[0].Enabled = true;
                                ((ToolStripMenuItem)MainMenuStrip.Items[0]).DropDownItems[1].Enabled = true;
                                ((ToolStripMenuItem)MainMenuStrip.Items[0]).DropDownItems[3].Enabled = true;
                                ((ToolStripMenuItem)MainMenuStrip.Items[0]).DropDownItems[4].Enabled = true;
 

                                ((ToolStripMenuItem) ((ToolStripMenuItem) MainMenuStrip.Items[0]).DropDownItems[5]).DropDownItems[0].Enabled = false;
                                ((ToolStripMenuItem) ((ToolStripMenuItem) MainMenuStrip.Items[0]).DropDownItems[5]).DropDownItems[1].Enabled = false;

                                // Offline, or ModeDetails at or below 1, disables entries 7–9 as
                                // in the other editing groups.
                                if (TargetStatus.Instance.Online)
                                {
                                    if (TargetStatus.Instance.ModeDetails > 1)
                                    {
                                        if ((TargetStatus.Instance.OperatingCf == 0 && TargetStatus.Instance.CfCard[0]) || (TargetStatus.Instance.OperatingCf == 1 && TargetStatus.Instance.CfCard[1]))
                                        {
                                            ((ToolStripMenuItem)MainMenuStrip.Items[0]).DropDownItems[7].Enabled = true;
                                            ((ToolStripMenuItem)((ToolStripMenuItem)MainMenuStrip.Items[0]).DropDownItems[7]).DropDownItems[0].Enabled = true;
                                            ((ToolStripMenuItem)((ToolStripMenuItem)MainMenuStrip.Items[0]).DropDownItems[7]).DropDownItems[2].Enabled = true;
                                            ((ToolStripMenuItem)MainMenuStrip.Items[0]).DropDownItems[8].Enabled = true;
                                            ((ToolStripMenuItem)MainMenuStrip.Items[0]).DropDownItems[9].Enabled = true;
                                        }
                                        else
                                        {
                                            ((ToolStripMenuItem)MainMenuStrip.Items[0]).DropDownItems[7].Enabled = true;
                                            ((ToolStripMenuItem)((ToolStripMenuItem)MainMenuStrip.Items[0]).DropDownItems[7]).DropDownItems[0].Enabled = true;
                                            ((ToolStripMenuItem)((ToolStripMenuItem)MainMenuStrip.Items[0]).DropDownItems[7]).DropDownItems[2].Enabled = false;
                                            ((ToolStripMenuItem)MainMenuStrip.Items[0]).DropDownItems[8].Enabled = false;
                                            ((ToolStripMenuItem)MainMenuStrip.Items[0]).DropDownItems[9].Enabled = false;
                                        }
                                    }
                                    else
                                    {
                                        ((ToolStripMenuItem)MainMenuStrip.Items[0]).DropDownItems[7].Enabled = false;
                                        ((ToolStripMenuItem)MainMenuStrip.Items[0]).DropDownItems[8].Enabled = false;
                                        ((ToolStripMenuItem)MainMenuStrip.Items[0]).DropDownItems[9].Enabled = false;

                                    }
                                }
                                else
                                {
                                    ((ToolStripMenuItem)MainMenuStrip.Items[0]).DropDownItems[7].Enabled = false;
                                    ((ToolStripMenuItem)MainMenuStrip.Items[0]).DropDownItems[8].Enabled = false;
                                    ((ToolStripMenuItem)MainMenuStrip.Items[0]).DropDownItems[9].Enabled = false;

                                }
                                ((ToolStripMenuItem)MainMenuStrip.Items[0]).DropDownItems[11].Enabled = true;

                                ((ToolStripMenuItem)MainMenuStrip.Items[1]).DropDownItems[0].Enabled = false;
                                ((ToolStripMenuItem)MainMenuStrip.Items[1]).DropDownItems[1].Enabled = false;
                                ((ToolStripMenuItem)MainMenuStrip.Items[3]).DropDownItems[0].Enabled = true;
                                // Same follow-up call as the other window groups before leaving
                                // the inner switch.
                                SMenuOfflineEnable();
                                break;

                            // Program-editing windows are the only group that enables Items[1]
                            // entries 0 and 1. They also gate entries 8 and 9 on the settings file
                            // tab being visible.
                            case WINDOW_ID.PROGRAMFORM:
                            case WINDOW_ID.EDITPROGRAMFORM:
                            case WINDOW_ID.EMGPLAYITEMSETTINGFORM:
                            case WINDOW_ID.EMGREPEATITEMSETTINGFORM:

                                ((ToolStripMenuItem)MainMenuStrip.Items[0]).DropDownItems[0].Enabled = true;
                                ((ToolStripMenuItem)MainMenuStrip.Items[0]).DropDownItems[1].Enabled = true;
                                ((ToolStripMenuItem)MainMenuStrip.Items[0]).DropDownItems[3].Enabled = true;
                                ((ToolStripMenuItem)MainMenuStrip.Items[0]).DropDownItems[4].Enabled = true;


                                ((ToolStripMenuItem)((ToolStripMenuItem)MainMenuStrip.Items[0]).DropDownItems[5]).DropDownItems[0].Enabled = false;
                                ((ToolStripMenuItem)((ToolStripMenuItem)MainMenuStrip.Items[0]).DropDownItems[5]).DropDownItems[1].Enabled = false;

                                // In this group, the card check comes after the tab check. Entry 7
                                // is first enabled fully, and the card test then narrows it.
                                if (TargetStatus.Instance.Online)
                                {
                                    if (TargetStatus.Instance.ModeDetails > 1)
                                    {
                                        ((ToolStripMenuItem)MainMenuStrip.Items[0]).DropDownItems[7].Enabled = true;
                                        ((ToolStripMenuItem)((ToolStripMenuItem)MainMenuStrip.Items[0]).DropDownItems[7]).DropDownItems[0].Enabled = true;
                                        ((ToolStripMenuItem)((ToolStripMenuItem)MainMenuStrip.Items[0]).DropDownItems[7]).DropDownItems[2].Enabled = true;

                                        // While online with ModeDetails above 1, entries 8 and 9
                                        // follow the visibility of settingfiletab.
                                        if (this.settingfiletab.Visible == true)
                                        {
                                            ((ToolStripMenuItem)MainMenuStrip.Items[0]).DropDownItems[8].Enabled = true;
                                            ((ToolStripMenuItem)MainMenuStrip.Items[0]).DropDownItems[9].Enabled = true;
                                        }
                                        else
                                        {
                                            ((ToolStripMenuItem)MainMenuStrip.Items[0]).DropDownItems[8].Enabled = false;
                                            ((ToolStripMenuItem)MainMenuStrip.Items[0]).DropDownItems[9].Enabled = false;
                                        }

                                        // This is the negation of the card test used in the other
                                        // groups, so it runs when the active slot is empty. It
                                        // then disables sub-entry 2 and entries 8 and 9,
                                        // overriding the tab-based result above. Because it comes
                                        // second, moving it above the tab check would let the tab
                                        // re-enable entries 8 and 9 without a card.
                                        if ((TargetStatus.Instance.OperatingCf != 0 || !TargetStatus.Instance.CfCard[0]) && (TargetStatus.Instance.OperatingCf != 1 || !TargetStatus.Instance.CfCard[1]))
                                        {
                                            ((ToolStripMenuItem)MainMenuStrip.Items[0]).DropDownItems[7].Enabled = true;
                                            ((ToolStripMenuItem)((ToolStripMenuItem)MainMenuStrip.Items[0]).DropDownItems[7]).DropDownItems[0].Enabled = true;
                                            ((ToolStripMenuItem)((ToolStripMenuItem)MainMenuStrip.Items[0]).DropDownItems[7]).DropDownItems[2].Enabled = false;
                                            ((ToolStripMenuItem)MainMenuStrip.Items[0]).DropDownItems[8].Enabled = false;
                                            ((ToolStripMenuItem)MainMenuStrip.Items[0]).DropDownItems[9].Enabled = false;
                                        }
                                    }
                                    else
                                    {
                                        ((ToolStripMenuItem)MainMenuStrip.Items[0]).DropDownItems[7].Enabled = false;
                                        ((ToolStripMenuItem)MainMenuStrip.Items[0]).DropDownItems[8].Enabled = false;
                                        ((ToolStripMenuItem)MainMenuStrip.Items[0]).DropDownItems[9].Enabled = false;

                                    }
                                }
                                else
                                {
                                    ((ToolStripMenuItem)MainMenuStrip.Items[0]).DropDownItems[7].Enabled = false;
                                    ((ToolStripMenuItem)MainMenuStrip.Items[0]).DropDownItems[8].Enabled = false;
                                    ((ToolStripMenuItem)MainMenuStrip.Items[0]).DropDownItems[9].Enabled = false;

                                }
                                ((ToolStripMenuItem)MainMenuStrip.Items[0]).DropDownItems[11].Enabled = true;

                                ((ToolStripMenuItem)MainMenuStrip.Items[1]).DropDownItems[0].Enabled = true;
                                ((ToolStripMenuItem)MainMenuStrip.Items[1]).DropDownItems[1].Enabled = true;
                                ((ToolStripMenuItem)MainMenuStrip.Items[3]).DropDownItems[0].Enabled = true;
                                SMenuOfflineEnable();
                                // The history buttons are disabled in editing windows. Only the
                                // monitoring group can enable them.
                                btnOpenHistory.Enabled = false;
                                btnDownHistory.Enabled = false;
                                
                                break;

                            // Monitoring, maintenance, history and equipment windows disable the
                            // editing and target entries (0, 1, 3, 4, 7, 8, 9) whatever the
                            // connection state. Entry 11 and Items[3] entry 0 stay available.
                            case WINDOW_ID.OPERATIONMONITORINGFORM:
                            case WINDOW_ID.MAINTENANCEFORM:
                            case WINDOW_ID.MONITORINGFORM:
                            case WINDOW_ID.HISTORYDISPFORM:
                            case WINDOW_ID.EQUIPMENTOPERATIONFORM:

                            
                                ((ToolStripMenuItem)MainMenuStrip.Items[0]).DropDownItems[0].Enabled = false;
                                ((ToolStripMenuItem)MainMenuStrip.Items[0]).DropDownItems[1].Enabled = false;
                                ((ToolStripMenuItem)MainMenuStrip.Items[0]).DropDownItems[3].Enabled = false;
                                ((ToolStripMenuItem)MainMenuStrip.Items[0]).DropDownItems[4].Enabled = false;
                                ((ToolStripMenuItem)MainMenuStrip.Items[0]).DropDownItems[7].Enabled = false;
                                ((ToolStripMenuItem)MainMenuStrip.Items[0]).DropDownItems[8].Enabled = false;
                                ((ToolStripMenuItem)MainMenuStrip.Items[0]).DropDownItems[9].Enabled = false;
                                ((ToolStripMenuItem)MainMenuStrip.Items[0]).DropDownItems[11].Enabled = true;
                                ((ToolStripMenuItem)MainMenuStrip.Items[1]).DropDownItems[0].Enabled = false;
                                ((ToolStripMenuItem)MainMenuStrip.Items[1]).DropDownItems[1].Enabled = false;
                                ((ToolStripMenuItem)MainMenuStrip.Items[3]).DropDownItems[0].Enabled = true;

                                ((ToolStripMenuItem)((ToolStripMenuItem)MainMenuStrip.Items[0]).DropDownItems[5]).DropDownItems[0].Enabled = false;
                                // Runs before the history checks, so the history buttons and entry
                                // 5's sub-entry 1 set below are not overwritten by this call.
                                SMenuOfflineEnable();

                                // History controls are offered only when chkHistory reports true
                                // and the current screen is not C-005. Opening history works
                                // offline, but downloading it needs an online target.
                                if (OperationMonitoringForm.chkHistory() == true && !context["ScreenId"].ToString().Equals("C-005"))
                                {
                                    btnOpenHistory.Enabled = true;
                                    if (TargetStatus.Instance.Online)
                                    {
                                        btnDownHistory.Enabled = true;
                                    }
                                    else
                                    {
                                        btnDownHistory.Enabled = false;
                                    }

                                    // Sub-entry 1 of entry 5 is enabled only when CheckData
                                    // reports true, and it is disabled whenever the history
                                    // condition above fails.
                                    if (OperationMonitoringForm.CheckData())
                                    {
                                        ((ToolStripMenuItem)((ToolStripMenuItem)MainMenuStrip.Items[0]).DropDownItems[5]).DropDownItems[1].Enabled = true;
                                    }
                                    else
                                    {
                                        ((ToolStripMenuItem)((ToolStripMenuItem)MainMenuStrip.Items[0]).DropDownItems[5]).DropDownItems[1].Enabled = false;
                                    }
                                }
                                else
                                {
                                    btnOpenHistory.Enabled = false;
                                    btnDownHistory.Enabled = false;
                                    ((ToolStripMenuItem)((ToolStripMenuItem)MainMenuStrip.Items[0]).DropDownItems[5]).DropDownItems[1].Enabled = false;
                                }
                                    break;

                            // This is the fallback for no window, the step and file editors, and
                            // any window ID not listed elsewhere. It keeps entries 0 and 1 enabled
                            // but disables entries 3 and 4.
                            case WINDOW_ID.NONE:
                            case WINDOW_ID.STEPOPERATIONEDIT:
                            case WINDOW_ID.EVFILEEDIT:
                            default:
                                ((ToolStripMenuItem)MainMenuStrip.Items[0]).DropDownItems[0].Enabled = true;
                                ((ToolStripMenuItem)MainMenuStrip.Items[0]).DropDownItems[1].Enabled = true;
                                ((ToolStripMenuItem)MainMenuStrip.Items[0]).DropDownItems[3].Enabled = false;
                                ((ToolStripMenuItem)MainMenuStrip.Items[0]).DropDownItems[4].Enabled = false;

                                ((ToolStripMenuItem)((ToolStripMenuItem)MainMenuStrip.Items[0]).DropDownItems[5]).DropDownItems[0].Enabled = false;
                                ((ToolStripMenuItem)((ToolStripMenuItem)MainMenuStrip.Items[0]).DropDownItems[5]).DropDownItems[1].Enabled = false;

                                // In this group, entries 8 and 9 end up disabled on every path,
                                // online or not. Only entry 7 and its sub-entries depend on
                                // ModeDetails and the card test.
                                if (TargetStatus.Instance.Online)
                                {
                                    if (TargetStatus.Instance.ModeDetails > 1)
                                    {
                                        // With a card in the active slot, sub-entry 2 of entry 7
                                        // is enabled. Without a card, it is disabled while
                                        // sub-entry 0 stays enabled.
                                        if ((TargetStatus.Instance.OperatingCf == 0 && TargetStatus.Instance.CfCard[0]) || (TargetStatus.Instance.OperatingCf == 1 && TargetStatus.Instance.CfCard[1]))
                                        {
                                            ((ToolStripMenuItem)MainMenuStrip.Items[0]).DropDownItems[7].Enabled = true;
                                            ((ToolStripMenuItem)((ToolStripMenuItem)MainMenuStrip.Items[0]).DropDownItems[7]).DropDownItems[0].Enabled = true;
                                            ((ToolStripMenuItem)((ToolStripMenuItem)MainMenuStrip.Items[0]).DropDownItems[7]).DropDownItems[2].Enabled = true;
                                            ((ToolStripMenuItem)MainMenuStrip.Items[0]).DropDownItems[8].Enabled = false;
                                            ((ToolStripMenuItem)MainMenuStrip.Items[0]).DropDownItems[9].Enabled = false;

                                            
                                        }
                                        else
                                        {
                                            ((ToolStripMenuItem)MainMenuStrip.Items[0]).DropDownItems[7].Enabled = true;
                                            ((ToolStripMenuItem)((ToolStripMenuItem)MainMenuStrip.Items[0]).DropDownItems[7]).DropDownItems[0].Enabled = true;
                                            ((ToolStripMenuItem)((ToolStripMenuItem)MainMenuStrip.Items[0]).DropDownItems[7]).DropDownItems[2].Enabled = false;
                                            ((ToolStripMenuItem)MainMenuStrip.Items[0]).DropDownItems[8].Enabled = false;
                                            ((ToolStripMenuItem)MainMenuStrip.Items[0]).DropDownItems[9].Enabled = false;
                                        }
                                    }
                                    else
                                    {
                                        ((ToolStripMenuItem)MainMenuStrip.Items[0]).DropDownItems[7].Enabled = false;
                                        ((ToolStripMenuItem)MainMenuStrip.Items[0]).DropDownItems[8].Enabled = false;
                                        ((ToolStripMenuItem)MainMenuStrip.Items[0]).DropDownItems[9].Enabled = false;

                                    }
                                }
                                else
                                {
                                    ((ToolStripMenuItem)MainMenuStrip.Items[0]).DropDownItems[7].Enabled = false;
                                    ((ToolStripMenuItem)MainMenuStrip.Items[0]).DropDownItems[8].Enabled = false;
                                    ((ToolStripMenuItem)MainMenuStrip.Items[0]).DropDownItems[9].Enabled = false;

                                }
                                ((ToolStripMenuItem)MainMenuStrip.Items[0]).DropDownItems[11].Enabled = true;

                                ((ToolStripMenuItem)MainMenuStrip.Items[1]).DropDownItems[0].Enabled = false;
                                ((ToolStripMenuItem)MainMenuStrip.Items[1]).DropDownItems[1].Enabled = false;
                                ((ToolStripMenuItem)MainMenuStrip.Items[3]).DropDownItems[0].Enabled = true;
                                // Same follow-up call as the other groups. The history buttons are
                                // then turned off because this group shows no history view.
                                SMenuOfflineEnable();
                                btnOpenHistory.Enabled = false;
                                btnDownHistory.Enabled = false;

                                break;

                            // These three IDs belong to the simple layouts. Their case leaves
                            // every menu item as it was, but the C-005, E-009, save-flag and
                            // btnDynamic005 steps below still run for them. The position of this
                            // case after the default label does not affect matching.
                            case WINDOW_ID.SIMPLYMAINFORM:
                            case WINDOW_ID.OPERATIONSIMPLY:
                            case WINDOW_ID.SETTINGSIMPLY:

                                break;

                        }

                        // Screen C-005 overrides the window baseline with the same disabled set
                        // used for the monitoring group. It runs after the inner switch, so it
                        // wins over whatever the window case set.
                        if (context["ScreenId"].Equals("C-005"))
                        {
                            ((ToolStripMenuItem)MainMenuStrip.Items[0]).DropDownItems[0].Enabled = false;
                            ((ToolStripMenuItem)MainMenuStrip.Items[0]).DropDownItems[1].Enabled = false;
                            ((ToolStripMenuItem)MainMenuStrip.Items[0]).DropDownItems[3].Enabled = false;
                            ((ToolStripMenuItem)MainMenuStrip.Items[0]).DropDownItems[4].Enabled = false; 
                            ((ToolStripMenuItem)MainMenuStrip.Items[0]).DropDownItems[7].Enabled = false;
                            ((ToolStripMenuItem)MainMenuStrip.Items[0]).DropDownItems[8].Enabled = false;
                            ((ToolStripMenuItem)MainMenuStrip.Items[0]).DropDownItems[9].Enabled = false;
                            ((ToolStripMenuItem)MainMenuStrip.Items[0]).DropDownItems[11].Enabled = true;
                            ((ToolStripMenuItem)MainMenuStrip.Items[1]).DropDownItems[0].Enabled = false;
                            ((ToolStripMenuItem)MainMenuStrip.Items[1]).DropDownItems[1].Enabled = false;
                            ((ToolStripMenuItem)MainMenuStrip.Items[3]).DropDownItems[0].Enabled = true;
                            ((ToolStripMenuItem)((ToolStripMenuItem)MainMenuStrip.Items[0]).DropDownItems[5]).DropDownItems[0].Enabled = false;
                            ((ToolStripMenuItem)((ToolStripMenuItem)MainMenuStrip.Items[0]).DropDownItems[5]).DropDownItems[1].Enabled = false;
                            // The history-button test repeats the monitoring group's condition,
                            // which includes the screen ID check.
                            SMenuOfflineEnable();
                            if (OperationMonitoringForm.chkHistory() == true && !context["ScreenId"].ToString().Equals("C-005"))
                            {
                                btnOpenHistory.Enabled = true;
                                btnDownHistory.Enabled = true; ;
                            }
                            else
                            {
                                btnOpenHistory.Enabled = false;
                                btnDownHistory.Enabled = false;
                            }
                        }
                        // Runs for every Setting-layout path, after the C-005 override and before
                        // the save-flag checks, so those checks have the final say on entries 3
                        // and 4.
                        SMenuOfflineEnable();
                        // The ScreenId entry must hold a string; any other type makes this cast
                        // throw.
                        string strScreenId = (string)context["ScreenId"];
                        // On screen E-009, entry 3 is disabled when PermanentSaveEnabled is false.
                        // On other screens this flag has no effect.
                        if (strScreenId.Equals("E-009") && PermanentSaveEnabled == false)
                        {
                              ((ToolStripMenuItem)MainMenuStrip.Items[0]).DropDownItems[3].Enabled = false;
                        }
                        // When PermanentFsaveEnabled is false, entries 3 and 4 are disabled on
                        // every screen, whatever the window case or C-005 block set earlier.
                        if( PermanentFsaveEnabled == false)
                        {
                            ((ToolStripMenuItem)MainMenuStrip.Items[0]).DropDownItems[3].Enabled = false;
                            ((ToolStripMenuItem)MainMenuStrip.Items[0]).DropDownItems[4].Enabled = false;
                        }
                        // btnDynamic005 mirrors the final state of entry 3, so this step must stay
                        // after every write to entry 3 above. Moving it earlier would let the
                        // button and the menu entry disagree.
                        if (((ToolStripMenuItem)MainMenuStrip.Items[0]).DropDownItems[3].Enabled == true)
                        {
                            btnDynamic005.Enabled = true;
                        }
                        else
                        {
                            btnDynamic005.Enabled = false;
                        }
                        // Icons are refreshed last in each layout branch, after all menu and
                        // button states are settled.
                        DispIconControl();
                        break;
                    }
            }
        }
    }
}
