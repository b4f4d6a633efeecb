using System;
using SciChart.Core.Extensions;
using SciChart.Charting.Model.DataSeries;
using SciChart.Data.Model;

/// <summary>
/// Tracks X-order, X-spacing and Y flags incrementally for decimal X and ushort Y series, so a
/// chart can decide on fast paths without rescanning every point on each change.
/// </summary>
internal sealed class DecimalUShortDistributionCalculator : BaseDataDistributionCalculator<decimal, ushort>
{
    private const double SpacingTolerance = 0.000125; // allow a 0.0125% deviation from the current X spacing
    private bool _treatAppendAsUpdate;
    private double _xSpacing = 1.0;

    public DecimalUShortDistributionCalculator(bool treatAppendAsUpdate)
    {
        SortedAscending = true;
        EvenlySpaced = true;
        MinXSpacing = Double.MaxValue;
        _treatAppendAsUpdate = treatAppendAsUpdate;
    }

    public bool SortedAscending
    {
        get { return DataIsSortedAscending; }
        set { DataIsSortedAscending = value; }
    }

    public bool EvenlySpaced
    {
        get { return DataIsEvenlySpaced; }
        set { DataIsEvenlySpaced = value; }
    }

    internal double XSpacing { get { return _xSpacing; } }

    public override void OnAppend(ISciList<decimal> xValues, ISciList<ushort> yValues, int appendedCount, bool acceptsUnsortedData)
    {
        UpdateOnAppend(xValues, yValues, appendedCount);

        if (!acceptsUnsortedData)
        {
            if (!DataIsSortedAscending)
            {
                throw new InvalidOperationException(StringResources.GetString(47056));
            }
        }
    }

    private void UpdateOnAppend(ISciList<decimal> xValues, ISciList<ushort> yValues, int appendedCount)
    {
        var doubleArray = xValues.ItemsArray;
        var count = xValues.Count;
        var startOfAppend = count - appendedCount;
        double xValue;
        if (SortedAscending)
        {
            // A single appended point is trivially sorted on its own, so only its boundary with
            // the previous last point decides sortedness; the flag is never set back to true here,
            // only by Clear.
            SortedAscending = (appendedCount == 1 || xValues.IsSortedAscending(startOfAppend, appendedCount)) && (count <= 1 || startOfAppend <= 0 || doubleArray[startOfAppend] >= doubleArray[startOfAppend - 1]);
        }

        // Check if evenly spaced. This is still true if this is the first append but we got 1 value
        var spacing = 1.0;
        // Tolerance scales with the current spacing, e.g. a spacing of 2.0 gives an epsilon of
        // 0.00025.
        var epsilon = _xSpacing * SpacingTolerance;
        // One point has no internal gap, so it counts as evenly spaced and spacing stays 1.0.
        var isEvenlySpaced = appendedCount == 1 || xValues.IsEvenlySpaced(startOfAppend, appendedCount, epsilon, out spacing);
        if (appendedCount > 1)
            MinXSpacing = spacing < MinXSpacing ? spacing : MinXSpacing;

        if (!isEvenlySpaced)
            EvenlySpaced = false;

        // A single earlier point gives no spacing yet, so an even block sets it.
        if (startOfAppend == 1 && appendedCount >= 2 && isEvenlySpaced)
            _xSpacing = spacing;

        // A multi-point batch can be evenly spaced internally yet differ from the spacing already
        // established by earlier data; that also breaks even spacing.
        if (count > appendedCount && appendedCount >= 2 && Math.Abs(_xSpacing - spacing) > epsilon)
            EvenlySpaced = false;

        // The gap across the join between old data and the new block must match the established
        // spacing too.
        if (startOfAppend > 0)
        {
            double xVal = ToDouble(doubleArray[startOfAppend - 1]);
            xValue = ToDouble(doubleArray[startOfAppend]) - xVal;
            // With two points or fewer there is no established spacing to compare against, so only
            // a zero gap breaks even spacing.
            if (xValues.Count <= 2)
            {
                if (xValue == 0)
                {
                    EvenlySpaced = false;
                }
            }
            else if (Math.Abs(xValue - _xSpacing) > epsilon)
            {
                EvenlySpaced = false;
            }

            // Spacing is only adopted while the series is still evenly spaced, so the last good
            // spacing survives once the flag is cleared.
            _xSpacing = EvenlySpaced ? xValue : _xSpacing;
            // Zero gaps from duplicate X values are ignored so the minimum spacing never collapses
            // to zero.
            MinXSpacing = xValue < MinXSpacing && xValue != 0.0 ? xValue : MinXSpacing;
        }

        // On the first append the batch's own spacing becomes the reference.
        if (startOfAppend == 0)
        {
            _xSpacing = EvenlySpaced ? spacing : _xSpacing;
        }

        UpdateYValuesOnAppend(yValues, startOfAppend, appendedCount);
    }

    public override void OnInsert(ISciList<decimal> xValues, ISciList<ushort> yValues, int indexWhereInserted, int insertedCount, bool acceptsUnsortedData)
    {
        UpdateOnInsert(xValues, yValues, indexWhereInserted, insertedCount);
        if (!acceptsUnsortedData && !SortedAscending)
        {
            throw new InvalidOperationException(StringResources.GetString(46522));
        }
    }

    private void UpdateOnInsert(ISciList<decimal> xValues, ISciList<ushort> yValues, int indexWhereInserted, int insertedCount)
    {
        var lastIndex = indexWhereInserted + insertedCount - 1;

        if (SortedAscending)
        {
            // It's possible to insert an unsorted array into a sorted dataset at start or end. Need to check that the boundaries are still correct
            SortedAscending = (insertedCount == 1 || xValues.IsSortedAscending(indexWhereInserted, insertedCount)) &&
                              !(indexWhereInserted != 0 && xValues[indexWhereInserted] < xValues[indexWhereInserted - 1]) &&
                              !(lastIndex < xValues.Count - 1 && xValues[lastIndex] > xValues[lastIndex + 1]);
        }

        var spacing = 1.0;
        var epsilon = _xSpacing * SpacingTolerance;
        var isEvenlySpaced = insertedCount == 1 || xValues.IsEvenlySpaced(indexWhereInserted, insertedCount, epsilon, out spacing);
        if (insertedCount > 1)
            MinXSpacing = spacing < MinXSpacing ? spacing : MinXSpacing;

        if (!isEvenlySpaced)
            EvenlySpaced = false;

        if (xValues.Count > insertedCount && insertedCount >= 2 && Math.Abs(_xSpacing - spacing) > epsilon)
            EvenlySpaced = false;

        if (indexWhereInserted > 0)
        {
            double previous = ToDouble(xValues[indexWhereInserted - 1]);
            double delta = ToDouble(xValues[indexWhereInserted]) - previous;

            if (xValues.Count <= 2)
            {
                if (delta == 0)
                {
                    EvenlySpaced = false;
                }
            }
            else if (Math.Abs(delta - _xSpacing) > epsilon)
            {
                EvenlySpaced = false;
            }

            _xSpacing = EvenlySpaced ? delta : _xSpacing;
            MinXSpacing = delta < MinXSpacing && delta != 0.0 ? delta : MinXSpacing;
        }

        // The gap at the right edge of the inserted block is checked the same way as the left
        // edge.
        if (lastIndex < xValues.Count - 1)
        {
            double previous = ToDouble(xValues[lastIndex]);
            double delta = ToDouble(xValues[lastIndex + 1]) - previous;

            if (xValues.Count <= 2)
            {
                if (delta == 0)
                {
                    EvenlySpaced = false;
                }
            }
            else if (Math.Abs(delta - _xSpacing) > epsilon)
            {
                EvenlySpaced = false;
            }

            _xSpacing = EvenlySpaced ? delta : _xSpacing;
            MinXSpacing = delta < MinXSpacing && delta != 0.0 ? delta : MinXSpacing;
        }

        // When the insert covers the whole series, the block's own spacing becomes the reference.
        if (indexWhereInserted == 0 && lastIndex >= xValues.Count - 1)
        {
            _xSpacing = EvenlySpaced ? spacing : _xSpacing;
        }

        UpdateYValuesOnAppend(yValues, indexWhereInserted, insertedCount);
    }

    private void UpdateYValuesOnAppend(ISciList<ushort> yValues, int startIndex, int count)
    {
        // In this mode appended Y values are handled like an update, which may rescan the whole
        // series.
        if (_treatAppendAsUpdate)
        {
            UpdateYValues(yValues, startIndex, count);
            return;
        }

        // While neither flag is set, scanning only the new values is enough; once a flag is set it
        // stays set on append, so only the unset one needs checking.
        if (!DataContainsNaN && !DataContainsBoundaryValues)
        {
            RangeFlags flags = ValueScanner.ScanFlags<ushort>(yValues.ItemsArray, startIndex, count);
            DataContainsNaN = flags.ContainsNaN;
            DataContainsBoundaryValues = flags.ContainsBoundaryValues;
            return;
        }

        if (!DataContainsNaN) DataContainsNaN = yValues.ContainsNaN(startIndex, count);
        if (!DataContainsBoundaryValues) DataContainsBoundaryValues = yValues.ContainsBoundaryValues(startIndex, count);
    }

    public override void OnUpdate(ISciList<ushort> yValues, int indexWhereUpdated, int updatedCount, bool acceptsUnsortedData)
    {
        UpdateYValues(yValues, indexWhereUpdated, updatedCount);
    }

    private void UpdateYValues(ISciList<ushort> yValues, int startIndex, int count)
    {
        // With both flags set, an update may have overwritten the values that set them, so the
        // whole series is rescanned.
        if (DataContainsNaN && DataContainsBoundaryValues)
        {
            RangeFlags flags = ValueScanner.ScanFlags<ushort>(yValues.ItemsArray, 0, yValues.Count);
            DataContainsNaN = flags.ContainsNaN;
            DataContainsBoundaryValues = flags.ContainsBoundaryValues;
            return;
        }

        if (!DataContainsNaN && !DataContainsBoundaryValues)
        {
            RangeFlags flags = ValueScanner.ScanFlags<ushort>(yValues.ItemsArray, startIndex, count);
            DataContainsNaN = flags.ContainsNaN;
            DataContainsBoundaryValues = flags.ContainsBoundaryValues;
            return;
        }

        // A set flag is rechecked over all values because the updated range may have held the only
        // matching value; an unset flag only needs the updated range.
        DataContainsNaN = DataContainsNaN
            ? yValues.ContainsNaN(0, yValues.Count)
            : yValues.ContainsNaN(startIndex, count);
        DataContainsBoundaryValues = DataContainsBoundaryValues
            ? yValues.ContainsBoundaryValues(0, yValues.Count)
            : yValues.ContainsBoundaryValues(startIndex, count);
    }

    public override void OnRemove(ISciList<decimal> xValues, ISciList<ushort> yValues, bool acceptsUnsortedData)
    {
        UpdateOnRemove(xValues, yValues);
        if (!acceptsUnsortedData && !SortedAscending)
        {
            throw new InvalidOperationException(StringResources.GetString(48044));
        }
    }

    private void UpdateOnRemove(ISciList<decimal> xValues, ISciList<ushort> yValues)
    {
        double spacing;
        var epsilon = _xSpacing * SpacingTolerance;
        // After a removal even spacing and the minimum spacing are recomputed from the whole X
        // series, and so is sortedness.
        DataIsEvenlySpaced = xValues.IsEvenlySpaced(0, xValues.Count, epsilon, out spacing);
        _xSpacing = DataIsEvenlySpaced ? spacing : _xSpacing;
        RecomputeSortedAscending(xValues);
        MinXSpacing = spacing;
        if (DataContainsNaN && DataContainsBoundaryValues)
        {
            RangeFlags flags = ValueScanner.ScanFlags<ushort>(yValues.ItemsArray, 0, yValues.Count);
            DataContainsNaN = flags.ContainsNaN;
            DataContainsBoundaryValues = flags.ContainsBoundaryValues;
            return;
        }

        // A set flag may no longer hold after removal, so it is rechecked over the remaining
        // values; an unset flag cannot become true.
        if (DataContainsNaN)
        {
            DataContainsNaN = yValues.ContainsNaN(0, yValues.Count);
            return;
        }

        if (DataContainsBoundaryValues) DataContainsBoundaryValues = yValues.ContainsBoundaryValues(0, yValues.Count);
    }

    public override void Clear()
    {
        base.Clear();
        // Reset to the constructor defaults so the next append starts fresh.
        MinXSpacing = Double.MaxValue;
        _xSpacing = 1.0;
    }

    private static double ToDouble(decimal value)
    {
        return Convert.ToDouble(value);
    }
}
