/*
 * Two filters derive a second series from an original one and expose it through
 * FilteredDataSeries, filling it once in their constructor. WindowedDataFilter keeps a trailing
 * moving average in step with the original, handling append, update, insert and remove separately
 * so that only the affected positions are recomputed. UniformSplineFilter resamples a uniform
 * series through a cubic spline and rebuilds its whole output whenever FilterAll runs. Each filter
 * owns its output series and writes to it only from these overrides.
 */
using SciChart.Charting.Model.DataSeries;
using SciChart.Charting.Model.Filters;
using SciChart.Core.Extensions;
using SciChart.Data.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Filtered point i holds the average of the original Y values in a window of _maxDataPointsCount
/// points ending at i. It also carries the original X and metadata, so filtered and original
/// indices stay aligned one to one.
/// </summary>
internal sealed class WindowedDataFilter<TX> : FilterBase
where TX : IComparable
{
    private readonly IDataSeries<TX, double> _originalDataSeries;
    private readonly int _maxDataPointsCount;
    private readonly XyDataSeries<TX, double> _filteredDataSeries = new XyDataSeries<TX, double>();

    public WindowedDataFilter(IDataSeries<TX, double> originalDataSeries, int maxDataPointsCount) : base(originalDataSeries)
    {
        _originalDataSeries = originalDataSeries;
        _maxDataPointsCount = maxDataPointsCount;

        FilteredDataSeries = _filteredDataSeries;
        FilterOnAppend(0);
    }

    protected override void FilterOnAppend(int originalStartIndex)
    {
        for (var i = originalStartIndex; i < _originalDataSeries.Count; ++i)
        {
            var actualList = _originalDataSeries.YValues.ToUncheckedList();
            // The window ends at i; with size 5 and i = 7 it covers indices 3 to 7. For i below
            // size - 1 the start is negative and is passed to MovingAverageCalculator as is.
            var windowStart = i - _maxDataPointsCount + 1;
            var actualSize = _maxDataPointsCount;
            var filteredYValue = MovingAverageCalculator.Average(actualList, windowStart, actualSize);
            _filteredDataSeries.Append(_originalDataSeries.XValues[i], filteredYValue, _originalDataSeries.Metadata?[i]);
        }
    }

    protected override void FilterOnUpdate(int originalStartIndex)
    {
        // A changed value at index k lies in the windows ending at k through k + size - 1, so only
        // those positions are recomputed, capped at the end of the series.
        for (var i = originalStartIndex; i < _originalDataSeries.Count && i < originalStartIndex + _maxDataPointsCount; ++i)
        {
            var actualList = _originalDataSeries.YValues.ToUncheckedList();
            var windowStart = i - _maxDataPointsCount + 1;
            var actualSize = _maxDataPointsCount;
            var filteredYValue = MovingAverageCalculator.Average(actualList, windowStart, actualSize);
            _filteredDataSeries.Update(i, filteredYValue, _originalDataSeries.Metadata?[i]);
        }
    }

    protected override void FilterOnInsert(int originalStartIndex, int changedItemsCount)
    {
        for (var i = originalStartIndex; i < _originalDataSeries.Count; ++i)
        {
            var actualList = _originalDataSeries.YValues.ToUncheckedList();
            var windowStart = i - _maxDataPointsCount + 1;
            var actualSize = _maxDataPointsCount;
            var filteredYValue = MovingAverageCalculator.Average(actualList, windowStart, actualSize);
            // Positions inside the inserted range are new and are inserted. Later positions
            // already exist and are recomputed, since their windows now hold different values.
            if (i - originalStartIndex < changedItemsCount)
            {
                _filteredDataSeries.Insert(i, _originalDataSeries.XValues[i], filteredYValue, _originalDataSeries.Metadata?[i]);
            }
            else
            {
                _filteredDataSeries.Update(i, filteredYValue, _originalDataSeries.Metadata?[i]);
            }
        }
    }

    protected override void FilterOnRemove(int originalStartIndex, int changedItemsCount)
    {
        // The count is taken before any removal, so i walks the pre-removal indices.
        var actualCount = _filteredDataSeries.Count;

        for (var i = originalStartIndex; i < actualCount; ++i)
        {
            if (i - originalStartIndex < changedItemsCount)
            {
                // Removing at the same index each time works because later points shift down after
                // every removal.
                _filteredDataSeries.RemoveAt(originalStartIndex);
            }
            else
            {
                var actualList = _originalDataSeries.YValues.ToUncheckedList();
                // Pre-removal index i now sits at i - changedItemsCount; with 10 points and 2
                // removed at index 3, i = 3 and 4 remove, then i = 5 to 9 update indices 3 to 7.
                var windowStart = i - changedItemsCount - _maxDataPointsCount + 1;
                var actualSize = _maxDataPointsCount;
                var filteredYValue = MovingAverageCalculator.Average(actualList, windowStart, actualSize);
                _filteredDataSeries.Update(i - changedItemsCount, filteredYValue, _originalDataSeries.Metadata?[i - changedItemsCount]);
            }
        }
    }

    public override void FilterAll()
    {
        // Updates are suspended so that the clear and the full rebuild are grouped together.
        using (_filteredDataSeries.SuspendUpdates())
        {
            _filteredDataSeries.Clear(false);

            FilterOnAppend(0);
        }
    }
}

/// <summary>
/// Resamples the original series at count * _splineInterpolationStep evenly spaced X values using a
/// cubic spline through the original points.
/// </summary>
internal sealed class UniformSplineFilter : FilterBase
{
    private readonly IUniformXyDataSeries<double> _originalDataSeries;
    private readonly int _splineInterpolationStep;
    private readonly UniformXyDataSeries<double> _filteredDataSeries = new UniformXyDataSeries<double>();

    public UniformSplineFilter(IUniformXyDataSeries<double> originalDataSeries, int splineInterpolationStep) : base(originalDataSeries)
    {
        _originalDataSeries = originalDataSeries;
        _splineInterpolationStep = splineInterpolationStep;

        _filteredDataSeries.XStart = _originalDataSeries.XStart;
        _filteredDataSeries.XStep = _originalDataSeries.XStep;

        FilteredDataSeries = _filteredDataSeries;
        FilterOnAppend(0);
    }

    public override void FilterAll()
    {
        int count = _originalDataSeries.Count;
        int newCount = count * _splineInterpolationStep;

        // newCount is zero when the original is empty or the step is zero; the filtered series is
        // then left as it is.
        if (newCount == 0)
        {
            return;
        }

        double[] yArray = _originalDataSeries.YValues.ToArray();

        double[] interpolatedXArray = new double[newCount];
        double[] xArray = new double[count];

        double lastXValue = _originalDataSeries.GetXValue(xArray.Length - 1);
        double firstXValue = _originalDataSeries.GetXValue(0);
        // The new points span the first to the last X; for example, X from 0 to 3 with 4 points
        // and a step of 3 gives 12 points spaced 3/11 apart.
        double intervalLength = (lastXValue - firstXValue) / (newCount - 1);

        for (int i = 0; i < newCount; i++)
        {
            interpolatedXArray[i] = firstXValue + i * intervalLength;

            // For a positive step, newCount is at least count, so this same loop also fills in the
            // original X values.
            if (i < count)
            {
                xArray[i] = _originalDataSeries.GetXValue(i);
            }
        }

        var spline = new CubicSpline(xArray.Length, xArray, yArray);
        var yArrayInterpolated = interpolatedXArray.Select(spline.Evaluate).ToArray();

        _filteredDataSeries.Clear(false);
        _filteredDataSeries.XStart = _originalDataSeries.XStart;
        // The interpolated spacing replaces the original XStep that the constructor copied.
        _filteredDataSeries.XStep = intervalLength;
        _filteredDataSeries.Append((IEnumerable<double>)yArrayInterpolated);
    }
}
