/*
 * Shows a fixed-size startup notice and lets the user turn it off for later runs. The constructor
 * makes sure the per-user application data folder exists, builds the controls and then blanks
 * their texts; StartUpDlg_Load fills in the title, body and button texts from language resources
 * when the form is shown. When OK is pressed with the check box ticked, the tool setting flag is
 * set to "true" and saved as a small initconfig.xml under a config subfolder. After that the form
 * disposes itself, whether or not the box was ticked.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using EV700Manager.Language;
using EV700Manager.Common;
using EV700Manager.UI;
using System.Xml;
using System.IO;
using EV700Manager.DataManagementUnit;

namespace EV700Manager.UI
{
    public partial class StartUpDlg : Form
    {

        #region コンストラクタ
        /// -------------------------------------------------------------
        /// <summary>
        ///      コンストラクタ </summary>
        //-------------------------------------------------------------- 
        public StartUpDlg()
        {
            // The per-user application data folder must exist before anything is written under it;
            // CreateDirectory also creates any missing parent folders.
            if (!Directory.Exists(Identification.USER_APPDATA))
            {
                Directory.CreateDirectory(Identification.USER_APPDATA);
            }
            // InitializeComponent must run first because it creates the controls that
            // InitialDisplay writes to; the texts blanked there are set again by StartUpDlg_Load
            // when the form loads, while the check box text is set only in InitialDisplay.
            InitializeComponent();
            InitialDisplay();
        }
        #endregion

        #region リソース表示用関数
        /// -------------------------------------------------------------
        /// <summary>
        ///      画面文字列初期化処理 </summary>
        //-------------------------------------------------------------- 
        private void StartUpDlg_Load(object sender, EventArgs e)
        {
            lblInfoTitle.Width = 300;
            lblInfoTitle.Height = 20;

            lblInfoTitle.Text = Resource.INF_00295;
            lblInfoTitle.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            lblInfoTitle.ForeColor = Identification.COLOR_INFO;

            lblDetail.Width = 400;
            lblDetail.Height = 300;
            // With AutoSize off, the label keeps its 400 by 300 box and wraps long text inside it
            // instead of growing to fit.
            lblDetail.AutoSize = false;

            lblDetail.Font = new System.Drawing.Font("Arial", 12F);

            StringBuilder sb = new StringBuilder();

            sb.AppendLine(Resource.INF_00508);
            // AppendLine already ends the first resource line, so this extra newline leaves one
            // blank line before the two lines that follow.
            sb.Append(Environment.NewLine);
            sb.AppendLine(Resource.INF_00296);
            sb.AppendLine(Resource.INF_00297);
            lblDetail.Text = sb.ToString();

            btnOk.Text = Resource.INF_00299;
        }
        #endregion

        #region 初期表示内容
        /// -------------------------------------------------------------
        /// <summary>
        ///      初期表示内容 </summary>
        //-------------------------------------------------------------- 
        private void InitialDisplay()
        {
            this.Text = string.Empty;
            this.lblInfoTitle.Text = string.Empty;
            this.lblDetail.Text = string.Empty;
            this.btnOk.Text = string.Empty;

            this.chkNotDispStartDlg.Text = Resource.INF_00298;

            MaximizeBox = false;
            MinimizeBox = false;
            FormBorderStyle = FormBorderStyle.FixedSingle;
            StartPosition = FormStartPosition.CenterScreen;
        }
        #endregion

        #region ボタンOK押下処理
        /// -------------------------------------------------------------
        /// <summary>
        ///      ボタンOK押下時処理 </summary>
        /// <param name="sender">
        ///      sender </param>
        /// <param name="e">
        ///      e </param>
        //-------------------------------------------------------------- 
        private void btnOk_Click(object sender, EventArgs e)
        {
            // When the box is unchecked, no file is written and the dialog only closes.
            if (chkNotDispStartDlg.Checked)
            {
                ToolSetting.instance.Startpopup = "true";
                string initPath = Identification.USER_APPDATA + System.IO.Path.DirectorySeparatorChar + "config" + System.IO.Path.DirectorySeparatorChar + "initconfig.xml";
                // 格納フォルダがなかったら格納フォルダを作成します。
                if (!Directory.Exists(Identification.USER_APPDATA + Path.DirectorySeparatorChar + "config"))
                {
                    Directory.CreateDirectory(Identification.USER_APPDATA + Path.DirectorySeparatorChar + "config");
                }

                string value = "";

                // XMLドキュメント、XML宣言、ルート要素を作成します。
                XmlElement elm = null;
                // A new document is built on every press, so Save replaces any existing file as a
                // whole; the result is an INITCONFIG root holding one STARTPOPUP element whose
                // text is true.
                XmlDocument document = new XmlDocument();
                XmlDeclaration dec = document.CreateXmlDeclaration("1.0", "utf-8", null);
                XmlElement root = document.CreateElement("INITCONFIG");

                /* XMLドキュメント、XML宣言、ルート要素作成 */
                document.AppendChild(dec);
                document.AppendChild(root);

                /* 開始ダイアログ表示フラグ */
                elm = document.CreateElement("STARTPOPUP");
                value = ToolSetting.instance.Startpopup;
                elm.InnerText = value;
                root.AppendChild(elm);

                document.Save(initPath);
            }

            // Runs on both paths, closing and releasing the dialog; its controls cannot be used
            // after this.
            this.Dispose();
        }
        #endregion

    }
}
