/*
 * Copies the first count elements of a typed array into a double array, with one overload per
 * element type chosen by the array's static type. Numeric values go through the built-in
 * conversion to double, and DateTime and TimeSpan values are written as their ticks. The output
 * array must hold at least count values. Entries past count are left as they were.
 */
using System;

namespace SciChart.Charting3D.Model
{
    /// <summary>
    /// The typed copies behind <see cref="Convert{T}"/>: each writes the first count values as
    /// doubles; DateTime and TimeSpan values become their ticks.
    /// </summary>
    internal static partial class DoubleListFactory
    {
        /// <summary>
        /// count must not exceed either array's length; otherwise the loop throws
        /// IndexOutOfRangeException after writing the earlier values.
        /// </summary>
        internal static void ConvertDoubles(double[] inputArray, double[] outputArray, int count)
        {
            for (var i = 0; i < count; i++)
            {
                outputArray[i] = inputArray[i];
            }
        }

        internal static void ConvertDoubles(float[] inputArray, double[] outputArray, int count)
        {
            for (var i = 0; i < count; i++)
            {
                // A float widens to double exactly, so 0.1f is stored as 0.100000001490116…, not
                // 0.1.
                outputArray[i] = inputArray[i];
            }
        }

        internal static void ConvertDoubles(int[] inputArray, double[] outputArray, int count)
        {
            for (var i = 0; i < count; i++)
            {
                outputArray[i] = inputArray[i];
            }
        }

        internal static void ConvertDoubles(uint[] inputArray, double[] outputArray, int count)
        {
            for (var i = 0; i < count; i++)
            {
                outputArray[i] = inputArray[i];
            }
        }

        internal static void ConvertDoubles(long[] inputArray, double[] outputArray, int count)
        {
            for (var i = 0; i < count; i++)
            {
                // Values above 2^53 lose precision: 9007199254740993 becomes 9007199254740992.
                outputArray[i] = inputArray[i];
            }
        }

        internal static void ConvertDoubles(ulong[] inputArray, double[] outputArray, int count)
        {
            for (var i = 0; i < count; i++)
            {
                // Large values round, so ulong.MaxValue becomes 2^64.
                outputArray[i] = inputArray[i];
            }
        }

        internal static void ConvertDoubles(short[] inputArray, double[] outputArray, int count)
        {
            for (var i = 0; i < count; i++)
            {
                outputArray[i] = inputArray[i];
            }
        }

        internal static void ConvertDoubles(ushort[] inputArray, double[] outputArray, int count)
        {
            for (var i = 0; i < count; i++)
            {
                outputArray[i] = inputArray[i];
            }
        }

        internal static void ConvertDoubles(byte[] inputArray, double[] outputArray, int count)
        {
            for (var i = 0; i < count; i++)
            {
                outputArray[i] = inputArray[i];
            }
        }

        internal static void ConvertDoubles(sbyte[] inputArray, double[] outputArray, int count)
        {
            for (var i = 0; i < count; i++)
            {
                outputArray[i] = inputArray[i];
            }
        }

        internal static void ConvertDoubles(decimal[] inputArray, double[] outputArray, int count)
        {
            for (var i = 0; i < count; i++)
            {
                // The explicit cast rounds to the nearest double, so decimals with more digits
                // than a double holds lose the extra digits.
                outputArray[i] = (double)inputArray[i];
            }
        }

        internal static void ConvertDoubles(DateTime[] inputArray, double[] outputArray, int count)
        {
            for (var i = 0; i < count; i++)
            {
                // Ticks are 100-nanosecond units, so one second is 10,000,000. The DateTime's Kind
                // is not carried over.
                outputArray[i] = inputArray[i].Ticks;
            }
        }

        internal static void ConvertDoubles(TimeSpan[] inputArray, double[] outputArray, int count)
        {
            for (var i = 0; i < count; i++)
            {
                // TimeSpan ticks can be negative; one minute is 600,000,000.
                outputArray[i] = inputArray[i].Ticks;
            }
        }
    }
}
