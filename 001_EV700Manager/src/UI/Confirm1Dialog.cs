/*
 * Makes the base box a single-button box: passing null as the cancel text hides Cancel, then OK
 * moves into Cancel's place and also answers Esc.
 */
using System.Drawing;

namespace EV700Manager.UI
{
    /// <summary>A message box of the program with one button (DialogResult.OK).</summary>
    public class Confirm1Dialog : ConfirmDialog
    {
        public Confirm1Dialog(string msg, string okText)
            : this(msg, okText, string.Empty, null)
        {
        }

        public Confirm1Dialog(string msg, string okText, string title)
            : this(msg, okText, title, null)
        {
        }

        public Confirm1Dialog(string msg, string okText, string title, Image image)
            : base(msg, okText, null, title, image)
        {
            this.btnOK.Left = this.btnCancel.Left;
            this.CancelButton = this.btnOK;
        }
    }
}
