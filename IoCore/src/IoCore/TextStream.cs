/*
 * A memory-backed StreamAdapter whose entire contents can be decoded into a string with
 * VaultInterop.TextHelper's default encoding. The base constructor always supplies a MemoryStream,
 * so ToArray2 returns the bytes rather than null.
 */
using IoCore;

namespace IoCore
{
	internal class TextStream : StreamAdapter
	{
		internal
			TextStream() : base()
        {

        }

		public virtual string
			ReadAllText()
		{
			byte[] b = ToArray2();
			return VaultInterop.TextHelper.DefaultEncoding().GetString(b, 0, b.Length);
		}
    }
}
