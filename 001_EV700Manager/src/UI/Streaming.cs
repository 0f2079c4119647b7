/*
 * Edits a StreamingSetting: an on/off switch, broadcast cycle and packet-size indexes, a
 * target/method pair, control and voice multicast address/port boxes, and a destination grid. The
 * working copy lives in DataBanker under "editStreaming", the committed one at
 * TargetConfig.Instance.StreamingSetting. DispDataSet copies either into the controls,
 * DispDataSave(true) validates the controls into the working copy, DispDataSave(false) pairs it
 * with the committed copy through Clone, and CheckData compares the two. The target/method pair
 * picks one of three grid layouts, recorded in intRoot, which filling, saving, comparing and cell
 * checks branch on. Grid edits roll back to the value held when the cell was entered.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using EV700Manager.DataManagementUnit;
using EV700Manager.Common;
using System.Text.RegularExpressions;
using System.Net;

using EV700Manager.Language;

namespace EV700Manager.UI
{
    public partial class Streaming : SubCtrlBase
    {
        /// <summary>
        /// Layout selector, assigned only by DispDataSet and btnSelect_Click, to
        /// ROOT_SPEC_ROOT_ALL, ROOT_SPEC_ROOT_VOICE or ROOT_SPEC_ROOT_NONE_SETTING. GridDetail,
        /// DispDataSave, CheckData and the cell-change check all read it, so it has to agree with
        /// the column layout currently built in dgvStreaming. Until one of the two setters runs it
        /// holds the int default of 0.
        /// </summary>
        private int intRoot;
        /// <summary>
        /// Shared DataBanker instance used as a keyed store: "DISPLAY" decides whether Load refills
        /// the screen, "editStreaming" holds the working StreamingSetting, and "BeforeEdit" keeps
        /// the value a grid cell had when it was entered.
        /// </summary>
        DataBanker context = DataBanker.GetInstance();
        /// <summary>
        /// Committed setting, read when the control is constructed. DispDataSave and CheckData
        /// fetch TargetConfig.Instance.StreamingSetting again before using it, and btnSelect_Click
        /// uses this field's OutputUnicast length to bound its reset loop.
        /// </summary>
        StreamingSetting ss = TargetConfig.Instance.StreamingSetting;

        // 画面の初期表示設定
        public Streaming()
        {
            // The designer code has to run first because InitialDisplay writes to the controls it
            // creates; InitialDisplay then fills the combo lists and builds the first grid layout
            // from the committed setting.
            this.InitializeComponent();
            InitialDisplay();
        }

        // 画面をload時処理
        private void Streaming_Load(object sender, EventArgs e)
        {
            try
            {
                // Both grid handlers are detached before the grid is refilled, so the rows written
                // by DispDataSet do not go through the cell-entry capture or the rollback checks.
                // Removing before adding also keeps a repeated Load from attaching each handler
                // twice.
                this.dgvStreaming.CellEnter -= new DataGridViewCellEventHandler(this.dgvStreaming_CellEnter);
                this.dgvStreaming.CellValueChanged -= new DataGridViewCellEventHandler(this.dgvStreaming_CellValueChanged); 

                // Only the value "EXISTING" refills the screen from the working copy; any other
                // value leaves the defaults set by InitialDisplay in place.
                string strDegValue = context["DISPLAY"].ToString();
                if (strDegValue.Equals("EXISTING"))
                {
                    //既存ファイルの設定値を表示する
                    this.DispDataSet(true);
                }

                // The handlers are attached again only after the refill, so from here on each user
                // edit of a cell is captured and checked.
                this.dgvStreaming.CellEnter += new DataGridViewCellEventHandler(this.dgvStreaming_CellEnter);
                this.dgvStreaming.CellValueChanged += new DataGridViewCellEventHandler(this.dgvStreaming_CellValueChanged);
            }
            catch
            {
                throw;
            }
            
        }

        // 親フォームから呼出し,プログラム全体のstaticで定義している言語値を使用し画面を設定
        public override void InitialDisplay()
        {
            //エリア名を表示
            this.lblInfoTitle.Text = string.Empty;

            //ブロードキャスト
            this.lblStreaming.Text = Resource.INF_00022;//"ブロードキャスト"

            this.rdioOff.Text = string.Empty;
            this.rdioOff.Text = Resource.INF_00122;//"オフ"

            // Checking rdioOff raises CheckedChanged, which runs StrmEnable_Switch and hides the
            // settings panel; the explicit hide below covers the case where the radio state did
            // not change and no event was raised.
            this.rdioOff.Checked = true;

            this.rdioOn.Text = string.Empty;
            this.rdioOn.Text = Resource.INF_00123;//"オン"

            this.rdioOn.Checked = false;

            this.pnlView.Visible = false;

            this.lblBroadcastSpec.Text = string.Empty;
            this.lblBroadcastSpec.Text = Resource.INF_00124;//"放送周期"
            // The lists are cleared before being filled because InitialDisplay is public and can
            // run again on an existing control; without clearing, each call would append another
            // copy of every item.
            this.cmbBroadcastSpec.Items.Clear();
            this.cmbBroadcastSpec.Items.Add(Resource.INF_00125);//"低速"
            this.cmbBroadcastSpec.Items.Add(Resource.INF_00127);//"高速"
            this.cmbBroadcastSpec.DropDownStyle = ComboBoxStyle.DropDownList;
            // Setting the index raises SelectedValueChanged, so
            // cmbBroadcastSpec_SelectedValueChanged sets the unit label. DispDataSave stores this
            // position as BroadcastSpec, so the item order must match the ROOT_SPEC_CYCLE
            // constants that handler switches on.
            this.cmbBroadcastSpec.SelectedIndex = 0;

            this.lblHz.Text = string.Empty;
            this.lblHz.Text = Resource.INF_00126;//"Hz"

            this.lblPacketSize.Text = string.Empty;
            this.lblPacketSize.Text = Resource.INF_00129;//"PacketSize"
            this.cmbPacketSize.Items.Clear();
            // The setting keeps the list position, not the number shown: picking "256" stores
            // PacketSize 3 in DispDataSave, and DispDataSet selects item 3 again on display, so
            // inserting or reordering items changes the meaning of saved values.
            this.cmbPacketSize.Items.Add("32");
            this.cmbPacketSize.Items.Add("64");
            this.cmbPacketSize.Items.Add("128");
            this.cmbPacketSize.Items.Add("256");
            this.cmbPacketSize.Items.Add("512");
            this.cmbPacketSize.Items.Add("1024");
            this.cmbPacketSize.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbPacketSize.SelectedIndex = 0;

            this.lblByte.Text = string.Empty;
            this.lblByte.Text = Resource.INF_00130;//"Byte"

            //サブタイトル
            this.lblSubtitle.Text = Resource.INF_00131;//"配信方式"
            // Overrides the designer font with underlined 10-point Arial; the destination heading
            // below gets the same style.
            this.lblSubtitle.Font = new Font("Arial", (float)10, FontStyle.Underline);
            this.lblSubInfo1.Text = string.Empty;
            this.lblSubInfo1.Text = Resource.INF_00133;
            this.lblSubInfo2.Text = string.Empty;
            this.lblSubInfo2.Text = Resource.INF_00134;

            this.lblTarget.Text = string.Empty;
            this.lblTarget.Text = Resource.INF_00135;//"配信先"
            // btnSelect_Click writes SelectedIndex straight into StreamingSetting.Target and
            // DispDataSet selects the stored value back, so item positions must match the
            // ROOT_SPEC_TARGET constants and the literal 0 and 1 that GridCreating tests.
            this.cmbTarget.Items.Clear();
            this.cmbTarget.Items.Add(Resource.INF_00136);//"SC-750"
            this.cmbTarget.Items.Add(Resource.INF_00137);//"SC-770"
            this.cmbTarget.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbTarget.SelectedIndex = 0;

            this.lblSystem.Text = string.Empty;
            this.lblSystem.Text = Resource.INF_00138;//"システム区分"
            // Same rule for the method: the selected position becomes BroadcasMethod and is
            // compared against ROOT_SPEC_METHOD_MULTI_CAST and ROOT_SPEC_METHOD_UNICAST everywhere
            // else.
            this.cmbSystem.Items.Clear();
            this.cmbSystem.Items.Add(Resource.INF_00139);//"マルチキャスト"
            this.cmbSystem.Items.Add(Resource.INF_00140);//"ユニキャスト"
            this.cmbSystem.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbSystem.SelectedIndex = 0;

            this.btnSelect.Text = string.Empty;
            this.btnSelect.Text = Resource.INF_00152;//"選択"

            //サブタイトル:送信先
            this.lblDestination.Text = Resource.INF_00141;//"送信先"
            this.lblDestination.Font = new Font("Arial", (float)10, FontStyle.Underline);
            this.lblDestinationInfo.Text = string.Empty;
            this.lblDestinationInfo.Text = Resource.INF_00142;//"アドレス / ポート番号"

            this.lblControlMulticast.Text = string.Empty;
            this.lblControlMulticast.Text = Resource.INF_00144;//"Control マルチキャストアドレス"
            this.lblControlMulticast.Visible = true;
            this.lblControlPort.Text = string.Empty;
            this.lblControlPort.Text = Resource.INF_00146;//"ポート番号"
            // Five characters is the most a port box accepts, so typed values stay at or below
            // 99999; DispDataSave still rejects anything above 65535.
            this.txtControlPort.MaxLength = 5;
            this.lblVoiceMulticast.Text = string.Empty;
            this.lblVoiceMulticast.Text = Resource.INF_00145;//"Voice マルチキャストアドレス"
            this.lblVoicePort.Text = string.Empty;
            this.lblVoicePort.Text = Resource.INF_00146;//"ポート番号"
            this.txtVoicePort.MaxLength = 5;

            this.lblStreaming.Text = string.Empty;
            this.lblStreaming.Text = Resource.INF_00147;//"Streaming"

            this.lblInfoTitle.Width = 300;
            this.lblInfoTitle.Height = 20;
            this.lblInfoTitle.Text = Resource.INF_00132;

            this.lblInfoTitle.Font = new System.Drawing.Font("Arial", 12, FontStyle.Bold);
            this.lblInfoTitle.ForeColor = Identification.COLOR_INFO;

            // Builds the starting column layout from the committed setting before any data is
            // shown; DispDataSet later rebuilds it from whichever copy it displays.
            this.GridCreating();
            // Selection is limited to one cell; the rollback logic keeps just one "BeforeEdit"
            // value for the cell last entered.
            this.dgvStreaming.MultiSelect = false;

        }

        //TargetConfigのStreamingSettingの値を画面に設定する
        public override void DispDataSet(bool option = false)
        {
            // When called off the UI thread, the call is repeated on the UI thread with the same
            // option through Invoke, which waits until the refill has finished.
            if (this.InvokeRequired)
            {
                this.Invoke(new Action<bool>(DispDataSet), new object[] { option });
            }
            else
            {
                try
                {
                    // option true shows the working copy stored under "editStreaming"; false shows
                    // the committed TargetConfig copy. Whichever is chosen is dereferenced at
                    // once, so it must not be null.
                    StreamingSetting ssTemp;
                    // 画面出力
                    if (option)
                    {
                        // ファイル読込、手入力のデータは[editStreaming]に格納
                        ssTemp = (StreamingSetting)context["editStreaming"];
                    }
                    else
                    {
                        // 変更が伴うデータはTargetConfig.Instanceに格納する
                        ssTemp = TargetConfig.Instance.StreamingSetting;
                    }

                    //ブロードキャストの設定
                    if (ssTemp.StreamingEnable == true)
                    {
                        // Changing the radio state raises CheckedChanged, so StrmEnable_Switch
                        // shows or hides pnlView to match the loaded flag.
                        this.rdioOn.Checked = true;
                        this.rdioOff.Checked = false;
                    }
                    else
                    {
                        this.rdioOn.Checked = false;
                        this.rdioOff.Checked = true;
                    }
                    // Each stored byte becomes a list position directly, so it must lie within the
                    // items InitialDisplay added: two cycles, six packet sizes, two targets, two
                    // methods. A larger value makes the SelectedIndex setter throw, and the catch
                    // passes that on.
                    this.cmbBroadcastSpec.SelectedIndex = (int)ssTemp.BroadcastSpec;
                    this.cmbPacketSize.SelectedIndex = (int)ssTemp.PacketSize;
                    this.cmbTarget.SelectedIndex = (int)ssTemp.Target;
                    this.cmbSystem.SelectedIndex = (int)ssTemp.BroadcasMethod;

                    // The pair chooses the layout: ROOT_SPEC_TARGET_750 with unicast gives two
                    // columns and ROOT_SPEC_ROOT_VOICE; any other target with unicast gives one
                    // group column and ROOT_SPEC_ROOT_ALL; every other pair, multicast or an
                    // unknown method, gives three columns and ROOT_SPEC_ROOT_NONE_SETTING.
                    int intTarget = ssTemp.Target;
                    int intMethod = ssTemp.BroadcasMethod;

                    //SC-750とマルチキャスト方式の組合せ
                    if (intTarget == Identification.ROOT_SPEC_TARGET_750)
                    {
                        if (intMethod == Identification.ROOT_SPEC_METHOD_MULTI_CAST)
                        {
                            //each control disable
                            txtControlMulticast.Enabled = false;
                            txtControlPort.Enabled = false;
                            txtVoiceMulticast.Enabled = false;
                            txtVoicePort.Enabled = false;
                            txtControlMulticast.Text = string.Empty;
                            txtControlPort.Text = string.Empty;
                            txtVoiceMulticast.Text = string.Empty;
                            txtVoicePort.Text = string.Empty;
                            // Columns are built before intRoot is set and rows filled, because
                            // GridDetail picks its fill method from intRoot and writes cells by
                            // column index. The multicast boxes are disabled and emptied because
                            // the three-column layout never reads them.
                            this.ThreeColumn();
                            intRoot = Identification.ROOT_SPEC_ROOT_NONE_SETTING;
                            this.GridDetail(ssTemp);
                        }
                        //SC-750とユニキャスト方式の組合せ
                        else if (intMethod == Identification.ROOT_SPEC_METHOD_UNICAST)
                        {
                            //control disable
                            txtControlMulticast.Enabled = false;
                            txtControlPort.Enabled = false;
                            //voice enable
                            txtVoiceMulticast.Enabled = true;
                            txtVoicePort.Enabled = true;
                            //pick up control datas and set view and instance
                            txtControlMulticast.Text = string.Empty;
                            txtControlPort.Text = string.Empty;
                            // A null voice address shows as an empty box rather than reaching
                            // ToString; the port has no such test, and a port of 0 is shown as
                            // "0".
                            if (ssTemp.OutputSoundMulticast.IpAddress == null)
                            {
                                txtVoiceMulticast.Text = string.Empty;
                            }
                            else
                            {
                                txtVoiceMulticast.Text = ssTemp.OutputSoundMulticast.IpAddress.ToString();
                            }
                            txtVoicePort.Text = ssTemp.OutputSoundMulticast.Port.ToString();
                            // In this layout only the voice multicast pair is editable and later
                            // validated; the control boxes stay empty and disabled.
                            this.TwoColumn();
                            intRoot = Identification.ROOT_SPEC_ROOT_VOICE;
                            this.GridDetail(ssTemp);
                        }
                        else
                        {
                            //each control disable
                            txtControlMulticast.Enabled = false;
                            txtControlPort.Enabled = false;
                            txtVoiceMulticast.Enabled = false;
                            txtVoicePort.Enabled = false;
                            txtControlMulticast.Text = string.Empty;
                            txtControlPort.Text = string.Empty;
                            txtVoiceMulticast.Text = string.Empty;
                            txtVoicePort.Text = string.Empty;
                            this.ThreeColumn();
                            // A method matching neither constant is treated like multicast: three
                            // columns and ROOT_SPEC_ROOT_NONE_SETTING.
                            intRoot = Identification.ROOT_SPEC_ROOT_NONE_SETTING;
                            this.GridDetail(ssTemp);
                        }
                    }
                    //SC-770とマルチキャスト方式の組合せ
                    else
                    {
                        // Every target value other than ROOT_SPEC_TARGET_750 lands here, not only
                        // the second list item.
                        if (intMethod == Identification.ROOT_SPEC_METHOD_MULTI_CAST)
                        {
                            //each control disable
                            txtControlMulticast.Enabled = false;
                            txtControlPort.Enabled = false;
                            txtVoiceMulticast.Enabled = false;
                            txtVoicePort.Enabled = false;
                            txtControlMulticast.Text = string.Empty;
                            txtControlPort.Text = string.Empty;
                            txtVoiceMulticast.Text = string.Empty;
                            txtVoicePort.Text = string.Empty;
                            this.ThreeColumn();
                            intRoot = Identification.ROOT_SPEC_ROOT_NONE_SETTING;
                            this.GridDetail(ssTemp);
                        }
                        else if (intMethod == Identification.ROOT_SPEC_METHOD_UNICAST)
                        {
                            //each control enable
                            txtControlMulticast.Enabled = true;
                            // This is the only pair in which all four boxes are editable, and the
                            // only one whose DispDataSave branch checks the control address and
                            // port as well as the voice pair.
                            txtControlPort.Enabled = true;
                            txtVoiceMulticast.Enabled = true;
                            txtVoicePort.Enabled = true;

                            //pick up control datas and set view and instance
                            if (ssTemp.OutputCtrlMulticast.IpAddress == null)
                            {
                                txtControlMulticast.Text = string.Empty;
                            }
                            else
                            {
                                txtControlMulticast.Text = ssTemp.OutputCtrlMulticast.IpAddress.ToString();
                            }
                            txtControlPort.Text = ssTemp.OutputCtrlMulticast.Port.ToString();
                            if (ssTemp.OutputSoundMulticast.IpAddress == null)
                            {
                                txtVoiceMulticast.Text = string.Empty;
                            }
                            else
                            {
                                txtVoiceMulticast.Text = ssTemp.OutputSoundMulticast.IpAddress.ToString();
                            }
                            txtVoicePort.Text = ssTemp.OutputSoundMulticast.Port.ToString();
                            // Group layout with ROOT_SPEC_ROOT_ALL: the grid holds group numbers
                            // instead of addresses, and both multicast address/port pairs are
                            // required while streaming is on.
                            this.GroupColumn();
                            intRoot = Identification.ROOT_SPEC_ROOT_ALL;
                            this.GridDetail(ssTemp);
                        }
                        else
                        {
                            //each control disable
                            txtControlMulticast.Enabled = false;
                            txtControlPort.Enabled = false;
                            txtVoiceMulticast.Enabled = false;
                            txtVoicePort.Enabled = false;
                            txtControlMulticast.Text = string.Empty;
                            txtControlPort.Text = string.Empty;
                            txtVoiceMulticast.Text = string.Empty;
                            txtVoicePort.Text = string.Empty;
                            this.ThreeColumn();
                            intRoot = Identification.ROOT_SPEC_ROOT_NONE_SETTING;
                            this.GridDetail(ssTemp);
                        }
                    }
                }
                catch
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Picks the first layout from the committed setting using literal 0 and 1 for Target and
        /// BroadcasMethod: Target 0 with method 1 gives two columns, Target 1 with method 1 gives
        /// the group column, and any other pair, for example Target 1 with method 0 or an
        /// out-of-list value, gives three columns. It only builds columns; it neither sets intRoot
        /// nor adds rows.
        /// </summary>
        private void GridCreating()
        {
            try
            {
                StreamingSetting ssTemp = TargetConfig.Instance.StreamingSetting;

                if ((ssTemp.Target == 0 && ssTemp.BroadcasMethod == 0) ||
                    (ssTemp.Target == 1 && ssTemp.BroadcasMethod == 0))
                {
                    this.ThreeColumn();
                }
                else if (ssTemp.Target == 0 && ssTemp.BroadcasMethod == 1)
                {
                    this.TwoColumn();
                }
                else if (ssTemp.Target == 1 && ssTemp.BroadcasMethod == 1)
                {
                    this.GroupColumn();
                }
                else
                {
                    this.ThreeColumn();
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Builds the three-column layout used with ROOT_SPEC_ROOT_NONE_SETTING: address, control
        /// port and voice port.
        /// </summary>
        private void ThreeColumn()
        {
            try
            {
                // Clearing rows along with columns drops every value from the previous layout, so
                // callers refill through GridDetail afterwards.
                this.dgvStreaming.Columns.Clear();
                this.dgvStreaming.Rows.Clear();
                DataGridViewTextBoxColumn ipAddress = new DataGridViewTextBoxColumn();//ipAddress
                DataGridViewTextBoxColumn ctrlPort = new DataGridViewTextBoxColumn();//ctlPort
                DataGridViewTextBoxColumn voicePort = new DataGridViewTextBoxColumn();//voicePort

                //set visual style
                ipAddress.Name = Resource.INF_00109;//"ID"
                ctrlPort.Name = Resource.INF_00148 + System.Environment.NewLine + Resource.INF_00149;//"Controlポート番号
                voicePort.Name = Resource.INF_00150 + System.Environment.NewLine + Resource.INF_00151;//"Voiceポート番号"
                // 270 + 200 + 200 = 670 pixels, the same total as the two 335-pixel columns and
                // the single 670-pixel group column, inside the 690-pixel grid set in the
                // designer.
                ipAddress.Width = 270;
                ctrlPort.Width = 200;
                voicePort.Width = 200;
                // Cells are later addressed by Identification.ROOT_SPEC_INT_ADDRESS,
                // ROOT_SPEC_INT_CONTROL and ROOT_SPEC_INT_VOICE, so the add order here must agree
                // with those indexes.
                this.dgvStreaming.Columns.Add(ipAddress);
                this.dgvStreaming.Columns.Add(ctrlPort);
                this.dgvStreaming.Columns.Add(voicePort);

                ipAddress.DefaultCellStyle.SelectionBackColor = Identification.COLOR_MELDARIA_DGV;
                ctrlPort.DefaultCellStyle.SelectionBackColor = Identification.COLOR_MELDARIA_DGV;
                voicePort.DefaultCellStyle.SelectionBackColor = Identification.COLOR_MELDARIA_DGV;

                // With sorting off, a grid row keeps the same index as its OutputUnicast slot; the
                // fill methods, DispDataSave and the cell check all pair row i with array element
                // i.
                ipAddress.SortMode = DataGridViewColumnSortMode.NotSortable;
                ctrlPort.SortMode = DataGridViewColumnSortMode.NotSortable;
                voicePort.SortMode = DataGridViewColumnSortMode.NotSortable;

                this.dgvStreaming.AutoGenerateColumns = false;
                this.dgvStreaming.RowHeadersVisible = false;
                // ヘッダーの背景色を反映させるため既定のビジュアルスタイルを無効
                this.dgvStreaming.EnableHeadersVisualStyles = false;
                // ヘッダー行の背景色を設定
                this.dgvStreaming.ColumnHeadersDefaultCellStyle.BackColor = Identification.COLOR_DGV_HEADER;

            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Two-column layout for ROOT_SPEC_ROOT_VOICE: address and control port. Unlike ThreeColumn
        /// it leaves header colors as they already are.
        /// </summary>
        private void TwoColumn()
        {
            try
            {
                this.dgvStreaming.Columns.Clear();
                this.dgvStreaming.Rows.Clear();
                DataGridViewTextBoxColumn ipAddress = new DataGridViewTextBoxColumn();//ipAddress
                DataGridViewTextBoxColumn ctrlPort = new DataGridViewTextBoxColumn();//ctlPort

                //set visual style
                ipAddress.Name = Resource.INF_00109;//"ID"
                ctrlPort.Name = Resource.INF_00148 + System.Environment.NewLine + Resource.INF_00149;//"Controlポート番号
                // Two 335-pixel columns keep the 670-pixel total shared by the other layouts.
                ipAddress.Width = 335;
                ctrlPort.Width = 335;
                this.dgvStreaming.Columns.Add(ipAddress);
                this.dgvStreaming.Columns.Add(ctrlPort);

                // Not sortable, for the same row-to-slot pairing as in ThreeColumn.
                ipAddress.SortMode = DataGridViewColumnSortMode.NotSortable;
                ctrlPort.SortMode = DataGridViewColumnSortMode.NotSortable;

                this.dgvStreaming.AutoGenerateColumns = false;
                this.dgvStreaming.RowHeadersVisible = false;

            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// One-column layout for ROOT_SPEC_ROOT_ALL, holding group numbers that are read and
        /// written through Identification.ROOT_SPEC_GROUP_ADDRESS.
        /// </summary>
        private void GroupColumn()
        {
            try
            {
                this.dgvStreaming.Columns.Clear();
                this.dgvStreaming.Rows.Clear();
                DataGridViewTextBoxColumn group = new DataGridViewTextBoxColumn();//group

                //set visual style
                group.Name = Resource.INF_00394;
                group.Width = 670;
                this.dgvStreaming.Columns.Add(group);

                group.SortMode = DataGridViewColumnSortMode.NotSortable;
                this.dgvStreaming.RowHeadersVisible = false;
                this.dgvStreaming.AutoGenerateColumns = false;

                // A header height set under AutoSize has no effect, so the mode is switched to
                // EnableResizing, the height set to 30, then fixed with DisableResizing.
                // ThreeColumn and TwoColumn do not touch this mode, so once this runs the fixed
                // 30-pixel height also applies to later layouts.
                this.dgvStreaming.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.EnableResizing;
                this.dgvStreaming.ColumnHeadersHeight = 30;
                this.dgvStreaming.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Fills rows for the layout named by intRoot; callers build the matching columns first,
        /// since each fill method writes cells by column index.
        /// </summary>
        private void GridDetail(StreamingSetting ssTemp)
        {
            try
            {
                switch (intRoot)
                {
                    case Identification.ROOT_SPEC_ROOT_ALL:
                        //DataGridViewColumn.ipColumn - DataGridViewColumn.groupColumn
                        this.GroupColumnDetail(ssTemp);
                        break;
                    case Identification.ROOT_SPEC_ROOT_VOICE:
                        //DataGridViewColumn.ipColumn - DataGridViewColumn.portColumn
                        this.TwoColumnDetail(ssTemp);
                        break;
                    case Identification.ROOT_SPEC_ROOT_NONE_SETTING:
                        //DataGridViewColumn.ipColumn - DataGridViewColumn.portColumn - DataGridViewColumn.voiceColumn
                        this.ThreeColumnDetail(ssTemp);
                        break;
                    // An intRoot outside the three known values falls back to the three-column
                    // fill.
                    default:
                        //DataGridViewColumn.ipColumn - DataGridViewColumn.portColumn - DataGridViewColumn.voiceColumn
                        this.ThreeColumnDetail(ssTemp);
                        break;
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Adds one row per OutputUnicast slot, so row i matches slot i, and fills only slots whose
        /// Type is CTRL_TYPE_COMMON; slots with Type -1 or another type stay blank. For example,
        /// four slots with only 0 and 2 common give four rows, rows 1 and 3 empty.
        /// </summary>
        private void ThreeColumnDetail(StreamingSetting ssTemp)
        {
            try
            {
                int i;
                for (i = 0; i < ssTemp.OutputUnicast.Length; i++)
                {
                    // The row is added before the type test so that blank slots still take up a
                    // row and keep indexes aligned for DispDataSave.
                    this.dgvStreaming.Rows.Add();
                    //Type
                    if (-1 != ssTemp.OutputUnicast[i].Type)
                    {
                        //SC-7XX unicast
                        long Type = ssTemp.OutputUnicast[i].Type;
                        //SC-7XX unicast
                        if (Type == Identification.CTRL_TYPE_COMMON)
                        {
                            //ipAddress
                            this.dgvStreaming.Rows[i].Cells[Identification.ROOT_SPEC_INT_ADDRESS].Value = ssTemp.OutputUnicast[i].IpAddress;
                            //Ctrl-Port
                            this.dgvStreaming.Rows[i].Cells[Identification.ROOT_SPEC_INT_CONTROL].Value = ssTemp.OutputUnicast[i].CtrlPort;
                            //Voice-Port
                            this.dgvStreaming.Rows[i].Cells[Identification.ROOT_SPEC_INT_VOICE].Value = ssTemp.OutputUnicast[i].SoundPort;
                        }
                    }
                }
                // マウス左クリック（ボタン押下から開放まで）イベントへメソッドを登録
                this.dgvStreaming.CellClick += new DataGridViewCellEventHandler(this.dataGridView_CellClick);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Same row-per-slot fill for the two-column layout: common-type slots get address and
        /// control port, and their sound port is not shown.
        /// </summary>
        private void TwoColumnDetail(StreamingSetting ssTemp)
        {
            try
            {
                int i;
                for (i = 0; i < ssTemp.OutputUnicast.Length; i++)
                {
                    this.dgvStreaming.Rows.Add();
                    //Type
                    if (-1 != ssTemp.OutputUnicast[i].Type)
                    {
                        //SC-7XX unicast
                        long Type = ssTemp.OutputUnicast[i].Type;
                        //SC-7XX unicast
                        if (Type == Identification.CTRL_TYPE_COMMON)
                        {
                            //ipAddress
                            this.dgvStreaming.Rows[i].Cells[Identification.ROOT_SPEC_INT_ADDRESS].Value = ssTemp.OutputUnicast[i].IpAddress;
                            //Ctrl-Port
                            this.dgvStreaming.Rows[i].Cells[Identification.ROOT_SPEC_INT_CONTROL].Value = ssTemp.OutputUnicast[i].CtrlPort;
                        }
                    }
                }
                // マウス左クリック（ボタン押下から開放まで）イベントへメソッドを登録
                this.dgvStreaming.CellClick += new DataGridViewCellEventHandler(this.dataGridView_CellClick);
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Row-per-slot fill for the group layout: only CTRL_TYPE_GROUP slots show their GroupNo;
        /// every other slot leaves a blank row.
        /// </summary>
        private void GroupColumnDetail(StreamingSetting ssTemp)
        {
            try
            {
                int i;
                for (i = 0; i < ssTemp.OutputUnicast.Length; i++)
                {
                    this.dgvStreaming.Rows.Add();
                    //Type
                    if (-1 != ssTemp.OutputUnicast[i].Type)
                    {
                        //SC-7XX unicast
                        long Type = ssTemp.OutputUnicast[i].Type;
                        //SC-7XX unicast
                        if (Type == Identification.CTRL_TYPE_GROUP)
                        {
                            //group
                            this.dgvStreaming.Rows[i].Cells[Identification.ROOT_SPEC_GROUP_ADDRESS].Value = ssTemp.OutputUnicast[i].GroupNo;
                        }
                    }
                }
                // マウス左クリック（ボタン押下から開放まで）イベントへメソッドを登録
                this.dgvStreaming.CellClick += new DataGridViewCellEventHandler(this.dataGridView_CellClick);
            }
            catch
            {
                throw;
            }
        }

        private void dataGridView_CellClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        /// <summary>
        /// Returns whether the screen holds acceptable values. With option true it writes the
        /// switch, cycle and packet-size positions into the working copy, then checks and copies
        /// the multicast boxes and grid rows; with false it pairs the working copy with the
        /// committed setting. ngPopup only decides whether a failure shows a dialog; the result is
        /// false either way. Most checks fail only while streaming is on, so an empty or unreadable
        /// entry passes when it is off.
        /// </summary>
        public override bool DispDataSave(bool option = false, bool ngPopup = false)
        {
            try
            {
                // Reused by both multicast port checks; after a successful TryParse it holds the
                // parsed port.
                int intAddNum = 0;
                IPAddress ipAd = null;

                StreamingSetting ssTemp;
                if (option)
                {
                    //ファイルからの読み込み入力データの場合
                    ssTemp = (StreamingSetting)context["editStreaming"];
                    // ----------------------------------------------
                    // strレベル編集 Start
                    //  ボタンの状態をStreamingSetting.StreamingEnableへ保存
                    ssTemp.StreamingEnable = this.rdioOn.Checked; 
                    //  ブロードキャスト条件をStreamingSetting.BroadcastSpecへ保存
                    ssTemp.BroadcastSpec = (byte)this.cmbBroadcastSpec.SelectedIndex;
                    //  PacketSizeをStreamingSetting.PacketSizeへ保存
                    ssTemp.PacketSize = (byte)this.cmbPacketSize.SelectedIndex;
                    // strレベル編集  End
                    // ----------------------------------------------
                    //
                    // ------------------------------
                    // 指定値のチェック
                    // ------------------------------
                    //target and system check
                    if (ssTemp.Target == (byte)this.cmbTarget.SelectedIndex &&
                            ssTemp.BroadcasMethod == (byte)this.cmbSystem.SelectedIndex)
                    {
                        // The checks below run only while both combo boxes still equal the Target
                        // and BroadcasMethod stored in the working copy, which btnSelect_Click
                        // writes; if either combo was changed without pressing it, no box or row
                        // is checked or copied and the method returns true. In the
                        // ROOT_SPEC_ROOT_ALL layout both multicast pairs are checked, control
                        // before voice, each address before its port.
                        if (intRoot == Identification.ROOT_SPEC_ROOT_ALL)
                        {
                            //control multicast address check
                            if (String.IsNullOrEmpty(this.txtControlMulticast.Text) ||
                                    this.txtControlMulticast.Text == Identification.IP_DEFAULT_TEXT)
                            {
                                // An empty box, or one still showing
                                // Identification.IP_DEFAULT_TEXT, fails only while streaming is
                                // on; otherwise the address already in the setting stays as it
                                // was.
                                if (ssTemp.StreamingEnable)
                                {
                                    if (ngPopup)
                                    {
                                        new Confirm1Dialog(Resource.MSG_00125, Resource.INF_00332, Identification.DIALOG_OK).ShowDialog();
                                    }
                                    return false;
                                }
                            }
                            else
                            {
                                // Multicast boxes call IpCheck with ClassDOK true, so a first byte
                                // from 224 to 239 passes here, while a first byte of 0, 127 or 240
                                // and above still fails.
                                if (IPAddress.TryParse(this.txtControlMulticast.Text, out ipAd))
                                {
                                    if ((!IpCheck(ipAd, true)) && ssTemp.StreamingEnable)
                                    {
                                        if (ngPopup)
                                        {
                                            new Confirm1Dialog(Resource.MSG_00112, Resource.INF_00332, Identification.DIALOG_OK).ShowDialog();
                                        }
                                        return false;
                                    }
                                    else
                                    {
                                        // Reached for an accepted address, and also for a refused
                                        // but parsable one while streaming is off; either way it
                                        // is written into OutputCtrlMulticast.
                                        ssTemp.OutputCtrlMulticast.IpAddress = ipAd;
                                    }
                                }
                                else
                                {
                                    // Text that IPAddress.TryParse cannot read fails only with
                                    // streaming on; with it off the setting keeps its previous
                                    // address.
                                    if (ssTemp.StreamingEnable)
                                    {
                                        if (ngPopup)
                                        {
                                            new Confirm1Dialog(Resource.MSG_00112, Resource.INF_00332, Identification.DIALOG_OK).ShowDialog();
                                        }
                                        return false;
                                    }
                                }
                            }

                            //port check
                            if (String.IsNullOrEmpty(this.txtControlPort.Text))
                            {
                                if (ssTemp.StreamingEnable)
                                {
                                    if (ngPopup)
                                    {
                                        new Confirm1Dialog(Resource.MSG_00125, Resource.INF_00332, Identification.DIALOG_OK).ShowDialog();
                                    }
                                    return false;
                                }
                            }
                            else
                            {
                                // The text is parsed as an int; "70000" parses but then fails the
                                // range test below.
                                if (int.TryParse(this.txtControlPort.Text,out intAddNum))
                                {
                                    // Unlike the other checks, an out-of-range port fails
                                    // regardless of the streaming switch: with streaming off,
                                    // "70000" still returns false. A port from 0 to 65535 is
                                    // stored in OutputCtrlMulticast.Port.
                                    if (0 > intAddNum || intAddNum > 65535)
                                    {
                                        if (ngPopup)
                                        {
                                            new Confirm1Dialog(Resource.MSG_00112, Resource.INF_00332, Identification.DIALOG_OK).ShowDialog();
                                        }
                                        return false;
                                    }
                                    else
                                    {
                                        //set instance value
                                        ssTemp.OutputCtrlMulticast.Port = intAddNum;
                                    }
                                }
                                else
                                {
                                    if (ssTemp.StreamingEnable)
                                    {
                                        if (ngPopup)
                                        {
                                            new Confirm1Dialog(Resource.MSG_00112, Resource.INF_00332, Identification.DIALOG_OK).ShowDialog();
                                        }
                                        return false;
                                    }
                                }
                            }

                            //voice multicast address check
                            if (String.IsNullOrEmpty(this.txtVoiceMulticast.Text) ||
                                    this.txtVoiceMulticast.Text == Identification.IP_DEFAULT_TEXT)
                            {
                                if (ssTemp.StreamingEnable)
                                {
                                    if (ngPopup)
                                    {
                                        new Confirm1Dialog(Resource.MSG_00125, Resource.INF_00332, Identification.DIALOG_OK).ShowDialog();
                                    }
                                    return false;
                                }
                            }
                            else
                            {
                                // The voice address follows the same rules as the control address
                                // and is written into OutputSoundMulticast.
                                if (IPAddress.TryParse(this.txtVoiceMulticast.Text, out ipAd))
                                {
                                    if ((!IpCheck(ipAd, true)) && ssTemp.StreamingEnable)
                                    {
                                        if (ngPopup)
                                        {
                                            new Confirm1Dialog(Resource.MSG_00112, Resource.INF_00332, Identification.DIALOG_OK).ShowDialog();
                                        }
                                        return false;
                                    }
                                    else
                                    {
                                        ssTemp.OutputSoundMulticast.IpAddress = ipAd;
                                    }
                                }
                                else
                                {
                                    if (ssTemp.StreamingEnable)
                                    {
                                        if (ngPopup)
                                        {
                                            new Confirm1Dialog(Resource.MSG_00112, Resource.INF_00332, Identification.DIALOG_OK).ShowDialog();
                                        }
                                        return false;
                                    }
                                }
                            }

                            //port check
                            if (String.IsNullOrEmpty(this.txtVoicePort.Text))
                            {
                                if (ssTemp.StreamingEnable)
                                {
                                    if (ngPopup)
                                    {
                                        new Confirm1Dialog(Resource.MSG_00125, Resource.INF_00332, Identification.DIALOG_OK).ShowDialog();
                                    }
                                    return false;
                                }
                            }
                            else
                            {
                                if (int.TryParse(this.txtVoicePort.Text, out intAddNum))
                                {
                                    // Same 0 to 65535 rule as the control port, again applied
                                    // whether or not streaming is on.
                                    if (0 > intAddNum || intAddNum > 65535)
                                    {
                                        if (ngPopup)
                                        {
                                            new Confirm1Dialog(Resource.MSG_00112, Resource.INF_00332, Identification.DIALOG_OK).ShowDialog();
                                        }
                                        return false;
                                    }
                                    else
                                    {
                                        //set instance value
                                        ssTemp.OutputSoundMulticast.Port = intAddNum;
                                    }
                                }
                                else
                                {
                                    if (ssTemp.StreamingEnable)
                                    {
                                        if (ngPopup)
                                        {
                                            new Confirm1Dialog(Resource.MSG_00112, Resource.INF_00332, Identification.DIALOG_OK).ShowDialog();
                                        }
                                        return false;
                                    }
                                }
                            }
                        }
                        else if (intRoot == Identification.ROOT_SPEC_ROOT_VOICE)
                        {
                            //voice multicast address check
                            if (String.IsNullOrEmpty(this.txtVoiceMulticast.Text) ||
                                    this.txtVoiceMulticast.Text == Identification.IP_DEFAULT_TEXT)
                            {
                                // In the ROOT_SPEC_ROOT_VOICE layout only the voice multicast pair
                                // is checked; the control pair in the setting is left as it is.
                                if (ssTemp.StreamingEnable)
                                {
                                    if (ngPopup)
                                    {
                                        new Confirm1Dialog(Resource.MSG_00125, Resource.INF_00332, Identification.DIALOG_OK).ShowDialog();
                                    }
                                    return false;
                                }
                            }
                            else
                            {
                                if (IPAddress.TryParse(this.txtVoiceMulticast.Text, out ipAd))
                                {
                                    if ((!IpCheck(ipAd, true)) && ssTemp.StreamingEnable)
                                    {
                                        if (ngPopup)
                                        {
                                            new Confirm1Dialog(Resource.MSG_00112, Resource.INF_00332, Identification.DIALOG_OK).ShowDialog();
                                        }
                                        return false;
                                    }
                                    else
                                    {
                                        ssTemp.OutputSoundMulticast.IpAddress = ipAd;
                                    }
                                }
                                else
                                {
                                    if (ssTemp.StreamingEnable)
                                    {
                                        if (ngPopup)
                                        {
                                            new Confirm1Dialog(Resource.MSG_00112, Resource.INF_00332, Identification.DIALOG_OK).ShowDialog();
                                        }
                                        return false;
                                    }
                                }
                            }

                            //port check
                            if (String.IsNullOrEmpty(this.txtVoicePort.Text))
                            {
                                if (ssTemp.StreamingEnable)
                                {
                                    if (ngPopup)
                                    {
                                        new Confirm1Dialog(Resource.MSG_00125, Resource.INF_00332, Identification.DIALOG_OK).ShowDialog();
                                    }
                                    return false;
                                }
                            }
                            else
                            {
                                if (int.TryParse(this.txtVoicePort.Text, out intAddNum))
                                {
                                    if (0 > intAddNum || intAddNum > 65535)
                                    {
                                        if (ngPopup)
                                        {
                                            new Confirm1Dialog(Resource.MSG_00112, Resource.INF_00332, Identification.DIALOG_OK).ShowDialog();
                                        }
                                        return false;
                                    }
                                    else
                                    {
                                        //set instance value
                                        ssTemp.OutputSoundMulticast.Port = intAddNum;
                                    }
                                }
                                else
                                {
                                    if (ssTemp.StreamingEnable)
                                    {
                                        if (ngPopup)
                                        {
                                            new Confirm1Dialog(Resource.MSG_00112, Resource.INF_00332, Identification.DIALOG_OK).ShowDialog();
                                        }
                                        return false;
                                    }
                                }
                            }
                        }

                        // The destination count is rebuilt from the grid: zeroed here and raised
                        // by one for each row that holds any data and passes its checks.
                        ssTemp.UnicastNum = 0;
                        // Each slot is paired with grid row intIDNum, relying on the fill methods
                        // having added one row per slot; fewer rows would make the Rows indexer
                        // throw.
                        for (int intIDNum = 0; intIDNum < ssTemp.OutputUnicast.Length; intIDNum++)
                        {
                            int intPortNum = 0;

                            //add instance at first
                            ssTemp.OutputUnicast[intIDNum] = new OutputUnicast();
                            // Each slot was just replaced with a fresh OutputUnicast, so values
                            // the current layout does not show are dropped. A failure part-way
                            // leaves earlier slots rebuilt and later ones untouched. The stored
                            // BroadcasMethod equals the method combo here because of the outer
                            // check.
                            switch (ssTemp.BroadcasMethod)
                            {
                                case Identification.ROOT_SPEC_METHOD_UNICAST:
                                    // Unicast to ROOT_SPEC_TARGET_750 uses the two-column layout:
                                    // a row counts as used when its address or control port cell
                                    // holds anything.
                                    if (ssTemp.Target == Identification.ROOT_SPEC_TARGET_750)
                                    {
                                        if (this.dgvStreaming.Rows[intIDNum].Cells[Identification.ROOT_SPEC_INT_ADDRESS].Value != null ||
                                            this.dgvStreaming.Rows[intIDNum].Cells[Identification.ROOT_SPEC_INT_CONTROL].Value != null)
                                        { 
                                            ssTemp.OutputUnicast[intIDNum].Type = Identification.CTRL_TYPE_COMMON;

                                            //ipAddress column
                                            if (this.dgvStreaming.Rows[intIDNum].Cells[Identification.ROOT_SPEC_INT_ADDRESS].Value == null)
                                            {
                                                if (ssTemp.StreamingEnable)
                                                {
                                                    if (ngPopup)
                                                    {
                                                        new Confirm1Dialog(Resource.MSG_00125, Resource.INF_00332, Identification.DIALOG_OK).ShowDialog();
                                                    }
                                                    return false;
                                                }
                                            }
                                            else
                                            {
                                                if (IPAddress.TryParse(
                                                        this.dgvStreaming.Rows[intIDNum].Cells[Identification.ROOT_SPEC_INT_ADDRESS].Value.ToString(), out ipAd))
                                                {
                                                    // Grid addresses call IpCheck without ClassDOK, so a
                                                    // first byte from 224 to 239 is refused for a
                                                    // destination row.
                                                    if ((!IpCheck(ipAd)) && ssTemp.StreamingEnable)
                                                    {
                                                        if (ngPopup)
                                                        {
                                                            new Confirm1Dialog(Resource.MSG_00112, Resource.INF_00332, Identification.DIALOG_OK).ShowDialog();
                                                        }
                                                        return false;
                                                    }
                                                    else
                                                    {
                                                        ssTemp.OutputUnicast[intIDNum].IpAddress = ipAd;
                                                    }
                                                }
                                                else
                                                {
                                                    if (ssTemp.StreamingEnable)
                                                    {
                                                        if (ngPopup)
                                                        {
                                                            new Confirm1Dialog(Resource.MSG_00112, Resource.INF_00332, Identification.DIALOG_OK).ShowDialog();
                                                        }
                                                        return false;
                                                    }
                                                }
                                            }

                                            //ControlPort column
                                            if (this.dgvStreaming.Rows[intIDNum].Cells[Identification.ROOT_SPEC_INT_CONTROL].Value == null ||
                                                this.dgvStreaming.Rows[intIDNum].Cells[Identification.ROOT_SPEC_INT_CONTROL].Value.ToString() == "")
                                            {
                                                if (ssTemp.StreamingEnable)
                                                {
                                                    if (ngPopup)
                                                    {
                                                        new Confirm1Dialog(Resource.MSG_00125, Resource.INF_00332, Identification.DIALOG_OK).ShowDialog();
                                                    }
                                                    return false;
                                                }
                                            }
                                            else
                                            {
                                                if (int.TryParse(this.dgvStreaming.Rows[intIDNum].Cells[Identification.ROOT_SPEC_INT_CONTROL].Value.ToString(), out intPortNum))
                                                {
                                                    // Ports run from 0 to 65535; an out-of-range number
                                                    // fails only with streaming on. With streaming off,
                                                    // 70000 is stored into CtrlPort as it is.
                                                    if (0 > intPortNum || intPortNum >= 65536)
                                                    {
                                                        if (ssTemp.StreamingEnable)
                                                        {
                                                            if (ngPopup)
                                                            {
                                                                new Confirm1Dialog(Resource.MSG_00112, Resource.INF_00332, Identification.DIALOG_OK).ShowDialog();
                                                            }
                                                            return false;
                                                        }
                                                    }
                                                    ssTemp.OutputUnicast[intIDNum].CtrlPort = intPortNum;
                                                }
                                                else
                                                {
                                                    if (ssTemp.StreamingEnable)
                                                    {
                                                        if (ngPopup)
                                                        {
                                                            new Confirm1Dialog(Resource.MSG_00112, Resource.INF_00332, Identification.DIALOG_OK).ShowDialog();
                                                        }
                                                        return false;
                                                    }
                                                }
                                            }
                                            // Reached only when no check returned false, so each
                                            // used row adds one to UnicastNum.
                                            ssTemp.UnicastNum += (0x01);
                                        }
                                    }
                                    else
                                    {
                                        // Another unicast target is read only if it equals
                                        // ROOT_SPEC_TARGET_770; rows then come from the group
                                        // column, and any non-null cell marks the row as used with
                                        // Type CTRL_TYPE_GROUP.
                                        if (ssTemp.Target == Identification.ROOT_SPEC_TARGET_770)
                                        {
                                            if (this.dgvStreaming.Rows[intIDNum].Cells[Identification.ROOT_SPEC_GROUP_ADDRESS].Value != null)
                                            {
                                                ssTemp.OutputUnicast[intIDNum].Type = Identification.CTRL_TYPE_GROUP;

                                                //group column
                                                if (this.dgvStreaming.Rows[intIDNum].Cells[Identification.ROOT_SPEC_GROUP_ADDRESS].Value == null ||
                                                        this.dgvStreaming.Rows[intIDNum].Cells[Identification.ROOT_SPEC_GROUP_ADDRESS].Value.ToString() == "")
                                                {
                                                    if (ssTemp.StreamingEnable)
                                                    {
                                                        if (ngPopup)
                                                        {
                                                            new Confirm1Dialog(Resource.MSG_00125, Resource.INF_00332, Identification.DIALOG_OK).ShowDialog();
                                                        }
                                                        return false;
                                                    }
                                                }
                                                else
                                                {
                                                    if (int.TryParse(this.dgvStreaming.Rows[intIDNum].Cells[Identification.ROOT_SPEC_GROUP_ADDRESS].Value.ToString(), out intPortNum))
                                                    {
                                                        // Group numbers must lie from 0 to 3232: "3232" is
                                                        // accepted and "3233" fails while streaming is on.
                                                        if (0 > intPortNum || intPortNum >= 3233)
                                                        {
                                                            if (ssTemp.StreamingEnable)
                                                            {
                                                                if (ngPopup)
                                                                {
                                                                    new Confirm1Dialog(Resource.MSG_00112, Resource.INF_00332, Identification.DIALOG_OK).ShowDialog();
                                                                }
                                                                return false;
                                                            }
                                                        }
                                                        // With streaming off an out-of-range group number
                                                        // such as 5000 is still stored.
                                                        ssTemp.OutputUnicast[intIDNum].GroupNo = intPortNum;
                                                    }
                                                    else
                                                    {
                                                        if (ssTemp.StreamingEnable)
                                                        {
                                                            if (ngPopup)
                                                            {
                                                                new Confirm1Dialog(Resource.MSG_00112, Resource.INF_00332, Identification.DIALOG_OK).ShowDialog();
                                                            }
                                                            return false;
                                                        }
                                                    }
                                                }
                                                ssTemp.UnicastNum += (0x01);
                                            }
                                        }
                                    }
                                    break;
                                // Multicast uses the three-column layout; a row counts as used if
                                // any of its three cells holds a value, so a row with only a voice
                                // port still needs an address while streaming is on.
                                case Identification.ROOT_SPEC_METHOD_MULTI_CAST:
                                    if (this.dgvStreaming.Rows[intIDNum].Cells[Identification.ROOT_SPEC_INT_ADDRESS].Value != null ||
                                        this.dgvStreaming.Rows[intIDNum].Cells[Identification.ROOT_SPEC_INT_CONTROL].Value != null ||
                                        this.dgvStreaming.Rows[intIDNum].Cells[Identification.ROOT_SPEC_INT_VOICE].Value != null)
                                    {
                                        ssTemp.OutputUnicast[intIDNum].Type = Identification.CTRL_TYPE_COMMON;

                                        //ipAddress column
                                        if (this.dgvStreaming.Rows[intIDNum].Cells[Identification.ROOT_SPEC_INT_ADDRESS].Value == null)
                                        {
                                            if (ssTemp.StreamingEnable)
                                            {
                                                if (ngPopup)
                                                {
                                                    new Confirm1Dialog(Resource.MSG_00125, Resource.INF_00332, Identification.DIALOG_OK).ShowDialog();
                                                }
                                                return false;
                                            }
                                        }
                                        else
                                        {
                                            if (IPAddress.TryParse(
                                                    this.dgvStreaming.Rows[intIDNum].Cells[Identification.ROOT_SPEC_INT_ADDRESS].Value.ToString(), out ipAd))
                                            {
                                                if ((!IpCheck(ipAd)) && ssTemp.StreamingEnable)
                                                {
                                                    if (ngPopup)
                                                    {
                                                        new Confirm1Dialog(Resource.MSG_00112, Resource.INF_00332, Identification.DIALOG_OK).ShowDialog();
                                                    }
                                                    return false;
                                                }
                                                else
                                                {
                                                    ssTemp.OutputUnicast[intIDNum].IpAddress = ipAd;
                                                }
                                            }
                                            else
                                            {
                                                if (ssTemp.StreamingEnable)
                                                {
                                                    if (ngPopup)
                                                    {
                                                        new Confirm1Dialog(Resource.MSG_00112, Resource.INF_00332, Identification.DIALOG_OK).ShowDialog();
                                                    }
                                                    return false;
                                                }
                                            }
                                        }

                                        //ControlPort column
                                        if (this.dgvStreaming.Rows[intIDNum].Cells[Identification.ROOT_SPEC_INT_CONTROL].Value == null ||
                                            this.dgvStreaming.Rows[intIDNum].Cells[Identification.ROOT_SPEC_INT_CONTROL].Value.ToString() == "")
                                        {
                                            if (ssTemp.StreamingEnable)
                                            {
                                                if (ngPopup)
                                                {
                                                    new Confirm1Dialog(Resource.MSG_00125, Resource.INF_00332, Identification.DIALOG_OK).ShowDialog();
                                                }
                                                return false;
                                            }
                                        }
                                        else
                                        {
                                            if (int.TryParse(this.dgvStreaming.Rows[intIDNum].Cells[Identification.ROOT_SPEC_INT_CONTROL].Value.ToString(), out intPortNum))
                                            {
                                                if (0 > intPortNum || intPortNum >= 65536)
                                                {
                                                    if (ssTemp.StreamingEnable)
                                                    {
                                                        if (ngPopup)
                                                        {
                                                            new Confirm1Dialog(Resource.MSG_00112, Resource.INF_00332, Identification.DIALOG_OK).ShowDialog();
                                                        }
                                                        return false;
                                                    }
                                                }
                                                ssTemp.OutputUnicast[intIDNum].CtrlPort = intPortNum;
                                            }
                                            else
                                            {
                                                if (ssTemp.StreamingEnable)
                                                {
                                                    if (ngPopup)
                                                    {
                                                        new Confirm1Dialog(Resource.MSG_00112, Resource.INF_00332, Identification.DIALOG_OK).ShowDialog();
                                                    }
                                                    return false;
                                                }
                                            }
                                        }

                                        //VoicePort column
                                        if (this.dgvStreaming.Rows[intIDNum].Cells[Identification.ROOT_SPEC_INT_VOICE].Value == null ||
                                            this.dgvStreaming.Rows[intIDNum].Cells[Identification.ROOT_SPEC_INT_VOICE].Value.ToString() == "")
                                        {
                                            if (ssTemp.StreamingEnable)
                                            {
                                                if (ngPopup)
                                                {
                                                    new Confirm1Dialog(Resource.MSG_00125, Resource.INF_00332, Identification.DIALOG_OK).ShowDialog();
                                                }
                                                return false;
                                            }
                                        }
                                        else
                                        {
                                            if (int.TryParse(this.dgvStreaming.Rows[intIDNum].Cells[Identification.ROOT_SPEC_INT_VOICE].Value.ToString(), out intPortNum))
                                            {
                                                if (0 > intPortNum || intPortNum >= 65536)
                                                {
                                                    if (ssTemp.StreamingEnable)
                                                    {
                                                        if (ngPopup)
                                                        {
                                                            new Confirm1Dialog(Resource.MSG_00112, Resource.INF_00332, Identification.DIALOG_OK).ShowDialog();
                                                        }
                                                        return false;
                                                    }
                                                }
                                                ssTemp.OutputUnicast[intIDNum].SoundPort = intPortNum;
                                            }
                                            else
                                            {
                                                if (ssTemp.StreamingEnable)
                                                {
                                                    if (ngPopup)
                                                    {
                                                        new Confirm1Dialog(Resource.MSG_00112, Resource.INF_00332, Identification.DIALOG_OK).ShowDialog();
                                                    }
                                                    return false;
                                                }
                                            }
                                        }
                                        // One more used destination, counted only after the
                                        // address and both ports have passed.
                                        ssTemp.UnicastNum += (0x01);
                                    }
                                    break;
                                // A BroadcasMethod matching neither constant reads no cells,
                                // leaving every slot fresh and the count at zero.
                                default:
                                    break;
                            }
                        }
                        // Streaming on requires at least one used row; with it off an empty grid
                        // is accepted.
                        if (ssTemp.UnicastNum == 0 && ssTemp.StreamingEnable == true)
                        {
                            if (ngPopup)
                            {
                                new Confirm1Dialog(Resource.MSG_00125, Resource.INF_00332, Identification.DIALOG_OK).ShowDialog();
                            }
                            return false;
                        }
                    }
                }
                else
                {
                    // This path reads the working copy as it stands and runs no checks of its own.
                    ssTemp = (StreamingSetting)context["editStreaming"];
                    // With streaming off, Clone is called on the working copy with a newly
                    // constructed StreamingSetting, and the screen is redrawn from the working
                    // copy through DispDataSet(true), which also rebuilds the grid and intRoot.
                    if (ssTemp.StreamingEnable == false)
                    {
                        StreamingSetting ssTemp1 = new StreamingSetting();
                        ssTemp.Clone(ssTemp1);
                        this.DispDataSet(true);
                    }

                    // ------------------------
                    // 変更の伴うデータをInstanceに一時保存
                    // ------------------------
                    ss = TargetConfig.Instance.StreamingSetting;
                    // The committed setting is fetched again rather than taken from the field,
                    // then paired with the working copy through Clone.
                    ss.Clone(ssTemp);
                }
                // Reached on every path without a failure, including the option-false path and the
                // case where the combo boxes differ from the stored pair.
                return true;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Returns true when the screen counts as changed. While visible, it first saves the screen
        /// into the working copy without dialogs. It then compares the working copy with the
        /// committed one in the order below and stops at the first difference.
        /// </summary>
        public override bool CheckData()
        {
            if (this.Visible)
            {
                if (!DispDataSave(true, false))
                {
                    // A screen that fails validation is reported the same way as a change.
                    return true;
                }
            }

            // When the control is hidden, the working copy is compared as it stands, without
            // reading the controls.
            StreamingSetting ssTemp = (StreamingSetting)context["editStreaming"];
            ss = TargetConfig.Instance.StreamingSetting;

            // ------------------------
            // 変更の伴うデータをInstanceに照合
            // ------------------------
            if (ssTemp.StreamingEnable != ss.StreamingEnable)
            {
                // A different on/off flag is a change on its own; when both flags are off no other
                // field is compared, so edits made under a disabled switch do not count.
                return true;
            }
            else if (ssTemp.StreamingEnable == false)
            {
                return false;
            }
            else
            {
                if (ssTemp.BroadcastSpec != ss.BroadcastSpec)
                {
                    return true;
                }
                if (ssTemp.PacketSize != ss.PacketSize)
                {
                    return true;
                }
                if (ssTemp.Target != ss.Target)
                {
                    return true;
                }
                if (ssTemp.BroadcasMethod != ss.BroadcasMethod)
                {
                    return true;
                }
                // Which addresses and ports are compared depends on intRoot, the layout last
                // built, not on the stored Target and method directly.
                if (intRoot == Identification.ROOT_SPEC_ROOT_ALL)
                {
                    // Equals is called on the working copy's address, so that address must be
                    // non-null on this path.
                    if (!ssTemp.OutputCtrlMulticast.IpAddress.Equals(ss.OutputCtrlMulticast.IpAddress))
                    {
                        return true;
                    }
                    if (ssTemp.OutputCtrlMulticast.Port != ss.OutputCtrlMulticast.Port)
                    {
                        return true;
                    }
                    if (!ssTemp.OutputSoundMulticast.IpAddress.Equals(ss.OutputSoundMulticast.IpAddress))
                    {
                        return true;
                    }
                    if (ssTemp.OutputSoundMulticast.Port != ss.OutputSoundMulticast.Port)
                    {
                        return true;
                    }
                    // Loops to the committed array's length and indexes the working array with the
                    // same i, so the working array must be at least as long. In this layout only
                    // GroupNo is compared.
                    for (int i = 0; i < ss.OutputUnicast.Length; i++)
                    {
                        if (ssTemp.OutputUnicast[i].GroupNo != ss.OutputUnicast[i].GroupNo)
                        {
                            return true;
                        }
                    }
                }
                else if (intRoot == Identification.ROOT_SPEC_ROOT_VOICE)
                {
                    if (!ssTemp.OutputSoundMulticast.IpAddress.Equals(ss.OutputSoundMulticast.IpAddress))
                    {
                        return true;
                    }
                    if (ssTemp.OutputSoundMulticast.Port != ss.OutputSoundMulticast.Port)
                    {
                        return true;
                    }
                    for (int i = 0; i < ss.OutputUnicast.Length; i++)
                    {
                        // object.Equals treats two null addresses as equal and null against a set
                        // address as different, so empty slots compare without a null dereference.
                        if (!object.Equals(ssTemp.OutputUnicast[i].IpAddress, ss.OutputUnicast[i].IpAddress))
                        {
                            return true;
                        }
                        if (ssTemp.OutputUnicast[i].CtrlPort != ss.OutputUnicast[i].CtrlPort)
                        {
                            return true;
                        }
                    }
                }
                else if (intRoot == Identification.ROOT_SPEC_ROOT_NONE_SETTING)
                {
                    // Three-column layout: address, control port and sound port of every slot are
                    // compared.
                    for (int i = 0; i < ss.OutputUnicast.Length; i++)
                    {
                        if (!object.Equals(ssTemp.OutputUnicast[i].IpAddress, ss.OutputUnicast[i].IpAddress))
                        {
                            return true;
                        }
                        if (ssTemp.OutputUnicast[i].CtrlPort != ss.OutputUnicast[i].CtrlPort)
                        {
                            return true;
                        }
                        if (ssTemp.OutputUnicast[i].SoundPort != ss.OutputUnicast[i].SoundPort)
                        {
                            return true;
                        }
                    }
                }
            }
            
            // Reached when every compared field matches, for example both copies enabled with the
            // same cycle, packet size, target, method and destinations.
            return false;
        }
        
        /// <summary>
        /// Wired to both radio buttons, so it runs on each CheckedChanged, twice per toggle; it
        /// reads only rdioOn, so the panel is visible exactly when On is checked.
        /// </summary>
        private void StrmEnable_Switch(object sender, EventArgs e)
        {
            if (this.rdioOn.Checked == true)
            {
                this.pnlView.Visible = true;
            }
            else
            {
                this.pnlView.Visible = false;
            }
        }

        /// <summary>
        /// Sets the unit label beside the cycle list: ROOT_SPEC_CYCLE_MAX picks one text, while
        /// ROOT_SPEC_CYCLE_MIN and any other position pick the other.
        /// </summary>
        private void cmbBroadcastSpec_SelectedValueChanged(object sender, EventArgs e)
        {
            switch (cmbBroadcastSpec.SelectedIndex)
            {
                case Identification.ROOT_SPEC_CYCLE_MIN:
                    // Hzを変更
                    lblHz.Text = Resource.INF_00126;
                    break;
                case Identification.ROOT_SPEC_CYCLE_MAX:
                    // Hzを変更
                    lblHz.Text = Resource.INF_00128;
                    break;
                default:
                    lblHz.Text = Resource.INF_00126;
                    break;
            }  
        }

        /// <summary>
        /// Commits the chosen target and method into the working copy and starts their destinations
        /// over: both multicast pairs are emptied on screen and replaced in the setting, every
        /// unicast slot is replaced, and the grid is rebuilt for the new pair. The layout mapping
        /// matches DispDataSet, but the boxes are left empty.
        /// </summary>
        private void btnSelect_Click(object sender, EventArgs e)
        {
            StreamingSetting ssTemp = (StreamingSetting)context["editStreaming"];

            // The combo positions are cast to byte and stored directly; from now on DispDataSave's
            // outer check sees matching values and validates the screen.
            int intTarget = this.cmbTarget.SelectedIndex;
            ssTemp.Target = (byte)intTarget;
            int intMethod = this.cmbSystem.SelectedIndex;
            ssTemp.BroadcasMethod = (byte)intMethod;

            //get instance new data and add to temporary instance after clean up settings about new data
            this.txtControlMulticast.Text = string.Empty;
            this.txtControlPort.Text = string.Empty;
            // New OutputMulticast objects replace the old ones so no address or port from the
            // previous pair carries over.
            ssTemp.OutputCtrlMulticast = new OutputMulticast();

            this.txtVoiceMulticast.Text = string.Empty;
            this.txtVoicePort.Text = string.Empty;
            ssTemp.OutputSoundMulticast = new OutputMulticast();

            // The loop runs to the committed array's length but writes into the working array, so
            // the working array must be at least that long.
            for (int i = 0; i < ss.OutputUnicast.Length; i++)
            {
                ssTemp.OutputUnicast[i] = new OutputUnicast();
            }

            //SC-750とマルチキャスト方式の組合せ
            if (intTarget == Identification.ROOT_SPEC_TARGET_750)
            {
                if (intMethod == Identification.ROOT_SPEC_METHOD_MULTI_CAST)
                {                    
                    //each control disable
                    txtControlMulticast.Enabled = false;
                    txtControlPort.Enabled = false;
                    txtVoiceMulticast.Enabled = false;
                    txtVoicePort.Enabled = false;

                    // Columns first, intRoot second, rows last, as in DispDataSet; the rows are
                    // drawn from the slots just reset.
                    this.ThreeColumn();
                    intRoot = Identification.ROOT_SPEC_ROOT_NONE_SETTING;
                    this.GridDetail(ssTemp);
                }
                //SC-750とユニキャスト方式の組合せ
                else if (intMethod == Identification.ROOT_SPEC_METHOD_UNICAST)
                {
                    //control disable
                    txtControlMulticast.Enabled = false;
                    txtControlPort.Enabled = false;
                    //voice enable
                    txtVoiceMulticast.Enabled = true;
                    txtVoicePort.Enabled = true;

                    this.TwoColumn();
                    // Only the voice boxes are editable here; DispDataSave checks them and the two
                    // grid columns.
                    intRoot = Identification.ROOT_SPEC_ROOT_VOICE;
                    this.GridDetail(ssTemp);
                }
                else
                {
                    //each control disable
                    txtControlMulticast.Enabled = false;
                    txtControlPort.Enabled = false;
                    txtVoiceMulticast.Enabled = false;
                    txtVoicePort.Enabled = false;

                    this.ThreeColumn();
                    intRoot = Identification.ROOT_SPEC_ROOT_NONE_SETTING;
                    this.GridDetail(ssTemp);
                }
            }
            //SC-770とマルチキャスト方式の組合せ
            else
            {
                if (intMethod == Identification.ROOT_SPEC_METHOD_MULTI_CAST)
                {
                    //each control disable
                    txtControlMulticast.Enabled = false;
                    txtControlPort.Enabled = false;
                    txtVoiceMulticast.Enabled = false;
                    txtVoicePort.Enabled = false;

                    this.ThreeColumn();
                    intRoot = Identification.ROOT_SPEC_ROOT_NONE_SETTING;
                    this.GridDetail(ssTemp);
                }
                else if (intMethod == Identification.ROOT_SPEC_METHOD_UNICAST)
                {
                    //each control enable
                    txtControlMulticast.Enabled = true;
                    txtControlPort.Enabled = true;
                    txtVoiceMulticast.Enabled = true;
                    txtVoicePort.Enabled = true;
 
                    // The only pair that enables all four boxes; they start empty, and
                    // DispDataSave requires all four while streaming is on.
                    this.GroupColumn();
                    intRoot = Identification.ROOT_SPEC_ROOT_ALL;
                    this.GridDetail(ssTemp);
                }
                else
                {
                    //each control disable
                    txtControlMulticast.Enabled = false;
                    txtControlPort.Enabled = false;
                    txtVoiceMulticast.Enabled = false;
                    txtVoicePort.Enabled = false;

                    this.ThreeColumn();
                    intRoot = Identification.ROOT_SPEC_ROOT_NONE_SETTING;
                    this.GridDetail(ssTemp);
                }
            }
        }

        private void Chang_Index(object sender, EventArgs e)
        {

        }

        //セルの編集開始時のイベント
        private void dgvStreaming_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            // 編集開始時の値をDataContextへ保存 
            if (context.Contains("BeforeEdit"))
            {
                context.Remove("BeforeEdit");
            }
            // Keeps the cell's value at the moment it gains focus; CellValueChanged writes it back
            // when a new value fails its check. A cell entered while empty stores null, so a
            // rejected entry leaves the cell empty again.
            context["BeforeEdit"] = this.dgvStreaming.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
        }

        //セルの値を確定したときのイベント
        private void dgvStreaming_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Checks a committed cell edit against the current layout and writes the "BeforeEdit"
            // value back on failure. Assigning Value raises CellValueChanged again, so a restored
            // or reformatted value goes through this check once more.
            int intAddNum = 0;
            IPAddress ipAd = null;
            string strAddTemp = string.Empty;

            switch (e.ColumnIndex)
            {
                //IP address
                case Identification.ROOT_SPEC_INT_ADDRESS:
                    // In the group layout this column holds group numbers, so it is checked as an
                    // integer from 0 to 3232: "3233" or "abc" brings back the earlier value.
                    if (intRoot == Identification.ROOT_SPEC_ROOT_ALL)
                    {
                        if (this.dgvStreaming.Rows[e.RowIndex].Cells[e.ColumnIndex].Value != null)
                        {
                            //range check
                            if (int.TryParse(this.dgvStreaming.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString(), out intAddNum))
                            {
                                if (0 > intAddNum || intAddNum >= 3233)
                                {
                                    this.dgvStreaming.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = context["BeforeEdit"];
                                }
                            }
                            else
                            {
                                this.dgvStreaming.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = context["BeforeEdit"];
                            }
                        }
                    }
                    else if (intRoot == Identification.ROOT_SPEC_ROOT_VOICE || intRoot == Identification.ROOT_SPEC_ROOT_NONE_SETTING)
                    {
                        // In the address layouts the text must split on
                        // Identification.IP_SPLIT_DOT into exactly Identification.IP_ELEMENT_NUM
                        // parts.
                        if (this.dgvStreaming.Rows[e.RowIndex].Cells[e.ColumnIndex].Value != null)
                        {
                            strAddTemp = this.dgvStreaming.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString();
                            // An entry with too few or too many parts is replaced by the saved
                            // value before the later steps run.
                            if (strAddTemp.Split(Identification.IP_SPLIT_DOT).Length != Identification.IP_ELEMENT_NUM)
                            {
                                this.dgvStreaming.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = context["BeforeEdit"];
                            }
                            if (this.dgvStreaming.Rows[e.RowIndex].Cells[e.ColumnIndex].Value != null)
                            {
                                // The cell, which may now hold the restored value, is rewritten
                                // through the IP_EDIT_REGULAR / IP_EDIT_FORMAT replacement.
                                this.dgvStreaming.Rows[e.RowIndex].Cells[e.ColumnIndex].Value =
                                        Regex.Replace(this.dgvStreaming.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString(), Identification.IP_EDIT_REGULAR, Identification.IP_EDIT_FORMAT);
                            }
                            if (strAddTemp != null)
                            {
                                // The parse test runs on the text as typed, after the same
                                // replacement, not on the cell; an entry already rolled back by
                                // the split test is tested again here.
                                strAddTemp = Regex.Replace(strAddTemp, Identification.IP_EDIT_REGULAR, Identification.IP_EDIT_FORMAT);
                            }
                            // If the typed text still does not parse as an address after the
                            // replacement, the saved value is restored.
                            if (!IPAddress.TryParse(strAddTemp, out ipAd))
                            {
                                this.dgvStreaming.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = context["BeforeEdit"];
                            }
                        }
                    }
                    break;
                // ControlPort and VoicePort
                case Identification.ROOT_SPEC_INT_CONTROL:
                    // Control ports are checked in the two- and three-column layouts: 0 to 65535
                    // is kept, while "65536" or non-numeric text brings back the earlier value.
                    if (intRoot == Identification.ROOT_SPEC_ROOT_VOICE ||
                            intRoot == Identification.ROOT_SPEC_ROOT_NONE_SETTING)
                    {
                        if (this.dgvStreaming.Rows[e.RowIndex].Cells[e.ColumnIndex].Value != null)
                        {
                            //range check
                            if (int.TryParse(this.dgvStreaming.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString(), out intAddNum))
                            {
                                if (0 > intAddNum || intAddNum >= 65536)
                                {
                                    this.dgvStreaming.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = context["BeforeEdit"];
                                }
                            }
                            else
                            {
                                this.dgvStreaming.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = context["BeforeEdit"];
                            }
                        }
                    }
                    break;
                case Identification.ROOT_SPEC_INT_VOICE:
                    // The voice column exists only in the three-column layout, so only there is it
                    // range-checked the same way.
                    if (intRoot == Identification.ROOT_SPEC_ROOT_NONE_SETTING)
                    {
                        if (this.dgvStreaming.Rows[e.RowIndex].Cells[e.ColumnIndex].Value != null)
                        {
                            //range check
                            if (int.TryParse(this.dgvStreaming.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString(), out intAddNum))
                            {
                                if (0 > intAddNum || intAddNum >= 65536)
                                {
                                    this.dgvStreaming.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = context["BeforeEdit"];
                                }
                            }
                            else
                            {
                                this.dgvStreaming.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = context["BeforeEdit"];
                            }
                        }
                    }
                    break;
            }
        }

        /// <summary>
        ///  KeyPressイベント：数字のみ入力可
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txt_keyPress(object sender, KeyPressEventArgs e)
        {
            // Lets through only '0' to '9' and backspace (0x08); any other key is marked handled
            // and never reaches the box. Pasted text does not pass through KeyPress, so
            // DispDataSave still parses the port.
            if (((e.KeyChar < '0') || (e.KeyChar > '9')) && (e.KeyChar != 0x08))
            {
                e.Handled = true;
            }
        }

        //IpAddress check
        private bool IpCheck(IPAddress ipAd, bool ClassDOK = false)
        {
            // Starts valid and clears the flag for each refused range; every test reads the first
            // four address bytes.
            bool blnIpAdCheck = true;
            Byte[] ipb = ipAd.GetAddressBytes();
            // A first byte of 0 or 127 is refused.
            if (ipb[0] == 0)
            {
                blnIpAdCheck = false;
            }
            else if (ipb[0] == 127)
            {
                blnIpAdCheck = false;
            }
            else if (ClassDOK == false)
            {
                // A first byte from 224 to 239 is refused unless ClassDOK is true, which
                // DispDataSave passes only for the multicast boxes.
                if (224 <= ipb[0] && ipb[0] < 240)
                {
                    blnIpAdCheck = false;
                }
            }
            // This test stands apart from the chain above, so a first byte from 240 to 255 is
            // refused whatever ClassDOK says.
            if (240 <= ipb[0] && ipb[0] <= 255)
            {
                blnIpAdCheck = false;
            }
            else if ((ipb[0] == 255) && (ipb[1] == 255) && (ipb[2] == 255) && (ipb[3] == 255))
            {
                blnIpAdCheck = false;
            }
            else if ((ipb[0] | ipb[1] | ipb[2] | ipb[3]) == 0)
            {
                blnIpAdCheck = false;
            }
            else if ((ipb[0] == 255) && (ipb[1] == 255) && (ipb[2] == 255) && (ipb[3] == 255))
            {
                blnIpAdCheck = false;
            }
            // For example, a first byte of 192 gives true either way, 239 gives true only with
            // ClassDOK, and 0 or 250 gives false.
            return blnIpAdCheck;
        }
    }
}
