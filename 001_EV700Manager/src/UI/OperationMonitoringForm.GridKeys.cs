using System.Windows.Forms;

namespace EV700Manager.UI
{
    public partial class OperationMonitoringForm : SubCtrlBase
    {
        /// <summary>Results that OpMoniwaitStatus takes when a awaited reply arrives.</summary>
        private static class EWaitResult
        {
            public const int OK = 1;
        }

        /// <summary>True when the phrase grid's cell holds no text.</summary>
        private bool CursolEmptyCheck(int row, int col)
        {
            object value = this.dgvPhrase.Rows[row].Cells[col].Value;
            return value == null || value.ToString() == string.Empty;
        }

        /// <summary>The grids select whole rows: Left and Right do not move the selection.</summary>
        private void dgvStep_KeyDown(object sender, KeyEventArgs e)
        {
            e.Handled = (e.KeyCode == Keys.Left || e.KeyCode == Keys.Right);
        }

        private void dgvPhrase_KeyDown(object sender, KeyEventArgs e)
        {
            e.Handled = (e.KeyCode == Keys.Left || e.KeyCode == Keys.Right);
        }

        private void dgvHistory_KeyDown(object sender, KeyEventArgs e)
        {
            e.Handled = (e.KeyCode == Keys.Left || e.KeyCode == Keys.Right);
        }
    }
}
