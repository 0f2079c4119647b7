/*
 * Holds the descriptive data of one article: its name, author, description, creation, update and
 * download dates, a sampling-frequency code and a set of busy-output flags. The constructor calls
 * Initialize to set every field to its default. Clone copies another instance's values into this
 * one field by field, so an existing object can be refilled while other code keeps its reference
 * to it.
 */
using System;

namespace EV700Manager.DataManagementUnit
{
    public class ArticleInfo
    {
        //==========================================
        //〔クラス概要〕
        //・記事情報の情報を保持するクラス。
        //==========================================
        //-----------
        // メンバ変数
        //-----------
        //--- ファイル先頭部(0x0000)
        private string articleName;         // 記事名(10 bytes)
        private string auther;              // 作成者(40 bytes)
        private string explanation;         // 記事説明(200 bytes)
        private DateTime createDate;        // 記事作成日(8 bytes)
        private DateTime updateDate;        // 記事更新日(8 bytes)
        private DateTime downloadDate;      // ダウンロード日(8 bytes)
        private int samplingFrequency;      // ソースサンプリング周波数(4 bytes)
        /// <summary>
        /// One flag per busy output. Initialize creates it with 8 entries, all false.
        /// </summary>
        private bool[] busyOut;             // ビジー信号出力
        //=========================
        // コンストラクタ
        //=========================
        //-----------------------
        // システム
        //-----------------------
        public ArticleInfo()
        {
            Initialize();
        }

        //-----------------------
        // 初期化
        //-----------------------
        public void Initialize()
        {
            //--- ファイル先頭部(0x0000)
            articleName = "";                       // 記事名(10 bytes)
            auther = "";                            // 作成者(40 bytes)
            explanation = "";                       // 記事説明(200 bytes)
            // Creation and update dates are both stamped with the current time when Initialize
            // runs, so each reset gives new stamps. The download date instead starts at
            // DateTime.MinValue rather than a current time.
            createDate = System.DateTime.Now;       // 記事作成日(8 bytes)
            updateDate = System.DateTime.Now;       // 記事更新日(8 bytes)
            downloadDate = DateTime.MinValue;        // ダウンロード日(8 bytes)
            // Holds a code rather than a frequency in hertz. The default 1 is the value the
            // trailing comment links to 48 kHz.
            samplingFrequency = 1;                  // ソースサンプリング周波数(48KHz)(4 bytes)
            busyOut = new bool[8];                  // ビジー信号出力
        }

        //=========================
        // プロパティ
        //=========================
        public string ArticleName
        {
            get { return articleName; }
            set { articleName = value; }
        }

        public string Auther
        {
            get { return auther; }
            set { auther = value; }
        }

        public string Explanation
        {
            get { return explanation; }
            set { explanation = value; }
        }

        public DateTime CreateDate
        {
            get { return createDate; }
            set { createDate = value; }
        }

        public DateTime UpdateDate
        {
            get { return updateDate; }
            set { updateDate = value; }
        }

        public DateTime DownloadDate
        {
            get { return downloadDate; }
            set { downloadDate = value; }
        }

        public int SamplingFrequency
        {
            get { return samplingFrequency; }
            set { samplingFrequency = value; }
        }

        /// <summary>
        /// The setter accepts an array of any length, which sets the length that Clone loops over.
        /// </summary>
        public bool[] BusyOut
        {
            get { return busyOut; }
            set { busyOut = value; }
        }

        //==============================
        // コピー生成(ディープコピー)
        //==============================
        public void Clone(ArticleInfo src)
        {
            this.ArticleName = src.ArticleName;
            this.Auther = src.Auther;
            this.Explanation = src.Explanation;
            this.CreateDate = src.CreateDate;
            this.UpdateDate = src.UpdateDate;
            this.downloadDate = src.downloadDate;
            this.SamplingFrequency = src.SamplingFrequency;
            // The loop runs over this instance's array length, so src.BusyOut must have at least
            // that many elements or indexing throws. Elements are copied one by one into the
            // existing array, so the two objects do not share one array afterwards.
            for (int i = 0; i < this.busyOut.Length; i++)
            {
                this.BusyOut[i] = src.BusyOut[i];
            }
        }
    }
}
