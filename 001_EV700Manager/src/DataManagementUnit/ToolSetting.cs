/*
 * Keeps folder, language and start-up popup settings in one shared object reached through
 * instance. Setting CurrentFolder or ProjectFolder also overwrites pro_curFolder, so Pro_CurFolder
 * returns whichever of the two was set last.
 */
namespace EV700Manager.DataManagementUnit
{
    public class ToolSetting
    {
        #region Static member

        /// <summary>
        /// シングルトンパターンで生成するためのインスタンス保持用フィールド。
        /// </summary>
        public static ToolSetting instance = new ToolSetting();

        #endregion


        #region Private member
        /// <summary>
        /// カレントフォルダ
        /// </summary>
        private string currentFolder;

        /// <summary>
        /// 保存先フォルダ（プロジェクト名を含む）
        /// </summary>
        private string projectFolder;

        /// <summary>
        /// projectFolderのコピー（編集可）
        /// </summary>
        private string pro_curFolder;

        /// <summary>
        /// 言語
        /// </summary>
        private string language;

        /// <summary>
        /// 起動時の選択状態ポップアップ
        /// </summary>
        string startpopup = "";

        #endregion Private member

        #region Construct

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ToolSetting()
        {
            // The constructor is public, so objects other than instance can be created; each
            // starts with the empty strings from Initialize.
            this.Initialize();
        }

        /// <summary>
        /// 初期化処理
        /// </summary>
        public void Initialize()
        {
            // Clears only the current folder, project folder and language; pro_curFolder and
            // startpopup keep their values.
            this.currentFolder = "";
            this.projectFolder = "";
            this.language = "";
        }

        #endregion Construct

        #region Public member

        /// <summary>
        /// カレントフォルダ（プロジェクト名は含まない）
        /// </summary>
        public string CurrentFolder
        {
            set
            {
                this.pro_curFolder = value;
                this.currentFolder = value;
            }
            get { return this.currentFolder; }
        }

        /// <summary>
        /// 保存先フォルダ（プロジェクト名を含む）
        /// </summary>
        public string ProjectFolder
        {
            set
            {
                this.pro_curFolder = value;
                this.projectFolder = value;
            }
            get { return this.projectFolder; }
        }

        /// <summary>
        /// 編集可能な保存先フォルダ（プロジェクト名を含む）
        /// </summary>
        public string Pro_CurFolder
        {
            // Read-only; changed only through the CurrentFolder and ProjectFolder setters, and
            // null until one of them runs.
            get { return this.pro_curFolder; }
        }

        /// <summary>
        /// 言語
        /// </summary>
        public string Language
        {
            set { this.language = value; }
            get { return this.language; }
        }

        public string Startpopup
        {
            set { this.startpopup = value; }
            get { return this.startpopup; }
        }

        #endregion

    }
}
