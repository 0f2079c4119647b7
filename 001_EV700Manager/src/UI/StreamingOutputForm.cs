/*
 * Lets the user choose which streaming output destinations are enabled, taking the destination
 * list either from the connected device or from a local .cfg file. The list (ipList) is read by
 * SettingControlManager.ReadProgramBusyPattern and shown by StreamingDetail as one grid row per
 * entry, each with a checkbox. Which rows are checked is kept by row position in two 32-slot int
 * arrays: StreamingOutputPat holds the committed pattern, which is read on load and written on
 * Setting, and editStreamingOutputPat is a working copy that carries checks across reloads. On
 * load the form takes its list, source and path from DisplayInfo.instance; Update reloads from the
 * selected source, and Setting writes the list, source, path and checks back and raises
 * RefreshEvent before closing. tempSelectSource holds 1 for the device and 2 for a file, and is
 * set only after a successful read.
 */
using EV700Manager.Common;
using EV700Manager.DataManagementUnit;
using EV700Manager.FileManagementUnit;
using EV700Manager.Language;
using EV700Manager.Main;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace EV700Manager.UI
{
    /// <summary>
    /// ストリーミング出力設定画面クラス
    /// <remarks>ストリーミング出力である、IPアドレスの設定を担当するクラス</remarks>
    /// </summary>
    public partial class StreamingOutputForm : Form
    {
        /// <summary>
        /// [概　要]　情報を更新する為のデリゲート
        /// </summary>
        public delegate void RefreshEventHandler(object sender, System.EventArgs e);

        /// <summary>
        /// [概　要]　情報を更新する為のイベント
        /// </summary>
        [Category("動作")]
        [Description("情報を更新するときに発生するイベント。")]
        public event RefreshEventHandler RefreshEvent;

        #region 変数宣言
        /// <summary>
        /// 変数
        /// </summary>
        private List<OutputUnicast> ipList = new List<OutputUnicast>();

        /// <summary>
        /// temp　パステキスト
        /// </summary>
        private string tempTxtRoot = string.Empty;

        /// <summary>
        /// ストリーミング出力先のパターン
        /// </summary>
        public int[] StreamingOutputPat = new int[ 32 ];
        
        /// <summary>
        /// 編集中のストリーミング出力先のパターン
        /// </summary>
        private int[] editStreamingOutputPat = new int[ 32 ];
        
        /// <summary>
        /// temp　ソース
        /// </summary>
        private int tempSelectSource;
        #endregion

        /// <summary>
        /// ストリーミング出力設定画面クラス
        /// </summary>
        public StreamingOutputForm()
        {
            // InitializeComponent must run first, because InitialDisplay sets texts and builds
            // grid columns on the controls it creates.
            this.InitializeComponent();
            this.InitialDisplay();
        }

        /// <summary>
        /// [概　要]　表示文字列の設定
        /// </summary>
        private void InitialDisplay()
        {
            this.lblInfoTitle.Text = string.Empty;
            this.lblSubhead.Text = string.Empty;
            this.groupBox.Text = string.Empty;
            this.rdoTop.Text = string.Empty;
            this.lblTop.Text = string.Empty;
            this.rdoUnder.Text = string.Empty;
            this.lblUnder.Text = string.Empty;
            this.txtRoot.Text = string.Empty;
            this.btnReference.Text = string.Empty;
            this.btnUpdate.Text = string.Empty;
            this.btnCancel.Text = string.Empty;
            this.btnSetting.Text = string.Empty;

            this.lblInfoTitle.Width = 300;
            this.lblInfoTitle.Height = 20;
            this.lblInfoTitle.Text = Resource.INF_00102;
            this.lblInfoTitle.Font = new Font("Arial", 12, FontStyle.Bold);
            this.lblInfoTitle.ForeColor = Identification.COLOR_INFO;

            // Grid columns are created here, before StreamingDetail adds any row during Load.
            this.StreamingHeder();

            this.lblSubhead.Text = Resource.INF_00103;
            // This caption spans two resource strings on separate lines, which is why lblTop is 46
            // px high against 35 px for lblUnder.
            this.lblTop.Text = Resource.INF_00104 + System.Environment.NewLine + Resource.INF_00105;
            this.lblUnder.Text = Resource.INF_00106;
            this.btnReference.Text = Resource.INF_00052;
            this.btnUpdate.Text = Resource.INF_00378;
            this.btnCancel.Text = Resource.INF_00095;
            this.btnSetting.Text = Resource.INF_00107;
            // Setting stays disabled until StreamingDetail shows a non-empty list, so an empty
            // list cannot be committed from a freshly opened form.
            this.btnSetting.Enabled = false;
        }

        /// <summary>
        /// [概　要]　グリッドビューのフォームの表示
        /// </summary>
        private void StreamingHeder()
        {
            try
            {
                // Column 0 is the checkbox (20 px) and column 1 is the address or group text (218
                // px). Together they take 238 px, which fits the 240 px grid. Every other method
                // reaches cells by these two indices.
                DataGridViewCheckBoxColumn chk = new DataGridViewCheckBoxColumn();
                DataGridViewTextBoxColumn tbc = new DataGridViewTextBoxColumn();
                
                chk.Width = 20;
                tbc.Width = 218;
                tbc.Name = Resource.INF_00109;
               
                dgvStreaming.Columns.Add(chk);
                dgvStreaming.Columns.Add(tbc);

                // Freezing both columns keeps them from scrolling horizontally.
                dgvStreaming.Columns[0].Frozen = true;
                dgvStreaming.Columns[1].Frozen = true;
                dgvStreaming.AllowUserToAddRows = false;

                foreach (DataGridViewColumn column in dgvStreaming.Columns)
                {
                    column.SortMode = DataGridViewColumnSortMode.NotSortable;
                }

                // Header visual styles are turned off because, while they are on, the theme draws
                // the headers and the BackColor below is ignored.
                dgvStreaming.EnableHeadersVisualStyles = false;

                dgvStreaming.ColumnHeadersDefaultCellStyle.BackColor = Identification.COLOR_DGV_HEADER;
                // An explicit header height cannot be assigned while the size mode is AutoSize.
                // The mode therefore allows resizing while the height is set to 25, and is
                // switched to DisableResizing at the end so the user cannot drag it.
                dgvStreaming.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.EnableResizing;
                dgvStreaming.ColumnHeadersHeight = 25;

                dgvStreaming.RowsDefaultCellStyle.BackColor = Color.White;
                dgvStreaming.RowsDefaultCellStyle.SelectionBackColor = Identification.COLOR_MELDARIA_DGV;
                dgvStreaming.RowsDefaultCellStyle.SelectionForeColor = Color.Black;
                dgvStreaming.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// [概　要]　IPリストの表示
        /// </summary>
        /// <params>表示を行う対象のIPリスト</params>
        private void StreamingDetail(List<OutputUnicast> ip)
        {
            try
            {
                // Rows are rebuilt from scratch, so grid row i always corresponds to ip[i].
                dgvStreaming.Rows.Clear();

                for (int i = 0; i < ip.Count; i++)
                {
                    this.dgvStreaming.Rows.Add();

                    // Type 0 shows the IP address and type 1 shows the group number; any other
                    // type leaves the text empty. An empty text makes the check-restoring loops in
                    // this class force that row unchecked.
                    switch(ip [ i ].Type)
                    {
                        case 0:
                            this.dgvStreaming.Rows[i].Cells[1].Value = ip[i].IpAddress.ToString();
                            break;

                        case 1:
                            this.dgvStreaming.Rows[i].Cells[1].Value = ip[i].GroupNo.ToString();
                            break;

                        default:
                            this.dgvStreaming.Rows[i].Cells[1].Value = "";
                            break;
                    }
                    
                    // Every checkbox starts cleared, and callers reapply checks afterwards from a
                    // pattern array. The text column is read-only, so only the checkbox is
                    // editable.
                    this.dgvStreaming.Rows[i].Cells[0].Value = false;
                    this.dgvStreaming.Rows[i].Cells[1].ReadOnly = true;
                }

                // For example, a list of 0 entries disables Setting and a list of 3 entries
                // enables it.
                if (ip.Count > 0)
                {
                    this.btnSetting.Enabled = true;
                }
                else
                {
                    this.btnSetting.Enabled = false;
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// [概　要]　BORDERSTYLEの消去
        /// </summary>
        private void dgvStreaming_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            // Removing the right border of the checkbox column makes the checkbox and its text
            // read as a single cell in each row.
            if (e.ColumnIndex == 0)
            {
                e.AdvancedBorderStyle.Right = DataGridViewAdvancedCellBorderStyle.None;
            }

        }

        #region CLICKイベント
        /// <summary>
        /// [概　要]　閉じるアイコンの処理
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            // Closing here leaves DisplayInfo and StreamingOutputPat unchanged.
            this.Close();
        }

        /// <summary>
        /// [概　要]　ファイル参照ボタンの処理
        /// </summary>
        private void btnReference_Click(object sender, EventArgs e)
        {
            // The chosen path only goes into txtRoot; nothing is read from it until Update is
            // pressed with the file option selected.
            OpenFileDialog dlg = new OpenFileDialog();

            //[更新対象のファイル]ダイアログの初期ファイル名
            dlg.FileName = "";

            //[更新対象のファイル]ダイアログの初期フォルダを指定
            dlg.InitialDirectory = ToolSetting.instance.CurrentFolder + @"\";

            //[更新対象のファイル]ダイアログのファイルフィルタを指定
            dlg.Filter = Resource.INF_00009 + "(*.cfg)|*.cfg";

            dlg.FilterIndex = 1;

            //[更新対象のファイル]ダイアログのタイトルを指定する
            dlg.Title = Resource.INF_00009;

            //ダイアログボックスを閉じる前に現在のディレクトリを復元するようにする
            dlg.RestoreDirectory = true;

            //存在しないファイル名を指定した場合は警告する
            dlg.CheckFileExists = true;

            //存在しないパスが指定されたとき警告を表示する
            dlg.CheckPathExists = true;

            if (dlg.ShowDialog() == DialogResult.OK)
            {
                this.txtRoot.Text = dlg.FileName;
            }
        }

        /// <summary>
        /// [概　要]　反映ボタンの処理
        /// </summary>
        private void btnUpdate_Click(object sender, EventArgs e)
        {
            // rdoUnder selects a local file as the source; otherwise the list is fetched from the
            // device.
            if (this.rdoUnder.Checked)
            {
                File_Open(this.txtRoot.Text.ToString());
            }
            else
            {
                StreamId();
            }
        }
        
        /// <summary>
        /// [概　要]　ファイル取得ボタンの処理
        /// </summary>
        private void StreamId()
        {
            try
            {
                // When this is called from another thread, it is re-run on the UI thread through
                // Invoke, which waits for completion, because the work touches controls and shows
                // dialogs.
                if (this.InvokeRequired == true)
                {
                    Invoke(new Action(() => StreamId()));
                }
                else
                {
                    // If the connection check fails, the method returns without changing the list,
                    // the checks or the recorded source.
                    try
                    {
                        // 装置接続確認
                        if (!MainController.Instance.CheckConnectTarget())
                        {// 接続NGの場合

                            // 次の処理を行わない
                            return;
                        }

                        // The device configuration is downloaded into this temporary directory as
                        // EV700.cfg and parsed from there.
                        string strTempPath = Program.CreateTempDirectory();
                        if (null == strTempPath)
                        {
                            using (var a = new Confirm1Dialog(Resource.MSG_00119, Resource.INF_00332))
                            {
                                a.ShowDialog();
                            }
                        }

                        // メインファイルのダウンロードを行う
                        if (!MainController.Instance.DownloadStreamingFile(strTempPath))
                        {// 失敗の場合

                            using (var a = new Confirm1Dialog(Resource.MSG_00028, Resource.INF_00332))
                            {
                                a.ShowDialog();
                            }

                            return;
                        }

                        var deviceName = TargetList.instance.TargetInfo;

                        // If the downloaded file fails the format check, it is deleted and the
                        // grid, list and source stay as they were.
                        if (!ConfigFileManager.CheckFileFormat(System.IO.Path.Combine(strTempPath, "EV700.cfg")))
                        {// 失敗の場合

                            using (var a = new Confirm1Dialog(Resource.MSG_00012, Resource.INF_00332))
                            {
                                a.ShowDialog();
                            }

                            System.IO.File.Delete(System.IO.Path.Combine(strTempPath, "EV700.cfg"));
                            return;
                        }

                        // Clearing ipList does not touch DisplayInfo's list, because ipList only
                        // ever holds a copy of it or a freshly read list.
                        if (this.ipList != null && this.ipList.Count > 0)
                        {
                            this.ipList.Clear();
                        }

                        #region リストボックス上に記載されているIPを取得する場合
                        // Current checks are saved by row position before the grid is rebuilt, and
                        // at most 32 rows are recorded. A row with empty text keeps the value its
                        // slot already had. For example, with rows 0 and 2 checked, slots 0 and 2
                        // become 1 and slot 1 becomes 0.
                        for (int i = 0; i < dgvStreaming.Rows.Count && i < this.editStreamingOutputPat.Length; i++)
                        {
                            if (!string.IsNullOrEmpty(dgvStreaming.Rows[i].Cells[1].Value.ToString()))
                            {
                                if (dgvStreaming.Rows[i].Cells[0].Value.ToString() == "True")
                                {
                                    this.editStreamingOutputPat[i] = 1;
                                }
                                else
                                {
                                    this.editStreamingOutputPat[i] = 0;
                                }
                            }
                        }
                        #endregion

                        // If the result is null or empty, the message below is shown and the grid
                        // keeps its old rows, while ipList now holds that result.
                        this.ipList = SettingControlManager.ReadProgramBusyPattern(System.IO.Path.Combine(strTempPath, "EV700.cfg"));

                        if (this.ipList != null && this.ipList.Count > 0)
                        {
                            StreamingDetail(this.ipList);

                            // Checks are restored by index, not by address. If the new list has 5
                            // rows, slots 0 to 4 are applied, so a check that was on old row 2
                            // lands on whatever new row 2 is.
                            int item = this.editStreamingOutputPat.Length;

                            if (this.dgvStreaming.Rows.Count < this.editStreamingOutputPat.Length)
                            {
                                item = this.dgvStreaming.Rows.Count;
                            }

                            for (int i = 0; i < item; i++)
                            {
                                if (this.editStreamingOutputPat[i] == 1)
                                {
                                    if (!string.IsNullOrEmpty(this.dgvStreaming.Rows[i].Cells[1].Value.ToString()))
                                    {
                                        this.dgvStreaming.Rows[i].Cells[0].Value = true;
                                    }
                                    else
                                    {
                                        this.dgvStreaming.Rows[i].Cells[0].Value = false;
                                    }
                                }
                                else
                                {
                                    this.dgvStreaming.Rows[i].Cells[0].Value = false;
                                }
                            }
                            // Only a successful device read records source 1 for the Setting
                            // button.
                            this.tempSelectSource = 1;

                        }
                        else
                        {

                            using (var a = new Confirm1Dialog(Resource.MSG_00119, Resource.INF_00332))
                            {
                                a.ShowDialog();
                            }
                        }
                    }
                    catch (Exception)
                    {
                        throw;
                    }
                }

            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// [概　要]　ファイルオープンの処理
        /// </summary>
        private void File_Open(string path)
        {
            try
            {
                // This is the same format check as on the device path; on failure nothing is
                // changed.
                if (!ConfigFileManager.CheckFileFormat(path))
                {
                    using (var a = new Confirm1Dialog(Resource.MSG_00012, Resource.INF_00332))
                    {
                        a.ShowDialog();
                    }
                    return;
                }

                #region リストボックス上に記載されているIPを取得する場合
                for (int i = 0; i < this.dgvStreaming.Rows.Count && i < this.editStreamingOutputPat.Length; i++)
                {
                    if (!string.IsNullOrEmpty(this.dgvStreaming.Rows[i].Cells[1].Value.ToString()))
                    {
                        if (dgvStreaming.Rows[i].Cells[0].Value.ToString() == "True")
                        {
                            this.editStreamingOutputPat[i] = 1;
                        }
                        else
                        {
                            this.editStreamingOutputPat[i] = 0;
                        }
                    }
                }
                #endregion

                if (this.ipList != null && this.ipList.Count > 0)
                {
                    this.ipList.Clear();
                }

                 this.ipList = SettingControlManager.ReadProgramBusyPattern(this.txtRoot.Text.ToString());
                
                // A non-null but empty result skips the grid rebuild, so the old rows stay visible
                // while ipList is empty, and the file source and path are still recorded below.
                if (this.ipList != null)
                {
                    if (this.ipList.Count > 0)
                    {
                        StreamingDetail(this.ipList);

                        int item = this.editStreamingOutputPat.Length;

                        if (this.dgvStreaming.Rows.Count < this.editStreamingOutputPat.Length)
                        {
                            item = this.dgvStreaming.Rows.Count;
                        }

                        for (int i = 0; i < item; i++)
                        {
                            if (this.editStreamingOutputPat[i] == 1)
                            {
                                if (!string.IsNullOrEmpty(this.dgvStreaming.Rows[i].Cells[1].Value.ToString()))
                                {
                                    this.dgvStreaming.Rows[i].Cells[0].Value = true;
                                }
                                else
                                {
                                    this.dgvStreaming.Rows[i].Cells[0].Value = false;
                                }
                            }
                            else
                            {
                                this.dgvStreaming.Rows[i].Cells[0].Value = false;
                            }
                        }
                    }
                    // The path is stored only after a successful read, so editing txtRoot without
                    // pressing Update does not change what Setting saves.
                    this.tempTxtRoot = this.txtRoot.Text;
                    this.tempSelectSource = 2;
                }
                else
                {
                    using (var a = new Confirm1Dialog(Resource.MSG_00119, Resource.INF_00332))
                    {
                        a.ShowDialog();
                    }
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// [概　要]　閉じるボタンの処理
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// [概　要]　設定ボタンの処理
        /// </summary>
        private void btnSetting_Click(object sender, EventArgs e)
        {
            try
            {
                // DisplayInfo receives its own copy of the list, so later reloads in this form do
                // not alter it.
                if (this.ipList != null)
                {
                    DisplayInfo.instance.IpList.Clear();
                    DisplayInfo.instance.IpList = new List<OutputUnicast>(this.ipList);
                }

                // tempSelectSource is still 0, the int default, if neither Load nor a successful
                // Update set it, and that 0 is stored unchanged. A path is saved only for source
                // 2.
                DisplayInfo.instance.SourceTargetSetting = this.tempSelectSource;
                if(this.tempSelectSource == 2)
                {
                    DisplayInfo.instance.PathTargetSetting = this.tempTxtRoot;
                }
                else
                {
                    DisplayInfo.instance.PathTargetSetting = "";
                }

                #region 変更前リストボックスのIPアドレスを取得する場合
                // The committed pattern is read from the grid: a bool true formats as "True", so
                // checked rows give 1. Only the first min(rows, 32) slots are written; later slots
                // keep their old values.
                for (int i = 0; i < this.dgvStreaming.Rows.Count && i < this.StreamingOutputPat.Length; i++)
                {
                    if (dgvStreaming[0, i].Value.ToString() == "True")
                    {
                        this.StreamingOutputPat[i] = 1;
                    }
                    else
                    {
                        this.StreamingOutputPat[i] = 0;
                    }
                }
                #endregion

                // Subscribers are notified while the form is still open, after DisplayInfo and
                // StreamingOutputPat have been updated.
                if (RefreshEvent != null)
                {
                    RefreshEvent.Invoke(this, new EventArgs());
                }
            }
            catch
            { }
            finally
            {
                // Any exception above is swallowed, and the form closes in every case.
                this.Close();
            }
        }
        #endregion

        /// <summary>
        /// [概　要]　フォームロード処理
        /// </summary>
        private void StreamingOutputForm_Load(object sender, EventArgs e)
        {
            // The close icon is hidden, so Cancel and Setting are the ways out.
            this.btnClose.Visible = false;
            // The grid is filled from the stored list before the stored pattern is applied below,
            // because the pattern loop reads each row's text.
            this.StreamingDetail(DisplayInfo.instance.IpList);
            this.ipList = new List<OutputUnicast>(DisplayInfo.instance.IpList); 
            // A stored source of 1 or 2 restores that radio choice. Any other value picks the
            // device option when online and the file option otherwise, and disables the device
            // option while offline. Changing Checked raises CheckedChanged, which updates the path
            // controls.
            switch (DisplayInfo.instance.SourceTargetSetting)
            {
                case 1:
                    this.rdoTop.Checked = true;
                    this.rdoUnder.Checked = false;
                    this.tempSelectSource = 1;
                    break;
                case 2:
                    this.rdoTop.Checked = false;
                    this.rdoUnder.Checked = true;
                    this.tempSelectSource = 2;
                    break;
                default:
                    if (TargetStatus.Instance.Online)
                    {
                        this.rdoTop.Enabled = true;
                        this.rdoTop.Checked = true;
                        this.rdoUnder.Checked = false;
                    }
                    else
                    {
                        this.rdoTop.Enabled = false;
                        this.rdoTop.Checked = false;
                        this.rdoUnder.Checked = true;
                    }
                    break;
            }
            this.txtRoot.Text = DisplayInfo.instance.PathTargetSetting;
            this.tempTxtRoot = DisplayInfo.instance.PathTargetSetting;
            this.dgvStreaming.MultiSelect = false;
            this.dgvStreaming.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            #region 変更前リストボックスのIPアドレスを取得する場合
            // item is the smaller of the row count and 32: 10 rows give 10, and 40 rows give 32. A
            // row whose slot is 1 but whose text is empty stays unchecked.
            int item = this.StreamingOutputPat.Length;

            if (this.dgvStreaming.Rows.Count < this.StreamingOutputPat.Length)
            {
                item = this.dgvStreaming.Rows.Count;
            }
            
            for (int i = 0; i < item; i++)
            {
                if (this.StreamingOutputPat[i] == 1)
                {
                    if (!string.IsNullOrEmpty(this.dgvStreaming.Rows[i].Cells[1].Value.ToString()))
                    {
                        this.dgvStreaming.Rows[i].Cells[0].Value = true;
                    }
                    else
                    {
                        this.dgvStreaming.Rows[i].Cells[0].Value = false;
                    }
                }
                else
                {
                    this.dgvStreaming.Rows[i].Cells[0].Value = false;
                }
            }
            #endregion

            // The working pattern starts as a copy of the committed one so that Update can carry
            // checks over. StreamingOutputPat therefore has to be filled by the caller before Load
            // runs.
            for (int i = 0; i < this.editStreamingOutputPat.Length; i++)
            {
                this.editStreamingOutputPat[i] = this.StreamingOutputPat[i];
            }
       }

        /// <summary>
        /// [概　要]　設定型変更時のイベント処理
        /// </summary>
        private void CheckedChanged(object sender, EventArgs e)
        {
            // Both radio buttons share this handler. The path box and browse button are enabled
            // only while the file option is selected.
            if (this.rdoTop.Checked)
            {
                this.txtRoot.Enabled = false;
                this.btnReference.Enabled = false;
            }
            else
            {
                this.txtRoot.Enabled = true;
                this.btnReference.Enabled = true;
            }
        }
        private void StreamingOutputForm_VisibleChanged(object sender, EventArgs e)
        {
            // The device option is re-enabled or disabled each time the form becomes visible, so
            // it follows the online state at that moment.
            if (this.Visible)
            {
                if (TargetStatus.Instance.Online)
                {
                    this.rdoTop.Enabled = true;
                }
                else
                {
                    this.rdoTop.Enabled = false;
                }
            }
        }
    }
}
