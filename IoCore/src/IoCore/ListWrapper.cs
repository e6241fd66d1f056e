/*
 * Wraps a List<T0> behind index-based methods such as GetAt, SetAt, InsertAt and Resize.
 * Out-of-range indexes throw from the underlying List.
 */
using System;
using System.Collections.Generic;
using IoCore;
using Array = System.Array;

namespace IoCore
{
    internal class ListWrapper<T0>
    {
        private List<T0> items = new List<T0>();
        public ListWrapper() { }

        public void
            Add(T0 T1)
        {
            items.Add(T1);
        }

        public void
            AddAll(ListWrapper<T0> T1)
        {
            for (int i = 0; i < T1.Size(); i++)
            {
                Add(T1.GetAt(i));
            }
        }

        public bool
            Contains(T0 T1)
        {
            return items.Contains(T1);
        }

        public T0
            GetAt(int i)
        {
            return items[i];
        }

        public void
            SetAt(int i, T0 o)
        {
            items[i] = o;
        }

        public int
            Size()
        {
            return items.Count;
        }

        /// <summary>
        /// Resize pads the list with default(T0) or trims items from the end. Resizing 3 items to 5
        /// appends two defaults, and resizing 5 items to 2 removes indexes 4, 3 and 2 in turn.
        /// </summary>
        public void
            Resize(int size)
        {
            int len = Size();
            if (len < size)
            {
                for (int i = len; i < size; i++)
                {
                    Add(default(T0));
                }
            } 
            else if (len > size)
            {
                for (int i = len; i > size; i--)
                {
                    RemoveAt(i - 1);
                }
            }
        }

        public void
            Clear()
        {
            items.Clear();
        }

        public bool
            IsEmpty()
        {
            return items.Count == 0;
        }
         
        public T0
            PeekLast()
        {
            if(Size() == 0)
            {
                // An empty list raises a plain Exception here rather than an index error.
                throw new Exception();
            }
            return items[Size()-1];
        }

        public void
            RemoveAt(int i)
        {
            items.RemoveAt(i);
        }

        /// <summary>
        /// The arguments come in the order (value, index), the reverse of List.Insert.
        /// </summary>
        public void
            InsertAt(T0 T1, int i)
        {
            items.Insert(i, T1);
        }
    }
}
