/*
 * Reads a string's characters as if they were bytes, keeping only the low 8 bits of each char. A
 * null string behaves as empty input. The read position only moves forward. Both read methods
 * return -1 once every char has been consumed.
 */
using System;

namespace IoCore
{
	internal class CharArrayReader
	{
		private char[] chars;
		private int position;

		public int
			Length()
        {
			return chars.Length;
        }

        public
			CharArrayReader(string text)
		{
			chars = text != null ? text.ToCharArray() : new char[0];
		}

        int
			ReadChars(char[] buffer, int offset, int count)
        {
			// Returns -1 only when nothing is left. Otherwise count is clamped to the chars that
			// remain.
			if (position >= chars.Length)
				return -1;
			if (position + count > chars.Length)
				count = chars.Length - position;
			Array.Copy(chars, position, buffer, offset, count);
			position += count;
			return count;
        }

        public int
			ReadBytes(byte[] buffer, int offset, int count)
        {
            char[] cs = new char[count];
			count = ReadChars(cs, 0, count);
			if (count == -1)
				return -1;
			for (int i = 0; i < count; i++)
				buffer[offset + i] = (byte)(cs[i] & 0xff);
			return count;
        }

        public int
			ReadByte()
        {
			if (position < chars.Length)
				return chars[position ++] & 0xff;
			return -1;
        }
	}
}
