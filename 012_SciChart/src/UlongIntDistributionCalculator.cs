/*
 * Keeps running facts about a series of ulong X values paired with int Y values: whether X is
 * sorted ascending, whether it is evenly spaced, the typical and smallest X gap, and whether Y
 * holds NaN or boundary values. The public On* hooks pass each append, insert, update or remove to
 * a private updater, which checks only the affected range plus its joins with neighbouring points.
 * After that, append, insert and remove throw if the data has become unsorted and unsorted data is
 * not accepted. Clear resets the spacing state so that the next append starts fresh.
 */
using System;
using System.Collections.Generic;
using SciChart.Charting.Model.DataSeries;
using SciChart.Data.Model;

internal sealed class UlongIntDistributionCalculator : BaseDataDistributionCalculator<ulong, int>
{
    /// <summary>
    /// This tolerance is relative and is scaled by the current _xSpacing. For example, a gap of
    /// 1000 gives an allowed drift of 0.125.
    /// </summary>
    private const double SpacingTolerance = 0.000125;
    private bool _reevaluateYFlags;
    private double _xSpacing = 1.0;
    public bool SortedAscending
    {
        get
        {
            return DataIsSortedAscending;
        }
        set
        {
            DataIsSortedAscending = value;
        }
    }

    public bool EvenlySpaced
    {
        get
        {
            return DataIsEvenlySpaced;
        }
        set
        {
            DataIsEvenlySpaced = value;
        }
    }

    internal double XSpacing => _xSpacing;

    /// <summary>
    /// The series starts out assumed sorted and even, with MinXSpacing at MaxValue so that the
    /// first real gap always replaces it.
    /// </summary>
    public UlongIntDistributionCalculator(bool reevaluateYFlags)
    {
        SortedAscending = true;
        EvenlySpaced = true;
        MinXSpacing = double.MaxValue;
        _reevaluateYFlags = reevaluateYFlags;
    }

    /// <summary>
    /// The flags are updated before the sortedness check, so they already reflect the new data when
    /// the exception is thrown.
    /// </summary>
    public override void OnAppend(ISciList<ulong> xValues, ISciList<int> yValues, int appendedCount, bool acceptsUnsortedData)
    {
        UpdateOnAppend(xValues, yValues, appendedCount);

        if (!acceptsUnsortedData && !DataIsSortedAscending)
        {
            throw new InvalidOperationException(StringResources.GetString(151838));
        }
    }

    private void UpdateOnAppend(ISciList<ulong> xValues, ISciList<int> yValues, int appendedCount)
    {
        IList<ulong> xList = xValues;
        int xValuesCount = xList.Count;
        // The index of the first appended point. For [1,2,3] followed by an append of [2,3],
        // startIndex is 3.
        int startIndex = xValuesCount - appendedCount;
        if (SortedAscending)
        {
            // The block must be ascending and must not start below the old last point. In the
            // example above, xList[3]=2 is less than xList[2]=3, so the flag drops to false.
            SortedAscending = (appendedCount == 1 || xValues.IsSortedAscending(startIndex, appendedCount))
                & (xValuesCount <= 1 || startIndex <= 0 || !(xList[startIndex] < xList[startIndex - 1]));
        }

        double xSpacingToCheck = 1.0;
        // The tolerance comes from the spacing known before this append.
        double tolerance = _xSpacing * SpacingTolerance;
        bool evenlySpaced = appendedCount == 1 || xValues.IsEvenlySpaced(startIndex, appendedCount, tolerance, out xSpacingToCheck);
        if (appendedCount > 1)
        {
            MinXSpacing = xSpacingToCheck < MinXSpacing ? xSpacingToCheck : MinXSpacing;
        }

        if (!evenlySpaced)
        {
            EvenlySpaced = false;
        }

        // A single earlier point gives no spacing yet, so an even block sets it.
        if (startIndex == 1 && appendedCount >= 2 && evenlySpaced)
        {
            _xSpacing = xSpacingToCheck;
        }

        // When older points exist, the block's own spacing must match the established spacing
        // within the tolerance.
        if (xValuesCount > appendedCount && appendedCount >= 2 && Math.Abs(_xSpacing - xSpacingToCheck) > tolerance)
        {
            EvenlySpaced = false;
        }

        // This checks the gap at the join between the old last point and the first appended point.
        if (startIndex > 0)
        {
            double previous = ToDouble(xList[startIndex - 1]);
            double spacing = ToDouble(xList[startIndex]) - previous;
            // With only two points in the list there is no spacing to compare against, so only a
            // zero gap (a duplicate X) breaks even spacing. For example, [10] followed by an
            // append of [15] gives a gap of 5, the series stays even, and _xSpacing becomes 5.
            if (xList.Count <= 2)
            {
                if (spacing == 0.0)
                {
                    EvenlySpaced = false;
                }
            }
            else if (Math.Abs(spacing - _xSpacing) > tolerance)
            {
                EvenlySpaced = false;
            }

            _xSpacing = (EvenlySpaced ? spacing : _xSpacing);
            // Zero gaps are skipped so that duplicate X values never set MinXSpacing to 0.
            MinXSpacing = ((spacing < MinXSpacing && spacing != 0.0) ? spacing : MinXSpacing);
        }

        // An append into an empty list takes the block spacing directly. For a single point,
        // xSpacingToCheck is still 1.0.
        if (startIndex == 0)
        {
            _xSpacing = (EvenlySpaced ? xSpacingToCheck : _xSpacing);
        }

        UpdateYFlags(yValues, startIndex, appendedCount);
    }

    public override void OnInsert(ISciList<ulong> xValues, ISciList<int> yValues, int indexWhereInserted, int insertedCount, bool acceptsUnsortedData)
    {
        UpdateOnInsert(xValues, yValues, indexWhereInserted, insertedCount);

        if (!acceptsUnsortedData && !SortedAscending)
        {
            throw new InvalidOperationException(StringResources.GetString(153344));
        }
    }

    private void UpdateOnInsert(ISciList<ulong> xValues, ISciList<int> yValues, int indexWhereInserted, int insertedCount)
    {
        IList<ulong> xList = xValues;
        // The index of the last inserted point. Both neighbouring joins are checked against it.
        int lastIndex = indexWhereInserted + insertedCount - 1;
        if (SortedAscending)
        {
            bool sortedInRange = insertedCount == 1 || xValues.IsSortedAscending(indexWhereInserted, insertedCount);
            // Sortedness needs the block to be ascending, plus the point before it to be no larger
            // and the point after it to be no smaller.
            SortedAscending = sortedInRange
                && (indexWhereInserted == 0 || xList[indexWhereInserted] >= xList[indexWhereInserted - 1])
                && (lastIndex >= xList.Count - 1 || xList[lastIndex] <= xList[lastIndex + 1]);
        }

        double xSpacingToCheck = 1.0;
        double tolerance = _xSpacing * SpacingTolerance;
        bool evenlySpaced = insertedCount == 1 || xValues.IsEvenlySpaced(indexWhereInserted, insertedCount, tolerance, out xSpacingToCheck);
        if (insertedCount > 1)
        {
            MinXSpacing = xSpacingToCheck < MinXSpacing ? xSpacingToCheck : MinXSpacing;
        }

        if (!evenlySpaced)
        {
            EvenlySpaced = false;
        }

        if (xList.Count > insertedCount && insertedCount >= 2 && Math.Abs(_xSpacing - xSpacingToCheck) > tolerance)
        {
            EvenlySpaced = false;
        }

        if (indexWhereInserted > 0)
        {
            double previous = ToDouble(xList[indexWhereInserted - 1]);
            double spacing = ToDouble(xList[indexWhereInserted]) - previous;
            if (xList.Count <= 2)
            {
                if (spacing == 0.0)
                {
                    EvenlySpaced = false;
                }
            }
            else if (Math.Abs(spacing - _xSpacing) > tolerance)
            {
                EvenlySpaced = false;
            }

            _xSpacing = (EvenlySpaced ? spacing : _xSpacing);
            MinXSpacing = ((spacing < MinXSpacing && spacing != 0.0) ? spacing : MinXSpacing);
        }

        // When points follow the inserted block, the gap between the last inserted point and its
        // right-hand neighbour goes through the same even-spacing and minimum-gap rules.
        if (lastIndex < xList.Count - 1)
        {
            double current = ToDouble(xList[lastIndex]);
            double spacing = ToDouble(xList[lastIndex + 1]) - current;
            if (xList.Count <= 2)
            {
                if (spacing == 0.0)
                {
                    EvenlySpaced = false;
                }
            }
            else if (Math.Abs(spacing - _xSpacing) > tolerance)
            {
                EvenlySpaced = false;
            }

            _xSpacing = (EvenlySpaced ? spacing : _xSpacing);
            MinXSpacing = ((spacing < MinXSpacing && spacing != 0.0) ? spacing : MinXSpacing);
        }

        // The insert covers the whole list, which means it went into an empty series, so the block
        // spacing is adopted.
        if (indexWhereInserted == 0 && lastIndex >= xList.Count - 1)
        {
            _xSpacing = (EvenlySpaced ? xSpacingToCheck : _xSpacing);
        }

        UpdateYFlags(yValues, indexWhereInserted, insertedCount);
    }

    /// <summary>
    /// New points can only add NaN or boundary values, so unless _reevaluateYFlags is set, a flag
    /// is only ever turned on here. Scanning just the new range is enough for that.
    /// </summary>
    private void UpdateYFlags(ISciList<int> yValues, int startIndex, int count)
    {
        if (_reevaluateYFlags)
        {
            UpdateYFlagsOnUpdate(yValues, startIndex, count);
            return;
        }

        // When both flags are clear, a single ScanFlags pass over the new range sets both.
        if (!DataContainsNaN && !DataContainsBoundaryValues)
        {
            RangeFlags rangeFlags = ValueScanner.ScanFlags<int>(yValues.ItemsArray, startIndex, count);
            DataContainsNaN = rangeFlags.ContainsNaN;
            DataContainsBoundaryValues = rangeFlags.ContainsBoundaryValues;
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

    /// <summary>
    /// X is unchanged, so only the Y flags need updating.
    /// </summary>
    public override void OnUpdate(ISciList<int> yValues, int indexWhereUpdated, int updatedCount, bool acceptsUnsortedData)
    {
        UpdateYFlagsOnUpdate(yValues, indexWhereUpdated, updatedCount);
    }

    /// <summary>
    /// Overwritten values can remove the only NaN or boundary value. A flag that is already set
    /// therefore needs a rescan of the whole list, while a clear flag only needs the updated range
    /// checked.
    /// </summary>
    private void UpdateYFlagsOnUpdate(ISciList<int> yValues, int startIndex, int count)
    {
        IList<int> yList = yValues;
        RangeFlags rangeFlags;
        if (DataContainsNaN && DataContainsBoundaryValues)
        {
            rangeFlags = ValueScanner.ScanFlags<int>(yValues.ItemsArray, 0, yList.Count);
            DataContainsNaN = rangeFlags.ContainsNaN;
            DataContainsBoundaryValues = rangeFlags.ContainsBoundaryValues;
            return;
        }

        if (!DataContainsNaN && !DataContainsBoundaryValues)
        {
            rangeFlags = ValueScanner.ScanFlags<int>(yValues.ItemsArray, startIndex, count);
            DataContainsNaN = rangeFlags.ContainsNaN;
            DataContainsBoundaryValues = rangeFlags.ContainsBoundaryValues;
            return;
        }

        // Each flag chooses its own scan. For example, if NaN is set and boundary values are
        // clear, NaN is rechecked over the whole list and boundary values only over the updated
        // range.
        DataContainsNaN = DataContainsNaN
            ? yValues.ContainsNaN(0, yList.Count)
            : yValues.ContainsNaN(startIndex, count);
        DataContainsBoundaryValues = DataContainsBoundaryValues
            ? yValues.ContainsBoundaryValues(0, yList.Count)
            : yValues.ContainsBoundaryValues(startIndex, count);
    }

    public override void OnRemove(ISciList<ulong> xValues, ISciList<int> yValues, bool acceptsUnsortedData)
    {
        UpdateOnRemove(xValues, yValues);

        if (!acceptsUnsortedData && !SortedAscending)
        {
            throw new InvalidOperationException(StringResources.GetString(153066));
        }
    }

    /// <summary>
    /// The removal range is not passed in, so spacing and sortedness are recomputed over the whole
    /// X list.
    /// </summary>
    private void UpdateOnRemove(ISciList<ulong> xValues, ISciList<int> yValues)
    {
        IList<ulong> xList = xValues;
        IList<int> yList = yValues;
        double tolerance = _xSpacing * SpacingTolerance;
        DataIsEvenlySpaced = xValues.IsEvenlySpaced(0, xList.Count, tolerance, out var xSpacingToCheck);
        _xSpacing = DataIsEvenlySpaced ? xSpacingToCheck : _xSpacing;
        RecomputeSortedAscending(xValues);
        // MinXSpacing is replaced outright by the spacing reported by the whole-list scan, rather
        // than being compared with its old value.
        MinXSpacing = xSpacingToCheck;
        // Removal can only turn flags off, so only the flags that are currently set are rescanned.
        if (DataContainsNaN && DataContainsBoundaryValues)
        {
            RangeFlags rangeFlags = ValueScanner.ScanFlags<int>(yValues.ItemsArray, 0, yList.Count);
            DataContainsNaN = rangeFlags.ContainsNaN;
            DataContainsBoundaryValues = rangeFlags.ContainsBoundaryValues;
        }
        else if (DataContainsNaN)
        {
            DataContainsNaN = yValues.ContainsNaN(0, yList.Count);
        }
        else if (DataContainsBoundaryValues)
        {
            DataContainsBoundaryValues = yValues.ContainsBoundaryValues(0, yList.Count);
        }
    }

    public override void Clear()
    {
        base.Clear();
        // These match the constructor's starting values, so spacing detection begins again from
        // nothing.
        MinXSpacing = double.MaxValue;
        _xSpacing = 1.0;
    }

    /// <summary>
    /// The gaps are computed in double, so a descending pair yields a negative gap instead of an
    /// unsigned wraparound. Values above 2^53 are rounded in the conversion.
    /// </summary>
    private static double ToDouble(ulong value)
    {
        return value;
    }
}
