/*
 * Fills the Comment of each error-history entry from a code table in historyconvert.xml. For each
 * entry, the code is formed from type and number, and the first HISTORY node whose CODE attribute
 * and option codes agree is taken. Its text becomes the comment after the ##OPTIONCODEn##
 * placeholders are replaced by the entry's own option values, formatted per code.
 * CompareOptionCode decides agreement, decimal for type A and hex for type V, and StrToDec and
 * StrToHex do the parsing for both steps.
 */
using System;
using System.Xml;
using System.IO;
using System.Collections.Generic;
using System.Windows.Forms;

using EV700Manager.DataManagementUnit;
using EV700Manager.Common;

namespace EV700Manager.FileManagementUnit
{
    /// <summary>
    ///     コード対応表の管理を行います。<br />
    /// </summary>
    public static class HistoryConvertTable
    {
        /// <summary>
        /// Placeholders inside a table comment, replaced by the entry's Option1, Option2 and
        /// Option3 respectively.
        /// </summary>
        private const string ConvertKey1 = "##OPTIONCODE1##";
        private const string ConvertKey2 = "##OPTIONCODE2##";
        private const string ConvertKey3 = "##OPTIONCODE3##";

        /// <summary>
        ///     コード対応表からエラー履歴のコメントを取得します。<br />
        /// </summary>
        /// <param name="logList">対象となるエラー履歴の記録リスト</param>
        /// <returns>
        ///     true  : 正常に読み込み完了した<br />
        ///     false : 読み込みに失敗した<br />
        /// </returns>
        public static bool Convert(List<LogItem> logList)
        {
            bool ret = false;

            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                XmlNodeList nodeList;
                XmlElement element;
                bool match = false;
                string strComment = "";
                string strCode = "";
                string strTmp = "";
                // moto is reused for every node and only carries the node's option codes into the
                // comparison.
                LogItem moto = new LogItem();
                int num = -1;

                string filePath = Identification.PROGRAM_DATA + Path.DirectorySeparatorChar + "historyconvert.xml";
                xmlDoc.Load(filePath);

                for (int i = 0; i < logList.Count; i++)
                {
                    // The node list is selected again for each entry in document order, so an
                    // earlier node wins over a later one with the same code.
                    nodeList = xmlDoc.SelectNodes("/HISTORYCONVERT/HISTORY");

                    for (int j = 0; j < nodeList.Count; j++)
                    {
                        element = (XmlElement)nodeList.Item(j);
                        match = false;

                        // Type "A" and Code "17" give "A17", the form used in the CODE attribute.
                        strCode = logList[i].Type + logList[i].Code;

                        if (element.GetAttribute("CODE") == strCode)
                        {
                            moto.Option1 = "";
                            moto.Option2 = "";
                            moto.Option3 = "";

                            // Options are read in a chain: OPTIONCODE2 counts only when
                            // OPTIONCODE1 is set, and OPTIONCODE3 only when OPTIONCODE2 is.
                            // Options a node does not set stay empty and act as wildcards in
                            // CompareOptionCode.
                            if (element.GetAttribute("OPTIONCODE1") != "")
                            {
                                moto.Option1 = element.GetAttribute("OPTIONCODE1");

                                if (element.GetAttribute("OPTIONCODE2") != "")
                                {
                                    moto.Option2 = element.GetAttribute("OPTIONCODE2");

                                    if (element.GetAttribute("OPTIONCODE3") != "")
                                    {
                                        moto.Option3 = element.GetAttribute("OPTIONCODE3");
                                    }
                                }
                            }

                            // Type A compares option codes as decimal and V as hex, while E
                            // matches on the code alone; any other type never matches a node.
                            switch (logList[i].Type)
                            {
                                case "A":
                                    if (CompareOptionCode((int)AlarmType.Integer, moto, logList[i]))
                                    {
                                        match = true;
                                    }
                                    break;

                                case "V":
                                    if (CompareOptionCode((int)AlarmType.Hex, moto, logList[i]))
                                    {
                                        match = true;
                                    }
                                    break;

                                case "E":
                                    match = true;
                                    break;

                                default:
                                    break;
                            }
                        }

                        if (match)
                        {
                            strComment = element.InnerText;

                            if (strComment.IndexOf(ConvertKey1) > 0)
                            {
                                switch (logList[i].Type)
                                {
                                    case "A":
                                        switch (strCode)
                                        {
                                            // Option1 "7" becomes "007". If it does not parse as
                                            // decimal, the placeholder stays in the comment.
                                            case "A17":
                                                if (StrToDec(logList[i].Option1, out num))
                                                {
                                                    strComment = strComment.Replace(ConvertKey1, num.ToString("D3"));
                                                }
                                                break;

                                            // The width is a minimum: "5" becomes "05" and "123"
                                            // stays "123".
                                            case "A37":
                                            case "A51":
                                            case "A72":
                                                if (StrToDec(logList[i].Option1, out num))
                                                {
                                                    strComment = strComment.Replace(ConvertKey1, num.ToString("D2"));
                                                }
                                                break;

                                            // A minus is put in front of positive values, so "5"
                                            // becomes "-05". Zero stays "00", and an already
                                            // negative "-3" keeps its own sign as "-03".
                                            case "A50":
                                                if (StrToDec(logList[i].Option1, out num))
                                                {
                                                    strTmp = num.ToString("D2");

                                                    if (num > 0)
                                                    {
                                                        strTmp = "-" + strTmp;
                                                    }

                                                    strComment = strComment.Replace(ConvertKey1, strTmp);
                                                }
                                                break;

                                            // These codes insert Option1 exactly as stored,
                                            // without parsing.
                                            case "A55":
                                            case "A64":
                                            case "A65":
                                            case "A66":
                                            case "A67":
                                            case "A68":
                                            case "A69":
                                            case "A70":
                                            case "A73":
                                            case "A74":
                                            case "A75":
                                            case "A76":
                                            case "A77":
                                            case "A78":
                                            case "A79":
                                            case "A80":
                                            case "A81":
                                            case "A82":
                                                strComment = strComment.Replace(ConvertKey1, logList[i].Option1);
                                                break;

                                            // "42" becomes "00000042".
                                            case "A84":
                                                if (StrToDec(logList[i].Option1, out num))
                                                {
                                                    strComment = strComment.Replace(ConvertKey1, num.ToString("D8"));
                                                }
                                                break;

                                            // Other A codes pad to five digits, so "42" becomes
                                            // "00042". They fall back to the raw text when Option1
                                            // is not decimal, so this placeholder is never left
                                            // in.
                                            default:
                                                if (StrToDec(logList[i].Option1, out num))
                                                {
                                                    strComment = strComment.Replace(ConvertKey1, num.ToString("D5"));
                                                }
                                                else
                                                {
                                                    strComment = strComment.Replace(ConvertKey1, logList[i].Option1);
                                                }
                                                break;
                                        }
                                        break;

                                    case "V":
                                        switch (strCode)
                                        {
                                            // Option1 is parsed as hex and written as four
                                            // upper-case digits, so "1a" becomes "001A". Other V
                                            // codes use two digits, so "a" becomes "0A". A value
                                            // that does not parse leaves the placeholder.
                                            case "V22":
                                                if (StrToHex(logList[i].Option1, out num))
                                                {
                                                    strComment = strComment.Replace(ConvertKey1, num.ToString("X4"));
                                                }
                                                break;

                                            default:
                                                if (StrToHex(logList[i].Option1, out num))
                                                {
                                                    strComment = strComment.Replace(ConvertKey1, num.ToString("X2"));
                                                }
                                                break;
                                        }
                                        break;

                                    // E wraps a non-empty Option1 in parentheses and simply
                                    // removes the placeholder when Option1 is empty.
                                    case "E":
                                        if (logList[i].Option1 != string.Empty)
                                        {
                                            strComment = strComment.Replace(ConvertKey1, "(" + logList[i].Option1 + ")");
                                        }
                                        else
                                        {
                                            strComment = strComment.Replace(ConvertKey1, "");
                                        }
                                        break;

                                    default:
                                        strComment = strComment.Replace(ConvertKey1, logList[i].Option1);
                                        break;
                                }
                            }

                            // Placeholders 2 and 3 are parsed as decimal for every type, V
                            // included, and stay in the text when the value does not parse. For
                            // example, A11 with Option2 "4" gives "004", while other codes give
                            // "00004".
                            if (strComment.IndexOf(ConvertKey2) > 0)
                            {
                                switch (strCode)
                                {
                                    case "A11":
                                    case "A37":
                                        if (StrToDec(logList[i].Option2, out num))
                                        {
                                            strComment = strComment.Replace(ConvertKey2, num.ToString("D3"));
                                        }
                                        break;

                                    default:
                                        if (StrToDec(logList[i].Option2, out num))
                                        {
                                            strComment = strComment.Replace(ConvertKey2, num.ToString("D5"));
                                        }
                                        break;
                                }
                            }

                            if (strComment.IndexOf(ConvertKey3) > 0)
                            {
                                switch (strCode)
                                {
                                    // A10 pads Option3 to three digits and A84 to two, so "4"
                                    // becomes "004" and "04" respectively.
                                    case "A10":
                                        if (StrToDec(logList[i].Option3, out num))
                                        {
                                            strComment = strComment.Replace(ConvertKey3, num.ToString("D3"));
                                        }
                                        break;

                                    case "A84":
                                        if (StrToDec(logList[i].Option3, out num))
                                        {
                                            strComment = strComment.Replace(ConvertKey3, num.ToString("D2"));
                                        }
                                        break;

                                    default:
                                        if (StrToDec(logList[i].Option3, out num))
                                        {
                                            strComment = strComment.Replace(ConvertKey3, num.ToString("D5"));
                                        }
                                        break;
                                }
                            }

                            logList[i].Comment = strComment;
                            ret = true;
                            break;
                        }
                    }

                    // match is reset for each node and the loop breaks on a hit, so here it is
                    // false only when no node matched.
                    if (match == false)
                    {
                        logList[i].Comment = "";
                        ret = true;
                    }
                }
            }
            catch
            {
                ret = false;
            }

            return ret;
        }

        /// <summary>
        ///     オプションコードを比較します。<br />
        /// </summary>
        /// <param name="type">比較するオプションコードの形式（2:整数, 1:16進数, 0:hhmm）</param>
        /// <param name="baselog">基準値</param>
        /// <param name="complog">比較値</param>
        /// <returns>
        ///     true  : オプションコードが一致した<br />
        ///     false : オプションコードが一致しなかった<br />
        /// </returns>
        private static bool CompareOptionCode(int type, LogItem baselog, LogItem complog)
        {
            int strBase;
            int strComp;

            try
            {
                strBase = -1;
                strComp = -1;

                //基準とするコードが未定義の場合は、一致と判断する。
                if (string.IsNullOrEmpty(baselog.Option1) == true)
                {
                    return true;
                }

                switch (type)
                {
                    case (int)AlarmType.Integer:
                        if (StrToDec(baselog.Option1, out strBase) == false || StrToDec(complog.Option1, out strComp) == false || strBase != strComp)
                        {
                            return false;
                        }

                        if (string.IsNullOrEmpty(baselog.Option2) == true)
                        {
                            return true;
                        }

                        if (StrToDec(baselog.Option2, out strBase) == false || StrToDec(complog.Option2, out strComp) == false || strBase != strComp)
                        {
                            return false;
                        }

                        if (string.IsNullOrEmpty(baselog.Option3) == true)
                        {
                            return true;
                        }

                        if (StrToDec(baselog.Option3, out strBase) == false || StrToDec(complog.Option3, out strComp) == false || strBase != strComp)
                        {
                            return false;
                        }
                        break;

                    case (int)AlarmType.Hex:
                        if (StrToHex(baselog.Option1, out strBase) == false || StrToHex(complog.Option1, out strComp) == false || strBase != strComp)
                        {
                            return false;
                        }

                        if (string.IsNullOrEmpty(baselog.Option2) == true)
                        {
                            return true;
                        }

                        if (StrToHex(baselog.Option2, out strBase) == false || StrToHex(complog.Option2, out strComp) == false || strBase != strComp)
                        {
                            return false;
                        }

                        if (string.IsNullOrEmpty(baselog.Option3) == true)
                        {
                            return true;
                        }

                        if (StrToHex(baselog.Option3, out strBase) == false || StrToHex(complog.Option3, out strComp) == false || strBase != strComp)
                        {
                            return false;
                        }
                        break;

                    case (int)AlarmType.Hhmm:
                    default:
                        if (strBase != strComp)
                        {
                            return false;
                        }
                        if (string.IsNullOrEmpty(baselog.Option2) == true)
                        {
                            return true;
                        }
                        if (strBase != strComp)
                        {
                            return false;
                        }
                        if (string.IsNullOrEmpty(baselog.Option3) == true)
                        {
                            return true;
                        }
                        if (strBase != strComp)
                        {
                            return false;
                        }
                        break;
                }
            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        ///     10進数の文字列を数値に変換します。<br />
        /// </summary>
        /// <param name="str">変換する文字列</param>
        /// <param name="dec">変換結果を格納する変数</param>
        /// <returns>
        ///     true  : 変換成功<br />
        ///     false : 変換失敗<br />
        /// </returns>
        private static bool StrToDec(string str, out int dec)
        {
            dec = -1;

            try
            {
                if (str == null)
                {
                    return false;
                }

                if (Int32.TryParse(str, out dec) == false)
                {
                    return false;
                }
            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        ///     16進数の文字列を数値に変換します。<br />
        /// </summary>
        /// <param name="str">変換する文字列</param>
        /// <param name="hex">変換結果を格納する変数</param>
        /// <returns>
        ///     true  : 変換成功<br />
        ///     false : 変換失敗<br />
        /// </returns>
        private static bool StrToHex(string str, out int hex)
        {
            hex = -1;

            try
            {
                if (str == null)
                {
                    return false;
                }

                hex = Int32.Parse(str, System.Globalization.NumberStyles.HexNumber);
            }
            catch
            {
                return false;
            }

            return true;
        }
    }
}
