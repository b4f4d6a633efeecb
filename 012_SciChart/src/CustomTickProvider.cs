/*
 * Feeds an axis exactly the major tick values added through AddTick, and no minor ticks, until
 * ClearTicks empties the list.
 */
using System.Collections.Generic;
using SciChart.Charting.Numerics.TickProviders;
using SciChart.Charting.Visuals.Axes;

internal class CustomTickProvider : NumericTickProvider
{
    private readonly List<double> _majorTicksValues = new List<double>();

    public override IList<double> GetMajorTicks(IAxisParams axis)
    {
        // Returns the stored list itself, so later AddTick or ClearTicks calls change what the
        // next call returns.
        return _majorTicksValues;
    }

    public override IList<double> GetMinorTicks(IAxisParams axis)
    {
        return new double[] { };
    }

    public void AddTick(double tickValue)
    {
        _majorTicksValues.Add(tickValue);
    }

    public void ClearTicks()
    {
        _majorTicksValues.Clear();
    }
}
