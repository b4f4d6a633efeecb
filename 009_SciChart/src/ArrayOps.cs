/*
 * Gives chart buffers type-specific array scans. IArrayOps lists them, and ArrayOps<T> implements
 * the shared ones by handing each window to SafeArrayMath or by looping with the cached IMath of
 * T. ArrayOpsRegistry derives one private ops class per element type, and the double and float
 * ones add sort and slice members. Two index conventions meet here: Min, Max and MinMax turn their
 * count into an exclusive end before calling SafeArrayMath, while the NaN, sort and spacing checks
 * pass the count on unchanged. A caller that mixes them up scans the wrong window.
 */
using System;
using System.Collections.Generic;
using SciChart.Data.Numerics.GenericMath;
using SciChart.Data.Utility;

/// <summary>
/// Typed array operations of one element type. The buffers call the Get*/Contains*/Is* members
/// (GetMaximum, GetMinimum and GetMinMax take an exclusive end index, the others a count);
/// ArrayOpsRegistry calls Min, Max, MinMax, HasNaN and MinGreaterThan with a start and a count.
/// </summary>
internal interface IArrayOps<T>
{
    T Min(T[] values, int startIndex, int count);

    T Max(T[] values, int startIndex, int count);

    void MinMax(T[] values, int startIndex, int count, out T min, out T max);

    bool HasNaN(T[] values, int startIndex, int count);

    bool MinGreaterThan(T[] values, int startIndex, int count, double floor, out double result);

    bool IsSorted(T[] values, int startIndex, int count);

    bool IsSortedDescending(T[] values, int startIndex, int count);

    ArrayRange Slice(T[] values, int startIndex, int count);

    T GetMaximum(T[] values);

    T GetMaximum(T[] values, int startIndex, int endIndex);

    T GetMinimum(T[] values);

    T GetMinimum(T[] values, int startIndex, int endIndex);

    void GetMinMax(T[] values, out T min, out T max);

    void GetMinMax(T[] values, int startIndex, int endIndex, out T min, out T max);

    bool ContainsNaN(T[] values, int startIndex, int count);

    bool ContainsBoundaryValues(T[] values, int startIndex, int count);

    bool IsSortedAscending(T[] values);

    bool IsSortedAscending(T[] values, int startIndex, int count);

    bool IsEvenlySpaced(T[] values, double epsilon, out double spacing);

    bool IsEvenlySpaced(T[] values, int startIndex, int count, double epsilon, out double spacing);
}

/// <summary>
/// The windowed operations every typed ops class of ArrayOpsRegistry shares, done by SafeArrayMath
/// and the type's <see cref="IMath{T}"/>.
/// </summary>
internal abstract class ArrayOps<T>
{
    /// <summary>
    /// Read once per closed type T, so each ops class gets its own math helper without a lookup per
    /// call.
    /// </summary>
    private static readonly IMath<T> TMath = GenericMathExt<T>.Math;

    public T Min(T[] values, int startIndex, int count)
    {
        // startIndex + count is the exclusive end: a start of 2 and a count of 3 give an end of 5,
        // which covers indices 2, 3 and 4.
        return SafeArrayMath.Min(values, startIndex, startIndex + count);
    }

    public T Max(T[] values, int startIndex, int count)
    {
        return SafeArrayMath.Max(values, startIndex, startIndex + count);
    }

    public void MinMax(T[] values, int startIndex, int count, out T min, out T max)
    {
        SafeArrayMath.MinMax(values, startIndex, startIndex + count, out min, out max);
    }

    public bool HasNaN(T[] values, int startIndex, int count)
    {
        // Here the count goes through as a count and is not turned into an end.
        return SafeArrayMath.HasNaNsInRange(values, startIndex, count);
    }

    /// <summary>
    /// The lowest value above floor, as a double; false when there is none.
    /// </summary>
    public bool MinGreaterThan(T[] values, int startIndex, int count, double floor, out double result)
    {
        // Starting at double.MaxValue lets the first value above floor replace it, and found tells
        // a real result from this start value.
        result = double.MaxValue;
        var found = false;
        // There is no bounds check here; a window past the array's end throws
        // IndexOutOfRangeException.
        for (int i = startIndex; i < startIndex + count; i++)
        {
            var value = TMath.ToDouble(values[i]);
            // The comparison with floor is strict. With floor 0 and values {3, -1, 0, 2}, -1 and 0
            // are passed over and the result is 2.
            if (value > floor && value < result)
            {
                result = value;
                found = true;
            }
        }

        return found;
    }

    public T GetMaximum(T[] values)
    {
        return SafeArrayMath.Max(values, 0, values.Length);
    }

    public T GetMaximum(T[] values, int startIndex, int endIndex)
    {
        // This overload takes an exclusive end index, not a count, unlike Min.
        return SafeArrayMath.Max(values, startIndex, endIndex);
    }

    public T GetMinimum(T[] values)
    {
        return SafeArrayMath.Min(values, 0, values.Length);
    }

    public T GetMinimum(T[] values, int startIndex, int endIndex)
    {
        return SafeArrayMath.Min(values, startIndex, endIndex);
    }

    public void GetMinMax(T[] values, out T min, out T max)
    {
        SafeArrayMath.MinMax(values, 0, values.Length, out min, out max);
    }

    public void GetMinMax(T[] values, int startIndex, int endIndex, out T min, out T max)
    {
        SafeArrayMath.MinMax(values, startIndex, endIndex, out min, out max);
    }

    public bool ContainsNaN(T[] values, int startIndex, int count)
    {
        return SafeArrayMath.HasNaNsInRange(values, startIndex, count);
    }

    /// <summary>
    /// True when a value in the window is the type's MinValue or MaxValue, or an infinity.
    /// </summary>
    public bool ContainsBoundaryValues(T[] values, int startIndex, int count)
    {
        // The default comparer makes these exact equality tests against the type's extreme values.
        var comparer = EqualityComparer<T>.Default;
        for (int i = startIndex; i < startIndex + count; i++)
        {
            var value = values[i];
            // For example, a double window {1, +infinity, 3} returns true at the second item,
            // before the third is read.
            if (comparer.Equals(value, TMath.MinValue) || comparer.Equals(value, TMath.MaxValue) || double.IsInfinity(TMath.ToDouble(value)))
            {
                return true;
            }
        }

        return false;
    }

    public bool IsSortedAscending(T[] values)
    {
        return SafeArrayMath.IsStrictlySorted(values, 0, values.Length);
    }

    public bool IsSortedAscending(T[] values, int startIndex, int count)
    {
        // Ascending order is delegated to the strict sort check, with a count.
        return SafeArrayMath.IsStrictlySorted(values, startIndex, count);
    }

    public bool IsEvenlySpaced(T[] values, double epsilon, out double spacing)
    {
        return SafeArrayMath.GetMinDistanceBetweenPoints(values, epsilon, out spacing);
    }

    public bool IsEvenlySpaced(T[] values, int startIndex, int count, double epsilon, out double spacing)
    {
        // The spacing comes from SafeArrayMath.GetMinDistanceBetweenPoints, with epsilon as its
        // tolerance.
        return SafeArrayMath.GetMinDistanceBetweenPoints(values, startIndex, count, epsilon, out spacing);
    }
}

internal static partial class ArrayOpsRegistry
{
    private partial class DecimalArrayOps : ArrayOps<decimal> { }

    private partial class Int32ArrayOps : ArrayOps<int> { }

    private partial class UInt32ArrayOps : ArrayOps<uint> { }

    private partial class Int64ArrayOps : ArrayOps<long> { }

    private partial class UInt64ArrayOps : ArrayOps<ulong> { }

    private partial class Int16ArrayOps : ArrayOps<short> { }

    private partial class UInt16ArrayOps : ArrayOps<ushort> { }

    private partial class ByteArrayOps : ArrayOps<byte> { }

    private partial class SByteArrayOps : ArrayOps<sbyte> { }

    private partial class DateTimeArrayOps : ArrayOps<DateTime> { }

    private partial class TimeSpanArrayOps : ArrayOps<TimeSpan> { }

    /// <summary>
    /// The floating point ops order by value; NaN breaks the order.
    /// </summary>
    private partial class DoubleArrayOps : ArrayOps<double>
    {
        /// <summary>
        /// Ascending order here uses the same strict check as IsSortedAscending, not a loop like
        /// the descending one.
        /// </summary>
        public bool IsSorted(double[] values, int startIndex, int count)
        {
            return SafeArrayMath.IsStrictlySorted(values, startIndex, count);
        }

        public bool IsSortedDescending(double[] values, int startIndex, int count)
        {
            // Each item is compared with the one before it. A window of 0 or 1 item never enters
            // the loop and counts as sorted descending.
            for (int i = startIndex + 1; i < startIndex + count; i++)
            {
                // The test is negated so that a NaN on either side, which fails every comparison,
                // ends the check with false. Equal neighbours pass, so {5, 5, 3} counts as
                // descending.
                if (!(values[i] <= values[i - 1]))
                {
                    return false;
                }
            }

            return true;
        }

        public ArrayRange Slice(double[] values, int startIndex, int count)
        {
            return default(ArrayRange);
        }
    }

    private partial class SingleArrayOps : ArrayOps<float>
    {
        public bool IsSorted(float[] values, int startIndex, int count)
        {
            return SafeArrayMath.IsStrictlySorted(values, startIndex, count);
        }

        public bool IsSortedDescending(float[] values, int startIndex, int count)
        {
            // This uses the same negated test as the double version: a NaN gives false and equal
            // neighbours pass.
            for (int i = startIndex + 1; i < startIndex + count; i++)
            {
                if (!(values[i] <= values[i - 1]))
                {
                    return false;
                }
            }

            return true;
        }

        public ArrayRange Slice(float[] values, int startIndex, int count)
        {
            return default(ArrayRange);
        }
    }
}
