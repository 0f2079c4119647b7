/*
 * Drives a firmware update of one networked device over an ASCII command channel plus FTP, as a
 * state machine keyed on WaitMode and moved along by replies and timers. After connecting, it asks
 * for the device's update mode. It then writes the embedded ev700 image to a temp file, uploads it
 * by FTP, announces the upload with two check codes, and polls check status and then write status
 * once a second. When writing ends it watches the device go down, reconnects, and a fresh
 * update-mode reply completes the run. Each reply handler stops the RECEIVE timer and each request
 * starts it, so an unanswered request ends in a timeout. Most failures go through Abort, which
 * disconnects once and leaves it to the disconnect callbacks to raise the aborted event.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.IO;
using System.Windows.Threading;
using System.Text.RegularExpressions;

using MELDARIA.WPFHelper;
using MELDARIA.FirmUpdate.Properties;

namespace MELDARIA.FirmUpdate
{
    public class FirmUpdateManager : DataCommManager
    {
        /// <summary>
        /// Used both as the temp copy's file name under TempPath and as the remote path
        /// /data/&lt;name&gt; in the FTP URL.
        /// </summary>
        private const string m_dataname = "firmware.bin";
        //EventHandler
        private EventHandler<NotifyFirmUpdateEventArgs> _NotifyConnectedEvent;
        private EventHandler<NotifyFirmUpdateEventArgs> _NotifyProgressEvent;
        private EventHandler<NotifyFirmUpdateEventArgs> _NotifyCompletedEvent;
        private EventHandler<NotifyFirmUpdateEventArgs> _NotifyAbortedEvent;
        private EventHandler<NotifyFirmUpdateEventArgs> _NotifyDisconnectedEvent;

        /// <summary>
        /// Routes each received command to its reply handler; NotifyOnReceive drops commands that
        /// have no entry. DeleteResource sets it to null outside the Reboot and Reconnect modes.
        /// </summary>
        private Dictionary<FirmUpdateCommand, Action<ParseMessage>> m_dicActions;
        /// <summary>
        /// Set by Abort and never cleared in this class, so Abort disconnects at most once per
        /// instance, and later FTP callbacks stop instead of advancing the sequence.
        /// </summary>
        private bool m_bAbort;
        /// <summary>
        /// Created by SendData with the upload's total byte count and fed chunk sizes by
        /// OnFTPSendProcess; it is null until the upload starts.
        /// </summary>
        private ProgressHelper m_ph;

        #region 構造、破棄
        #region FirmUpdateManager(IPAddress ipaTarget, int nPortNo, int ftpPortNo)
        /// <summary>
        /// Starts in Idle with ErrorCode INPROGRESS, which the failure paths test so that only the
        /// first error is recorded. The base receives the command port, while the FTP port is kept
        /// for the URL built in SendData.
        /// </summary>
        public FirmUpdateManager(IPAddress ipaTarget, int nPortNo, int ftpPortNo)
            : base(ipaTarget, nPortNo)
        {
            try
            {
                this.FTPPortNo = ftpPortNo;
                this.WaitMode = WAITMODE.Idle;
                this.ErrorCode = ERRORCODE.INPROGRESS;
                this.m_dicActions = new Dictionary<FirmUpdateCommand, Action<ParseMessage>>();
                this.m_dicActions[FirmUpdateCommand.QueryAlive] = this.OnQueryAlive;
                this.m_dicActions[FirmUpdateCommand.QueryUpdateMode] = this.OnQueryUpdateMode;
                this.m_dicActions[FirmUpdateCommand.NotifySendData] = this.OnNotifySendData;
                // QueryCheckStatus is overloaded; the one-parameter overload is the one bound here
                // because the map holds Action<ParseMessage>.
                this.m_dicActions[FirmUpdateCommand.QueryCheckStatus] = this.QueryCheckStatus;
                this.m_dicActions[FirmUpdateCommand.QueryWriteStatus] = this.OnQueryWriteStatus;

                this.TempPath = Path.GetTempPath();
                // Path.GetTempPath ends in a backslash, so e.g. C:\Temp\ becomes
                // C:\Temp\MELDARIA\. The trailing backslash lets SendData append the file name
                // directly.
                this.TempPath = string.Format("{0}{1}\\", this.TempPath, "MELDARIA");
                // The folder is created only when missing, so one left by an earlier run is
                // reused.
                if (!Directory.Exists(this.TempPath))
                {
                    Directory.CreateDirectory(this.TempPath);
                }

                // Each timer key gets one handler; the handlers pass the firing DispatcherTimer's
                // Tag to Stop before acting.
                this.m_thTimeout.RegisterTimer(TIMEOUT.RECONNECT, OnReconnectTimeout);
                this.m_thTimeout.RegisterTimer(TIMEOUT.RECEIVE, OnReceiveTimeout);
                this.m_thTimeout.RegisterTimer(TIMEOUT.REQUEST, OnRequestTimeout);
                this.m_thTimeout.RegisterTimer(TIMEOUT.REBOOT,  OnRebootTimeout);
                this.m_thTimeout.RegisterTimer(TIMEOUT.RECONFIRM, OnRecomfirmTimeout);
            }
            catch (Exception ex)
            {
                LoggingHelper.ErrorLog(ex);
                throw ex;
            }
        }
        #endregion
        #region DeleteResource
        /// <summary>
        /// In Reboot and Reconnect nothing is released, because OnReconnectTimeout calls this
        /// before each BeginConnect and the connection machinery must survive the device restart.
        /// In any other mode the base resources, the action map and a leftover temp image are
        /// dropped; errors are logged, not thrown.
        /// </summary>
        protected override void DeleteResource()
        {
            try
            {
                switch (this.WaitMode)
                {
                    case WAITMODE.Reboot:
                    case WAITMODE.Reconnect:
                        break;
                    default:
                        base.DeleteResource();
                        if (this.m_dicActions != null)
                        {
                            this.m_dicActions = null;
                        }

                        // TempFileName is non-null only between SendData and a successful upload
                        // result, so this removes the copy only when the run stopped mid-upload.
                        if (this.TempFileName != null)
                        {
                            File.Delete(this.TempFileName);
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                LoggingHelper.ErrorLog(ex);
            }
        }
        #endregion
        #endregion

        #region 公開プロパティ
        /// <summary>リモートデバイスのポート番号を取得します。</summary>
        public int FTPPortNo { get; private set; }
        /// <summary>
        /// Factoryプログラムパスを取得します。
        /// </summary>
        public string PathForFactoryBin { get; set; }
        /// <summary>
        /// Updateプログラムパスを取得します。
        /// </summary>
        public string PathForUpdateBin { get; set; }
        /// <summary>
        /// エラーコードを取得します。
        /// </summary>
        public ERRORCODE ErrorCode { get; private set; }
        /// <summary>
        /// WaitModeを取得します。
        /// </summary>
        public WAITMODE WaitMode { get; set;}
		#endregion

        #region 非公開属性
        private string TempFileName { get; set;}
        private string TempPath { get; set; }
        #endregion

        #region 公開属性
        /// <summary>
        /// Meaningful only once SendData has created m_ph; before that the field is null.
        /// </summary>
        public int ProgressState
        {
            get
            {
                return this.m_ph.Percentage;
            }
        }

        /// <summary>
        /// Counts status-0 replies in the current polling phase. It is reset when checking starts
        /// and again when checking completes, so the write phase counts from 0.
        /// </summary>
        public int CheckingCount { get; private set; }
        #endregion

        #region 公開プロパティ
        /// <summary>
        /// Factoryかどうかを取得/設定する。
        /// </summary>
        public bool IsFactoryMode { get; set; }
        #endregion

		#region 公開イベント
        #region NotifyConnectedEvent
        /// <summary>
        /// Lock-free add and remove: each pass builds a new delegate from the value it read, and
        /// CompareExchange stores it only if the field still holds that value; if another thread
        /// changed it in between, the loop retries with the newer value.
        /// </summary>
        public event EventHandler<NotifyFirmUpdateEventArgs> NotifyConnectedEvent
        {
            add
            {
                EventHandler<NotifyFirmUpdateEventArgs> comparand = this._NotifyConnectedEvent;
                EventHandler<NotifyFirmUpdateEventArgs> handler2;
                do
                {
                    handler2 = comparand;
                    EventHandler<NotifyFirmUpdateEventArgs> handler3 = (EventHandler<NotifyFirmUpdateEventArgs>)Delegate.Combine(handler2, value);
                    comparand = Interlocked.CompareExchange<EventHandler<NotifyFirmUpdateEventArgs>>(ref this._NotifyConnectedEvent, handler3, handler2);
                }
                while (comparand != handler2);
            }
            remove
            {
                EventHandler<NotifyFirmUpdateEventArgs> comparand = this._NotifyConnectedEvent;
                EventHandler<NotifyFirmUpdateEventArgs> handler2;
                do
                {
                    handler2 = comparand;
                    EventHandler<NotifyFirmUpdateEventArgs> handler3 = (EventHandler<NotifyFirmUpdateEventArgs>)Delegate.Remove(handler2, value);
                    comparand = Interlocked.CompareExchange<EventHandler<NotifyFirmUpdateEventArgs>>(ref this._NotifyConnectedEvent, handler3, handler2);
                }
                while (comparand != handler2);
            }
        }
        #endregion

        #region NotifyProgressEvent
        /// <summary>
        /// Same compare-and-swap accessors over _NotifyProgressEvent; raised for upload chunks,
        /// status polls and the changes between reboot phases.
        /// </summary>
        public event EventHandler<NotifyFirmUpdateEventArgs> NotifyProgressEvent
        {
            add
            {
                EventHandler<NotifyFirmUpdateEventArgs> comparand = this._NotifyProgressEvent;
                EventHandler<NotifyFirmUpdateEventArgs> handler2;
                do
                {
                    handler2 = comparand;
                    EventHandler<NotifyFirmUpdateEventArgs> handler3 = (EventHandler<NotifyFirmUpdateEventArgs>)Delegate.Combine(handler2, value);
                    comparand = Interlocked.CompareExchange<EventHandler<NotifyFirmUpdateEventArgs>>(ref this._NotifyProgressEvent, handler3, handler2);
                }
                while (comparand != handler2);
            }
            remove
            {
                EventHandler<NotifyFirmUpdateEventArgs> comparand = this._NotifyProgressEvent;
                EventHandler<NotifyFirmUpdateEventArgs> handler2;
                do
                {
                    handler2 = comparand;
                    EventHandler<NotifyFirmUpdateEventArgs> handler3 = (EventHandler<NotifyFirmUpdateEventArgs>)Delegate.Remove(handler2, value);
                    comparand = Interlocked.CompareExchange<EventHandler<NotifyFirmUpdateEventArgs>>(ref this._NotifyProgressEvent, handler3, handler2);
                }
                while (comparand != handler2);
            }
        }
        #endregion

        #region NotifyCompletedEvent
        /// <summary>
        /// Raised only by FinalizeTransfer, after ErrorCode has become SUCCESS and before the
        /// disconnect.
        /// </summary>
        public event EventHandler<NotifyFirmUpdateEventArgs> NotifyCompletedEvent
        {
            add
            {
                EventHandler<NotifyFirmUpdateEventArgs> comparand = this._NotifyCompletedEvent;
                EventHandler<NotifyFirmUpdateEventArgs> handler2;
                do
                {
                    handler2 = comparand;
                    EventHandler<NotifyFirmUpdateEventArgs> handler3 = (EventHandler<NotifyFirmUpdateEventArgs>)Delegate.Combine(handler2, value);
                    comparand = Interlocked.CompareExchange<EventHandler<NotifyFirmUpdateEventArgs>>(ref this._NotifyCompletedEvent, handler3, handler2);
                }
                while (comparand != handler2);
            }
            remove
            {
                EventHandler<NotifyFirmUpdateEventArgs> comparand = this._NotifyCompletedEvent;
                EventHandler<NotifyFirmUpdateEventArgs> handler2;
                do
                {
                    handler2 = comparand;
                    EventHandler<NotifyFirmUpdateEventArgs> handler3 = (EventHandler<NotifyFirmUpdateEventArgs>)Delegate.Remove(handler2, value);
                    comparand = Interlocked.CompareExchange<EventHandler<NotifyFirmUpdateEventArgs>>(ref this._NotifyCompletedEvent, handler3, handler2);
                }
                while (comparand != handler2);
            }
        }
        #endregion

        #region NotifyAbortedEvent
        /// <summary>
        /// Raised on connect failure, when RECONNECT fires outside Reconnect mode, by
        /// NotifyOnDisconnect after an abort, and by NotifyOnClose outside Reconnect mode.
        /// </summary>
        public event EventHandler<NotifyFirmUpdateEventArgs> NotifyAbortedEvent
        {
            add
            {
                EventHandler<NotifyFirmUpdateEventArgs> comparand = this._NotifyAbortedEvent;
                EventHandler<NotifyFirmUpdateEventArgs> handler2;
                do
                {
                    handler2 = comparand;
                    EventHandler<NotifyFirmUpdateEventArgs> handler3 = (EventHandler<NotifyFirmUpdateEventArgs>)Delegate.Combine(handler2, value);
                    comparand = Interlocked.CompareExchange<EventHandler<NotifyFirmUpdateEventArgs>>(ref this._NotifyAbortedEvent, handler3, handler2);
                }
                while (comparand != handler2);
            }
            remove
            {
                EventHandler<NotifyFirmUpdateEventArgs> comparand = this._NotifyAbortedEvent;
                EventHandler<NotifyFirmUpdateEventArgs> handler2;
                do
                {
                    handler2 = comparand;
                    EventHandler<NotifyFirmUpdateEventArgs> handler3 = (EventHandler<NotifyFirmUpdateEventArgs>)Delegate.Remove(handler2, value);
                    comparand = Interlocked.CompareExchange<EventHandler<NotifyFirmUpdateEventArgs>>(ref this._NotifyAbortedEvent, handler3, handler2);
                }
                while (comparand != handler2);
            }
        }
        #endregion

        #region NotifyDisconnectedEvent
        /// <summary>
        /// Raised by NotifyOnDisconnect only when no abort has been requested.
        /// </summary>
        public event EventHandler<NotifyFirmUpdateEventArgs> NotifyDisconnectedEvent
        {
            add
            {
                EventHandler<NotifyFirmUpdateEventArgs> comparand = this._NotifyDisconnectedEvent;
                EventHandler<NotifyFirmUpdateEventArgs> handler2;
                do
                {
                    handler2 = comparand;
                    EventHandler<NotifyFirmUpdateEventArgs> handler3 = (EventHandler<NotifyFirmUpdateEventArgs>)Delegate.Combine(handler2, value);
                    comparand = Interlocked.CompareExchange<EventHandler<NotifyFirmUpdateEventArgs>>(ref this._NotifyDisconnectedEvent, handler3, handler2);
                }
                while (comparand != handler2);
            }
            remove
            {
                EventHandler<NotifyFirmUpdateEventArgs> comparand = this._NotifyDisconnectedEvent;
                EventHandler<NotifyFirmUpdateEventArgs> handler2;
                do
                {
                    handler2 = comparand;
                    EventHandler<NotifyFirmUpdateEventArgs> handler3 = (EventHandler<NotifyFirmUpdateEventArgs>)Delegate.Remove(handler2, value);
                    comparand = Interlocked.CompareExchange<EventHandler<NotifyFirmUpdateEventArgs>>(ref this._NotifyDisconnectedEvent, handler3, handler2);
                }
                while (comparand != handler2);
            }
        }
        #endregion
        #endregion

        #region OnReconnectTimeout(object sender, EventArgs e)
        /// <summary>
        /// Acts only when the sender is a DispatcherTimer. In Reconnect mode DeleteResource does
        /// nothing, so this simply retries BeginConnect. If the mode has moved on, for example to
        /// Idle after the reconfirm timeout, resources are released and the run ends with
        /// CONNECTERROR unless an earlier error is already recorded.
        /// </summary>
        private void OnReconnectTimeout(object sender, EventArgs e)
        {
            try
            {
                DispatcherTimer dt = sender as DispatcherTimer;
                if (dt != null)
                {
                    this.m_thTimeout.Stop(dt.Tag);
                    this.DeleteResource();

                    if (this.WaitMode != WAITMODE.Reconnect)
                    {
                        if (this.ErrorCode == ERRORCODE.INPROGRESS)
                        {
                            this.ErrorCode = ERRORCODE.CONNECTERROR;
                        }

                        //イベントを上に通知し終了させる
                        if (this._NotifyAbortedEvent != null)
                        {
                            this._NotifyAbortedEvent(this, new NotifyFirmUpdateEventArgs(this));
                        }
                    }
                    else
                    {
                        // The result of this attempt comes back through NotifyOnConnect, which
                        // retries after 1 s on failure.
                        this.BeginConnect();
                    }
                }
            }
            catch (Exception ex)
            {
                LoggingHelper.ErrorLog(ex);
            }
        }
        #endregion
        #region OnReceiveTimeout(object sender, EventArgs e)
        /// <summary>
        /// In any mode other than Reboot, a missed reply deadline is a failure recorded as NOREPLY.
        /// </summary>
        private void OnReceiveTimeout(object sender, EventArgs e)
        {
            try
            {
                DispatcherTimer dt = sender as DispatcherTimer;
                if (dt != null)
                {
                    this.m_thTimeout.Stop(dt.Tag);
                }

                // While a reboot is being watched, silence is the expected sign that the device
                // went down. Polling and the 10 s reboot deadline stop, and the mode becomes
                // Reconnect before Disconnect, so NotifyOnClose raises no aborted event and Done
                // starts the reconnect timers.
                if (this.WaitMode == WAITMODE.Reboot)
                {
                    this.m_thTimeout.Stop(TIMEOUT.REBOOT);
                    this.m_thTimeout.Stop(TIMEOUT.REQUEST);
                    this.WaitMode = WAITMODE.Reconnect;
                    this.Disconnect(true);
                    if (this._NotifyProgressEvent != null)
                    {
                        this._NotifyProgressEvent(this, new NotifyFirmUpdateEventArgs(this));
                    }
                }
                else
                {
                    if (this.ErrorCode == ERRORCODE.INPROGRESS)
                    {
                        this.ErrorCode = ERRORCODE.NOREPLY;
                    }

                    this.Abort();
                }
            }
            catch (Exception ex)
            {
                LoggingHelper.ErrorLog(ex);
            }
        }
        #endregion
        #region OnRequestTimeout(object sender, EventArgs e)
        /// <summary>
        /// REQUEST paces the next poll. In the check phase it sends QueryCheckStatus; after
        /// checking completes, or during writing, it sends QueryWriteStatus. In every other mode,
        /// such as the FTP upload or Reboot, it sends QueryAlive.
        /// </summary>
        private void OnRequestTimeout(object sender, EventArgs e)
        {
            try
            {
                DispatcherTimer dt = sender as DispatcherTimer;
                if (dt != null)
                {
                    this.m_thTimeout.Stop(dt.Tag);
                }

                switch (this.WaitMode)
                {
                    case WAITMODE.QueryCheckStatus:
                        this.QueryCheckStatus();
                        break;
                    case WAITMODE.CompleteCheckStatus:
                    case WAITMODE.QueryWriteStatus:
                        this.QueryWriteStatus();
                        break;
                    default:
                        this.QueryAlive();
                        break;
                }
            }
            catch (Exception ex)
            {
                LoggingHelper.ErrorLog(ex);
            }
        }
        #endregion
        #region OnRebootTimeout(object sender, EventArgs e)

        /// <summary>
        /// REBOOT is started for 10 s when writing finishes. OnReceiveTimeout and Done stop it once
        /// the device stops answering, so if it fires, the device kept answering alive polls for
        /// the whole period and the run fails with REBOOTERROR.
        /// </summary>
        private void OnRebootTimeout(object sender, EventArgs e)
        {
            try
            {
                DispatcherTimer dt = sender as DispatcherTimer;
                if (dt != null)
                {
                    this.m_thTimeout.Stop(dt.Tag);
                }
                this.WaitMode = WAITMODE.Idle;
                if (this.ErrorCode == ERRORCODE.INPROGRESS)
                {
                    this.ErrorCode = ERRORCODE.REBOOTERROR;
                }
                this.Abort();
            }
            catch (Exception ex)
            {
                LoggingHelper.ErrorLog(ex);
            }
        }

        #endregion
        #region OnRecomfirmTimeout(object sender, EventArgs e)
        /// <summary>
        /// RECONFIRM bounds the reconnect phase at 120 s and is stopped only when the update-mode
        /// reply arrives after reconnecting. The mode is set to Idle first so that DeleteResource
        /// really releases resources; the run then fails with RECONFIRMERROR.
        /// </summary>
        private void OnRecomfirmTimeout(object sender, EventArgs e)
        {
            try
            {
                DispatcherTimer dt = sender as DispatcherTimer;
                if (dt != null)
                {
                    this.m_thTimeout.Stop(dt.Tag);
                }
                this.WaitMode = WAITMODE.Idle;
                this.DeleteResource();
                if (this.ErrorCode == ERRORCODE.INPROGRESS)
                {
                    this.ErrorCode = ERRORCODE.RECONFIRMERROR;
                }
                this.Abort();
            }
            catch (Exception ex)
            {
                LoggingHelper.ErrorLog(ex);
            }
        }
        #endregion

        #region QueryAlive
        /// <summary>
        /// Sends the empty alive query. The reply deadline is normally 20 s; in Reboot mode it is 3
        /// s so a device that went down is noticed quickly, and OnQueryAlive schedules the next
        /// poll 1 s after each reply.
        /// </summary>
        private void QueryAlive()
        {
            this.m_thTimeout.Stop(TIMEOUT.REQUEST);
            if (this.WaitMode != WAITMODE.Reboot)
            {
                this.m_thTimeout.Start(TIMEOUT.RECEIVE, 20000);
            }
            else
            {
                //Rebootのときだけは、高速ポーリング
                this.m_thTimeout.Start(TIMEOUT.RECEIVE, 3000);
            }

            // 'U' marks outgoing messages; NotifyOnReceive accepts only messages marked 'D'.
            byte[] buff = ParseMessage.CreateMessage('U', FirmUpdateCommand.QueryAlive, null);
            this.Client.BeginSend(buff);
        }
        #endregion
        #region QueryUpdateMode
        /// <summary>
        /// Sent on each successful connect. Outside Reconnect the mode becomes QueryUpdateMode so
        /// that the reply starts the upload; in Reconnect the mode is left unchanged so that the
        /// reply completes the run.
        /// </summary>
        private void QueryUpdateMode()
        {
            this.m_thTimeout.Stop(TIMEOUT.REQUEST);
            this.m_thTimeout.Start(TIMEOUT.RECEIVE, 20000);

            if (this.WaitMode != WAITMODE.Reconnect)
            {
                this.WaitMode = WAITMODE.QueryUpdateMode;
            }

            byte[] buff = ParseMessage.CreateMessage('U', FirmUpdateCommand.QueryUpdateMode, null);
            this.Client.BeginSend(buff);
        }
        #endregion
        #region NotifySendData
        /// <summary>
        /// Announces the finished upload with a 16-byte payload: two zero words followed by the two
        /// check codes from the embedded image. The mode is set before sending, so OnNotifySendData
        /// accepts the reply.
        /// </summary>
        private void NotifySendData()
        {
            this.m_thTimeout.Stop(TIMEOUT.REQUEST);
            this.m_thTimeout.Start(TIMEOUT.RECEIVE, 20000);

            this.WaitMode = WAITMODE.NotifySendData;

            uint[] ckcodfiles = this.GetCheckCode(Resources.ev700);

            byte[] aryData = new byte[16];
            // Each UInt32 takes 4 bytes, so four writes fill the fixed 16-byte array exactly; the
            // MemoryStream over an array cannot grow.
            BinaryWriter bw = new BinaryWriter(new MemoryStream(aryData));
            bw.Write((UInt32)0);                //transfer_code
            bw.Write((UInt32)0);                //file_size
            bw.Write(EndianHelper.Change(ckcodfiles[0]));   //transfer_check1
            bw.Write(EndianHelper.Change(ckcodfiles[1]));   //transfer_check2
            // Closing the writer closes the MemoryStream, but aryData keeps the written bytes.
            bw.Close();

            byte[] buff = ParseMessage.CreateMessage('U', FirmUpdateCommand.NotifySendData, aryData);
            this.Client.BeginSend(buff);
        }
        #endregion
        #region QueryCheckStatus
        /// <summary>
        /// The empty check-status poll; the mode stays QueryCheckStatus, so the one-argument
        /// overload accepts the reply.
        /// </summary>
        private void QueryCheckStatus()
        {
            this.m_thTimeout.Stop(TIMEOUT.REQUEST);
            this.m_thTimeout.Start(TIMEOUT.RECEIVE, 20000);

            byte[] buff = ParseMessage.CreateMessage('U', FirmUpdateCommand.QueryCheckStatus, null);
            this.Client.BeginSend(buff);
        }
        #endregion
        #region QueryWriteStatus
        private void QueryWriteStatus()
        {
            this.m_thTimeout.Stop(TIMEOUT.REQUEST);
            this.m_thTimeout.Start(TIMEOUT.RECEIVE, 20000);
            // Setting the mode here is how CompleteCheckStatus turns into the write phase on the
            // first poll.
            this.WaitMode = WAITMODE.QueryWriteStatus;
            byte[] buff = ParseMessage.CreateMessage('U', FirmUpdateCommand.QueryWriteStatus, null);
            this.Client.BeginSend(buff);
        }
        #endregion

        #region OpenLocalFile
        /// <summary>
        /// ローカルファイルへ送信する場合
        /// </summary>
        /// <param name="sFilePath">Pathを含んだファイル名</param>
        /// <returns>ファイルのバイト配列</returns>
        private byte[] OpenLocalFile(string sFilePath)
        {
            // Returns null when the path is null, the file does not exist, or any exception
            // occurs; exceptions are swallowed.
            byte[] aryRetData = null;
            try
            {
                if (sFilePath != null && File.Exists(sFilePath) == true)
                {
                    using (FileStream file = new FileStream(sFilePath, FileMode.Open))
                    {
                        long nLength = file.Length;
                        aryRetData = new byte[nLength];
                        file.Read(aryRetData, 0, Convert.ToInt32(nLength));
                    }
                }
            }
            catch (Exception)
            {
            }
            return aryRetData;
        }
        #endregion
        #region GetCheckCode
        /// <summary>
        /// Reads two 32-bit little-endian values at fixed offsets. Skipping 0x48 places the first
        /// at offset 72, and skipping a further 0x10 after its 4 bytes places the second at 72 + 4
        /// + 16 = 92. An image shorter than 96 bytes makes ReadUInt32 throw EndOfStreamException.
        /// </summary>
        private uint[] GetCheckCode(byte[] data)
        {
            uint[] ret = new uint[2];
            BinaryReader br = new BinaryReader(new MemoryStream(data));
            br.ReadBytes(0x48);
            ret[0] = br.ReadUInt32();
            br.ReadBytes(0x10);
            ret[1] = br.ReadUInt32();
            br.Close();
            return ret;
        }
        #endregion
        #region SendData(bool bFactory)
        /// <summary>
        /// ファイルを転送する
        /// </summary>
        /// <param name="bFactory">Factoryモードかどうか</param>
        private void SendData(bool bFactory)
        {
            string fname = m_dataname;
            byte[] fData = Resources.ev700;
            // The embedded image is written to %TEMP%\MELDARIA\firmware.bin, and that copy is
            // uploaded.
            this.TempFileName = string.Format("{0}{1}", this.TempPath, fname);
            // FileMode.Create overwrites a copy left by an earlier run.
            using (FileStream fs = File.Open(this.TempFileName, FileMode.Create))
            {
                fs.Write(fData, 0, fData.Length);
            }

            //送信処理
            string url = String.Format("ftp://{0}:{1}/data/{2}", this.TargetIPAddress, this.FTPPortNo, fname);
            // FTPClient reads the upload from this stream and reports through the result and
            // per-chunk callbacks; the stream length becomes the progress total.
            FileStream fss = new FileStream(this.TempFileName, FileMode.Open, FileAccess.Read);

            FTPClient.UploadFile(url, fss, this.OnFTPSendResult, this.OnFTPSendProcess);
            this.m_ph = new ProgressHelper(fss.Length);
        }
        #endregion

        #region OnQueryAlive(ParseMessage pm)
        /// <summary>
        /// An alive reply must carry no data. Anything else is recorded as BADREPLY, aborts the run
        /// and throws out of NotifyOnReceive.
        /// </summary>
        private void OnQueryAlive(ParseMessage pm)
        {
            this.m_thTimeout.Stop(TIMEOUT.RECEIVE);
            if (pm.Data.Length != 0)
            {
                if (this.ErrorCode == ERRORCODE.INPROGRESS)
                {
                    this.ErrorCode = ERRORCODE.BADREPLY;
                }
                this.Abort();
                throw new Exception("OnQueryAlive:pm.DataLength != 0");
            }

            // The next keep-alive comes 15 s later during the upload, or 1 s later while a reboot
            // is being watched.
            if (this.WaitMode != WAITMODE.Reboot)
            {
                this.m_thTimeout.Start(TIMEOUT.REQUEST, 15000);
            }
            else
            {
                this.m_thTimeout.Start(TIMEOUT.REQUEST, 1000);
            }
        }
        #endregion
        #region OnQueryUpdateMode(ParseMessage pm)
        /// <summary>
        /// Expects exactly one data byte. On the first connection the reply is used only in
        /// QueryUpdateMode mode, so a duplicate or late reply is ignored.
        /// </summary>
        private void OnQueryUpdateMode(ParseMessage pm)
        {
            this.m_thTimeout.Stop(TIMEOUT.RECEIVE);
            if (pm.Data.Length != 1)
            {
                if (this.ErrorCode == ERRORCODE.INPROGRESS)
                {
                    this.ErrorCode = ERRORCODE.BADREPLY;
                }
                this.Abort();
                throw new Exception("OnQueryUpdateMode:pm.DataLength != 1");
            }

            if (this.WaitMode != WAITMODE.Reconnect)
            {
                if (this.WaitMode != WAITMODE.QueryUpdateMode)
                {
                    return;
                }
                this.IsFactoryMode = true;
                // Byte 0 means not factory mode, and any other value means factory mode; for
                // example, 0x01 leaves IsFactoryMode true.
                if (pm.Data[0] == 0)
                {
                    this.IsFactoryMode = false;
                }

                // The 15 s REQUEST timer keeps alive polls going while the FTP upload runs,
                // through the default branch of OnRequestTimeout.
                this.m_thTimeout.Start(TIMEOUT.REQUEST, 15000);

                this.SendData(this.IsFactoryMode);
            }
            else
            {
                // After a reboot, the same reply shows the device is back, so the reconnect and
                // reconfirm timers stop and the run finishes.
                this.WaitMode = WAITMODE.Done;
                this.m_thTimeout.Stop(TIMEOUT.RECONFIRM);
                this.m_thTimeout.Stop(TIMEOUT.RECONNECT);
                this.FinalizeTransfer();
            }
        }
        #endregion
        #region OnNotifySendData(ParseMessage pm)
        /// <summary>
        /// Accepts only the reply to NotifySendData, which must be empty, and opens the check
        /// phase.
        /// </summary>
        private void OnNotifySendData(ParseMessage pm)
        {
            this.m_thTimeout.Stop(TIMEOUT.RECEIVE);
            if (this.WaitMode != WAITMODE.NotifySendData)
            {
                return;
            }
            if (pm.Data.Length != 0)
            {
                if (this.ErrorCode == ERRORCODE.INPROGRESS)
                {
                    this.ErrorCode = ERRORCODE.BADREPLY;
                }
                this.Abort();
                throw new Exception("OnNotifySendData:pm.Length != 0");
            }
            if (this._NotifyProgressEvent != null)
            {
                this._NotifyProgressEvent(this, new NotifyFirmUpdateEventArgs(this));
            }
            this.WaitMode = WAITMODE.QueryCheckStatus;
            this.CheckingCount = 0;
            // The first QueryCheckStatus goes out from OnRequestTimeout 1 s later.
            this.m_thTimeout.Start(TIMEOUT.REQUEST, 1000);
        }
        #endregion
        #region QueryCheckStatus(ParseMessage pm)
        /// <summary>
        /// Status 0 keeps polling once a second and increments CheckingCount, 1 moves to
        /// CompleteCheckStatus, and 2 fails with CHECKERROR. For example, replies 0, 0, 1 give
        /// CheckingCount 1, 2, then 0.
        /// </summary>
        private void QueryCheckStatus(ParseMessage pm)
        {
            this.m_thTimeout.Stop(TIMEOUT.RECEIVE);
            if (this.WaitMode != WAITMODE.QueryCheckStatus)
            {
                return;
            }
            if (pm.Data.Length != 1)
            {
                if (this.ErrorCode == ERRORCODE.INPROGRESS)
                {
                    this.ErrorCode = ERRORCODE.BADREPLY;
                }
                this.Abort();
                throw new Exception("QueryCheckStatus:pm.Length != 1");
            }

            switch (pm.Data[0])
            {
                case 0:
                    this.CheckingCount++;
                    if (this._NotifyProgressEvent != null)
                    {
                        this._NotifyProgressEvent(this, new NotifyFirmUpdateEventArgs(this));
                    }
                    this.m_thTimeout.Start(TIMEOUT.REQUEST, 1000);
                    break;
                case 1:
                    // In this mode the next REQUEST tick sends QueryWriteStatus, which starts the
                    // write phase.
                    this.WaitMode = WAITMODE.CompleteCheckStatus;
                    this.CheckingCount = 0;
                    if (this._NotifyProgressEvent != null)
                    {
                        this._NotifyProgressEvent(this, new NotifyFirmUpdateEventArgs(this));
                    }
                    this.m_thTimeout.Start(TIMEOUT.REQUEST, 1000);
                    break;
                case 2:
                    if (this.ErrorCode == ERRORCODE.INPROGRESS)
                    {
                        this.ErrorCode = ERRORCODE.CHECKERROR;
                    }
                    this.Abort();
                    break;
            }
        }
        #endregion
        #region OnQueryWriteStatus(ParseMessage pm)
        /// <summary>
        /// Uses the same 0/1/2 scheme for the write phase. CheckingCount is not reset here, so it
        /// continues from the 0 set when checking completed.
        /// </summary>
        private void OnQueryWriteStatus(ParseMessage pm)
        {
            this.m_thTimeout.Stop(TIMEOUT.RECEIVE);
            if (this.WaitMode != WAITMODE.QueryWriteStatus)
            {
                return;
            }
            if (pm.Data.Length != 1)
            {
                if (this.ErrorCode == ERRORCODE.INPROGRESS)
                {
                    this.ErrorCode = ERRORCODE.BADREPLY;
                }
                this.Abort();
                throw new Exception("OnQueryWriteStatus:pm.Length != 1");
            }

            switch (pm.Data[0])
            {
                case 0:
                    this.CheckingCount++;
                    if (this._NotifyProgressEvent != null)
                    {
                        this._NotifyProgressEvent(this, new NotifyFirmUpdateEventArgs(this));
                    }
                    this.m_thTimeout.Start(TIMEOUT.REQUEST, 1000);
                    break;
                case 1:
                    // Entering Reboot: REQUEST at 1 s begins fast alive polling, and REBOOT gives
                    // the device 10 s to stop answering.
                    this.WaitMode = WAITMODE.Reboot;
                    this.m_thTimeout.Start(TIMEOUT.REQUEST, 1000);
                    if (this._NotifyProgressEvent != null)
                    {
                        this._NotifyProgressEvent(this, new NotifyFirmUpdateEventArgs(this));
                    }
                    this.m_thTimeout.Start(TIMEOUT.REBOOT, 10000);
                    break;
                case 2:
                    if (this.ErrorCode == ERRORCODE.INPROGRESS)
                    {
                        this.ErrorCode = ERRORCODE.WRITEERROR;
                    }
                    this.Abort();
                    break;
            }
        }
        #endregion

        #region OnFTPSendResult(object sender, FTPResultEventArgs e)
        /// <summary>
        /// Once aborted, the sequence stops here; Abort does nothing the second time.
        /// </summary>
        private void OnFTPSendResult(object sender, FTPResultEventArgs e)
        {
            try
            {
                if (this.m_bAbort)
                {
                    this.Abort();
                    return;
                }
                if (!e.IsSuccess)
                {
                    if (typeof(WebException).IsInstanceOfType(e.Error))
                    {
                        // A WebException whose message contains the FTP passive-mode reply text is
                        // classed as FIREWALLERROR. That code is set even if an earlier error
                        // exists, and the FTPERROR check below then leaves it in place.
                        Regex regex = new Regex("227 Entering Passive Mode");
                        Match m = regex.Match(e.Error.Message);
                        if (m.Success)
                        {
                            this.ErrorCode = ERRORCODE.FIREWALLERROR;
                        }
                    }

                    if (this.ErrorCode == ERRORCODE.INPROGRESS)
                    {
                        this.ErrorCode = ERRORCODE.FTPERROR;
                    }
                    this.Abort();
                    return;
                }

                //削除
                if (this.TempFileName != null)
                {
                    // Clearing the name keeps DeleteResource from trying to delete the file again.
                    File.Delete(this.TempFileName);
                    this.TempFileName = null;
                }

                // The upload succeeded, so announce the data and move on to check polling.
                this.NotifySendData();
            }
            catch (Exception ex)
            {
                LoggingHelper.ErrorLog(ex);
            }
        }
        #endregion
        #region OnFTPSendProcess(object sender, FTPProcessEventArgs e)
        /// <summary>
        /// Per-chunk callback. Each successful chunk adds its size to m_ph, so ProgressState tracks
        /// bytes sent against the file length, and listeners read it through the progress event.
        /// </summary>
        private void OnFTPSendProcess(object sender, FTPProcessEventArgs e)
        {
            try
            {
                if (this.m_bAbort)
                {
                    this.Abort();
                    return;
                }
                if (!e.IsSuccess)
                {
                    if (this.ErrorCode == ERRORCODE.INPROGRESS)
                    {
                        this.ErrorCode = ERRORCODE.FTPERROR;
                    }
                    this.Abort();
                    return;
                }
                this.m_ph.Add(e.DataSize);
                if (this._NotifyProgressEvent != null)
                {
                    this._NotifyProgressEvent(this, new NotifyFirmUpdateEventArgs(this));
                }
            }
            catch (Exception ex)
            {
                LoggingHelper.ErrorLog(ex);
            }
        }
        #endregion

        #region NotifyOnConnect(bool bSuccess)
        /// <summary>
        /// On success the pending reconnect retry is cancelled and QueryUpdateMode is sent, both on
        /// the first connection and on a reconnect; only the first raises the connected event.
        /// </summary>
        protected override void NotifyOnConnect(bool bSuccess)
        {
            if (bSuccess)
            {
                if (this.m_thTimeout != null)
                {
                    this.m_thTimeout.Stop(TIMEOUT.RECONNECT);
                }
                this.QueryUpdateMode();

                if (this.WaitMode != WAITMODE.Reconnect)
                {
                    //このホストに接続した。
                    //イベントを上に通知
                    if (this._NotifyConnectedEvent != null)
                    {
                        this._NotifyConnectedEvent(this, new NotifyFirmUpdateEventArgs(this));
                    }
                }
            }
            else
            {
                // A failure outside Reconnect ends the run with CONNECTERROR; during Reconnect the
                // connection is retried after 1 s.
                if (this.WaitMode != WAITMODE.Reconnect)
                {
                    if (this.ErrorCode == ERRORCODE.INPROGRESS)
                    {
                        this.ErrorCode = ERRORCODE.CONNECTERROR;
                    }
                    //イベントを上に通知し終了させる
                    if (this._NotifyAbortedEvent != null)
                    {
                        this._NotifyAbortedEvent(this, new NotifyFirmUpdateEventArgs(this));
                    }
                }
                else
                {
                    this.m_thTimeout.Start(TIMEOUT.RECONNECT, 1000);
                }
            }
        }
        #endregion
        #region NotifyOnDisconnect()
        /// <summary>
        /// Done runs first, so timers are started or ErrorCode is set before listeners are told.
        /// For example, an unexpected drop in QueryCheckStatus mode makes Done set CONNECTRESET and
        /// call Abort, so m_bAbort is true and this raises the aborted event.
        /// </summary>
        protected override void NotifyOnDisconnect()
        {
            this.Done();
            if (!this.m_bAbort)
            {
                if (this._NotifyDisconnectedEvent != null)
                {
                    this._NotifyDisconnectedEvent(this, new NotifyFirmUpdateEventArgs(this));
                }
            }
            else
            {
                if (this._NotifyAbortedEvent != null)
                {
                    this._NotifyAbortedEvent(this, new NotifyFirmUpdateEventArgs(this));
                }
            }
        }
        #endregion
        #region NotifyOnClose()
        /// <summary>
        /// In Reconnect mode the close is part of the reboot cycle, so no aborted event is raised,
        /// and Done has already started the reconnect timers.
        /// </summary>
        protected override void NotifyOnClose()
        {
            //切断成功（this.Client.Closeが呼ばれた）ので、イベントを送る。
            this.Done();

            //イベントを上に通知し終了させる
            if (this.WaitMode != WAITMODE.Reconnect)
            {
                if (this._NotifyAbortedEvent != null)
                {
                    this._NotifyAbortedEvent(this, new NotifyFirmUpdateEventArgs(this));
                }
            }
        }
        #endregion
        #region NotifyOnReceive(FIFOQueue fq)
        /// <summary>
        /// Treats everything queued as one message. Messages not marked 'D' and commands without a
        /// handler are dropped, and exceptions thrown by handlers on bad replies leave this method
        /// after Abort has run.
        /// </summary>
        protected override void NotifyOnReceive(FIFOQueue fq)
        {
            byte[] buffD = fq.Read(fq.GetCount());
            ParseMessage pm = new ParseMessage(buffD);
            if (pm.Direction != 'D')
            {
                return;
            }
            if (this.m_dicActions.ContainsKey(pm.Command))
            {
                this.m_dicActions[pm.Command].Invoke(pm);
            }
        }
        #endregion

        #region Done()
        /// <summary>
        /// Called from both disconnect callbacks. In Reboot mode the drop is expected: the mode
        /// switches to Reconnect, a new connection is tried after 3 s, and 120 s are allowed
        /// overall.
        /// </summary>
        protected void Done()
        {
            this.m_thTimeout.Stop(TIMEOUT.RECEIVE);
            //PowerがOffになるのを確認するまでの処理
            switch (this.WaitMode)
            {
                case WAITMODE.Reboot:
                    this.m_thTimeout.Stop(TIMEOUT.REBOOT);
                    this.m_thTimeout.Stop(TIMEOUT.REQUEST);
                    this.WaitMode = WAITMODE.Reconnect;
                    if (this._NotifyProgressEvent != null)
                    {
                        this._NotifyProgressEvent(this, new NotifyFirmUpdateEventArgs(this));
                    }
                    this.m_thTimeout.Start(TIMEOUT.RECONNECT, 3000);
                    this.m_thTimeout.Start(TIMEOUT.RECONFIRM, 120000);    //2min.
                    break;
                // In Reconnect mode a dropped attempt starts both timers again.
                case WAITMODE.Reconnect:
                    this.m_thTimeout.Start(TIMEOUT.RECONNECT, 3000);
                    this.m_thTimeout.Start(TIMEOUT.RECONFIRM, 120000);    //2min.
                    break;
                default:
                    //切断成功なので、Update Errorを出力する。
                    if (this.ErrorCode == ERRORCODE.INPROGRESS)
                    {
                        this.ErrorCode = ERRORCODE.CONNECTRESET;
                        // Once ErrorCode is SUCCESS or an error, a disconnect changes nothing
                        // here.
                        this.Abort();
                    }
                    break;
            }
        }
        #endregion

        #region Abort()
        /// <summary>
        /// Abortします。
        /// </summary>
        private void Abort()
        {
            //１回だけ通知が送信される。
            if (!this.m_bAbort)
            {
                // The flag is set before Disconnect, so the callbacks raised by the disconnect
                // already see the abort and report it as aborted.
                this.m_bAbort = true;

                //切断が正常に終了したら送る(Abortされてるので)。
                this.Disconnect(true);
            }
        }
        #endregion
        #region FinalizeTransfer()
        /// <summary>
        /// これですべての転送が正常に終了しました。
        /// </summary>
        private void FinalizeTransfer()
        {
            //切断機能を呼ばずに、ここでイベントを送る。
            this.ErrorCode = ERRORCODE.SUCCESS;

            //イベントを上に通知し終了させる
            if (this._NotifyCompletedEvent != null)
            {
                this._NotifyCompletedEvent(this, new NotifyFirmUpdateEventArgs(this));
            }
            // ErrorCode is no longer INPROGRESS and the mode is Done, so Done does not turn this
            // disconnect into CONNECTRESET.
            this.Disconnect(true);
        }
        #endregion
    }
}
