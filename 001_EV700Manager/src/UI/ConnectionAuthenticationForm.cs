using System;
using System.Windows.Forms;

namespace EV700Manager.UI
{
    /// <summary>Asks for the FTP login (user name and password) of the device to connect to.</summary>
    public partial class ConnectionAuthenticationForm : Form
    {
        public ConnectionAuthenticationForm()
        {
            InitializeComponent();
            this.Text = Application.ProductName;
        }

        public string UserName
        {
            get { return txtUserName.Text; }
        }

        public string Password
        {
            get { return txtPassword.Text; }
        }

        private void txt_TextChanged(object sender, EventArgs e)
        {
            btnOK.Enabled = txtUserName.Text.Length > 0;
        }
    }
}
