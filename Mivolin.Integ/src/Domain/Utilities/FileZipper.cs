/*
 * Packs each file in a directory that matches a search pattern into a new zip archive, then
 * returns the archive's FileInfo.
 */
using System.IO;
using System.IO.Compression;

namespace Mivolin.Integ.Domain.Utilities
{
    public class FileZipper : IFileZipper
    {
        /// <summary>
        /// The files are read shared, since the logger keeps the current log file open.
        /// </summary>
        public FileInfo ZipFiles(DirectoryInfo directory, string searchPattern, string zipFilePath)
        {
            // Create mode throws IOException if a file already exists at zipFilePath, rather than
            // overwriting it.
            using (ZipArchive zip = ZipFile.Open(zipFilePath, ZipArchiveMode.Create))
            {
                // Only the top level of the directory is searched, and each entry is named after
                // the file alone, so the archive has no folders.
                foreach (FileInfo file in directory.GetFiles(searchPattern))
                {
                    using (var source = new FileStream(file.FullName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                    using (Stream entry = zip.CreateEntry(file.Name).Open())
                        source.CopyTo(entry);
                }
            }
            return new FileInfo(zipFilePath);
        }
    }
}
