using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using SciChart.Charting.Model.ChartData;
using SciChart.Charting.Visuals.RenderableSeries;
using SciChart.Core.Extensions;
using SciChart.Data.Numerics.GenericMath;

namespace SciChart.Charting.Common.Extensions
{
    public static partial class EnumerableExtensions
    {
        /// <summary>
        /// Returns the index of the specified element in the list. Can be sped up if the list is pre-sorted by
        /// passing isSorted as true.
        /// </summary>
        /// <typeparam name="T">The type of the list</typeparam>
        /// <param name="list">The list to search</param>
        /// <param name="isSorted">Whether the list is sorted, in which case a binary search is used</param>
        /// <param name="value">the value to find the index of</param>
        /// <param name="searchMode">Determines how a match is resolved, if no exact match found</param>
        /// <returns>the index of the value or -1 if not found</returns>
        public static int FindIndex<T>(this IList<T> list, bool isSorted, IComparable value, SearchMode searchMode) where T : IComparable
        {
            // The cast routes every typed list through the non-generic overload, so both share the
            // same null checks and mode handling.
            return ((IList)list).FindIndex(isSorted, value, searchMode);
        }

        /// <summary>
        /// Returns the index of the specified element in the list. Can be sped up if the list is pre-sorted by
        /// passing isSorted as true.
        /// </summary>
        /// <param name="list">The list to search</param>
        /// <param name="isSorted">Whether the list is sorted, in which case a binary search is used</param>
        /// <param name="value">the value to find the index of</param>
        /// <param name="searchMode">Determines how a match is resolved, if no exact match found</param>
        /// <returns>the index of the value or -1 if not found</returns>
        public static int FindIndex(this IList list, bool isSorted, IComparable value, SearchMode searchMode)
        {
            if (list == null)
            {
                throw new ArgumentNullException("list");
            }
            if (value == null)
            {
                throw new ArgumentNullException("value");
            }

            // Stays -1 only when IndexOf finds nothing.
            var res = -1;
            // The default comparer defers to IComparable.CompareTo, so values of mixed boxed types
            // can throw rather than compare.
            var comparer = Comparer<IComparable>.Default;
            if (isSorted)
            {
                res = FindIndex(list, value, comparer, searchMode);
            }
            else if (searchMode == SearchMode.Exact)
            {
                // An unsorted list supports only an exact match, found by a linear scan.
                res = list.IndexOf(value);
            }
            else
            {
                // Note that the two format arguments are given in the order Exact, then the
                // requested mode.
                throw new InvalidOperationException(string.Format("SearchMode '{0}' is not supported. Try another mode (e.g. '{1}')", SearchMode.Exact, searchMode));
            }

            return res;
        }

        // Binary search
        private static int FindIndex(this IList list, IComparable value, IComparer<IComparable> comparer, SearchMode searchMode)
        {
            // Assumes the list is sorted ascending; unsorted input gives an arbitrary index rather
            // than an error.
            int min = 0;
            int guess;
            int max = list.Count - 1;
            // An empty list returns -1 in every mode, including the rounding modes.
            if (max == -1)
            {
                return -1;
            }

            // If value is less than the smallest element in the array,
            // return the first element if allowed to round, otherwise return -1 (not found)
            if (comparer.Compare(value, (IComparable)list[0]) < 0)
            {
                if (searchMode == SearchMode.Exact)
                {
                    return -1;
                }
                return 0;
            }

            // Exact hits on either end are caught here, so the loop below only ever searches
            // strictly between the ends.
            if (comparer.Compare(value, (IComparable)list[0]) == 0) return 0;
            if (comparer.Compare(value, (IComparable)list[list.Count - 1]) == 0) return list.Count - 1;

            // If value is greater than largest element in the array,
            // return the last element if allowed to round, otherwise return -1 (not found)
            if (comparer.Compare(value, (IComparable)list[list.Count - 1]) > 0)
            {
                // Values past the last element clamp to the last index in every non-exact mode,
                // RoundUp included.
                if (searchMode != SearchMode.Exact)
                {
                    return list.Count - 1;
                }
                else
                {
                    return -1;
                }
            }

            // Initial states: 
            // arr is monotonically increasing. 
            // value is greater than arr[min]
            // value is less than arr[max]
            while (min <= max)
            {
                // compute = mid point between array slots
                // min <= guess <= max
                guess = (min + max) / 2;

                // now compare the value to this midpoint
                int cmp = comparer.Compare(value, (IComparable)list[guess]);
                if (cmp == 0) return guess;    // if found, return the index
                else if (cmp < 0) max = guess - 1;
                else min = guess + 1;
            }

            // After the loop max == min - 1, so list[max] < value < list[min]; e.g. for {10, 20,
            // 30} and 25, max = 1 and min = 2.
            if (searchMode == SearchMode.Exact)
            {
                return -1;
            }
            else if (searchMode == SearchMode.Nearest)
            {
                // Nearest picks between the two bracketing slots, max and min.
                return FindClosestIndex(list, min, max, value);
            }

            // Because max == min - 1, this is always max; e.g. (2 + 1) / 2 = 1. RoundDown returns
            // it, and any other mode returns min, one above.
            guess = (min + max) / 2;
            if (searchMode != SearchMode.RoundDown)
            {
                return guess + 1;
            }
            return guess;
        }

        // Binary search, generic version
        internal static int FindIndexInArray<T>(this T[] array, int count, T value, SearchMode searchMode, IMath<T> math) where T : IComparable
        {
            // Same algorithm as the IList search, but only the first count slots are used, so the
            // array may be longer than its valid data.
            int min = 0;
            int guess;
            // A count of zero returns -1 in every mode.
            int max = count - 1;
            if (max == -1)
            {
                return -1;
            }

            // If value is less than the smallest element in the array,
            // return the first element if allowed to round, otherwise return -1 (not found)
            if (value.CompareTo(array[0]) < 0)
            {
                if (searchMode == SearchMode.Exact)
                {
                    return -1;
                }
                return 0;
            }

            if (value.CompareTo(array[0]) == 0) return 0;
            if (value.CompareTo(array[count - 1]) == 0) return count - 1;

            // If value is greater than largest element in the array,
            // return the last element if allowed to round, otherwise return -1 (not found)
            if (value.CompareTo(array[count - 1]) > 0)
            {
                if (searchMode != SearchMode.Exact)
                {
                    return count - 1;
                }
                else
                {
                    return -1;
                }
            }

            // Initial states: 
            // arr is monotonically increasing. 
            // value is greater than arr[min]
            // value is less than arr[max]
            while (min <= max)
            {
                // compute = mid point between array slots
                // min <= guess <= max
                guess = (min + max) / 2;

                // now compare the value to this midpoint
                var cmp = value.CompareTo(array[guess]);
                if (cmp == 0) return guess;    // if found, return the index
                else if (cmp < 0) max = guess - 1;
                else min = guess + 1;
            }

            if (searchMode == SearchMode.Exact)
            {
                return -1;
            }
            else if (searchMode == SearchMode.Nearest)
            {
                // The math argument is passed on to the closest-index helper, which takes the
                // distance to the two bracketing values.
                return FindClosestIndex(array, count, min, max, value, math);
            }

            // As above, this equals max, the slot just below the value.
            guess = (min + max) / 2;
            if (searchMode != SearchMode.RoundDown)
            {
                return guess + 1;
            }
            return guess;
        }

        /// <summary>
        /// Returns whichever of the left and right indices of a sorted List of IComparable holds the value closest to the supplied comparable. If the value is exactly between two points,
        /// resolves to the index on the right.
        /// </summary>
        /// <param name="list">The list of Comparables. Must be sorted</param>
        /// <param name="left">The left index</param>
        /// <param name="right">The right index</param>
        /// <param name="value">The value to search for</param>
        private static int FindClosestIndex(IList list, int left, int right, IComparable value)
        {
            // The binary search leaves left = min and right = max with min > max, so they are
            // swapped back into ascending order here.
            if (left > right)
            {
                int temp = right;
                right = left;
                left = temp;
            }

            // quick sanity check on limits
            right = ValueSwapper.Clamp(right, 0, list.Count - 1);
            // Clamping keeps both indices in range, though the callers' bracketing slots always
            // lie inside the list.
            left = ValueSwapper.Clamp(left, 0, list.Count - 1);

            double doubleLeft = ((IComparable)list[left]).ToDouble();
            double doubleRight = ((IComparable)list[right]).ToDouble();
            double doubleValue = value.ToDouble();

            // A tie goes to the right; e.g. for 10 and 20 with 15, 5 >= 5, so the right index is
            // returned.
            if (doubleValue - doubleLeft >= doubleRight - doubleValue)
            {
                return right;
            }
            return left;
        }

        /// <summary>
        /// Adds all items of the source collection to the target collection
        /// </summary>
        internal static void AddRange<T>(this ObservableCollection<T> target, IEnumerable<T> source)
        {
            // Adds one at a time, so the collection raises a change notification for each item.
            foreach (var item in source)
            {
                target.Add(item);
            }
        }

        /// <summary>
        /// Adds all items of the source collection, where there is one, to the target collection
        /// </summary>
        public static void TryAddRange<T>(this ObservableCollection<T> target, IEnumerable<T> source)
        {
            if (source != null)
            {
                target.AddRange(source);
            }
        }

        /// <summary>
        /// Keeps the target in step with a source that tells of its changes: what is added to or
        /// removed from the source is added to or removed from the target, and a reset of the
        /// source copies it anew.
        /// </summary>
        public static void Follow<T>(this ICollection<T> target, IEnumerable<T> source)
        {
            var observable = source as System.Collections.Specialized.INotifyCollectionChanged;
            if (observable == null)
            {
                return;
            }

            observable.CollectionChanged += (sender, e) =>
            {
                switch (e.Action)
                {
                    case System.Collections.Specialized.NotifyCollectionChangedAction.Add:
                        e.NewItems.Cast<T>().ToList().ForEach(target.Add);
                        break;
                    case System.Collections.Specialized.NotifyCollectionChangedAction.Remove:
                        e.OldItems.Cast<T>().ToList().ForEach(item => target.Remove(item));
                        break;
                    default:
                        target.Clear();
                        source.ToList().ForEach(target.Add);
                        break;
                }
            };
        }

        /// <summary>
        /// Enumerates the SeriesInfo; before each Band SeriesInfo, returns a copy of it with the first flag specified
        /// </summary>
        internal static IEnumerable<SeriesInfo> AsSeriesIterable(this IEnumerable<SeriesInfo> enumerable)
        {
            foreach (var info in enumerable)
            {
                // A band entry is yielded twice: first a flagged copy built from its X/Y1 values
                // and Xy1 point, then the original.
                if (info is BandSeriesInfo bandSeriesInfo)
                {
                    var copyInfo = new HitTestInfo {XValue = bandSeriesInfo.XValue, DataSeriesType = bandSeriesInfo.DataSeriesType, Y1Value = bandSeriesInfo.Y1Value, 
                        HitTestPoint = bandSeriesInfo.Xy1Coordinate, IsHit = bandSeriesInfo.IsHit, DataSeriesIndex = bandSeriesInfo.DataSeriesIndex, 
                        YValue = bandSeriesInfo.YValue};

                    // The copy is marked as the first series, telling it apart from the original
                    // that follows.
                    var seriesInfo = new BandSeriesInfo(bandSeriesInfo.RenderableSeries, copyInfo) { IsFirstSeries = true };
                    yield return seriesInfo;
                }
                yield return info;

            }
        }

        /// <summary>
        /// Returns the maximum of the sequence, or null if the sequence is empty
        /// </summary>
        public static T? MaxOrNullable<T>(this IEnumerable<T> that) where T : struct, IComparable
        {
            // Any() and then Max() both enumerate the source, so a lazy sequence is evaluated
            // twice.
            if (!that.Any())
            {
                return default(T?);
            }
            return that.Max();
        }

        /// <summary>
        /// Returns the minimum of the sequence, or null if the sequence is empty
        /// </summary>
        public static T? MinOrNullable<T>(this IEnumerable<T> that) where T : struct, IComparable
        {
            if (!that.Any())
            {
                return default(T?);
            }
            return that.Min();
        }

        /// <summary>
        /// Returns the index of the first element equal to the specified element, or -1 if not found
        /// </summary>
        public static int IndexOf<T>(this IEnumerable<T> enumerable, T element, IEqualityComparer<T> comparer = null)
        {
            int index = 0;
            // A null comparer falls back to the default equality comparer for T.
            comparer = comparer ?? EqualityComparer<T>.Default;

            foreach (var item in enumerable)
            {
                if (comparer.Equals(item, element))
                {
                    return index;
                }
                index++;
            }
            return -1;
        }

        public static bool IsEmpty<T>(this IEnumerable<T> enumerable)
        {
            return !enumerable.Any();
        }
    }
}
