using System.Collections.Generic;

namespace EV700Manager.DataManagementUnit
{
    /// <summary>The history log that was read last, shared by the screens that show it.</summary>
    public class LogInformation
    {
        public static LogInformation Instance = new LogInformation();

        private readonly List<LogItem> logList = new List<LogItem>();

        public void ClearLogList()
        {
            logList.Clear();
        }

        public void AddLogList(LogItem item)
        {
            logList.Add(item);
        }

        public int LogNumber
        {
            get { return logList.Count; }
        }

        public List<LogItem> LogList
        {
            get { return logList; }
        }
    }
}
