/*
 * Runs one of two flows, chosen by which constructor built the form. In detection, Load picks the
 * PC address, Search fills `all` from IPConfig.Search callbacks, Sort splits `all` into found and
 * disabled, and Query fills in each connectable device's version asynchronously. In update, Load
 * reads the target's settings over its control port, and FirmUpdateManager events then drive
 * progress, completion and abort. The searching flag, nic and the three collections are state that
 * SetButtons reads after every change, so the buttons stay off while a search or an address write
 * is pending. TargetResult is set by btnConnect in detection, or once the device answers in
 * update.
 */
using System;
using System.Net;
using System.Windows.Forms;
using EV700Manager.Common;
using EV700Manager.Language;
using MELDARIA.FirmUpdate;
using MELDARIA.IPConfigHelper;
using MELDARIA.NetworkConfig;
using MELDARIA.WPFHelper;

namespace EV700Manager.NetworkConfig
{
    /// <summary>
    /// Joins the network parts of the program in one dialog, in one of two uses:
    /// <para>Detection: searches the PC's network card for devices (IPConfig.Search), sorts them
    /// into connectable and unconnectable by TCPIPSettingCollection's rules, reads each connectable
    /// device's version and ports over its control port (QuerySettingViaCtrlPort), lets the user
    /// change a device's address (IPSettingDlg, IPConfig.Write), let it show itself
    /// (IPConfig.Ctrl) or add a device by address and port (IPWithPortSettingDlg). OK returns the
    /// chosen device as TargetResult.</para>
    /// <para>Version up: updates the firmware of the device at the address (FirmUpdateManager).
    /// OK returns the device with its new version as TargetResult.</para>
    /// </summary>
    public partial class IPSettingCtrl : Form
    {
        /// <summary>
        /// These are the caller's collections, cleared and refilled in place, so the caller reads
        /// the final split after the dialog closes; found holds connectable devices and disabled
        /// holds the rest.
        /// </summary>
        private readonly TCPIPSettingCollection found;
        private readonly TCPIPSettingCollection disabled;
        /// <summary>
        /// Holds every device from the last search plus any added by address; Sort always rebuilds
        /// found and disabled from it.
        /// </summary>
        private readonly TCPIPSettingCollection all = new TCPIPSettingCollection();
        /// <summary>
        /// The PC address that searches, writes and test commands go out on; it stays null until
        /// Load picks one, which keeps Search and Add disabled.
        /// </summary>
        private IPAddress nic;
        /// <summary>
        /// True from Search until the search's end callback, and while an address write is pending;
        /// every button checks it in SetButtons.
        /// </summary>
        private bool searching;

        /// <summary>
        /// Set only by the update constructor; Load uses a non-null value to choose the update
        /// flow.
        /// </summary>
        private readonly IPAddress updateAddress;
        private readonly ushort updatePort;
        private FirmUpdateManager updater;

        /// <summary>The device chosen, or updated; null when there is none.</summary>
        public TCPIPSettingInfo TargetResult { get; private set; }

        /// <summary>Detection of the devices on the PC's network.</summary>
        public IPSettingCtrl(TCPIPSettingCollection found, TCPIPSettingCollection disabled)
        {
            InitializeComponent();
            this.found = found;
            this.disabled = disabled;
            this.Text = Resource.IP_UNITIP_SETTING;
            pnlUpdate.Visible = false;
        }

        /// <summary>Firmware update of the device at the address.</summary>
        public IPSettingCtrl(IPAddress address, ushort controlPort)
        {
            InitializeComponent();
            this.updateAddress = address;
            this.updatePort = controlPort;
            this.Text = Resource.MES_FIRMWARE_A;
            pnlDetect.Visible = false;
        }

        private void IPSettingCtrl_Load(object sender, EventArgs e)
        {
            // updateAddress is null after the detection constructor, so a non-null value selects
            // the update flow.
            if (updateAddress != null)
            {
                lblUpdateStatus.Text = Resource.VER_MES_GETTINGVERSION;
                btnUpdate.Enabled = false;
                // The answer arrives in OnUpdateTargetRead, which is the only place that enables
                // btnUpdate, and only on success.
                new QuerySettingViaCtrlPort(new TOAIPCFG(updateAddress) { ControlPort = updatePort }, OnUpdateTargetRead);
                return;
            }
            // Any index outside the enumerated addresses, for example -1, or 3 when there are
            // three addresses, leaves nic null and shows the no-NIC message.
            int index = SelectLocalIPDlg.GetLocalIPAddressIndex(this);
            IPAddress[] addresses = IPConfig.EnumLocalAddress();
            if (index < 0 || index >= addresses.Length)
            {
                lblStatus.Text = Resource.IP_MES_NONIC;
                return;
            }
            nic = addresses[index];
            Search();
        }

        #region detection

        private void Search()
        {
            searching = true;
            // All three lists are emptied first, so the callbacks add to an empty set and the
            // lists show nothing while the search waits.
            all.Clear();
            found.Clear();
            disabled.Clear();
            ShowLists();
            lblStatus.Text = Resource.INF_00507;
            // OnFound adds each non-null result and treats null as the end of the search.
            IPConfig.Search(nic, OnFound);
        }

        private void OnFound(TOAIPCFG cfg)
        {
            if (cfg != null)
            {
                // During the search, devices only collect in all; they are split and shown once
                // the null end call arrives.
                all.Add(new TCPIPSettingInfo(cfg));
                return;
            }
            searching = false;
            Sort();
            lblStatus.Text = (all.Count == 0) ? Resource.INF_00501 : Resource.VER_MES_COMPLETED;
            // Only connectable devices are queried; each answer redraws the lists on its own.
            foreach (TCPIPSettingInfo info in found)
            {
                Query(info);
            }
        }

        /// <summary>Sorts the devices into the two lists by TCPIPSettingCollection's rules.</summary>
        private void Sort()
        {
            // Clearing first matters because Sort also runs after Add, when found and disabled
            // still hold the previous split.
            found.Clear();
            disabled.Clear();
            // The three TCPIPSettingCollection rules run in this order, each reading and filling
            // the same found and disabled lists.
            all.RemoveConflict(found, disabled);
            all.CheckNetworkArea(found, disabled);
            TCPIPSettingCollection.CheckConflict(found, disabled);
            ShowLists();
        }

        /// <summary>Reads the device's version and ports over its control port.</summary>
        private void Query(TCPIPSettingInfo info)
        {
            info.StatusString = Resource.VER_MES_GETTINGVERSION;
            new QuerySettingViaCtrlPort(info.meldariaIPCFG, (query, success) =>
            {
                // A failed query sets VersionNo to 0, and SetButtons then keeps Connect disabled
                // for that device.
                info.VersionNo = success ? query.VersionNo : 0;
                info.StatusString = success ? string.Empty : Resource.VER_MES_NOREPLY;
                ShowLists();
            });
        }

        private void ShowLists()
        {
            Fill(lstConnectable, found);
            Fill(lstUnconnectable, disabled);
            SetButtons();
        }

        private static void Fill(ListBox list, TCPIPSettingCollection items)
        {
            // The selection is remembered by its device, because every fill rebuilds the Items as
            // new objects.
            object selected = list.SelectedItem;
            list.BeginUpdate();
            list.Items.Clear();
            foreach (TCPIPSettingInfo info in items)
            {
                list.Items.Add(new Item(info));
            }
            foreach (Item item in list.Items)
            {
                // Matching by Info reference keeps the user's choice across a redraw, even when
                // the device has moved between lists or changed its version text.
                if (selected is Item s && s.Info == item.Info)
                {
                    list.SelectedItem = item;
                }
            }
            list.EndUpdate();
        }

        /// <summary>A device as the lists show it.</summary>
        private class Item
        {
            public readonly TCPIPSettingInfo Info;

            public Item(TCPIPSettingInfo info)
            {
                Info = info;
            }

            public override string ToString()
            {
                // The five columns are separated by two spaces; version and status change as
                // queries answer, so the text is rebuilt on each fill.
                return string.Format("{0}  {1}  {2}  {3}  {4}", Info.HostAddressString, Info.SubnetMaskString, Info.MACAddressString,
                    Info.VersionNoString, Info.StatusString);
            }
        }

        private TCPIPSettingInfo Selected(ListBox list)
        {
            return (list.SelectedItem as Item)?.Info;
        }

        private void SetButtons()
        {
            TCPIPSettingInfo connectable = Selected(lstConnectable);
            // The connectable list wins when both lists have a selection; lst_SelectedIndexChanged
            // keeps only one of them selected.
            TCPIPSettingInfo any = connectable ?? Selected(lstUnconnectable);
            // Connect needs a connectable device whose version query succeeded, meaning VersionNo
            // is not 0.
            btnConnect.Enabled = !searching && connectable != null && connectable.VersionNo != 0;
            // Devices added by address (IsWideArea) are excluded from address change and test.
            btnIPSetting.Enabled = !searching && any != null && !any.IsWideArea;
            btnTest.Enabled = !searching && any != null && !any.IsWideArea;
            btnSearch.Enabled = !searching && nic != null;
            btnAdd.Enabled = !searching && nic != null;
        }

        private void lst_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Clearing the other list raises its own SelectedIndexChanged with index -1, which
            // skips both branches and only refreshes the buttons.
            if (sender == lstConnectable && lstConnectable.SelectedIndex >= 0)
            {
                lstUnconnectable.ClearSelected();
            }
            else if (sender == lstUnconnectable && lstUnconnectable.SelectedIndex >= 0)
            {
                lstConnectable.ClearSelected();
            }
            SetButtons();
        }

        private void btnSearch_Click(object sender, EventArgs e)
        {
            Search();
        }

        /// <summary>Changes the selected device's address, mask and gateway (IPConfig.Write).</summary>
        private void btnIPSetting_Click(object sender, EventArgs e)
        {
            TCPIPSettingInfo info = Selected(lstConnectable) ?? Selected(lstUnconnectable);
            // others receives every device except the one being changed, and is passed with it to
            // IPSettingDlg.
            TCPIPSettingCollection others = new TCPIPSettingCollection();
            foreach (TCPIPSettingInfo other in all)
            {
                if (other != info)
                {
                    others.Add(other);
                }
            }
            using (IPSettingDlg dlg = new IPSettingDlg(info, others) { HostAddress = info.HostAddress, SubnetMask = info.SubnetMask, DefaultGW = info.DefaultGW })
            {
                if (dlg.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
                // Built from the device's meldariaIPCFG, with the address, mask and gateway taken
                // from the dialog.
                TOAIPCFG cfg = new TOAIPCFG(info.meldariaIPCFG) { HostAddress = dlg.HostAddress, SubnetMask = dlg.SubnetMask, DefaultGW = dlg.DefaultGW };
                searching = true;
                SetButtons();
                lblStatus.Text = Resource.IP_COMMIT_IPSETTING_A;
                IPConfig.Write(nic, cfg, ack =>
                {
                    searching = false;
                    // A null ack, or any status other than WSOK, is shown as no reply; on success
                    // a new search shows the device at its new address.
                    if (ack != null && ack.GetStatus() == WRITESTATUS.WSOK)
                    {
                        lblStatus.Text = Resource.INF_00004;
                        Search();
                    }
                    else
                    {
                        lblStatus.Text = Resource.NOREPLY;
                        SetButtons();
                    }
                });
            }
        }

        /// <summary>Starts or stops the selected device's test (IPConfig.Ctrl).</summary>
        private void btnTest_Click(object sender, EventArgs e)
        {
            TCPIPSettingInfo info = Selected(lstConnectable) ?? Selected(lstUnconnectable);
            // Tag holds the last acknowledged command: after a start the click sends stop, and
            // otherwise it sends start.
            CTRLCMD command = btnTest.Tag is CTRLCMD running && running == CTRLCMD.CC_TEST_START ? CTRLCMD.CC_TEST_STOP : CTRLCMD.CC_TEST_START;
            IPConfig.Ctrl(nic, new TOAIPCTRLACK(command, info.MACAddress), ack =>
            {
                if (ack != null && ack.nStatus == CTRLSTATUS.CSOK)
                {
                    // Tag changes only on CSOK, so after a failed stop the next click sends stop
                    // again.
                    btnTest.Tag = ack.nCommand;
                    lblStatus.Text = string.Empty;
                }
                else
                {
                    lblStatus.Text = Resource.NOREPLY;
                }
            });
        }

        /// <summary>Adds a device by its address and control port (a device beyond this network).</summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            using (IPWithPortSettingDlg dlg = new IPWithPortSettingDlg(all, nic) { PortNo = 60007 })
            {
                if (dlg.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
                // IsWideArea marks the device as added by address, which SetButtons uses to
                // exclude it from address change and test.
                TCPIPSettingInfo info = new TCPIPSettingInfo(new TOAIPCFG(dlg.HostAddress) { ControlPort = dlg.PortNo }) { IsWideArea = true };
                all.Add(info);
                Sort();
                lblStatus.Text = Resource.INF_00500;
                // Only a device that Sort placed in found is queried; one placed in disabled keeps
                // no version.
                if (found.Contains(info))
                {
                    Query(info);
                }
            }
        }

        private void btnConnect_Click(object sender, EventArgs e)
        {
            // Connect is enabled only when this list has a selection with a version, so
            // TargetResult is not null here.
            TargetResult = Selected(lstConnectable);
            DialogResult = DialogResult.OK;
        }

        #endregion

        #region version up

        private void OnUpdateTargetRead(QuerySettingViaCtrlPort query, bool success)
        {
            // On failure btnUpdate stays disabled, so no update can start without the ports read
            // from the device.
            if (!success)
            {
                lblUpdateStatus.Text = Resource.VER_MES_NOREPLY;
                return;
            }
            // ResultConfig supplies the control and FTP ports that btnUpdate_Click passes to
            // FirmUpdateManager.
            TargetResult = new TCPIPSettingInfo(query.ResultConfig) { VersionNo = query.VersionNo };
            lblVersion.Text = Resource.MES_FIRMWARE_B + " " + TargetResult.VersionNoString;
            lblUpdateStatus.Text = Resource.VER_MES_UPDATE_FIRMWARE;
            btnUpdate.Enabled = true;
        }

        private void btnUpdate_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(this, Resource.MES_CONFIRMFIRMWAREUPDATE, Text, MessageBoxButtons.OKCancel) != DialogResult.OK)
            {
                return;
            }
            btnUpdate.Enabled = false;
            lblUpdateStatus.Text = Resource.MES_INFIRMUPDATE;
            // Each click builds a new manager, and the handlers are attached before BeginConnect
            // so that its events reach this form.
            updater = new FirmUpdateManager(updateAddress, TargetResult.ControlPortNo, TargetResult.FTPControlPortNo);
            updater.NotifyProgressEvent += OnUpdateProgress;
            updater.NotifyCompletedEvent += OnUpdateCompleted;
            updater.NotifyAbortedEvent += OnUpdateAborted;
            updater.BeginConnect();
        }

        private void OnUpdateProgress(object sender, NotifyFirmUpdateEventArgs e)
        {
            FirmUpdateManager state = e.DataTransferState;
            if (state.WaitMode == WAITMODE.Reboot || state.WaitMode == WAITMODE.Reconnect)
            {
                lblUpdateStatus.Text = Resource.MES_RESTARTING;
            }
            else if (state.WaitMode == WAITMODE.QueryUpdateMode || state.WaitMode == WAITMODE.NotifySendData)
            {
                // The value is capped at 100; for example, a reported 105 shows as 100.
                progressUpdate.Value = Math.Min(100, state.ProgressState);
            }
        }

        /// <summary>The device restarted with its new firmware: its version is read again.</summary>
        private void OnUpdateCompleted(object sender, NotifyFirmUpdateEventArgs e)
        {
            progressUpdate.Value = 100;
            lblUpdateStatus.Text = Resource.VER_MES_GETTINGVERSION;
            // The dialog closes with OK only if the restarted device answers; otherwise it stays
            // open and shows no reply.
            new QuerySettingViaCtrlPort(TargetResult.meldariaIPCFG, (query, success) =>
            {
                if (success)
                {
                    TargetResult.VersionNo = query.VersionNo;
                    // ControlPortNo is taken from the reply's PortNo, narrowed to ushort.
                    TargetResult.ControlPortNo = (ushort)query.PortNo;
                    lblUpdateStatus.Text = Resource.VER_MES_COMPLETED;
                    DialogResult = DialogResult.OK;
                }
                else
                {
                    lblUpdateStatus.Text = Resource.VER_MES_NOREPLY;
                }
            });
        }

        private void OnUpdateAborted(object sender, NotifyFirmUpdateEventArgs e)
        {
            lblUpdateStatus.Text = ErrorText(e.DataTransferState.ErrorCode);
            // Re-enabling the button allows another attempt using the same TargetResult ports.
            btnUpdate.Enabled = true;
        }

        /// <summary>The text of an update error.</summary>
        public static string ErrorText(ERRORCODE code)
        {
            switch (code)
            {
                case ERRORCODE.CONNECTERROR: return Resource.CONNECTERROR;
                case ERRORCODE.CONNECTRESET: return Resource.CONNECTRESET;
                case ERRORCODE.NOREPLY: return Resource.NOREPLY;
                case ERRORCODE.BADREPLY: return Resource.BADREPLY;
                case ERRORCODE.FTPERROR: return Resource.FTPERROR;
                case ERRORCODE.FIREWALLERROR: return Resource.FIREWALLERROR;
                case ERRORCODE.CHECKERROR: return Resource.CHECKERROR;
                case ERRORCODE.WRITEERROR: return Resource.WRITEERROR;
                // Reboot and reconfirm failures share one message; any code without a case falls
                // back to its enum name.
                case ERRORCODE.REBOOTERROR:
                case ERRORCODE.RECONFIRMERROR: return Resource.REBOOTERROR;
                default: return code.ToString();
            }
        }

        #endregion
    }
}
