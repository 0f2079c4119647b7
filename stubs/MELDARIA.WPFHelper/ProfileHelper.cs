// Stand-in for MELDARIA.WPFHelper.ProfileHelper (the maker's helper library is not served by any registry).
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;

namespace MELDARIA.WPFHelper
{
    /// <summary>
    /// An ini-style profile per application: [section] lines and key=value lines in
    /// APPNAME.ini under the user's local application data folder (MELDARIA).
    /// </summary>
    public static class ProfileHelper
    {
        private static readonly object m_lock = new object();

        public static string GetAppPath()
        {
            Assembly asm = Assembly.GetEntryAssembly();
            return (asm != null) ? asm.Location : Process.GetCurrentProcess().MainModule.FileName;
        }

        internal static string GetProfileFolder()
        {
            string sFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "MELDARIA");
            Directory.CreateDirectory(sFolder);
            return sFolder;
        }

        private static string GetProfilePath(string sAppName)
        {
            return Path.Combine(GetProfileFolder(), sAppName + ".ini");
        }

        public static string GetProfileString(string sAppName, string sSection, string sKey, string sDefault)
        {
            lock (m_lock)
            {
                string sPath = GetProfilePath(sAppName);
                if (!File.Exists(sPath)) { return sDefault; }
                List<string> lines = new List<string>(File.ReadAllLines(sPath));
                FindSection(lines, sSection, sKey, out int nKey);
                return (nKey < 0) ? sDefault : lines[nKey].Substring(sKey.Length + 1);
            }
        }

        public static void WriteProfileString(string sAppName, string sSection, string sKey, string sValue)
        {
            lock (m_lock)
            {
                string sPath = GetProfilePath(sAppName);
                List<string> lines = File.Exists(sPath) ? new List<string>(File.ReadAllLines(sPath)) : new List<string>();
                int nSection = FindSection(lines, sSection, sKey, out int nKey);
                string sLine = sKey + "=" + sValue;
                if (nKey >= 0) { lines[nKey] = sLine; }
                else if (nSection >= 0) { lines.Insert(nSection + 1, sLine); }
                else { lines.Add("[" + sSection + "]"); lines.Add(sLine); }
                File.WriteAllLines(sPath, lines);
            }
        }

        /// <summary>Returns the line of [section] or -1; nKey gets the line of key= inside it or -1.</summary>
        private static int FindSection(List<string> lines, string sSection, string sKey, out int nKey)
        {
            int nSection = -1;
            nKey = -1;
            for (int i = 0; i < lines.Count; i++)
            {
                string s = lines[i].Trim();
                if (s.StartsWith("[") && s.EndsWith("]"))
                {
                    if (nSection >= 0) { break; }
                    if (string.Equals(s.Substring(1, s.Length - 2), sSection, StringComparison.OrdinalIgnoreCase)) { nSection = i; }
                }
                else if (nSection >= 0 && lines[i].StartsWith(sKey + "=", StringComparison.OrdinalIgnoreCase))
                {
                    nKey = i;
                    break;
                }
            }
            return nSection;
        }
    }
}
