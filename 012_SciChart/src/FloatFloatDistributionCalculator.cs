using System;
using System.Collections.Generic;
using SciChart.Charting.Model.DataSeries;
using SciChart.Data.Model;

internal sealed class FloatFloatDistributionCalculator : BaseDataDistributionCalculator<float, float>
{
    private const double Tolerance = 0.000125;

    private bool _checkDataCompetely;

    private double _xSpacingToTest = 1.0;

    public FloatFloatDistributionCalculator(bool checkDataCompletely)
    {
        IsSortedAscending = true;
        IsEvenlySpacedData = true;
        MinXSpacing = double.MaxValue;
        _checkDataCompetely = checkDataCompletely;
    }

    public bool IsSortedAscending
    {
        get { return DataIsSortedAscending; }
        set { DataIsSortedAscending = value; }
    }

    public bool IsEvenlySpacedData
    {
        get { return DataIsEvenlySpaced; }
        set { DataIsEvenlySpaced = value; }
    }

    internal double CurrentSpacing
    {
        get { return _xSpacingToTest; }
    }

    public override void OnAppend(ISciList<float> xValues, ISciList<float> yValues, int appendedCount, bool acceptsUnsortedData)
    {
        UpdateOnAppend(xValues, yValues, appendedCount);

        if (!acceptsUnsortedData && !DataIsSortedAscending)
            throw new InvalidOperationException(StringResources.GetString(86960));
    }

    private void UpdateOnAppend(ISciList<float> xValues, ISciList<float> yValues, int appendedCount)
    {
        IList<float> xList = xValues;
        int count = xList.Count;
        int index = count - appendedCount;

        if (IsSortedAscending)
        {
            bool newValuesSorted = appendedCount == 1 || xValues.IsSortedAscending(index, appendedCount);
            // The boundary check compares the first new X with the last old X, so sorting holds
            // across the join as well as within the block.
            bool joinSorted = count <= 1 || index <= 0 || xList[index] >= xList[index - 1];
            IsSortedAscending = newValuesSorted & joinSorted;
        }

        double spacing = 1.0;
        // The tolerance scales with the current reference spacing, so it is relative: with a
        // spacing of 2.0 it is 2.0 * 0.000125 = 0.00025.
        double tolerance = _xSpacingToTest * Tolerance;
        bool evenlySpaced = appendedCount == 1 || xValues.IsEvenlySpaced(index, appendedCount, tolerance, out spacing);

        if (appendedCount > 1)
            MinXSpacing = spacing < MinXSpacing ? spacing : MinXSpacing;

        if (!evenlySpaced)
            IsEvenlySpacedData = false;

        // A batch added to existing data must keep the spacing already seen; a batch whose own
        // spacing differs by more than the tolerance ends even spacing even if it is internally
        // even.
        if (index >= 2 && appendedCount >= 2 && Math.Abs(_xSpacingToTest - spacing) > tolerance)
            IsEvenlySpacedData = false;
        else if (index == 1 && appendedCount >= 2 && IsEvenlySpacedData)
        {
            _xSpacingToTest = spacing;
            tolerance = _xSpacingToTest * Tolerance;
        }

        if (index > 0)
        {
            double joinSpacing = ToDouble(xList[index]) - ToDouble(xList[index - 1]);
            CheckJoinSpacing(joinSpacing, count, tolerance);
        }

        // Only when the appended block is the whole series does its own spacing become the
        // reference, and only while the data is still evenly spaced.
        if (index == 0)
            _xSpacingToTest = IsEvenlySpacedData ? spacing : _xSpacingToTest;

        UpdateDataFlags(yValues, index, appendedCount);
    }

    public override void OnInsert(ISciList<float> xValues, ISciList<float> yValues, int indexWhereInserted, int insertedCount, bool acceptsUnsortedData)
    {
        UpdateOnInsert(xValues, yValues, indexWhereInserted, insertedCount);

        if (!acceptsUnsortedData && !IsSortedAscending)
            throw new InvalidOperationException(StringResources.GetString(86426));
    }

    private void UpdateOnInsert(ISciList<float> xValues, ISciList<float> yValues, int indexWhereInserted, int insertedCount)
    {
        IList<float> xList = xValues;
        int lastIndex = indexWhereInserted + insertedCount - 1;

        if (IsSortedAscending)
        {
            bool sorted = insertedCount == 1 || xValues.IsSortedAscending(indexWhereInserted, insertedCount);

            if (sorted && (indexWhereInserted == 0 || xList[indexWhereInserted] >= xList[indexWhereInserted - 1]))
            {
                // An insert in the middle must also stay below the following point; an insert at
                // the end has no right neighbour, so it counts as sorted.
                sorted = lastIndex < xList.Count - 1 ? xList[lastIndex] <= xList[lastIndex + 1] : true;
            }
            else
            {
                sorted = false;
            }

            IsSortedAscending = sorted;
        }

        double spacing = 1.0;
        double tolerance = _xSpacingToTest * Tolerance;
        bool evenlySpaced = insertedCount == 1 || xValues.IsEvenlySpaced(indexWhereInserted, insertedCount, tolerance, out spacing);

        if (insertedCount > 1)
            MinXSpacing = spacing < MinXSpacing ? spacing : MinXSpacing;

        if (!evenlySpaced)
            IsEvenlySpacedData = false;

        if (xList.Count > insertedCount && insertedCount >= 2 && Math.Abs(_xSpacingToTest - spacing) > tolerance)
            IsEvenlySpacedData = false;

        if (indexWhereInserted > 0)
        {
            double leftSpacing = ToDouble(xList[indexWhereInserted]) - ToDouble(xList[indexWhereInserted - 1]);
            CheckJoinSpacing(leftSpacing, xList.Count, tolerance);
        }

        if (lastIndex < xList.Count - 1)
        {
            double rightSpacing = ToDouble(xList[lastIndex + 1]) - ToDouble(xList[lastIndex]);
            CheckJoinSpacing(rightSpacing, xList.Count, tolerance);
        }

        // The reference spacing is replaced only when the inserted block covers the whole series,
        // since otherwise it was set from the surrounding data.
        if (indexWhereInserted == 0 && lastIndex >= xList.Count - 1)
            _xSpacingToTest = IsEvenlySpacedData ? spacing : _xSpacingToTest;

        UpdateDataFlags(yValues, indexWhereInserted, insertedCount);
    }

    /// <summary>
    /// With two or fewer points there is no prior spacing to compare against, so only a zero gap,
    /// meaning duplicate X values, breaks even spacing.
    /// </summary>
    private void CheckJoinSpacing(double spacing, int count, double tolerance)
    {
        if (count <= 2)
        {
            if (spacing == 0.0)
                IsEvenlySpacedData = false;
        }
        else if (Math.Abs(spacing - _xSpacingToTest) > tolerance)
        {
            IsEvenlySpacedData = false;
        }

        // While data stays even, the join gap becomes the new reference; once uneven, the last
        // good reference is kept.
        _xSpacingToTest = IsEvenlySpacedData ? spacing : _xSpacingToTest;
        // Zero gaps from duplicate X values are ignored so the minimum spacing never drops to
        // zero.
        MinXSpacing = spacing < MinXSpacing && spacing != 0.0 ? spacing : MinXSpacing;
    }

    private void UpdateDataFlags(ISciList<float> yValues, int index, int count)
    {
        if (_checkDataCompetely)
        {
            UpdateDataFlagsOnUpdate(yValues, index, count);
            return;
        }

        // When neither flag is set yet, one combined scan of the new range sets both flags at once
        // instead of two separate passes.
        if (!DataContainsNaN && !DataContainsBoundaryValues)
        {
            RangeFlags flags = ValueScanner.ScanFlags<float>(yValues.ItemsArray, index, count);
            DataContainsNaN = flags.ContainsNaN;
            DataContainsBoundaryValues = flags.ContainsBoundaryValues;
            return;
        }

        // Flags that are already true stay true, because adding points can never remove a NaN or a
        // boundary value that is already present.
        if (!DataContainsNaN)
            DataContainsNaN = yValues.ContainsNaN(index, count);

        if (!DataContainsBoundaryValues)
            DataContainsBoundaryValues = yValues.ContainsBoundaryValues(index, count);
    }

    public override void OnUpdate(ISciList<float> yValues, int indexWhereUpdated, int updatedCount, bool acceptsUnsortedData)
    {
        UpdateDataFlagsOnUpdate(yValues, indexWhereUpdated, updatedCount);
    }

    /// <summary>
    /// Overwriting values may remove the only NaN or boundary value, so a flag that is already set
    /// forces a rescan of the whole series, while a flag that is not set needs only the changed
    /// range.
    /// </summary>
    private void UpdateDataFlagsOnUpdate(ISciList<float> yValues, int indexWhereUpdated, int updatedCount)
    {
        int count = yValues.Count;

        if (DataContainsNaN && DataContainsBoundaryValues)
        {
            RangeFlags allFlags = ValueScanner.ScanFlags<float>(yValues.ItemsArray, 0, count);
            DataContainsNaN = allFlags.ContainsNaN;
            DataContainsBoundaryValues = allFlags.ContainsBoundaryValues;
            return;
        }

        if (!DataContainsNaN && !DataContainsBoundaryValues)
        {
            RangeFlags flags = ValueScanner.ScanFlags<float>(yValues.ItemsArray, indexWhereUpdated, updatedCount);
            DataContainsNaN = flags.ContainsNaN;
            DataContainsBoundaryValues = flags.ContainsBoundaryValues;
            return;
        }

        DataContainsNaN = DataContainsNaN
            ? yValues.ContainsNaN(0, count)
            : yValues.ContainsNaN(indexWhereUpdated, updatedCount);

        DataContainsBoundaryValues = DataContainsBoundaryValues
            ? yValues.ContainsBoundaryValues(0, count)
            : yValues.ContainsBoundaryValues(indexWhereUpdated, updatedCount);
    }

    public override void OnRemove(ISciList<float> xValues, ISciList<float> yValues, bool acceptsUnsortedData)
    {
        UpdateOnRemove(xValues, yValues);

        if (!acceptsUnsortedData && !IsSortedAscending)
            throw new InvalidOperationException(StringResources.GetString(87948));
    }

    private void UpdateOnRemove(ISciList<float> xValues, ISciList<float> yValues)
    {
        double spacing;
        double tolerance = _xSpacingToTest * Tolerance;
        int yCount = yValues.Count;

        // After a removal, spacing and minimum spacing are recomputed over all remaining X values,
        // because the removed points may have been the only uneven or closest ones.
        DataIsEvenlySpaced = xValues.IsEvenlySpaced(0, xValues.Count, tolerance, out spacing);
        _xSpacingToTest = DataIsEvenlySpaced ? spacing : _xSpacingToTest;
        RecomputeSortedAscending(xValues);
        MinXSpacing = spacing;

        if (DataContainsNaN && DataContainsBoundaryValues)
        {
            RangeFlags flags = ValueScanner.ScanFlags<float>(yValues.ItemsArray, 0, yCount);
            DataContainsNaN = flags.ContainsNaN;
            DataContainsBoundaryValues = flags.ContainsBoundaryValues;
            return;
        }

        // Only flags that are currently set are rechecked, since removing points cannot add a NaN
        // or a boundary value.
        if (DataContainsNaN)
        {
            DataContainsNaN = yValues.ContainsNaN(0, yCount);
            return;
        }

        if (DataContainsBoundaryValues)
            DataContainsBoundaryValues = yValues.ContainsBoundaryValues(0, yCount);
    }

    public override void Clear()
    {
        // The reference spacing goes back to 1.0 and the minimum to double.MaxValue, so the next
        // append starts from the same state as a new tracker.
        base.Clear();

        _xSpacingToTest = 1.0;
        MinXSpacing = double.MaxValue;
    }

    private static double ToDouble(float value)
    {
        return value;
    }
}
