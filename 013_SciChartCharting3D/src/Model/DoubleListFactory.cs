/*
 * Copies a typed array into a double array. It matches T at run time against a fixed set of
 * numeric, DateTime, TimeSpan and decimal types, then hands the array to the ConvertDoubles
 * overload for that element type.
 */
using System;
using SciChart.Core.Framework;

namespace SciChart.Charting3D.Model
{
    internal static partial class DoubleListFactory
    {
        /// <summary>
        /// outputArray must be supplied by the caller; it and count are passed unchanged to
        /// whichever overload is chosen.
        /// </summary>
        internal static void Convert<T>(T[] inputArray, double[] outputArray, int count) where T : IComparable
        {
            if (typeof(T) == typeof(double))
            {
                // Casting through object lets the generic T[] be treated as the concrete array
                // type. The typeof test just above guarantees the cast matches, because T is
                // exactly double here.
                ConvertDoubles((double[])(object)inputArray, outputArray, count);
            }
            else if (typeof(T) == typeof(float))
            {
                ConvertDoubles((float[]) (object) inputArray, outputArray, count);
            }
            else if (typeof(T) == typeof(int))
            {
                ConvertDoubles((int[])(object)inputArray, outputArray, count);
            }
            else if (typeof(T) == typeof(uint))
            {
                ConvertDoubles((uint[])(object)inputArray, outputArray, count);
            }
            else if (typeof(T) == typeof(long))
            {
                ConvertDoubles((long[])(object)inputArray, outputArray, count);
            }
            else if (typeof(T) == typeof(ulong))
            {
                ConvertDoubles((ulong[])(object)inputArray, outputArray, count);
            }
            else if (typeof(T) == typeof(short))
            {
                ConvertDoubles((short[])(object)inputArray, outputArray, count);
            }
            else if (typeof(T) == typeof(ushort))
            {
                ConvertDoubles((ushort[])(object)inputArray, outputArray, count);
            }
            else if (typeof(T) == typeof(byte))
            {
                ConvertDoubles((byte[])(object)inputArray, outputArray, count);
            }
            else if (typeof(T) == typeof(sbyte))
            {
                ConvertDoubles((sbyte[])(object)inputArray, outputArray, count);
            }
            else if (typeof(T) == typeof(DateTime))
            {
                // DateTime and TimeSpan are not numeric types, so their double values come from
                // their own ConvertDoubles overloads.
                ConvertDoubles((DateTime[])(object)inputArray, outputArray, count);
            }
            else if (typeof(T) == typeof(TimeSpan))
            {
                ConvertDoubles((TimeSpan[])(object)inputArray, outputArray, count);
            }
            else if (typeof(T) == typeof(decimal))
            {
                ConvertDoubles((decimal[]) (object) inputArray, outputArray, count);
            }
            else
            {
                // Any other T that meets the IComparable constraint, such as string, an enum or
                // Guid, ends here. With T = Guid, for example, the message names System.Guid[].
                throw new InvalidOperationException("Cannot convert type " + typeof (T) + "[] to double[]");
            }
        }
    }
}
