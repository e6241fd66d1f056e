/*
 * Wraps a System.IO.Stream behind byte-oriented read and write methods. The stream field is shared
 * with the file, memory, text and pushback subclasses, which set or replace it. The parameterless,
 * string and byte[] constructors back the adapter with a MemoryStream, and the latter two write
 * their initial contents into it. ReadRange returns -1 at end rather than 0. ToArray2 and
 * ReadAllBytes take a fast path when the stream is a MemoryStream.
 */
using System.IO;

using IoCore;

namespace IoCore
{
	internal class StreamAdapter
	{
		protected internal System.IO.Stream stream;
		internal StreamAdapter(System.IO.Stream s)
        {
            stream = s;
        }

		/// <summary>
		/// Subclass constructors that do not name a base constructor land here and get an empty
		/// MemoryStream. File adapters later replace it.
		/// </summary>
		internal
			StreamAdapter() : this(new MemoryStream())
        {

        }

		internal
			StreamAdapter(string text) : this(new MemoryStream())
        {
			WriteString(text);
        }

		internal
			StreamAdapter(byte[] data) : this(new MemoryStream())
        {
			WriteBytes(data);
        }

		public static Stream
			ToStream(StreamAdapter adapter)
        {
			// Null maps to null in both directions, so ToStream and FromStream can be chained
			// without checks.
			return adapter == null ? null : adapter.stream;
        }

		public static StreamAdapter
			FromStream(Stream s)
        {
            if (s != null)
                return new StreamAdapter(s);
            return null;
        }

		public virtual bool
			IsSeekable()
        {
			return stream.CanSeek;
        }

        public virtual int
            RemainingCount()
        {
            // Masking keeps the low 31 bits and avoids a negative result. A remainder of
            // 0x1_0000_0005 bytes reports 5.
            return (int)((stream.Length - stream.Position) & 0x7fffffff);
        }

        public virtual long
            RemainingLength()
        {
            return stream.Length - stream.Position;
        }

        public virtual long
            SkipBytes(long count)
        {
            ulong l = (ulong)stream.Position;
            // The method returns the distance actually moved, which may differ from count when the
            // stream clamps the seek.
            return stream.Seek(count, SeekOrigin.Current) - (long)l;
        }

        public virtual int
            ReadByte()
        {
            return stream.ReadByte();
        }

        public virtual int
            ReadBuffer(byte[] buffer)
        {
            return ReadRange(buffer, 0, buffer.Length);
        }

        public virtual int
            ReadRange(byte[] buffer, int offset, int count)
        {
            int i = stream.Read(buffer, offset, count);
            // End of stream is signalled as -1, unlike Stream.Read, which returns 0.
            return i == 0 ? -1 : i;
        }

		public virtual long
			GetPosition()
        {
			return stream.Position;
        }

		public virtual void
			SetPosition(long a)
		{
			stream.Position = a;
        }

		public virtual long
			GetLength()
        {
			return stream.Length;
        }

		public virtual void
			WriteString(string text)
		{
			WriteBytes(VaultInterop.TextHelper.GetBytes(text));
        }

		public virtual void
			WriteByteValue(int value)
		{
			stream.WriteByte((byte)value);
        }

		public virtual void
			WriteLong(long value)
		{
			stream.WriteByte((byte)value);
        }

		public virtual void
			WriteChar(char value)
		{
			stream.WriteByte((byte)value);
        }

		public virtual void
			WriteRange(byte[] buffer, int offset, int count)
        {
			stream.Write(buffer, offset, count);
        }

		public virtual void
			WriteBytes(byte[] buffer)
        {
			WriteRange(buffer, 0, buffer.Length);
        }

		public virtual byte[]
			ToArray2()
        {
			// This returns null for any stream other than a MemoryStream. For a MemoryStream, it
			// returns the whole contents regardless of Position.
			return stream is MemoryStream ? ((MemoryStream)stream).ToArray() : null;
        }

		public virtual void
			CloseStream()
        {
            if(stream != null)
			    stream.Close();
        }

		public virtual void
			FlushStream()
		{
			stream.Flush();
		}

		public virtual byte[]
			ReadAllBytes()
        {
			// A MemoryStream yields its entire contents from offset 0. Other streams are drained
			// from the current position to the end in 16 KB chunks.
			if (stream is MemoryStream)
            {
				return ((MemoryStream)stream).ToArray();
            }
			else
			{
                using (MemoryStream output = new MemoryStream())
                {
                    byte[] buffer = new byte[16384];
                    int bytesRead = 0;
                    while ((bytesRead = stream.Read(buffer, 0, buffer.Length)) > 0)
                    {
                        output.Write(buffer, 0, bytesRead);
                    }
                    return output.ToArray();
                }
            }
        }
    }
}
