/*
 * Thin wrappers over System.IO that let deletes tolerate a missing target and let a move replace
 * an existing one, plus a lock held as an open stream.
 */
using System.IO;

namespace Interface.FW.Domain
{
    public class FileManager : IFileManager
    {
        public void CreateFile(string filePath, string content)
        {
            File.WriteAllText(filePath, content);
        }

        /// <summary>
        /// A file already at the new path is replaced.
        /// </summary>
        public void MoveFile(string filePath, string newFilePath)
        {
            // File.Move fails when the destination exists, so the old file is removed first.
            if (File.Exists(newFilePath))
                File.Delete(newFilePath);
            File.Move(filePath, newFilePath);
        }

        public void DeleteFile(string filePath)
        {
            if (File.Exists(filePath))
                File.Delete(filePath);
        }

        public void CreateFolder(string folderPath)
        {
            // Creates any missing parent folders and does nothing if the folder already exists.
            Directory.CreateDirectory(folderPath);
        }

        public void DeleteFolder(string folderPath, bool recursive)
        {
            if (Directory.Exists(folderPath))
                Directory.Delete(folderPath, recursive);
        }

        /// <summary>
        /// Others may still read the locked file, but not change or remove it.
        /// </summary>
        public FileStream LockFile(string filePath)
        {
            // FileMode.Open fails if the file is missing; the caller owns the returned stream, and
            // the lock lasts until UnLockFile closes it.
            return new FileStream(filePath, FileMode.Open, FileAccess.ReadWrite, FileShare.Read);
        }

        public void UnLockFile(FileStream lockedFile)
        {
            if (lockedFile != null)
                lockedFile.Close();
        }
    }
}
