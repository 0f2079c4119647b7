using System.Windows.Forms;

namespace EV700Manager.Main
{
    /// <summary>The start-up screen: the program's name and what it is starting (ProgressMsg).</summary>
    public partial class FormSplash : Form
    {
        public FormSplash()
        {
            InitializeComponent();
            lblTitle.Text = Application.ProductName;
        }

        public string ProgressMsg
        {
            get { return lblProgress.Text; }
            set { lblProgress.Text = value; lblProgress.Refresh(); }
        }
    }
}
