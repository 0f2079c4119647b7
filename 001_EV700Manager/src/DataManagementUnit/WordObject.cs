/*
 * Holds one word (wrd) entry: its file comment, message text and folder name, plus its play time
 * and a flag for whether it has been assigned to playback, with a reset to empty defaults and a
 * member-by-member copy from another instance.
 */
using System;

namespace EV700Manager.DataManagementUnit
{
    /// <summary>
    /// 用語(wrd)オブジェクトクラス
    /// </summary>
    public class WordObject
    {
        private string evCmt;           //ファイルコメントを格納
        private string evWrd;           //用語メッセージを格納
        private string evDirectory;     //格納フォルダ名を格納
        private TimeSpan playTime;      //再生時間を格納
        private bool usedFlg;           //再生割当済みフラグ

        /// <summary>
        /// 用語(wrd)オブジェクトのコンストラクタ
        /// 初期化処理を実施
        /// </summary>
        public WordObject()
        {
            // Running Initialize here means the strings start as empty rather than null, and the
            // play time starts at zero.
            Initialize();
        }

        /// <summary>
        /// 当クラスの初期化メソッド
        /// </summary>
        public void Initialize()
        {
            // Initialize can also be called later to reset an existing instance to the same
            // defaults.
            evCmt = "";
            evWrd = "";
            evDirectory = "";
            playTime = new TimeSpan(0, 0, 0);
            usedFlg = false;
        }

        /// <summary>
        /// [設定項目]ファイルコメント
        /// </summary>
        public string EvCmt
        {
            get
            {
                return evCmt;
            }

            // The value is stored as given, null included, with no checks.
            set
            {
                evCmt = value;
            }
        }

        /// <summary>
        /// [設定項目]用語メッセージ
        /// </summary>
        public string Evwrd
        {
            get
            {
                return evWrd;
            }

            set
            {
                evWrd = value;
            }
        }

        /// <summary>
        /// [設定項目]格納フォルダ名
        /// </summary>
        public string Evdirectory
        {
            get
            {
                return evDirectory;
            }

            set
            {
                evDirectory = value;
            }
        }

        /// <summary>
        /// [取得データ]再生時間
        /// </summary>
        public TimeSpan Playtime
        {
            get
            {
                return playTime;
            }

            set
            {
                playTime = value;
            }
        }

        /// <summary>
        /// [取得データ]再生割当済みフラグ
        /// </summary>
        public bool Usedflg
        {
            get
            {
                return usedFlg;
            }

            set
            {
                usedFlg = value;
            }
        }

        /// <summary>
        /// 当クラスのCloneメソッド
        /// </summary>
        public void Clone(WordObject src)
        {
            // Clone fills this existing instance from src rather than returning a new one, and a
            // null src throws at this first read. Strings cannot be changed in place, and TimeSpan
            // and bool are value types, so later property sets on either object leave the other
            // unchanged.
            EvCmt = src.EvCmt;
            Evwrd = src.Evwrd;
            Evdirectory = src.Evdirectory;
            Playtime = src.Playtime;
            // The flag is copied too, so the copy keeps src's assignment state.
            Usedflg = src.Usedflg;
        }
    }
}
