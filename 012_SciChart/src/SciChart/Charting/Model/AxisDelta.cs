/*
 * Holds the minor and major tick spacing of an axis as a generic pair, with fixed forms for double
 * and TimeSpan axes. The explicit IAxisDelta members return the same two values as IComparable, so
 * code that does not know T can still read them. Clone gives a shallow copy.
 */
using System;

namespace SciChart.Charting.Model
{
    /// <summary>
    /// The distances between minor and between major ticks of an axis.
    /// </summary>
    public class AxisDelta<T> : IAxisDelta<T> where T : IComparable
    {
        public AxisDelta()
        {
        }

        public AxisDelta(T minorDelta, T majorDelta)
        {
            MinorDelta = minorDelta;
            MajorDelta = majorDelta;
        }

        public T MajorDelta { get; set; }

        public T MinorDelta { get; set; }

        IComparable IAxisDelta.MajorDelta
        {
            get { return MajorDelta; }
        }

        IComparable IAxisDelta.MinorDelta
        {
            get { return MinorDelta; }
        }

        /// <summary>
        /// MemberwiseClone copies both deltas field by field. For double and TimeSpan this makes an
        /// independent copy, but a reference-type T would be shared between the original and the
        /// clone.
        /// </summary>
        public object Clone()
        {
            return MemberwiseClone();
        }
    }

    public class DoubleAxisDelta : AxisDelta<double>
    {
        public DoubleAxisDelta()
        {
        }

        public DoubleAxisDelta(double minorDelta, double majorDelta)
            : base(minorDelta, majorDelta)
        {
        }
    }

    public class TimeSpanDelta : AxisDelta<TimeSpan>
    {
        public TimeSpanDelta()
        {
        }

        public TimeSpanDelta(TimeSpan minorDelta, TimeSpan majorDelta)
            : base(minorDelta, majorDelta)
        {
        }
    }
}
