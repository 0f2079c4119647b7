/*
 * Reads error-history entries from an XML log table or from CSV, and writes them as CSV. The CSV
 * writer and CSV reader share one line layout (number, date, time, three-character code and quoted
 * comment), so a written file can be read back. Option codes exist only in the XML form.
 */
using System;
using System.Xml;
using System.IO;
using System.Collections.Generic;
using System.Windows.Forms;

using EV700Manager.DataManagementUnit;

namespace EV700Manager.FileManagementUnit
{
    /// <summary>
    ///     エラー履歴ファイルの管理を行います。<br />
    /// </summary>
    public static class HistoryFileManager
    {
        /// <summary>
        ///     エラー履歴ファイルからエラー履歴を取得します。<br />
        /// </summary>
        /// <param name="filePath">読み込み対象のエラー履歴ファイルのパス</param>
        /// <returns>
        ///     読み込んだエラー履歴情報<br />
        ///     読み込めない場合はnullを返す<br />
        /// </returns>
        public static List<LogItem> Read(string filePath)
        {
            List<LogItem> ret = new List<LogItem>();
            XmlDocument xmlDoc = new XmlDocument();
            XmlNodeList nodeList;
            XmlNodeList childNodes;
            XmlElement element;
            LogItem info;
            string logType = "";
            // logDate and logTime live outside the loop, so an entry lacking DATE or TIME reuses
            // the previous entry's text.
            string logDate = "";
            string logTime = "";
            string logCode = "";

            try
            {
                if (File.Exists(filePath) == false)
                {
                    return null;
                }

                xmlDoc.Load(filePath);

                if (xmlDoc.DocumentElement.Name.Equals("EVLOGTBL") == false)
                {
                    return null;
                }

                nodeList = xmlDoc.SelectNodes("/EVLOGTBL/CODE");

                for (int i = 0; i < nodeList.Count; i++)
                {
                    info = new LogItem();
                    element = (XmlElement)nodeList.Item(i);
                    logCode = element.GetAttribute("VALUE");

                    if (logCode.Length != 3)
                    {
                        continue;
                    }

                    logType = logCode.Substring(0, 1);

                    switch (logType)
                    {
                        case "A":
                        case "V":
                        case "E":
                            info.Type = logType;
                            // VALUE "A17" gives Type "A" and Code "17".
                            info.Code = logCode.Substring(1, 2);
                            break;

                        default:
                            // continue inside the switch moves on to the next CODE element.
                            continue;
                    }

                    childNodes = nodeList[i].ChildNodes;

                    for (int j = 0; j < childNodes.Count; j++)
                    {
                        if (childNodes.Item(j).Name == "NO")
                        {
                            info.No = childNodes.Item(j).InnerText;
                        }
                        else if (childNodes.Item(j).Name == "DATE")
                        {
                            logDate = childNodes.Item(j).InnerText;

                            if (logDate.Length == 8)
                            {
                                // An eight-character date gets slashes after the fourth and sixth
                                // characters. Inserting at 6 first keeps position 4 valid, and
                                // logCode only serves as scratch here. Dates of other lengths
                                // reach DateTime.Parse unchanged.
                                logCode = logDate.Insert(6, "/");
                                logDate = logCode.Insert(4, "/");
                            }
                        }
                        else if (childNodes.Item(j).Name == "TIME")
                        {
                            logTime = childNodes.Item(j).InnerText;

                            if (logTime.Length == 6)
                            {
                                // A six-character time gets colons after the second and fourth
                                // characters, inserted from the right for the same reason.
                                logCode = logTime.Insert(4, ":");
                                logTime = logCode.Insert(2, ":");
                            }
                        }
                        else if (childNodes.Item(j).Name == "OPTIONCODE1")
                        {
                            info.Option1 = childNodes.Item(j).InnerText;
                        }
                        else if (childNodes.Item(j).Name == "OPTIONCODE2")
                        {
                            info.Option2 = childNodes.Item(j).InnerText;
                        }
                        else if (childNodes.Item(j).Name == "OPTIONCODE3")
                        {
                            info.Option3 = childNodes.Item(j).InnerText;
                        }
                    }

                    // The date and time text is parsed by the rules of the current culture.
                    info.DateInfo = DateTime.Parse(logDate + " " + logTime);
                    ret.Add(info);
                }
            }
            catch (Exception exc)
            {
                ret = null;
                throw exc;
            }

            return ret;
        }
        /// <summary>
        /// Reads lines in the system's default ANSI code page, the one WriteCSV writes in. A line
        /// is kept only when the number has 10 characters, the date 10 and the time 8, the date and
        /// time parse, and the code is three characters starting with A, V or E; other lines are
        /// skipped. A line that passes the earlier checks but lacks a later field throws, and the
        /// catch below then returns null for the whole file, as it does when no line is kept.
        /// </summary>
        public static List<LogItem> ReadCSV(string filePath)
        {
            List<LogItem> ret = new List<LogItem>();
            try
            {
                using (StreamReader sr = new StreamReader(filePath, System.Text.Encoding.Default))
                {
                    while (sr.Peek() >= 0)
                    {
                        string line = sr.ReadLine();
                        char[] split = { ',' };

                        // The split stops at five fields, so the quoted comment keeps any commas
                        // it contains.
                        string[] str = line.Split(split, 5);
                        LogItem info = new LogItem();

                        if (10 == str[0].Length)//10桁
                        {
                            info.No = str[0];

                            if (10 == str[1].Length && 8 == str[2].Length)//年月日時分秒
                            {
                                try
                                {
                                    // A FormatException skips only this line; any other exception
                                    // goes on to the outer catch.
                                    info.DateInfo = DateTime.Parse(str[1] + " " + str[2]);
                                }
                                catch (FormatException)//年月日又は時分が入力されていないまたはデータの形式が異なる場合
                                {
                                    continue;
                                }
                                catch (Exception )
                                {
                                    throw;
                                }

                                if (3 == str[3].Length)//コード
                                {
                                    switch (str[3].Substring(0, 1))
                                    {
                                        case "A":
                                        case "V":
                                        case "E":
                                            info.Type = str[3].Substring(0, 1);
                                            info.Code = str[3].Substring(1, 2);
                                            info.Option1 = string.Empty;
                                            info.Option2 = string.Empty;
                                            info.Option3 = string.Empty;
                                            // Drops the first and last character of the fifth
                                            // field, which are the quotes WriteCSV adds, so
                                            // "\"abc, def\"" gives abc, def.
                                            info.Comment = str[4].Substring(1, str[4].Length - 2);

                                            ret.Add(info);
                                            break;

                                        default:
                                            // continue ends this line's handling and goes on to
                                            // the next line.
                                            continue;
                                    }
                                }
                            }
                        }
                    }

                    if (ret.Count == 0)
                    {
                        ret = null;
                    }

                    sr.Close();
                }
            }
            catch (Exception)
            {
                ret = null;
            }

            return ret;
        }

        /// <summary>
        ///     エラー履歴情報をエラー履歴ファイルに出力します。<br />
        /// </summary>
        /// <param name="logItem">出力するエラー履歴情報リスト</param>
        /// <param name="filePath">出力対象のエラー履歴ファイルのパス</param>
        /// <returns>
        ///     true  : エラー履歴ファイルに出力成功<br />
        ///     false : 出力失敗<br />
        /// </returns>
        public static bool WriteCSV(List<LogItem> logItem,string filePath)
        {
                string outr;
            try
            {
                using (StreamWriter outFile = new StreamWriter(filePath, false, System.Text.Encoding.Default))
                {
                    foreach (LogItem stw in logItem)
                    {
                        outr = stw.No + "," + stw.DateInfo.ToString("yyyy/MM/dd,HH:mm:ss") + "," + stw.Type + stw.Code + ",\"" + stw.Comment + "\"";
                        outFile.WriteLine(outr);
                    }
                    outFile.Close();
                }
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

    }
}
