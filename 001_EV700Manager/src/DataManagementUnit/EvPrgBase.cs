/*
 * Holds the playback settings of one program: name, play method, repeat count, time and interval,
 * repeat busy output, AGC, volume, priority, two line flags, a streaming switch and a 32-entry
 * stream pattern. The constructor calls Initialize to set the defaults. The Serializable attribute
 * lets .NET serialization write and read the private fields.
 */
using System;

namespace EV700Manager.DataManagementUnit
{
    [Serializable()]
    public class EvPrgBase
    {
        //==========================================
        //〔役割〕
        //・プログラム情報の情報を保持するクラス。
        //==========================================
        //-----------
        // メンバ変数
        //-----------
        private string progamName;      // プログラム名(10 bytes)
        private int playMethod;         // 再生モード(4 bytes)
        private int repeatNum;          // リピート回数(4 bytes)
        private int repeatTime;         // リピート時間(4 bytes)
        private int repeatInterval;     // リピート間隔(4 bytes)
        private bool repeatBusy;        // リピート期間ビジー出力(4 bytes)
        private bool agc;               // AGC
        private int volume;             // 音量(4 bytes)
        private int priority;           // 優先度(4 bytes)
        private bool line1;
        private bool line2;
        private bool streamOutput;
        private int[] streamPattern;
        
        //--------------
        // コンストラクタ
        //--------------
        //-----------------------
        // システム
        //-----------------------
        public EvPrgBase()
        {
            Initialize();
        }

        //-----------------------
        // 初期化
        //-----------------------
        public void Initialize()
        {
            progamName = "";
            // Initialize does not touch repeatTime. A new object has 0 there, but calling
            // Initialize again on a used object keeps its earlier repeat time.
            playMethod = 0;
            repeatNum = 0;
            repeatInterval = 0;
            repeatBusy = true;
            agc = false;
            // Default volume is 8 and default priority is 4. Nothing in this class checks the
            // range of either value when it is set.
            volume = 8;
            priority = 4;
            line1 = true;
            line2 = true;
            streamOutput = false;
            // A new 32-element array of zeros replaces any array set earlier through
            // StreamPattern, so a caller still holding the old array no longer changes this
            // object.
            streamPattern = new int[32];
            for (int index = 0; index < 32; index++)
            {
                streamPattern[index] = 0;
            }
        }

        //=========================
        // プロパティ
        //=========================
        #region プロパティ

        public string ProgamName
        {
            get { return progamName; }
            set { progamName = value; }
        }

        public int PlayMethod
        {
            get { return playMethod; }
            set { playMethod = value; }
        }

        public int RepeatNum
        {
            get { return repeatNum; }
            set { repeatNum = value; }
        }

        public int RepeatTime
        {
            get { return repeatTime; }
            set { repeatTime = value; }
        }

        public int RepeatInterval
        {
            get { return repeatInterval; }
            set { repeatInterval = value; }
        }

        public bool RepeatBusy
        {
            get { return repeatBusy; }
            set { repeatBusy = value; }
        }

        public bool Agc
        {
            get { return agc; }
            set { agc = value; }
        }

        public int Volume
        {
            get { return volume; }
            set { volume = value; }
        }

        public int Priority
        {
            get { return priority; }
            set { priority = value; }
        }

        public bool Line1
        {
            get { return line1; }
            set { line1 = value; }
        }

        public bool Line2
        {
            get { return line2; }
            set { line2 = value; }
        }

        public bool StreamOutput
        {
            get { return streamOutput; }
            set { streamOutput = value; }
        }

        /// <summary>
        /// The setter accepts an array of any length or null. Only Initialize guarantees 32
        /// entries.
        /// </summary>
        public int[] StreamPattern
        {
            get { return streamPattern; }
            set { streamPattern = value; }
        }

        #endregion
    }
}
