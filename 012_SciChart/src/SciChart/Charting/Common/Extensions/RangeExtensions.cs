namespace SciChart.Charting.Common.Extensions
{
    using System;
    using System.Collections.Generic;

    using SciChart.Charting.Numerics.Calendars;
    using SciChart.Core.Extensions;
    using SciChart.Data.Model;
    using SciChart.Data.Model.DefaultRanges;

    /// <summary>
    /// Provides internal extension methods for <see cref="IRange"/> objects
    /// </summary>
    public static class RangeExtensions
    {
        /// <summary>
        /// Returns a new Range containing a grown range from the two fractions below and above the range
        /// </summary>
        /// <param name="range">The existing <see cref="IRange"/></param>
        /// <param name="minFraction">The fraction above the bottom of the range</param>
        /// <param name="maxFraction">The fraction below the top of the range</param>
        /// <param name="logBase">Base in wich log is used</param>
        /// <returns>An <see cref="IRange"/> which is the grown version</returns>
        public static IRange GrowByLog(this IRange range, double minFraction, double maxFraction, double logBase)
        {
            DoubleRange doubleRange = range.AsDoubleRange();
            // The sign comes from Min alone, so the log math assumes Min and Max lie on the same
            // side of zero.
            int sign = doubleRange.Min < 0d ? -1 : 1;

            // Working in log space makes the fractions grow by decades. In base 10, 1 to 100 with
            // both fractions 0.1 has logDiff 2 and becomes about 0.63 to 158.5.
            double logMin = Math.Log(Math.Abs(doubleRange.Min), logBase);
            double logMax = Math.Log(Math.Abs(doubleRange.Max), logBase);

            double logDiff = logMax - logMin;
            double minDelta = logDiff * minFraction;
            double maxDelta = logDiff * maxFraction;

            // A zero fraction keeps the original bound exactly rather than round-tripping it
            // through Log and Pow.
            double min = minFraction.CompareTo(0d) == 0 ? doubleRange.Min : sign * Math.Pow(logBase, logMin - minDelta);
            double max = maxFraction.CompareTo(0d) == 0 ? doubleRange.Max : sign * Math.Pow(logBase, logMax + maxDelta);

            // With negative values, scaling by the sign reverses the order, so the bounds are
            // swapped back to keep Min at most Max.
            if (min > max)
            {
                ValueSwapper.Swap(ref min, ref max);
            }

            DoubleRange grown = new DoubleRange(min, max);
            // The result keeps the kind of the input range while taking the grown bounds.
            return RangeFactory.NewWithMinMax(range, grown.Min, grown.Max);
        }

        /// <summary>
        /// Routes to log or linear growth so callers need not branch on the axis scale.
        /// </summary>
        internal static IRange GrowBy(this IRange range, double minFraction, double maxFraction, bool isLogarithmic, double logBase)
        {
            if (isLogarithmic)
            {
                return range.GrowByLog(minFraction, maxFraction, logBase);
            }

            return range.GrowBy(minFraction, maxFraction);
        }

        internal static IRange GrowBy(this IRange range, double minFraction, double maxFraction, IDiscontinuousDateTimeCalendar calendar)
        {
            // Both bounds are measured against the calendar from DateTime.MinValue, so growth is a
            // fraction of the calendar span rather than of raw ticks.
            DoubleRange intermediate = new DoubleRange(calendar.GetDiffBetweenValues(DateTime.MinValue, range.Min.ToDateTime(), true), calendar.GetDiffBetweenValues(DateTime.MinValue, range.Max.ToDateTime(), true));

            // The clone is grown so that intermediate stays unchanged for the offset subtraction
            // below.
            IRange grownRelative = ((IRange)intermediate.Clone()).GrowBy(minFraction, maxFraction);
            // Each bound moves by its offset from its own original date through the calendar,
            // which lets the result step over the calendar's gaps.
            double min = calendar.GetValueByOffset(range.Min.ToDateTime(), grownRelative.AsDoubleRange().Min - intermediate.Min.ToDouble()).ToDouble();
            double max = calendar.GetValueByOffset(range.Max.ToDateTime(), grownRelative.AsDoubleRange().Max - intermediate.Max.ToDouble()).ToDouble();
            IRange grown = new DoubleRange(min, max);
            return RangeFactory.NewWithMinMax(range, grown.Min, grown.Max);
        }

        /// <summary>
        /// Given an IEnumerable of <see cref="IRange"/>, returns a new range that is the union
        /// of all ranges. Use this method if you need to merge many ranges together
        /// </summary>
        /// <param name="ranges">A list of Ranges</param>
        /// <returns>A new Range that is the union of all ranges </returns>
        public static IRange Union(this IEnumerable<IRange> ranges)
        {
            // An empty sequence leaves this null, so the caller gets null back.
            IRange retVal = null;
            foreach (var range in ranges)
            {
                if (retVal == null)
                {
                    // The first range is returned as the same instance when it is the only one.
                    retVal = range;
                }
                else
                {
                    retVal = retVal.Union(range);
                }
            }

            return retVal;
        }

        /// <summary>
        /// The range with its bounds in order: a range whose Min is above its Max is turned round.
        /// </summary>
        internal static DoubleRange AsValidRange(this DoubleRange range)
        {
            return range.Min <= range.Max ? range : new DoubleRange(range.Max, range.Min);
        }

        internal static IRange ToDefaultRange(this IRange range)
        {
            // The concrete type decides which default kind is made, and the order of these tests
            // matters if one type derives from another.
            var doubleRange = range as DoubleRange;
            if (doubleRange != null)
            {
                return new DefaultDoubleRange(doubleRange);
            }

            var indexRange = range as IndexRange;
            if (indexRange != null)
            {
                return new DefaultIndexRange(indexRange);
            }

            var timeSpanRange = range as TimeSpanRange;
            if (timeSpanRange != null)
            {
                return new DefaultTimeSpanRange(timeSpanRange);
            }

            var dateRange = range as DateRange;
            if (dateRange != null)
            {
                return new DefaultDateRange(dateRange);
            }

            // Any other range kind is rejected, and the message names its type.
            throw new ArgumentException(string.Format(StringResources.GetString(233133), range.GetType()));
        }

        /// <summary>
        /// Converts an IRange to a <see cref="DateRange"/>
        /// </summary>
        /// <param name="range"></param>
        /// <returns></returns>
        public static DateRange ToDateRange(this IRange range)
        {
            if (range == null)
            {
                return null;
            }

            // Inputs of the default date kind keep that default marker in the converted range.
            if (range is DefaultDateRange || range is DefaultTimeSpanRange)
            {
                return new DefaultDateRange(range.Min.ToDateTime(), range.Max.ToDateTime());
            }

            return new DateRange(range.Min.ToDateTime(), range.Max.ToDateTime());
        }

        /// <summary>
        /// Converts an IRange to a <see cref="TimeSpanRange"/>
        /// </summary>
        /// <param name="range"></param>
        /// <returns></returns>
        public static TimeSpanRange ToTimeSpanRange(this IRange range)
        {
            if (range == null)
            {
                return null;
            }

            // Inputs of the default date kind give a default time-span range.
            if (range is DefaultDateRange || range is DefaultTimeSpanRange)
            {
                return new DefaultTimeSpanRange(range.Min.ToTimeSpan(), range.Max.ToTimeSpan());
            }

            return new TimeSpanRange(range.Min.ToTimeSpan(), range.Max.ToTimeSpan());
        }
    }
}
