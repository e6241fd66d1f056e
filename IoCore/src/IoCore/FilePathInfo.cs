using System.IO;

namespace IoCore
{
    /// <summary>
    /// A file path, with the file-system calls the streams and rotating files make on it.
    /// </summary>
    internal class FilePathInfo
    {
        private readonly string path;

        internal FilePathInfo(string path) { this.path = path; }

        internal string GetPath() { return path; }

        internal string GetAbsolutePath() { return Path.GetFullPath(path); }

        internal bool Exists() { return File.Exists(path); }

        internal static Stream OpenStream(string path, FileMode mode, FileAccess access, FileShare share)
        {
            return new FileStream(path, mode, access, share);
        }
    }
}
