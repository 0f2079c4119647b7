namespace EV700Manager.DataManagementUnit
{
    /// <summary>
    /// Broadcast settings: base volume, delay time, and per source (Common.BroadcastDevice) its
    /// enable flag and priority. The priorities hold 1, 2 and 3 once each.
    /// </summary>
    public class BroadcastSetting
    {
        private long volume;        // 基準音量
        private long delaytime;     // 遅延時間
        private bool[] enable;      // 放送有効
        private long[] priority;    // 放送優先度

        public BroadcastSetting()
        {
            Initialize();
        }

        public void Initialize()
        {
            volume = 0;
            delaytime = 0;
            enable = new bool[] { true, true, true };
            priority = new long[] { 1, 2, 3 };
        }

        public long Volume
        {
            get { return volume; }
            set { volume = value; }
        }

        public long Delaytime
        {
            get { return delaytime; }
            set { delaytime = value; }
        }

        public bool[] Enable
        {
            get { return enable; }
            set { enable = value; }
        }

        public long[] Priority
        {
            get { return priority; }
            set { priority = value; }
        }

        //==============================
        // コピー生成(ディープコピー)
        //==============================
        public void Clone(BroadcastSetting dist)
        {
            this.Volume = dist.Volume;
            this.Delaytime = dist.Delaytime;
            this.Enable = (bool[])dist.Enable.Clone();
            this.Priority = (long[])dist.Priority.Clone();
        }
    }
}

namespace EV700Manager.DataManagementUnit.Common
{
    /// <summary>The broadcast sources, as indexes of BroadcastSetting.Enable and Priority.</summary>
    public enum BroadcastDevice
    {
        Play = 0,
        Line = 1,
        Mic = 2,
    }
}
