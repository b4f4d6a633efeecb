using System;

namespace SciChart.Core.Extensions
{
    public static class DoubleExtensions
    {
        /// <summary>
        /// False for NaN and for both infinities.
        /// </summary>
        public static bool IsRealNumber(this double value)
        {
            return !double.IsNaN(value) && !double.IsInfinity(value);
        }

        /// <summary>
        /// The value held within min and max.
        /// </summary>
        public static double Clip(this double value, double min, double max)
        {
            return value < min ? min : value > max ? max : value;
        }

        /// <summary>
        /// The nearest whole number, for a pixel coordinate.
        /// </summary>
        public static int RoundToInt(this double value)
        {
            return (int)Math.Round(value);
        }

        /// <summary>
        /// Steps the value up by the given number of units in the last place.
        /// </summary>
        internal static double IncrementByUlps(this double value, long ulps)
        {
            var bits = BitConverter.DoubleToInt64Bits(value);
            return BitConverter.Int64BitsToDouble(value >= 0 ? bits + ulps : bits - ulps);
        }
    }
}
