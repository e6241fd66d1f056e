using System;
using System.Globalization;
using System.Text;

namespace VaultInterop {
    /// <summary>
    /// Text and encoding helpers. The default encoding is the platform's (UTF-8 on .NET); a named
    /// charset is looked up by Encoding.GetEncoding, and an empty name means the default. Numbers
    /// are laid out big-endian, as ByteBuilder reads them back.
    /// </summary>
    internal static class TextHelper {
        internal static Encoding DefaultEncoding() { return Encoding.Default; }
        internal static Encoding GetEncoding() { return DefaultEncoding(); }
        internal static Encoding _QF() { return DefaultEncoding(); }

        private static Encoding For(string charset) {
            return String.IsNullOrEmpty(charset) ? DefaultEncoding() : Encoding.GetEncoding(charset);
        }

        internal static byte[] GetBytes(string text) { return DefaultEncoding().GetBytes(text); }
        internal static byte[] GetBytes(string text, string charset) { return For(charset).GetBytes(text); }
        internal static string GetString(byte[] data, string charset) { return For(charset).GetString(data); }
        internal static byte[] _Im(string text) { return GetBytes(text); }
        internal static byte[] _eH(string text, string charset) { return GetBytes(text, charset); }
        internal static string _IJ(byte[] data, int offset, int count) { return DefaultEncoding().GetString(data, offset, count); }
        internal static string _SR(byte[] data, int offset, int count, string charset) { return For(charset).GetString(data, offset, count); }

        /// <summary>The characters from start up to, not including, end.</summary>
        internal static string Substring(string text, int start, int end) { return text.Substring(start, end - start); }
        internal static string SubstringFrom(string text, int start) { return text.Substring(start); }
        internal static string _ll(string text, int start, int end) { return Substring(text, start, end); }
        internal static string _2S(string text, int start) { return SubstringFrom(text, start); }

        internal static bool _yq(string first, string second) { return String.Equals(first, second, StringComparison.OrdinalIgnoreCase); }

        /// <summary>Parses hexadecimal digits with no prefix; anything else throws FormatException.</summary>
        internal static long _3l(string hex) { return long.Parse(hex, NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture); }
        internal static long _e(string hex) { return _3l(hex); }

        /// <summary>A copy of count bytes from offset.</summary>
        internal static byte[] _uI(byte[] data, int offset, int count) {
            byte[] copy = new byte[count];
            Array.Copy(data, offset, copy, 0, count);
            return copy;
        }

        /// <summary>The low size bytes of value, most significant first.</summary>
        internal static byte[] _nF(long value, int size) {
            byte[] bytes = new byte[size];
            for (int i = size - 1; i >= 0; i--, value >>= 8) bytes[i] = (byte)value;
            return bytes;
        }
        internal static byte[] _VO(int value) { return _nF(value, 4); }
        internal static byte[] _zf(int first, int second) {
            byte[] bytes = new byte[8];
            _VO(first).CopyTo(bytes, 0);
            _VO(second).CopyTo(bytes, 4);
            return bytes;
        }
    }
}
