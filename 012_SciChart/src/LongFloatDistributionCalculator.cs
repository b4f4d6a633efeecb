using System;
using System.Windows;
using SciChart.Data.Model;
using SciChart.Charting.Model.DataSeries;
using SciChart.Charting.ViewportManagers;
using SciChart.Core;
using SciChart.Core.Utility;
using SciChart.Drawing.HighSpeedRasterizer;

/// <summary>
/// Defines a calculator object which can determine the <see cref="IsDataSorted"/> and <see cref="IsSpacingUniform"/> for 
/// an <see cref="IDataSeries"/> when the XValues type is <see cref="long"/>
/// </summary>
internal sealed class LongFloatDistributionCalculator : BaseDataDistributionCalculator<long, float>
{
    private const double _cDdtError = 0.000125;

    private bool _forceConversion;
    private double _xSpacing = 1;

    public LongFloatDistributionCalculator(bool forceConversion)
    {
        IsDataSorted = true;
        IsSpacingUniform = true;
        MinXSpacing = double.MaxValue;

        _forceConversion = forceConversion;
    }

    public bool IsDataSorted
    {
        get { return base.DataIsSortedAscending; }
        set { base.DataIsSortedAscending = value; }
    }

    public bool IsSpacingUniform
    {
        get { return base.DataIsEvenlySpaced; }
        set { base.DataIsEvenlySpaced = value; }
    }

    internal double CurrentSpacing
    {
        get { return _xSpacing; }
    }

    ///<inheritdoc/>
    public override void OnAppend(ISciList<long> xValues, ISciList<float> yValues, int appendedCount, bool acceptsUnsortedData)
    {
        UpdateOnAppend(xValues, yValues, appendedCount);

        // Sorting state is updated before the check, so the calculator already holds the unsorted
        // state when the exception is thrown.
        if (!acceptsUnsortedData && !DataIsSortedAscending)
            throw new InvalidOperationException(StringResources.GetString(101430));
    }

    private void UpdateOnAppend(ISciList<long> xValues, ISciList<float> yValues, int appendedCount)
    {
        double newXSpacing = 0;

        var count = xValues.Count;
        var indexWhereAppended = count - appendedCount;

        // Determine if list was sorted and evenly spaced
        IsDataSorted = IsDataSorted && (appendedCount == 1 || xValues.IsSortedAscending(indexWhereAppended, appendedCount)) && (count <= 1 || indexWhereAppended <= 0 || xValues[indexWhereAppended] >= xValues[indexWhereAppended - 1]);
        double attSpacing = 1;
        // The evenness tolerance scales with the current spacing: a spacing of 10 allows a
        // deviation of 0.00125, so large steps are not judged uneven by rounding alone.
        var attSpanError = CurrentSpacing * _cDdtError;
        var evenlySpaced = appendedCount == 1 || xValues.IsEvenlySpaced(indexWhereAppended, appendedCount, attSpanError, out attSpacing);

        if (appendedCount > 1)
            MinXSpacing = attSpacing < MinXSpacing ? attSpacing : MinXSpacing;

        if (!evenlySpaced)
            IsSpacingUniform = false;

        // A single earlier point gives no spacing yet, so an even block sets it.
        if (indexWhereAppended == 1 && appendedCount >= 2 && evenlySpaced)
        {
            _xSpacing = attSpacing;
        }

        // A multi-point block whose own step differs from the step already recorded makes the
        // whole series uneven, even if the block itself is evenly spaced.
        if (count > appendedCount && appendedCount >= 2 && Math.Abs(CurrentSpacing - attSpacing) > attSpanError)
        {
            IsSpacingUniform = false;
        }

        // The gap between the last existing point and the first appended point must also match the
        // recorded step, or the join breaks uniform spacing.
        if (indexWhereAppended > 0)
        {
            var currentValue = ToDouble(xValues[indexWhereAppended - 1]);
            newXSpacing = ToDouble(xValues[indexWhereAppended]) - currentValue;

            // With only two points there is no earlier step to compare against, so only a zero gap
            // (duplicate x) counts as uneven.
            if (xValues.Count > 2)
            {
                if (Math.Abs(newXSpacing - CurrentSpacing) > attSpanError)
                {
                    IsSpacingUniform = false;
                }
            }
            else if (newXSpacing == 0)
            {
                IsSpacingUniform = false;
            }

            // Take the highest/lowest spacing appropriately
            if (IsSpacingUniform)
                _xSpacing = newXSpacing;

            // A zero gap from duplicate x values is never taken as the minimum spacing.
            if (newXSpacing < MinXSpacing && newXSpacing != 0)
                MinXSpacing = newXSpacing;
        }

        // When the list was empty before this append, the block's own step becomes the recorded
        // step.
        if (indexWhereAppended == 0)
        {
            // Take the highest/lowest span appropriately
            if (IsSpacingUniform)
                _xSpacing = attSpacing;
        }

        UpdateHasNaNsAndBoundaryValues(yValues, indexWhereAppended, appendedCount);
    }

    /// <inheritdoc/>
    public override void OnInsert(ISciList<long> xValues, ISciList<float> yValues, int indexWhereInserted, int insertedCount, bool acceptsUnsortedData)
    {
        UpdateOnInsert(xValues, yValues, indexWhereInserted, insertedCount);

        // Is it possible to insert unsorted data?
        if (!acceptsUnsortedData && !IsDataSorted)
            throw new InvalidOperationException(StringResources.GetString(102936));
    }

    private void UpdateOnInsert(ISciList<long> xValues, ISciList<float> yValues, int insertIndex, int insertCount)
    {
        double newXSpacing = 0;
        double lastXSpacing = 0;
        var maxIndex = insertIndex + insertCount - 1;

        // If there is any data preceding this position, then check the preceding sorted data
        // in case the inserted value breaks the sorted order.
        if (IsDataSorted)
        {
            // Determine if the order has been broken by the value to insert
            IsDataSorted = (insertCount == 1 || xValues.IsSortedAscending(insertIndex, insertCount)) && (insertIndex == 0 || xValues[insertIndex] >= xValues[insertIndex - 1]);

            // if the inserted data don't break the order of our data then
            // check sorting with the other half of data
            if (IsDataSorted == true)
            {
                // The point after the inserted block must not be smaller than the block's last
                // value, otherwise the order is broken on the right side.
                if (maxIndex < xValues.Count - 1 && xValues[maxIndex] > xValues[maxIndex + 1])
                    IsDataSorted = false;
            }
        }

        double attSpacing = 1;
        var attSpanError = CurrentSpacing * _cDdtError;
        var evenlySpaced = insertCount == 1 || xValues.IsEvenlySpaced(insertIndex, insertCount, attSpanError, out attSpacing);

        if (insertCount > 1)
            MinXSpacing = attSpacing < MinXSpacing ? attSpacing : MinXSpacing;

        if (!evenlySpaced)
            IsSpacingUniform = false;

        if (xValues.Count > insertCount && insertCount >= 2 && Math.Abs(CurrentSpacing - attSpacing) > attSpanError)
        {
            IsSpacingUniform = false;
        }

        if (insertIndex > 0)
        {
            var currentValue = ToDouble(xValues[insertIndex - 1]);
            newXSpacing = ToDouble(xValues[insertIndex]) - currentValue;

            if (xValues.Count > 2)
            {
                if (Math.Abs(newXSpacing - CurrentSpacing) > attSpanError)
                {
                    IsSpacingUniform = false;
                }
            }
            else if (newXSpacing == 0)
            {
                IsSpacingUniform = false;
            }

            // Take the highest/lowest span appropriately
            if (IsSpacingUniform)
                _xSpacing = newXSpacing;

            if (newXSpacing < MinXSpacing && newXSpacing != 0)
                MinXSpacing = newXSpacing;
        }

        // Inserting in the middle creates a second join, after the block, that must also match the
        // recorded step.
        if (maxIndex < xValues.Count - 1)
        {
            var currentValue = ToDouble(xValues[maxIndex]);
            lastXSpacing = ToDouble(xValues[maxIndex + 1]) - currentValue;

            if (xValues.Count > 2)
            {
                if (Math.Abs(lastXSpacing - CurrentSpacing) > attSpanError)
                {
                    IsSpacingUniform = false;
                }
            }
            else if (lastXSpacing == 0)
            {
                IsSpacingUniform = false;
            }

            // Take the highest/lowest span appropriately
            if (IsSpacingUniform)
                _xSpacing = lastXSpacing;

            if (lastXSpacing < MinXSpacing && lastXSpacing != 0)
                MinXSpacing = lastXSpacing;
        }

        // Only when the insert covers the whole list, with no neighbour on either side, is the
        // block's own step used.
        if (insertIndex == 0 && maxIndex >= xValues.Count - 1)
        {
            // Take the highest/lowest span appropriately
            if (IsSpacingUniform)
                _xSpacing = attSpacing;
        }

        UpdateHasNaNsAndBoundaryValues(yValues, insertIndex, insertCount);
    }

    private void UpdateHasNaNsAndBoundaryValues(ISciList<float> yValues, int indexWhereUpdated, int updatedCount)
    {
        // With forced conversion the flags are recomputed instead of only being set, so a flag
        // already true can be cleared.
        if (_forceConversion)
        {
            RecalculateNaNsAndBoundaryValues(yValues, indexWhereUpdated, updatedCount);
            return;
        }

        // While neither flag is set, one combined scan of just the new range finds both, avoiding
        // two separate passes.
        if (!DataContainsNaN && !DataContainsBoundaryValues)
        {
            var result = ValueScanner.ScanFlags<float>(yValues.ItemsArray, indexWhereUpdated, updatedCount);
            DataContainsNaN = result.ContainsNaN;
            DataContainsBoundaryValues = result.ContainsBoundaryValues;
            return;
        }

        // A flag that is already true stays true on append or insert, since existing values are
        // untouched; only a false flag needs the new range checked.
        if (!DataContainsNaN)
        {
            DataContainsNaN = yValues.ContainsNaN(indexWhereUpdated, updatedCount);
        }
        if (!DataContainsBoundaryValues)
        {
            DataContainsBoundaryValues = yValues.ContainsBoundaryValues(indexWhereUpdated, updatedCount);
        }
    }

    /// <inheritdoc/>
    public override void OnUpdate(ISciList<float> yValues, int indexWhereUpdated, int updatedCount, bool acceptsUnsortedData)
    {
        RecalculateNaNsAndBoundaryValues(yValues, indexWhereUpdated, updatedCount);
    }

    /// <summary>
    /// A flag already true may have been caused by the overwritten values, so it needs a full scan
    /// to be cleared; a false flag only needs the changed range.
    /// </summary>
    private void RecalculateNaNsAndBoundaryValues(ISciList<float> yValues, int indexWhereUpdated, int updatedCount)
    {
        // Both flags set: one combined scan over the whole list re-derives both.
        if (DataContainsNaN && DataContainsBoundaryValues)
        {
            var counters = ValueScanner.ScanFlags<float>(yValues.ItemsArray, 0, yValues.Count);
            DataContainsNaN = counters.ContainsNaN;
            DataContainsBoundaryValues = counters.ContainsBoundaryValues;
            return;
        }

        if (!DataContainsNaN && !DataContainsBoundaryValues)
        {
            var counters = ValueScanner.ScanFlags<float>(yValues.ItemsArray, indexWhereUpdated, updatedCount);
            DataContainsNaN = counters.ContainsNaN;
            DataContainsBoundaryValues = counters.ContainsBoundaryValues;
            return;
        }

        // A true flag is rechecked over the whole list; a false one only over the updated range.
        DataContainsNaN = DataContainsNaN
            ? yValues.ContainsNaN(0, yValues.Count)
            : yValues.ContainsNaN(indexWhereUpdated, updatedCount);

        DataContainsBoundaryValues = DataContainsBoundaryValues
            ? yValues.ContainsBoundaryValues(0, yValues.Count)
            : yValues.ContainsBoundaryValues(indexWhereUpdated, updatedCount);
    }

    /// <inheritdoc/>
    public override void OnRemove(ISciList<long> xValues, ISciList<float> yValues, bool acceptsUnsortedData)
    {
        UpdateOnRemove(xValues, yValues);

        if (!acceptsUnsortedData && !IsDataSorted)
            throw new InvalidOperationException(StringResources.GetString(102402));
    }

    private void UpdateOnRemove(ISciList<long> xValues, ISciList<float> yValues)
    {
        double attSpacing;
        var spacingError = CurrentSpacing * _cDdtError;

        // Removal can change spacing anywhere, so evenness and minimum spacing are recomputed over
        // the whole list, using the tolerance from the step held before removal.
        DataIsEvenlySpaced = xValues.IsEvenlySpaced(0, xValues.Count, spacingError, out attSpacing);
        _xSpacing = DataIsEvenlySpaced ? attSpacing : _xSpacing;
        RecomputeSortedAscending(xValues);
        MinXSpacing = attSpacing;

        // Removal can only clear flags, never set them, so only flags that are true are rescanned,
        // over the whole list.
        if (DataContainsNaN && DataContainsBoundaryValues)
        {
            var counters = ValueScanner.ScanFlags<float>(yValues.ItemsArray, 0, yValues.Count);
            DataContainsNaN = counters.ContainsNaN;
            DataContainsBoundaryValues = counters.ContainsBoundaryValues;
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
    /// Resets the <see cref="LongFloatDistributionCalculator"/> spacing state
    /// </summary>
    public override void Clear()
    {
        // The recorded step returns to 1 and the minimum to double.MaxValue so that the first real
        // gap found replaces it.
        base.Clear();
        _xSpacing = 1;
        MinXSpacing = double.MaxValue;
    }

    private static double ToDouble(long value)
    {
        return value;
    }
}
