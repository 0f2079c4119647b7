// Stand-in for MELDARIA.WPFHelper.TCPAsyncClient (the maker's helper library is not served by any registry).
using System;
using System.Net;
using System.Net.Sockets;
using System.Windows.Threading;

namespace MELDARIA.WPFHelper
{
    /// <summary>
    /// An asynchronous TCP client whose callbacks all run on the dispatcher of the thread that
    /// made it. The close callback comes once for each connection that ends, whoever ends it;
    /// BeginConnect opens a new connection, also after Close.
    /// </summary>
    public class TCPAsyncClient
    {
        private readonly Dispatcher m_dispatcher = Dispatcher.CurrentDispatcher;
        private readonly Action<TCPAsyncClient> m_dlgClose;
        private Socket m_sock;
        private bool m_bOpen;

        public TCPAsyncClient(Action<TCPAsyncClient> dlgClose)
        {
            m_dlgClose = dlgClose;
        }

        public bool Connected
        {
            get { lock (this) { return m_bOpen && m_sock != null && m_sock.Connected; } }
        }

        public void BeginConnect(IPEndPoint ipEndPoint, Action<TCPAsyncClient, bool> dlgConnect)
        {
            Socket sock = new Socket(ipEndPoint.AddressFamily, SocketType.Stream, ProtocolType.Tcp);
            lock (this) { m_sock = sock; m_bOpen = false; }
            try
            {
                sock.BeginConnect(ipEndPoint, ar =>
                {
                    bool bSuccess = false;
                    try
                    {
                        sock.EndConnect(ar);
                        lock (this) { bSuccess = (m_sock == sock); m_bOpen = bSuccess; }
                    }
                    catch (Exception) { }
                    Post(() => { if (dlgConnect != null) { dlgConnect(this, bSuccess); } });
                }, null);
            }
            catch (Exception)
            {
                Post(() => { if (dlgConnect != null) { dlgConnect(this, false); } });
            }
        }

        public void BeginReceive(int nBufferSize, Action<TCPAsyncClient, byte[]> dlgReceive)
        {
            Socket sock;
            lock (this) { sock = m_sock; }
            byte[] buffer = new byte[nBufferSize];
            AsyncCallback onReceive = null;
            onReceive = ar =>
            {
                int nLength = 0;
                try { nLength = sock.EndReceive(ar); }
                catch (Exception) { }
                if (nLength <= 0) { Closed(sock); return; }
                byte[] data = new byte[nLength];
                Array.Copy(buffer, data, nLength);
                Post(() => { if (dlgReceive != null) { dlgReceive(this, data); } });
                try { sock.BeginReceive(buffer, 0, buffer.Length, SocketFlags.None, onReceive, null); }
                catch (Exception) { Closed(sock); }
            };
            try { sock.BeginReceive(buffer, 0, buffer.Length, SocketFlags.None, onReceive, null); }
            catch (Exception) { Closed(sock); }
        }

        public void BeginSend(byte[] data, Action<TCPAsyncClient, bool> dlgSend = null)
        {
            Socket sock;
            lock (this) { sock = m_sock; }
            try
            {
                sock.BeginSend(data, 0, data.Length, SocketFlags.None, ar =>
                {
                    bool bSuccess = false;
                    try { bSuccess = sock.EndSend(ar) == data.Length; }
                    catch (Exception) { }
                    if (dlgSend != null) { Post(() => dlgSend(this, bSuccess)); }
                }, null);
            }
            catch (Exception)
            {
                if (dlgSend != null) { Post(() => dlgSend(this, false)); }
            }
        }

        /// <summary>Shuts the connection down; the close callback follows.</summary>
        public void Disconnect()
        {
            Socket sock;
            lock (this) { sock = m_sock; }
            try { sock?.Shutdown(SocketShutdown.Both); }
            catch (Exception) { }
            Closed(sock);
        }

        public void Close()
        {
            Socket sock;
            lock (this) { sock = m_sock; }
            Closed(sock);
        }

        /// <summary>Closes the socket; the first close of an open connection posts the close callback.</summary>
        private void Closed(Socket sock)
        {
            if (sock == null) { return; }
            bool bWasOpen;
            lock (this)
            {
                bWasOpen = (m_sock == sock) && m_bOpen;
                if (m_sock == sock) { m_bOpen = false; }
            }
            try { sock.Close(); }
            catch (Exception) { }
            if (bWasOpen) { Post(() => { if (m_dlgClose != null) { m_dlgClose(this); } }); }
        }

        private void Post(Action action)
        {
            m_dispatcher.BeginInvoke(DispatcherPriority.Normal, action);
        }
    }
}
