/*
 * Wraps a StringBuilder with chainable methods for appending, inserting, removing and replacing
 * text. Range methods take a start and an exclusive end. Byte input is decoded, and ToBytes
 * encodes output, through VaultInterop.TextHelper's default encoding.
 */
using System;
using System.Text;
using IoCore;

namespace IoCore
{
	internal class TextBuilder
	{
		StringBuilder builder;
		
		public int Length
		{
			get
			{
				return builder.Length;
			}
			set
			{
				builder.Length = value;
			}
		}

		public char this[int index]
		{
			get
			{
				return builder[index];
			}
		}

		internal void
			SetLength(int length)
		{
			Length = length;
		}

		internal
			TextBuilder(byte[] data) : this()
		{
			AppendBytes(data);
		}

		internal
			TextBuilder(string text) : this()
		{
			AppendString(text);
		}

		internal
			TextBuilder()
		{
			builder = new StringBuilder();
		}

		internal
			TextBuilder(int capacity)
		{
			builder = new StringBuilder(capacity);
		}

		public virtual
			TextBuilder AppendByte(byte B)
		{
			// StringBuilder.Append(byte) writes the number in decimal, so 65 appends "65", not
			// "A".
			builder.Append(B);
			return this;
		}

		public virtual
			TextBuilder AppendObject(object value)
		{
			return AppendString(value.ToString());
        }

		public virtual
			TextBuilder AppendBuilder(TextBuilder other)
		{
			return AppendString(other.ToText());
        }

		public virtual
			TextBuilder AppendBytes(byte[] data) 
		{
			return AppendBytesRange(data, 0, data.Length);
        }

		public virtual
			TextBuilder AppendBytesRange(byte[] data, int offset, int count)
        {
			// The bytes are decoded as text rather than appended as numbers, unlike AppendByte.
			builder.Append(VaultInterop.TextHelper.DefaultEncoding().GetChars(data, offset, count));
			return this;
        }

		public virtual
			TextBuilder AppendString(string text)
		{
			builder.Append(text);
			return this;
		}

		public virtual
			TextBuilder AppendChar(char c)
		{
			builder.Append(c);
			return this;
		}

		public virtual
			TextBuilder AppendChars(char[] chars, int offset, int count)
		{
			builder.Append(chars, offset, count);
			return this;
		}

		public virtual
			TextBuilder RemoveRange(int start, int end)
		{			
			// The end index is exclusive, so RemoveRange(2, 5) deletes 3 chars.
			builder.Remove(start, end-start);
			return this;
		}

		public char
			CharAt(int index)
        {
			return builder[index];
        }

		public void
			SetCharAt(int index, char c)
        {
			builder[index] = c;
        }
        
		public virtual byte[]
			ToBytes()
		{
			return VaultInterop.TextHelper.GetBytes(ToText());
        }

		public string 
			ToText()
        {
			return builder.ToString();
        }
		
		public string
			Substring(int start, int length)
		{
			return builder.ToString(start, length);
        }
		
		public int
			IndexOfText(string value)
		{
			// Each search first copies the whole text into a new string and compares ordinally,
			// with no culture rules.
			return ToText().IndexOf(value, StringComparison.Ordinal);
		}

		public int
			IndexOfTextFrom(string value, int startIndex)
		{
			return ToText().IndexOf(value, startIndex, StringComparison.Ordinal);
		}
		
		public
			TextBuilder ReplaceRange(int start, int end, string text)
		{
			// Invalid ranges are ignored and nothing changes. A range with start equal to end is
			// treated as invalid too, so this call cannot be used for pure insertion.
			if (start >= 0 && start < end && end <= builder.Length)
			{
				builder.Remove(start, end - start);
				builder.Insert(start, text);
			}
			return this;
		}

		public
			TextBuilder InsertString(int index, string text)
		{
			if (text == null)
			{
				// A null string inserts the literal text "null".
				builder.Insert(index, "null");
				return this;
            }

			builder.Insert(index, text);
			return this;
        }

		public
			TextBuilder InsertChars(int index, params char[] chars)
        {
			builder.Insert(index, chars);
			return this;
        }
    }
}
