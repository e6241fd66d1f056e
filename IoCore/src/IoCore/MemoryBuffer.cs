/*
 * A growable in-memory byte buffer. Its implicit constructor runs the parameterless StreamAdapter
 * constructor, which creates an empty MemoryStream. Reset empties the buffer for reuse.
 */
namespace IoCore
{
	internal class MemoryBuffer : StreamAdapter
	{
		public long TotalLength()
        {
			return stream.Length;
        }

		public byte[] ToByteArray()
        {
			return ToArray2();
        }

		public void Reset()
        {
			stream.Position = 0;
			stream.SetLength(0);
        }
	}
}
