/*
 * Runs a modal dialog that edits an IPv4 host address and, when opened for an existing entry, also
 * its subnet mask and default gateway, each typed as four separate octet boxes. Load fills the
 * boxes from the public address properties and enables only the host octets that the NIC mask
 * leaves free. Every text change in the host or gateway row runs CheckEntries, which records
 * failing boxes in a shared list that gates the OK button. CheckValidHost then keeps OK disabled
 * when the host clashes with another entry. OK rebuilds the addresses from the boxes and writes
 * them back to the same properties.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using MELDARIA.WPFHelper;

namespace MELDARIA.NetworkConfig
{
    public partial class IPSettingDlg : Form
    {
        /// <summary>
        /// The three arrays give each row's four boxes in octet order, so index i lines up with
        /// byte i of an address or mask.
        /// </summary>
        private MaskedTextBox[] m_aryHost;
        private MaskedTextBox[] m_arySubnet;
        private MaskedTextBox[] m_aryDG;
        /// <summary>
        /// Boxes that currently fail validation, shared by the host and gateway rows: OK is enabled
        /// only while this list is empty, so a bad host octet still blocks OK while the gateway row
        /// is being checked.
        /// </summary>
        private List<Object> m_lstInvalid = new List<Object>();

        /// <summary>
        /// Opens the dialog for an existing entry with all three rows visible; tsi must not be null
        /// because its NICIPv4Mask is read at once.
        /// </summary>
        public IPSettingDlg(TCPIPSettingInfo tsi, TCPIPSettingCollection lstSettings)
        {
            try {
                InitializeComponent();
                this.SelectedInfo = tsi;
                this.lstOthers = lstSettings;
                this.NICIPv4Mask = tsi.NICIPv4Mask;
                m_aryHost = new MaskedTextBox[] { m_tbHost1, m_tbHost2, m_tbHost3, m_tbHost4 };
                m_arySubnet = new MaskedTextBox[] { m_tbSubnet1, m_tbSubnet2, m_tbSubnet3, m_tbSubnet4 };
                m_aryDG = new MaskedTextBox[] { m_tbDG1, m_tbDG2, m_tbDG3, m_tbDG4 };
                // OK starts disabled until CheckEntries finds every host box valid.
                m_btnOK.Enabled = false;
                this.Text = MELDARIA.WPFHelper.Properties.Resources.IP_SETTING;
                m_btnOK.Text = MELDARIA.WPFHelper.Properties.Resources.OK;
                m_btnCancel.Text = MELDARIA.WPFHelper.Properties.Resources.CANCEL;
            }
            catch (Exception ex) {
                LoggingHelper.ErrorLog(ex);
                throw ex;
            }
        }

        /// <summary>
        /// Opens the dialog with only the host row: subnet, gateway and the gateway checkbox are
        /// hidden, and NICIPv4Mask stays null, so Load enables all four host boxes.
        /// </summary>
        public IPSettingDlg(TCPIPSettingCollection lstSettings)
        {
            try {
                InitializeComponent();
                this.lstOthers = lstSettings;
                m_aryHost = new MaskedTextBox[] { m_tbHost1, m_tbHost2, m_tbHost3, m_tbHost4 };
                m_arySubnet = new MaskedTextBox[] { m_tbSubnet1, m_tbSubnet2, m_tbSubnet3, m_tbSubnet4 };
                m_aryDG = new MaskedTextBox[] { m_tbDG1, m_tbDG2, m_tbDG3, m_tbDG4 };
                m_btnOK.Enabled = false;
                m_lblSubnet.Visible = false;
                foreach (var tb in m_arySubnet) {
                    tb.Visible = false;
                }
                m_lblDG.Visible = false;
                foreach (var tb in m_aryDG) {
                    tb.Visible = false;
                }
                this.m_chkIsEditGWEnabled.Visible = false;
                this.Text = MELDARIA.WPFHelper.Properties.Resources.IP_SETTING;
            }
            catch (Exception ex) {
                LoggingHelper.ErrorLog(ex);
                throw ex;
            }
        }
        /// <summary>
        /// Values set before the form loads pre-fill the boxes; a successful OK overwrites them
        /// with what was typed.
        /// </summary>
        public IPAddress HostAddress { get; set; }
        public IPAddress SubnetMask { get; set; }
        public IPAddress DefaultGW { get; set; }
        private IPAddress NICIPv4Mask { get; set; }
        private TCPIPSettingInfo SelectedInfo { get; set; }
        private TCPIPSettingCollection lstOthers { get; set; }

        private void IPSettingDlg_Load(object sender, EventArgs e)
        {
            try {
                // Setting the box text here fires OnTextChanged for each box, even though the
                // boxes are still disabled from the designer.
                if (HostAddress != null) {
                    InitEntries(m_aryHost, HostAddress.GetAddressBytes());
                }
                if (SubnetMask != null) {
                    InitEntries(m_arySubnet, SubnetMask.GetAddressBytes());
                }
                if (DefaultGW != null) {
                    InitEntries(m_aryDG, DefaultGW.GetAddressBytes());
                }

                if (NICIPv4Mask != null) {
                    byte[] aryNICMask = NICIPv4Mask.GetAddressBytes();
                    int i = 0;
                    foreach (var m in m_aryHost) {
                        if (aryNICMask[i] != 255) {
                            m.Enabled = true;
                        }
                        i++;
                    }
                }
                else {
                    foreach (var h in m_aryHost) {
                        h.Enabled = true;
                    }
                }
                foreach (var h in m_aryHost) {
                    if (h.Enabled) {
                        h.Focus();
                        break;
                    }
                }

                // Validates once explicitly so OK reflects the pre-filled values. The duplicate
                // check runs only when all octets passed, because it parses every host box.
                CheckEntries(m_aryHost);
                if (m_btnOK.Enabled) {
                    CheckValidHost();
                }

                this.m_chkIsEditGWEnabled.Text = Properties.Resources.IP_ENABLE_DEFAULTGATEWAY;
                m_btnOK.Text = MELDARIA.WPFHelper.Properties.Resources.OK;
                m_btnCancel.Text = MELDARIA.WPFHelper.Properties.Resources.CANCEL;
            }
            catch (Exception ex) {
                LoggingHelper.ErrorLog(ex);
            }
        }

        /// <summary>
        /// Runs on every activation: it selects the text in each enabled box and focuses the first
        /// enabled one, trying the host, subnet and gateway rows in that order.
        /// </summary>
        private void IPSettingDlg_Activated(object sender, EventArgs e)
        {
            try {
                bool bIsFocus = false;
                foreach (var aryHost in m_aryHost) {
                    if (aryHost.Enabled) {
                        aryHost.SelectAll();
                    }
                }
                foreach (var arySubNet in m_arySubnet) {
                    if (arySubNet.Enabled) {
                        arySubNet.SelectAll();
                    }
                }
                foreach (var aryDG in m_aryDG) {
                    if (aryDG.Enabled) {
                        aryDG.SelectAll();
                    }
                }
                foreach (var m in m_aryHost) {
                    if (m.Enabled) {
                        m.Focus();
                        bIsFocus = true;
                        break;
                    }
                }
                if (!bIsFocus) {
                    foreach (var m in m_arySubnet) {
                        if (m.Enabled) {
                            m.Focus();
                            bIsFocus = true;
                            break;
                        }
                    }
                }
                if (!bIsFocus) {
                    foreach (var m in m_aryDG) {
                        if (m.Enabled) {
                            m.Focus();
                            bIsFocus = true;
                            break;
                        }
                    }
                }
            }
            catch (Exception ex) {
                LoggingHelper.ErrorLog(ex);
            }
        }

        private void m_btnOK_Click(object sender, EventArgs e)
        {
            try {
                string sHost, sSubnet, sDG;
                // int.Parse normalises each box, so "010" becomes "10" and surrounding spaces are
                // dropped before IPAddress.Parse sees the dotted string.
                sHost = string.Format("{0}.{1}.{2}.{3}", int.Parse(m_tbHost1.Text), int.Parse(m_tbHost2.Text), int.Parse(m_tbHost3.Text), int.Parse(m_tbHost4.Text));
                HostAddress = IPAddress.Parse(sHost);
                // Label visibility tells which constructor was used; with the host-only
                // constructor, SubnetMask and DefaultGW are left unchanged.
                if (m_lblSubnet.Visible) {
                    sSubnet = string.Format("{0}.{1}.{2}.{3}", int.Parse(m_tbSubnet1.Text), int.Parse(m_tbSubnet2.Text), int.Parse(m_tbSubnet3.Text), int.Parse(m_tbSubnet4.Text));
                    SubnetMask = IPAddress.Parse(sSubnet);
                }
                if (m_lblDG.Visible) {
                    sDG = string.Format("{0}.{1}.{2}.{3}", int.Parse(m_tbDG1.Text), int.Parse(m_tbDG2.Text), int.Parse(m_tbDG3.Text), int.Parse(m_tbDG4.Text));
                    DefaultGW = IPAddress.Parse(sDG);
                }
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception ex) {
                LoggingHelper.ErrorLog(ex);
            }
        }

        private void EnterFocus(object sender, EventArgs e)
        {
            try {
                TextBoxBase tb = sender as TextBoxBase;
                if (tb != null) {
                    tb.SelectAll();
                }
            }
            catch (Exception ex) {
                LoggingHelper.ErrorLog(ex);
            }
        }

        private void LeaveFocus(object sender, EventArgs e)
        {
            try {
                TextBox tb = sender as TextBox;
                if (tb != null) {
                    tb.SelectAll();
                }
            }
            catch (Exception ex) {
                LoggingHelper.ErrorLog(ex);
            }
        }

        /// <summary>
        /// Only host and gateway boxes trigger validation; edits to subnet boxes change nothing
        /// here.
        /// </summary>
        private void OnTextChanged(object sender, EventArgs e)
        {
            try {
                MaskedTextBox mtb = sender as MaskedTextBox;
                if (m_aryHost.Contains(mtb)) {
                    CheckEntries(m_aryHost);
                    if (m_btnOK.Enabled) {
                        CheckValidHost();
                    }
                }
                else if (m_aryDG.Contains(mtb)) {
                    CheckEntries(m_aryDG);
                    if (m_btnOK.Enabled) {
                        CheckValidHost();
                    }
                }
            }
            catch (Exception ex) {
                LoggingHelper.ErrorLog(ex);
            }
        }

        private void OnPreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            try {
                // Typing a dot moves on to the next octet field instead of entering the character.
                if (e.KeyValue == (int)Keys.OemPeriod) {
                    SendKeys.Send("{TAB}");
                }
            }
            catch (Exception ex) {
                LoggingHelper.ErrorLog(ex);
            }
        }

        /// <summary>
        /// Checking unlocks only the gateway octets whose NIC mask byte is not 255, as Load does
        /// for the host row. Unchecking disables all four gateway boxes.
        /// </summary>
        private void m_chkIsEditGWEnabled_CheckedChanged(object sender, EventArgs e)
        {
            try {
                CheckBox cb = sender as CheckBox;
                if (cb.Checked) {
                    byte[] aryNICMask = NICIPv4Mask.GetAddressBytes();
                    int i = 0;
                    foreach (var m in m_aryDG) {
                        if (aryNICMask[i] != 255) {
                            m.Enabled = true;
                        }
                        i++;
                    }
                } else {
                    foreach (var h in m_aryDG) {
                        h.Enabled = false;
                    }
                }
            } catch (Exception ex) {
                MELDARIA.WPFHelper.LoggingHelper.ErrorLog(ex);
            }
        }

        private void OnValidating(object sender, CancelEventArgs e)
        {
        }

        public static long GetValueOfIPAddress(IPAddress ipa)
        {
            byte[] result = ipa.GetAddressBytes();
            return BitConverter.ToInt32(result, 0) & 0x0FFFFFFFF;
        }

        public static bool IsValidEntry(string sEntry, out int nResult)
        {
            return IsValidEntry(sEntry, 0, 255, out nResult);
        }

        /// <summary>
        /// Both bounds are inclusive, and Int32.TryParse accepts surrounding spaces. Text such as
        /// "abc" returns false with nResult set to 0, and "300" returns false with nResult set to
        /// 300.
        /// </summary>
        public static bool IsValidEntry(string sEntry, int nMin, int nMax, out int nResult)
        {
            if (Int32.TryParse(sEntry, out nResult)) {
                if (nResult >= nMin && nResult <= nMax) {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Writes byte i into box i, so bEntries must hold at least as many bytes as there are
        /// boxes.
        /// </summary>
        public static void InitEntries(MaskedTextBox[] aryEntries, byte[] bEntries)
        {
            int i = 0;
            foreach (var a in aryEntries) {
                a.Text = bEntries[i].ToString();
                a.SelectAll();
                i++;
            }
        }

        /// <summary>
        /// The first box of a row must be 1 to 223 and not 127, so "0", "127" and "224" fail; the
        /// other boxes accept 0 to 255. The gateway row is checked by the same rules, and empty
        /// text always fails.
        /// </summary>
        public void CheckEntries(MaskedTextBox[] aryEntries)
        {
            bool bIsOk;
            int nResult;
            foreach (var a in aryEntries) {
                bIsOk = true;
                if (a.Text.Length < 1) {
                    bIsOk = false;
                } else {
                    if (a == aryEntries[0]) {
                        if (!IsValidEntry(a.Text, 1, 223, out nResult)) {
                            bIsOk = false;
                        } else {
                            if (nResult == 127) {     
                                bIsOk = false;
                            }
                        }
                    } else {
                        if (!IsValidEntry(a.Text, 0, 255, out nResult)) {
                            bIsOk = false;
                        }
                    }
                }
                if (bIsOk) {
                    // List.Remove does nothing when the box is not listed; the Contains check
                    // below keeps each box in the list at most once.
                    m_lstInvalid.Remove(a);
                }
                else {
                    if (!m_lstInvalid.Contains(a)) {
                        m_lstInvalid.Add(a);
                    }
                }
            }

            // The count covers both rows, so fixing the gateway does not re-enable OK while a host
            // box is still invalid.
            if (m_lstInvalid.Count == 0) {
                m_btnOK.Enabled = true;
            }
            else {
                m_btnOK.Enabled = false;
            }
        }

        //  ホストアドレス他のホストアドレスと重複してないか
        private void CheckValidHost()
        {
            // Callers run this only after CheckEntries has enabled OK, which guarantees every host
            // box parses as an integer.
            string sHost = string.Format("{0}.{1}.{2}.{3}", int.Parse(m_tbHost1.Text), int.Parse(m_tbHost2.Text), int.Parse(m_tbHost3.Text), int.Parse(m_tbHost4.Text));
            IPAddress ipaHost = IPAddress.Parse(sHost);
            bool bIsDuplicated = false;
            // The loop compares the host against every HostAddress in lstOthers and does not stop
            // at the first match.
            foreach (TCPIPSettingInfo info in lstOthers) {
                if (info.HostAddress.Equals(ipaHost)) {
                    bIsDuplicated = true;
                }
            }
            // A host equal to the selected entry's NIC address also counts as a clash.
            if (!bIsDuplicated && SelectedInfo != null &&
                ipaHost.Equals(SelectedInfo.NICAddress)) {
                bIsDuplicated = true;
            }
            // This check can only disable OK. Re-enabling it is left to CheckEntries on the next
            // text change.
            if (bIsDuplicated) {
                m_btnOK.Enabled = false;
            }
        }
    }
}
