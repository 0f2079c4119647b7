// Stand-in for MELDARIA.WPFHelper.FTPClient and its event arguments (the maker's helper library is not served by any registry).
using System;
using System.IO;
using System.Net;
using System.Threading;
using System.Windows.Threading;

namespace MELDARIA.WPFHelper
{
    public class FTPResultEventArgs : EventArgs
    {
        public bool IsSuccess { get; set; }
        public Exception Error { get; set; }
    }

    public class FTPProcessEventArgs : EventArgs
    {
        public bool IsSuccess { get; set; }
        public long DataSize { get; set; }
    }

    public static class FTPClient
    {
        private const int g_nChunkSize = 8192;

        /// <summary>
        /// Uploads the stream to the ftp:// url (anonymous, passive, binary) on a worker thread.
        /// Each chunk sent is reported to dlgProcess; the stream is closed before dlgResult. Both run
        /// on the dispatcher of the calling thread.
        /// </summary>
        public static void UploadFile(string sUrl, Stream stream, EventHandler<FTPResultEventArgs> dlgResult, EventHandler<FTPProcessEventArgs> dlgProcess)
        {
            Dispatcher dispatcher = Dispatcher.CurrentDispatcher;
            new Thread(() =>
            {
                FTPResultEventArgs result = new FTPResultEventArgs { IsSuccess = true };
                try
                {
                    FtpWebRequest request = (FtpWebRequest)WebRequest.Create(sUrl);
                    request.Method = WebRequestMethods.Ftp.UploadFile;
                    request.UseBinary = true;
                    request.UsePassive = true;
                    using (Stream output = request.GetRequestStream())
                    {
                        byte[] buffer = new byte[g_nChunkSize];
                        int nRead;
                        while ((nRead = stream.Read(buffer, 0, buffer.Length)) > 0)
                        {
                            output.Write(buffer, 0, nRead);
                            FTPProcessEventArgs process = new FTPProcessEventArgs { IsSuccess = true, DataSize = nRead };
                            if (dlgProcess != null) { dispatcher.BeginInvoke(DispatcherPriority.Normal, new Action(() => dlgProcess(null, process))); }
                        }
                    }
                    using (request.GetResponse()) { }
                }
                catch (Exception ex)
                {
                    result.IsSuccess = false;
                    result.Error = ex;
                }
                finally
                {
                    stream.Close();
                }
                if (dlgResult != null) { dispatcher.BeginInvoke(DispatcherPriority.Normal, new Action(() => dlgResult(null, result))); }
            }) { IsBackground = true }.Start();
        }
    }
}
