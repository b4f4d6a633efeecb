/*
 * Replaces a uniformly spaced series with its least-squares straight line and keeps the fitted
 * Slope and Intercept for callers. The output copies the source's XStart and XStep, so each fitted
 * value sits at the same X as its source point. FilterAll recomputes the whole fit.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SciChart.Charting.Model.DataSeries;
using SciChart.Charting.Model.Filters;
using SciChart.Data.Extensions;
using SciChart.Data.Numerics.GenericMath;

/// <summary>
/// Filter which replaces the source data with its least-squares straight line fit
/// </summary>
/// <typeparam name="T">source data series type</typeparam>
internal class LinearFitFilter<T> : FilterBase where T : IComparable
{
    private static readonly IMath<T> _math = GenericMathExt<T>.Math;

    private readonly IUniformXyDataSeries<T> _source;
    private readonly UniformXyDataSeries<T> _filtered = new UniformXyDataSeries<T>(0, (UniformDataDistributionArgs<T>)null);
    
    public double Slope { get; private set; }
    public double Intercept { get; private set; }

    public LinearFitFilter(IUniformXyDataSeries<T> source) : base(source)
    {
        _source = source;
        FilteredDataSeries = _filtered;
        _filtered.XStart = _source.XStart;
        _filtered.XStep = _source.XStep;
        FilterOnAppend(0);
    }

    public override void FilterAll()
    {
        double sumXY = 0.0, sumX = 0.0, sumY = 0.0, sumX2 = 0.0;
        for (int i = 0; i < _source.Count; i++)
        {
            var x = _source.GetXValue(i);
            var y = _math.ToDouble(_source.YValues[i]);
            sumXY += x * y;
            sumX += x;
            sumY += y;
            sumX2 += Math.Pow(x, 2); // "x" squared
        }

        // This is the least-squares slope, (n·Σxy − Σx·Σy) / (n·Σx² − (Σx)²); for the points
        // (0,1), (1,3), (2,5) it gives (39 − 27) / (15 − 9) = 2.
        double numerator = (sumXY * _source.Count - (sumX * sumY));
        // With fewer than two points both terms are zero, so Slope and Intercept become NaN.
        double denominator = (sumX2 * _source.Count - (Math.Pow(sumX, 2)));
        Slope = numerator / denominator;
        // With the same example, (9 − 2·3) / 3 = 1, giving y = 2x + 1.
        Intercept = (sumY - Slope * sumX) / _source.Count;
        var newYs = new List<T>();
        var metadata = _source.Metadata;

        for (int i = 0; i < _source.Count; i++)
        {
            newYs.Add(
                _math.FromDouble(_source.GetXValue(i) * Slope + Intercept));
        }

        // The output is cleared and refilled rather than updated, so its count follows the source
        // count.
        _filtered.Clear(false);
        _filtered.Append(newYs, metadata);
    }
}
