/*
 * Holds ten parallel sets of eight busy flags, one set for each kind of activity: line out,
 * streaming out, program play, microphone broadcast, line broadcast, recording, deletion,
 * emergency, Rem and maintenance. Index j means the same output in every array, so the sets are
 * read and written together by position. Initialize rebuilds all ten arrays with fixed defaults.
 * Clone copies another instance's flags into the existing arrays without replacing them.
 */
namespace EV700Manager.DataManagementUnit
{
    public class ControlOut
    {
        //==========================================
        //〔クラス概要〕
        //==========================================
        //-----------
        // メンバ変数
        //-----------
        private bool[] lineOutBusy;
        private bool[] streamingOutBusy;
        private bool[] programPlayBusy;
        private bool[] micBroadcastBusy;
        private bool[] lineBroadcastBusy;
        private bool[] recordBusy;
        private bool[] deleteBusy;
        private bool[] emergencyBusy;
        private bool[] remBusy;
        private bool[] maintenanceBusy;

        //=========================
        // コンストラクタ
        //=========================
        //-----------------------
        // システム
        //-----------------------
        public ControlOut()
        {
            Initialize();
        }

        //-----------------------
        // 初期化
        //-----------------------
        public void Initialize()
        {
            // Each call makes fresh arrays, so arrays obtained earlier through the properties are
            // no longer part of this object after Initialize.
            lineOutBusy                 = new bool[8];
            streamingOutBusy            = new bool[8];
            programPlayBusy             = new bool[8];
            micBroadcastBusy            = new bool[8];
            lineBroadcastBusy           = new bool[8];
            recordBusy                  = new bool[8];
            deleteBusy                  = new bool[8];
            emergencyBusy               = new bool[8];
            remBusy                     = new bool[8];
            maintenanceBusy             = new bool[8];

            // Sets each output's defaults. Program play is on for all eight outputs, and every
            // other activity is off.
            for (int i = 0; i < 8; i++)
            {
                programPlayBusy[i]      = true;     // 基本、全てのアウトプットでプログラム再生が可能
                lineOutBusy[i]          = false;
                streamingOutBusy[i]     = false;
                micBroadcastBusy[i]     = false;
                lineBroadcastBusy[i]    = false;
                recordBusy[i]           = false;
                deleteBusy[i]           = false;
                emergencyBusy[i]        = false;
                remBusy[i]              = false;
                maintenanceBusy[i]      = false;
            }

            //--- アウトプット1&2は、緊急・マイク放送が固定
            emergencyBusy[0] = true;
            emergencyBusy[1] = true;
            micBroadcastBusy[0] = true;
            micBroadcastBusy[1] = true;
        }

        //=========================
        // プロパティ
        //=========================
        public bool[] LineOutBusy
        {
            get { return lineOutBusy; }
            set { lineOutBusy = value; }
        }

        public bool[] StreamingOutBusy
        {
            get { return streamingOutBusy; }
            set { streamingOutBusy = value; }
        }

        public bool[] ProgramPlayBusy
        {
            get { return programPlayBusy; }
            set { programPlayBusy = value; }
        }

        public bool[] MicBroadcastBusy
        {
            get { return micBroadcastBusy; }
            set { micBroadcastBusy = value; }
        }

        public bool[] LineBroadcastBusy
        {
            get { return lineBroadcastBusy; }
            set { lineBroadcastBusy = value; }
        }

        public bool[] RecordBusy
        {
            get { return recordBusy; }
            set { recordBusy = value; }
        }

        public bool[] DeleteBusy
        {
            get { return deleteBusy; }
            set { deleteBusy = value; }
        }

        public bool[] EmergencyBusy
        {
            get { return emergencyBusy; }
            set { emergencyBusy = value; }
        }

        public bool[] RemBusy
        {
            get { return remBusy; }
            set { remBusy = value; }
        }

        public bool[] MaintenanceBusy
        {
            get { return maintenanceBusy; }
            set { maintenanceBusy = value; }
        }

        //==============================
        // コピー生成(ディープコピー)
        //==============================
        public void Clone(ControlOut dist)
        {
            // Values flow from the argument into this instance. The loop bound is fixed at 8, so
            // every array on both sides must hold at least 8 entries. That is true after
            // Initialize, but a property setter can put in a shorter array, and then indexing
            // throws.
            for (int j = 0; j < 8; j++)
            {
                this.LineOutBusy[j]         = dist.LineOutBusy[j];
                this.StreamingOutBusy[j]    = dist.StreamingOutBusy[j];
                this.ProgramPlayBusy[j]     = dist.ProgramPlayBusy[j];
                this.MicBroadcastBusy[j]    = dist.MicBroadcastBusy[j];
                this.LineBroadcastBusy[j]   = dist.LineBroadcastBusy[j];
                this.RecordBusy[j]          = dist.RecordBusy[j];
                this.DeleteBusy[j]          = dist.DeleteBusy[j];
                this.EmergencyBusy[j]       = dist.EmergencyBusy[j];
                this.RemBusy[j]             = dist.RemBusy[j];
                this.MaintenanceBusy[j]     = dist.MaintenanceBusy[j];
            }
        }
    }
}
