/*
 * Shows a wait box with a progress bar under its message, which SetProgress updates from any
 * thread.
 */
using System;
using System.Windows.Forms;

namespace EV700Manager.UI
{
    /// <summary>
    /// Shown while the device backs its card up, with the progress the device reports
    /// (TargetStatus.BackupStatus, 0 to 999).
    /// </summary>
    public class WaitBackupDialog : ConfirmDialog
    {
        private readonly ProgressBar progress = new ProgressBar { Minimum = 0, Maximum = 999 };

        public WaitBackupDialog(string msg)
            : base(msg)
        {
            // The bar starts at the old bottom edge, and the next line grows the window to fit it
            // plus 12 pixels.
            this.progress.SetBounds(this.lblMessage.Left, this.ClientSize.Height, this.lblMessage.Width, 20);
            this.ClientSize = new System.Drawing.Size(this.ClientSize.Width, this.progress.Bottom + 12);
            this.Controls.Add(this.progress);
        }

        public void SetProgress(short value)
        {
            if (this.InvokeRequired)
            {
                // Off the UI thread, the value is queued to the dialog's thread and this call
                // returns at once.
                this.BeginInvoke(new Action<short>(this.SetProgress), value);
                return;
            }
            // ProgressBar.Value throws outside its range, so -5 shows as 0 and 1200 as 999.
            this.progress.Value = Math.Max(this.progress.Minimum, Math.Min(this.progress.Maximum, (int)value));
        }
    }
}
