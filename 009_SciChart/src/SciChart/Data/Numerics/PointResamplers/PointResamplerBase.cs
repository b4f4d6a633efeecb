/*
 * Decides whether an index range is worth resampling, and wraps a column's storage array in an
 * UncheckedList, making a copy only for list types it does not know.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using SciChart.Data.Model;

namespace SciChart.Data.Numerics.PointResamplers
{
    public abstract partial class PointResamplerBase
    {
        /// <summary>
        /// The range is inclusive, and resampling needs more than four input points per requested
        /// point. For example, 1000 requested points need more than 4000 indices, so the range
        /// 0..3999 returns false.
        /// </summary>
        internal static bool ShouldResample(ResamplingMode resamplingMode, IndexRange indexRange, int requestedPointsCount)
        {
            int indexCountInRange = indexRange.Max - indexRange.Min + 1;
            int pixelCountToResampleFrom = requestedPointsCount * 4;
            return resamplingMode != ResamplingMode.None && indexCountInRange > pixelCountToResampleFrom;
        }

        protected static UncheckedList<T> ConvertToUncheckedList<T>(IList<T> list)
        {
            switch (list)
            {
                case UncheckedList<T> uncheckedList:
                    return uncheckedList;
                case ItemBuffer<T> column:
                    return new UncheckedList<T>(column.ItemsArray, column.Count);
                case RingBuffer<T> ringBuffer:
                    // The view starts at the physical slot of logical index 0, so items are read
                    // in logical order.
                    return new UncheckedList<T>(ringBuffer.ItemsArray, ringBuffer.ToPhysicalIndex(0), ringBuffer.Count);
                case T[] arr:
                    return new UncheckedList<T>(arr);
                case List<T> genericList:
                    // Reads the private backing array of List<T> through reflection. Count bounds
                    // the view because that array can be longer than the list.
                    return new UncheckedList<T>((T[])typeof(List<T>).GetField(ResourceStrings.GetString(38638), BindingFlags.Instance | BindingFlags.NonPublic).GetValue(genericList), genericList.Count);
                default:
                    // Any other IList is copied into a new array.
                    return new UncheckedList<T>(list.ToArray());
            }
        }
    }
}
