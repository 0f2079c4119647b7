using System.Windows.Forms;

namespace EV700Manager.UI
{
    /// <summary>A button that knows whether what it started (play, record) is running.</summary>
    public class ButtonEx : Button
    {
        public bool IsPlaying { get; set; }
    }
}
