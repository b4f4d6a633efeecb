/*
 * Supplies two delta calculators: one checks that min and max are real numbers and then returns a
 * constant DoubleAxisDelta built from 10 and 30 whatever the range, and the other exposes one
 * shared default numeric calculator.
 */
using System;
using SciChart.Charting.Model;
using SciChart.Charting.Numerics.DeltaCalculators;
using SciChart.Core.Extensions;

internal class FixedDeltaCalculator : IDeltaCalculator
{
    private const uint MaxTicksDefault = 12;

    public IAxisDelta<double> FixedDelta(double min, double max, int minorsPerMajor, uint maxTicks = MaxTicksDefault)
    {
        ArgumentGuard.Assert(min.IsRealNumber(), "min must be a real number");
        ArgumentGuard.Assert(max.IsRealNumber(), "max must be a real number");

        return new DoubleAxisDelta(10, 10 * 3);
    }

    IAxisDelta IDeltaCalculator.GetDeltaFromRange(IComparable min, IComparable max, int minorsPerMajor, uint maxTicks)
    {
        return FixedDelta(min.ToDouble(), max.ToDouble(), minorsPerMajor, maxTicks);
    }
}

internal class DefaultDeltaCalculator : DeltaCalculatorBase
{
    private static DeltaCalculatorBase instance;
    internal static DeltaCalculatorBase Instance
    {
        // The instance is created on the first read and reused after that; the protected
        // constructor leaves this property as the only way to get one outside subclasses.
        get { return instance ?? (instance = new DefaultDeltaCalculator()); }
    }

    protected DefaultDeltaCalculator()
    {
    }
}
