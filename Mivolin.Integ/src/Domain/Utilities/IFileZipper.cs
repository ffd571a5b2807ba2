/*
 * Zips a directory's files that match a pattern into one archive and returns it as a FileInfo.
 */
using System.IO;

namespace Mivolin.Integ.Domain.Utilities
{
    public interface IFileZipper
    {
        FileInfo ZipFiles(DirectoryInfo directory, string searchPattern, string zipFilePath);
    }
}
