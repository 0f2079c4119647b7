/*
 * Lets the user attach WAV files to the 32768 word slots in ProjectConfig.Instance.WordObject and
 * to one extended operation sound stored as EVEMG\evemg.wav under the project folder. The user can
 * audition these sounds and save them into the project. DispDataSet copies the configuration into
 * two grids: the word list and a one-row grid for the extended sound. The browse, set and delete
 * buttons change only grid cells until DataSave writes them back to ProjectConfig and disk.
 * CheckData and DataSave use comp to compare each word row with its WordObject entry, and
 * CheckData compares the extended sound's path with emgPathOld, which DispDataSet and DataSave
 * refresh. The field selectedDgv names the grid entered last and steers set, delete and stop; a
 * timer stops playback after the clip's length, and a failed save is recorded in the DataBanker
 * entry "flgFileNG", which DispDataSave checks before saving again.
 */
using EV700Manager.Common;
using EV700Manager.DataManagementUnit;
using EV700Manager.FileManagementUnit;
using EV700Manager.Language;
using EV700Manager.Properties;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace EV700Manager.UI
{
    /// <summary>
    /// Screen control derived from SubCtrlBase; the host drives it through the overridden members
    /// InitialDisplay, DispDataSet, CheckData, SaveCheck, DispDataSave, DataSave and
    /// StopWordPlaying. DispDataSet must run before the grid handlers or the save logic are used,
    /// because they index rows and cells that only it creates.
    /// </summary>
    public class SetSound : SubCtrlBase
    {

        #region __fields__

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Word list grid in which row i mirrors WordObject[i]. Once the icon column is inserted at
        /// 0, cell 1 holds the five-digit number, 2 the file name, 3 the comment, 4 the hh:mm:ss
        /// length, 5 the playing flag, 6 the flag btnSet raises, 7 the folder, 8 the used flag and
        /// 9 the length in milliseconds.
        /// </summary>
        private System.Windows.Forms.DataGridView dgvList;
        private System.Windows.Forms.Label lblWavFileName;
        private System.Windows.Forms.TextBox txtWavFileName;
        private System.Windows.Forms.Label lblWavComment;

        private System.Windows.Forms.RichTextBox rtxtWavComment;
        private System.Windows.Forms.Button btnDelete;

        private System.Windows.Forms.Label lblhidden;
        private System.Windows.Forms.Label lblInfoTitle;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button btnReference;
        private System.Windows.Forms.Button btnSet;
        private System.Windows.Forms.Button btnRegistration;

        /// <summary>
        /// Which grid holds the current row: 0 for dgvList, 1 for dgvEmg. CellEnter and
        /// EmgCellEnter switch it, and btnSet, btnDelete, StopSound and timer_Tick branch on it;
        /// any other value makes btnSet return without doing anything.
        /// </summary>
        private int selectedDgv;
        /// <summary>
        /// Shared DataBanker instance whose "flgFileNG" entry DataSave sets on failure and clears
        /// after a successful word-table write; DispDataSave reads it to refuse further saving.
        /// </summary>
        private DataBanker context = DataBanker.GetInstance();
        /// <summary>
        /// Cached ProjectConfig.Instance that comp compares grid rows against; CheckData and
        /// DataSave reassign it before comparing so they see the current configuration.
        /// </summary>
        private ProjectConfig pc = ProjectConfig.Instance;
        /// <summary>
        /// Used as a one-shot stop timer: the play handlers set Interval to the clip length in
        /// milliseconds, and timer_Tick stops both the timer and the sound.
        /// </summary>
        private Timer timer = new Timer();
        /// <summary>
        /// Last path chosen in btnReference or accepted by btnSet's file checks.
        /// </summary>
        private string path = string.Empty;
        /// <summary>
        /// File name and folder of the file currently shown in the detail panel; btnSet recomputes
        /// both from the text box before writing them into a row.
        /// </summary>
        private string fileName = string.Empty;
        private string DirectoryName = string.Empty;
        /// <summary>
        /// Folder and file name of the extended sound, combined when the grid was last loaded or
        /// saved. CheckData reports a change when the grid's combined path differs from it; an
        /// empty folder and empty name combine to an empty string.
        /// </summary>
        private string emgPathOld = string.Empty;
        /// <summary>
        /// Single-row grid for the extended operation sound. It uses the same icon, label, name,
        /// comment, length and playing cells (0 to 5) as dgvList, but cell 6 marks that the sound
        /// file exists, cell 7 holds the folder, cell 8 the milliseconds and cell 9 the file name.
        /// </summary>
        private DataGridView dgvEmg;
        /// <summary>
        /// Collects word rows deleted after btnSet had filled them. Each key is the file name, a
        /// comma and the current time, and each value maps fixed labels to that row's cell texts;
        /// SetSound_Load empties it.
        /// </summary>
        Dictionary<string, Dictionary<string, string>> box = new Dictionary<string, Dictionary<string, string>>();
        /// <summary>
        /// Row whose sound the last play click started or stopped; timer_Tick resets the playing
        /// flag and icon of this row in the grid that selectedDgv names.
        /// </summary>
        int rownum;
        /// <summary>
        /// Row last entered in the active grid. It is -1 until the first load and DispDataSet sets
        /// it to 0; the enter handlers use it to strip the previous row's icon and colours.
        /// </summary>
        int rowSoundlist = -1;
        /// <summary>
        /// Row that was playing when the last sound started; StopWordPlaying passes it to
        /// StopSound.
        /// </summary>
        private int playSoundNum;
        /// <summary>
        /// True between a successful play click and the next stop, so StopWordPlaying only calls
        /// StopSound when a sound was started here.
        /// </summary>
        private bool playingFlag;
        #endregion

        #region __インスタンス__
        // ツールの設定 Instance
        ToolSetting ts = ToolSetting.instance;

        #endregion

        /// <summary>
        /// Builds the controls and fills their captions. For languages other than Japanese, the
        /// save button is then made 37 pixels wider and moved 37 pixels left, so its right edge
        /// stays at 930 in both cases (802 + 128 = 765 + 165).
        /// </summary>
        public SetSound()
        {
            InitializeComponent();

            // 初期ディスプレイ処理
            InitialDisplay();

            // ボタンのサイズ調整
            if (Settings.Default.JP_LANG == ts.Language)
            {
                //日本語モード
                btnRegistration.Location = new Point(802, 440);
                btnRegistration.Size = new Size(128, 30);
            }
            else
            {
                //日本語以外
                btnRegistration.Location = new Point(765, 440);
                btnRegistration.Size = new Size(165, 30);
            }
        }

        /// <summary>
        /// 初期ディスプレイ処理
        /// </summary>
        public override void InitialDisplay()
        {
            // Every caption is blanked first and then set again from the resource strings below,
            // so a repeated call replaces all texts rather than keeping old ones.
            lblInfoTitle.Text = string.Empty;
            btnDelete.Text = string.Empty;
            lblWavFileName.Text = string.Empty;
            txtWavFileName.Text = string.Empty;
            btnReference.Text = string.Empty;
            lblWavComment.Text = string.Empty;
            rtxtWavComment.Text = string.Empty;
            btnSet.Text = string.Empty;
            btnRegistration.Text = string.Empty;
            lblhidden.Text = string.Empty;
            lblhidden.Visible = false;


            //
            // lblInfoTitle
            //
            this.lblInfoTitle.Width = 300;
            this.lblInfoTitle.Height = 20;

            // The title uses a bold 12-point Arial font and the shared info colour, overriding the
            // designer's default label style.
            this.lblInfoTitle.Text = Resource.INF_00046;
            this.lblInfoTitle.Font = new Font("Arial", 12, System.Drawing.FontStyle.Bold);
            this.lblInfoTitle.ForeColor = Identification.COLOR_INFO;

            //
            // btnDelete
            //
            this.btnDelete.Text = " " + Resource.INF_00050;
            // Delete stays disabled until a row with a file is clicked, loaded or set, because
            // there is nothing to clear before that.
            this.btnDelete.Enabled = false;


            //
            // lblWavFileName
            //
            this.lblWavFileName.Text = Resource.INF_00047;

            //
            // btnReference
            //
            this.btnReference.Text = Resource.INF_00052;

            //
            // lblWavComment
            //
            this.lblWavComment.Text = Resource.INF_00048;

            //
            // btnSet
            //
            this.btnSet.Text = Resource.INF_00051;

            //
            // btnRegistration
            //
            this.btnRegistration.Text = " " + Resource.INF_00046;

            // Playback bookkeeping starts as "nothing playing, row 0", which StopWordPlaying
            // relies on before any sound is started.
            playSoundNum = 0;
            playingFlag = false;
        }
        /// <summary>
        /// 画面初期表示
        /// </summary>
        private void SetSound_Load(object sender, EventArgs e)
        {
            try
            {
                // With single, full-row selection, SelectedRows holds at most one row, and btnSet
                // and btnDelete take their row index from it. Emptying box discards deletions
                // collected during an earlier visit.
                dgvList.MultiSelect = false;
                dgvEmg.MultiSelect = false;
                dgvList.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                dgvEmg.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                this.box.Clear();
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// create Form
        /// </summary>
        /// <param name="option"></param>
        public override void DispDataSet(bool option = false)
        {

            // Invoke re-enters this method on the thread that owns the controls when it is called
            // from another thread, because the grids may only be touched from their own thread.
            if (this.InvokeRequired)
            {
                this.Invoke(new Action<bool>(DispDataSet), option);
                return;
            }
            try
            {
                // UsedFlagUpdate must run first: GridDetail copies each WordObject's Usedflg into
                // hidden cell 8, and btnDelete reads the refreshed flags from ProjectConfig.
                UsedFlagUpdate();
                GridDetail();
                EmgGridDetail();

                // Starts with the word list active on row 0, so the first CellEnter strips the
                // icon of a real row and the set and delete buttons act on the word list.
                selectedDgv = 0;
                rowSoundlist = 0;
                dgvList.Focus();
                // A white selection colour keeps the extended row from looking selected while the
                // word list is active.
                for (int i = 0; i < dgvEmg.ColumnCount; i++)
                {
                    dgvEmg.Rows[0].Cells[i].Style.SelectionBackColor = Color.White;
                }
                // Records the extended sound's path as loaded; CheckData treats any later
                // difference from this value as a pending change.
                this.emgPathOld = Path.Combine(this.dgvEmg.Rows[0].Cells[7].Value.ToString(),
                        this.dgvEmg.Rows[0].Cells[9].Value.ToString());

            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// dispSetGridDetail
        /// </summary>
        private void GridDetail()
        {
            try
            {
                // Handlers are detached before the rebuild and attached again at the end. This
                // keeps one subscription each however often DispDataSet runs, and stops CellEnter
                // or CellLeave from firing on a half-built grid while DataSource changes.
                dgvList.Columns.Clear();
                dgvList.CellEnter -= new DataGridViewCellEventHandler(this.CellEnter);
                dgvList.CellLeave -= new DataGridViewCellEventHandler(this.CellLeave);
                dgvList.CellClick -= new DataGridViewCellEventHandler(dataGridView_CellClick);
                dgvList.DataSource = null;

                // The table's nine columns become grid columns 1 to 9 once the image column is
                // inserted at 0; the last five hold the playing flag, the set flag, the folder,
                // the used flag and the milliseconds, and are hidden later.
                DataTable dt = new DataTable();

                dt.Columns.Add(Resource.INF_00045, typeof(string));
                dt.Columns.Add(Resource.INF_00047, typeof(string));
                dt.Columns.Add(Resource.INF_00048, typeof(string));
                dt.Columns.Add(Resource.INF_00049, typeof(string));
                dt.Columns.Add("", typeof(bool));
                dt.Columns.Add("", typeof(bool));
                dt.Columns.Add("", typeof(string));
                dt.Columns.Add("", typeof(bool));
                dt.Columns.Add("", typeof(string));

                ProjectConfig pc = ProjectConfig.Instance;

                // One row per WordObject slot, all 32768 of them, so a grid row index equals a
                // slot index everywhere in this class. A slot with an empty Evwrd gives a numbered
                // row with empty texts and false flags.
                for (int cnt = 0; cnt < 32768; cnt++)
                {
                    DataRow newRow = dt.NewRow();
                    string wordNm = pc.WordObject[cnt].Evwrd;
                    if (!string.IsNullOrEmpty(wordNm))
                    {
                        // Display numbers are one-based and padded to five digits: slot 41 shows
                        // as 00042, slot 32767 as 32768.
                        int dispNo = cnt + 1;
                        newRow[0] = string.Format("{0:D5}", dispNo);
                        newRow[1] = pc.WordObject[cnt].Evwrd;
                        newRow[2] = pc.WordObject[cnt].EvCmt;
                        // Hours come from TotalHours, so a length of a day or more is not wrapped.
                        // For example, 3725 seconds gives TotalHours 1.03, floored to 1, with
                        // minutes 2 and seconds 5, and shows as 01:02:05.
                        int di = (int)Math.Floor(pc.WordObject[cnt].Playtime.TotalHours);
                        newRow[3] = string.Format("{0:D2}", di) + ":" + string.Format("{0:D2}", pc.WordObject[cnt].Playtime.Minutes) + ":" + string.Format("{0:D2}", pc.WordObject[cnt].Playtime.Seconds);
                        newRow[4] = false;
                        newRow[5] = false;
                        newRow[6] = pc.WordObject[cnt].Evdirectory;
                        newRow[7] = pc.WordObject[cnt].Usedflg;
                        // The milliseconds go into a string column, so cell 9 holds their text
                        // form; comp, DataSave and the play handler parse it back as a double.
                        newRow[8] = pc.WordObject[cnt].Playtime.TotalMilliseconds;
                    }
                    else
                    {
                        int dispNo = cnt + 1;
                        newRow[0] = string.Format("{0:D5}", dispNo);
                        newRow[1] = string.Empty;
                        newRow[2] = string.Empty;
                        newRow[3] = string.Empty;
                        newRow[4] = false;
                        newRow[5] = false;
                        newRow[6] = string.Empty;
                        newRow[7] = false;
                        newRow[8] = string.Empty;
                    }
                    dt.Rows.Add(newRow);
                }

                dgvList.DataSource = dt;
                dgvList.Rows[0].Selected = true;



                // The image column is inserted after binding, which shifts every bound column one
                // place right, so all later cell indices count this column as 0. A null NullValue
                // leaves empty icon cells blank instead of showing the default missing-image
                // picture.
                DataGridViewImageColumn c = new DataGridViewImageColumn();
                c.ValuesAreIcons = false;
                c.DefaultCellStyle.NullValue = null;
                dgvList.Columns.Insert(0, c);
                for (int j = 0; j < dgvList.ColumnCount; j++)
                {
                    dgvList.Rows[0].Cells[j].Style.SelectionBackColor = Identification.COLOR_MELDARIA_DGV;
                }

                // Only the icon, number, name, comment and length columns get widths, because
                // columns 5 to 9 are hidden below.
                this.dgvList.Columns[0].Width = 30;
                this.dgvList.Columns[1].Width = 80;
                this.dgvList.Columns[2].Width = 150;
                this.dgvList.Columns[3].Width = 150;
                this.dgvList.Columns[4].Width = 80;

                this.dgvList.Columns[5].Visible = false;
                this.dgvList.Columns[6].Visible = false;
                this.dgvList.Columns[7].Visible = false;
                this.dgvList.Columns[8].Visible = false;
                this.dgvList.Columns[9].Visible = false;

                // Row 0 gets its audition icon and enables delete here, because the enter handler
                // was detached during the rebuild and has not run for it.
                if (!string.IsNullOrEmpty(dgvList.Rows[0].Cells[2].Value.ToString()))
                {
                    btnDelete.Enabled = true;
                    this.dgvList[0, 0].Value = Resources.icon_btn_audition;
                }


                // All ten columns are frozen, so horizontal scrolling never moves the icon or
                // number out of view.
                this.dgvList.Columns[0].Frozen = true;
                this.dgvList.Columns[1].Frozen = true;
                this.dgvList.Columns[2].Frozen = true;
                this.dgvList.Columns[3].Frozen = true;
                this.dgvList.Columns[4].Frozen = true;
                this.dgvList.Columns[5].Frozen = true;
                this.dgvList.Columns[6].Frozen = true;
                this.dgvList.Columns[7].Frozen = true;
                this.dgvList.Columns[8].Frozen = true;
                this.dgvList.Columns[9].Frozen = true;

                dgvList.DefaultCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.False;

                // Re-attaches the handlers removed at the start, now that every column exists at
                // its final index.
                dgvList.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.CellEnter);
                dgvList.CellLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.CellLeave);
                this.dgvList.AllowUserToAddRows = false;
                this.dgvList.ReadOnly = true;
                dgvList.ColumnHeadersDefaultCellStyle.BackColor = Identification.COLOR_DGV_HEADER;

                dgvList.CellClick += new DataGridViewCellEventHandler(dataGridView_CellClick);

                // Sorting is turned off because row position is the slot index; a sorted view
                // would pair rows with the wrong WordObject entries in comp and DataSave.
                dgvList.Columns[0].SortMode = DataGridViewColumnSortMode.NotSortable;
                dgvList.Columns[1].SortMode = DataGridViewColumnSortMode.NotSortable;
                dgvList.Columns[2].SortMode = DataGridViewColumnSortMode.NotSortable;
                dgvList.Columns[3].SortMode = DataGridViewColumnSortMode.NotSortable;
                dgvList.Columns[4].SortMode = DataGridViewColumnSortMode.NotSortable;

                dgvList.EnableHeadersVisualStyles = false;

                // The detail panel starts on row 0: its file name and comment fill the text boxes,
                // and fileName and DirectoryName point at its file.
                txtWavFileName.Text = dgvList.Rows[0].Cells[2].Value.ToString();
                rtxtWavComment.Text = dgvList.Rows[0].Cells[3].Value.ToString();
                this.fileName = dgvList.Rows[0].Cells[2].Value.ToString();
                this.DirectoryName = dgvList.Rows[0].Cells[7].Value.ToString();

            }
            catch
            {
                throw;
            }
        }


        private void EmgGridDetail()
        {
            //　拡張操作音ファイルの存在チェック
            bool isEmgFileExist = false;
            // Builds the one-row extended sound grid from the file on disk rather than from
            // ProjectConfig. The row shows a length, folder and file name only when
            // EVEMG\evemg.wav exists under the project folder and EvFileManager.ValidateFormat
            // accepts it.
            TimeSpan emgPlayTimeTs = new TimeSpan();

            try
            {
                dgvEmg.Columns.Clear();
                // As in GridDetail, handlers are removed before rebuilding and added back at the
                // end, so each stays subscribed once.
                this.dgvEmg.CellEnter -= new DataGridViewCellEventHandler(this.EmgCellEnter);
                this.dgvEmg.CellLeave -= new DataGridViewCellEventHandler(this.EmgCellLeave);
                this.dgvEmg.CellClick -= new DataGridViewCellEventHandler(EmgCellClick);

                // 拡張操作音ファイルへのパス
                string emgPath = Path.Combine(ToolSetting.instance.ProjectFolder, "EVEMG", "evemg.wav");

                // A file that is missing or fails ValidateFormat leaves isEmgFileExist false and
                // the length at zero, so the row is built as empty.
                if (File.Exists(emgPath) && EvFileManager.ValidateFormat(emgPath))
                {
                    isEmgFileExist = true;
                    emgPlayTimeTs = EvFileManager.GetEVFIleInfo(emgPath);
                }
                dgvEmg.DataSource = null;

                DataTable dtEmg = new DataTable();

                dtEmg.Columns.Add(Resource.INF_00045, typeof(string));
                dtEmg.Columns.Add(Resource.INF_00047, typeof(string));
                dtEmg.Columns.Add(Resource.INF_00048, typeof(string));
                dtEmg.Columns.Add(Resource.INF_00049, typeof(string));
                dtEmg.Columns.Add("", typeof(bool));
                dtEmg.Columns.Add("", typeof(bool));
                dtEmg.Columns.Add("", typeof(string));
                dtEmg.Columns.Add("", typeof(string));
                dtEmg.Columns.Add("", typeof(string));


                DataRow newRowEmg = dtEmg.NewRow();

                // Both branches put the same label texts in table columns 0 and 1. Only an
                // existing file adds a comment, length, folder, milliseconds and name, and sets
                // table column 5 (grid cell 6) to true to mark that the file exists.
                if (isEmgFileExist)
                {
                    newRowEmg[0] = string.Format(Resource.INF_00516);   //00045
                    newRowEmg[1] = string.Format(Resource.INF_00518);   //00047
                    newRowEmg[2] = string.Format(Resource.INF_00517);   //00048
                    int diEmg = (int)Math.Floor(emgPlayTimeTs.TotalHours);
                    newRowEmg[3] = string.Format("{0:D2}", diEmg) + ":" + string.Format("{0:D2}", emgPlayTimeTs.Minutes) + ":" + string.Format("{0:D2}", emgPlayTimeTs.Seconds);    //00049
                    newRowEmg[4] = false;   //第5列：再生する・しない（実際に表示はされていない）
                    newRowEmg[5] = true;    //第6列：操作音が存在する・しない
                    newRowEmg[6] = Path.Combine(ToolSetting.instance.ProjectFolder, "EVEMG");  //第7列：拡張操作音のフォルダ

                    //第8列以降は表示されないので対応言語情報は持たない
                    newRowEmg[7] = emgPlayTimeTs.TotalMilliseconds;     //第8列：拡張操作音の再生時間（ミリ秒単位）
                    newRowEmg[8] = string.Format(@"evemg.wav");     //第9列：拡張操作音のファイル名
                }
                else
                {
                    newRowEmg[0] = string.Format(Resource.INF_00516);   //00045
                    newRowEmg[1] = string.Format(Resource.INF_00518);   //00047
                    newRowEmg[2] = string.Empty;    //00048
                    newRowEmg[3] = string.Empty;    //00049
                    newRowEmg[4] = false;
                    newRowEmg[5] = false;
                    newRowEmg[6] = string.Empty;
                    newRowEmg[7] = string.Empty;
                    newRowEmg[8] = string.Empty;
                }
                dtEmg.Rows.Add(newRowEmg);
                dgvEmg.DataSource = dtEmg;
                // The row starts unselected because DispDataSet makes the word list active.
                dgvEmg.Rows[0].Selected = false;

                DataGridViewImageColumn cEmg = new DataGridViewImageColumn();
                cEmg.ValuesAreIcons = false;
                cEmg.DefaultCellStyle.NullValue = null;
                // Same icon column as the word list, so both grids share the cell layout that the
                // handlers and DataSave index.
                dgvEmg.Columns.Insert(0, cEmg);

                this.dgvEmg.Columns[0].Width = 30;
                this.dgvEmg.Columns[1].Width = 80;
                this.dgvEmg.Columns[2].Width = 150;
                this.dgvEmg.Columns[3].Width = 150;
                // The name column is 18 pixels wider than in the word list; everything after
                // column 4 is hidden as in dgvList.
                this.dgvEmg.Columns[4].Width = 98;

                this.dgvEmg.Columns[5].Visible = false;
                this.dgvEmg.Columns[6].Visible = false;
                this.dgvEmg.Columns[7].Visible = false;
                this.dgvEmg.Columns[8].Visible = false;
                this.dgvEmg.Columns[9].Visible = false;

                this.dgvEmg.Columns[0].Frozen = true;
                this.dgvEmg.Columns[1].Frozen = true;
                this.dgvEmg.Columns[2].Frozen = true;
                this.dgvEmg.Columns[3].Frozen = true;
                this.dgvEmg.Columns[4].Frozen = true;
                this.dgvEmg.Columns[5].Frozen = true;
                this.dgvEmg.Columns[6].Frozen = true;
                this.dgvEmg.Columns[7].Frozen = true;
                this.dgvEmg.Columns[8].Frozen = true;
                this.dgvEmg.Columns[9].Frozen = true;

                dgvEmg.DefaultCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.False;

                this.dgvEmg.AllowUserToAddRows = false;
                this.dgvEmg.ReadOnly = true;

                this.dgvEmg.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.EmgCellEnter);
                this.dgvEmg.CellLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.EmgCellLeave);
                this.dgvEmg.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(EmgCellClick);

                this.dgvEmg.Columns[0].SortMode = DataGridViewColumnSortMode.NotSortable;
                this.dgvEmg.Columns[1].SortMode = DataGridViewColumnSortMode.NotSortable;
                this.dgvEmg.Columns[2].SortMode = DataGridViewColumnSortMode.NotSortable;
                this.dgvEmg.Columns[3].SortMode = DataGridViewColumnSortMode.NotSortable;
                this.dgvEmg.Columns[4].SortMode = DataGridViewColumnSortMode.NotSortable;

                dgvEmg.EnableHeadersVisualStyles = false;

                // WhiteColor
                this.dgvEmg.Rows[0].Cells[2].Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                for (int i = 0; i < this.dgvEmg.ColumnCount; i++)
                {
                    this.dgvEmg.Rows[0].Cells[i].Style.SelectionBackColor = Color.White;
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Shared by both grids: removing the icon column's right border makes the icon and the
        /// number read as one cell.
        /// </summary>
        private void dgvList_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (e.ColumnIndex == 0)
            {
                e.AdvancedBorderStyle.Right = DataGridViewAdvancedCellBorderStyle.None;
            }
        }
        /// <summary>
        /// Moves the highlight to the entered word row. If the word list was already active, only
        /// the previous row's icon is cleared; if the extended grid was active, its row first loses
        /// its selection, icon and colours. The entered row then takes the highlight colours and
        /// becomes rowSoundlist.
        /// </summary>
        private void CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            if (selectedDgv == 0)
            {
                if (rowSoundlist >= 0)
                {
                    dgvList[0, this.rowSoundlist].Value = null;
                }
            }

            else if (selectedDgv == 1)
            {
                dgvEmg.Rows[this.rowSoundlist].Selected = false;
                if (rowSoundlist >= 0)
                {
                    dgvEmg[0, rowSoundlist].Value = null;
                }
                for (int i = 0; i < dgvEmg.ColumnCount; i++)
                {
                    dgvEmg.Rows[rowSoundlist].Cells[i].Style.BackColor = Color.White;
                    dgvEmg.Rows[rowSoundlist].Cells[i].Style.SelectionBackColor = Color.White;
                }
            }

            selectedDgv = 0;

            // The audition icon appears only on a row with a file that is not playing, so a
            // playing row keeps its stop icon.
            if (!string.IsNullOrEmpty(dgvList.Rows[e.RowIndex].Cells[2].Value.ToString())
                && !((bool)dgvList.Rows[e.RowIndex].Cells[5].Value))
            {
                this.dgvList[0, e.RowIndex].Value = Resources.icon_btn_audition;
            }

            if (e.RowIndex >= 0)
            {
                this.rowSoundlist = e.RowIndex;
                for (int i = 0; i < dgvList.ColumnCount; i++)
                {
                    this.dgvList.Rows[e.RowIndex].Cells[i].Style.BackColor = Identification.COLOR_MELDARIA_DGV;
                    this.dgvList.Rows[e.RowIndex].Cells[i].Style.SelectionBackColor = Identification.COLOR_MELDARIA_DGV;
                    this.dgvList.Rows[e.RowIndex].Cells[i].Style.SelectionForeColor = Color.Black;
                }
            }
        }

        /// <summary>
        /// 操作音のグリッドにエンターされたときの処理
        /// </summary>
        private void EmgCellEnter(object sender, DataGridViewCellEventArgs e)
        {
            // Mirror of CellEnter for the extended grid. Coming from the word list clears that
            // list's last row's selection, icon and colours; the extended row then gets the
            // audition icon when it has a folder and is not playing.
            if (selectedDgv == 0)
            {
                this.dgvList.Rows[this.rowSoundlist].Selected = false;
                if (rowSoundlist >= 0)
                {
                    this.dgvList[0, this.rowSoundlist].Value = null;
                }
                for (int i = 0; i < this.dgvList.ColumnCount; i++)
                {
                    this.dgvList.Rows[this.rowSoundlist].Cells[i].Style.BackColor = Color.White;
                    this.dgvList.Rows[this.rowSoundlist].Cells[i].Style.SelectionBackColor = Color.White;
                }
            }
            selectedDgv = 1;
            if (!string.IsNullOrEmpty(dgvEmg.Rows[e.RowIndex].Cells[7].Value.ToString())
                && !((bool)dgvEmg.Rows[e.RowIndex].Cells[5].Value))
            {
                this.dgvEmg[0, e.RowIndex].Value = Resources.icon_btn_audition;
            }
            if (e.RowIndex >= 0)
            {
                this.rowSoundlist = e.RowIndex;
                for (int i = 0; i < dgvEmg.ColumnCount; i++)
                {
                    this.dgvEmg.Rows[e.RowIndex].Cells[i].Style.BackColor = Identification.COLOR_MELDARIA_DGV;
                    this.dgvEmg.Rows[e.RowIndex].Cells[i].Style.SelectionBackColor = Identification.COLOR_MELDARIA_DGV;
                    this.dgvEmg.Rows[e.RowIndex].Cells[i].Style.SelectionForeColor = Color.Black;
                }
            }
        }
        /// <summary>
        /// Leaving a playing word row stops the timer and the sound and restores the audition icon,
        /// so playback does not continue on a row that is no longer current. Colours go back to
        /// Color.Empty so the grid's default style shows again.
        /// </summary>
        private void CellLeave(object sender, DataGridViewCellEventArgs e)
        {
            if ((bool)this.dgvList.Rows[e.RowIndex].Cells[5].Value)
            {
                timer.Stop();
                EvFileManager.Stop();
                playingFlag = false;
                this.dgvList.Rows[e.RowIndex].Cells[5].Value = false;
                this.dgvList[0, e.RowIndex].Value = Resources.icon_btn_audition;
            }

            if (e.RowIndex >= 0)
            {
                for (int i = 0; i < dgvList.ColumnCount; i++)
                {
                    this.dgvList.Rows[e.RowIndex].Cells[i].Style.BackColor = Color.Empty;
                    this.dgvList.Rows[e.RowIndex].Cells[i].Style.SelectionBackColor = Color.Empty;
                }
            }
        }

        /// <summary>
        /// Same stop-and-reset as CellLeave for the extended row, done only for a real row index.
        /// </summary>
        private void EmgCellLeave(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0)
            {
                if ((bool)this.dgvEmg.Rows[e.RowIndex].Cells[5].Value)
                {
                    timer.Stop();
                    EvFileManager.Stop();
                    playingFlag = false;
                    this.dgvEmg.Rows[e.RowIndex].Cells[5].Value = false;
                    this.dgvEmg[0, e.RowIndex].Value = Resources.icon_btn_audition;
                }
                for (int i = 0; i < dgvEmg.ColumnCount; i++)
                {
                    this.dgvEmg.Rows[e.RowIndex].Cells[i].Style.BackColor = Color.Empty;
                    this.dgvEmg.Rows[e.RowIndex].Cells[i].Style.SelectionBackColor = Color.Empty;
                }
            }
        }

        /// <summary>
        /// イベント：　DataGridView上でのセルをクリック　（音声の単語登録のグリッド）
        /// </summary>
        private void dataGridView_CellClick(Object sender, DataGridViewCellEventArgs e)
        {
            //行が未選択時は処理なし
            if (e.RowIndex < 0)
            {
                return;
            }

            //入力があれば詳細情報を表示
            if (!string.IsNullOrEmpty(dgvList.Rows[e.RowIndex].Cells[2].Value.ToString()))
            {
                // A row with a file loads its name, comment and folder into the panel and enables
                // delete. A click on column 0, the icon column, toggles playback; a click
                // elsewhere only shows details. A row without a file clears the panel instead.
                txtWavFileName.Text = dgvList.Rows[e.RowIndex].Cells[2].Value.ToString();
                rtxtWavComment.Text = dgvList.Rows[e.RowIndex].Cells[3].Value.ToString();
                this.DirectoryName = dgvList.Rows[e.RowIndex].Cells[7].Value.ToString();
                this.fileName = dgvList.Rows[e.RowIndex].Cells[2].Value.ToString();
                btnDelete.Enabled = true;
                this.dgvList[0, e.RowIndex].Value = Resources.icon_btn_audition;
                if (0 == e.ColumnIndex)
                {
                    // Interval starts at 1 ms and is replaced by the length parsed from cell 9:
                    // "2500.5" gives 2500 ms. A length of zero or less keeps 1 ms, so the tick
                    // stops playback almost at once; an unparsable length returns before anything
                    // plays.
                    timer.Interval = 1;
                    //再生
                    if (!string.IsNullOrEmpty(dgvList.Rows[e.RowIndex].Cells[2].Value.ToString()))
                    {
                        //文字列情報と数値情報と同期されているか


                        //文字列が入っている場合のみ有効
                        //再生する
                        int checkInt = -1;
                        if (!int.TryParse(dgvList.Rows[e.RowIndex].Cells[1].Value.ToString(), out checkInt) && checkInt > 0)
                        {
                            return;
                        }
                        //再生時間をtimerにセット
                        double checkDouble = 0;
                        if (!double.TryParse(dgvList.Rows[e.RowIndex].Cells[9].Value.ToString(), out checkDouble))
                        {
                            return;
                        }
                        if (!(checkDouble <= 0))
                        {
                            timer.Interval = (int)checkDouble;
                        }
                    }

                    this.timer.Tick += new System.EventHandler(this.timer_Tick);
                    rownum = e.RowIndex;
                    // Cell 5 says whether the row is playing, so the same click stops a playing
                    // row and starts an idle one. Starting sets the stop icon and the flag, plays
                    // folder plus backslash plus name, and records the row for StopWordPlaying.
                    if ((bool)this.dgvList.Rows[rownum].Cells[5].Value)//再生中
                    {
                        timer.Stop();
                        EvFileManager.Stop();
                        playingFlag = false;
                        this.dgvList.Rows[rownum].Cells[5].Value = false;
                        this.dgvList[0, rownum].Value = Resources.icon_btn_audition;

                    }
                    else
                    {
                        timer.Start();
                        this.dgvList[0, rownum].Value = Resources.icon_btn_stop;
                        this.dgvList.Rows[rownum].Cells[5].Value = true;
                        EvFileManager.Play(dgvList.Rows[rownum].Cells[7].Value.ToString() + "\\" + dgvList.Rows[e.RowIndex].Cells[2].Value.ToString());
                        playSoundNum = rownum;
                        playingFlag = true;
                    }
                }
            }
            else
            {
                // A row without a file clears the panel and the current file, so set and delete
                // have nothing left over from the previous row.
                btnDelete.Enabled = false;
                txtWavFileName.Text = "";
                rtxtWavComment.Text = "";
                DirectoryName = "";
                this.fileName = "";
            }

        }


        /// <summary>
        /// イベント：　単語再生　DataGridView操作音上での、セル単位のクリック。
        /// </summary>
        /// <param name="sender">イベント発行元</param>
        /// <param name="e">クリックイベント情報</param>
        private void EmgCellClick(Object sender, DataGridViewCellEventArgs e)
        {
            //行が未選択時は処理なし
            if (e.RowIndex < 0)
            {
                return;
            }

            //ファイル名が空でなければ操作音が存在する場合の処理
            if (!string.IsNullOrEmpty(dgvEmg.Rows[e.RowIndex].Cells[7].Value.ToString())
                    && !string.IsNullOrEmpty(dgvEmg.Rows[e.RowIndex].Cells[9].Value.ToString()))
            {
                // Acts only when the extended row has both a folder (cell 7) and a file name (cell
                // 9). The text boxes are cleared, because this row has no editable name or
                // comment, while fileName and DirectoryName point at its file.
                txtWavFileName.Text = string.Empty;
                rtxtWavComment.Text = string.Empty;
                DirectoryName = dgvEmg.Rows[e.RowIndex].Cells[7].Value.ToString();
                fileName = dgvEmg.Rows[e.RowIndex].Cells[9].Value.ToString();
                btnDelete.Enabled = true;
                dgvEmg[0, e.RowIndex].Value = Resources.icon_btn_audition;

                if (0 == e.ColumnIndex)
                {
                    // The length comes from cell 8, the milliseconds cell of this grid, and
                    // follows the same rules as the word list: unparsable returns, zero or less
                    // keeps 1 ms.
                    timer.Interval = 1;
                    //情報が遅れている場合があるので、数値情報があるはずの別セルから情報を取得
                    //再生する
                    //再生時間をtimerにセット
                    double checkDouble = 0;
                    if (!double.TryParse(dgvEmg.Rows[e.RowIndex].Cells[8].Value.ToString(), out checkDouble))
                    {
                        return;
                    }
                    if (!(checkDouble <= 0))
                    {
                        timer.Interval = (int)checkDouble;
                    }

                    timer.Tick += new System.EventHandler(this.timer_Tick);
                    rownum = e.RowIndex;
                    // Toggles playback on cell 5 as in the word list; the file played is the
                    // grid's folder combined with its name, so an unsaved newly set file plays
                    // from its source location.
                    if ((bool)dgvEmg.Rows[rownum].Cells[5].Value)//再生中
                    {
                        timer.Stop();
                        EvFileManager.Stop();
                        playingFlag = false;
                        dgvEmg.Rows[rownum].Cells[5].Value = false;
                        dgvEmg[0, rownum].Value = Resources.icon_btn_audition;
                    }
                    else
                    {
                        //再生停止タイマースタート
                        timer.Start();
                        dgvEmg[0, rownum].Value = Resources.icon_btn_stop;
                        dgvEmg.Rows[rownum].Cells[5].Value = true;

                        // 拡張操作音ファイルへのパス
                        string emgPath = Path.Combine(dgvEmg.Rows[rownum].Cells[7].Value.ToString(), dgvEmg.Rows[rownum].Cells[9].Value.ToString());

                        EvFileManager.Play(emgPath);
                        playSoundNum = rownum;
                        playingFlag = true;
                    }
                }
            }
            else
            {
                // Without a folder and name, only the text boxes are cleared and delete is
                // disabled; fileName and DirectoryName keep their previous values.
                btnDelete.Enabled = false;
                txtWavFileName.Text = string.Empty;
                rtxtWavComment.Text = string.Empty;
            }
        }

        /// <summary>
        /// Runs when the clip's length has passed. Stopping the timer first keeps it from ticking
        /// again; the sound is then stopped, and the playing flag and icon of rownum are reset in
        /// the grid that selectedDgv names.
        /// </summary>
        private void timer_Tick(object sender, System.EventArgs e)
        {
            timer.Stop();
            EvFileManager.Stop();
            playingFlag = false;
            //再生中の場合に
            if (selectedDgv == 0)
            {
                this.dgvList.Rows[rownum].Cells[5].Value = false;
                this.dgvList[0, rownum].Value = Resources.icon_btn_audition;
            }
            else if (selectedDgv == 1)
            {
                this.dgvEmg.Rows[rownum].Cells[5].Value = false;
                this.dgvEmg[0, rownum].Value = Resources.icon_btn_audition;
            }
        }
        /// <summary>
        /// btnReference_Click
        /// </summary>
        private void btnReference_Click(Object sender, EventArgs e)
        {
            // Picks a WAV file without changing any row. The full path goes into the text box, and
            // path, fileName and DirectoryName are taken from it; a cancelled dialog leaves
            // everything as it was. Rows change only when btnSet is pressed.
            try
            {
                using (OpenFileDialog openFileDialog = new OpenFileDialog())
                {
                    openFileDialog.AddExtension = true;
                    openFileDialog.CheckFileExists = true;
                    openFileDialog.CheckPathExists = true;
                    openFileDialog.Filter = "Wav Files (*.wav)|*.wav";
                    openFileDialog.FilterIndex = 2;
                    openFileDialog.Multiselect = false;
                    openFileDialog.ReadOnlyChecked = false;
                    openFileDialog.Title = Resource.INF_00354;
                    openFileDialog.RestoreDirectory = true;

                    if (openFileDialog.ShowDialog() == DialogResult.OK)
                    {
                        txtWavFileName.Text = string.Empty;
                        rtxtWavComment.Text = string.Empty;
                        path = openFileDialog.FileName;
                        this.fileName = Path.GetFileName(path);
                        this.DirectoryName = Path.GetDirectoryName(path);
                        txtWavFileName.Text = path;

                    }
                    else
                    {
                        return;
                    }

                    // Every row whose file name equals the text box contents raises the MSG_00043
                    // dialog. The loop neither stops nor clears the choice, so the user can still
                    // press set, where the binding duplicate check runs.
                    for (int count = 0; count < dgvList.RowCount; count++)
                    {
                        string tmpWord = dgvList[2, count].Value.ToString();
                        if ((!string.IsNullOrEmpty(tmpWord)) && txtWavFileName.Text.Equals(tmpWord))
                        {
                            using (Confirm1Dialog display = new Confirm1Dialog(Resource.MSG_00043, Resource.INF_00332, string.Empty, null))
                            {
                                display.ShowDialog();
                            }
                            txtWavFileName.Focus();
                        }
                    }
                }
            }
            catch
            {
                throw;
            }
        }

        private void btnSet_Click(Object sender, EventArgs e)
        {
            // Validates the file named in the text box and writes it into the selected row of the
            // active grid; nothing reaches ProjectConfig or disk before DataSave. Empty text is
            // refused first. Then the row is found, the name is completed to a full path, any
            // playback on that row stops, and the file must exist and pass the sampling-rate,
            // channel and format checks.
            string namebefore = string.Empty;
            string directoryNamebefore = string.Empty;
            string commentbefore = string.Empty;

            EVWaveFileManager wave = null;
            //空文字の場合
            if (string.IsNullOrEmpty(txtWavFileName.Text))
            {
                using (Confirm1Dialog display = new Confirm1Dialog(Resource.MSG_00055, Resource.INF_00332, string.Empty, null))
                {
                    display.ShowDialog();
                    txtWavFileName.Focus();
                }
                return;
            }

            int indexToUpdate = 0;
            // Takes the last selected row of the active grid; MultiSelect is off, so there is at
            // most one, and with no selection the index stays 0.
            if (selectedDgv == 0)
            {
                foreach (DataGridViewRow row in dgvList.SelectedRows)
                {
                    indexToUpdate = row.Index;
                }
            }
            else if (selectedDgv == 1)
            {
                foreach (DataGridViewRow row in dgvEmg.SelectedRows)
                {
                    indexToUpdate = row.Index;
                }
            }
            else
            {
                return;
            }

            // When the text box still shows the row's own file name, as after a click loaded it,
            // the row's folder is put in front so the file checks below see a full path: a.wav in
            // folder WORD0000 becomes WORD0000\a.wav.
            if (dgvList.Rows[indexToUpdate].Cells[2].Value.Equals(txtWavFileName.Text))
            {
                txtWavFileName.Text = Path.Combine(dgvList.Rows[indexToUpdate].Cells[7].Value.ToString(), txtWavFileName.Text);
            }

            //wav再生中
            StopSound(indexToUpdate);
            try
            {
                //ファイルの存在チェック

                if (File.Exists(txtWavFileName.Text))
                {
                    //ファイルが存在するのでフォーマットチェック
                    wave = new EVWaveFileManager();
                    wave.Read(txtWavFileName.Text);
                    // The WAV sampling rate must match the project: exactly 32000 Hz when
                    // SamplingFrequency is CAN_PERIOD.MSEC32, otherwise exactly 44100 Hz. A
                    // mismatch is thrown as UnmatchSamplingRate and reported by the
                    // WaveHeaderException catch below.
                    if (ProjectConfig.Instance.ArticleInfo.SamplingFrequency == CAN_PERIOD.MSEC32)
                    {
                        if (wave.GetSamplingRate() != 32000)
                        {
                            throw new WaveHeaderException(FormatError.UnmatchSamplingRate);
                        }
                    }
                    else
                    {
                        if (wave.GetSamplingRate() != 44100)
                        {
                            throw new WaveHeaderException(FormatError.UnmatchSamplingRate);
                        }
                    }

                    // Two-channel files, and files that fail IsNormalWaveFormat, are accepted only
                    // if the user confirms with OK; any other answer returns with the row
                    // unchanged. DataSave later runs StereoToMonoral on each file it copies.
                    if (2 == wave.GetChannel())
                    {
                        using (ConfirmDialog display = new ConfirmDialog(Resource.MSG_00155, Resource.INF_00392, Resource.INF_00393, string.Empty, null))
                        {
                            if (DialogResult.OK != display.ShowDialog())
                            {
                                // キャンセル
                                return;
                            }
                        }
                    }
                    if (!wave.IsNormalWaveFormat())
                    {
                        using (ConfirmDialog display = new ConfirmDialog(Resource.MSG_00156, Resource.INF_00392, Resource.INF_00393, string.Empty, null))
                        {
                            if (DialogResult.OK != display.ShowDialog())
                            {
                                return;
                            }
                        }
                    }

                    path = txtWavFileName.Text;
                }
                else
                {
                    // A path that does not exist is refused with MSG_00056 and focus returns to
                    // the text box, leaving the row untouched.
                    using (Confirm1Dialog display = new Confirm1Dialog(Resource.MSG_00056, Resource.INF_00332, string.Empty, null))
                    {
                        display.ShowDialog();
                    }
                    txtWavFileName.Focus();
                    return;
                }

                int index = 0;
                bool isCheckOk = true;

                if (selectedDgv == 0)
                {
                    // Remembers the row's current name and comment so the change test below can
                    // tell whether anything visible differs.
                    foreach (DataGridViewRow row in dgvList.SelectedRows)
                    {
                        index = row.Index;
                        namebefore = dgvList.Rows[index].Cells[2].Value.ToString();
                        commentbefore = dgvList.Rows[index].Cells[3].Value.ToString();
                    }
                    this.fileName = string.Empty;
                    this.DirectoryName = string.Empty;
                    this.fileName = Path.GetFileName(txtWavFileName.Text);

                    this.DirectoryName = Path.GetDirectoryName(txtWavFileName.Text);

                    //単語内でファイルの重複チェック始まり　　同じ単語をチェックしないように
                    for (int count = 0; count < dgvList.RowCount; count++)
                    {
                        // File names must be unique across all other word rows, compared by name
                        // alone, so the same name in two folders still counts as a duplicate.
                        // DataSave copies each file by name into WORDnnnn, where the 128 rows of a
                        // block share one folder.
                        if (count != index)
                        {
                            string tmpWord = dgvList[2, count].Value.ToString();
                            if ((!string.IsNullOrEmpty(tmpWord)) && fileName.Equals((tmpWord)))
                            {
                                using (Confirm1Dialog display = new Confirm1Dialog(Resource.MSG_00043, Resource.INF_00332, string.Empty, null))
                                {
                                    display.ShowDialog();
                                }
                                txtWavFileName.Focus();
                                return;
                            }
                        }
                    }

                    if (isCheckOk)
                    {
                        dgvList.AllowUserToAddRows = false;
                        // Only a changed name or comment paints the number, name, comment and
                        // length red and updates them; setting the same file again leaves those
                        // texts and colours alone. The hidden cells below are rewritten either
                        // way.
                        if (!namebefore.Equals(fileName) || !commentbefore.Equals(rtxtWavComment.Text))
                        {
                            dgvList.Rows[index].Cells[1].Style.ForeColor = Color.Red;
                            dgvList.Rows[index].Cells[2].Value = fileName;
                            dgvList.Rows[index].Cells[2].Style.ForeColor = Color.Red;
                            dgvList.Rows[index].Cells[3].Value = rtxtWavComment.Text;
                            dgvList.Rows[index].Cells[3].Style.ForeColor = Color.Red;
                            TimeSpan playTimeTs = wave.GetPlayTimeSpan();
                            dgvList.Rows[index].Cells[4].Value = playTimeTs.Hours.ToString("D2") + ":" + playTimeTs.Minutes.ToString("D2") + ":" + playTimeTs.Seconds.ToString("D2");
                            dgvList.Rows[index].Cells[4].Style.ForeColor = Color.Red;

                        }
                        // Cell 6 true marks the row as set here, which btnDelete checks. Cell 8,
                        // the used flag, is reset to false, and DataSave copies it into Usedflg.
                        // Cell 9 receives the new length in milliseconds for playback and for
                        // comp.
                        dgvList.Rows[index].Cells[5].Value = false;
                        dgvList.Rows[index].Cells[6].Value = true;
                        dgvList.Rows[index].Cells[7].Value = DirectoryName;
                        dgvList.Rows[index].Cells[8].Value = false;
                        dgvList.Rows[index].Cells[9].Value = wave.GetTotalPlayTimeMs();

                        btnDelete.Enabled = true;
                        this.dgvList[0, index].Value = Resources.icon_btn_audition;
                        // The text box is left showing the bare file name, as in cell 2, so a
                        // second set on this row goes through the folder-prefix step above.
                        txtWavFileName.Text = fileName;
                    }
                }
                else if (selectedDgv == 1)
                {
                    foreach (DataGridViewRow row in dgvEmg.SelectedRows)
                    {
                        // The extended row keeps its file name in cell 9 and its folder in cell 7;
                        // both are remembered to detect a change.
                        index = row.Index;
                        namebefore = dgvEmg.Rows[index].Cells[9].Value.ToString();              // 9:ファイル名
                        directoryNamebefore = dgvEmg.Rows[index].Cells[7].Value.ToString();     // 7:フォルダ名
                    }
                    this.fileName = string.Empty;
                    this.DirectoryName = string.Empty;
                    this.fileName = Path.GetFileName(txtWavFileName.Text);

                    this.DirectoryName = Path.GetDirectoryName(txtWavFileName.Text);

                    if (isCheckOk)
                    {
                        dgvEmg.AllowUserToAddRows = false;
                        // The extended row changes when the name or folder differs. It never takes
                        // a user comment: cell 3 gets the fixed resource text. Its folder now
                        // points at the source file's folder rather than EVEMG, which is how
                        // CheckData and DataSave see that a new file must be copied.
                        if (!namebefore.Equals(fileName) || !directoryNamebefore.Equals(DirectoryName))
                        {
                            //変更有の場合
                            dgvEmg.Rows[index].Cells[1].Style.ForeColor = Color.Red;
                            dgvEmg.Rows[index].Cells[2].Style.ForeColor = Color.Red;
                            dgvEmg.Rows[index].Cells[3].Value = Resource.INF_00517;
                            dgvEmg.Rows[index].Cells[3].Style.ForeColor = Color.Red;

                            TimeSpan playTimeTs = wave.GetPlayTimeSpan();
                            dgvEmg.Rows[index].Cells[4].Value = playTimeTs.Hours.ToString("D2") + ":" + playTimeTs.Minutes.ToString("D2") + ":" + playTimeTs.Seconds.ToString("D2");
                            dgvEmg.Rows[index].Cells[4].Style.ForeColor = Color.Red;
                            dgvEmg.Rows[index].Cells[5].Value = false;      // 5:再生中
                            dgvEmg.Rows[index].Cells[7].Value = DirectoryName;    // 7:フォルダ名
                            dgvEmg.Rows[index].Cells[8].Value = wave.GetTotalPlayTimeMs();      // 8:演奏時間ms
                            dgvEmg.Rows[index].Cells[9].Value = fileName;        // 9:ファイル名
                        }
                        btnDelete.Enabled = true;
                        dgvEmg[0, index].Value = Resources.icon_btn_audition;
                        txtWavFileName.Text = string.Empty;
                    }
                }
            }
            catch (WaveHeaderException wh)
            {
                string message = string.Empty;
                // Each FormatError value picks its own message; a value not listed leaves the
                // message empty, and the dialog is shown with that empty message.
                if (wh.m_fe == FormatError.BadFormat)
                {
                    message = Resource.MSG_00144;
                    //フォーマットが正しくない場合
                }
                else if (FormatError.BadSize == wh.m_fe)
                {
                    message = Resource.MSG_00145;
                    //データサイズの値が実データサイズと食い違う場合
                }
                else if (FormatError.IllegalChannel == wh.m_fe)
                {
                    message = Resource.MSG_00146;
                    //チャンネル数が2以上 or 1以下の場合
                }
                else if (FormatError.IllegalQuantize == wh.m_fe)
                {
                    message = Resource.MSG_00147;
                    //量子化ビット数が64以下 or 2ビット区切り以外の場合
                }
                else if (FormatError.IllegalSamplingRate == wh.m_fe)
                {
                    message = Resource.MSG_00148;
                    //サンプリングレートが16000 or 44100以上 or < 5012の場合
                }
                else if (FormatError.UnmatchSamplingRate == wh.m_fe)
                {
                    message = Resource.MSG_00149;
                    //取り込み WAVファイルのサンプリングレートが機種選択で選択しているサンプリングレートと不一致の場合
                }
                else if (FormatError.NotLenearPCM == wh.m_fe)
                {
                    message = Resource.MSG_00150;
                    //リニアPCM方式以外の場合
                }

                using (Confirm1Dialog display = new Confirm1Dialog(message, Resource.INF_00332, string.Empty, null))
                {
                    display.ShowDialog();
                }
                txtWavFileName.Focus();
            }
            catch (WaveFileException we)
            {
                string message = string.Empty;
                // Only FileNameError produces a dialog; a WaveFileException with any other code is
                // caught with nothing shown.
                if (we.m_We == WaveFileErr.FileNameError)
                {
                    message = Resource.MSG_00151;
                    //ファイル名が16文字を超える場合
                    using (Confirm1Dialog display = new Confirm1Dialog(message, Resource.INF_00332, string.Empty, null))
                    {
                        display.ShowDialog();
                    }
                    txtWavFileName.Focus();
                }
            }
            catch (Exception)
            {
                // Any other exception during the checks or the row update shows MSG_00152, and the
                // row keeps whatever cells were already written.
                using (Confirm1Dialog display = new Confirm1Dialog(Resource.MSG_00152, Resource.INF_00332, string.Empty, null))
                {
                    display.ShowDialog();
                }
            }
        }

        /// <summary>
        /// Called by the host to stop a sound this screen started. playSoundNum is the row that
        /// started playing, and StopSound looks it up in the grid that selectedDgv names at the
        /// time of the call.
        /// </summary>
        public override void StopWordPlaying()
        {
            if (playingFlag)
            {
                this.StopSound(this.playSoundNum);
                playingFlag = false;
            }
        }

        /// <summary>
        /// 音声再生を中止する（selectedDgvが指す側のグリッドでの指定されたリナンバの音声）
        /// </summary>
        /// <param name="selectNUm">再生を停止するリナンバ</param>
        private void StopSound(int selectNUm)
        {
            //再生が中かどうかを見ている
            if (selectedDgv == 0)
            {
                // Stops only when cell 5 says the row is playing; for an idle row nothing changes,
                // so btnSet can call this unconditionally.
                if ((bool)dgvList.Rows[selectNUm].Cells[5].Value)//再生中
                {
                    timer.Stop();
                    EvFileManager.Stop();
                    playingFlag = false;
                    this.dgvList.Rows[selectNUm].Cells[5].Value = false;
                    this.dgvList[0, selectNUm].Value = Resources.icon_btn_audition;
                }
            }
            else if (selectedDgv == 1)
            {
                // Same stop for the extended row, which is always row 0 because that grid has one
                // row.
                if ((bool)dgvEmg.Rows[selectNUm].Cells[5].Value)//再生中
                {
                    timer.Stop();
                    EvFileManager.Stop();
                    playingFlag = false;
                    this.dgvEmg.Rows[selectNUm].Cells[5].Value = false;
                    this.dgvEmg[0, selectNUm].Value = Resources.icon_btn_audition;
                }

            }
        }

        /// <summary>
        /// UsedFlagUpdate
        ///   //ワードテーブルで、単語タブで再生がONの単語情報UsedFlgを元のtrueに戻す
        /// </summary>
        private void UsedFlagUpdate()
        {
            // *.evpファイルで使用しているかどうかの情報を持つが
            // ファイルのセーブを行わていない場合、ファイルの再読込が未実施の為に情報が更新されていなかった
            // 単語登録画面、操作コマンド登録画面の表示のn前には必ず実施されるように
            // データセット関数にチェック、再設定処理を記載

            for (int evWordIndex = 0; evWordIndex < 32768; evWordIndex++)
            {
                // All 32768 flags are cleared first, so a word that no program step references any
                // more ends up false.
                ProjectConfig.Instance.WordObject[evWordIndex].Usedflg = false;
            }

            // 操作コマンドテーブルで利用されている単語かどうかをチェックして更新
            for (int prgNo = 0; prgNo < 256; prgNo++)
            {
                // Scans 256 programs of 128 steps each, 32768 steps in all. Every step whose Type
                // equals 1 marks WordObject[CNum] as used, so a word referenced by several steps
                // is simply marked more than once; CNum is used directly as a slot index.
                for (int prgStep = 0; prgStep < 128; prgStep++)
                {
                    if (ProjectConfig.Instance.EvPrg[prgNo].EvPrgStep[prgStep].Type.Equals(1))
                    {
                        ProjectConfig.Instance.WordObject[ProjectConfig.Instance.EvPrg[prgNo].EvPrgStep[prgStep].CNum].Usedflg = true;
                    }
                }
            }
        }
        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                // Clears the selected row of the active grid after the user confirms. As with
                // btnSet, files and ProjectConfig change only in DataSave.
                int index = 0;
                if (selectedDgv == 0)
                {
                    foreach (DataGridViewRow row in dgvList.SelectedRows)
                    {
                        index = row.Index;
                    }

                    // A slot whose Usedflg is set in ProjectConfig, meaning a program step refers
                    // to it, cannot be cleared. The flag comes from the last UsedFlagUpdate, not
                    // from the grid's cell 8.
                    if (ProjectConfig.Instance.WordObject[index].Usedflg)
                    {
                        using (Confirm1Dialog display = new Confirm1Dialog(Resource.MSG_00060 + Environment.NewLine + Resource.MSG_00061, Resource.INF_00332, string.Empty, null))
                        {
                            display.ShowDialog();
                        }
                        return;
                    }
                    using (ConfirmDialog display = new ConfirmDialog(Resource.MSG_00020, Resource.INF_00392, Resource.INF_00393, string.Empty, null))
                    {
                        if (display.ShowDialog() == DialogResult.OK)
                        {
                            var sl = new Dictionary<string, string>();
                            // Only rows filled by btnSet (cell 6 true) are recorded in box, with
                            // their name, comment, playing flag, folder, used flag and
                            // milliseconds as text.
                            if ((bool)this.dgvList.Rows[index].Cells[6].Value)
                            {
                                sl.Add("fileName", dgvList.Rows[index].Cells[2].Value.ToString());
                                sl.Add("comment", dgvList.Rows[index].Cells[3].Value.ToString());
                                sl.Add("state", dgvList.Rows[index].Cells[5].Value.ToString());
                                sl.Add("fullPath", dgvList.Rows[index].Cells[7].Value.ToString());
                                sl.Add("usedFlg", dgvList.Rows[index].Cells[8].Value.ToString());
                                sl.Add("hiddenTome", dgvList.Rows[index].Cells[9].Value.ToString());
                                box.Add(dgvList.Rows[index].Cells[2].Value.ToString() + "," + DateTime.Now, sl);
                            }
                            // Emptying the name, comment, length, folder and milliseconds makes
                            // comp report the row as changed against a filled WordObject, and
                            // DataSave's first pass then deletes the old file.
                            dgvList.Rows[index].Cells[2].Value = string.Empty;
                            dgvList.Rows[index].Cells[3].Value = string.Empty;
                            dgvList.Rows[index].Cells[4].Value = string.Empty;

                            dgvList.Rows[index].Cells[5].Value = false;
                            dgvList.Rows[index].Cells[6].Value = false;
                            dgvList.Rows[index].Cells[7].Value = string.Empty;
                            dgvList.Rows[index].Cells[8].Value = false;
                            dgvList.Rows[index].Cells[9].Value = string.Empty;


                            txtWavFileName.Text = string.Empty;
                            DirectoryName = string.Empty;
                            this.fileName = string.Empty;
                            rtxtWavComment.Text = string.Empty;
                            dgvList.Focus();
                            btnDelete.Enabled = false;
                            dgvList.Rows[index].Cells[1].Style.ForeColor = Color.Black;
                        }
                    }
                }
                else if (selectedDgv == 1)
                {
                    // Emptying the extended row's folder and name is how DataSave learns to delete
                    // evemg.wav. Cell 6 is left as it was, and DataSave deletes only while it
                    // still reads True.
                    foreach (DataGridViewRow row in dgvEmg.SelectedRows)
                    {
                        index = row.Index;
                    }
                    using (ConfirmDialog display = new ConfirmDialog(Resource.MSG_00020, Resource.INF_00392, Resource.INF_00393, string.Empty, null))
                    {
                        if (display.ShowDialog() == DialogResult.OK)
                        {
                            dgvEmg.Rows[index].Cells[0].Value = null;                       // 0:アイコン
                            dgvEmg.Rows[index].Cells[2].Value = string.Format(Resource.INF_00518);  // 2:操作音名
                            dgvEmg.Rows[index].Cells[2].Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                            dgvEmg.Rows[index].Cells[3].Value = string.Empty;               // 3:操作音説明
                            dgvEmg.Rows[index].Cells[4].Value = string.Empty;               // 4:演奏時間
                            dgvEmg.Rows[index].Cells[5].Value = false;                      // 5:再生中
                            dgvEmg.Rows[index].Cells[7].Value = string.Empty;               // 7:フォルダ名
                            dgvEmg.Rows[index].Cells[8].Value = string.Empty;               // 8:演奏時間Millisecond
                            dgvEmg.Rows[index].Cells[9].Value = string.Empty;               // 9:ファイル名
                            txtWavFileName.Text = string.Empty;
                            rtxtWavComment.Text = string.Empty;
                            dgvEmg.Focus();
                            btnDelete.Enabled = false;

                            dgvEmg.Rows[index].Cells[1].Style.ForeColor = Color.Black;
                            dgvEmg.Rows[index].Cells[2].Style.ForeColor = Color.Black;
                            dgvEmg.Rows[index].Cells[3].Style.ForeColor = Color.Black;
                            dgvEmg.Rows[index].Cells[4].Style.ForeColor = Color.Black;
                        }
                    }
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Writes grid edits to ProjectConfig and disk in a fixed order: an optional save and
        /// folder switch, a pass that removes replaced or cleared word files, a pass that copies
        /// new files into per-block folders and updates WordObject, the word table write, then the
        /// extended sound. Any exception ends the save, sets "flgFileNG" true and shows MSG_00124
        /// instead of passing the exception on.
        /// </summary>
        public override void DataSave(string AfterPath = null)
        {
            EVWaveFileManager wave = null;

            bool isStereoToMonoSuccess = false;

            try
            {
                // With AfterPath given, the project is first written to the current folder, and
                // only then does ProjectFolder switch to AfterPath, so every WORDnnnn and EVEMG
                // path below is under the new folder. A failed write throws into the catch.
                if (AfterPath != null)
                {
                    if (false == ProjectFileControlManager.WriteFile(ToolSetting.instance.ProjectFolder + @"\"))
                    {
                        throw new Exception();
                    }
                    ToolSetting.instance.ProjectFolder = AfterPath;
                }

                //最新を格納
                pc = ProjectConfig.Instance;
                //ファイル情報の構造体派の初期化
                for (int count = 0; count < 32768; count++)
                {
                    // First pass: a changed row whose name is now empty, or differs from the
                    // stored Evwrd, has its old file deleted, its folder removed if that left it
                    // empty, and its WordObject entry blanked. A change to the comment or folder
                    // alone skips this step.
                    if (comp(count))//相違あり
                    {
                        //trueの新規登録or相違ありの場合
                        //削除新規問わずに

                        if (dgvList.Rows[count].Cells[2].Value.ToString() == "" || dgvList.Rows[count].Cells[2].Value.ToString() != pc.WordObject[count].Evwrd)//変更相違あり
                        {
                            //変更前にファイルチェック
                            if (System.IO.File.Exists(pc.WordObject[count].Evdirectory + @"\" + pc.WordObject[count].Evwrd))
                            {
                                System.IO.File.Delete(pc.WordObject[count].Evdirectory + @"\" + pc.WordObject[count].Evwrd);
                            }
                            if (System.IO.Directory.Exists(pc.WordObject[count].Evdirectory))
                            {
                                if ((int)(System.IO.Directory.GetFileSystemEntries(pc.WordObject[count].Evdirectory).Length) == 0)
                                {
                                    System.IO.Directory.Delete(pc.WordObject[count].Evdirectory);
                                }
                            }

                            // Blanking the entry makes comp report a replaced row as changed in
                            // the second pass too, while a cleared row now matches its blank entry
                            // and is skipped there.
                            pc.WordObject[count].Evwrd = string.Empty;
                            pc.WordObject[count].EvCmt = string.Empty;
                            pc.WordObject[count].Playtime = new TimeSpan(0, 0, 0);
                            pc.WordObject[count].Evdirectory = string.Empty;
                            pc.WordObject[count].Usedflg = false;
                        }


                    }
                }

                //相違ありの場合とりこみ
                for (int count = 0; count < 32768; count++)
                {
                    if (comp(count))//相違あり
                    {
                        // Files are grouped 128 rows to a folder named WORD plus the block number
                        // in four digits: row 300 gives 300 / 128 = 2 and WORD0002, row 0 gives
                        // WORD0000 and row 32767 gives WORD0255.
                        int flnum = count / 128;
                        var fileToCopyNameAddress = Path.Combine(ToolSetting.instance.ProjectFolder, "WORD" + flnum.ToString("D4"));

                        if (dgvList.Rows[count].Cells[2].Value.ToString() != "")
                        {
                            //変更ありの場合結合チェック後にスワップ処理
                            if (!Directory.Exists(fileToCopyNameAddress))
                            {
                                System.IO.Directory.CreateDirectory(fileToCopyNameAddress);
                            }

                            //ディレクトリ移動またはファイルコピー
                            if (fileToCopyNameAddress != dgvList.Rows[count].Cells[7].Value.ToString())
                            {
                                if (System.IO.File.Exists(fileToCopyNameAddress + @"\" + dgvList.Rows[count].Cells[2].Value.ToString()))
                                {
                                    //念のためのチェック（PJTフォルダへ移動はDelete処理のタイミング）
                                    System.IO.File.Delete(fileToCopyNameAddress + @"\" + dgvList.Rows[count].Cells[2].Value.ToString());
                                }

                                wave = new EVWaveFileManager();
                                wave.Read(dgvList.Rows[count].Cells[7].Value.ToString() + @"\" + dgvList.Rows[count].Cells[2].Value.ToString());
                                //Stereo処理
                                if (wave.StereoToMonoral())
                                {
                                    isStereoToMonoSuccess = true;
                                }
                                wave.Write(fileToCopyNameAddress + @"\" + dgvList.Rows[count].Cells[2].Value.ToString());

                                //なんちゃってフォーマットの場合通知
                                if (!wave.IsNormalWaveFormat())
                                {
                                    // The flag is also raised when the written file fails
                                    // IsNormalWaveFormat, so either a conversion or an unusual
                                    // format leads to the MSG_00157 notice at the end.
                                    isStereoToMonoSuccess = true;
                                }
                                //ディレクトリ情報更新
                                dgvList.Rows[count].Cells[7].Value = fileToCopyNameAddress;
                            }

                            //ファイル名、便宜コメントは文字列算入

                            pc.WordObject[count].Evwrd = dgvList.Rows[count].Cells[2].Value.ToString();
                            pc.WordObject[count].EvCmt = dgvList.Rows[count].Cells[3].Value.ToString();
                            // The stored length is rebuilt from the millisecond text in cell 9,
                            // the same value comp compares: "1500" gives 1.5 seconds.
                            TimeSpan tmpPt3 = TimeSpan.FromMilliseconds(double.Parse(dgvList.Rows[count].Cells[9].Value.ToString()));
                            pc.WordObject[count].Playtime = tmpPt3;


                            pc.WordObject[count].Evdirectory = dgvList.Rows[count].Cells[7].Value.ToString();
                            // Usedflg takes cell 8, which btnSet resets to false for a newly set
                            // file.
                            pc.WordObject[count].Usedflg = (bool)dgvList.Rows[count].Cells[8].Value;

                        }
                    }
                }

                //ファイルへ書き込み
                ProjectConfig.Instance = pc;
                // The word table is written only after both passes, from ProjectConfig.Instance; a
                // false result throws into the catch.
                if (false == ProjectFileControlManager.WriteWord(ToolSetting.instance.ProjectFolder))
                {
                    throw new Exception();
                }

                // Every row's red change marks go back to black; a row without a file only has its
                // number reset, because its other cells are empty.
                for (int count = 0; count < 32768; count++)
                {
                    if (dgvList.Rows[count].Cells[2].Value.ToString() == "")
                    {
                        dgvList.Rows[count].Cells[1].Style.ForeColor = Color.Black;
                        continue;
                    }
                    dgvList.Rows[count].Cells[1].Style.ForeColor = Color.Black;
                    dgvList.Rows[count].Cells[2].Style.ForeColor = Color.Black;
                    dgvList.Rows[count].Cells[3].Style.ForeColor = Color.Black;
                    dgvList.Rows[count].Cells[4].Style.ForeColor = Color.Black;
                }



                // The failure flag is cleared only after the word table has been written, and a
                // later exception sets it again in the catch. CheckEvFile returning false shows
                // MSG_00012, and the save continues.
                context["flgFileNG"] = false;
                if (false == ProjectFileControlManager.CheckEvFile(ToolSetting.instance.ProjectFolder + @"\"))
                {
                    // その他のエラー
                    using (Confirm1Dialog display = new Confirm1Dialog(Resource.MSG_00012, Resource.INF_00332, string.Empty, null))
                    {
                        display.ShowDialog();
                    }

                }



                //拡張操作音ダイアログ側でどこにあったか、保存場所は正しいかどうかを判定
                //扱いはダイレクトにdisplayと序数を利用しているので、dipslayがdestinationにある場合に保存処理
                //下記保存処理はPJT保存を意図していないので、対応処理が必要
                string emgPath = Path.Combine(ToolSetting.instance.ProjectFolder, "EVEMG", "evemg.wav");
                // isEmg ends true when the extended sound exists in EVEMG after this save; a file
                // that exists but cannot be read counts as missing.
                bool isEmg = false;
                TimeSpan emgPlayTimeTs = new TimeSpan();
                if (File.Exists(emgPath))
                {
                    try
                    {
                        wave = new EVWaveFileManager();
                        wave.Read(emgPath);

                        //マスタファイルの存在可否を示すフラグ
                        //ダイアログへ表示させる情報の設定
                        isEmg = true;
                        emgPlayTimeTs = wave.GetPlayTimeSpan();
                    }
                    catch
                    {
                        //ファイルパスはあるけど存在しないケースも　プロジェクト含めされる可能性がある
                        isEmg = false;
                    }
                }

                //ファイルが存在しない  かつ　ファイル名やディレクトリが空文字の場合
                if (dgvEmg.Rows[0].Cells[7].Value.ToString() == string.Empty || dgvEmg.Rows[0].Cells[9].Value.ToString() == string.Empty)
                {
                    //フルパスが空だし、使用するフラグがあるならフラグを切って終了
                    if (dgvEmg.Rows[0].Cells[6].Value.ToString() == "True")
                    {
                        // An emptied grid row deletes EVEMG\evemg.wav, but only when cell 6 still
                        // reads True, which btnDelete leaves untouched, and the existing file was
                        // readable.
                        if (isEmg)
                        {
                            System.IO.File.Delete(emgPath);
                            isEmg = false;
                        }
                    }

                }
                else if (!(emgPath == Path.Combine(dgvEmg.Rows[0].Cells[7].Value.ToString(),
                        dgvEmg.Rows[0].Cells[9].Value.ToString())))//emgPath !=displaypath
                {
                    //ファイルが存在するのでフォーマットチェック
                    wave = new EVWaveFileManager();
                    //パスのチェックを行う
                    //存在チェック
                    string emglocalPath = Path.Combine(dgvEmg.Rows[0].Cells[7].Value.ToString(),
                        dgvEmg.Rows[0].Cells[9].Value.ToString());
                    // A grid path different from EVEMG\evemg.wav names a newly set source file. It
                    // must exist, or the save fails through the catch; it is then converted and
                    // written under the fixed EVEMG name.
                    if (!(System.IO.File.Exists(emglocalPath)))
                    {
                        throw new Exception();
                    }

                    wave.Read(emglocalPath);

                    //StereoToMono
                    if (wave.StereoToMonoral())
                    {
                        isStereoToMonoSuccess = true;
                    }
                    wave.Write(emgPath);      //Evpフォルダに所定のファイル名で格納
                    //なんちゃってフォーマットの場合通知
                    if (!wave.IsNormalWaveFormat())
                    {
                        isStereoToMonoSuccess = true;
                    }

                    isEmg = true;
                    emgPlayTimeTs = wave.GetPlayTimeSpan();

                }

                //拡張操作音ファイルが存在する場合はグリッドを更新
                if (true == isEmg)
                {
                    // The row is rebuilt from the saved file, so its folder becomes EVEMG and its
                    // name evemg.wav. The icon appears only while the extended grid is active,
                    // because the word list is the current grid otherwise.
                    if (selectedDgv == 1)
                    {
                        dgvEmg.Rows[0].Cells[0].Value = Resources.icon_btn_audition;
                    }
                    else
                    {
                        dgvEmg.Rows[0].Cells[0].Value = null;
                    }
                    dgvEmg.Rows[0].Cells[1].Value = string.Format(Resource.INF_00516);  // 1:埋め込み単語名
                    dgvEmg.Rows[0].Cells[2].Value = string.Format(Resource.INF_00518);  // 2:拡張操作音
                    dgvEmg.Rows[0].Cells[2].Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    dgvEmg.Rows[0].Cells[3].Value = string.Format(Resource.INF_00517);   // 3:操作音説明
                    dgvEmg.Rows[0].Cells[4].Value = emgPlayTimeTs.Hours.ToString("D2") + ":" + emgPlayTimeTs.Minutes.ToString("D2") + ":" + emgPlayTimeTs.Seconds.ToString("D2");      // 4:演奏時間
                    dgvEmg.Rows[0].Cells[5].Value = false;      // 5:再生中
                    dgvEmg.Rows[0].Cells[6].Value = true;       // 6:操作音の有無
                    dgvEmg.Rows[0].Cells[7].Value = Path.Combine(ToolSetting.instance.ProjectFolder, "EVEMG");      // 7:フォルダ名
                    dgvEmg.Rows[0].Cells[8].Value = emgPlayTimeTs.TotalMilliseconds;                                // 8:演奏時間ms
                    dgvEmg.Rows[0].Cells[9].Value = string.Format(@"evemg.wav");     // 9:ファイル名

                    //他グリッド選別中はテキストに出力
                    if (selectedDgv == 1)
                    {
                        txtWavFileName.Text = string.Empty;
                        rtxtWavComment.Text = string.Empty;
                    }
                }
                else
                {
                    //ファイルが存在しない場合は画面情報を初期化
                    dgvEmg.Rows[0].Cells[0].Value = null;       // 0:アイコン
                    // Without a file, the row is reset to the empty state EmgGridDetail builds,
                    // including cell 6 false, so a later CheckData sees no pending deletion.
                    dgvEmg.Rows[0].Cells[1].Value = string.Format(Resource.INF_00516);  // 1:埋め込み単語名
                    dgvEmg.Rows[0].Cells[2].Value = string.Format(Resource.INF_00518); //取込WAVファイル　または　拡張操作音
                    dgvEmg.Rows[0].Cells[2].Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    dgvEmg.Rows[0].Cells[3].Value = string.Empty;   // 3:操作音説明
                    dgvEmg.Rows[0].Cells[4].Value = string.Empty;   // 4:演奏時間
                    dgvEmg.Rows[0].Cells[5].Value = false;          // 5:再生中
                    dgvEmg.Rows[0].Cells[6].Value = false;         // 6:操作音の有無
                    dgvEmg.Rows[0].Cells[7].Value = string.Empty;   // 7:フォルダ名
                    dgvEmg.Rows[0].Cells[8].Value = string.Empty;   // 8:演奏時間ms
                    dgvEmg.Rows[0].Cells[9].Value = string.Empty;   // 9:ファイル名

                    //他グリッド選別中はテキストに出力
                    if (selectedDgv == 1)
                    {
                        txtWavFileName.Text = string.Empty;
                        rtxtWavComment.Text = string.Empty;
                    }
                }

                //ファイル保存したので、表情報で相違がなくなる前に、フォントを反映(储存完成后，进行字体反映)
                dgvEmg.Rows[0].Cells[1].Style.ForeColor = Color.Black;
                // The name, comment and length colours are reset together with the label so no red
                // change marks remain after saving.
                dgvEmg.Rows[0].Cells[2].Style.ForeColor = Color.Black;
                dgvEmg.Rows[0].Cells[3].Style.ForeColor = Color.Black;
                dgvEmg.Rows[0].Cells[4].Style.ForeColor = Color.Black;

                //スステレオをモノラルに変換したときに、ダイアログ表示する
                //BGMの登録画面と挙動を合わせる
                this.emgPathOld = Path.Combine(this.dgvEmg.Rows[0].Cells[7].Value.ToString(),
                        this.dgvEmg.Rows[0].Cells[9].Value.ToString());
                // emgPathOld now matches the rebuilt row, so CheckData reports no extended-sound
                // change until the row is edited again. The conversion notice appears once per
                // save, however many files raised the flag.
                if (isStereoToMonoSuccess)
                {
                    using (Confirm1Dialog display = new Confirm1Dialog(Resource.MSG_00157, Resource.INF_00332, string.Empty, null))
                    {
                        display.ShowDialog();
                    }
                }

            }
            catch
            {
                //保存エラー
                context["flgFileNG"] = true;
                // The flag stays set until a later save gets past the word-table write, and
                // DispDataSave refuses to continue while it is set.
                using (Confirm1Dialog display = new Confirm1Dialog(Resource.MSG_00124, Resource.INF_00332, string.Empty, null))
                {
                    display.ShowDialog();
                }
            }
        }


        /// <summary>
        /// Guards a save or a screen change. A previous failed save blocks with MSG_00128 and
        /// returns false. When CheckData finds changes, Yes saves and returns false if the
        /// word-table check refuses or the save fails; No reloads from ProjectConfig with
        /// DispDataSet, dropping the grid edits, and returns true; any other answer returns false.
        /// With no changes it returns true at once.
        /// </summary>
        public override bool DispDataSave(bool option = false, bool ngPopup = false)
        {
            try
            {
                if (context["flgFileNG"].ToString() == "True")
                {
                    using (Confirm1Dialog display = new Confirm1Dialog(Resource.MSG_00128, Resource.INF_00332, string.Empty, null))
                    {
                        display.ShowDialog();
                    }
                    return false;
                }


                if (this.CheckData())
                {
                    using (Confirm3Dialog display = new Confirm3Dialog(Resource.MSG_00019, Resource.INF_00392, Resource.INF_00393, Resource.INF_00095, string.Empty, null))
                    {
                        DialogResult dr = display.ShowDialog();
                        if (DialogResult.Yes == dr)
                        {
                            // The word-table check runs before DataSave; when it returns false,
                            // nothing is written and the grid keeps its edits.
                            if (!WordTableManager.ConfirmConvertionWordTable())
                            {
                                return false;
                            }

                            DataSave();
                            if (context["flgFileNG"].ToString() == "True")
                            {
                                return false;
                            }
                            return true;
                        }
                        else if (DialogResult.No == dr)
                        {
                            DispDataSet();
                            return true;
                        }

                        //キャンセルのみ
                        return false;
                    }
                }
                return true;

            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Reports whether word row cnt differs from WordObject[cnt] in name, comment, folder or
        /// length, checked in that order and stopping at the first difference. Lengths are compared
        /// through the millisecond cell, so two lengths that show the same hh:mm:ss can still
        /// differ.
        /// </summary>
        private bool comp(int cnt)
        {
            // The casts make these string comparisons by value, so an empty cell matches an empty
            // stored text.
            if ((string)dgvList.Rows[cnt].Cells[2].Value != this.pc.WordObject[cnt].Evwrd)
            {
                return true;
            }

            if ((string)dgvList.Rows[cnt].Cells[3].Value != this.pc.WordObject[cnt].EvCmt)
            {
                return true;
            }

            if ((string)dgvList.Rows[cnt].Cells[7].Value != this.pc.WordObject[cnt].Evdirectory)
            {
                return true;
            }

            // A filled length cell compares the exact milliseconds: cell 9 "1500.4" against a
            // stored 1.5 seconds differs. An empty length cell must match a zero Playtime.
            if (((string)dgvList.Rows[cnt].Cells[4].Value != string.Empty))
            {
                //再生時間はミリ秒単位で丸めてある間時間が出ている。
                TimeSpan tmpPt3 = TimeSpan.FromMilliseconds(double.Parse(dgvList.Rows[cnt].Cells[9].Value.ToString()));
                if (this.pc.WordObject[cnt].Playtime != tmpPt3)
                {
                    return true;
                }
            }
            else
            {
                //null
                TimeSpan tmpPt3 = TimeSpan.Parse("00:00:00");
                if (!(this.pc.WordObject[cnt].Playtime.Equals(tmpPt3)))
                {
                    return true;
                }
            }

            //wordチェック終わり
            return false;
        }

        //データセーブ前のチェック
        public override bool CheckData()
        {
            // Refreshes pc and returns true at the first changed word row. The one extended row is
            // checked next: no folder while cell 6 reads True means a deletion is pending;
            // otherwise a combined path different from emgPathOld means a new file was set.
            this.pc = ProjectConfig.Instance;


            for (int count = 0; count < dgvList.Rows.Count; count++)
            {
                if (comp(count))
                {
                    return true;
                }
            }
            //バグチェック
            for (int count = 0; count < this.dgvEmg.Rows.Count; count++)//一行しか存在しないループ構造
            {
                //ファイルが登録されていない
                if (this.dgvEmg.Rows[count].Cells[7].Value.ToString() == string.Empty)
                {
                    //使用状態はされているので
                    if (this.dgvEmg.Rows[count].Cells[6].Value.ToString() == "True")
                    {
                        //フラグオフにする引き金とする
                        return true;
                    }
                }
                else
                {
                    string nowGridPath = Path.Combine(this.dgvEmg.Rows[count].Cells[7].Value.ToString(),
                        this.dgvEmg.Rows[count].Cells[9].Value.ToString());
                    if (nowGridPath != this.emgPathOld)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        private void btnRegistration_Click(object sender, EventArgs e)
        {
            // Saves only after SaveCheck's confirmation and word-table check. Unlike DispDataSave,
            // it saves even when CheckData would find nothing changed.
            if (this.SaveCheck())
            {
                //無条件で保存を実施
                DataSave();
            }
            return;
        }

        private void dgvList_KeyDown(object sender, KeyEventArgs e)
        {
            // Left and Right are swallowed so the current cell never moves sideways; a column
            // change would raise CellLeave and CellEnter on the same row and stop its playback. Up
            // and all other keys keep the grid's default handling.
            switch (e.KeyCode)
            {
                case Keys.Left:
                case Keys.Right:
                    e.Handled = true;
                    return;
                case Keys.Up:
                    return;
                default:
                    break;
            }
        }

        private void dgvEmg_KeyDown(object sender, KeyEventArgs e)
        {
            // Same key handling as the word list, so the extended row behaves the same way.
            switch (e.KeyCode)
            {
                case Keys.Left:
                case Keys.Right:
                    e.Handled = true;
                    return;
                case Keys.Up:
                    return;
                default:
                    break;
            }
        }

        /// <summary>
        /// SaveCheck　別関数で別のファイルで実施された場合はチェックはなしにしたい
        /// </summary>
        /// <returns></returns>
        public override bool SaveCheck(bool option = false)
        {
            //trueの場合はチェックを外す
            if (!option)
            {
                // With option false, the user must confirm with OK and ConfirmConvertionWordTable
                // must accept; option true skips both and returns true.
                using (ConfirmDialog display = new ConfirmDialog(Resource.MSG_00044, Resource.INF_00392, Resource.INF_00393, string.Empty, null))
                {
                    if (display.ShowDialog() != DialogResult.OK)
                    {
                        return false;
                    }

                    //単語データの変換が必要かチェックするため
                    if (!WordTableManager.ConfirmConvertionWordTable())
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container when present, then lets the base class release the
            // controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: creates and places the controls and wires Load, the button clicks,
        /// CellPainting and KeyDown. The grids' enter, leave and click handlers are attached in
        /// GridDetail and EmgGridDetail instead, and dgvEmg is 24 pixels high so its single row
        /// fits without headers.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.dgvEmg = new System.Windows.Forms.DataGridView();
            this.btnRegistration = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblhidden = new System.Windows.Forms.Label();
            this.btnSet = new System.Windows.Forms.Button();
            this.rtxtWavComment = new System.Windows.Forms.RichTextBox();
            this.lblWavComment = new System.Windows.Forms.Label();
            this.btnReference = new System.Windows.Forms.Button();
            this.txtWavFileName = new System.Windows.Forms.TextBox();
            this.lblWavFileName = new System.Windows.Forms.Label();
            this.dgvList = new System.Windows.Forms.DataGridView();
            this.btnDelete = new System.Windows.Forms.Button();
            this.lblInfoTitle = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.dgvEmg)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvList)).BeginInit();
            this.SuspendLayout();
            //
            // dgvEmg
            //
            this.dgvEmg.AllowUserToAddRows = false;
            this.dgvEmg.AllowUserToDeleteRows = false;
            this.dgvEmg.AllowUserToResizeColumns = false;
            this.dgvEmg.AllowUserToResizeRows = false;
            this.dgvEmg.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvEmg.ColumnHeadersVisible = false;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(252, 228, 208);
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvEmg.DefaultCellStyle = dataGridViewCellStyle1;
            this.dgvEmg.Location = new System.Drawing.Point(44, 434);
            this.dgvEmg.Name = "dgvEmg";
            this.dgvEmg.ReadOnly = true;
            this.dgvEmg.RowHeadersVisible = false;
            this.dgvEmg.RowTemplate.Height = 21;
            this.dgvEmg.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dgvEmg.Size = new System.Drawing.Size(511, 24);
            this.dgvEmg.TabIndex = 3;
            this.dgvEmg.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.dgvList_CellPainting);
            this.dgvEmg.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvEmg_KeyDown);
            //
            // btnRegistration
            //
            this.btnRegistration.Image = Resources.save;
            this.btnRegistration.Location = new System.Drawing.Point(802, 440);
            this.btnRegistration.Name = "btnRegistration";
            this.btnRegistration.Size = new System.Drawing.Size(128, 30);
            this.btnRegistration.TabIndex = 9;
            this.btnRegistration.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnRegistration.UseVisualStyleBackColor = true;
            this.btnRegistration.Click += new System.EventHandler(this.btnRegistration_Click);
            //
            // panel1
            //
            this.panel1.BackColor = System.Drawing.SystemColors.Window;
            this.panel1.Controls.Add(this.lblhidden);
            this.panel1.Controls.Add(this.btnSet);
            this.panel1.Controls.Add(this.rtxtWavComment);
            this.panel1.Controls.Add(this.lblWavComment);
            this.panel1.Controls.Add(this.btnReference);
            this.panel1.Controls.Add(this.txtWavFileName);
            this.panel1.Controls.Add(this.lblWavFileName);
            this.panel1.Location = new System.Drawing.Point(601, 74);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(328, 360);
            this.panel1.TabIndex = 8;
            //
            // lblhidden
            //
            this.lblhidden.AutoSize = true;
            this.lblhidden.Location = new System.Drawing.Point(24, 16);
            this.lblhidden.Name = "lblhidden";
            this.lblhidden.Size = new System.Drawing.Size(0, 12);
            this.lblhidden.TabIndex = 9;
            this.lblhidden.Visible = false;
            //
            // btnSet
            //
            this.btnSet.Location = new System.Drawing.Point(255, 247);
            this.btnSet.Name = "btnSet";
            this.btnSet.Size = new System.Drawing.Size(60, 23);
            this.btnSet.TabIndex = 7;
            this.btnSet.UseVisualStyleBackColor = true;
            this.btnSet.Click += new System.EventHandler(this.btnSet_Click);
            //
            // rtxtWavComment
            //
            this.rtxtWavComment.Location = new System.Drawing.Point(104, 104);
            this.rtxtWavComment.MaxLength = 256;
            this.rtxtWavComment.Name = "rtxtWavComment";
            this.rtxtWavComment.Size = new System.Drawing.Size(208, 112);
            this.rtxtWavComment.TabIndex = 6;
            this.rtxtWavComment.Text = "";
            //
            // lblWavComment
            //
            this.lblWavComment.AutoSize = true;
            this.lblWavComment.Location = new System.Drawing.Point(40, 104);
            this.lblWavComment.Name = "lblWavComment";
            this.lblWavComment.Size = new System.Drawing.Size(0, 12);
            this.lblWavComment.TabIndex = 5;
            //
            // btnReference
            //
            this.btnReference.Location = new System.Drawing.Point(240, 64);
            this.btnReference.Name = "btnReference";
            this.btnReference.Size = new System.Drawing.Size(75, 23);
            this.btnReference.TabIndex = 5;
            this.btnReference.UseVisualStyleBackColor = true;
            this.btnReference.Click += new System.EventHandler(this.btnReference_Click);
            //
            // txtWavFileName
            //
            this.txtWavFileName.Location = new System.Drawing.Point(104, 40);
            this.txtWavFileName.Name = "txtWavFileName";
            this.txtWavFileName.Size = new System.Drawing.Size(208, 19);
            this.txtWavFileName.TabIndex = 4;
            this.txtWavFileName.WordWrap = false;
            //
            // lblWavFileName
            //
            this.lblWavFileName.AutoSize = true;
            this.lblWavFileName.Location = new System.Drawing.Point(40, 40);
            this.lblWavFileName.Name = "lblWavFileName";
            this.lblWavFileName.Size = new System.Drawing.Size(0, 12);
            this.lblWavFileName.TabIndex = 1;
            //
            // dgvList
            //
            this.dgvList.AllowUserToAddRows = false;
            this.dgvList.AllowUserToDeleteRows = false;
            this.dgvList.AllowUserToResizeColumns = false;
            this.dgvList.AllowUserToResizeRows = false;
            this.dgvList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.FromArgb(252, 228, 208);
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvList.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgvList.Location = new System.Drawing.Point(44, 74);
            this.dgvList.Name = "dgvList";
            this.dgvList.ReadOnly = true;
            this.dgvList.RowHeadersVisible = false;
            this.dgvList.RowTemplate.Height = 21;
            this.dgvList.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dgvList.Size = new System.Drawing.Size(511, 361);
            this.dgvList.TabIndex = 2;
            this.dgvList.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.dgvList_CellPainting);
            this.dgvList.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvList_KeyDown);
            //
            // btnDelete
            //
            this.btnDelete.Image = Resources.delete;
            this.btnDelete.Location = new System.Drawing.Point(487, 44);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(70, 23);
            this.btnDelete.TabIndex = 1;
            this.btnDelete.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnDelete.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            //
            // lblInfoTitle
            //
            this.lblInfoTitle.AutoSize = true;
            this.lblInfoTitle.Location = new System.Drawing.Point(16, 16);
            this.lblInfoTitle.Name = "lblInfoTitle";
            this.lblInfoTitle.Size = new System.Drawing.Size(0, 12);
            this.lblInfoTitle.TabIndex = 0;
            //
            // SetSound
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.dgvEmg);
            this.Controls.Add(this.btnRegistration);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.dgvList);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.lblInfoTitle);
            this.Name = "SetSound";
            this.Size = new System.Drawing.Size(1104, 520);
            this.Load += new System.EventHandler(this.SetSound_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvEmg)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvList)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
