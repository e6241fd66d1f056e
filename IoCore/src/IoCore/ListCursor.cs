/*
 * Walks an ArrayList forward once. A null list acts as an empty one.
 */
using System;
using System.Collections;

using IoCore;

namespace IoCore
{
	internal class ListCursor
	{
		int index;
		ArrayList list;
		
		internal ListCursor()
		{
			index = 0;
			list = null;
		}
		
		internal ListCursor(ArrayList vector)
		{
			index = 0;
			list = vector;
		}

		public virtual object
			Next()
		{
			// The index only ever advances. Reading past the end throws EndOfEnumerationException
			// rather than returning null.
			if (list == null || index >= list.Count)
				throw new EndOfEnumerationException();
			return list[index++];
		}
		
		public virtual bool
			HasNext()
		{			
			if (list != null && index < list.Count)
				return true;
			return false;
		}
	}
}
