/*
 * Holds one step of a program as three integers: a type, a target number and a silent time.
 * Initialize sets all three to -1, and Clone overwrites them with another step's values. The class
 * is Serializable like EvPrgBase.
 */
using System;

namespace EV700Manager.DataManagementUnit
{
    [Serializable()]
    public class EvPrgStep
    {
        //==========================================
        //〔役割〕
        //・プログラムのステップ情報を保持するクラス。
        //==========================================
        //-----------
        // メンバ変数
        //-----------
        private int type;               // タイプ(4 bytes)
        private int cNum;              // 対象番号(4 bytes)
        private int silentTime;         // 無音時間(4 bytes)

        //--------------
        // コンストラクタ
        //--------------
        //-----------------------
        // システム
        //-----------------------
        public EvPrgStep()
        {
            Initialize();
        }

        //-----------------------
        // 初期化
        //-----------------------
        public void Initialize()
        {
            // -1 in every field is the state of a newly created or reset step. Code that reads
            // steps can compare against it to tell a step that has not been filled in.
            type        = -1;
            cNum        = -1;
            silentTime  = -1;
        }

        //=========================
        // プロパティ
        //=========================
        #region プロパティ
        public int Type
        {
            get { return type; }
            set { type = value; }
        }

        public int CNum
        {
            get { return cNum; }
            set { cNum = value; }
        }

        public int SilentTime
        {
            get { return silentTime; }
            set { silentTime = value; }
        }
        #endregion

        //==============================
        // コピー生成(ディープコピー)
        //==============================
        public void Clone(EvPrgStep src)
        {
            // Reads the source's properties and writes this object's fields directly. The values
            // are plain ints, so the two steps share nothing afterwards. A null source throws
            // NullReferenceException before any field changes.
            this.type       = src.Type;
            this.cNum       = src.CNum;
            this.silentTime = src.SilentTime;
        }
    }
}
