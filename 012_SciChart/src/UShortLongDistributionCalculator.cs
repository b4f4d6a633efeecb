using System;
using System.Linq;
using System.Text;
using SciChart.Charting.Model.DataSeries;
using SciChart.Data.Model;

/// <summary>
/// Describes how a dataset is distributed using x-values of type ushort and y-values of type long
/// </summary>
internal sealed class UShortLongDistributionCalculator : BaseDataDistributionCalculator<ushort, long>
{
    /// <summary>
    /// Relative tolerance factor for spacing comparisons; it is multiplied by the current spacing,
    /// so with a spacing of 8 two intervals may differ by up to 0.001 and still count as even.
    /// </summary>
    private const double DoubleTolerance = 0.000125;

    private bool _containsNaN;
    /// <summary>
    /// Expected distance between neighbouring x-values, compared against each new interval; reset
    /// to 1 by Clear.
    /// </summary>
    private double _xSpacing = 1;

    /// <summary>
    /// When containsNaN is true, y-statistics are always rescanned over the whole series instead of
    /// only the changed range.
    /// </summary>
    public UShortLongDistributionCalculator(bool containsNaN)
    {
        SortedAscending = true;
        EvenlySpaced = true;
        // MaxValue means no spacing measured yet, so the first real interval always becomes the
        // minimum.
        MinXSpacing = double.MaxValue;
        _containsNaN = containsNaN;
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

    internal double CurrentSpacing
    {
        get { return _xSpacing; }
    }

    public override void OnAppend(ISciList<ushort> xValues, ISciList<long> yValues, int appendedCount, bool acceptsUnsortedData)
    {
        OnAddingData(xValues, yValues, appendedCount);

        // Statistics are updated before the check, so the tracker already reflects the unsorted
        // data when the exception is thrown.
        if (!acceptsUnsortedData && SortedAscending == false)
        {
            throw new InvalidOperationException(StringResources.GetString(188398));
        }
    }

    void OnAddingData(ISciList<ushort> xValues, ISciList<long> yValues, int numberOfValuesAdded)
    {
        // The added values are already in the list, so they occupy its last numberOfValuesAdded
        // slots.
        int startOfAddedValues = xValues.Count - numberOfValuesAdded;

        if (SortedAscending)
        {
            // A single value is trivially sorted within itself; only its join with the existing
            // data needs checking.
            var isSorted = (numberOfValuesAdded == 1) || xValues.IsSortedAscending(startOfAddedValues, numberOfValuesAdded);

            // The first appended value must not be less than the last existing value.
            var isValueDuplicate = xValues.Count > 1 && startOfAddedValues > 0
                                   && xValues[startOfAddedValues] < xValues[startOfAddedValues - 1];

            SortedAscending = isSorted && !isValueDuplicate;
        }

        double actualXSpacing;
        double doubleTolerance;
        CheckAddedSpacing(xValues, startOfAddedValues, numberOfValuesAdded, out actualXSpacing, out doubleTolerance);

        // Checks the seam between the old last point and the first appended point, which the range
        // check never sees.
        if (startOfAddedValues > 0)
        {
            double xValue = UInt16ToDouble(xValues[startOfAddedValues - 1]);
            double xInterval = UInt16ToDouble(xValues[startOfAddedValues]) - xValue;

            CheckInterval(xInterval, xValues.Count, doubleTolerance);
        }

        // Only when the whole series was just added does the measured spacing replace the stored
        // one.
        if (startOfAddedValues == 0)
        {
            _xSpacing = (EvenlySpaced) ? actualXSpacing : _xSpacing;
        }

        OnInsertOrAppendYData(yValues, startOfAddedValues, numberOfValuesAdded);
    }

    void OnInsertingData(ISciList<ushort> xValues, ISciList<long> yValues, int indexWhereInserted, int insertedCount)
    {
        int lastInsertedIndex = indexWhereInserted + insertedCount - 1;

        if (SortedAscending)
        {
            var isSorted = (insertedCount == 1) || xValues.IsSortedAscending(indexWhereInserted, insertedCount);

            // Sortedness also needs both seams in order: the point before the insert must not
            // exceed the first inserted value, and the last inserted value must not exceed the
            // point after it.
            SortedAscending = isSorted
                              && (indexWhereInserted == 0 || xValues[indexWhereInserted] >= xValues[indexWhereInserted - 1])
                              && (lastInsertedIndex >= xValues.Count - 1 || xValues[lastInsertedIndex] <= xValues[lastInsertedIndex + 1]);
        }

        double actualXSpacing;
        double doubleTolerance;
        CheckAddedSpacing(xValues, indexWhereInserted, insertedCount, out actualXSpacing, out doubleTolerance);

        if (indexWhereInserted > 0)
        {
            // There was an interval between the point before the insertion and the first inserted point
            double xValue = UInt16ToDouble(xValues[indexWhereInserted - 1]);
            double xInterval = UInt16ToDouble(xValues[indexWhereInserted]) - xValue;

            CheckInterval(xInterval, xValues.Count, doubleTolerance);
        }

        if (lastInsertedIndex < xValues.Count - 1)
        {
            // There was an interval between the last inserted point and the point after it
            double xValue = UInt16ToDouble(xValues[lastInsertedIndex]);
            double xInterval = UInt16ToDouble(xValues[lastInsertedIndex + 1]) - xValue;

            CheckInterval(xInterval, xValues.Count, doubleTolerance);
        }

        // The spacing is replaced only when the insert covers the entire list.
        if (indexWhereInserted == 0 && lastInsertedIndex >= xValues.Count - 1)
        {
            _xSpacing = (EvenlySpaced) ? actualXSpacing : _xSpacing;
        }

        OnInsertOrAppendYData(yValues, indexWhereInserted, insertedCount);
    }

    void CheckAddedSpacing(ISciList<ushort> xValues, int startIndex, int count, out double actualXSpacing, out double doubleTolerance)
    {
        // Defaults to 1 for a single value, where no spacing can be measured.
        actualXSpacing = 1;
        doubleTolerance = _xSpacing * DoubleTolerance;
        bool isEvenlySpaced = count == 1 || xValues.IsEvenlySpaced(startIndex, count, doubleTolerance, out actualXSpacing);

        // One point has no interval, so it cannot lower the minimum spacing.
        if (count > 1)
            MinXSpacing = actualXSpacing < MinXSpacing ? actualXSpacing : MinXSpacing;

        if (isEvenlySpaced == false)
            EvenlySpaced = false;

        // A single earlier point gives no spacing yet, so an even block appended after it sets it.
        if (startIndex == 1 && xValues.Count == count + 1 && count >= 2 && isEvenlySpaced)
            _xSpacing = actualXSpacing;

        // Applies only when older points exist and the added run has its own interval to compare.
        if (xValues.Count > count && count >= 2)
        {
            // There's an interval somewhere in the middle/end of the supplied data and we
            // have to check it against our value, in case the xData points we've added don't
            // include any boundary points
            if (Math.Abs(_xSpacing - actualXSpacing) > doubleTolerance)
            {
                EvenlySpaced = false;
            }
        }
    }

    void CheckInterval(double xInterval, int pointCount, double doubleTolerance)
    {
        // With two or fewer points there is no earlier interval to match, so only a zero gap
        // breaks even spacing.
        if (pointCount <= 2)
        {
            if (xInterval == 0.0)
                EvenlySpaced = false;
        }
        else if (Math.Abs(xInterval - _xSpacing) > doubleTolerance)
        {
            EvenlySpaced = false;
        }

        // While evenly spaced the stored spacing tracks the latest interval; after that it stays
        // frozen.
        _xSpacing = (EvenlySpaced) ? xInterval : _xSpacing;

        // Zero intervals from duplicate x-values are ignored so the minimum stays positive.
        MinXSpacing = (xInterval < MinXSpacing && xInterval != 0.0) ? xInterval : MinXSpacing;
    }

    void OnInsertOrAppendYData(ISciList<long> yValues, int startIndex, int count)
    {
        if (_containsNaN)
        {
            // If data contains NaN can't optimise. Items may switch from NaN to non NaN and vice versa
            OnYValueInserted(yValues, startIndex, count);
            return;
        }

        // With no flags set yet, one combined scan of just the new range sets both.
        if (DataContainsNaN == false && DataContainsBoundaryValues == false)
        {
            RangeFlags flags = ValueScanner.ScanFlags<long>(yValues.ItemsArray, startIndex, count);
            DataContainsNaN = flags.ContainsNaN;
            DataContainsBoundaryValues = flags.ContainsBoundaryValues;
            return;
        }

        // A flag already true stays true on append, since no old values changed; only false flags
        // need the new range scanned.
        if (DataContainsNaN == false)
            DataContainsNaN = yValues.ContainsNaN(startIndex, count);

        if (DataContainsBoundaryValues == false)
            DataContainsBoundaryValues = yValues.ContainsBoundaryValues(startIndex, count);
    }

    public override void OnInsert(ISciList<ushort> xValues, ISciList<long> yValues, int indexWhereInserted, int insertedCount, bool acceptsUnsortedData)
    {
        OnInsertingData(xValues, yValues, indexWhereInserted, insertedCount);

        if (!acceptsUnsortedData && SortedAscending == false)
        {
            throw new InvalidOperationException(StringResources.GetString(187856));
        }
    }

    public override void OnUpdate(ISciList<long> yValues, int indexWhereUpdated, int updatedCount, bool acceptsUnsortedData)
    {
        OnYValueInserted(yValues, indexWhereUpdated, updatedCount);
    }

    void OnYValueInserted(ISciList<long> yValues, int insertionIndex, int count)
    {
        // Updated values may have cleared a condition, so set flags require a full rescan.
        if (DataContainsNaN && DataContainsBoundaryValues)
        {
            RangeFlags allFlags = ValueScanner.ScanFlags<long>(yValues.ItemsArray, 0, yValues.Count);
            DataContainsNaN = allFlags.ContainsNaN;
            DataContainsBoundaryValues = allFlags.ContainsBoundaryValues;
            return;
        }

        // Neither flag set: scanning only the updated range is enough, since values outside it
        // have neither condition.
        if (DataContainsNaN == false && DataContainsBoundaryValues == false)
        {
            RangeFlags flags = ValueScanner.ScanFlags<long>(yValues.ItemsArray, insertionIndex, count);
            DataContainsNaN = flags.ContainsNaN;
            DataContainsBoundaryValues = flags.ContainsBoundaryValues;
            return;
        }

        // A flag already true is rechecked over the whole list because the update may have removed
        // the only such value; a false flag only needs the updated range.
        DataContainsNaN = DataContainsNaN
            ? yValues.ContainsNaN(0, yValues.Count)
            : yValues.ContainsNaN(insertionIndex, count);

        DataContainsBoundaryValues = DataContainsBoundaryValues
            ? yValues.ContainsBoundaryValues(0, yValues.Count)
            : yValues.ContainsBoundaryValues(insertionIndex, count);
    }

    public override void OnRemove(ISciList<ushort> xValues, ISciList<long> yValues, bool acceptsUnsortedData)
    {
        OnRemovingData(xValues, yValues);

        if (!acceptsUnsortedData && SortedAscending == false)
        {
            throw new InvalidOperationException(StringResources.GetString(172986));
        }
    }

    void OnRemovingData(ISciList<ushort> xValues, ISciList<long> yValues)
    {
        var xIntervalDoubleTolerance = _xSpacing*DoubleTolerance;

        double actualXSpacing;
        // Removal can change any interval, so spacing and minimum spacing are recomputed from all
        // remaining points.
        EvenlySpaced = xValues.IsEvenlySpaced(0, xValues.Count, xIntervalDoubleTolerance, out actualXSpacing);
        _xSpacing = EvenlySpaced ? actualXSpacing : _xSpacing;
        RecomputeSortedAscending(xValues);
        MinXSpacing = actualXSpacing;

        // Removal can only clear flags, so only flags that are set are rechecked over the
        // remaining data.
        if (DataContainsNaN && DataContainsBoundaryValues)
        {
            RangeFlags flags = ValueScanner.ScanFlags<long>(yValues.ItemsArray, 0, yValues.Count);
            DataContainsNaN = flags.ContainsNaN;
            DataContainsBoundaryValues = flags.ContainsBoundaryValues;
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

    public override void Clear()
    {
        base.Clear();
        MinXSpacing = double.MaxValue;
        _xSpacing = 1.0;
    }

    static double UInt16ToDouble(ushort value)
    {
        return value;
    }
}
