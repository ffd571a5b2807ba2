/*
 * Writes the INI output files for one request into the watched folder and renames request files.
 * Event file names are built from the folder, the transaction ID, the zero-padded event number and
 * the event extension; the content comes from the three converters. The folder is first read from
 * the registry and is replaced through FolderPath when watching starts. Before each new request,
 * DeletePreviousFilesWithSameTransactionID clears leftovers of an earlier run with the same ID.
 */
using System;
using System.IO;
using Mivolin.Common.IO;
using Mivolin.Common.Utility;
using Mivolin.Common.Settings;
using Mivolin.Integ.Domain;
using Interface.FW.Common;

namespace Interface.FW.Domain
{
    public class FileWriter : IFileWriter
    {
        private readonly IFileManager _fileManager;
        private string _folderPath;

        public FileWriter(IFileManager fileManager)
        {
            // The presenter later replaces this registry value with the path it actually watches.
            _folderPath = new RegistryEditor().GetRegistryValueOrDefault(RegistryKeys.FileWatcher.FOLDER_PATH, RegistryDefaults.FOLDER_PATH);
            _fileManager = fileManager;
        }

        public string FolderPath
        {
            set { _folderPath = value; }
        }

        public void ErrorOccurred(Mivolin.Integ.Domain.Error error, string transactionID, int eventNumber)
        {
            try
            {
                _fileManager.CreateFile(GetEventFileName(transactionID, eventNumber),
                                        ErrorToIniConverter.ConvertToEventIni(error, eventNumber));
            }
            catch (Exception)
            {
                // If the numbered event file cannot be written, this falls back to a single
                // transactionID.error file with no event index. An exception thrown here is not
                // caught.
                _fileManager.CreateFile(_folderPath + transactionID + "." + FileNames.REQUEST_ERROR,
                                        ErrorToIniConverter.ConvertToErrorIni(error));
            }
        }

        public void TransactionComplete(Transaction transaction, string transactionID, int eventNumber)
        {
            _fileManager.CreateFile(GetEventFileName(transactionID, eventNumber),
                                    TransactionToIniConverter.ConvertToEventIni(transaction, eventNumber));
        }

        public void ReceiptReturned(Receipt receipt, string transactionID, int eventNumber)
        {
            _fileManager.CreateFile(GetEventFileName(transactionID, eventNumber),
                                    ReceiptToIniConverter.ConvertToEventIni(receipt, eventNumber));
        }

        public string ModifyFileExtension(string filePath, string newExtension)
        {
            // Example: C:\in\42.request with inprogress becomes C:\in\42.inprogress. The file is
            // moved, so the old path is gone after the call.
            string newFile = string.Format("{0}{1}{2}.{3}"
                , Path.GetDirectoryName(filePath)
                , Path.DirectorySeparatorChar
                , Path.GetFileNameWithoutExtension(filePath)
                , newExtension);
            _fileManager.MoveFile(filePath, newFile);
            return newFile;
        }

        public void DeletePreviousFilesWithSameTransactionID(string transactionID)
        {
            var directoryInfo = new DirectoryInfo(_folderPath);
            // Gives the message a file to name if GetFiles fails before any file is visited.
            var fileInfo = new FileInfo("Unknown");
            try
            {
                FileInfo[] files = directoryInfo.GetFiles(transactionID + ".*");
                foreach (FileInfo file in files)
                {
                    fileInfo = file;
                    // The request file itself is kept and every other file with this ID is
                    // deleted. The comparison is case-sensitive.
                    if (file.Extension == ".request")
                        continue;
                    _fileManager.DeleteFile(file.FullName);
                }
            }
            catch (Exception)
            {
                // Any failure is raised as a RequestException naming the last file visited. Its
                // error extension and SameTransactionID type make the presenter rename the request
                // to .error without writing an error event.
                var requestException = new RequestException(@"There already exists a file with the same Transaction ID ({0}) that can't be removed. Please manually delete file '{1}' and try again."
                    , transactionID, fileInfo.FullName);
                requestException.FileExtension = FileNames.REQUEST_ERROR;
                requestException.ErrorType = RequestError.SameTransactionID;
                throw requestException;
            }
        }

        private string GetEventFileName(string transactionID, int eventNumber)
        {
            // Example: event 7 gives C:\in\42.0007.event. Numbers above 9999 keep all their
            // digits, since PadLeft only adds zeros and never cuts.
            string numberString = eventNumber.ToString().PadLeft(4, '0');
            return string.Format("{0}{1}.{2}.{3}", _folderPath, transactionID, numberString, FileNames.REQUEST_EVENT);
        }
    }
}
