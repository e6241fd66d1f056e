/*
 * Standalone static helpers with no shared state: fill all or part of an array, read a list's last
 * element or a default when it is empty, and remove a range from any IList.
 */
using System.Collections.Generic;
using System.Linq;
using IoCore;

namespace IoCore
{
	internal class CollectionUtil
	{		
		public static void
			Fill<T>(T[] a, T value)
		{
			for (int i = 0; i < a.Length; i ++)
                a[i] = value;
        }

        /// <summary>
        /// toIndex is exclusive.
        /// </summary>
        internal static void
            FillRange<T>(T[] a, int fromIndex, int toIndex, T value)
        {
            // With fromIndex 2 and toIndex 5 this sets a[2], a[3] and a[4]; fromIndex at or past
            // toIndex writes nothing.
            for (int i = fromIndex; i < toIndex; i++)
                a[i] = value;
        }

        public static T
            LastOrDefault<T>(IList<T> l)
        {
            // An empty list gives default(T), which cannot be told apart from a stored default
            // value.
            return l.Count > 0 ? l[l.Count - 1] : default(T);
        }

        public static object
            LastOrNull(LooseList l)
        {
            return l.Count > 0 ? l[l.Count - 1] : null;
        }
    }

    internal static class ListExtensions
    {
        /// <summary>
        /// The fallback loop walks backward, so the earlier indices stay valid while items are
        /// removed; out-of-range indices are skipped.
        /// </summary>
        public static void
            RemoveRangeSafe<T>(this IList<T> l, int from, int count)
        {
            // For a list of 5, from 3 and count 4 throws on the List<T> path, while the loop
            // starts at index 4 and removes 4, then 3.
            if (l is List<T>)
                (l as List<T>).RemoveRange(from, count);
            else
                for (int i = System.Math.Min(from + count, l.Count) - 1; i >= from && i >= 0; i--)
                    l.RemoveAt(i);
        }

        public static void
            RemoveListRange<T>(List<T> l, int fromIndex, int count)
        {
            l.RemoveRange(fromIndex, count);
        }
    }
}
