/*
 * Holds one user name and password in a shared object, accepting them only after a live login test
 * against a server that speaks FTP commands over TCP. SetUserInfo connects, reads the greeting,
 * sends USER, PASS and QUIT through WaitResponse and checks the start of each reply. Only when all
 * three pass does it store the credentials and set Enable. Any failure, including a timeout or a
 * refused connection, gives false and leaves the stored values as they were; ClearUserInfo empties
 * them and clears Enable.
 */
using System;
using System.Linq;
using System.Text;
using System.Net.Sockets;
using System.Net;

namespace EV700Manager.DataManagementUnit
{
    /// <summary>
    /// EV-700のユーザ情報を保持するためのシングルトンクラス
    /// </summary>
    public class UserInfo
    {
        #region Static member

        /// <summary>
        /// シングルトンパターンで生成するためのインスタンス保持用フィールド。
        /// </summary>
        public static UserInfo instance = new UserInfo();

        #endregion

        #region Private member

        private string userName;
        private string userPassword;
        private bool enable;

        #endregion Private member

        #region Construct

        /// <summary>
        /// コンストラクタを非公開
        /// </summary>
        private UserInfo()
        {
            this.ClearUserInfo();
        }

        #endregion Construct

        #region Public member

        /// <summary>
        /// ユーザ名
        /// </summary>
        public string UserName
        {
            get { return this.userName; }
        }

        /// <summary>
        /// パスワード
        /// </summary>
        public string UserPassword
        {
            get { return this.userPassword; }
        }

        /// <summary>
        /// 有効フラグ
        /// </summary>
        public bool Enable
        {
            get { return this.enable; }
        }

        #endregion

        #region private メソッド

        /// <summary>
        /// サーバからのレスポンスを待機する。
        /// </summary>
        /// <param name="sock">接続済みソケット</param>
        /// <param name="request">送信するリクエスト（nullの場合は送信しない）</param>
        /// <returns>サーバからのレスポンス</returns>
        private string WaitResponse(Socket sock, string request)
        {
            StringBuilder sb = new StringBuilder();
            // Requests go out as UTF-8 with CR LF appended, and each chunk of reply bytes is
            // decoded separately before being appended.
            Encoding encode = Encoding.GetEncoding("UTF-8");
            if (request != null)
            {
                // リクエスト送信
                sock.Send(encode.GetBytes(request + "\r\n"));
            }
            byte[] data;
            // Poll waits up to 10,000,000 microseconds, that is 10 seconds, before each read and
            // throws on timeout. Each read takes whatever bytes are available, and the loop ends
            // when the last byte received is a line feed, so a reply split across reads is joined.
            do
            {
                // エラーサーバ応答待ち
                if (!sock.Poll(10000000, SelectMode.SelectRead))
                    throw new ApplicationException("FTPコマンドタイムアウト");

                // サーバ応答受信
                data = new byte[sock.Available];
                // If the peer closes the connection, Poll reports readable with no bytes
                // available; indexing the empty array then throws, and SetUserInfo's catch turns
                // that into false.
                sock.Receive(data);
                sb.Append(encode.GetString(data));
            }
            while (data[data.Length - 1] != 0x0a); // LFを受信したら一応レスポンス終了と見なす。
            return sb.ToString();
        }

        #endregion

        #region Public メソッド

        /// <summary>
        /// ユーザ情報を設定します。
        /// </summary>
        /// <param name="ipaddress">接続先IPアドレス</param>
        /// <param name="port">接続先ポート</param>
        /// <param name="userName">ユーザ名</param>
        /// <param name="userPassword">パスワード</param>
        /// <returns>ログインに成功した場合true</returns>
        /// <remarks>ログインによりユーザ情報の有効性を確認する。</remarks>
        public bool SetUserInfo(IPAddress ipaddress, int port, string userName, string userPassword)
        {
            bool ret = false;
            try
            {
                // The socket is closed by the using block before the fields are set, so
                // credentials are stored only after the QUIT reply passes.
                using (Socket sock = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp))
                {
                    NetworkCredential credential = new NetworkCredential(userName, userPassword);

                    // 接続
                    sock.Connect(ipaddress, port);

                    // サーバレスポンスがくるまで待つ
                    string res = WaitResponse(sock, null);

                    // リクエスト送信
                    res = WaitResponse(sock, "USER " + credential.UserName);
                    // Only the first two digits are checked, so a 331 reply passes; any other
                    // reply throws into the catch below.
                    if (!res.StartsWith("33"))
                        throw new ApplicationException("USER コマンド失敗:" + res);

                    // リクエスト送信
                    res = WaitResponse(sock, "PASS " + credential.Password);
                    if (!res.StartsWith("23"))
                        throw new ApplicationException("PASS コマンド失敗:" + res);

                    // リクエスト送信
                    res = WaitResponse(sock, "QUIT");
                    // QUIT must also answer with a 22 prefix; a login that passed USER and PASS
                    // still returns false if this check fails.
                    if (!res.StartsWith("22"))
                        throw new ApplicationException("QUIT コマンド失敗:" + res);
                }

                this.userName = userName;
                this.userPassword = userPassword;
                this.enable = true;
                ret = true;
            }
            catch
            {
                // ハンドリングはしない。
            }

            // False on any exception; credentials and Enable stored earlier are not cleared on
            // failure.
            return ret;
        }

        /// <summary>
        /// ユーザ情報をクリアします。
        /// </summary>
        public void ClearUserInfo()
        {
            // The constructor calls this, so the shared object starts with empty strings and
            // Enable false.
            this.userName = "";
            this.userPassword = "";
            this.enable = false;
        }


        #endregion

    }
}
