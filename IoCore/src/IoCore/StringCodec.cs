/*
 * Converts between strings and bytes for a named charset, delegating both directions to
 * VaultInterop.TextHelper.
 */
using System.Text;
using IoCore;

namespace IoCore
{
	internal class StringCodec
	{
		public static byte[]
			EncodeText(string text, string charset)
        {
			return VaultInterop.TextHelper.GetBytes(text, charset);
        }

        public static string
            DecodeText(byte[] data, string charset)
        {
            return VaultInterop.TextHelper.GetString(data, charset);
        }
    }
}
