using System;
using SciChart.Core.Extensions;

namespace SciChart.Data.Model
{
    /// <summary>
    /// Allows the creation of IRange types without knowing anything about what type the range stores
    /// </summary>
    public static class RangeFactory
    {
        /// <summary>
        /// Creates a <see cref="IRange"/> instance of the correct type from the type of <param name="originalRange"></param>
        /// </summary>
        public static IRange NewWithMinMax(IRange originalRange, IComparable min, IComparable max)
        {
            // Bounds must be ordered before cloning; min equal to max is accepted, so a zero-width
            // range is allowed.
            ArgumentGuard.Assert(min, ResourceStrings.GetString(43800)).IsLessThanOrEqualTo(max, ResourceStrings.GetString(43780));
            // The clone keeps the concrete range type of the original, so callers get back the
            // same kind of range with only the bounds replaced.
            var newRange = (IRange)originalRange.Clone();
            newRange.SetMinMax(min.ToDouble(), max.ToDouble());
            return newRange;
        }

        /// <summary>
        /// Creates a <see cref="IRange"/> instance of the correct type from the type of <param name="originalRange"></param>
        /// and sets its values within the <paramref name="rangeLimit"/>.
        /// </summary>
        public static IRange NewWithMinMax(IRange originalRange, double min, double max, IRange rangeLimit)
        {
            var newRange = (IRange)originalRange.Clone();
            newRange.SetMinMaxWithLimit(min, max, rangeLimit);
            return newRange;
        }

        /// <summary>
        /// Creates a new IRange instance of the correct <see cref="IRange"/> type, given the types of <paramref name="min"/> and
        /// <paramref name="max"/>
        /// If <paramref name="min"/> and <paramref name="max"/> are of unknown types, returns a new <see cref="DoubleRange"/>
        /// </summary>
        /// <param name="min">The minimum value</param>
        /// <param name="max">The maximum value</param>
        public static IRange NewRange(IComparable min, IComparable max)
        {
            // Dispatch uses the runtime type of min only, so max must be of the same type or the
            // unboxing casts below throw.
            Type type = ((object)min).GetType();
            IRange range;
            if (type == typeof(float))
            {
                range = new FloatRange((float)(object)min, (float)(object)max);
            }
            else if (type == typeof(int))
            {
                range = new IntegerRange((int)(object)min, (int)(object)max);
            }
            else if (type == typeof(long))
            {
                range = new Int64Range((long)(object)min, (long)(object)max);
            }
            else if (type == typeof(DateTime))
            {
                range = new DateRange((DateTime)(object)min, (DateTime)(object)max);
            }
            else if (type == typeof(TimeSpan))
            {
                range = new TimeSpanRange((TimeSpan)(object)min, (TimeSpan)(object)max);
            }
            else
            {
                // Any type not matched above, including double, decimal and short, ends up as a
                // DoubleRange built from converted values.
                range = new DoubleRange(min.ToDouble(), max.ToDouble());
            }

            return range;
        }

        /// <summary>
        /// Creates a new IRange instance of the given <see cref="IRange"/> type and initializes with the given
        /// <paramref name="min"/> and <paramref name="max"/> values
        /// </summary>
        /// <param name="rangeType">The type of <see cref="IRange"/>. Must return a valid, parameterless constructor</param>
        /// <param name="min">The minimum value</param>
        /// <param name="max">The maximum value</param>
        public static IRange NewRange(Type rangeType, IComparable min, IComparable max)
        {
            // The cast yields null if rangeType does not implement IRange, and the next line would
            // then throw.
            var range = Activator.CreateInstance(rangeType) as IRange;
            // Bounds go through double, so very large long values can lose precision.
            range.SetMinMax(min.ToDouble(), max.ToDouble());
            return range;
        }
    }
}
