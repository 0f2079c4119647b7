namespace EV700Manager.DataManagementUnit
{
    /// <summary>Play method of a program (EvPrgBase.PlayMethod).</summary>
    public enum EnumPlayMethod
    {
        REPEAT = 0,
        INTERVAL = 1,
        DELAY = 2,
        CONTINUE = 3,
    }

    /// <summary>Type of a program step (EvPrgStep.Type).</summary>
    public enum EnumStepType
    {
        SILENT = 0,
        EVENT = 1,
    }

    /// <summary>EvPrg.FileStatus of a program read from its file: registered.</summary>
    public enum PrgFileStatus
    {
        Read_Only = 1,
    }

    /// <summary>EvPrg.FileStatus of a registered program.</summary>
    public enum EvprgStatus
    {
        NEW = 1,
    }

    /// <summary>Sampling frequency of a project (ArticleInfo.SamplingFrequency).</summary>
    public static class CAN_PERIOD
    {
        public const int MSEC32 = 0;    // 32kHz
        public const int MSEC441 = 1;   // 44.1kHz
    }

    /// <summary>How the option codes of a history entry are compared.</summary>
    public enum AlarmType
    {
        Hhmm,
        Hex,
        Integer,
    }
}

namespace EV700Manager.DataManagementUnit
{
    /// <summary>Play method of the emergency program: free, written as REPEAT ("P").</summary>
    public enum PlayMethodKbn
    {
        FREE = (int)EnumPlayMethod.REPEAT,
    }

    /// <summary>TargetStatus card backup states; NONE: nothing running.</summary>
    public static class BackupStatusKind
    {
        public const int NONE = -1;
    }

    /// <summary>TargetStatus card compare states; NONE: nothing running.</summary>
    public static class BackupCompKind
    {
        public const int NONE = -1;
    }

    /// <summary>TargetStatus card delete states; NONE: nothing running.</summary>
    public static class CardDeleteKind
    {
        public const int NONE = -1;
    }
}
