using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;
using EV700Manager.DataManagementUnit;
using EV700Manager.FileManagementUnit;

namespace EV700Manager.UI
{
    /// <summary>
    /// The history grid of the operation/monitoring screen as log entries, in the order shown:
    /// its columns are No, date and time, type, code (type letter and number) and comment.
    /// </summary>
    public class OperationHistory : IHistroryControlManager
    {
        private readonly DataGridView grid;

        public OperationHistory(DataGridView grid)
        {
            this.grid = grid;
        }

        public List<LogItem> getLogItem()
        {
            List<LogItem> items = new List<LogItem>();
            foreach (DataGridViewRow row in grid.Rows)
            {
                string code = Convert.ToString(row.Cells[3].Value);
                items.Add(new LogItem
                {
                    No = Convert.ToString(row.Cells[0].Value),
                    DateInfo = DateTime.ParseExact(Convert.ToString(row.Cells[1].Value), "yyyy/MM/dd HH:mm:ss", CultureInfo.InvariantCulture),
                    Type = code.Substring(0, 1),
                    Code = code.Substring(1),
                    Comment = Convert.ToString(row.Cells[4].Value),
                });
            }
            return items;
        }
    }
}
