// Stand-in for MELDARIA.WPFHelper.SockState (the maker's helper library is not served by any registry).
using System.Net.Sockets;

namespace MELDARIA.WPFHelper
{
    /// <summary>A socket and its receive buffer, handed through an asynchronous receive.</summary>
    public class SockState
    {
        private readonly Socket m_sock;
        private readonly byte[] m_buffer;

        public SockState(Socket sock, int nBufferSize)
        {
            m_sock = sock;
            m_buffer = new byte[nBufferSize];
        }

        public byte[] GetBuffer() { return m_buffer; }

        public int GetBufferSize() { return m_buffer.Length; }

        public Socket GetSocket() { return m_sock; }
    }
}
