using System;
using SciChart.Charting.Model.DataSeries;
using SciChart.Data.Model;

internal sealed class TimeSpanULongDistributionCalculator : BaseDataDistributionCalculator<TimeSpan, ulong>
{
    /// <summary>
    /// Equality tolerance relative to the current spacing, so it scales with the data. For a
    /// spacing of 10,000 ticks (1 ms) two gaps count as equal within 1.25 ticks.
    /// </summary>
    private const double PrecisionForEquality = 1.25E-04;
    private bool _allowSortCheck;
    /// <summary>
    /// Starts at 1 so the tolerance is non-zero before any real spacing is known.
    /// </summary>
    private double _deltaCoordinate = 1;

    public TimeSpanULongDistributionCalculator(bool allowSortCheck)
    {
        DataSortedAscending = true;
        DataEvenlySpaced = true;
        // Sentinel so that the first real spacing always replaces it.
        MinXSpacing = double.MaxValue;
        
        _allowSortCheck = allowSortCheck;
    }

    public bool DataSortedAscending
    {
        get { return DataIsSortedAscending; }
        set { DataIsSortedAscending = value; }
    }

    public bool DataEvenlySpaced
    {
        get { return DataIsEvenlySpaced; }
        set { DataIsEvenlySpaced = value; }
    }

    /// <summary>
    /// Spacing in ticks that was last accepted as the even step.
    /// </summary>
    internal double CurrentSpacing => _deltaCoordinate;

    public override void OnAppend(ISciList<TimeSpan> xValues, ISciList<ulong> yValues, int appendedCount, bool acceptsUnsortedData)
    {
        // Flags are updated before the check, so they already show the unsorted state when the
        // exception is thrown.
        UpdateIndexSortedAndEvenlySpacedData(xValues, yValues, appendedCount);

        if (!acceptsUnsortedData)
        {
            if (DataIsSortedAscending != true)
            {
                throw new InvalidOperationException(StringResources.GetString(253268));
            }
        }
    }

    private void UpdateIndexSortedAndEvenlySpacedData(ISciList<TimeSpan> xValues, ISciList<ulong> yValues, int appendedCount)
    {
        // Index of the first appended point. It is 0 when the list was empty before this append.
        int countPriorToAppend = xValues.Count - appendedCount;
        double xSpacing;

        // Sorted state is only ever cleared here; only a remove sets it back to true. Once false,
        // it skips these checks.
        if (DataSortedAscending == true)
        {
            // A single point is sorted within itself. Line 60 still compares it with the last
            // existing point.
            bool dataIsSortedAscending = appendedCount == 1 || xValues.IsSortedAscending(countPriorToAppend, appendedCount);

            bool indexIsSortedAscending = xValues.Count <= 1 || countPriorToAppend <= 0 || xValues[countPriorToAppend] >= xValues[countPriorToAppend - 1];

            DataSortedAscending = dataIsSortedAscending && indexIsSortedAscending;
        }

        xSpacing = 1.0;

        // Tolerance comes from the spacing before this append. The new spacing is adopted further
        // down.
        var tolerance = _deltaCoordinate * PrecisionForEquality;
        bool evenlySpaced = appendedCount == 1 || xValues.IsEvenlySpaced(countPriorToAppend, appendedCount, tolerance, out xSpacing);

        if (appendedCount > 1)
        {
            MinXSpacing = xSpacing < MinXSpacing ? xSpacing : MinXSpacing;
        }

        if (evenlySpaced == false)
        {
            DataEvenlySpaced = false;
        }

        // A single earlier point gives no spacing yet, so an even block sets it.
        if (countPriorToAppend == 1 && appendedCount >= 2 && evenlySpaced)
        {
            _deltaCoordinate = xSpacing;
        }

        // A batch of two or more points appended to existing data must also match the existing
        // step, not just be even within itself.
        if (xValues.Count > appendedCount && appendedCount >= 2 && Math.Abs(_deltaCoordinate - xSpacing) > tolerance)
        {
            DataEvenlySpaced = false;
        }

        // Checks the gap where the new points join the old ones.
        if (countPriorToAppend > 0)
        {
            var x = ConvertTimeSpanToDoubleCoordinate(xValues[countPriorToAppend - 1]);
            var difference = ConvertTimeSpanToDoubleCoordinate(xValues[countPriorToAppend]) - x;

            // Is IsEvenlySpaced
            if (xValues.Count <= 2)
            {
                // With only two points there is no earlier step to compare with, so only a zero
                // gap (duplicate time) breaks even spacing.
                if (difference == 0.0)
                {
                    DataEvenlySpaced = false;
                }
            }
            else if (Math.Abs(difference - _deltaCoordinate) > tolerance)
            {
                DataEvenlySpaced = false;
            }

            // The join gap becomes the reference step only while the data is still even.
            if (DataEvenlySpaced == true)
            {
                _deltaCoordinate = difference;
            }

            // Zero gaps from duplicate times are ignored, so MinXSpacing never becomes 0 through
            // this path.
            MinXSpacing = difference < MinXSpacing && difference != 0.0 ? difference : MinXSpacing;
        }

        // Into an empty list the batch's own step is adopted. For a single point xSpacing stays
        // 1.0.
        if (countPriorToAppend == 0)
        {
            if (DataEvenlySpaced == true)
            {
                _deltaCoordinate = xSpacing;
            }
        }

        UpdateContainsNaNAndBoundaryValues(yValues, countPriorToAppend, appendedCount);
    }

    public override void OnInsert(ISciList<TimeSpan> xValues, ISciList<ulong> yValues, int indexWhereInserted, int insertedCount, bool acceptsUnsortedData)
    {
        UpdateIndexSortedAndEvenlySpacedData(xValues, yValues, indexWhereInserted, insertedCount);

        if (!acceptsUnsortedData)
        {
            if (DataSortedAscending != true)
            {
                throw new InvalidOperationException(StringResources.GetString(238398));
            }
        }
    }

    private void UpdateIndexSortedAndEvenlySpacedData(ISciList<TimeSpan> xValues, ISciList<ulong> yValues, int indexWhereInserted, int insertedCount)
    {
        double xSpacing;
        // Inserting 3 points at index 5 gives a last index of 7.
        var lastIndex = indexWhereInserted + insertedCount - 1;

        if (DataSortedAscending == true)
        {
            bool dataIsSortedAscending = insertedCount == 1 || xValues.IsSortedAscending(indexWhereInserted, insertedCount);

            // The inserted block must fit between both neighbours: the point before the block and
            // the point after it.
            bool indexIsSortedAscending = (indexWhereInserted == 0 || xValues[indexWhereInserted] >= xValues[indexWhereInserted - 1]) &&
                                          (lastIndex >= xValues.Count - 1 || xValues[lastIndex] <= xValues[lastIndex + 1]);

            DataSortedAscending = dataIsSortedAscending && indexIsSortedAscending;
        }

        xSpacing = 1.0;

        var tolerance = _deltaCoordinate * PrecisionForEquality;
        bool evenlySpaced = insertedCount == 1 || xValues.IsEvenlySpaced(indexWhereInserted, insertedCount, tolerance, out xSpacing);

        if (insertedCount > 1)
        {
            MinXSpacing = xSpacing < MinXSpacing ? xSpacing : MinXSpacing;
        }

        if (evenlySpaced == false)
        {
            DataEvenlySpaced = false;
        }

        if (xValues.Count > insertedCount && insertedCount >= 2 && Math.Abs(_deltaCoordinate - xSpacing) > tolerance)
        {
            DataEvenlySpaced = false;
        }

        if (indexWhereInserted > 0)
        {
            var x = ConvertTimeSpanToDoubleCoordinate(xValues[indexWhereInserted - 1]);
            var difference = ConvertTimeSpanToDoubleCoordinate(xValues[indexWhereInserted]) - x;

            // [IsEvenlySpaced - Before]
            if (xValues.Count <= 2)
            {
                if (difference == 0.0)
                {
                    DataEvenlySpaced = false;
                }
            }
            else if (Math.Abs(difference - _deltaCoordinate) > tolerance)
            {
                DataEvenlySpaced = false;
            }

            if (DataEvenlySpaced == true)
            {
                _deltaCoordinate = difference;
            }

            MinXSpacing = difference < MinXSpacing && difference != 0.0 ? difference : MinXSpacing;
        }

        // A point follows the inserted block, so the gap on that side is checked too.
        if (lastIndex < xValues.Count - 1)
        {
            var x = ConvertTimeSpanToDoubleCoordinate(xValues[lastIndex]);
            var difference = ConvertTimeSpanToDoubleCoordinate(xValues[lastIndex + 1]) - x;

            // [IsEvenlySpaced - After]
            if (xValues.Count <= 2)
            {
                if (difference == 0.0)
                {
                    DataEvenlySpaced = false;
                }
            }
            else if (Math.Abs(difference - _deltaCoordinate) > tolerance)
            {
                DataEvenlySpaced = false;
            }

            if (DataEvenlySpaced == true)
            {
                _deltaCoordinate = difference;
            }

            MinXSpacing = difference < MinXSpacing && difference != 0.0 ? difference : MinXSpacing;
        }

        // The insert covered the whole list, so the step of the inserted block becomes the
        // reference.
        if (indexWhereInserted == 0 && lastIndex >= xValues.Count - 1)
        {
            if (DataEvenlySpaced == true)
            {
                _deltaCoordinate = xSpacing;
            }
        }

        UpdateContainsNaNAndBoundaryValues(yValues, indexWhereInserted, insertedCount);
    }

    private void UpdateContainsNaNAndBoundaryValues(ISciList<ulong> yValues, int startIndex, int count)
    {
        if (_allowSortCheck)
        {
            UpdateIndexSortedAndEvenlySpacedData(yValues, startIndex, count);
            return;
        }

        // Both flags are false, so one combined scan of just the new range sets both.
        if (DataContainsNaN == false && DataContainsBoundaryValues == false)
        {
            var bundleData = ValueScanner.ScanFlags<ulong>(yValues.ItemsArray, startIndex, count);

            DataContainsNaN = bundleData.ContainsNaN;
            DataContainsBoundaryValues = bundleData.ContainsBoundaryValues;
            return;
        }

        if (!DataContainsNaN)
        {
            DataContainsNaN = yValues.ContainsNaN(startIndex, count);
        }

        if (!DataContainsBoundaryValues)
        {
            DataContainsBoundaryValues = yValues.ContainsBoundaryValues(startIndex, count);
        }
    }

    public override void OnUpdate(ISciList<ulong> yValues, int indexWhereUpdated, int updatedCount, bool acceptsUnsortedData)
    {
        UpdateIndexSortedAndEvenlySpacedData(yValues, indexWhereUpdated, updatedCount);
    }

    private void UpdateIndexSortedAndEvenlySpacedData(ISciList<ulong> yValues, int indexWhereUpdated, int updatedCount)
    {
        // Both flags set: an update may have removed the only such values, so the whole list is
        // rescanned.
        if (DataContainsNaN && DataContainsBoundaryValues)
        {
            var bundleData = ValueScanner.ScanFlags<ulong>(yValues.ItemsArray, 0, yValues.Count);

            DataContainsNaN = bundleData.ContainsNaN;
            DataContainsBoundaryValues = bundleData.ContainsBoundaryValues;
            return;
        }

        // Neither flag set: only the updated range can introduce such values.
        if (DataContainsNaN == false && DataContainsBoundaryValues == false)
        {
            var bundleData = ValueScanner.ScanFlags<ulong>(yValues.ItemsArray, indexWhereUpdated, updatedCount);

            DataContainsNaN = bundleData.ContainsNaN;
            DataContainsBoundaryValues = bundleData.ContainsBoundaryValues;
            return;
        }

        // Update aggregated CONTAINS NAN property
        if (DataContainsNaN)
        {
            DataContainsNaN = yValues.ContainsNaN(0, yValues.Count);
        }
        else
        {
            DataContainsNaN = yValues.ContainsNaN(indexWhereUpdated, updatedCount);
        }

        // Update aggregated CONTAINS BOUNDARY VALUES property
        if (DataContainsBoundaryValues)
        {
            DataContainsBoundaryValues = yValues.ContainsBoundaryValues(0, yValues.Count);
        }
        else
        {
            DataContainsBoundaryValues = yValues.ContainsBoundaryValues(indexWhereUpdated, updatedCount);
        }
    }

    public override void OnRemove(ISciList<TimeSpan> xValues, ISciList<ulong> yValues, bool acceptsUnsortedData)
    {
        UpdateIndexSortedAndEvenlySpacedData(xValues, yValues);

        if (!acceptsUnsortedData)
        {
            if (DataSortedAscending != true)
            {
                throw new InvalidOperationException(StringResources.GetString(237856));
            }
        }
    }

    private void UpdateIndexSortedAndEvenlySpacedData(ISciList<TimeSpan> xValues, ISciList<ulong> yValues)
    {
        double spacing;
        var tolerance = _deltaCoordinate * PrecisionForEquality;

        // After a removal, even spacing and minimum spacing are recomputed over the whole list
        // rather than incrementally, and so is sorted order.
        DataIsEvenlySpaced = xValues.IsEvenlySpaced(0, xValues.Count, tolerance, out spacing);
        _deltaCoordinate = DataIsEvenlySpaced ? spacing : _deltaCoordinate;
        RecomputeSortedAscending(xValues);
        MinXSpacing = spacing;

        if (DataContainsNaN && DataContainsBoundaryValues)
        {
            var containsBoundaryValuesAndNaN = ValueScanner.ScanFlags<ulong>(yValues.ItemsArray, 0, yValues.Count);
            DataContainsNaN = containsBoundaryValuesAndNaN.ContainsNaN;
            DataContainsBoundaryValues = containsBoundaryValuesAndNaN.ContainsBoundaryValues;
            return;
        }

        // Only one flag is set here, so only that one needs a full rescan. The other stays false
        // because removing values cannot introduce new ones.
        if (DataContainsNaN)
        {
            DataContainsNaN = yValues.ContainsNaN(0, yValues.Count);
        }
        else if (DataContainsBoundaryValues)
        {
            DataContainsBoundaryValues = yValues.ContainsBoundaryValues(0, yValues.Count);
        }
    }

    public override void Clear()
    {
        base.Clear();
        // Restores the constructor's starting spacing state so the next append starts fresh.
        MinXSpacing = double.MaxValue;
        _deltaCoordinate = 1.0;
    }

    private static double ConvertTimeSpanToDoubleCoordinate(TimeSpan timeSpan)
    {
        // Coordinates are in ticks (100 ns each), so all spacings and tolerances are in ticks too.
        return timeSpan.Ticks;
    }
}
