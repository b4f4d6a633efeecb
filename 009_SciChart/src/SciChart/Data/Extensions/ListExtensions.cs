using System.Collections.Generic;
using System.Linq;
using SciChart.Data.Model;

namespace SciChart.Data.Extensions
{
    /// <summary>
    /// Gives the resamplers and buffers the array behind a list, so they can read it without a
    /// copy.
    /// </summary>
    public static class ListExtensions
    {
        /// <summary>
        /// The list's backing array where it has one (arrays, SciChart lists, unchecked views that
        /// start at their array's start), else a copy; read only the first Count items.
        /// </summary>
        public static T[] ToUncheckedList<T>(this IList<T> list)
        {
            var array = list as T[];
            if (array != null)
            {
                return array;
            }

            var sciList = list as ISciList<T>;
            if (sciList != null)
            {
                return sciList.ItemsArray;
            }

            var uncheckedList = list as UncheckedList<T>;
            if (uncheckedList != null && uncheckedList.BaseIndex == 0)
            {
                return uncheckedList.Items;
            }

            return list.ToArray();
        }

        /// <summary>
        /// An unchecked view over the list's items; a ring buffer's view starts at its oldest item.
        /// </summary>
        public static UncheckedList<T> ConvertToUncheckedList<T>(this IList<T> list)
        {
            var uncheckedList = list as UncheckedList<T>;
            if (uncheckedList != null)
            {
                return uncheckedList;
            }

            var ringBuffer = list as RingBuffer<T>;
            if (ringBuffer != null)
            {
                return new UncheckedList<T>(ringBuffer.ItemsArray, ringBuffer.Count == 0 ? 0 : ringBuffer.ToPhysicalIndex(0), ringBuffer.Count);
            }

            return new UncheckedList<T>(list.ToUncheckedList(), list.Count);
        }
    }
}
