/*
 * Edits broadcast and system settings on one panel: a volume, a delay, a three-row priority grid
 * with enable checkboxes, a backup switch, health-check and keep-alive numbers, and a quick-stop
 * switch. The constructor sets control ranges and defaults. Load fills the captions and, when the
 * shared context marks the display as "EXISTING", loads values from TargetConfig. DispDataSet
 * fills the controls either from the context edit copies ("editBroadcast", "editSystem") or from
 * TargetConfig; DispDataSave writes the controls back into those edit copies or hands the copies
 * to the TargetConfig objects; CheckData runs a silent save and then compares the edit copies with
 * TargetConfig. The grid is bound to the field dt, which GridCreating rebuilds and UpDown reorders
 * in place.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Drawing;
using EV700Manager.Common;
using EV700Manager.DataManagementUnit;
using EV700Manager.Language;

namespace EV700Manager.UI {
    /// <summary>
    /// 放送システム プログラム
    /// </summary>
    public partial class BroadcastingSystem : SubCtrlBase {

        #region [ Instance ]

        /// <summary>コンテキストの使用</summary>
        private DataBanker context = DataBanker.GetInstance();

        /// <summary>表示に使用するDataTable</summary>
        private DataTable dt = new DataTable(); 

        /// <summary>システム情報放送設定</summary>
        private BroadcastSetting bs = TargetConfig.Instance.BroadcastSetting;

        /// <summary>システム設定</summary>
        private SystemSetting ss = TargetConfig.Instance.SystemSetting;
        #endregion

        #region [ Con/Destructor ]
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public BroadcastingSystem() {
            // InitializeComponent has to run first, because InitialDisplay sets properties on the
            // controls that it creates.
            InitializeComponent();
            //画面設定
            this.InitialDisplay();
        }

        /// <summary>
        /// フォームのロード時に行う処理
        /// </summary>
        /// <param name="sender">送信元</param>
        /// <param name="e">EventArgs</param>
        private void BroadcastingSystem_Load(object sender, EventArgs e) {
            try {
                // Captions are set on every load. Stored values replace the constructor defaults
                // only when the context entry "DISPLAY" reads "EXISTING".
                this.SetDisplay();
                string disp = context["DISPLAY"].ToString();
                if (disp.Equals("EXISTING")) {
                    this.DispDataSet(false);
                }
            }
            catch {
                // Exceptions pass to the caller unchanged, keeping their original stack trace.
                throw;
            }
        }

        /// <summary>
        /// 初期値設定
        /// </summary>
        public override void InitialDisplay() {
            //----------------初期値の設定----------------
            //メッセージ
            this.lblInfoTitle.Text = String.Empty;
            this.lblInfoSysSet.Text = String.Empty;

            //-------初期値-------
            this.nudVolume.Minimum = -60;
            // Volume is shown negated. The control spans -60 to 0, while the stored Volume runs 0
            // to 60 (DispDataSet shows -Volume and DispDataSave stores -value), so the default -54
            // stands for a stored 54. The designer's maximum of 60 is narrowed here.
            this.nudVolume.Maximum = 0;
            this.nudVolume.Value = -54;

            // Each Minimum and Maximum is set before its Value, because NumericUpDown throws
            // ArgumentOutOfRangeException for a Value outside its range. The same ranges later
            // bound what DispDataSet may assign from stored settings.
            this.nudDelayTime.Minimum = 0;
            this.nudDelayTime.Maximum = 99;
            this.nudDelayTime.Value = 2;

            this.nudHealth.Minimum = 0;
            this.nudHealth.Maximum = 43200;
            this.nudHealth.Value = 15;

            // Keep-alive time and term are edited in seconds but stored in milliseconds, so the
            // default 30 becomes 30000 when saved. The minimum of 1 keeps a saved value above
            // zero.
            this.nudTime.Minimum = 1;
            this.nudTime.Maximum = 86400;
            this.nudTime.Value = 30;

            this.nudTerm.Minimum = 1;
            this.nudTerm.Maximum = 60;
            this.nudTerm.Value = 10;

            this.nudNum.Minimum = 1;
            this.nudNum.Maximum = 10;
            this.nudNum.Value = 3;

            // rdioON/rdioOFF sit directly on this control, while the quick-stop pair sits in its
            // own panel. WinForms therefore treats them as two separate exclusive groups, and each
            // group starts on its OFF choice.
            this.rdioOFF.Checked = true;
            this.rdioON.Checked = false;

            this.rbQuickstopOFF.Checked = true;
            this.rbQuickstopON.Checked = false;

            this.lblInfoTitle.Width = 300;
            this.lblInfoTitle.Height = 20;
            this.lblInfoTitle.Text = EV700Manager.Language.Resource.INF_00154;
            this.lblInfoTitle.Font = new System.Drawing.Font("Arial", 12.0F, FontStyle.Bold);
            this.lblInfoTitle.ForeColor = Identification.COLOR_INFO;

            this.lblInfoSysSet.Width = 300;
            this.lblInfoSysSet.Height = 20;
            this.lblInfoSysSet.Text = EV700Manager.Language.Resource.INF_00033;
            this.lblInfoSysSet.Font = new System.Drawing.Font("Arial", 12.0F, FontStyle.Bold);
            this.lblInfoSysSet.ForeColor = Identification.COLOR_INFO;

        }

        /// <summary>
        /// 文言表示
        /// </summary>
        private void SetDisplay() {
            // Replaces the designer placeholder captions with Resource strings each time the panel
            // loads.
            this.lblVolume.Text = Resource.INF_00165;
            this.lblDelayTime.Text = Resource.INF_00176;
            this.lblPriority.Text = Resource.INF_00187;
            this.lblBackUp.Text = Resource.INF_00044;
            this.lblHealth.Text = Resource.INF_00055;
            this.lblKeepAlive.Text = Resource.INF_00065;
            this.lblTime.Text = Resource.INF_00076;
            this.lblTerm.Text = Resource.INF_00087;
            this.lblNum.Text = Resource.INF_00098;
            this.lblQuickStop.Text = Resource.INF_00418;

            this.lblDb.Text = Resource.INF_00178;
            // The delay and health-check unit labels share one resource string, and the keep-alive
            // time and term unit labels share another.
            this.lblSec1.Text = Resource.INF_00179;
            this.lblSec2.Text = Resource.INF_00179;
            this.lblSec3.Text = Resource.INF_00397;
            this.lblSec4.Text = Resource.INF_00397;
            this.lblPriorities.Text = Resource.INF_00180;

            this.rdioON.Text = Resource.INF_00185;
            this.rdioOFF.Text = Resource.INF_00184;
            this.lblBackUpInfo.Text = Resource.INF_00042;

            this.rbQuickstopOFF.Text = Resource.INF_00420;
            this.rbQuickstopON.Text = Resource.INF_00419;
            this.lblQuickStopInfo.Text = Resource.INF_00421;
        }

        #endregion

        #region [ PrivateMethod ]

        /// <summary>
        /// GridCreating
        /// </summary>
        /// <param name="Priority">3要素の優先度</param>
        /// <param name="Enable">3要素の状態</param>
        private void GridCreating(long[] Priority, bool[] Enable) {
            try {

                // Clearing the columns and the data source first makes binding the new table
                // regenerate its four columns from scratch.
                dgvPriority.Columns.Clear();
                dgvPriority.DataSource = null;
                dgvPriority.AutoGenerateColumns = true;
                //データグリッドビューの設定
                //項目の追加
                dt = new DataTable();
                // Columns are used only by position: 0 is the priority level, 1 the element's
                // index in the Priority/Enable arrays, 2 its enable flag shown as a checkbox, and
                // 3 its label. DispDataSave relies on this order.
                dt.Columns.Add("", typeof(int));
                dt.Columns.Add("", typeof(int));
                dt.Columns.Add("", typeof(bool));
                dt.Columns.Add("", typeof(string));

                int curPriArrIndex = 0;

                // Builds one row per level 1 to 3, in level order. Priority must hold each of 1, 2
                // and 3. The inner search stops at the element with the wanted level, and if none
                // matches the index ends at 3 and reading Priority[3] throws. Example: Priority
                // {2, 3, 1} gives rows (level 1, index 2), (level 2, index 0), (level 3, index 1).
                for (int priNum = 0; priNum < 3; ++priNum){
                    DataRow dr = dt.NewRow();
                    for (curPriArrIndex = 0; curPriArrIndex < 3; ++curPriArrIndex ) {
                        if ((int)Priority[curPriArrIndex] == priNum + 1) {
                            break;
                        }
                    }
                    // Column 1 keeps the array index so each row can be written back to its own
                    // element after UpDown reorders the rows. The label also comes from that
                    // index, not from the level.
                    dr[0] = (int)Priority[curPriArrIndex];
                    dr[1] = curPriArrIndex;
                    dr[2] = Enable[curPriArrIndex];
                    dr[3] = PriorityConvert(curPriArrIndex);
                    dt.Rows.Add(dr);
                }

                // After binding, only columns 2 and 3 are shown. The checkbox stays editable and
                // the label is read-only, and row 0 is selected so the later UpdownEnable call
                // sees the top row.
                dgvPriority.DataSource = dt;
                dgvPriority.Rows[0].Selected = true;
                dgvPriority.Columns[0].Visible = false;
                dgvPriority.Columns[1].Visible = false;
                dgvPriority.Columns[2].Width = 20;
                dgvPriority.Columns[3].Width = 120;
                dgvPriority.Columns[2].Frozen = true;
                dgvPriority.Columns[3].Frozen = true;
                dgvPriority.Columns[2].ReadOnly = false;
                dgvPriority.Columns[3].ReadOnly = true;
                dgvPriority.Rows[0].Frozen = true;
                dgvPriority.Rows[1].Frozen = true;
                dgvPriority.Rows[2].Frozen = true;
                dgvPriority.AllowUserToAddRows = false;
                //ソートなし
                foreach (DataGridViewColumn col in dgvPriority.Columns) {
                    col.SortMode = DataGridViewColumnSortMode.NotSortable;
                }

                dgvPriority.RowHeadersVisible = false;
                dgvPriority.AutoGenerateColumns = false;
                dgvPriority.MultiSelect = false;//セルの複数選択
                dgvPriority.EnableHeadersVisualStyles = false;//フォーカス
                dgvPriority.ColumnHeadersDefaultCellStyle.BackColor = Identification.COLOR_DGV_HEADER;
                dgvPriority.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.EnableResizing;
                dgvPriority.ColumnHeadersHeight = 21;
                dgvPriority.RowsDefaultCellStyle.BackColor = Color.White;
                dgvPriority.RowsDefaultCellStyle.SelectionBackColor = Identification.COLOR_MELDARIA_DGV;
                dgvPriority.RowsDefaultCellStyle.SelectionForeColor = Color.Black;
                dgvPriority.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
                dgvPriority.MultiSelect = false;
                // Full-row selection puts the chosen row into SelectedRows, which UpDown and
                // UpdownEnable read.
                dgvPriority.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            }
            catch {
                throw;
            }
        }
        #endregion

        #region [ EventHandler ]
        /// <summary>
        /// 下ボタンClickメソッド
        /// </summary>
        /// <param name="sender">送信者</param>
        /// <param name="e">EventArgs</param>
        private void Updown_Click(object sender, EventArgs e) {
            // Moves the selected row one place down, so its level number rises by one.
            this.UpDown(false);
        }

        /// <summary>
        /// 上ボタンClickメソッド
        /// </summary>
        /// <param name="sender">送信者</param>
        /// <param name="e">EventArgs</param>
        private void btnTop_Click(object sender, EventArgs e) {
            // Moves the selected row one place up, so its level number drops by one.
            this.UpDown(true);
        }

        /// <summary>
        /// Updown
        /// </summary>
        /// <param name="flg">Top or Bottom</param>
        private void UpDown(bool flg) {
            // flg true moves the selected row up; false moves it down. With MultiSelect off there
            // is at most one selected row, so the loop just reads its index, and -1 means nothing
            // is selected.
            try {
                int index = -1;
                foreach (DataGridViewRow dgvr in dgvPriority.SelectedRows) {
                    index = dgvr.Index;
                }

                // Nothing happens with no selection, on the top row when moving up, or on the
                // bottom row when moving down. GridCreating builds the grid with three rows.
                if (index == -1) {
                    return;
                } else if (flg) {
                    if (index == 0) {
                        return;
                    }
                } else if (!flg) {
                    if (index == 2) {
                        return;
                    }
                }

                this.dgvPriority.AllowUserToAddRows = false;

                // The table is rebuilt in place from a copy. For each target position loop, the
                // inner search finds the source row whose new position newIndex equals loop.
                // Moving up swaps rows index-1 and index, moving down swaps index and index+1, and
                // other rows keep their place. Example: moving up from index 2 with rows A, B, C,
                // position 0 takes A, position 1 takes C and position 2 takes B, giving A, C, B.
                DataTable dtCopy = dt.Copy();
                // Clearing dt instead of making a new table keeps the grid bound to the same
                // object, so the rows added below show up in the grid.
                dt.Clear();
                for (int loop = 0; loop < 3; loop++) {
                    DataRow dr = dt.NewRow();
                    int tmpIndex = 0;
                    int newIndex = 0;
                    for (tmpIndex = 0; tmpIndex < 3; tmpIndex++) {
                        if (flg) {
                            if (index == tmpIndex + 1) {
                                newIndex = index;
                            } else if (index == tmpIndex) {
                                newIndex = index - 1;
                            } else {
                                newIndex = tmpIndex;
                            }
                        } else {
                            if (index == tmpIndex) {
                                newIndex = index + 1;
                            } else if (index == tmpIndex - 1) {
                                newIndex = index;
                            } else {
                                newIndex = tmpIndex;
                            }
                        }
                        if (loop == newIndex) {
                            break;
                        }
                    }

                    // The level is renumbered from the position (position + 1), so levels stay 1,
                    // 2, 3 from top to bottom. The array index, enable flag and label move with
                    // the row.
                    dr[0] = newIndex + 1;
                    dr[1] = dtCopy.Rows[tmpIndex][1];
                    dr[2] = dtCopy.Rows[tmpIndex][2];
                    dr[3] = dtCopy.Rows[tmpIndex][3];

                    dt.Rows.Add(dr);
                }

                // The selection follows the moved row to its new position, and UpdownEnable then
                // sets the buttons for it.
                if (flg) {
                    dgvPriority.Rows[index - 1].Selected = true;
                } else {
                    dgvPriority.Rows[index + 1].Selected = true;
                }

                dgvPriority.DataSource = dt;
                dgvPriority.Rows[0].Frozen = true;
                dgvPriority.Rows[1].Frozen = true;
                dgvPriority.Rows[2].Frozen = true;
                dgvPriority.Columns[0].ReadOnly = false;
                dgvPriority.Columns[1].ReadOnly = true;
                this.UpdownEnable();
            }
            catch {
                throw;
            }
        }

        /// <summary>
        /// 選択されている行によって上ボタンと下ボタンの有効化、無効化を判断する
        /// </summary>
        private void UpdownEnable() {
            // index starts at 0, so with no row selected the buttons are set as for the top row:
            // up disabled, down enabled. Row 0 cannot move up and row 2 cannot move down.
            int index = 0;
            foreach (DataGridViewRow dgvr in dgvPriority.SelectedRows) {
                index = dgvr.Index;
            }
            switch (index) {
                case 0:
                    btnTop.Enabled = false;
                    btnUnder.Enabled = true;
                    break;
                case 1:
                    btnTop.Enabled = true;
                    btnUnder.Enabled = true;
                    break;
                case 2:
                    btnTop.Enabled = true;
                    btnUnder.Enabled = false;
                    break;
                default:
                    btnTop.Enabled = false;
                    btnUnder.Enabled = false;
                    break;
            }
        }
        #endregion

        #region [ InterfaceMethod ]

        /// <summary>
        /// 画面表示設定
        /// </summary>
        /// <param name="option">切替オプション</param>
        public override void DispDataSet(Boolean option = false) {
            // Control properties must be set on the thread that created the control. A call from
            // another thread is re-sent through Invoke, which waits for the UI-thread run, and
            // this call then returns.
            if (this.InvokeRequired) {
                this.Invoke(new Action<Boolean>(DispDataSet), option);
                return;
            }
            try {
                BroadcastSetting bSetting;
                SystemSetting sSetting;

                // option true loads the edit copies stored in the context under "editBroadcast"
                // and "editSystem"; false loads the settings held by TargetConfig.
                if (option) {
                    bSetting = (BroadcastSetting)context["editBroadcast"];
                    sSetting = (SystemSetting)context["editSystem"];
                }
                else {
                    bSetting = TargetConfig.Instance.BroadcastSetting;
                    sSetting = TargetConfig.Instance.SystemSetting;
                }
                // Stored Volume is negated for the -60..0 control, so 54 shows as -54. A stored
                // value outside 0..60, or any value outside another control's range, makes the
                // Value setter throw.
                this.nudVolume.Value = -bSetting.Volume;
                this.nudDelayTime.Value = bSetting.Delaytime;
                GridCreating(bSetting.Priority, bSetting.Enable);

                if (sSetting.EnableBackUp) {
                    this.rdioON.Checked = true;
                    this.rdioOFF.Checked = false;
                }
                else {
                    this.rdioOFF.Checked = true;
                    this.rdioON.Checked = false;
                }

                this.nudHealth.Value = sSetting.HealthCheckTerm;
                // Keep-alive time and term are stored in milliseconds and shown in seconds, so
                // 30000 shows as 30.
                this.nudTime.Value = (sSetting.KeepAliveTime / 1000);
                this.nudTerm.Value = (sSetting.KeepAliveTerm / 1000);
                this.nudNum.Value = sSetting.KeepAliveNum;

                if (sSetting.EnableQuickStop) {
                    this.rbQuickstopOFF.Checked = false;
                    this.rbQuickstopON.Checked = true;
                }
                else {
                    this.rbQuickstopOFF.Checked = true;
                    this.rbQuickstopON.Checked = false;
                }

                // GridCreating selected row 0, so this disables the up button and enables the down
                // button.
                UpdownEnable();
            }
            catch {
                throw;
            }
        }

        /// <summary>
        /// 情報保管
        /// </summary>
        /// <param name="option">切替オプション</param>
        /// <param name="ngPopup">NG表示する</param>
        /// <returns>True:成功 False:失敗</returns>
        public override Boolean DispDataSave(Boolean option = false, bool ngPopup = false) {
            // With option true, copies the control values into the context edit copies, checking
            // each numeric field in turn. With false, hands the edit copies to Clone on the
            // TargetConfig settings. Returns false at the first empty or non-integer field, after
            // a one-button dialog when ngPopup is true. Fields checked before that one have
            // already been written to the edit copies.
            int num = 0;

            try {
                if (option) {
                    BroadcastSetting bSetting = (BroadcastSetting)context["editBroadcast"];
                    SystemSetting sSetting = (SystemSetting)context["editSystem"];

                    // itemName adds the field's caption on a new line below the error message; it
                    // is rebuilt before each field.
                    String itemName = "\n[ " + Resource.INF_00165 + " ]";

                    //Volume
                    if (string.IsNullOrEmpty(this.nudVolume.Text)) {
                        if (ngPopup) {
                            Confirm1Dialog popup = new Confirm1Dialog(
                                Resource.MSG_00125 + itemName, Resource.INF_00332, String.Empty);
                            popup.ShowDialog();
                        }
                        return false;
                    }
                    // The edit-box Text is checked, not Value. Empty text gets MSG_00125, and text
                    // that is not an integer gets MSG_00112.
                    if (!int.TryParse(this.nudVolume.Text, out num)) {
                        if (ngPopup) {
                            Confirm1Dialog popup = new Confirm1Dialog(
                                Resource.MSG_00112 + itemName, Resource.INF_00332, String.Empty);
                            popup.ShowDialog();
                        }
                        return false;
                    }
                    // The sign is flipped back, so a control value of -54 is stored as Volume 54.
                    bSetting.Volume = -(long)num;

                    //DelayTime
                    itemName = "\n[ " + Resource.INF_00176 + " ]";
                    if (string.IsNullOrEmpty(this.nudDelayTime.Text)) {
                        if (ngPopup) {
                            Confirm1Dialog popup = new Confirm1Dialog(
                                Resource.MSG_00125 + itemName, Resource.INF_00332, String.Empty);
                            popup.ShowDialog();
                        }
                        return false;
                    }
                    if (!int.TryParse(this.nudDelayTime.Text, out num)) {
                        if (ngPopup) {
                            Confirm1Dialog popup = new Confirm1Dialog(
                                    Resource.MSG_00112 + itemName, Resource.INF_00332, String.Empty);
                            popup.ShowDialog();
                        }
                        return false;
                    }
                    bSetting.Delaytime = num;

                    //Priority
                    this.dgvPriority[0, 0].Value.ToString();
                    this.dgvPriority[0, 1].Value.ToString();
                    this.dgvPriority[0, 2].Value.ToString();
                    this.dgvPriority[1, 0].Value.ToString();
                    this.dgvPriority[1, 1].Value.ToString();
                    this.dgvPriority[1, 2].Value.ToString();
                    this.dgvPriority[2, 0].Value.ToString();
                    this.dgvPriority[2, 1].Value.ToString();
                    this.dgvPriority[2, 2].Value.ToString();

                    // Each grid row is written back to the array element named by its column 1
                    // index, taking the level from column 0 and the flag from column 2. Example:
                    // after UpDown turns A, B, C into A, C, B, the row at position 1 carries C's
                    // index 2 and level 2, so Priority[2] becomes 2.
                    for (int tmp = 0; tmp < this.dgvPriority.RowCount; tmp++) {
                        string priorityIndex = this.dgvPriority[1, tmp].Value.ToString();
                        // Column 1 holds an int, so its text is "0", "1" or "2"; any other text
                        // leaves the arrays untouched.
                        switch (priorityIndex) {
                            case "0":
                                bSetting.Priority[0] = long.Parse(this.dgvPriority[0, tmp].Value.ToString());
                                bSetting.Enable[0] = Boolean.Parse(this.dgvPriority[2, tmp].Value.ToString());
                                break;
                            case "1":
                                bSetting.Priority[1] = long.Parse(this.dgvPriority[0, tmp].Value.ToString());
                                bSetting.Enable[1] = Boolean.Parse(this.dgvPriority[2, tmp].Value.ToString());
                                break;
                            case "2":
                                bSetting.Priority[2] = long.Parse(this.dgvPriority[0, tmp].Value.ToString());
                                bSetting.Enable[2] = Boolean.Parse(this.dgvPriority[2, tmp].Value.ToString());
                                break;
                            default:
                                //do Nothing
                                break;
                        }
                    }
                    //BackUp
                    sSetting.EnableBackUp = rdioON.Checked;

                    //KeepAlive:Health
                    itemName = "\n[ " + Resource.INF_00055 + " ]";
                    if (string.IsNullOrEmpty(this.nudHealth.Text)) {
                        if (ngPopup) {
                            Confirm1Dialog popup = new Confirm1Dialog(
                                Resource.MSG_00125 + itemName, Resource.INF_00332, String.Empty);
                            popup.ShowDialog();
                        }
                        return false;
                    }
                    if (!int.TryParse(this.nudHealth.Text, out num)) {
                        if (ngPopup) {
                            Confirm1Dialog popup = new Confirm1Dialog(
                                Resource.MSG_00112 + itemName, Resource.INF_00332, String.Empty);
                            popup.ShowDialog();
                        }
                        return false;
                    }
                    sSetting.HealthCheckTerm = num;

                    //KeepAliveTime
                    itemName = "\n[ " + Resource.INF_00065 + ":" + Resource.INF_00076 + " ]";
                    if (string.IsNullOrEmpty(this.nudTime.Text)) {
                        if (ngPopup) {
                            Confirm1Dialog popup = new Confirm1Dialog(
                                Resource.MSG_00125 + itemName, Resource.INF_00332, String.Empty);
                            popup.ShowDialog();
                        }
                        return false;
                    }
                    if (!int.TryParse(this.nudTime.Text, out num)) {
                        if (ngPopup) {
                            Confirm1Dialog popup = new Confirm1Dialog(
                                Resource.MSG_00112 + itemName, Resource.INF_00332, String.Empty);
                            popup.ShowDialog();
                        }
                        return false;
                    }
                    // Seconds become milliseconds through a long multiply, so 30 is stored as
                    // 30000; the term below is converted the same way.
                    sSetting.KeepAliveTime = num * 1000L;

                    //KeepAliveTerm
                    itemName = "\n[ " + Resource.INF_00065 + ":" + Resource.INF_00087 + " ]";
                    if (string.IsNullOrEmpty(this.nudTerm.Text)) {
                        if (ngPopup) {
                            Confirm1Dialog popup = new Confirm1Dialog(
                                Resource.MSG_00125 + itemName, Resource.INF_00332, String.Empty);
                            popup.ShowDialog();
                        }
                        return false;
                    }
                    if (!int.TryParse(this.nudTerm.Text, out num)) {
                        if (ngPopup) {
                            Confirm1Dialog popup = new Confirm1Dialog(
                                Resource.MSG_00112 + itemName, Resource.INF_00332, String.Empty);
                            popup.ShowDialog();
                        }
                        return false;
                    }
                    sSetting.KeepAliveTerm = num * 1000L;

                    //KeepAliveNum
                    itemName = "\n[ " + Resource.INF_00065 + ":" + Resource.INF_00098 + " ]";
                    if (string.IsNullOrEmpty(this.nudNum.Text)) {
                        if (ngPopup) {
                            Confirm1Dialog popup = new Confirm1Dialog(
                                Resource.MSG_00125 + itemName, Resource.INF_00332, String.Empty);
                            popup.ShowDialog();
                        }
                        return false;
                    }
                    if (!int.TryParse(this.nudNum.Text, out num)) {
                        if (ngPopup) {
                            Confirm1Dialog popup = new Confirm1Dialog(
                                Resource.MSG_00112 + itemName, Resource.INF_00332, String.Empty);
                            popup.ShowDialog();
                        }
                        return false;
                    }
                    sSetting.KeepAliveNum = num;
                    sSetting.EnableQuickStop = rbQuickstopON.Checked;
                }
                else {
                    // bs and ss are refreshed from TargetConfig before Clone is called on them
                    // with the edit copies, so the call acts on the current TargetConfig objects.
                    // Unless an exception is thrown, this branch returns true.
                    bs = TargetConfig.Instance.BroadcastSetting;
                    ss = TargetConfig.Instance.SystemSetting;
                    bs.Clone((BroadcastSetting)context["editBroadcast"]);
                    ss.Clone((SystemSetting)context["editSystem"]);
                }
            }
            catch {
                throw;
            }
            return true;
        }

        /// <summary>
        /// 情報の変更チェック
        /// </summary>
        /// <returns>true 変更あり/ false　変更なし</returns>
        public override Boolean CheckData() {
            // Returns true when the edit copies differ from TargetConfig. A visible panel first
            // saves its controls into the edit copies with no dialogs. If that save stops on an
            // empty or non-integer field, the data counts as changed.
            if (this.Visible) {
                if (!this.DispDataSave(true, false)) {
                    return true;
                }
            }

            // Fields are compared one at a time, and the first difference returns true. Priority
            // and Enable are compared element by element over three elements.
            BroadcastSetting bSetting = (BroadcastSetting)context["editBroadcast"];
            SystemSetting sSetting = (SystemSetting)context["editSystem"];
            this.bs = TargetConfig.Instance.BroadcastSetting;
            this.ss = TargetConfig.Instance.SystemSetting;

            //BroadcastSetting
            if (bSetting.Volume != this.bs.Volume) {
                return true;
            }
            if (bSetting.Delaytime != this.bs.Delaytime) {
                return true;
            }
            for (int loop = 0; loop < 3; loop++) {
                if (bSetting.Enable[loop] != this.bs.Enable[loop]) {
                    return true;
                }
                if (bSetting.Priority[loop] != this.bs.Priority[loop]) {
                    return true;
                }
            }

            //SystemSetting
            if(sSetting.EnableBackUp != this.ss.EnableBackUp){
                return true;
            }
            if(sSetting.HealthCheckTerm != this.ss.HealthCheckTerm){
                return true;
            }
            if(sSetting.KeepAliveTime != this.ss.KeepAliveTime){
                return true;
            }
            if(sSetting.KeepAliveTerm != this.ss.KeepAliveTerm){
                return true;
            }
            if(sSetting.KeepAliveNum != this.ss.KeepAliveNum){
                return true;
            }
            if (sSetting.EnableQuickStop != this.ss.EnableQuickStop) {
                return true;
            }

            return false;
        }

        /// <summary>
        /// 優先度を変換する。
        /// </summary>
        /// <param name="priority">優先度</param>
        /// <returns>文言</returns>
        private String PriorityConvert(long priority) {
            // Maps an array index 0, 1 or 2 to its label resource; any other value gives an empty
            // string. GridCreating passes the element index, not the level, so a label stays with
            // its element when rows move.
            String str = string.Empty;

            long val = priority;
            if (val <= 2 && val >= 0) {
                switch (val) {
                    case (0):
                        str = EV700Manager.Language.Resource.INF_00181;
                        break;
                    case (1):
                        str = EV700Manager.Language.Resource.INF_00182;
                        break;
                    case (2):
                        str = EV700Manager.Language.Resource.INF_00183;
                        break;
                    default:
                        //do Nothing
                        break;
                }
            }
                
            return str;
        }

        /// <summary>
        /// Enabledのセルをダブルクリックしたときに優先度変更ができるようにする。
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void dgvPriority_CellClick(object sender, DataGridViewCellEventArgs e) {
            // Header clicks come with RowIndex -1 and are ignored.
            if (e.RowIndex < 0) {
                return;
            }
            // A click on the label column (3) moves the current cell to the checkbox column (2) in
            // the same row. The buttons are then set for the row just clicked.
            int num = this.dgvPriority.CurrentCell.ColumnIndex;
            if (num == 3) {
                this.dgvPriority.CurrentCell =
                    this.dgvPriority.Rows[e.RowIndex].Cells[num - 1];
            }
            UpdownEnable();
        }

        /// <summary>
        /// キーボードの左右の矢印キーを無効化
        /// </summary>
        /// <param name="sender">送信者</param>
        /// <param name="e">KeyEventArgs</param>
        private void dgvPriority_KeyDown(object sender, KeyEventArgs e) {
            // Left and Right are marked handled so the grid does not move the current cell between
            // columns. With columns 0 and 1 hidden, only the checkbox and label columns remain.
            switch (e.KeyCode) {
                case Keys.Left:
                    e.Handled = true;
                    break;
                case Keys.Right:
                    e.Handled = true;
                    break;
                default:
                    break;
            }
        }


        #endregion

    }
}
