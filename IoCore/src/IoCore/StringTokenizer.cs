/*
 * Splits a string into tokens separated by any char in a delimiter set. When returnDelimiters is
 * set, each delimiter comes back as its own one-char token. HasMoreTokens stores where the next
 * token starts, and NextToken reuses that spot unless NextTokenWith has just swapped the
 * delimiters. Through its overrides of ListCursor, HasNext and Next map to the same calls, so the
 * tokenizer can be walked like a cursor.
 */
using System;

namespace IoCore
{
	internal class StringTokenizer : ListCursor
	{
		int currentPosition, newPosition, maxPosition; 
		string text, delimiters;
		bool returnDelimiters, delimitersChanged;
		/// <summary>
		/// A char above the largest delimiter cannot be a delimiter, so the scan skips the IndexOf
		/// search for it.
		/// </summary>
		char maxDelimiterChar;

		private void UpdateMaxDelimiterChar()
		{
			if (delimiters == null)
			{
				maxDelimiterChar = '\0';
				return;
			}
				
			char c = '\0';
			for (int i = 0; i < delimiters.Length; i ++)
			{
                char next = delimiters[i];
                if (c < next)
					c = next;
			}
			maxDelimiterChar = c;
		}
		
		internal StringTokenizer(string str, string delim, bool returnDelims)
		{
			currentPosition = 0;
			newPosition = -1;
			delimitersChanged = false;

			if (str == null)
				str = "";
			text = str;
			maxPosition = str.Length;

			delimiters = delim;
			returnDelimiters = returnDelims;

			UpdateMaxDelimiterChar();
		}
		
		internal StringTokenizer(string str, string delim) : this(str, delim, false)
		{
		}

		internal StringTokenizer(string str) : this(str, " \t\n\r\f", false)
		{
		}
		
		private int SkipDelimiters(int start)
		{
			if (delimiters == null)
                throw new System.NullReferenceException();
			int i = start;
			// When delimiters are returned as tokens, no skipping happens and the scan stays at
			// start.
			for (; !returnDelimiters && i < maxPosition; i++)
			{
                char c = text[i];
                if (c > maxDelimiterChar || delimiters.IndexOf(c) < 0)
					break;
			}
			return i;
		}
		
		private int ScanToken(int start)
		{
			int i = start;
			for (; i < maxPosition; i++)
			{
				char c = text[i];
                if (c <= maxDelimiterChar && delimiters.IndexOf(c) >= 0)
					break;
			}

			// A token scan that stopped at once sits on a delimiter, so that single char becomes
			// the token. With "a,b", delimiters "," and returnDelimiters set, the tokens are "a",
			// ",", "b". Without the flag, "a,,b" gives "a", "b".
			if (returnDelimiters && start == i)
			{
                char c = text[i];
                if (c <= maxDelimiterChar && delimiters.IndexOf(c) >= 0)
					i ++;
			}

			return i; 
		}

		internal bool
			HasMoreTokens()
		{
			newPosition = SkipDelimiters(currentPosition);
			return newPosition < maxPosition;
		}

		internal string
			NextToken()
		{
			// The cached start from HasMoreTokens was computed with the old delimiters, so it is
			// discarded after NextTokenWith changes them. NextToken throws a plain Exception when
			// no token is left.
			currentPosition = (newPosition >= 0 && !delimitersChanged) ? newPosition : SkipDelimiters(currentPosition);
			delimitersChanged = false;
			newPosition = -1;
			if (currentPosition >= maxPosition)
				throw new Exception();
			int start = currentPosition;
			currentPosition = ScanToken(currentPosition);
			return text.Substring(start, currentPosition - start);
		}

		internal string
			NextTokenWith(string delim)
		{
			delimiters = delim;
			delimitersChanged = true;
			UpdateMaxDelimiterChar();
			return NextToken();
		}

		public override bool
			HasNext()
		{
			return HasMoreTokens();
		}

		public override object
			Next()
		{
			return NextToken();
		}

		internal int
			CountTokens()
		{
			// The count uses a local cursor, so it reports the tokens left from the current
			// position without consuming any.
			int n = 0, p = currentPosition;
			while (p < maxPosition)
			{
				p = SkipDelimiters(p);
				if (p >= maxPosition)
					break;
				p = ScanToken(p);
				n ++;
			}
			return n;
		}
	}
}
