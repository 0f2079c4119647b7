/*
 * Reads, writes and compares the EV700T article file, an XML document whose EV700T root holds a
 * subject, creator, explanation, three time stamps, a sampling period and an 8-bit CONTROLOUT
 * mask. Read takes the elements in a fixed order and turns their text into an ArticleInfo through
 * three private parsers that return 0 or -1. A missing required element (every one except
 * DOWN_DATE), a bad value or any exception makes the whole result null. Write builds the same
 * layout from an ArticleInfo, but first recomputes its BusyOut flags from the project's EV
 * programs, so the object passed in is changed. Compare checks only the subject and the creation
 * time of the article in a download folder against the one in the project folder.
 */
using System;
using System.Xml;
using System.IO;
using EV700Manager.DataManagementUnit;

namespace EV700Manager.FileManagementUnit
{
    /// <summary>
    /// アーティクルファイル管理クラス
    /// </summary>
    public static class ArticleFileManager
    {
        /// <summary>
        /// ファイルを読み込む
        /// </summary>
        /// <param name="folderPath">フォルダパス</param>
        /// <returns>読み込んだ情報(失敗時：null)</returns>
        public static ArticleInfo Read(string folderPath)
        {
            // The object is filled field by field and returned only if every step passes; the
            // catch block replaces it with null, so callers never receive a partly filled
            // ArticleInfo.
            ArticleInfo SettingBuf = new ArticleInfo();
            try
            {
                string path = folderPath + "/EV700T";
                XmlNodeList nodeList;
                DateTime readDt = new DateTime();
                bool[] outBit;

                // ------------ 以下ファイル読み込み new for Win XP(for Net2.0) ------------
                // 例外が発生しても忘れずにFileはクローズしておくこと！

                outBit = new bool[8];

                // XmlDocument作成
                XmlDocument article = new XmlDocument();
                // With no resolver, external DTDs or entities referenced by the file are not
                // fetched during Load.
                article.XmlResolver = null;

                // ファイルが無ければnull
                if (!(File.Exists(path)))
                {
                    // A missing file returns null before anything is loaded, the same value a
                    // damaged file produces, so callers cannot tell the two cases apart from the
                    // result.
                    return null;
                }

                // XmlDocumentに読み込む
                article.Load(path);

                // ルート要素の取得
                nodeList = article.SelectNodes("/EV700T");
                // An empty match means the document root is not EV700T; throwing sends control to
                // the catch, and the method returns null.
                if (nodeList.Count == 0)
                {
                    throw new Exception();
                }

                // 件名の取得
                nodeList = article.SelectNodes("/EV700T/SUBJECT");
                // When an element appears more than once only the last occurrence counts; an empty
                // element is accepted and gives an empty string.
                if (0 < nodeList.Count)
                {
                    // 取得した件名ノードの最後の要素を使用する
                    SettingBuf.ArticleName = nodeList[(nodeList.Count - 1)].InnerText;
                }
                else
                {
                    // 無ければ例外
                    throw new Exception();
                }

                // 作成者の取得
                nodeList = article.SelectNodes("/EV700T/CREATOR");
                if (0 < nodeList.Count)
                {
                    // 取得した作成者ノードの最後の要素を使用する
                    SettingBuf.Auther = nodeList[(nodeList.Count - 1)].InnerText;
                }
                else
                {
                    // 無ければ例外
                    throw new Exception();
                }

                // 説明の取得
                nodeList = article.SelectNodes("/EV700T/EXPLANATION");
                if (0 < nodeList.Count)
                {
                    // 取得した説明ノードの最後の要素を使用する
                    SettingBuf.Explanation = nodeList[(nodeList.Count - 1)].InnerText;
                }
                else
                {
                    // 無ければ例外
                    throw new Exception();
                }

                // 作成日時の取得
                nodeList = article.SelectNodes("/EV700T/CRE_DATE");
                if (0 < nodeList.Count)
                {
                    // 取得した作成日時ノードの最後の要素を使用する
                    if (GetDateCreateXml(ref readDt, nodeList[(nodeList.Count - 1)]) == 0)
                    {
                        SettingBuf.CreateDate = readDt;
                    }
                    else
                    {
                        // 取得に失敗した場合は例外
                        throw new Exception();
                    }
                }
                else
                {
                    // 無ければ例外
                    throw new Exception();
                }

                // 更新日時の取得
                nodeList = article.SelectNodes("/EV700T/UP_DATE");
                if (0 < nodeList.Count)
                {
                    // 取得した更新日時ノードの最後の要素を使用する
                    if (GetDateFromXml(ref readDt, nodeList[(nodeList.Count - 1)]) == 0)
                    {
                        SettingBuf.UpdateDate = readDt;
                    }
                    else
                    {
                        // 取得に失敗した場合は例外
                        throw new Exception();
                    }
                }
                else
                {
                    // 無ければ例外
                    throw new Exception();
                }

                // DL日時の取得
                nodeList = article.SelectNodes("/EV700T/DOWN_DATE");
                // DOWN_DATE is the one optional element: when it is absent nothing is thrown and
                // DownloadDate is not assigned here, but when it is present it must parse.
                if (0 < nodeList.Count)
                {
                    // 取得した作成日時ノードの最後の要素を使用する
                    if (GetDateFromXml(ref readDt, nodeList[(nodeList.Count - 1)]) == 0)
                    {
                        SettingBuf.DownloadDate = readDt;
                    }
                    else
                    {
                        // 取得に失敗した場合は例外
                        throw new Exception();
                    }
                }

                // サンプリング周期の取得
                nodeList = article.SelectNodes("/EV700T/SAMPLING");
                if (0 < nodeList.Count)
                {
                    // 取得したサンプリング周期ノードの最後の要素を使用する
                    switch (nodeList[(nodeList.Count - 1)].InnerText)
                    {
                        case "441":
                            SettingBuf.SamplingFrequency = CAN_PERIOD.MSEC441;
                            break;
                        case "32":
                            SettingBuf.SamplingFrequency = CAN_PERIOD.MSEC32;
                            break;
                        default:
                            throw new Exception();
                    }
                }
                else
                {
                    // 無ければ例外
                    throw new Exception();
                }

                // CONTROLOUTの取得
                nodeList = article.SelectNodes("/EV700T/CONTROLOUT");
                if (0 < nodeList.Count)
                {
                    // 取得したCONTROLOUTノードの最後の要素を使用する
                    if (GetBit8FromXml(ref outBit, nodeList[(nodeList.Count - 1)]) == 0)
                    {
                        // CopyTo writes the eight decoded flags into the existing BusyOut array
                        // rather than replacing it, so that array must already hold at least eight
                        // elements.
                        outBit.CopyTo(SettingBuf.BusyOut, 0);
                    }
                    else
                    {
                        // 取得に失敗した場合は例外
                        throw new Exception();
                    }
                }
                else
                {
                    // 無ければ例外
                    throw new Exception();
                }
            }
            catch
            {
                // Every failure above, from Load errors to the deliberate throws, ends here, so no
                // exception leaves Read.
                SettingBuf = null;
            }

            return SettingBuf;
        }

        /// <summary>
        /// XMLファイルから時刻情報の取得(isoフォーマットでの秒まで）
        /// </summary>
        /// <param name="retValue">取得した日時情報</param>
        /// <param name="xmlNode">XmlNode</param>
        /// <returns>0：成功、-1：失敗</returns>
        private static Int32 GetDateFromXml(ref DateTime retValue, XmlNode xmlNode)
        {
            const Int32 success = 0;
            const Int32 failure = -1;

            Int32 status = success;
            try
            {

                String sBuf = xmlNode.InnerText;

                String[] sRes = new string[] { ".", ":" };
                String[] sDate;
                Int32[] iRes;


                // Write does not zero-pad the numbers, and Int32.Parse accepts both "7" and "07".
                sDate = sBuf.Split(sRes, StringSplitOptions.None);

                iRes = new Int32[] { Int32.Parse(sDate[0]), Int32.Parse(sDate[1]), Int32.Parse(sDate[2]), Int32.Parse(sDate[3]), Int32.Parse(sDate[4]), Int32.Parse(sDate[5]) };

                DateTime dt1 = new DateTime(iRes[0], iRes[1], iRes[2], iRes[3], iRes[4], iRes[5]);

                retValue = dt1;
            }
            catch (Exception e)
            {
                status = failure;
            }
            return status;
        }

        /// <summary>
        /// XMLファイルから時刻情報の取得(isoフォーマットでの分まで）
        /// %2C.%2C.%2C:%2C
        /// %×= .*
        /// int 変換
        /// </summary>
        /// <param name="retValue">取得した日時情報</param>
        /// <param name="xmlNode">XmlNode</param>
        /// <returns>0：成功、-1：失敗</returns>
        private static Int32 GetDateCreateXml(ref DateTime retValue, XmlNode xmlNode)
        {
            const Int32 success = 0;
            const Int32 failure = -1;

            Int32 status = success;
            try
            {

                String sBuf = xmlNode.InnerText;

                String[] sRes = new string[] { ".", ":" };
                String[] sDate;
                Int32[] iRes;


                sDate = sBuf.Split(sRes, StringSplitOptions.None);

                iRes = new Int32[] { Int32.Parse(sDate[0]), Int32.Parse(sDate[1]), Int32.Parse(sDate[2]), Int32.Parse(sDate[3]), Int32.Parse(sDate[4]) };

                DateTime dt1 = new DateTime(iRes[0], iRes[1], iRes[2], iRes[3], iRes[4], 0, 0);

                retValue = dt1;
            }
            catch (Exception e)
            {
                status = failure;
            }
            return status;
        }

        /// <summary>
        /// XMLファイルからCONTROLOUT情報の取得
        /// </summary>
        /// <param name="retValue">取得したビット情報</param>
        /// <param name="xmlNode">XmlNode</param>
        /// <returns>0：成功、-1：失敗</returns>
        private static Int32 GetBit8FromXml(ref bool[] retValue, XmlNode xmlNode)
        {
            // Reads the element text as a hexadecimal number and fills retValue[0..7] from its low
            // eight bits. Higher bits are ignored, so FF and 1FF give the same flags. Text that is
            // not valid hex throws inside Convert.ToInt32 before the loop, so the method returns
            // -1 with retValue untouched.
            const Int32 success = 0;
            const Int32 failure = -1;

            Int32 status = success;
            try
            {

                String sBuf = xmlNode.InnerText;
                Int32 iBuf;

                iBuf = Convert.ToInt32(sBuf, 16);

                for (int i = 0; i < 8; i++)
                {

                    // The least significant bit comes first, as Write stores it: for 0x05, index
                    // 0 and index 2 are true.
                    if (((iBuf >> i) & 0x01) == 1)
                    {
                        retValue[i] = true;
                    }
                    else
                    {
                        retValue[i] = false;
                    }

                }

            }
            catch (Exception e)
            {
                status = failure;
            }
            return status;
        }

        /// <summary>
        /// ファイル書き込み
        /// </summary>
        /// <param name="folderPath">フォルダーのパス</param>
        /// <param name="SettingBuf">保存する情報</param>
        /// <returns>true：成功、false：失敗</returns>
        public static bool Write(string folderPath, ArticleInfo SettingBuf)
        {
            // Starts true and is cleared only by the catch, so any exception while building or
            // saving yields false.
            bool returnStatus = true;
            try
            {
                string Xmlbuf = "";
                DateTime WriteDt = new DateTime();
                Int32[] hBuf;
                bool[] bBuf;
                XmlElement xe = null;

                // ------------ 以下ファイル書き込み new for Win XP (Net2.0) ------------
                // 例外が発生しても忘れずにFileはクローズしておくこと！

                hBuf = new Int32[8];

                // XmlDocument作成
                XmlDocument xd = new XmlDocument();

                // XML宣言作成
                XmlDeclaration xdecl = xd.CreateXmlDeclaration("1.0", "UTF-8", null);
                // ルート要素作成
                XmlElement root = xd.CreateElement("EV700T");

                // XML宣言とルート要素をXmlDocumentに追加
                xd.AppendChild(xdecl);
                xd.AppendChild(root);

                xe = xd.CreateElement("SUBJECT");
                xe.InnerText = SettingBuf.ArticleName;
                root.AppendChild(xe);

                xe = xd.CreateElement("CREATOR");
                xe.InnerText = SettingBuf.Auther;
                root.AppendChild(xe);

                xe = xd.CreateElement("EXPLANATION");
                xe.InnerText = SettingBuf.Explanation;
                root.AppendChild(xe);

                // 2014/07/07 変更 アーティクル新規保存時の分切り捨て --------------------------
                xe = xd.CreateElement("CRE_DATE");
                WriteDt = SettingBuf.CreateDate;
                // The creation time is stored only to the minute, and its seconds are dropped,
                // which is the five-field form GetDateCreateXml reads back. Fields are not padded,
                // so month 7 is written as "7".
                xe.InnerText = WriteDt.Year + "." + WriteDt.Month + "." + WriteDt.Day + "." + WriteDt.Hour + ":" + WriteDt.Minute;
                // -----------------------------------------------------------------------
                root.AppendChild(xe);

                xe = xd.CreateElement("UP_DATE");
                WriteDt = SettingBuf.UpdateDate;
                // Update and download times keep their seconds, in the six-field form
                // GetDateFromXml reads. DOWN_DATE is written every time, even though Read treats
                // it as optional.
                xe.InnerText = WriteDt.Year + "." + WriteDt.Month + "." + WriteDt.Day + "." + WriteDt.Hour + ":" + WriteDt.Minute + ":" + WriteDt.Second;
                root.AppendChild(xe);

                xe = xd.CreateElement("DOWN_DATE");
                WriteDt = SettingBuf.DownloadDate;
                xe.InnerText = WriteDt.Year + "." + WriteDt.Month + "." + WriteDt.Day + "." + WriteDt.Hour + ":" + WriteDt.Minute + ":" + WriteDt.Second;
                root.AppendChild(xe);

                xe = xd.CreateElement("SAMPLING");
                switch (SettingBuf.SamplingFrequency)
                {
                    case CAN_PERIOD.MSEC441:
                        xe.InnerText = "441";
                        break;
                    // Any period other than MSEC441 takes the default branch and is saved as 32,
                    // so it reads back as MSEC32.
                    default:
                        xe.InnerText = "32";
                        break;
                }
                root.AppendChild(xe);


                // 音声制御出力情報のアサインを追加
                xe = xd.CreateElement("CONTROLOUT");
                // BusyOut in the caller's ArticleInfo is cleared here and rebuilt below, so Write
                // changes the object it is given, not only the file. hBuf holds the same flags as
                // 0/1 values for the hex conversion.
                for (int i = 0; i < SettingBuf.BusyOut.Length; i++)
                {
                    hBuf[i] = 0;
                    SettingBuf.BusyOut[i] = false;
                }

                // 登録済みのEV Programから再算出して設定する
                for (int i = 0; i < ProjectConfig.Instance.EvPrg.Length; i++)
                {
                    // 登録済みの場合のみチェック
                    if (ProjectConfig.Instance.EvPrg[i].FileStatus == (int)EvprgStatus.NEW)
                    {
                        // Only programs whose FileStatus equals EvprgStatus.NEW contribute, and
                        // among them only play methods 0 to 2; DISABLE and unknown methods add
                        // nothing.
                        switch (ProjectConfig.Instance.EvPrg[i].PlayMethod)
                        {
                            case 0:     // REPEAT
                            case 1:     // ALTERNATE
                            case 2:     // ONCE
                                {
                                    // Flags are OR-ed across programs, so a bit set by any
                                    // contributing program stays set. For example, patterns
                                    // 1,0,0,… and 0,0,1,… together give bits 0 and 2.
                                    for (int j = 0; j < SettingBuf.BusyOut.Length; j++)
                                    {
                                        // EV Programのアサイン状況をチェック
                                        if (ProjectConfig.Instance.EvPrg[i].BusyPattern[j] == 1)
                                        {
                                            hBuf[j] = 1;
                                            SettingBuf.BusyOut[j] = true;
                                        }
                                    }
                                }
                                break;
                            case 3:     // DISABLE
                            default:
                                break;
                        }
                    }
                }


                // CONTROLOUT is appended only when the conversion reports 0; otherwise the file is
                // still saved, without that element.
                if (ProgramTableManager.ConvertHexStrFromBool(hBuf, ref Xmlbuf, 8) == 0)
                {
                    xe.InnerText = Xmlbuf;
                    root.AppendChild(xe);
                }



                // The folder is not created here. If it is missing, Save throws and Write returns
                // false; an existing file is overwritten.
                string xmlPath = folderPath + "\\EV700T";


                xd.Save(xmlPath);

            }
            catch
            {
                returnStatus = false;
            }

            return returnStatus;
        }

        /// <summary>
        /// 比較
        /// </summary>
        /// <param name="dlFolderPath">比較対象先のフォルダーパス</param>
        /// <returns>true：同じ、false：異なる（エラー処理含む）</returns>
        public static bool Compare(string dlFolderPath)
        {
            // Starts true. A mismatch sets it to false but lets the checks continue, while any
            // error jumps to the catch, so "different" and "unreadable" both yield false.
            bool returnStatus = true;
            try
            {
                // The first document comes from the download folder and the second from the
                // project folder held by ToolSetting; Load throws if either file is missing.
                string path1 = dlFolderPath + @"\EV700T";
                string path2 = ToolSetting.instance.ProjectFolder + @"\EV700T";
                XmlNodeList nodeList;

                string subject = "";

                DateTime dt1 = new DateTime();

                // 1つ目のファイル
                XmlDocument article = new XmlDocument();
                article.XmlResolver = null;
                article.Load(path1);

                // 件名の登録
                nodeList = article.SelectNodes("/EV700T/SUBJECT");
                if (0 < nodeList.Count)
                {
                    // 取得した件名ノードの最後の要素を使用する
                    subject = nodeList[(nodeList.Count - 1)].InnerText;
                }
                else
                {
                    // 無ければ例外
                    throw new Exception();
                }

                // 作成日時の登録
                nodeList = article.SelectNodes("/EV700T/CRE_DATE");
                // Only the subject and the minute-precision creation time are compared; the
                // explanation, update time and other fields have no effect on the result.
                if (0 < nodeList.Count)
                {
                    // 取得した作成日時ノードの最後の要素を使用する
                    if (GetDateCreateXml(ref dt1, nodeList[(nodeList.Count - 1)]) != 0)
                    {
                        throw new Exception();
                    }
                }
                else
                {
                    // 無ければ例外
                    throw new Exception();
                }


                // 2つ目のファイル
                article = new XmlDocument();
                article.XmlResolver = null;
                article.Load(path2);

                // 件名の比較
                nodeList = article.SelectNodes("/EV700T/SUBJECT");
                if (0 < nodeList.Count)
                {
                    // 取得した件名ノードの最後の要素を使用する
                    if (subject != nodeList[(nodeList.Count - 1)].InnerText)
                    {
                        //　読み込んだ値が異なる場合は、returnStatus＝falseで抜ける
                        returnStatus = false;
                    }
                }
                else
                {
                    // 無ければ例外
                    throw new Exception();
                }

                // 登録された作成日時と合わせる
                nodeList = article.SelectNodes("/EV700T/CRE_DATE");
                if (0 < nodeList.Count)
                {
                    // 取得した作成日時ノードの最後の要素を使用する
                    DateTime dt2 = new DateTime();
                    if (GetDateCreateXml(ref dt2, nodeList[(nodeList.Count - 1)]) == 0)
                    {
                        // Both values come from GetDateCreateXml with seconds zeroed, so texts
                        // that differ only in their seconds still compare equal.
                        if (dt1 != dt2)
                        {
                            returnStatus = false;
                        }
                    }
                    else
                    {
                        throw new Exception();
                    }
                }
                else
                {
                    // 無ければ例外
                    throw new Exception();
                }
            }
            catch
            {
                returnStatus = false;
            }
            return returnStatus;
        }

    }
}
