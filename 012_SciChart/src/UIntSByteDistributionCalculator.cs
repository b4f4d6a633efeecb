using System;
using SciChart.Charting.Model.DataSeries;
using SciChart.Data.Model;

internal sealed class UIntSByteDistributionCalculator : BaseDataDistributionCalculator<uint, sbyte>
{
    private const double EvenlySpacingDeltaCoefficient = 0.000125;

    private bool _dataMayContainNaN;

    private double _previousXSpacing = 1.0;

    internal double XSpacing => _previousXSpacing;

    public UIntSByteDistributionCalculator(bool dataMayContainNaN)
    {
        SortedAscending = true;
        EvenlySpaced = true;
        MinXSpacing = double.MaxValue;
        _dataMayContainNaN = dataMayContainNaN;
    }

    public bool SortedAscending
    {
        get => base.DataIsSortedAscending;
        set => base.DataIsSortedAscending = value;
    }

    public bool EvenlySpaced
    {
        get => base.DataIsEvenlySpaced;
        set => base.DataIsEvenlySpaced = value;
    }

    public override void OnAppend(ISciList<uint> xValues, ISciList<sbyte> yValues, int appendedCount, bool acceptsUnsortedData)
    {
        HandleUpdate(xValues, yValues, appendedCount);
        if (!acceptsUnsortedData && !DataIsSortedAscending)
        {
            throw new InvalidOperationException(StringResources.GetString(114684));
        }
    }

    private void HandleUpdate(ISciList<uint> xs, ISciList<sbyte> ys, int updatedCount)
    {
        double minSpacing;

        // Get the index where the updated range starts
        int startIndex = xs.Count - updatedCount;

        if (SortedAscending)
        {
            // A single appended point is sorted by itself; only its link to the previous last
            // point can break the order.
            SortedAscending = (updatedCount == 1 || xs.IsSortedAscending(startIndex, updatedCount)) &&
                              (!(xs.Count > 1 && startIndex > 0 && xs[startIndex] < xs[startIndex - 1]));
        }

        double newXSpacing = 1.0;
        // The tolerance scales with the last accepted spacing: with spacing 10 the threshold is 10
        // * 0.000125 = 0.00125, so any gap differing by more than that counts as uneven.
        double xDeltaThreshold = _previousXSpacing * EvenlySpacingDeltaCoefficient;
        var isEvenlySpaced = updatedCount == 1 || xs.IsEvenlySpaced(startIndex, updatedCount, xDeltaThreshold, out newXSpacing);

        if (updatedCount > 1)
        {
            MinXSpacing = newXSpacing < MinXSpacing ? newXSpacing : MinXSpacing;
        }

        if (!isEvenlySpaced)
        {
            EvenlySpaced = false;
        }

        // A single earlier point gives no spacing yet, so an even block sets it.
        if (startIndex == 1 && updatedCount >= 2 && isEvenlySpaced)
        {
            _previousXSpacing = newXSpacing;
        }

        // A multi-point batch added to existing data must share the established step, not just be
        // internally even.
        if (xs.Count > updatedCount && updatedCount >= 2 && Math.Abs(_previousXSpacing - newXSpacing) > xDeltaThreshold)
        {
            EvenlySpaced = false;
        }

        if (startIndex > 0)
        {
            var previousXValue = ConvertXValueToDouble(xs[startIndex - 1]);
            minSpacing = ConvertXValueToDouble(xs[startIndex]) - previousXValue;

            // With only two points there is no established step to compare against, so only a zero
            // gap (duplicate X) marks the data as uneven.
            if (xs.Count > 2)
            {
                if (EvenlySpaced && Math.Abs(minSpacing - _previousXSpacing) > xDeltaThreshold)
                {
                    EvenlySpaced = false;
                }
            }
            else
            {
                if (minSpacing == 0.0)
                    EvenlySpaced = false;
            }

            // The stored step only follows the data while it stays even; once uneven, the last
            // good step is kept for later thresholds.
            _previousXSpacing = EvenlySpaced ? minSpacing : _previousXSpacing;
            // Zero gaps from duplicate X values are ignored so MinXSpacing never becomes zero.
            MinXSpacing = minSpacing < MinXSpacing && minSpacing != 0.0 ? minSpacing : MinXSpacing;
        }

        // First index
        if (startIndex == 0)
        {
            // When the whole series was written in one batch, its internal step becomes the
            // reference spacing.
            _previousXSpacing = EvenlySpaced ? newXSpacing : _previousXSpacing;
        }

        FillYIntervalInfo(ys, startIndex, updatedCount);
    }

    /// <summary>
    /// Flags only move from false to true here; ranges already flagged are not rescanned unless NaN
    /// may be present.
    /// </summary>
    private void FillYIntervalInfo(ISciList<sbyte> ys, int indexWhereUpdated, int updatedCount)
    {
        if (_dataMayContainNaN)
        {
            // When NaN may be present, the flags are refreshed in RefreshYIntervalInfo rather than
            // only accumulated.
            RefreshYIntervalInfo(ys, indexWhereUpdated, updatedCount);
            return;
        }

        if (!DataContainsNaN && !DataContainsBoundaryValues)
        {
            // One combined scan of the new range is used while neither flag is set yet, instead of
            // two separate passes.
            RangeFlags intervalInfo = ValueScanner.ScanFlags<sbyte>(ys.ItemsArray, indexWhereUpdated, updatedCount);
            DataContainsNaN = intervalInfo.ContainsNaN;
            DataContainsBoundaryValues = intervalInfo.ContainsBoundaryValues;
            return;
        }

        if (!DataContainsNaN)
        {
            DataContainsNaN = ys.ContainsNaN(indexWhereUpdated, updatedCount);
        }

        if (!DataContainsBoundaryValues)
        {
            DataContainsBoundaryValues = ys.ContainsBoundaryValues(indexWhereUpdated, updatedCount);
        }
    }

    private void RefreshYIntervalInfo(ISciList<sbyte> ys, int indexWhereUpdated, int updatedCount)
    {
        // When both flags are already set, an overwrite may have cleared either, so the whole
        // series is rescanned.
        if (DataContainsNaN && DataContainsBoundaryValues)
        {
            RangeFlags intervalInfo = ValueScanner.ScanFlags<sbyte>(ys.ItemsArray, 0, ys.Count);
            DataContainsNaN = intervalInfo.ContainsNaN;
            DataContainsBoundaryValues = intervalInfo.ContainsBoundaryValues;
            return;
        }

        if (!DataContainsNaN && !DataContainsBoundaryValues)
        {
            RangeFlags updatedInfo = ValueScanner.ScanFlags<sbyte>(ys.ItemsArray, indexWhereUpdated, updatedCount);
            DataContainsNaN = updatedInfo.ContainsNaN;
            DataContainsBoundaryValues = updatedInfo.ContainsBoundaryValues;
            return;
        }

        // A set flag must be rechecked over all points because the overwritten value may have been
        // its only cause; an unset flag only needs the new range.
        DataContainsNaN = DataContainsNaN
            ? ys.ContainsNaN(0, ys.Count)
            : ys.ContainsNaN(indexWhereUpdated, updatedCount);

        DataContainsBoundaryValues = DataContainsBoundaryValues
            ? ys.ContainsBoundaryValues(0, ys.Count)
            : ys.ContainsBoundaryValues(indexWhereUpdated, updatedCount);
    }

    /// <summary>
    /// Updates change only Y, so X ordering and spacing are left as they were.
    /// </summary>
    public override void OnUpdate(ISciList<sbyte> yValues, int indexWhereUpdated, int updatedCount, bool acceptsUnsortedData)
    {
        RefreshYIntervalInfo(yValues, indexWhereUpdated, updatedCount);
    }

    public override void OnInsert(ISciList<uint> xValues, ISciList<sbyte> yValues, int indexWhereInserted, int insertedCount, bool acceptsUnsortedData)
    {
        HandleInsert(xValues, yValues, indexWhereInserted, insertedCount);
        if (!acceptsUnsortedData && !SortedAscending)
        {
            throw new InvalidOperationException(StringResources.GetString(114150));
        }
    }

    private void HandleInsert(ISciList<uint> xValues, ISciList<sbyte> yValues, int indexWhereInserted, int insertedCount)
    {
        double minSpacing;

        // Get the end index of the inserted range
        int endIndex = indexWhereInserted + insertedCount - 1;

        // Handle the sorted flag
        if (SortedAscending)
        {
            var firstAppended = insertedCount == 1 || xValues.IsSortedAscending(indexWhereInserted, insertedCount);

            // An inserted block keeps the data sorted only if it is sorted itself and fits between
            // its left and right neighbours.
            SortedAscending = firstAppended &&
                              ((indexWhereInserted == 0 || xValues[indexWhereInserted] >= xValues[indexWhereInserted - 1]) &&
                               (endIndex >= (xValues.Count - 1) || xValues[endIndex] <= xValues[endIndex + 1]));
        }

        double xStepForInsertedPoints = 1.0;
        var xDeltaThreshold = _previousXSpacing * EvenlySpacingDeltaCoefficient;
        var inAppendedPartEvenlySpaced = insertedCount == 1 || xValues.IsEvenlySpaced(indexWhereInserted, insertedCount, xDeltaThreshold, out xStepForInsertedPoints);

        if (insertedCount > 1)
        {
            MinXSpacing = xStepForInsertedPoints < MinXSpacing ? xStepForInsertedPoints : MinXSpacing;
        }

        if (!inAppendedPartEvenlySpaced)
        {
            EvenlySpaced = false;
        }
        if (xValues.Count > insertedCount && insertedCount >= 2 && Math.Abs(_previousXSpacing - xStepForInsertedPoints) > xDeltaThreshold)
        {
            EvenlySpaced = false;
        }

        // Handle the part before the inserted points
        if (indexWhereInserted > 0)
        {
            var xValueBeforeIntraPart = ConvertXValueToDouble(xValues[indexWhereInserted - 1]);
            var newXStepBeforeInsertedPart = ConvertXValueToDouble(xValues[indexWhereInserted]) - xValueBeforeIntraPart;

            if (xValues.Count > 2)
            {
                // Unlike the append path, this check runs even when EvenlySpaced is already false;
                // the outcome is the same because the flag is only ever cleared.
                if (Math.Abs(newXStepBeforeInsertedPart - _previousXSpacing) > xDeltaThreshold)
                {
                    EvenlySpaced = false;
                }
            }
            else
            {
                if (newXStepBeforeInsertedPart == 0.0)
                    EvenlySpaced = false;
            }

            _previousXSpacing = EvenlySpaced ? newXStepBeforeInsertedPart : _previousXSpacing;
            MinXSpacing = newXStepBeforeInsertedPart < MinXSpacing && newXStepBeforeInsertedPart != 0.0 ? newXStepBeforeInsertedPart : MinXSpacing;
        }

        // Handle after part (after the insertedPoints)
        if (endIndex < xValues.Count - 1)
        {
            var lastAppendedXValue = ConvertXValueToDouble(xValues[endIndex]);
            minSpacing = ConvertXValueToDouble(xValues[endIndex + 1]) - lastAppendedXValue;

            // Handle the evenly spaced flag and the minimum spacing
            if (xValues.Count > 2)
            {
                if (Math.Abs(minSpacing - _previousXSpacing) > xDeltaThreshold)
                {
                    EvenlySpaced = false;
                }
            }
            else
            {
                if (minSpacing == 0.0)
                    EvenlySpaced = false;
            }

            _previousXSpacing = EvenlySpaced ? minSpacing : _previousXSpacing;
            MinXSpacing = minSpacing < MinXSpacing && minSpacing != 0.0 ? minSpacing : MinXSpacing;
        }

        // Only when the inserted block is the entire series does its internal step become the
        // reference spacing.
        if (indexWhereInserted == 0 && endIndex >= (xValues.Count - 1))
        {
            _previousXSpacing = EvenlySpaced ? xStepForInsertedPoints : _previousXSpacing;
        }

        FillYIntervalInfo(yValues, indexWhereInserted, insertedCount);
    }

    public override void OnRemove(ISciList<uint> xValues, ISciList<sbyte> yValues, bool acceptsUnsortedData)
    {
        HandleRemove(xValues, yValues);
        if (!acceptsUnsortedData && !SortedAscending)
        {
            throw new InvalidOperationException(StringResources.GetString(99272));
        }
    }

    /// <summary>
    /// Removal can restore sortedness and even spacing, so both are recomputed over the whole
    /// series rather than updated incrementally.
    /// </summary>
    private void HandleRemove(ISciList<uint> xValues, ISciList<sbyte> yValues)
    {
        double minSpacing;
        var xDeltaThreshold = _previousXSpacing * EvenlySpacingDeltaCoefficient;

        DataIsEvenlySpaced = xValues.IsEvenlySpaced(0, xValues.Count, xDeltaThreshold, out minSpacing);
        _previousXSpacing = DataIsEvenlySpaced ? minSpacing : _previousXSpacing;
        RecomputeSortedAscending(xValues);
        MinXSpacing = minSpacing;

        if (DataContainsNaN && DataContainsBoundaryValues)
        {
            RangeFlags intervalInfo = ValueScanner.ScanFlags<sbyte>(yValues.ItemsArray, 0, yValues.Count);
            DataContainsNaN = intervalInfo.ContainsNaN;
            DataContainsBoundaryValues = intervalInfo.ContainsBoundaryValues;
            return;
        }

        // Only flags that are already set can change after removal, since removing points never
        // adds NaN or boundary values.
        if (DataContainsNaN)
        {
            DataContainsNaN = yValues.ContainsNaN(0, yValues.Count);
            return;
        }

        if (DataContainsBoundaryValues)
        {
            DataContainsBoundaryValues = yValues.ContainsBoundaryValues(0, yValues.Count);
        }
    }

    public override void Clear()
    {
        base.Clear();

        // Resets to the constructor state so the next batch sets the reference spacing afresh.
        _previousXSpacing = 1.0;

        MinXSpacing = double.MaxValue;
    }

    private static double ConvertXValueToDouble(uint x)
    {
        return x;
    }
}
