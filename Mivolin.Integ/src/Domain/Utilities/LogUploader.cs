/*
 * Zips the log files and uploads the archive with a PUT to a fixed WebDAV server, then reports the
 * outcome as text. UploadLogs has the signature of a BackgroundWorker DoWork handler. It puts its
 * result string in e.Result and also logs it. ZipLogs names the archive after the merchant and
 * terminal IDs or after the default POS name, and writes it into the log file's folder. The
 * archive is removed once the PUT ends.
 */
using System;
using System.Net;
using System.IO;

using Mivolin.Common.Utility;
using log4net;

namespace Mivolin.Integ.Domain.Utilities
{
    public class LogUploader : ILogUploader
    {
        #region Fields

        /// <summary>
        /// The zip's file name is appended directly to this URL, which therefore needs its trailing
        /// '/'.
        /// </summary>
        private const string MIVOLIN_WEBDAV_SERVER = "http://localhost/mivolin/";

        private readonly IWebRequestHelper _webRequestHelper;
        private readonly ILogProvider _logProvider;
        private readonly IMivolinConfigurationProvider _config;
        private readonly IFileZipper _fileZipper;
        
        #endregion

        #region Constructors

        public LogUploader(IWebRequestHelper webRequestHelper, ILogProvider logProvider, IMivolinConfigurationProvider config, IFileZipper fileZipper)
        {
            _webRequestHelper = webRequestHelper;
            _logProvider = logProvider;
            _config = config;
            _fileZipper = fileZipper;
        }
        #endregion

        #region ILogUploader Members

        public void UploadLogs(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            // Every path below replaces this value before it is reported.
            string result = string.Empty;

            try
            {
                FileInfo fileInfo = ZipLogs();

                // The zip's file name becomes the last segment of the upload URL. The zip is
                // deleted whatever status comes back, and when the PUT throws.
                IHttpResponse httpResponse;
                try
                {
                    httpResponse = _webRequestHelper.PutFileWebRequest(MIVOLIN_WEBDAV_SERVER + fileInfo.Name, fileInfo);
                }
                finally
                {
                    fileInfo.Delete();
                }

                // Only 201 Created counts as success. A 200 or 204 is reported as a problem, with
                // its status.
                if (httpResponse.StatusCode == HttpStatusCode.Created)
                    result = "Logs uploaded successfully";
                else
                    result = string.Format("Their was a problem uploading the logs. ({0})", httpResponse.StatusCode);
            }
            catch (Exception ex)
            {
                // Catches every exception, including zip and delete failures, so e.Result is
                // always set. The message carries no exception type.
                result = string.Format("Their was a problem uploading the logs. ({0})", ex.Message);
            }

            e.Result = result;

            _logProvider.Logger.InfoFormat("Uploaded Logs To Mivolin Support ({0})", result);
        }

        #endregion

        #region Helper Methods
        
        private FileInfo ZipLogs()
        {
            // The archive is written into the same folder as the current log file.
            DirectoryInfo di = new DirectoryInfo(Path.GetDirectoryName(_logProvider.LogFileLocation()));

            string zippedFileName;
            
            // The file is named after the merchant and terminal IDs only when both are set, and
            // after the default POS name otherwise. The time is on a 24-hour clock. For example,
            // M1, T2 at 14:05:09 on 3 March 2024 gives M1-T2-03-03-2024_14-05-09.zip.
            if(!string.IsNullOrEmpty(_config.MerchantID) && !string.IsNullOrEmpty(_config.TerminalID))
                zippedFileName = string.Format("{0}-{1}-{2:dd-MM-yyyy_HH-mm-ss}.zip", _config.MerchantID, _config.TerminalID, DateTime.Now);
            else
                zippedFileName = string.Format("{0}-{1:dd-MM-yyyy_HH-mm-ss}.zip", Mivolin.Common.Utility.CompactFramework.Hacks.Env.DefaultPOSName, DateTime.Now);

            // Builds the full path of the zip inside that folder.
            string zippedFileDir = di.FullName + Mivolin.Common.IO.Dir.Sep + zippedFileName;

            // The pattern matches files whose names start with TTALog.txt. The returned FileInfo
            // is the one that UploadLogs uploads and then deletes.
            return _fileZipper.ZipFiles(di, "TTALog.txt*", zippedFileDir);
        }
        
        #endregion
    }

    /// <summary>
    /// Has only an empty constructor and carries no data.
    /// </summary>
    public class UploadLogsResult : IUploadLogsResult
    {
        #region Constructors

        public UploadLogsResult()
        {
        }
        
        #endregion
    }
}
