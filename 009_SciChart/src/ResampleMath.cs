using System;

internal static class ResampleMath
{
    /// <summary>
    /// Returns old + (delta * count)
    /// </summary>
    /// <param name="old">The old coordinate value </param>
    /// <param name="delta">the time delta</param>
    /// <param name="count">count of intervals</param>
    public static double MultiplyAdd(double old, double delta, ulong count)
    {
        // count is converted to double before the multiply. Counts above 2^53 can therefore lose
        // their lowest bits.
        return old + delta * count;
    }

    /// <summary>
    /// Calculates how many sampleRate intervals fit between minimum and maximum.
    /// The quotient is rounded to 10 decimals first, then by the rounding mode.
    /// Returns 0 when maximum is below minimum, and -1 in the exact mode when the quotient is not whole.
    /// </summary>
    /// <param name="minimum">Smallest value</param>
    /// <param name="sampleRate">Rate of a sample</param>
    /// <param name="maximum">Largest value</param>
    /// <param name="rounding">Rounding mode, default RoundingMode.ToZero</param>
    /// <returns>The number of intervals</returns>
    public static int CountSteps(double minimum, double sampleRate, double maximum, RoundingMode rounding = RoundingMode.ToZero)
    {
        // An inverted range yields 0 in every rounding mode, so no exception is thrown here. When
        // maximum equals minimum, the quotient is 0 and the switch also returns 0.
        if (maximum < minimum)
        {
            return 0;
        }

        // Rounding to 10 decimals absorbs floating-point noise. For example, with minimum 0,
        // sampleRate 0.1 and maximum 0.3, the raw quotient is 3.0000000000000004. After rounding
        // it becomes 3, so the ceiling mode returns 3 instead of 4, and the whole-number test
        // below still passes.
        double steps = Math.Round((maximum - minimum) / sampleRate, 10);
        switch (rounding)
        {
            // In this mode a quotient with a fractional part returns -1 instead of a count.
            // Callers must therefore check for a negative result.
            case RoundingMode.ToNegativeInfinity:
                if (steps % 1.0 != 0.0)
                    return -1;
                // steps is never negative here, so the truncating cast gives the same result as
                // rounding down.
                return (int)steps;
            case RoundingMode.ToNearest:
                // Math.Round uses banker's rounding by default, so 2.5 becomes 2 and 3.5 becomes
                // 4.
                return (int)Math.Round(steps);
            case RoundingMode.ToZero:
                // The cast truncates toward zero. For example, 2.9 becomes 2.
                return (int)steps;
            case RoundingMode.ToPositiveInfinity:
                // Any leftover fraction counts as one more step. For example, 2.1 becomes 3.
                return (int)Math.Ceiling(steps);
            default:
                // Any RoundingMode value not listed above throws instead of returning a count.
                throw new ArgumentOutOfRangeException(ResourceStrings.GetString(34987));
        }
    }
}
