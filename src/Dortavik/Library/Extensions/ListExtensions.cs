using System.Collections.Generic;

namespace Dortavik.Library.Extensions
{
    public static class ListExtensions
    {
        public static void AddIfNotExists<T>(this List<T> list, T item)
        {
            if (!list.Contains(item))
                list.Add(item);
        }

        /// <summary>
        /// Removes the first occurrence of each given item; items not in the list are skipped.
        /// </summary>
        public static void Remove<T>(this List<T> list, IEnumerable<T> items)
        {
            foreach (T item in items)
            {
                list.Remove(item);
            }
        }
    }
}
