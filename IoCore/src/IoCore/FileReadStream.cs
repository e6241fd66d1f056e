/*
 * Opens a file for reading as a StreamAdapter and lets other handles keep reading and writing it.
 */
using System;
using System.IO;

namespace IoCore
{
    internal class FileReadStream : StreamAdapter
	{
        internal FileReadStream(FilePathInfo file) : this(file.GetPath()) { }

        internal
			FileReadStream(string path)
		{
			try
			{
				stream = FilePathInfo.OpenStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
			}
			catch (IOException)
			{
				// IOException subtypes such as FileNotFoundException pass through unchanged. Any
				// other failure is wrapped in an IOException that keeps the original as its inner
				// exception.
				throw;
			}
			catch (Exception ex)
			{
				throw new IOException(ex.Message, ex);
			}
        }
    }
}
