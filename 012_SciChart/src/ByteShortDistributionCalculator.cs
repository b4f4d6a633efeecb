using SciChart.Charting.Model.DataSeries;
using SciChart.Data.Model;
using SciChart.Drawing.Extensions;
using System;

/// <summary>
/// Implements a <see cref="BaseDataDistributionCalculator{TX,TY}"/> that stores and calculates values for Byte X-data and Int16 Y-data
/// </summary>
internal sealed class ByteShortDistributionCalculator : BaseDataDistributionCalculator<byte, short>
{
    private const double FLOAT_RELATIVE_EPSILON = 0.000125;
    private readonly bool _isXAxisReverse;
    private double _xSpacing = 1;

    /// <summary>
    /// Initializes a new instance of the <see cref="ByteShortDistributionCalculator"/> class.
    /// </summary>
    /// <param name="isXAxisReverse">Flag indicating whether added values are checked for NaN and boundary values the same way as updated values</param>
    public ByteShortDistributionCalculator(bool isXAxisReverse)
    {
        IsAscendingSorted = true;
        IsEvenlySpacedData = true;
        MinXSpacing = double.MaxValue;
        _isXAxisReverse = isXAxisReverse;
    }

    /// <summary>
    /// A fast flag indicating whether the X data is sorted ascending
    /// </summary>
    public bool IsAscendingSorted { get { return DataIsSortedAscending; } set { DataIsSortedAscending = value; } }

    /// <summary>
    /// A fast flag indicating whether the X data is evenly spaced
    /// </summary>
    public bool IsEvenlySpacedData { get { return DataIsEvenlySpaced; } set { DataIsEvenlySpaced = value; } }

    internal double EvenSpacing => _xSpacing;


    #region TriggerDataChanged and TriggerCalculations

    /// <seealso cref="BaseDataDistributionCalculator{TX,TY}"/>
    public override void OnAppend(ISciList<byte> xValues, ISciList<short> yValues, int appendedCount, bool acceptsUnsortedData)
    {
        OnAppend(xValues, yValues, appendedCount);

        if (!acceptsUnsortedData && !IsAscendingSorted)
        {
            throw new InvalidOperationException(StringResources.GetString(223892));
        }
    }

    private void OnAppend(ISciList<byte> xValues, ISciList<short> yValues, int appendedCount)
    {
        var count = xValues.Count;
        var startIdx = count - appendedCount;

        // Calculate whether it is sorted ascending in the scope of appended data
        IsAscendingSorted = IsAscendingSorted && (appendedCount == 1 || xValues.IsSortedAscending(startIdx, appendedCount)) &&
                            (count <= 1 || startIdx <= 0 || xValues[startIdx] >= xValues[startIdx - 1]);
        var curStep = 1.0;
        // Spacing tolerance scales with the current even step: a step of 1 gives a tolerance of
        // 0.000125, so two steps that differ by more than that count as uneven.
        var minValue = _xSpacing * FLOAT_RELATIVE_EPSILON;
        var evenStep = appendedCount == 1 || xValues.IsEvenlySpaced(startIdx, appendedCount, minValue, out curStep);

        if (appendedCount > 1)
        {
            MinXSpacing = curStep < MinXSpacing ? curStep : MinXSpacing;
        }
        
        if (!evenStep)
        {
            IsEvenlySpacedData = false;
        }

        // A single earlier point gives no spacing yet, so an even block sets it.
        if (startIdx == 1 && appendedCount >= 2 && evenStep)
        {
            _xSpacing = curStep;
        }

        // Check weather current step is different 
        if (count > appendedCount && appendedCount >= 2 && Math.Abs(_xSpacing - curStep) > minValue) 
        {
            IsEvenlySpacedData = false;
        }

        if (startIdx > 0)
        {
            var prevXAsDouble = ToDouble(xValues[startIdx - 1]);

            // Check spacing with previous point
            var step = ToDouble(xValues[startIdx]) - prevXAsDouble;
            // With more than two points there is an established step to compare against. With only
            // two points, the gap just has to be non-zero.
            if (count > 2)
            {
                if (Math.Abs(step - _xSpacing) > minValue)
                {
                    IsEvenlySpacedData = false;
                }
            }
            else if (step == 0)
            {
                IsEvenlySpacedData = false;
            }

            // The step is recorded only while the data is still even, so after the first uneven
            // gap it stays at the last even step.
            _xSpacing = IsEvenlySpacedData ? step : _xSpacing;
            // A zero gap from a duplicate X is skipped, so MinXSpacing never drops to zero through
            // this path.
            MinXSpacing = (step < MinXSpacing && step != 0) ? step : MinXSpacing;
        }

        // Update even spacing
        if (startIdx == 0)
        {
            // The series starts at this block, so the block's own internal step becomes the even
            // step. For a single point it stays at 1.0.
            _xSpacing = IsEvenlySpacedData ? curStep : _xSpacing;
        }

        // This runs after the X checks and only looks at the new range of Y values.
        UpdateRange(yValues, startIdx, appendedCount);
    }

    /// <seealso cref="BaseDataDistributionCalculator{TX,TY}"/>
    public override void OnInsert(ISciList<byte> xValues, ISciList<short> yValues, int indexWhereInserted, int insertedCount, bool acceptsUnsortedData)
    {
        OnInsert(xValues, yValues, indexWhereInserted, insertedCount);

        if (!acceptsUnsortedData && !IsAscendingSorted)
        {
            throw new InvalidOperationException(StringResources.GetString(224126));
        }
    }

    private void OnInsert(ISciList<byte> xValues, ISciList<short> yValues, int indexWhereInserted, int insertedCount)
    {
        var lastIndex = indexWhereInserted + insertedCount - 1;

        // Calculate IsAscendingSorted in the scope of added data
        if (IsAscendingSorted)
        {
            // The inserted block must be sorted inside itself and must also fit between its left
            // and right neighbours. The right-neighbour check is skipped when the block reaches
            // the end of the list.
            IsAscendingSorted = (insertedCount == 1 || xValues.IsSortedAscending(indexWhereInserted, insertedCount)) && (indexWhereInserted == 0 || xValues[indexWhereInserted] >= xValues[indexWhereInserted - 1]) && (lastIndex >= xValues.Count - 1 || xValues[lastIndex] <= xValues[lastIndex + 1]);
        }

        // Compute spacing of points in added data
        var stepValue = 1.0;
        var minValue = _xSpacing * FLOAT_RELATIVE_EPSILON;
        var evenStep = insertedCount == 1 || xValues.IsEvenlySpaced(indexWhereInserted, insertedCount, minValue, out stepValue);
        if (insertedCount > 1)
        {
            MinXSpacing = stepValue < MinXSpacing ? stepValue : MinXSpacing;
        }
        if (!evenStep)
        {
            IsEvenlySpacedData = false;
        }

        // This is the same rule as for appends: an evenly spaced block whose step differs from the
        // stored step breaks even spacing.
        if (xValues.Count > insertedCount && insertedCount >= 2 && Math.Abs(_xSpacing - stepValue) > minValue) // Make sure current step is the same
        { 
            // special case: spacing of all points in input data can be the same but different with already added values. So IsEvenlySpacedData = false;
            IsEvenlySpacedData = false;
        }

        // Calculate step used to determine spacing and update IsEvenlySpacedData in the scope of added data
        // Check step between first point in added data and last point in already added data
        if (indexWhereInserted > 0)
        {
            var prevXAsDouble = ToDouble(xValues[indexWhereInserted - 1]);
            var step = ToDouble(xValues[indexWhereInserted]) - prevXAsDouble;
            if (xValues.Count > 2)
            {
                if (Math.Abs(step - _xSpacing) > minValue)
                {
                    IsEvenlySpacedData = false;
                }
            }
            else if (step == 0)
            {
                IsEvenlySpacedData = false;
            }

            _xSpacing = IsEvenlySpacedData ? step : _xSpacing;

            MinXSpacing = (step < MinXSpacing && step != 0) ? step : MinXSpacing;
        }

        // Check step between last point in added data and first point in already added data
        if (lastIndex < xValues.Count - 1)
        {
            var xAsDouble = ToDouble(xValues[lastIndex]);
            var step = ToDouble(xValues[lastIndex + 1]) - xAsDouble;
            if (xValues.Count > 2)
            {
                if (Math.Abs(step - _xSpacing) > minValue)
                {
                    IsEvenlySpacedData = false;
                }
            }
            else if (step == 0)
            {
                IsEvenlySpacedData = false;
            }

            // Whichever gap was checked last, and was still even, decides the stored step.
            _xSpacing = IsEvenlySpacedData ? step : _xSpacing;
            MinXSpacing = (step < MinXSpacing && step != 0) ? step : MinXSpacing;
        }

        // Update even spacing
        if (indexWhereInserted == 0 && lastIndex >= xValues.Count - 1)
        {
            _xSpacing = IsEvenlySpacedData ? stepValue : _xSpacing;
        }

        UpdateRange(yValues, indexWhereInserted, insertedCount);
    }

    private void UpdateRange(ISciList<short> yValues, int indexWhereInserted, int insertedCount)
    {
        // In reverse mode the new range is handled by the update logic, which may rescan the whole
        // Y list.
        if (_isXAxisReverse)
        {
            OnUpdate(yValues, indexWhereInserted, insertedCount);
            return;
        }

        // Neither flag is set yet, so one combined scan of just the new range fills in both.
        if (!DataContainsNaN && !DataContainsBoundaryValues)
        {
            var containsNanAndBoundaryValues = ValueScanner.ScanFlags<short>(yValues.ItemsArray, indexWhereInserted, insertedCount);
            DataContainsNaN = containsNanAndBoundaryValues.ContainsNaN;
            DataContainsBoundaryValues = containsNanAndBoundaryValues.ContainsBoundaryValues;
            return;
        }

        // Once a flag is set it stays set, because adding points cannot clear it. Only the flags
        // that are still false need a scan of the new range.
        if (!DataContainsNaN)
        {
            DataContainsNaN = yValues.ContainsNaN(indexWhereInserted, insertedCount);
        }

        if (!DataContainsBoundaryValues)
        {
            DataContainsBoundaryValues = yValues.ContainsBoundaryValues(indexWhereInserted, insertedCount);
        }
    }

    /// <seealso cref="BaseDataDistributionCalculator{TX,TY}"/>
    public override void OnUpdate(ISciList<short> yValues, int indexWhereUpdated, int updatedCount, bool acceptsUnsortedData)
    {
        OnUpdate(yValues, indexWhereUpdated, updatedCount);
    }

    private void OnUpdate(ISciList<short> yValues, int indexWhereUpdated, int updatedCount)
    {
        // Both flags are set, and an overwrite may have removed the only NaN or boundary value. So
        // the whole list is rescanned to clear them correctly.
        if (DataContainsNaN && DataContainsBoundaryValues)
        {
            var containsNanAndBoundaryValues = ValueScanner.ScanFlags<short>(yValues.ItemsArray, 0, yValues.Count);
            DataContainsNaN = containsNanAndBoundaryValues.ContainsNaN;
            DataContainsBoundaryValues = containsNanAndBoundaryValues.ContainsBoundaryValues;
            return;
        }

        // Neither flag is set, so only the overwritten range can have brought in such values.
        if (!DataContainsNaN && !DataContainsBoundaryValues)
        {
            var containsNanAndBoundaryValues = ValueScanner.ScanFlags<short>(yValues.ItemsArray, indexWhereUpdated, updatedCount);
            DataContainsNaN = containsNanAndBoundaryValues.ContainsNaN;
            DataContainsBoundaryValues = containsNanAndBoundaryValues.ContainsBoundaryValues;
            return;
        }

        // A flag that is set needs a full rescan to possibly clear it. A flag that is clear only
        // needs the updated range checked.
        DataContainsNaN = DataContainsNaN
            ? yValues.ContainsNaN(0, yValues.Count)
            : yValues.ContainsNaN(indexWhereUpdated, updatedCount);

        DataContainsBoundaryValues = DataContainsBoundaryValues
            ? yValues.ContainsBoundaryValues(0, yValues.Count)
            : yValues.ContainsBoundaryValues(indexWhereUpdated, updatedCount);
    }

    /// <seealso cref="BaseDataDistributionCalculator{TX,TY}"/>
    public override void OnRemove(ISciList<byte> xValues, ISciList<short> yValues, bool acceptsUnsortedData)
    {
        OnRemove(xValues, yValues);

        if (!acceptsUnsortedData && !IsAscendingSorted)
        {
            throw new InvalidOperationException(StringResources.GetString(223584));
        }
    }

    private void OnRemove(ISciList<byte> xValues, ISciList<short> yValues)
    {
        // Update even step flag
        var step = _xSpacing * FLOAT_RELATIVE_EPSILON;
        // After removal, the spacing and the smallest step are recomputed over the whole X list.
        // Unlike append and insert, MinXSpacing is taken straight from this scan, not as a running
        // minimum.
        DataIsEvenlySpaced = xValues.IsEvenlySpaced(0, xValues.Count, step, out var curStep);
        _xSpacing = DataIsEvenlySpaced ? curStep : _xSpacing;
        RecomputeSortedAscending(xValues);
        MinXSpacing = curStep;

        // Removing points can only clear flags, so only the flags that are currently set are
        // rescanned over the remaining data.
        if (DataContainsNaN && DataContainsBoundaryValues)
        {
            var containsNanAndBoundaryValues = ValueScanner.ScanFlags<short>(yValues.ItemsArray, 0, yValues.Count);
            DataContainsNaN = containsNanAndBoundaryValues.ContainsNaN;
            DataContainsBoundaryValues = containsNanAndBoundaryValues.ContainsBoundaryValues;
        }
        else if (DataContainsNaN)
        {
            DataContainsNaN = yValues.ContainsNaN(0, yValues.Count);
        }
        else if (DataContainsBoundaryValues)
        {
            DataContainsBoundaryValues = yValues.ContainsBoundaryValues(0, yValues.Count);
        }
    }

    /// <seealso cref="BaseDataDistributionCalculator{TX,TY}"/>
    public override void Clear()
    {
        base.Clear();
        // These go back to the starting values from the constructor. The sorted and evenly-spaced
        // flags are left to the base class Clear.
        _xSpacing = 1;
        MinXSpacing = double.MaxValue;
    }
    #endregion

    private static double ToDouble(byte value) { return value; }
}
