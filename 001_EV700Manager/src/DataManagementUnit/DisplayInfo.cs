using System.Collections.Generic;

namespace EV700Manager.DataManagementUnit
{
    /// <summary>
    /// What the streaming output screen last committed: its destinations, its source (1 the
    /// device, 2 a file, 0 none chosen) and the file's path.
    /// </summary>
    public class DisplayInfo
    {
        public static DisplayInfo instance = new DisplayInfo();

        public List<OutputUnicast> IpList { get; set; }
        public int SourceTargetSetting { get; set; }
        public string PathTargetSetting { get; set; }

        public DisplayInfo()
        {
            Initialize();
        }

        public void Initialize()
        {
            IpList = new List<OutputUnicast>();
            SourceTargetSetting = 0;
            PathTargetSetting = string.Empty;
        }
    }
}
