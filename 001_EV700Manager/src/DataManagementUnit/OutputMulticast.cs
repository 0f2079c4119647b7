using System.Net;

namespace EV700Manager.DataManagementUnit
{
    /// <summary>
    /// A multicast output (control or sound) of the streaming settings. The address is null until set.
    /// </summary>
    public class OutputMulticast
    {
        private IPAddress ipAddress;    // Output address
        private long port;              // Output port

        public IPAddress IpAddress
        {
            get { return ipAddress; }
            set { ipAddress = value; }
        }

        public long Port
        {
            get { return port; }
            set { port = value; }
        }

        //==============================
        // コピー生成(ディープコピー)
        //==============================
        public void Clone(OutputMulticast dist)
        {
            this.IpAddress = dist.IpAddress;
            this.Port = dist.Port;
        }
    }
}
