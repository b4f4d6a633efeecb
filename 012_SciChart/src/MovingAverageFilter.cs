/*
 * Maintains a trailing moving average of a uniformly spaced double series: output point i is the
 * mean of source Y values i−n+1 through i, so the first n−1 outputs are NaN. Each incremental hook
 * edits the output in place to keep it index-aligned with the source, recomputing only the points
 * whose windows can have changed. FilterAll rebuilds everything through the append path.
 */
using System.Linq;
using SciChart.Charting.Model.DataSeries;
using SciChart.Charting.Model.Filters;
using SciChart.Data.Extensions;
using SciChart.Data.Numerics.GenericMath;

/// <summary>
/// Filter which performs moving average.
/// </summary>
internal sealed class MovingAverageFilter : FilterBase
{
    private readonly IUniformXyDataSeries<double> _source;
    /// <summary>
    /// This is the window length n; a value of zero or less makes every computed average NaN.
    /// </summary>
    private readonly int _navarage;
    private readonly UniformXyDataSeries<double> _filtered = new UniformXyDataSeries<double>(0, (UniformDataDistributionArgs<double>)null);

    public MovingAverageFilter(IUniformXyDataSeries<double> source, int navarage) : base(source)
    {
        _source = source;
        _navarage = navarage;
        _filtered.XStep = _source.XStep;
        _filtered.XStart = _source.XStart;
        FilteredDataSeries = _filtered;
        FilterOnAppend(0);
    }

    protected override void FilterOnAppend(int originalStartIndex)
    {
        for (int i = originalStartIndex; i < _source.Count; i++)
        {
            var average = MovingAverageCalculator.Average(_source.YValues.ToUncheckedList(), i - _navarage + 1, _navarage);
            _filtered.Append(average);
        }
    }


    protected override void FilterOnUpdate(int originalStartIndex)
    {
        // A changed value at j affects only the windows ending at j through j+n−1, so at most n
        // points are recomputed.
        for (int i = originalStartIndex; i < _source.Count && i < originalStartIndex + _navarage; i++)
        {
            var average = MovingAverageCalculator.Average(_source.YValues.ToUncheckedList(), i - _navarage + 1, _navarage);
            _filtered.Update(i, average);
        }
    }

    protected override void FilterOnInsert(int originalStartIndex, int changedItemsCount)
    {
        for (int i = originalStartIndex; i < _source.Count; i++)
        {
            var newValue = MovingAverageCalculator.Average(
                _source.YValues.ToUncheckedList(),
                i - _navarage + 1,
                _navarage);

            // Positions inside the inserted block get inserted, keeping the output count equal to
            // the source count; later positions are recomputed in place.
            if (i - originalStartIndex < changedItemsCount)
            {
                _filtered.Insert(i, newValue);
            }
            else
            {
                _filtered.Update(i, newValue);
            }
        }
    }

    protected override void FilterOnRemove(int originalStartIndex, int changedItemsCount)
    {
        // This holds the old output length, read before the loop because RemoveRange shrinks
        // _filtered as the loop runs.
        var newCount = _filtered.Count;
        for (int i = originalStartIndex; i < newCount; i++)
        {
            int indexDifference = i - originalStartIndex;
            if (indexDifference < changedItemsCount)
            {
                // Removal always happens at the same index, since each removal shifts the later
                // points down.
                _filtered.RemoveRange(originalStartIndex, 1);
            }
            else
            {
                // Old index i becomes i − changedItemsCount. For example, with n = 3 and 2 points
                // removed at 5 from 10, new indices 5..7 are updated with windows 3..5, 4..6 and
                // 5..7.
                var newValue = MovingAverageCalculator.Average(
                    _source.YValues.ToUncheckedList(),
                    i - changedItemsCount - _navarage + 1,
                    _navarage);

                _filtered.Update(i - changedItemsCount, newValue);
            }
        }
    }

    public override void FilterAll()
    {
        using (_filtered.SuspendUpdates())
        {
            _filtered.Clear(false);

            FilterOnAppend(0);
        }
    }
}
