/*
 * Loads an error-history file into the shared log list, and writes that list back out as CSV. Read
 * first tries the XML reader and falls back to the CSV reader only when the file is not XML. The
 * XML path then fills each entry's comment from the code table, while CSV entries already carry
 * their comment.
 */
using System;
using System.Xml;
using System.Collections.Generic;
using System.Windows.Forms;

using EV700Manager.DataManagementUnit;
using EV700Manager.Common;

namespace EV700Manager.FileManagementUnit
{
    /// <summary>
    ///     履歴ファイルの管理を行います。<br />
    /// </summary>
    public static class HistoryControlManager
    {
        /// <summary>
        ///     ファイルを指定して、エラー履歴をＵＩに取り込みます。<br />
        /// </summary>
        /// <param name="filePath">読み込み対象のエラー履歴ファイルのパス</param>
        /// <returns>
        ///     true  : 正常に読み込み完了した<br />
        ///     false : 読み込みに失敗した<br />
        /// </returns>
        public static bool Read(string filePath)
        {
            List<LogItem> logList = new List<LogItem>();
            bool ret = false;

            try
            {
                // Returns null for a missing file or a wrong root element. It throws XmlException
                // for non-XML text, which is what sends control to the CSV attempt below.
                logList = (List<LogItem>)HistoryFileManager.Read(filePath);

                if (logList == null)
                {
                    ret = false;
                }
                else
                {
                    // No is compared as text, so the order is numeric only when all numbers have
                    // the same width, as the ten-digit CSV numbers do.
                    logList.Sort(delegate(LogItem a, LogItem b) { return a.No.CompareTo(b.No); });   //NO順にソート
                    // The list is cleared only after a file was read, so a failed read keeps the
                    // entries already shown.
                    LogInformation.Instance.ClearLogList();
                    for (int i = 0; i < logList.Count; i++)
                    {
                        LogInformation.Instance.AddLogList(logList[i]);
                    }
                    // The result is Convert's: false when the table cannot be loaded or the list
                    // is empty.
                    ret = HistoryConvertTable.Convert(logList);
                }
                return ret;
            }
            catch (XmlException)
            {
                //XMLファイルの形式でなかった場合、CSVファイルで再度読み込みする。
            }
            catch (Exception)
            {
                ret = false;
                return ret;
            }


            try
            {
                logList = (List<LogItem>)HistoryFileManager.ReadCSV(filePath);

                if (logList == null)
                {
                    ret = false;
                }
                else
                {
                    logList.Sort(delegate(LogItem a, LogItem b) { return a.No.CompareTo(b.No); });   //NO順にソート
                    LogInformation.Instance.ClearLogList();
                    for (int i = 0; i < logList.Count; i++)
                    {
                        LogInformation.Instance.AddLogList(logList[i]);
                    }
                    ret = true;
                }
            }
            catch (Exception)
            {
                ret = false;
            }

            return ret;
        }

        /// <summary>
        ///     ファイルを指定して、エラー履歴をエラー情報ファイルに出力します。<br />
        /// </summary>
        /// <param name="filePath">出力対象のエラー情報ファイルのパス</param>
        /// <returns>
        ///     true  : 正常に書き込み完了した<br />
        ///     false : 書き込みに失敗した<br />
        /// </returns>
        public static bool Write(IHistroryControlManager opeHistory, string filePath)
        {
            bool ret = false;
            // The CSV line holds number, date, time, code and comment only; option codes are not
            // written.
            List<LogItem> logList = opeHistory.getLogItem();

            ret = HistoryFileManager.WriteCSV(logList, filePath);

            return ret;
        }

    }
}
