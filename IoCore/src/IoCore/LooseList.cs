/*
 * An ArrayList subclass with extra named helpers for counting, resizing, inserting, removing and
 * peeking. InsertAtPosition, AppendItem, AppendAll, SetItem and the removal helpers are virtual,
 * so subclasses can intercept them. Clone returns a LooseList holding the same element references.
 */
using System;
using System.Text;
using System.Collections;
using System.Collections.Generic;

namespace IoCore
{
	internal class LooseList :
		ArrayList
	{
		public LooseList() : 
			base()
		{			
		}
		
		public LooseList(ICollection e) : 
			base(e)
		{
		}
		
		public LooseList(int e) : 
			base(e)
		{
		}

		internal int
			GetCount()
		{
			return Count;
		}

		internal void
			SetCount(int
				size)
		{
			// SetCount truncates or pads the list with nulls. With 4 items, SetCount(2) removes 2
			// items, and SetCount(6) appends 2 nulls.
			if (size < Count)
			{
				RemoveRange(size, Count - size);
			}
			while (size > Count)
			{
				Add(null);
			}
		}

		internal virtual void
			InsertValue(object
				obj, int
				index)
		{
			Insert(index, obj);
		}
		
		internal virtual void
			AppendItem(object
				obj)
		{
			Add(obj);
		}

		internal virtual void
			AppendAll(ICollection
				c)
		{
            AddRange(c);
		}

		/// <summary>
		/// Swaps the arguments and routes through the virtual InsertValue, so an override of
		/// InsertValue also applies here.
		/// </summary>
		internal virtual void
			InsertAtPosition(int i, object o)
		{
			InsertValue(o, i);			
		}

		internal virtual void
			SetItem(object obj, int index)
		{
			this[index] = obj;
		}

		internal object
			PeekLast()
		{
			if(Count == 0)
			{
				throw new Exception();
			}
			return this[Count-1];
		}    

        internal bool
			IsEmpty()
		{
			return Count == 0;
		}

		internal object
			GetItem(int index)
		{
			return this[index];
		}

		internal object
			GetElement(int index)
		{
			return this[index];
		}

		/// <summary>
		/// Removes only the first element that is equal under Equals. The return value reports
		/// whether a match existed.
		/// </summary>
		internal virtual bool
			RemoveValue(object e)
		{
			bool r = IndexOf(e) != -1;
			if(r)
			{
				RemoveAt(IndexOf(e));
			}
			return r;
		}

		internal virtual void
			RemoveAtIndex(int e)
		{
			RemoveAt(e);
		}

		public virtual string
            ToString2()
        {
            StringBuilder s = new StringBuilder();
            s.Append('[');
            for (int i = 0; i < this.Count; i++)
            {
                if (i > 0)
                    s.Append(", ");
                // Produces "[a, b]"-style text. A null element makes ToString throw
                // NullReferenceException.
                s.Append(this[i].ToString());
            }
            s.Append(']');
            return s.ToString();
        }

		/// <summary>
		/// Copies into a new LooseList, so the result keeps the subclass helpers. The elements
		/// themselves are shared, not duplicated.
		/// </summary>
		public override object
			Clone()
		{
			return new LooseList(this);
		}
    }
}
