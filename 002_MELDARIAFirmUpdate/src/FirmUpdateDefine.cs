namespace MELDARIA.FirmUpdate
{
    /// <summary>
    /// Command codes of the update frames ('U' + two hex digits from the host, 'D' + the same
    /// from the device). The device stand-in in stubs/ uses the same values.
    /// </summary>
    public enum FirmUpdateCommand : byte
    {
        QueryAlive = 0x01,
        QueryUpdateMode = 0x02,
        NotifySendData = 0x03,
        QueryCheckStatus = 0x04,
        QueryWriteStatus = 0x05,
    }

    /// <summary>Result of an update: INPROGRESS until SUCCESS or the first failure.</summary>
    public enum ERRORCODE
    {
        INPROGRESS,
        SUCCESS,
        CONNECTERROR,
        CONNECTRESET,
        NOREPLY,
        BADREPLY,
        FTPERROR,
        FIREWALLERROR,
        CHECKERROR,
        WRITEERROR,
        REBOOTERROR,
        RECONFIRMERROR,
    }

    /// <summary>The step of the update that FirmUpdateManager waits in.</summary>
    public enum WAITMODE
    {
        Idle,
        QueryUpdateMode,
        NotifySendData,
        QueryCheckStatus,
        CompleteCheckStatus,
        QueryWriteStatus,
        Reboot,
        Reconnect,
        Done,
    }

    /// <summary>Keys of FirmUpdateManager's timers.</summary>
    public enum TIMEOUT
    {
        RECEIVE,
        REQUEST,
        REBOOT,
        RECONNECT,
        RECONFIRM,
    }
}
