// Stand-in for MELDARIA.WPFHelper.LoggingHelper (the maker's helper library is not served by any registry).
using System;
using System.IO;

namespace MELDARIA.WPFHelper
{
    /// <summary>
    /// Appends each error with its time to ErrorLog.txt beside the profile files, and to standard error.
    /// </summary>
    public static class LoggingHelper
    {
        private static readonly object m_lock = new object();

        public static void ErrorLog(Exception ex)
        {
            if (ex == null) { return; }
            string sLine = string.Format("{0:yyyy/MM/dd HH:mm:ss.fff} {1}", DateTime.Now, ex);
            lock (m_lock)
            {
                try
                {
                    Console.Error.WriteLine(sLine);
                    File.AppendAllText(Path.Combine(ProfileHelper.GetProfileFolder(), "ErrorLog.txt"), sLine + Environment.NewLine);
                }
                catch (Exception) { }
            }
        }
    }
}
