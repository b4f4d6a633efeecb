using System;

using SciChart.Charting.Common.Extensions;
using SciChart.Charting.Model.DataSeries;
using SciChart.Data.Model;

/// <summary>
/// Tracks whether data with <see cref="uint"/> X-values is sorted ascending and evenly spaced, the minimum X spacing,
/// and whether the <see cref="ulong"/> Y-values contain NaN or boundary values.
/// </summary>
internal sealed class UIntULongDistributionCalculator : BaseDataDistributionCalculator<uint, ulong>
{
    /// <summary>
    /// Relative tolerance factor: the allowed spacing error is the current X spacing times this,
    /// e.g. a spacing of 8 gives 8 * 0.000125 = 0.001.
    /// </summary>
    private const double _digitsEpsilon = 0.000125;
    private bool _acceptsUnsortedData;
    /// <summary>
    /// Starts at 1 so the first tolerance is non-zero before any spacing has been measured; Clear
    /// restores this value.
    /// </summary>
    private double _currentXSpacing = 1;

    public UIntULongDistributionCalculator(bool acceptsUnsortedData)
    {
        AscendingSorted = true;
        EvenlySpaced = true;
        // MaxValue means no spacing measured yet, so the first real spacing always replaces it.
        MinXSpacing = double.MaxValue;

        _acceptsUnsortedData = acceptsUnsortedData;
    }

    /// <summary>
    /// Whether data is sorted ascending in X direction
    /// </summary>
    public bool AscendingSorted
    {
        get { return base.DataIsSortedAscending; }
        set { base.DataIsSortedAscending = value; }
    }

    /// <summary>
    /// Whether data is evenly spaced in the X direction
    /// </summary>
    public bool EvenlySpaced
    {
        get { return base.DataIsEvenlySpaced; }
        set { base.DataIsEvenlySpaced = value; }
    }

    /// <summary>
    /// Gets the current X spacing of the data
    /// </summary>
    internal double CurrentSpacing { get { return _currentXSpacing; } }

    #region DataCalculator Overrides

    public override void OnAppend(ISciList<uint> xValues, ISciList<ulong> yValues, int appendedCount, bool acceptsUnsortedData)
    {
        OnAddNew(xValues, yValues, appendedCount);

        // The check runs after the flags are updated, so the state already reflects the rejected
        // data when the exception is thrown.
        if (!acceptsUnsortedData && !DataIsSortedAscending)
            throw new InvalidOperationException(StringResources.GetString(107524));
    }

    private void OnAddNew(ISciList<uint> x, ISciList<ulong> y, int count)
    {
        var existingCount = x.Count;
        // The list already holds the appended points, so the new block occupies [startIndex,
        // existingCount - 1].
        var startIndex = existingCount - count;

        // Once unsorted, the flag is never set back to true here; only a remove or Clear resets it.
        if (AscendingSorted)
        {
            // Checks the new block by itself and the join between the last old point and the first
            // new one.
            AscendingSorted = (count == 1 || x.IsSortedAscending(startIndex, count)) && (existingCount <= 1 || startIndex <= 0 || x[startIndex] >= x[startIndex - 1]);
        }

        double xSpacing = 1;
        var tolerance = _currentXSpacing * _digitsEpsilon;
        // A single point has no internal spacing, so xSpacing stays 1 and is not used for
        // MinXSpacing.
        var isSpaced = count == 1 || x.IsEvenlySpaced(startIndex, count, tolerance, out xSpacing);

        if (count > 1)
        {
            MinXSpacing = xSpacing < MinXSpacing ? xSpacing : MinXSpacing;
        }

        if (!isSpaced)
            EvenlySpaced = false;

        // A single earlier point gives no spacing yet, so an even block sets it.
        if (startIndex == 1 && count >= 2 && isSpaced)
        {
            _currentXSpacing = xSpacing;
        }

        // Only when old points exist and the block has its own spacing is that spacing compared
        // with the spacing already tracked.
        if (existingCount > count && count >= 2)
        {
            if (Math.Abs(_currentXSpacing - xSpacing) > tolerance)
                EvenlySpaced = false;
        }

        if (startIndex > 0)
        {
            // Consider X-transition from [startIndex-1] to [startIndex]
            var previous = ToDouble(x[startIndex - 1]);
            var next = ToDouble(x[startIndex]);
            var xSpacingNext = next - previous;
            // With two or fewer points there is no earlier spacing to compare against, so only a
            // zero step (duplicate X) breaks even spacing.
            if (existingCount <= 2)
            {
                if (xSpacingNext == 0)
                    EvenlySpaced = false;
            }
            else
            {
                // Example: current spacing 2, tolerance 0.00025; a join step of 3 clears
                // EvenlySpaced.
                if (Math.Abs(xSpacingNext - _currentXSpacing) > tolerance)
                    EvenlySpaced = false;
            }

            // The tracked spacing only follows the newest step while data is still evenly spaced.
            _currentXSpacing = EvenlySpaced ? xSpacingNext : _currentXSpacing;
            // Zero steps from duplicate X values are excluded so MinXSpacing stays positive.
            MinXSpacing = xSpacingNext < MinXSpacing && xSpacingNext != 0 ? xSpacingNext : MinXSpacing;
        }

        // When the block is the whole series, its internal spacing becomes the tracked spacing.
        if (startIndex == 0)
        {
            _currentXSpacing = EvenlySpaced ? xSpacing : _currentXSpacing;
        }

        CheckChartFeatures(y, startIndex, count);
    }

    private void CheckChartFeatures(ISciList<ulong> yValues, int indexWhereUpdated, int updatedCount)
    {
        // Data that may be unsorted goes through the update path, which can rescan the whole
        // series.
        if (_acceptsUnsortedData)
        {
            UpdateChartFeatures(yValues, indexWhereUpdated, updatedCount);
            return;
        }

        // Nothing flagged yet, so scanning only the new range is enough to set both flags.
        if (!DataContainsNaN && !DataContainsBoundaryValues)
        {
            var dataInfo = ValueScanner.ScanFlags<ulong>(yValues.ItemsArray, indexWhereUpdated, updatedCount);
            DataContainsNaN = dataInfo.ContainsNaN;
            DataContainsBoundaryValues = dataInfo.ContainsBoundaryValues;
            return;
        }

        // A flag already set stays set after adding, so only the unset one is scanned in the new
        // range.
        if (!DataContainsNaN)
        {
            DataContainsNaN = yValues.ContainsNaN(indexWhereUpdated, updatedCount);
        }

        if (!DataContainsBoundaryValues)
        {
            DataContainsBoundaryValues = yValues.ContainsBoundaryValues(indexWhereUpdated, updatedCount);
        }
    }

    public override void OnInsert(ISciList<uint> xValues, ISciList<ulong> yValues, int indexWhereInserted, int insertedCount, bool acceptsUnsortedData)
    {
        OnInsertNew(xValues, yValues, indexWhereInserted, insertedCount);

        if (!acceptsUnsortedData && !AscendingSorted)
            throw new InvalidOperationException(StringResources.GetString(109294));
    }

    private void OnInsertNew(ISciList<uint> x, ISciList<ulong> y, int startIndex, int count)
    {
        // Inclusive index of the last inserted point.
        var endIndex = startIndex + count - 1;

        if (AscendingSorted)
        {
            // An insert has two joins to check: before the block and after it.
            AscendingSorted = (count == 1 || x.IsSortedAscending(startIndex, count))
                && (startIndex == 0 || x[startIndex] >= x[startIndex - 1])
                && (endIndex >= x.Count - 1 || x[endIndex] <= x[endIndex + 1]);
        }

        double xSpacing = 1;

        var tolerance = _currentXSpacing * _digitsEpsilon;
        var isSpaced = count == 1 || x.IsEvenlySpaced(startIndex, count, tolerance, out xSpacing);

        if (count > 1)
        {
            MinXSpacing = xSpacing < MinXSpacing ? xSpacing : MinXSpacing;
        }

        if (!isSpaced)
            EvenlySpaced = false;

        if (x.Count > count && count >= 2)
        {
            if (Math.Abs(_currentXSpacing - xSpacing) > tolerance)
                EvenlySpaced = false;
        }

        if (startIndex > 0)
        {
            // Consider X-transition from [startIndex-1] to inserted [startIndex]
            var previous = ToDouble(x[startIndex - 1]);
            var next = ToDouble(x[startIndex]);
            var xSpacingNext = next - previous;
            if (x.Count <= 2)
            {
                if (xSpacingNext == 0)
                    EvenlySpaced = false;
            }
            else
            {
                if (Math.Abs(xSpacingNext - _currentXSpacing) > tolerance)
                    EvenlySpaced = false;
            }

            _currentXSpacing = EvenlySpaced ? xSpacingNext : _currentXSpacing;
            MinXSpacing = xSpacingNext < MinXSpacing && xSpacingNext != 0 ? xSpacingNext : MinXSpacing;

        }

        // Second join from the last inserted point to the following old point; it can overwrite
        // the spacing set by the first join.
        if (endIndex < x.Count - 1)
        {
            // Consider X-transition from inserted [endIndex] to [endIndex+1]
            var previous = ToDouble(x[endIndex]);
            var next = ToDouble(x[endIndex + 1]);
            var xSpacingNext = next - previous;
            if (x.Count <= 2)
            {
                if (xSpacingNext == 0)
                    EvenlySpaced = false;
            }
            else
            {
                if (Math.Abs(xSpacingNext - _currentXSpacing) > tolerance)
                    EvenlySpaced = false;
            }

            _currentXSpacing = EvenlySpaced ? xSpacingNext : _currentXSpacing;
            MinXSpacing = xSpacingNext < MinXSpacing && xSpacingNext != 0 ? xSpacingNext : MinXSpacing;
        }

        // Only when the insert covers the whole series does its internal spacing become the
        // tracked spacing.
        if (startIndex == 0 && endIndex >= x.Count - 1)
            _currentXSpacing = EvenlySpaced ? xSpacing : _currentXSpacing;

        CheckChartFeatures(y, startIndex, count);
    }


    public override void OnUpdate(ISciList<ulong> yValues, int indexWhereUpdated, int updatedCount, bool acceptsUnsortedData)
    {
        UpdateChartFeatures(yValues, indexWhereUpdated, updatedCount);
    }

    private void UpdateChartFeatures(ISciList<ulong> yValues, int indexWhereUpdated, int updatedCount)
    {
        // A set flag can be cleared by an update, so it needs a full rescan; an unset flag only
        // needs the updated range.
        if (DataContainsNaN && DataContainsBoundaryValues)
        {
            var allInfo = ValueScanner.ScanFlags<ulong>(yValues.ItemsArray, 0, yValues.Count);
            DataContainsNaN = allInfo.ContainsNaN;
            DataContainsBoundaryValues = allInfo.ContainsBoundaryValues;
            return;
        }

        if (!DataContainsNaN && !DataContainsBoundaryValues)
        {
            var dataInfo = ValueScanner.ScanFlags<ulong>(yValues.ItemsArray, indexWhereUpdated, updatedCount);
            DataContainsNaN = dataInfo.ContainsNaN;
            DataContainsBoundaryValues = dataInfo.ContainsBoundaryValues;
            return;
        }

        DataContainsNaN = DataContainsNaN
            ? yValues.ContainsNaN(0, yValues.Count)
            : yValues.ContainsNaN(indexWhereUpdated, updatedCount);

        DataContainsBoundaryValues = DataContainsBoundaryValues
            ? yValues.ContainsBoundaryValues(0, yValues.Count)
            : yValues.ContainsBoundaryValues(indexWhereUpdated, updatedCount);
    }

    public override void OnRemove(ISciList<uint> xValues, ISciList<ulong> yValues, bool acceptsUnsortedData)
    {
        OnRemoveNew(xValues, yValues);

        // AscendingSorted is recomputed by the removal, so this only throws if the remaining data
        // is unsorted.
        if (!acceptsUnsortedData && !AscendingSorted)
            throw new InvalidOperationException(StringResources.GetString(108752));

    }

    private void OnRemoveNew(ISciList<uint> x, ISciList<ulong> y)
    {
        double xSpacing;
        var tolerance = _currentXSpacing * _digitsEpsilon;
        // Evenness and MinXSpacing are recomputed over the whole remaining series, since removal
        // can change both.
        DataIsEvenlySpaced = x.IsEvenlySpaced(0, x.Count, tolerance, out xSpacing);
        _currentXSpacing = DataIsEvenlySpaced ? xSpacing : _currentXSpacing;
        RecomputeSortedAscending(x);
        MinXSpacing = xSpacing;

        // Removal can only clear flags, so only flags that are set are rescanned.
        if (DataContainsNaN && DataContainsBoundaryValues)
        {
            var info = ValueScanner.ScanFlags<ulong>(y.ItemsArray, 0, y.Count);
            DataContainsNaN = info.ContainsNaN;
            DataContainsBoundaryValues = info.ContainsBoundaryValues;
            return;
        }

        if (DataContainsNaN)
        {
            DataContainsNaN = y.ContainsNaN(0, y.Count);
            return;
        }

        if (DataContainsBoundaryValues) DataContainsBoundaryValues = y.ContainsBoundaryValues(0, y.Count);
    }

    public override void Clear()
    {
        base.Clear();
        // Resets the spacing state that base.Clear does not own.
        MinXSpacing = double.MaxValue;
        _currentXSpacing = 1;
    }

    #endregion

    private static double ToDouble(uint value)
    {
        return value;
    }

}
