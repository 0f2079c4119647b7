using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using EV700Manager.UI;
using MELDARIA.WPFHelper;

namespace EV700Manager
{
    public partial class MainForm : Form
    {
        /// <summary>Which settings transfer ran, for its completion message.</summary>
        private enum FtpTransfer
        {
            UPLOAD_SETTING,
            DOWNLOAD_SETTING,
        }

        /// <summary>Tabs of the settings screen (SettingFileTab).</summary>
        private enum TABINDEX
        {
            SETTING = 0,
            PROJECT = 1,
        }

        /// <summary>Items of the connection menu.</summary>
        private enum Tool
        {
            OnLine,
            Offline,
            Detection,
        }

        /// <summary>Menus of the menu bar.</summary>
        private enum STopMenu
        {
            Menu,
            Tool,
            Help,
        }

        /// <summary>
        /// The profile section of this window's settings is named after the executable's file name
        /// without its extension.
        /// </summary>
        private static readonly string m_sAppNameForSettings = Path.GetFileNameWithoutExtension(ProfileHelper.GetAppPath());

        /// <summary>A settings file is always named EV700.cfg: any other name is refused.</summary>
        private void SettingFileDialog_OK(object sender, CancelEventArgs e)
        {
            e.Cancel = !Path.GetFileName(((FileDialog)sender).FileName).Equals(settingFileName, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>A project is always opened or saved through its EV700T file: any other name is refused.</summary>
        private void ProjectFileDialog_OK(object sender, CancelEventArgs e)
        {
            e.Cancel = !Path.GetFileName(((FileDialog)sender).FileName).Equals(articleFileName, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>The history download of the toolbar is the one of the operation/monitoring screen.</summary>
        private void btnDownHistory_Click(object sender, EventArgs e)
        {
            ((OperationMonitoringForm)this.OperationMonitoringForm).btnDownloadHistory_Click(sender, e);
        }
    }
}
