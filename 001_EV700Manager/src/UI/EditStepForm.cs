/*
 * Edits an ordered list of playback steps in a dialog. The left grid always holds 128 step rows.
 * The right panel offers either a sound-source row or a silence length chosen on a track bar, and
 * Add writes that choice into the selected step row. Load copies the step table into the step grid
 * and the project's word objects into the sound-source grid; both grids are addressed only by
 * column index, so the column layouts built in the constructor must match every handler. Playback
 * walks the step grid through WavPlay, a one-shot timer and the rowCount cursor, while Reverse and
 * Skip move that cursor, and Delete, the move buttons and Add stop a running playback with a
 * repeated reset sequence. Column 8 marks changed rows, which turn red and make Setting rebuild
 * the table, raise RefreshEvent and store a PBONOFF flag before the form closes.
 */
namespace EV700Manager.UI
{
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Diagnostics;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Linq;
    using EV700Manager.Language;
    using EV700Manager.Common;
    using EV700Manager.Properties;
    using EV700Manager.DataManagementUnit;
    using EV700Manager.FileManagementUnit;


    /// <summary>
    /// ステップ設定画面
    /// </summary>
    public partial class EditStepForm : Form
    {
        #region - フィールド -
        /// <summary>
        /// dgvStepのRow
        /// </summary>
        private int rowCount;

        /// <summary>
        /// ステップデータ
        /// </summary>
        private DataTable dt;

        /// <summary>
        /// トラックバーの値(四捨五入用)
        /// </summary>
        private int beforevalue;

        /// <summary>
        /// 全体再生時間
        /// </summary>
        private int allTime;

        /// <summary>
        /// 音声ソースの行番号
        /// </summary>
        private int rownum;

        /// <summary>
        /// ステップ時間の表示位置
        /// </summary>
        private int berPosition;

        private DataBanker context = DataBanker.GetInstance();

        /// <summary>
        /// プロジェクト設定
        /// </summary>
        private ProjectConfig pc = ProjectConfig.Instance;

        /// <summary>
        /// ステップ実行時の音声時間計測
        /// </summary>
        private Stopwatch sw = new Stopwatch();

        /// <summary>
        /// ステップ実行時の音声待ち時間計測用
        /// </summary>
        private Timer timer = new Timer();

        /// <summary>
        /// サウンドソース実行時の音声待ち時間計測用
        /// </summary>
        private Timer SdTimer = new Timer();

        /// <summary>
        /// 設定できる無音時間の最大値(ミリ秒)
        /// </summary>
        private int maxSilentTime = 60000;
        /// <summary>
        /// Boundary between the two halves of the silence track bar: up to 10000 ms is shown at 100
        /// ms per mark on values 0 to 100, and above it dgvSoundSource_Changed uses 500 ms per mark
        /// on 101 to 200, up to maxSilentTime.
        /// </summary>
        private int halfSilentTime = 10000;
        
        /// <summary>
        /// 情報を更新するイベントです。
        /// </summary>
        [CategoryAttribute("動作"),
         DescriptionAttribute("情報を更新するときに発生するイベント。")]
        public event RefreshEventHandler RefreshEvent;

        #endregion

        #region - コンストラクタ -
        /// <summary>
        /// 新しいインスタンスを初期化します
        /// </summary>
        public EditStepForm()
        {
            // The controls must exist before InitialDisplay sets their texts and builds the grid
            // columns, so this call comes first.
            this.InitializeComponent();

            // Builds both grid column sets once per form instance and captures the step table;
            // Load later adds rows into these columns.
            InitialDisplay();
        }
        #endregion

        /// <summary>
        /// 情報更新イベントのハンドラ
        /// </summary>
        /// <param name="sender">イベント発行オブジェクト</param>
        /// <param name="e">イベントデータの格納</param>
        public delegate void RefreshEventHandler(object sender, EventArgs e);

        #region - 初期表示 -
        /// <summary>
        /// 初期表示
        /// </summary>
        private void InitialDisplay()
        {
            this.lblInfoTitle.Text = string.Empty;
            this.lblPlayTime.Text = string.Empty;
            this.lblTime.Text = string.Empty;
            this.lblPlayTime.ForeColor = Color.White;
            this.lblTime.ForeColor = Color.White;
            this.btnReverse.Text = string.Empty;
            this.btnPlayback.Text = string.Empty;
            this.btnSkip.Text = string.Empty;
            this.btnDelete.Text = string.Empty;
            this.btnDelete.Enabled = false;
            this.btnUp.Text = string.Empty;
            this.btnUp.Enabled = false;
            this.btnDown.Text = string.Empty;
            this.btnDown.Enabled = false;
            this.lblUnit.Text = string.Empty;

            // StepHeder has to run before Load, which adds step rows and writes cells by the
            // column indexes 0 to 8 set up there.
            this.StepHeder();

            this.btnAdd.Text = string.Empty;
            this.rdoSoundSource.Text = string.Empty;

            // The sound-source columns are likewise created before Load fills one row per word
            // object.
            this.SoundSourceHeder();

            this.rdoSoundless.Text = string.Empty;
            this.lblVolume.Text = string.Empty;

            this.btnCancel.Text = string.Empty;
            this.btnSetting.Text = string.Empty;

            this.lblInfoTitle.Width = 300;
            this.lblInfoTitle.Height = 20;
            this.lblInfoTitle.Text = Resource.INF_00091;
            this.lblInfoTitle.Font = new Font("Arial", 12, FontStyle.Bold);
            this.lblInfoTitle.ForeColor = Identification.COLOR_INFO;

            this.pnlTop.BackColor = Identification.COLOR_DGV_UNDER;

            this.lblPlayTime.Text = Resource.INF_00395;

            this.pnUnder.BackColor = Identification.COLOR_LBL_HEADER;

            this.rdoSoundSource.Text = Resource.INF_00092;

            this.btnAdd.Text = Resource.INF_00093;
            this.btnAdd.Font = new Font("Arial", 15, FontStyle.Bold);

            this.rdoSoundless.Text = Resource.INF_00094;

            this.btnCancel.Text = Resource.INF_00095;

            this.btnSetting.Text = Resource.INF_00096;

            // Checking the sound-source option fires CheckedChanged, which disables the silence
            // track bar and its plus and minus buttons until silence is chosen.
            this.rdoSoundSource.Checked = true;
            this.trackBar.Value = 0;
            this.lblVolume.Text = "0";

            this.lblUnit.Text = Resource.INF_00179;

            // Records the label's starting left edge; trackBar_ValueChanged offsets lblVolume from
            // this base so the number follows the track bar value.
            berPosition = this.lblVolume.Left;

            // ダイアログ閉じるボタンのイメージ変更
            Bitmap btnImage = new Bitmap(this.btnClose.Image);
            using (Graphics gra = Graphics.FromImage(btnImage))
            {
                gra.DrawImageUnscaledAndClipped(this.btnClose.Image, new Rectangle(this.btnClose.Location.X, this.btnClose.Location.Y, this.btnClose.Width, this.btnClose.Height));
            }

            // ステップデータ取得
            this.dt = this.stepDataSet.StepData;
        }
        #endregion

        #region - dgvStepレイアウト表示 -
        /// <summary>
        /// ステップ用ヘッダー
        /// </summary>
        private void StepHeder()
        {
            // Nine columns are created and later addressed only by index: 0 speaker icon during
            // playback, 1 step key (a sound number or the silence label, string.Empty for a blank
            // row), 2 content, 3 time text, 4 length in ms, 5 directory, 6 file name, 7 silence
            // flag, 8 changed flag.
            DataGridViewImageColumn mHeaderImageColumn = new DataGridViewImageColumn();
            mHeaderImageColumn.ValuesAreIcons = false;
            mHeaderImageColumn.DefaultCellStyle.NullValue = null;
            DataGridViewTextBoxColumn mHeaderStepNumber = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn mHeaderContent = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn mHeaderPlaytime = new DataGridViewTextBoxColumn();

            DataGridViewTextBoxColumn HeaderContentVisibleFalse = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn HeaderDirectoryVisibleFalse = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn HeaderProgamName = new DataGridViewTextBoxColumn();
            DataGridViewCheckBoxColumn HeaderATTENTIONFlg = new DataGridViewCheckBoxColumn();
            DataGridViewCheckBoxColumn HeaderChangeFlg = new DataGridViewCheckBoxColumn();

            // Columns 4 to 8 only carry data for playback and saving; they are hidden here and
            // again by index below.
            HeaderContentVisibleFalse.Visible = false;
            HeaderDirectoryVisibleFalse.Visible = false;
            HeaderProgamName.Visible = false;
            HeaderATTENTIONFlg.Visible = false;
            HeaderChangeFlg.Visible = false;

            mHeaderImageColumn.Width = 30;
            mHeaderStepNumber.Name = Resource.INF_00071;
            mHeaderStepNumber.Width = 80;
            mHeaderContent.Name = Resource.INF_00072;
            mHeaderContent.Width = 140;
            mHeaderPlaytime.Name = Resource.INF_00069;
            mHeaderPlaytime.Width = 90;

            this.dgvStep.Columns.Add(mHeaderImageColumn);
            this.dgvStep.Columns.Add(mHeaderStepNumber);
            this.dgvStep.Columns.Add(mHeaderContent);
            this.dgvStep.Columns.Add(mHeaderPlaytime);
            this.dgvStep.Columns.Add(HeaderContentVisibleFalse);
            this.dgvStep.Columns.Add(HeaderDirectoryVisibleFalse);
            this.dgvStep.Columns.Add(HeaderProgamName);
            this.dgvStep.Columns.Add(HeaderATTENTIONFlg);
            this.dgvStep.Columns.Add(HeaderChangeFlg);

            this.dgvStep.Columns[4].Visible = false;
            this.dgvStep.Columns[5].Visible = false;
            this.dgvStep.Columns[6].Visible = false;
            this.dgvStep.Columns[7].Visible = false;
            this.dgvStep.Columns[8].Visible = false;

            // Every column is frozen and, in the loop below, made unsortable, so the row order on
            // screen is the step order that Setting saves.
            this.dgvStep.Columns[0].Frozen = true;
            this.dgvStep.Columns[1].Frozen = true;
            this.dgvStep.Columns[2].Frozen = true;
            this.dgvStep.Columns[3].Frozen = true;
            this.dgvStep.Columns[4].Frozen = true;
            this.dgvStep.Columns[5].Frozen = true;
            this.dgvStep.Columns[6].Frozen = true;
            this.dgvStep.Columns[7].Frozen = true;
            this.dgvStep.Columns[8].Frozen = true;

            this.dgvStep.AllowUserToAddRows = false;

            foreach (DataGridViewColumn c in this.dgvStep.Columns)
            {
                c.SortMode = DataGridViewColumnSortMode.NotSortable;
            }

            this.dgvStep.ReadOnly = true;
            this.dgvStep.RowHeadersVisible = false;
            this.dgvStep.EnableHeadersVisualStyles = false;

            this.dgvStep.ColumnHeadersDefaultCellStyle.BackColor = Identification.COLOR_DGV_HEADER;
            // The header height is assigned while resizing is enabled; the mode is switched to
            // DisableResizing at the end of the method so the height stays at 25 pixels.
            this.dgvStep.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.EnableResizing;
            this.dgvStep.ColumnHeadersHeight = 25;

            this.dgvStep.ReadOnly = true;
            this.dgvStep.RowsDefaultCellStyle.BackColor = Color.White;
            this.dgvStep.RowsDefaultCellStyle.SelectionBackColor = Identification.COLOR_MELDARIA_DGV;
            this.dgvStep.RowsDefaultCellStyle.SelectionForeColor = Color.Black;

            this.dgvStep.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
        }

        #region - dgvStepヘッダー線表示 -
        /// <summary>
        /// dgvStepヘッダー線表示
        /// </summary>
        /// <param name="sender">イベント発行オブジェクト</param>
        /// <param name="e">DataGridView セルの Paint イベント データ</param>
        private void dgvStep_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            // Only cells of the icon column lose their right border; all other cells keep the
            // grid's default border.
            if (e.ColumnIndex == 0)
            {
                e.AdvancedBorderStyle.Right = DataGridViewAdvancedCellBorderStyle.None;
            }
        }
        #endregion

        /// <summary>
        /// サウンドソース用ヘッダー
        /// </summary>
        private void SoundSourceHeder()
        {
            // Eight columns are addressed by index elsewhere: 0 audition icon, 1 five-digit sound
            // number, 2 comment, 3 time text, 4 length in ms, 5 directory, 6 file name, 7
            // audition-running flag; 4 to 7 are hidden.
            DataGridViewImageColumn mHeaderImageColumn = new DataGridViewImageColumn();
            mHeaderImageColumn.ValuesAreIcons = false;
            mHeaderImageColumn.DefaultCellStyle.NullValue = null;

            DataGridViewTextBoxColumn mHeaderSoundNumber = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn mHeaderContents = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn mHeaderProcessingTime = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn HeaderDirectory = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn HeaderProgamName = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn HeaderATTENTIONFlg = new DataGridViewTextBoxColumn();

            DataGridViewCheckBoxColumn HeaderCheckFlag = new DataGridViewCheckBoxColumn();

            mHeaderSoundNumber.Name = Resource.INF_00045;
            mHeaderImageColumn.Width = 30;
            mHeaderContents.Name = Resource.INF_00048;
            mHeaderProcessingTime.Name = Resource.INF_00069;
            mHeaderSoundNumber.Width = 50;
            mHeaderContents.Width = 105;
            mHeaderProcessingTime.Width = 95;
            HeaderATTENTIONFlg.Visible = false;

            this.dgvSoundSource.Columns.Add(mHeaderImageColumn);
            this.dgvSoundSource.Columns.Add(mHeaderSoundNumber);
            this.dgvSoundSource.Columns.Add(mHeaderContents);
            this.dgvSoundSource.Columns.Add(mHeaderProcessingTime);
            // The add order fixes the indexes: the column made from HeaderATTENTIONFlg becomes
            // index 4 and carries the clip length in ms, ahead of the directory and file-name
            // columns.
            this.dgvSoundSource.Columns.Add(HeaderATTENTIONFlg);
            this.dgvSoundSource.Columns.Add(HeaderDirectory);
            this.dgvSoundSource.Columns.Add(HeaderProgamName);
            this.dgvSoundSource.Columns.Add(HeaderCheckFlag);

            this.dgvSoundSource.Columns[4].Visible = false;
            this.dgvSoundSource.Columns[5].Visible = false;
            this.dgvSoundSource.Columns[6].Visible = false;
            this.dgvSoundSource.Columns[7].Visible = false;

            this.dgvSoundSource.Columns[0].Frozen = true;
            this.dgvSoundSource.Columns[1].Frozen = true;
            this.dgvSoundSource.Columns[2].Frozen = true;
            this.dgvSoundSource.Columns[3].Frozen = true;
            this.dgvSoundSource.Columns[4].Frozen = true;
            this.dgvSoundSource.Columns[5].Frozen = true;
            this.dgvSoundSource.Columns[6].Frozen = true;
            this.dgvSoundSource.Columns[7].Frozen = true;

            this.dgvSoundSource.AllowUserToAddRows = false;

            foreach (DataGridViewColumn c in this.dgvSoundSource.Columns)
            {
                c.SortMode = DataGridViewColumnSortMode.NotSortable;
            }

            this.dgvSoundSource.ReadOnly = true;
            this.dgvSoundSource.RowHeadersVisible = false;
            this.dgvSoundSource.EnableHeadersVisualStyles = false;

            this.dgvSoundSource.ColumnHeadersDefaultCellStyle.BackColor = Identification.COLOR_DGV_HEADER;
            this.dgvSoundSource.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.EnableResizing;
            this.dgvSoundSource.ColumnHeadersHeight = 21;

            this.dgvSoundSource.ReadOnly = true;
            this.dgvSoundSource.RowsDefaultCellStyle.BackColor = Color.White;
            this.dgvSoundSource.RowsDefaultCellStyle.SelectionBackColor = Identification.COLOR_MELDARIA_DGV;
            this.dgvSoundSource.RowsDefaultCellStyle.SelectionForeColor = Color.Black;

            this.dgvSoundSource.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
        }

        #region - dgvSoundSourceヘッダー線表示 -
        /// <summary>
        /// dgvSoundSourceヘッダー線表示
        /// </summary>
        /// <param name="sender">イベント発行オブジェクト</param>
        /// <param name="e">DataGridView セルの Paint イベント データ</param>
        private void dgvSoundSource_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (e.ColumnIndex == 0)
            {
                e.AdvancedBorderStyle.Right = DataGridViewAdvancedCellBorderStyle.None;
            }
        }
        #endregion

        #endregion

        #region - 行選択時の詳細表示 -
        /// <summary>
        /// ステップ詳細表示
        /// </summary>
        private void StepDetail()
        {
        }

        /// <summary>
        /// サウンドソース詳細表示
        /// </summary>
        private void SoundSourceDetail()
        {
        }
        #endregion

        #region - 再生 -
        /// <summary>
        /// 再生,一時停止ボタンクリックイベント
        /// </summary>
        /// <param name="sender">イベント発行オブジェクト</param>
        /// <param name="e">イベントデータの格納</param>
        private void btnPlayback_Click(object sender, EventArgs e)
        {
            // Starting needs rowCount to be 0, which every stop path resets it to, because WavPlay
            // is called with 0 here but also indexes rows through rowCount.
            if (!this.btnPlayback.IsPlaying)
            {
                // 再生フラグ更新
                this.btnPlayback.IsPlaying = !this.btnPlayback.IsPlaying;

                // 再生画像に変更
                this.btnPlayback.Image = Resources.rec_Stop;

                // 再生に必要のないボタンを無効化します
                this.btnDelete.Enabled = false;
                this.btnUp.Enabled = false;
                this.btnDown.Enabled = false;
                this.btnAdd.Enabled = false;

                // 再生に必要なボタンを有効化
                this.btnReverse.Enabled = true;
                this.btnSkip.Enabled = true;
                // WavPlay handles row 0 and arms the timer that keeps the walk going from row to
                // row until the steps run out.
                WavPlay(0);
            }
            else
            {
                // Stopping clears every speaker icon and resets the cursor and stopwatch, so the
                // next start begins again at row 0.
                EvFileManager.Stop();

                // 再生フラグ更新
                this.btnPlayback.IsPlaying = !this.btnPlayback.IsPlaying;

                // 再生画像に変更
                this.btnPlayback.Image = Resources.Playback;

                // 再生時に使用していたボタンを無効化
                this.btnReverse.Enabled = false;
                this.btnSkip.Enabled = false;

                this.timer.Stop();
                this.WavStop();

                int j;
                for (j = 0; j < this.dgvStep.RowCount; j++)
                {
                    if (this.dgvStep[0, j].Value != null)
                    {
                        this.dgvStep[0, j].Value = null;
                    }
                }

                // 最後に選択されていた行に移動する。
                int rowIndex = dgvStep.SelectedRows[0].Index;

                // 再生時に使用していなかったボタンを再び有効化
                this.btnDelete.Enabled = true;
                // The move buttons follow the selected row: up only below row 0, down only while
                // some later row holds a step.
                this.btnUp.Enabled = rowIndex > 0;
                this.btnDown.Enabled = !LastDataCheck(rowIndex);
                this.btnAdd.Enabled = true;

                this.rowCount = 0;

                this.sw.Stop();
                this.sw.Reset();
            }
        }

        /// <summary>
        /// タイマーティックイベント
        /// </summary>
        /// <param name="sender">イベント発行オブジェクト</param>
        /// <param name="e">イベントデータの格納</param>
        private void timer_Tick(object sender, EventArgs e)
        {
            // Each tick handles the row at the cursor; WavPlay has already advanced rowCount past
            // the row it started last time.
            WavPlay(this.rowCount);
        }

        /// <summary>
        /// ステップデータ再生処理
        /// </summary>
        /// <param name="row">再生するステップ１行目</param>
        private void WavPlay(int row)
        {
            // Stopping the timer and removing the handler before any path adds it again keeps a
            // single Tick subscription, so one tick never runs WavPlay twice.
            this.timer.Stop();
            this.timer.Tick -= new EventHandler(this.timer_Tick);

            this.sw.Stop();

            string wav = string.Empty;
            // rowCount is the index of the next row to handle and row is always passed equal to
            // it; the row whose step is playing is rowCount - 1, which is why that row's icon is
            // cleared before moving on.
            if (this.rowCount < this.dgvStep.Rows.Count)
            {
                int y, s;
                // A row with an empty step key is a gap: playback ends when no later row holds a
                // step, otherwise the gap is passed over on a short tick.
                if (string.IsNullOrEmpty(this.dgvStep.Rows[row].Cells[1].Value.ToString()))
                {
                    // LastDataCheck looks only after the row it is given, so y is set one row back
                    // to include the current row; with steps in rows 0 and 2 and a gap at row 1,
                    // checking from row 0 finds row 2 and the gap is skipped.
                    y = row;
                    if (row > 0)
                    {
                        y = row - 1;
                    }

                    if (this.LastDataCheck(y))
                    {
                        // End of the steps: the icon on the last played row is cleared and the
                        // cursor returns to 0 before WavStop resets the playback buttons.
                        this.dgvStep[0, this.rowCount - 1].Value = null;
                        this.dgvStep[0, this.rowCount - 1].Selected = false;

                        this.rowCount = 0;
                        this.WavStop();

                        // 再生終了時カーソル位置を選択状態、ボタンを使用可能に設定
                        if (this.dgvStep.SelectedRows.Count > 0)
                        {
                            // Delete, up and down are set again from the selected row, since
                            // starting playback disabled them.
                            s = this.dgvStep.SelectedRows[0].Index;
                            this.btnDelete.Enabled = !this.CursolEmptyCheck(s, 1);
                            this.btnUp.Enabled = s > 0;
                            this.btnDown.Enabled = !this.LastDataCheck(s);
                        }

                        return;
                    }
                    else
                    {
                        // 初期化処理
                        this.dgvStep.ClearSelection();
                        if (this.rowCount != 0)
                        {
                            this.dgvStep[0, this.rowCount - 1].Value = null;
                        }

                        this.sw.Restart();
                        this.rowCount++;
                        // A 1 ms interval moves on to the next row almost at once, with nothing
                        // played for the gap.
                        this.timer.Interval = 1;
                        this.timer.Tick += new EventHandler(this.timer_Tick);
                        this.timer.Start();
                        return;
                    }
                }

                // ループ遅延時間設定
                int x = (int)this.dgvStep[4, row].Value;
                // Timer.Interval must be positive, so a step with a length of 0 still waits 1 ms.
                if (x <= 0)
                {
                    x = 1;
                }
                
                // 行カーソル移動
                this.dgvStep.ClearSelection();
                if (this.rowCount != 0)
                {
                    this.dgvStep[0, this.rowCount - 1].Value = null;
                }

                // The row at the cursor is selected and gets the speaker icon; for a step of 3000
                // ms the timer below fires after 3000 ms and the tick handles the next row.
                this.dgvStep.Rows[this.rowCount].Selected = true;
                this.dgvStep[0, this.rowCount].Value = new Bitmap(ImageButton.Speaker());

                // 無音でなければ再生開始
                if (!(bool)this.dgvStep.Rows[row].Cells[7].Value)
                {
                    string dir = this.dgvStep[5, row].Value.ToString();
                    string dgvfile = this.dgvStep[6, row].Value.ToString();

                    // The file path is the directory from column 5 joined with the file name from
                    // column 6.
                    wav = dir + @"\" + dgvfile;

                    // Stopping first ends any clip that is still sounding before the next one
                    // starts.
                    EvFileManager.Stop();
                    EvFileManager.Play(wav);
                }

                this.sw.Restart();
                this.rowCount++;
                this.timer.Interval = x;
                this.timer.Tick += new EventHandler(this.timer_Tick);
                this.timer.Start();
                return;
            }

            // Reached only when the cursor has passed the last grid row, which happens when a step
            // sits in the final row.
            this.dgvStep[0, this.rowCount - 1].Value = null;
            this.dgvStep[0, this.rowCount - 1].Selected = false;

            this.rowCount = 0;
            
            this.WavStop();
        }

        /// <summary>
        /// サウンド再生停止処理
        /// </summary>
        private void WavStop()
        {
            // Resets the playback controls only; callers that need the cursor and the speaker
            // icons cleared do that themselves.
            EvFileManager.Stop();

            // 再生フラグ更新
            this.btnPlayback.IsPlaying = false;

            // 再生画像に変更
            this.btnPlayback.Image = Resources.Playback;

            // 再生時に使用していたボタンを無効化
            this.btnReverse.Enabled = false;
            this.btnSkip.Enabled = false;

            // Add is re-enabled only while a step row is selected; delete and the move buttons are
            // left to the caller.
            if (this.dgvStep.SelectedRows.Count > 0)
            {
                this.btnAdd.Enabled = true;
            }

            this.sw.Stop();
        }
        #endregion

        #region - 巻戻し -
        /// <summary>
        /// 巻戻しクリックイベント
        /// </summary>
        /// <param name="sender">イベント発行オブジェクト</param>
        /// <param name="e">イベントデータの格納</param>
        private void btnReverse_Click(object sender, EventArgs e)
        {
            // Time since the current step started decides the target: under 2000 ms goes to the
            // previous step, otherwise the current step starts again.
            long waittime = this.sw.ElapsedMilliseconds;

            this.timer.Stop();

            // タイマーの経過時間が2秒未満の時、前のステップを再生する。
            // それ以外の時、現在のステップを再生する。
            if (waittime < 2000)
            {
                EvFileManager.Stop();

                if (this.rowCount > 1)
                {
                    if (this.rowCount != 0)
                    {
                        this.dgvStep[0, this.rowCount - 1].Value = null;
                    }

                    // 一行前の所持チェック
                    int i;
                    // The playing row is rowCount - 1, so the search starts at rowCount - 2 and
                    // walks back over gap rows to the nearest step; with rowCount 4 and a gap at
                    // row 2 it stops at row 1 and the cursor becomes 1, and running below row 0
                    // sets it to 0.
                    for (i = 2; i < 255; i++)
                    {
                        if (this.rowCount - i < 0)
                        {
                            this.rowCount = 0;
                            break;
                        }

                        if (!string.IsNullOrEmpty(this.dgvStep.Rows[this.rowCount - i].Cells[1].Value.ToString()))
                        {
                            this.rowCount -= i;
                            break;
                        }
                    }

                    this.sw.Restart();
                    WavPlay(this.rowCount);
                }
                else
                {
                    // At the first step the cursor drops from 1 to 0, so the first step plays
                    // again.
                    this.rowCount--;
                    this.sw.Restart();
                    WavPlay(this.rowCount);
                }
            }
            else
            {
                EvFileManager.Stop();

                // Stepping the cursor back by one replays the step that was playing, then the grid
                // scrolls to its top row.
                this.rowCount--;
                WavPlay(this.rowCount);
                this.dgvStep.FirstDisplayedScrollingRowIndex = 0;
            }
        }

        /// <summary>
        /// 再生可否のチェック処理
        /// </summary>
        private void CheckPlaybackEnabled()
        {
            // Playback is allowed only when at least one row holds a step key.
            if (EmptyCheck())
            {
                this.btnPlayback.Enabled = false;
            }
            else
            {
                this.btnPlayback.Enabled = true;
            }
        }
        #endregion

        #region - スキップ -
        /// <summary>
        /// スキップクリックイベント
        /// </summary>
        /// <param name="sender">イベント発行オブジェクト</param>
        /// <param name="e">イベントデータの格納</param>
        private void btnSkip_Click(object sender, EventArgs e)
        {
            // Skipping drops the wait for the current step; the cursor already points at the next
            // row, so WavPlay starts that one at once.
            this.timer.Stop();

            if (this.rowCount != 0)
            {
                this.dgvStep[0, this.rowCount - 1].Value = null;
            }

            EvFileManager.Stop();

            this.sw.Restart();
            WavPlay(this.rowCount);
        }
        #endregion

        #region - 双方共通ボタン -
        #region - 削除 -
        /// <summary>
        /// 削除クリックイベント
        /// </summary>
        /// <param name="sender">イベント発行オブジェクト</param>
        /// <param name="e">イベントデータの格納</param>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                // The index of the last selected row is used; MultiSelect is off after Load, and
                // row 0 is the default when nothing is selected.
                int i = 0;
                foreach (DataGridViewRow r in this.dgvStep.SelectedRows)
                {
                    i = r.Index;
                }

                if (i == -1)
                {
                    return;
                }

                // Nothing is removed unless the dialog returns OK, but the total, colours and
                // playback button are refreshed afterwards either way.
                using (ConfirmDialog dialog = new ConfirmDialog(Resource.MSG_00020, Resource.INF_00392, Resource.INF_00393, string.Empty, null))
                { 
                    // ステップ削除確認メッセージ出力
                    if (dialog.ShowDialog() == DialogResult.OK)
                    {
                        // 再生中の場合、再生状態を中止する。
                        if (this.btnPlayback.IsPlaying)
                        {
                            EvFileManager.Stop();

                            // 再生フラグ更新
                            this.btnPlayback.IsPlaying = !this.btnPlayback.IsPlaying;

                            // 再生画像に変更
                            this.btnPlayback.Image = Resources.Playback;

                            // 再生時に使用していたボタンを無効化
                            this.btnReverse.Enabled = false;
                            this.btnSkip.Enabled = false;

                            this.timer.Stop();
                            this.WavStop();

                            int j;
                            for (j = 0; j < this.dgvStep.RowCount; j++)
                            {
                                if (this.dgvStep[0, j].Value != null)
                                {
                                    this.dgvStep[0, j].Value = null;
                                }
                            }

                            this.rowCount = 0;

                            this.sw.Stop();
                            this.sw.Reset();
                        }

                        // 指定された行を削除し、一番下の行に新規行を追加する。
                        this.dgvStep.Rows.RemoveAt(i);
                        // A blank row appended at the end keeps the grid at the 128 rows it was
                        // loaded with, so the rows below the deleted one move up by one.
                        this.dgvStep.Rows.Add();
                        int lastRowIndex = this.dgvStep.Rows.Count - 1;

                        // 最終行消去処理
                        this.dgvStep.Rows[lastRowIndex].Cells[0].Value = null;
                        this.dgvStep.Rows[lastRowIndex].Cells[1].Value = string.Empty;
                        this.dgvStep.Rows[lastRowIndex].Cells[2].Value = string.Empty;
                        this.dgvStep.Rows[lastRowIndex].Cells[3].Value = string.Empty;
                        this.dgvStep.Rows[lastRowIndex].Cells[4].Value = string.Empty;
                        this.dgvStep.Rows[lastRowIndex].Cells[5].Value = string.Empty;
                        this.dgvStep.Rows[lastRowIndex].Cells[6].Value = string.Empty;
                        this.dgvStep.Rows[lastRowIndex].Cells[7].Value = false;
                        // The replacement row is marked changed, so Setting rebuilds the table
                        // even when the removed row carried the only change flag.
                        this.dgvStep.Rows[lastRowIndex].Cells[8].Value = true;
                    }
                }

                // 合計再生時間を再計算する。
                this.time_Calculation();
                this.editCell();
                this.CheckPlaybackEnabled();
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region - 上へクリックイベント -
        /// <summary>
        /// 上へクリックイベント
        /// </summary>
        /// <param name="sender">イベント発行オブジェクト</param>
        /// <param name="e">イベントデータの格納</param>
        private void btnUp_Click(object sender, EventArgs e)
        {
            // y stays -1 only when no row is selected, and row 0 has nothing above it, so both
            // cases return without moving anything.
            int y = -1;
            foreach (DataGridViewRow r in this.dgvStep.SelectedRows)
            {
                y = r.Index;
            }

            if (y == -1 || y == 0)
            {
                return;
            }

            this.UpDown(y, true);

            CheckPlaybackEnabled();
        }
        #endregion

        #region - 下へクリックイベント -
        /// <summary>
        /// 下へクリックイベント
        /// </summary>
        /// <param name="sender">イベント発行オブジェクト</param>
        /// <param name="e">イベントデータの格納</param>
        private void btnDown_Click(object sender, EventArgs e)
        {
            int i = -1;
            foreach (DataGridViewRow r in this.dgvStep.SelectedRows)
            {
                i = r.Index;
            }

            // Moving down is refused when no later row holds a step, so a step is never moved into
            // the blank tail.
            if (i == -1 || this.LastDataCheck(i))
            {
                return;
            }

            this.UpDown(i, false);

            CheckPlaybackEnabled();
        }
        #endregion

        #region - 上下矢印押下でのシーン移動処理 -
        /// <summary>
        /// 上下矢印押下でのシーン移動処理
        /// </summary>
        /// <param name="idx">矢印押下時の行数</param>
        /// <param name="ud">上下矢印フラグ UP:true,DOWN:false</param>
        private void UpDown(int idx, bool ud)
        {
            // 再生中の場合、再生状態を中止する。
            if (this.btnPlayback.IsPlaying)
            {
                EvFileManager.Stop();

                // 再生ボタンフラグ更新
                this.btnPlayback.IsPlaying = !this.btnPlayback.IsPlaying;

                // 再生ボタン画像表示変更
                this.btnPlayback.Image = Resources.Playback;

                // 再生時に使用していたボタンを無効化
                this.btnReverse.Enabled = false;
                this.btnSkip.Enabled = false;

                this.timer.Stop();
                this.WavStop();
                
                int j;
                for (j = 0; j < this.dgvStep.RowCount; j++)
                {
                    if (this.dgvStep[0, j].Value != null)
                    {
                        this.dgvStep[0, j].Value = null;
                    }
                }

                this.rowCount = 0;

                this.sw.Stop();
                this.sw.Reset();
            }

            // 新規列削除防止対策
            this.dgvStep.AllowUserToAddRows = true;

            // 上矢印時入替処理
            if (ud)
            {
                // Moving up works by insertion: a new row at idx - 1 pushes the rows below it
                // down, the moving row (now at idx + 1) is copied into it and then removed; with B
                // at 2 and C at 3, idx 3 ends with C at 2 and B at 3 and the row count unchanged.
                this.dgvStep.Rows.Insert(idx - 1);
                this.dgvStep.Rows[idx - 1].Cells[0].Value = this.dgvStep.Rows[idx + 1].Cells[0].Value;
                this.dgvStep.Rows[idx - 1].Cells[1].Value = this.dgvStep.Rows[idx + 1].Cells[1].Value;
                this.dgvStep.Rows[idx - 1].Cells[2].Value = this.dgvStep.Rows[idx + 1].Cells[2].Value;
                this.dgvStep.Rows[idx - 1].Cells[3].Value = this.dgvStep.Rows[idx + 1].Cells[3].Value;
                this.dgvStep.Rows[idx - 1].Cells[4].Value = this.dgvStep.Rows[idx + 1].Cells[4].Value;
                this.dgvStep.Rows[idx - 1].Cells[5].Value = this.dgvStep.Rows[idx + 1].Cells[5].Value;
                this.dgvStep.Rows[idx - 1].Cells[6].Value = this.dgvStep.Rows[idx + 1].Cells[6].Value;
                this.dgvStep.Rows[idx - 1].Cells[7].Value = this.dgvStep.Rows[idx + 1].Cells[7].Value;
                // Both rows that traded places are marked changed, so they turn red and Setting
                // saves the new order.
                this.dgvStep.Rows[idx - 1].Cells[8].Value = true;

                this.dgvStep.Rows[idx].Cells[8].Value = true;

                this.dgvStep.Rows[idx - 1].Selected = true;
                this.dgvStep.Rows.RemoveAt(idx + 1);

                // Up ends disabled when the row reached the top; down is enabled when some step
                // now lies below it.
                if ((idx - 1) == 0)
                {
                    this.btnUp.Enabled = false;
                }

                if (!this.LastDataCheck(idx - 1))
                {
                    this.btnDown.Enabled = true;
                }
            }
            else
            {
                // Moving down mirrors this: a new row at idx + 2 receives a copy of the moving row
                // and the original at idx is removed, so C at 3 and D at 4 become D at 3 and C at
                // 4.
                this.dgvStep.Rows.Insert(idx + 2);

                this.dgvStep.Rows[idx + 2].Cells[0].Value = this.dgvStep.Rows[idx].Cells[0].Value;
                this.dgvStep.Rows[idx + 2].Cells[1].Value = this.dgvStep.Rows[idx].Cells[1].Value;
                this.dgvStep.Rows[idx + 2].Cells[2].Value = this.dgvStep.Rows[idx].Cells[2].Value;
                this.dgvStep.Rows[idx + 2].Cells[3].Value = this.dgvStep.Rows[idx].Cells[3].Value;
                this.dgvStep.Rows[idx + 2].Cells[4].Value = this.dgvStep.Rows[idx].Cells[4].Value;
                this.dgvStep.Rows[idx + 2].Cells[5].Value = this.dgvStep.Rows[idx].Cells[5].Value;
                this.dgvStep.Rows[idx + 2].Cells[6].Value = this.dgvStep.Rows[idx].Cells[6].Value;
                this.dgvStep.Rows[idx + 2].Cells[7].Value = this.dgvStep.Rows[idx].Cells[7].Value;
                this.dgvStep.Rows[idx + 2].Cells[8].Value = true;

                this.dgvStep.Rows[idx + 1].Cells[8].Value = true;

                this.dgvStep.Rows[idx + 2].Selected = true;
                this.dgvStep.Rows.RemoveAt(idx);

                // 下矢印ボタンの状態を判定を行う。
                if ((idx + 1) > 0)
                {
                    // The row now at idx + 1 can never be the top row, so up is always enabled
                    // after a downward move.
                    this.btnUp.Enabled = true;
                }

                // Down is disabled once no step remains below the row that was moved.
                if (this.LastDataCheck(idx + 1))
                {
                    this.btnDown.Enabled = false;
                }
            }

            // 列削除防止対策解除
            this.dgvStep.AllowUserToAddRows = false;
            
            // editCell casts column 8 of every row to bool, so it runs only after
            // AllowUserToAddRows is off again and the extra user-add row is gone.
            this.editCell();
        }
        #endregion
        #endregion

        #region - 追加 -
        /// <summary>
        /// 追加クリックイベント
        /// ステップ追加処理
        /// </summary>
        /// <param name="sender">イベント発行オブジェクト</param>
        /// <param name="e">イベントデータの格納</param>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            // サウンドソース/無音フラグ更新
            int idx = -1;
            int addstepidx;

            // ステップ選択チェック
            if (this.dgvStep.SelectedRows.Count > 0)
            {
                // Add overwrites the selected step row in place rather than inserting; without a
                // selected step row it does nothing.
                addstepidx = this.dgvStep.SelectedRows[0].Index;
            }
            else
            {
                return;
            }

            if (this.rdoSoundSource.Checked)
            { // サウンドソース追加処理
                // The last selected sound row is used; idx stays -1 and Add returns when none is
                // selected.
                foreach (DataGridViewRow r in this.dgvSoundSource.SelectedRows)
                {
                    idx = r.Index;
                }

                if (idx == -1)
                {
                    return;
                }

                // 空のサウンドソースを選択した場合、空のステップを追加する。
                if (this.dgvSoundSource[6, idx].Value == null)
                {
                    // A sound row whose cells were never filled has a null file name and adds
                    // nothing.
                    return;
                }

                // An empty sound slot still produces a step: it keeps the slot number as key, with
                // empty content and file, a 00:00:00 label and a fixed 500 ms wait.
                if (this.dgvSoundSource[6, idx].Value.ToString() == string.Empty)
                {
                    this.dgvStep.Rows[addstepidx].Cells[0].Value = null;
                    this.dgvStep.Rows[addstepidx].Cells[1].Value = this.dgvSoundSource[1, idx].Value;
                    this.dgvStep.Rows[addstepidx].Cells[2].Value = string.Empty;
                    this.dgvStep.Rows[addstepidx].Cells[3].Value = "00:00:00";
                    this.dgvStep.Rows[addstepidx].Cells[4].Value = 500;
                    this.dgvStep.Rows[addstepidx].Cells[5].Value = "";
                    this.dgvStep.Rows[addstepidx].Cells[6].Value = string.Empty;
                    this.dgvStep.Rows[addstepidx].Cells[7].Value = false;
                    this.dgvStep.Rows[addstepidx].Cells[8].Value = true; //変更有/無
                }
                else
                {
                    this.dgvStep.Rows[addstepidx].Cells[0].Value = null;
                    // Columns 1 to 6 carry the same meaning in both grids, so a filled sound row
                    // is copied across index for index, with the silence flag cleared.
                    this.dgvStep.Rows[addstepidx].Cells[1].Value = this.dgvSoundSource[1, idx].Value;
                    this.dgvStep.Rows[addstepidx].Cells[2].Value = this.dgvSoundSource[2, idx].Value;
                    this.dgvStep.Rows[addstepidx].Cells[3].Value = this.dgvSoundSource[3, idx].Value;
                    this.dgvStep.Rows[addstepidx].Cells[4].Value = this.dgvSoundSource[4, idx].Value;
                    this.dgvStep.Rows[addstepidx].Cells[5].Value = this.dgvSoundSource[5, idx].Value;
                    this.dgvStep.Rows[addstepidx].Cells[6].Value = this.dgvSoundSource[6, idx].Value;
                    this.dgvStep.Rows[addstepidx].Cells[7].Value = false;
                    this.dgvStep.Rows[addstepidx].Cells[8].Value = true; //変更有/無
                }
            }
            else
            { // 無音追加処理
                this.dgvStep.Rows[addstepidx].Cells[0].Value = null;
                // The silence label itself becomes the step key, and Load recognises silence steps
                // by comparing the stored type against this same resource string.
                this.dgvStep.Rows[addstepidx].Cells[1].Value = Resource.INF_00094;
                // Content shows the seconds with the unit text stripped of square brackets;
                // lblVolume holds the value trackBar_ValueChanged computed.
                this.dgvStep.Rows[addstepidx].Cells[2].Value = this.lblVolume.Text.ToString() + this.lblUnit.Text.ToString().Replace("[", string.Empty).Replace("]", string.Empty);
                
                // Seconds become milliseconds for column 4 and a time text with milliseconds: 12.5
                // gives 12500 and 00:00:12.500.
                double d = double.Parse(this.lblVolume.Text.ToString());
                int s = (int)(d * 1000);
                TimeSpan ts = new TimeSpan(0, 0, 0, 0, s);
                // TotalHours is floored rather than using the Hours part, so a length of a day or
                // more still shows its full hour count.
                int hour = (int)Math.Floor(ts.TotalHours);

                // ステップ時間表示処理
                this.dgvStep.Rows[addstepidx].Cells[3].Value = string.Format("{0:D2}", hour) + ":" + string.Format("{0:D2}", ts.Minutes) + ":" + string.Format("{0:D2}", ts.Seconds) + "." + string.Format("{0:D3}", ts.Milliseconds);
                this.dgvStep.Rows[addstepidx].Cells[4].Value = s;
                this.dgvStep.Rows[addstepidx].Cells[5].Value = string.Empty;
                this.dgvStep.Rows[addstepidx].Cells[6].Value = Resource.INF_00094;
                this.dgvStep.Rows[addstepidx].Cells[7].Value = true;
                this.dgvStep.Rows[addstepidx].Cells[8].Value = true; //変更有/無
            }
            
            // 再生状態を中止する。
            if (this.btnPlayback.IsPlaying)
            {
                // Playback is stopped after the row has been rewritten, with the same reset
                // sequence used by Delete and the move buttons.
                EvFileManager.Stop();

                // 再生フラグ更新
                this.btnPlayback.IsPlaying = !this.btnPlayback.IsPlaying;

                // 再生画像に変更
                this.btnPlayback.Image = Resources.Playback;

                // 再生時に使用していたボタンを無効化
                this.btnReverse.Enabled = false;
                this.btnSkip.Enabled = false;

                this.timer.Stop();
                this.WavStop();

                for (int i = 0; i < this.dgvStep.RowCount; i++)
                {
                    if (this.dgvStep[0, i].Value != null)
                    {
                        this.dgvStep[0, i].Value = null;
                    }
                }

                this.rowCount = 0;

                this.sw.Stop();
                this.sw.Reset();
            }

            // The total, the red marking, the playback button and then the row buttons are
            // refreshed for the row just written.
            this.time_Calculation();
            this.editCell();
            this.CheckPlaybackEnabled();

            btmChang();
        }
        #endregion

        #region - その他 -
        #region - キャンセル -
        /// <summary>
        /// キャンセルクリックイベント
        /// </summary>
        /// <param name="sender">イベント発行オブジェクト</param>
        /// <param name="e">イベントデータの格納</param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Closing raises FormClosing, whose handler stops playback and any audition; nothing
            // is saved on this path.
            this.Close();
        }
        #endregion

        #region - 設定 -
        /// <summary>
        /// 設定クリックイベント
        /// </summary>
        /// <param name="sender">イベント発行オブジェクト</param>
        /// <param name="e">イベントデータの格納</param>
        private void btnSetting_Click(object sender, EventArgs e)
        {
            int blankStepCount = 0;

            try
            {
                // 変更有無を判定し、変更有の場合のみ、処理を行う。
                bool blHaveChangeFlg = false;
                // Saving happens only when some row has its change flag set; otherwise the table
                // and RefreshEvent are left untouched.
                for (int i = 0; i < dgvStep.Rows.Count; i++)
                {
                    if ((bool)dgvStep.Rows[i].Cells[8].Value)
                    {
                        blHaveChangeFlg = true;
                        break;
                    }
                }

                if (blHaveChangeFlg)
                {
                    // ステップデータ取得
                    dt.Clear();
                    // The table is rebuilt in grid order from rows with a step key only, so blank
                    // rows between steps are dropped; steps in grid rows 0, 3 and 5 become table
                    // rows 0, 1 and 2 and load back in those positions.
                    for (int i = 0; i < this.dgvStep.Rows.Count; i++)
                    {
                        if (!string.IsNullOrEmpty(this.dgvStep[1, i].Value.ToString()))
                        {
                            // 新規データ行作成
                            DataRow dr = this.dt.NewRow();
                            dr["type"] = dgvStep.Rows[i].Cells[1].Value;
                            dr["content"] = dgvStep.Rows[i].Cells[2].Value;
                            // playtime takes the millisecond value from column 4, not the display
                            // text in column 3.
                            dr["playtime"] = dgvStep.Rows[i].Cells[4].Value;

                            dr["Directory"] = dgvStep.Rows[i].Cells[5].Value;
                            dr["progamName"] = dgvStep.Rows[i].Cells[6].Value;
                            dt.Rows.Add(dr);
                        }

                        // プレイレコードの内容確認
                        if (this.dgvStep.Rows[i].Cells[1].Value.Equals(string.Empty))
                        {
                            blankStepCount += 1;
                        }
                    }

                    // AcceptChanges marks the rebuilt rows as unchanged before RefreshEvent is
                    // raised.
                    dt.AcceptChanges();
                    RefreshEvent(this, new EventArgs());
                }
                DataBanker s = DataBanker.GetInstance();
                // PBONOFF becomes 1 when no row holds a step and 0 otherwise; after a save both
                // tests agree, and the count of non-empty rows covers the case where nothing was
                // saved.
                if (blankStepCount == dgvStep.Rows.Count ||  dgvStep.Rows.Cast<DataGridViewRow>().Count(x => !string.IsNullOrEmpty(x.Cells[1].Value.ToString())) == 0)
                {
                    s["PBONOFF"] = 1;
                }
                else
                {
                    s["PBONOFF"] = 0;
                }
            }
            catch
            {
                throw;
            }
            finally
            {
                // 再生フラグ状態の確認を行い、フラグがセットされていた場合、再生状態を中止し、画面を閉じる。
                if (this.btnPlayback.IsPlaying == true)
                {
                    // The finally block runs even when saving throws, so playback is stopped and
                    // the form closes in every case.
                    EvFileManager.Stop();

                    // 再生フラグ更新
                    this.btnPlayback.IsPlaying = !this.btnPlayback.IsPlaying;

                    // 再生画像に変更
                    this.btnPlayback.Image = Resources.Playback;

                    // 再生時に使用していたボタンを無効化
                    this.btnReverse.Enabled = false;
                    this.btnSkip.Enabled = false;

                    this.timer.Stop();
                    this.WavStop();

                    int j;
                    for (j = 0; j < this.dgvStep.RowCount; j++)
                    {
                        if (this.dgvStep[0, j].Value != null)
                        {
                            this.dgvStep[0, j].Value = null;
                        }
                    }

                    this.rowCount = 0;

                    this.sw.Stop();
                    this.sw.Reset();
                }

                // 画面を閉じる
                this.Close();
            }
        }

        /// <summary>
        /// ×ボタンクリックイベント
        /// </summary>
        /// <param name="sender">イベント発行オブジェクト</param>
        /// <param name="e">イベントデータの格納</param>
        private void btnClose_Click(object sender, EventArgs e)
        {
            // Audio is stopped even without step playback, which also silences an audition clip;
            // its timer is stopped by the FormClosing handler.
            EvFileManager.Stop();

            if (this.btnPlayback.IsPlaying == true)
            {
                EvFileManager.Stop();

                // 再生フラグ更新
                this.btnPlayback.IsPlaying = !this.btnPlayback.IsPlaying;

                // 再生画像に変更
                this.btnPlayback.Image = Resources.Playback;

                // 再生時に使用していたボタンを無効化
                this.btnReverse.Enabled = false;
                this.btnSkip.Enabled = false;

                this.timer.Stop();
                this.WavStop();

                int j;
                for (j = 0; j < this.dgvStep.RowCount; j++)
                {
                    if (this.dgvStep[0, j].Value != null)
                    {
                        this.dgvStep[0, j].Value = null;
                    }
                }

                this.rowCount = 0;
                
                this.sw.Stop();
                this.sw.Reset();
            }

            this.Close();
        }
        #endregion

        #region - 音量 -
        /// <summary>
        /// 音量マイナスクリックイベント
        /// </summary>
        /// <param name="sender">イベント発行オブジェクト</param>
        /// <param name="e">イベントデータの格納</param>
        private void pbMinus_Click(object sender, EventArgs e)
        {
            // One click moves one mark; on the upper half trackBar_ValueChanged pushes an odd mark
            // on to the next even one, so a click there changes the time by one second, e.g. 150
            // to 148 and 35 s to 34 s.
            if (this.trackBar.Value > this.trackBar.Minimum)
            {
                this.trackBar.Value = this.trackBar.Value - 1;
            }
        }

        /// <summary>
        /// 音量プラスクリックイベント
        /// </summary>
        /// <param name="sender">イベント発行オブジェクト</param>
        /// <param name="e">イベントデータの格納</param>
        private void pbPlus_Click(object sender, EventArgs e)
        {
            // Mirrors the minus button, bounded by the track bar's maximum of 200.
            if (this.trackBar.Value < this.trackBar.Maximum)
            {
                this.trackBar.Value = this.trackBar.Value + 1;
            }
        }

        /// <summary>
        /// 無音時間バー値変更イベント
        /// </summary>
        /// <param name="sender">イベント発行オブジェクト</param>
        /// <param name="e">イベントデータの格納</param>
        private void trackBar_ValueChanged(object sender, EventArgs e)
        {
            // Marks 0 to 100 give 0.1 s each, so 25 shows 2.5; above 100 only even marks are used,
            // each worth one second, so 102 shows 11 and 200 shows 60.
            double seconds = 0;
            if (this.trackBar.Value > this.trackBar.Maximum / 2)
            {
                // 後半は偶数の目盛りのみ使用する
                if (this.trackBar.Value < 200 && this.trackBar.Value % 2 == 1)
                {
                    // An odd mark is moved one further in the direction of travel, judged against
                    // beforevalue; assigning Value re-enters this handler with the even value,
                    // which updates the label too.
                    if (this.beforevalue < this.trackBar.Value)
                    {
                        this.trackBar.Value = this.trackBar.Value + 1;
                    }
                    else
                    {
                        this.trackBar.Value = this.trackBar.Value - 1;
                    }
                }

                int value = this.trackBar.Value;
                seconds = (value - 100d) / 2d + 10d;
                // beforevalue records only upper-half positions, the only place the rounding
                // direction is needed.
                this.beforevalue = this.trackBar.Value;
            }
            else
            {
                int value = this.trackBar.Value;
                seconds = value / 10d;
            }

            this.lblUnit.Text = Resource.INF_00179;
            this.lblVolume.Text = seconds.ToString();
            // The value label is shifted 0.92 pixels per mark from its starting position, so at
            // 200 it sits 184 pixels to the right of it.
            this.lblVolume.Left = berPosition + (int)(this.trackBar.Value * 0.92);
        }
        #endregion

        #region - 無音時無効化処理 -
        /// <summary>
        /// サウンドソース/無音切替時有効化/無効化処理
        /// </summary>
        /// <param name="sender">イベント発行オブジェクト</param>
        /// <param name="e">イベントデータの格納</param>
        private void CheckedChanged(object sender, EventArgs e)
        {
            // Both radio buttons share this handler; Add reads the checked option, so only the
            // controls of that option are enabled.
            if (rdoSoundSource.Checked)
            {
                this.dgvSoundSource.Enabled = true;
                this.pbMinus.Enabled = false;
                this.trackBar.Enabled = false;
                this.pbPlus.Enabled = false;
            }
            else
            {
                this.dgvSoundSource.Enabled = false;
                this.pbMinus.Enabled = true;
                this.trackBar.Enabled = true;
                this.pbPlus.Enabled = true;
            }
        }
        #endregion

        #region - セル操作イベント -
        #region - セルエンターイベント -
        /// <summary>
        ///  dgv Sound Sourceセルエンターイベント
        /// </summary>
        /// <param name="sender">イベント発行オブジェクト</param>
        /// <param name="e">イベントデータの格納</param>
        private void CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            // Every audition icon is cleared first; the entered row then gets one only when it has
            // a comment and is not already auditioning, so column 0 shows at most one icon.
            for (int i = 0; i < this.dgvSoundSource.RowCount; i++)
            {
                this.dgvSoundSource[0, i].Value = null;
            }

            // dgvSoundSourceに内容が存在しない場合はこの処理をスキップします。
            if (!string.IsNullOrEmpty(this.dgvSoundSource.Rows[e.RowIndex].Cells[2].Value.ToString()))
            {
                if (!(bool)this.dgvSoundSource.Rows[e.RowIndex].Cells[7].Value)
                {
                    this.dgvSoundSource[0, e.RowIndex].Value = Resources.icon_btn_audition;
                }
            }

            for (int i = 0; i < this.dgvSoundSource.Rows.Count; i++)
            {
                if (e.RowIndex != i)
                {
                    this.dgvSoundSource[0, i].Value = null;
                }
            }

            // The entered row is painted in the selection colour cell by cell; CellLeave clears
            // these styles again.
            if (e.RowIndex >= 0)
            {
                for (int j = 0; j < this.dgvSoundSource.ColumnCount; j++)
                {
                    this.dgvSoundSource.Rows[e.RowIndex].Cells[j].Style.BackColor = Identification.COLOR_MELDARIA_DGV;
                    this.dgvSoundSource.Rows[e.RowIndex].Cells[j].Style.SelectionBackColor = Identification.COLOR_MELDARIA_DGV;
                    this.dgvSoundSource.Rows[e.RowIndex].Cells[j].Style.SelectionForeColor = Color.Black;
                }
            }
        }
        #endregion

        #region - セルリーブイベント -
        /// <summary>
        ///  dgv Sound Source cell Leavelイベント
        /// </summary>
        /// <param name="sender">イベント発行オブジェクト</param>
        /// <param name="e">イベントデータの格納</param>
        private void CellLeave(object sender, DataGridViewCellEventArgs e)
        {
            // Leaving a row that is auditioning stops the clip and its timer and clears the flag;
            // dgvSoundSource_CellLeave, attached after this handler, then runs and removes the
            // icon.
            if ((bool)this.dgvSoundSource.Rows[e.RowIndex].Cells[7].Value)
            {
                SdTimer.Stop();
                EvFileManager.Stop();
                this.dgvSoundSource.Rows[e.RowIndex].Cells[7].Value = false;
                this.dgvSoundSource[0, e.RowIndex].Value = Resources.icon_btn_audition;
            }

            if (e.RowIndex >= 0)
            {
                for (int i = 0; i < this.dgvSoundSource.ColumnCount; i++)
                {
                    this.dgvSoundSource.Rows[e.RowIndex].Cells[i].Style.BackColor = Color.Empty;
                    this.dgvSoundSource.Rows[e.RowIndex].Cells[i].Style.SelectionBackColor = Color.Empty;
                }
            }
        }

        #endregion

        /// <summary>
        /// dgv Sound Source（左）datagridview CellClickイベント
        /// </summary>
        /// <param name="sender">イベント発行オブジェクト</param>
        /// <param name="e">イベントデータの格納</param>
        private void dataGridView_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header clicks arrive with RowIndex -1 and are ignored.
            if (e.RowIndex < 0)
            {
                return;
            }

            // 音声ファイルが無い行は処理しません。
            if (this.dgvSoundSource.Rows[e.RowIndex].Cells[6].Value.ToString() == string.Empty)
            {
                return;
            }

            // 試聴ボタンの表示をもとに戻す。
            this.dgvSoundSource[0, e.RowIndex].Value = Resources.icon_btn_audition;

            // Only a click in the icon column starts or stops an audition; clicks on other columns
            // of a row with a file just show the icon.
            if (e.ColumnIndex == 0)
            {
                this.SdTimer.Interval = 1;
                if (!string.IsNullOrEmpty(this.dgvSoundSource.Rows[e.RowIndex].Cells[6].Value.ToString()))
                {
                    // The stop timer's interval is the clip length in ms from column 4, so a 4500
                    // ms clip is ended by Soundtimer_Tick after 4500 ms.
                    this.SdTimer.Interval = (int)this.dgvSoundSource.Rows[e.RowIndex].Cells[4].Value;
                }
            
                this.SdTimer.Tick += new EventHandler(this.Soundtimer_Tick);

                // 行番号を退避
                this.rownum = e.RowIndex;

                // rownum tells Soundtimer_Tick which row to reset; column 7 true means this row is
                // already auditioning, so the click stops it instead.
                bool b = (bool)this.dgvSoundSource.Rows[this.rownum].Cells[7].Value;
                if (b)
                {
                    this.SdTimer.Stop();
                    EvFileManager.Stop();
                    this.dgvSoundSource.Rows[this.rownum].Cells[7].Value = false;
                    this.dgvSoundSource[0, this.rownum].Value = Resources.icon_btn_audition;
                }
                else
                {
                    // 再生中の場合、再生状態を中止する。
                    if (this.btnPlayback.IsPlaying)
                    {
                        // Step playback and auditioning share EvFileManager, so a running step
                        // playback is stopped and the step buttons restored before the clip
                        // starts.
                        EvFileManager.Stop();

                        // 再生フラグ更新
                        this.btnPlayback.IsPlaying = !this.btnPlayback.IsPlaying;

                        // 再生画像に変更
                        this.btnPlayback.Image = Resources.Playback;

                        // 再生時に使用していたボタンを無効化
                        this.btnReverse.Enabled = false;
                        this.btnSkip.Enabled = false;

                        int rowIndex = this.dgvStep.SelectedRows[0].Index;
                        foreach (DataGridViewRow r in this.dgvStep.SelectedRows)
                        {
                            rowIndex = r.Index;
                        }

                        // 再生時に使用していなかったボタンを再び有効化
                        this.btnDelete.Enabled = true;
                        this.btnUp.Enabled = rowIndex > 0;
                        this.btnDown.Enabled = !this.LastDataCheck(rowIndex);
                        this.btnAdd.Enabled = true;

                        this.timer.Stop();
                        this.WavStop();

                        int j;
                        for (j = 0; j < this.dgvStep.RowCount; j++)
                        {
                            if (this.dgvStep[0, j].Value != null)
                            {
                                this.dgvStep[0, j].Value = null;
                            }
                        }

                        this.rowCount = 0;

                        this.sw.Stop();
                        this.sw.Reset();
                    }

                    // The stop timer is started before the clip, with the stop icon and the
                    // running flag set on the row.
                    this.SdTimer.Start();
                    this.dgvSoundSource[0, this.rownum].Value = Resources.icon_btn_stop;
                    this.dgvSoundSource.Rows[this.rownum].Cells[7].Value = true;

                    string dir = this.dgvSoundSource[5, this.rownum].Value.ToString();
                    string dgvfile = this.dgvSoundSource[6, this.rownum].Value.ToString();
                    string soundfile = dir + @"\" + dgvfile;

                    EvFileManager.Play(soundfile);
                }
            }
        }

        /// <summary>
        /// dgvStep Datagrid CellClick
        /// </summary>
        /// <param name="sender">イベント発行オブジェクト</param>
        /// <param name="e">イベントデータの格納</param>
        private void dgvStep_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0)
            {
                return;
            }

            // While playback runs, clicks leave the buttons alone, because playback keeps the
            // editing buttons disabled.
            if (this.btnPlayback.IsPlaying)
            {
                return;
            }

            int rowIndex = 0;
            foreach (DataGridViewRow r in this.dgvStep.SelectedRows)
            {
                rowIndex = r.Index;
            }

            // Button states follow the selected row: up below row 0, down when a later row holds a
            // step, playback when any row does, delete only on a row that holds a step.
            this.btnDelete.Enabled = true;

            if (rowIndex <= 0)
            {
                this.btnUp.Enabled = false;
            }
            else
            {
                this.btnUp.Enabled = true;
            }

            if (this.LastDataCheck(rowIndex))
            {
                this.btnDown.Enabled = false;
            }
            else
            {
                this.btnDown.Enabled = true;
            }

            if (this.EmptyCheck())
            {
                this.btnPlayback.Enabled = false;
            }
            else
            {
                this.btnPlayback.Enabled = true;
            }

            if (this.CursolEmptyCheck(rowIndex, 1))
            {
                this.btnDelete.Enabled = false;
            }

            this.btnAdd.Enabled = true;
        }
        #endregion

        /// <summary>
        /// 最終データ所持チェック
        /// </summary>
        /// <param name="startRow">チェック開始位置</param>
        /// <returns> Boolean値セル所持判定</returns>
        private bool LastDataCheck(int startRow)
        {
            int i;
            // Returns true when no row after startRow holds a step key; with steps in rows 0 to 2,
            // startRow 2 gives true and startRow 1 gives false. The null test lets it pass over
            // the empty user-add row present while UpDown runs.
            for (i = startRow + 1; i < this.dgvStep.RowCount; i++)
            {
                if (this.dgvStep.Rows[i].Cells[1].Value != null && !this.dgvStep.Rows[i].Cells[1].Value.Equals(string.Empty))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// ステップ空チェック
        /// </summary>
        /// <returns> Boolean値セル所持判定</returns>
        private bool EmptyCheck()
        {
            int i;
            // True only when column 1 of every row equals string.Empty, that is, the list holds no
            // step at all.
            for (i = 0; i < this.dgvStep.RowCount; i++)
            {
                if (!this.dgvStep.Rows[i].Cells[1].Value.Equals(string.Empty))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// 音声確認用タイマーティックイベント
        /// </summary>
        /// <param name="sender">イベント発行オブジェクト</param>
        /// <param name="e">イベントデータの格納</param>
        private void Soundtimer_Tick(object sender, EventArgs e)
        {
            // One-shot: the timer stops itself, ends the clip and restores the audition icon and
            // flag on the row stored in rownum.
            this.SdTimer.Stop();
            EvFileManager.Stop();
            this.dgvSoundSource.Rows[this.rownum].Cells[7].Value = false;
            this.dgvSoundSource[0, this.rownum].Value = Resources.icon_btn_audition;
        }

        #region - 起動時イベント -
        /// <summary>
        /// ステップ編集画面起動時イベント
        /// </summary>
        /// <param name="sender">イベント発行オブジェクト</param>
        /// <param name="e">イベントデータの格納</param>
        private void EditStepForm_Load(object sender, EventArgs e)
        {
            this.btnClose.Visible = false;
            
            try
            {
                // These grid handlers are detached here and attached only after all rows are
                // filled, so none of them fires while rows are added; removing a handler that is
                // not attached does nothing.
                this.dgvStep.CellClick -= new DataGridViewCellEventHandler(this.dgvStep_CellClick);
                this.dgvStep.SelectionChanged -= new System.EventHandler(this.dgvStep_SelectionChanged);

                this.dgvSoundSource.CellClick -= new DataGridViewCellEventHandler(this.dataGridView_CellClick);
                this.dgvSoundSource.CellLeave -= new DataGridViewCellEventHandler(this.dgvSoundSource_CellLeave);
                
                this.pc = ProjectConfig.Instance;

                // The step grid is rebuilt from dt on every load.
                this.dgvStep.Rows.Clear();

                this.pnlTop.BackColor = Identification.COLOR_PANEL;

                this.pnUnder.BackColor = Identification.COLOR_DGV_UNDER;

                this.btnPlayback.Image = Resources.Playback;
                this.btnReverse.Image = Resources.ReturnStep;
                this.btnSkip.Image = Resources.StepAdvance;

                this.btnAdd.Text = Resource.INF_00093;

                this.allTime = 0;

                int row = this.dt.Rows.Count;

                // The step grid always gets exactly 128 rows: table row i fills grid row i, a
                // table row with an empty type gives a blank row, rows past the table end are
                // blank, and table rows beyond 128 are not shown.
                for (int i = 0; i < 128; i++)
                {
                    if (i < row)
                    {
                        if (!string.IsNullOrEmpty(this.dt.Rows[i]["type"].ToString()))
                        {
                            this.dgvStep.Rows.Add();
                            this.dgvStep.Rows[i].Cells[0].Value = null;
                            this.dgvStep.Rows[i].Cells[1].Value = this.dt.Rows[i]["type"].ToString();
                            this.dgvStep.Rows[i].Cells[2].Value = this.dt.Rows[i]["content"].ToString();
                            int tmp;
                            // A playtime that does not parse leaves tmp at 0, which the row then
                            // shows as 00:00:00.
                            int.TryParse(this.dt.Rows[i]["playtime"].ToString(), out tmp);
                            TimeSpan ts = new TimeSpan(0, 0, 0, 0, tmp);

                            this.dgvStep.Rows[i].Cells[4].Value = tmp;

                            this.dgvStep.Rows[i].Cells[5].Value = this.dt.Rows[i]["Directory"].ToString();
                            this.dgvStep.Rows[i].Cells[6].Value = this.dt.Rows[i]["progamName"].ToString();

                            int hour = (int)Math.Floor(ts.TotalHours);

                            // ステップ時間表示処理
                            
                            if (Resource.INF_00094.Equals(this.dt.Rows[i]["type"].ToString()))
                            {
                                // Silence steps show milliseconds and get the silence flag; other
                                // steps show whole seconds only, as the sound-source grid does.
                                this.dgvStep.Rows[i].Cells[3].Value = string.Format("{0:D2}", hour) + ":" + string.Format("{0:D2}", ts.Minutes) + ":" + string.Format("{0:D2}", ts.Seconds) + "." + string.Format("{0:D3}", ts.Milliseconds);
                                this.dgvStep.Rows[i].Cells[7].Value = true;
                            }
                            else
                            {
                                this.dgvStep.Rows[i].Cells[3].Value = string.Format("{0:D2}", hour) + ":" + string.Format("{0:D2}", ts.Minutes) + ":" + string.Format("{0:D2}", ts.Seconds);
                                this.dgvStep.Rows[i].Cells[7].Value = false;
                            }

                            // Loaded rows start unchanged, so nothing is red and Setting saves
                            // only after an edit.
                            this.dgvStep.Rows[i].Cells[8].Value = false;
                        }
                        else
                        {
                            this.dgvStep.Rows.Add();
                            this.dgvStep.Rows[i].Cells[0].Value = null;
                            this.dgvStep.Rows[i].Cells[1].Value = string.Empty;
                            this.dgvStep.Rows[i].Cells[2].Value = string.Empty;
                            this.dgvStep.Rows[i].Cells[3].Value = string.Empty;
                            // Blank rows hold string.Empty in column 4 rather than a number;
                            // time_Calculation filters on that, and WavPlay reads column 4 only
                            // for rows with a step key.
                            this.dgvStep.Rows[i].Cells[4].Value = string.Empty;
                            this.dgvStep.Rows[i].Cells[5].Value = string.Empty;
                            this.dgvStep.Rows[i].Cells[6].Value = string.Empty;
                            this.dgvStep.Rows[i].Cells[7].Value = false;
                            this.dgvStep.Rows[i].Cells[8].Value = false;
                        }
                    }
                    else
                    {
                        this.dgvStep.Rows.Add();
                        this.dgvStep.Rows[i].Cells[0].Value = null;
                        this.dgvStep.Rows[i].Cells[1].Value = string.Empty;
                        this.dgvStep.Rows[i].Cells[2].Value = string.Empty;
                        this.dgvStep.Rows[i].Cells[3].Value = string.Empty;
                        this.dgvStep.Rows[i].Cells[4].Value = string.Empty;
                        this.dgvStep.Rows[i].Cells[5].Value = string.Empty;
                        this.dgvStep.Rows[i].Cells[6].Value = string.Empty;
                        this.dgvStep.Rows[i].Cells[7].Value = false;
                        this.dgvStep.Rows[i].Cells[8].Value = false;
                    }
                }

                this.dgvStep.MultiSelect = false;
                this.dgvStep.SelectionMode = DataGridViewSelectionMode.FullRowSelect;

                // 初回起動時は先頭行選択状態
                this.btnUp.Enabled = false;
                
                // The button states assume row 0 is selected, which the last line of this method
                // sets.
                if (!this.LastDataCheck(0))
                {
                    this.btnDown.Enabled = true;
                }
                else
                {
                    this.btnDown.Enabled = false;
                }

                if (this.CursolEmptyCheck(0,1))
                {
                    this.btnDelete.Enabled = false;
                }
                else
                {
                    this.btnDelete.Enabled = true;
                }
                this.btnAdd.Enabled = true;

                // サウンドソースデータ取得
                if (this.dgvSoundSource.Rows.Count == 0)
                {
                    // Sound rows are created only when the grid is empty, one per word object.
                    this.dgvSoundSource.Rows.Clear();
                    for (int i = 0; i < this.pc.WordObject.LongLength; i++)
                    {
                        this.dgvSoundSource.Rows.Add();
                    }
                }

                // 行の作成中はセル移動時の処理が動かないように
                // イベントの解除と追加を行います。
                this.dgvSoundSource.CellEnter -= new DataGridViewCellEventHandler(this.CellEnter);
                this.dgvSoundSource.CellLeave -= new DataGridViewCellEventHandler(this.CellLeave);
                for (int i = 0; i < this.pc.WordObject.LongLength; i++)
                {
                    // A word object with an empty file name gives a placeholder row with empty
                    // fields and 0 ms; its number is still i + 1 in five digits, e.g. 00007 for
                    // index 6.
                    if (!string.IsNullOrEmpty(this.pc.WordObject[i].Evwrd))
                    {
                        // サウンドソースデータ行作成
                        this.dgvSoundSource.Rows[i].Cells[0].Value = null;
                        this.dgvSoundSource.Rows[i].Cells[1].Value = string.Format("{0:D5}", i + 1);
                        this.dgvSoundSource.Rows[i].Cells[2].Value = this.pc.WordObject[i].EvCmt;

                        // 再生時間取得
                        int hour;
                        TimeSpan ts = this.pc.WordObject[i].Playtime;
                        hour = (int)Math.Floor(ts.TotalHours);
                        
                        this.dgvSoundSource.Rows[i].Cells[3].Value = string.Format("{0:D2}:{1:D2}:{2:D2}", hour, this.pc.WordObject[i].Playtime.Minutes, this.pc.WordObject[i].Playtime.Seconds);
                        // Column 4 holds the whole clip length in ms as an int; the audition timer
                        // and Add read it from here.
                        this.dgvSoundSource.Rows[i].Cells[4].Value = (int)this.pc.WordObject[i].Playtime.TotalMilliseconds;
                        this.dgvSoundSource.Rows[i].Cells[5].Value = this.pc.WordObject[i].Evdirectory;
                        this.dgvSoundSource.Rows[i].Cells[6].Value = this.pc.WordObject[i].Evwrd;
                        this.dgvSoundSource.Rows[i].Cells[7].Value = false;
                    }
                    else
                    {
                        this.dgvSoundSource.Rows[i].Cells[0].Value = null;
                        this.dgvSoundSource.Rows[i].Cells[1].Value = string.Format("{0:D5}", i + 1);
                        this.dgvSoundSource.Rows[i].Cells[2].Value = string.Empty;
                        this.dgvSoundSource.Rows[i].Cells[3].Value = string.Empty;
                        this.dgvSoundSource.Rows[i].Cells[4].Value = 0;
                        this.dgvSoundSource.Rows[i].Cells[5].Value = string.Empty;
                        this.dgvSoundSource.Rows[i].Cells[6].Value = string.Empty;
                        this.dgvSoundSource.Rows[i].Cells[7].Value = false;
                    }

                    // CellEnter is detached at this point, so a row that is already selected is
                    // made current and highlighted by calling it directly.
                    if (this.dgvSoundSource.Rows[i].Selected)
                    {
                        this.dgvSoundSource.CurrentCell = this.dgvSoundSource[1, i];
                        this.CellEnter(this.dgvSoundSource, new DataGridViewCellEventArgs(0, i));
                    }
                }

                this.dgvSoundSource.CellEnter += new DataGridViewCellEventHandler(this.CellEnter);
                this.dgvSoundSource.CellLeave += new DataGridViewCellEventHandler(this.CellLeave);

                // The total time and red marking are computed once all rows exist.
                this.time_Calculation();
                this.editCell();

                this.dgvSoundSource.MultiSelect = false;
                this.dgvSoundSource.SelectionMode = DataGridViewSelectionMode.FullRowSelect;

                this.dgvSoundSource.CellClick += new DataGridViewCellEventHandler(this.dataGridView_CellClick);
                this.dgvSoundSource.CellLeave += new DataGridViewCellEventHandler(this.dgvSoundSource_CellLeave);

                this.dgvStep.CellClick += new DataGridViewCellEventHandler(this.dgvStep_CellClick);
                this.dgvStep.SelectionChanged += new System.EventHandler(dgvStep_SelectionChanged);

                CheckPlaybackEnabled();
                // Row 0 is selected after SelectionChanged has been attached, so a change of
                // selection here updates the right panel for the first step.
                this.dgvStep.Rows[0].Selected = true;
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region - 作戦時間計算 -
        /// <summary>
        /// 作戦時間計算
        /// </summary>
        private void time_Calculation()
        {
            // タイム
            this.allTime = (int)this.dgvStep.Rows.Cast<DataGridViewRow>()
                .Where(x => (!string.IsNullOrEmpty(x.Cells[6].Value.ToString()) || !string.IsNullOrEmpty(x.Cells[2].Value.ToString())) && !string.IsNullOrEmpty(x.Cells[4].Value.ToString()))
                .Sum(x => double.Parse(x.Cells[4].Value.ToString()));

            // allTime sums column 4 over rows with a file name or content and a non-empty length,
            // so blank rows and empty-slot steps are left out; 3000 ms plus a 2500 ms silence
            // gives 5500.
            TimeSpan ts = new TimeSpan(0, 0, 0, 0, this.allTime);
            int hour = (int)Math.Floor(ts.TotalHours);

            // Only whole seconds are shown, so 5500 ms appears as 00:00:05.
            this.lblTime.Text = string.Format("{0:D2}", hour) + ":" + string.Format("{0:D2}", ts.Minutes) + ":" + string.Format("{0:D2}", ts.Seconds);
        }
        #endregion

        #region - セル編集文字色設定 -
        /// <summary>
        /// セル編集文字色設定
        /// </summary>
        private void editCell()
        {
            for (int i = 0; i < this.dgvStep.Rows.Count; i++)
            {
                // Changed rows are painted red; nothing here turns a row back, so rows stay red
                // until the form is loaded again.
                if ((bool)this.dgvStep.Rows[i].Cells[8].Value)
                {
                    this.dgvStep.Rows[i].Cells[0].Style.ForeColor = Color.Red;
                    this.dgvStep.Rows[i].Cells[1].Style.ForeColor = Color.Red;
                    this.dgvStep.Rows[i].Cells[2].Style.ForeColor = Color.Red;
                    this.dgvStep.Rows[i].Cells[3].Style.ForeColor = Color.Red;
                    this.dgvStep.Rows[i].Cells[4].Style.ForeColor = Color.Red;
                    this.dgvStep.Rows[i].Cells[5].Style.ForeColor = Color.Red;
                    this.dgvStep.Rows[i].Cells[6].Style.ForeColor = Color.Red;
                    this.dgvStep.Rows[i].Cells[7].Style.ForeColor = Color.Red;
                    this.dgvStep.Rows[i].Cells[8].Style.ForeColor = Color.Red;
                }
            }
        }
        #endregion

        #region - KeyDown -
        #region - 無音バー矢印キー移動禁止 -
        /// <summary>
        /// 無音バー矢印キー移動禁止
        /// </summary>
        /// <param name="sender">イベント発行オブジェクト</param>
        /// <param name="e"> check昇降KeyEvent例外情報発生時（e.keycode）</param>
        private void trackBar_KeyDown(object sender, KeyEventArgs e)
        {
            // Up, Down and Tab are marked handled; Right and every other key are left to the track
            // bar.
            switch (e.KeyCode)
            {
                case Keys.Up:
                case Keys.Down:
                    e.Handled = true;
                    break;

                case Keys.Tab:
                    e.Handled = true;
                    break;

                case Keys.Right:
                    break;
            }
        }
        #endregion

        #region - サウンドソースキー移動禁止 -
        /// <summary>
        /// サウンドソースキー移動禁止
        /// </summary>
        /// <param name="sender">イベント発行オブジェクト</param>
        /// <param name="e"> check昇降KeyEvent例外情報発生時（e.keycode）</param>
        private void dgvSoundSource_KeyDown(object sender, KeyEventArgs e)
        {
            // Left and Right are marked handled; Tab, Up and every other key pass through.
            switch (e.KeyCode)
            {
                case Keys.Left:
                    e.Handled = true;
                    break;

                case Keys.Tab:
                    break;

                case Keys.Up:
                    break;
                case Keys.Right:
                    e.Handled = true;
                    break;
            }
        }
        #endregion

        #region - ステップキー移動禁止 -
        /// <summary>
        /// ステップキー移動禁止
        /// </summary>
        /// <param name="sender">イベント発行オブジェクト</param>
        /// <param name="e"> check昇降KeyEvent例外情報発生時（e.keycode）</param>
        private void dgvStep_KeyDown(object sender, KeyEventArgs e)
        {
            // Left and Right are marked handled; Up and every other key, Down included, go to
            // btmChanged, which sets the buttons for the row the key leads to.
            switch (e.KeyCode)
            {
                case Keys.Left:
                    e.Handled = true;
                    break;
                
                case Keys.Up:
                default:
                    btmChanged(e);
                    break;

                case Keys.Right:
                    e.Handled = true;
                    break;
            }
        }
        #endregion

        #region 上下ボタン処理_dgvstep
        /// <summary>
        /// 上下ボタン処理
        /// </summary>
        /// <param name="e">入力されたキーボードイベント</param>
        private void btmChanged(KeyEventArgs e)
        {
            // The target row is worked out from the selected row and the key: Up goes one back but
            // not below 0, Down one on but not past row 127, the last of the 128 rows, and Tab
            // from column 3, the last visible one, moves to the next row.
            int rowN = this.dgvStep.CurrentCell.RowIndex;
            int colN = this.dgvStep.CurrentCell.ColumnIndex;
            int i = 0;
            foreach (DataGridViewRow r in this.dgvStep.SelectedRows)
            {
                i = r.Index;
            }

            switch (e.KeyCode)
            {
                case Keys.Up:
                    if (i > 0)
                    {
                        i -= 1;
                    }
                    break;

                case Keys.Down:
                    if (i < 127)
                    {
                        i += 1;
                    }
                    break;

                case Keys.Tab:
                    if (colN == 3)
                    {
                        i++;
                    }
                    break;
                case Keys.Right:
                    break;
                default:
                    
                    break;
            }

            // Delete is switched on first and switched off again at the end when the target row
            // holds no step.
            this.btnDelete.Enabled = true;

            if (i <= 0)
            {
                this.btnUp.Enabled = false;
            }
            else
            {
                this.btnUp.Enabled = true;
            }

            if (this.LastDataCheck(i))
            {
                this.btnDown.Enabled = false;
            }
            else
            {
                this.btnDown.Enabled = true;
            }

            if (this.EmptyCheck())
            {
                this.btnPlayback.Enabled = false;
            }
            else
            {
                this.btnPlayback.Enabled = true;
            }

            if (this.CursolEmptyCheck(i, 1))
            {
                this.btnDelete.Enabled = false;
            }
        }

        /// <summary>
        /// 上下ボタン処理
        /// </summary>
        private void btmChang()
        {
            // Same button rules as btmChanged, applied to the row selected now; Add calls it after
            // rewriting that row.
            int rowN = this.dgvStep.CurrentCell.RowIndex;
            int colN = this.dgvStep.CurrentCell.ColumnIndex;
            int i = 0;
            foreach (DataGridViewRow r in this.dgvStep.SelectedRows)
            {
                i = r.Index;
            }

            this.btnDelete.Enabled = true;

            if (i <= 0)
            {
                this.btnUp.Enabled = false;
            }
            else
            {
                this.btnUp.Enabled = true;
            }

            if (this.LastDataCheck(i))
            {
                this.btnDown.Enabled = false;
            }
            else
            {
                this.btnDown.Enabled = true;
            }

            if (this.EmptyCheck())
            {
                this.btnPlayback.Enabled = false;
            }
            else
            {
                this.btnPlayback.Enabled = true;
            }

            if (this.CursolEmptyCheck(i, 1))
            {
                this.btnDelete.Enabled = false;
            }
        }

        /// <summary>
        /// 入力された値が""か判定
        /// </summary>
        /// <param name="row">入力されたRow行</param>
        /// <param name="col">入力されたcol列</param>
        /// <returns>true false</returns>
        private bool CursolEmptyCheck(int row, int col)
        {
            // True when the cell equals string.Empty; blank step rows are filled with
            // string.Empty, so for column 1 this means the row holds no step.
            if (!this.dgvStep.Rows[row].Cells[col].Value.Equals(string.Empty))
            {
                return false;
            }

            return true;
        }
        #endregion

        /// <summary>
        /// 矢印でスクロールしたときに、該当行を選択状態にします。
        /// </summary>
        /// <param name="sender">イベント発行オブジェクト</param>
        /// <param name="e">イベントデータの格納</param>
        private void dgvStep_SelectionChanged(object sender, EventArgs e)
        {
            // With no current cell, the first cell of row 0 is made current.
            if (this.dgvStep.CurrentCell == null) 
            {
                this.dgvStep.CurrentCell = this.dgvStep[0, 0];
            }

            if (this.dgvStep.SelectedRows.Count > 0)
            {
                int selectIndex = this.dgvStep.SelectedRows[0].Index;
                // The sound grid's current cell is cleared before the right panel is switched to
                // match the newly selected step.
                this.dgvSoundSource.CurrentCell = null;
                dgvSoundSource_Changed(selectIndex);
            }
        }

        /// <summary>
        /// 画面表示条件を切り替えて、サウンドソース/無音 音量の表示を
        /// 切り替えます。
        /// </summary>
        /// <param name="selectIndex">選択行</param>
        private void dgvSoundSource_Changed(int selectIndex)
        {
            // mode 0 is a blank row, 1 a silence step (column 7 true), 2 a sound step; silence is
            // tested first because a silence step also has a non-empty key.
            int mode = 0; // 初期状態

            if (this.dgvStep.Rows[selectIndex].Cells[7].Value.ToString() == "True")
            {
                mode = 1; // 無音
            }
            else if (!string.IsNullOrEmpty(this.dgvStep.Rows[selectIndex].Cells[1].Value.ToString()))
            {
                mode = 2; // サウンドソース
            }

            // 無音かサウンドソースかを判定
            if (mode == 1)
            {
                this.rdoSoundless.Checked = true;
            }
            else
            {
                this.rdoSoundSource.Checked = true;
            }

            if (mode == 2)
            { // サウンドソースデータ取得
                for (int j = 0; j < this.dgvSoundSource.Rows.Count; j++)
                {
                    // A sound step's key is the five-digit number copied from the sound grid, so
                    // the matching sound row is found by comparing those texts and selected, and
                    // the other rows lose their icon.
                    if (this.dgvStep.Rows[selectIndex].Cells[1].Value.ToString() == this.dgvSoundSource.Rows[j].Cells[1].Value.ToString())
                    {
                        this.dgvSoundSource.Rows[j].Selected = true;
                    }
                    else
                    {
                        this.dgvSoundSource[0, j].Value = null;
                    }
                }
            }
            else
            {
                for (int i = 0; i < this.dgvSoundSource.Rows.Count; i++)
                {
                    this.dgvSoundSource[0, i].Value = null;
                }

                // For silence or a blank row the sound grid falls back to row 0 with no icons.
                this.dgvSoundSource.Rows[0].Selected = true;
            }
            
            // 音量ゲージ変更処理
            if (mode == 1)
            {
                int ms;
                if (int.TryParse(this.dgvStep.Rows[selectIndex].Cells[4].Value.ToString(), out ms))
                {
                    // Silence lengths map back onto the track bar: up to 10000 ms at 100 ms per
                    // mark (2500 gives 25), above that at 500 ms per mark from 100 (15000 gives
                    // 110, 60000 gives 200); a result on an odd mark, such as 12500 giving 105, is
                    // moved to an even one by trackBar_ValueChanged.
                    if (0 <= ms && ms <= this.halfSilentTime)
                    {
                        this.trackBar.Value = ms / 100;
                    }
                    else if (this.halfSilentTime < ms && ms <= this.maxSilentTime)
                    {
                        this.trackBar.Value = (ms / 100 - 100) / 5 + 100;
                    }
                    else
                    {
                        // 異常な値の場合でも、処理を継続する。
                        this.trackBar.Value = 0;
                    }
                }
            }
            else
            {
                // Any step that is not silence resets the bar to 0.
                this.trackBar.Value = 0;
            }
        }

        /// <summary>
        /// サウンドソース試聴ボタンの表示を消去する。
        /// </summary>
        /// <param name="sender">イベント発行オブジェクト</param>
        /// <param name="e">イベントデータの格納</param>
        private void dgvSoundSource_CellLeave(object sender, DataGridViewCellEventArgs e)
        {
            // Stops a running audition on the row being left and clears its icon either way, so an
            // icon shows only on the row in focus.
            if ((bool)this.dgvSoundSource.Rows[e.RowIndex].Cells[7].Value)
            {
                SdTimer.Stop();
                EvFileManager.Stop();
                this.dgvSoundSource.Rows[e.RowIndex].Cells[7].Value = false;
                this.dgvSoundSource[0, e.RowIndex].Value = null;
            }
            else
            {
                this.dgvSoundSource[0, e.RowIndex].Value = null;
            }
        }
        #endregion

        /// <summary>
        /// 終了時の処理
        /// </summary>
        /// <param name="sender">イベント発行オブジェクト</param>
        /// <param name="e">イベントデータの格納</param>
        private void EditStepForm_Closing(object sender, FormClosingEventArgs e)
        {
            // 再生中は停止処理
            if (this.btnPlayback.IsPlaying)
            { 
                    // Whichever way the form closes, a running playback is reset with the same
                    // sequence used elsewhere.
                    EvFileManager.Stop();

                    // 再生フラグ更新
                    this.btnPlayback.IsPlaying = !this.btnPlayback.IsPlaying;

                    // 再生画像に変更
                    this.btnPlayback.Image = Resources.Playback;

                    // 再生時に使用していたボタンを無効化
                    this.btnReverse.Enabled = false;
                    this.btnSkip.Enabled = false;

                    this.timer.Stop();
                    this.WavStop();

                    int j;
                    for (j = 0; j < this.dgvStep.RowCount; j++)
                    {
                        if (this.dgvStep[0, j].Value != null)
                        {
                            this.dgvStep[0, j].Value = null;
                        }
                    }

                    this.rowCount = 0;

                    this.sw.Stop();
                    this.sw.Reset();
            }
                
            // The audition timer and audio are stopped regardless, since an audition can run while
            // step playback is off.
            this.SdTimer.Stop();
            EvFileManager.Stop();
        }
        #endregion
    }
}
