/*
 * Declares the status, direction and sync-state enumerations used by the network configuration
 * code. Four of them number every member explicitly. DIRECTION and CONNECTSTATUS only fix their
 * first member at 0 and count up from there.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;


using MELDARIA.WPFHelper;
using MELDARIA.NetworkConfig.Properties;

namespace MELDARIA.NetworkConfig
{
    public enum StatusType
    {
        Unit = 0,
        Memory = 1,
    }
    public enum SyncStatus
    {
        Idle = 0,
        CheckedSlot = 1,
        NeedToSync = 2,
        NoNeedToSync = 3,
        FinalizingSync = 4,
        CompleteBulkRX = 5,
        CompleteSync = 6,
    }

    /// <summary>
    /// Implicit numbering gives NONE 0, PCtoSP 1, SPtoPC 2 and MIXED 3.
    /// </summary>
    public enum DIRECTION
    {
        NONE = 0,
        PCtoSP,
        SPtoPC,
        MIXED,
    }
    /// <summary>
    /// Implicit numbering runs from Checking 0 to Disconnected 11, so inserting a member shifts
    /// every value after it.
    /// </summary>
    public enum CONNECTSTATUS
    {
        Checking = 0,
        OK,
        Different,
        None,
        UnitError,
        VersionError,
        ConfigError,
        Updating,
        Restarting,
        Reconfig,
        Done,
        Disconnected,
    }

    public enum DataSyncType
    {
        Connect = 0,
        BulkTx = 1,
        BulkRx = 2,
        SyncGlobalUnitData = 3,
    }
    public enum DataSyncStatus
    {
        Prepared = 0,
        Completed = 1,
        Aborted = 2,
    }
}
