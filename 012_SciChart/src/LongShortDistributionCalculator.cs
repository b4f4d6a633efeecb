using System;
using System.Collections.Generic;
using SciChart.Charting.Model.DataSeries;
using SciChart.Data.Model;

internal sealed class LongShortDistributionCalculator : BaseDataDistributionCalculator<long, short>
{
    /// <summary>
    /// Relative tolerance: gaps are compared within this fraction of the current spacing rather
    /// than by an absolute amount.
    /// </summary>
    private const double SpacingTolerance = 0.000125;
    private bool _isFifo;
    private double _xSpacing = 1d;

    public LongShortDistributionCalculator(bool isFifo)
    {
        XValuesSorted = true;
        XValuesEvenlySpaced = true;
        // MaxValue means no gap has been measured yet; Clear restores this.
        MinXSpacing = double.MaxValue;
        _isFifo = isFifo;
    }

    public bool XValuesSorted
    {
        get { return DataIsSortedAscending; }
        set { DataIsSortedAscending = value; }
    }

    public bool XValuesEvenlySpaced
    {
        get { return DataIsEvenlySpaced; }
        set { DataIsEvenlySpaced = value; }
    }

    internal double XSpacing
    {
        get { return _xSpacing; }
    }

    public override void OnAppend(ISciList<long> xValues, ISciList<short> yValues, int appendedCount, bool acceptsUnsortedData)
    {
        UpdateAfterAppend(xValues, yValues, appendedCount);
        if (!acceptsUnsortedData && !DataIsSortedAscending)
        {
            throw new InvalidOperationException(StringResources.GetString(158188));
        }
    }

    private void UpdateAfterAppend(ISciList<long> xValues, ISciList<short> yValues, int appendedCount)
    {
        IList<long> xList = xValues;
        int count = xList.Count;
        int startIndex = count - appendedCount;

        if (XValuesSorted)
        {
            bool appendedSorted = appendedCount == 1 || xValues.IsSortedAscending(startIndex, appendedCount);
            // A new point equal to the previous last x still counts as sorted; only a strictly
            // smaller x at the join breaks the ascending order.
            bool joinSorted = count <= 1 || startIndex <= 0 || !(xList[startIndex] < xList[startIndex - 1]);
            XValuesSorted = appendedSorted & joinSorted;
        }

        double spacing = 1d;
        // The tolerance scales with the current spacing, so with a spacing of 8000 two gaps may
        // differ by up to 1 and still count as equal.
        double tolerance = _xSpacing * SpacingTolerance;
        bool evenlySpaced = appendedCount == 1 || xValues.IsEvenlySpaced(startIndex, appendedCount, tolerance, out spacing);
        if (appendedCount > 1)
        {
            MinXSpacing = spacing < MinXSpacing ? spacing : MinXSpacing;
        }
        if (!evenlySpaced)
        {
            XValuesEvenlySpaced = false;
        }
        // A multi-point block whose own spacing differs from the existing spacing breaks even
        // spacing, even when the block is even inside itself.
        if (startIndex > 1 && appendedCount >= 2 && Math.Abs(_xSpacing - spacing) > tolerance)
        {
            XValuesEvenlySpaced = false;
        }
        else if (startIndex == 1 && appendedCount >= 2 && XValuesEvenlySpaced)
        {
            // A single earlier point has no spacing of its own, so the block's spacing is the reference.
            _xSpacing = spacing;
            tolerance = _xSpacing * SpacingTolerance;
        }

        // Only the gap across the join is checked against the existing data; when the series was
        // empty before, the block's own spacing becomes the reference.
        if (startIndex > 0)
        {
            CheckAdjacentSpacing(xList, startIndex - 1, tolerance);
        }
        else if (startIndex == 0)
        {
            _xSpacing = XValuesEvenlySpaced ? spacing : _xSpacing;
        }

        UpdateYFlags(yValues, startIndex, appendedCount);
    }

    public override void OnInsert(ISciList<long> xValues, ISciList<short> yValues, int indexWhereInserted, int insertedCount, bool acceptsUnsortedData)
    {
        UpdateAfterInsert(xValues, yValues, indexWhereInserted, insertedCount);
        if (!acceptsUnsortedData && !XValuesSorted)
        {
            throw new InvalidOperationException(StringResources.GetString(159702));
        }
    }

    private void UpdateAfterInsert(ISciList<long> xValues, ISciList<short> yValues, int insertIndex, int insertedCount)
    {
        IList<long> xList = xValues;
        int lastIndex = insertIndex + insertedCount - 1;

        if (XValuesSorted)
        {
            bool insertedSorted = insertedCount == 1 || xValues.IsSortedAscending(insertIndex, insertedCount);
            XValuesSorted = insertedSorted
                && (insertIndex == 0 || xList[insertIndex] >= xList[insertIndex - 1])
                && (lastIndex >= xList.Count - 1 || xList[lastIndex] <= xList[lastIndex + 1]);
        }

        double spacing = 1d;
        double tolerance = _xSpacing * SpacingTolerance;
        bool evenlySpaced = insertedCount == 1 || xValues.IsEvenlySpaced(insertIndex, insertedCount, tolerance, out spacing);
        if (insertedCount > 1)
        {
            MinXSpacing = spacing < MinXSpacing ? spacing : MinXSpacing;
        }
        if (!evenlySpaced)
        {
            XValuesEvenlySpaced = false;
        }
        if (xList.Count > insertedCount && insertedCount >= 2 && Math.Abs(_xSpacing - spacing) > tolerance)
        {
            XValuesEvenlySpaced = false;
        }

        if (insertIndex > 0)
        {
            CheckAdjacentSpacing(xList, insertIndex - 1, tolerance);
        }
        // An insert in the middle has two joins, so the gap after the block is checked as well as
        // the gap before it.
        if (lastIndex < xList.Count - 1)
        {
            CheckAdjacentSpacing(xList, lastIndex, tolerance);
        }
        // Only when the insert replaces the whole series does its own spacing become the
        // reference.
        if (insertIndex == 0 && lastIndex >= xList.Count - 1)
        {
            _xSpacing = XValuesEvenlySpaced ? spacing : _xSpacing;
        }

        UpdateYFlags(yValues, insertIndex, insertedCount);
    }

    private void CheckAdjacentSpacing(IList<long> xList, int index, double tolerance)
    {
        double spacing = ToDouble(xList[index + 1]) - ToDouble(xList[index]);
        // With only two points there is no earlier spacing to compare against, so only a zero gap
        // breaks even spacing.
        if (xList.Count <= 2)
        {
            if (spacing == 0d)
            {
                XValuesEvenlySpaced = false;
            }
        }
        else if (Math.Abs(spacing - _xSpacing) > tolerance)
        {
            XValuesEvenlySpaced = false;
        }

        // The reference spacing follows the latest gap only while the data stays even, so once it
        // breaks the last good spacing is kept.
        _xSpacing = XValuesEvenlySpaced ? spacing : _xSpacing;
        // Zero gaps from repeated x values are left out so that they never become the smallest
        // spacing.
        MinXSpacing = spacing < MinXSpacing && spacing != 0d ? spacing : MinXSpacing;
    }

    private void UpdateYFlags(ISciList<short> yValues, int startIndex, int count)
    {
        // FIFO series drop old points, so a flag that is set may no longer hold, and the same
        // rescan as for an update is used.
        if (_isFifo)
        {
            UpdateYFlagsAfterChange(yValues, startIndex, count);
            return;
        }

        // The flags only move from false to true here, so the new points alone are scanned and
        // earlier results stay valid.
        if (!DataContainsNaN && !DataContainsBoundaryValues)
        {
            RangeFlags flags = ValueScanner.ScanFlags<short>(yValues.ItemsArray, startIndex, count);
            DataContainsNaN = flags.ContainsNaN;
            DataContainsBoundaryValues = flags.ContainsBoundaryValues;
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

    public override void OnUpdate(ISciList<short> yValues, int indexWhereUpdated, int updatedCount, bool acceptsUnsortedData)
    {
        UpdateYFlagsAfterChange(yValues, indexWhereUpdated, updatedCount);
    }

    private void UpdateYFlagsAfterChange(ISciList<short> yValues, int startIndex, int count)
    {
        int totalCount = yValues.Count;

        // A changed value may have been the only NaN or extreme value, so a flag that is already
        // set needs the whole series rescanned; a clear flag needs only the changed range.
        if (DataContainsNaN && DataContainsBoundaryValues)
        {
            RangeFlags allFlags = ValueScanner.ScanFlags<short>(yValues.ItemsArray, 0, totalCount);
            DataContainsNaN = allFlags.ContainsNaN;
            DataContainsBoundaryValues = allFlags.ContainsBoundaryValues;
            return;
        }

        if (!DataContainsNaN && !DataContainsBoundaryValues)
        {
            RangeFlags rangeFlags = ValueScanner.ScanFlags<short>(yValues.ItemsArray, startIndex, count);
            DataContainsNaN = rangeFlags.ContainsNaN;
            DataContainsBoundaryValues = rangeFlags.ContainsBoundaryValues;
            return;
        }

        DataContainsNaN = DataContainsNaN
            ? yValues.ContainsNaN(0, totalCount)
            : yValues.ContainsNaN(startIndex, count);
        DataContainsBoundaryValues = DataContainsBoundaryValues
            ? yValues.ContainsBoundaryValues(0, totalCount)
            : yValues.ContainsBoundaryValues(startIndex, count);
    }

    public override void OnRemove(ISciList<long> xValues, ISciList<short> yValues, bool acceptsUnsortedData)
    {
        UpdateAfterRemove(xValues, yValues);
        if (!acceptsUnsortedData && !XValuesSorted)
        {
            throw new InvalidOperationException(StringResources.GetString(159160));
        }
    }

    private void UpdateAfterRemove(ISciList<long> xValues, ISciList<short> yValues)
    {
        double spacing;
        double tolerance = _xSpacing * SpacingTolerance;
        // After a removal the spacing is measured again over the whole series, since the removed
        // points may have been the cause of uneven spacing or of the smallest gap.
        DataIsEvenlySpaced = xValues.IsEvenlySpaced(0, xValues.Count, tolerance, out spacing);
        _xSpacing = DataIsEvenlySpaced ? spacing : _xSpacing;
        RecomputeSortedAscending(xValues);
        MinXSpacing = spacing;

        int totalCount = yValues.Count;

        if (DataContainsNaN && DataContainsBoundaryValues)
        {
            RangeFlags flags = ValueScanner.ScanFlags<short>(yValues.ItemsArray, 0, totalCount);
            DataContainsNaN = flags.ContainsNaN;
            DataContainsBoundaryValues = flags.ContainsBoundaryValues;
            return;
        }

        // Only flags that are set can turn false after a removal; a clear flag stays clear.
        if (DataContainsNaN)
        {
            DataContainsNaN = yValues.ContainsNaN(0, totalCount);
            return;
        }

        if (DataContainsBoundaryValues)
        {
            DataContainsBoundaryValues = yValues.ContainsBoundaryValues(0, totalCount);
        }
    }

    public override void Clear()
    {
        // The base class resets its own flags; the spacing state kept here is reset as well.
        base.Clear();
        _xSpacing = 1d;
        MinXSpacing = double.MaxValue;
    }

    private static double ToDouble(long value)
    {
        return value;
    }
}
