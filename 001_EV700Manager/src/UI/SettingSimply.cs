using System;
using System.Windows.Forms;
using EV700Manager.Common;
using EV700Manager.DataManagementUnit;
using EV700Manager.FileManagementUnit;
using EV700Manager.Language;

namespace EV700Manager.UI
{
    /// <summary>
    /// The settings screen of the simple mode (K-002): the project's registered programs, whose
    /// names are edited in the grid. Changed rows are kept in the change log until they are saved
    /// to the project folder or the log is cleared.
    /// </summary>
    public partial class SettingSimply : SubCtrlBase
    {
        private readonly DataBanker context = DataBanker.GetInstance();

        public SettingSimply()
        {
            InitializeComponent();
        }

        /// <summary>True when a project folder has been read.</summary>
        public bool IsReadProject()
        {
            return !string.IsNullOrEmpty(ToolSetting.instance.ProjectFolder);
        }

        /// <summary>Shows the registered programs of the project.</summary>
        public void LoadProgramData()
        {
            dataGridView2.Rows.Clear();
            EvPrg[] programs = ProjectConfig.Instance.EvPrg;
            for (int i = 0; i < programs.Length; i++)
            {
                if (programs[i].FileStatus != 0)
                {
                    int row = dataGridView2.Rows.Add((i + 1).ToString("D3"), programs[i].ProgamName);
                    dataGridView2.Rows[row].Tag = i;
                }
            }
            dataGridView2_ClearChangeLog();
        }

        /// <summary>
        /// Takes the changed names into the project and writes those programs to the project
        /// folder; context["flgFileNG"] tells whether that failed. With showResult the user is
        /// told the outcome.
        /// </summary>
        public void SaveProgramData(bool showResult)
        {
            bool ok = IsReadProject();
            foreach (DataGridViewRow row in dataGridView2.Rows)
            {
                if (ok && IsChanged(row))
                {
                    int prgNo = (int)row.Tag;
                    ProjectConfig.Instance.EvPrg[prgNo].ProgamName = Convert.ToString(row.Cells[1].Value);
                    ok = ProjectFileControlManager.WritePrg(ToolSetting.instance.ProjectFolder, prgNo);
                }
            }
            context["flgFileNG"] = !ok;
            if (ok)
            {
                dataGridView2_ClearChangeLog();
            }
            if (showResult)
            {
                using (Confirm1Dialog dlg = new Confirm1Dialog(ok ? Resource.MSG_00021 : Resource.MSG_00022, Resource.INF_00332))
                {
                    dlg.ShowDialog();
                }
            }
        }

        /// <summary>Asks whether unsaved changes are to be saved; false when the user cancels.</summary>
        public override bool SaveCheck(bool option = false)
        {
            foreach (DataGridViewRow row in dataGridView2.Rows)
            {
                if (IsChanged(row))
                {
                    using (Confirm3Dialog dlg = new Confirm3Dialog(Resource.MSG_00044, Resource.INF_00392, Resource.INF_00393, Resource.INF_00095))
                    {
                        DialogResult result = dlg.ShowDialog();
                        if (result == DialogResult.Yes)
                        {
                            SaveProgramData(false);
                        }
                        else if (result == DialogResult.No)
                        {
                            LoadProgramData();
                        }
                        return result != DialogResult.Cancel;
                    }
                }
            }
            return true;
        }

        /// <summary>The device went offline: nothing may play any more.</summary>
        public void OfflineProcess()
        {
            stepPlayStop();
            soundPlayStop();
        }

        public void stepPlayStop()
        {
            EvFileManager.Stop();
        }

        public void soundPlayStop()
        {
            EvFileManager.Stop();
        }

        public void dataGridView2_ClearChangeLog()
        {
            foreach (DataGridViewRow row in dataGridView2.Rows)
            {
                row.Cells[1].Tag = null;
                row.DefaultCellStyle.ForeColor = Identification.COLOR_LBL_BUSY_OK;
            }
        }

        private static bool IsChanged(DataGridViewRow row)
        {
            return row.Cells[1].Tag != null;
        }

        private void dataGridView2_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0 && e.ColumnIndex == 1)
            {
                dataGridView2.Rows[e.RowIndex].Cells[1].Tag = true;
                dataGridView2.Rows[e.RowIndex].DefaultCellStyle.ForeColor = Identification.COLOR_LBL_BUSY_NG;
            }
        }
    }
}
