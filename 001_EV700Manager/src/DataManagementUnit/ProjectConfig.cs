/*
 * Gathers all data of one project: article information, 32768 word voice objects, 256 programs,
 * one emergency program and one automatic-play program, with a static Instance the rest of the
 * code can share. Initialize builds every element. Clone refills the existing objects from another
 * ProjectConfig by calling each part's own Clone, so references held to the parts stay valid and
 * see the new values.
 */
namespace EV700Manager.DataManagementUnit
{
    public class ProjectConfig
    {
        //==========================================
        //〔クラス概要〕
        //・プロジェクト全体の情報を保持するクラス。
        //==========================================
        //-----------
        // インスタンス
        //-----------
        public static ProjectConfig Instance = new ProjectConfig();

        //-----------
        // メンバ変数
        //-----------
        private ArticleInfo articleInfo;            // 記事情報
        private WordObject[] wordObject;            // 単語音声
        private EvPrg[] evPrg;                      // プログラム
        private EvPrgEmg evPrgEmg;                  // 緊急プログラム
        private EvPrgRem evPrgRem;                  // 自動再生プログラム

        //=========================
        // コンストラクタ
        //=========================
        //-----------------------
        // システム
        //-----------------------
        public ProjectConfig()
        {
            Initialize();
        }

        //-----------------------
        // 初期化
        //-----------------------
        public void Initialize()
        {
            articleInfo = new ArticleInfo();
            // Each of the 32768 slots gets its own WordObject, and each of the 256 program slots
            // its own EvPrg. That lets Clone call Clone on every element without null checks.
            wordObject = new WordObject[32768];
            for (int i = 0; i < this.WordObject.Length; i++)
            {
                wordObject[i] = new WordObject();
            }
            evPrg = new EvPrg[256];
            for (int i = 0; i < evPrg.Length; i++)
            {
                evPrg[i] = new EvPrg();
            }
            evPrgEmg = new EvPrgEmg();
            evPrgRem = new EvPrgRem();
        }

        //=========================
        // プロパティ
        //=========================
        public ArticleInfo ArticleInfo
        {
            get { return articleInfo; }
            set { articleInfo = value; }
        }

        public WordObject[] WordObject
        {
            get { return wordObject; }
            set { wordObject = value; }
        }

        public EvPrg[] EvPrg
        {
            get { return evPrg; }
            set { evPrg = value; }
        }

        public EvPrgEmg EvPrgEmg
        {
            get { return evPrgEmg; }
            set { evPrgEmg = value; }
        }

        public EvPrgRem EvPrgRem
        {
            get { return evPrgRem; }
            set { evPrgRem = value; }
        }

        //==============================
        // コピー生成(ディープコピー)
        //==============================
        public void Clone(ProjectConfig src)
        {
            this.articleInfo.Clone(src.ArticleInfo);
            // Both loops use this object's array lengths, so the source arrays must be at least as
            // long. After a default Initialize on both sides they hold 32768 and 256 entries.
            for (int i = 0; i < wordObject.Length; i++)
            {
                this.wordObject[i].Clone(src.WordObject[i]);
            }
            for (int i = 0; i < evPrg.Length; i++)
            {
                this.evPrg[i].Clone(src.EvPrg[i]);
            }
            this.evPrgEmg.Clone(src.EvPrgEmg);
            this.evPrgRem.Clone(src.EvPrgRem);
        }
    }
}
