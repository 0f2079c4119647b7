using System;
using System.Collections.Generic;

namespace EV700Manager.UI
{
    /// <summary>
    /// ダイアログ制御インターフェース
    /// </summary>
    public interface IUpLoadDlg
    {
        void ProgressChangeComment(bool flag);
        void TextProgressChangeEvent(object flag);

        /// <summary>
        /// Upload and delete calls identify their target by the same slot and key pair.
        /// </summary>
        void SetUploadFileList(string slot, string key, List<UpLoadFileState> fileListWithState);
        /// <summary>
        /// Each start call is expected to be matched by a complete call for the same file.
        /// </summary>
        void confirmFileUpLoadStart(string slot, string key, System.IO.FileInfo upFileInfo);
        void confirmFileUpLoadComplete(string slot, string key, System.IO.FileInfo upFileInfo);
        void SetDeleteFileList(string slot, string key, List<DeleteFileState> fileListWithState);
        void confirmFileDeleteStart(string slot, string key, string ftpPath, string fileName);
        void confirmFileDeleteComplete(string slot, string key, string fileName);

        void dispTextInfomation(string files);

        /// <summary>
        /// 現在処理しているフォルダ名を表示する
        /// </summary>
        /// <param name="dir"></param>
        void SetDirectory(string dir);

        /// <summary>
        /// プログレスバーの値をセットする
        /// </summary>
        /// <param name="value">プログレスバーの値</param>
        void SetProgressValue(int value);

        /// <summary>
        /// プログレスバーの設定をする
        /// </summary>
        /// <param name="maxValue">プログレスバーの最大値</param>
        void ProgressRangeSet(int maxValue);

        /// <summary>
        /// 結果を通知する
        /// </summary>
        /// <param name="result"></param>
        void SetResult(object result);

        /// <summary>
        /// プログレスバーの値
        /// </summary>
        int ProgressValue { get; }

        /// <summary>
        /// ダイアログのキャンセルイベント
        /// </summary>
        event EventHandler Cancel;

        /// <summary>
        /// ダイアログのOKイベント
        /// </summary>
        event Action<string> Ok;

        /// <summary>
        /// ダイアログを表示
        /// </summary>
        /// <param name="owner"></param>
        void Show(System.Windows.Forms.Form owner);

        /// <summary>
        /// モーダルダイアログを表示する
        /// </summary>
        void ShowDialog(System.Windows.Forms.Form owner);
    }
}
