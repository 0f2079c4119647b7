/*
 * Shows and edits the control device settings: a grid of five start and stop targets and a check
 * box grid of ten operations by eight outputs. Values pass through edit copies kept in DataBanker
 * and created from TargetConfig on first use. DispDataSet(true) shows the edits,
 * DispDataSave(true) checks the screen and writes it back into them, and DispDataSave(false)
 * copies them into TargetConfig. CheckData compares edits and TargetConfig. Every loop indexes
 * rows by position in g_targets and g_outputs.
 */
using System;
using System.Windows.Forms;
using EV700Manager.Common;
using EV700Manager.DataManagementUnit;
using EV700Manager.Language;

namespace EV700Manager.UI
{
    /// <summary>
    /// The control device settings (E-005): the control device, the trigger and action that start
    /// and stop play, recording and the emergency program (WakeUpMode), and which of the 8 control
    /// outputs each operation drives (ControlOut). Edits go to context["editWakeUp"] and
    /// context["editControl"]; committing copies them into TargetConfig.
    /// </summary>
    public partial class ControlSettingForm : SubCtrlBase
    {
        /// <summary>
        /// Row order of dgvActivation; position i is also the index into WakeUpMode.Target, so the
        /// two must stay in step.
        /// </summary>
        private static readonly string[] g_targets = { "PLAY", "REC", "STOP", "EMG_PLAY", "EMG_STOP" };
        /// <summary>
        /// Row headers of dgvControlOut, in the same order as the ten arrays Outputs returns.
        /// </summary>
        private static readonly string[] g_outputs = { "LINE_OUT", "STREAM_OUT", "PROGRAM_PLAY", "MIC_BROADCAST", "LINE_BROADCAST", "WORD_REC", "WORD_DEL", "EMG_PLAY", "REM", "MAINTENANCE" };

        private readonly DataBanker context = DataBanker.GetInstance();

        public ControlSettingForm()
        {
            InitializeComponent();
            // Index 0 is NX and 1 is EV, matching the ControlMode value passed through
            // SelectedIndex.
            cmbControlMode.Items.AddRange(new object[] { "NX", "EV" });
            // Column index col stands for output col + 1, so OUT1 is column 0.
            for (int i = 1; i <= 8; i++)
            {
                dgvControlOut.Columns.Add(new DataGridViewCheckBoxColumn { Name = "OUT" + i, HeaderText = "OUT" + i, Width = 60 });
            }
            foreach (string name in g_targets)
            {
                dgvActivation.Rows.Add(name, 0, 0);
            }
            foreach (string name in g_outputs)
            {
                dgvControlOut.Rows[dgvControlOut.Rows.Add()].HeaderCell.Value = name;
            }
        }

        /// <summary>
        /// Returns the object stored under key; on first use, or when the stored value is not a T,
        /// builds a new T, copies current into it through clone and stores it, so later calls
        /// return that same object.
        /// </summary>
        private T Edit<T>(string key, T current, Action<T, T> clone) where T : class, new()
        {
            if (!(context[key] is T edit))
            {
                edit = new T();
                clone(edit, current);
                context[key] = edit;
            }
            return edit;
        }

        private WakeUpMode EditWakeUp
        {
            get { return Edit("editWakeUp", TargetConfig.Instance.WakeUpMode, (a, b) => a.Clone(b)); }
        }

        private ControlOut EditControl
        {
            get { return Edit("editControl", TargetConfig.Instance.ControlOut, (a, b) => a.Clone(b)); }
        }

        /// <summary>
        /// Gathers the per-operation arrays in g_outputs order; callers index each by [row][col]
        /// with col from 0 to 7.
        /// </summary>
        private static bool[][] Outputs(ControlOut c)
        {
            return new[] { c.LineOutBusy, c.StreamingOutBusy, c.ProgramPlayBusy, c.MicBroadcastBusy, c.LineBroadcastBusy,
                           c.RecordBusy, c.DeleteBusy, c.EmergencyBusy, c.RemBusy, c.MaintenanceBusy };
        }

        private void ControlSettingForm_Load(object sender, EventArgs e)
        {
            DispDataSet(true);
        }

        public override void DispDataSet(bool option = false)
        {
            WakeUpMode wakeUp = option ? EditWakeUp : TargetConfig.Instance.WakeUpMode;
            ControlOut control = option ? EditControl : TargetConfig.Instance.ControlOut;
            cmbControlMode.SelectedIndex = wakeUp.ControlMode;
            for (int i = 0; i < g_targets.Length; i++)
            {
                dgvActivation.Rows[i].Cells[1].Value = wakeUp.Target[i].Type;
                dgvActivation.Rows[i].Cells[2].Value = wakeUp.Target[i].Action;
            }
            bool[][] outputs = Outputs(control);
            for (int row = 0; row < outputs.Length; row++)
            {
                for (int col = 0; col < 8; col++)
                {
                    dgvControlOut.Rows[row].Cells[col].Value = outputs[row][col];
                }
            }
        }

        /// <summary>
        /// With option the entries are checked and kept as the edit (a trigger takes 0 or 1, an
        /// action 0 to 2); a wrong entry is refused, with its message when ngPopup is set. Without
        /// option the edit is committed to TargetConfig.
        /// </summary>
        public override bool DispDataSave(bool option = false, bool ngPopup = false)
        {
            if (!option)
            {
                TargetConfig.Instance.WakeUpMode.Clone(EditWakeUp);
                TargetConfig.Instance.ControlOut.Clone(EditControl);
                return true;
            }
            // SelectedIndex is -1 when nothing is chosen; Math.Max turns that into 0, which is NX.
            WakeUpMode wakeUp = new WakeUpMode { ControlMode = (byte)Math.Max(0, cmbControlMode.SelectedIndex) };
            for (int i = 0; i < g_targets.Length; i++)
            {
                // Both cells must parse as a byte in range: a trigger of 2 or an empty cell is
                // refused, an action of 2 is kept. The action is only parsed once the trigger has
                // passed.
                if (!byte.TryParse(Convert.ToString(dgvActivation.Rows[i].Cells[1].Value), out byte type) || type > 1
                    || !byte.TryParse(Convert.ToString(dgvActivation.Rows[i].Cells[2].Value), out byte action) || action > 2)
                {
                    if (ngPopup)
                    {
                        using (Confirm1Dialog popup = new Confirm1Dialog(Resource.MSG_00112 + "\n[ " + g_targets[i] + " ]", Resource.INF_00332, string.Empty))
                        {
                            popup.ShowDialog();
                        }
                    }
                    return false;
                }
                wakeUp.Target[i].Type = type;
                wakeUp.Target[i].Action = action;
            }
            // The edit changes only after all five rows pass, so a refused row leaves it as it
            // was, and the output check boxes are not read.
            EditWakeUp.Clone(wakeUp);
            bool[][] outputs = Outputs(EditControl);
            for (int row = 0; row < outputs.Length; row++)
            {
                for (int col = 0; col < 8; col++)
                {
                    outputs[row][col] = Convert.ToBoolean(dgvControlOut.Rows[row].Cells[col].Value);
                }
            }
            return true;
        }

        /// <summary>True when the entries differ from the settings in force.</summary>
        public override bool CheckData()
        {
            // While visible the entries are first saved into the edit, and a refused entry counts
            // as a change; when hidden only the stored edit is compared.
            if (this.Visible && !DispDataSave(true, false))
            {
                return true;
            }
            // If no edit is stored yet, EditWakeUp creates one from the settings in force, so
            // nothing differs.
            WakeUpMode a = EditWakeUp, b = TargetConfig.Instance.WakeUpMode;
            if (a.ControlMode != b.ControlMode)
            {
                return true;
            }
            for (int i = 0; i < g_targets.Length; i++)
            {
                if (a.Target[i].Type != b.Target[i].Type || a.Target[i].Action != b.Target[i].Action)
                {
                    return true;
                }
            }
            bool[][] x = Outputs(EditControl), y = Outputs(TargetConfig.Instance.ControlOut);
            for (int row = 0; row < x.Length; row++)
            {
                for (int col = 0; col < 8; col++)
                {
                    if (x[row][col] != y[row][col])
                    {
                        return true;
                    }
                }
            }
            return false;
        }
    }
}
