/*
 * Adds unread support to a StreamAdapter. Bytes handed to Unread go into a fixed-size pushback
 * buffer, and later reads drain that buffer before touching the underlying stream. The default
 * capacity is 1024 bytes.
 */
using System;

namespace IoCore
{
	internal class PushbackStream : StreamAdapter
	{
		byte[] pushbackBuffer;
		int pushbackPosition, pushbackCount;

		internal PushbackStream(StreamAdapter source) : this(source, 1024) { }

		/// <summary>
		/// The base receives the source's raw Stream, so reads bypass any overrides on the source
		/// adapter itself.
		/// </summary>
		internal
			PushbackStream(StreamAdapter source, int size) : base(StreamAdapter.ToStream(source))
        {
			pushbackBuffer = new byte[size];
			pushbackPosition = 0;
			pushbackCount = 0;
        }

		public override int
			ReadByte()
        {
			return pushbackCount > 0 ? ReadPushedByte() : base.ReadByte();
        }

		public override int
			ReadRange(byte[] buffer, int offset, int count)
        {
			// While pushed bytes remain, one call returns only those bytes, even when count asks
			// for more. Reads from the underlying stream resume on the next call.
			return pushbackCount > 0 ? ReadPushedRange(buffer, offset, count) : base.ReadRange(buffer, offset, count);
        }

		public override int
			RemainingCount()
		{
			return pushbackCount + base.RemainingCount();
		}

		int
			ReadPushedByte()
        {
			pushbackCount --;
			return pushbackBuffer[pushbackPosition++];
        }

		int
			ReadPushedRange(byte[] buffer, int offset, int count)
        {
			count = Math.Min(pushbackCount, count);
			Array.Copy(pushbackBuffer, pushbackPosition, buffer, offset, count);
			pushbackPosition += count;
			pushbackCount -= count;
			return count;
        }

		public int
			UnreadByte(int value)
        {
			Unread(new byte[] { (byte)value });
            return value;
        }

        public int
            Unread(byte[] data)
        {
            return UnreadRange(data, 0, data.Length);
        }

        public int
            UnreadRange(byte[] data, int offset, int count)
        {
            // Pending bytes are first moved to the front, and the new ones are appended after
            // them. With pending [A, B], Unread([C]) leads to reads of A, B, then C.
            Array.Copy(pushbackBuffer, pushbackPosition, pushbackBuffer, 0, pushbackCount);
            pushbackPosition = 0;
            // If pending plus new bytes exceed the buffer size, Array.Copy throws
            // ArgumentException and nothing is appended.
            Array.Copy(data, offset, pushbackBuffer, pushbackCount, count);
            pushbackCount += count;
            return count;
        }
    }
}
