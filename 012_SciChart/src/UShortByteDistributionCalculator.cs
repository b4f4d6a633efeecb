using System;
using SciChart.Charting.Common;
using SciChart.Charting.Model.DataSeries;
using SciChart.Data.Model;
using Math = System.Math;

internal sealed class UShortByteDistributionCalculator : BaseDataDistributionCalculator<ushort, byte>
{
    private const double DefaultFrequencyToleranceFactor = 0.000125;

    private bool _fifoCapacityEnabled;
    private double _xStep = 1d;

    /// <summary>
    /// Starts as sorted and evenly spaced with no known spacing; the first data received narrows
    /// these.
    /// </summary>
    public UShortByteDistributionCalculator(bool fifoCapacityEnabled)
    {
        IsAscendingOrder = true;
        HasEvenSpacing = true;
        MinXSpacing = double.MaxValue;
        _fifoCapacityEnabled = fifoCapacityEnabled;
    }

    public bool IsAscendingOrder
    {
        get { return DataIsSortedAscending; }
        set { DataIsSortedAscending = value; }
    }

    public bool HasEvenSpacing
    {
        get { return DataIsEvenlySpaced; }
        set { DataIsEvenlySpaced = value; }
    }

    internal double SpacingReading
    {
        get { return _xStep; }
    }

    public override void OnAppend(ISciList<ushort> xValues, ISciList<byte> yValues, int appendedCount, bool acceptsUnsortedData)
    {
        CalculateMetadata(xValues, yValues, appendedCount);

        // Metadata is updated before the check, so the flags reflect the new data even when the
        // exception is thrown.
        if (!acceptsUnsortedData && !DataIsSortedAscending)
        {
            throw new InvalidOperationException(StringResources.GetString(177894));
        }
    }

    private void CalculateMetadata(ISciList<ushort> xValues, ISciList<byte> yValues, int appendedCount)
    {
        var itemCount = xValues.Count;
        var startIndex = itemCount - appendedCount;

        if (IsAscendingOrder)
        {
            bool appendedSorted = appendedCount == 1 || xValues.IsSortedAscending(startIndex, appendedCount);
            bool joinSorted = itemCount <= 1 || startIndex <= 0 || !(xValues[startIndex] < xValues[startIndex - 1]);
            IsAscendingOrder = appendedSorted & joinSorted;
        }

        double spacing = 1.0;
        // Tolerance scales with the last known step, e.g. a step of 8 allows a difference of 8 *
        // 0.000125 = 0.001 before spacing counts as uneven.
        double frequencyTolerance = _xStep * DefaultFrequencyToleranceFactor;
        bool evenlySpaced = appendedCount == 1 || xValues.IsEvenlySpaced(startIndex, appendedCount, frequencyTolerance, out spacing);

        if (appendedCount > 1) { MinXSpacing = spacing < MinXSpacing ? spacing : MinXSpacing; }
        if (!evenlySpaced) { HasEvenSpacing = false; }

        // A single earlier point records no step, so an even batch after it supplies the step.
        if (startIndex == 1 && appendedCount >= 2 && evenlySpaced) { _xStep = spacing; }

        // A multi-point batch appended to existing data must keep the step already recorded,
        // otherwise the whole series is uneven even when each part is even on its own.
        if (itemCount > appendedCount && appendedCount >= 2 && Math.Abs(_xStep - spacing) > frequencyTolerance)
        {
            HasEvenSpacing = false;
        }

        // Checks the gap across the join between old data and the first appended point, which
        // neither the batch scan nor the earlier state covers.
        if (startIndex > 0)
        {
            var previousXValue = GetXAsDouble(xValues[startIndex - 1]);
            double step = GetXAsDouble(xValues[startIndex]) - previousXValue;

            // With only two points there is no earlier step to compare against, so only a zero gap
            // (duplicate X) breaks even spacing.
            if (xValues.Count <= 2)
            {
                if (step == 0)
                {
                    HasEvenSpacing = false;
                }
            }
            else if (Math.Abs(step - _xStep) > frequencyTolerance)
            {
                HasEvenSpacing = false;
            }

            // The step is only adopted while spacing is still even; once uneven, the last good
            // step is kept as the basis for the tolerance.
            _xStep = HasEvenSpacing ? step : _xStep;
            // Zero gaps from duplicate X values are skipped so MinXSpacing stays a usable positive
            // spacing.
            MinXSpacing = (step < MinXSpacing && step != 0) ? step : MinXSpacing;
        }

        // When the appended batch is the whole series, its own spacing becomes the step.
        if (startIndex == 0)
        {
            _xStep = HasEvenSpacing ? spacing : _xStep;
        }

        UpdateNaNAndBoundaries(yValues, startIndex, appendedCount);
    }

    public override void OnInsert(ISciList<ushort> xValues, ISciList<byte> yValues, int indexWhereInserted, int insertedCount, bool acceptsUnsortedData)
    {
        CalculateMetadata(xValues, yValues, indexWhereInserted, insertedCount);

        if (!acceptsUnsortedData && !IsAscendingOrder)
        {
            throw new InvalidOperationException(StringResources.GetString(177352));
        }
    }

    private void CalculateMetadata(ISciList<ushort> xValues, ISciList<byte> yValues, int indexWhereInserted, int insertedCount)
    {
        var localEndIndex = indexWhereInserted + insertedCount - 1;

        if (IsAscendingOrder)
        {
            bool insertedSorted = insertedCount == 1 || xValues.IsSortedAscending(indexWhereInserted, insertedCount);
            // An insert stays sorted only if the block is sorted and fits between its left and
            // right neighbours.
            IsAscendingOrder = insertedSorted &&
                               (indexWhereInserted == 0 || xValues[indexWhereInserted] >= xValues[indexWhereInserted - 1]) &&
                               (localEndIndex >= xValues.Count - 1 || xValues[localEndIndex] <= xValues[localEndIndex + 1]);
        }

        double spacing = 1.0;
        double frequencyTolerance = _xStep * DefaultFrequencyToleranceFactor;
        bool evenlySpaced = insertedCount == 1 || xValues.IsEvenlySpaced(indexWhereInserted, insertedCount, frequencyTolerance, out spacing);

        if (insertedCount > 1) { MinXSpacing = spacing < MinXSpacing ? spacing : MinXSpacing; }
        if (!evenlySpaced) { HasEvenSpacing = false; }
        if (xValues.Count > insertedCount && insertedCount >= 2 && Math.Abs(_xStep - spacing) > frequencyTolerance)
        {
            HasEvenSpacing = false;
        }

        if (indexWhereInserted > 0)
        {
            var previousXValue = GetXAsDouble(xValues[indexWhereInserted - 1]);
            var step = GetXAsDouble(xValues[indexWhereInserted]) - previousXValue;

            if (xValues.Count <= 2)
            {
                if (step == 0)
                {
                    HasEvenSpacing = false;
                }
            }
            else if (Math.Abs(step - _xStep) > frequencyTolerance)
            {
                HasEvenSpacing = false;
            }

            _xStep = HasEvenSpacing ? step : _xStep;
            MinXSpacing = (step < MinXSpacing && step != 0) ? step : MinXSpacing;
        }

        // Checks the gap between the last inserted point and the point that followed it before the
        // insert.
        if (localEndIndex < xValues.Count - 1)
        {
            var lastInsertedXValue = GetXAsDouble(xValues[localEndIndex]);
            var step = GetXAsDouble(xValues[localEndIndex + 1]) - lastInsertedXValue;

            if (xValues.Count <= 2)
            {
                if (step == 0)
                {
                    HasEvenSpacing = false;
                }
            }
            else if (Math.Abs(step - _xStep) > frequencyTolerance)
            {
                HasEvenSpacing = false;
            }

            _xStep = HasEvenSpacing ? step : _xStep;
            MinXSpacing = (step < MinXSpacing && step != 0) ? step : MinXSpacing;
        }

        // Only an insert that replaces the whole series may take its spacing as the step outright.
        if (indexWhereInserted == 0 && localEndIndex >= xValues.Count - 1)
        {
            _xStep = HasEvenSpacing ? spacing : _xStep;
        }

        UpdateNaNAndBoundaries(yValues, indexWhereInserted, insertedCount);
    }

    private void UpdateNaNAndBoundaries(ISciList<byte> yValues, int updateStart, int count)
    {
        // With FIFO capacity old points are dropped, so flags may need clearing as well as
        // setting; a set flag cannot just stay set.
        if (_fifoCapacityEnabled)
        {
            RecalculateNaNAndBoundaries(yValues, updateStart, count);
            return;
        }

        // Flags only ever turn on here, so a flag already set needs no scan of the new range.
        if (!DataContainsNaN)
        {
            if (!DataContainsBoundaryValues)
            {
                // Both flags are still clear, so a single scan of the new range sets them
                var nanTuple = ValueScanner.ScanFlags<byte>(yValues.ItemsArray, updateStart, count);
                DataContainsNaN = nanTuple.ContainsNaN;
                DataContainsBoundaryValues = nanTuple.ContainsBoundaryValues;
                return;
            }

            DataContainsNaN = yValues.ContainsNaN(updateStart, count);
        }

        if (!DataContainsBoundaryValues)
        {
            DataContainsBoundaryValues = yValues.ContainsBoundaryValues(updateStart, count);
        }
    }

    public override void OnUpdate(ISciList<byte> yValues, int indexWhereUpdated, int updatedCount, bool acceptsUnsortedData)
    {
        RecalculateNaNAndBoundaries(yValues, indexWhereUpdated, updatedCount);
    }

    /// <summary>
    /// A set flag may have been caused by the overwritten values, so it is checked again over the
    /// whole series; a clear flag only needs the changed range.
    /// </summary>
    private void RecalculateNaNAndBoundaries(ISciList<byte> yValues, int indexWhereUpdated, int updatedCount)
    {
        // Both flags set: one combined full scan is cheaper than two separate ones.
        if (DataContainsNaN && DataContainsBoundaryValues)
        {
            var fullTuple = ValueScanner.ScanFlags<byte>(yValues.ItemsArray, 0, yValues.Count);
            DataContainsNaN = fullTuple.ContainsNaN;
            DataContainsBoundaryValues = fullTuple.ContainsBoundaryValues;
            return;
        }

        if (!DataContainsNaN && !DataContainsBoundaryValues)
        {
            var nanTuple = ValueScanner.ScanFlags<byte>(yValues.ItemsArray, indexWhereUpdated, updatedCount);
            DataContainsNaN = nanTuple.ContainsNaN;
            DataContainsBoundaryValues = nanTuple.ContainsBoundaryValues;
            return;
        }

        DataContainsNaN = DataContainsNaN
            ? yValues.ContainsNaN(0, yValues.Count)
            : yValues.ContainsNaN(indexWhereUpdated, updatedCount);

        DataContainsBoundaryValues = DataContainsBoundaryValues
            ? yValues.ContainsBoundaryValues(0, yValues.Count)
            : yValues.ContainsBoundaryValues(indexWhereUpdated, updatedCount);
    }

    public override void OnRemove(ISciList<ushort> xValues, ISciList<byte> yValues, bool acceptsUnsortedData)
    {
        CalculateMetadata(xValues, yValues);

        if (!acceptsUnsortedData && !IsAscendingOrder)
        {
            throw new InvalidOperationException(StringResources.GetString(178866));
        }
    }

    /// <summary>
    /// After a removal, spacing and MinXSpacing are rebuilt from the whole remaining series, since
    /// removed points may have held the smallest or only uneven gap.
    /// </summary>
    private void CalculateMetadata(ISciList<ushort> xValues, ISciList<byte> yValues)
    {
        double dataFrequency;
        double frequencyTolerance = _xStep * DefaultFrequencyToleranceFactor;
        DataIsEvenlySpaced = xValues.IsEvenlySpaced(0, xValues.Count, frequencyTolerance, out dataFrequency);
        _xStep = DataIsEvenlySpaced ? dataFrequency : _xStep;
        RecomputeSortedAscending(xValues);

        // MinXSpacing becomes the spacing reported by the full scan, replacing any smaller gap
        // that was removed.
        MinXSpacing = dataFrequency;

        if (DataContainsNaN && DataContainsBoundaryValues)
        {
            var nanTuple = ValueScanner.ScanFlags<byte>(yValues.ItemsArray, 0, yValues.Count);
            DataContainsNaN = nanTuple.ContainsNaN;
            DataContainsBoundaryValues = nanTuple.ContainsBoundaryValues;
            return;
        }

        // Removal can only clear flags, so a flag that is already clear stays clear and is not
        // scanned.
        if (DataContainsNaN)
        {
            DataContainsNaN = yValues.ContainsNaN(0, yValues.Count);
            return;
        }

        if (DataContainsBoundaryValues) { DataContainsBoundaryValues = yValues.ContainsBoundaryValues(0, yValues.Count); }
    }

    /// <summary>
    /// Resets to the constructor's starting state, so the next append sets the step and MinXSpacing
    /// afresh.
    /// </summary>
    public override void Clear()
    {
        base.Clear();
        MinXSpacing = double.MaxValue;
        _xStep = 1;
    }

    static double GetXAsDouble(ushort t)
    {
        return t;
    }
}
