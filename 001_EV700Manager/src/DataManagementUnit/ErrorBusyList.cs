/*
 * Keeps an ordered list of ErrorBusyInfo records. It has a static Instance that other code fills
 * through AddBusyError, empties through ClearBusyError and checks through IsBusyError and
 * BusyErrorNum.
 */
using System.Collections.Generic;

namespace EV700Manager.DataManagementUnit
{
    /// <summary>
    /// エラー・ビジー情報リストクラスです。
    /// </summary>
    public class ErrorBusyList
    {
        //--------
        // メンバ
        //--------
        private List<ErrorBusyInfo> busyError;  // エラー・ビジー情報リスト

        //------------------------------
        // インスタンス
        //------------------------------
        public static ErrorBusyList Instance = new ErrorBusyList();

        //========================
        // コンストラクタ
        //========================
        public ErrorBusyList()
        {
            Initialize();
        }

        //------------------------------
        // 初期化
        //------------------------------
        public void Initialize()
        {
            // Replaces the list instead of emptying it, so a list taken earlier from BusyError
            // keeps its old entries. ClearBusyError empties the current list in place.
            busyError = new List<ErrorBusyInfo>();
        }

        //------------------------------
        // プロパティ
        //------------------------------
        /// <summary>
        /// エラー・ビジー有無を取得します。
        /// </summary>
        public bool IsBusyError
        {
            get { return (busyError.Count > 0); }
        }

        /// <summary>
        /// エラー・ビジーの個数を取得します。
        /// </summary>
        public int BusyErrorNum
        {
            get { return busyError.Count; }
        }

        /// <summary>
        /// エラー・ビジー情報リストを取得します。
        /// </summary>
        public List<ErrorBusyInfo> BusyError
        {
            // Returns the live list itself, so items added or removed through it show at once in
            // IsBusyError and BusyErrorNum.
            get { return busyError; }
        }

        /// <summary>
        /// エラー・ビジー情報を追加します。
        /// </summary>
        /// <param name="item">エラー・ビジー情報</param>
        public void AddBusyError(ErrorBusyInfo item)
        {
            // There is no duplicate check, so adding the same record twice counts it twice in
            // BusyErrorNum.
            busyError.Add(item);
        }
        
        /// <summary>
        /// エラー・ビジー情報をクリアします。
        /// </summary>
        public void ClearBusyError()
        {
            busyError.Clear();
        }
    }
}
