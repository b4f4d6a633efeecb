using System;
using System.Collections.Generic;

using SciChart.Charting.Model.DataSeries;
using SciChart.Data.Model;

internal sealed class ByteFloatDistributionCalculator : BaseDataDistributionCalculator<byte, float>
{
    private const double RelativeSpacingTolerance = 0.000125;

    private bool _isFifo;

    private double _xSpacing = 1.0;

    public bool IsSortedAscending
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

    public bool IsEvenlySpaced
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

    internal double CurrentXSpacing
    {
        get
        {
            return _xSpacing;
        }
    }

    public ByteFloatDistributionCalculator(bool isFifo)
    {
        IsSortedAscending = true;
        IsEvenlySpaced = true;
        MinXSpacing = double.MaxValue;
        _isFifo = isFifo;
    }

    public override void OnAppend(ISciList<byte> xValues, ISciList<float> yValues, int appendedCount, bool acceptsUnsortedData)
    {
        UpdateOnAppend(xValues, yValues, appendedCount);
        if (!acceptsUnsortedData && !DataIsSortedAscending)
        {
            throw new InvalidOperationException(StringResources.GetString(166366));
        }
    }

    private void UpdateOnAppend(ISciList<byte> xValues, ISciList<float> yValues, int appendedCount)
    {
        IList<byte> xList = xValues;
        int count = xList.Count;
        int startIndex = count - appendedCount;

        if (IsSortedAscending)
        {
            bool appendedSorted = appendedCount == 1 || xValues.IsSortedAscending(startIndex, appendedCount);
            // Only the join matters here: the first appended value must not be below the last
            // existing one. Equal values count as sorted.
            bool joinSorted = count <= 1 || startIndex <= 0 || !(xList[startIndex] < xList[startIndex - 1]);
            IsSortedAscending = appendedSorted & joinSorted;
        }

        double spacing = 1.0;
        // The tolerance scales with the current step, so a step of 2.0 allows a drift of 0.00025
        // before the data counts as uneven.
        double tolerance = _xSpacing * RelativeSpacingTolerance;
        bool evenlySpaced = appendedCount == 1 || xValues.IsEvenlySpaced(startIndex, appendedCount, tolerance, out spacing);
        if (appendedCount > 1)
        {
            MinXSpacing = spacing < MinXSpacing ? spacing : MinXSpacing;
        }
        if (!evenlySpaced)
        {
            IsEvenlySpaced = false;
        }
        // A batch whose own step differs from the established step by more than the tolerance
        // breaks even spacing, even if each batch is internally even. Skipped when the series held
        // fewer than two points before, since then there is no earlier step to compare; with one
        // earlier point the batch step is taken as the step for the join check below.
        if (startIndex > 1 && appendedCount >= 2 && Math.Abs(_xSpacing - spacing) > tolerance)
        {
            IsEvenlySpaced = false;
        }
        else if (startIndex == 1 && appendedCount >= 2)
        {
            _xSpacing = IsEvenlySpaced ? spacing : _xSpacing;
        }

        if (startIndex > 0)
        {
            // Checks the gap between the old last point and the first appended point, which the
            // batch check above never sees.
            UpdateSpacingAt(xList, startIndex, tolerance);
        }
        if (startIndex == 0)
        {
            // The step is adopted only when the series was empty before this append; otherwise the
            // join check above has already set it.
            _xSpacing = IsEvenlySpaced ? spacing : _xSpacing;
        }

        UpdateYValueFlags(yValues, startIndex, appendedCount);
    }

    public override void OnInsert(ISciList<byte> xValues, ISciList<float> yValues, int indexWhereInserted, int insertedCount, bool acceptsUnsortedData)
    {
        UpdateOnInsert(xValues, yValues, indexWhereInserted, insertedCount);
        if (!acceptsUnsortedData && !IsSortedAscending)
        {
            throw new InvalidOperationException(StringResources.GetString(167872));
        }
    }

    private void UpdateOnInsert(ISciList<byte> xValues, ISciList<float> yValues, int index, int insertedCount)
    {
        IList<byte> xList = xValues;
        int lastIndex = index + insertedCount - 1;

        if (IsSortedAscending)
        {
            bool isSorted = insertedCount == 1 || xValues.IsSortedAscending(index, insertedCount);
            // Both seams are checked: the first inserted value against its left neighbour and the
            // last inserted value against its right neighbour, when those exist.
            IsSortedAscending = isSorted
                && (index == 0 || xList[index] >= xList[index - 1])
                && (lastIndex >= xList.Count - 1 || xList[lastIndex] <= xList[lastIndex + 1]);
        }

        double spacing = 1.0;
        double tolerance = _xSpacing * RelativeSpacingTolerance;
        bool evenlySpaced = insertedCount == 1 || xValues.IsEvenlySpaced(index, insertedCount, tolerance, out spacing);
        if (insertedCount > 1)
        {
            MinXSpacing = spacing < MinXSpacing ? spacing : MinXSpacing;
        }
        if (!evenlySpaced)
        {
            IsEvenlySpaced = false;
        }
        if (xList.Count > insertedCount && insertedCount >= 2 && Math.Abs(_xSpacing - spacing) > tolerance)
        {
            IsEvenlySpaced = false;
        }

        if (index > 0)
        {
            UpdateSpacingAt(xList, index, tolerance);
        }
        // Inserting in the middle creates a second seam on the right that also needs its gap
        // checked.
        if (lastIndex < xList.Count - 1)
        {
            UpdateSpacingAt(xList, lastIndex + 1, tolerance);
        }
        if (index == 0 && lastIndex >= xList.Count - 1)
        {
            _xSpacing = IsEvenlySpaced ? spacing : _xSpacing;
        }

        UpdateYValueFlags(yValues, index, insertedCount);
    }

    private void UpdateSpacingAt(IList<byte> xList, int index, double tolerance)
    {
        double previousX = ToDouble(xList[index - 1]);
        double spacing = ToDouble(xList[index]) - previousX;
        // With only two points there is no earlier step to compare against, so the single gap is
        // accepted unless it is zero.
        if (xList.Count > 2)
        {
            if (Math.Abs(spacing - _xSpacing) > tolerance)
            {
                IsEvenlySpaced = false;
            }
        }
        else if (spacing == 0.0)
        {
            IsEvenlySpaced = false;
        }
        _xSpacing = IsEvenlySpaced ? spacing : _xSpacing;
        // Zero gaps from repeated X values are never taken as the minimum spacing.
        MinXSpacing = spacing < MinXSpacing && spacing != 0.0 ? spacing : MinXSpacing;
    }

    private void UpdateYValueFlags(ISciList<float> yValues, int index, int count)
    {
        // FIFO series overwrite old values, so a flag that was set may need clearing; that needs
        // the full-rescan path rather than the add-only path.
        if (_isFifo)
        {
            UpdateYValueFlagsOnUpdate(yValues, index, count);
            return;
        }

        // While neither flag is set, one combined scan of the new range sets both at once.
        if (!DataContainsNaN && !DataContainsBoundaryValues)
        {
            RangeFlags flags = ValueScanner.ScanFlags<float>(yValues.ItemsArray, index, count);
            DataContainsNaN = flags.ContainsNaN;
            DataContainsBoundaryValues = flags.ContainsBoundaryValues;
            return;
        }

        // A flag that is already set stays set here, because appending or inserting cannot remove
        // existing NaN or boundary values.
        if (!DataContainsNaN)
        {
            DataContainsNaN = yValues.ContainsNaN(index, count);
        }
        if (!DataContainsBoundaryValues)
        {
            DataContainsBoundaryValues = yValues.ContainsBoundaryValues(index, count);
        }
    }

    public override void OnUpdate(ISciList<float> yValues, int indexWhereUpdated, int updatedCount, bool acceptsUnsortedData)
    {
        UpdateYValueFlagsOnUpdate(yValues, indexWhereUpdated, updatedCount);
    }

    private void UpdateYValueFlagsOnUpdate(ISciList<float> yValues, int index, int count)
    {
        IList<float> yList = yValues;

        // When both flags are set, one full scan can clear either flag if the updated values
        // removed the last occurrence.
        if (DataContainsNaN && DataContainsBoundaryValues)
        {
            RangeFlags allFlags = ValueScanner.ScanFlags<float>(yValues.ItemsArray, 0, yList.Count);
            DataContainsNaN = allFlags.ContainsNaN;
            DataContainsBoundaryValues = allFlags.ContainsBoundaryValues;
            return;
        }

        if (!DataContainsNaN && !DataContainsBoundaryValues)
        {
            RangeFlags rangeFlags = ValueScanner.ScanFlags<float>(yValues.ItemsArray, index, count);
            DataContainsNaN = rangeFlags.ContainsNaN;
            DataContainsBoundaryValues = rangeFlags.ContainsBoundaryValues;
            return;
        }

        // A set flag needs a full rescan to be cleared; a clear flag only needs the updated range
        // checked to become set.
        DataContainsNaN = DataContainsNaN
            ? yValues.ContainsNaN(0, yList.Count)
            : yValues.ContainsNaN(index, count);

        DataContainsBoundaryValues = DataContainsBoundaryValues
            ? yValues.ContainsBoundaryValues(0, yList.Count)
            : yValues.ContainsBoundaryValues(index, count);
    }

    public override void OnRemove(ISciList<byte> xValues, ISciList<float> yValues, bool acceptsUnsortedData)
    {
        UpdateOnRemove(xValues, yValues);
        if (!acceptsUnsortedData && !IsSortedAscending)
        {
            throw new InvalidOperationException(StringResources.GetString(167338));
        }
    }

    private void UpdateOnRemove(ISciList<byte> xValues, ISciList<float> yValues)
    {
        IList<byte> xList = xValues;
        IList<float> yList = yValues;

        double spacing;
        double tolerance = _xSpacing * RelativeSpacingTolerance;
        // After a removal the spacing is recomputed over the whole series rather than patched
        // incrementally, and so is sortedness.
        DataIsEvenlySpaced = xValues.IsEvenlySpaced(0, xList.Count, tolerance, out spacing);
        _xSpacing = DataIsEvenlySpaced ? spacing : _xSpacing;
        RecomputeSortedAscending(xValues);
        MinXSpacing = spacing;

        if (DataContainsNaN && DataContainsBoundaryValues)
        {
            RangeFlags flags = ValueScanner.ScanFlags<float>(yValues.ItemsArray, 0, yList.Count);
            DataContainsNaN = flags.ContainsNaN;
            DataContainsBoundaryValues = flags.ContainsBoundaryValues;
            return;
        }

        // Only the flag that is currently set is rescanned; a clear flag cannot become set by
        // removing values.
        if (DataContainsNaN)
        {
            DataContainsNaN = yValues.ContainsNaN(0, yList.Count);
            return;
        }

        if (DataContainsBoundaryValues)
        {
            DataContainsBoundaryValues = yValues.ContainsBoundaryValues(0, yList.Count);
        }
    }

    public override void Clear()
    {
        base.Clear();
        // Restores the constructor defaults so the next first append can establish a fresh step
        // and minimum.
        _xSpacing = 1.0;
        MinXSpacing = double.MaxValue;
    }

    private static double ToDouble(byte value)
    {
        return value;
    }
}
