/*
 * Wraps an asynchronous TCP client bound to one target endpoint and turns its connect, receive and
 * close callbacks into abstract notifications for a subclass. BeginConnect creates the client and
 * disconnect timer when they are missing, and OnConnect starts receiving on success or releases
 * everything on failure. Each received chunk is appended to one shared FIFO queue that is handed
 * to NotifyOnReceive, so the subclass reads from the same buffer across calls. Disconnect sets a
 * flag and arms a fallback timer that forces a close, and OnClose uses that flag to pick
 * NotifyOnDisconnect or NotifyOnClose before releasing resources.
 */
using System;
using System.Linq;
using System.Net;
using System.Windows.Threading;
using MELDARIA.WPFHelper;

namespace MELDARIA.FirmUpdate
{
    public abstract class DataCommManager
    {
        protected const int g_nPacketLength = 1024;

        /// <summary>
        /// Holds bytes across OnReceive calls; it is only cleared, never replaced, so it outlives
        /// the client it was filled from.
        /// </summary>
        private FIFOQueue m_rcvQueue = new FIFOQueue(4096);

        private TCPAsyncClient m_ctrl;
        protected IPAddress m_ipaTarget;
        protected TimerHelper m_thTimeoutDisconnect = new TimerHelper();
        protected TimerHelper m_thTimeout = new TimerHelper();

        /// <summary>
        /// Set by Disconnect; OnClose reads it to tell a requested disconnect from any other close.
        /// </summary>
        private bool m_bDisconnect;

        #region - Functions -

        public DataCommManager(IPAddress ipaTarget, int nPortNo)
        {
            try
            {
                TargetIPAddress = ipaTarget;
                PortNo = nPortNo;
                ReceiveBufferSize = g_nPacketLength;
                // Captures the dispatcher of the constructing thread, which Disconnect later uses
                // to post its notification.
                DispatcherForGUI = Dispatcher.CurrentDispatcher;
            }
            catch (Exception ex)
            {
                LoggingHelper.ErrorLog(ex);
                throw ex;
            }
        }


        #region - Delete Resources -
        // Delete member instances
        // Call this method from the class's constructor when it responds to the connection but the response data has been error.
        // Or call from OnDisconnect, OnClose method after the method {Disconnect(), Close()} called.
        protected virtual void DeleteResource()
        {
            try
            {
                //Clear read quque
                m_rcvQueue.Clear();

                //Dispose timer
                if (m_thTimeoutDisconnect != null)
                {
                    m_thTimeoutDisconnect.Close();
                    // Nulled after Close so later cleanup skips it; BeginConnect recreates only
                    // this timer and the client, not m_thTimeout.
                    m_thTimeoutDisconnect = null;
                }
                if (m_thTimeout != null)
                {
                    m_thTimeout.Close();
                    m_thTimeout = null;
                }

                //Close client
                if (m_ctrl != null)
                {
                    m_ctrl.Close();
                    // Nulling the client lets the next BeginConnect build a fresh one.
                    m_ctrl = null;
                }
            }
            catch (Exception ex)
            {
                LoggingHelper.ErrorLog(ex);
            }

        }
        #endregion

        #endregion

        #region - Properties -

        public bool Connected
        {
            get { return m_ctrl.Connected; }
        }

        protected TCPAsyncClient Client
        {
            get { return m_ctrl; }
        }


        public IPAddress TargetIPAddress
        {
            get { return m_ipaTarget; }
            private set { m_ipaTarget = value; }
        }

        public int PortNo { get; private set; }

        public int ReceiveBufferSize { get; private set; }

        public bool Disconnected { get { return m_bDisconnect; } }


        protected Dispatcher DispatcherForGUI { get; private set; }
        #endregion

        #region - Overridable Methods -

        protected virtual void OnDisconnectTimeout(object sender, EventArgs e)
        {
            try
            {
                // Stops the timer first so it cannot fire again, then forces the close that the
                // graceful disconnect did not finish within the timeout.
                m_thTimeoutDisconnect.Stop((int)TimerHelper.TIMERID.DISCONNECTED);
                m_ctrl.Close();
            }
            catch (Exception ex)
            {
                LoggingHelper.ErrorLog(ex);
            }
        }
        #endregion

        public void BeginConnect()
        {
            if (TargetIPAddress != null)
            {
                if (m_ctrl == null)
                {
                    // OnClose is handed to the client as its close callback.
                    m_ctrl = new TCPAsyncClient(OnClose);
                }
                if (m_thTimeoutDisconnect == null)
                {
                    m_thTimeoutDisconnect = new TimerHelper();
                }
                m_ctrl.BeginConnect(new IPEndPoint(TargetIPAddress, PortNo), OnConnect);
            }
        }

        public void Disconnect(bool bAbort)
        {
            m_bDisconnect = true;
            // While connected, a graceful disconnect is requested and the close callback is
            // awaited, with the timer as the fallback.
            if ((m_ctrl != null) && (m_ctrl.Connected == true))
            {
                m_ctrl.Disconnect();
                // Skips re-registering when an earlier Disconnect call already armed the timer.
                if (m_thTimeoutDisconnect.IsEnabled((int)TimerHelper.TIMERID.DISCONNECTED) == false)
                {
                    m_thTimeoutDisconnect.RegisterTimer((int)TimerHelper.TIMERID.DISCONNECTED, OnDisconnectTimeout);
                    m_thTimeoutDisconnect.Start((int)TimerHelper.TIMERID.DISCONNECTED, 6000);
                }
            }
            else
            {
                // No close callback will arrive without a connection, so the notification is
                // posted to the GUI dispatcher directly.
                DispatcherForGUI.BeginInvoke(DispatcherPriority.Normal, new Action(NotifyOnDisconnect));
            }
        }

        private void OnConnect(TCPAsyncClient client, bool bSuccess)
        {
            try
            {
                if (bSuccess)
                {
                    // Receiving starts before the subclass is notified, so its first OnReceive
                    // follows this OnConnect.
                    m_ctrl.BeginReceive(ReceiveBufferSize, OnReceive);
                }
                NotifyOnConnect(bSuccess);
            }
            catch (Exception ex)
            {
                LoggingHelper.ErrorLog(ex);
                // An exception, including one from NotifyOnConnect, is treated as a failed connect
                // so the finally block releases resources.
                bSuccess = false;
            }
            finally
            {
                if (bSuccess == false)
                {
                    DeleteResource();
                }
            }
        }

        private void OnClose(TCPAsyncClient client)
        {
            try
            {
                if (m_thTimeoutDisconnect != null)
                {
                    // The close arrived, so the fallback from Disconnect is cancelled.
                    m_thTimeoutDisconnect.Stop((int)TimerHelper.TIMERID.DISCONNECTED);
                }

                if (m_bDisconnect == true)
                {
                    NotifyOnDisconnect();
                }
                else
                {
                    NotifyOnClose();
                }
            }
            catch (Exception ex)
            {
                LoggingHelper.ErrorLog(ex);
            }
            finally
            {
                // Runs after either notification, even if that notification threw.
                DeleteResource();
            }
        }


        protected abstract void NotifyOnConnect(bool bSuccess);
        protected abstract void NotifyOnDisconnect();
        protected abstract void NotifyOnClose();

        /// <summary>
        /// Receives the shared queue, not just the new chunk; bytes the subclass leaves unread stay
        /// queued for the next call.
        /// </summary>
        protected abstract void NotifyOnReceive(FIFOQueue fq);

        private void OnReceive(TCPAsyncClient client, byte[] aryReceiveData)
        {
            try
            {
                // For example, two 1024-byte chunks arriving before the subclass reads leave 2048
                // bytes queued.
                m_rcvQueue.Write(aryReceiveData);
                NotifyOnReceive(m_rcvQueue);
            }
            catch (Exception ex)
            {
                LoggingHelper.ErrorLog(ex);
                // A write or handler failure drops the connection and clears any queued bytes.
                DeleteResource();
            }
        }
    }
}
