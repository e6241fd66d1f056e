/*
 * Reads one file, or a series of numbered volumes as a single continuous byte stream. When the
 * name holds a run of '?' after its first character, that run is replaced by a zero-padded volume
 * index, and each volume is opened once the current one reports no bytes remaining. The
 * constructor opens the first volume at once. ReadByte and RemainingCount advance to the next
 * volume, and ReadRange reads through ReadByte, so buffered reads cross volume boundaries. The
 * series ends quietly when a later volume cannot be opened.
 */
using System;
using IoCore;

namespace VaultInterop
{
    internal class RotatingFileReader : StreamAdapter
    {
        private StreamAdapter inner;
        /// <summary>
        /// Goes back to false once a later volume fails to open, which stops any further attempts
        /// to advance.
        /// </summary>
        private bool isMultiVolume;
        /// <summary>
        /// Index of the next volume to open; after a failed open it is rolled back, so it equals
        /// the number of volumes opened.
        /// </summary>
        private int fileIndex;
        private string fileNamePattern = "";

        public RotatingFileReader(string fileName)
        {
            fileNamePattern = fileName;
            OpenNextFile(fileName);
        }

        private void OpenNextFile(string fileName)
        {
            try
            {
                if (inner != null)
                {
                    inner.CloseStream();
                }
            }
            catch (System.IO.IOException)
            {
                throw new VaultException(304, "Error closing file \"" + fileName + "\".");
            }

            // Taken before any increment, so only the first open may throw for a missing or
            // unopenable file; later failures just end the series.
            bool firstVolume = fileIndex == 0;
            // A '?' at position 0 gives 0, not above 0, so such a name is opened literally as a
            // single file.
            if (fileName.IndexOf("?", StringComparison.Ordinal) > 0)
            {
                isMultiVolume = true;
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
                // Left-pads with zeros up to the run length, e.g. "part???.dat" with index 7 gives
                // "part007.dat"; an index longer than the run is used unpadded.
                for (; count > number.Length; number = "0" + number)
                {
                }
                fileName = TextHelper.Substring(fileName, 0, start) + number + TextHelper.SubstringFrom(fileName, start + count);
                fileIndex++;
            }
            bool exists = new FilePathInfo(fileName).Exists();
            // firstVolume was taken before fileIndex was incremented, so this check fires for the
            // first file of a series as well as for a plain name without '?'.
            if (firstVolume && !exists)
            {
                throw new VaultException(4, "File \"" + fileName + "\" does not exist.");
            }

            try
            {
                inner = StreamAdapter.FromStream(new PeekableStream(StreamAdapter.ToStream(new FileReadStream(fileName))));
            }
            catch (System.IO.IOException)
            {
                // For a later volume, clearing inner makes ReadByte return -1 and RemainingCount
                // return 0 from now on.
                if (!firstVolume)
                {
                    inner = null;
                    isMultiVolume = false;
                    fileIndex--;
                }
                else
                {
                    throw new VaultException(4, "Cannot open file \"" + fileName + "\" for reading.");
                }
            }
        }

        public override int ReadByte()
        {
            // RemainingCount itself may move to the next volume, so advancing can happen inside
            // that call as well as here.
            if (isMultiVolume && RemainingCount() == 0)
            {
                OpenNextFile(fileNamePattern);
            }

            if (inner != null)
            {
                return inner.ReadByte();
            }

            return -1;
        }

        public override int ReadBuffer(byte[] buffer)
        {
            return ReadRange(buffer, 0, buffer.Length);
        }

        public override int ReadRange(byte[] buffer, int offset, int count)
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
                        return 0;
                    }
                }
            }
            int value;
            value = ReadByte();

            // End of stream is reported as -1 only when not even the first byte could be read;
            // otherwise the count read so far is returned.
            if (value == -1)
            {
                return -1;
            }

            buffer[offset] = (byte)value;
            int read = 1;

            // An IOException after the first byte is swallowed, and the bytes already stored are
            // returned as a short read.
            try
            {
                for (; read < count; read++)
                {
                    value = ReadByte();
                    if (value == -1)
                    {
                        break;
                    }
                    if (buffer != null)
                    {
                        buffer[offset + read] = (byte)value;
                    }
                }
            }
            catch (System.IO.IOException)
            {
            }
            return read;
        }

        public override long SkipBytes(long count)
        {
            // Skips only within the current volume and does not move on to the next one.
            return inner.SkipBytes(count);
        }

        public override int RemainingCount()
        {
            // When isMultiVolume is true, inner was set by the last successful open, since a
            // failed open also clears the flag.
            if (isMultiVolume && inner.RemainingCount() == 0)
            {
                OpenNextFile(fileNamePattern);
            }
            if (inner != null)
            {
                return inner.RemainingCount();
            }

            return 0;
        }

        public override void CloseStream()
        {
            if (inner != null)
            {
                inner.CloseStream();
            }
        }

        public override bool IsSeekable()
        {
            return inner.IsSeekable();
        }

        public int FileIndex()
        {
            return fileIndex;
        }
    }
}
