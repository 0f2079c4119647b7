/*
 * Exchanges CRLF-terminated text lines with a TCP peer, one command at a time. StartSock connects,
 * and on success starts background writer and reader threads. The writer sends each queued command
 * with CRLF, then waits up to 25 s for the reader to signal that a line arrived. If none arrives,
 * it stops the socket and raises SendTimeOutEventHandler. The reader assembles each line, strips
 * the CRLF and raises ReceiveEventHandler; when the peer disconnects it calls StopSock, which
 * raises CloseEventHandler.
 */
using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace EV700Manager.CommunicationUnit
{
    /// <summary>
    /// TCP/IPでCommunication通信を行う。
    /// </summary>
    internal class TcpCommunication
    {
        #region CommandCode

        enum CommandCode
        {
            /// <summary> CR </summary>
            CR = 0x0D,
            /// <summary> LF </summary>
            LF = 0x0A
        }

        #endregion

        public int PortNo { get; set; }
        public string IpAddress { get; set; }
        /// <summary>
        /// Socket.Connected reflects the last completed operation, so it can stay true until a send
        /// or receive fails.
        /// </summary>
        public bool Connected
        {
            get
            {
                try
                {
                    return sock != null && sock.Connected;
                }
                catch
                {
                    return false;
                }
            }
        }
        /// <summary>
        /// Replaced by each StartSock call that finds no live connection.
        /// </summary>
        protected Socket sock;
        
        public event Action<object, SockComEventArgs> ConnectEventHandler;
        public event Action<object, SockComEventArgs> CloseEventHandler;
        public event Action<object, SockComEventArgs> ReceiveEventHandler;
        public event Action SendTimeOutEventHandler;

        #region コンストラクタ

        public TcpCommunication() { }

        #endregion

        #region イベント

        protected virtual void OnConnect(SockComEventArgs e)
        {
            if (ConnectEventHandler != null)
                ConnectEventHandler(this, e);
        }
        protected virtual void OnClose(SockComEventArgs e)
        {
            if (CloseEventHandler != null)
                CloseEventHandler(this, e);
        }
        protected virtual void OnReceive(SockComEventArgs e)
        {
            if (ReceiveEventHandler != null)
                ReceiveEventHandler(this, e);
        }

        #endregion

        #region TCP/IP操作群

        private readonly ManualResetEvent resEvent = new ManualResetEvent(false);
        private readonly ManualResetEvent sendEvent = new ManualResetEvent(false);
        private readonly Queue<string> sendCommandList = new Queue<string>();

        /// <summary>
        /// 開始
        /// </summary>
        public IAsyncResult StartSock()
        {
            // Returns null when already connected, so a second set of reader and writer threads is
            // never started on a live socket.
            if (Connected)
            {
                return null;
            }

            this.sock = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.IP);
            try
            {
                // A blocking connect. Its failure is not reported here; ConnectCompleted detects
                // it through Connected.
                this.sock.Connect(IpAddress, PortNo);
            }
            catch
            {
                // Connectに失敗した際にスローされる可能性がある例外はとりあえず全部握りつぶす
            }

            var ac = new Action(() =>
            {
                ConnectCompleted(null);
            });
            // Runs ConnectCompleted on a thread-pool thread; the caller can wait on the returned
            // IAsyncResult for the connect or close event to have fired.
            return ac.BeginInvoke(null, null);
        }

        private void ConnectCompleted(IAsyncResult ar)
        {
            // 接続
            if (Connected)
            {
                // コネクション確立時送信リストのクリアする
                ClearCommand();

                // Background threads, so they do not keep the process alive.
                Thread writeThread = new Thread(SendMessage) { IsBackground = true };
                writeThread.Start();

                Thread readThread = new Thread(ReadStream) { IsBackground = true };
                readThread.Start();

                this.OnConnect(new SockComEventArgs());
            }
            // 失敗
            else
            {
                // A failed connect is reported through CloseEventHandler, the same event used for
                // a disconnect.
                this.sock.Close();

                this.OnClose(new SockComEventArgs());
            }
        }

        /// <summary>
        /// 終了
        /// </summary>
        public void StopSock()
        {
            // Can run more than once for one disconnect, for example after a send timeout and
            // again from the reader's finally block, and raises CloseEventHandler each time.
            ClearCommand();
            if (sock.Connected)
            {
                sock.Shutdown(SocketShutdown.Both);
                sock.Close();
            }
            OnClose(new SockComEventArgs());
            // Releases a writer blocked in SendData so it does not wait out the full timeout.
            resEvent.Set();
        }

        /// <summary>
        /// The lock keeps the enqueue and the signal together against the writer's dequeue.
        /// </summary>
        public void AddCommand(string command)
        {
            lock (sendCommandList)
            {
                sendCommandList.Enqueue(command);
                sendEvent.Set();
            }
        }

        private void ClearCommand()
        {
            lock (sendCommandList)
            {
                sendCommandList.Clear();
                sendEvent.Set();
            }
        }

        /// <summary>
        /// Returns null when the queue is empty, since Dequeue throws InvalidOperationException,
        /// and resets sendEvent in that case.
        /// </summary>
        private string GetCommand()
        {
            lock (sendCommandList)
            {
                try
                {
                    return sendCommandList.Dequeue();
                }
                catch (InvalidOperationException)
                {
                    sendEvent.Reset();
                    return null;
                }
            }
        }

        private void SendMessage()
        {
            try
            {
                while (Connected)
                {
                    // Count is read outside the lock, so GetCommand can still find the queue
                    // empty; that is why null is checked.
                    if (sendCommandList.Count != 0)
                    {
                        string command = GetCommand();
                        // 送信Command取得出来なかった時はnull
                        if (command != null)
                        {
                            // Each command goes out as UTF-8 with CRLF appended, matching the line
                            // framing the reader expects back.
                            var data = Encoding.UTF8.GetBytes(command + "\r\n");
                            SendData(data, 25000);

                            // sendEvent stays set after an enqueue and is reset only by GetCommand
                            // finding the queue empty.
                            sendEvent.WaitOne();
                        }
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Enforces one reply per command: resEvent is reset before Send, so only a line received
        /// after this send releases the wait.
        /// </summary>
        private void SendData(byte[] data, int timeOut = 25000)
        {
            try
            {
                if (sock.Connected)
                {
                    resEvent.Reset();
                    sock.Send(data);
                    if (!resEvent.WaitOne(timeOut))
                    {
                        // データ受信タイムアウト
                        StopSock();
                        // Raised after StopSock, so handlers see the socket already closed.
                        SendTimeOutEventHandler();
                    }
                }
            }
            catch
            {
            }
        }


        private void ReadStream()
        {
            try
            {
                // Receive now throws after 1000 ms idle; recvData treats that as zero bytes unless
                // the peer has closed, so idle periods do not end the loop.
                sock.ReceiveTimeout = 1000;
                for (; ; )
                {
                    // A fresh 64 KB (0x10000) buffer per line; a line must fit in it.
                    var data = new byte[0x10000];
                    var size = GetStreamData(data, 0);
                    if (size < 1)
                    {
                        // 切断されたケース
                        break;
                    }
                    SockComEventArgs e = new SockComEventArgs();
                    // size includes the CRLF, so size-2 keeps the text only; "OK\r\n" (size 4)
                    // gives "OK".
                    e.RecvData = Encoding.UTF8.GetString(data).Substring(0,size-2);
                    OnReceive(e);
                    // Any received line counts as the reply that SendData is waiting for.
                    resEvent.Set();
                }

            }
            catch (Exception)
            {
            }
            finally
            {
                // However the loop ends, the socket is stopped and CloseEventHandler raised.
                StopSock();
            }
        }

        /// <summary>
        /// 受信データサイズ判別
        /// </summary>
        /// <param name="sock">ソケット</param>
        /// <param name="data">受信バッファ</param>
        /// <param name="offset">オフセット</param>
        /// <param name="size">受信予定データバイト数</param>
        /// <param name="flags">受信フラグ</param>
        /// <returns>受信バイト数（切断時は-1）</returns>
        private static int recvData(Socket sock, byte[] data, int offset, int size, SocketFlags flags)
        {
            // Only the offset and size arguments are used; flags is replaced by SocketFlags.None.
            var recvSize = 0;

            try
            {
                recvSize = sock.Receive(data, offset, size, SocketFlags.None);
            }
            catch (Exception)
            {
                if (recvSize == 0)
                {
                    // A socket that is readable yet has no bytes available means the peer closed
                    // the connection, so this returns -1. A plain receive timeout returns 0 and
                    // the caller reads again.
                    if (sock.Poll(1, SelectMode.SelectRead))
                    {
                        if (sock.Available < 1)
                        {
                            return -1;
                        }
                    }
                }
            }

            return recvSize;
        }

        /// <summary>
        /// 1行ずつ取得することが出来ます。
        /// </summary>
        /// <returns>受信バイト数（切断時は0）</returns>
        private int GetStreamData(byte[] data, int offset)
        {
            // Tracing "OK\r\n": the first loop fills "OK\r" (acc 3). The last byte is not LF, so
            // one more byte is read, LF (acc 4), and 4 is returned. Reading one byte at a time
            // after that keeps the next line's bytes in the socket.
            int len = 0;
            int acc = 0;
            //最低3バイト(データ[1バイト] + CR(0x0D) + LF(0x0A))読み込み
            while (acc < 3)
            {
                len = recvData(sock, data, acc + offset, 3 - acc, SocketFlags.None);
                if (len < 0)
                {
                    return 0;
                }
                acc += len;
            }
            //CRLFが到着するまで
            while (data[acc + offset - 1] != (byte)CommandCode.LF &&
                   data[acc + offset - 2] != (byte)CommandCode.CR)
            {
                len = recvData(sock, data, acc + offset, 1, SocketFlags.None);
                if (len < 0)
                {
                    return 0;
                }
                acc += len;
            }
            return acc;
        }

        #endregion
    }

    /// <summary>
    /// RecvData holds one received line without its CRLF.
    /// </summary>
    public class SockComEventArgs : EventArgs
    {
        public string RecvData;

    }

}
