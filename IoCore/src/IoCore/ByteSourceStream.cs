/*
 * Adapts a byte-at-a-time source to a read-only, forward-only System.IO.Stream. A subclass
 * supplies bytes through ReadSourceByte and a length through SourceLength. Read pulls bytes one by
 * one into the caller's buffer until the request is met or the source reports -1. Seeking,
 * writing, SetLength and Position all throw NotImplementedException.
 */
using System;
using System.IO;

namespace IoCore
{
	internal class ByteSourceStream : Stream
	{
		public override bool CanRead { get { return true; } }
		public override bool CanSeek { get { return false; } }
		public override bool CanWrite { get { return false; } }
		public override void Flush() { }
		public override long Length { get { return SourceLength(); } }
		public override long Position { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
		
		/// <summary>
		/// Returns 0 at end of input. An IOException after the first byte ends the
		/// read early and keeps the bytes already copied.
		/// </summary>
		public override int Read(byte[] buf, int offset, int length)
		{
			if (buf == null)
				throw new NullReferenceException();
			if (offset < 0 || length < 0 || length > buf.Length - offset)
                throw new IndexOutOfRangeException();
			if (length == 0)
				return 0;

			// The first byte is read outside the try block, so an IOException raised before any
			// byte has been copied still reaches the caller.
			int c = ReadSourceByte();
			if (c == -1)
				return 0;
			buf[offset] = (byte)c;
			int i = 1;

			try
			{
				for (; i < length; i ++)
				{
					c = ReadSourceByte();
					if (c == -1)
						break;
					buf[offset + i] = (byte)c;
				}
			}
			catch (IOException) {}
			// i counts the bytes actually stored. For example, with length 8 and the source ending
			// after 3 bytes, the loop breaks at i = 3 and 3 is returned.
			return i;
		}

		public override long Seek(long offset, SeekOrigin origin) { throw new NotImplementedException(); }
		public override void SetLength(long value) { throw new NotImplementedException(); }
		public override void Write(byte[] buf, int offset, int length) { throw new NotImplementedException(); }

		/// <summary>
		/// Backs the Length property. Subclasses override it, and the default reports 0.
		/// </summary>
		public virtual int
			SourceLength()
        {
			return 0;
		}

		/// <summary>
		/// Subclasses override this to return the next byte (0 to 255) or -1 at end. The default
		/// returns 0 every time and never ends, so Read on the base type fills every request with
		/// zeros.
		/// </summary>
		public virtual int
			ReadSourceByte()
        {
			return 0;
		}

        /// <summary>
        /// Goes straight to ReadSourceByte, so an IOException here is not absorbed the way it is
        /// inside Read.
        /// </summary>
        public override int
            ReadByte()
        {
            return ReadSourceByte();
        }
    }
}
