using System;
using SciChart.Charting.Model.DataSeries;
using SciChart.Data.Extensions;
using SciChart.Data.Model;

internal sealed class ByteLongDistributionCalculator : BaseDataDistributionCalculator<byte, long>
{
    // Tolerance of 0.0125% to account for floating point error propagation.
    private const double SpacingTolerance = 0.000125;
    private bool _recheckOnAppend;
    private double _xSpacing = 1.0;

    public ByteLongDistributionCalculator(bool recheckOnAppend)
    {
        SortedAscendingFlag = true;
        EvenlySpacedFlag = true;
        MinXSpacing = double.MaxValue;
        _recheckOnAppend = recheckOnAppend;
    }

    public bool SortedAscendingFlag
    {
        get { return DataIsSortedAscending; }
        set { DataIsSortedAscending = value; }
    }

    public bool EvenlySpacedFlag
    {
        get { return DataIsEvenlySpaced; }
        set { DataIsEvenlySpaced = value; }
    }

    internal double XSpacing
    {
        get { return _xSpacing; }
    }

    public override void OnAppend(ISciList<byte> xValues, ISciList<long> yValues, int appendedCount, bool acceptsUnsortedData)
    {
        UpdateOnAppend(xValues, yValues, appendedCount);

        // State is updated before this check, so the flags reflect the new data even when the
        // exception is thrown.
        if (!acceptsUnsortedData && !DataIsSortedAscending)
            throw new InvalidOperationException(StringResources.GetString(171536));
    }

    private void UpdateOnAppend(ISciList<byte> xValues, ISciList<long> yValues, int count)
    {
        var totalCount = xValues.Count;
        var startIndex = totalCount - count;

        if (SortedAscendingFlag)
        {
            // The new block must be sorted internally and its first value must not be below the
            // last existing value.
            var rangeSorted = count == 1 || xValues.IsSortedAscending(startIndex, count);
            var joinSorted = totalCount <= 1 || startIndex <= 0 || xValues[startIndex] >= xValues[startIndex - 1];
            SortedAscendingFlag = rangeSorted && joinSorted;
        }

        var spacing = 1.0;
        // The tolerance scales with the current spacing; with spacing 10 it is 10 * 0.000125 =
        // 0.00125.
        var tolerance = _xSpacing * SpacingTolerance;
        var isEvenlySpaced = count == 1 || xValues.IsEvenlySpaced(startIndex, count, tolerance, out spacing);
        if (count > 1)
            MinXSpacing = spacing < MinXSpacing ? spacing : MinXSpacing;
        if (!isEvenlySpaced)
            EvenlySpacedFlag = false;

        // A single earlier point gives no spacing yet, so an even block sets it.
        if (startIndex == 1 && count >= 2 && isEvenlySpaced)
            _xSpacing = spacing;

        // Only a multi-point batch carries its own spacing, so it must match the spacing already
        // tracked for earlier points; a single appended point is checked at the join below
        // instead.
        if (totalCount > count && count >= 2 && Math.Abs(_xSpacing - spacing) > tolerance)
            EvenlySpacedFlag = false;

        if (startIndex > 0)
        {
            var previous = ToDouble(xValues[startIndex - 1]);
            var delta = ToDouble(xValues[startIndex]) - previous;
            // With two points or fewer there is no earlier spacing to compare against, so the only
            // failure is a zero gap.
            if (xValues.Count <= 2)
            {
                if (delta == 0.0)
                    EvenlySpacedFlag = false;
            }
            else if (Math.Abs(delta - _xSpacing) > tolerance)
            {
                EvenlySpacedFlag = false;
            }

            // Once spacing is broken the last good spacing is kept, so the tolerance stays based
            // on it rather than on an arbitrary gap.
            _xSpacing = EvenlySpacedFlag ? delta : _xSpacing;
            // A zero gap, as from a duplicate X value, is never taken as the minimum spacing.
            MinXSpacing = delta < MinXSpacing && delta != 0.0 ? delta : MinXSpacing;
        }

        // When the batch starts the series there is no join gap, so the batch's own spacing
        // becomes the reference; a single point leaves it at 1.0.
        if (startIndex == 0)
            _xSpacing = EvenlySpacedFlag ? spacing : _xSpacing;

        UpdateYMetadata(yValues, startIndex, count);
    }

    public override void OnInsert(ISciList<byte> xValues, ISciList<long> yValues, int indexWhereInserted, int insertedCount, bool acceptsUnsortedData)
    {
        UpdateOnInsert(xValues, yValues, indexWhereInserted, insertedCount);

        if (!acceptsUnsortedData && !SortedAscendingFlag)
            throw new InvalidOperationException(StringResources.GetString(171258));
    }

    private void UpdateOnInsert(ISciList<byte> xValues, ISciList<long> yValues, int insertIndex, int count)
    {
        var lastIndex = insertIndex + count - 1;

        if (SortedAscendingFlag)
        {
            var rangeSorted = count == 1 || xValues.IsSortedAscending(insertIndex, count);
            // An inserted block must also fit between its left and right neighbours to keep the
            // series sorted.
            SortedAscendingFlag = rangeSorted
                && (insertIndex == 0 || xValues[insertIndex] >= xValues[insertIndex - 1])
                && (lastIndex >= xValues.Count - 1 || xValues[lastIndex] <= xValues[lastIndex + 1]);
        }

        var spacing = 1.0;
        var tolerance = _xSpacing * SpacingTolerance;
        var isEvenlySpaced = count == 1 || xValues.IsEvenlySpaced(insertIndex, count, tolerance, out spacing);
        if (count > 1)
            MinXSpacing = spacing < MinXSpacing ? spacing : MinXSpacing;
        if (!isEvenlySpaced)
            EvenlySpacedFlag = false;

        if (xValues.Count > count && count >= 2 && Math.Abs(_xSpacing - spacing) > tolerance)
            EvenlySpacedFlag = false;

        if (insertIndex > 0)
        {
            var previous = ToDouble(xValues[insertIndex - 1]);
            var delta = ToDouble(xValues[insertIndex]) - previous;
            if (xValues.Count <= 2)
            {
                if (delta == 0.0)
                    EvenlySpacedFlag = false;
            }
            else if (Math.Abs(delta - _xSpacing) > tolerance)
            {
                EvenlySpacedFlag = false;
            }

            _xSpacing = EvenlySpacedFlag ? delta : _xSpacing;
            MinXSpacing = delta < MinXSpacing && delta != 0.0 ? delta : MinXSpacing;
        }

        // An insert before the end creates a second join, to the right neighbour, that must also
        // match the spacing.
        if (lastIndex < xValues.Count - 1)
        {
            var current = ToDouble(xValues[lastIndex]);
            var delta = ToDouble(xValues[lastIndex + 1]) - current;
            if (xValues.Count <= 2)
            {
                if (delta == 0.0)
                    EvenlySpacedFlag = false;
            }
            else if (Math.Abs(delta - _xSpacing) > tolerance)
            {
                EvenlySpacedFlag = false;
            }

            _xSpacing = EvenlySpacedFlag ? delta : _xSpacing;
            MinXSpacing = delta < MinXSpacing && delta != 0.0 ? delta : MinXSpacing;
        }

        // Only when the insert covers the whole series does its internal spacing become the
        // reference.
        if (insertIndex == 0 && lastIndex >= xValues.Count - 1)
            _xSpacing = EvenlySpacedFlag ? spacing : _xSpacing;

        UpdateYMetadata(yValues, insertIndex, count);
    }

    private void UpdateYMetadata(ISciList<long> yValues, int startIndex, int count)
    {
        // With recheck enabled each new block is treated as an update of Y values.
        if (_recheckOnAppend)
        {
            UpdateYMetadataOnUpdate(yValues, startIndex, count);
            return;
        }

        // While neither flag is set, one scan of only the new range finds both at once.
        if (!DataContainsNaN && !DataContainsBoundaryValues)
        {
            var localMetadata = ValueScanner.ScanFlags<long>(yValues.ItemsArray, startIndex, count);
            DataContainsNaN = localMetadata.ContainsNaN;
            DataContainsBoundaryValues = localMetadata.ContainsBoundaryValues;
            return;
        }

        // A flag already set stays set, since new values can add missing or extreme values but
        // never remove old ones.
        if (!DataContainsNaN)
            DataContainsNaN = yValues.ContainsNaN(startIndex, count);

        if (!DataContainsBoundaryValues)
            DataContainsBoundaryValues = yValues.ContainsBoundaryValues(startIndex, count);
    }

    public override void OnUpdate(ISciList<long> yValues, int indexWhereUpdated, int updatedCount, bool acceptsUnsortedData)
    {
        UpdateYMetadataOnUpdate(yValues, indexWhereUpdated, updatedCount);
    }

    private void UpdateYMetadataOnUpdate(ISciList<long> yValues, int startIndex, int count)
    {
        // Both flags set means the new values may have replaced the only flagged ones, so the
        // whole series is rescanned.
        if (DataContainsNaN && DataContainsBoundaryValues)
        {
            var localMetadata = ValueScanner.ScanFlags<long>(yValues.ItemsArray, 0, yValues.Count);
            DataContainsNaN = localMetadata.ContainsNaN;
            DataContainsBoundaryValues = localMetadata.ContainsBoundaryValues;
            return;
        }

        if (!DataContainsNaN && !DataContainsBoundaryValues)
        {
            var localMetadata = ValueScanner.ScanFlags<long>(yValues.ItemsArray, startIndex, count);
            DataContainsNaN = localMetadata.ContainsNaN;
            DataContainsBoundaryValues = localMetadata.ContainsBoundaryValues;
            return;
        }

        // A set flag is rechecked over the whole series because the updated range may have held
        // the only matching value; a clear flag needs only the updated range.
        if (DataContainsNaN)
            DataContainsNaN = yValues.ContainsNaN(0, yValues.Count);
        else
            DataContainsNaN = yValues.ContainsNaN(startIndex, count);

        if (DataContainsBoundaryValues)
            DataContainsBoundaryValues = yValues.ContainsBoundaryValues(0, yValues.Count);
        else
            DataContainsBoundaryValues = yValues.ContainsBoundaryValues(startIndex, count);
    }

    public override void OnRemove(ISciList<byte> xValues, ISciList<long> yValues, bool acceptsUnsortedData)
    {
        UpdateOnRemove(xValues, yValues);

        if (!acceptsUnsortedData && !SortedAscendingFlag)
            throw new InvalidOperationException(StringResources.GetString(221932));
    }

    /// <summary>
    /// Removal can only widen gaps, so spacing, minimum gap and sortedness are recomputed from the
    /// full X list.
    /// </summary>
    private void UpdateOnRemove(ISciList<byte> xValues, ISciList<long> yValues)
    {
        var tolerance = _xSpacing * SpacingTolerance;
        double spacing;
        DataIsEvenlySpaced = xValues.IsEvenlySpaced(0, xValues.Count, tolerance, out spacing);
        _xSpacing = DataIsEvenlySpaced ? spacing : _xSpacing;
        RecomputeSortedAscending(xValues);
        MinXSpacing = spacing;

        if (DataContainsNaN && DataContainsBoundaryValues)
        {
            var localMetadata = ValueScanner.ScanFlags<long>(yValues.ItemsArray, 0, yValues.Count);
            DataContainsNaN = localMetadata.ContainsNaN;
            DataContainsBoundaryValues = localMetadata.ContainsBoundaryValues;
            return;
        }

        // When only one flag is set, only that flag is rechecked over the whole series.
        if (DataContainsNaN)
        {
            DataContainsNaN = yValues.ContainsNaN(0, yValues.Count);
            return;
        }

        if (DataContainsBoundaryValues)
            DataContainsBoundaryValues = yValues.ContainsBoundaryValues(0, yValues.Count);
    }

    /// <summary>
    /// The spacing reference returns to 1.0 and the minimum gap to double.MaxValue, so the next
    /// data starts fresh.
    /// </summary>
    public override void Clear()
    {
        base.Clear();
        _xSpacing = 1.0;
        MinXSpacing = double.MaxValue;
    }

    private static double ToDouble(byte value)
    {
        return value;
    }
}
