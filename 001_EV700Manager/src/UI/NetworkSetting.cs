/*
 * Shows and edits the device's addresses, ports and name in text boxes. Values pass through an
 * edit copy kept in DataBanker and cloned from TargetConfig on first use: DispDataSet shows either
 * copy, DispDataSave(true) checks the boxes and stores them in the edit, and DispDataSave(false)
 * commits the edit. ParseAddress and Refuse do the per-field checks and the optional message.
 * IsSameParameter and ApplyNetworkConfig compare the edit with a TargetInfo or take its parameters
 * in.
 */
using System;
using System.Net;
using System.Windows.Forms;
using EV700Manager.Common;
using EV700Manager.DataManagementUnit;
using EV700Manager.Language;

namespace EV700Manager.UI
{
    /// <summary>
    /// The device's network settings (E-003): address, subnet mask, gateway, the HTTP, FTP and
    /// control ports and its name. Edits go to context["editNetwork"]; committing copies them into
    /// TargetConfig, like the other setting screens.
    /// </summary>
    public partial class NetworkSetting : SubCtrlBase
    {
        private readonly DataBanker context = DataBanker.GetInstance();

        public NetworkSetting()
        {
            InitializeComponent();
        }

        /// <summary>
        /// On first use clones the settings in force into a new object and stores it, so every
        /// later call returns that same object.
        /// </summary>
        private DataManagementUnit.NetworkSetting EditSetting
        {
            get
            {
                if (!(context["editNetwork"] is DataManagementUnit.NetworkSetting edit))
                {
                    edit = new DataManagementUnit.NetworkSetting();
                    edit.Clone(TargetConfig.Instance.NetworkSetting);
                    context["editNetwork"] = edit;
                }
                return edit;
            }
        }

        /// <summary>
        /// These return the raw box text; nothing checks it, so callers may get entries that
        /// DispDataSave would refuse.
        /// </summary>
        public string GetIPAddress() { return txtIPAddress.Text; }
        public string GetSubNetmask() { return txtSubnetMask.Text; }
        public string GetDefaultGateway() { return txtDefaultGateway.Text; }
        public string GetHttpPortNo() { return txtHttpPort.Text; }
        public string GetFTPControlPortNo() { return txtFtpControlPort.Text; }
        public string GetFTPDataPortNo() { return txtFtpDataPort.Text; }
        public string GetDeviceControlPort() { return txtControlPort.Text; }

        private void NetworkSetting_Load(object sender, EventArgs e)
        {
            DispDataSet(true);
        }

        public override void DispDataSet(bool option = false)
        {
            DataManagementUnit.NetworkSetting setting = option ? EditSetting : TargetConfig.Instance.NetworkSetting;
            txtIPAddress.Text = setting.IpAddress.ToString();
            txtSubnetMask.Text = setting.SubnetMask.ToString();
            txtDefaultGateway.Text = setting.DefaultGateway.ToString();
            txtHttpPort.Text = setting.HttpPortNo.ToString();
            txtFtpControlPort.Text = setting.FtpCtrlPortNo.ToString();
            txtFtpDataPort.Text = setting.FtpDataPortNo.ToString();
            txtControlPort.Text = setting.TargetCtrlPortNo.ToString();
            txtName.Text = setting.TargetName;
        }

        /// <summary>
        /// With option the entries are checked and kept as the edit; a wrong entry is refused, with
        /// its message when ngPopup is set. Without option the edit is committed to TargetConfig.
        /// </summary>
        public override bool DispDataSave(bool option = false, bool ngPopup = false)
        {
            if (!option)
            {
                TargetConfig.Instance.NetworkSetting.Clone(EditSetting);
                return true;
            }
            // Values collect in a fresh object and reach the edit only when every check passes, so
            // a refused entry leaves the edit unchanged.
            DataManagementUnit.NetworkSetting entered = new DataManagementUnit.NetworkSetting();
            long[] ports = new long[4];
            TextBox[] portBoxes = { txtHttpPort, txtFtpControlPort, txtFtpDataPort, txtControlPort };
            Label[] portLabels = { lblHttpPort, lblFtpControlPort, lblFtpDataPort, lblControlPort };
            // The || stops at the first wrong address, so only that field's message is shown.
            if (!ParseAddress(txtIPAddress, lblIPAddress, ngPopup, out IPAddress ip)
                || !ParseAddress(txtSubnetMask, lblSubnetMask, ngPopup, out IPAddress mask)
                || !ParseAddress(txtDefaultGateway, lblDefaultGateway, ngPopup, out IPAddress gateway))
            {
                return false;
            }
            for (int i = 0; i < ports.Length; i++)
            {
                // Each port must be a whole number from 1 to 65535: 0, 70000 or letters are
                // refused, and a digit string too long for a long fails TryParse and is refused
                // too.
                if (!long.TryParse(portBoxes[i].Text, out ports[i]) || ports[i] < 1 || ports[i] > 65535)
                {
                    return Refuse(Resource.MSG_00112, portLabels[i], ngPopup);
                }
            }
            entered.IpAddress = ip;
            entered.SubnetMask = mask;
            entered.DefaultGateway = gateway;
            // The three addresses are checked together; a failure is reported against the IP
            // address label.
            if (!CommonFunction.Instance.Common_IpCheck(entered))
            {
                return Refuse(Resource.MSG_00112, lblIPAddress, ngPopup);
            }
            entered.HttpPortNo = ports[0];
            entered.FtpCtrlPortNo = ports[1];
            entered.FtpDataPortNo = ports[2];
            entered.TargetCtrlPortNo = ports[3];
            // The name is taken as typed, limited only by its box's length.
            entered.TargetName = txtName.Text;
            EditSetting.Clone(entered);
            return true;
        }

        private static bool ParseAddress(TextBox box, Label label, bool ngPopup, out IPAddress address)
        {
            string[] octets = box.Text.Split('.');
            address = null;
            if (string.IsNullOrEmpty(box.Text))
            {
                return Refuse(Resource.MSG_00125, label, ngPopup);
            }
            if (octets.Length != 4 || Array.Exists(octets, o => !byte.TryParse(o, out byte b)) || !IPAddress.TryParse(box.Text, out address))
            {
                return Refuse(Resource.MSG_00112, label, ngPopup);
            }
            return true;
        }

        /// <summary>
        /// Always returns false so callers can return its result; with ngPopup it first shows the
        /// message with the field's label in brackets in a modal dialog.
        /// </summary>
        private static bool Refuse(string message, Label label, bool ngPopup)
        {
            if (ngPopup)
            {
                using (Confirm1Dialog popup = new Confirm1Dialog(message + "\n[ " + label.Text + " ]", Resource.INF_00332, string.Empty))
                {
                    popup.ShowDialog();
                }
            }
            return false;
        }

        /// <summary>True when the entries differ from the settings in force.</summary>
        public override bool CheckData()
        {
            // While visible the boxes are first saved into the edit, and a refused entry counts as
            // a change.
            if (this.Visible && !DispDataSave(true, false))
            {
                return true;
            }
            return !SameAs(EditSetting, TargetConfig.Instance.NetworkSetting);
        }

        /// <summary>
        /// Compares every field, the name included.
        /// </summary>
        private static bool SameAs(DataManagementUnit.NetworkSetting a, DataManagementUnit.NetworkSetting b)
        {
            return a.IpAddress.Equals(b.IpAddress) && a.SubnetMask.Equals(b.SubnetMask) && a.DefaultGateway.Equals(b.DefaultGateway)
                && a.HttpPortNo == b.HttpPortNo && a.FtpCtrlPortNo == b.FtpCtrlPortNo && a.FtpDataPortNo == b.FtpDataPortNo
                && a.TargetCtrlPortNo == b.TargetCtrlPortNo && a.TargetName == b.TargetName;
        }

        /// <summary>True when the settings name the device as the target does.</summary>
        public bool IsSameParameter(TargetInfo inf)
        {
            // Compares the edit, not the boxes, and leaves the name out, so settings differing
            // only in name count as the same.
            DataManagementUnit.NetworkSetting edit = EditSetting;
            return edit.IpAddress.Equals(inf.IpAddress) && edit.SubnetMask.Equals(inf.SubnetMask) && edit.DefaultGateway.Equals(inf.DefaultGW)
                && edit.HttpPortNo == inf.HttpPort && edit.FtpCtrlPortNo == inf.FtpControlPort && edit.FtpDataPortNo == inf.FtpDataPort
                && edit.TargetCtrlPortNo == inf.ControlPort;
        }

        /// <summary>Takes the target's network parameters into the settings and shows them.</summary>
        public void ApplyNetworkConfig(TargetInfo inf)
        {
            DataManagementUnit.NetworkSetting edit = EditSetting;
            // Only address and port fields are taken from inf; the name in the edit stays.
            edit.IpAddress = inf.IpAddress;
            edit.SubnetMask = inf.SubnetMask;
            edit.DefaultGateway = inf.DefaultGW;
            edit.HttpPortNo = inf.HttpPort;
            edit.FtpCtrlPortNo = inf.FtpControlPort;
            edit.FtpDataPortNo = inf.FtpDataPort;
            edit.TargetCtrlPortNo = inf.ControlPort;
            // The edit is committed at once and then shown, so edit and TargetConfig match and
            // CheckData finds no difference until the boxes change.
            TargetConfig.Instance.NetworkSetting.Clone(edit);
            DispDataSet(true);
        }
    }
}
