/*
 * Drives the display of the operation monitoring screen: it sets up the program, step, phrase and
 * history grids, fills them from the program and phrase data in pc, and redraws status labels and
 * icons from the TargetStatus singleton. Several methods check InvokeRequired and re-post
 * themselves to the UI thread before touching any control. DispDataSet rebuilds the program grid,
 * the step grid for the first program and the phrase grid; a click on a program row then rebuilds
 * the step grid through ShowStepInfo. Broadcast start and stop requests go through mainController,
 * and a successful request is recorded in RequestBrcStatus and RequestBrcNumber. The equipment
 * clock is kept in dateTime, set from received messages or the time setting dialog, and redrawn by
 * dateTimeTimer_Tick, which also asks the device for its time.
 */
using EV700Manager.Common;
using EV700Manager.CommunicationUnit;
using EV700Manager.DataManagementUnit;
using EV700Manager.Main;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace EV700Manager.UI
{
    public partial class OperationMonitoringForm : SubCtrlBase
    {
        #region Event

        // <summary>
        /// Load
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OperationMonitoringForm_Load(object sender, EventArgs e)
        {
            // Limits each of the four grids to single, full-row selection. Any exception is
            // swallowed, so a failure here does not stop the form from loading.
            try
            {
                // With one full row selected, SelectedRows[0] in btnPgBroadcast_Click is the
                // single chosen program.
                this.dgvProgram.MultiSelect = false;
                this.dgvProgram.SelectionMode = DataGridViewSelectionMode.FullRowSelect;

                this.dgvStep.MultiSelect = false;
                this.dgvStep.SelectionMode = DataGridViewSelectionMode.FullRowSelect;

                this.dgvPhrase.MultiSelect = false;
                this.dgvPhrase.SelectionMode = DataGridViewSelectionMode.FullRowSelect;

                this.dgvHistory.MultiSelect = false;
                this.dgvHistory.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// program GridView Header
        /// </summary>
        private void ProgramGridHeader()
        {
            // WinForms only applies a custom header BackColor when EnableHeadersVisualStyles is
            // false, so that flag is cleared before the colour is set. Exceptions are swallowed
            // here.
            try
            {
                dgvProgram.EnableHeadersVisualStyles = false;
                dgvProgram.ColumnHeadersDefaultCellStyle.BackColor = Identification.COLOR_DGV_HEADER;

                // Without the blank new-row at the bottom, the row count equals the number of
                // pc.EvPrg slots, so a row index plus one is always a real program number.
                dgvProgram.AllowUserToAddRows = false;

                dgvProgram.ReadOnly = true;
                dgvProgram.ColumnHeadersVisible = false;
                dgvProgram.RowHeadersVisible = false;
                dgvProgram.RowsDefaultCellStyle.BackColor = System.Drawing.Color.White;
                dgvProgram.RowsDefaultCellStyle.SelectionBackColor = Identification.COLOR_MELDARIA_DGV;
                dgvProgram.RowsDefaultCellStyle.SelectionForeColor = System.Drawing.Color.Black;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// step GridView Header
        /// </summary>
        private void StepGridHeader()
        {
            // dgvStep is filled row by row in ShowStepInfo rather than through a DataSource, so
            // its two columns are created here. Only the first column gets a Name; the visible
            // header text spanning both columns is drawn by dgvStep_CellPainting. The widths 100
            // and 268 match the 268 that ShowStepInfo restores when no vertical scrollbar shows.
            DataGridViewTextBoxColumn column = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn column2 = new DataGridViewTextBoxColumn();

            column.Width = 100;
            column.Name = Language.Resource.INF_00068;
            column2.Width = 268;

            dgvStep.Columns.Add(column);
            dgvStep.Columns.Add(column2);

            dgvStep.ColumnHeadersDefaultCellStyle.BackColor = Identification.COLOR_DGV_HEADER;

            dgvStep.AllowUserToAddRows = false;

            // Sorting is disabled so the rows stay in the order of the program's steps.
            foreach (DataGridViewColumn var in dgvStep.Columns)
            {
                var.SortMode = DataGridViewColumnSortMode.NotSortable;
            }

            dgvStep.ReadOnly = true;
            dgvStep.RowHeadersVisible = false;
            dgvStep.RowsDefaultCellStyle.BackColor = System.Drawing.Color.White;
            dgvStep.RowsDefaultCellStyle.SelectionBackColor = Identification.COLOR_MELDARIA_DGV;
            dgvStep.RowsDefaultCellStyle.SelectionForeColor = System.Drawing.Color.Black;
        }

        /// <summary>
        /// word GridView Header
        /// </summary>
        private void PhraseGridHeader()
        {
            // The phrase grid is read-only, shows no header row and no row headers, and uses the
            // same white and selection colours as the other grids.
            dgvPhrase.AllowUserToAddRows = false;

            dgvPhrase.EnableHeadersVisualStyles = false;

            dgvPhrase.RowsDefaultCellStyle.BackColor = System.Drawing.Color.White;
            dgvPhrase.RowsDefaultCellStyle.SelectionBackColor = Identification.COLOR_MELDARIA_DGV;
            dgvPhrase.RowsDefaultCellStyle.SelectionForeColor = System.Drawing.Color.Black;

            dgvPhrase.ReadOnly = true;
            dgvPhrase.ColumnHeadersVisible = false;
            dgvPhrase.RowHeadersVisible = false;
        }

        /// <summary>
        /// Broadcast button click time
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnPgBroadcast_Click(object sender, System.EventArgs e)
        {
            // IsPlaying on the button chooses between starting and stopping. Nothing is sent while
            // disconnected, because ConfirmConnection shows a message and returns false.
            try
            {
                #region connection confirmation
                if (!(this.ConfirmConnection())) return;
                #endregion

                if (btnPgBroadcast.IsPlaying == false)
                {
                    #region get broadcast number
                    // Program numbers are 1-based: with no selection program 1 is used, and a
                    // selected row at index 4 gives program 5. This holds because
                    // ProgramGridDetail adds one row per pc.EvPrg slot in order.
                    int num = 1;
                    if (dgvProgram.SelectedRows.Count > 0)
                    {
                        num = dgvProgram.SelectedRows[0].Index + 1;
                    }
                    #endregion

                    // The priority checkbox chooses SendPriorityPlayStart over SendProgramStart.
                    // In both cases the request is recorded only when the call returns 1; any
                    // other result leaves RequestBrcStatus and RequestBrcNumber as they were.
                    if (chePriorityBroadcast.Checked)
                    {
                        if (mainController.SendPriorityPlayStart(num) == 1)
                        {
                            RequestBrcStatus = 1;
                            RequestBrcNumber = num;
                        }
                    }
                    else
                    {
                        if (mainController.SendProgramStart(num) == 1)
                        {
                            RequestBrcStatus = 1;
                            RequestBrcNumber = num;
                        }
                    }
                }
                else
                {
                    #region get natural stop/forced stop
                    // The stop parameters are taken straight from the controls: "N" when
                    // rdoNaturalStop is checked, otherwise "F"; "CL" when cheMemoryClear is
                    // checked, otherwise "UC". Both strings go to SendProgramStop unchanged.
                    string stopType = (rdoNaturalStop.Checked) ? "N" : "F";
                    #endregion

                    #region get memory clear / memory save
                    string memClr = (cheMemoryClear.Checked) ? "CL" : "UC";
                    #endregion

                    #region broad cast stop
                    // A stop that returns 1 resets the recorded request to status 0 and number
                    // 300.
                    if (mainController.SendProgramStop(stopType, memClr) == 1)
                    {
                        RequestBrcStatus = 0;
                        RequestBrcNumber = 300;
                    }
                    #endregion
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// InitializeStateMonitoringFormInfo
        /// </summary>
        private void InitializeStateMonitoringFormInfo()
        {
            // Puts each monitoring, card and control output indicator back to its idle look:
            // icon_04 images, empty labels, no error image, and btnReturnCardA disabled.
            // OnStsConnectEvent calls this when the connection drops.
            try
            {
                #region Operation monitoring information
                lblLineState.Image = Properties.Resources.icon_04;
                lblMikeState.Image = Properties.Resources.icon_04;
                lblFirmwareState.Text = string.Empty;
                lblModeOperation.Text = string.Empty;
                lblOperationDetails.Text = string.Empty;
                lblDetails1.Text = string.Empty;
                lblDetails2.Text = string.Empty;
                lblPriority1.Text = string.Empty;
                lblPriority2.Text = string.Empty;
                lblPriority3.Text = string.Empty;
                #endregion

                #region Operation card status
                pbA.Image = Properties.Resources.icon_04;
                pbB.Image = Properties.Resources.icon_04;
                pbBackup.Image = Properties.Resources.icon_04;
                pbError.Image = null;
                lblErrorState.Text = string.Empty;
                btnReturnCardA.Enabled = false;
                #endregion

                #region Control output information
                lblLineOutputState1.Image = Properties.Resources.icon_04;
                lblLineOutputState2.Image = Properties.Resources.icon_04;
                pbContact1.Image = Properties.Resources.icon_04;
                pbContact2.Image = Properties.Resources.icon_04;
                pbContact3.Image = Properties.Resources.icon_04;
                pbContact4.Image = Properties.Resources.icon_04;
                pbContact5.Image = Properties.Resources.icon_04;
                pbContact6.Image = Properties.Resources.icon_04;
                pbContact7.Image = Properties.Resources.icon_04;
                pbContact8.Image = Properties.Resources.icon_04;
                #endregion
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Refresh TargetStatus
        /// </summary>
        public void RefreshUnitStatus(string messageCd)
        {
            try
            {
                // Messages that arrive while the form is hidden are ignored. The next message
                // received while it is visible redraws that part from TargetStatus.
                if (!this.Visible) return;

                // BeginInvoke queues the same call with the same code on the UI thread and returns
                // at once, so the caller's thread does not wait for the redraw.
                if (this.InvokeRequired)
                {
                    this.BeginInvoke(new Action<string>(RefreshUnitStatus), messageCd);
                    return;
                }

                // The message code decides which part of the screen is refreshed; a code not
                // listed here changes nothing.
                if (messageCd == "RFV")
                {
                    lblFirmwareState.Text = TargetStatus.Instance.FirmwareVersion;
                }
                else if (messageCd == "RUS")
                {
                    DispStatus();
                }
                else if (messageCd == "RES")
                {
                    ShowCardCondition();
                    // ErrorCode holds comma-separated codes; for example "E13,E21" makes the label
                    // "E13 E21". An empty ErrorCode clears both the error image and the label.
                    if (TargetStatus.Instance.ErrorCode.Length > 0)
                    {
                        pbError.Image = Properties.Resources.icon_02;

                        string[] allErrorCd = TargetStatus.Instance.ErrorCode.Split(',');
                        // The first code replaces the label text and each later code is appended
                        // after a space, so text from an earlier message never carries over.
                        for (int i = 0; i < allErrorCd.Length; i++)
                        {
                            if (i > 0)
                            {
                                lblErrorState.Text = lblErrorState.Text + ' ' + allErrorCd[i];
                            }
                            else
                            {
                                lblErrorState.Text = allErrorCd[i];
                            }
                        }
                    }
                    else
                    {
                        pbError.Image = null;
                        lblErrorState.Text = string.Empty;
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// NormalCompleteOpMonEvent
        /// </summary>
        /// <param name="sendCmd"></param>
        private void NormalCompleteOpMonEvent(string sendCmd)
        {
            try
            {
                // Only the first three characters of the sent command are compared, and only a
                // command starting with "EMD" marks POpMoniwaitStatus as OK. Any other command is
                // ignored, and a command shorter than three characters makes Substring throw,
                // which the empty catch swallows.
                string cmdCd = sendCmd.Substring(0, 3);
                switch (cmdCd)
                {
                    case "EMD":
                        POpMoniwaitStatus = EWaitResult.OK;
                        break;
                }
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// ShowPriority
        /// </summary>
        private void ShowPriority()
        {
            // Priority holds a rank for each of three entries with indices 0 to 2, whose texts are
            // INF_00380, INF_00381 and INF_00382. Each label shows the entry holding that rank,
            // and the checks after the loop fill in ranks that are missing.
            try
            {
                lblPriority1.Text = string.Empty;
                lblPriority2.Text = string.Empty;
                lblPriority3.Text = string.Empty;

                int iPri1 = -1;
                int iPri2 = -1;
                int iPri3 = -1;

                List<string> priText = new List<string>();
                priText.Add(Language.Resource.INF_00380);
                priText.Add(Language.Resource.INF_00381);
                priText.Add(Language.Resource.INF_00382);

                // Example: Priority {2,1,3} sets lblPriority1 to priText[1], lblPriority2 to
                // priText[0] and lblPriority3 to priText[2]. A value other than 1, 2 or 3 leaves
                // its label empty at this point.
                for (int i = 0; i <= 2; i++)
                {
                    if (TargetStatus.Instance.Priority[i] == 1)
                    {
                        lblPriority1.Text = priText[i];
                        iPri1 = i;
                    }
                    else if (TargetStatus.Instance.Priority[i] == 2)
                    {
                        lblPriority2.Text = priText[i];
                        iPri2 = i;
                    }
                    else if (TargetStatus.Instance.Priority[i] == 3)
                    {
                        lblPriority3.Text = priText[i];
                        iPri3 = i;
                    }
                }

                // If no entry holds rank 1, all three labels fall back to the default order,
                // overwriting any text set for ranks 2 or 3.
                if (iPri1 == -1)
                {
                    lblPriority1.Text = Language.Resource.INF_00380;
                    lblPriority2.Text = Language.Resource.INF_00381;
                    lblPriority3.Text = Language.Resource.INF_00382;
                    return;
                }

                // Rank 1 is present but rank 2 is not. lblPriority2 gets INF_00381 when entry 0 is
                // first, otherwise INF_00380. For Priority {0,1,0}: lblPriority1 is priText[1],
                // lblPriority2 is INF_00380 and lblPriority3 stays empty.
                if (iPri2 == -1)
                {
                    if (iPri1 == 0)
                    {
                        lblPriority2.Text = Language.Resource.INF_00381;
                    }
                    else if (iPri1 > 0)
                    {
                        lblPriority2.Text = Language.Resource.INF_00380;
                    }

                    return;
                }

                // Ranks 1 and 2 are present but rank 3 is not, so lblPriority3 gets the one index
                // used by neither. For example, iPri1 2 and iPri2 0 give priText[1].
                if (iPri3 == -1)
                {
                    for (int j = 0; j <= 2; j++)
                    {
                        if ((iPri1 != j) && (iPri2 != j))
                        {
                            lblPriority3.Text = priText[j];
                        }
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Show CfCard[i]
        /// </summary>
        private void ShowCardCondition()
        {
            // Slot A is index 0 and slot B is index 1. A present card shows icon_01 when it is the
            // OperatingCf, otherwise icon_01_1; an absent card shows icon_04.
            try
            {
                // A
                if (TargetStatus.Instance.CfCard[0])
                {
                    if (TargetStatus.Instance.OperatingCf == 0)
                    {
                        pbA.Image = Properties.Resources.icon_01;
                    }
                    else
                    {
                        pbA.Image = Properties.Resources.icon_01_1;
                    }
                }
                else
                {
                    pbA.Image = Properties.Resources.icon_04;
                }

                // B
                if (TargetStatus.Instance.CfCard[1])
                {
                    if (TargetStatus.Instance.OperatingCf == 1)
                    {
                        pbB.Image = Properties.Resources.icon_01;
                    }
                    else
                    {
                        pbB.Image = Properties.Resources.icon_01_1;
                    }
                }
                else
                {
                    pbB.Image = Properties.Resources.icon_04;
                }

                if (TargetStatus.Instance.ErrorCode.Length > 0)
                {
                    string[] allErrorCd = TargetStatus.Instance.ErrorCode.Split(',');
                    Boolean cfRread = false;

                    // E13 E17
                    if (allErrorCd.Contains("E13") || allErrorCd.Contains("E17"))
                    {
                        cfRread = true;
                    }
                    else
                    {
                        // E2*
                        for (int i = 0; i < allErrorCd.Length; i++)
                        {
                            string str = allErrorCd[i].Substring(0, 2);
                            if (str == "E2")
                            {
                                cfRread = true;
                                break;
                            }
                        }
                    }
                }

                // CfError is checked last, so a card error replaces the presence icon set above
                // with icon_02. A null CfError leaves those icons unchanged.
                if (TargetStatus.Instance.CfError != null)
                {
                    if (TargetStatus.Instance.CfError[0])
                    {
                        pbA.Image = Properties.Resources.icon_02;
                    }

                    if (TargetStatus.Instance.CfError[1])
                    {
                        pbB.Image = Properties.Resources.icon_02;
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// ShowControlOutputInfo
        /// </summary>
        private void ShowControlOutputInfo()
        {
            // ControlOutput indices 0 to 7 map in order to pbContact1 to pbContact8: true shows
            // icon_01 and false shows icon_04.
            try
            {
                // Each of the eight indices is read directly, so ControlOutput must hold at least
                // eight entries, or the exception is rethrown.
                if (TargetStatus.Instance.ControlOutput[0])
                {
                    pbContact1.Image = Properties.Resources.icon_01;
                }
                else
                {
                    pbContact1.Image = Properties.Resources.icon_04;
                }

                if (TargetStatus.Instance.ControlOutput[1])
                {
                    pbContact2.Image = Properties.Resources.icon_01;
                }
                else
                {
                    pbContact2.Image = Properties.Resources.icon_04;
                }

                if (TargetStatus.Instance.ControlOutput[2])
                {
                    pbContact3.Image = Properties.Resources.icon_01;
                }
                else
                {
                    pbContact3.Image = Properties.Resources.icon_04;
                }

                if (TargetStatus.Instance.ControlOutput[3])
                {
                    pbContact4.Image = Properties.Resources.icon_01;
                }
                else
                {
                    pbContact4.Image = Properties.Resources.icon_04;
                }


                if (TargetStatus.Instance.ControlOutput[4])
                {
                    pbContact5.Image = Properties.Resources.icon_01;
                }
                else
                {
                    pbContact5.Image = Properties.Resources.icon_04;
                }


                if (TargetStatus.Instance.ControlOutput[5])
                {
                    pbContact6.Image = Properties.Resources.icon_01;
                }
                else
                {
                    pbContact6.Image = Properties.Resources.icon_04;
                }

                if (TargetStatus.Instance.ControlOutput[6])
                {
                    pbContact7.Image = Properties.Resources.icon_01;
                }
                else
                {
                    pbContact7.Image = Properties.Resources.icon_04;
                }


                if (TargetStatus.Instance.ControlOutput[7])
                {
                    pbContact8.Image = Properties.Resources.icon_01;
                }
                else
                {
                    pbContact8.Image = Properties.Resources.icon_04;
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// event occurrence
        /// </summary>
        /// <param name="e"></param>
        private void OnStsConnectEvent(SocketEventArgs e)
        {
            // Unlike the other handlers, this one uses Invoke, so the calling thread waits until
            // the UI has been updated.
            try
            {
                if (this.InvokeRequired)
                {
                    this.Invoke(new System.Action<SocketEventArgs>(OnStsConnectEvent), e);
                    return;
                }

                // On disconnect every indicator is reset, the clock is stopped and cleared, fault
                // detection is enabled again and the sound button gets back its INF_00264 text.
                if (!(mainController.Connected))
                {
                    InitializeStateMonitoringFormInfo();
                    btnTimeSetting.Enabled = false;

                    lblStatusDisplay.BackColor = Identification.COLOR_MODE_NOT_CONNECTED;
                    lblStatusDisplay.Text = string.Empty;
                    pbStatusError.Image = null;

                    dateTimeTimer.Enabled = false;
                    lblTime.Text = string.Empty;

                    btnFaultDetection.Enabled = true;
                    btnSoundConfirmation.Text = Language.Resource.INF_00264; // Sound Confirmation
                }
                else
                {
                    // While connected, time setting is enabled only when dateTime differs from
                    // default(DateTime). The failure paths in ReceiveDateTime and the other clock
                    // methods reset dateTime to that default, which keeps the button disabled.
                    if (dateTime.CompareTo(new DateTime()) == 0)
                    {
                        btnTimeSetting.Enabled = false;
                    }
                    else
                    {
                        btnTimeSetting.Enabled = true;
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// HistoryGridHeader
        /// </summary>
        private void HistoryGridHeader()
        {
            // Sets up the history grid with a visible, fixed-height header row in the header
            // colour, read-only rows, no row headers and the same selection colours as the other
            // grids.
            try
            {
                dgvHistory.EnableHeadersVisualStyles = false;
                dgvHistory.ColumnHeadersDefaultCellStyle.BackColor = Identification.COLOR_DGV_HEADER;

                // ColumnHeadersHeight can only be set while the size mode is not AutoSize, so
                // resizing is enabled first, the height is set to 25, and resizing is then
                // disabled to keep that height.
                dgvHistory.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.EnableResizing;
                dgvHistory.ColumnHeadersHeight = 25;
                dgvHistory.AllowUserToAddRows = false;

                dgvHistory.ColumnHeadersVisible = true;

                dgvHistory.ReadOnly = true;
                dgvHistory.RowsDefaultCellStyle.BackColor = System.Drawing.Color.White;
                dgvHistory.RowsDefaultCellStyle.SelectionBackColor = Identification.COLOR_MELDARIA_DGV;
                dgvHistory.RowsDefaultCellStyle.SelectionForeColor = System.Drawing.Color.Black;

                dgvHistory.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
                dgvHistory.RowHeadersVisible = false;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// display data set
        /// </summary>
        public override void DispDataSet(bool option = false)
        {
            // Rebuilds the program grid and the phrase grid from pc, and the step grid from
            // program 1. ShowStepInfo reads pc.EvPrg directly rather than the program grid.
            ProgramGridDetail();
            // Steps of the first program are shown by default; an empty first program lists no
            // steps.
            ShowStepInfo(0);
            PhraseGridDetail();
        }

        /// <summary>
        /// ConfirmConnection
        /// </summary>
        /// <returns></returns>
        private bool ConfirmConnection()
        {
            // When connected, returns true at once. Otherwise it shows a modal message dialog,
            // which the using block disposes, and returns false after the dialog closes.
            if (mainController.Connected)
            {
                return true;
            }
            else
            {
                using (Confirm1Dialog dialog = new Confirm1Dialog(Language.Resource.MSG_00037, Language.Resource.INF_00332, "", null))
                {
                    dialog.ShowDialog();
                    return false;
                }
            }
        }

        /// <summary>
        /// Program Grid Detail
        /// </summary>
        private void ProgramGridDetail()
        {
            try
            {
                #region Program list grid information
                // To re-display, clear first.
                this.dgvProgram.DataSource = null;

                // The table gets one row for each pc.EvPrg slot, including empty slots. Row i is
                // program i+1, and a null slot shows an empty name.
                DataTable dt = new DataTable();
                dt.Columns.Add("PgNo", typeof(string));
                dt.Columns.Add("PgName", typeof(string));
                string pgNo;
                string pgName;

                for (int i = 0; i < pc.EvPrg.Length; i++)
                {
                    // D3 pads the number to three digits: index 0 gives "P001" and index 11 gives
                    // "P012".
                    pgNo = "P" + string.Format("{0:D3}", (i + 1));
                    pgName = string.Empty;
                    if (pc.EvPrg[i] != null)
                    {
                        EvPrg evPrg = pc.EvPrg[i];
                        pgName = evPrg.ProgamName;
                    }

                    dt.Rows.Add(new object[] { pgNo, pgName });
                }

                // The grid's columns exist only after DataSource is assigned, so widths and sort
                // modes are set after this line.
                this.dgvProgram.DataSource = dt;

                dgvProgram.Columns[0].Width = 70;
                dgvProgram.Columns[1].Width = 200;

                foreach (DataGridViewColumn var in dgvProgram.Columns)
                {
                    var.SortMode = DataGridViewColumnSortMode.NotSortable;
                }

                this.dgvProgram.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.ProgramGridView_CellClick);
                dgvProgram.Columns[0].Frozen = false;
                dgvProgram.Columns[1].Frozen = false;

                dgvProgram.AllowUserToAddRows = false;
                dgvProgram.AllowUserToDeleteRows = false;
                dgvProgram.ReadOnly = true;
                #endregion
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// CellPainting
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvProgram_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            // Removes the right border of the number column so the number and name appear as one
            // cell. Handled is not set, so default painting still draws the cell.
            if (e.ColumnIndex == 0)
            {
                e.AdvancedBorderStyle.Right = DataGridViewAdvancedCellBorderStyle.None;
            }
        }

        /// <summary>
        /// CellToolTipTextNeeded
        /// </summary>
        private void dgvProgram_CellToolTipTextNeeded(object sender, DataGridViewCellToolTipTextNeededEventArgs e)
        {
            // Tooltips are set only for the name column, so a long name that is cut off at width
            // 200 can still be read.
            if (e.ColumnIndex == 0)
            {
                return;
            }

            dgvProgram.Rows[e.RowIndex].Cells[e.ColumnIndex].ToolTipText = dgvProgram.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString();
        }

        /// <summary>
        /// Phrase Grid Detail
        /// </summary>
        private void PhraseGridDetail()
        {
            try
            {
                #region Program list grid information
                // To re-display, clear first.
                this.dgvPhrase.DataSource = null;

                // Built in the same way as the program grid: one row per pc.WordObject slot, with
                // empty slots shown with an empty comment.
                DataTable dt = new DataTable();
                dt.Columns.Add("WordNo", typeof(string));
                dt.Columns.Add("WordCmt", typeof(string));
                string wordNo;
                string wordCmt;
                int count = 0;

                for (int i = 0; i < pc.WordObject.Length; i++)
                {
                    // Phrase numbers are 1-based and padded to five digits: index 0 gives "00001".
                    wordNo = string.Format("{0:D5}", i + 1);
                    wordCmt = string.Empty;
                    if (pc.WordObject[i] != null)
                    {
                        WordObject wordObj = pc.WordObject[i];
                        wordCmt = wordObj.EvCmt;
                        count++;
                    }

                    dt.Rows.Add(new object[] { wordNo, wordCmt });
                }

                this.dgvPhrase.DataSource = dt;

                dgvPhrase.Columns[0].Frozen = false;
                dgvPhrase.Columns[1].Frozen = false;

                // The columns are 90 and 293 wide. They are set after DataSource is assigned,
                // because the columns are created by the binding.
                dgvPhrase.Columns[0].Width = 90;
                dgvPhrase.Columns[1].Width = 293;

                foreach (DataGridViewColumn var in dgvPhrase.Columns)
                {
                    var.SortMode = DataGridViewColumnSortMode.NotSortable;
                }

                #endregion
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Phrase CellToolTipTextNeeded
        /// </summary>
        private void dgvPhrase_CellToolTipTextNeeded(object sender, DataGridViewCellToolTipTextNeededEventArgs e)
        {
            // As in the program grid, only the comment column gets a tooltip holding its full
            // text.
            if (e.ColumnIndex == 0)
            {
                return;
            }

            dgvPhrase.Rows[e.RowIndex].Cells[e.ColumnIndex].ToolTipText = dgvPhrase.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString();
        }


        /// <summary>
        /// Word Grid View CellPainting
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvPhrase_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            // Removes the border between the number and the comment so a row reads as one cell.
            if (e.ColumnIndex == 0)
            {
                e.AdvancedBorderStyle.Right = DataGridViewAdvancedCellBorderStyle.None;
            }
        }

        /// <summary>
        /// Program Grid View CellClick
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ProgramGridView_CellClick(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            try
            {
                // A click on the header row has RowIndex -1 and is ignored. A click on a data row
                // lists the steps of program RowIndex+1.
                if (e.RowIndex < 0)
                {
                    return;
                }

                ShowStepInfo(e.RowIndex);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Show Step Info
        /// </summary>
        /// <param name="RowIndex"></param>
        private void ShowStepInfo(int RowIndex)
        {
            try
            {
                // The step grid is cleared and rebuilt from one pc.EvPrg entry. Null steps, and
                // step types other than 0 and 1, add no row.
                dgvStep.Rows.Clear();
                // A row with no stored program gives null here, and then no steps are listed.
                EvPrg evPrg = pc.EvPrg[RowIndex];

                for (int i = 0; evPrg != null && i < evPrg.EvPrgStep.Length; i++)
                {
                    EvPrgStep evPrgStep = evPrg.EvPrgStep[i];
                    if (evPrgStep != null)
                    {
                        // A type 1 step refers to a phrase by its 0-based CNum, shown 1-based and
                        // padded to five digits: CNum 41 shows "00042" together with that phrase's
                        // comment.
                        if (evPrgStep.Type == 1)
                        {
                            int rowIdx = dgvStep.Rows.Add();
                            int num = evPrgStep.CNum + 1;
                            // Rows are addressed by the index of the row just added.
                            dgvStep.Rows[rowIdx].Cells[0].Value = num.ToString("00000");
                            dgvStep.Rows[rowIdx].Cells[1].Value = pc.WordObject[evPrgStep.CNum].EvCmt;
                            dgvStep.Rows[rowIdx].Cells[1].ToolTipText = pc.WordObject[evPrgStep.CNum].EvCmt;
                        }
                        else if (evPrgStep.Type == 0)
                        {
                            int rowIdx = dgvStep.Rows.Add();
                            // SilentTime is counted in tenths of a second: 25 becomes 2500 ms.
                            TimeSpan ts = TimeSpan.FromMilliseconds((evPrgStep.SilentTime) * 100);
                            dgvStep.Rows[rowIdx].Cells[0].Value = Language.Resource.INF_00094;

                            // Over 10 seconds the whole seconds are shown without a fixed format
                            // (SilentTime 150 shows "15"). Up to and including 10 seconds one
                            // decimal place is shown (25 shows "2.5", 100 shows "10.0"). INF_00245
                            // is appended in both cases.
                            if (ts.TotalSeconds > 10)
                            {
                                dgvStep.Rows[rowIdx].Cells[1].Value = ts.TotalSeconds.ToString() + Language.Resource.INF_00245;
                            }
                            else
                            {
                                double dtime = (double)ts.TotalMilliseconds;
                                dtime = dtime / 1000;

                                dgvStep.Rows[rowIdx].Cells[1].Value = dtime.ToString("0.0") + Language.Resource.INF_00245;
                            }
                        }
                    }
                }

                // modify width startitem start ---------------------
                System.Reflection.PropertyInfo verticalScrollBar = this.dgvStep.GetType().GetProperty("VerticalScrollBar", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
                // DataGridView has no public way to read its vertical scrollbar, so the non-public
                // VerticalScrollBar property is read by reflection. This depends on that member
                // existing; if it does not, GetProperty returns null and the call that follows
                // throws.
                ScrollBar vScrollBar = verticalScrollBar.GetValue(this.dgvStep, null) as ScrollBar;

                // The second column narrows from 268 to 250 while the scrollbar shows, so both
                // columns fit beside it.
                if (vScrollBar.Visible)
                {
                    this.dgvStep.Columns[1].Width = 250;
                }
                else
                {
                    this.dgvStep.Columns[1].Width = 268;
                }

                // modify width startitem end -----------------------
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Step Grid CellPainting
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvStep_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            // Removes the right, top and bottom borders of every cell, so steps read as a
            // continuous list.
            try
            {
                e.AdvancedBorderStyle.Right = DataGridViewAdvancedCellBorderStyle.None;
                e.AdvancedBorderStyle.Top = DataGridViewAdvancedCellBorderStyle.None;
                e.AdvancedBorderStyle.Bottom = DataGridViewAdvancedCellBorderStyle.None;

                // Data cells get default painting. Only header cells go on to custom drawing.
                if (e.RowIndex > -1)
                {
                    return;
                }

                // The column 0 header is painted across both columns. It is shifted one pixel up
                // and left to overlap the grid lines, filled with the header colour, outlined in
                // GridColor, and the text is drawn 4 pixels lower.
                if (e.ColumnIndex == 0)
                {
                    Rectangle rect = e.CellBounds;
                    DataGridView dgView = (DataGridView)sender;

                    // Columns[ColumnIndex + 1] exists because StepGridHeader adds exactly two
                    // columns.
                    rect.Width = rect.Width + dgView.Columns[(e.ColumnIndex + 1)].Width;
                    rect.X = rect.X - 1;
                    rect.Y = rect.Y - 1;

                    using (SolidBrush cellBackground = new SolidBrush(dgvStep.ColumnHeadersDefaultCellStyle.BackColor))
                    {
                        e.Graphics.FillRectangle(cellBackground, rect);

                        using (Pen p = new Pen(dgView.GridColor))
                        {
                            e.Graphics.DrawRectangle(p, rect);
                        }
                    }

                    rect.Y = rect.Y + 4;
                    TextRenderer.DrawText(e.Graphics, Language.Resource.INF_00068, e.CellStyle.Font, rect, e.CellStyle.ForeColor, (TextFormatFlags.VerticalCenter | TextFormatFlags.LeftAndRightPadding));
                }

                // Header cells are marked handled, so the column 1 header paints nothing itself
                // and leaves the span drawn for column 0.
                e.Handled = true;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Priority Broadcast Rest
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chePriorityBroadcast_CheckedChanged(object sender, EventArgs e)
        {
            // Changes are ignored while a broadcast is playing.
            try
            {
                if (btnPgBroadcast.IsPlaying)
                {
                    return;
                }

                // Unit is Standby but Program is being played.
                if (!chePriorityBroadcast.Checked && TargetStatus.Instance.Status == 1 && !btnPgBroadcast.IsPlaying)
                {
                    btnPgBroadcast.Enabled = false;
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Expects the message to begin with a 19-character timestamp in fixed positions: year at 0
        /// to 3, month at 5 to 6, day at 8 to 9, time at 11 to 18. The characters at 4, 7 and 10
        /// are not used, and '/' is put in their place.
        /// </summary>
        private void ReceiveDateTime(string receiveMsg)
        {
            try
            {
                if (this.InvokeRequired)
                {
                    this.BeginInvoke(new Action<string>(ReceiveDateTime), receiveMsg);
                    return;
                }

                // A message shorter than 19 characters, or text that DateTime.Parse cannot read,
                // ends in the catch. There the clock stops and is cleared, and dateTime falls back
                // to its default value.
                string strDateTime = receiveMsg.Substring(0, 19);
                string strDate = strDateTime.Substring(0, 4) + "/" + strDateTime.Substring(5, 2) + "/" + strDateTime.Substring(8, 2);
                string strTime = strDateTime.Substring(11, 8);

                lblTime.Text = strDate + Environment.NewLine + strTime;

                dateTime = DateTime.Parse(strDate + " " + strTime);
                dateTimeTimer.Enabled = true;        // Start Timer
                btnTimeSetting.Enabled = true;
            }
            catch (Exception)
            {
                // Resetting to default(DateTime) keeps the time setting button disabled the next
                // time OnStsConnectEvent runs while connected.
                dateTimeTimer.Enabled = false;
                lblTime.Text = string.Empty;
                dateTime = new DateTime();
            }
        }
        /// <summary>
        /// Restarts the clock timer and enables time setting on the UI thread without changing
        /// dateTime.
        /// </summary>
        private void EnableDateTime()
        {
            try
            {
                if (this.InvokeRequired)
                {
                    this.BeginInvoke(new Action(EnableDateTime));
                    return;
                }

                dateTimeTimer.Enabled = true;        // Start Timer
                btnTimeSetting.Enabled = true;
            }
            catch (Exception)
            {
                dateTimeTimer.Enabled = false;
                lblTime.Text = string.Empty;
                dateTime = new DateTime();
            }
        }

        /// <summary>
        /// Stops the clock, disables time setting and hides both time labels.
        /// </summary>
        private void DisableDateTime()
        {
            try
            {
                if (this.InvokeRequired)
                {
                    this.BeginInvoke(new Action(DisableDateTime));
                    return;
                }

                dateTimeTimer.Enabled = false;        // Stop Timer
                btnTimeSetting.Enabled = false;

                lblEquipmentTime.Hide();
                lblTime.Hide();

                // The year-1900 value is what the Year > 1901 check in dateTimeTimer_Tick reads as
                // no device time.
                dateTime = DateTime.Parse("1900/01/01 00:00:00");
            }
            catch (Exception)
            {
                dateTimeTimer.Enabled = false;
                lblTime.Text = string.Empty;
                dateTime = new DateTime();
            }
        }

        /// <summary>
        /// Does the same steps as DisableDateTime directly when already on the UI thread. From
        /// another thread it queues DisableDateTime instead.
        /// </summary>
        public void DisableDateTimeDisp()
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new Action(DisableDateTime));
                return;
            }

            try
            {
                dateTimeTimer.Enabled = false;        // Stop Timer
                btnTimeSetting.Enabled = false;

                lblEquipmentTime.Hide();
                lblTime.Hide();

                dateTime = DateTime.Parse("1900/01/01 00:00:00");
            }
            catch (Exception)
            {
                dateTimeTimer.Enabled = false;        // Stop Timer
                btnTimeSetting.Enabled = false;
                dateTimeTimer.Enabled = false;
                lblTime.Text = string.Empty;
                dateTime = new DateTime();
            }
        }

        /// <summary>
        /// Each tick asks the device for its time and redraws the clock label from dateTime. The
        /// tick does not move dateTime forward itself.
        /// </summary>
        private void dateTimeTimer_Tick()
        {
            MethodInvoker commandInvoker = null;

            try
            {
                // Hidden or disconnected skips the tick. The finally block still runs on this
                // return, so the timer is enabled again whenever Online is true.
                if (!(this.Visible) || (!mainController.Connected))
                {
                    return;
                }

                // The timer is paused while the request is sent and the display is updated, so
                // ticks do not pile up.
                dateTimeTimer.Enabled = false;

                MethodInvoker method = commandInvoker ?? (commandInvoker = () =>
                {
                    if (TargetStatus.Instance.Online)
                    {
                        if (dateTime.Year > 1901)
                        {
                            lblEquipmentTime.Show();
                            lblTime.Show();
                            dateTimeTimer.Enabled = true;        // Restart Timer
                            btnTimeSetting.Enabled = true;
                        }
                    }
                    else
                    {
                        lblEquipmentTime.Hide();
                        lblTime.Hide();

                        dateTime = DateTime.Parse("1900/01/01 00:00:00");
                        dateTimeTimer.Enabled = false;        // Stop Timer
                        btnTimeSetting.Enabled = false;
                    }

                    lblTime.Text = dateTime.ToString("yyyy/MM/dd") + Environment.NewLine + dateTime.ToString("HH:mm:ss");
                });

                // The request goes out before the display update. The update shows whatever
                // dateTime holds when it runs.
                MainController.Instance.SendConfirmDateTime();

                // Invoke to update date and time display from other thread (getting date and time).
                if (this.InvokeRequired)
                {
                    this.BeginInvoke(method);
                }
                else
                {
                    method();
                }

            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                // Runs on every path out of the tick, including after an exception, so an Online
                // device keeps the clock ticking. An offline device leaves the timer as the update
                // left it.
                if (TargetStatus.Instance.Online)
                {
                    dateTimeTimer.Enabled = true;        // Restart Timer
                }
            }
        }

        /// <summary>
        /// Opens the time setting dialog filled with the current dateTime.
        /// </summary>
        private void btnTimeSetting_Click(object sender, System.EventArgs e)
        {
            TimeSettingForm f = new TimeSettingForm();

            f.dt = dateTime;
            f.ShowDialog();

            // The value is copied back, the label redrawn and the timer restarted only when the
            // dialog reports isSetDateTime. If it is cancelled, dateTime is left unchanged.
            if (f.isSetDateTime)
            {
                dateTime = f.dt;
                lblTime.Text = dateTime.ToString("yyyy/MM/dd") + Environment.NewLine + dateTime.ToString("HH:mm:ss");
                dateTimeTimer.Enabled = true;        // Restart Timer
            }
        }

        #endregion
    }
}
