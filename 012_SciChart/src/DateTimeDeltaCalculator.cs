/*
 * Keeps one lazily created shared instance that reduces each date value to its DateTime tick
 * count, so the date base class works on long numbers.
 */
using System;
using SciChart.Core.Extensions;

internal class DateTimeDeltaCalculator : DateDeltaCalculatorBase
{
    private static DateTimeDeltaCalculator _instance;

    internal static DateTimeDeltaCalculator Instance
    {
        get { return _instance ?? (_instance = new DateTimeDeltaCalculator()); }
    }

    protected DateTimeDeltaCalculator()
    {
    }

    protected override long ToTicks(IComparable dateValue)
    {
        return dateValue.ToDateTime().Ticks;
    }
}
