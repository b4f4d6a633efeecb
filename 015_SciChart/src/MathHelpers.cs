using System;
using SciChart.Core.Extensions;

internal static class MathHelpers
{
    private const double RealNumberEpsilon = 1e-13;
    private static readonly decimal DecimalEpsilon = 1e-28m;

    /// <summary>
    /// Compute the division of value by divisor, then ceiling the result to the nearest multiple of divisor.
    /// </summary>
    /// <param name="value">Value to ceil</param>
    /// <param name="divisor">Divisor</param>
    public static double CeilingToStep(double value, double divisor)
    {
        // A zero divisor gives NaN or infinity rather than throwing. Example: 7 with step 2 gives
        // ceiling(3.5) * 2 = 8.
        return Math.Ceiling(value / divisor) * divisor;
    }

    /// <summary>
    /// Compute the division of value by divisor, then floor the result to the nearest multiple of divisor.
    /// </summary>
    /// <param name="value">Value to floor</param>
    /// <param name="divisor">Divisor</param>
    public static double FloorToStep(double value, double divisor)
    {
        // Example: -7 with step 2 gives floor(-3.5) * 2 = -8, so negatives move away from zero.
        return Math.Floor(value / divisor) * divisor;
    }

    /// <summary>
    /// Check if a dividend is an exact multiple of a divisor
    /// </summary>
    /// <param name="dividend">The dividend</param>
    /// <param name="divisor">The divisor</param>
    /// <returns>True if the dividend is an exact multiple of the divisor</returns>
    public static bool AreClose(double dividend, double divisor)
    {
        // Rounding to 15 places drops the last digits of floating noise before the ratio is taken.
        dividend = Math.Round(dividend, 15);

        // A divisor within 1e-13 of zero counts as zero, and the answer is false instead of an
        // infinite ratio.
        if (Math.Abs(divisor - 0) < RealNumberEpsilon)
        {
            return false; // Actually infinite
        }

        // Example: 0.3 / 0.1 is 2.9999999999999996, which differs from 3 by less than 1e-13 * 3,
        // so the result is true.
        double remainder = Math.Abs(dividend / divisor);

        // the tolerance scales with the magnitude of the ratio
        double multiplicationEpsilon = RealNumberEpsilon * remainder;

        // get the rounded value
        double rounded = Math.Round(remainder);

        // return true/false depending on diff of remainder and its rounded value.
        return Math.Abs(remainder - rounded) <= multiplicationEpsilon;
    }

    /// <summary>
    /// Check if a dividend is an exact multiple of a divisor
    /// </summary>
    /// <param name="dividend">The dividend</param>
    /// <param name="divisor">The divisor</param>
    /// <returns>True if the dividend is an exact multiple of the divisor</returns>
    internal static bool AreCloseDecimal(decimal dividend, decimal divisor)
    {
        // Decimal division by zero would throw, so a near-zero divisor returns false first.
        if (Math.Abs(divisor - decimal.Zero) < DecimalEpsilon)
        {
            return false; // Actually infinite
        }

        decimal remainder = Math.Abs(dividend / divisor);

        // the tolerance scales with the magnitude of the ratio
        decimal multiplicationEpsilon = DecimalEpsilon * remainder;

        // get the rounded value
        decimal rounded = Math.Round(remainder);

        // return true/false depending on diff of remainder and its rounded value.
        return Math.Abs(remainder - rounded) <= multiplicationEpsilon;
    }

    internal static decimal CeilingToStepDecimal(decimal value, decimal divisor)
    {
        // Unlike the double version, decimal division throws DivideByZeroException when the
        // divisor is zero.
        return decimal.Ceiling(value / divisor) * divisor;
    }

    /// <summary>
    /// Swap two variables of type int
    /// </summary>
    /// <param name="first">Variable</param>
    /// <param name="second">Variable</param>
    public static void SwapInts(ref int first, ref int second)
    {
        int temp = first;
        first = second;
        second = temp;
    }

    /// <summary>
    /// Swap two variables of type Long / Int64
    /// </summary>
    /// <param name="first">Variable</param>
    /// <param name="second">Variable</param>
    public static void SwapLongs(ref long first, ref long second)
    {
        long temp = first;
        first = second;
        second = temp;
    }

    /// <summary>
    /// Swap two variables of type double
    /// </summary>
    /// <param name="first">Variable</param>
    /// <param name="second">Variable</param>
    public static void SwapDoubles(ref double first, ref double second)
    {
        double temp = first;
        first = second;
        second = temp;
    }

    /// <summary>
    /// Swap two variables of type floating point
    /// </summary>
    /// <param name="first">Variable</param>
    /// <param name="second">Variable</param>
    public static void SwapFloats(ref float first, ref float second)
    {
        float temp = first;
        first = second;
        second = temp;
    }

    /// <summary>
    /// Swap two variables of a generic type of type IComparable
    /// </summary>
    /// <param name="first">Variable</param>
    /// <param name="second">Variable</param>
    public static void SwapValues<T>(ref T first, ref T second) where T : IComparable
    {
        T temp = first;
        first = second;
        second = temp;
    }

    /// <summary>
    /// If the first pair is in descending order, swaps both pairs of doubles
    /// </summary>
    /// <param name="first">Variable</param>
    /// <param name="second">Variable</param>
    /// <param name="third">Variable</param>
    /// <param name="fourth">Variable</param>
    public static void OrderPairs(ref double first, ref double second, ref double third, ref double fourth)
    {
        // Only the first pair is compared; the second pair follows it so that matching values stay
        // together.
        if (first > second)
        {
            double temp = first;
            first = second;
            second = temp;

            temp = third;
            third = fourth;
            fourth = temp;
        }
    }

    /// <summary>
    /// Clamps value into [minimum, maximum]. If minimum is greater than maximum, values below
    /// minimum return minimum and all others return maximum.
    /// </summary>
    public static int MedianInt(int value, int minimum, int maximum)
    {
        if (value < minimum) return minimum;
        if (value <= maximum) return value;
        return maximum;
    }

    public static long MedianLong(long value, long minimum, long maximum)
    {
        if (value < minimum) return minimum;
        if (value <= maximum) return value;
        return maximum;
    }

    public static double MedianDouble(double value, double minimum, double maximum)
    {
        if (value < minimum) return minimum;
        // Written as not-greater rather than less-or-equal so that a NaN value is returned
        // unchanged instead of being replaced by maximum.
        if (!(value > maximum)) return value;
        return maximum;
    }

    public static bool IsLogValueExact(double value, double @base, double logBase)
    {
        // The tolerance is double.Epsilon, the smallest positive double, so in practice the values
        // must match exactly.
        return Math.Abs(CeilingLogBase(value, @base, logBase) - value) <= double.Epsilon;
    }

    public static double CeilingLogBase(double value, double @base, double logBase)
    {
        bool isValueNegative = (Math.Sign(value) == -1);

        // Change of base: log of |value| in base |@base|. Example: value 1000 with base 10 gives
        // 3.
        double logValue = Math.Log(Math.Abs(value), logBase) / Math.Log(Math.Abs(@base), logBase);
        // Rounding to 5 places makes results such as 2.9999999 count as the exact power 3.
        logValue = Math.Round(logValue, 5);
        double intelligentResult = Math.Ceiling(logValue);

        // When |value| is already an exact power of the base, it is returned unchanged, keeping
        // its sign.
        if (Math.Abs(intelligentResult - logValue) < double.Epsilon)
        {
            return value;
        }

        // For negatives the exponent is lowered by one, so the magnitude shrinks. Example: -500 in
        // base 10 gives ceiling 3, lowered to 2, result -100.
        intelligentResult = isValueNegative ? intelligentResult - 1 : intelligentResult;

        double result = Math.Pow(@base, intelligentResult);
        return isValueNegative ? -result : result;
    }

    public static double FloorLogBase(double value, double @base, double logBase)
    {
        bool isValueNegative = (Math.Sign(value) == -1);

        double logValue = Math.Log(Math.Abs(value), logBase) / Math.Log(Math.Abs(@base), logBase);
        logValue = Math.Round(logValue, 5);
        double intelligentResult = Math.Floor(logValue);

        if (Math.Abs(intelligentResult - logValue) < double.Epsilon)
        {
            return value;
        }

        // For negatives the magnitude grows. Example: -500 in base 10 gives floor 2, raised to 3,
        // result -1000.
        intelligentResult = isValueNegative ? intelligentResult + 1 : intelligentResult;

        double result = Math.Pow(@base, intelligentResult);
        return isValueNegative ? -result : result;
    }

    public static bool IsIntegerLikeType(System.Type type)
    {
        // Every type not listed here, including decimal and non-numeric types, counts as
        // integer-like.
        return ((type != typeof (double)))
               && (type != typeof (float))
               && (type != typeof (DateTime))
               && (type != typeof (TimeSpan));
    }

    /// <summary>
    /// Checks if the given value is NaN
    /// </summary>
    /// <param name="value">Value to check. Must be System.Double</param>
    /// <returns>True if value is not a Number, false otherwise</returns>
    public static bool IsNaN(double value)
    {
        // NaN is the only double value that is not equal to itself.
        return value != value;
    }

    /// <summary>
    /// Converts an angle value specified in radians into an angle specified in degrees.
    /// </summary>
    /// <param name="radians">An angle in radians</param>
    /// <returns>The angle specified in degrees</returns>
    public static double ToDegrees(double radians)
    {
        return (radians * 180) / Math.PI;
    }

    public static void GetAdjustedBounds(long min, long max, out double minOut, out double maxOut)
    {
        minOut = min;
        maxOut = max;

        // Two different longs above 2^53 can convert to the same double; IncrementByUlps then
        // separates the bounds so that the range is not empty.
        if (min != max && minOut.CompareTo(maxOut) == 0)
        {
            if (min < max)
            {
                maxOut = maxOut.IncrementByUlps(1L);
            }
            else
            {
                minOut = minOut.IncrementByUlps(1L);
            }
        }
    }
}
