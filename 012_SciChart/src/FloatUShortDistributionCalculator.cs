using System;
using System.Collections.Generic;
using SciChart.Charting.Model.DataSeries;
using SciChart.Data.Model;

/// <summary>
/// Keeps horizontal layout (ascending order, even spacing, smallest gap) and vertical NaN/boundary
/// flags current as float X / ushort Y points change, updating only from the changed range where
/// possible.
/// </summary>
internal sealed class FloatUShortDistributionCalculator : BaseDataDistributionCalculator<float, ushort>
{
    private const double RelativeErrorAllowance = 0.000125;

    private bool m_isDoubleData;

    private double _xSpacing = 1.0;

    public bool IsAscending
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

    public bool HasEvenSpacing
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

    internal double XSpacing
    {
        get
        {
            return _xSpacing;
        }
    }

    public FloatUShortDistributionCalculator(bool isDoubleData)
    {
        IsAscending = true;
        HasEvenSpacing = true;
        // MaxValue means no gap seen yet, so the first real gap always replaces it.
        MinXSpacing = double.MaxValue;
        m_isDoubleData = isDoubleData;
    }

    public override void OnAppend(ISciList<float> xValues, ISciList<ushort> yValues, int appendedCount, bool acceptsUnsortedData)
    {
        CheckAndUpdateDistributionParams(xValues, yValues, appendedCount);
        if (!acceptsUnsortedData && !DataIsSortedAscending)
        {
            throw new InvalidOperationException(StringResources.GetString(78124));
        }
    }

    private void CheckAndUpdateDistributionParams(ISciList<float> xSeries, ISciList<ushort> ySeries, int appendedCount)
    {
        IList<float> xList = xSeries;
        int count = xList.Count;
        int startIndex = count - appendedCount;

        if (IsAscending)
        {
            // A single appended point is trivially sorted on its own; only its join with the
            // previous last point can break the order.
            bool appendedSorted = appendedCount == 1 || xSeries.IsSortedAscending(startIndex, appendedCount);
            bool joinSorted = count <= 1 || startIndex <= 0 || xList[startIndex] >= xList[startIndex - 1];
            IsAscending = appendedSorted & joinSorted;
        }

        double spacing = 1.0;
        // The tolerance scales with the current spacing, so with a spacing of 2.0 two gaps count
        // as equal when they differ by at most 0.00025.
        double tolerance = _xSpacing * RelativeErrorAllowance;
        bool evenlySpaced = appendedCount == 1 || xSeries.IsEvenlySpaced(startIndex, appendedCount, tolerance, out spacing);
        if (appendedCount > 1)
        {
            // Single-point batches leave spacing at 1.0, which is not a measured gap, so it must
            // not lower the minimum.
            MinXSpacing = ((spacing < MinXSpacing) ? spacing : MinXSpacing);
        }
        if (!evenlySpaced)
        {
            HasEvenSpacing = false;
        }
        // A single earlier point gives no spacing yet, so an even block sets it.
        if (startIndex == 1 && appendedCount >= 2 && evenlySpaced)
        {
            _xSpacing = spacing;
        }

        // A batch that is evenly spaced within itself but at a different step from the existing
        // data makes the whole series uneven, e.g. existing step 1.0 and appended step 2.0.
        if (count > appendedCount && appendedCount >= 2 && Math.Abs(_xSpacing - spacing) > tolerance)
        {
            HasEvenSpacing = false;
        }
        if (startIndex > 0)
        {
            double previous = ConvertToDouble(xList[startIndex - 1]);
            double joinSpacing = ConvertToDouble(xList[startIndex]) - previous;
            // With only two points there is no established step to compare against, so only a zero
            // gap (duplicate X) clears even spacing.
            if (xList.Count <= 2)
            {
                if (joinSpacing == 0.0)
                {
                    HasEvenSpacing = false;
                }
            }
            else if (Math.Abs(joinSpacing - _xSpacing) > tolerance)
            {
                HasEvenSpacing = false;
            }
            // While the series is still even, the join gap becomes the reference step for the next
            // append or insert.
            _xSpacing = (HasEvenSpacing ? joinSpacing : _xSpacing);
            // Zero gaps from duplicate X values are kept out of the minimum spacing.
            MinXSpacing = ((joinSpacing < MinXSpacing && joinSpacing != 0.0) ? joinSpacing : MinXSpacing);
        }
        // When the append filled an empty series, the batch's own step becomes the reference,
        // provided it was even.
        if (startIndex == 0)
        {
            _xSpacing = (HasEvenSpacing ? spacing : _xSpacing);
        }
        CheckOrUpdateValuesFlags(ySeries, startIndex, appendedCount);
    }

    public override void OnInsert(ISciList<float> xValues, ISciList<ushort> yValues, int indexWhereInserted, int insertedCount, bool acceptsUnsortedData)
    {
        CheckAndUpdateDistributionParams(xValues, yValues, indexWhereInserted, insertedCount);
        if (!acceptsUnsortedData && !IsAscending)
        {
            throw new InvalidOperationException(StringResources.GetString(79638));
        }
    }

    private void CheckAndUpdateDistributionParams(ISciList<float> xSeries, ISciList<ushort> ySeries, int indexWhereInserted, int insertedCount)
    {
        IList<float> xList = xSeries;
        int lastIndex = indexWhereInserted + insertedCount - 1;

        if (IsAscending)
        {
            bool insertedSorted = insertedCount == 1 || xSeries.IsSortedAscending(indexWhereInserted, insertedCount);
            bool startSorted = indexWhereInserted == 0 || xList[indexWhereInserted] >= xList[indexWhereInserted - 1];
            // An insert can break the order at its start or at its end, so both neighbouring joins
            // are checked when a following point exists.
            bool endSorted = lastIndex >= xList.Count - 1 || xList[lastIndex] <= xList[lastIndex + 1];
            IsAscending = insertedSorted && startSorted && endSorted;
        }

        double spacing = 1.0;
        double tolerance = _xSpacing * RelativeErrorAllowance;
        bool evenlySpaced = insertedCount == 1 || xSeries.IsEvenlySpaced(indexWhereInserted, insertedCount, tolerance, out spacing);
        if (insertedCount > 1)
        {
            MinXSpacing = ((spacing < MinXSpacing) ? spacing : MinXSpacing);
        }
        if (!evenlySpaced)
        {
            HasEvenSpacing = false;
        }
        if (xList.Count > insertedCount && insertedCount >= 2 && Math.Abs(_xSpacing - spacing) > tolerance)
        {
            HasEvenSpacing = false;
        }
        if (indexWhereInserted > 0)
        {
            double previous = ConvertToDouble(xList[indexWhereInserted - 1]);
            double startSpacing = ConvertToDouble(xList[indexWhereInserted]) - previous;
            if (xList.Count <= 2)
            {
                if (startSpacing == 0.0)
                {
                    HasEvenSpacing = false;
                }
            }
            else if (Math.Abs(startSpacing - _xSpacing) > tolerance)
            {
                HasEvenSpacing = false;
            }
            _xSpacing = (HasEvenSpacing ? startSpacing : _xSpacing);
            MinXSpacing = ((startSpacing < MinXSpacing && startSpacing != 0.0) ? startSpacing : MinXSpacing);
        }
        // Inserting before existing points creates a second join, to the following point, which
        // must also match the step.
        if (lastIndex < xList.Count - 1)
        {
            double last = ConvertToDouble(xList[lastIndex]);
            double endSpacing = ConvertToDouble(xList[lastIndex + 1]) - last;
            if (xList.Count <= 2)
            {
                if (endSpacing == 0.0)
                {
                    HasEvenSpacing = false;
                }
            }
            else if (Math.Abs(endSpacing - _xSpacing) > tolerance)
            {
                HasEvenSpacing = false;
            }
            _xSpacing = (HasEvenSpacing ? endSpacing : _xSpacing);
            MinXSpacing = ((endSpacing < MinXSpacing && endSpacing != 0.0) ? endSpacing : MinXSpacing);
        }
        // The batch's own step is adopted only when the insert covers the whole series, with no
        // neighbours to compare with.
        if (indexWhereInserted == 0 && lastIndex >= xList.Count - 1)
        {
            _xSpacing = (HasEvenSpacing ? spacing : _xSpacing);
        }
        CheckOrUpdateValuesFlags(ySeries, indexWhereInserted, insertedCount);
    }

    private void CheckOrUpdateValuesFlags(ISciList<ushort> yComputedDataValues, int startIndex, int count)
    {
        // For double data every update goes through the full rescan rules of UpdateValuesFlags.
        if (m_isDoubleData)
        {
            UpdateValuesFlags(yComputedDataValues, startIndex, count);
            return;
        }
        // When neither flag is set yet, one combined scan of just the new range sets both.
        if (!DataContainsNaN && !DataContainsBoundaryValues)
        {
            RangeFlags rangeFlags = ValueScanner.ScanFlags<ushort>(yComputedDataValues.ItemsArray, startIndex, count);
            DataContainsNaN = rangeFlags.ContainsNaN;
            DataContainsBoundaryValues = rangeFlags.ContainsBoundaryValues;
            return;
        }
        // A flag that is already set stays set, because adding points cannot remove an existing
        // NaN or boundary value; only unset flags are checked on the new range.
        if (!DataContainsNaN)
        {
            DataContainsNaN = yComputedDataValues.ContainsNaN(startIndex, count);
        }
        if (!DataContainsBoundaryValues)
        {
            DataContainsBoundaryValues = yComputedDataValues.ContainsBoundaryValues(startIndex, count);
        }
    }

    public override void OnUpdate(ISciList<ushort> yValues, int indexWhereUpdated, int updatedCount, bool acceptsUnsortedData)
    {
        UpdateValuesFlags(yValues, indexWhereUpdated, updatedCount);
    }

    private void UpdateValuesFlags(ISciList<ushort> yComputedDataValues, int startIndex, int count)
    {
        IList<ushort> yList = yComputedDataValues;
        // Overwritten values may have been the only NaN or boundary values, so a flag that is set
        // can only be confirmed by rescanning the whole series.
        if (DataContainsNaN && DataContainsBoundaryValues)
        {
            RangeFlags allFlags = ValueScanner.ScanFlags<ushort>(yComputedDataValues.ItemsArray, 0, yList.Count);
            DataContainsNaN = allFlags.ContainsNaN;
            DataContainsBoundaryValues = allFlags.ContainsBoundaryValues;
            return;
        }
        if (!DataContainsNaN && !DataContainsBoundaryValues)
        {
            RangeFlags rangeFlags = ValueScanner.ScanFlags<ushort>(yComputedDataValues.ItemsArray, startIndex, count);
            DataContainsNaN = rangeFlags.ContainsNaN;
            DataContainsBoundaryValues = rangeFlags.ContainsBoundaryValues;
            return;
        }
        // A set flag is rechecked over the whole series, while an unset flag only needs the
        // updated range.
        DataContainsNaN = DataContainsNaN
            ? yComputedDataValues.ContainsNaN(0, yList.Count)
            : yComputedDataValues.ContainsNaN(startIndex, count);
        DataContainsBoundaryValues = DataContainsBoundaryValues
            ? yComputedDataValues.ContainsBoundaryValues(0, yList.Count)
            : yComputedDataValues.ContainsBoundaryValues(startIndex, count);
    }

    public override void OnRemove(ISciList<float> xValues, ISciList<ushort> yValues, bool acceptsUnsortedData)
    {
        CheckAndUpdateValuesFlags(xValues, yValues);
        if (!acceptsUnsortedData && !IsAscending)
        {
            throw new InvalidOperationException(StringResources.GetString(79352));
        }
    }

    private void CheckAndUpdateValuesFlags(ISciList<float> xSeries, ISciList<ushort> ySeries)
    {
        IList<float> xList = xSeries;
        IList<ushort> yList = ySeries;
        double spacing;
        double tolerance = _xSpacing * RelativeErrorAllowance;
        // After a removal, spacing is recomputed over the whole series because the removed points
        // may have been the only irregular gaps.
        DataIsEvenlySpaced = xSeries.IsEvenlySpaced(0, xList.Count, tolerance, out spacing);
        _xSpacing = DataIsEvenlySpaced ? spacing : _xSpacing;
        RecomputeSortedAscending(xSeries);
        MinXSpacing = spacing;
        if (DataContainsNaN && DataContainsBoundaryValues)
        {
            RangeFlags rangeFlags = ValueScanner.ScanFlags<ushort>(ySeries.ItemsArray, 0, yList.Count);
            DataContainsNaN = rangeFlags.ContainsNaN;
            DataContainsBoundaryValues = rangeFlags.ContainsBoundaryValues;
            return;
        }
        // Removal cannot add NaN or boundary values, so only flags that are already set need
        // rechecking.
        if (DataContainsNaN)
        {
            DataContainsNaN = ySeries.ContainsNaN(0, yList.Count);
            return;
        }
        if (DataContainsBoundaryValues)
        {
            DataContainsBoundaryValues = ySeries.ContainsBoundaryValues(0, yList.Count);
        }
    }

    /// <summary>
    /// Resets the spacing reference and the minimum gap to their empty-series starting values along
    /// with the base state.
    /// </summary>
    public override void Clear()
    {
        base.Clear();
        _xSpacing = 1.0;
        MinXSpacing = double.MaxValue;
    }

    private static double ConvertToDouble(float value)
    {
        return value;
    }
}
