/*
 * Loads an XML table from historyconvert.xml in the Identification.PROGRAM_DATA folder into a
 * static XmlDocument, and turns a short error-code string into its text through
 * HistoryConvertTable. Creating an instance runs the load. GetErrorCode is static and can be
 * called without an instance: it builds a one-entry LogItem list and passes it to
 * HistoryConvertTable.Convert.
 */
using System.Xml;
using System;
using EV700Manager.FileManagementUnit;
using EV700Manager.Common;
using System.Collections.Generic;

namespace EV700Manager.DataManagementUnit
{
    /// <summary>
    /// エラーコードの読み込みを行います。
    /// </summary>
    class ErrorCordRead
    {
        public static XmlDocument ErrorCodeTable = new XmlDocument();       // ファイルメモリ

        //========================
        // コンストラクタ
        //　－最初に行うこと－
        // ファイル読み込み
        //========================
        public ErrorCordRead()
        {
            Initialize();
        }

        //------------------------------
        // 初期化
        //------------------------------
        public void Initialize()
        {
            ReadErrorCodeTable();
        }

        //------------------------------
        // エラーコードテーブル読み込み
        //------------------------------
        private static void ReadErrorCodeTable()
        {
            try
            {
                string hsitoryXmlFullPath = Identification.PROGRAM_DATA + System.IO.Path.DirectorySeparatorChar
                                            + ("historyconvert.xml");

                //Load
                ErrorCodeTable.Load(hsitoryXmlFullPath);
            }
            catch
            {
                // Any failure, such as a missing or malformed file, sets the table to null. A
                // later load then throws on the null reference inside the try, that exception is
                // caught, and the table stays null.
                ErrorCodeTable = null;
            }
        }
        
        //-----------------------
        // エラーコードの取得
        //-----------------------
        /// <summary>
        /// エラーコードを取得します。
        /// </summary>
        /// <param name="ErrorCode">エラーコード</param>
        /// <returns>エラーの原因</returns>
        public static string GetErrorCode(string ErrorCode)
        {
            string strResult = String.Empty;
            LogItem logItem = new LogItem();
            List<LogItem> logItemList = new List<LogItem>();

            // Form集計履歴データ
            // 種別
            logItem.Type = ErrorCode.Substring(0, 1);
            // コード
            logItem.Code = ErrorCode.Substring(1, 2);
            //Option1
            logItem.Option1 = String.Empty;
            //Option2
            logItem.Option2 = String.Empty;
            //Option3
            logItem.Option3 = String.Empty;

            //ログアイテムリストに格納
            logItemList.Add(logItem);

            // 履歴コード文字列に変換
            if (HistoryConvertTable.Convert(logItemList))
            {
                strResult = logItem.Comment;
            }
            else
            {
                strResult = null;
            }

            return strResult;
        }
    }
}
