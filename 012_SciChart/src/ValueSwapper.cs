using System;

/// <summary>
/// Small value helpers of the charting code: swapping, clamping and rounding.
/// </summary>
internal static class ValueSwapper
{
    public static void Swap<T>(ref T first, ref T second)
    {
        var temp = first;
        first = second;
        second = temp;
    }

    /// <summary>
    /// Orders two points by X, swapping their Y values along with them.
    /// </summary>
    public static void SwapXyMin(ref double x, ref double x1, ref double y, ref double y1)
    {
        if (x > x1)
        {
            Swap(ref x, ref x1);
            Swap(ref y, ref y1);
        }
    }

    public static bool IsNaN(double value)
    {
        return double.IsNaN(value);
    }

    public static T Clamp<T>(T value, T min, T max) where T : IComparable<T>
    {
        if (value.CompareTo(min) < 0)
        {
            return min;
        }
        return value.CompareTo(max) > 0 ? max : value;
    }

    /// <summary>
    /// The largest multiple of <paramref name="step"/> not above the value: 10 with step 7 gives 7.
    /// </summary>
    public static double RoundDownToMultiple(double value, double step)
    {
        return Math.Floor(value / step) * step;
    }

    public static bool IsIntegerType(Type type)
    {
        return type == typeof(int) || type == typeof(long) || type == typeof(short) || type == typeof(byte)
               || type == typeof(uint) || type == typeof(ulong) || type == typeof(ushort) || type == typeof(sbyte);
    }
}
