/*
 * Shows the project's program slots in a grid, with a side panel that hosts three sub-forms: the
 * program editor, the emergency play settings and the repeat settings. Selecting a row opens the
 * editor on that slot (screen id "E-010"). The two buttons open the emergency form ("E-011") and
 * the repeat form ("E-012"). Before switching, the handlers ask the sub-form being left to save
 * through DispDataSave, and they stay put if it returns false. Shared state lives in the
 * DataBanker keys "ScreenId", "ScreenSubId", "OLDSCREEN", "STRPRGSCREENID" and "RSTPRGNO", which
 * DispDataSet reads to restore the last sub-screen. Delete removes the slot's file, resets the
 * in-memory program to defaults and rewrites the project.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Windows.Forms;

using EV700Manager.Common;
using EV700Manager.DataManagementUnit;
using EV700Manager.FileManagementUnit;
using EV700Manager.Language;
using EV700Manager.Properties;

namespace EV700Manager.UI;

public partial class ProgramForm : SubCtrlBase
{
    #region 変数定義

    /// <summary>
    /// Shared key/value store used to pass screen state between this form, the main form and the
    /// sub-forms; the keys read and written here must match what those other users expect.
    /// </summary>
    private DataBanker context = DataBanker.GetInstance();

    // クリップボードのメニュー内容を作成する為
    private ToolStripMenuItem CopyMenu = new ToolStripMenuItem();
    private ToolStripMenuItem PasteMenu = new ToolStripMenuItem();

    // プロジェクトコンフィグクラス本体
    private ProjectConfig pc = ProjectConfig.Instance;

    // プログラム編集フォーム
    private EditProgramForm EditProgramForm = new EditProgramForm();

    // 非常放送設定フォーム
    private EmgPlayItemSettingForm EmgPlayItemSettingForm = new EmgPlayItemSettingForm();

    // くりかえし放送設定フォーム
    private EmgRepeatItemSettingForm EmgRepeatItemSettingForm = new EmgRepeatItemSettingForm();

    // 保存確認でキャンセルを押下時用
    private bool SaveCheckCancel = false;
    #endregion

    #region コンストラクタ・デストラクタ

    /// <summary>
    /// コンストラクタ
    /// </summary>
    public ProgramForm()
    {
        // InitialDisplay sets text, images and columns on controls, so it must run after
        // InitializeComponent has created them.
        this.InitializeComponent();
        this.InitialDisplay();

        // Keeps the name column in step with the editor: when an edit completes, that program's
        // name is copied into cell 2 of its row.
        this.EditProgramForm.EditCompleted += this.EditProgramForm_EditCompleted;

        // Registering each sub-form under its WINDOW_ID lets WindowsManager.SubShowWindow switch
        // the panel to it by id in the click and selection handlers.
        WindowsManager.Instance.RegistWindow(
            WINDOW_ID.EDITPROGRAMFORM,
            EditProgramForm
        );

        WindowsManager.Instance.RegistWindow(
            WINDOW_ID.EMGPLAYITEMSETTINGFORM,
            EmgPlayItemSettingForm
        );

        WindowsManager.Instance.RegistWindow(
            WINDOW_ID.EMGREPEATITEMSETTINGFORM,
            EmgRepeatItemSettingForm
        );
    }
    #endregion

    #region 起動時・表示前処理
    /// <summary>
    /// Prepares the controls once: sets localized captions, puts all three sub-forms inside
    /// pnlSubForm, builds the grid columns and resets the screen-restore state.
    /// </summary>
    public override void InitialDisplay()
    {
        this.lblInfoTitle.Text = string.Empty;
        this.btnDelete.Text = string.Empty;
        // Delete starts disabled; dataGridView_SelectionChanged enables it only for a slot whose
        // FileStatus is 1.
        this.btnDelete.Image = Resources.delete;
        this.btnDelete.Enabled = false;
        this.btnEmergencyPlay.Text = string.Empty;
        this.btnRem.Text = string.Empty;

        // 各ラベルに表示名記述
        lblInfoTitle.Width = 300;
        lblInfoTitle.Height = 20;
        lblInfoTitle.Text = Resource.INF_00058;// "プログラム一覧";
        lblInfoTitle.Font = new System.Drawing.Font("Arial", 12f, System.Drawing.FontStyle.Bold);
        lblInfoTitle.ForeColor = Identification.COLOR_INFO;

        // The leading space separates the caption from the image, which the designer places before
        // the text.
        this.btnDelete.Text = " " + Resource.INF_00050; // 削除
        this.btnEmergencyPlay.Text = Resource.INF_00060; // 非常放送
        this.btnRem.Text = Resource.INF_00061; // くりかえし放送

        // All three sub-forms share one panel; which one is shown is left to
        // WindowsManager.SubShowWindow.
        this.pnlSubForm.Controls.Add(this.EditProgramForm);
        this.pnlSubForm.Controls.Add(this.EmgPlayItemSettingForm);
        this.pnlSubForm.Controls.Add(this.EmgRepeatItemSettingForm);

        this.EditProgramForm.Visible = true;

        this.GridHeader();

        // Without this key, the first DispDataSet call takes its else branch and opens no
        // sub-screen, instead of restoring one.
        this.context.Remove("STRPRGSCREENID");
        this.context["busyErr"] = false;
    }

    /// <summary>
    /// May be called from a worker thread; in that case it re-invokes itself on the UI thread
    /// through Invoke and returns, so the control is only touched on its owning thread.
    /// </summary>
    public void BtnDeleteFalse()
    {
        if (this.InvokeRequired)
        {
            this.Invoke(new Action(this.BtnDeleteFalse));

            return;
        }
        this.btnDelete.Enabled = false;
    }

    /// <summary>
    /// Same thread marshalling as BtnDeleteFalse, but enables the button.
    /// </summary>
    public void BtnDeleteTrue()
    {
        if (this.InvokeRequired)
        {
            this.Invoke(new Action(this.BtnDeleteTrue));

            return;
        }
        this.btnDelete.Enabled = true;
    }

    #endregion

    #region フォームロード

    /// <summary>
    /// PROGRAMフォームロード
    /// </summary>
    private void ProgramForm_Load(object sender, EventArgs e)
    {
        try
        {
            // プログラムリストを単一選択に設定
            this.dgvProgram.MultiSelect = false;
            // Single, full-row selection lets the handlers treat SelectedRows[0] as the one chosen
            // program.
            this.dgvProgram.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
        }
        catch
        {
            throw;
        }
    }
    #endregion

    #region 一般メソッド

    /// <summary>
    /// DataGridViewのヘッダーにコラムを追加
    /// </summary>
    #region GridHeader
    private void GridHeader()
    {
        // Builds five columns whose positions are relied on elsewhere as Cells[0..4]: a hidden row
        // index, the visible number, the visible program name, a hidden checkbox and a hidden memo
        // text.
        try
        {
            DataGridViewTextBoxColumn rc = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn no = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn sn = new DataGridViewTextBoxColumn();
            DataGridViewCheckBoxColumn ss = new DataGridViewCheckBoxColumn();
            DataGridViewTextBoxColumn bs = new DataGridViewTextBoxColumn();

            rc.Visible = false;
            no.Width = 40;
            no.Name = Resource.INF_00045;
            sn.Width = 117;
            sn.Name = Resource.INF_00062;
            ss.Visible = false;
            bs.Visible = false;

            this.dgvProgram.Columns.Add(rc);
            this.dgvProgram.Columns.Add(no);
            this.dgvProgram.Columns.Add(sn);
            this.dgvProgram.Columns.Add(ss);
            this.dgvProgram.Columns.Add(bs);

            // All five columns are frozen, so they stay fixed if the grid scrolls horizontally.
            this.dgvProgram.Columns[0].Frozen = true;
            this.dgvProgram.Columns[1].Frozen = true;
            this.dgvProgram.Columns[2].Frozen = true;
            this.dgvProgram.Columns[3].Frozen = true;
            this.dgvProgram.Columns[4].Frozen = true;

            this.dgvProgram.EnableHeadersVisualStyles = false;
            this.dgvProgram.ColumnHeadersDefaultCellStyle.BackColor = Identification.COLOR_DGV_HEADER;
            // The header height can only be set while manual resizing is allowed, so it is fixed
            // at 25 here, and resizing is locked again at the end of the method.
            this.dgvProgram.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.EnableResizing;
            this.dgvProgram.ColumnHeadersHeight = 25;
            this.dgvProgram.AllowUserToAddRows = false;

            // ヘッダーのソート機能を無効
            foreach (DataGridViewColumn c in this.dgvProgram.Columns)
            {
                // With sorting off, row position always equals program index, which the handlers
                // rely on when they use Rows[i] for EvPrg[i].
                c.SortMode = DataGridViewColumnSortMode.NotSortable;
            }

            // 設定データはユーザーによる変更不可
            this.dgvProgram.ReadOnly = true;
            this.dgvProgram.RowHeadersVisible = false;
            this.dgvProgram.EnableHeadersVisualStyles = false;
            this.dgvProgram.RowsDefaultCellStyle.BackColor = Color.White;
            this.dgvProgram.RowsDefaultCellStyle.SelectionBackColor = Identification.COLOR_MELDARIA_DGV;
            this.dgvProgram.RowsDefaultCellStyle.SelectionForeColor = Color.Black;
            this.dgvProgram.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
        }
        catch
        {
            throw;
        }
    }
    #endregion

    #region GetProgramExist
    /// <summary>
    /// プログラムが存在しているかチェックする処理
    /// </summary>
    /// <returns></returns>
    public override bool GetProgramExist()
    {
        // Reads the name cell of the row the editor currently shows. It needs DispDataSet to have
        // filled that row, since an unset cell Value would make ToString throw.
        string checkText = this.dgvProgram.Rows[this.EditProgramForm.ProgramNumber].Cells[2].Value.ToString();

        // A slot counts as present when its displayed name is non-empty; btnDelete_Click blanks
        // this cell when a program is deleted.
        return checkText != string.Empty
            ? true
            : false;
    }
    #endregion

    #region GetClipBoardExist
    /// <summary>
    /// クリップボード内にコピーデータが存在しているかチェックする処理
    /// </summary>
    /// <returns></returns>
    public override bool GetClipBoardExist()
    {
        // The clipboard is looked up under the EvPrg type's full name as the format key.
        IDataObject dataObj = Clipboard.GetDataObject();

        object clipObj = dataObj?.GetData(typeof(EvPrg).FullName);

        // Returns false when the clipboard is empty or holds no object of that format, because
        // dataObj or clipObj is then null.
        return clipObj is EvPrg
            ? true
            : false;
    }
    #endregion

    #region ディスプレイデータ設定処理
    /// <summary>
    /// Fills the grid from ProjectConfig and reopens the last sub-screen. It re-invokes itself on
    /// the UI thread when called from another thread, passing option along.
    /// </summary>
    public override void DispDataSet(bool option = false)
    {
        if (this.InvokeRequired)
        {
            // デリゲートを作成し、Invokeの引数とする
            this.Invoke(new Action<bool>(this.DispDataSet), new object[] { option });
            return;
        }

        try
        {
            // Refreshes pc from the singleton so the grid reflects the current instance rather
            // than the one captured when the field was initialized.
            this.pc = ProjectConfig.Instance;

            // Detaching the selection handler stops row additions and cell writes from triggering
            // the save checks and screen switching in dataGridView_SelectionChanged.
            this.dgvProgram.SelectionChanged -= this.dataGridView_SelectionChanged;

            // DataGridViewが、256行未満の場合は、256行になるまで行追加を行う
            if (this.dgvProgram.RowCount < 256)
            {
                // The grid is padded to a fixed 256 rows: from 0 rows, 256 are added; from 256,
                // none. The fill loop below needs EvPrg.Length to be no larger than the row count.
                for (int j = this.dgvProgram.RowCount; j < 256; j++)
                {
                    this.dgvProgram.Rows.Add();
                }
            }

            // Each row i shows "P" plus i+1 as three digits, so i = 0 gives "P001" and i = 41
            // gives "P042". The hidden cells get the index, true and an empty memo.
            for (int i = 0; i < this.pc.EvPrg.Length; i++)
            {
                // 番号のセル
                this.dgvProgram.Rows[i].Cells[0].Value = i;

                // NoTitleのセル
                this.dgvProgram.Rows[i].Cells[1].Value = $"P{(i + 1):D3}";

                // プログラム名タイトルのセル
                this.dgvProgram.Rows[i].Cells[2].Value = this.pc.EvPrg[i].ProgamName.ToString();

                // 設定状態のセルにチェックを入れる
                this.dgvProgram.Rows[i].Cells[3].Value = true;

                // メモ
                this.dgvProgram.Rows[i].Cells[4].Value = string.Empty;

                // 番号セルの背景色設定
                this.dgvProgram[0, i].Style.BackColor = Color.Gainsboro;
                this.dgvProgram[0, i].Style.SelectionBackColor = Color.Gainsboro;
            }

            // The handler is re-attached only after all rows are written, so later user selections
            // run the full navigation logic.
            this.dgvProgram.SelectionChanged += this.dataGridView_SelectionChanged;

            this.dgvProgram.DefaultCellStyle.WrapMode = DataGridViewTriState.False;

            // セルを編集不可
            this.dgvProgram.AllowUserToAddRows = false;
            this.dgvProgram.ReadOnly = true;

            // "STRPRGSCREENID" holds the last sub-screen opened from this form; InitialDisplay
            // removes it, so after start-up the else branch runs instead.
            if (this.context.Contains("STRPRGSCREENID"))
            {
                int index = -1;

                switch (this.context["STRPRGSCREENID"].ToString())
                {
                    case "E-010": // プログラム編集画面
                        if (this.context.Contains("RSTPRGNO"))
                        {
                            // A stored value that is not an int gives -1, which skips reselection.
                            index = this.context["RSTPRGNO"] as int? ?? -1;
                        }

                        if (index >= 0)
                        {
                            // Setting Selected on a row that is already selected raises no
                            // SelectionChanged, so the handler is called directly to reopen the
                            // editor on that program.
                            if (this.dgvProgram.Rows[index].Selected)
                            {
                                this.dataGridView_SelectionChanged(this.dgvProgram, new EventArgs());
                                break;
                            }

                            this.dgvProgram.Rows[index].Selected = true;
                        }

                        break;
                    case "E-011":
                        // The button handlers are replayed so the same save checks and form
                        // switching run as on a real click.
                        this.btnEmergencyPlay_Click(this.btnEmergencyPlay, new EventArgs());

                        break;
                    case "E-012":
                        this.btnRem_Click(this.btnRem, new EventArgs());

                        break;
                }
            }
            else
            {
                // Focusing the grid can leave the first row selected; clearing it leaves no
                // program chosen and both buttons unhighlighted. The SelectionChanged this raises
                // has zero selected rows and returns at once.
                this.dgvProgram.Focus();
                this.dgvProgram.Rows[0].Selected = false;
                this.btnEmergencyPlay.BackColor = SystemColors.Control;
                this.btnRem.BackColor = SystemColors.Control;
            }
        }
        catch
        {
            throw;
        }
    }
    #endregion

    #endregion

    #region イベント

    /// <summary>
    /// EditProgramForm.EditCompletedを登録
    /// (編集完了時に発生する)
    /// </summary>
    private void EditProgramForm_EditCompleted(int prgNo)
    {
        // プログラム名セル更新
        this.dgvProgram.Rows[prgNo].Cells[2].Value
            = this.pc.EvPrg[prgNo].ProgamName.ToString();
    }

    /// <summary>
    /// dgvProgram_CellClick
    /// プログラム編集画面が非表示の場合、選択行の処理を行う
    /// </summary>
    private void dgvProgram_CellClick(object sender, DataGridViewCellEventArgs e)
    {
        // While the editor is visible, SelectionChanged alone handles row changes; otherwise the
        // click is forwarded so a click can reopen the editor even when it does not change the
        // selection.
        if (this.EditProgramForm.Visible)
        {
            return;
        }
        this.dataGridView_SelectionChanged(this.dgvProgram, new EventArgs());
    }

    /// <summary>
    /// dataGridView_SelectionChanged
    /// 行を選択するたびに、自動的に動作する。一覧で左右同じように挙動するために実装
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void dataGridView_SelectionChanged(object sender, EventArgs e)
    {
        // Central navigation step for choosing a program row: it asks the main form and the
        // sub-form being left to save, then loads the chosen program into the editor and shows it.
        // A failed save leaves the user on the current screen.
        try
        {
            // ClearSelection in the button handlers raises this event with no selected row;
            // returning here keeps that from reopening the editor.
            if (((DataGridView)sender).SelectedRows.Count == 0)
            {
                return;
            }

            // カレントデータが変更されている場合ユーザーに確認を事前に行う
            ((MainForm)Program.MainForm).Save_overwrite(true);

            // 選択行を記憶
            int selectRowIndex = ((DataGridView)sender).SelectedRows[0].Index;
            if (selectRowIndex < 0)
            {
                return;
            }

            // フォーカスでボタンが反転しないように色を一旦もどす
            this.btnEmergencyPlay.BackColor = SystemColors.Control;
            // Resets both buttons so neither stays highlighted once a program row is chosen.
            this.btnRem.BackColor = SystemColors.Control;

            // 空き状態(FileStatus)のチェック
            if (ProjectConfig.Instance.EvPrg[selectRowIndex].FileStatus == 1)
            {
                // Delete is offered only for slots whose FileStatus is 1; btnDelete_Click sets it
                // to 0 for a deleted slot.
                this.btnDelete.Enabled = true;
            }
            else
            {
                this.btnDelete.Enabled = false;
            }

            // Records the screen being left. "ScreenId" must already hold a string, because the
            // null-forgiving ToString in the next switch would otherwise throw.
            this.context["OLDSCREEN"] = (string)this.context["ScreenId"];

            // Dispatches on the screen being left. A false DispDataSave from that sub-form means
            // the switch is refused: the new row is deselected and the highlight returns to the
            // sub-form's button.
            switch (this.context["OLDSCREEN"].ToString())
            {
                case "E-011": // 非常プログラム設定
                    if (!this.EmgPlayItemSettingForm.DispDataSave())
                    {
                        this.dgvProgram.Rows[selectRowIndex].Selected = false;
                        this.btnEmergencyPlay.Focus();
                        this.btnEmergencyPlay.BackColor = Identification.COLOR_MELDARIA_DGV;
                        return;
                    }
                    break;
                case "E-012": // 定周期プログラム設定
                    if (!this.EmgRepeatItemSettingForm.DispDataSave())
                    {
                        this.dgvProgram.Rows[selectRowIndex].Selected = false;
                        this.btnRem.Focus();
                        this.btnRem.BackColor = Identification.COLOR_MELDARIA_DGV;
                        return;
                    }
                    break;
                case "E-010": // プログラム編集
                    // Breaks the re-entry below: making the old row Selected raises this event
                    // again while "ScreenId" is still "E-010". Example: editing row 3, the user
                    // clicks row 7 and the save fails, so the flag is set and row 3 is reselected;
                    // the nested call sees the flag, clears it and returns, leaving row 3
                    // selected.
                    if (this.SaveCheckCancel)
                    {
                        this.SaveCheckCancel = false;
                        return;
                    }
                    if (!this.EditProgramForm.DispDataSave())
                    {
                        this.SaveCheckCancel = true;
                        this.dgvProgram.Rows[this.EditProgramForm.ProgramNumber].Selected = true;
                        return;
                    }
                    break;
                // When the screen being left is none of the three (for example the "E-009" id
                // tested in the button handlers), the sub-screen id under "ScreenSubId" decides
                // which form to save, with the same rules; a null value skips the save checks.
                default:
                    if (this.context["ScreenSubId"] != null)
                    {
                        switch (this.context["ScreenSubId"].ToString())
                        {
                            case "E-011": // 非常プログラム設定
                                if (!this.EmgPlayItemSettingForm.DispDataSave())
                                {
                                    this.dgvProgram.Rows[selectRowIndex].Selected = false;
                                    this.btnEmergencyPlay.Focus();
                                    this.btnEmergencyPlay.BackColor = Identification.COLOR_MELDARIA_DGV;
                                    return;
                                }
                                break;
                            case "E-012": // 定周期プログラム設定
                                if (!this.EmgRepeatItemSettingForm.DispDataSave())
                                {
                                    this.dgvProgram.Rows[selectRowIndex].Selected = false;
                                    this.btnRem.Focus();
                                    this.btnRem.BackColor = Identification.COLOR_MELDARIA_DGV;
                                    return;
                                }
                                break;
                            case "E-010": // プログラム編集
                                if (this.SaveCheckCancel)
                                {
                                    this.SaveCheckCancel = false;
                                    return;
                                }
                                if (!this.EditProgramForm.DispDataSave())
                                {
                                    this.SaveCheckCancel = true;
                                    this.dgvProgram.Rows[this.EditProgramForm.ProgramNumber].Selected = true;
                                    return;
                                }
                                break;
                        }
                    }
                    break;
            }

            // プログラム編集画面の表示
            if (this.EditProgramForm.ProgramNumber != selectRowIndex)
            {
                // The editor reloads only when a different program is chosen, so reselecting the
                // program already shown does not redraw it.
                this.EditProgramForm.ProgramNumber = selectRowIndex;
                this.EditProgramForm.DispDataSet();
            }

            // These keys let DispDataSet return to this program later, and mark the editor as the
            // current screen for the next navigation.
            this.context["ScreenId"] = "E-010";
            this.context["STRPRGSCREENID"] = "E-010";
            this.context["RSTPRGNO"] = selectRowIndex;
            WindowsManager.Instance.SubShowWindow(WINDOW_ID.PROGRAMFORM, WINDOW_ID.EDITPROGRAMFORM);
        }
        catch
        {
            throw;
        }

    }

    /// <summary>
    /// btnEmergencyPlay_Click
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void btnEmergencyPlay_Click(object sender, EventArgs e)
    {
        // Opens the emergency play settings. The grid selection is cleared first, and the form
        // being left is asked to save. On refusal the highlight goes back to the screen that stays
        // shown.
        try
        {
            this.btnEmergencyPlay.BackColor = Identification.COLOR_MELDARIA_DGV;
            this.btnRem.BackColor = SystemColors.Control;

            // GridViewの選択を解除する
            this.dgvProgram.ClearSelection();

            // The save check below depends on the previous screen; if it was already "E-011", no
            // sub-form save is asked for.
            this.context["OLDSCREEN"] = (string)this.context["ScreenId"];

            // カレントデータが変更されている場合ユーザーに確認を事前に行う
            ((MainForm)Program.MainForm).Save_overwrite(true);

            if ("E-009".Equals(this.context["OLDSCREEN"]))
            {
                // Under "E-009" the sub-screen id decides what to save. "ScreenSubId" must be set
                // here, as it is converted without a null check.
                switch (this.context["ScreenSubId"].ToString())
                {
                    case "E-012": // 定周期プログラム設定
                        if (!this.EmgRepeatItemSettingForm.DispDataSave())
                        {
                            this.btnRem.Focus();
                            this.btnRem.BackColor = Identification.COLOR_MELDARIA_DGV;
                            this.btnEmergencyPlay.BackColor = SystemColors.Control;
                            return;
                        }
                        break;
                    case "E-010": // プログラム編集
                        // Consumes a pending flag from a reselection raised by a refused save, as
                        // in dataGridView_SelectionChanged.
                        if (this.SaveCheckCancel)
                        {
                            this.SaveCheckCancel = false;
                            return;
                        }
                        if (!this.EditProgramForm.DispDataSave())
                        {
                            this.SaveCheckCancel = true;
                            this.dgvProgram.Rows[this.EditProgramForm.ProgramNumber].Selected = true;
                            this.btnEmergencyPlay.BackColor = SystemColors.Control;
                            return;
                        }
                        break;
                }
            }
            else if ("E-010".Equals(this.context["OLDSCREEN"]))
            {
                // プログラム編集 DispDataSave
                if (!this.EditProgramForm.DispDataSave())
                {
                    this.btnEmergencyPlay.BackColor = SystemColors.Control;
                    this.dgvProgram.Focus();
                    // The flag is set before the old row is reselected, so the SelectionChanged
                    // this raises returns at once instead of running another save prompt and
                    // reopening the editor.
                    this.SaveCheckCancel = true;
                    this.dgvProgram.Rows[this.EditProgramForm.ProgramNumber].Selected = true;
                    return;
                }
            }
            else if ("E-012".Equals(this.context["OLDSCREEN"]))
            {
                // 定周期プログラム設定 保存確認フロー
                if (!this.EmgRepeatItemSettingForm.DispDataSave())
                {
                    // Refused save on the repeat form: the highlight moves back to its button, and
                    // the emergency form is not shown.
                    this.btnEmergencyPlay.BackColor = SystemColors.Control;
                    this.btnRem.BackColor = Identification.COLOR_MELDARIA_DGV;

                    this.btnRem.Focus();
                    return;
                }
            }

            // Stores "E-011" as both the current screen and the screen to restore, so DispDataSet
            // replays this handler.
            this.context["ScreenId"] = "E-011";
            this.context["STRPRGSCREENID"] = "E-011";
            WindowsManager.Instance.SubShowWindow(WINDOW_ID.PROGRAMFORM, WINDOW_ID.EMGPLAYITEMSETTINGFORM);

            // PCのハッチング背景が表示されないように削除ボタンは無効にする。
            this.btnDelete.Enabled = false;
        }
        catch
        {
            throw;
        }
    }

    /// <summary>
    /// btnRem_Click
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void btnRem_Click(object sender, EventArgs e)
    {
        // Mirror of btnEmergencyPlay_Click for the repeat settings ("E-012"), with the emergency
        // form as the other sub-form whose save is checked.
        try
        {
            this.btnRem.BackColor = Identification.COLOR_MELDARIA_DGV;
            this.btnEmergencyPlay.BackColor = SystemColors.Control;

            // GridViewの選択を解除する
            this.dgvProgram.ClearSelection();

            this.context["OLDSCREEN"] = (string)this.context["ScreenId"];

            // カレントデータが変更されている場合ユーザーに確認を事前に行う
            ((MainForm)Program.MainForm).Save_overwrite(true);

            if ("E-009".Equals(this.context["OLDSCREEN"]))
            {
                // As in the emergency handler, "ScreenSubId" must be non-null when the previous
                // screen is "E-009".
                switch (this.context["ScreenSubId"].ToString())
                {
                    case "E-011": //非常プログラム設定
                        if (!this.EmgPlayItemSettingForm.DispDataSave())
                        {
                            this.btnEmergencyPlay.Focus();
                            this.btnEmergencyPlay.BackColor = Identification.COLOR_MELDARIA_DGV;
                            this.btnRem.BackColor = SystemColors.Control;
                            return;
                        }
                        break;
                    case "E-010": // プログラム編集
                        if (this.SaveCheckCancel)
                        {
                            this.SaveCheckCancel = false;
                            return;
                        }
                        if (!this.EditProgramForm.DispDataSave())
                        {
                            this.SaveCheckCancel = true;
                            this.dgvProgram.Rows[this.EditProgramForm.ProgramNumber].Selected = true;
                            this.btnRem.BackColor = SystemColors.Control;
                            return;
                        }
                        break;
                }
            }
            else if ("E-010".Equals(this.context["OLDSCREEN"]))
            {
                // プログラム編集 DispDataSave
                if (!this.EditProgramForm.DispDataSave())
                {
                    this.btnRem.BackColor = SystemColors.Control;
                    this.dgvProgram.Focus();
                    // Set before reselecting the row so the resulting SelectionChanged call is
                    // consumed and does not reopen the editor.
                    this.SaveCheckCancel = true;
                    this.dgvProgram.Rows[this.EditProgramForm.ProgramNumber].Selected = true;
                    return;
                }
            }
            else if ("E-011".Equals(this.context["OLDSCREEN"]))
            {
                // 非常プログラム設定 保存確認フロー
                if (!this.EmgPlayItemSettingForm.DispDataSave())
                {
                    this.btnRem.BackColor = SystemColors.Control;
                    this.btnEmergencyPlay.BackColor = Identification.COLOR_MELDARIA_DGV;
                    this.btnEmergencyPlay.Focus();
                    return;
                }
            }

            // Recorded so DispDataSet can reopen the repeat form by replaying this click.
            this.context["ScreenId"] = "E-012";
            this.context["STRPRGSCREENID"] = "E-012";
            WindowsManager.Instance.SubShowWindow(WINDOW_ID.PROGRAMFORM, WINDOW_ID.EMGREPEATITEMSETTINGFORM);

            // PCのハッチング背景が表示されないように削除ボタンは無効にする。
            this.btnDelete.Enabled = false;
        }
        catch
        {
            throw;
        }
    }

    /// <summary>
    /// dgvProgram_CellMouseDown
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void dgvProgram_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
    {
        // Only right-clicks on data rows act; header cells give a negative RowIndex.
        if (e.Button != MouseButtons.Right || e.RowIndex < 0)
        {
            return;
        }

        // Clearing and then selecting the row raises SelectionChanged, so a right-click also opens
        // that program as a left click would.
        this.dgvProgram.ClearSelection();
        this.dgvProgram.Rows[e.RowIndex].Selected = true;
    }

    /// <summary>
    /// 削除「ボタンクリック時イベント」
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    #region btnDelete_Click(object sender, EventArgs e)
    private void btnDelete_Click(object sender, EventArgs e)
    {
        try
        {
            // Takes the index of the last selected row; with single selection that is the chosen
            // program, and with no selection it stays 0.
            int selectRowIndex = 0;
            foreach (DataGridViewRow row in this.dgvProgram.SelectedRows)
            {
                selectRowIndex = row.Index;
            }

            // Anything other than OK in the confirmation dialog cancels the delete before anything
            // is changed.
            using (ConfirmDialog cd = new ConfirmDialog(Resource.MSG_00137, Resource.INF_00392, Resource.INF_00393))
            {
                if (cd.ShowDialog() != DialogResult.OK)
                {
                    return;
                }

                // 再生停止
                this.EditProgramForm.stepPlayStop();

                // プログラム一覧に表示が残る（OSドライバ関連の問題）為、ここで消去しておく
                this.dgvProgram.Rows[selectRowIndex].Cells[2].Value = string.Empty;
                // The grid cells are blanked before the file is deleted, as the existing comment
                // explains.
                this.dgvProgram.Rows[selectRowIndex].Cells[3].Value = true;
                this.dgvProgram.Rows[selectRowIndex].Cells[4].Value = string.Empty;

                // If the file cannot be deleted, the method stops before the in-memory program is
                // reset or the project is written.
                if (!ProjectFileControlManager.DeletePrg(ToolSetting.instance.ProjectFolder, selectRowIndex))
                {
                    return;
                }

                // Resets the slot to the values assigned here; FileStatus 0 keeps Delete disabled
                // when this row is later selected.
                this.pc.EvPrg[selectRowIndex].FileStatus = 0;
                this.pc.EvPrg[selectRowIndex].ProgamName = string.Empty;
                this.pc.EvPrg[selectRowIndex].PlayMethod = 0;
                this.pc.EvPrg[selectRowIndex].RepeatNum = 0;
                this.pc.EvPrg[selectRowIndex].RepeatInterval = 0;
                this.pc.EvPrg[selectRowIndex].RepeatBusy = true;
                this.pc.EvPrg[selectRowIndex].IntervalTime = 0;
                this.pc.EvPrg[selectRowIndex].IntervalBusy = true;
                this.pc.EvPrg[selectRowIndex].Agc = false;
                this.pc.EvPrg[selectRowIndex].Volume = 8;
                this.pc.EvPrg[selectRowIndex].Priority = 4;
                this.pc.EvPrg[selectRowIndex].Line1 = true;
                this.pc.EvPrg[selectRowIndex].Line2 = true;
                this.pc.EvPrg[selectRowIndex].StreamOutput = false;

                // Clears exactly 32 entries, so StreamPattern must hold at least 32 elements.
                for (int i = 0; i < 32; i++)
                {
                    this.pc.EvPrg[selectRowIndex].StreamPattern[i] = 0;
                }

                // Replaces the array instead of clearing it in place.
                this.pc.EvPrg[selectRowIndex].BusyPattern = new int[] { 1, 1, 0, 0, 0, 0, 0, 0 };

                // Every step of the program gets -1 in its Type, CNum and SilentTime.
                for (int i = 0; i < this.pc.EvPrg[selectRowIndex].EvPrgStep.Length; i++)
                {
                    this.pc.EvPrg[selectRowIndex].EvPrgStep[i].Type = -1;
                    this.pc.EvPrg[selectRowIndex].EvPrgStep[i].CNum = -1;
                    this.pc.EvPrg[selectRowIndex].EvPrgStep[i].SilentTime = -1;
                }

                // Passes the updated pc to Clone on the current ProjectConfig instance. The editor
                // is then refreshed and Delete disabled, since the slot is now empty.
                ProjectConfig.Instance.Clone(this.pc);

                this.EditProgramForm.DispDataSet();
                this.btnDelete.Enabled = false;

                // Saves the project after the in-memory reset; on failure a message dialog is
                // shown and the in-memory changes stay as they are.
                if (!ProjectFileControlManager.WriteArticle(ToolSetting.instance.ProjectFolder))
                {
                    using (Confirm1Dialog cd1 = new Confirm1Dialog(Resource.MSG_00124, Resource.INF_00332, string.Empty))
                    {
                        cd1.ShowDialog();
                    }
                    return;
                }
            }
        }
        catch
        {
            throw;
        }
    }
    #endregion

    #region dgvProgram_KeyDown
    /// <summary>
    /// dgvProgram_KeyDown
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void dgvProgram_KeyDown(object sender, KeyEventArgs e)
    {
        // Left and Right are marked handled so they do nothing in the list, while Up and Down
        // still move between rows and so change the selected program.
        switch (e.KeyCode)
        {
            case Keys.Left:
            case Keys.Right:
                e.Handled = true;
                break;
        }
    }
    #endregion

    #endregion

}
