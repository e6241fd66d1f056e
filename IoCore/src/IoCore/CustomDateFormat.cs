/*
 * Parses and formats DateTime values with a fixed-width letter pattern. Parse matches text to the
 * pattern position by position, and Format hands the pattern to .NET custom date formatting after
 * mapping 'S' to 'f'.
 */
using System;
using IoCore;

namespace IoCore
{
	internal class CustomDateFormat
	{
		internal
			CustomDateFormat() : this("")
		{
		}

		private string pattern = "";
		internal CustomDateFormat(string pattern)
		{
			this.pattern = pattern;
		}
		
		public DateTime
			Parse(string text)
		{
			// let's just go through the text and count the letters

			if (text.Length != pattern.Length)
				throw new Exception();

			int year = 0, month = 0, day = 0, hour = 0, minute = 0, second = 0, millisecond = 0;
			for (int i = 0; i < pattern.Length; i ++)
			{
				// Each pattern letter adds the digit at the same text index to its field as a new
				// decimal place. Pattern "HH:mm" with text "09:45" gives hour 9 and minute 45. Any
				// other pattern char, such as ':', is skipped, but the text must still line up
				// with it. A non-digit under a letter makes int.Parse throw FormatException.
				switch (pattern[i])
				{
				case 'y':
					year = year * 10 + int.Parse(text[i].ToString());
					break;
				case 'M':
					month = month * 10 + int.Parse(text[i].ToString());
					break;
				case 'd':
					day = day * 10 + int.Parse(text[i].ToString());
					break;
				case 'H':
					hour = hour * 10 + int.Parse(text[i].ToString());
					break;
				case 'm':
					minute = minute * 10 + int.Parse(text[i].ToString());
					break;
				case 's':
					second = second * 10 + int.Parse(text[i].ToString());
					break;
				case 'S':
					millisecond = millisecond * 10 + int.Parse(text[i].ToString());
					break;
				}
			}

			// Fields the pattern lacks stay 0. A pattern with no 'y', 'M' or 'd' therefore gives
			// year, month or day 0, and the DateTime constructor rejects that with
			// ArgumentOutOfRangeException.
			return new DateTime(year, month, day, hour, minute, second, millisecond);
		}

		public void
			SetPattern(string pattern)
		{
			this.pattern = pattern;
		}

		public string
			Format(DateTime date)
        {
			// .NET uses 'f' for fractions of a second, so "ss.SSS" becomes "ss.fff". Any 'S' in
			// the pattern is replaced, including one meant literally.
			return string.Format("{0:" + pattern.Replace('S', 'f') + "}", date);
        }
	}
}
