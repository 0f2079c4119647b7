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
