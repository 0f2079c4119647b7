/*
 * Moves files to and from an FTP server with FtpWebRequest, and turns directory listings into
 * name, size and directory-flag entries. Every request is built by GetFtpWebRequest, which applies
 * the shared credentials, no proxy, passive mode, the 25-second timeout and one connection per
 * host. Transfers then copy data in 2048-byte chunks and raise a progress event per chunk with
 * that chunk's byte count. DownloadFile and UploadFile catch failures, record a FtpFailed or
 * FtpCanceled state on MainController and return false. The KeepAlive variants rethrow instead,
 * and between chunks they check a queue that UpDownCancel fills, so a cancel ends them with
 * FtpCancelException.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Net;
using System.Text.RegularExpressions;
using System.Threading;
using EV700Manager.Common;
using EV700Manager.Main;

namespace EV700Manager.CommunicationUnit
{
    /// <summary>
    /// FTP通信クラス
    /// </summary>
    internal class FtpComminucation
    {
        /// <summary> ファイル分割転送のバッファサイズ </summary>
        private const int bufferLength = 2048;

        #region コマンド用の定数

        /// <summary>
        /// FTPトランスファーキャンセル要求
        /// </summary>
        private const string reqCANCEL = "CANCEL";

        #endregion

        #region イベント定義とハンドラの宣言

        /// <summary>
        /// Upload progress callback; the FtpEventArgs it receives is built from the byte count of
        /// the chunk just sent, not a running total.
        /// </summary>
        public delegate void FtpULProgressEventHandler(object sender, FtpEventArgs e);
        /// <summary>
        /// Private event, so subscribers can only be attached through the eight-argument
        /// constructor.
        /// </summary>
        private event FtpULProgressEventHandler ftpULProgHandler;

        /// <summary>
        /// Download progress callback; like the upload one, it gets the size of one chunk per call,
        /// and a subscriber must add these up for a total.
        /// </summary>
        public delegate void FtpDLProgressEventHandler(object sender, FtpEventArgs e);
        private event FtpDLProgressEventHandler ftpDLProgHandler;

        #endregion

        #region FTP通信プロパティ

        /// <summary>
        /// Webクライアント
        /// </summary>
        private WebClient webClient;

        /// <summary>
        /// FTP認証資格
        /// </summary>
        private readonly NetworkCredential credentls;

        /// <summary>
        /// Http通信連続実施不可対処用のタイムアウト値(ms)
        /// </summary>
        private readonly int FtpTimeout = 25000;


        /// <summary>
        /// Deq用待ち要求キュー
        /// </summary>
        private Queue<string> updownControlReq = new Queue<string>(1);

        #endregion
        #region コンストラクタ

        /// <summary>
        /// Sets up the WebClient with the same credentials used for every FtpWebRequest built
        /// later.
        /// </summary>
        public FtpComminucation(string ftpUser, string ftpPass)
        {
            webClient = new WebClient();
            credentls = new NetworkCredential(ftpUser, ftpPass);
            webClient.Proxy = null;
            webClient.Credentials = credentls;
        }

        /// <summary>
        /// Attaches the caller's handlers to the WebClient events and to this class's progress
        /// events; a null handler argument simply leaves that event with no subscriber.
        /// </summary>
        public FtpComminucation(string ftpUser, string ftpPass, AsyncCompletedEventHandler downloadFileCompletedHandler, DownloadProgressChangedEventHandler downloadProgressChangedHandler, UploadFileCompletedEventHandler uploadFileCompletedHandler, UploadProgressChangedEventHandler uploadProgressChangedEventHandler, FtpULProgressEventHandler ftpULProgressEventHandler, FtpDLProgressEventHandler ftpDLProgressEventHandler)
            : this(ftpUser, ftpPass)
        {
            webClient.DownloadFileCompleted += downloadFileCompletedHandler;
            webClient.DownloadProgressChanged += downloadProgressChangedHandler;
            webClient.UploadFileCompleted += uploadFileCompletedHandler;
            webClient.UploadProgressChanged += uploadProgressChangedEventHandler;
            this.ftpULProgHandler += ftpULProgressEventHandler;
            this.ftpDLProgHandler += ftpDLProgressEventHandler;
        }
        #endregion

        #region ファイルダウンロード
        /// <summary>
        /// ファイルダウンロード
        /// </summary>
        /// <param name="file1Path">ダウンロード元ファイルパス</param>
        /// <param name="file2Path">ダウンロード先パス</param>
        public bool DownloadFile(string file1Path, string file2Path)
        {
            // file1Path is the remote FTP URI, and file2Path is the local file, which is created
            // or overwritten. Returns true only when the stream was read to its end. Every failure
            // is turned into false plus a state on MainController, so nothing is thrown to the
            // caller.
            bool blResult = true;
            try
            {
                var fileUri = new Uri(file1Path);                   //ダウンロード元ファイルパス
                var uri = new Uri(file1Path);
                var dst = file2Path;                                //ダウンロード先パス

                var ftpWebRequest = GetFtpWebRequest(fileUri);
                ftpWebRequest.Credentials = credentls;
                ftpWebRequest.Method = WebRequestMethods.Ftp.DownloadFile;
                // Overrides the KeepAlive=true set by GetFtpWebRequest, so the control connection
                // closes after this one transfer.
                ftpWebRequest.KeepAlive = false;
                var ext = Path.GetExtension(file2Path);
                ftpWebRequest.UseBinary = true;
                ftpWebRequest.UsePassive = true;

                using (var res = (FtpWebResponse)ftpWebRequest.GetResponse())
                {
                    using (var resStm = res.GetResponseStream())
                    {
                        // A data stream that stalls longer than FtpTimeout (25000 ms) throws
                        // IOException from Read, which the inner catch handles.
                        resStm.ReadTimeout = FtpTimeout;
                        var fileStream = new FileStream(dst, FileMode.Create, FileAccess.Write);

                        var buffer = new byte[bufferLength];
                        int readSize;

                        // The loop ends either by the break on a zero-byte read (end of file) or
                        // by the inner catch clearing blResult. For example, a 5000-byte file read
                        // in full chunks gives 2048, 2048 and 904 bytes, three progress events,
                        // then 0.
                        do
                        {
                            try
                            {
                                readSize = resStm.Read(buffer, 0, buffer.Length);
                                if (0 == readSize) break;
                                fileStream.Write(buffer, 0, readSize);

                                #region Progress Event Hanlder

                                if (this.ftpDLProgHandler != null)
                                    this.ftpDLProgHandler(this, new FtpEventArgs(readSize));

                                #endregion
                            }
                            catch (IOException)
                            {
                                // The inner catch closes the file and response itself, because
                                // with blResult false the closing block after the loop is skipped.
                                blResult = false;
                                MainController.Instance.procState = MainController.ProcState.FtpFailed;
                                fileStream.Close();
                                res.Close();
                            }
                        } while (blResult);

                        // メインスレッドの完了判定による通信切断の取りこぼし防止
                        if (blResult)
                        {
                            fileStream.Close();
                            resStm.Close();
                            res.Close();
                        }
                    }
                }
            }
            catch (IOException)
            {
                // Reached, for example, when the local destination cannot be created. Unlike the
                // handlers below, it leaves Gfilepath.result as it was.
                blResult = false;
                MainController.Instance.procState = MainController.ProcState.FtpFailed;
            }
            catch (ThreadInterruptedException)
            {
                // Interrupt and abort of the transferring thread are reported as FtpCanceled;
                // every other exception type is reported as FtpFailed.
                blResult = false;
                if (MainController.Instance.Gfilepath != null)
                {
                    MainController.Instance.Gfilepath.result = false;
                }
                MainController.Instance.procState = MainController.ProcState.FtpCanceled;
            }
            catch (ThreadAbortException)
            {
                blResult = false;
                if (MainController.Instance.Gfilepath != null)
                {
                    MainController.Instance.Gfilepath.result = false;
                }
                MainController.Instance.procState = MainController.ProcState.FtpCanceled;
            }
            catch (WebException)
            {
                blResult = false;
                if (MainController.Instance.Gfilepath != null)
                {
                    MainController.Instance.Gfilepath.result = false;
                }
                MainController.Instance.procState = MainController.ProcState.FtpFailed;
            }
            catch (Exception)
            {
                blResult = false;
                if (MainController.Instance.Gfilepath != null)
                {
                    MainController.Instance.Gfilepath.result = false;
                }
                MainController.Instance.procState = MainController.ProcState.FtpFailed;
            }

            return blResult;
        }

        /// <summary>
        /// ダウンロードの実施［Keep Alive接続対応］
        /// </summary>
        /// <param name="file1Path">ダウンロード元ファイルパス</param>
        /// <param name="file2Path">ダウンロード先パス</param>
        public void DownloadFileKeepAlive(string file1Path, string file2Path)
        {
            // Same request setup as DownloadFile, but the connection is kept open and every
            // exception, including FtpCancelException from a cancel, propagates to the caller.
            // Nothing is recorded on MainController.
            try
            {
                // Emptying the queue first means a cancel queued before this call cannot stop the
                // new transfer.
                updownControlReq.Clear();
                var fileUri = new Uri(file1Path);                   //ダウンロード元ファイルパス
                var uri = new Uri(file1Path);
                var dst = file2Path;                                //ダウンロード先パス

                var ftpWebRequest = GetFtpWebRequest(fileUri);
                ftpWebRequest.Credentials = credentls;
                ftpWebRequest.Method = WebRequestMethods.Ftp.DownloadFile;
                // Leaves the control connection open for the next request on this host;
                // FtpConnectCloseAsync sends a KeepAlive=false request that ends it.
                ftpWebRequest.KeepAlive = true;
                var ext = Path.GetExtension(file2Path);
                ftpWebRequest.UseBinary = true;
                ftpWebRequest.UsePassive = true;

                using (var resFtp = (FtpWebResponse)ftpWebRequest.GetResponse())
                {
                    using (var resStm = resFtp.GetResponseStream())
                    {
                        resStm.ReadTimeout = FtpTimeout;
                        using (var fileStream = new FileStream(dst, FileMode.Create, FileAccess.Write))
                        {
                            var buffer = new byte[2048];
                            while (true)
                            {
                                string instruction;
                                // The cancel is checked before each read, so it takes effect at
                                // the next chunk boundary. The partial local file remains, closed
                                // by the using blocks. Queue entries other than CANCEL are
                                // dequeued and dropped.
                                if (0 < updownControlReq.Count)
                                {
                                    instruction = updownControlReq.Dequeue();
                                    if (reqCANCEL.Equals(instruction) == true)
                                    {
                                        updownControlReq.Clear();
                                        throw new FtpCancelException();
                                    }
                                }
                                
                                var readSize = resStm.Read(buffer, 0, buffer.Length);
                                if (0 == readSize) break;
                                fileStream.Write(buffer, 0, readSize);

                                #region Progress Event Hanlder

                                if (this.ftpDLProgHandler != null)
                                    this.ftpDLProgHandler(this, new FtpEventArgs(readSize));

                                #endregion
                            }
                        }
                    }
                }
            }
            catch(Exception)
            {
                // Rethrows unchanged; the catch adds no handling.
                throw;
            }
        }

        #endregion

        #region ファイルアップロード
        /// <summary>
        /// ファイルアップロード
        /// </summary>
        /// <param name="file1Path">アップロード元ファイルパス</param>
        /// <param name="file2Path">アップロード先パス</param>
        public bool UploadFile(string file1Path, string file2Path)
        {
            // Here file1Path is the remote FTP target URI and file2Path is the local source,
            // opened for reading. A missing local file throws inside the try and yields false with
            // FtpFailed.
            bool blResult = true;
            try
            {
                var fileUri = new Uri(file1Path);                   //アップロード元ファイルパス
                var dst = file2Path;                                //アップロード先パス

                var ftpWebRequest = GetFtpWebRequest(fileUri);
                ftpWebRequest.Credentials = credentls;
                ftpWebRequest.Method = WebRequestMethods.Ftp.UploadFile;
                ftpWebRequest.KeepAlive = false;
                var ext = Path.GetExtension(file2Path);
                ftpWebRequest.UseBinary = true;
                ftpWebRequest.UsePassive = true;
                ftpWebRequest.Proxy = null;

                using (var reqStream = ftpWebRequest.GetRequestStream())
                {
                    // Bounds each write to the data connection by FtpTimeout (25000 ms).
                    reqStream.WriteTimeout = FtpTimeout;
                    using (var inputFileStream = new FileStream(dst, FileMode.Open, FileAccess.Read))
                    {
                        var buffer = new byte[bufferLength];
                        while (true)
                        {
                            var readSize = inputFileStream.Read(buffer, 0, buffer.Length);
                            if (0 == readSize) break;
                            reqStream.Write(buffer, 0, readSize);

                            #region Progress Event Hanlder

                            if (this.ftpULProgHandler != null)
                                this.ftpULProgHandler(this, new FtpEventArgs(readSize));

                            #endregion
                        }

                        //ストリームを閉じる
                        inputFileStream.Close();
                        // The request stream must be closed before GetResponse, because
                        // FtpWebRequest completes the upload only when that stream is closed.
                        reqStream.Close();
                        inputFileStream.Dispose();
                        reqStream.Dispose();
                    }
                }

                // GetResponse waits for the server's reply to the finished upload. A server-side
                // refusal surfaces here as a WebException and ends in FtpFailed.
                using (var resStream = ftpWebRequest.GetResponse())
                {
                    resStream.Close();
                    resStream.Dispose();
                }
            }
            catch (ThreadAbortException)
            {
                // Only a thread abort counts as a cancel here. Unlike DownloadFile, this method
                // never changes Gfilepath.result.
                blResult = false;
                MainController.Instance.procState = MainController.ProcState.FtpCanceled;
            }
            catch (Exception)
            {
                blResult = false;
                MainController.Instance.procState = MainController.ProcState.FtpFailed;
            }

            return blResult;
        }

        /// <summary>
        /// アップロードの実施［Keep Alive接続対応］
        /// </summary>
        /// <param name="file1Path">アップロード元ファイルパス</param>
        /// <param name="file2Path">アップロード先パス</param>
        public void UploadFileKeepAlive(string file1Path, string file2Path)
        {
            try
            {
                // Clears stale cancel requests, as in DownloadFileKeepAlive; errors and cancels
                // are rethrown to the caller.
                updownControlReq.Clear();
                var fileUri = new Uri(file1Path);                   //アップロード元ファイルパス
                var dst = file2Path;                                //アップロード先パス

                var ftpWebRequest = GetFtpWebRequest(fileUri);
                ftpWebRequest.Credentials = credentls;
                ftpWebRequest.Method = WebRequestMethods.Ftp.UploadFile;
                // Keeps the control connection open after the upload, for reuse by the next
                // request.
                ftpWebRequest.KeepAlive = true;
                var ext = Path.GetExtension(file2Path);
                ftpWebRequest.UseBinary = true;
                ftpWebRequest.UsePassive = true;
                ftpWebRequest.Proxy = null;

                using (var reqStream = ftpWebRequest.GetRequestStream())
                {
                    reqStream.WriteTimeout = FtpTimeout;
                    using (var inputFileStream = new FileStream(dst, FileMode.Open, FileAccess.Read))
                    {
                        var buffer = new byte[2048];
                        while (true)
                        {
                            string instruction;
                            // Checked before each 2048-byte chunk, so the server may already hold
                            // part of the file when FtpCancelException is thrown.
                            if (0 < updownControlReq.Count)
                            {
                                instruction = updownControlReq.Dequeue();
                                if (reqCANCEL.Equals(instruction) == true)
                                {
                                    updownControlReq.Clear();
                                    throw new FtpCancelException();
                                }
                            }

                            var readSize = inputFileStream.Read(buffer, 0, buffer.Length);
                            if (0 == readSize) break;
                            reqStream.Write(buffer, 0, readSize);

                            #region Progress Event Hanlder

                            if (this.ftpULProgHandler != null)
                                this.ftpULProgHandler(this, new FtpEventArgs(readSize));

                            #endregion
                        }

                        //ストリームを閉じる
                        inputFileStream.Close();
                        reqStream.Close();
                        inputFileStream.Dispose();
                        reqStream.Dispose();
                    }
                }

                using (var resStream = ftpWebRequest.GetResponse())
                {
                    resStream.Close();
                    resStream.Dispose();
                }
            }
            catch (Exception)
            {
                // Rethrows unchanged, so the caller sees FtpCancelException or the original
                // transfer error.
                throw;
            }
        }


        /// <summary>
        /// FTPコネクションクローズ
        /// </summary>
        public void FtpConnectCloseAsync(string path)
        {
            // Sends PWD with KeepAlive=false, so the connection left open by the KeepAlive
            // transfers is closed once this command completes. Every exception is swallowed.
            try
            {
                var uri = new Uri(path);
                var request = GetFtpWebRequest(uri);
                request.Credentials = credentls;
                // PrintWorkingDirectory is a command with no side effect on the server, used only
                // to carry the KeepAlive=false request.
                request.Method = WebRequestMethods.Ftp.PrintWorkingDirectory;
                request.KeepAlive = false;
                request.Proxy = null;
                var response = (FtpWebResponse)request.BeginGetResponse(EndAsyncFtpReqCallBack, request);
                response.Close();
                response.Dispose();
                updownControlReq.Clear();
            }
            catch (Exception)
            {
            }
        }


        /// <summary>
        /// FTPリクエストに対するAsyncコールバック
        /// </summary>
        private static void EndAsyncFtpReqCallBack(IAsyncResult ar)
        {
            // Completes the request started by BeginGetResponse, which is recovered from
            // AsyncState, and closes its response. Errors are ignored because nothing waits on
            // this result.
            try
            {
                var req = (FtpWebRequest)ar.AsyncState;
                var res = (FtpWebResponse)req.EndGetResponse(ar);
                res.Close();
                res.Dispose();
            }
            catch
            {
            }
        }


        #endregion

        #region ファイル削除
        /// <summary>
        /// ファイル削除
        /// </summary>
        public bool FileDelete(string fileName)
        {
            // Returns false on any failure, including a file that does not exist. No exception
            // leaves this method.
            bool blResult = true;
            try
            {
                var uri = new Uri(fileName);
                var req = GetFtpWebRequest(uri);
                // 180000 ms (three minutes) replaces the 25-second default for this request only.
                req.Timeout = 180000;
                req.Method = WebRequestMethods.Ftp.DeleteFile;

                using (req.GetResponse()) { }
            }
            catch (Exception)
            {
                blResult = false;
            }

            return blResult;
        }
        #endregion

        /// <summary>
        /// ディレクトリ削除
        /// </summary>
        public bool FileDirectory(string fileName)
        {
            // Despite the name, this sends RemoveDirectory. It returns true only if the server
            // accepts the command, and false on any exception.
            bool blResult = true;
            try
            {
                var uri = new Uri(fileName);
                var req = GetFtpWebRequest(uri);
                req.KeepAlive = true;
                req.Method = WebRequestMethods.Ftp.RemoveDirectory;

                using (req.GetResponse()) { }
            }
            catch (Exception)
            {
                blResult = false;
            }

            return blResult;
        }

        #region 転送キャンセル
        public void UpDownCancel()
        {
            try
            {
                // Only the KeepAlive transfer methods read this queue, at their next chunk;
                // DownloadFile and UploadFile ignore it. A request queued while no transfer runs
                // is discarded when the next KeepAlive transfer starts.
                updownControlReq.Enqueue(reqCANCEL);
            }
            catch (Exception)
            {
                MainController.Instance.procState = MainController.ProcState.FtpFailed;
            }
        }
        #endregion

        #region リネーム
        /// <summary>
        /// ファイル名の変更
        /// </summary>
        /// <param name="uri">変更対象のあるディレクトリ</param>
        /// <param name="oldName">変更したいファイル名</param>
        /// <param name="newName">新しい名前</param>
        public void FtpRename(string uri, string oldName, string newName)
        {
            try
            {
                FtpWebRequest request = GetFtpWebRequest(new Uri(uri + newName));
                request.KeepAlive = true;
                request.Method = WebRequestMethods.Ftp.DeleteFile;
                using (request.GetResponse()) { }
            }
            catch { }

            // Unlike the delete above, the rename is not wrapped in try, so a failed rename throws
            // to the caller.
            FtpWebRequest renameRequest = GetFtpWebRequest(new Uri(uri + oldName));
            renameRequest.Method = WebRequestMethods.Ftp.Rename;
            // RenameTo is the bare new name, so the file stays in the same directory.
            renameRequest.RenameTo = newName;

            using (var response = (FtpWebResponse)renameRequest.GetResponse())
            {
            }
        }
        #endregion


        #region フォルダー作成
        /// <summary>
        /// フォルダーの作成
        /// </summary>
        /// <param name="ip"></param>
        /// <param name="path">作成するフォルダーのパス</param>
        public void MakeDirectory(IPAddress ip, string path)
        {
            // Creates the directory named by path. The ip argument takes no part in the request.
            try
            {
                FtpWebRequest request = GetFtpWebRequest(new Uri(path));
                request.Method = WebRequestMethods.Ftp.MakeDirectory;
                //当前通道KeepAlive
                request.KeepAlive = true;

                using (var response = (FtpWebResponse)request.GetResponse()) { }
            }
            //フォルダーが既に作成されている場合には、例外処理で無視する
            //WebException：FTPサーバ側からプロトコルエラーが出される << 登録済みのファイルパスを指定
            catch (WebException wex)
            {
                // Only ProtocolError, a server error reply, is ignored; connection failures and
                // timeouts are rethrown.
                if (wex.Status != WebExceptionStatus.ProtocolError)
                    throw wex;
            }
        }
        #endregion


        #region ディレクトリ・ファイル一覧
        /// <summary>
        /// ディレクトリ・ファイル一覧
        /// </summary>
        /// <param name="path">一覧を取得するパス</param>
        /// <param name="list">ディレクトリ記述リスト</param>
        /// <returns>ディレクトリは0、ファイルは1</returns>
        public List<int> GetDirectory(string path, ref List<FtpFileInfoManager.FtpFileInfo> list)
        {
            //結果格納
            var fileList = new List<int>();

            // Sends LIST (ListDirectoryDetails), parses the raw text with FtpFileInfoManager and
            // replaces the caller's list. The returned list runs parallel to it: entries
            // [directory, file] give [0, 1].
            try
            {
                var Conexion = GetFtpWebRequest(new Uri(path));
                Conexion.Method = WebRequestMethods.Ftp.ListDirectoryDetails;
                Conexion.KeepAlive = false;

                using (var response = Conexion.GetResponse() as WebResponse)
                {
                    using (var readStream = new StreamReader(response.GetResponseStream()))
                    {
                        //ファイル一覧が出力される
                        var tmp = readStream.ReadToEnd();

                        // The caller's list is replaced, not appended to, so its earlier contents
                        // are lost.
                        list = FtpFileInfoManager.GetFtpFileInfo(tmp);
                    }
                }

                foreach (var info in list)
                {
                    if (info.IsDirectory)
                        fileList.Add(0);
                    else
                        fileList.Add(1);
                }
            }
            catch (WebException wex)
            {
                throw wex;
            }
            catch (Exception exc)
            {
                throw exc;
            }
            return fileList;
        }
        #endregion

        #region Ftp管理設定
        /// <summary>
        /// Ftp管理情報をセットしたFtpWebRequestを返します
        /// </summary>
        /// <param name="uri">Ftpアドレス</param>
        private FtpWebRequest GetFtpWebRequest(Uri uri)
        {
            // Every request in this class is built here. Callers override KeepAlive or Timeout
            // afterwards where they need other values.
            var request = (FtpWebRequest)WebRequest.Create(uri);

            request.Credentials = credentls;

            //プロキシ設定は利用しない
            request.Proxy = null;

            //接続を維持
            request.KeepAlive = true;

            //パッシブ
            request.UsePassive = true;

            //ライブラリ指定秒数後にタイムアウトする設定
            request.Timeout = FtpTimeout;
            request.ReadWriteTimeout = FtpTimeout;

            //Http通信制限解除
            var servicePoint = request.ServicePoint;
            // The ServicePoint is shared by requests to the same host, so a limit of 1 makes them
            // wait for one another over a single connection.
            servicePoint.ConnectionLimit = 1;
            // TCP keep-alive probes start after 1000 ms idle and repeat every 1000 ms, keeping an
            // open control connection from silently dropping.
            servicePoint.SetTcpKeepAlive(true, 1000, 1000);

            return request;
        }
        #endregion
    }

    #region FTP通信管理情報定義
    /// <summary>
    /// FTP通信管理情報定義
    /// </summary>
    public class FtpFileInfoManager
    {
        /// <summary>
        /// FTPファイル情報の構造体
        /// </summary>
        public struct FtpFileInfo
        {
            /// <summary>
            /// ファイル名
            /// </summary>
            public string Name;
            /// <summary>
            /// ファイルサイズ
            /// </summary>
            public int Size;
            /// <summary>
            /// ディレクトリかどうか
            /// </summary>
            public bool IsDirectory;
            /// <summary>
            /// ファイル情報
            /// </summary>
            /// <param name="n">name</param>
            /// <param name="s">size</param>
            /// <param name="d">isDirectory</param>
            public FtpFileInfo(string n, int s, bool d)
            {
                // Size is filled only by the Unix parser; Windows-style entries keep 0.
                this.Name = n;
                this.Size = s;
                this.IsDirectory = d;
            }
        }
        /// <summary>
        /// Listing format guessed from the listing text; Unknown makes GetFtpFileInfo return an
        /// empty list.
        /// </summary>
        public enum FileListStyle
        {
            UnixStyle,
            WindowsStyle,
            Unknown
        }

        /// <summary>
        /// FTPサーバから、ディレクトリ一覧を取得し
        /// FTPFileInfo構造体に変換する
        /// </summary>
        public static List<FtpFileInfo> GetFtpFileInfo(string dataStr)
        {
            // Splits on '\n' only. A trailing '\r' on a line is removed later by Trim in the
            // parsers.
            var fileList = new List<FtpFileInfo>();
            var data = dataStr.Split('\n');
            //書式
            var lineStyle = GuessFileListStyle(data);
            foreach (var record in data)
            {
                // With Unknown style nothing is parsed and the result is empty; blank lines are
                // skipped in both formats.
                if ((lineStyle == FileListStyle.Unknown) || (record == "")) continue;
                var f = default(FtpFileInfo);
                f.Name = "..";
                switch (lineStyle)
                {
                    case FileListStyle.UnixStyle:
                        f = ParseFileStructFromUnixStyleRecord(record);
                        break;
                    case FileListStyle.WindowsStyle:
                        f = ParseFileStructFromWindowsStyleRecord(record);
                        break;
                }
                // The current and parent directory entries and "System Volume Information" are
                // left out of the result.
                if (!(f.Name == '.'.ToString() || f.Name == ".." || f.Name == "System Volume Information"))
                {
                    fileList.Add(f);
                }
            }
            return fileList;
        }

        /// <summary>
        /// The first line that matches either pattern decides the style for the whole listing. Unix
        /// needs a 10-character permission prefix such as "drwxr-xr-x", and Windows an
        /// eight-character dash-separated date; lines must be longer than these prefixes to
        /// qualify.
        /// </summary>
        private static FileListStyle GuessFileListStyle(string[] recordList)
        {
            foreach (var s in recordList)
            {
                if ((s.Length > 10) && Regex.IsMatch(s.Substring(0, 10), "(-|d)(-|r)(-|w)(-|x)(-|r)(-|w)(-|x)(-|r)(-|w)(-|x)"))
                {
                    return FileListStyle.UnixStyle;
                }
                if ((s.Length > 8) && Regex.IsMatch(s.Substring(0, 8), "[0-9][0-9]-[0-9][0-9]-[0-9][0-9]"))
                {
                    return FileListStyle.WindowsStyle;
                }
            }
            return FileListStyle.Unknown;
        }

        /// <summary>
        /// Expects a line laid out as an 8-character date, a 7-character time such as "10:15AM",
        /// then either "&lt;DIR&gt;" or a size, followed by the name.
        /// </summary>
        private static FtpFileInfo ParseFileStructFromWindowsStyleRecord(string Record)
        {
            var f = new FtpFileInfo();
            var processstr = Record.Trim();
            //日付
            processstr = processstr.Substring(8, processstr.Length - 8).Trim();
            //時刻
            processstr = processstr.Substring(7, processstr.Length - 7).Trim();
            //DIR
            if (processstr.Substring(0, 5) == "<DIR>")
            {
                f.IsDirectory = true;
                // After "<DIR>", the rest of the line is the directory name.
                processstr = processstr.Substring(5, processstr.Length - 5).Trim();
            }
            else
            {
                // Only the first space splits, so the name after the size is kept whole.
                string[] strremovesize = processstr.Split(new char[] { ' ' }, 2);//数値分割
                processstr = strremovesize[1].Trim();
                f.IsDirectory = false;
            }
            f.Name = processstr;//名前
            return f;
        }

        /// <summary>
        /// Expects the ls -l columns: permissions, links, owner, group, size, month, day, time or
        /// year, then the name.
        /// </summary>
        private static FtpFileInfo ParseFileStructFromUnixStyleRecord(string Record)
        {
            int fileNameIdx;

            var f = new FtpFileInfo();
            var processstr = Record.Trim();
            var dirperm = processstr.Substring(0, 9);
            f.IsDirectory = (dirperm[0] == 'd');
            var strresult = processstr.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            // Field 4 is the size; int.Parse throws on sizes above int.MaxValue. Runs of spaces
            // that pad the columns give no empty fields.
            f.Size = int.Parse(strresult[4]);
            // With single spaces, a 1-character link count, 3-character owner and group, a 4-digit
            // size, a 3-character month and a 1-digit day give a 32-character match. A 5-character
            // time such as "10:15" then puts the name at index 32 + 5 + 1 = 38.
            fileNameIdx = Regex.Match(processstr, "^([^ ]+ +){7}").Length;
            // The name is everything after field 7, the time or year, so names that contain spaces
            // are kept whole. The field is found by its place, not by its text, which may also
            // stand earlier in the line.
            f.Name = processstr.Substring(fileNameIdx + strresult[7].Length + 1);
            return f;
        }
        /// <summary>
        /// Returns the text before the first c at or after startIndex, and leaves s holding the
        /// rest from c onward, trimmed. For "abc def" with ' ' and 0, it returns "abc" and s
        /// becomes "def".
        /// </summary>
        private static string _cutSubstringFromStringWithTrim(ref string s, char c, int startIndex)
        {
            int pos1 = s.IndexOf(c, startIndex);
            string retString = s.Substring(0, pos1);
            s = (s.Substring(pos1)).Trim();
            return retString;
        }
    }

    #endregion
}
