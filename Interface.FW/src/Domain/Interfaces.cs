/*
 * Declares the contracts the file watcher program's parts meet, plus the two enums they share. The
 * parser, validator and transformer interfaces turn a file path or an IniDocument into a Request
 * or a verdict. ITTAManager sends a Request on and raises its events. IFileWriter writes those
 * events as files keyed by transaction ID and event number. IFileManager wraps the file and folder
 * operations.
 */
using System.IO;
using Mivolin.Integ;
using Mivolin.Integ.Domain;
using Nini.Ini;

namespace Interface.FW.Domain
{
    /// <summary>
    /// TTAManager.SendRequest uses this to choose between the purchase and refund calls; any value
    /// other than Purchase is sent as a refund.
    /// </summary>
    public enum RequestType
    {
        Purchase,
        Refund
    }

    /// <summary>
    /// A Standard error is written as an error event; a SameTransactionID one only renames the
    /// request.
    /// </summary>
    public enum RequestError
    {
        Standard,
        SameTransactionID
    }

    public interface IFileManager
    {
        void CreateFile(string filePath, string content);
        void MoveFile(string filePath, string newFilePath);
        void DeleteFile(string filePath);
        void CreateFolder(string folderPath);
        void DeleteFolder(string folderPath, bool recursive);
        /// <summary>
        /// UnLockFile takes back the FileStream that LockFile returned.
        /// </summary>
        FileStream LockFile(string filePath);
        void UnLockFile(FileStream lockedFile);
    }

    public interface IFileWriter
    {
        string FolderPath { set; }
        void ErrorOccurred(Mivolin.Integ.Domain.Error error, string transactionID, int eventNumber);
        void TransactionComplete(Transaction transaction, string transactionID, int eventNumber);
        void ReceiptReturned(Receipt receipt, string transactionID, int eventNumber);
        string ModifyFileExtension(string filePath, string newExtension);
        void DeletePreviousFilesWithSameTransactionID(string transactionID);
    }

    public interface IFolderWatcher
    {
        void StartWatching(string folderPath);
    }

    public interface IRequestFileParser
    {
        Request ParseRequest(string filePath);
    }

    public interface IRequestTransformer
    {
        Request TransformIniRequest(IniDocument iniDocument);
    }

    public interface IRequestValidator
    {
        bool ValidateDocument(IniDocument iniDocument);
    }

    /// <summary>
    /// Runs a request on the terminal and reports its events.
    /// </summary>
    public interface ITTAManager
    {
        event ErrorOccuredEventHandler ErrorOccurred;
        event TransactionCompletedEventHandler TransactionCompleted;
        event ReceiptReturnedEventHandler ReceiptReturned;
        void SendRequest(Request request);
    }
}
