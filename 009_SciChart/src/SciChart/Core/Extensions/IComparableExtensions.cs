using System;
using System.Globalization;

namespace SciChart.Core.Extensions
{
    /// <summary>
    /// Conversions of the comparable values that ranges and series hold: DateTime and TimeSpan
    /// become their ticks, the numeric types their double value.
    /// </summary>
    public static class IComparableExtensions
    {
        public static double ToDouble(this IComparable comparable)
        {
            if (comparable == null)
            {
                return double.NaN;
            }

            if (comparable is DateTime)
            {
                return ((DateTime)comparable).Ticks;
            }

            if (comparable is TimeSpan)
            {
                return ((TimeSpan)comparable).Ticks;
            }

            return Convert.ToDouble(comparable, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// A DateTime from ticks, or the DateTime itself.
        /// </summary>
        public static DateTime ToDateTime(this IComparable comparable)
        {
            if (comparable is DateTime)
            {
                return (DateTime)comparable;
            }

            return new DateTime((long)comparable.ToDouble());
        }

        /// <summary>
        /// False for null, NaN and the infinities.
        /// </summary>
        public static bool IsDefined(this IComparable comparable)
        {
            if (comparable == null)
            {
                return false;
            }

            if (comparable is DateTime || comparable is TimeSpan || comparable is decimal)
            {
                return true;
            }

            var value = comparable.ToDouble();
            return !double.IsNaN(value) && !double.IsInfinity(value);
        }

        /// <summary>
        /// Rounds to the nearest whole number, halves away from zero.
        /// </summary>
        public static double RoundOff(this double value)
        {
            return Math.Round(value, MidpointRounding.AwayFromZero);
        }

        public static bool IsNaN(this double value)
        {
            return double.IsNaN(value);
        }

        public static bool IsNaN(this float value)
        {
            return float.IsNaN(value);
        }
    }
}
