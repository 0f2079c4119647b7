/*
 * Holds the streaming output settings: an enable flag, four byte-sized mode settings, control and
 * sound multicast settings, a unicast count and 32 unicast destinations. Initialize builds all
 * nested objects with defaults. Clone copies another instance into the existing nested objects
 * through their own Clone methods, so the nested references never change. The constants give the
 * destination count and the codes stored in OutputUnicast.Type.
 */
namespace EV700Manager.DataManagementUnit
{
    public class StreamingSetting
    {
        // Number of output destinations (OutputUnicast)
        public const int OUT_DEFINE_NUM = 32;

        // OutputUnicast.Type: unused, a device by its address, a device by its multicast group
        public const long OUT_TYPE_NONE = -1;
        public const long OUT_TYPE_DEV_IP = 0;
        public const long OUT_TYPE_DEV_MULTICAST = 1;

        //==========================================
        //〔クラス概要〕
        //==========================================
        #region メンバ変数
        private bool streamingEnable;           // ストリーミング配信有効・無効
        private byte broadcastSpec;             // 配信システム設定
        private byte packetSize;                // パケットサイズ設定
        private byte target;                    // 配信対象設定
        private byte broadcasMethod;            // 配信方法
        private OutputMulticast outputCtrlMulticast;    // Output Multicast Control Setting
        private OutputMulticast outputSoundMulticast;   // Output Multicast Sound Setting
        /// <summary>
        /// The count is stored apart from the array. The array always has 32 entries whatever this
        /// value says, and nothing in this class ties the two together.
        /// </summary>
        private long unicastNum;                    // 出力ユニキャスト数
        private OutputUnicast[] outputUnicast;      // Output Unicast Setting
        #endregion

        //=========================
        // コンストラクタ
        //=========================
        //-----------------------
        // システム
        //-----------------------
        public StreamingSetting()
        {
            Initialize();
        }

        //-----------------------
        // 初期化
        //-----------------------
        public void Initialize()
        {
            streamingEnable = false;                            // ストリーミング配信有効・無効
            broadcastSpec = 0;                                  // 配信システム設定
            packetSize = 0;                                     // パケットサイズ設定
            target = 0;                                         // 配信対象設定
            broadcasMethod = 0;                                 // 配信方法
            outputCtrlMulticast = new OutputMulticast();        // Output Multicast Control Setting
            outputSoundMulticast = new OutputMulticast();       // Output Multicast Sound Setting
            unicastNum = 0;                                     // 出力ユニキャスト数
            // The literal 32 equals OUT_DEFINE_NUM. Each slot gets its own OutputUnicast whose
            // Type starts at OUT_TYPE_NONE, so all 32 destinations begin unused.
            outputUnicast = new OutputUnicast[32];              // Output Unicast Setting
            for (int i = 0; i < 32; i++)
            {
                outputUnicast[i] = new OutputUnicast();
            }
        }

        //=========================
        // プロパティ
        //=========================
        #region プロパティ
        public bool StreamingEnable
        {
            get { return streamingEnable; }
            set { streamingEnable = value; }
        }

        public byte BroadcastSpec
        {
            get { return broadcastSpec; }
            set { broadcastSpec = value; }
        }

        public byte PacketSize
        {
            get { return packetSize; }
            set { packetSize = value; }
        }

        public byte Target
        {
            get { return target; }
            set { target = value; }
        }

        public byte BroadcasMethod
        {
            get { return broadcasMethod; }
            set { broadcasMethod = value; }
        }

        public OutputMulticast OutputCtrlMulticast
        {
            get { return outputCtrlMulticast; }
            set { outputCtrlMulticast = value; }
        }

        public OutputMulticast OutputSoundMulticast
        {
            get { return outputSoundMulticast; }
            set { outputSoundMulticast = value; }
        }

        public long UnicastNum
        {
            get { return unicastNum; }
            set { unicastNum = value; }
        }

        public OutputUnicast[] OutputUnicast
        {
            get { return outputUnicast; }
            set { outputUnicast = value; }
        }
        #endregion

        //==============================
        // コピー生成(ディープコピー)
        //==============================
        public void Clone(StreamingSetting dist)
        {
            this.StreamingEnable     = dist.StreamingEnable;
            this.BroadcastSpec       = dist.BroadcastSpec;
            this.PacketSize          = dist.PacketSize;
            this.Target              = dist.Target;
            this.BroadcasMethod      = dist.BroadcasMethod;
            // Copies into this object's existing multicast instances, so OutputCtrlMulticast and
            // OutputSoundMulticast must not be null on either side.
            this.OutputCtrlMulticast.Clone(dist.OutputCtrlMulticast);
            this.OutputSoundMulticast.Clone(dist.OutputSoundMulticast);
            this.UnicastNum          = dist.UnicastNum;
            // Every array entry is copied regardless of UnicastNum. The argument's array needs at
            // least as many entries as this one's, or indexing throws partway through, after the
            // earlier fields have already changed.
            for (int i = 0; i < this.OutputUnicast.Length; i++)
            {
                this.OutputUnicast[i].Clone(dist.OutputUnicast[i]);
            }
        }
    }
}
