using System;
using SciChart.Core.Extensions;

/// <summary>
/// Calculates a rounded tick range and tick spacing for a range of whole values
/// </summary>
internal class TickRangeCalculator
{
    /// <summary>
    /// Static, so the value is shared by every instance and set again by each constructor.
    /// </summary>
    private static uint maxTicks;
    private readonly long minimum;
    private readonly long maximum;
    private readonly int minorsPerMajor;
    private long delta;
    private Tuple<long, long> tickRange;

    internal TickRangeCalculator(long min, long max, int minorsPerMajor, uint maxTicks = 10)
    {
        if (minorsPerMajor < 1)
        {
            throw new ArgumentException(StringResources.GetString(31834));
        }

        minimum = min;
        maximum = max;
        this.minorsPerMajor = minorsPerMajor;
        TickRangeCalculator.maxTicks = maxTicks;
        Calculate();
    }

    public Tuple<long, long> MinorTickRange
    {
        get { return new Tuple<long, long>(delta / minorsPerMajor, delta); }
    }

    internal Tuple<long, long> TickRange
    {
        get { return tickRange; }
    }

    /// <summary>
    /// Given the minimum and maximum value, calculates the tick spacing and the rounded tick range
    /// </summary>
    private void Calculate()
    {
        // The number of gaps is one less than the number of ticks, never below one; e.g. 10 ticks
        // give 9 gaps.
        var divisions = (uint)Math.Max((int)maxTicks - 1, 1);
        var span = GetNiceTick(maximum - minimum, false);
        span = span / divisions;

        // A span that divides down to zero falls back to a step of one, which keeps the divisions
        // below from dividing by zero.
        delta = span > 0 ? GetNiceTick(span, true) : 1;

        // Integer division truncates toward zero, so a negative minimum rounds up rather than
        // down; e.g. -7 / 5 * 5 is -5.
        var first = minimum / delta * delta;
        var last = maximum / delta * delta;
        tickRange = Tuple.Create(first, last);
    }

    /// <summary>
    /// Rounds a value to 1, 2, 5 or 10 * 10^n
    /// </summary>
    /// <param name="value">The value to round</param>
    /// <param name="round">If true, rounds to the nearest nice value, else to the next nice value</param>
    /// <returns>The nice value</returns>
    private long GetNiceTick(long value, bool round)
    {
        // A value of zero or less gives an exponent that is not a finite number, so callers need a
        // positive value here.
        var exponent = Math.Floor(Math.Log10(value));
        // The fraction lies between 1 and 10 and is rounded to one decimal place; e.g. 340 gives
        // exponent 2 and fraction 3.4.
        var fraction = (value / Math.Pow(10, exponent)).RoundOff(1, MidpointRounding.AwayFromZero);
        long niceTick;

        if (round)
        {
            // Rounding mode picks the nearest of 1, 2, 5 or 10; e.g. 3.4 gives 5, so 340 becomes
            // 500.
            if (fraction < 1.5)
                niceTick = 1;
            else if (fraction < 3)
                niceTick = 2;
            else if (fraction < 7)
                niceTick = 5;
            else
                niceTick = 10;
        }
        else
        {
            // Ceiling mode picks the next value at or above the fraction; e.g. 2.1 gives 5.
            if (fraction <= 1)
                niceTick = 1;
            else if (fraction <= 2)
                niceTick = 2;
            else if (fraction <= 5)
                niceTick = 5;
            else
                niceTick = 10;
        }

        return niceTick * (long)Math.Pow(10, exponent);
    }
}
