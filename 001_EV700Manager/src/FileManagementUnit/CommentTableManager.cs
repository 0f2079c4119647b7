/*
 * Stores comment text keyed by release code across up to 256 XML files, EVCMT000.xml to
 * EVCMT255.xml, each holding EVCMT elements under an EVCMTTBL root. A release code maps to file
 * index code / 128 and to C_NUM code % 128, so code 389 is stored in EVCMT003.xml with C_NUM 5.
 * Read merges every file into one dictionary. Write splits a dictionary back into files and
 * rewrites only those whose content changed, and WriteWordCmt rewrites a single file with one
 * comment replaced. CheckEvcmtFile rejects negative file and word numbers, and CompareEvCmtFile is
 * the change test Write uses.
 */
using System;
using System.Xml;
using System.Collections.Generic;
using EV700Manager.DataManagementUnit;

namespace EV700Manager.FileManagementUnit
{
    /// <summary>
    /// コメントテーブル管理クラス
    /// </summary>
    public static class CommentTableManager
    {
        /// <summary>
        /// 読み込み
        /// </summary>
        /// <param name="folderPath">フォルダパス</param>
        /// <returns>Key:releaseCode ,Value:commentのDictionary オブジェクト（読込済みコメントデータ）、エラー時はnullを返却</returns>
        public static Dictionary<string, string> Read(string folderPath)
        {
            // Returned filled on success; any exception replaces it with null, so one bad file
            // discards every comment already read.
            Dictionary<string, string> retDictionary = new Dictionary<string, string>();

            try
            {

                XmlNodeList nodeList;

                string helper = "";
                int wordNum = -1;
                int fileNum = -1;

                // フォルダ内のXMLすべて
                XmlDocument article = new XmlDocument();
                article.XmlResolver = null;
                XmlElement rootNode = null;

                // Files are probed by number rather than listed, and missing numbers are skipped.
                // folderPath is joined to EVCMT without a separator, so it must end with one,
                // unlike Write, which adds its own.
                for (int i = 0; i < 256; i++)
                {
                    string filePath = folderPath + @"EVCMT\EVCMT" + i.ToString("D3") + ".xml";

                    if (System.IO.File.Exists(filePath)) // ファイル存在確認
                    {
                        // The same XmlDocument is reused, and each Load replaces its previous
                        // content.
                        article.Load(filePath);

                        // ルート要素の取得
                        nodeList = article.SelectNodes("/EVCMTTBL");
                        if (nodeList.Count == 0)
                        {
                            throw new Exception();
                        }

                        nodeList = article.SelectNodes("/EVCMTTBL/EVCMT");
                        for (int j = 0; j < nodeList.Count; j++)
                        {
                            rootNode = (XmlElement)nodeList.Item(j);
                            // A C_NUM that is missing or not an integer aborts the whole read with
                            // null.
                            if (!int.TryParse(rootNode.GetAttribute(@"C_NUM"), out wordNum)) // 語数整数チェック
                            {
                                throw new Exception();
                            }

                            // C_NUM is not range-checked, so a value of 128 or more reaches into
                            // the next file's range. C_NUM 130 in file 0 gives key 130, the same
                            // as C_NUM 2 in file 1, and the text from the later file wins.
                            fileNum = i * 128 + wordNum;
                            helper = fileNum.ToString("D"); // releaseCodeを10進数入力

                            // For duplicate keys, the text read last is kept.
                            if (retDictionary.ContainsKey(helper))
                            {
                                retDictionary[helper] = nodeList[j].InnerText;
                            }
                            else
                            {
                                retDictionary.Add(helper, nodeList[j].InnerText);
                            }
                        }
                    }
                }
            }
            catch
            {
                retDictionary = null;
            }

            return retDictionary;

        }

        /// <summary>
        /// 書き込み
        /// </summary>
        /// <param name="folderPath">フォルダパス</param>
        /// <param name="dictCmt">書き込むデータ（Key:releaseCode,Value:comment）</param>
        /// <returns>true:成功,false:失敗</returns>
        public static bool Write(string folderPath, Dictionary<string, string> dictCmt)
        {
            bool returnStatus = true;
            try
            {
                XmlElement xe = null;
                int fileNum = 0;
                int wordNum = 0;
                bool status;
                // A SortedDictionary keeps each file's entries in ascending C_NUM order, whatever
                // order dictCmt enumerates in.
                SortedDictionary<int, string>[] forSortedDictionary = new SortedDictionary<int, string>[256];
                for (int i = 0; i < forSortedDictionary.Length; i++)
                {
                    forSortedDictionary[i] = new SortedDictionary<int, string>();
                }

                // Keys must be decimal integers. A non-numeric key makes int.Parse throw, and two
                // keys that parse to the same number, such as "5" and "05", make Add throw; either
                // way Write returns false before any file is touched.
                foreach (string key in dictCmt.Keys)
                {
                    int releseCode = int.Parse(key);
                    // Codes of 32768 or more give an index beyond the 256 buckets, which also ends
                    // in false before any writing.
                    fileNum = releseCode / 128;
                    wordNum = releseCode % 128;
                    forSortedDictionary[fileNum].Add(wordNum, dictCmt[key]);
                }

                // ファイルがない場合は所定の場所にフォルダを作成する。
                if (!System.IO.Directory.Exists(folderPath + @"\EVCMT"))
                {
                    System.IO.Directory.CreateDirectory(folderPath + @"\EVCMT");
                }

                // Every file number is visited: buckets with entries are rebuilt, and an existing
                // file whose bucket is empty is deleted, so the folder ends up mirroring dictCmt.
                // An exception stops the loop, leaving files handled before it already changed.
                for (fileNum = 0; fileNum < 256; fileNum++)
                {
                    string filePath = folderPath + @"\EVCMT\EVCMT" + fileNum.ToString("D3") + ".xml";

                    //XMLファイル作成
                    if (forSortedDictionary[fileNum].Count > 0)
                    {
                        XmlDocument commentTableBuilder = new XmlDocument();
                        XmlDeclaration xmlDec = commentTableBuilder.CreateXmlDeclaration("1.0", "UTF-8", null);
                        XmlElement Root = commentTableBuilder.CreateElement("EVCMTTBL");
                        commentTableBuilder.AppendChild(xmlDec);
                        commentTableBuilder.AppendChild(Root);

                        status = false;
                        foreach (int key in forSortedDictionary[fileNum].Keys)
                        {
                            xe = commentTableBuilder.CreateElement("EVCMT");
                            xe.SetAttribute(@"C_NUM", key.ToString("D"));
                            status = true;
                            xe.InnerText = forSortedDictionary[fileNum][key];
                            Root.AppendChild(xe);
                        }

                        if (status == true)
                        {
                            if (!System.IO.Directory.Exists(folderPath + @"\EVCMT"))
                            {
                                System.IO.Directory.CreateDirectory(folderPath + @"\EVCMT");
                            }

                            // The file is saved only when CompareEvCmtFile reports a difference or
                            // the file is missing, so unchanged files are not rewritten.
                            if (CompareEvCmtFile(commentTableBuilder, filePath))
                            {
                                commentTableBuilder.Save(filePath);
                            }
                        }
                    }
                    else if (System.IO.File.Exists(filePath))
                    {
                        System.IO.File.Delete(filePath);
                    }
                }

            }
            catch
            {
                returnStatus = false;
            }

            return returnStatus;
        }

        /// <summary>
        /// コメントテーブルファイルの１語部分のみ保存する（転送確認画面対応のため）
        /// </summary>
        /// <param name="folderPath">フォルダパス</param>
        /// <param name="fileIndex">ファイルIndex（read.cs で取得したreleaseCode / 128 をセットする）</param>
        /// <param name="wordIndex">語数Index（read.cs で取得したreleaseCode）</param>
        /// <param name="comment">コメントデータ</param>
        /// <returns>true:成功,false:失敗</returns>
        public static bool WriteWordCmt(string folderPath, int fileIndex, int wordIndex, string comment)
        {
            // Rewrites a single comment file. Existing entries are loaded keyed by their C_NUM
            // text, the entry for wordIndex % 128 is added or replaced, and the whole file is
            // saved again. Unlike Read and Write, folderPath is combined directly with the file
            // name here, so it is the folder that holds the EVCMT files.
            Dictionary<string, string> dictCmt = new Dictionary<string, string>();

            bool returnStatus = true;
            int fileNum = -1;

            // 該当ファイルを読む
            try
            {
                XmlNodeList nodeList;

                string helper = "";
                int wordNum = -1;

                // フォルダ内のXMLすべて
                XmlDocument article = new XmlDocument();
                article.XmlResolver = null;
                XmlElement rootNode = null;
                string xmlName = "EVCMT" + fileIndex.ToString("D3") + ".xml";
                string absPath = System.IO.Path.Combine(folderPath, xmlName);

                // 該当ファイル存在確認
                if (System.IO.File.Exists(absPath)) // ファイル存在確認
                {
                    article.Load(absPath);

                    nodeList = article.SelectNodes("/EVCMTTBL/EVCMT");
                    for (int j = 0; j < nodeList.Count; j++)
                    {
                        rootNode = (XmlElement)nodeList.Item(j);
                        // Keys are normalized through int.Parse, so a C_NUM of "05" becomes "5"
                        // and matches the key built below. A non-integer C_NUM ends the method
                        // with false, and nothing is written.
                        wordNum = int.Parse(rootNode.GetAttribute(@"C_NUM"));
                        helper = wordNum.ToString("D"); // releaseCodeを10進数入力

                        if (dictCmt.ContainsKey(helper))
                        {
                            dictCmt[helper] = nodeList[j].InnerText;
                        }
                        else
                        {
                            dictCmt.Add(helper, nodeList[j].InnerText);
                        }
                    }
                }
            }
            catch
            {
                return false;
            }

            // Only wordIndex picks the entry, reduced modulo 128: wordIndex 389 gives key 5 in
            // whichever file fileIndex names. Here fileNum holds that word number.
            fileNum = wordIndex % 128;
            // comment書き込み

            if (dictCmt.ContainsKey(fileNum.ToString()))
            {
                dictCmt[fileNum.ToString()] = comment;
            }
            else
            {
                dictCmt.Add(fileNum.ToString(), comment);
            }

            // ファイル書き換え（ファイルを手動で置き換える前提で保存）
            try
            {
                XmlDocument commentTableBuilder = new XmlDocument();
                XmlDeclaration xmlDec = commentTableBuilder.CreateXmlDeclaration("1.0", "UTF-8", null);
                XmlElement Root = commentTableBuilder.CreateElement("EVCMTTBL");
                commentTableBuilder.AppendChild(xmlDec);
                commentTableBuilder.AppendChild(Root);

                // Entries are written in the dictionary's enumeration order without sorting by
                // C_NUM, and the file is saved even when the comment is unchanged.
                foreach (string key in dictCmt.Keys)
                {
                    var xe = commentTableBuilder.CreateElement("EVCMT");
                    xe.SetAttribute(@"C_NUM", key);
                    xe.InnerText = dictCmt[key];
                    Root.AppendChild(xe);
                }

                commentTableBuilder.Save(System.IO.Path.Combine(folderPath, "EVCMT" + fileIndex.ToString("D3") + ".xml"));

            }
            catch
            {
                return false;
            }

            return returnStatus;
        }

        /// <summary>
        /// 転送前のEVCMTファイルの語エリア3桁と、登録語エリアNo番の確認
        /// </summary>
        /// <param name="folderPath">フォルダパス</param>
        /// <param name="evwrd">エクセルファイルのコメント</param>
        /// <returns>true:成功 false:失敗（範囲外の値有り）</returns>
        public static bool CheckEvcmtFile(string folderPath, List<WordNumber> evwrd)
        {
            // Apart from exceptions, which also give false, only negative numbers are rejected:
            // the three digits after EVCMT in each file name and every C_NUM value must be zero or
            // more. evwrd is used only for its count, to decide the result when the EVCMT folder
            // is absent.
            bool returnStatus = true;

            try
            {
                XmlDocument article = new XmlDocument();
                article.XmlResolver = null;
                XmlNodeList nodeList;

                string wordKeta3s = "";
                int index = 0;
                int wordKetaNo = 0;

                string dlFolderPath = folderPath;
                string dlCmtFolderPath = dlFolderPath + @"\EVCMT";

                // フォルダが存在しない場合
                if (!System.IO.Directory.Exists(dlCmtFolderPath))
                {
                    if (evwrd.Count != 0) // 語が登録済み、且つ、フォルダ無しの場合は何もせずにfalseで戻す。
                    {
                        returnStatus = false;
                        return returnStatus;
                    }
                    else // フォルダ無し＋語登録無しの場合はチェックは何もせずに戻す
                    {
                        return returnStatus;
                    }
                }

                string[] evBuf = (System.IO.Directory.GetFiles(dlCmtFolderPath, "EVCMT???.xml"));
                for (index = 0; index < evBuf.GetLength(0); index++)
                {
                    string filePath = evBuf[index].ToString();
                    string filename = System.IO.Path.GetFileName(filePath);
                    // The number is read from a fixed position after the EVCMT prefix; if those
                    // three characters do not parse as an integer, int.Parse throws and the method
                    // returns false.
                    wordKeta3s = filename.Substring("EVCMT".Length, 3);

                    wordKetaNo = int.Parse(wordKeta3s);

                    if (wordKetaNo < 0) // ファイル名の番号が負の場合はfalse
                    {
                        returnStatus = false;
                        break;
                    }

                    // ファイルチェック
                    article.Load(evBuf[index]);

                    // EVCMTTBL存在確認
                    nodeList = article.SelectNodes("/EVCMTTBL");
                    // Files without an EVCMTTBL root, or without EVCMT entries, are skipped rather
                    // than treated as errors.
                    if (nodeList.Count == 0)
                    {
                        continue;
                    }

                    nodeList = article.SelectNodes("/EVCMTTBL/EVCMT");
                    if (nodeList.Count == 0)
                    {
                        continue;
                    }

                    for (int i = 0; i < nodeList.Count; i++)
                    {
                        XmlElement rootNode = (XmlElement)nodeList.Item(i);
                        wordKetaNo = int.Parse(rootNode.GetAttribute(@"C_NUM"));

                        if (wordKetaNo < 0)
                        {
                            returnStatus = false;
                            // This break leaves only the entry loop; the check below then leaves
                            // the file loop, so the first negative value ends the scan.
                            break;
                        }
                    }

                    if (returnStatus == false)
                    {
                        break;
                    }

                }

            }
            catch
            {
                // A load or parse failure on any file also yields false.
                returnStatus = false;
            }

            return returnStatus;
        }

        /// <summary>
        /// XMLのフォーマットを合わせて比較
        /// </summary>
        /// <param name="evCmtTbl">XmlDocument</param>
        /// <param name="filePath">パス</param>
        /// <returns>異なる場合：true 同じ場合：false</returns>
        public static bool CompareEvCmtFile(XmlDocument evCmtTbl, string filePath)
        {
            // Returns true to mean "different", the reverse of an equality test, and also returns
            // true when the file does not exist. Both documents are serialized to strings through
            // StringWriter in the same way, so formatting in the existing file that Load does not
            // keep does not count as a difference. Exceptions from loading the existing file are
            // not caught here and reach the caller.
            if (System.IO.File.Exists(filePath))
            {
                string strFromPath;
                string strEvXmlWrd;

                XmlDocument myXmlFromPath = new XmlDocument();
                myXmlFromPath.XmlResolver = null;

                System.IO.StringWriter strWriterFromPath = new System.IO.StringWriter();
                myXmlFromPath.Load(filePath);
                myXmlFromPath.Save(strWriterFromPath);
                strFromPath = strWriterFromPath.ToString();

                // ファイル保存用XMLの確認
                strWriterFromPath = new System.IO.StringWriter();
                evCmtTbl.Save(strWriterFromPath);
                strEvXmlWrd = strWriterFromPath.ToString();

                if (!strFromPath.Equals(strEvXmlWrd))
                {
                    return true;
                }
            }
            else
            {
                return true;  // 存在しない場合は「異なる」として戻す
            }
            return false;
        }
    }
}
