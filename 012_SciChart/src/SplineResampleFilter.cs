using System;
using System.Linq;
using SciChart.Charting.Model.DataSeries;
using SciChart.Charting.Model.Filters;
using SciChart.Core.Extensions;
using SciChart.Data.Numerics.GenericMath;

/// <summary>
/// Provides a fast filter to interpolate a <see cref="IDataSeries{TX,TY}"/> using a cubic Spline algorithm in order to provide 
/// a higher-resolution dataset, often used for pretty-fications
/// </summary>
// ReSharper disable once UnusedMember.Global
internal sealed class SplineResampleFilter<TY, TX> : FilterBase where TY : IComparable where TX : IComparable
{
    private static readonly IMath<TX> XMath = GenericMathExt<TX>.Math;
    private readonly IDataSeries<TY, double> _dataSeries;
    private readonly XyDataSeries<TX, double> _filteredDataSeries = new XyDataSeries<TX, double>();
    private readonly int _splineMultiplier;

    public SplineResampleFilter(IDataSeries<TY, double> dataSeries, int splineMultiplier)
        : base(dataSeries)
    {
        _dataSeries = dataSeries;
        _splineMultiplier = splineMultiplier;
        FilteredDataSeries = _filteredDataSeries;
        // Runs a full resample at construction so the output series holds data before the first
        // append.
        FilterOnAppend(0);
    }

    /// <summary>
    /// Updates the filter. Call if data has changed in the source datasereis
    /// </summary>
    public override void FilterAll()
    {
        // The output is rebuilt from scratch on every call; nothing is reused between updates.
        _filteredDataSeries.Clear(false);

        var count = _dataSeries.XValues.Count * _splineMultiplier;
        // An empty source gives count zero and leaves the output empty, which also keeps the step
        // division below from running.
        if (count == 0)
        {
            return;
        }

        var splineSourceXs = _dataSeries.XValues.Select(x => x.ToDouble()).ToArray();
        var splineDestXs = new double[count];

        // The step spreads count points evenly from the first to the last source X. For example,
        // Xs 0..9 with multiplier 4 give count 40 and step 9/39.
        var step = (splineSourceXs[splineSourceXs.Length - 1] - splineSourceXs[0]) / (count - 1);
        var i = 0;

        while (i < count)
        {
            splineDestXs[i] = splineSourceXs[0] + (i * step);
            i++;
        }

        var splineSourceYs = _dataSeries.YValues.ToArray();
        var spline = new CubicSpline(splineSourceXs.Length, splineSourceXs, splineSourceYs);

        // The spline has natural ends, and the same X grid is reused for the output so X and Y
        // stay index-aligned.
        var splineDestYs = splineDestXs.Select(spline.Evaluate).ToArray();

        _filteredDataSeries.Append(splineDestXs.Select(x => XMath.FromDouble(x)), splineDestYs);
    }
}
