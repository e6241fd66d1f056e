/*
 * Forwards every Stream member unchanged to an inner stream. Its only use is as a distinct Stream
 * type that still closes the stream it wraps.
 */
using System.IO;

namespace IoCore
{
	internal class StreamWrapper : Stream
	{
		Stream inner;

        public StreamWrapper(Stream s)
		{
			inner = s;
		}

		public override bool CanRead { get { return inner.CanRead; } }
		public override bool CanSeek { get { return inner.CanSeek; } }
		public override bool CanWrite { get { return inner.CanWrite; } }
		public override void Flush() { inner.Flush(); }
		public override long Length { get { return inner.Length; } }
		public override long Position { get { return inner.Position; } set { inner.Position = value; } }
		public override int Read(byte[] buf, int offset, int length) { return inner.Read(buf, offset, length); }
		public override long Seek(long offset, SeekOrigin origin) { return inner.Seek(offset, origin); }
		public override void SetLength(long value) { inner.SetLength(value); }
		public override void Write(byte[] buf, int offset, int length) { inner.Write(buf, offset, length); }

		public override void
			Close()
		{
			// The inner stream is closed after the base Close but stays referenced, so repeated
			// Close calls reach it each time.
			base.Close();
			if (inner != null)
			{
				inner.Close();
			}
		}
    }
}
