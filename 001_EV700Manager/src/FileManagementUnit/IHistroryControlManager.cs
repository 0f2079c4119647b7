/*
 * Defines a contract whose single method returns history log entries as a list of LogItem.
 */
using System.Collections.Generic;

using EV700Manager.DataManagementUnit;

namespace EV700Manager.FileManagementUnit
{
    /// <summary>
    /// 履歴情報管理へのインターフェース
    /// </summary>
    public interface IHistroryControlManager
    {
        List<LogItem> getLogItem();
    }
}
