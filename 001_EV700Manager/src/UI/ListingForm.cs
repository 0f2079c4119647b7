/*
 * Edits the article's properties (name, author, description, creation time, modified time and a 32
 * or 44.1 kHz sampling frequency) held in ProjectConfig.Instance.ArticleInfo. DispDataSet copies
 * that record into the controls and stores a snapshot of each value in the shared DataBanker
 * context; CheckData compares the controls against that snapshot, so DispDataSet must have run
 * before CheckData is used. DispDataSave or the save button validate the input and confirm through
 * dialogs, then DataSave writes the record. When the user confirms a frequency change, DataSave
 * also clears all program and word data and deletes the old word files. The creation-time box is
 * reformatted as it is typed, into the 16-character "yyyy.MM.dd HH:mm" layout, by FormatConversion
 * and ConvertTime. The context flag "flgFileNG" carries save failure from DataSave to
 * DispDataSave.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Windows.Forms;

using EV700Manager.Common;
using EV700Manager.DataManagementUnit;
using EV700Manager.FileManagementUnit;
using EV700Manager.Language;
using EV700Manager.Properties;

namespace EV700Manager.UI
{
    /// <summary>
    /// 篇問入力プロパティクラスです。
    /// </summary>
    public partial class ListingForm : SubCtrlBase
    {
        #region フィールド
        public bool isEdit = false;//テキストボックス編集フラグ
        /// <summary>
        /// Set to true only after the user confirms a sampling-frequency change in SaveCheck or
        /// DispDataSave; DataSave then resets program and word data and clears the flag at the end
        /// of that branch.
        /// </summary>
        public bool wordDelFlg = false;// 音声ファイル削除フラグ

        /// <summary>
        /// Shared key store: this form reads "DISPLAY", "SamplingFrequency" and "flgFileNG", and
        /// writes the snapshot keys, "flgFileNG" and "FlgChgSamplingFrequency".
        /// </summary>
        private DataBanker context = DataBanker.GetInstance();

        /// <summary>
        /// Read only in the constructor, to choose the save button size for the display language.
        /// </summary>
        private ToolSetting ts = ToolSetting.instance;

        private IContainer components;

        /// <summary>
        /// 自動生成のためのメソッド
        /// </summary>
        /// <param name="disposing">リソースが破棄される場合 true (マネージ リソースを破棄する場合)、破棄されない場合は false、
        /// それ以外の場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            // Managed designer components are released only when called through Dispose, not from
            // finalization.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region InitializeComponent
        /// <summary>
        /// Builds the layout and wires the events: the two button clicks, Load, and four handlers
        /// on the creation-time box. Texts are left empty here and filled from resources by
        /// InitialDisplay.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnSavelisting = new System.Windows.Forms.Button();
            this.rdoFortyFour = new System.Windows.Forms.RadioButton();
            this.rdoThirtyTwo = new System.Windows.Forms.RadioButton();
            this.lblSamplFrequency = new System.Windows.Forms.Label();
            this.lblDateModifiedView = new System.Windows.Forms.Label();
            this.lblDateModified = new System.Windows.Forms.Label();
            this.btnTimeAcquisition = new System.Windows.Forms.Button();
            this.txtCreationTime = new System.Windows.Forms.TextBox();
            this.lblCreationTime = new System.Windows.Forms.Label();
            this.rtxtDescription = new System.Windows.Forms.RichTextBox();
            this.txtAuthor = new System.Windows.Forms.TextBox();
            this.txtPropertyName = new System.Windows.Forms.TextBox();
            this.lblDescription = new System.Windows.Forms.Label();
            this.lblAuthor = new System.Windows.Forms.Label();
            this.lblPropertyName = new System.Windows.Forms.Label();
            this.lblInfoTitle = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // btnSavelisting
            // 
            this.btnSavelisting.Image = global::EV700Manager.Properties.Resources.save;
            this.btnSavelisting.Location = new System.Drawing.Point(792, 440);
            this.btnSavelisting.Name = "btnSavelisting";
            this.btnSavelisting.Size = new System.Drawing.Size(160, 30);
            this.btnSavelisting.TabIndex = 15;
            this.btnSavelisting.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnSavelisting.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnSavelisting.UseVisualStyleBackColor = true;
            this.btnSavelisting.Click += new System.EventHandler(this.btnSavelisting_Click);
            // 
            // rdoFortyFour
            // 
            this.rdoFortyFour.AutoSize = true;
            this.rdoFortyFour.Location = new System.Drawing.Point(448, 312);
            this.rdoFortyFour.Name = "rdoFortyFour";
            this.rdoFortyFour.Size = new System.Drawing.Size(14, 13);
            this.rdoFortyFour.TabIndex = 14;
            this.rdoFortyFour.TabStop = true;
            this.rdoFortyFour.UseVisualStyleBackColor = true;
            // 
            // rdoThirtyTwo
            // 
            this.rdoThirtyTwo.AutoSize = true;
            this.rdoThirtyTwo.Location = new System.Drawing.Point(304, 312);
            this.rdoThirtyTwo.Name = "rdoThirtyTwo";
            this.rdoThirtyTwo.Size = new System.Drawing.Size(14, 13);
            this.rdoThirtyTwo.TabIndex = 13;
            this.rdoThirtyTwo.TabStop = true;
            this.rdoThirtyTwo.UseVisualStyleBackColor = true;
            // 
            // lblSamplFrequency
            // 
            this.lblSamplFrequency.AutoSize = true;
            this.lblSamplFrequency.Location = new System.Drawing.Point(48, 312);
            this.lblSamplFrequency.Name = "lblSamplFrequency";
            this.lblSamplFrequency.Size = new System.Drawing.Size(0, 12);
            this.lblSamplFrequency.TabIndex = 12;
            // 
            // lblDateModifiedView
            // 
            this.lblDateModifiedView.AutoSize = true;
            this.lblDateModifiedView.Location = new System.Drawing.Point(192, 280);
            this.lblDateModifiedView.Name = "lblDateModifiedView";
            this.lblDateModifiedView.Size = new System.Drawing.Size(0, 12);
            this.lblDateModifiedView.TabIndex = 11;
            // 
            // lblDateModified
            // 
            this.lblDateModified.AutoSize = true;
            this.lblDateModified.Location = new System.Drawing.Point(48, 280);
            this.lblDateModified.Name = "lblDateModified";
            this.lblDateModified.Size = new System.Drawing.Size(0, 12);
            this.lblDateModified.TabIndex = 10;
            // 
            // btnTimeAcquisition
            // 
            this.btnTimeAcquisition.Location = new System.Drawing.Point(720, 248);
            this.btnTimeAcquisition.Name = "btnTimeAcquisition";
            this.btnTimeAcquisition.Size = new System.Drawing.Size(90, 23);
            this.btnTimeAcquisition.TabIndex = 9;
            this.btnTimeAcquisition.UseVisualStyleBackColor = true;
            this.btnTimeAcquisition.Click += new System.EventHandler(this.btnTimeAcquisition_Click);
            // 
            // txtCreationTime
            // 
            this.txtCreationTime.Location = new System.Drawing.Point(192, 248);
            this.txtCreationTime.Name = "txtCreationTime";
            this.txtCreationTime.Size = new System.Drawing.Size(512, 19);
            this.txtCreationTime.TabIndex = 8;
            this.txtCreationTime.TextChanged += new System.EventHandler(this.txtCreationTime_TextChanged);
            this.txtCreationTime.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtCreationTime_KeyDown);
            this.txtCreationTime.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtCreationTime_KeyPress);
            this.txtCreationTime.Leave += new System.EventHandler(this.txtCreationTime_Leave);
            // 
            // lblCreationTime
            // 
            this.lblCreationTime.AutoSize = true;
            this.lblCreationTime.Location = new System.Drawing.Point(48, 248);
            this.lblCreationTime.Name = "lblCreationTime";
            this.lblCreationTime.Size = new System.Drawing.Size(0, 12);
            this.lblCreationTime.TabIndex = 7;
            // 
            // rtxtDescription
            // 
            this.rtxtDescription.Location = new System.Drawing.Point(192, 136);
            this.rtxtDescription.Name = "rtxtDescription";
            this.rtxtDescription.Size = new System.Drawing.Size(512, 99);
            this.rtxtDescription.TabIndex = 6;
            this.rtxtDescription.Text = "";
            // 
            // txtAuthor
            // 
            this.txtAuthor.Location = new System.Drawing.Point(192, 104);
            this.txtAuthor.Name = "txtAuthor";
            this.txtAuthor.Size = new System.Drawing.Size(512, 19);
            this.txtAuthor.TabIndex = 4;
            // 
            // txtPropertyName
            // 
            this.txtPropertyName.Location = new System.Drawing.Point(192, 72);
            this.txtPropertyName.Name = "txtPropertyName";
            this.txtPropertyName.Size = new System.Drawing.Size(512, 19);
            this.txtPropertyName.TabIndex = 2;
            // 
            // lblDescription
            // 
            this.lblDescription.AutoSize = true;
            this.lblDescription.Location = new System.Drawing.Point(48, 136);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(0, 12);
            this.lblDescription.TabIndex = 5;
            // 
            // lblAuthor
            // 
            this.lblAuthor.AutoSize = true;
            this.lblAuthor.Location = new System.Drawing.Point(48, 104);
            this.lblAuthor.Name = "lblAuthor";
            this.lblAuthor.Size = new System.Drawing.Size(0, 12);
            this.lblAuthor.TabIndex = 3;
            // 
            // lblPropertyName
            // 
            this.lblPropertyName.AutoSize = true;
            this.lblPropertyName.Location = new System.Drawing.Point(48, 72);
            this.lblPropertyName.Name = "lblPropertyName";
            this.lblPropertyName.Size = new System.Drawing.Size(0, 12);
            this.lblPropertyName.TabIndex = 1;
            // 
            // lblInfoTitle
            // 
            this.lblInfoTitle.AutoSize = true;
            this.lblInfoTitle.Location = new System.Drawing.Point(16, 16);
            this.lblInfoTitle.Name = "lblInfoTitle";
            this.lblInfoTitle.Size = new System.Drawing.Size(0, 12);
            this.lblInfoTitle.TabIndex = 0;
            // 
            // ListingForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnSavelisting);
            this.Controls.Add(this.rdoFortyFour);
            this.Controls.Add(this.rdoThirtyTwo);
            this.Controls.Add(this.lblSamplFrequency);
            this.Controls.Add(this.lblDateModifiedView);
            this.Controls.Add(this.lblDateModified);
            this.Controls.Add(this.btnTimeAcquisition);
            this.Controls.Add(this.txtCreationTime);
            this.Controls.Add(this.lblCreationTime);
            this.Controls.Add(this.rtxtDescription);
            this.Controls.Add(this.txtAuthor);
            this.Controls.Add(this.txtPropertyName);
            this.Controls.Add(this.lblDescription);
            this.Controls.Add(this.lblAuthor);
            this.Controls.Add(this.lblPropertyName);
            this.Controls.Add(this.lblInfoTitle);
            this.Name = "ListingForm";
            this.Size = new System.Drawing.Size(1104, 520);
            this.Load += new System.EventHandler(this.ListingForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion InitializeComponent

        /// <summary>
        /// Designer-created controls; each is assigned in InitializeComponent before the
        /// constructor calls InitialDisplay.
        /// </summary>
        private Label lblInfoTitle;
        private Label lblPropertyName;
        private Label lblAuthor;
        private Label lblDescription;
        private TextBox txtPropertyName;
        private TextBox txtAuthor;
        private RichTextBox rtxtDescription;
        private Label lblCreationTime;
        private TextBox txtCreationTime;
        private Button btnTimeAcquisition;
        private Label lblDateModified;
        private Label lblDateModifiedView;
        private Label lblSamplFrequency;
        private RadioButton rdoThirtyTwo;
        private RadioButton rdoFortyFour;
        private Button btnSavelisting;
        #endregion フィールド

        #region コンストラクタ

        /// <summary>
        /// 篇問入力プロパティを初期化する
        /// </summary>
        public ListingForm()
        {
            // 初期化処理の設定
            InitializeComponent();

            // 篇問入力の初期文字設定
            InitialDisplay();

            // 日本語の場合は、保存ボタンのサイズを可変させる
            if (Settings.Default.JP_LANG == ts.Language)
            {
                // Overrides the 160x30 size set in InitializeComponent; Japanese uses a narrower
                // 128-pixel button, and both variants are 25 pixels high.
                btnSavelisting.Size = new Size(128, 25);
            }
            else
            {
                btnSavelisting.Size = new Size(160, 25);
            }
        }
        #endregion コンストラクタ

        #region IToolBarPushButton メンバ
        /// <summary>
        /// インターフェース定義「IToolBarPushButton」
        /// 画面の初期表示を設定する。
        /// </summary>
        public override void InitialDisplay()
        {
            // 篇問入力の初期化
            this.lblInfoTitle.Text = String.Empty;
            this.lblPropertyName.Text = String.Empty;
            this.txtPropertyName.Text = String.Empty;
            // The creation-time limit of 16 matches "yyyy.MM.dd HH:mm" exactly: 4+1+2+1+2+1+2+1+2
            // characters.
            this.txtPropertyName.MaxLength = 256;
            this.lblAuthor.Text = String.Empty;
            this.txtAuthor.Text = String.Empty;
            this.txtAuthor.MaxLength = 256;
            this.lblDescription.Text = String.Empty;
            this.rtxtDescription.Text = String.Empty;
            this.rtxtDescription.MaxLength = 256;
            this.lblCreationTime.Text = String.Empty;
            this.txtCreationTime.Text = String.Empty;
            this.txtCreationTime.MaxLength = 16;
            this.lblDateModified.Text = String.Empty;
            this.lblDateModifiedView.Text = String.Empty;
            this.btnTimeAcquisition.Text = String.Empty;
            this.lblSamplFrequency.Text = String.Empty;
            // Until DispDataSet loads a record, 32 kHz is the default choice.
            this.rdoThirtyTwo.Checked = true;
            this.rdoFortyFour.Checked = false;
            this.btnSavelisting.Text = String.Empty;

            //ヘッダの設定
            this.lblInfoTitle.Width = 300;
            this.lblInfoTitle.Height = 20;
            // Header size is fixed at 300x20, so a long resource text may be clipped.
            this.lblInfoTitle.Text = Resource.INF_00186;
            this.lblInfoTitle.Font = new Font("Arial", 12, FontStyle.Bold);
            this.lblInfoTitle.ForeColor = Identification.COLOR_INFO;

            //項目の設定
            this.lblPropertyName.Text = Resource.INF_00035;
            this.lblAuthor.Text = Resource.INF_00036;
            this.lblDescription.Text = Resource.INF_00037;
            this.lblCreationTime.Text = Resource.INF_00038;
            this.lblDateModified.Text = Resource.INF_00040;
            this.btnTimeAcquisition.Text = Resource.INF_00039;
            this.lblSamplFrequency.Text = Resource.INF_00041;
            // Radio labels join the numeric rate to the unit text from resources.
            this.rdoThirtyTwo.Text = "32" + Resource.INF_00043;
            this.rdoFortyFour.Text = "44.1" + Resource.INF_00043;
            // The leading space separates the caption from the save icon drawn before the text.
            this.btnSavelisting.Text = " " + Resource.INF_00099;
        }
        #endregion IToolBarPushButton メンバ

        #region イベント

        #region ListingForm_Load
        /// <summary>
        /// 篇問入力プロパティページが呼ばれると発生するイベント
        /// </summary>
        /// <param name="sender">画面を呼び出したオブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void ListingForm_Load(Object sender, EventArgs e)
        {
            // 篇問情報を画面に表示する
            try
            {
                // Only "EXISTING" loads the stored record. Any other value keeps InitialDisplay's
                // empty fields, and this form then does not write the snapshot keys that CheckData
                // reads.
                String display = (String)context["DISPLAY"];
                if (display.Equals("EXISTING"))
                {
                    this.DispDataSet();
                }
            }
            catch
            {
                // Rethrows unchanged; no handling happens here.
                throw;
            }
        }
        #endregion  ListingForm_Load

        #region btnTimeAcquisition_Click

        /// <summary>
        ///作成時刻の取得ボタンが押されたときに処理する
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void btnTimeAcquisition_Click(Object sender, EventArgs e)
        {
            // Fills the box with the current local time in display format. The resulting
            // TextChanged finds ':' at index 13 and keeps the text as is.
            try
            {
                // 現在時刻
                DateTime nowTime = DateTime.Now;

                // 作成時刻の作成時刻のテキストボックスに現在時刻を表示する
                txtCreationTime.Text = nowTime.ToString("yyyy.MM.dd HH:mm");
            }
            catch
            {
                throw;
            }
        }
        #endregion btnTimeAcquisition_Click

        #region btnSavelisting_Click

        /// <summary>
        ///保存ボタンが押されたときに処理する
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void btnSavelisting_Click(Object sender, EventArgs e)
        {
            // 設定情報をファイルに出力する
            if (SaveCheck())
            {
                // Called without a folder path, so DataSave skips the EV file rewrite and the
                // folder switch.
                DataSave();
            }
        }
        #endregion btnSaveProject_Click

        #endregion イベント

        #region IDataSave メンバ

        /// <summary>
        /// 保存前の確認を行う
        /// </summary>
        /// <param name="option">true=保存確認メッセージを表示しない/false=表示する</param>
        /// <returns>保存を継続するか</returns>
        public override bool SaveCheck(bool option = false)
        {
            // Stays false unless the frequency step below sets it, so every early exit cancels the
            // save.
            Boolean ret = false;

            // 保存するか確認する
            if (!option)
            {
                // Passing option true skips this first confirmation; any result other than OK
                // cancels.
                using (ConfirmDialog saveDialog = new ConfirmDialog(Resource.MSG_00044, Resource.INF_00392, Resource.INF_00393, "", null))
                {
                    if (saveDialog.ShowDialog() != DialogResult.OK)
                    {
                        return ret;
                    }
                }
            }

            // 作成時刻
            DateTime create;
            // Suffix appended to the error messages to name the creation-time field.
            String evdate = "\n[ " + Resource.INF_00038 + " ]";

            // 作成時刻のテキストボックスに入力値が存在しない場合
            if (string.IsNullOrEmpty(txtCreationTime.Text))
            {
                using (Confirm1Dialog messDialog = new Confirm1Dialog(Resource.MSG_00125 + evdate, Resource.INF_00332))
                {
                    messDialog.ShowDialog();
                    return false;
                }
            }

            // Strips the separators so that only digits remain. The parse below needs exactly 12
            // of them; 11 digits, or text with a missing field, fail.
            String month = txtCreationTime.Text.Replace(".", "").Replace(":", "").Replace(" ", "");

            // 作成時刻のテキストボックスに入力された値が日時として正しくない場合
            if (!DateTime.TryParseExact(month, "yyyyMMddHHmm", null, DateTimeStyles.AssumeLocal, out create))
            {
                // The parsed value in create is not used; this step only validates the text before
                // DataSave parses it again with TimeTrim.
                using (Confirm1Dialog messDialog = new Confirm1Dialog(Resource.MSG_00112 + evdate, Resource.INF_00332))
                {
                    messDialog.ShowDialog();
                    return false;
                }
            }

            // 前回指定したサンプリング周波数と異なる場合は変更するか確認する
            if ((rdoFortyFour.Checked && !context["SamplingFrequency"].ToString().Equals("1"))
                || (!rdoFortyFour.Checked && !context["SamplingFrequency"].ToString().Equals("0")))
            {
                // The selection differs from the stored frequency ("1" for 44.1 kHz, "0" for 32
                // kHz). OK marks the change for DataSave and records it in the context; any other
                // answer leaves ret false and stops the save.
                using (ConfirmDialog confDialog = new ConfirmDialog(Resource.MSG_00042, Resource.INF_00392, Resource.INF_00393, "", null))
                {
                    if (confDialog.ShowDialog() == DialogResult.OK)
                    {
                        wordDelFlg = true;
                        ret = true;
                        //サンプリング周波数を手動で変更したことを知らせるフラグ
                        context["FlgChgSamplingFrequency"] = true;
                    }
                }
            }
            else
            {
                // The frequency is unchanged, so no extra prompt is needed.
                ret = true;
            }
            return ret;
        }

        /// <summary>
        /// 保存処理を行う
        /// </summary>
        /// <param name="folderPath">保存フォルダパス</param>
        public override void DataSave(String folderPath = null)
        {
            // Every step that throws, including a false return from a write turned into an
            // exception, lands in the catch at the end, which sets "flgFileNG" and shows one
            // error.
            try
            {
                // With a folder path, the EV file is first written to the current project folder
                // (with a trailing backslash). ProjectFolder then switches, so all later writes go
                // to the new folder.
                if (folderPath != null)
                {
                    // EVファイルを保存する
                    if (!ProjectFileControlManager.WriteFile(ToolSetting.instance.ProjectFolder + @"\"))
                    {
                        throw new Exception();
                    }
                    ToolSetting.instance.ProjectFolder = folderPath;
                }

                // A new record is built from the controls. TimeTrim throws on an invalid creation
                // time, which the callers rule out by validating first.
                ArticleInfo article = new ArticleInfo();
                article.ArticleName = txtPropertyName.Text;
                article.Auther = txtAuthor.Text;
                article.Explanation = rtxtDescription.Text;
                article.CreateDate = TimeTrim(txtCreationTime.Text);
                // An empty modified label means no record was ever displayed, so the existing
                // UpdateDate is kept.
                article.UpdateDate = String.IsNullOrEmpty(lblDateModifiedView.Text)
                    ? ProjectConfig.Instance.ArticleInfo.UpdateDate
                    : TimeTrim(lblDateModifiedView.Text);
                // サンプリング周波数がチェックボタン.
                if (rdoThirtyTwo.Checked)
                {
                    // サンプリング周波数が0（32kHz）
                    article.SamplingFrequency = CAN_PERIOD.MSEC32;
                }
                else
                {
                    // サンプリング周波数が1（44.1kHz）
                    article.SamplingFrequency = CAN_PERIOD.MSEC441;
                }
                // ダウンロード情報を更新
                article.DownloadDate = ProjectConfig.Instance.ArticleInfo.DownloadDate;
                // Replacing the shared record and calling DispDataSet refreshes both the controls
                // and the snapshot, so CheckData reports no change after a save.
                ProjectConfig.Instance.ArticleInfo = article;
                DispDataSet();

                //保存呼出→文章ファイルはリストといっしょに常にアップデートしています
                if (!ProjectFileControlManager.WriteArticle(ToolSetting.instance.ProjectFolder))
                {
                    // A failed article write aborts the save through the common catch.
                    throw new Exception();
                }

                //表示を更新
                lblDateModifiedView.Text = ProjectConfig.Instance.ArticleInfo.UpdateDate.ToString("yyyy.MM.dd HH:mm");

                // サンプリング周波数をチェックボタンの変更を判定.
                if (wordDelFlg)
                {
                    // 楽音の一時保存用の領域の確保
                    WordObject[] tempWordObject = new WordObject[32768];
                    // 楽音の一時保存
                    for (int index = 0; index < ProjectConfig.Instance.WordObject.Length; index++)
                    {
                        // The old word entries are copied first, because their folder and file
                        // names are needed after the reset to delete the files.
                        tempWordObject[index] = new WordObject();
                        tempWordObject[index].Clone(ProjectConfig.Instance.WordObject[index]);
                    }

                    // 発話の初期化
                    for (int i = 0; i < ProjectConfig.Instance.EvPrg.Length; i++)
                    {
                        // Each program slot is replaced with a fresh object; the emergency and
                        // repeat objects follow, and their StreamOutput is set false when the new
                        // rate is 44.1 kHz.
                        ProjectConfig.Instance.EvPrg[i] = new EvPrg();
                    }

                    // 緊急の初期化
                    ProjectConfig.Instance.EvPrgEmg = new EvPrgEmg();

                    // 聞き返しの初期化
                    ProjectConfig.Instance.EvPrgRem = new EvPrgRem();

                    // 聞き返しと緊急のストリーミング出力を初期化する（44.1k→32k）
                    if (article.SamplingFrequency == CAN_PERIOD.MSEC441)
                    {
                        // 緊急のストリーミング出力
                        ProjectConfig.Instance.EvPrgEmg.StreamOutput = false;
                        // 聞き返しのストリーミング出力
                        ProjectConfig.Instance.EvPrgRem.StreamOutput = false;
                    }

                    // 楽音の初期化
                    for (int index = 0; index < ProjectConfig.Instance.WordObject.Length; index++)
                    {
                        // Word slots are emptied last, after their names were saved in the
                        // temporary copy.
                        ProjectConfig.Instance.WordObject[index] = new WordObject();
                    }

                    // Flash内のプログラム保存Bank内を全てクリアする
                    if (!ProjectFileControlManager.DeleteAllPrg(ToolSetting.instance.ProjectFolder))
                    {
                        // If clearing fails, the method marks the failure and returns early.
                        // wordDelFlg stays true and none of the writes or deletions below run, so
                        // DispDataSave returns false.
                        context["flgFileNG"] = true;
                        // メッセージボックスを表示
                        using (Confirm1Dialog dialog = new Confirm1Dialog(Resource.MSG_00126, Resource.INF_00332))
                        {
                            dialog.ShowDialog();
                        }
                        return;
                    }

                    // Writes the emptied emergency, repeat and word data. With short-circuit
                    // evaluation the first failure skips the remaining writes and throws.
                    if (!ProjectFileControlManager.WriteEmg(ToolSetting.instance.ProjectFolder) ||//EVEMGフォルダの中のファイルを保存する
                         !ProjectFileControlManager.WriteRem(ToolSetting.instance.ProjectFolder) ||//EVREMフォルダの中のファイルを保存する
                         !ProjectFileControlManager.WriteWord(ToolSetting.instance.ProjectFolder))//EVWRDフォルダの中のファイルを保存する
                    {
                        throw new Exception();
                    }

                    // Each old entry with a file name maps to ProjectFolder + separator + last
                    // segment of Evdirectory + separator + Evwrd. Entries with an empty name are
                    // skipped.
                    for (int index = 0; index < ProjectConfig.Instance.WordObject.Length; index++)
                    {
                        // EVファイルのパス
                        if (!String.IsNullOrEmpty(tempWordObject[index].Evwrd))
                        {
                            // EVファイルのパス
                            String evpath = ToolSetting.instance.ProjectFolder + Path.DirectorySeparatorChar + Path.GetFileName(tempWordObject[index].Evdirectory) + Path.DirectorySeparatorChar + tempWordObject[index].Evwrd;
                            // Missing files are skipped rather than treated as errors.
                            if (File.Exists(evpath))
                            {
                                File.Delete(evpath);
                            }

                            // EVフォルダのパス
                            String evDir = ToolSetting.instance.ProjectFolder + Path.DirectorySeparatorChar + Path.GetFileName(tempWordObject[index].Evdirectory);
                            if (Directory.Exists(evDir))
                            {
                                // ファイル数を取得
                                String[] evlist = Directory.GetFileSystemEntries(evDir);
                                // The folder is removed only when nothing is left in it, so
                                // folders that still hold other entries stay.
                                if (evlist.Length == 0)
                                {
                                    Directory.Delete(evDir);
                                }
                            }
                        }
                    }
                    // EVEMGフォルダ内のevemg.wavを削除.
                    String path = Path.Combine(ToolSetting.instance.ProjectFolder, "EVEMG", "evemg.wav");
                    // The emergency sound file is removed separately, because it is not tracked by
                    // any word entry.
                    if (File.Exists(path))
                    {
                        File.Delete(path);
                    }

                    // Cleared only after the whole reset succeeded.
                    wordDelFlg = false;
                }
                // Marks the save as good; a missing-music warning below does not change this.
                context["flgFileNG"] = false;

                // プログラムファイルに、楽曲データの情報が存在しているかチェックする
                if (!ProjectFileControlManager.CheckEvFile(ToolSetting.instance.ProjectFolder + @"\"))
                {
                    // メッセージを表示する
                    using (Confirm1Dialog dialog = new Confirm1Dialog(Resource.MSG_00012, Resource.INF_00332))
                    {
                        // This warning is informational: DataSave still finishes as a success.
                        dialog.ShowDialog();
                    }
                }
            }
            catch
            {
                // Failures are not rethrown; callers learn of them only through this flag.
                context["flgFileNG"] = true;

                // メッセージを表示する
                using (Confirm1Dialog dialog = new Confirm1Dialog(Resource.MSG_00124, Resource.INF_00332))
                {
                    dialog.ShowDialog();
                }
            }
        }

        /// <summary>
        /// データ変更チェック
        /// </summary>
        /// <param name="option">true=無条件で保存するか/false=変更されているか</param>
        /// <param name="ngPopup">NGの場合ポップアップを表示するか</param>
        /// <returns>保存を継続するか</returns>
        public override bool DispDataSave(bool option = false, bool ngPopup = false)
        {
            // 楽音ファイルの状態がNGの場合は保存をさせない
            if (context["flgFileNG"].ToString() == "True")
            {
                // A failed earlier save blocks leaving the page. The flag holds a bool, whose
                // string form is "True".
                using (Confirm1Dialog dialog = new Confirm1Dialog(Resource.MSG_00128, Resource.INF_00332))
                {
                    dialog.ShowDialog();
                    return false;
                }
            }

            // CheckData returns true when something differs; unchanged data falls through to
            // return true.
            if (CheckData())
            {
                // チェックしていた項目を確認する
                using (Confirm3Dialog dialog = new Confirm3Dialog(Resource.MSG_00019, Resource.INF_00392,
                                                    Resource.INF_00393, Resource.INF_00095))
                {
                    // Yes saves, No discards the edits, and any other answer cancels and keeps the
                    // page.
                    DialogResult result = dialog.ShowDialog();
                    if (result == DialogResult.Yes)
                    {
                        // 作成時刻
                        string evdate;
                        // The initial value is overwritten by TryParseExact; create only serves
                        // validation.
                        DateTime create = DateTime.Now;

                        evdate = "\n[ " + Resource.INF_00038 + " ]";

                        // 作成時刻のテキストボックスに入力値が存在しない場合
                        if (string.IsNullOrEmpty(txtCreationTime.Text))
                        {
                            // Same validation as SaveCheck, but without its first save
                            // confirmation, since this dialog already asked.
                            using (Confirm1Dialog messDialog = new Confirm1Dialog(Resource.MSG_00125 + evdate, Resource.INF_00332))
                            {
                                messDialog.ShowDialog();
                                return false;
                            }
                        }

                        String month = txtCreationTime.Text.Replace(".", "").Replace(":", "").Replace(" ", "");

                        // 作成時刻のテキストボックスに入力された値が日時として正しくない場合
                        if (!DateTime.TryParseExact(month, "yyyyMMddHHmm", null, DateTimeStyles.AssumeLocal, out create))
                        {
                            using (Confirm1Dialog messDialog = new Confirm1Dialog(Resource.MSG_00112 + evdate, Resource.INF_00332))
                            {
                                messDialog.ShowDialog();
                                return false;
                            }

                        }

                        // チェックボタンの変更を行うか確認する
                        Boolean ret = false;

                        // 44.1kHzが選択されていて前回指定したサンプリング周波数と異なる.
                        // または32kHzが選択されていて前回指定したサンプリング周波数と異なる.
                        if ((rdoFortyFour.Checked && !context["SamplingFrequency"].ToString().Equals("1"))
                            || (!rdoFortyFour.Checked && !context["SamplingFrequency"].ToString().Equals("0")))
                        {
                            // サンプリング周波数を変更するか確認する.
                            using (ConfirmDialog confDialog = new ConfirmDialog(Resource.MSG_00042, Resource.INF_00392, Resource.INF_00393, "", null))
                            {
                                // Confirming also marks the change for DataSave; declining leaves
                                // ret false and nothing is saved.
                                if (confDialog.ShowDialog() == DialogResult.OK)
                                {
                                    wordDelFlg = true;
                                    ret = true;
                                    //サンプリング周波数を手動で変更したことを知らせるフラグ
                                    context["FlgChgSamplingFrequency"] = true;
                                }
                            }
                        }
                        else
                        {
                            ret = true;
                        }

                        // OKが押された場合.
                        if (ret)
                        {
                            // ファイルデータを保存する
                            this.DataSave();
                            // DataSave reports failure only through the context flag, so the flag
                            // decides the result.
                            if (context["flgFileNG"].ToString() == "True")
                            {
                                return false;
                            }
                            return true;
                        }
                        return false;
                    }
                    else if (result == DialogResult.No)
                    {
                        // テキストボックスの値を設定ファイル中の値に戻す
                        DispDataSet();
                        // Reloading from the stored record throws away the edits and resets the
                        // snapshot, and the caller may proceed.
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        #region txtCreationTime_KeyPress
        /// <summary>
        ///作成時刻テキストボックスのキーを押したとき発生するイベント処理
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">作成時刻テキストボックスのキー押下時イベント引数を定義する</param>
        private void txtCreationTime_KeyPress(Object sender, KeyPressEventArgs e)
        {
            // Only digits, backspace, '.' and ':' may be typed. Space is suppressed because
            // FormatConversion inserts it.
            if (('0' > e.KeyChar) || ('9' < e.KeyChar))
            {
                //Back Space チェック
                if ((e.KeyChar != '\b') && (e.KeyChar != '.') && (e.KeyChar != ':'))
                {
                    // Marking the key handled keeps the character out of the box.
                    e.Handled = true;
                }
            }
        }
        #endregion txtCreationTime_KeyPress

        #region txtCreationTime_KeyDown
        /// <summary>
        /// txtCreationTimeのキーが押された時のイベント
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">txtCreationTimeのキー押下時イベント引数を定義する</param>
        private void txtCreationTime_KeyDown(object sender, KeyEventArgs e)
        {
            // Delete produces no KeyPress character, so it is handled here: the text is
            // reformatted and the caret is put back at its offset.
            if (e.KeyCode == Keys.Delete)
            {
                // Taken before Text is replaced, because assigning Text moves the caret.
                int position = this.CursorPosition();
                this.txtCreationTime.Text = this.FormatConversion();
                this.txtCreationTime.Select(position, 0);
            }
        }
        #endregion  txtCreationTime_KeyDown

        #region txtCreationTime_Leave
        /// <summary>
        ///作成時刻テキストボックスからフォーカスが外れたとき発生するイベント処理
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void txtCreationTime_Leave(object sender, EventArgs e)
        {
            try
            {
                // An empty box is left alone.
                if (txtCreationTime.Text != "")
                {
                    String time = txtCreationTime.Text.Replace(".", "").Replace(":", "").Replace(" ", "");

                    // Only a complete 12-digit entry is rebuilt; partial entries keep whatever
                    // FormatConversion produced.
                    if (time.Length == 12)
                    {
                        // Digit ranges 0-4, 4-6, 6-8, 8-10 and 10-12 become year, month, day, hour
                        // and minute.
                        txtCreationTime.Text = time.Substring(0, 4) + "."
                                                + time.Substring(4, 2) + "."
                                                + time.Substring(6, 2) + " "
                                                + time.Substring(8, 2) + ":"
                                                + time.Substring(10, 2);
                    }
                }
            }
            catch
            {
                throw;
            }
        }
        #endregion txtCreationTime_Leave

        #region txtCreationTime_TextChanged

        /// <summary>
        /// txtCreationTimeの値が変更された時発生するイベント
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void txtCreationTime_TextChanged(Object sender, EventArgs e)
        {
            try
            {
                // The returned offset is discarded here; the caret is moved to the end below.
                CursorPosition();
                this.txtCreationTime.Text = this.FormatConversion();
                // After every change the caret goes to the end, so edits in the middle continue
                // from the end of the text.
                this.txtCreationTime.Select(txtCreationTime.Text.Length, 0);
            }
            catch 
            {
                throw;
            }
        }
        #endregion  txtCreationTime_TextChanged

        #region CursorPosition
        /// <summary>
        ///  現在のカーソル位置
        /// </summary>
        /// <returns>カーソルの位置</returns>
        private int CursorPosition()
        {
            try
            {
                // Returns the caret's offset within its line. A single-line box holds no '\n', so
                // the result equals SelectionStart.
                string txtStr = txtCreationTime.Text;
                int position = txtCreationTime.SelectionStart;

                int p = 1;
                int sp = 0;
                int rp = 0;

                // Each newline before the caret moves the line start sp past it.
                while ((rp = txtStr.IndexOf('\n', sp)) > -1
                   && rp < position)
                {
                    sp = rp + 1;
                    p++;
                }
                int tes = position - sp;
                return tes;
            }
            catch
            {
                throw;
            }
        }
        #endregion  CursorPosition

        #region FormatConversion
        /// <summary>
        ///Date/時刻テキストボックスのフォーマット変換する
        /// </summary>
        /// <returns>フォーマットを修正した文字列</returns>
        private String FormatConversion()
        {
            try
            {
                String txtDate = txtCreationTime.Text;
                // buffDate keeps only the digits, while txtDate keeps the separators so their
                // positions can be checked.
                String buffDate = txtCreationTime.Text.Replace(".", "").Replace(":", "").Replace(" ", "");

                int txtLength = buffDate.Length;

                String result = String.Empty;

                // "."の位置
                int period = txtDate.IndexOf(".");
                // Each search starts one past the previous hit. A miss (-1) makes the next search
                // start at 0.
                int year = txtDate.IndexOf(".", period + 1);
                int dt = txtDate.IndexOf(" ", year + 1);
                int time = txtDate.IndexOf(":", dt + 1);

                // Each digit-count band checks the separator the text needs at that length: ':' at
                // 13 for 11+ digits, ' ' at 10 for 9+, the second '.' at 7 for 7+, the first '.'
                // at 4 for 5+. A misplaced separator triggers a full rebuild.
                if (txtLength >= 11)
                {
                    if (time != 13)
                    {
                        result = ConvertTime(buffDate);
                    }
                    else
                    {
                        result = txtDate;
                    }
                }
                else if (txtLength >= 9)
                {
                    if (dt != 10)
                    {
                        result = ConvertTime(buffDate);
                    }
                    else
                    {
                        result = txtDate;
                    }
                }
                else if (txtLength >= 7)
                {
                    if (year != 7)
                    {
                        result = ConvertTime(buffDate);
                    }
                    else
                    {
                        result = txtDate;
                    }
                }
                else if (txtLength >= 5)
                {
                    if (period != 4)
                    {
                        // Typing "12345" gives period -1, so the digits are rebuilt into "1234.5".
                        result = ConvertTime(buffDate);
                    }
                    else
                    {
                        result = txtDate;
                    }
                }
                else
                {
                    // Fewer than 5 digits need no separator yet, so the text is returned as typed.
                    result = txtDate;
                }
                return result;
            }
            catch 
            {
                throw;
            }
        }
        #endregion  FormatConversion

        #region ConvertTime
        /// <summary>
        ///時刻を変換する
        /// </summary>
        /// <param name="time">テキストボックスのデータ</param>
        /// <returns>時刻</returns>
        private String ConvertTime(string time)
        {
            try
            {
                String date = String.Empty;
                // Walks the digits and inserts a separator before index 4 and 6 ('.'), 8 (' ') and
                // 10 (':'). For example, "123456789" becomes "1234.56.78 9".
                for (int i = 0; i < time.Length; i++)
                {
                    string timeValue = time.Substring(i, 1);

                    if (i == 4 || i == 6)
                    {
                        date = date + ".";
                    }
                    else if (i == 8)
                    {
                        date = date + " ";
                    }
                    else if (i == 10)
                    {
                        date = date + ":";
                    }
                    date = date + timeValue;
                }
                return date;
            }
            catch
            {
                throw;
            }
        }
        #endregion ConvertTime

        #region TimeTrim
        /// <summary>
        /// フォーマット変換文字をDateに変換
        /// </summary>
        /// <param name="txtTime">時刻フォーマット</param>
        /// <returns>日付</returns>
        private DateTime TimeTrim(String txtTime)
        {
            // Accepts the display layout or bare digits. ParseExact throws FormatException unless
            // exactly "yyyyMMddHHmm" remains, using the current culture because the provider is
            // null.
            String buff = txtTime.Replace(".", "").Replace(":", "").Replace(" ", "");

            return DateTime.ParseExact(buff, "yyyyMMddHHmm", null);
        }
        #endregion TimeTrim

        /// <summary>
        /// 篇問情報を表示する
        /// </summary>
        /// <param name="option">true=情報を再度読み込んでから表示/false=再読み込みを行わない</param>
        public override void DispDataSet(Boolean option = false)
        {
            // Invokeが必要か判定
            if (InvokeRequired)
            {
                // デリゲートを作成
                var d = new Action<Boolean>(DispDataSet);
                // 呼び出し
                Invoke(d, new Object[] { option });
                // Called from another thread, the method re-runs itself on the UI thread through
                // Invoke and stops here.
                return;
            }

            try
            {
                // Each field goes to its control and is also stored as a snapshot key. CheckData
                // and the frequency checks compare against these keys.
                ArticleInfo article = ProjectConfig.Instance.ArticleInfo;
                txtPropertyName.Text = article.ArticleName;
                if (context.Contains("ArticleName"))
                {
                    context.Remove("ArticleName");
                }
                context["ArticleName"] = article.ArticleName;

                txtAuthor.Text = article.Auther;
                if (context.Contains("Auther"))
                {
                    context.Remove("Auther");
                }
                context["Auther"] = article.Auther;

                rtxtDescription.Text = article.Explanation;
                if (context.Contains("Explanation"))
                {
                    context.Remove("Explanation");
                }
                context["Explanation"] = article.Explanation;

                // Setting this text raises TextChanged, which keeps it unchanged because ':' is at
                // index 13.
                txtCreationTime.Text = article.CreateDate.ToString("yyyy.MM.dd HH:mm");
                if (context.Contains("CreateDate"))
                {
                    context.Remove("CreateDate");
                }
                context["CreateDate"] = article.CreateDate;

                lblDateModifiedView.Text = article.UpdateDate.ToString("yyyy.MM.dd HH:mm");
                if (context.Contains("UpdateDate"))
                {
                    context.Remove("UpdateDate");
                }
                context["UpdateDate"] = article.UpdateDate;
                if (context.Contains("SamplingFrequency"))
                {
                    context.Remove("SamplingFrequency");
                }
                // The stored raw value is what SaveCheck, DispDataSave and CheckData turn into a
                // string and compare with "1" or "0".
                context["SamplingFrequency"] = article.SamplingFrequency;
                // Any value other than MSEC441 selects 32 kHz.
                if (!article.SamplingFrequency.Equals(CAN_PERIOD.MSEC441))
                {
                    // 32kHzを選択
                    rdoThirtyTwo.Checked = true;
                    rdoFortyFour.Checked = false;
                }
                else
                {
                    // 44.1kHzを選択
                    rdoThirtyTwo.Checked = false;
                    rdoFortyFour.Checked = true;
                }
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// テキストボックスのデータ比較
        /// </summary>
        /// <returns>変更されている場合はtrue</returns>
        public override bool CheckData()
        {
            // ret means "unchanged", and each later check runs only while it still holds. The
            // method returns the negation, so true means the user changed something.
            bool ret = true;
            if (!txtPropertyName.Text.Equals(context["ArticleName"]))
            {
                ret = false;
            }
            if (ret && !txtAuthor.Text.Equals(context["Auther"]))
            {
                ret = false;
            }
            if (ret && !rtxtDescription.Text.Equals(context["Explanation"]))
            {
                ret = false;
            }
            // Relies on the snapshot written by DispDataSet; the creation time is compared in
            // display format.
            if (ret && !txtCreationTime.Text.Equals(((DateTime)context["CreateDate"]).ToString("yyyy.MM.dd HH:mm")))
            {
                ret = false;
            }
            // The else branch also runs when an earlier field already differs. Setting ret false
            // again there cannot change the result.
            if (ret && rdoFortyFour.Checked)
            {
                if (!context["SamplingFrequency"].ToString().Equals("1"))
                {
                    ret = false;
                }
            }
            else if (!context["SamplingFrequency"].ToString().Equals("0"))
            {
                ret = false;
            }
            return (!ret);
        }
        #endregion IDataSave メンバ
    }
}
