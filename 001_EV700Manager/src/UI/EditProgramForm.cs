/*
 * Edits one stored sound program, picked by ProgramNumber, in one of four play methods. The two
 * step-based methods show a 128-row playlist grid; the two sound-source methods show a list of
 * every recorded word to pick from. DispDataSet loads the stored program into the controls through
 * a per-method setup routine. CheckData compares the controls with the stored copy, and SaveData
 * writes the controls back and writes the program file. The playlist grid and the step editor
 * dialog share one step table, which saving and change checks read instead of the grid. Step
 * playback chains rows through a UI timer and a stopwatch, and a second timer ends sound-list
 * previews.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Diagnostics;
using System.Windows.Forms;
using System.IO;
using EV700Manager.Common;
using EV700Manager.DataManagementUnit;
using EV700Manager.FileManagementUnit;
using EV700Manager.Properties;
using EV700Manager.Language;

namespace EV700Manager.UI
{
    /// <summary>
    /// Program
    /// </summary>
    public partial class EditProgramForm : SubCtrlBase
    {
        /// <summary>
        /// エディットイベント呼び出し
        /// </summary>
        private Action<int> editCompletedHandler;

        /// <summary>
        /// 編集完了イベント
        /// </summary>
        public event Action<int> EditCompleted
        {
            // Handlers stored here are invoked with the program index only by DispDataSave, after
            // SaveData has written the program and the file-failure flag is clear; Invoke is
            // called directly, so at least one subscriber must be attached before that path runs.
            add { editCompletedHandler += value; }
            remove { editCompletedHandler -= value; }
        }

        /// <summary>
        /// 言葉を編集
        /// </summary>
        private EditStepForm editStepForm = new EditStepForm();

        /// <summary>
        /// ストリーミング出力
        /// </summary>
        private StreamingOutputForm sof = new StreamingOutputForm();

        /// <summary>
        /// DataBanker参照用
        /// </summary>
        private DataBanker context = DataBanker.GetInstance();

        /// <summary>
        /// 行番号
        /// </summary>
        private int rownum;

        /// <summary>
        /// ストップウォッチ
        /// </summary>
        private Stopwatch sw = new Stopwatch();

        /// <summary>
        /// pg番号
        /// </summary>
        public int ProgramNumber;

        /// <summary>
        /// 指数
        /// </summary>
        private int Index;

        /// <summary>
        /// ストリーミング出力変数
        /// </summary>
        public int[] StreamingOutputPat = new int[32];

        /// <summary>
        /// 行数
        /// </summary>
        private int rowCount;

        /// <summary>
        /// プレイシステム
        /// </summary>
        private int PlaySystem;

        /// <summary>
        /// タイマー
        /// </summary>
        private System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();

        /// <summary>
        /// ストリーム
        /// </summary>
        private System.Windows.Forms.Timer SdTimer = new System.Windows.Forms.Timer();

        /// <summary>
        /// ブジー行番号
        /// </summary>
        private int rowSoundlist = -1;

        /// <summary>
        /// ツール設定情報
        /// </summary>
        private ToolSetting ts = ToolSetting.instance;

        /// <summary>
        /// 編集プログラムフォーム
        /// </summary>
        public EditProgramForm()
        {
            // InitializeComponent must run first because it creates every control that
            // InitialDisplay clears and fills; reversing the two calls would dereference controls
            // that do not exist yet.
            InitializeComponent();
            InitialDisplay();

            // Single full-row selection matters later: the sound-source save and change-check
            // paths read SelectedRows[0] and expect exactly one selected row in dgvSoundlist.
            dgvPlaylist.MultiSelect = false;
            dgvPlaylist.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvSoundlist.MultiSelect = false;
            dgvSoundlist.SelectionMode = DataGridViewSelectionMode.FullRowSelect;

            // The play-method combo is narrowed to 112 pixels when the tool language equals the
            // Japanese setting and kept at 130 otherwise, matching the width the designer gives
            // it.
            if (Settings.Default.JP_LANG == ts.Language)
            {
                cmbPlaySystem.Size = new Size(112, 20);
            }
            else
            {
                cmbPlaySystem.Size = new Size(130, 20);
            }
        }

        /// <summary>
        /// 初期表示処理
        /// </summary>
        public override void InitialDisplay()
        {
            // minTime acts as a counter that lets only every tenth value of i through to the
            // interval list; starting it at 10 makes the very first pass (i = 0) add an entry.
            int minTime = 10;

            lblPgName.Text = string.Empty;
            txtPgName.Text = string.Empty;

            btnDefault.Text = string.Empty;

            lblPlaySystem.Text = string.Empty;
            cmbPlaySystem.Items.Clear();

            lblUpper.Text = string.Empty;
            cmbUpper.Items.Clear();
            lblMiddle.Text = string.Empty;
            cmbLower.Items.Clear();
            chkBusyDInterval.Text = string.Empty;

            lblStep.Text = string.Empty;
            lblStep.ForeColor = Color.White;
            btnSentBack.Text = string.Empty;
            btnPlayback.Text = string.Empty;
            btnPlayback.IsPlaying = false;
            btnFastForward.Text = string.Empty;

            lblPlayTime.Text = string.Empty;
            lblPlayTime.ForeColor = Color.White;
            lblTime.Text = string.Empty;
            lblTime.ForeColor = Color.White;
            btnEdit.Text = string.Empty;

            lblPriority.Text = string.Empty;
            cmbPriority.Items.Clear();

            lblOutput.Text = string.Empty;
            chkOutput1.Text = string.Empty;
            chkOutput2.Text = string.Empty;

            lblVolume.Text = string.Empty;
            lbldB.Text = string.Empty;
            // Minimum and Maximum are set before Value because NumericUpDown rejects a Value
            // outside its current range; 8 must fall inside 0 to 10 when assigned.
            UdVolume.Minimum = 0;
            UdVolume.Maximum = 10;
            UdVolume.Value = 8;
            chkVolume.Text = string.Empty;

            lblBusyPg.Text = string.Empty;
            lblBusyPg1.Text = string.Empty;
            chkBusyPg1.Text = string.Empty;
            lblBusyPg2.Text = string.Empty;
            chkBusyPg2.Text = string.Empty;
            lblBusyPg3.Text = string.Empty;
            chkBusyPg3.Text = string.Empty;
            lblBusyPg4.Text = string.Empty;
            chkBusyPg4.Text = string.Empty;
            lblBusyPg5.Text = string.Empty;
            chkBusyPg5.Text = string.Empty;
            lblBusyPg6.Text = string.Empty;
            chkBusyPg6.Text = string.Empty;
            lblBusyPg7.Text = string.Empty;
            chkBusyPg7.Text = string.Empty;
            lblBusyPg8.Text = string.Empty;
            chkBusyPg8.Text = string.Empty;

            lblSoundSource.Text = string.Empty;

            btnSave.Text = string.Empty;
            btnSave.Image = Resources.save;


            lblPgName.Text = Resource.INF_00062;  // "プログラム名："

            // 設定を標準に戻す
            btnDefault.Text = Resource.INF_00067; // "設定を標準に戻す"

            // プレイ方式一覧
            lblPlaySystem.Text = Resource.INF_00063; // "プレイ方式："
            // The item order fixes the play-method numbers: index 0 to 3 is written straight into
            // EvPrg.PlayMethod by SaveData, and SetData and Playback_System switch on the same 0
            // to 3 values.
            cmbPlaySystem.Items.Add(Resource.INF_00083);  // "単語リピート"
            cmbPlaySystem.Items.Add(Resource.INF_00084);  // "単語シーケンス"
            cmbPlaySystem.Items.Add(Resource.INF_00085);  // "フルリピート"
            cmbPlaySystem.Items.Add(Resource.INF_00086);  // チャイム
            cmbPlaySystem.DropDownStyle = ComboBoxStyle.DropDownList;
            // Index 0 is only a starting state; DispDataSet later selects the stored method
            // through the per-method setup routines.
            cmbPlaySystem.SelectedIndex = 0;

            // 繰り返し回数(上)
            lblUpper.Text = Resource.INF_00366;  // "繰り返し回数："
            // The repeat-count list is the unlimited item followed by 0 to 127 times, 129 items in
            // all, so item index n stands for a count of n - 1; CheckData relies on that offset
            // when it compares RepeatNum with SelectedIndex - 1.
            cmbUpper.Items.Add(Resource.INF_00369);   // "無制限"
            for (int i = 0; i < 128; i++)
                cmbUpper.Items.Add(i + Resource.INF_00372);  // "回"

            cmbUpper.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbUpper.SelectedIndex = 0;

            // 繰り返し再生時間隔(中)
            lblMiddle.Text = Resource.INF_00368;  // "繰り返し時間隔："
            // Tracing the counter: i = 0 adds 0 seconds and resets minTime, which then counts up
            // and reaches 10 again at i = 10, 20, 30, 40 and 50, so exactly six second items (0,
            // 10, 20, 30, 40, 50) are added from 51 passes.
            for (int i = 0; i < 51; i++)
            {
                if (minTime == 10)
                {
                    cmbLower.Items.Add(i + Resource.INF_00245); // "秒"
                    minTime = 0;
                }
                minTime++;
            }

            // After the six second items come 1 to 99 minutes, giving 105 interval items;
            // ProgramPlay rebuilds the same list and later maps stored values of up to 5940
            // seconds (99 minutes) back onto it.
            for (int i = 1; i < 100; i++)
                cmbLower.Items.Add(i + Resource.INF_00244);  // "分"

            cmbLower.SelectedIndex = 0;
            cmbLower.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbLower.SelectedIndex = 0;
            chkBusyDInterval.Text = Resource.INF_00362;          // "繰り返し時はBUSYを有効にする"
            chkBusyDInterval.Checked = true;

            // ステップ
            lblStep.Text = Resource.INF_00068;   // "ステップ"
            btnSentBack.Image = Resources.ReturnStep; //send
            btnPlayback.Image = Resources.Playback;//ok
            btnFastForward.Image = Resources.StepAdvance; //fast
            // The back and forward buttons only make sense while a playlist is playing;
            // btnPlayback_Click enables them and WavStop and stepPlayStop disable them again.
            btnSentBack.Enabled = false;
            btnFastForward.Enabled = false;

            // 演奏時間
            lblPlayTime.Text = Resource.INF_00395;    // "演奏時間"
            btnEdit.Text = Resource.INF_00070;        // "編集"

            // 優先度
            lblPriority.Text = Resource.INF_00073;    // "優先度："
            // Seven priority items; SaveData stores SelectedIndex + 2, so the list covers stored
            // priorities 2 through 8, and the load routines map Priority - 2 back to an index.
            cmbPriority.Items.Add(Resource.INF_00088);
            cmbPriority.Items.Add(Resource.INF_00357);
            cmbPriority.Items.Add(Resource.INF_00358);
            cmbPriority.Items.Add(Resource.INF_00359);
            cmbPriority.Items.Add(Resource.INF_00360);
            cmbPriority.Items.Add(Resource.INF_00361);
            cmbPriority.Items.Add(Resource.INF_00089);
            cmbPriority.DropDownStyle = ComboBoxStyle.DropDownList;
            // Index 2 corresponds to a stored priority of 4, the same fallback the load routines
            // use when a stored priority lies outside 2 to 8.
            cmbPriority.SelectedIndex = 2;

            // 出力選択
            lblOutput.Text = Resource.INF_00074;    // "出力選択："
            chkOutput1.Text = Resource.INF_00075;   // "ライン出力　1"
            chkOutput2.Text = Resource.INF_00077;   // "ライン出力　2"

            lblVolume.Text = Resource.INF_00080;    // "Volume"
            UdVolume.Value = 8;
            chkVolume.Text = Resource.INF_00081;    // "AGC出力ON"

            lblBusyPg.Text = Resource.INF_00082;    // "ブジーの設定："
            // The eight labels number the busy ports 1 to 8, which correspond to BusyPattern
            // positions 0 to 7 and to ErrBusyPattern positions 0 to 7 in DispBusyErr.
            lblBusyPg1.Text = "1";
            lblBusyPg2.Text = "2";
            lblBusyPg3.Text = "3";
            lblBusyPg4.Text = "4";
            lblBusyPg5.Text = "5";
            lblBusyPg6.Text = "6";
            lblBusyPg7.Text = "7";
            lblBusyPg8.Text = "8";

            //保存
            btnSave.Text = " " + Resource.INF_00101;     // "保存"

            // The sound-source caption starts hidden; SoundSourceHeader shows it for the
            // sound-source methods and GridHeader hides it again for the step methods.
            lblSoundSource.Text = Resource.INF_00092; // "収録音番："
            lblSoundSource.Visible = false;

            // PlaySystem caches the active play method (0 to 3) for code that cannot read the
            // combo directly, such as GridDetailView, Time_Calculation and the sound-list click
            // handler.
            PlaySystem = 0;

            // プレイミュージックグリッド作成

            GridHeader();

            //ストリーミング出力初期化
            for (int i = 0; i < StreamingOutputPat.Length; i++)
            {
                // The 32-entry pattern starts cleared; the per-method load routines overwrite it
                // from EvPrg.StreamPattern, and SaveData copies it back.
                StreamingOutputPat[i] = 0;
            }
        }

        /// <summary>
        /// EditProgramFormロード
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void EditProgramForm_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// プレイミュージックヘッダー
        /// </summary>
        private void GridHeader()
        {
            // 初期化
            dgvPlaylist.DataSource = null;
            // Unbinding the data source before clearing the columns lets the column set be rebuilt
            // from scratch; GridHeader runs again on every switch to a step method, so old columns
            // and rows never accumulate.
            dgvPlaylist.Columns.Clear();

            // ヘッダー非表示
            lblSoundSource.Visible = false;
            // The playlist is resized on every rebuild, so the designer's 179-pixel height is
            // replaced by 191.
            dgvPlaylist.Size = new Size(660, 191);

            // 各コラムの作成
            DataGridViewImageColumn img = new DataGridViewImageColumn();
            img.ValuesAreIcons = false;
            img.DefaultCellStyle.NullValue = null;
            DataGridViewTextBoxColumn sub = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn title = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn time = new DataGridViewTextBoxColumn();
            DataGridViewCheckBoxColumn silent = new DataGridViewCheckBoxColumn();
            DataGridViewTextBoxColumn con = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn ms = new DataGridViewTextBoxColumn();
            DataGridViewCheckBoxColumn play = new DataGridViewCheckBoxColumn();
            DataGridViewTextBoxColumn pro = new DataGridViewTextBoxColumn();

            // Column layout by index, used throughout the file: 0 speaker icon, 1 five-digit step
            // number or the silent marker, 2 comment, 3 display time, 4 a bool always set false, 5
            // duration in milliseconds, 6 directory, 7 true for silent steps, 8 sound file name.
            // WavPlay, Time_Calculation, checkStepWord and the refresh handler all address cells
            // by these numbers, so the order of the Add calls must not change.
            sub.Name = Resource.INF_00071; // "番号"
            img.Width = 30;
            title.Name = Resource.INF_00072; // "コメント"
            time.Name = Resource.INF_00069; // "時間"
            sub.Width = 80;
            title.Width = 450;
            time.Width = 100;
            silent.Visible = false;    // サイレント状態
            ms.Visible = false;        // ミリ秒
            con.Visible = false;        // 内容
            dgvPlaylist.Columns.Add(img);
            dgvPlaylist.Columns.Add(sub);
            dgvPlaylist.Columns.Add(title);
            dgvPlaylist.Columns.Add(time);
            dgvPlaylist.Columns.Add(silent);
            dgvPlaylist.Columns.Add(ms);
            dgvPlaylist.Columns.Add(con);
            dgvPlaylist.Columns.Add(play);
            dgvPlaylist.Columns.Add(pro);

            // Only the icon, number, comment and time columns are shown; columns 4 to 8 carry data
            // for playback and time totals without being displayed.
            dgvPlaylist.Columns[4].Visible = false;
            dgvPlaylist.Columns[5].Visible = false;
            dgvPlaylist.Columns[6].Visible = false;
            dgvPlaylist.Columns[7].Visible = false;
            dgvPlaylist.Columns[8].Visible = false;

            // Freezing columns 0 to 7 keeps them from scrolling horizontally, so the icon and the
            // step information stay in view together.
            dgvPlaylist.Columns[0].Frozen = true;// 列固定
            dgvPlaylist.Columns[1].Frozen = true;// 列固定
            dgvPlaylist.Columns[2].Frozen = true;// 列固定
            dgvPlaylist.Columns[3].Frozen = true;// 列固定
            dgvPlaylist.Columns[4].Frozen = true;
            dgvPlaylist.Columns[5].Frozen = true;
            dgvPlaylist.Columns[6].Frozen = true;
            dgvPlaylist.Columns[7].Frozen = true;

            dgvPlaylist.AllowUserToAddRows = false;

            foreach (DataGridViewColumn col in dgvPlaylist.Columns)
            {
                col.SortMode = DataGridViewColumnSortMode.NotSortable;
            }
            dgvPlaylist.ReadOnly = true;

            //　ヘッダーの背景色
            dgvPlaylist.EnableHeadersVisualStyles = false;
            dgvPlaylist.ColumnHeadersDefaultCellStyle.BackColor = Identification.COLOR_DGV_HEADER;

            // ヘッダーの高さを自動調整
            dgvPlaylist.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.EnableResizing;
            // The designer set AutoSize, under which an assigned ColumnHeadersHeight does not
            // hold; switching to EnableResizing first lets the height of 21 take effect before
            // resizing is disabled at the end of the method.
            dgvPlaylist.ColumnHeadersHeight = 21;

            // 追加を禁止する
            dgvPlaylist.ReadOnly = true;

            // 選択行の背景色
            dgvPlaylist.RowsDefaultCellStyle.BackColor = Color.White;
            // Selected rows use the shared highlight color with black text, the same colors
            // CellEnter applies by hand to the sound list.
            dgvPlaylist.RowsDefaultCellStyle.SelectionBackColor = Identification.COLOR_MELDARIA_DGV;
            dgvPlaylist.RowsDefaultCellStyle.SelectionForeColor = Color.Black;

            // ヘッダーの高さを自動調整
            dgvPlaylist.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
        }
        /// <summary>
        /// サウンドソースヘッダー
        /// </summary>
        private void SoundSourceHeader()
        {
            // Only the caption is shown here; the sound-list columns themselves are built by
            // SoundSourceGrid through GridDetailView.
            lblSoundSource.Visible = true;
        }

        /// <summary>
        /// Programダイアログ表示処理
        /// </summary>
        /// <param name="option"></param>
        public override void DispDataSet(bool option = false)
        {
            // When called from a worker thread, the call is marshalled onto the UI thread with the
            // same option, because the method touches controls.
            if (this.InvokeRequired)
            {
                this.Invoke(new Action<bool>(DispDataSet), new object[] { option });
            }
            else
            {
                // ProgramNumber must be set by the caller before this runs; it is copied into
                // Index, which every load, save, compare and busy-error routine uses to address
                // ProjectConfig.Instance.EvPrg.
                Index = this.ProgramNumber;

                EvPrg evPrg = ProjectConfig.Instance.EvPrg[Index];
                SetData(evPrg);
            }
        }

        /// <summary>
        /// Programformのデータセット
        /// </summary>
        /// <param name="evPrg"></param>
        private void SetData(EvPrg evPrg)
        {
            // Layout is suspended while the method routine rebuilds combos, visibility and grids,
            // so the form lays out once at ResumeLayout instead of after every change.
            this.SuspendLayout();
            ArticleInfo article = ProjectConfig.Instance.ArticleInfo;

            //再生方式
            switch (evPrg.PlayMethod)
            {
                // An unset method (-1) is shown as the first method; a stored value outside -1 to
                // 3 matches no case, so none of the controls are reloaded.
                case -1: //未設定
                case 0://単語リピート
                    PlaySystem = 0;
                    ProgramPlay(evPrg);
                    break;
                case 1://単語シーケンス
                    PlaySystem = 1;
                    StepPlayback(evPrg);
                    break;
                case 2://全収録単語リピート
                    PlaySystem = 2;
                    FullPlay(evPrg);
                    break;
                case 3://チャイム
                    PlaySystem = 3;
                    ChimePlay(evPrg);
                    break;
            }
            this.ResumeLayout();
        }
        /// <summary>
        /// グリッドの詳細ビュー
        /// </summary>
        /// <param name="evPrg"></param>
        private void GridDetailView(EvPrg evPrg)
        {
            try
            {
                // Methods 0 and 1 use the step playlist; every other value goes to the sound-list
                // grid, which is why PlaySystem must be set before this is called.
                if (PlaySystem == 0 || PlaySystem == 1)
                {
                    StepGrid(evPrg);
                }
                else
                {
                    SoundSourceGrid(evPrg);
                }
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// ステップ時の再生
        /// </summary>
        /// <param name="evPrg"></param>
        private void StepGrid(EvPrg evPrg)
        {
            try
            {
                // The step table belongs to the step editor dialog's data set and is shared with
                // it; clearing it here means the dialog, SaveData and CheckData all see the
                // program being loaded rather than any earlier one.
                dgvPlaylist.Rows.Clear();

                DataTable stepData = editStepForm.stepDataSet.StepData;
                stepData.Clear();

                int Space = 0;
                // Exactly 128 grid rows and 128 table rows are created, one per stored step, so
                // table row r always corresponds to grid row r and to EvPrgStep[r].
                for (int i = 0; i < 128; i++)
                {
                    DataRow newRow = stepData.NewRow();
                    dgvPlaylist.Rows.Add();
                    dgvPlaylist.Rows[i].Cells[0].Value = null;
                    if (128 > i)
                    {
                        // Type 1 is a recorded word, -1 an unset step, and any other value, 0
                        // included, falls to the default branch and is shown as silence.
                        int type = evPrg.EvPrgStep[i].Type;

                        switch (type)
                        {
                            // 0:サイレント状態
                            // 1:言葉番号
                            case 1:// 1:言葉番号
                                {
                                    dgvPlaylist.Rows[i].Cells[7].Value = false;
                                    int wordNum = evPrg.EvPrgStep[i].CNum;
                                    WordObject wordObj = ProjectConfig.Instance.WordObject[wordNum];
                                    // Word numbers are stored zero-based and shown one-based with
                                    // five digits: CNum 41 displays as 00042, and SaveData turns
                                    // the parsed 42 back into 41.
                                    dgvPlaylist.Rows[i].Cells[1].Value = string.Format("{0:D5}", wordNum + 1);
                                    newRow["type"] = string.Format("{0:D5}", wordNum + 1);
                                    dgvPlaylist.Rows[i].Cells[2].Value = wordObj.EvCmt;
                                    newRow["content"] = wordObj.EvCmt;
                                    newRow["progamName"] = wordObj.Evwrd;

                                    TimeSpan playtime;
                                    // A word whose comment and file name are both empty gets a
                                    // fixed 500 ms duration instead of its recorded playtime.
                                    if (wordObj.EvCmt == string.Empty && wordObj.Evwrd == string.Empty)
                                    {
                                        playtime = new TimeSpan(0, 0, 0, 0, 500);

                                    }
                                    else
                                    {
                                        playtime = wordObj.Playtime;
                                    }
                                    // Hours come from TotalHours rather than the Hours component,
                                    // so a duration over a day still prints as a growing hour
                                    // count; 90 minutes gives 01:30:00.
                                    int HH = (int)(Math.Floor(playtime.TotalHours));
                                    dgvPlaylist.Rows[i].Cells[3].Value = string.Format("{0:D2}", HH)
                                                               + ":" + string.Format("{0:D2}", playtime.Minutes)
                                                               + ":" + string.Format("{0:D2}", playtime.Seconds);
                                    dgvPlaylist.Rows[i].Cells[4].Value = false;
                                    // The millisecond duration is stored twice: the grid cell
                                    // feeds the playback timer and Time_Calculation, and the
                                    // table's playtime column is what SaveData and CheckData read.
                                    dgvPlaylist.Rows[i].Cells[5].Value = playtime.TotalMilliseconds;
                                    newRow["playtime"] = playtime.TotalMilliseconds;
                                    dgvPlaylist.Rows[i].Cells[6].Value = wordObj.Evdirectory;
                                    newRow["Directory"] = wordObj.Evdirectory;
                                    dgvPlaylist.Rows[i].Cells[8].Value = wordObj.Evwrd;

                                    break;
                                }

                            default:// 0:サイレント状態
                                {
                                    // Silent steps are marked by the slash resource string in the
                                    // number column; SaveData and CheckData recognize silence by
                                    // comparing the table's type column with that same string.
                                    dgvPlaylist.Rows[i].Cells[1].Value = Resource.INF_00094;  // "／"
                                    dgvPlaylist.Rows[i].Cells[7].Value = true;
                                    newRow["type"] = Resource.INF_00094;  // "／"

                                    int silentTime = evPrg.EvPrgStep[i].SilentTime;

                                    // SilentTime is held in tenths of a second: a stored 25 is
                                    // shown as 2.5 followed by the seconds unit.
                                    newRow["content"] = ((double)silentTime / 10) + Resource.INF_00245;    // "秒"
                                    newRow["progamName"] = "";
                                    dgvPlaylist.Rows[i].Cells[2].Value = string.Format("{0}{1}", (double)silentTime / 10, Resource.INF_00245);   // "秒"

                                    // The same tenths become whole seconds plus 100 ms per
                                    // remaining tenth: 25 gives 2 seconds and 500 ms, shown as
                                    // 00:00:02.500 with a 2500 ms duration, and SaveData divides
                                    // 2500 by 100 to get 25 back.
                                    TimeSpan playtime = new TimeSpan(0, 0, 0,
                                        (silentTime / 10), (silentTime % 10) * 100);
                                    int HH = (int)(Math.Floor(playtime.TotalHours));
                                    // サイレント状態時間
                                    dgvPlaylist.Rows[i].Cells[3].Value = string.Format("{0:D2}", HH)
                                                                 + ":" + string.Format("{0:D2}", playtime.Minutes)
                                                                 + ":" + string.Format("{0:D2}", playtime.Seconds)
                                                                 + "." + string.Format("{0:D3}", playtime.Milliseconds);
                                    dgvPlaylist.Rows[i].Cells[4].Value = false;
                                    dgvPlaylist.Rows[i].Cells[5].Value = playtime.TotalMilliseconds;
                                    newRow["playtime"] = playtime.TotalMilliseconds;
                                    // サイレント状態の場合はPathなし
                                    dgvPlaylist.Rows[i].Cells[6].Value = "";
                                    newRow["Directory"] = "";
                                    break;
                                }
                            // Unset steps are blank rows with a duration of -1, so
                            // Time_Calculation (blank comment and file) and WavPlay (blank number)
                            // skip them; Space counts them.
                            case -1:// 未設定
                                {
                                    dgvPlaylist.Rows[i].Cells[1].Value = string.Empty;
                                    dgvPlaylist.Rows[i].Cells[2].Value = string.Empty;
                                    dgvPlaylist.Rows[i].Cells[3].Value = string.Empty;
                                    dgvPlaylist.Rows[i].Cells[4].Value = false;
                                    dgvPlaylist.Rows[i].Cells[5].Value = -1;
                                    dgvPlaylist.Rows[i].Cells[6].Value = string.Empty;
                                    dgvPlaylist.Rows[i].Cells[7].Value = false;

                                    Space++;
                                    break;
                                }
                        }
                    }
                    else
                    {
                        dgvPlaylist.Rows[i].Cells[1].Value = string.Empty;
                        dgvPlaylist.Rows[i].Cells[2].Value = string.Empty;
                        dgvPlaylist.Rows[i].Cells[3].Value = string.Empty;
                        dgvPlaylist.Rows[i].Cells[4].Value = false;
                        dgvPlaylist.Rows[i].Cells[5].Value = -1;
                        dgvPlaylist.Rows[i].Cells[6].Value = string.Empty;
                        dgvPlaylist.Rows[i].Cells[7].Value = false;
                    }
                    // Every iteration adds a table row, including unset steps whose row gets no
                    // values, so the table stays aligned one-to-one with the grid.
                    stepData.Rows.Add(newRow);
                }
                dgvPlaylist.CellClick += new DataGridViewCellEventHandler(StepGrid_CellClick);
                // AcceptChanges marks the freshly loaded rows as unchanged in the shared table.
                stepData.AcceptChanges();
                Time_Calculation();

                //全行が空白のときPBボタン無効
                if (Space == 128)
                {
                    // When all 128 steps are unset there is nothing to play, so the play button is
                    // disabled; any real step re-enables it.
                    btnPlayback.Enabled = false;
                }
                else
                {
                    btnPlayback.Enabled = true;
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// ブジーソースの場合の再生
        /// </summary>
        /// <param name="evPrg"></param>
        private void SoundSourceGrid(EvPrg evPrg)
        {
            try
            {
                // The previous columns and all three event handlers are removed before rebinding,
                // so the cell events do not fire against a half-built grid and are not attached
                // twice when the grid is rebuilt.
                dgvSoundlist.Columns.Clear();

                dgvSoundlist.CellEnter -= new DataGridViewCellEventHandler(CellEnter);
                dgvSoundlist.CellLeave -= new DataGridViewCellEventHandler(CellLeave);
                dgvSoundlist.CellClick -= new DataGridViewCellEventHandler(dataGridView_CellClick);

                dgvSoundlist.DataSource = null;

                // The bound table has eight columns; an image column is inserted at position 0
                // afterwards, so table column n appears as grid column n + 1, giving the same
                // layout as the playlist (grid 4 playing flag, 5 milliseconds, 6 directory, 8 file
                // name).
                DataTable newData = new DataTable();

                // 列定義
                newData.Columns.Add(Resource.INF_00045, typeof(string));
                newData.Columns.Add(Resource.INF_00048, typeof(string));
                newData.Columns.Add(Resource.INF_00069, typeof(string));
                newData.Columns.Add("", typeof(bool));
                newData.Columns.Add("", typeof(string));
                newData.Columns.Add("", typeof(string));
                newData.Columns.Add("", typeof(bool));
                newData.Columns.Add("", typeof(string));

                ProjectConfig Obj = ProjectConfig.Instance;
                // Every word slot gets a row, recorded or not, so grid row i always stands for
                // word index i; the full-repeat save path stores the selected row index directly
                // as CNum because of this.
                for (int i = 0; i < Obj.WordObject.LongLength; i++)
                {
                    DataRow newRow = newData.NewRow();

                    if (!string.IsNullOrEmpty(Obj.WordObject[i].Evwrd))
                    {
                        newRow[0] = string.Format("{0:D5}", i + 1);
                        newRow[1] = Obj.WordObject[i].EvCmt;

                        TimeSpan playtime = Obj.WordObject[i].Playtime;
                        int HH = (int)(Math.Floor(playtime.TotalHours));

                        newRow[2] = string.Format("{0:D2}", HH) + ":"
                               + string.Format("{0:D2}", playtime.Minutes) + ":"
                               + string.Format("{0:D2}", playtime.Seconds);
                        newRow[3] = false;
                        // The duration is stored as whole milliseconds; the preview click handler
                        // parses it as the auto-stop interval.
                        newRow[4] = (int)Obj.WordObject[i].Playtime.TotalMilliseconds;
                        newRow[5] = Obj.WordObject[i].Evdirectory;
                        newRow[6] = false;
                        newRow[7] = Obj.WordObject[i].Evwrd;
                    }
                    else
                    {
                        // An empty slot still shows its number but has an empty file name in grid
                        // column 8, which the click, enter and leave handlers test before doing
                        // anything.
                        newRow[0] = string.Format("{0:D5}", i + 1);
                        newRow[1] = string.Empty;
                        newRow[2] = string.Empty;
                        newRow[3] = false;
                        newRow[4] = string.Empty;
                        newRow[5] = string.Empty;
                        newRow[6] = false;
                        newRow[7] = string.Empty;
                    }
                    newData.Rows.Add(newRow);
                }
                dgvSoundlist.DataSource = newData;

                // The stored first step selects the initial row; an unset CNum of -1 falls back to
                // the first row.
                int selNum = evPrg.EvPrgStep[0].CNum;
                if (selNum < 0) selNum = 0;
                dgvSoundlist.Rows[selNum].Selected = true;

                // 各コラムの作成
                DataGridViewImageColumn img = new DataGridViewImageColumn();
                img.ValuesAreIcons = false;
                img.DefaultCellStyle.NullValue = null;

                // The icon column is added after binding so it is not part of the data table; its
                // cells hold the audition or stop image set by the preview handlers.
                dgvSoundlist.Columns.Insert(0, img);

                dgvSoundlist.Columns[0].Width = 30;
                dgvSoundlist.Columns[1].Width = 80;
                dgvSoundlist.Columns[2].Width = 320;
                dgvSoundlist.Columns[3].Width = 90;
                dgvSoundlist.Columns[4].Visible = false;
                dgvSoundlist.Columns[5].Visible = false;
                dgvSoundlist.Columns[6].Visible = false;
                dgvSoundlist.Columns[7].Visible = false;
                dgvSoundlist.Columns[8].Visible = false;

                dgvSoundlist.Columns[0].Frozen = true;
                dgvSoundlist.Columns[1].Frozen = true;
                dgvSoundlist.Columns[2].Frozen = true;
                dgvSoundlist.Columns[3].Frozen = true;

                dgvSoundlist.AllowUserToAddRows = false;

                foreach (DataGridViewColumn col in dgvSoundlist.Columns)
                {
                    col.SortMode = DataGridViewColumnSortMode.NotSortable;
                }
                dgvSoundlist.ReadOnly = true;

                //　ヘッダーの背景色
                dgvSoundlist.EnableHeadersVisualStyles = false;
                dgvSoundlist.ColumnHeadersDefaultCellStyle.BackColor = Identification.COLOR_DGV_HEADER;

                // ヘッダーの高さを自動調整
                dgvSoundlist.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.EnableResizing;
                dgvSoundlist.ColumnHeadersHeight = 21;

                // 追加を禁止する
                dgvSoundlist.ReadOnly = true;

                // 選択行の背景色
                dgvSoundlist.RowsDefaultCellStyle.BackColor = Color.White;
                dgvSoundlist.RowsDefaultCellStyle.SelectionBackColor = Identification.COLOR_MELDARIA_DGV;
                dgvSoundlist.RowsDefaultCellStyle.SelectionForeColor = Color.Black;

                // ヘッダーの高さを自動調整
                dgvSoundlist.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;

                // Only a row with a recorded file gets the audition icon and becomes current.
                // CellEnter is called by hand because the handlers are still detached, which also
                // records the row in rowSoundlist and highlights it.
                if (dgvSoundlist.Rows[selNum].Cells[8].Value.ToString() != string.Empty)
                {
                    dgvSoundlist[0, selNum].Value = Resources.icon_btn_audition;
                    dgvSoundlist.CurrentCell = dgvSoundlist[1, selNum];
                    CellEnter(dgvSoundlist, new DataGridViewCellEventArgs(0, selNum));
                }

                // Handlers are attached only once the grid is complete, so the bindings above
                // raise no enter, leave or click events.
                dgvSoundlist.CellClick += new DataGridViewCellEventHandler(dataGridView_CellClick);
                dgvSoundlist.CellEnter += new DataGridViewCellEventHandler(CellEnter);
                dgvSoundlist.CellLeave += new DataGridViewCellEventHandler(CellLeave);
                

            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 登録時のデータ更新処理
        /// </summary>
        /// <param name="save"></param>
        /// <param name="save_flag"></param>
        private void SaveData(EvPrg save, bool save_flag = true)
        {
            // Each method branch copies only the fields that method uses into the target program
            // object; the target is the stored program when saving and a fresh object when
            // copying.
            if (cmbPlaySystem.SelectedIndex == 0)//単語リピート
            {
                save.ProgamName = txtPgName.Text; // プログラム名
                save.PlayMethod = cmbPlaySystem.SelectedIndex; // プレイ方式

                // 繰り返し回数
                if (cmbUpper.SelectedIndex == 0)
                {
                    // The first repeat item means unlimited and is stored as -1, the value
                    // ProgramPlay maps back to that item.
                    save.RepeatNum = -1; //"無制限"
                }
                else
                {
                    // The count is recovered from the item text by removing the times unit: 5
                    // followed by the unit parses as 5.
                    int Rnum = int.Parse(cmbUpper.Text.Replace(Resource.INF_00372, "").ToString());//"回"
                    save.RepeatNum = Rnum;
                }

                // 繰り返し間隔
                int RepeatTime = int.Parse(cmbLower.Text.Replace(Resource.INF_00245, "").Replace(Resource.INF_00244, "").ToString());//"秒","分"
                // RepeatInterval is stored in units of ten seconds: 30 seconds stores 3, and 2
                // minutes stores 2 * 60 / 10 = 12. ProgramPlay multiplies by 10 again when
                // loading.
                if (0 <= cmbLower.Text.IndexOf(Resource.INF_00245))//"秒"
                {
                    save.RepeatInterval = RepeatTime / 10;
                }
                else
                {
                    save.RepeatInterval = (RepeatTime * 60) / 10;
                }

                save.RepeatBusy = chkBusyDInterval.Checked;
                save.Line1 = chkOutput1.Checked;
                save.Line2 = chkOutput2.Checked;
                save.StreamOutput = false;
                // The volume text is parsed without a guard; DispDataSave, SaveCheck and DataSave
                // validate it before reaching here.
                save.Volume = int.Parse(UdVolume.Text);
                save.Agc = chkVolume.Checked;

                // チェックボックスの値を取ってきて
                int i = 0;

                // The eight port check boxes become BusyPattern[0..7] as 0 for unchecked and 1 for
                // checked, the encoding DispBusyErr and CheckData compare against.
                List<bool> Busy = new List<bool>();
                Busy.Add(chkBusyPg1.Checked);
                Busy.Add(chkBusyPg2.Checked);
                Busy.Add(chkBusyPg3.Checked);
                Busy.Add(chkBusyPg4.Checked);
                Busy.Add(chkBusyPg5.Checked);
                Busy.Add(chkBusyPg6.Checked);
                Busy.Add(chkBusyPg7.Checked);
                Busy.Add(chkBusyPg8.Checked);
                foreach (bool value in Busy)
                {
                    if (!value)
                    {
                        save.BusyPattern[i] = 0;
                    }
                    else
                    {
                        save.BusyPattern[i] = 1;
                    }
                    i++;
                }
                // 優先度
                save.Priority = cmbPriority.SelectedIndex + 2;

                // Steps come from the step table shared with the editor dialog, not from the grid;
                // the priority stored above is SelectedIndex + 2, so the seven items map to 2
                // through 8.
                DataTable dataTable = editStepForm.stepDataSet.StepData;
                int rowcont = dataTable.Rows.Count;
                int saveCount = 0;
                for (int r = 0; r < rowcont; r++)
                {
                    int number = 0;
                    string type = dataTable.Rows[r]["type"].ToString();

                    // A silent row is recognized by its slash marker; its millisecond duration
                    // divided by 100 gives tenths of a second, 2500 becoming 25.
                    if (Resource.INF_00094.Equals(dataTable.Rows[r]["type"].ToString())) //"／"
                    {
                        // サイレント状態
                        save.EvPrgStep[saveCount].Type = 0;
                        save.EvPrgStep[saveCount].SilentTime = int.Parse(dataTable.Rows[r]["playtime"].ToString()) / 100;
                        saveCount++;
                    }
                    else if (int.TryParse(dataTable.Rows[r]["type"].ToString(), out number))
                    {
                        // A numeric type is the one-based five-digit word number, so 00042 stores
                        // CNum 41.
                        save.EvPrgStep[saveCount].Type = 1;
                        save.EvPrgStep[saveCount].CNum = number - 1;
                        save.EvPrgStep[saveCount].SilentTime = -1;
                        saveCount++;
                    }
                    else
                    {
                        // A blank row writes unset values at saveCount but does not advance it, so
                        // the next real step overwrites that slot: rows word, blank, silence are
                        // saved as step 0 word and step 1 silence.
                        save.EvPrgStep[saveCount].Type = -1;
                        save.EvPrgStep[saveCount].SilentTime = -1;
                        save.EvPrgStep[saveCount].CNum = -1;
                    }
                }

                // 残りのステップ内容を"空白"に上書き
                for (i = saveCount; i < 128; i++)
                {
                    // Every slot after the last real step is cleared to unset, so steps left from
                    // an earlier, longer program do not survive.
                    save.EvPrgStep[i].Type = -1;
                    save.EvPrgStep[i].SilentTime = -1;
                    save.EvPrgStep[i].CNum = -1;
                }

                //ストリーミング出力
                for (i = 0; i < save.StreamPattern.Length; i++)
                {
                    // After the stream pattern is copied, StepGrid redraws the grid and refills
                    // the shared table from the saved object, so the view shows the packed step
                    // list.
                    save.StreamPattern[i] = StreamingOutputPat[i];
                }

                // グリッドに表示
                StepGrid(save);//ok
            }
            else if (cmbPlaySystem.SelectedIndex == 1)//単語シーケンス
            {
                // The word-sequence branch differs from word repeat only in its timing fields:
                // IntervalTime and IntervalBusy instead of RepeatNum, RepeatInterval and
                // RepeatBusy, and StreamOutput is not touched.
                save.ProgamName = txtPgName.Text; // プログラム名
                save.PlayMethod = cmbPlaySystem.SelectedIndex; // プレイ方式

                // インターバル時間
                if (cmbUpper.SelectedIndex == 0)
                    save.IntervalTime = 0;
                else
                {
                    int HDtime = int.Parse(cmbUpper.Text.Replace(Resource.INF_00245, "").Replace(Resource.INF_00244, "").ToString());//"秒","分"
                    // The item list is none, 10 to 50 seconds and 1 to 99 minutes, stored in
                    // ten-second units: 20 seconds stores 2, 3 minutes stores 18, and the first
                    // item stores 0.
                    if (0 <= cmbUpper.Text.IndexOf(Resource.INF_00245))//"秒"
                    {
                        save.IntervalTime = (HDtime / 10);
                    }
                    else
                    {
                        save.IntervalTime = ((HDtime * 60) / 10);
                    }
                }

                save.IntervalBusy = chkBusyDInterval.Checked;
                save.Line1 = chkOutput1.Checked;
                save.Line2 = chkOutput2.Checked;

                save.Volume = int.Parse(UdVolume.Text);
                save.Agc = chkVolume.Checked;
                // チェックボックスの値を取ってきて
                int i = 0;

                List<bool> Busy = new List<bool>();
                Busy.Add(chkBusyPg1.Checked);
                Busy.Add(chkBusyPg2.Checked);
                Busy.Add(chkBusyPg3.Checked);
                Busy.Add(chkBusyPg4.Checked);
                Busy.Add(chkBusyPg5.Checked);
                Busy.Add(chkBusyPg6.Checked);
                Busy.Add(chkBusyPg7.Checked);
                Busy.Add(chkBusyPg8.Checked);
                foreach (bool value in Busy)
                {
                    if (!value)
                    {
                        save.BusyPattern[i] = 0;
                    }
                    else
                    {
                        save.BusyPattern[i] = 1;
                    }
                    i++;
                }

                // 優先度
                save.Priority = cmbPriority.SelectedIndex + 2;

                DataTable dataTable = editStepForm.stepDataSet.StepData;
                int rowcont = dataTable.Rows.Count;
                int saveCount = 0;
                for (int r = 0; r < rowcont; r++)
                {
                    int number = 0;
                    string type = dataTable.Rows[r]["type"].ToString();
                    if (Resource.INF_00094.Equals(dataTable.Rows[r]["type"].ToString())) //"／"
                    {
                        // サイレント状態
                        save.EvPrgStep[saveCount].Type = 0;
                        save.EvPrgStep[saveCount].SilentTime = int.Parse(dataTable.Rows[r]["playtime"].ToString()) / 100;
                        saveCount++;
                    }
                    else if (int.TryParse(dataTable.Rows[r]["type"].ToString(), out number))
                    {
                        save.EvPrgStep[saveCount].Type = 1;
                        save.EvPrgStep[saveCount].CNum = number - 1;
                        save.EvPrgStep[saveCount].SilentTime = -1;
                        saveCount++;
                    }
                    else
                    {
                        save.EvPrgStep[saveCount].Type = -1;
                        save.EvPrgStep[saveCount].SilentTime = -1;
                        save.EvPrgStep[saveCount].CNum = -1;
                    }
                }

                // 残りのステップ内容を"空白"に上書き
                for (i = saveCount; i < 128; i++)
                {
                    save.EvPrgStep[i].Type = -1;
                    save.EvPrgStep[i].SilentTime = -1;
                    save.EvPrgStep[i].CNum = -1;
                }

                //ストリーミング出力
                for (i = 0; i < save.StreamPattern.Length; i++)
                {
                    save.StreamPattern[i] = StreamingOutputPat[i];
                }

                // グリッドに表示
                StepGrid(save);//ok
            }
            else if (cmbPlaySystem.SelectedIndex == 2)//全収録単語リピート
            {
                // Full repeat keeps no step list of its own; it stores the interval and a single
                // step naming the word selected in the sound list.
                save.ProgamName = txtPgName.Text; // プログラム名
                save.PlayMethod = cmbPlaySystem.SelectedIndex; // プレイ方式

                // 繰り返し間隔
                // 秒数分計算処理
                int PhraseTime = int.Parse(cmbUpper.Text.Replace(Resource.INF_00245, "").Replace(Resource.INF_00244, "").ToString());//"秒","分"
                // Unlike the other methods, this interval is stored as plain seconds, 0 to 5,
                // matching the items FullPlay builds and the raw comparison in CheckData.
                save.IntervalTime = PhraseTime;

                save.IntervalBusy = chkBusyDInterval.Checked;
                save.Line1 = chkOutput1.Checked;
                save.Line2 = chkOutput2.Checked;

                save.Volume = int.Parse(UdVolume.Text);
                save.Agc = chkVolume.Checked;

                // チェックボックスの値を取ってきて
                int i = 0;

                List<bool> Busy = new List<bool>();
                Busy.Add(chkBusyPg1.Checked);
                Busy.Add(chkBusyPg2.Checked);
                Busy.Add(chkBusyPg3.Checked);
                Busy.Add(chkBusyPg4.Checked);
                Busy.Add(chkBusyPg5.Checked);
                Busy.Add(chkBusyPg6.Checked);
                Busy.Add(chkBusyPg7.Checked);
                Busy.Add(chkBusyPg8.Checked);
                foreach (bool value in Busy)
                {
                    if (!value)
                    {
                        save.BusyPattern[i] = 0;
                    }
                    else
                    {
                        save.BusyPattern[i] = 1;
                    }
                    i++;
                }

                // 優先度
                save.Priority = cmbPriority.SelectedIndex + 2;

                // All 128 steps are cleared first, then step 0 is set to the selected sound-list
                // row.
                for (i = 0; i < 128; i++)
                {
                    save.EvPrgStep[i].Type = -1;
                    save.EvPrgStep[i].SilentTime = -1;
                    save.EvPrgStep[i].CNum = -1;
                }
                save.EvPrgStep[0].Type = 1;
                save.EvPrgStep[0].SilentTime = -1;
                // The selected row index is the zero-based word index, because SoundSourceGrid
                // creates one row per word slot in order.
                save.EvPrgStep[0].CNum = dgvSoundlist.SelectedRows[0].Index;

                for (int j = 0; j < save.StreamPattern.Length; j++)
                {
                    save.StreamPattern[j] = StreamingOutputPat[j];
                }
            }
            else if (cmbPlaySystem.SelectedIndex == 3)//チャイム
            {
                // The chime branch has no interval or repeat fields; it stores outputs, volume,
                // busy ports, priority and one step.
                save.ProgamName = txtPgName.Text; // プログラム名
                save.PlayMethod = cmbPlaySystem.SelectedIndex; // プレイ方式

                save.Line1 = chkOutput1.Checked;
                save.Line2 = chkOutput2.Checked;
                save.Volume = int.Parse(UdVolume.Text);
                save.Agc = chkVolume.Checked;

                // チェックボックスの値を取ってきて
                int i = 0;

                List<bool> Busy = new List<bool>();
                Busy.Add(chkBusyPg1.Checked);
                Busy.Add(chkBusyPg2.Checked);
                Busy.Add(chkBusyPg3.Checked);
                Busy.Add(chkBusyPg4.Checked);
                Busy.Add(chkBusyPg5.Checked);
                Busy.Add(chkBusyPg6.Checked);
                Busy.Add(chkBusyPg7.Checked);
                Busy.Add(chkBusyPg8.Checked);
                foreach (bool value in Busy)
                {
                    if (!value)
                    {
                        save.BusyPattern[i] = 0;
                    }
                    else
                    {
                        save.BusyPattern[i] = 1;
                    }
                    i++;
                }

                // 優先度
                save.Priority = cmbPriority.SelectedIndex + 2;

                //　収録音番の取得
                int cnum = 0;
                // The word number is taken from the selected row's number cell: 00007 parses as 7
                // and stores CNum 6; text that does not parse leaves step 0 unset.
                if (int.TryParse(dgvSoundlist.SelectedRows[0].Cells[1].Value.ToString(), out cnum))
                {
                    save.EvPrgStep[0].Type = 1;
                    save.EvPrgStep[0].CNum = cnum - 1;
                    save.EvPrgStep[0].SilentTime = -1;
                }
                else
                {
                    save.EvPrgStep[0].Type = -1;
                    save.EvPrgStep[0].CNum = -1;
                    save.EvPrgStep[0].SilentTime = -1;
                }

                // Steps 1 to 127 are cleared so that a chime program carries exactly one step.
                for (i = 1; i < 128; i++)
                {
                    save.EvPrgStep[i].Type = -1;
                    save.EvPrgStep[i].SilentTime = -1;
                    save.EvPrgStep[i].CNum = -1;
                }

                for (i = 0; i < save.StreamPattern.Length; i++)
                {
                    save.StreamPattern[i] = StreamingOutputPat[i];
                }
            }
            // Copy passes false so that filling a clipboard object never writes the program file.
            if (save_flag)
            {

                // Only the program at Index is written. The outcome goes into the shared flgFileNG
                // flag, which DispDataSave and DataSave read right after this call to stop their
                // save path.
                if (ProjectFileControlManager.WritePrg(ToolSetting.instance.ProjectFolder, this.Index))
                {
                    context["flgFileNG"] = false;
                }
                else
                {
                    context["flgFileNG"] = true;
                    using (Confirm1Dialog cf = new Confirm1Dialog(Resource.MSG_00124, Resource.INF_00332, "", null))
                    {
                        //ファイル書き込みに失敗した場合
                        cf.ShowDialog();
                    }
                }

            }

            // After any save or copy the eight port labels return to the normal color; DataSave
            // repaints them from the error list afterwards through DispBusyErr.
            lblBusyPg1.ForeColor = Identification.COLOR_LBL_BUSY_OK;
            lblBusyPg2.ForeColor = Identification.COLOR_LBL_BUSY_OK;
            lblBusyPg3.ForeColor = Identification.COLOR_LBL_BUSY_OK;
            lblBusyPg4.ForeColor = Identification.COLOR_LBL_BUSY_OK;
            lblBusyPg5.ForeColor = Identification.COLOR_LBL_BUSY_OK;
            lblBusyPg6.ForeColor = Identification.COLOR_LBL_BUSY_OK;
            lblBusyPg7.ForeColor = Identification.COLOR_LBL_BUSY_OK;
            lblBusyPg8.ForeColor = Identification.COLOR_LBL_BUSY_OK;
        }

        /// <summary>
        /// 登録ボタン押下時の処理
        /// </summary>
        /// <param name="option"></param>
        /// <returns></returns>
        public override bool DispDataSave(bool option = false, bool ngPopup = false)
        {
            try
            {
                // A file failure recorded earlier blocks this path entirely: a message is shown
                // and false is returned before anything is compared or saved.
                if (context["flgFileNG"].ToString() == "True")
                {

                    using (Confirm1Dialog cf = new Confirm1Dialog(Resource.MSG_00128, Resource.INF_00332, "", null))
                    {
                        //ファイル存在チェックで端末上に情報が無い場合はEVファイルなし
                        cf.ShowDialog();
                    }
                    return false;
                }

                // Step playback and any sound-list preview are stopped so that reloading or saving
                // does not run under a playing sound.
                stepPlayStop();
                if (cmbPlaySystem.SelectedIndex == 2 || cmbPlaySystem.SelectedIndex == 3)
                {
                    StopSound(dgvSoundlist.CurrentCell.RowIndex);
                }

                //objectを持っていく
                EvPrg evPrg = EV700Manager.DataManagementUnit.ProjectConfig.Instance.EvPrg[Index];

                //"FlgChgSamplingFrequency"がnullでない
                if (context["FlgChgSamplingFrequency"] != null)
                {
                    //初期化処理
                    DispDataSet();
                }
                //FlgChgSamplingFrequencyにnullを入れる
                context["FlgChgSamplingFrequency"] = null;

                // A pending sampling-frequency flag first reloads the form from the stored program
                // and is then cleared. If CheckData finds no difference, true is returned at once
                // with no prompt.
                if (!CheckData())
                {
                    return true;
                }

                // 「本当に登録して良いですか」
                using (var cf = new Confirm3Dialog(Resource.MSG_00019, Resource.INF_00392, Resource.INF_00393, Resource.INF_00095, "", null))
                {
                    // Yes validates and saves, No reloads the stored program and drops the edits
                    // (both end in true), and any other result returns false so the caller can
                    // keep the form open.
                    DialogResult result = cf.ShowDialog();

                    if (result == DialogResult.Yes)
                    {
                        // 入力チェック

                        int d = -1;
                        // Volume must be present and numeric and the name non-empty; each failure
                        // shows its message, appends the field name and returns false without
                        // saving.
                        string message = "\n[ " + Resource.INF_00080 + " ]";
                        if (string.IsNullOrEmpty(UdVolume.Text))
                        {
                            using (Confirm1Dialog cf2 = new Confirm1Dialog(Resource.MSG_00125 + message, Resource.INF_00332, "", null))
                            {
                                cf2.ShowDialog();
                            }
                            return false;
                        }

                        if (!int.TryParse(UdVolume.Text, out d))
                        {
                            using (Confirm1Dialog cf2 = new Confirm1Dialog(Resource.MSG_00112 + message, Resource.INF_00332, "", null))
                            {
                                cf2.ShowDialog();
                            }
                            return false;
                        }

                        message = "\n[ " + Resource.INF_00062 + " ]";
                        if (string.IsNullOrEmpty(txtPgName.Text))
                        {
                            using (Confirm1Dialog cf2 = new Confirm1Dialog(Resource.MSG_00125 + message, Resource.INF_00332, "", null))
                            {
                                cf2.ShowDialog();
                            }
                            return false;
                        }
                        // PlayBusySettingCheck always returns true, so a confirmed and valid edit
                        // always reaches SaveData.
                        if (PlayBusySettingCheck())
                        {
                            // SaveData writes the program file and sets flgFileNG; a failed write
                            // has already shown its own dialog, so false is returned without
                            // notifying listeners.
                            SaveData(evPrg);
                            if (context["flgFileNG"].ToString() == "True")
                            {

                                //ファイル書き込みに失敗した場合
                                return false;

                            }
                            // Listeners get the program index; the program list window's delete
                            // button is then enabled, and a missing device file only produces a
                            // warning without undoing the save.
                            editCompletedHandler.Invoke(Index);

                            ((ProgramForm)WindowsManager.Instance.GetWindow(WINDOW_ID.PROGRAMFORM)).BtnDeleteTrue();
                            if (!ProjectFileControlManager.CheckEvFile(ToolSetting.instance.ProjectFolder + "\\"))
                            {
                                using (Confirm1Dialog cf9 = new Confirm1Dialog(Resource.MSG_00012, Resource.INF_00332, "", null))
                                {
                                    cf9.ShowDialog();
                                }
                            }
                            // 編集完了
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else if (result == DialogResult.No)
                    {
                        // Reloading from the stored program throws away every unsaved change in
                        // the controls.
                        DispDataSet();

                    }
                    else
                        return false;
                }

            }
            catch
            {
                throw;
            }

            return true;
        }

        /// <summary>
        /// チェックして更新の判定
        /// </summary>
        /// <returns>bool</returns>
        public override bool CheckData()
        {
            // Returns true as soon as any control differs from the stored program at Index. Each
            // test is guarded by !flg, so later comparisons are skipped once a difference is
            // found, and only the fields of the selected method are compared.
            int index = Index;
            ProjectConfig Obj = EV700Manager.DataManagementUnit.ProjectConfig.Instance;
            bool flg = false;

            DataTable dataTable;
            dataTable = editStepForm.stepDataSet.StepData;

            if (cmbPlaySystem.SelectedIndex == 0)//単語リピート
            {
                // The method change itself counts as a difference, so switching method without
                // touching anything else still triggers the save prompt.
                if (!flg && !Obj.EvPrg[index].ProgamName.Equals(txtPgName.Text))
                {
                    flg = true;
                }

                if (!flg && Obj.EvPrg[index].PlayMethod != cmbPlaySystem.SelectedIndex)
                {
                    flg = true;
                }

                // Unlimited compares against -1; otherwise the item index minus one is the count,
                // so the 0-times item (index 1) matches a stored RepeatNum of 0.
                if (cmbUpper.Text == Resource.INF_00369)
                {
                    if (!flg && Obj.EvPrg[index].RepeatNum != -1)
                    {
                        flg = true;
                    }
                }
                else if (!flg && Obj.EvPrg[index].RepeatNum != cmbUpper.SelectedIndex - 1)
                {
                    flg = true;
                }

                // The stored ten-second units are scaled back to seconds for comparison: a stored
                // 12 matches 120 seconds, which equals the 2 minute item (2 * 60).
                int trimTime = int.Parse(cmbLower.Text.Replace(Resource.INF_00245, "").Replace(Resource.INF_00244, "").ToString());
                if (0 <= cmbLower.Text.IndexOf(Resource.INF_00245))//"秒"
                {
                    if (!flg && Obj.EvPrg[index].RepeatInterval * 10 != trimTime)
                    {
                        flg = true;
                    }
                }
                else
                {
                    if (!flg && Obj.EvPrg[index].RepeatInterval * 10 != trimTime * 60)
                    {
                        flg = true;
                    }
                }
                if (!flg && Obj.EvPrg[index].RepeatBusy != chkBusyDInterval.Checked)
                {
                    flg = true;
                }

                if (!flg && Obj.EvPrg[index].Line1 != chkOutput1.Checked)
                {
                    flg = true;
                }

                if (!flg && Obj.EvPrg[index].Line2 != chkOutput2.Checked)
                {
                    flg = true;
                }

                // The 32 stream entries are compared one by one until the first difference.
                for (int i = 0; i < Obj.EvPrg[index].StreamPattern.Length; i++)
                {
                    if (flg) break;

                    if (Obj.EvPrg[index].StreamPattern[i] != StreamingOutputPat[i])
                    {
                        flg = true;
                    }
                }

                // An empty volume box is always treated as changed, so the save prompt appears and
                // the validation there reports the missing value.
                if (string.IsNullOrEmpty(UdVolume.Text))
                {
                    flg = true;
                }
                else if (!flg && Obj.EvPrg[index].Volume != int.Parse(UdVolume.Text))
                {
                    flg = true;
                }

                if (!flg && Obj.EvPrg[index].Agc != chkVolume.Checked)
                {
                    flg = true;
                }
                // Each port check box must match BusyPattern exactly as 0 or 1; the first mismatch
                // ends the loop.
                int j = 0;
                foreach (bool value in new List<bool>() { 
                    chkBusyPg1.Checked, 
                    chkBusyPg2.Checked, 
                    chkBusyPg3.Checked, 
                    chkBusyPg4.Checked, 
                    chkBusyPg5.Checked, 
                    chkBusyPg6.Checked, 
                    chkBusyPg7.Checked, 
                    chkBusyPg8.Checked, })
                {
                    if (!value)
                    {
                        if (!flg)
                        {
                            if (Obj.EvPrg[index].BusyPattern[j] != 0)
                            {
                                flg = true;
                                break;
                            }
                        }
                    }
                    else
                    {
                        if (!flg)
                        {
                            if (Obj.EvPrg[index].BusyPattern[j] != 1)
                            {
                                flg = true;
                                break;
                            }
                        }
                    }
                    j++;
                }

                // Table row r is compared with stored step r by position: silence must have type 0
                // and the same tenths, a word must have type 1 and CNum equal to the number minus
                // one. Blank rows are not compared.
                int rowcont = dataTable.Rows.Count;
                for (int r = 0; r < rowcont; r++)
                {
                    int number = 0;

                    if (Resource.INF_00094.Equals(dataTable.Rows[r]["type"].ToString())) //"／"
                    {
                        if (Obj.EvPrg[index].EvPrgStep[r].Type != 0)
                        {
                            flg = true;
                        }
                        if (!flg && Obj.EvPrg[index].EvPrgStep[r].SilentTime != int.Parse(dataTable.Rows[r]["playtime"].ToString()) / 100)
                        {
                            flg = true;
                        }
                    }
                    else if (int.TryParse(dataTable.Rows[r]["type"].ToString(), out number))
                    {
                        if (Obj.EvPrg[index].EvPrgStep[r].Type != 1)
                        {
                            flg = true;
                        }
                        if (!flg && Obj.EvPrg[index].EvPrgStep[r].CNum != number - 1)
                        {
                            flg = true;
                        }
                    }
                }

                // When the table has fewer than 128 rows, the stored step just after its end must
                // be unset; otherwise the stored program holds more steps than the table.
                if (rowcont < 128)
                {
                    if (!flg && Obj.EvPrg[index].EvPrgStep[rowcont].Type != -1)
                    {
                        flg = true;
                    }
                }

                // Priority is compared through the same + 2 offset SaveData uses.
                if (!flg && Obj.EvPrg[index].Priority != cmbPriority.SelectedIndex + 2)
                {
                    flg = true;
                }
            }
            else if (cmbPlaySystem.SelectedIndex == 1)//単語シーケンス
            {
                // The word-sequence checks mirror word repeat but compare IntervalTime and
                // IntervalBusy instead of the repeat fields.
                if (!flg && !Obj.EvPrg[index].ProgamName.Equals(txtPgName.Text))
                {
                    flg = true;
                }

                if (!flg && Obj.EvPrg[index].PlayMethod != cmbPlaySystem.SelectedIndex)
                {
                    flg = true;
                }

                // The no-interval item must match a stored IntervalTime of 0.
                if (cmbUpper.SelectedIndex == 0)
                {
                    if (!flg && Obj.EvPrg[index].IntervalTime != 0)
                    {
                        flg = true;
                    }
                }
                else
                {
                    // Seconds compare directly and minutes times 60 against the stored value times
                    // 10: a stored 18 matches the 3 minute item.
                    int trimTime = int.Parse(cmbUpper.Text.Replace(Resource.INF_00245, "").Replace(Resource.INF_00244, "").ToString());
                    if (0 <= cmbUpper.Text.IndexOf(Resource.INF_00245))//"秒"
                    {
                        if (!flg && Obj.EvPrg[index].IntervalTime * 10 != trimTime)
                        {
                            flg = true;
                        }
                    }
                    else
                    {
                        if (!flg && Obj.EvPrg[index].IntervalTime * 10 != trimTime * 60)
                        {
                            flg = true;
                        }
                    }
                }

                if (!flg && Obj.EvPrg[index].Line1 != chkOutput1.Checked)
                {
                    flg = true;
                }

                if (!flg && Obj.EvPrg[index].Line2 != chkOutput2.Checked)
                {
                    flg = true;
                }

                for (int i = 0; i < Obj.EvPrg[index].StreamPattern.Length; i++)
                {
                    if (flg) break;

                    if (Obj.EvPrg[index].StreamPattern[i] != StreamingOutputPat[i])
                    {
                        flg = true;
                    }
                }

                if (string.IsNullOrEmpty(UdVolume.Text))
                {
                    flg = true;
                }
                else if (!flg && Obj.EvPrg[index].Volume != int.Parse(UdVolume.Text))
                {
                    flg = true;
                }

                if (!flg && Obj.EvPrg[index].Agc != chkVolume.Checked)
                {
                    flg = true;
                }

                if (!flg && Obj.EvPrg[index].IntervalBusy != chkBusyDInterval.Checked)
                {
                    flg = true;
                }

                int j = 0;
                foreach (bool value in new List<bool>() { 
                    chkBusyPg1.Checked, 
                    chkBusyPg2.Checked, 
                    chkBusyPg3.Checked, 
                    chkBusyPg4.Checked, 
                    chkBusyPg5.Checked, 
                    chkBusyPg6.Checked, 
                    chkBusyPg7.Checked, 
                    chkBusyPg8.Checked, })
                {
                    if (!value)
                    {
                        if (!flg)
                        {
                            if (Obj.EvPrg[index].BusyPattern[j] != 0)
                            {
                                flg = true;
                                break;
                            }
                        }
                    }
                    else
                    {
                        if (!flg)
                        {
                            if (Obj.EvPrg[index].BusyPattern[j] != 1)
                            {
                                flg = true;
                                break;
                            }
                        }
                    }
                    j++;
                }

                int rowcont = dataTable.Rows.Count;
                for (int r = 0; r < rowcont; r++)
                {
                    int number = 0;

                    if (Resource.INF_00094.Equals(dataTable.Rows[r]["type"].ToString())) //"／"
                    {
                        if (Obj.EvPrg[index].EvPrgStep[r].Type != 0)
                        {
                            flg = true;
                        }
                        if (!flg && Obj.EvPrg[index].EvPrgStep[r].SilentTime != int.Parse(dataTable.Rows[r]["playtime"].ToString()) / 100)
                        {
                            flg = true;
                        }
                    }
                    else if (int.TryParse(dataTable.Rows[r]["type"].ToString(), out number))
                    {
                        if (Obj.EvPrg[index].EvPrgStep[r].Type != 1)
                        {
                            flg = true;
                        }
                        // CNum + 1 is compared with the displayed number, the same relation as
                        // CNum against number - 1 in the word-repeat branch.
                        if (!flg && Obj.EvPrg[index].EvPrgStep[r].CNum + 1 != number)
                        {
                            flg = true;
                        }
                    }
                }

                if (rowcont < 128)
                {
                    if (!flg && Obj.EvPrg[index].EvPrgStep[rowcont].Type != -1)
                    {
                        flg = true;
                    }
                }

                if (!flg && Obj.EvPrg[index].Priority != cmbPriority.SelectedIndex + 2)
                {
                    flg = true;
                }
            }
            else if (cmbPlaySystem.SelectedIndex == 2)//全収録単語リピート
            {
                // Full repeat compares its raw-second interval and the selected sound-list row
                // index against step 0.
                if (!flg && !Obj.EvPrg[index].ProgamName.Equals(txtPgName.Text))
                {
                    flg = true;
                }

                if (!flg && Obj.EvPrg[index].PlayMethod != cmbPlaySystem.SelectedIndex)
                {
                    flg = true;
                }


                // The interval item text minus its unit is compared directly with the stored
                // seconds, because this method stores plain seconds.
                int trimTime = int.Parse(cmbUpper.Text.Replace(Resource.INF_00245, "").Replace(Resource.INF_00244, "").ToString());
                if (!flg && Obj.EvPrg[index].IntervalTime != trimTime)
                {
                    flg = true;
                }

                if (!flg && Obj.EvPrg[index].IntervalBusy != chkBusyDInterval.Checked)
                {
                    flg = true;
                }

                if (!flg && Obj.EvPrg[index].Line1 != chkOutput1.Checked)
                {
                    flg = true;
                }

                if (!flg && Obj.EvPrg[index].Line2 != chkOutput2.Checked)
                {
                    flg = true;
                }

                for (int i = 0; i < Obj.EvPrg[index].StreamPattern.Length; i++)
                {
                    if (flg) break;

                    if (Obj.EvPrg[index].StreamPattern[i] != StreamingOutputPat[i])
                    {
                        flg = true;
                    }
                }

                if (string.IsNullOrEmpty(UdVolume.Text))
                {
                    flg = true;
                }
                else if (!flg && Obj.EvPrg[index].Volume != int.Parse(UdVolume.Text))
                {
                    flg = true;
                }

                if (!flg && Obj.EvPrg[index].Agc != chkVolume.Checked)
                {
                    flg = true;
                }

                {
                    int j = 0;
                    foreach (bool value in new List<bool>() { 
                    chkBusyPg1.Checked, 
                    chkBusyPg2.Checked, 
                    chkBusyPg3.Checked, 
                    chkBusyPg4.Checked, 
                    chkBusyPg5.Checked, 
                    chkBusyPg6.Checked, 
                    chkBusyPg7.Checked, 
                    chkBusyPg8.Checked, })
                    {
                        if (!value)
                        {
                            if (!flg)
                            {
                                if (Obj.EvPrg[index].BusyPattern[j] != 0)
                                {
                                    flg = true;
                                    break;
                                }
                            }
                        }
                        else
                        {
                            if (!flg)
                            {
                                if (Obj.EvPrg[index].BusyPattern[j] != 1)
                                {
                                    flg = true;
                                    break;
                                }
                            }
                        }
                        j++;
                    }
                }

                if (!flg && Obj.EvPrg[index].Priority != cmbPriority.SelectedIndex + 2)
                {
                    flg = true;
                }
                // The selected row index is the zero-based word index, the value SaveData stores
                // in step 0 for this method.
                if (!flg && Obj.EvPrg[index].EvPrgStep[0].CNum != dgvSoundlist.SelectedRows[0].Index)
                {
                    flg = true;
                }
            }
            else if (cmbPlaySystem.SelectedIndex == 3)//チャイム
            {
                // The chime branch skips interval fields and compares the selected row's word
                // number with step 0.
                if (!flg && !Obj.EvPrg[index].ProgamName.Equals(txtPgName.Text))
                {
                    flg = true;
                }

                if (!flg && Obj.EvPrg[index].PlayMethod != cmbPlaySystem.SelectedIndex)
                {
                    flg = true;
                }

                if (!flg && Obj.EvPrg[index].Line1 != chkOutput1.Checked)
                {
                    flg = true;
                }

                if (!flg && Obj.EvPrg[index].Line2 != chkOutput2.Checked)
                {
                    flg = true;
                }

                for (int i = 0; i < Obj.EvPrg[index].StreamPattern.Length; i++)
                {
                    if (flg) break;

                    if (Obj.EvPrg[index].StreamPattern[i] != StreamingOutputPat[i])
                    {
                        flg = true;
                    }
                }

                if (string.IsNullOrEmpty(UdVolume.Text))
                {
                    flg = true;
                }
                else if (!flg && Obj.EvPrg[index].Volume != int.Parse(UdVolume.Text))
                {
                    flg = true;
                }

                if (!flg && Obj.EvPrg[index].Agc != chkVolume.Checked)
                {
                    flg = true;
                }

                {
                    int j = 0;
                    foreach (bool value in new List<bool>() { 
                    chkBusyPg1.Checked, 
                    chkBusyPg2.Checked, 
                    chkBusyPg3.Checked, 
                    chkBusyPg4.Checked, 
                    chkBusyPg5.Checked, 
                    chkBusyPg6.Checked, 
                    chkBusyPg7.Checked, 
                    chkBusyPg8.Checked, })
                    {
                        if (!value)
                        {
                            if (!flg)
                            {
                                if (Obj.EvPrg[index].BusyPattern[j] != 0)
                                {
                                    flg = true;
                                    break;
                                }
                            }
                        }
                        else
                        {
                            if (!flg)
                            {
                                if (Obj.EvPrg[index].BusyPattern[j] != 1)
                                {
                                    flg = true;
                                    break;
                                }
                            }
                        }
                        j++;
                    }
                }

                {
                    int number = 0;
                    // A number that does not parse is not compared at all, so it does not by
                    // itself register as a change.
                    if (!flg && int.TryParse(dgvSoundlist.SelectedRows[0].Cells[1].Value.ToString(), out number))
                    {
                        if (Obj.EvPrg[index].EvPrgStep[0].CNum != number - 1)
                        {
                            flg = true;
                        }
                    }
                }
                if (!flg && Obj.EvPrg[index].Priority != cmbPriority.SelectedIndex + 2)
                {
                    flg = true;
                }
            }

            // True means the controls hold unsaved changes; DispDataSave only prompts when this is
            // true.
            return flg;
        }
        /// <summary>
        /// プレイリストのセル描画処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvPlaylist_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            // 先頭列の右罫線を消す
            if (e.ColumnIndex == 0)
            {
                // Removing the right border of column 0 drops the line between the speaker icon
                // and the step number.
                e.AdvancedBorderStyle.Right = DataGridViewAdvancedCellBorderStyle.None;
            }
        }

        /// <summary>
        /// ステップのグリッド押下時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void StepGrid_CellClick(object sender, DataGridViewCellEventArgs e)
        {
        }

        //================================================================
        // ツールの機能実装　Method
        //================================================================		
        /// <summary>
        /// 試聴を止める
        /// </summary>
        /// <param name="selectNUm"></param>
        private void StopSound(int selectNUm)
        {
            try
            {
                // Grid column 4 holds the playing flag for a sound-list row; only a row that is
                // playing has its timer, audio and stop icon reset.
                if ((bool)dgvSoundlist.Rows[selectNUm].Cells[4].Value)
                {
                    SdTimer.Stop();
                    EvFileManager.Stop();
                    dgvSoundlist.Rows[selectNUm].Cells[4].Value = false;
                    dgvSoundlist[0, selectNUm].Value = Resources.icon_btn_audition;
                }
            }
            catch
            {

                throw;
            }
        }

        /// <summary>
        /// 試聴タイマー
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void timer_Tick(object sender, EventArgs e)
        {
            // Each tick plays the row at rowCount, which WavPlay already advanced past the row it
            // just started, so ticks walk the playlist one row after another.
            WavPlay(rowCount);
        }

        /// <summary>
        /// CellEnter
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CellEnter(object sender, DataGridViewCellEventArgs e)
        {

            try
            {
                //前の行をクリア
                if (rowSoundlist >= 0 && dgvSoundlist.RowCount > rowSoundlist)//初回以外
                {
                    // The row entered before, tracked in rowSoundlist (-1 before the first entry),
                    // loses its icon; the bounds check covers a grid rebuilt with fewer rows.
                    dgvSoundlist[0, rowSoundlist].Value = null;
                }
                //空欄の場合は何もしない
                if (!string.IsNullOrEmpty(dgvSoundlist.Rows[e.RowIndex].Cells[8].Value.ToString()) && !(bool)dgvSoundlist.Rows[e.RowIndex].Cells[4].Value)
                {
                    // The audition icon appears only on a row that has a recorded file and is not
                    // already playing, since a playing row shows the stop icon.
                    dgvSoundlist[0, e.RowIndex].Value = Resources.icon_btn_audition;
                }

                //グリッド側の行を対象とする
                if (e.RowIndex >= 0)
                {
                    // The entered row is remembered so the next enter can clear its icon, and
                    // every cell is painted with the highlight colors by hand.
                    rowSoundlist = e.RowIndex;
                    for (int i = 0; i < dgvSoundlist.ColumnCount; i++)
                    { 
                        dgvSoundlist.Rows[e.RowIndex].Cells[i].Style.BackColor = Identification.COLOR_MELDARIA_DGV;    // セルの背景色
                        dgvSoundlist.Rows[e.RowIndex].Cells[i].Style.SelectionBackColor = Identification.COLOR_MELDARIA_DGV;    // セルの背景色
                        dgvSoundlist.Rows[e.RowIndex].Cells[i].Style.SelectionForeColor = Color.Black;

                    }
                }
            }
            catch
            {

                throw;
            }
        }
        /// <summary>
        /// CellLeave
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CellLeave(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // 空欄でなければ試聴を止める
                if (!string.IsNullOrEmpty(dgvSoundlist.Rows[e.RowIndex].Cells[8].Value.ToString()))
                {
                    // Leaving a row with a recorded file stops its preview, so at most the current
                    // row plays.
                    StopSound(e.RowIndex);
                }

                if (e.RowIndex >= 0)
                {
                    for (int i = 0; i < dgvSoundlist.ColumnCount; i++)
                    {
                        // Color.Empty removes the per-cell override, so the row falls back to the
                        // grid's default and selection colors.
                        dgvSoundlist.Rows[e.RowIndex].Cells[i].Style.BackColor = Color.Empty;    // セルの背景色
                        dgvSoundlist.Rows[e.RowIndex].Cells[i].Style.SelectionBackColor = Color.Empty;    // セルの背景色
                    }
                }
            }
            catch
            {

                throw;
            }
        }

        /// <summary>
        /// 設定を標準に戻すクリックイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDefault_Click(object sender, EventArgs e)
        {
            // Resets every control to a fixed set of defaults and shows a blank step playlist;
            // nothing is written until the user saves.
            this.SuspendLayout();
            cmbPlaySystem.SelectedIndex = 0;
            // Playback_System(0) loads the stored program's values into the controls as word
            // repeat, and the lines that follow overwrite them with the defaults.
            Playback_System(0);
            txtPgName.Text = string.Empty;
            // Index 1 is the 0-times item, not unlimited (index 0).
            cmbUpper.SelectedIndex = 1;
            cmbLower.SelectedIndex = 0;
            chkBusyDInterval.Checked = true;
            cmbPriority.SelectedIndex = 2;
            // Default outputs: both lines on, volume 8, AGC off, and only busy ports 1 and 2
            // checked.
            chkOutput1.Checked = true;
            chkOutput2.Checked = true;
            UdVolume.Value = 8;
            chkVolume.Checked = false;
            chkBusyPg1.Checked = true;
            chkBusyPg2.Checked = true;
            chkBusyPg3.Checked = false;
            chkBusyPg4.Checked = false;
            chkBusyPg5.Checked = false;
            chkBusyPg6.Checked = false;
            chkBusyPg7.Checked = false;
            chkBusyPg8.Checked = false;
            for (int i = 0; i < sof.StreamingOutputPat.Length; i++)
            {
                // Every stream entry is set to 1, for as many entries as the dialog's own pattern
                // array holds.
                StreamingOutputPat[i] = 1;
            }

            pnlHeader.Visible = true;
            dgvPlaylist.Visible = true;
            dgvSoundlist.Visible = false;

            GridHeader();

            // A freshly constructed program gives the step grid whatever steps a new EvPrg starts
            // with; PlaySystem is 0 here, so GridDetailView takes the step path.
            EvPrg evPrg = new EvPrg();
            GridDetailView(evPrg);
            this.ResumeLayout();
        }

        /// <summary>
        /// 編集ボタンクリック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            // Playback stops before the step editor opens, so no timer advances the grid while the
            // dialog changes the shared step table.
            stepPlayStop();

            // Removing the handler before adding it keeps exactly one subscription on the reused
            // dialog, so the grid rebuilds once per refresh rather than once per time the dialog
            // was opened.
            editStepForm.RefreshEvent -= new EditStepForm.RefreshEventHandler(editStepForm_RefreshEvent);

            if (MainForm.IsSmallWindow())
            {
                editStepForm.StartPosition = FormStartPosition.CenterScreen;
            }
            else
            {
                editStepForm.StartPosition = FormStartPosition.Manual;      // 手動で、位置を決める
                // Outside small-window mode the dialog is placed at a fixed offset (390, 195) from
                // the position stored under X and Y in the shared context.
                editStepForm.Location = new Point((int)context["X"] + 390, (int)context["Y"] + 195);
            }


            //更新イベントを登録
            editStepForm.RefreshEvent += new EditStepForm.RefreshEventHandler(editStepForm_RefreshEvent);
            // The dialog is modal; while open it raises RefreshEvent, which rebuilds the grid from
            // the shared step table.
            editStepForm.ShowDialog();

            // After the dialog closes, a value of 0 under PBONOFF enables the play button and any
            // other value disables it; no value leaves the button as it was.
            if (context["PBONOFF"] != null)
            {
                int playSwitch = (int)context["PBONOFF"];
                switch (playSwitch)
                {
                    case 0:
                        btnPlayback.Enabled = true;
                        break;
                    default:
                        btnPlayback.Enabled = false;
                        break;
                }
            }
        }
        /// <summary>
        /// ステージの更新処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void editStepForm_RefreshEvent(object sender, EventArgs e)
        {
            try
            {
                // Rebuilds the 128 playlist rows from the shared step table: rows below the
                // table's count get its values and the rest stay blank.
                dgvPlaylist.Rows.Clear();
                DataTable stepData = editStepForm.stepDataSet.StepData;
                int count = stepData.Rows.Count;
                for (int i = 0; i < 128; i++)
                {
                    if (i < count)
                    {
                        dgvPlaylist.Rows.Add();
                        dgvPlaylist.Rows[i].Cells[1].Value = stepData.Rows[i]["type"].ToString();
                        dgvPlaylist.Rows[i].Cells[2].Value = stepData.Rows[i]["content"].ToString();
                        // The table's playtime is parsed as whole milliseconds and formatted as
                        // for StepGrid, with hours taken from TotalHours.
                        TimeSpan playtime = new TimeSpan(0, 0, 0, 0, int.Parse(stepData.Rows[i]["playtime"].ToString()));
                        int HH = (int)(Math.Floor(playtime.TotalHours));
                        // Silent rows show milliseconds in the time column and set the silent flag
                        // in column 7; word rows show whole seconds and a false flag.
                        if (Resource.INF_00094.Equals(stepData.Rows[i]["type"].ToString())) //"／"
                        {
                            dgvPlaylist.Rows[i].Cells[3].Value = string.Format("{0:D2}", HH)
                                                         + ":" + string.Format("{0:D2}", playtime.Minutes)
                                                         + ":" + string.Format("{0:D2}", playtime.Seconds)
                                                         + "." + string.Format("{0:D3}", playtime.Milliseconds);
                            dgvPlaylist.Rows[i].Cells[7].Value = true;
                        }
                        else
                        {
                            dgvPlaylist.Rows[i].Cells[3].Value = string.Format("{0:D2}", HH)
                                                         + ":" + string.Format("{0:D2}", playtime.Minutes)
                                                         + ":" + string.Format("{0:D2}", playtime.Seconds);
                            dgvPlaylist.Rows[i].Cells[7].Value = false;

                        }
                        dgvPlaylist.Rows[i].Cells[4].Value = false;
                        dgvPlaylist.Rows[i].Cells[5].Value = int.Parse(stepData.Rows[i]["playtime"].ToString());
                        dgvPlaylist.Rows[i].Cells[6].Value = stepData.Rows[i]["Directory"].ToString();
                        dgvPlaylist.Rows[i].Cells[8].Value = stepData.Rows[i]["progamName"].ToString();
                    }

                    else
                    {
                        // Blank rows fill only columns 0 to 3; columns 4 to 8 stay null, which
                        // Time_Calculation tolerates because the comment test fails first and
                        // skips the rest.
                        dgvPlaylist.Rows.Add();
                        dgvPlaylist.Rows[i].Cells[0].Value = null;
                        dgvPlaylist.Rows[i].Cells[1].Value = string.Empty;
                        dgvPlaylist.Rows[i].Cells[2].Value = string.Empty;
                        dgvPlaylist.Rows[i].Cells[3].Value = string.Empty;
                    }

                }
                // The total time label is recomputed from the rebuilt rows.
                Time_Calculation();
            }
            catch
            {

                throw;
            }
        }

        /// <summary>
        /// ストリーミング出力クリックイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOutput_Click(object sender, EventArgs e)
        {
            // Playback is stopped and the reused output dialog is given exactly one refresh
            // subscription, the same pattern as btnEdit_Click.
            stepPlayStop();

            sof.RefreshEvent -= new StreamingOutputForm.RefreshEventHandler(editStreamingOutput_RefreshEvent);

            if (MainForm.IsSmallWindow())
            {
                sof.StartPosition = FormStartPosition.CenterScreen;
            }
            else
            {
                sof.StartPosition = FormStartPosition.Manual;       // 手動で、位置を決める
                // The dialog is placed at a fixed offset (425, 139) from the stored X and Y
                // position unless the main window is small.
                sof.Location = new Point((int)context["X"] + 425, (int)context["Y"] + 139);
            }

            sof.RefreshEvent += new StreamingOutputForm.RefreshEventHandler(editStreamingOutput_RefreshEvent);

            // The dialog edits its own copy of the pattern; the form's array changes only when the
            // dialog raises RefreshEvent.
            for (int i = 0; i < sof.StreamingOutputPat.Length; i++)
            {
                sof.StreamingOutputPat[i] = StreamingOutputPat[i];
            }

            sof.ShowDialog();
        }

        /// <summary>
        /// ストリーミング出力処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void editStreamingOutput_RefreshEvent(object sender, EventArgs e)
        {
            try
            {
                // The dialog's pattern is copied back entry by entry, so later edits to the
                // dialog's array do not reach the form until the next refresh.
                for (int i = 0; i < StreamingOutputPat.Length; i++)
                {
                    StreamingOutputPat[i] = sof.StreamingOutputPat[i];
                }
            }
            catch
            {

                throw;
            }
        }

        /// <summary>
        /// 下部の保存ボタン押下時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                // The bottom save button stops playback, asks and validates through SaveCheck, and
                // only then runs DataSave.
                stepPlayStop();
                if (SaveCheck())
                    DataSave();
            }
            catch
            {
                throw;
            }

        }

        /// <summary>
        /// 保存ボタン押下時の処理
        /// </summary>
        /// <param name="option"></param>
        /// <returns></returns>
        public override bool SaveCheck(bool option = false)
        {
            // 「本当に登録して良いですか」
            if (!option)
            {
                // With option false the user is asked first, and anything other than OK cancels;
                // option true skips the question and only validates.
                using (ConfirmDialog cf = new ConfirmDialog(Resource.MSG_00044, Resource.INF_00392, Resource.INF_00393, "", null))
                {
                    if (cf.ShowDialog() != DialogResult.OK)
                    {
                        return false;
                    }
                }
            }

            // 入力チェック

            int d = -1;
            string message = "\n[ " + Resource.INF_00080 + " ]";
            // Volume must be present and numeric and the program name non-empty, each failure
            // showing its own message with the field name appended.
            if (string.IsNullOrEmpty(UdVolume.Text))
            {
                using (Confirm1Dialog cf2 = new Confirm1Dialog(Resource.MSG_00125 + message, Resource.INF_00332, "", null))
                    cf2.ShowDialog();
                return false;
            }

            if (!int.TryParse(UdVolume.Text, out d))
            {
                using (Confirm1Dialog cf2 = new Confirm1Dialog(Resource.MSG_00112 + message, Resource.INF_00332, "", null))
                    cf2.ShowDialog();
                return false;
            }

            message = "\n[ " + Resource.INF_00062 + " ]";
            if (string.IsNullOrEmpty(txtPgName.Text))
            {
                using (Confirm1Dialog cf2 = new Confirm1Dialog(Resource.MSG_00125 + message, Resource.INF_00332, "", null))
                    cf2.ShowDialog();
                return false;
            }

            // The step methods also require every numbered row to name a sound file; the
            // sound-source methods skip this check.
            if (cmbPlaySystem.SelectedIndex != 2 && cmbPlaySystem.SelectedIndex != 3)
            {
                if (!checkStepWord())
                {
                    using (Confirm1Dialog cf2 = new Confirm1Dialog(Resource.MSG_00112, Resource.INF_00332, "", null))
                        cf2.ShowDialog();
                    return false;
                }
            }

            return true;
        }
        /// <summary>
        /// 保存時に言葉を選択しているかチェック
        /// </summary>
        /// <returns></returns>
        private bool checkStepWord()
        {
            // playlistの番号列が数値の行で言葉が選択されていなければ
            for (int i = 0; i < dgvPlaylist.RowCount; i++)
            {
                int number;
                // A row whose number cell parses, such as 00012, but whose file-name cell is empty
                // fails the check; silent and blank rows are not numeric and pass.
                if (!string.IsNullOrEmpty(dgvPlaylist[1, i].Value.ToString()) && int.TryParse(dgvPlaylist[1, i].Value.ToString(), out number) && string.IsNullOrEmpty(Convert.ToString(dgvPlaylist[8, i].Value)))
                    return false;
            }
            return true;
        }
        /// <summary>
        /// プログラムデータ保存処理
        /// </summary>
        /// <param name="folderPath"></param>
        public override void DataSave(string folderPath = null)
        {
            try
            {
                // The same volume and name checks are repeated because DataSave can be called
                // without SaveCheck; each failure returns without saving.
                string message;
                int d = -1;
                message = "\n[ " + Resource.INF_00080 + " ]";

                if (string.IsNullOrEmpty(UdVolume.Text))
                {
                    using (Confirm1Dialog cf2 = new Confirm1Dialog(Resource.MSG_00125 + message, Resource.INF_00332, "", null))
                    {
                        cf2.ShowDialog();
                    }
                    return;
                }

                if (!int.TryParse(UdVolume.Text, out d))
                {
                    using (Confirm1Dialog cf2 = new Confirm1Dialog(Resource.MSG_00112 + message, Resource.INF_00332, "", null))
                    {
                        cf2.ShowDialog();
                    }
                    return;
                }

                message = "\n[ " + Resource.INF_00062 + " ]";
                if (string.IsNullOrEmpty(txtPgName.Text))
                {
                    using (Confirm1Dialog cf2 = new Confirm1Dialog(Resource.MSG_00125 + message, Resource.INF_00332, "", null))
                    {
                        cf2.ShowDialog();
                    }
                    return;
                }

                EvPrg save = EV700Manager.DataManagementUnit.ProjectConfig.Instance.EvPrg[Index];
                if (PlayBusySettingCheck())
                {
                    // With a folder given, the whole project is written to the current project
                    // folder first, and only after that succeeds is the project folder switched to
                    // folderPath.
                    if (folderPath != null)
                    {
                        if (!ProjectFileControlManager.WriteFile(ToolSetting.instance.ProjectFolder + "\\"))
                        {

                            //ファイル存在チェックで端末上に情報が無い場合はEVファイルなし

                            context["flgFileNG"] = true;
                            using (Confirm1Dialog cf = new Confirm1Dialog(Resource.MSG_00128, Resource.INF_00332, "", null))
                            {
                                cf.ShowDialog();
                            }
                            return;

                        }

                        ToolSetting.instance.ProjectFolder = folderPath;
                    }

                    // SaveData writes the program at Index and sets flgFileNG; a failure stops
                    // here without refreshing the program list.
                    SaveData(save);
                    if (context["flgFileNG"].ToString() == "True")
                    {
                        //ファイル書き込みに失敗した場合

                        return;

                    }
                    // The program list window reloads its display so it shows the saved name and
                    // settings.
                    EV700Manager.Common.WindowsManager.Instance.GetWindow(EV700Manager.Common.WINDOW_ID.PROGRAMFORM).DispDataSet(false);

                    if (!ProjectFileControlManager.CheckEvFile(ToolSetting.instance.ProjectFolder + "\\"))
                    {
                        using (Confirm1Dialog cf9 = new Confirm1Dialog(Resource.MSG_00012, Resource.INF_00332, "", null))
                        {
                            cf9.ShowDialog();
                        }
                    }
                }
                // Port labels are recolored from the error list after the save attempt.
                DispBusyErr();
            }
            catch
            {
                throw;
            }

        }

        /// <summary>
        /// プレイ時にブジー設定の確認
        /// </summary>
        /// <returns></returns>
        public bool PlayBusySettingCheck()
        {
            // Always returns true, so the busy-setting checks in DispDataSave and DataSave never
            // block a save.
            bool Result = true;

            return Result;
        }

        /// <summary>
        /// プレイシステムのコンボボックスが切り替えたとき
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbPlaySystem_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // SelectionChangeCommitted is raised only by user selection, not by the SelectedIndex
            // assignments in the load routines, so reloading a program does not call back into
            // this handler.
            int index = ((ComboBox)sender).SelectedIndex;
            Playback_System(index, true);
        }

        /// <summary>
        /// Play_Systemコンボボックスのindexを渡す
        /// </summary>
        /// <param name="index"></param>
        private void Playback_System(int index, bool SelectionChange = false)
        {
            //objectを持っていく
            EvPrg evPrg = EV700Manager.DataManagementUnit.ProjectConfig.Instance.EvPrg[Index];
            // The stored program is passed so the mode-specific fields and grid come from it; with
            // SelectionChange true the shared fields keep the user's edits.
            this.SuspendLayout();
            switch (index)
            {
                case 0://単語リピート
                    PlaySystem = 0;
                    ProgramPlay(evPrg,SelectionChange);
                    break;
                case 1: //単語シーケンス
                    PlaySystem = 1;
                    StepPlayback(evPrg, SelectionChange);
                    break;
                case 2://全収録単語リピート
                    PlaySystem = 2;
                    FullPlay(evPrg, SelectionChange);
                    break;
                case 3://チャイム
                    PlaySystem = 3;
                    ChimePlay(evPrg, SelectionChange);
                    break;
            }
            // Playback is stopped after the switch; stepPlayStop tests the combo's index, which is
            // already the new method, and cmbPlaySystem_DropDown has normally stopped playback
            // before the list opened.
            stepPlayStop();
            this.ResumeLayout();
        }

        /// <summary>
        /// 収録音番選択時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGridView_CellClick(object sender, DataGridViewCellEventArgs e)
        {

            // ヘッダークリックは抜ける
            if (e.RowIndex < 0)
            {
                // A row index below zero is a header click and is ignored.
                return;
            }

            // サウンドソースの場合
            if (PlaySystem != 0 && PlaySystem != 1)
            {
                // 空白の場合は何も出来ない
                if (!string.IsNullOrEmpty(dgvSoundlist.Rows[e.RowIndex].Cells[8].Value.ToString()))
                {
                    // Only rows with a recorded file react; clicks in any column refresh the
                    // audition icon, and only column 0 starts or stops a preview.
                    dgvSoundlist[0, e.RowIndex].Value = Resources.icon_btn_audition;

                    if (e.ColumnIndex == 0)
                    {
                        // The preview timer interval is the word's duration in milliseconds,
                        // falling back to 1 ms when the duration cell is empty, so Soundtimer_Tick
                        // stops the preview once the sound would have ended.
                        SdTimer.Interval = 1;
                        if (!string.IsNullOrEmpty(dgvSoundlist.Rows[e.RowIndex].Cells[5].Value.ToString()))
                        {
                            SdTimer.Interval = int.Parse(dgvSoundlist.Rows[e.RowIndex].Cells[5].Value.ToString());
                        }
                        SdTimer.Tick += new EventHandler(Soundtimer_Tick);
                        rownum = e.RowIndex;
                        // Column 4 is the playing flag: a playing row is stopped and shows the
                        // audition icon again, otherwise the row starts playing and shows the stop
                        // icon.
                        if ((bool)dgvSoundlist.Rows[rownum].Cells[4].Value)
                        {
                            //　文言再生中から試聴ボタンを押したとき文言を止める
                            SdTimer.Stop();
                            EvFileManager.Stop();

                            dgvSoundlist.Rows[rownum].Cells[4].Value = false;
                            dgvSoundlist[0, rownum].Value = Resources.icon_btn_audition;
                        }
                        else
                        {
                            SdTimer.Start();
                            dgvSoundlist[0, rownum].Value = Resources.icon_btn_stop;
                            dgvSoundlist.Rows[rownum].Cells[4].Value = true;

                            // The file path joins the directory and file name with a backslash,
                            // for example a directory of X and a file Y give X\Y.
                            string directory = dgvSoundlist[6, rownum].Value.ToString();
                            string filename = dgvSoundlist[8, rownum].Value.ToString();
                            string filePath = directory + "\\" + filename;
                            EvFileManager.Play(filePath);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// サウンドタイマー
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Soundtimer_Tick(object sender, EventArgs e)
        {
            // The preview timer fires once per preview and is stopped here along with the audio,
            // and the row at rownum returns to its audition icon.
            SdTimer.Stop();
            EvFileManager.Stop();
            dgvSoundlist.Rows[rownum].Cells[4].Value = false;
            dgvSoundlist[0, rownum].Value = Resources.icon_btn_audition;
        }

        /// <summary>
        /// プログラム再生
        /// </summary>
        /// <param name="evPrg"></param>
        private void ProgramPlay(EvPrg evPrg, bool Selectionchange = false)
        {
            // Sets up the word-repeat layout: repeat count in the upper combo, repeat interval in
            // the lower one, the repeat-busy check box in the second row, and the step playlist.
            int minTime = 10;
            lblUpper.Visible = true;
            lblMiddle.Visible = true;
            lblUpper.Text = Resource.INF_00366;  // "繰り返し回数："
            lblMiddle.Text = Resource.INF_00368; // "時間間隔："

            cmbUpper.Visible = true;
            cmbLower.Visible = true;

            cmbUpper.Items.Clear();
            cmbLower.Items.Clear();

            chkBusyDInterval.Text = Resource.INF_00362;//繰り返し時はBUSYを有効にする"
            // The same check box serves both the repeat-busy and interval-busy settings; each
            // method moves it and changes its caption.
            chkBusyDInterval.Location = new Point(505, 68);
            chkBusyDInterval.Visible = true;
            chkBusyDInterval.Checked = true;
            cmbUpper.Items.Add(Resource.INF_00369); // "無制限"
            // Both combos are rebuilt with the same 129 count items and 105 interval items as
            // InitialDisplay, so the index mappings used by SaveData and CheckData still hold.
            for (int i = 0; i < 128; i++)
            {
                cmbUpper.Items.Add(i + Resource.INF_00372); // "回"
            }

            for (int i = 0; i < 51; i++)
            {
                if (minTime == 10)
                {
                    cmbLower.Items.Add(i + Resource.INF_00245);  // "秒"
                    minTime = 0;
                }
                minTime++;
            }
            for (int i = 1; i < 100; i++)
            {
                cmbLower.Items.Add(i + Resource.INF_00244); // "分"
            }

            lblBusyPg.Visible = true;
            lblBusyPg1.Visible = true;
            lblBusyPg2.Visible = true;
            lblBusyPg3.Visible = true;
            lblBusyPg4.Visible = true;
            lblBusyPg5.Visible = true;
            lblBusyPg6.Visible = true;
            lblBusyPg7.Visible = true;
            lblBusyPg8.Visible = true;
            chkBusyPg1.Visible = true;
            chkBusyPg2.Visible = true;
            chkBusyPg3.Visible = true;
            chkBusyPg4.Visible = true;
            chkBusyPg5.Visible = true;
            chkBusyPg6.Visible = true;
            chkBusyPg7.Visible = true;
            chkBusyPg8.Visible = true;

            // Shared fields (name, priority, outputs, stream pattern, volume, AGC, busy ports) are
            // loaded only when not reacting to a user method change, so switching method keeps
            // those edits.
            if (!Selectionchange)
            {
                txtPgName.Text = evPrg.ProgamName;
                cmbPlaySystem.SelectedIndex = PlaySystem;                       // プレイ方式

                // A stored priority of 2 to 8 selects index Priority - 2; anything else selects
                // index 2, a priority of 4.
                if (2 <= evPrg.Priority && evPrg.Priority <= 8)
                {
                    cmbPriority.SelectedIndex = evPrg.Priority - 2; // 優先度
                }
                else
                {
                    cmbPriority.SelectedIndex = 2;
                }

                // ここから出力選択
                chkOutput1.Checked = evPrg.Line1;
                chkOutput2.Checked = evPrg.Line2;
                // The form's stream pattern is replaced by the stored one, so the output dialog
                // and CheckData start from the saved values.
                for (int i = 0; i < StreamingOutputPat.Length; i++)
                {
                    StreamingOutputPat[i] = evPrg.StreamPattern[i];
                }
                // A volume of 0 to 10 is shown as stored; anything else shows 8. Setting Value
                // raises UdVolume_ValueChanged, which refreshes the dB label.
                if (0 <= evPrg.Volume && evPrg.Volume <= 10)
                {
                    UdVolume.Value = evPrg.Volume;            //Volumeコンボボックス
                    UdVolume.Text = evPrg.Volume.ToString();
                }
                else
                {
                    UdVolume.Value = 8;
                    UdVolume.Text = "8";
                }
                chkVolume.Checked = evPrg.Agc;                  //Volumeチェックボックス

                // Any nonzero BusyPattern entry counts as checked, and only the first eight
                // entries reach the check boxes.
                int[] Busy = evPrg.BusyPattern;
                int i1 = 0;
                List<bool> checkBusy = new List<bool>();
                foreach (int value in Busy)
                {
                    if (value == 0)
                    {
                        checkBusy.Add(false);
                    }
                    else
                    {
                        checkBusy.Add(true);
                    }
                    i1++;
                }

                chkBusyPg1.Checked = checkBusy[0]; // ブジー設定
                chkBusyPg2.Checked = checkBusy[1]; // ブジー設定
                chkBusyPg3.Checked = checkBusy[2]; // ブジー設定
                chkBusyPg4.Checked = checkBusy[3]; // ブジー設定
                chkBusyPg5.Checked = checkBusy[4]; // ブジー設定
                chkBusyPg6.Checked = checkBusy[5]; // ブジー設定
                chkBusyPg7.Checked = checkBusy[6]; // ブジー設定
                chkBusyPg8.Checked = checkBusy[7]; // ブジー設定
            }

            // Repeat count -1 selects unlimited, 0 to 127 selects the item with that count, and
            // anything else falls back to the first item; assigning Text on a drop-down list
            // selects the item whose text matches.
            int repeatcount = evPrg.RepeatNum;      // 繰り返し回数 

            if (repeatcount == -1)
            {
                cmbUpper.Text = Resource.INF_00369; // "無制限"
            }
            else if (0 <= repeatcount && repeatcount <= 127)
            {
                cmbUpper.Text = evPrg.RepeatNum.ToString() + Resource.INF_00372; // "回"
            }
            else
            {
                cmbUpper.SelectedIndex = 0;
            }

            //cmb繰り返し間隔
            int rpitTime = evPrg.RepeatInterval * 10;             // 繰り返し時間間隔
            int minute;

            // Stored ten-second units are scaled to seconds: a stored 3 gives 30 and selects the
            // 30 second item; a stored 12 gives 120, which is 2 minutes. Values past 5940 seconds
            // (99 minutes) or negative fall back to the first item.
            if (0 <= rpitTime && rpitTime < 60)               // 取得した値が0秒から59秒の間のとき
            {
                cmbLower.Text = rpitTime.ToString() + Resource.INF_00245;  // "秒"
            }
            else if (60 <= rpitTime && rpitTime <= 5940)      // 取得した値が60秒から5940秒
            {
                minute = rpitTime / 60;
                cmbLower.Text = minute.ToString() + Resource.INF_00244; // "分"
            }
            else
            {
                cmbLower.SelectedIndex = 0;
            }

            // The repeat-busy flag is loaded even on a method switch, overriding the true set a
            // few lines above, and the port labels are recolored for the current check boxes.
            chkBusyDInterval.Checked = evPrg.RepeatBusy;
            DispBusyErr();

            // The step panel and playlist are shown and rebuilt from the stored program, and the
            // sound list is hidden.
            pnlHeader.Visible = true;
            dgvPlaylist.Visible = true;

            // プレイミュージックグリッド作成
            GridHeader();
            GridDetailView(evPrg);

            dgvSoundlist.Visible = false;
        }

        /// <summary>
        /// ステップを再生する
        /// </summary>
        /// <param name="evPrg"></param>
        private void StepPlayback(EvPrg evPrg, bool Selectionchange = false)
        {
            // Sets up the word-sequence layout: one interval combo in the upper row, the
            // interval-busy check box beside it, and the step playlist.
            lblUpper.Visible = true;
            lblMiddle.Visible = false;
            lblUpper.Text = Resource.INF_00370;   // "文言の時間間隔"
            lblMiddle.Text = string.Empty;

            cmbUpper.Visible = true;
            cmbLower.Visible = false;
            cmbUpper.Items.Clear();
            cmbLower.Items.Clear();
            // The interval list is the no-interval item, 10 to 50 seconds in steps of 10, then 1
            // to 99 minutes; SaveData stores these in ten-second units.
            cmbUpper.Items.Add(Resource.INF_00184);    // "無音間隔なし"
            for (int i = 1; i < 6; i++)
            {
                cmbUpper.Items.Add((i * 10) + Resource.INF_00245);  // "秒"
            }

            for (int i = 1; i < 100; i++)
            {
                cmbUpper.Items.Add(i + Resource.INF_00244); // "分"
            }
            chkBusyDInterval.Visible = true;
            chkBusyDInterval.Text = Resource.INF_00371;// "無音状態時はBUSYを有効にする"
            chkBusyDInterval.Location = new Point(505, 43);

            lblBusyPg.Visible = true;
            lblBusyPg1.Visible = true;
            lblBusyPg2.Visible = true;
            lblBusyPg3.Visible = true;
            lblBusyPg4.Visible = true;
            lblBusyPg5.Visible = true;
            lblBusyPg6.Visible = true;
            lblBusyPg7.Visible = true;
            lblBusyPg8.Visible = true;
            chkBusyPg1.Visible = true;
            chkBusyPg2.Visible = true;
            chkBusyPg3.Visible = true;
            chkBusyPg4.Visible = true;
            chkBusyPg5.Visible = true;
            chkBusyPg6.Visible = true;
            chkBusyPg7.Visible = true;
            chkBusyPg8.Visible = true;

            if (!Selectionchange)
            {
                txtPgName.Text = evPrg.ProgamName;
                cmbPlaySystem.SelectedIndex = PlaySystem;                       // プレイ方式

                if (2 <= evPrg.Priority && evPrg.Priority <= 8)
                {
                    cmbPriority.SelectedIndex = evPrg.Priority - 2; // 優先度
                }
                else
                {
                    cmbPriority.SelectedIndex = 2;
                }

                // ここから出力選択
                chkOutput1.Checked = evPrg.Line1;
                chkOutput2.Checked = evPrg.Line2;
                for (int i = 0; i < StreamingOutputPat.Length; i++)
                {
                    StreamingOutputPat[i] = evPrg.StreamPattern[i];
                }

                if (0 <= evPrg.Volume && evPrg.Volume <= 10)
                {
                    UdVolume.Value = evPrg.Volume;            //Volumeコンボボックス
                    UdVolume.Text = evPrg.Volume.ToString();
                }
                else
                {
                    UdVolume.Value = 8;
                    UdVolume.Text = "8";
                }

                chkVolume.Checked = evPrg.Agc;                  //Volumeチェックボックス

                int[] Busy = evPrg.BusyPattern;
                int i1 = 0;
                List<bool> checkBusy = new List<bool>();
                foreach (int value in Busy)
                {
                    if (value == 0)
                    {
                        checkBusy.Add(false);
                    }
                    else
                    {
                        checkBusy.Add(true);
                    }
                    i1++;
                }

                chkBusyPg1.Checked = checkBusy[0]; // ブジー設定
                chkBusyPg2.Checked = checkBusy[1]; // ブジー設定
                chkBusyPg3.Checked = checkBusy[2]; // ブジー設定
                chkBusyPg4.Checked = checkBusy[3]; // ブジー設定
                chkBusyPg5.Checked = checkBusy[4]; // ブジー設定
                chkBusyPg6.Checked = checkBusy[5]; // ブジー設定
                chkBusyPg7.Checked = checkBusy[6]; // ブジー設定
                chkBusyPg8.Checked = checkBusy[7]; // ブジー設定
            }

            // Stored ten-second units become seconds: 0 selects the no-interval item, 1 to 5
            // select 10 to 50 seconds, 6 to 594 select whole minutes (a stored 18 gives 180
            // seconds, 3 minutes).
            int rpitTime = evPrg.IntervalTime * 10;             // 繰り返し時間間隔

            // A stored value that does not land on a list entry, such as 7 (70 seconds, which
            // divides to 1 minute), selects the item for its whole minutes; negative or oversized
            // values fall back to the first item.
            if (rpitTime == 0)                               //Step毎の時間が0秒のとき
            {
                cmbUpper.Text = Resource.INF_00184; // "無音間隔なし"
            }
            else if (0 < rpitTime && rpitTime < 60)                 //0秒より大きく60秒未満のとき
            {
                cmbUpper.Text = rpitTime.ToString() + Resource.INF_00245; // "秒"
            }
            else if (60 <= rpitTime && rpitTime <= 5940)            //60秒以上5940秒以下の場合
            {
                int minute = rpitTime / 60;
                cmbUpper.Text = minute.ToString() + Resource.INF_00244; // "分"
            }
            else
            {
                cmbUpper.SelectedIndex = 0;
            }
            chkBusyDInterval.Checked = evPrg.IntervalBusy;
            DispBusyErr();

            pnlHeader.Visible = true;
            dgvPlaylist.Visible = true;

            // プレイミュージックグリッド作成
            GridHeader();
            GridDetailView(evPrg);

            dgvSoundlist.Visible = false;

        }

        /// <summary>
        /// ソースの全収録音セットを再生する
        /// </summary>
        /// <param name="evPrg"></param>
        private void FullPlay(EvPrg evPrg, bool Selectionchange = false)
        {
            // Sets up full repeat: a 0 to 5 second interval combo, the interval-busy check box,
            // and the sound list in place of the step playlist.
            lblUpper.Visible = true;
            lblMiddle.Visible = true;
            lblUpper.Text = Resource.INF_00370;   // "文言の時間間隔"
            lblMiddle.Text = "";

            cmbUpper.Visible = true;
            cmbLower.Visible = false;
            chkBusyDInterval.Visible = true;
            chkBusyDInterval.Text = Resource.INF_00371;   // "無音状態時はBUSYを有効にする"
            chkBusyDInterval.Location = new Point(505, 43);
            cmbUpper.Items.Clear();
            cmbLower.Items.Clear();

            // Six items, 0 to 5 seconds, with index 1 (1 second) as the starting choice before the
            // stored value is applied.
            for (int i = 0; i < 6; i++)
                cmbUpper.Items.Add(i + Resource.INF_00245);  // "秒"
            cmbUpper.SelectedIndex = 1;

            lblBusyPg.Visible = true;
            lblBusyPg1.Visible = true;
            lblBusyPg2.Visible = true;
            lblBusyPg3.Visible = true;
            lblBusyPg4.Visible = true;
            lblBusyPg5.Visible = true;
            lblBusyPg6.Visible = true;
            lblBusyPg7.Visible = true;
            lblBusyPg8.Visible = true;
            chkBusyPg1.Visible = true;
            chkBusyPg2.Visible = true;
            chkBusyPg3.Visible = true;
            chkBusyPg4.Visible = true;
            chkBusyPg5.Visible = true;
            chkBusyPg6.Visible = true;
            chkBusyPg7.Visible = true;
            chkBusyPg8.Visible = true;

            if (!Selectionchange)
            {
                txtPgName.Text = evPrg.ProgamName;
                cmbPlaySystem.SelectedIndex = PlaySystem;                       // プレイ方式
                if (2 <= evPrg.Priority && evPrg.Priority <= 8)
                {
                    cmbPriority.SelectedIndex = evPrg.Priority - 2; // 優先度
                }
                else
                {
                    cmbPriority.SelectedIndex = 2;
                }

                // ここから出力選択
                chkOutput1.Checked = evPrg.Line1;
                chkOutput2.Checked = evPrg.Line2;
                for (int i = 0; i < StreamingOutputPat.Length; i++)
                {
                    StreamingOutputPat[i] = evPrg.StreamPattern[i];
                }
                if (0 <= evPrg.Volume && evPrg.Volume <= 10)
                {
                    UdVolume.Value = evPrg.Volume;            //Volumeコンボボックス
                    UdVolume.Text = evPrg.Volume.ToString();
                }
                else
                {
                    UdVolume.Value = 8;
                    UdVolume.Text = "8";
                }
                chkVolume.Checked = evPrg.Agc;                  //Volumeチェックボックス

                int[] Busy = evPrg.BusyPattern;
                int i1 = 0;
                List<bool> checkBusy = new List<bool>();
                foreach (int value in Busy)
                {
                    if (value == 0)
                    {
                        checkBusy.Add(false);
                    }
                    else
                    {
                        checkBusy.Add(true);
                    }
                    i1++;
                }

                chkBusyPg1.Checked = checkBusy[0]; // ブジー設定
                chkBusyPg2.Checked = checkBusy[1]; // ブジー設定
                chkBusyPg3.Checked = checkBusy[2]; // ブジー設定
                chkBusyPg4.Checked = checkBusy[3]; // ブジー設定
                chkBusyPg5.Checked = checkBusy[4]; // ブジー設定
                chkBusyPg6.Checked = checkBusy[5]; // ブジー設定
                chkBusyPg7.Checked = checkBusy[6]; // ブジー設定
                chkBusyPg8.Checked = checkBusy[7]; // ブジー設定
            }

            // This interval is plain seconds; a stored 0 to 5 selects the matching item and
            // anything else falls back to the 0 second item.
            int rpitTime = evPrg.IntervalTime;

            if (0 <= rpitTime && rpitTime <= 5)               //繰り返し間隔が0秒以上かつ5秒以内の場合
            {
                cmbUpper.Text = rpitTime.ToString() + Resource.INF_00245; // "秒"
            }
            else
            {
                cmbUpper.SelectedIndex = 0;
            }
            chkBusyDInterval.Checked = evPrg.IntervalBusy;
            DispBusyErr();

            // The sound list is shown and rebuilt, preselecting the word in step 0, while the step
            // panel and playlist are hidden.
            dgvSoundlist.Visible = true;
            // サウンドソースグリッド作成
            SoundSourceHeader();
            GridDetailView(evPrg);

            pnlHeader.Visible = false;
            dgvPlaylist.Visible = false;
        }

        /// <summary>
        /// 指定位置のサウンドを再生する
        /// </summary>
        /// <param name="evPrg"></param>
        private void ChimePlay(EvPrg evPrg, bool Selectionchange = false)
        {
            // Sets up the chime layout: interval combos, the busy check box and all busy-port
            // controls are hidden, and the sound list picks the single word to play.
            lblUpper.Visible = false;
            lblMiddle.Visible = false;
            lblUpper.Text = string.Empty;
            lblMiddle.Text = string.Empty;

            cmbUpper.Visible = false;
            cmbLower.Visible = false;
            cmbUpper.Items.Clear();
            cmbLower.Items.Clear();

            chkBusyDInterval.Visible = false;

            lblBusyPg.Visible = false;
            lblBusyPg1.Visible = false;
            lblBusyPg2.Visible = false;
            lblBusyPg3.Visible = false;
            lblBusyPg4.Visible = false;
            lblBusyPg5.Visible = false;
            lblBusyPg6.Visible = false;
            lblBusyPg7.Visible = false;
            lblBusyPg8.Visible = false;
            chkBusyPg1.Visible = false;
            chkBusyPg2.Visible = false;
            chkBusyPg3.Visible = false;
            chkBusyPg4.Visible = false;
            chkBusyPg5.Visible = false;
            chkBusyPg6.Visible = false;
            chkBusyPg7.Visible = false;
            chkBusyPg8.Visible = false;

            // Busy ports are still loaded into the hidden check boxes, so SaveData keeps writing
            // the stored pattern for chime programs.
            if (!Selectionchange)
            {
                txtPgName.Text = evPrg.ProgamName;
                cmbPlaySystem.SelectedIndex = PlaySystem;                       // プレイ方式
                if (2 <= evPrg.Priority && evPrg.Priority <= 8)
                {
                    cmbPriority.SelectedIndex = evPrg.Priority - 2; // 優先度
                }
                else
                {
                    cmbPriority.SelectedIndex = 2;
                }

                // ここから出力選択
                chkOutput1.Checked = evPrg.Line1;
                chkOutput2.Checked = evPrg.Line2;
                for (int i = 0; i < StreamingOutputPat.Length; i++)
                {
                    StreamingOutputPat[i] = evPrg.StreamPattern[i];
                }
                if (0 <= evPrg.Volume && evPrg.Volume <= 10)
                {
                    UdVolume.Value = evPrg.Volume;            //Volumeコンボボックス
                    UdVolume.Text = evPrg.Volume.ToString();
                }
                else
                {
                    UdVolume.Value = 8;
                    UdVolume.Text = "8";
                }
                chkVolume.Checked = evPrg.Agc;                  //Volumeチェックボックス

                int[] Busy = evPrg.BusyPattern;
                int i1 = 0;
                List<bool> checkBusy = new List<bool>();
                foreach (int value in Busy)
                {
                    if (value == 0)
                    {
                        checkBusy.Add(false);
                    }
                    else
                    {
                        checkBusy.Add(true);
                    }
                    i1++;
                }

                chkBusyPg1.Checked = checkBusy[0]; // ブジー設定
                chkBusyPg2.Checked = checkBusy[1]; // ブジー設定
                chkBusyPg3.Checked = checkBusy[2]; // ブジー設定
                chkBusyPg4.Checked = checkBusy[3]; // ブジー設定
                chkBusyPg5.Checked = checkBusy[4]; // ブジー設定
                chkBusyPg6.Checked = checkBusy[5]; // ブジー設定
                chkBusyPg7.Checked = checkBusy[6]; // ブジー設定
                chkBusyPg8.Checked = checkBusy[7]; // ブジー設定
            }

            // The labels are recolored even though they are hidden, so they show the right state
            // if the user switches to a method that displays them.
            DispBusyErr();
            dgvSoundlist.Visible = true;
            // サウンドソースグリッド作成
            SoundSourceHeader();
            GridDetailView(evPrg);

            pnlHeader.Visible = false;
            dgvPlaylist.Visible = false;
        }

        /// <summary>
        /// ブジーの設定ポート番号で色をつける
        /// </summary>
        public void DispBusyErr()
        {
            // All eight port labels are first reset to the normal color, then recolored from the
            // shared busy-error list.
            lblBusyPg1.ForeColor = Identification.COLOR_LBL_BUSY_OK;
            lblBusyPg2.ForeColor = Identification.COLOR_LBL_BUSY_OK;
            lblBusyPg3.ForeColor = Identification.COLOR_LBL_BUSY_OK;
            lblBusyPg4.ForeColor = Identification.COLOR_LBL_BUSY_OK;
            lblBusyPg5.ForeColor = Identification.COLOR_LBL_BUSY_OK;
            lblBusyPg6.ForeColor = Identification.COLOR_LBL_BUSY_OK;
            lblBusyPg7.ForeColor = Identification.COLOR_LBL_BUSY_OK;
            lblBusyPg8.ForeColor = Identification.COLOR_LBL_BUSY_OK;

            List<ErrorBusyInfo> Errorbusy = ErrorBusyList.Instance.BusyError;

            // Every error entry for this program index is applied, so several entries for the same
            // program can each mark ports.
            for (int i = 0; i < Errorbusy.Count; i++)
            {
                if (Errorbusy[i].ProgrameNumber == Index)
                {
                    if (Errorbusy[i].ErrBusyPattern[0])
                    {
                        // A port is marked only when the error entry flags it and its check box is
                        // checked; an unchecked port stays in the normal color.
                        if (chkBusyPg1.Checked)
                            lblBusyPg1.ForeColor = Identification.COLOR_LBL_BUSY_NG;
                    }

                    if (Errorbusy[i].ErrBusyPattern[1])
                    {
                        if (chkBusyPg2.Checked)
                            lblBusyPg2.ForeColor = Identification.COLOR_LBL_BUSY_NG;
                    }

                    if (Errorbusy[i].ErrBusyPattern[2])
                    {
                        if (chkBusyPg3.Checked)
                            lblBusyPg3.ForeColor = Identification.COLOR_LBL_BUSY_NG;
                    }

                    if (Errorbusy[i].ErrBusyPattern[3])
                    {
                        if (chkBusyPg4.Checked)
                            lblBusyPg4.ForeColor = Identification.COLOR_LBL_BUSY_NG;
                    }

                    if (Errorbusy[i].ErrBusyPattern[4])
                    {
                        if (chkBusyPg5.Checked)
                            lblBusyPg5.ForeColor = Identification.COLOR_LBL_BUSY_NG;
                    }

                    if (Errorbusy[i].ErrBusyPattern[5])
                    {
                        if (chkBusyPg6.Checked)
                            lblBusyPg6.ForeColor = Identification.COLOR_LBL_BUSY_NG;
                    }

                    if (Errorbusy[i].ErrBusyPattern[6])
                    {
                        if (chkBusyPg7.Checked)
                            lblBusyPg7.ForeColor = Identification.COLOR_LBL_BUSY_NG;
                    }

                    if (Errorbusy[i].ErrBusyPattern[7])
                    {
                        if (chkBusyPg8.Checked)
                            lblBusyPg8.ForeColor = Identification.COLOR_LBL_BUSY_NG;
                    }
                }
            }
        }

        /// <summary>
        /// 再生ボタンの処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnPlayback_Click(object sender, EventArgs e)
        {
            // The button toggles on IsPlaying: starting enables step back and forward and plays
            // from row 0, stopping clears every row icon and resets the row counter and stopwatch.
            if (btnPlayback.IsPlaying == false)
            {
                btnPlayback.IsPlaying = true;
                btnPlayback.Image = Resources.rec_Stop;

                btnSentBack.Enabled = true;
                btnFastForward.Enabled = true;

                // rowCount is 0 here after the reset done on every stop, so playback starts from
                // the first row.
                WavPlay(0);
            }
            else
            {
                btnPlayback.IsPlaying = false;
                btnPlayback.Image = Resources.Playback;

                btnSentBack.Enabled = false;
                btnFastForward.Enabled = false;

                // The step timer is stopped before WavStop so no pending tick starts the next row
                // after the sound has been stopped.
                timer.Stop();
                WavStop();

                // 再生アイコンをクリア
                for (int i = 0; i < dgvPlaylist.RowCount; i++)
                {
                    if (dgvPlaylist[0, i].Value != null)
                    {
                        dgvPlaylist[0, i].Value = null;
                    }
                }
                rowCount = 0;

                sw.Stop();
                sw.Reset();
            }
        }

        /// <summary>
        /// WAVファイル再生機能
        /// </summary>
        /// <param name="row"></param>
        private void WavPlay(int row)
        {
            // The tick handler is removed before being added again further down, so the timer
            // always carries exactly one subscription however many rows are played.
            timer.Stop();
            timer.Tick -= new EventHandler(timer_Tick);

            sw.Stop();
            string filePath = string.Empty;

            //WAVファイル再生
            if (rowCount < dgvPlaylist.Rows.Count)
            {
                // A blank number cell means an unset row. Playback either ends when no later row
                // has data, or skips ahead to the next row with a 1 ms timer.
                if (string.IsNullOrEmpty(dgvPlaylist.Rows[row].Cells[1].Value.ToString()))
                {
                    // 表示行の最後の行のチェックを行う。
                    int checkRow = row;
                    // LastDataCheck scans the rows after the given index, so passing row - 1 makes
                    // the scan start at this blank row itself.
                    if (row > 0) checkRow = row - 1;
                    if (LastDataCheck(checkRow))
                    {
                        WavStop();
                        dgvPlaylist[0, rowCount - 1].Value = null;
                        dgvPlaylist[0, rowCount - 1].Selected = false;
                        rowCount = 0;
                    }
                    else
                    {
                        // The previous row's icon is cleared, rowCount moves past the blank row,
                        // and a 1 ms tick moves straight on to it.
                        dgvPlaylist.ClearSelection();
                        if (rowCount != 0) dgvPlaylist[0, rowCount - 1].Value = null;

                        sw.Restart();
                        rowCount++;
                        timer.Interval = 1;
                        timer.Tick += new EventHandler(timer_Tick);
                        timer.Start();
                    }
                    return;
                }

                // The row's millisecond duration becomes the timer interval; zero or negative
                // values are raised to 1 because a timer interval must be positive.
                int time = int.Parse(dgvPlaylist[5, row].Value.ToString());

                if (time <= 0)
                {
                    time = 1;
                }

                dgvPlaylist.ClearSelection();

                if (rowCount != 0)
                    dgvPlaylist[0, rowCount - 1].Value = null;


                // The playing row is selected and shows a speaker icon, and the previous row's
                // icon was cleared above, so only the current row is marked.
                dgvPlaylist.Rows[rowCount].Selected = true;
                Bitmap icon = new Bitmap(ImageButton.Speaker());
                dgvPlaylist[0, rowCount].Value = icon;

                // サイレント状態じゃなかった場合 曲再生 
                if (!(bool)dgvPlaylist.Rows[row].Cells[7].Value)// サイレントタイムスイッチ
                {
                    // Only non-silent rows play audio; a silent row just waits out its duration
                    // with the icon shown. Any earlier sound is stopped before the new file
                    // starts.
                    string directory = dgvPlaylist[6, row].Value.ToString();
                    string filename = dgvPlaylist[8, row].Value.ToString();
                    filePath = directory + "\\" + filename;

                    EvFileManager.Stop();
                    EvFileManager.Play(filePath);

                }
                // The stopwatch restarts at the start of each row, so btnSentBack can tell whether
                // the current row has played for under two seconds; rowCount now points at the
                // next row.
                sw.Restart();
                rowCount++;
                timer.Interval = time;
                timer.Tick += new EventHandler(timer_Tick);
                timer.Start();

            }
            else
            {
                // Running past the last grid row ends playback and clears the last row's icon and
                // selection.
                WavStop();
                dgvPlaylist[0, rowCount - 1].Value = null;
                dgvPlaylist[0, rowCount - 1].Selected = false;
                rowCount = 0;
            }
        }

        /// <summary>
        /// 表示行の残り行を確認する。
        /// </summary>
        /// <param name="startRow">開始行番号</param>
        /// <returns>情報が残っている:false、空：true</returns>
        private bool LastDataCheck(int startRow)
        {
            // Returns false at the first later row whose number cell holds text and true when
            // every remaining row is null or empty.
            for (int i = startRow + 1; i < dgvPlaylist.RowCount; i++)
            {
                if (dgvPlaylist.Rows[i].Cells[1].Value != null && !dgvPlaylist.Rows[i].Cells[1].Value.Equals(""))
                {
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// 単語の再生を停止する
        /// </summary>
        public override void StopWordPlaying()
        {
            // External callers stop step playback through this override; sound-list previews are
            // not touched.
            stepPlayStop();
        }
        /// <summary>
        /// 演奏を停止する。
        /// </summary>
        private void WavStop()
        {
            // Stops the audio and resets the play button and step buttons; the step timer is not
            // stopped here, and the stopwatch keeps its elapsed time.
            EvFileManager.Stop();

            btnPlayback.IsPlaying = false;
            btnPlayback.Image = Resources.Playback;

            btnSentBack.Enabled = false;
            btnFastForward.Enabled = false;
            sw.Stop();
        }

        public void stepPlayStop()
        {
            // Only the step methods have playlist playback, and only a running playback is
            // stopped; the body matches the stop branch of btnPlayback_Click.
            if (cmbPlaySystem.SelectedIndex == 0 || cmbPlaySystem.SelectedIndex == 1)
            {
                //ステップ再生中
                if (btnPlayback.IsPlaying == true)
                {
                    btnPlayback.IsPlaying = false;
                    btnPlayback.Image = Resources.Playback;

                    btnSentBack.Enabled = false;
                    btnFastForward.Enabled = false;

                    timer.Stop();
                    WavStop();

                    // 再生アイコンをクリア
                    for (int i = 0; i < dgvPlaylist.RowCount; i++)
                    {
                        if (dgvPlaylist[0, i].Value != null)
                        {
                            dgvPlaylist[0, i].Value = null;
                        }
                    }
                    rowCount = 0;

                    sw.Stop();
                    sw.Reset();
                }
            }
        }
        /// <summary>
        /// 前のステップに戻る機能
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSentBack_Click(object sender, EventArgs e)
        {
            // Elapsed time since the current row started decides the action: under two seconds
            // goes to the previous non-blank row, otherwise the current row restarts from the
            // beginning.
            long time = sw.ElapsedMilliseconds;
            timer.Stop();
            //２秒未満は単純に前に戻る
            if (time < 2000)
            {
                EvFileManager.Stop();
                if (rowCount > 1)
                {//１行表示時は-１しない
                    if (rowCount != 0)
                    {
                        dgvPlaylist[0, rowCount - 1].Value = null;
                    }
                    //後ろから下から2行目のデータに入っているのを検索
                    for (int i = 2; i < 255; i++)
                    {
                        // rowCount - 1 is the row now playing, so the search starts at rowCount -
                        // 2: playing row 4 (rowCount 5) tries row 3 first, then earlier rows past
                        // blanks, and falls back to row 0.
                        if (rowCount - i < 0)
                        {
                            rowCount = 0;
                            break;
                        }
                        if (!string.IsNullOrEmpty(dgvPlaylist.Rows[rowCount - i].Cells[1].Value.ToString()))
                        {
                            rowCount -= i;
                            break;
                        }
                    }
                    sw.Restart();
                    WavPlay(rowCount);
                }
                else
                {
                    // With only the first row played, rowCount drops from 1 to 0 and row 0 plays
                    // again.
                    rowCount--;
                    sw.Restart();
                    WavPlay(rowCount);
                }
            }
            else
            {
                // After two seconds, dropping rowCount by one points it back at the current row,
                // so WavPlay restarts that row.
                EvFileManager.Stop();
                rowCount--;
                WavPlay(rowCount);
            }
        }
        /// <summary>
        /// 次のステップに進む機能
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnFastForward_Click(object sender, EventArgs e)
        {
            // The timer is stopped and the current row's icon and sound cleared; WavPlay then
            // starts the row at rowCount, which is already the next row.
            timer.Stop();
            if (rowCount != 0)
            {
                dgvPlaylist[0, rowCount - 1].Value = null;
            }

            EvFileManager.Stop();

            // 最終行まで進んでいる場合は停止する
            if (rowCount == dgvPlaylist.Rows.Count)
            {
                // With no row left to advance to, playback simply stops.
                WavStop();
            }
            else
            {
                sw.Restart();
                WavPlay(rowCount);
            }
        }

        /// <summary>
        /// 再生時間算出処理
        /// </summary>
        private void Time_Calculation()
        {
            try
            {
                // The total is only shown for the step methods; the sound-source methods leave the
                // label unchanged.
                if (PlaySystem == 0 || PlaySystem == 1)
                {
                    // A row counts when it has a file name or a comment plus a duration: a 3000 ms
                    // word and a 2500 ms silence (whose comment holds the seconds text) sum to
                    // 5500 ms, shown as 00:00:05. Unset rows with empty comments are skipped.
                    int sum = (int)(from DataGridViewRow x in dgvPlaylist.Rows where (!string.IsNullOrEmpty((x.Cells[8].Value ?? "").ToString()) || !string.IsNullOrEmpty(x.Cells[2].Value.ToString())) && !string.IsNullOrEmpty(x.Cells[5].Value.ToString()) select double.Parse(x.Cells[5].Value.ToString())).Sum();

                    TimeSpan playtime = new TimeSpan(0, 0, 0, 0, sum);
                    int HH = (int)(Math.Floor(playtime.TotalHours));
                    lblTime.Text = string.Format("{0:D2}", HH)
                                    + ":" + string.Format("{0:D2}", playtime.Minutes)
                                    + ":" + string.Format("{0:D2}", playtime.Seconds);
                }
            }
            catch
            {
                throw;
            }
        }


        //==========================================================
        // Copy & Paste関連
        //==========================================================

        public override bool CanCopy
        {
            // Copy is always available, since Copy snapshots the controls whatever their state.
            get { return true; }
        }

        public override bool CanPaste
        {
            get
            {
                // Paste is offered only when the clipboard holds an EvPrg stored under its full
                // type name, the format Copy uses.
                object data = Clipboard.GetDataObject()?.GetData(typeof(EvPrg).FullName);
                return (data is EvPrg);
            }
        }

        public override void Copy()
        {
            // The controls are captured into a fresh program object without writing any file; for
            // the step methods SaveData also redraws the grid from that copy.
            EvPrg ce = new EvPrg();
            SaveData(ce, false);

            DataObject obj = new DataObject();
            obj.SetData(typeof(EvPrg).FullName, ce);
            Clipboard.SetDataObject(obj);
        }

        public override void Paste()
        {
            // A pasted program is only loaded into the controls through SetData; it is not stored
            // or written until the user saves.
            object data = Clipboard.GetDataObject()?.GetData(typeof(EvPrg).FullName);
            EvPrg ce = data as EvPrg;
            if (ce != null)
            {
                SetData(ce);
            }
        }

        private void chkBusyPg1_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void chkBusyPg2_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void chkBusyPg3_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void chkBusyPg4_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void chkBusyPg5_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void chkBusyPg6_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void chkBusyPg7_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void chkBusyPg8_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void chkBusyPg1_Click(object sender, EventArgs e)
        {
            // Clicking port 1 resets its label and clears port 1 from this program's busy-error
            // entries, dropping any entry that has no other port flagged.
            lblBusyPg1.ForeColor = Color.Black;

            // The list is walked from the end so removing entry i does not shift the entries still
            // to be visited.
            for (int i = ErrorBusyList.Instance.BusyError.Count - 1; i >= 0; i--)
            {
                if (ErrorBusyList.Instance.BusyError[i].ProgrameNumber == Index)
                {
                    ErrorBusyInfo temp = ErrorBusyList.Instance.BusyError[i];

                    // When another port is still flagged, only port 1's flag is cleared and the
                    // entry is removed and added back through AddBusyError; otherwise the whole
                    // entry is removed.
                    if (ErrorBusyList.Instance.BusyError[i].ErrBusyPattern[1]
                        || ErrorBusyList.Instance.BusyError[i].ErrBusyPattern[2]
                        || ErrorBusyList.Instance.BusyError[i].ErrBusyPattern[3]
                        || ErrorBusyList.Instance.BusyError[i].ErrBusyPattern[4]
                        || ErrorBusyList.Instance.BusyError[i].ErrBusyPattern[5]
                        || ErrorBusyList.Instance.BusyError[i].ErrBusyPattern[6]
                        || ErrorBusyList.Instance.BusyError[i].ErrBusyPattern[7])
                    {
                        temp.ErrBusyPattern[0] = false;

                        ErrorBusyList.Instance.BusyError.Remove(ErrorBusyList.Instance.BusyError[i]);
                        ErrorBusyList.Instance.AddBusyError(temp);
                    }
                    else
                    {
                        ErrorBusyList.Instance.BusyError.Remove(ErrorBusyList.Instance.BusyError[i]);
                    }
                }
            }
        }

        private void chkBusyPg2_Click(object sender, EventArgs e)
        {
            // Same handling as port 1, for port 2 (flag index 1): the label is reset and port 2 is
            // cleared from this program's error entries.
            lblBusyPg2.ForeColor = Color.Black;
            for (int i = ErrorBusyList.Instance.BusyError.Count - 1; i >= 0; i--)
            {
                if (ErrorBusyList.Instance.BusyError[i].ProgrameNumber == Index)
                {
                    ErrorBusyInfo temp = ErrorBusyList.Instance.BusyError[i];

                    if (ErrorBusyList.Instance.BusyError[i].ErrBusyPattern[0]
                        || ErrorBusyList.Instance.BusyError[i].ErrBusyPattern[2]
                        || ErrorBusyList.Instance.BusyError[i].ErrBusyPattern[3]
                        || ErrorBusyList.Instance.BusyError[i].ErrBusyPattern[4]
                        || ErrorBusyList.Instance.BusyError[i].ErrBusyPattern[5]
                        || ErrorBusyList.Instance.BusyError[i].ErrBusyPattern[6]
                        || ErrorBusyList.Instance.BusyError[i].ErrBusyPattern[7])
                    {
                        temp.ErrBusyPattern[1] = false;

                        ErrorBusyList.Instance.BusyError.Remove(ErrorBusyList.Instance.BusyError[i]);
                        ErrorBusyList.Instance.AddBusyError(temp);
                    }
                    else
                    {
                        ErrorBusyList.Instance.BusyError.Remove(ErrorBusyList.Instance.BusyError[i]);
                    }
                }
            }
        }

        private void chkBusyPg3_Click(object sender, EventArgs e)
        {
            // Same handling as port 1, for port 3 (flag index 2).
            lblBusyPg3.ForeColor = Color.Black;
            for (int i = ErrorBusyList.Instance.BusyError.Count - 1; i >= 0; i--)
            {
                if (ErrorBusyList.Instance.BusyError[i].ProgrameNumber == Index)
                {
                    ErrorBusyInfo temp = ErrorBusyList.Instance.BusyError[i];

                    if (ErrorBusyList.Instance.BusyError[i].ErrBusyPattern[0]
                        || ErrorBusyList.Instance.BusyError[i].ErrBusyPattern[1]
                        || ErrorBusyList.Instance.BusyError[i].ErrBusyPattern[3]
                        || ErrorBusyList.Instance.BusyError[i].ErrBusyPattern[4]
                        || ErrorBusyList.Instance.BusyError[i].ErrBusyPattern[5]
                        || ErrorBusyList.Instance.BusyError[i].ErrBusyPattern[6]
                        || ErrorBusyList.Instance.BusyError[i].ErrBusyPattern[7])
                    {
                        temp.ErrBusyPattern[2] = false;

                        ErrorBusyList.Instance.BusyError.Remove(ErrorBusyList.Instance.BusyError[i]);
                        ErrorBusyList.Instance.AddBusyError(temp);
                    }
                    else
                    {
                        ErrorBusyList.Instance.BusyError.Remove(ErrorBusyList.Instance.BusyError[i]);
                    }
                }
            }
        }

        private void chkBusyPg4_Click(object sender, EventArgs e)
        {
            // Same handling as port 1, for port 4 (flag index 3).
            lblBusyPg4.ForeColor = Color.Black;
            for (int i = ErrorBusyList.Instance.BusyError.Count - 1; i >= 0; i--)
            {
                if (ErrorBusyList.Instance.BusyError[i].ProgrameNumber == Index)
                {
                    ErrorBusyInfo temp = ErrorBusyList.Instance.BusyError[i];

                    if (ErrorBusyList.Instance.BusyError[i].ErrBusyPattern[0]
                        || ErrorBusyList.Instance.BusyError[i].ErrBusyPattern[1]
                        || ErrorBusyList.Instance.BusyError[i].ErrBusyPattern[2]
                        || ErrorBusyList.Instance.BusyError[i].ErrBusyPattern[4]
                        || ErrorBusyList.Instance.BusyError[i].ErrBusyPattern[5]
                        || ErrorBusyList.Instance.BusyError[i].ErrBusyPattern[6]
                        || ErrorBusyList.Instance.BusyError[i].ErrBusyPattern[7])
                    {
                        temp.ErrBusyPattern[3] = false;

                        ErrorBusyList.Instance.BusyError.Remove(ErrorBusyList.Instance.BusyError[i]);
                        ErrorBusyList.Instance.AddBusyError(temp);
                    }
                    else
                    {
                        ErrorBusyList.Instance.BusyError.Remove(ErrorBusyList.Instance.BusyError[i]);
                    }
                }
            }
        }

        private void chkBusyPg5_Click(object sender, EventArgs e)
        {
            // Same handling as port 1, for port 5 (flag index 4).
            lblBusyPg5.ForeColor = Color.Black;
            for (int i = ErrorBusyList.Instance.BusyError.Count - 1; i >= 0; i--)
            {
                if (ErrorBusyList.Instance.BusyError[i].ProgrameNumber == Index)
                {
                    ErrorBusyInfo temp = ErrorBusyList.Instance.BusyError[i];

                    if (ErrorBusyList.Instance.BusyError[i].ErrBusyPattern[0]
                        || ErrorBusyList.Instance.BusyError[i].ErrBusyPattern[1]
                        || ErrorBusyList.Instance.BusyError[i].ErrBusyPattern[2]
                        || ErrorBusyList.Instance.BusyError[i].ErrBusyPattern[3]
                        || ErrorBusyList.Instance.BusyError[i].ErrBusyPattern[5]
                        || ErrorBusyList.Instance.BusyError[i].ErrBusyPattern[6]
                        || ErrorBusyList.Instance.BusyError[i].ErrBusyPattern[7])
                    {
                        temp.ErrBusyPattern[4] = false;

                        ErrorBusyList.Instance.BusyError.Remove(ErrorBusyList.Instance.BusyError[i]);
                        ErrorBusyList.Instance.AddBusyError(temp);
                    }
                    else
                    {
                        ErrorBusyList.Instance.BusyError.Remove(ErrorBusyList.Instance.BusyError[i]);
                    }
                }
            }
        }

        private void chkBusyPg6_Click(object sender, EventArgs e)
        {
            // Same handling as port 1, for port 6 (flag index 5).
            lblBusyPg6.ForeColor = Color.Black;
            for (int i = ErrorBusyList.Instance.BusyError.Count - 1; i >= 0; i--)
            {
                if (ErrorBusyList.Instance.BusyError[i].ProgrameNumber == Index)
                {
                    ErrorBusyInfo temp = ErrorBusyList.Instance.BusyError[i];

                    if (ErrorBusyList.Instance.BusyError[i].ErrBusyPattern[0]
                        || ErrorBusyList.Instance.BusyError[i].ErrBusyPattern[1]
                        || ErrorBusyList.Instance.BusyError[i].ErrBusyPattern[2]
                        || ErrorBusyList.Instance.BusyError[i].ErrBusyPattern[3]
                        || ErrorBusyList.Instance.BusyError[i].ErrBusyPattern[4]
                        || ErrorBusyList.Instance.BusyError[i].ErrBusyPattern[6]
                        || ErrorBusyList.Instance.BusyError[i].ErrBusyPattern[7])
                    {
                        temp.ErrBusyPattern[5] = false;

                        ErrorBusyList.Instance.BusyError.Remove(ErrorBusyList.Instance.BusyError[i]);
                        ErrorBusyList.Instance.AddBusyError(temp);
                    }
                    else
                    {
                        ErrorBusyList.Instance.BusyError.Remove(ErrorBusyList.Instance.BusyError[i]);
                    }
                }
            }
        }

        private void chkBusyPg7_Click(object sender, EventArgs e)
        {
            // Same handling as port 1, for port 7 (flag index 6).
            lblBusyPg7.ForeColor = Color.Black;
            for (int i = ErrorBusyList.Instance.BusyError.Count - 1; i >= 0; i--)
            {
                if (ErrorBusyList.Instance.BusyError[i].ProgrameNumber == Index)
                {
                    ErrorBusyInfo temp = ErrorBusyList.Instance.BusyError[i];

                    if (ErrorBusyList.Instance.BusyError[i].ErrBusyPattern[0]
                        || ErrorBusyList.Instance.BusyError[i].ErrBusyPattern[1]
                        || ErrorBusyList.Instance.BusyError[i].ErrBusyPattern[2]
                        || ErrorBusyList.Instance.BusyError[i].ErrBusyPattern[3]
                        || ErrorBusyList.Instance.BusyError[i].ErrBusyPattern[4]
                        || ErrorBusyList.Instance.BusyError[i].ErrBusyPattern[5]
                        || ErrorBusyList.Instance.BusyError[i].ErrBusyPattern[7])
                    {
                        temp.ErrBusyPattern[6] = false;

                        ErrorBusyList.Instance.BusyError.Remove(ErrorBusyList.Instance.BusyError[i]);
                        ErrorBusyList.Instance.AddBusyError(temp);
                    }
                    else
                    {
                        ErrorBusyList.Instance.BusyError.Remove(ErrorBusyList.Instance.BusyError[i]);
                    }
                }
            }
        }

        private void chkBusyPg8_Click(object sender, EventArgs e)
        {
            // Same handling as port 1, for port 8 (flag index 7).
            lblBusyPg8.ForeColor = Color.Black;
            for (int i = ErrorBusyList.Instance.BusyError.Count - 1; i >= 0; i--)
            {
                if (ErrorBusyList.Instance.BusyError[i].ProgrameNumber == Index)
                {
                    ErrorBusyInfo temp = ErrorBusyList.Instance.BusyError[i];

                    if (ErrorBusyList.Instance.BusyError[i].ErrBusyPattern[0]
                        || ErrorBusyList.Instance.BusyError[i].ErrBusyPattern[1]
                        || ErrorBusyList.Instance.BusyError[i].ErrBusyPattern[2]
                        || ErrorBusyList.Instance.BusyError[i].ErrBusyPattern[3]
                        || ErrorBusyList.Instance.BusyError[i].ErrBusyPattern[4]
                        || ErrorBusyList.Instance.BusyError[i].ErrBusyPattern[5]
                        || ErrorBusyList.Instance.BusyError[i].ErrBusyPattern[6])
                    {
                        temp.ErrBusyPattern[7] = false;

                        ErrorBusyList.Instance.BusyError.Remove(ErrorBusyList.Instance.BusyError[i]);
                        ErrorBusyList.Instance.AddBusyError(temp);
                    }
                    else
                    {
                        ErrorBusyList.Instance.BusyError.Remove(ErrorBusyList.Instance.BusyError[i]);
                    }
                }
            }
        }
        public bool GetPlayBusySettingCheck(ref bool[] check)
        {
            try
            {
                // Chime programs return true without filling the array, so the caller's array
                // keeps whatever it held for them.
                if (cmbPlaySystem.SelectedIndex == 3)//チャイム
                {
                    return true;
                }
                // The caller must pass an array of at least eight entries; a null or shorter array
                // throws inside the try and the method returns false instead.
                check[0] = chkBusyPg1.Checked;
                check[1] = chkBusyPg2.Checked;
                check[2] = chkBusyPg3.Checked;
                check[3] = chkBusyPg4.Checked;
                check[4] = chkBusyPg5.Checked;
                check[5] = chkBusyPg6.Checked;
                check[6] = chkBusyPg7.Checked;
                check[7] = chkBusyPg8.Checked;

            }
            catch
            {
                return false;
            }
            return true;
        }

        private void dgvPlaylist_KeyDown(object sender, KeyEventArgs e)
        {
            // Left and right arrows are swallowed so they do not move the current cell across the
            // columns of the full-row playlist.
            switch (e.KeyCode)
            {
                case Keys.Left:
                case Keys.Right:
                    e.Handled = true;
                    break;
            }
        }

        private void cmbPlaySystem_DropDown(object sender, EventArgs e)
        {
            // Opening the method list stops step playback while the old method is still selected,
            // which stepPlayStop needs in order to see that playback belongs to a step method.
            stepPlayStop();
        }

        private void UdVolume_ValueChanged(object sender, EventArgs e)
        {
            //戻す値を定義
            string Value = string.Empty;
            string Space = string.Empty;

            // The 0 to 10 volume value indexes the shared volume-to-dB table, so the table must
            // hold at least eleven entries.
            Value = Identification.ProgramVolume2dB[(int)UdVolume.Value].ToString();

            // The text is right-aligned to three characters: one character gets two leading
            // spaces, two characters one space, three none, and any longer text is replaced by
            // three spaces.
            if (1 == Value.Length)
            {
                Space = "  " + Value;
            }
            else if (2 == Value.Length)
            {
                Space = " " + Value;
            }
            else if (3 == Value.Length)
            {
                Space = Value;
            }
            else
            {
                Space = "   ";
            }

            // The label holds the padded value and the closing bracket; the separate bracket label
            // beside it supplies the opening one.
            lbldB.Text = Space + "dB]";
        }
    }
}
