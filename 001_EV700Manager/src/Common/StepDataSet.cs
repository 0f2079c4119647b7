using System.ComponentModel;
using System.Data;

namespace EV700Manager.Common
{
    /// <summary>
    /// The steps of a program as the step editor shows them: table StepData with the columns
    /// type, content, playtime (ms), Directory and progamName.
    /// </summary>
    [DesignerCategory("code")]
    public class StepDataSet : DataSet
    {
        public StepDataSet()
        {
            this.DataSetName = "StepDataSet";
            DataTable table = new DataTable("StepData");
            foreach (string column in new[] { "type", "content", "playtime", "Directory", "progamName" })
            {
                table.Columns.Add(column, typeof(string));
            }
            this.Tables.Add(table);
        }

        public DataTable StepData
        {
            get { return this.Tables["StepData"]; }
        }
    }
}
