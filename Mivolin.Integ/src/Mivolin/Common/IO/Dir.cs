using System.IO;

namespace Mivolin.Common.IO
{
    public static class Dir
    {
        public static readonly string Sep = Path.DirectorySeparatorChar.ToString();

        /// <summary>
        /// The path with one directory separator at its end, so file names can be appended to it.
        /// </summary>
        public static string AddSepertaorAtEnd(string path)
        {
            if (path.EndsWith(Sep) || path.EndsWith("/"))
                return path;
            return path + Sep;
        }
    }
}
