using System;
using System.Windows.Forms;
using EV700Manager.Language;
using EV700Manager.Main;
using EV700Manager.Properties;

namespace EV700Manager.UI
{
    /// <summary>
    /// Shown while the device records (a word, the emergency or the remote message). Its stop
    /// button asks the device to stop; the reply to that request closes the box (FormClose).
    /// </summary>
    public class WordRecDialog : ConfirmDialog
    {
        private readonly OperationMonitoringForm.RecKind kind;

        public WordRecDialog(OperationMonitoringForm.RecKind kind)
            : base(Resource.INF_00335, Resource.INF_00238, null, string.Empty, Resources.rec)
        {
            this.kind = kind;
            this.ControlBox = false;
            this.btnOK.DialogResult = DialogResult.None;
            this.btnOK.Left = this.btnCancel.Left;
            this.btnOK.Click += this.btnStop_Click;
        }

        private void btnStop_Click(object sender, EventArgs e)
        {
            this.btnOK.Enabled = false;
            if (this.kind == OperationMonitoringForm.RecKind.REM)
            {
                MainController.Instance.SendRemPlayStart();
            }
            else
            {
                MainController.Instance.SendWordRecStop();
            }
        }
    }
}
