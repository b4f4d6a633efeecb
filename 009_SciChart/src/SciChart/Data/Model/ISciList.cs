using System.Collections.Generic;

namespace SciChart.Data.Model
{
    /// <summary>
    /// A list over a backing array that data series and point series keep their values in. Besides
    /// the list members it exposes the array itself and the range queries the data distribution
    /// calculators run on it.
    /// </summary>
    public interface ISciList<T> : IList<T>, ISeriesColumn
    {
        new int Count { get; }

        /// <summary>
        /// The backing array; it may be longer than Count.
        /// </summary>
        T[] ItemsArray { get; }

        void AddRange(IEnumerable<T> items);

        void InsertRange(int index, IEnumerable<T> items);

        void RemoveRange(int index, int count);

        /// <summary>
        /// Sets Count, growing the backing array where needed.
        /// </summary>
        void SetCount(int setLength);

        T GetMaximum();

        T GetMinimum();

        void GetMinMax(out T min, out T max);

        bool ContainsNaN(int startIndex, int count);

        bool ContainsBoundaryValues(int startIndex, int count);

        bool IsSortedAscending(int startIndex, int count);

        bool IsEvenlySpaced(int startIndex, int count, double epsilon, out double spacing);
    }
}
