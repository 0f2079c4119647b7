/*
 * Shows the stored programs in one grid and the steps of the chosen program in another, lets the
 * user start or stop playback on the connected device, and shows the device clock and operating
 * state. Grid contents come from the ProjectConfig singleton: ProgramGridDetail lists programs and
 * keeps each one's EvPrg index in a hidden column, and clicking or selecting a row rebuilds the
 * step grid from that index. MainController events can arrive on other threads, so each handler
 * marshals itself onto the UI thread before it touches controls. Three timers drive the display:
 * timer1 (500 ms) updates whether the play button is enabled, a 5-second forms timer redraws the
 * status label from TargetStatus, and dateTimeTimer requests and shows the device time. The
 * playing field links btnPlay_Click to btnPlayEnabled, so button state depends on both the user's
 * clicks and the device's status.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Text;
using System.Timers;
using System.Windows.Forms;
using EV700Manager.Common;
using EV700Manager.CommunicationUnit;
using EV700Manager.DataManagementUnit;
using EV700Manager.Main;
using EV700Manager.Properties;
using EV700Manager.Language;


namespace EV700Manager.UI
{
    public partial class OperationSimply : UserControl
    {
        #region データメンバー
        /// <summary>
        /// データアクセスクラス
        /// </summary>
        private DataBanker context = DataBanker.GetInstance();
        /// <summary>
        /// Reassigned in OperationSimply_VisibleChanged, so the grids read whichever
        /// ProjectConfig.Instance is current each time the control is shown.
        /// </summary>
        private DataManagementUnit.ProjectConfig pc = DataManagementUnit.ProjectConfig.Instance;
        
        /// <summary>
        /// Last device time parsed by ReceiveDateTime. DisableDateTime and the offline path set it
        /// to year 1900, and dateTimeTimer_Tick shows the clock labels only when the year is above
        /// 1901, so that value keeps them hidden until a real time arrives.
        /// </summary>
        private DateTime dateTime;
        private MainController mainController = MainController.Instance;

        /// <summary>
        /// A System.Timers.Timer raises Elapsed on a thread-pool thread, so dateTimeTimer_Tick must
        /// marshal to the UI thread. It is started in OperationSimply_Load and re-enabled by
        /// ReceiveDateTime, EnableDateTime and the tick itself while the device is online.
        /// </summary>
        System.Timers.Timer dateTimeTimer = new System.Timers.Timer();
        /// <summary>
        /// Created disabled. Its tick handler sets the next interval and leaves it enabled only
        /// while MainController reports a connection.
        /// </summary>
        System.Timers.Timer InfoTimer = new System.Timers.Timer();

        //フロートツールチップ用
        private ToolSetting ts = ToolSetting.instance;
        /// <summary>
        /// btnPlay_Click sets 1 when it sends a start and 0 when a stop is acknowledged.
        /// btnPlayEnabled moves 1 to 2 once the device reports status 1, and 2 back to 0 when the
        /// status leaves that state, resetting the button.
        /// </summary>
        private int playing = 0;//0：再生停止中 1:再生開始 2:再生中
        #endregion

        #region コンストラクタ
        public OperationSimply()
        {
            // Must run first: InitialDisplay and every handler below work on the controls and
            // timer that InitializeComponent creates.
            InitializeComponent();

            // Adds the grid columns, which ProgramGridDetail and StepGridDetail later index as
            // Cells[0..2] and Columns[1..7].
            InitialDisplay();

            context["DISPLAY"] = "MAINTENANCE";

            //イベントハンドラ追加
            mainController.SocketStatusEventHandler += new Action<SocketEventArgs>(OnStsConnectEvent);
            // All handlers attach to the MainController singleton, which may raise these events
            // off the UI thread. Each handler therefore checks InvokeRequired before it changes a
            // control.
            mainController.ReceiveUnitStatusEventHandler += new Action<string>(RefreshUnitStatus);
            mainController.ReceiveNormalMessageEventHandler += new Action<string>(ReceiveMsg);
            mainController.ReceiveDateTimeEventHandler += new Action<string>(ReceiveDateTime);
            mainController.EnableDateTimeEventHandler += new Action(EnableDateTime);
            mainController.DisableDateTimeEventHandler += new Action(DisableDateTime);

            // System.Timers.Timer takes its interval in milliseconds and rejects zero or negative
            // values, so this setting must be positive.
            InfoTimer.Interval = Settings.Default.StatusCheckInterval;

            InfoTimer.Enabled = false;
            // The lambda drops sender and event arguments because InfoTimer_Tick takes none.
            InfoTimer.Elapsed += (x, y) => InfoTimer_Tick();

            dateTimeTimer.Interval = Settings.Default.DateTimeInterval;
            dateTimeTimer.Enabled = false;
            // Enabled is false here, so no time request is sent until OperationSimply_Load turns
            // the timer on.
            dateTimeTimer.Elapsed += (x, y) => dateTimeTimer_Tick();

        }
        #endregion

        #region 自クラスメソッド
        /// <summary>
        /// ラベル等コントロールの初期化
        /// </summary>
        private void InitialDisplay()
        {
            // Clears the text and hides both clock labels. They are shown again only when the
            // device is online (timer_Tick, dateTimeTimer_Tick).
            this.lblInfoTitle.Text = string.Empty;
            this.lblEquipmentTime.Text = string.Empty;
            this.lblEquipmentTime.Hide();
            this.lblTime.Text = string.Empty;
            this.lblTime.Hide();


            // Cleared now and replaced further down, once the font and layout of the other labels
            // are set.
            this.btnPlay.Text = string.Empty;

            this.lblInfoTitle.Width = 300;
            this.lblInfoTitle.Height = 20;
            // The title is widened to 300 px before the text is set so the larger bold font set
            // next still fits.
            this.lblInfoTitle.Text = Resource.INF_00388;

            //自動再生の欄を大きめにする
            this.lblInfoTitle.Font = new Font("Arial", 12, FontStyle.Bold);

            this.lblInfoTitle.ForeColor = Identification.COLOR_INFO;
            // Layout depends on the tool language. For the language equal to Settings.JP_LANG the
            // label starts 20 px further right, at 940 instead of 920.
            if(Settings.Default.JP_LANG == ts.Language)
            { this.lblEquipmentTime.Location = new Point(940, 15); }
            else
            { this.lblEquipmentTime.Location = new Point(920, 15); }
            this.lblEquipmentTime.Text = Resource.INF_00203 + ":";
            this.lblTime.Text = string.Empty;
            // Both layouts keep the status label's right edge at 1109 (949 + 160 = 878 + 231 =
            // 1109), so it stays aligned with the right edge of dgvStep (628 + 481).
            if (Settings.Default.JP_LANG == ts.Language)
            { this.lblStatusDisplay.Location = new Point(949, 56); 
            this.lblStatusDisplay.Size = new Size(160, 64);
            }
            else
            {
                this.lblStatusDisplay.Location = new Point(878, 56);
                this.lblStatusDisplay.Size = new Size(231, 64);
            }
            this.lblStatusDisplay.Text = string.Empty;
            this.lblStatusDisplay.ForeColor = Color.White;
            // Starts in the not-connected colour. OperationSimply_Load, timer_Tick and
            // RefreshUnitStatus change it once the device state is known.
            this.lblStatusDisplay.BackColor = Identification.COLOR_MODE_NOT_CONNECTED;

            this.chePriorityBroadcast.Text = Resource.INF_00208;
            this.gbBroadcasting.Text = Resource.INF_00206;
            this.gbBroadcasting.ForeColor = Color.White;
            // The leading space separates the text from the icon, which the designer places before
            // the text (ImageBeforeText). The same " " + text pattern is used wherever the button
            // is reset.
            this.btnPlay.Text = " " + Resource.INF_00375;
            this.btnPlay.Image = Properties.Resources.icon_38;

            // Columns must exist before any rows are added, so this runs before ProgramGridDetail
            // or StepGridDetail is reached from Load or VisibleChanged.
            ProgramGridHeader();
            StepGridHeder();
            // With MultiSelect off at most one program row can be selected, which btnPlay_Click
            // relies on when it takes the last selected row.
            dgvProgram.MultiSelect = false;
            dgvProgram.SelectionMode = DataGridViewSelectionMode.FullRowSelect;

            dgvStep.MultiSelect = false;
            dgvStep.SelectionMode = DataGridViewSelectionMode.FullRowSelect;

        }

        /// <summary>
        /// 自動再生DataGridの設定（初期化）。
        /// 角度とかかせてるけど回転はかけてないのでそのままの状態。
        /// </summary>
        private void ProgramGridHeader()
        {
            try
            {
                // Three unnamed columns: 0 (hidden) holds the EvPrg index, 1 is the 80 px
                // P-number, and 2 is the name, whose width ProgramGridDetail sets from scrollbar
                // visibility.
                DataGridViewTextBoxColumn column0 = new DataGridViewTextBoxColumn();
                DataGridViewTextBoxColumn column1 = new DataGridViewTextBoxColumn();
                DataGridViewTextBoxColumn column2 = new DataGridViewTextBoxColumn();

                dgvProgram.Columns.Add(column0);
                dgvProgram.Columns.Add(column1);
                dgvProgram.Columns.Add(column2);
                dgvProgram.Columns[1].Width = 80;

                dgvProgram.Columns[0].Visible = false;
                dgvProgram.RowHeadersVisible = false;
                dgvProgram.ColumnHeadersVisible = false;
                dgvProgram.AllowUserToAddRows = false;

                // Attached once here. ProgramGridDetail detaches the handler before a refill and
                // attaches it again afterwards, so after every refill it is still attached once
                // and rows are not rebuilt during the refill.
                dgvProgram.CellClick += new DataGridViewCellEventHandler(dataGridView_CellClick);

                foreach (DataGridViewColumn col in dgvProgram.Columns)
                {
                    col.SortMode = DataGridViewColumnSortMode.NotSortable; //ソートさせない
                }

                dgvProgram.ReadOnly = true;// 編集不可とする
                dgvProgram.RowHeadersVisible = false;// 行ヘッダを非表示とする
                dgvProgram.EnableHeadersVisualStyles = false;
                // The header size mode is left in DisableResizing, so the user cannot drag the
                // header row height.
                dgvProgram.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.EnableResizing;
                dgvProgram.RowsDefaultCellStyle.BackColor = Color.White;
                dgvProgram.RowsDefaultCellStyle.SelectionBackColor = Identification.COLOR_MELDARIA_DGV;
                dgvProgram.RowsDefaultCellStyle.SelectionForeColor = Color.Black;
                dgvProgram.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            }
            catch
            {
                throw;
            }
        }

        private void dgvProgram_CellPainting(Object sender, DataGridViewCellPaintingEventArgs e)
        {
            // Removes the vertical borders on every cell. e.Handled is not set, so the grid still
            // paints the cell, with each row drawn as one continuous band.
            e.AdvancedBorderStyle.Right = DataGridViewAdvancedCellBorderStyle.None;

            e.AdvancedBorderStyle.Left = DataGridViewAdvancedCellBorderStyle.None;

        }

        /// <summary>
        /// 自動再生ステップ一覧のDataGrid設定（初期化）。
        /// </summary>
        private void StepGridHeder()
        {
            // Eight columns are added in the order 0, 1, 3, 4, 9, 10, 5, 8, which puts them at
            // grid indices 0 to 7. Only indices 0 and 1 (number and comment) are visible, and the
            // handlers below write only those two cells.
            DataGridViewTextBoxColumn column0 = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn column1 = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn column3 = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn column4 = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn column9 = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn column10 = new DataGridViewTextBoxColumn();
            DataGridViewCheckBoxColumn column5 = new DataGridViewCheckBoxColumn();
            DataGridViewCheckBoxColumn column8 = new DataGridViewCheckBoxColumn();
            column3.Visible = false;
            column9.Visible = false;
            column4.Visible = false;
            column5.Visible = false;
            column8.Visible = false;
            column0.Name = Resource.INF_00390;   //No.
            // Column 0 is 80 px. Column 1 starts at 381 px and switches to 400 px when no vertical
            // scrollbar is shown, so the visible width is 461 or 480 px inside the 481 px grid.
            column0.Width = 80;

            column1.Width = 381;

            dgvStep.Columns.Add(column0);
            dgvStep.Columns.Add(column1);
            dgvStep.Columns.Add(column3);
            dgvStep.Columns.Add(column4);
            dgvStep.Columns.Add(column9);
            dgvStep.Columns.Add(column10);
            dgvStep.Columns.Add(column5);
            dgvStep.Columns.Add(column8);
            dgvStep.Columns[2].Visible = false;
            dgvStep.Columns[3].Visible = false;
            dgvStep.Columns[4].Visible = false;
            dgvStep.Columns[5].Visible = false;
            dgvStep.Columns[6].Visible = false;
            dgvStep.Columns[7].Visible = false;

            // Frozen columns do not move on horizontal scroll. All eight are frozen, so the
            // visible pair always stays in place.
            dgvStep.Columns[0].Frozen = true;//固定
            dgvStep.Columns[1].Frozen = true;
            dgvStep.Columns[2].Frozen = true;
            dgvStep.Columns[3].Frozen = true;
            dgvStep.Columns[4].Frozen = true;
            dgvStep.Columns[5].Frozen = true;
            dgvStep.Columns[6].Frozen = true;
            dgvStep.Columns[7].Frozen = true;


            dgvStep.AllowUserToAddRows = false;// 行追加禁止
            foreach (DataGridViewColumn col in dgvStep.Columns)
            {
                col.SortMode = DataGridViewColumnSortMode.NotSortable; //　ソートさせない
            }

            dgvStep.ReadOnly = true;   // 編集不可とする
            dgvStep.RowHeadersVisible = false;
            dgvStep.EnableHeadersVisualStyles = false;
            dgvStep.ColumnHeadersDefaultCellStyle.BackColor = Identification.COLOR_DGV_HEADER;


            // The designer left the header mode at AutoSize. The mode is switched before the 25 px
            // height is assigned so the height takes effect, then locked with DisableResizing.
            dgvStep.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.EnableResizing;
            dgvStep.ColumnHeadersHeight = 25;
            dgvStep.ReadOnly = true;
            dgvStep.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;


            dgvStep.RowsDefaultCellStyle.BackColor = Color.White;
            dgvStep.RowsDefaultCellStyle.SelectionBackColor = Identification.COLOR_MELDARIA_DGV;
            dgvStep.RowsDefaultCellStyle.SelectionForeColor = Color.Black;
        }

        /// <summary>
        /// 自動再生ステップのDataGridの設定（再設定）。
        /// </summary>
        private void dgvStep_CellPainting(Object sender, DataGridViewCellPaintingEventArgs e)
        {

            try{
                // Runs for every cell, header or body. It strips right, top and bottom borders so
                // only the left border lines remain.
                e.AdvancedBorderStyle.Right = DataGridViewAdvancedCellBorderStyle.None;
                e.AdvancedBorderStyle.Top = DataGridViewAdvancedCellBorderStyle.None;
                e.AdvancedBorderStyle.Bottom = DataGridViewAdvancedCellBorderStyle.None;

                // Body cells return before e.Handled is set, so the grid paints them normally with
                // the trimmed borders. Only header cells reach the custom drawing below.
                if (e.RowIndex > -1)
                    return;

                // The header for column 0 is drawn across both visible columns. With the widths 80
                // and 381 the rectangle is 461 px wide and covers the column 1 header too.
                if (e.ColumnIndex == 0)
                {
                    Rectangle rect = e.CellBounds;
                    DataGridView dgv = (DataGridView)sender;
                    // Reads the width of the next column, which StepGridHeder always creates, so
                    // index 1 exists when column 0 is painted.
                    rect.Width += dgv.Columns[e.ColumnIndex + 1].Width; // column No.の欄に車線の表記を入れるための表記。

                    // Moving the rectangle up and left by one pixel makes its outline overlap the
                    // grid lines around it, not sit inside them.
                    rect.X -= 1;
                    rect.Y -= 1;

                    using (SolidBrush bkgrBrush = new SolidBrush(dgvStep.ColumnHeadersDefaultCellStyle.BackColor))
                    {
                        e.Graphics.FillRectangle(bkgrBrush, rect);

                        using (Pen p = new Pen(dgv.GridColor))
                        {
                            e.Graphics.DrawRectangle(p, rect);
                        }
                    }

                    // Moves the text 4 px down inside the merged header before vertical centering
                    // is applied.
                    rect.Y += 4;
                    TextRenderer.DrawText(e.Graphics, Resource.INF_00390,
                        e.CellStyle.Font, rect, e.CellStyle.ForeColor,
                        TextFormatFlags.VerticalCenter | TextFormatFlags.LeftAndRightPadding);
                }
                // Set for every header cell, including column 1. The grid then draws nothing more
                // for headers, so column 1 does not paint over the merged header from column 0.
                e.Handled = true;
            }
            catch
            {
                throw;
            }
        }


        /// <summary>
        /// datagridのクリック処理
        /// </summary>
        private void dataGridView_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Clicks on the header row (RowIndex -1) are ignored, so only clicks on a program row
            // rebuild the step list.
            if (e.RowIndex < 0)
                return;

            try
            {
                dataGridView_CellClickProcess();
            }
            catch
            {
                throw;
            }
        }


        /// <summary>
        /// datagridのクリック処理実処理
        /// </summary>
        private void dataGridView_CellClickProcess()
        {
            try
            {
                // Scrollbars are turned off while rows are rebuilt and the saved setting is put
                // back at the end. An exception skips the restore and is passed on by the catch.
                System.Windows.Forms.ScrollBars predgvStep = this.dgvStep.ScrollBars;
                this.dgvStep.ScrollBars = System.Windows.Forms.ScrollBars.None;
                this.dgvStep.Rows.Clear();

                int rowIndex = dgvProgram.CurrentCell.RowIndex;//プログラムの番号を抜き出す。
                // Column 0 holds the EvPrg array index, not the displayed P-number. A row showing
                // P003 holds 2.
                int pNumber = int.Parse(this.dgvProgram[0, rowIndex].Value.ToString());

                //データがも一つ前にあるプログラムを再度設定するのではなく
                //データが、あるプログラムだけを設定するよう変更する。
                for (int i = 0; i < pc.EvPrg[pNumber].EvPrgStep.Length; i++)
                {
                    if (pc.EvPrg[pNumber].EvPrgStep[i].Type == 1)
                    {
                        int rowIdx = dgvStep.Rows.Add();
                        // Rows are addressed by the index of the row just added. The number is
                        // shown one-based with five digits, e.g. CNum 41 shows as 00042.
                        dgvStep.Rows[rowIdx].Cells[0].Value = string.Format("{0:D5}", pc.EvPrg[pNumber].EvPrgStep[i].CNum + 1);

                        // CNum is a zero-based index into pc.WordObject. The comment stored there
                        // becomes the row's text.
                        int workCNum = pc.EvPrg[pNumber].EvPrgStep[i].CNum;

                        dgvStep.Rows[rowIdx].Cells[1].Value = this.pc.WordObject[workCNum].EvCmt;
                    }
                    else if (pc.EvPrg[pNumber].EvPrgStep[i].Type == 0)
                    {
                        int rowIdx = dgvStep.Rows.Add();
                        dgvStep.Rows[rowIdx].Cells[0].Value = Resource.INF_00094;
                        // SilentTime is treated as tenths. Below 100 one decimal is shown (25
                        // gives "2.5"); from 100 up the fraction is dropped (125 gives "12"). Each
                        // form is followed by the INF_00245 suffix.
                        int silentTime = pc.EvPrg[pNumber].EvPrgStep[i].SilentTime;
                        if (silentTime < 100)
                        {
                            dgvStep.Rows[rowIdx].Cells[1].Value = silentTime / 10 + "." + silentTime % 10 + Resource.INF_00245;
                        }
                        else
                        {
                            dgvStep.Rows[rowIdx].Cells[1].Value = silentTime / 10 + Resource.INF_00245;
                        }
                    }
                    //スクロールバーが出るかどうかでdgvの大きさを変える
                    //ここのプロパティは非公開なのでリフレクションを通じて取得可能かを調べる
                    PropertyInfo pi = dgvStep.GetType().GetProperty("VerticalScrollBar", BindingFlags.Instance | BindingFlags.NonPublic);

                    //リフレクションからインスタンスを取得（DataGridViewScrollBarクラスのインスタンスを取得）
                    VScrollBar sb = pi.GetValue(dgvStep, null) as VScrollBar;

                    if (sb.Visible)
                    {
                        // 381 and 400 differ by 19 px, the room the vertical scrollbar takes, so
                        // the comment column fills the grid in both cases.
                        dgvStep.Columns[1].Width = 381;
                    }
                    else
                    {
                        dgvStep.Columns[1].Width = 400;
                    }
                }
                this.dgvStep.ScrollBars = predgvStep;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 自動再生プログラムグリッドの内容を作り直して書き換える。。
        /// </summary>
        private void ProgramGridDetail()
        {
            try
            {
                // Rebuilds the program list from scratch. Any selection is lost, and the step grid
                // is not refreshed here.
                dgvProgram.Rows.Clear();

                // Detached while rows are added so filling the grid does not trigger
                // dataGridView_CellClick. It is attached again after the loop.
                dgvProgram.CellClick -= new DataGridViewCellEventHandler(dataGridView_CellClick);

             // j counts grid rows separately from the EvPrg index i, so listed programs are packed
             // with no gaps. If only EvPrg[0] and EvPrg[4] have FileStatus 1, row 0 holds 0 / P001
             // and row 1 holds 4 / P005.
             int j=0;
                for (int i = 0; i < pc.EvPrg.Length; i++)
                {

                   if (pc.EvPrg[i].FileStatus == 1)
                   {
                        dgvProgram.Rows.Add();

                        // Stored as a boxed int. btnPlay_Click casts it back with (int) and the
                        // step builders parse its text.
                        dgvProgram.Rows[j].Cells[0].Value = i;

                        // The displayed number is one-based and zero-padded to three digits: index
                        // 11 shows as P012.
                        dgvProgram.Rows[j].Cells[1].Value = "P" + string.Format("{0:D3}", (i + 1));
                        dgvProgram.Rows[j].Cells[2].Value = pc.EvPrg[i].ProgamName.ToString();
                        j++;
                    }
                }
                dgvProgram.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView_CellClick);
                dgvProgram.DefaultCellStyle.WrapMode = DataGridViewTriState.False;
                dgvProgram.AllowUserToAddRows = false;
                dgvProgram.ReadOnly = true;

                //スクロールバーが出るかどうかでdgvの大きさを変える
                //ここのプロパティは非公開なのでリフレクションを通じて取得可能かを調べる
                PropertyInfo pi = dgvProgram.GetType().GetProperty("VerticalScrollBar", BindingFlags.Instance | BindingFlags.NonPublic);

                //リフレクションからインスタンスを取得（DataGridViewScrollBarクラスのインスタンスを取得）
                VScrollBar sb = pi.GetValue(dgvProgram, null) as VScrollBar;

                if (sb.Visible)
                {
                    // The name column is 418 px without a scrollbar (80 + 418 = 498 in the 502 px
                    // grid) and 19 px narrower with one.
                    dgvProgram.Columns[2].Width = 399;
                }
                else
                {
                    dgvProgram.Columns[2].Width = 418;
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 自動再生ステップのDateGridの詳細設定
        /// </summary>
        private void StepGridDetail()
        {
            // Here rowIndex is an EvPrg index, not a grid row.
            int rowIndex = 0;
            try
            {
                this.dgvStep.Rows.Clear();

                //初期表示は一番上に表示されているプログラムのステップを表示するのが良いだろうが、
                //一番上にあるプログラムがない場合のことを考えて
                //データが、あるプログラムだけを表示するよう変更する。

                for (rowIndex = 0; rowIndex < pc.EvPrg.Length; rowIndex++)
                {
                    if (pc.EvPrg[rowIndex].FileStatus != 0)
                        break;
                }

                // When no program has data, program 0 is shown. Its steps are still listed, or
                // none if its step array is empty.
                if (rowIndex >= pc.EvPrg.Length)
                    rowIndex = 0;

                for (int i = 0; i < pc.EvPrg[rowIndex].EvPrgStep.Length; i++)
                {
                    if (pc.EvPrg[rowIndex].EvPrgStep[i].Type == 1)
                    {
                        dgvStep.Rows.Add();
                        // Numbering matches the other step builders: CNum plus one, padded to five
                        // digits, so CNum 41 shows as 00042.
                        dgvStep.Rows[i].Cells[0].Value = string.Format("{0:D5}", pc.EvPrg[rowIndex].EvPrgStep[i].CNum + 1);  //ステップの順番
                        int workCNum = pc.EvPrg[rowIndex].EvPrgStep[i].CNum;
                        dgvStep.Rows[i].Cells[1].Value = this.pc.WordObject[workCNum].EvCmt;
                    }
                    else if (pc.EvPrg[rowIndex].EvPrgStep[i].Type == 0)
                    {

                        dgvStep.Rows.Add();
                        dgvStep.Rows[i].Cells[0].Value = Resource.INF_00094; //ステップの番号

                        int silentTime = pc.EvPrg[rowIndex].EvPrgStep[i].SilentTime;
                        if (silentTime < 100)
                        {
                            dgvStep.Rows[i].Cells[1].Value = silentTime / 10 + "." + silentTime % 10 + Resource.INF_00245;//サイレント部分でのCommentに秒数を入力する
                        }
                        else
                        {
                            dgvStep.Rows[i].Cells[1].Value = silentTime / 10 + Resource.INF_00245;
                        }
                    }

                }
                //スクロールバーが出るかどうかでdgvの大きさを変える
                //ここのプロパティは非公開なのでリフレクションを通じて取得可能かを調べる
                PropertyInfo pi = this.dgvStep.GetType().GetProperty("VerticalScrollBar", BindingFlags.Instance | BindingFlags.NonPublic);

                //リフレクションからインスタンスを取得（DataGridViewScrollBarクラスのインスタンスを取得）
                VScrollBar sb = pi.GetValue(this.dgvStep, null) as VScrollBar;

                // Here the width is checked once, after all rows are added, with the same 381/400
                // rule as the other step builders.
                if (sb.Visible)
                {
                    this.dgvStep.Columns[1].Width = 381;
                }
                else
                {
                    this.dgvStep.Columns[1].Width = 400;
                }

            }
            catch
            {
                throw;
            }
        }
        #endregion
        #region イベント処理
        private void OperationSimply_Load(object sender, EventArgs e)
        {
            try
            {
                // Only the online case sets a colour here. Offline, the not-connected colour set
                // by InitialDisplay stays in place.
                if (TargetStatus.Instance.Online)
                {
                    this.lblStatusDisplay.BackColor = Identification.COLOR_MODE_STANDBY;
                }

                // A Windows Forms timer ticks on the UI thread, so timer_Tick can set label and
                // button properties without Invoke.
                System.Windows.Forms.Timer t = new System.Windows.Forms.Timer();
                t.Interval = 5000;// 5秒置きに設定
                t.Tick += new System.EventHandler(timer_Tick);
                t.Start();
                // Starts the clock polling. The first tick fires after Settings.DateTimeInterval
                // milliseconds, not at once.
                dateTimeTimer.Enabled = true;
                lblEquipmentTime.Enabled = true;

                // Both grids are filled here and again on each VisibleChanged to visible.
                ProgramGridDetail();
                StepGridDetail();
            }
            catch
            {
                throw;
            }
        }
        //ニッチなボタン。このコントロールにのみしか使われていないもの。
        private void buttnImgLocLocation()
        {
            // Redraws the current button image onto a new bitmap the size of the button, offset 5
            // px right and 10 px down. It then disposes the old image and uses the new bitmap.
            Bitmap canvas = new Bitmap(btnPlay.Width, btnPlay.Height);
            Graphics graph = Graphics.FromImage(canvas);
            graph.DrawImage(btnPlay.Image, 5, 10, btnPlay.Image.Width, btnPlay.Image.Height);
            btnPlay.Image.Dispose();
            graph.Dispose();

            btnPlay.Image = canvas;
        }

        /// <summary>
        /// 再生・停止ボタンを押したときの処理
        /// </summary>
        private void btnPlay_Click(object sender, EventArgs e)
        {
            // Offline, the click only shows a dialog and sends nothing. btnPlayEnabled keeps the
            // button enabled in that state, so the dialog is the feedback.
            if (!TargetStatus.Instance.Online)
            {
                using (Confirm1Dialog dialog = new Confirm1Dialog(Resource.MSG_00037, Resource.INF_00332))
                {
                    dialog.ShowDialog();
                }
                return;
            }
            int selectedRow = -1;
            // MultiSelect is off, so this loop sees at most one row. selectedRow stays -1 when
            // nothing is selected and the click is ignored.
            foreach (DataGridViewRow row in this.dgvProgram.SelectedRows)
            {
                selectedRow = row.Index;
            }
            if (selectedRow == -1)
            {
                return;
            }

            int start;
            // IsPlaying is set only by ReceiveMsg and the reset paths, so the button acts as stop
            // only after the device has confirmed playback with IPP or IIP.
            if (btnPlay.IsPlaying)
            {
                // playing is reset only when SendProgramStop returns 1. Any other result leaves
                // the playing state unchanged.
                if (mainController.SendProgramStop("F", "UC") == 1)
                {
                    playing = 0;
                }
            }
            else
            {
                // The program number sent is the hidden EvPrg index plus one, which matches the
                // displayed P-number: index 4 sends 5 for P005.
                start = (int)dgvProgram[0, selectedRow].Value + 1;
                // Set before sending, so btnPlayEnabled can tell a playback started here (1, then
                // 2) from one started elsewhere (0).
                playing = 1;

                // The priority check box chooses between the two start commands. Image and text
                // change only later, when ReceiveMsg gets the device's reply.
                if (chePriorityBroadcast.Checked)
                    mainController.SendPriorityPlayStart(start);
                else
                    mainController.SendProgramStart(start);
            }
        }

        private void ReceiveDateTime(string receiveMsg)
        {
            try
            {
                if (this.InvokeRequired)
                {

                    // Invoke waits, so the caller's thread blocks until the UI thread has parsed
                    // the time. Exceptions raised there come back to this call.
                    this.Invoke(new Action<string>(ReceiveDateTime), receiveMsg);
                }
                else if (receiveMsg.Length == 19)
                {
                    // Fixed positions are read: 0-3 year, 5-6 month, 8-9 day, 11-18 time. The
                    // characters at 4, 7 and 10 are skipped and replaced by "/" and a line break.
                    string viewDate = receiveMsg.Substring(0, 4) + "/" + receiveMsg.Substring(5, 2) + "/" + receiveMsg.Substring(8, 2);
                    string viewTime = receiveMsg.Substring(11, 8);
                    this.lblTime.Text = viewDate + Environment.NewLine + viewTime;
                    // DateTime.Parse uses the current culture. Text it cannot read raises
                    // FormatException, which the catch passes on.
                    dateTime = DateTime.Parse(viewDate + " " + viewTime);
                    this.dateTimeTimer.Enabled = true;
                }
            }
            catch
            {
                throw;
            }
        }


        private void EnableDateTime()
        {
            try
            {
                if (this.InvokeRequired)
                {
                    // BeginInvoke queues the call and returns at once, unlike ReceiveDateTime's
                    // Invoke.
                    this.BeginInvoke(new Action(EnableDateTime));

                }
                else
                {
                    this.dateTimeTimer.Enabled = true;
                }
            }
            catch
            {
                // On failure the clock is stopped and reset to default(DateTime). That year is
                // below 1902, so the labels will not be shown again until a new time arrives.
                this.dateTimeTimer.Enabled = false;
                this.lblTime.Text = string.Empty;
                this.dateTime = new DateTime();
            }
        }

        private void DisableDateTime()
        {
            try
            {
                if (this.InvokeRequired)
                {
                    this.BeginInvoke(new Action(DisableDateTime));

                }
                else
                {
                    this.dateTimeTimer.Enabled = false;

                    this.lblEquipmentTime.Hide();
                    this.lblTime.Hide();
                    // Year 1900 fails the Year > 1901 test in dateTimeTimer_Tick, so the clock
                    // labels stay hidden after a reconnect until ReceiveDateTime stores a real
                    // time.
                    this.dateTime = Convert.ToDateTime("1900/01/01 00:00:00");
                    this.lblStatusDisplay.BackColor = Identification.COLOR_MODE_NOT_CONNECTED;
                    this.lblStatusDisplay.Text = string.Empty;
                }
            }
            catch
            {
                this.dateTimeTimer.Enabled = false;
                this.lblTime.Text = string.Empty;
                this.dateTime = new DateTime();
            }
        }

        private void dateTimeTimer_Tick()
        {
            MethodInvoker mi = null;
            try
            {
                // The timer is stopped first so ticks cannot overlap while the request is sent and
                // the UI update runs. The finally block turns it on again while the device is
                // online.
                this.dateTimeTimer.Enabled = false;
                mi = new MethodInvoker(() =>
                {

                    if (TargetStatus.Instance.Online)
                    {
                        // A time is shown only after ReceiveDateTime has stored one. The 1900
                        // value and default(DateTime) both fail this test.
                        if (dateTime.Year > 1901)
                        {
                            this.lblEquipmentTime.Show();
                            this.lblTime.Show();

                            // 成功したときにタイマーを起動する。
                            this.dateTimeTimer.Enabled = true;
                        }
                    }
                    else
                    {
                        this.lblEquipmentTime.Hide();
                        this.lblTime.Hide();
                        this.dateTime = Convert.ToDateTime("1900/01/01 00:00:00");

                        this.dateTimeTimer.Enabled = false;
                    }

                    // The label text is always rewritten from dateTime, even when offline. In that
                    // case it holds the year-1900 value while the labels are hidden.
                    this.lblTime.Text = dateTime.ToString("yyyy/MM/dd") + Environment.NewLine + dateTime.ToString("HH:mm:ss");
                });
                // Sends a time request to the device; the reply comes back through
                // ReceiveDateTime. The label update that follows therefore shows the time from the
                // previous reply.
                MainController.Instance.SendConfirmDateTime();

                if (InvokeRequired)
                {
                    // Invoke blocks this thread-pool thread until the update is done, so the
                    // finally block runs only after the UI has changed.
                    this.Invoke(mi);
                }
                else
                {
                    mi.Invoke();
                }
            }
            catch
            {
                throw;
            }
            finally
            {
                // Re-enabled here whether or not an exception occurred, as long as TargetStatus
                // reports online. Offline, polling stops until EnableDateTime or ReceiveDateTime
                // starts it again.
                if (TargetStatus.Instance.Online)
                {
                    // 成功したときにタイマーを起動する。
                    this.dateTimeTimer.Enabled = true;
                }
            }
        }


        private void InfoTimer_Tick()
        {
            try
            {
                // Shows the dialog only while connected. ShowDialog blocks this timer thread until
                // the dialog is closed.
                if (MainController.Instance.Connected)
                {
                    using (Confirm1Dialog dialog = new Confirm1Dialog(Resource.MSG_00037, Resource.INF_00332))
                    {
                        dialog.ShowDialog();
                    }
                }

                // After the first tick the interval changes from StatusCheckInterval to
                // StreamCheckInterval. The timer then stays enabled only while connected.
                InfoTimer.Interval = Settings.Default.StreamCheckInterval;
                InfoTimer.Enabled = MainController.Instance.Connected;
            }
            catch (Exception ex)
            {
                // Unlike the other handlers, which pass exceptions on, this one shows the message
                // in a dialog and returns.
                using (Confirm1Dialog dialog = new Confirm1Dialog(ex.Message, Resource.INF_00332))
                 {
                       dialog.ShowDialog();
                  }
          
            }
        }

        private void timer_Tick(object sender, EventArgs e)
        {
            StringBuilder sb = new StringBuilder();

            // Runs every 5 seconds on the UI thread. Offline, it resets the status label and the
            // play button and returns before any status text is built.
            if (TargetStatus.Instance.Online)
            {
                lblTime.Show();
                lblEquipmentTime.Show();
            }
            else
            {
                lblTime.Hide();
                lblEquipmentTime.Hide();
                lblStatusDisplay.BackColor = Identification.COLOR_MODE_NOT_CONNECTED;
                lblStatusDisplay.Text = string.Empty;
                // Resets the button to its play form, as if ISP had been received, because no stop
                // reply can arrive while offline.
                this.btnPlay.IsPlaying = false;
                this.btnPlay.Image = Properties.Resources.icon_38;
                this.btnPlay.Text = " " + Resource.INF_00375;
                return;
            }

            // Mode and status text are added only for OperateMode 0 to 3. Online is already
            // certain at this point because the offline case returned above.
            if (TargetStatus.Instance.Online && 0 <= TargetStatus.Instance.OperateMode && TargetStatus.Instance.OperateMode <= 3)
            {
                sb.AppendLine(EV700Manager.DataManagementUnit.TargetStatus.Instance.GetOperateMode());
                sb.Append(EV700Manager.DataManagementUnit.TargetStatus.Instance.GetStatus());
            }

            // Adds detail lines by status. Statuses 1 and 9 add the program as P plus three digits
            // and the play method; 4, 5 and 10 add the number padded to five digits. ProgramNo 7
            // becomes "P007" or "00007". Other statuses add nothing.
            switch (TargetStatus.Instance.Status)
            {
                case 1:
                case 9:
                    sb.AppendLine();
                    sb.AppendLine("P" + TargetStatus.Instance.ProgramNo.ToString().PadLeft(3, '0'));
                    sb.Append(TargetStatus.Instance.GetPlayMethod().ToString());
                    break;
                case 4:
                case 5:
                case 10:
                    sb.AppendLine();
                    sb.Append(TargetStatus.Instance.ProgramNo.ToString().PadLeft(5, '0'));
                    break;
                case 2:
                    break;
                case 3:
                    break;
            }

            // Same colour mapping as RefreshUnitStatus. In normal mode the colour follows Status;
            // in modes 1 to 3 it depends on the mode alone. Keep both copies the same when
            // editing.
            switch (TargetStatus.Instance.OperateMode)
            {
                case 0: // 通常
                    switch (TargetStatus.Instance.Status)
                    {
                        case 0:
                        case 11: // 準備完了
                        case 12:
                        case 80: // 電源ユニット異常停止
                        case 81: // ラインユニット異常停止
                            lblStatusDisplay.BackColor = Identification.COLOR_MODE_STANDBY;
                            break;
                        case 1: // 再生中
                        case 2: // 停止中
                        case 3: // 一時停止中
                        case 9: // 外部実行
                        case 10: // 代行放送
                            lblStatusDisplay.BackColor = Identification.COLOR_MODE_PLAYING;
                            break;
                        case 4: // 録音中
                        case 5: // 消去中
                            lblStatusDisplay.BackColor = Identification.COLOR_MODE_REC_ERASURE;
                            break;
                        case 13: // 換気終了
                        case 14: // 換気動作中
                        case 15: // 一時換気停止中
                        case 16: // バッテリチェック中
                        case 17: // 平常系チェック中
                        case 18: // 非常系チェック中
                        case 32: // 非常系試験中
                        case 33: // 試験準備完了
                        case 34: // 平常系試験中
                        case 35: // 平常系試験中
                        default:
                            lblStatusDisplay.BackColor = Identification.COLOR_MODE_STANDBY;
                            break;
                    }
                    break;
                case 1: // 緊急モード
                    lblStatusDisplay.BackColor = Identification.COLOR_MODE_EMERGENCY;
                    break;
                case 2: // メンテモード
                    lblStatusDisplay.BackColor = Identification.COLOR_MODE_FACTORY;
                    break;
                case 3: // フリーモード
                    lblStatusDisplay.BackColor = Identification.COLOR_MODE_FACTORY;
                    break;
            }

            lblStatusDisplay.Text = sb.ToString();
        }

        /// <summary>
        /// Called every 500 ms by timer1 and when the priority box changes, so the button follows
        /// the device status within half a second.
        /// </summary>
        private void btnPlayEnabled()
        {
            if (TargetStatus.Instance.Online)
            {
                switch (TargetStatus.Instance.OperateMode)
                {
                    case 0: // 通常
                        switch (TargetStatus.Instance.Status)
                        {
                            // Status 1 with playing 0 means playback was not started from this
                            // control. The button is then enabled only if a priority broadcast is
                            // checked.
                            case 1: // 再生中
                                if (playing == 0)
                                {
                                    if (!chePriorityBroadcast.Checked)
                                    {
                                        this.btnPlay.Enabled = false;
                                    }
                                    else
                                    {
                                        this.btnPlay.Enabled = true;
                                    }
                                }
                                else
                                {
                                    // The first status-1 report after a start from this control
                                    // moves playing from 1 to 2, so the default branch can spot
                                    // when playback ends.
                                    this.btnPlay.Enabled = true;
                                    playing = 2;
                                }
                                break;
                            case 4: // 録音中
                            case 5: // 消去中
                            case 80: // 電源ユニット異常停止
                            case 81: // ラインユニット異常停止
                                this.btnPlay.Enabled = false;
                                break;
                            default:
                                // playing 2 means playback started here has ended, since the
                                // status is no longer 1. The button goes back to its play form.
                                if (playing == 2)
                                {
                                    this.btnPlay.IsPlaying = false;
                                    this.btnPlay.Image = Properties.Resources.icon_38;
                                    this.btnPlay.Text = " " + Resource.INF_00375;
                                    playing = 0;
                                }
                                this.btnPlay.Enabled = true;
                                break;
                        }
                        break;

                    case 1: // 緊急モード
                    case 2: // メンテモード
                    case 3: // フリーモード
                    default:
                        this.btnPlay.Enabled = false;
                        break;
                }
            }
            else
            {
                // Offline, the button stays enabled so a click shows btnPlay_Click's dialog.
                // playing is reset because no playback can be tracked.
                this.btnPlay.Enabled = true;
                playing = 0;
            }
        }

        #region チェックボックスが切り替わった時の処理
        private void chePriorityBroadcast_CheckedChanged(object sender, EventArgs e)
        {
            btnPlayEnabled();
        }
        #endregion

        #region ソケット接続状態確認
        /// <summary>
        /// ソケットの接続状態確認
        /// </summary>
        /// <param name="e"></param>
        private void OnStsConnectEvent(SocketEventArgs e)
        {
            try
            {
                // Only a disconnect is handled. A connect event changes nothing here; the status
                // timers and RefreshUnitStatus update the label afterwards.
                if (!mainController.Connected)
                {
                    if (this.InvokeRequired)
                    {
                        // Invoke waits for the UI thread. The re-entered call checks Connected
                        // again before it clears the label.
                        this.Invoke(new Action<SocketEventArgs>(OnStsConnectEvent), e);
                    }
                    else
                    {
                        lblStatusDisplay.BackColor = Identification.COLOR_MODE_NOT_CONNECTED;
                        lblStatusDisplay.Text = string.Empty;
                    }
                }
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region 機器状態受信イベント

        public void RefreshUnitStatus(string messageCd)
        {
            StringBuilder sb = new StringBuilder();
            int tempStatus = 0;
            try
            {
                if (this.InvokeRequired)
                {
                    // BeginInvoke queues the call and returns at once, so the event source is not
                    // blocked by the UI update.
                    this.BeginInvoke(new Action<string>(RefreshUnitStatus), messageCd);
                }
                else
                {
                    // Status is read once into tempStatus, so both switches below use the same
                    // value even if TargetStatus changes meanwhile.
                    tempStatus = TargetStatus.Instance.Status;


                    // The image is switched only when the status is 0 or during a priority
                    // broadcast started here. The stop image matches IsPlaying, as ReceiveMsg sets
                    // it.
                    if (EV700Manager.DataManagementUnit.TargetStatus.Instance.Status == 0 || (this.btnPlay.IsPlaying && chePriorityBroadcast.Checked))
                    {
                        if (this.btnPlay.IsPlaying)
                        {
                            this.btnPlay.Image = Properties.Resources.b_stop;
                        }
                        else
                        {
                            this.btnPlay.Image = Properties.Resources.icon_38;
                        }
                    }

                    // Unlike timer_Tick, mode and status text are added here without checking
                    // online state or the OperateMode range.
                    sb.AppendLine(EV700Manager.DataManagementUnit.TargetStatus.Instance.GetOperateMode());
                    sb.Append(EV700Manager.DataManagementUnit.TargetStatus.Instance.GetStatus());
                    switch (tempStatus)
                    {
                        case 1:
                        case 9:
                            sb.AppendLine();
                            sb.AppendLine("P" + TargetStatus.Instance.ProgramNo.ToString().PadLeft(3, '0'));
                            sb.Append(TargetStatus.Instance.GetPlayMethod().ToString());
                            break;
                        case 4:
                        case 5:
                        case 10:
                            sb.AppendLine();
                            sb.Append(TargetStatus.Instance.ProgramNo.ToString().PadLeft(5, '0'));
                            break;
                        case 2:
                            break;
                        case 3:
                            break;
                    }

                    switch (TargetStatus.Instance.OperateMode)
                    {
                        case 0: // 通常
                            switch (tempStatus)
                            {
                                case 0:
                                case 11: // 準備完了
                                case 12:
                                case 80: // 電源ユニット異常停止
                                case 81: // ラインユニット異常停止
                                    lblStatusDisplay.BackColor = Identification.COLOR_MODE_STANDBY;
                                    break;
                                case 1: // 再生中
                                case 2: // 停止中
                                case 3: // 一時停止中
                                case 9: // 外部実行
                                case 10: // 代行放送
                                    lblStatusDisplay.BackColor = Identification.COLOR_MODE_PLAYING;
                                    break;
                                case 4: // 録音中
                                case 5: // 消去中
                                    lblStatusDisplay.BackColor = Identification.COLOR_MODE_REC_ERASURE;
                                    break;
                                case 13: // 換気終了
                                case 14: // 換気動作中
                                case 15: // 一時換気停止中
                                case 16: // バッテリチェック中
                                case 17: // 平常系チェック中
                                case 18: // 非常系チェック中
                                case 32: // 非常系試験中
                                case 33: // 試験準備完了
                                case 34: // 平常系試験中
                                case 35: // 平常系試験中
                                default:
                                    lblStatusDisplay.BackColor = Identification.COLOR_MODE_STANDBY;
                                    break;
                            }
                            break;
                        case 1: // 緊急モード
                            lblStatusDisplay.BackColor = Identification.COLOR_MODE_EMERGENCY;
                            break;
                        case 2: // メンテモード
                            lblStatusDisplay.BackColor = Identification.COLOR_MODE_FACTORY;
                            break;
                        case 3: // フリーモード
                            lblStatusDisplay.BackColor = Identification.COLOR_MODE_FACTORY;
                            break;
                    }
                    lblStatusDisplay.Text = sb.ToString();
                }
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region ライン放送再生ボタンの表示を変更する処理
        private void ReceiveMsg(string SendCmd)
        {
            try
            {
                if (this.InvokeRequired)
                {
                    // Off the UI thread the method queues itself. For "ISP" it also queues a
                    // second update that enables the button as well; queued calls run in order, so
                    // the reset happens first.
                    this.BeginInvoke(new Action<string>(ReceiveMsg), SendCmd);
                    // Substring(0, 3) needs at least three characters. A shorter message raises
                    // ArgumentOutOfRangeException, which the catch passes on.
                    if (SendCmd.Substring(0, 3) == "ISP")
                    {
                        this.BeginInvoke(new MethodInvoker(() =>
                        {
                            this.btnPlay.Enabled = true;
                            this.btnPlay.Image = Properties.Resources.icon_38;
                            this.btnPlay.Text = " " + Resource.INF_00375;
                        }));
                    }
                }
                else
                {
                    // The first three characters select the action. IPP and IIP switch the button
                    // to its stop form, ISP back to play, and every other code changes nothing.
                    switch (SendCmd.Substring(0, 3))
                    {
                        case "IRW":
                        case "ISR":
                            break;
                        case "IPP":
                        case "IIP":
                            // IsPlaying set here makes the next btnPlay_Click send a stop, not a
                            // start.
                            this.btnPlay.IsPlaying = true;
                            this.btnPlay.Image = Properties.Resources.b_stop;
                            this.btnPlay.Text = " " + Resource.INF_00238;
                            break;
                        case "ISP":
                            this.btnPlay.IsPlaying = false;
                            this.btnPlay.Image = Properties.Resources.icon_38;
                            this.btnPlay.Text = " " + Resource.INF_00375;
                            break;
                        default:
                            break;
                    }
                }
            }
            catch
            {
                throw;
            }
        }
        #endregion

        private void OperationSimply_VisibleChanged(object sender, EventArgs e)
        {
            if (this.Visible == true)
            {
                // The ProjectConfig instance is read again before the rebuild, so programs edited
                // elsewhere appear when the control is shown.
                pc = EV700Manager.DataManagementUnit.ProjectConfig.Instance;
                ProgramGridDetail();
                // After the rebuild the step grid shows the first program with data, not the one
                // that was selected before the control was hidden.
                StepGridDetail();
            }
        }
        #region 再生中の表示
        private void timer1_Tick(object sender, EventArgs e)
        {
            // timer1 is enabled in the designer at 500 ms and sits in components, so it runs from
            // construction until Dispose.
            btnPlayEnabled();
        }
        #endregion

        #region datagridの選択エリアを変えたら反映される処理
        private void dgvProgram_SelectionChanged(object sender, EventArgs e)
        {
            try
            {
                int rowIndex = -1;

                // CurrentCell is null while the grid is empty or being cleared, for example during
                // ProgramGridDetail's Rows.Clear.
                if (dgvProgram.CurrentCell == null)
                {
                    return;
                }

                if (dgvProgram.CurrentCell.RowIndex > -1)
                    rowIndex = dgvProgram.CurrentCell.RowIndex;

                // 行が選択されていない場合処理しない
                if (rowIndex < 0)
                    return;

                // The step grid is cleared before the value check, so selecting a row with no
                // index leaves the step grid empty.
                dgvStep.Rows.Clear();

                // The hidden index is still null right after Rows.Add in ProgramGridDetail, before
                // the loop sets it. Selection events raised at that moment stop here.
                if (dgvProgram[0, rowIndex].Value == null)
                    return;

                int pNumber = int.Parse(dgvProgram[0, rowIndex].Value.ToString());

                // Builds the same rows as dataGridView_CellClickProcess, without turning
                // scrollbars off, so a click and a keyboard selection give the same list.
                for (int i = 0; i < pc.EvPrg[pNumber].EvPrgStep.Length; i++)
                {
                    if (pc.EvPrg[pNumber].EvPrgStep[i].Type == 1)
                    {
                        int rowIdx = dgvStep.Rows.Add();
                        dgvStep.Rows[rowIdx].Cells[0].Value = string.Format("{0:D5}", pc.EvPrg[pNumber].EvPrgStep[i].CNum + 1);
                        int workCNum = pc.EvPrg[pNumber].EvPrgStep[i].CNum;
                        dgvStep.Rows[rowIdx].Cells[1].Value = this.pc.WordObject[workCNum].EvCmt;
                    }
                    else if (pc.EvPrg[pNumber].EvPrgStep[i].Type == 0)
                    {
                        int rowIdx = dgvStep.Rows.Add();
                        dgvStep.Rows[rowIdx].Cells[0].Value = Resource.INF_00094; //ステップの番号

                        int silentTime = pc.EvPrg[pNumber].EvPrgStep[i].SilentTime;
                        if (silentTime < 100)
                        {
                            dgvStep.Rows[rowIdx].Cells[1].Value = silentTime / 10 + "." + silentTime % 10 + Resource.INF_00245;
                        }
                        else
                        {
                            dgvStep.Rows[rowIdx].Cells[1].Value = silentTime / 10 + Resource.INF_00245;
                        }
                    }
                }

                //スクロールバーが出るかどうかでdgvの大きさを変える
                //ここのプロパティは非公開なのでリフレクションを通じて取得可能かを調べる
                PropertyInfo pi = dgvStep.GetType().GetProperty("VerticalScrollBar", BindingFlags.Instance | BindingFlags.NonPublic);

                //リフレクションからインスタンスを取得（DataGridViewScrollBarクラスのインスタンスを取得）
                VScrollBar sb = pi.GetValue(dgvStep, null) as VScrollBar;

                // Checked once after all rows are added, with the same 381/400 rule as the other
                // step builders.
                if (sb.Visible)
                {
                    dgvStep.Columns[1].Width = 381;
                }
                else
                {
                    dgvStep.Columns[1].Width = 400;
                }
            }
            catch
            {
                throw;
            }
        }
        #endregion

        private void dgvProgram_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)//タブキーと十字キーの右左を無視
            {
                // Left and Right are swallowed, so arrow keys cannot move the current cell across
                // columns.
                case Keys.Left:
                case Keys.Right:
                    e.Handled = true;
                    break;
                case Keys.Tab:
                    //※  コントロールの処理をしなくははじかれるので
                    if (dgvProgram.CurrentCell == null)
                    {
                        // With no rows, Tab is left to the default handling. Otherwise the current
                        // cell becomes the P-number cell of the first row.
                        if (dgvProgram.RowCount == 0)
                            break;
                        dgvProgram.CurrentCell = dgvProgram[1, 0];
                    }
                    int rowIndex2 = dgvProgram.CurrentCell.RowIndex;
                    int colIndex = dgvProgram.CurrentCell.ColumnIndex;
                    if (e.Shift)    //shiftが押された
                    {
                        // Shift+Tab on a row's P-number cell moves to the name cell of the row
                        // above and rebuilds its steps. On row 0 the default handling applies.
                        if (colIndex == 1 && rowIndex2 != 0)
                        {
                            dgvProgram.CurrentCell = dgvProgram.Rows[rowIndex2 - 1].Cells[2];
                            dataGridView_CellClickProcess();
                            e.Handled = true;
                        }
                    }
                    else
                    {
                        // Tab on a name cell moves to the next row's P-number cell: from row 3,
                        // column 2 it goes to row 4, column 1. On the last row the default
                        // handling applies.
                        if (dgvProgram.CurrentCell.ColumnIndex > 1 && dgvProgram.CurrentCell.RowIndex + 1 < dgvProgram.RowCount)
                        {
                            dgvProgram.CurrentCell = dgvProgram.Rows[dgvProgram.CurrentCell.RowIndex + 1].Cells[1];
                            dataGridView_CellClickProcess();
                            e.Handled = true;
                        }
                    }
                    break;
                case Keys.Up:
                    break;
            }
        }

        private void dgvStep_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)//タブキーと十字キーの右左を無視
            {
                case Keys.Left:
                case Keys.Right:
                    e.Handled = true;
                    break;
                case Keys.Down:
                    // Down is swallowed on the last row. It is also swallowed when the next row
                    // has no number cell value, so the cursor stays on filled rows.
                    if (dgvStep.RowCount <= dgvStep.CurrentCell.RowIndex + 1)
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        if (dgvStep[0, dgvStep.CurrentCell.RowIndex + 1].Value == null)
                        {
                            e.Handled = true;
                        }
                    }
                    break;
                case Keys.Tab:
                case Keys.Up:
                    break;
            }
        }
        #endregion

        #region Dispose
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                // components holds timer1, which InitializeComponent created with this container,
                // so disposing it stops that timer.
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
