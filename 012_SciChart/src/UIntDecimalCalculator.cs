/*
 * Tracks, as points are appended, inserted, updated or removed, whether a series of uint X and
 * decimal Y values stays sorted ascending and evenly spaced in X, its minimum X spacing, and
 * whether Y holds NaN or boundary values. Each On… entry point expects the lists to already hold
 * the change. It updates the flags from the changed range and its neighbours, and throws when
 * ordering breaks on a series that rejects unsorted data. The current spacing in _deltaX is shared
 * state: it scales the tolerance of every spacing check and is replaced by newly measured gaps
 * while the series stays even.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using SciChart.Charting.Model.DataSeries;
using SciChart.Data.Extensions;
using SciChart.Data.Model;

internal sealed class UIntDecimalCalculator : BaseDataDistributionCalculator<uint, decimal>
{
    /// <summary>
    /// Relative tolerance, scaled by the current spacing. With spacing 16000 the tolerance is about
    /// 2, so a gap of 16001 still counts as even; with spacing 4 it is 0.0005, so any integer
    /// difference fails.
    /// </summary>
    private const double TOLERANCE = 0.000125;
    /// <summary>
    /// Current X spacing, starting at 1 until a real gap is measured.
    /// </summary>
    private double _deltaX = 1;
    private readonly bool _ignoresNaNInYValuesToDetectDataDistribution;

    /// <summary>
    /// Starts by assuming sorted and evenly spaced data, with MinXSpacing at double.MaxValue so the
    /// first real gap replaces it.
    /// </summary>
    public UIntDecimalCalculator(bool ignoresNaNInYValuesToDetectDataDistribution)
    {
        KnownSortedAscending = true; 
        KnownEvenlySpaced = true;
        MinXSpacing = double.MaxValue;
        _ignoresNaNInYValuesToDetectDataDistribution = ignoresNaNInYValuesToDetectDataDistribution;
    }

    public bool KnownSortedAscending 
    {
        get { return this.DataIsSortedAscending; }
        set { this.DataIsSortedAscending = value; }
    }

    public bool KnownEvenlySpaced 
    {
        get { return this.DataIsEvenlySpaced; }
        set { this.DataIsEvenlySpaced = value; }
    }

    internal double CurrentSpacing => _deltaX;

    /// <summary>
    /// Counts and indexes refer to the list after the append, so the new points occupy the last
    /// appendedCount slots.
    /// </summary>
    public override void OnAppend(ISciList<uint> xValues, ISciList<decimal> yValues, int appendedCount, bool acceptsUnsortedData)
    {
        CheckData(xValues, yValues, appendedCount);

        // The flags are already updated when this throws.
        if (!acceptsUnsortedData && !DataIsSortedAscending)
        {
            throw new InvalidOperationException(StringResources.GetString(116360));
        }
    }

    [SuppressMessage("ReSharper", "RedundantArgumentDefaultValue")]
    private void CheckData(ISciList<uint> xValues, ISciList<decimal> yValues, int appendedCount)
    {
        int count = xValues.Count;
        // For 3 points appended to 2, count is 5, newStartIndex is 2 and xStartIndex is 1, the
        // last old point.
        int newStartIndex = count - appendedCount;
        var xStartIndex = newStartIndex - 1;

        if (KnownSortedAscending)
        {
            bool validIndex = appendedCount == 1 || xValues.IsSortedAscending(newStartIndex, appendedCount);
            // With no earlier point there is no boundary to check between old and new data.
            bool neighbourValuesValid = count <= 1 || newStartIndex <= 0 || xValues[newStartIndex] >= xValues[newStartIndex - 1];

            // Sorting is only ever cleared here, never set back to true, so one bad append keeps
            // the series unsorted until a remove or Clear.
            KnownSortedAscending &= validIndex && neighbourValuesValid;
        }

        // Stays 1 when a single point is appended, because IsEvenlySpaced is then skipped.
        double foundMinValuesSpacing = 1;
        double tolerance = CurrentSpacing * TOLERANCE;
        bool isEvenlySpaced = appendedCount == 1 || xValues.IsEvenlySpaced(newStartIndex, appendedCount, tolerance, out foundMinValuesSpacing);

        if (appendedCount > 1)
        {
            MinXSpacing = foundMinValuesSpacing < MinXSpacing ? foundMinValuesSpacing : MinXSpacing;
        }

        if (!isEvenlySpaced) KnownEvenlySpaced = false;
        // A single earlier point gives no spacing yet, so an even block sets it.
        if (newStartIndex == 1 && appendedCount >= 2 && isEvenlySpaced)
            _deltaX = foundMinValuesSpacing;

        // When earlier data exists, the new block's own spacing must match the spacing already
        // established.
        if(count > appendedCount && appendedCount >= 2 &&  Math.Abs(CurrentSpacing - foundMinValuesSpacing) > tolerance)
            KnownEvenlySpaced = false;

        if (xStartIndex >= 0)
        {
            //Checks left
            var xValueLeft = AsDouble(xValues[xStartIndex]);
            // Converting to double before subtracting makes a smaller right value give a negative
            // gap instead of wrapping around as uint.
            var deltaX = AsDouble(xValues[newStartIndex]) - xValueLeft;

            // With more than two points a spacing is already known, so the gap must match it; with
            // exactly two, this gap defines the spacing and only a zero gap fails.
            if (count > 2)
            {
                if (Math.Abs(deltaX - CurrentSpacing) > tolerance)
                    KnownEvenlySpaced = false;
            }
            else if (deltaX == 0)
            {
                KnownEvenlySpaced = false;
            }

            // For x = 5 then 9, the gap 4 becomes the spacing, and a later append of 13 passes
            // with tolerance 4 × 0.000125.
            _deltaX = (KnownEvenlySpaced) ? deltaX : _deltaX;
            // Zero gaps from duplicate X values never lower the minimum.
            MinXSpacing = deltaX < MinXSpacing && deltaX != 0 ? deltaX : MinXSpacing;
        }

        // The whole series is new, so its spacing comes from the block; a single first point
        // leaves the spacing at the default 1.
        if (newStartIndex == 0)
        {
            _deltaX = (KnownEvenlySpaced) ? foundMinValuesSpacing : _deltaX;
        }

        CheckYValues(yValues, newDataIndex: newStartIndex, newDataCount: appendedCount);
    }

    /// <summary>
    /// Outside the ignore mode, a flag that is already set stays set, and only flags still clear
    /// are tested over the new range.
    /// </summary>
    private void CheckYValues(ISciList<decimal> yValues, int newDataIndex, int newDataCount)
    {
        if (_ignoresNaNInYValuesToDetectDataDistribution)
        {
            CheckYValuesForSpecificIndexAndCount(yValues, newDataIndex, newDataCount);
            return;
        }

        if (!DataContainsNaN && !DataContainsBoundaryValues)
        {
            // Neither flag is set yet, so one pass over the new range fills both.
            var result = ValueScanner.ScanFlags<decimal>(yValues.ItemsArray, newDataIndex, newDataCount);
            DataContainsNaN = result.ContainsNaN;
            DataContainsBoundaryValues = result.ContainsBoundaryValues;
            return;
        }

        if (!DataContainsNaN)
        {
            DataContainsNaN = yValues.ContainsNaN(startIndex: newDataIndex, count: newDataCount);
        }

        if (!DataContainsBoundaryValues)
        {
            DataContainsBoundaryValues = yValues.ContainsBoundaryValues(startIndex: newDataIndex, count: newDataCount);
        }
    }

    /// <summary>
    /// Insert uses the list after insertion, so the inserted block starts at indexWhereInserted and
    /// is followed by the old right neighbour, if any.
    /// </summary>
    public override void OnInsert(ISciList<uint> xValues, ISciList<decimal> yValues, int indexWhereInserted, int insertedCount, bool acceptsUnsortedData)
    {
        CheckData(xValues, yValues, indexWhereInserted, insertedCount);

        if (!acceptsUnsortedData && !KnownSortedAscending)
        {
            throw new InvalidOperationException(StringResources.GetString(116594));
        }
    }

    private void CheckData(ISciList<uint> xValues, ISciList<decimal> yValues, int indexWhereInserted, int insertedCount)
    {
        // Index of the last inserted point; at or past Count - 1 means nothing follows the block.
        var endIndex = indexWhereInserted + insertedCount - 1;

        if (KnownSortedAscending)
        {
            bool valid = insertedCount == 1 || xValues.IsSortedAscending(indexWhereInserted, insertedCount);
            bool validLeft =  indexWhereInserted == 0 || xValues[indexWhereInserted] >= xValues[indexWhereInserted - 1];
            bool validRight = endIndex >= xValues.Count - 1 || xValues[endIndex] <= xValues[endIndex + 1];

            // Only reached while sorted, so this can only clear the flag.
            KnownSortedAscending = valid && validLeft && validRight;
        }

        double foundMinValuesSpacing = 1;
        double tolerance = CurrentSpacing * TOLERANCE;
        bool isEvenlySpaced = insertedCount == 1 || xValues.IsEvenlySpaced(indexWhereInserted, insertedCount, tolerance, out foundMinValuesSpacing);
        
        if (insertedCount > 1)
        {
            MinXSpacing = foundMinValuesSpacing < MinXSpacing ? foundMinValuesSpacing : MinXSpacing;
        }

        if (!isEvenlySpaced) KnownEvenlySpaced = false;
        if(xValues.Count > insertedCount && insertedCount >= 2 && Math.Abs(CurrentSpacing - foundMinValuesSpacing) > tolerance)
            KnownEvenlySpaced = false;

        //Check left
        if (indexWhereInserted > 0)
        {
            var xValueLeft = AsDouble(xValues[indexWhereInserted - 1]);
            var deltaX = AsDouble(xValues[indexWhereInserted]) - xValueLeft;
            if (xValues.Count > 2)
            {
                if (Math.Abs(deltaX - CurrentSpacing) > tolerance)
                    KnownEvenlySpaced = false;
            }
            else if (deltaX == 0)
            {
                KnownEvenlySpaced = false;
            }

            _deltaX = (KnownEvenlySpaced ) ? deltaX : _deltaX;
            MinXSpacing = deltaX < MinXSpacing && deltaX != 0 ? deltaX : MinXSpacing;
        }

        //Check right
        if (endIndex < xValues.Count - 1)
        {
            // The gap after the block must also match the spacing, since inserting in the middle
            // changes both neighbouring gaps.
            var xValueRight = AsDouble(xValues[endIndex]);
            var deltaX = AsDouble(xValues[endIndex + 1]) - xValueRight;

            if (xValues.Count > 2)
            {
                if (Math.Abs(deltaX - CurrentSpacing) > tolerance)
                    KnownEvenlySpaced = false;
            }
            else if (deltaX == 0)
            {
                KnownEvenlySpaced = false;
            }

            _deltaX = (KnownEvenlySpaced ) ? deltaX : _deltaX;
            MinXSpacing = deltaX < MinXSpacing && deltaX != 0 ? deltaX : MinXSpacing;
        }

        // The inserted block is the whole series, as when inserting into an empty list, so its own
        // spacing is taken.
        if (indexWhereInserted == 0 && endIndex >= xValues.Count - 1)
        {
            _deltaX = KnownEvenlySpaced ? foundMinValuesSpacing : _deltaX;
        }

        CheckYValues(yValues, newDataIndex: indexWhereInserted, newDataCount: insertedCount);
    }

    /// <summary>
    /// An update changes only Y values, so the X flags are left as they are.
    /// </summary>
    public override void OnUpdate(ISciList<decimal> yValues, int indexWhereUpdated, int updatedCount, bool acceptsUnsortedData)
    {
        CheckYValuesForSpecificIndexAndCount(yValues, indexWhereUpdated, updatedCount);
    }

    private void CheckYValuesForSpecificIndexAndCount(ISciList<decimal> yValues, int indexWhereUpdated, int updatedCount)
    {
        // Both flags set: the update may have removed the last NaN or boundary value, so the whole
        // series is rescanned.
        if (DataContainsNaN && DataContainsBoundaryValues)
        {
            var resultForAll = ValueScanner.ScanFlags<decimal>(yValues.ItemsArray, 0, yValues.Count);
            DataContainsNaN = resultForAll.ContainsNaN;
            DataContainsBoundaryValues = resultForAll.ContainsBoundaryValues;
            return;
        }

        if (!DataContainsNaN && !DataContainsBoundaryValues)
        {
            var result = ValueScanner.ScanFlags<decimal>(yValues.ItemsArray, indexWhereUpdated, updatedCount);
            DataContainsNaN = result.ContainsNaN;
            DataContainsBoundaryValues = result.ContainsBoundaryValues;
            return;
        }

        // A set flag needs a full rescan to be cleared, while a clear flag can only become true
        // through the changed range.
        DataContainsNaN = DataContainsNaN
            ? yValues.ContainsNaN(0, yValues.Count)
            : yValues.ContainsNaN(indexWhereUpdated, updatedCount);
        DataContainsBoundaryValues = DataContainsBoundaryValues
            ? yValues.ContainsBoundaryValues(0, yValues.Count)
            : yValues.ContainsBoundaryValues(indexWhereUpdated, updatedCount);
    }

    public override void OnRemove(ISciList<uint> xValues, ISciList<decimal> yValues, bool acceptsUnsortedData)
    {
        CheckData(xValues, yValues);

        if (!acceptsUnsortedData && !KnownSortedAscending)
        {
            throw new InvalidOperationException(StringResources.GetString(116068));
        }
    }

    [SuppressMessage("ReSharper", "RedundantArgumentDefaultValue")]
    private void CheckData(ISciList<uint> xValues, ISciList<decimal> yValues)
    {
        // After a removal, the spacing and the minimum spacing are recomputed over the whole
        // remaining series, and so is sorting.
        DataIsEvenlySpaced = xValues.IsEvenlySpaced(0, xValues.Count, CurrentSpacing * TOLERANCE, out var minSpacing);
        _deltaX = DataIsEvenlySpaced ? minSpacing : _deltaX;
        RecomputeSortedAscending(xValues);
        // Replaced outright with the scan's result, so it can grow after removal, unlike append
        // and insert, which only lower it.
        MinXSpacing = minSpacing;

        if (this.DataContainsNaN && DataContainsBoundaryValues)
        {                
            var resultForAll = ValueScanner.ScanFlags<decimal>(yValues.ItemsArray, 0, yValues.Count);
            DataContainsNaN = resultForAll.ContainsNaN;
            DataContainsBoundaryValues = resultForAll.ContainsBoundaryValues;
            return;
        }

        // Boundary values were absent before the removal, so the flag stays false and only NaN
        // needs rechecking.
        if (this.DataContainsNaN)
        {
            DataContainsNaN = yValues.ContainsNaN(startIndex: 0, count: yValues.Count);
            return;
        }

        if (this.DataContainsBoundaryValues)
        {
            DataContainsBoundaryValues = yValues.ContainsBoundaryValues(startIndex: 0, count: yValues.Count);
        }
    }

    /// <summary>
    /// Restores the spacing values the constructor starts with.
    /// </summary>
    public override void Clear()
    {
        base.Clear();
        MinXSpacing = double.MaxValue;
        _deltaX = 1;
    }

    /// <summary>
    /// Every uint converts to double exactly, so gaps between X values carry no rounding.
    /// </summary>
    private static double AsDouble(uint arg)
    {
        return arg;            
    }
}
