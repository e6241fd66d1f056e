/*
 * Writes one file, or splits the output into numbered volumes of at most a given size. Splitting
 * is on only when the size is positive and the name has a '?' run after its first character. That
 * run is replaced by the zero-padded volume index, as in the reader. Every write path goes through
 * WriteRange or WriteByteValue, which count bytes into the current volume and close it and open
 * the next one when the limit is reached. Each new volume is checked against the overwrite flag
 * before it is created.
 */
using System;
using IoCore;

namespace VaultInterop
{
    internal class RotatingFileWriter : StreamAdapter
    {
        /// <summary>
        /// Stream of the current volume, replaced on every rotation.
        /// </summary>
        internal StreamAdapter Inner;

        private bool overwrite;
        /// <summary>
        /// Zero means no splitting; in that case bytesWritten still counts but never triggers a
        /// rotation.
        /// </summary>
        private long maxFileSize;
        private long bytesWritten;
        private int fileIndex;
        private string fileNamePattern = "";

        public RotatingFileWriter(string fileName, long maxSize, bool allowOverwrite)
        {
            // A name without a '?' run after the first character cannot be numbered, so it is written unsplit.
            maxFileSize = maxSize > 0 && fileName.IndexOf("?", StringComparison.Ordinal) > 0 ? maxSize : 0;
            fileNamePattern = fileName;
            overwrite = allowOverwrite;
            OpenNextFile(fileName);
        }

        private void OpenNextFile(string fileName)
        {
            try
            {
                if (Inner != null)
                {
                    Inner.CloseStream();
                }
            }
            catch (System.IO.IOException)
            {
                throw new VaultException(304, "Error closing file \"" + fileName + "\".");
            }
            // Reset before the new volume is opened, so the count always refers to the current
            // file.
            bytesWritten = 0;

            if (maxFileSize > 0 && fileName.IndexOf("?", StringComparison.Ordinal) > 0)
            {
                int start = fileName.IndexOf("?", StringComparison.Ordinal);
                int count = 0;
                for (int t = start; t < fileName.Length; t++)
                {
                    if (fileName[t] != '?')
                    {
                        break;
                    }
                    count++;
                }
                String number = fileIndex.ToString();
                // Pads the index with zeros to the width of the '?' run, e.g. "out??.bin" with
                // index 3 gives "out03.bin".
                for (; count > number.Length; number = "0" + number)
                {
                }
                fileName = TextHelper.Substring(fileName, 0, start) + number + TextHelper.SubstringFrom(fileName, start + count);
                fileIndex++;
            }
            bool exists = new FilePathInfo(fileName).Exists();
            // Checked for every volume, so a series stops with code 8 at the first numbered file
            // that already exists.
            if (!overwrite && exists)
            {
                throw new VaultException(8, "File \"" + fileName + "\" exists and Overwrite is set to false.");
            }
            try
            {
                Inner = StreamAdapter.FromStream(new StreamWrapper(StreamAdapter.ToStream(new FileWriteStream(fileName))));
            }
            catch (System.IO.IOException)
            {
                throw new VaultException(3, "Cannot create file \"" + fileName + "\".");
            }
        }

        public override void WriteString(String value)
        {
             WriteBytes(TextHelper.GetEncoding().GetBytes(value));
        }

        public override void WriteLong(long value)
        {
            // Goes through WriteByteValue, so the value is counted against the size limit like a
            // single byte.
            WriteByteValue((int)value);
        }

        public override void WriteChar(char value)
        {
            WriteByteValue((int) value);
        }

        public override void WriteBytes(byte[] buffer)
        {
            WriteRange(buffer, 0, buffer.Length);
        }

        public override void WriteRange(byte[] buffer, int offset, int count)
        {
            if (buffer == null)
            {
                throw new System.NullReferenceException();
            }
            else
            {
                if (offset < 0 || offset > buffer.Length || count < 0 || offset + count > buffer.Length || offset + count < 0)
                {
                    throw new Exception();
                }
                else
                {
                    if (count == 0)
                    {
                        return;
                    }
                    else
                    {
                        do
                        {
                            int chunk = count;
                            if (maxFileSize > 0)
                            {
                                // Fills the rest of the current volume only: with a limit of 100,
                                // 90 written and 25 requested, 10 go here and 15 go into the next
                                // volume.
                                chunk = (int)Math.Min(count, maxFileSize - bytesWritten);
                            }
                            Inner.WriteRange(buffer, offset, chunk);
                            offset += chunk;
                            count -= chunk;
                            bytesWritten += chunk;
                            // Rotates as soon as a volume is exactly full, so the next numbered
                            // file is created even if no further data is written.
                            if (maxFileSize > 0 && bytesWritten >= maxFileSize)
                            {
                                OpenNextFile(fileNamePattern);
                            }
                        }
                        while (count > 0);
                    }
                }
            }
        }

        public override void FlushStream()
        {
            Inner.FlushStream();
        }

        public override void CloseStream()
        {
            Inner.CloseStream();
        }

        public override void WriteByteValue(int value)
        {
            // Checks for a full volume before writing, which matches WriteRange, where rotation
            // happens right after filling.
            if (maxFileSize > 0 && bytesWritten >= maxFileSize)
            {
                OpenNextFile(fileNamePattern);
            }

            try
            {
                Inner.WriteByteValue(value);
            }
            catch (System.IO.IOException)
            {
                // Reports the pattern rather than the expanded volume name, because the numbered
                // name is not kept.
                throw new VaultException(3, "Cannot create file \"" + fileNamePattern + "\".");
            }
            bytesWritten++;
        }

        public int FileIndex() { return fileIndex; }
    }
}
