using System;
using System.Drawing;
using System.Windows.Forms;

namespace EV700Manager.UI
{
    /// <summary>
    /// A message box of the program: the message, an optional image and OK / Cancel buttons
    /// (DialogResult.OK or Cancel). Built with the message alone, it is a "please wait" box
    /// without buttons that the caller closes with FormClose.
    /// </summary>
    public partial class ConfirmDialog : Form
    {
        /// <summary>A "please wait" box without buttons.</summary>
        public ConfirmDialog(string msg)
            : this(msg, null, null, string.Empty, null)
        {
        }

        public ConfirmDialog(string msg, string okText, string cancelText)
            : this(msg, okText, cancelText, string.Empty, null)
        {
        }

        public ConfirmDialog(string msg, string okText, string cancelText, string title)
            : this(msg, okText, cancelText, title, null)
        {
        }

        public ConfirmDialog(string msg, string okText, string cancelText, string title, Image image)
        {
            InitializeComponent();
            this.Text = string.IsNullOrEmpty(title) ? Application.ProductName : title;
            this.lblMessage.Text = msg;
            SetButton(this.btnOK, okText);
            SetButton(this.btnCancel, cancelText);
            if (image != null)
            {
                this.pbImage.Image = image;
                this.pbImage.Visible = true;
                this.lblMessage.Left = this.pbImage.Right + 12;
                this.lblMessage.Width = this.ClientSize.Width - this.lblMessage.Left - 12;
            }
            if (okText == null && cancelText == null)
            {
                this.ControlBox = false;
                this.ClientSize = new Size(this.ClientSize.Width, this.btnOK.Top);
            }
        }

        /// <summary>Shows the button with the text, or hides it where there is none.</summary>
        protected static void SetButton(Button button, string text)
        {
            button.Visible = (text != null);
            button.Text = text ?? string.Empty;
        }

        /// <summary>Closes the box; may be called from any thread.</summary>
        public void FormClose()
        {
            if (this.IsDisposed)
            {
                return;
            }
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new Action(this.FormClose));
                return;
            }
            this.Close();
        }
    }
}
