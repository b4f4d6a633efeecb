using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace SciChart.Core.Extensions
{
    public static class SequenceExtensions
    {
        public static void ForEachDo<T>(this IEnumerable<T> items, Action<T> action)
        {
            foreach (T item in items)
            {
                action(item);
            }
        }

        /// <summary>
        /// True for null and for a sequence with no items.
        /// </summary>
        public static bool IsNullOrEmpty<T>(this IEnumerable<T> items)
        {
            return items == null || !items.Any();
        }

        public static bool IsNullOrEmptyList(this IList items)
        {
            return items == null || items.Count == 0;
        }

        /// <summary>
        /// A sequence of the one item.
        /// </summary>
        public static IEnumerable<T> ToEnumerable<T>(this T item)
        {
            return new[] { item };
        }
    }
}
