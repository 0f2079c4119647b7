using System.Windows.Forms;

namespace EV700Manager.UI
{
    /// <summary>A text box for an IPv4 address (dotted decimal, at most 15 characters).</summary>
    public class IPTextBox : TextBox
    {
        public IPTextBox()
        {
            this.MaxLength = 15;
        }
    }
}
