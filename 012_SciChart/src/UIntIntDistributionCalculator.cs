using System;

using SciChart.Charting.Model.DataSeries;
using SciChart.Core.Extensions;
using SciChart.Data.Model;
using SciChart.Drawing.Extensions;

/// <summary>
/// Tracks sort order, even X spacing, the smallest X gap and special Y values for a series with
/// uint X and int Y, updating them as points change.
/// </summary>
internal sealed class UIntIntDistributionCalculator : BaseDataDistributionCalculator<uint, int>
{
    private const double XSpacingTolerance = 0.000125;

    private bool _xAlwaysIncreases;
    private double _xSpacing = 1;

    public UIntIntDistributionCalculator(bool xAlwaysIncreases)
    {
        XValuesAscending = true;
        XValuesEvenlySpaced = true;
        this.MinXSpacing = double.MaxValue;
        _xAlwaysIncreases = xAlwaysIncreases;
    }

    public bool XValuesAscending
    {
        get { return DataIsSortedAscending; }
        set { DataIsSortedAscending = value; }
    }

    public bool XValuesEvenlySpaced
    {
        get { return DataIsEvenlySpaced; }
        set { DataIsEvenlySpaced = value; }
    }

    internal double TypicalXSpacing => _xSpacing;

    public override void OnAppend(ISciList<uint> xValues, ISciList<int> yValues, int appendedCount, bool acceptsUnsortedData)
    {
        OnAppendRaw(xValues, yValues, appendedCount);
        if (!acceptsUnsortedData && !DataIsSortedAscending)
        {
            throw new InvalidOperationException(StringResources.GetString(120770));
        }
    }

    private void OnAppendRaw(ISciList<uint> xValues, ISciList<int> yValues, int appendedCount)
    {
        // The allowed spacing error scales with the current typical spacing, so a spacing of 10
        // tolerates a difference of 0.00125.
        var spacingError = _xSpacing * XSpacingTolerance;
        int count = xValues.Count;
        int startIndex = count - appendedCount;

        if (XValuesAscending)
        {
            // Sorted only if the new block is ascending within itself and its first value is not
            // below the last value already held. A single appended point is checked only against
            // its predecessor.
            XValuesAscending = (appendedCount == 1 || xValues.IsSortedAscending(startIndex, appendedCount)) & (count <= 1 || startIndex <= 0 || !(xValues[startIndex] < xValues[startIndex - 1]));
        }

        // For each value that has been appended, work out the X interval
        double minimumXDelta = 1.0;
        // With one point there is nothing to compare inside the block, so minimumXDelta keeps its
        // default of 1.0 and the block counts as evenly spaced.
        bool evenlySpaced = appendedCount == 1 || xValues.IsEvenlySpaced(startIndex, appendedCount, spacingError, out minimumXDelta);

        // Keep a running calculation of min spacing along the x axis if appended count is > 1
        if (appendedCount > 1)
        {
            this.MinXSpacing = minimumXDelta < this.MinXSpacing ? minimumXDelta : this.MinXSpacing;
        }

        if (!evenlySpaced)
        {
            XValuesEvenlySpaced = false; // if this is true for a single append it is true for all
        }

        // A single earlier point gives no spacing yet, so an even block sets it.
        if (startIndex == 1 && appendedCount >= 2 && evenlySpaced)
        {
            _xSpacing = minimumXDelta;
        }

        // If we just added two items with a difference that differs from the current spacing
        // (within error), then the series isn't evenly spaced at all
        if (count > appendedCount && appendedCount >= 2 && Math.Abs(_xSpacing - minimumXDelta) > spacingError)
        {
            this.XValuesEvenlySpaced = false;
        }

        if (startIndex > 0)
        {
            var tBefore = ConvertTypeToDouble(xValues[startIndex - 1]);

            double xspaceBefore = ConvertTypeToDouble(xValues[startIndex]) - tBefore;
            // With only two points the single gap defines the spacing, so only a zero gap counts
            // as uneven. With more points the gap must match the running spacing.
            if (xValues.Count > 2)
            {
                if (Math.Abs(xspaceBefore - _xSpacing) > spacingError)
                {
                    XValuesEvenlySpaced = false;
                }
            }
            else if (xspaceBefore == 0)
            {
                XValuesEvenlySpaced = false;
            }

            // The typical spacing follows the latest gap only while the series is still even. Once
            // uneven, the last even value is kept.
            _xSpacing = XValuesEvenlySpaced ? xspaceBefore : _xSpacing;
            // A zero gap from duplicate X values is never taken as the minimum spacing.
            MinXSpacing = (xspaceBefore < this.MinXSpacing) && (xspaceBefore != 0) ? xspaceBefore : this.MinXSpacing;
        }

        if (startIndex == 0)
        {
            // For a series that starts with this block, the spacing comes from inside the block. A
            // single first point leaves the default of 1.0.
            _xSpacing = XValuesEvenlySpaced ? minimumXDelta : _xSpacing;
        }

        FindSpecialValues(yValues, startIndex, appendedCount);
    }

    private void FindSpecialValues(ISciList<int> yValues, int startIndex, int appendedCount)
    {
        // When X always increases, updates may have cleared earlier special values, so flags
        // already set are confirmed again by a full rescan instead of being kept.
        if (_xAlwaysIncreases)
        {
            RecalculateSpecialValues(yValues, startIndex, appendedCount);
            return;
        }

        // When neither flag is set yet, a single scan of the new range finds both at once.
        if (DataContainsNaN == false && DataContainsBoundaryValues == false)
        {
            var specialValuesScanResult = ValueScanner.ScanFlags<int>(yValues.ItemsArray, startIndex, appendedCount);
            DataContainsNaN = specialValuesScanResult.ContainsNaN;
            DataContainsBoundaryValues = specialValuesScanResult.ContainsBoundaryValues;
            return;
        }

        // A flag that is already true stays true, because appending cannot remove earlier values.
        if (DataContainsNaN == false)
        {
            DataContainsNaN = yValues.ContainsNaN(startIndex, appendedCount);
        }

        if (DataContainsBoundaryValues == false)
        {
            DataContainsBoundaryValues = yValues.ContainsBoundaryValues(startIndex, appendedCount);
        }
    }

    private void RecalculateSpecialValues(ISciList<int> yValues, int startIndex, int count)
    {
        // When both flags are set, one combined scan over the whole series checks whether either
        // still holds after the change.
        if (DataContainsNaN && DataContainsBoundaryValues)
        {
            var fullScanResult = ValueScanner.ScanFlags<int>(yValues.ItemsArray, 0, yValues.Count);
            DataContainsNaN = fullScanResult.ContainsNaN;
            DataContainsBoundaryValues = fullScanResult.ContainsBoundaryValues;
            return;
        }

        if (DataContainsNaN == false && DataContainsBoundaryValues == false)
        {
            var rangeScanResult = ValueScanner.ScanFlags<int>(yValues.ItemsArray, startIndex, count);
            DataContainsNaN = rangeScanResult.ContainsNaN;
            DataContainsBoundaryValues = rangeScanResult.ContainsBoundaryValues;
            return;
        }

        // A set flag must be checked again across the whole series, since the changed range may
        // have held the only match. An unset flag needs only the changed range checked.
        if (DataContainsNaN)
        {
            DataContainsNaN = yValues.ContainsNaN(0, yValues.Count);
        }
        else
        {
            DataContainsNaN = yValues.ContainsNaN(startIndex, count);
        }

        if (DataContainsBoundaryValues)
        {
            DataContainsBoundaryValues = yValues.ContainsBoundaryValues(0, yValues.Count);
            return;
        }

        DataContainsBoundaryValues = yValues.ContainsBoundaryValues(startIndex, count);
    }

    public override void OnInsert(ISciList<uint> xValues, ISciList<int> yValues, int indexWhereInserted, int insertedCount, bool acceptsUnsortedData)
    {
        OnInsertRaw(xValues, yValues, indexWhereInserted, insertedCount);
        if (!acceptsUnsortedData && !XValuesAscending)
        {
            throw new InvalidOperationException(StringResources.GetString(120244));
        }
    }

    private void OnInsertRaw(ISciList<uint> xValues, ISciList<int> yValues, int indexWhereInserted, int insertedCount)
    {
        var spacingError = _xSpacing * XSpacingTolerance;

        int lastIndex = indexWhereInserted + insertedCount - 1;

        if (XValuesAscending)
        {
            XValuesAscending = insertedCount == 1 || xValues.IsSortedAscending(indexWhereInserted, insertedCount);
            // A block that is ascending in itself can still break the order at either edge,
            // against the point before or the point after.
            if (XValuesAscending && ((indexWhereInserted != 0 && xValues[indexWhereInserted] < xValues[indexWhereInserted - 1]) || (lastIndex < xValues.Count - 1 && xValues[lastIndex] > xValues[lastIndex + 1])))
            {
                XValuesAscending = false;
            }
        }

        // For each value that has been appended, work out the X interval
        double minimumXDelta = 1.0;
        bool evenlySpaced = insertedCount == 1 || xValues.IsEvenlySpaced(indexWhereInserted, insertedCount, spacingError, out minimumXDelta);

        // Keep a running calculation of min spacing along the x axis if appended count is > 1
        if (insertedCount > 1)
        {
            MinXSpacing = minimumXDelta < MinXSpacing ? minimumXDelta : MinXSpacing;
        }

        if (!evenlySpaced)
        {
            XValuesEvenlySpaced = false; // if this is true for a single append it is true for all
        }

        // If we just added two items with a difference that differs from the current spacing
        // (within error), then the series isn't evenly spaced at all
        if (xValues.Count > insertedCount && insertedCount >= 2 && Math.Abs(_xSpacing - minimumXDelta) > spacingError)
        {
            XValuesEvenlySpaced = false;
        }

        // look for element before and element after for the strange case where the x values haven't been spaced as they were before
        if (indexWhereInserted > 0)
        {
            double tBefore = ConvertTypeToDouble(xValues[indexWhereInserted - 1]);
            double xSpacingBefore = ConvertTypeToDouble(xValues[indexWhereInserted]) - tBefore;

            if (xValues.Count > 2)
            {
                if (Math.Abs(xSpacingBefore - _xSpacing) > spacingError)
                {
                    XValuesEvenlySpaced = false;
                }
            }
            else if (xSpacingBefore == 0)
            {
                XValuesEvenlySpaced = false;
            }

            _xSpacing = XValuesEvenlySpaced ? xSpacingBefore : this._xSpacing;

            // xMin = same as before, unless we just put a new value at the front of the array
            MinXSpacing = (xSpacingBefore < this.MinXSpacing) && (xSpacingBefore != 0) ? xSpacingBefore : this.MinXSpacing;
        }

        // Checks the gap after the inserted block in the same way as the gap before. Whichever of
        // the two is checked last sets the typical spacing.
        if (lastIndex < xValues.Count - 1)
        {
            double tAfter = ConvertTypeToDouble(xValues[lastIndex]);
            double xSpacingAfter = ConvertTypeToDouble(xValues[lastIndex + 1]) - tAfter;

            if (xValues.Count > 2)
            {
                if (Math.Abs(xSpacingAfter - _xSpacing) > spacingError)
                {
                    XValuesEvenlySpaced = false;
                }
            }
            else if (xSpacingAfter == 0)
            {
                XValuesEvenlySpaced = false;
            }

            _xSpacing = XValuesEvenlySpaced ? xSpacingAfter : _xSpacing;

            // xMin = same as before, unless we just put a new value at the front of the array
            MinXSpacing = (xSpacingAfter < this.MinXSpacing) && (xSpacingAfter != 0) ? xSpacingAfter : this.MinXSpacing;
        }

        // Only when the insert replaces or forms the whole series is the spacing taken from inside
        // the block.
        if (indexWhereInserted == 0 && lastIndex >= xValues.Count - 1)
        {
            _xSpacing = XValuesEvenlySpaced ? minimumXDelta : _xSpacing;
        }

        FindSpecialValues(yValues, indexWhereInserted, insertedCount);
    }

    /// <summary>
    /// Updates change only Y, so the X flags and X spacing stay as they were.
    /// </summary>
    public override void OnUpdate(ISciList<int> yValues, int indexWhereUpdated, int updatedCount, bool acceptsUnsortedData)
    {
        RecalculateSpecialValues(yValues, indexWhereUpdated, updatedCount);
    }

    public override void OnRemove(ISciList<uint> xValues, ISciList<int> yValues, bool acceptsUnsortedData)
    {
        OnRemoveRaw(xValues, yValues);
        if (!acceptsUnsortedData && !XValuesAscending)
        {
            throw new InvalidOperationException(StringResources.GetString(121758));
        }
    }

    /// <summary>
    /// Removal can change any gap, so even spacing and the minimum spacing are worked out again
    /// over all X values rather than adjusted step by step.
    /// </summary>
    private void OnRemoveRaw(ISciList<uint> xValues, ISciList<int> yValues)
    {
        double xSpaceError = _xSpacing * XSpacingTolerance;

        double minX;
        DataIsEvenlySpaced = xValues.IsEvenlySpaced(0, xValues.Count, xSpaceError, out minX);
        _xSpacing = DataIsEvenlySpaced ? minX : _xSpacing;
        RecomputeSortedAscending(xValues);
        MinXSpacing = minX;

        // After a removal only a flag that is already true can change, and it can only change to
        // false, so only set flags are checked again.
        if (DataContainsNaN && DataContainsBoundaryValues)
        {
            var specialValuesScanResult = ValueScanner.ScanFlags<int>(yValues.ItemsArray, 0, yValues.Count);
            DataContainsNaN = specialValuesScanResult.ContainsNaN;
            DataContainsBoundaryValues = specialValuesScanResult.ContainsBoundaryValues;
            return;
        }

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

    /// <summary>
    /// Resets the spacing state to its starting values, with MaxValue meaning no gap has been seen
    /// yet.
    /// </summary>
    public override void Clear()
    {
        base.Clear();
        _xSpacing = 1;
        MinXSpacing = double.MaxValue;
    }

    private static double ConvertTypeToDouble(uint t)
    {
        return t;
    }
}
