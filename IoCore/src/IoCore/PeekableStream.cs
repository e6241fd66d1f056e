/*
 * Wraps a stream so that a span of bytes can be read, then rewound and read again. StartBuffering
 * begins a window of fixed size that FillBuffer fills lazily from the inner stream. RewindBuffer
 * replays the window from its start. Reading past a full window, or seeking or moving Position
 * outside it, drops the buffer and goes straight to the inner stream.
 */
using System;
using System.IO;

namespace IoCore
{
	internal class PeekableStream : Stream
	{
		Stream inner;
		byte[] buffer;
		int bufferedCount, bufferPosition;

        public PeekableStream(Stream s)
        {
            inner = s;
        }

		public override bool CanRead { get { return inner.CanRead; } }
		public override bool CanSeek { get { return inner.CanSeek; } }
		public override bool CanWrite { get { return inner.CanWrite; } }
		public override void Flush() { inner.Flush(); }
		public override long Length { get { return inner.Length; } }
		public override long Position
		{
			get 
			{ 
				// The inner stream sits ahead of the logical position by the unread buffered
				// bytes. For example, if the inner stream was at 100 and 16 bytes were buffered,
				// it is now at 116. With bufferPosition 4, Position reports 116 - 16 + 4 = 104.
				return buffer != null ? inner.Position - bufferedCount + bufferPosition : inner.Position;
			}

			set 
			{ 
				if (buffer != null)
				{
					long p = (inner.Position - bufferedCount);
					// A target inside the window keeps the buffer. If the target lies past the
					// bytes the inner stream could supply, setting Position throws. A target
					// outside the window discards the buffer.
					if (value >= p && value < (p + buffer.Length))
					{
						FillBuffer();
						if (value < (p + bufferedCount))
						{
							bufferPosition = (int)(value - p);
							return;
						}

						throw new Exception("Cannot set position");
					}

					buffer = null;
				}
				
				inner.Position = value; 
			}
		}

		public override int Read(byte[] buf, int offset, int length)
		{
			if (buffer != null)
			{
				FillBuffer();
				int l = Math.Min(length, bufferedCount - bufferPosition);
				Array.Copy(buffer, bufferPosition, buf, offset, l);
				bufferPosition += l;
				offset += l;
				length -= l;
				// A window that was not filled means the inner stream ran short, so nothing more
				// is fetched. When the window is full and the request still wants bytes, the
				// buffer is dropped and the rest comes directly from the inner stream.
				if (bufferedCount < buffer.Length || length == 0)
					return l;
				buffer = null;
				return inner.Read(buf, offset, length) + l;
			}

			return inner.Read(buf, offset, length);
		}

		public override long Seek(long offset, SeekOrigin origin)
		{
			if (buffer != null)
			{
				if (origin == SeekOrigin.Current)
				{
					// A relative offset must be measured from the logical position, not the inner
					// stream's position, so it is converted to an absolute one before the buffer
					// is discarded.
					offset += Position;
					origin = SeekOrigin.Begin;
				}
				buffer = null;
			}
			return inner.Seek(offset, origin);
		}

		public override void SetLength(long value)
		{
			inner.SetLength(value);
		}

		public override void Write(byte[] buf, int offset, int length)
		{
			inner.Write(buf, offset, length);
		}
		
		/// <summary>
		/// A size of zero or less leaves any current buffering untouched. A new call discards bytes
		/// buffered earlier.
		/// </summary>
		public void
			StartBuffering(int size)
		{
			if (size <= 0)
				return;
			buffer = new byte[size];
			bufferPosition = bufferedCount = 0;
		}

		public void
			RewindBuffer()
		{
			bufferPosition = 0;
		}

		private void FillBuffer()
		{
			if (buffer != null && bufferedCount < buffer.Length)
			{
				int read = inner.Read(buffer, bufferedCount, buffer.Length - bufferedCount);
				bufferedCount += read;
			}
		}

		public override void
			Close()
		{
			// The inner stream is closed and nulled after the base Close, so a second Close does
			// not touch it again.
			base.Close();
			if (inner != null)
			{
				inner.Close();
				inner = null;
			}
		}
    }
}
