/*
 * Builds a Yes/No/Cancel box on the base class: OK becomes Yes, Cancel keeps its result, and a new
 * No button is added in OK's original spot.
 */
using System.Drawing;
using System.Windows.Forms;

namespace EV700Manager.UI
{
    /// <summary>A message box of the program with Yes / No / Cancel (DialogResult.Yes, No or Cancel).</summary>
    public class Confirm3Dialog : ConfirmDialog
    {
        public Confirm3Dialog(string msg, string yesText, string noText, string cancelText)
            : this(msg, yesText, noText, cancelText, string.Empty, null)
        {
        }

        public Confirm3Dialog(string msg, string yesText, string noText, string cancelText, string title)
            : this(msg, yesText, noText, cancelText, title, null)
        {
        }

        public Confirm3Dialog(string msg, string yesText, string noText, string cancelText, string title, Image image)
            : base(msg, yesText, cancelText, title, image)
        {
            Button btnNo = new Button
            {
                Name = "btnNo",
                Text = noText,
                DialogResult = DialogResult.No,
                Size = this.btnOK.Size,
                Location = this.btnOK.Location,
                TabIndex = 1,
            };
            this.btnOK.DialogResult = DialogResult.Yes;
            // Yes moves left by its width plus a 6-pixel gap; with the designer's 90-pixel buttons
            // it goes from 222 to 126, leaving 222 to No.
            this.btnOK.Left -= this.btnOK.Width + 6;
            this.Controls.Add(btnNo);
        }
    }
}
