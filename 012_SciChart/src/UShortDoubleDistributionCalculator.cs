using System;
using SciChart.Charting.Model.DataSeries;
using SciChart.Data.Model;

/// <summary>
/// Maintains sort, spacing, minimum-gap and NaN/boundary flags incrementally, checking only the
/// changed range and its neighbours instead of rescanning the whole series; remove and some update
/// cases fall back to full scans.
/// </summary>
internal sealed class UShortDoubleDistributionCalculator : BaseDataDistributionCalculator<ushort, double>
{
    /// <summary>
    /// Relative tolerance for spacing comparisons: with a reference spacing of 2.0 the allowed
    /// difference is 2.0 * 1.25e-4 = 2.5e-4.
    /// </summary>
    private const double BoolDataSampleSize = 1.25e-4;

    private bool _isXAxisBoolean;
    /// <summary>
    /// Reference spacing used for the even-spacing test, separate from MinXSpacing; starts at 1.0
    /// so the first tolerance is 1.25e-4 rather than zero.
    /// </summary>
    private double _xSpacing = 1.0;

    public UShortDoubleDistributionCalculator(bool isXAxisBoolean)
    {
        HasAscendingOrder = true;
        HasEvenSpacing = true;

        // Starts at MaxValue so the first real gap found always becomes the minimum.
        MinXSpacing = double.MaxValue;

        _isXAxisBoolean = isXAxisBoolean;
    }

    public bool HasAscendingOrder
    {
        get { return DataIsSortedAscending; }
        set { DataIsSortedAscending = value; }
    }

    public bool HasEvenSpacing
    {
        get { return DataIsEvenlySpaced; }
        set { DataIsEvenlySpaced = value; }
    }

    internal double XSpacing
    {
        get { return _xSpacing; }
    }

    public override void OnAppend(ISciList<ushort> xValues, ISciList<double> yValues, int appendedCount, bool acceptsUnsortedData)
    {
        // Flags are updated before the check, so after a refused append the calculator already
        // reports unsorted data.
        this.CalculateRangeOfValuesAppended(xValues, yValues, appendedCount);

        if (!acceptsUnsortedData && !DataIsSortedAscending)
        {
            throw new InvalidOperationException(StringResources.GetString(181494));
        }
    }

    private void CalculateRangeOfValuesAppended(ISciList<ushort> xValueList, ISciList<double> yValueList, int appendedCount)
    {
        int xValueListCount = xValueList.Count;

        int startIndex = xValueListCount - appendedCount;

        if (HasAscendingOrder)
        {
            // A single appended point has no internal order; only its boundary with the existing
            // data matters.
            bool dataIsSortedInRange = appendedCount == 1 || xValueList.IsSortedAscending(startIndex, appendedCount);

            // Checking the boundaries between segments
            bool dataIsSortedOnSegmentBoundary;
            // Covers the first append into an empty list, where there is no previous point to
            // compare against.
            if (xValueListCount <= 1 || startIndex <= 0)
            {
                dataIsSortedOnSegmentBoundary = true;
            }
            else
            {
                dataIsSortedOnSegmentBoundary = xValueList[startIndex] >= xValueList[startIndex - 1];
            }

            // Once false, sort order is never re-checked on append, because the enclosing branch
            // is skipped.
            HasAscendingOrder = (dataIsSortedInRange && dataIsSortedOnSegmentBoundary);
        }

        double inRangeSpacing = 1.0;
        // Tolerance is derived from the reference spacing as it stood before this append.
        double tolerance = _xSpacing * BoolDataSampleSize;

        // inRangeSpacing keeps its default of 1.0 when one point is appended, since IsEvenlySpaced
        // is not called.
        bool detectedEvenlySpacedData = appendedCount == 1 || xValueList.IsEvenlySpaced(startIndex, appendedCount, tolerance, out inRangeSpacing);

        if (appendedCount > 1)
        {
            MinXSpacing = inRangeSpacing < MinXSpacing ? inRangeSpacing : MinXSpacing;
        }

        if (!detectedEvenlySpacedData)
        {
            HasEvenSpacing = false;
        }

        // A single earlier point gives no spacing yet, so an even block sets it.
        if (startIndex == 1 && appendedCount >= 2 && detectedEvenlySpacedData)
        {
            _xSpacing = inRangeSpacing;
        }

        // Only for appends to non-empty data: the new block must have the same spacing as existing
        // data, or it is not even.
        if (xValueListCount > appendedCount && appendedCount >= 2)
        {
            if (Math.Abs(_xSpacing - inRangeSpacing) > tolerance)
            {
                HasEvenSpacing = false;
            }
        }

        // Calculating spacing on the boundaries of added data
        if (startIndex > 0)
        {
            double previousXValue = GetXValueAsDouble(xValueList[startIndex - 1]);
            double spacingOnBoundary = GetXValueAsDouble(xValueList[startIndex]) - previousXValue;

            // With two points the boundary gap is the only gap, so only a zero gap (duplicate X)
            // breaks even spacing.
            if (xValueListCount <= 2)
            {
                if (spacingOnBoundary == 0d)
                {
                    HasEvenSpacing = false;
                }
            }
            else if (Math.Abs(spacingOnBoundary - _xSpacing) > tolerance)
            {
                HasEvenSpacing = false;
            }

            // While still even, the boundary gap becomes the reference for later appends.
            _xSpacing = (HasEvenSpacing ? spacingOnBoundary : _xSpacing);
            // Zero gaps from duplicate X values are ignored so MinXSpacing never becomes zero.
            MinXSpacing = spacingOnBoundary < MinXSpacing && spacingOnBoundary != 0 ? spacingOnBoundary : MinXSpacing;
        }

        if (startIndex == 0)
        {
            // On the first append the whole list is the new block, so its internal spacing becomes
            // the reference.
            _xSpacing = (HasEvenSpacing ? inRangeSpacing : _xSpacing);
        }

        CalculateInternalsForAppendAndInsert(yValueList, startIndex, appendedCount);
    }

    private void CalculateInternalsForAppendAndInsert(ISciList<double> yValueList, int startIndex, int count)
    {
        // For a boolean X axis the Y flags are recomputed with the update logic rather than the
        // cheaper scan below.
        if (_isXAxisBoolean)
        {
            CalculateRangeOfValuesUpdated(yValueList, startIndex, count);
            return;
        }

        // When neither flag is set, one combined scan fills both; once a flag is true it stays
        // true for appended data, so only the unset flag is scanned.
        if (!DataContainsNaN && !DataContainsBoundaryValues)
        {
            RangeFlags result = ValueScanner.ScanFlags<double>(yValueList.ItemsArray, startIndex, count);

            DataContainsNaN = result.ContainsNaN;
            DataContainsBoundaryValues = result.ContainsBoundaryValues;
            return;
        }

        if (!DataContainsNaN)
        {
            DataContainsNaN = yValueList.ContainsNaN(startIndex, count);
        }

        if (!DataContainsBoundaryValues)
        {
            DataContainsBoundaryValues = yValueList.ContainsBoundaryValues(startIndex, count);
        }
    }

    public override void OnInsert(ISciList<ushort> xValues, ISciList<double> yValues, int indexWhereInserted, int insertedCount, bool acceptsUnsortedData)
    {
        this.CalculateRangeOfValuesInserted(xValues, yValues, indexWhereInserted, insertedCount);

        if (!acceptsUnsortedData && !HasAscendingOrder)
        {
            throw new InvalidOperationException(StringResources.GetString(183000));
        }
    }

    private void CalculateRangeOfValuesInserted(ISciList<ushort> xValueList, ISciList<double> yValueList, int indexWhereInserted, int insertedCount)
    {
        int lastInsertedIndex = indexWhereInserted + insertedCount - 1;

        #region DataIsSorted auto-calculation
        if (HasAscendingOrder)
        {
            bool dataIsSortedInRange = insertedCount == 1 || xValueList.IsSortedAscending(indexWhereInserted, insertedCount);

            bool dataIsSortedOnSegmentLeftBoundary;

            // Short-circuit keeps index - 1 from being read when inserting at the front.
            if (indexWhereInserted == 0 || (xValueList[indexWhereInserted] >= xValueList[indexWhereInserted - 1]))
            {
                dataIsSortedOnSegmentLeftBoundary = true;
            }
            else
                dataIsSortedOnSegmentLeftBoundary = false;

            bool dataIsSortedOnSegmentRightBoundary;

            // Short-circuit keeps lastInsertedIndex + 1 in range when the block ends at the tail.
            if (lastInsertedIndex >= xValueList.Count - 1 || (xValueList[lastInsertedIndex] <= xValueList[lastInsertedIndex + 1]))
            {
                dataIsSortedOnSegmentRightBoundary = true;
            }
            else
                dataIsSortedOnSegmentRightBoundary = false;

            HasAscendingOrder = (dataIsSortedInRange &&
                                 dataIsSortedOnSegmentLeftBoundary &&
                                 dataIsSortedOnSegmentRightBoundary);
        }
        #endregion

        double inRangeSpacing = 1.0;
        double tolerance = _xSpacing * BoolDataSampleSize;

        bool detectedEvenlySpacedData = insertedCount == 1 || xValueList.IsEvenlySpaced(indexWhereInserted, insertedCount, tolerance, out inRangeSpacing);

        if (insertedCount > 1)
        {
            MinXSpacing = inRangeSpacing < MinXSpacing ? inRangeSpacing : MinXSpacing;
        }

        if (!detectedEvenlySpacedData)
        {
            HasEvenSpacing = false;
        }

        if (xValueList.Count > insertedCount && insertedCount >= 2 && Math.Abs(_xSpacing - inRangeSpacing) > tolerance)
        {
            HasEvenSpacing = false;
        }

        // Calculating spacing on the left boundary of inserted data
        if (indexWhereInserted > 0)
        {
            double previousXValue = GetXValueAsDouble(xValueList[indexWhereInserted - 1]);
            double leftSpacing = GetXValueAsDouble(xValueList[indexWhereInserted]) - previousXValue;

            if (xValueList.Count <= 2)
            {
                if (leftSpacing == 0d)
                {
                    HasEvenSpacing = false;
                }
            }
            else if (Math.Abs(leftSpacing - _xSpacing) > tolerance)
            {
                HasEvenSpacing = false;
            }

            _xSpacing = HasEvenSpacing ? leftSpacing : _xSpacing;
            MinXSpacing = leftSpacing < MinXSpacing && leftSpacing != 0 ? leftSpacing : MinXSpacing;
        }

        // Calculating spacing on the right boundary of inserted data
        if (lastInsertedIndex < xValueList.Count - 1)
        {
            double lastInsertedXValue = GetXValueAsDouble(xValueList[lastInsertedIndex]);
            double rightSpacing = GetXValueAsDouble(xValueList[lastInsertedIndex + 1]) - lastInsertedXValue;

            if (xValueList.Count <= 2)
            {
                if (rightSpacing == 0d)
                {
                    HasEvenSpacing = false;
                }
            }
            else if (Math.Abs(rightSpacing - _xSpacing) > tolerance)
            {
                HasEvenSpacing = false;
            }

            _xSpacing = HasEvenSpacing ? rightSpacing : _xSpacing;
            MinXSpacing = rightSpacing < MinXSpacing && rightSpacing != 0 ? rightSpacing : MinXSpacing;
        }

        // Block spans the whole list, so there was no previous data and its internal spacing
        // becomes the reference.
        if (indexWhereInserted == 0 && lastInsertedIndex >= xValueList.Count - 1)
        {
            _xSpacing = HasEvenSpacing ? inRangeSpacing : _xSpacing;
        }

        CalculateInternalsForAppendAndInsert(yValueList, indexWhereInserted, insertedCount);
    }

    public override void OnUpdate(ISciList<double> yValues, int indexWhereUpdated, int updatedCount, bool acceptsUnsortedData)
    {
        this.CalculateRangeOfValuesUpdated(yValues, indexWhereUpdated, updatedCount);
    }

    private void CalculateRangeOfValuesUpdated(ISciList<double> yValueList, int indexWhereUpdated, int updatedCount)
    {
        // When both flags are set, the updated values may have removed the only NaN or extreme
        // value elsewhere, so the whole list is rescanned.
        if (DataContainsNaN && DataContainsBoundaryValues)
        {
            RangeFlags result = ValueScanner.ScanFlags<double>(yValueList.ItemsArray, 0, yValueList.Count);

            DataContainsNaN = result.ContainsNaN;
            DataContainsBoundaryValues = result.ContainsBoundaryValues;
            return;
        }

        // When neither flag is set, only the updated range can introduce one.
        if (!DataContainsNaN && !DataContainsBoundaryValues)
        {
            RangeFlags result = ValueScanner.ScanFlags<double>(yValueList.ItemsArray, indexWhereUpdated, updatedCount);

            DataContainsNaN = result.ContainsNaN;
            DataContainsBoundaryValues = result.ContainsBoundaryValues;
            return;
        }

        // A set flag needs a full rescan to be cleared; an unset flag only needs the updated range
        // checked.
        if (DataContainsNaN)
        {
            DataContainsNaN = yValueList.ContainsNaN(0, yValueList.Count);
        }
        else
        {
            DataContainsNaN = yValueList.ContainsNaN(indexWhereUpdated, updatedCount);
        }

        if (DataContainsBoundaryValues)
        {
            DataContainsBoundaryValues = yValueList.ContainsBoundaryValues(0, yValueList.Count);
        }
        else
        {
            DataContainsBoundaryValues = yValueList.ContainsBoundaryValues(indexWhereUpdated, updatedCount);
        }
    }

    public override void OnRemove(ISciList<ushort> xValues, ISciList<double> yValues, bool acceptsUnsortedData)
    {
        CalculateRangeOfValuesRemoved(xValues, yValues);

        if (!acceptsUnsortedData && !HasAscendingOrder)
        {
            throw new InvalidOperationException(StringResources.GetString(182466));
        }
    }

    private void CalculateRangeOfValuesRemoved(ISciList<ushort> xValueList, ISciList<double> yValueList)
    {
        double tolerance = _xSpacing * BoolDataSampleSize;

        double inRangeSpacing;
        // After removal, gaps can be anywhere, so spacing and sort order are recomputed over the
        // whole list.
        DataIsEvenlySpaced = xValueList.IsEvenlySpaced(0, xValueList.Count, tolerance, out inRangeSpacing);
        _xSpacing = DataIsEvenlySpaced ? inRangeSpacing : _xSpacing;
        RecomputeSortedAscending(xValueList);
        MinXSpacing = inRangeSpacing;

        // Flags that are false stay false after removal; only the set ones are rechecked over the
        // whole list.
        if (DataContainsNaN && DataContainsBoundaryValues)
        {
            RangeFlags result = ValueScanner.ScanFlags<double>(yValueList.ItemsArray, 0, yValueList.Count);

            DataContainsNaN = result.ContainsNaN;
            DataContainsBoundaryValues = result.ContainsBoundaryValues;
        }
        else if (DataContainsNaN)
        {
            DataContainsNaN = yValueList.ContainsNaN(0, yValueList.Count);
        }
        else if (DataContainsBoundaryValues)
        {
            DataContainsBoundaryValues = yValueList.ContainsBoundaryValues(0, yValueList.Count);
        }
    }

    public override void Clear()
    {
        base.Clear();
        MinXSpacing = double.MaxValue;

        // Restores the initial reference spacing so the first tolerance after clearing matches a
        // fresh instance.
        _xSpacing = 1.0;
    }

    private static double GetXValueAsDouble(ushort xValue)
    {
        return xValue;
    }
}
