/*
 * Reads the device's history through HistoryControlManager into the shared LogInformation
 * singleton, writes it as CSV with HistoryFileManager and reads that CSV back. The list is cleared
 * before each read back, so the counts come from the CSV alone. The second test feeds files of the
 * wrong shape and expects Read to refuse them.
 */
using System;
using System.IO;
using EV700Manager.DataManagementUnit;
using EV700Manager.FileManagementUnit;
using Xunit;

namespace EV700.Tests
{
    /// <summary>001: the device's history log, read as XML or CSV, its codes converted, exported as CSV.</summary>
    public class HistoryTests
    {
        /// <summary>
        /// xUnit makes a new instance of the class for each test, so each test writes into its own
        /// folder.
        /// </summary>
        private readonly string m_dir = ProgramFiles.NewFolder();

        /// <summary>
        /// Four entries out of NO order: the test expects the list sorted by NO, the X01 entry
        /// dropped, and E99 kept with an empty comment.
        /// </summary>
        private const string g_log = @"<?xml version=""1.0"" encoding=""utf-8""?>
<EVLOGTBL>
  <CODE VALUE=""A17""><NO>0000000002</NO><DATE>20261212</DATE><TIME>101530</TIME><OPTIONCODE1>7</OPTIONCODE1></CODE>
  <CODE VALUE=""A84""><NO>0000000001</NO><DATE>20261211</DATE><TIME>090000</TIME><OPTIONCODE1>12345678</OPTIONCODE1><OPTIONCODE3>42</OPTIONCODE3></CODE>
  <CODE VALUE=""E99""><NO>0000000003</NO><DATE>20261212</DATE><TIME>110000</TIME></CODE>
  <CODE VALUE=""X01""><NO>0000000004</NO><DATE>20261212</DATE><TIME>120000</TIME></CODE>
</EVLOGTBL>";

        [Fact]
        public void AnXmlLogIsReadConvertedExportedAndReadBackAsCsv()
        {
            ProgramFiles.InstallData();
            File.WriteAllText(Path.Combine(m_dir, "log.xml"), g_log);
            Assert.True(HistoryControlManager.Read(Path.Combine(m_dir, "log.xml")));
            Assert.Equal(3, LogInformation.Instance.LogNumber);
            LogItem first = LogInformation.Instance.LogList[0];
            Assert.Equal("0000000001", first.No);
            Assert.Equal(new DateTime(2026, 12, 11, 9, 0, 0), first.DateInfo);
            // The option codes of A84 follow the code, separated by spaces; for A17, option 7 is
            // written as 007.
            Assert.Equal("A84 12345678 42", first.Comment);
            Assert.Equal("A17 007", LogInformation.Instance.LogList[1].Comment);
            Assert.Equal("", LogInformation.Instance.LogList[2].Comment);

            string csv = Path.Combine(m_dir, "log.csv");
            Assert.True(HistoryFileManager.WriteCSV(LogInformation.Instance.LogList, csv));
            // Index 1 is the first entry after the header line: NO, the date with slashes, the
            // time with colons, the code, and the comment in quotes.
            Assert.Equal("0000000002,2026/12/12,10:15:30,A17,\"A17 007\"", File.ReadAllLines(csv)[1]);
            // Cleared so that the count and comments below come from the CSV alone.
            LogInformation.Instance.ClearLogList();
            Assert.True(HistoryControlManager.Read(csv));
            Assert.Equal(3, LogInformation.Instance.LogNumber);
            Assert.Equal("A17 007", LogInformation.Instance.LogList[1].Comment);

            // A comment that holds a comma comes back whole.
            LogInformation.Instance.LogList[1].Comment = "A17, 007";
            Assert.True(HistoryFileManager.WriteCSV(LogInformation.Instance.LogList, csv));
            LogInformation.Instance.ClearLogList();
            Assert.True(HistoryControlManager.Read(csv));
            Assert.Equal("A17, 007", LogInformation.Instance.LogList[1].Comment);
        }

        [Fact]
        public void AFileThatIsNeitherLogNorCsvIsRefused()
        {
            File.WriteAllText(Path.Combine(m_dir, "other.xml"), "<OTHER/>");
            // An XML file with another root element and a CSV line of three bare numbers are both
            // refused.
            Assert.False(HistoryControlManager.Read(Path.Combine(m_dir, "other.xml")));
            File.WriteAllText(Path.Combine(m_dir, "other.csv"), "1,2,3\n");
            Assert.False(HistoryControlManager.Read(Path.Combine(m_dir, "other.csv")));
        }
    }
}
