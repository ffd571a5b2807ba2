/*
 * Coordinates the handling of request files in a watched folder. StartWatching hooks the
 * ITTAManager events, recreates the folder and starts the folder watcher. ProcessRequest handles
 * one request file: it clears old outputs for its ID, renames the file to .inprogress and locks
 * it, parses it, sends it on, and blocks until a completion or error event arrives. Only one
 * request is tracked at a time, because the ID, the event counter and the wait handle are single
 * fields.
 */
using System.IO;
using System.Threading;
using log4net;
using Mivolin.Common.IO;
using Mivolin.Common.Settings;
using Mivolin.Common.Utility;
using Mivolin.Common.Utility.CompactFramework.Hacks;
using Mivolin.Integ.Domain;
using Interface.FW.Common;
using Interface.FW.Domain;

namespace Interface.FW.Presenter
{
    public class FolderWatcherPresenter : IFolderWatcherPresenter
    {
        private readonly object _locker = new object();
        private readonly IFileManager _fileManager;
        private readonly IFileWriter _fileWriter;
        private readonly IFolderWatcher _folderWatcher;
        private readonly IRequestFileParser _requestFileParser;
        private readonly ITTAManager _ttaManager;
        private string _folderPath = string.Empty;
        private int _eventNumber;
        private ILog _logger = Mivolin.Common.Utility.NullLogger.Instance;
        private FileStream _lockedFileStream;
        /// <summary>
        /// Starts non-null so SetTransactionID can store the ID before any request has been parsed.
        /// </summary>
        private Request _request = new Request();
        private ManualResetEvent _transactionCompletedReset = new ManualResetEvent(false);
        private bool _watching;

        public FolderWatcherPresenter(IFileWriter fileWriter, IRequestFileParser requestFileParser, ITTAManager ttaManager, IFileManager fileManager, IFolderWatcher folderWatcher)
        {
            _fileWriter = fileWriter;
            _requestFileParser = requestFileParser;
            _ttaManager = ttaManager;
            _fileManager = fileManager;
            _folderWatcher = folderWatcher;
        }

        public ILog Logger
        {
            set { _logger = value; }
        }

        public ManualResetEvent TransactionCompletedReset
        {
            get { return _transactionCompletedReset; }
        }

        public Request Request
        {
            get { return _request; }
            set
            {
                // The parsed request carries no ID of its own, so the current one is copied in.
                // Event file names are built from it.
                value.TransactionID = _request.TransactionID;
                _request = value;
            }
        }

        public string FolderPath
        {
            set { _folderPath = value; }
        }

        public void ProcessRequest(string requestFilePath)
        {
            // A fresh, unset handle for each request means a Set left over from the last request
            // cannot end this wait early. The counter restarts, so the first event file is 0001.
            _transactionCompletedReset = new ManualResetEvent(false);
            _eventNumber = 0;
            _logger.InfoFormat("FileWatcher: New request - Filename: {0}", requestFilePath);
            SetTransactionID(requestFilePath);
            try
            {
                // Order matters here. Old outputs are deleted while the file still ends in
                // .request, which the delete skips. The returned .inprogress path is the one that
                // is locked, parsed and finally renamed.
                _fileWriter.DeletePreviousFilesWithSameTransactionID(Request.TransactionID);
                requestFilePath = _fileWriter.ModifyFileExtension(requestFilePath, FileNames.REQUEST_IN_PROGRESS);
                _lockedFileStream = _fileManager.LockFile(requestFilePath);
                // A RequestException renames the file as it asks; any other exception unlocks it
                // and marks it as error.
                Request = _requestFileParser.ParseRequest(requestFilePath);
                _ttaManager.SendRequest(_request);
                //Block the file watcher from completing until a write Complete event is 
                //fired and set the wait handle;
                _transactionCompletedReset.WaitOne();
                FinishTransaction(requestFilePath);
            }
            catch (RequestException e)
            {
                // Only Standard errors write an error event. A SameTransactionID error only
                // renames the file to the extension the exception carries.
                if (e.ErrorType == RequestError.Standard)
                    WriteErrorOccurred(new Mivolin.Integ.Domain.Error(e.Message, false));
                FinishTransaction(requestFilePath, e.FileExtension);
            }
            catch (System.Exception)
            {
                FinishTransaction(requestFilePath, FileNames.REQUEST_ERROR);
            }
        }

        public void StopWatching(string message)
        {
            _logger.InfoFormat("FileWatcher: Stopped watching folder - Reason: {0}", message);
            // Thread.Sleep(0) only gives up the rest of the current time slice before ShutDown is
            // raised.
            _fileManager.DeleteFile(_folderPath + FileNames.SHUTDOWN_FILENAME);
            Thread.Sleep(0);
            RaiseShutDownEvent();
        }

        public void StartWatching(string path)
        {
            // Without this guard, a second call would hook the manager's events again and every
            // event would be written twice.
            if (_watching)
                return;
            _watching = true;
            HookUpTTAEvents();
            // FileWriter gets this same path and builds file names by appending to it directly.
            path = Dir.AddSepertaorAtEnd(path);
            _folderPath = path;
            _fileWriter.FolderPath = path;
            _fileManager.DeleteFolder(_folderPath, true);
            _fileManager.CreateFolder(_folderPath);
            _logger.InfoFormat("FileWatcher: Started by user: {0}, watching for .request files in {1}", Env.UserName, path);
            _folderWatcher.StartWatching(path);
        }

        public event ShutDownEventHandler ShutDown;

        private void SetTransactionID(string requestFilePath)
        {
            Request.TransactionID = GetTransactionID(requestFilePath);
        }

        private static string GetTransactionID(string requestFilePath)
        {
            // The file name without its folder or last extension: C:\in\42.request gives 42.
            return Path.GetFileNameWithoutExtension(requestFilePath);
        }

        private void RaiseShutDownEvent()
        {
            if (ShutDown != null) ShutDown();
        }

        private void FinishTransaction(string requestFilePath)
        {
            FinishTransaction(requestFilePath, FileNames.REQUEST_COMPLETE);
        }

        private void FinishTransaction(string requestFilePath, string fileExtension)
        {
            _fileManager.UnLockFile(_lockedFileStream);
            _fileWriter.ModifyFileExtension(requestFilePath, fileExtension);
        }

        public void HookUpTTAEvents()
        {
            _ttaManager.ErrorOccurred += WriteErrorOccurred;
            _ttaManager.TransactionCompleted += WriteTransactionCompleted;
            _ttaManager.ReceiptReturned += WriteReceiptReturned;
        }

        private void WriteReceiptReturned(Receipt receipt)
        {
            _logger.InfoFormat("FileWatcher: Receipt Returned - SignatureRequired: {0}", receipt.SignatureRequired);
            lock (_locker)
            {
                // The count is increased and the file written under one lock, so events arriving
                // at the same time get distinct numbers and file names.
                _eventNumber++;
                _fileWriter.ReceiptReturned(receipt, Request.TransactionID, _eventNumber);
            }
        }

        private void WriteTransactionCompleted(Transaction transaction)
        {
            _logger.InfoFormat("FileWatcher: Transaction Complete - Ref Num: {0}", transaction.ReferenceNumber);
            lock (_locker)
            {
                _eventNumber++;
                _fileWriter.TransactionComplete(transaction, Request.TransactionID, _eventNumber);
            }
            // Set only after the event file is written, so the request is renamed after its
            // completion file exists.
            _transactionCompletedReset.Set();
        }

        private void WriteErrorOccurred(Mivolin.Integ.Domain.Error error)
        {
            _logger.InfoFormat("FileWatcher: Error occurred - ErrorMessage: {0}", error.ErrorMessage);
            lock (_locker)
            {
                _eventNumber++;
                _fileWriter.ErrorOccurred(error, Request.TransactionID, _eventNumber);
            }
            // ProcessRequest also calls this handler directly for Standard request errors. In that
            // case the Set has no waiter.
            _transactionCompletedReset.Set();
        }
    }
}
