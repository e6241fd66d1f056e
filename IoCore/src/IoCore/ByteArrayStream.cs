/*
 * Wraps a byte array, either whole or the slice given by offset and count, in a MemoryStream so it
 * can be read through the StreamAdapter API.
 */
using System.IO;

namespace IoCore
{
	internal class ByteArrayStream : StreamAdapter
	{
        internal ByteArrayStream(byte[] data) : base(new MemoryStream(data)) { }

        internal ByteArrayStream(byte[] data, int offset, int count) : base(new MemoryStream(data, offset, count)) { }
    }
}
