/*
 * Turns a numeric axis range into major and minor tick spacing. The interface entry converts both
 * ends to double, and CalculateDelta validates them. It then asks the overridable CreateSolver for
 * a solver, recalculates it and returns its delta.
 */
using System;
using SciChart.Charting.Model;
using SciChart.Charting.Numerics.DeltaCalculators;
using SciChart.Core.Extensions;

internal abstract class DeltaCalculatorBase : IDeltaCalculator
{ 
    private const uint MaxTicksDefault = 10;

    public IAxisDelta<double> CalculateDelta(double min, double max, int minorsPerMajor, uint maxTicks = MaxTicksDefault)
    {
        ArgumentGuard.Assert(min.IsRealNumber(), "min must be a real number");
        ArgumentGuard.Assert(max.IsRealNumber(), "max must be a real number");

        var solver = CreateSolver(min, max, minorsPerMajor, maxTicks);
        solver.Recalculate();

        return solver.Delta;
    }

    /// <summary>
    /// Subclasses can return another solver here, for instance one derived from
    /// NumericTickCalculatorBase, and still keep the validation and Recalculate call in
    /// CalculateDelta.
    /// </summary>
    protected virtual IAxisDeltaProvider CreateSolver(double min, double max, int minorsPerMajor, uint maxTicks)
    {
        return new NumericTickCalculatorBase(min, max, minorsPerMajor, maxTicks);
    }

    IAxisDelta IDeltaCalculator.GetDeltaFromRange(IComparable min, IComparable max, int minorsPerMajor, uint maxTicks)
    {
        return CalculateDelta(min.ToDouble(), max.ToDouble(), minorsPerMajor, maxTicks);
    }
}
