namespace EV700Manager.UI
{
    /// <summary>The maintenance screen (C-005), shown by the Maintenance button of the main window.</summary>
    public partial class MaintenanceForm : SubCtrlBase
    {
        public MaintenanceForm()
        {
            InitializeComponent();
        }
    }
}
