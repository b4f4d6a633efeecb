using System;
using System.Collections.Generic;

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
    }
}
