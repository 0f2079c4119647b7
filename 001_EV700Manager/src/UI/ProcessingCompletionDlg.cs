using System.Text;
using EV700Manager.Common;
using EV700Manager.DataManagementUnit;
using EV700Manager.Language;
using EV700Manager.Main;

namespace EV700Manager.UI
{
    /// <summary>
    /// Tells which programs keep the device busy (ErrorBusyList) and asks whether the device's
    /// operation goes first (OK) or this tool's (Cancel); context["busyErr"] tells whether any
    /// program was busy.
    /// </summary>
    public class ProcessingCompletionDlg : ConfirmDialog
    {
        public ProcessingCompletionDlg()
            : this(false)
        {
        }

        /// <param name="checkFirst">asks the device for its busy programs before showing them</param>
        protected ProcessingCompletionDlg(bool checkFirst)
            : base(BusyMessage(checkFirst), Resource.INF_00392, Resource.INF_00393)
        {
            DataBanker.GetInstance()["busyErr"] = ErrorBusyList.Instance.IsBusyError;
        }

        private static string BusyMessage(bool checkFirst)
        {
            if (checkFirst && TargetStatus.Instance.Online)
            {
                MainController.Instance.CheckProgramBusy();
            }
            StringBuilder text = new StringBuilder();
            foreach (ErrorBusyInfo info in ErrorBusyList.Instance.BusyError)
            {
                text.AppendLine(Identification.FILE_EVPRG1 + info.ProgrameNumber.ToString("D3"));
            }
            return text.ToString();
        }
    }

    /// <summary>The busy check of the play menu: asks the device, then shows the result as ProcessingCompletionDlg does.</summary>
    public class PlaybusyConfirmationForm : ProcessingCompletionDlg
    {
        public PlaybusyConfirmationForm()
            : base(true)
        {
        }
    }

    /// <summary>Lists the settings that an upload will change and asks whether to upload (OK).</summary>
    public class SettingUploadConfirm : ConfirmDialog
    {
        public SettingUploadConfirm(string changes)
            : base(changes, Resource.INF_00392, Resource.INF_00393)
        {
        }
    }

    /// <summary>The program's name and version, and the firmware version it works with.</summary>
    public class VersionDlg : Confirm1Dialog
    {
        public VersionDlg()
            : base(string.Format("{0}\r\nVersion {1}\r\nFirmware {2}", System.Windows.Forms.Application.ProductName,
                       System.Windows.Forms.Application.ProductVersion, new TargetInfo { FirmVersion = Identification.FirmVersion }.FirmVersionString),
                   Resource.INF_00332)
        {
        }
    }
}
