/*
 * Opens a file for writing as a StreamAdapter. The file is either truncated or appended to, and by
 * default no other handle may share it. Every failure is wrapped in an IOException.
 */
using System;
using System.IO;

namespace IoCore
{
    internal class FileWriteStream : StreamAdapter
	{
		/// <summary>
		/// This overload builds the path from GetAbsolutePath, while the append overload below uses
		/// GetPath.
		/// </summary>
		internal FileWriteStream(FilePathInfo file) : this(file.GetAbsolutePath()) { }
        internal FileWriteStream(FilePathInfo file, bool append) : this(file.GetPath(), append) { }
		internal FileWriteStream(string path) : this(path, false) { }
		internal FileWriteStream(string path, bool append) : this(path, append, FileShare.None) { }
		internal FileWriteStream(string path, bool append /* append to file if exists otherwise create */, FileShare share)
		{
            try
            {
                // FileMode.Append creates the file if it is missing and positions writes at its
                // end. FileMode.Create truncates an existing file to zero length.
                stream = FilePathInfo.OpenStream(path, append ? FileMode.Append : FileMode.Create, FileAccess.Write, share);
            }
            catch (Exception ex)
            {
                throw new IOException(ex.Message, ex);
            }
        }
    }
}
