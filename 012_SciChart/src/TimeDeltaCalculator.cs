/*
 * Picks major and minor tick spacing for time axes. Values become tick counts through the
 * subclass's ToTicks, and the span between them is matched against an ascending table of steps.
 * The minor step is the table entry two places below the chosen major step. Spans too large for
 * the table fall back to rounding a whole number of years through TickRangeCalculator. Major steps
 * with no entry two places below fall back to rounding raw ticks the same way.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using SciChart.Charting.Model;
using SciChart.Charting.Numerics.DeltaCalculators;
using SciChart.Core.Extensions;

/// <summary>
/// Defines a delta calculator for timespans
/// </summary>
internal class TicksDeltaCalculator : DateDeltaCalculatorBase
{
    private static TicksDeltaCalculator instance;
    internal static TicksDeltaCalculator Instance
    {
        get { return instance ?? (instance = new TicksDeltaCalculator()); }
    }

    protected TicksDeltaCalculator()
    {
    }

    protected override long ToTicks(IComparable time)
    {
        return time.ToTimeSpan().Ticks;
    }
}

/// <summary>
/// Defines a base class for a Date Delta Calculator
/// </summary>
internal abstract class DateDeltaCalculatorBase : IDateDeltaCalculator, IDeltaCalculator
{
    /// <summary>
    /// Entries must stay in ascending order: the search takes the first entry that fits, and the
    /// minor step is found by its position.
    /// </summary>
    private readonly IList<TimeSpan> deltas = new[]
        {
            TimeSpan.FromSeconds(1),
            TimeSpan.FromSeconds(2),
            TimeSpan.FromSeconds(5),
            TimeSpan.FromSeconds(10),
            TimeSpan.FromSeconds(30),
            TimeSpan.FromMinutes(1),
            TimeSpan.FromMinutes(2),
            TimeSpan.FromMinutes(5),
            TimeSpan.FromMinutes(10),
            TimeSpan.FromMinutes(30),
            TimeSpan.FromHours(1),
            TimeSpan.FromHours(2),
            TimeSpan.FromHours(4),
            TimeSpan.FromDays(1),
            TimeSpan.FromDays(2),
            TimeSpan.FromDays(7),
            TimeSpan.FromDays(14),
            1.FromMonths(),
            3.FromMonths(),
            6.FromMonths(),
            1.FromYears(),
            2.FromYears(),
            5.FromYears(),
            10.FromYears()
        };

    private const uint MaxTicksDefault = 8;

    /// <summary>
    /// Distance, in table entries, from a major step back to its minor step.
    /// </summary>
    private const int MajorMinorDeltasOffset = 2;

    public TimeSpanDelta GetDeltaFromRange(IComparable min, IComparable max, int minorsPerMajor, uint maxTicks = MaxTicksDefault)
    {
        var minimum = this.ToTicks(min);
        var maximum = this.ToTicks(max);

        return this.GetDeltaFromRange(minimum, maximum, minorsPerMajor, maxTicks);
    }

    protected abstract long ToTicks(IComparable time);

    /// <summary>
    /// Gets the range delta from range
    /// </summary>
    /// <param name="minimum">The minimum</param>
    /// <param name="maximum">The maximum</param>
    /// <param name="minorsPerMajor">The minors per major interval</param>
    /// <param name="maxTicks"></param>
    /// <returns>The delta</returns>
    private TimeSpanDelta GetDeltaFromRange(long minimum, long maximum, int minorsPerMajor, uint maxTicks)
    {
        // A reversed range and, below, an empty one both yield zero major and minor deltas instead
        // of an error.
        if (maximum < minimum)
        {
            return new TimeSpanDelta(TimeSpan.Zero, TimeSpan.Zero);
        }

        var totalMinimumSpanDeltaTicks = maximum - minimum;
        
        if(totalMinimumSpanDeltaTicks == 0)
            return new TimeSpanDelta(TimeSpan.Zero, TimeSpan.Zero);

        var totalSpan = new TimeSpan(totalMinimumSpanDeltaTicks);

        // Takes the first step that covers the span when repeated maxTicks times: for 90 minutes
        // with maxTicks 8, 10 minutes fails (80 minutes) and 30 minutes fits (240). If nothing
        // fits, FirstOrDefault yields TimeSpan.Zero.
        var majorMinorSpan = this.deltas.FirstOrDefault(s => (new TimeSpan(s.Ticks*maxTicks) >= totalSpan));
        
        bool isYearBased = majorMinorSpan.Equals(TimeSpan.Zero);
        if (isYearBased)
        {
            // Counts whole years by integer division, rounded from 0 so only the span's length
            // matters; TickRangeCalculator throws if minorsPerMajor is below 1.
            long totalYearsSpan = totalMinimumSpanDeltaTicks/1.FromYears().Ticks;
            return this.GetYearBasedDelta(0, totalYearsSpan, minorsPerMajor,maxTicks);
        }

        return this.GetMajorMinorDelta(majorMinorSpan, totalMinimumSpanDeltaTicks, minorsPerMajor,  maxTicks);
    }

    private TimeSpanDelta GetYearBasedDelta(long minimum, long maximum, int minorsPerMajor, uint maxTicks, bool isAxisDelta = true)
    {
        var rounded = new TickRangeCalculator(minimum, maximum, minorsPerMajor, maxTicks).MinorTickRange;
        
        TimeSpan minorDelta = isAxisDelta 
            ? ((int)rounded.Item1).FromYears()
            : TimeSpan.FromTicks(rounded.Item1);
        TimeSpan majorDelta = isAxisDelta
            ? ((int)rounded.Item2).FromYears()
            : TimeSpan.FromTicks(rounded.Item2);

        return new TimeSpanDelta(minorDelta, majorDelta);
    }

    private TimeSpanDelta GetMajorMinorDelta(TimeSpan majorDelta, long maximum, int minorsPerMajor, uint maxTicks)
    {
        TimeSpanDelta delta = null;
        // A 30 minute major step sits at index 9, so index 7 gives a 5 minute minor step; a 1 or 2
        // second major step gives a negative index.
        int index = this.deltas.IndexOf(majorDelta) - MajorMinorDeltasOffset;

        if (index >= 0)
        {
            delta = new TimeSpanDelta(this.deltas[index], majorDelta);
        }
        else
        {
            // Here the raw tick count is rounded and the results are read back as ticks, not
            // years.
            delta = this.GetYearBasedDelta(0, maximum, minorsPerMajor, maxTicks, false);
        }

        return delta;
    }

    IAxisDelta IDeltaCalculator.GetDeltaFromRange(IComparable min, IComparable max, int minorsPerMajor, uint maxTicks)
    {
        return GetDeltaFromRange(min, max, minorsPerMajor, maxTicks);
    }
}
