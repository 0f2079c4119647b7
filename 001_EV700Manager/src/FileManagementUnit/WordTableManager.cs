/*
 * Maps a word table stored as up to 256 XML files, EVWRD000.xml to EVWRD255.xml in an EVWRD
 * subfolder, to and from one dictionary keyed by 128 × file index + C_NUM. Every load and save
 * goes through one shared temporary file in the user data folder. ConvertWordTable_ToLoad copies a
 * table there and escapes bare ampersands, and Read and CheckEvwrdFile parse it and delete it.
 * Write saves into it before ConvertWordTable_ToSave unescapes it and copies it to the target. Two
 * static flags record whether a loaded table took the declaration-present branch and whether the
 * user approved conversion; ConfirmConvertionWordTable checks both.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Windows.Forms;
using EV700Manager.Common;
using EV700Manager.Language;
using EV700Manager.UI;
using System.Xml;

namespace EV700Manager.FileManagementUnit
{
    public static class WordTableManager
    {
        /// <summary>
        /// Matched case-insensitively when detecting the declaration on load, but case-sensitively
        /// on save.
        /// </summary>
        private const string XML_HEADER = @"<?xml version=""1.0"" encoding=""UTF-8""?>";
        private const string ESCAPED_AMPERSAND = @"&amp;";
        private const string UNESCAPED_AMPERSAND = @"&";
        
        /// <summary>
        /// A single temporary path shared by every method here. Each load or save creates it, and
        /// two conversions running at the same time would overwrite each other's copy.
        /// </summary>
        private static string CONVERSION_FILE = "";
        /// <summary>
        /// Set by ConvertWordTable_ToLoad when a table's first line already contains the XML
        /// declaration. Cleared at the start of Read and CheckEvwrdFile, and after a save.
        /// </summary>
        private static bool s_bOldTable = false;
        /// <summary>
        /// Reset whenever a table with the declaration is loaded; set only through
        /// SetAllowConvertion after the dialog is accepted.
        /// </summary>
        private static bool s_bAllowedConvertion = false;


        /// <summary>
        /// クラスコンストラクタ
        /// </summary>
        static WordTableManager()
        {
            CONVERSION_FILE = Path.Combine(Identification.USER_APPDATA, "conversion.tmp");
        }

        /// <summary>
        /// 現ワード表が旧フォーマットかどうかを確認
        /// </summary>
        /// <returns>false : 旧フォーマットでない / true : 旧フォーマット</returns>
        public static bool IsOldTypeWrdTable()
        {
            return s_bOldTable;
        }
        
        /// <summary>
        /// ワード表の最新フォーマットへの変換を承認したかどうかの確認
        /// </summary>
        /// <returns>false : 未承認 / true : 承認</returns>
        public static bool IsAllowedConvertion()
        {
            return s_bAllowedConvertion;
        }

        /// <summary>
        /// ワード表の最新フォーマットへの変換を承認
        /// </summary>
        public static void SetAllowConvertion()
        {
            s_bAllowedConvertion = true;
        }

        /// <summary>
        /// テンポラリファイルの置き換え処理
        /// </summary>
        /// <param name="oldtext">置き換え元文字列</param>
        /// <param name="newtext">置き換え文字列</param>
        public static void ReplaceTempWordTable(string oldtext, string newtext)
        {
            // Replace runs on raw text, so escaping "&" also changes the ampersand inside an
            // "&amp;" that is already there.
            string[] lines = File.ReadAllLines(CONVERSION_FILE);
            
            // Every occurrence on every line of the temporary file is replaced. File.WriteAllLines
            // then ends each line with the system newline, so the original line endings are not
            // kept.
            for (int i = 0; i < lines.GetLength(0); i++)
            {
                lines[i] = lines[i].Replace(oldtext, newtext);
            }
      
            File.WriteAllLines(CONVERSION_FILE, lines);
        }
        

        /// <summary>
        /// ワード表ロード時の変換処理
        /// </summary>
        /// <param name="filePath">変換対象のワード表</param>
        public static void ConvertWordTable_ToLoad(string filePath)
        {
            // Any leftover temporary file is removed first, because File.Copy without overwrite
            // throws when the target exists.
            if (File.Exists(CONVERSION_FILE))
            {
                File.Delete(CONVERSION_FILE);
            }

            File.Copy(filePath, CONVERSION_FILE);          // コピー

            // An empty file gives a zero-length array, so lines[0] throws; Read and CheckEvwrdFile
            // turn that into their failure result.
            string[] lines = File.ReadAllLines(CONVERSION_FILE);

            if (!lines[0].ToLower().Contains(XML_HEADER.ToLower()))             // XML宣言のないワード表
            {
                // This branch leaves s_bOldTable and s_bAllowedConvertion as they are.
                ReplaceTempWordTable(UNESCAPED_AMPERSAND, ESCAPED_AMPERSAND);   // & -> &amp; に変換する
                // Re-read because ReplaceTempWordTable has just rewritten the file on disk.
                lines = File.ReadAllLines(CONVERSION_FILE);
                // Example: a first line "<EVWRDTBL>" becomes the declaration, a CRLF and
                // "<EVWRDTBL>" in one array element, which WriteAllLines writes out as two lines.
                lines[0] = @"<?xml version=""1.0"" encoding=""UTF-8""?>" + "\r\n" + lines[0];  // 先頭行に、<?xml version="1.0" encoding="UTF-8"?> を追加
                File.WriteAllLines(CONVERSION_FILE, lines);
            }
            else
            {
                // The flag is set here, where the first line does contain the declaration.
                // Approval is reset so that ConfirmConvertionWordTable asks again for this table.
                s_bOldTable = true;                 // ワード表は旧フォーマットだった
                s_bAllowedConvertion = false;
                // Stays true when no escaping is needed; a line with a bare & and no &amp; sets it
                // to false.
                bool isConvert = true;

                foreach (string line in lines)
                {
                    // Lines that already contain "&amp;" are taken as escaped, even if they also
                    // hold a bare "&".
                    if (line.ToLower().Contains(UNESCAPED_AMPERSAND.ToLower()) && !line.ToLower().Contains(ESCAPED_AMPERSAND.ToLower()))
                    {
                        // XML宣言が"<?xml version="1.0" encoding="UTF-8"?>"と仮定して
                        // 行単位で、XMLエスケープ対象の"&"が含まれており
                        // またXMLエスケープ後の"&amp;"が含まれていなければ、
                        // エスケープが必要と判断して処理続行
                        isConvert = false;
                        break;
                    }
                }

                // Example: "A&B" becomes "A&amp;B" in the first pass and is left alone by the
                // second. "x&amp;y" becomes "x&amp;amp;y" and is collapsed back to "x&amp;y", so
                // only the bare ampersands end up newly escaped.
                if (!isConvert)
                {
                    ReplaceTempWordTable(UNESCAPED_AMPERSAND, ESCAPED_AMPERSAND);   // & -> &amp; に変換する
                    ReplaceTempWordTable(ESCAPED_AMPERSAND + "amp;", ESCAPED_AMPERSAND);   // &amp;amp; -> &amp; に戻す
                    lines = File.ReadAllLines(CONVERSION_FILE);
                    File.WriteAllLines(CONVERSION_FILE, lines);
                }
            }
        }

        /// <summary>
        /// ワード表の変換の確認
        /// </summary>
        public static bool ConfirmConvertionWordTable()
        {
            // The dialog appears only for a table flagged on load and not yet approved. Once
            // approved, later calls return true until another load resets approval.
            if (IsOldTypeWrdTable() && !IsAllowedConvertion())       // 旧型式かつ未承認なら、承認ダイアログを表示
            {
                using (ConfirmDialog dialog = new ConfirmDialog(Resource.MSG_00173, Resource.INF_00392, Resource.INF_00393, "", null))
                {
                    if (dialog.ShowDialog() != DialogResult.OK)
                    {
                        // Cancelling leaves approval unset, so the next call shows the dialog
                        // again.
                        return false;
                    }

                    SetAllowConvertion();
                }
            }

            return true;
        }

        /// <summary>
        /// ワード表の保存時の変換処理
        /// </summary>
        public static void ConvertWordTable_ToSave(string filePath)
        {
            // Every &amp; becomes a bare &, so a word that XmlDocument.Save wrote as a&amp;b
            // reaches the target file as a&b.
            ReplaceTempWordTable(ESCAPED_AMPERSAND, UNESCAPED_AMPERSAND);               // &amp; -> & に変換する

            string[] lines = File.ReadAllLines(CONVERSION_FILE);

            // Only an exact, case-sensitive match drops the first line, so the target file is
            // written without the declaration.
            if (lines[0].Contains(XML_HEADER))
            {
                lines = lines.Skip(1).ToArray();    // 1行目削除
                File.WriteAllLines(CONVERSION_FILE, lines);    // 上書き保存
            }

            if (File.Exists(filePath))      // すでに同名ファイルあれば
            {
                // Deleted first because File.Copy without overwrite would throw on an existing
                // target.
                File.Delete(filePath);      // 削除する
            }

            File.Copy(CONVERSION_FILE, filePath);  // コピー
            // Removing the temporary file means a later CompareEvwrdFile call on that path finds
            // no file.
            File.Delete(CONVERSION_FILE);          // 削除

            s_bOldTable = false;            // 最新のフォーマットの状態
        }


        /// <summary>
        /// フォルダ指定内から単語表ファイルを読み出す。
        /// </summary>
        public static Dictionary<string, string> Read(string folderPath)
        {
            Dictionary<string, string> dictWrd = new Dictionary<string, string>();

            try
            {
                XmlNodeList wordNodeList;          // 単語表のXmlNode
                string strDictKey = "";                          // ディクショナリークラスのKey
                int C_NUM = -1;                                   // 単語番号
                int C_Key = -1;                                 // ディクショナリークラスのKeyの数値

                XmlDocument xmlDoc = new XmlDocument();
                // With no resolver, external DTDs and entities referenced by a table are not
                // fetched while loading.
                xmlDoc.XmlResolver = null;
                XmlElement wordElement = null;

                // Reset here. Any table loaded below through the declaration branch sets it again,
                // so afterwards it reports whether at least one such table was seen.
                s_bOldTable = false;

                for (int iFilecount = 0; iFilecount < 256; iFilecount++)
                {
                    // Example: index 7 gives EVWRD007.xml. Missing indexes are skipped, so gaps in
                    // the numbering are allowed.
                    string ideawordTable = "EVWRD" + iFilecount.ToString("D3") + ".xml";
                    string wordTable = Path.Combine(folderPath, "EVWRD", ideawordTable);
                    if (File.Exists(wordTable))
                    {
                        ConvertWordTable_ToLoad(wordTable);     // Word表変換

                        xmlDoc.Load(CONVERSION_FILE);
                        // Deleted right after loading, because the next index reuses the same
                        // temporary path.
                        File.Delete(CONVERSION_FILE);           // 一時ファイル削除

                        // XmlNode読み取り
                        wordNodeList = xmlDoc.SelectNodes(@"/EVWRDTBL");
                        if (wordNodeList.Count == 0)
                        {
                            // A file whose root is not EVWRDTBL aborts the whole read; the catch
                            // below turns that into a null result.
                            throw new Exception();
                        }

                        wordNodeList = xmlDoc.SelectNodes(@"/EVWRDTBL/EVWRD");
                        for (int i = 0; i < wordNodeList.Count; i++)
                        {
                            // Keyは"128 * 各単語表Noの数値 + (各XML記載のC_NUMで数値変換)"
                            wordElement = (XmlElement)wordNodeList.Item(i);

                            // A missing or non-numeric C_NUM also aborts the whole read with a
                            // null result.
                            if(!int.TryParse(wordElement.GetAttribute("C_NUM"), out C_NUM))
                            {
                                throw new Exception();
                            }

                            // Example: C_NUM 5 in EVWRD003.xml gives 128 * 3 + 5 = 389, stored as
                            // the string "389". C_NUM is used as read, so C_NUM 133 in file 2 also
                            // gives 389.
                            C_Key = (128 * iFilecount) + C_NUM;

                            strDictKey = C_Key.ToString("D");

                            if (dictWrd.ContainsKey(strDictKey))
                            {
                                // A repeated key keeps the text of the last entry read.
                                dictWrd[strDictKey] = wordNodeList[i].InnerText;
                            }
                            else
                            {
                                dictWrd.Add(strDictKey, wordNodeList[i].InnerText);
                            }
                        }
                    }
                }
            }
            catch
            {
                // Any failure discards everything read so far, so callers get null rather than a
                // partial dictionary.
                dictWrd = null;
            }

            return dictWrd;
        }

        /// <summary>
        /// ファイル保存用に単語表ファイルを整える。
        /// </summary>
        public static bool Write(string folderPath, Dictionary<string, string> dictWrd)
        {
            bool bResult = true;

            try
            {
                XmlElement wordElement = null;
                int iFilecount = 0;                      // 単語表格納ファイル数(0〜255)
                int iWordNo = 0;                         // 1ファイル区分に対する単語番号(0〜127)
                bool bListCheck = false;

                // One sorted bucket per file index, so each file's entries are written in
                // ascending C_NUM order.
                SortedDictionary<int, string>[] srtDict = new SortedDictionary<int, string>[256];

                for (int i = 0; i < 256; i++)
                {
                    srtDict[i] = new SortedDictionary<int, string>();
                }

                foreach (string key in dictWrd.Keys)
                {
                    // Example: key "389" goes to bucket 3 as word 5. A non-numeric key throws, and
                    // so does a value of 32768 or more or two keys that parse to the same number
                    // ("389" and "0389"); each makes Write return false.
                    int iTmp = int.Parse(key);
                    iFilecount = iTmp / 128;
                    iWordNo = iTmp % 128;

                    srtDict[iFilecount].Add(iWordNo, dictWrd[key]);
                }

                if (!Directory.Exists(folderPath + @"\EVWRD"))
                {
                    // Created up front so the per-file copies below have a target folder.
                    Directory.CreateDirectory(folderPath + @"\EVWRD");
                }

                iFilecount = 0;

                while (iFilecount < 256)
                {
                    string strTmpFolderPath = folderPath + @"\EVWRD" + @"\EVWRD" + iFilecount.ToString("D3") + ".xml";

                    // A bucket with no keys deletes any existing file for that index, so removed
                    // entries disappear from disk.
                    if (srtDict[iFilecount].Count > 0)
                    {
                        XmlDocument xmlDoc = new XmlDocument();
                        XmlDeclaration declare = xmlDoc.CreateXmlDeclaration("1.0", "UTF-8", null);
                        XmlElement root = xmlDoc.CreateElement("EVWRDTBL");
                      
                        xmlDoc.AppendChild(declare);
                        xmlDoc.AppendChild(root);
                       
                        bListCheck = false;

                        foreach (int iKey in srtDict[iFilecount].Keys)
                        {
                            wordElement = xmlDoc.CreateElement("EVWRD");
                            wordElement.SetAttribute("C_NUM", iKey.ToString("D"));

                            // Entries with empty text are left out. If every entry in a bucket is
                            // empty, nothing is saved and the existing file for that index stays
                            // as it was.
                            if (srtDict[iFilecount][iKey] != "")
                            {
                                bListCheck = true;
                                wordElement.InnerText = srtDict[iFilecount][iKey];
                                root.AppendChild(wordElement);
                            }
                        }

                        if (bListCheck)
                        {
                            if (!Directory.Exists(folderPath + @"\EVWRD"))
                            {
                                Directory.CreateDirectory(folderPath + @"\EVWRD");
                            }

                            // 変更ありと判断した場合は、ワード表保存処理を実行
                            if (CompareEvwrdFile(xmlDoc, CONVERSION_FILE))
                            {
                                // The comparison is made against the shared temporary file, not
                                // the target path. ConvertWordTable_ToSave deletes that file after
                                // each copy, so when it is absent CompareEvwrdFile returns true
                                // and the table is saved.
                                xmlDoc.Save(CONVERSION_FILE);
                                // The document goes to the temporary file first so
                                // ConvertWordTable_ToSave can unescape ampersands and drop the
                                // declaration line before copying to the target.
                                ConvertWordTable_ToSave(strTmpFolderPath);
                            }
                        }
                    }
                    else if (File.Exists(strTmpFolderPath))
                    {
                        File.Delete(strTmpFolderPath);
                    }

                    iFilecount++;              // インクリメント
                }
            }
            catch
            {
                // A failure stops at the current index; files already written for lower indexes
                // stay on disk.
                bResult = false;
            }

            return bResult;
        }

        /// <summary>
        /// 単語表のチェック
        /// </summary>
        /// <param name="folderPath">単語フォルダのパス</param>
        /// <param name="evwrd">単語表ディクショナリのリスト</param>
        public static bool CheckEvwrdFile(string folderPath, out List<WordNumber> evwrd)
        {
            bool bResult = true;                                                // Wordフォルダ内の整合性
            Dictionary<int, string> dictWrd = new Dictionary<int, string>();    // 各単語表のEVWRD.の値を格納するDictionary
            List<WordNumber> listWrd = new List<WordNumber>();                  // WORD.フォルダと、@@@.wavの記録
            WordNumber eachWord = new WordNumber();                             // ListBoxに表示するための値だけを格納する
            evwrd = new List<WordNumber>();
            // Reset as in Read; tables loaded through the declaration branch set it again.
            s_bOldTable = false;

            try
            {
                XmlNodeList wordNodeList;
                string strWordNo = "";
                int iWordNo = 0;
                int iWordCode = -1;

                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.XmlResolver = null;
                XmlElement wordElement = null;

                for (int iFilecount = 0; iFilecount < 256; iFilecount++)
                {
                    dictWrd = new Dictionary<int, string>();

                    // リストアップ対象のEVWRD.XMLファイルを代入する
                    var ideaPath = folderPath; 
                    var wordTable = ideaPath + @"\EVWRD\EVWRD" + iFilecount.ToString("D3") + ".xml"; 

                    if (File.Exists(wordTable))
                    {
                        ConvertWordTable_ToLoad(wordTable);

                        // 変換後のファイルを読み込む
                        xmlDoc.Load(CONVERSION_FILE);
                        File.Delete(CONVERSION_FILE);           // 一時ファイル削除

                        wordNodeList = xmlDoc.SelectNodes(@"/EVWRDTBL/EVWRD");

                        for (int iArr = 0; iArr < wordNodeList.Count; iArr++)
                        {
                            // EVWRD.XMLを読み込んだDictionaryを作成
                            wordElement = (XmlElement)wordNodeList.Item(iArr);

                            strWordNo = wordElement.GetAttribute("C_NUM");

                            // Entries whose C_NUM is not numeric are skipped here, whereas Read
                            // rejects the whole table for them.
                            if (int.TryParse(strWordNo, out iWordNo))
                            {
                                iWordCode = int.Parse(strWordNo);

                                System.Text.RegularExpressions.Regex r = new System.Text.RegularExpressions.Regex(@"[\uFF61-\uFF9F]");

                                // Word text must follow the same rule as WAV file names in
                                // EVWaveFileManager.Read: no character may need two Shift_JIS
                                // bytes, and none may be half-width katakana. A violation throws,
                                // and the check returns false.
                                if (wordNodeList[iArr].InnerText.Length != System.Text.Encoding.GetEncoding("Shift_JIS").GetByteCount(wordNodeList[iArr].InnerText))
                                {
                                    throw new Exception();
                                }

                                if (r.IsMatch(wordNodeList[iArr].InnerText))
                                {
                                    throw new Exception();
                                }

                                if (dictWrd.ContainsKey(iWordCode))
                                {
                                    // Keys here are C_NUM alone, so a duplicate within one file
                                    // keeps the last text.
                                    dictWrd[iWordCode] = wordNodeList[iArr].InnerText;
                                }
                                else
                                {
                                    dictWrd.Add(iWordCode, wordNodeList[iArr].InnerText);
                                }
                            }
                        }

                        // More than 128 distinct word numbers in one file fails the check and
                        // stops the scan of later files.
                        if (dictWrd.Count > 128)
                        {
                            bResult = false;
                            break;
                        }

                        string[] aWordFiles;

                        // Each word's text is the search pattern inside folder WORD plus the
                        // four-digit index, e.g. WORD0003 for EVWRD003.xml. A * or ? in the text
                        // therefore acts as a wildcard, and a missing folder throws and fails the
                        // check.
                        foreach (int iWordKey in dictWrd.Keys)
                        {
                            // WORD.xxxxフォルダ内からディクショナリに該当するファイルを探す
                            aWordFiles = Directory.GetFiles(ideaPath + @"\WORD" + iFilecount.ToString("D4"), dictWrd[iWordKey]);
                           
                            // 該当するファイルがあれば、リストに格納する
                            if (aWordFiles.Length > 0)
                            {
                                eachWord = new WordNumber();
                                eachWord.FolderNum = iFilecount;
                                eachWord.WordNum = iWordKey;
                                listWrd.Add(eachWord);                    // ListBoxに表示するための値だけを格納する
                                // evwrd and listWrd become the same list, so later additions also
                                // appear in evwrd, and entries gathered before a failure remain in
                                // it.
                                evwrd = listWrd;
                            }
                            else
                            {
                                // The first word with no matching file ends both loops with a
                                // false result.
                                bResult = false;
                                break;
                            }
                        }

                        if (!bResult)
                        {
                            break;
                        }
                    }
                }
            }
            catch
            {
                // Exceptions, such as an invalid table or a missing WORD folder, yield false;
                // evwrd keeps whatever was collected before the failure.
                bResult = false;
            }

            return bResult;
        }

        /// <summary>
        /// 単語表の内容とファイルを比較し、保存が必要かどうかを判断する。
        /// </summary>
        /// <param name="evWrdTbl"></param>
        /// <param name="filePath"></param>
        public static bool CompareEvwrdFile(XmlDocument evWrdTbl, string filePath)
        {
            if (!File.Exists(filePath))     // ファイルが存在しなければ、保存を実行する
            {
                // With no file to compare against, the candidate always counts as changed.
                return true;
            }

            string modelFile, importTmpFile;
            XmlDocument importWrd = new XmlDocument();
            importWrd.XmlResolver = null;
            StringWriter swText = new StringWriter();

            // Both sides are serialized by XmlDocument.Save into strings, so the file's original
            // formatting passes through the same writer before comparing. A load failure here
            // throws to the caller.
            importWrd.Load(filePath);
            importWrd.Save(swText);
            modelFile = swText.ToString();

            swText = new StringWriter();
            evWrdTbl.Save(swText);
            importTmpFile = swText.ToString();

            // Ordinal string comparison, so any difference in elements, attributes or text counts
            // as a change.
            if (!modelFile.Equals(importTmpFile))      // コンテンツが異なれば
            {
                return true;    // 変更ありと判断する
            }

            // 変更なしと判断する
            return false;
        }
    }
}
