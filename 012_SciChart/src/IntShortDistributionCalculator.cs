using System;
using SciChart.Charting.Model.DataSeries;
using SciChart.Core.Extensions;
using SciChart.Data.Model;

/// <summary>
/// Tracks sort order, even spacing and smallest X spacing for int X / short Y series incrementally,
/// so each append or insert inspects only the new batch and its neighbours instead of rescanning
/// the list.
/// </summary>
internal sealed class IntShortDistributionCalculator : BaseDataDistributionCalculator<int, short>
{
    private const double SpacingTolerance = 0.000125;
    private bool _avoidBoundaryValuesDetection;
    private double _prevSpacing = 1.0;

    public IntShortDistributionCalculator(bool avoidBoundaryValuesDetection)
    {
        IsAscending = true;
        IsUniformlySpaced = true;
        MinXSpacing = double.MaxValue;
        _avoidBoundaryValuesDetection = avoidBoundaryValuesDetection;
    }

    public bool IsAscending
    {
        get
        {
            return base.DataIsSortedAscending;
        }

        set
        {
            base.DataIsSortedAscending = value;
        }
    }

    public bool IsUniformlySpaced
    {
        get
        {
            return base.DataIsEvenlySpaced;
        }

        set
        {
            base.DataIsEvenlySpaced = value;
        }
    }

    internal double CurrentSpacing
    {
        get
        {
            return _prevSpacing;
        }
    }

    public override void OnAppend(ISciList<int> xValues, ISciList<short> yValues, int appendedCount, bool acceptsUnsortedData)
    {
        DetectPropertiesInternal_I4(xValues, yValues, appendedCount);

        if (!acceptsUnsortedData && !DataIsSortedAscending)
        {
            throw new InvalidOperationException(StringResources.GetString(126864));
        }
    }

    private void DetectPropertiesInternal_I4(ISciList<int> iVals, ISciList<short> depVals, int count)
    {
        double minSpacingInBatch;
        var listCount = iVals.Count;
        var startIndex = listCount - count;

        // Compute IsAscending
        if (IsAscending)
        {
            // Check: batch is sorted ascending and batch is sorted vs data at the end of the list
            var isSortedBatch = count == 1 || iVals.IsSortedAscending(startIndex, count);
            // Compares the first new X with the last old X; with an empty list or a batch that
            // fills the whole list there is no old neighbour, so only the batch's own order
            // counts.
            var isSortedVsList = listCount <= 1 || startIndex <= 0 || iVals[startIndex] >= iVals[startIndex - 1];
            IsAscending = isSortedBatch & isSortedVsList;
        }

        double spacing = 1.0;
        // Tolerance scales with the last known step, e.g. a step of 8 gives 8 * 0.000125 = 0.001,
        // so integer steps must match exactly in practice.
        var spacingEpsilon = _prevSpacing * SpacingTolerance;
        // fast check - like IsEvenlySpaced() method, but limited to 1 operation per point
        var isEvenly = count == 1 ||
                       iVals.IsEvenlySpaced(startIndex, count, spacingEpsilon, out spacing);
        if (count > 1)
        {
            MinXSpacing = Math.Min(spacing, MinXSpacing);
        }

        if (!isEvenly)
        {
            IsUniformlySpaced = false;
        }

        // A single earlier point gives no spacing yet, so an even block sets it.
        if (startIndex == 1 && count >= 2 && isEvenly)
        {
            _prevSpacing = spacing;
        }

        // Verify that the new batched data is evenly spaced against the old, if batch size is 2 or more
        if (listCount > count && count >= 2 && Math.Abs(_prevSpacing - spacing) > spacingEpsilon)
        {
            IsUniformlySpaced = false;
        }

        // Check the spacing between the last value of the list and the first value of the batch
        if (startIndex > 0)
        {
            minSpacingInBatch = ToDouble(iVals[startIndex]) - ToDouble(iVals[startIndex - 1]);

            // With only two points there is no earlier step to compare against, so only a zero gap
            // (duplicate X) breaks uniform spacing.
            if (iVals.Count > 2)
            {
                if (Math.Abs(minSpacingInBatch - _prevSpacing) > spacingEpsilon)
                {
                    IsUniformlySpaced = false;
                }
            }
            else if (minSpacingInBatch == 0)
            {
                IsUniformlySpaced = false;
            }

            // The previous step is only replaced while the series stays uniform, so later checks
            // keep comparing against the last uniform step.
            _prevSpacing = IsUniformlySpaced ? minSpacingInBatch : _prevSpacing;
            // Zero gaps from duplicate X values are ignored so MinXSpacing never becomes 0.
            MinXSpacing = minSpacingInBatch < MinXSpacing && minSpacingInBatch != 0 ? minSpacingInBatch : MinXSpacing;
        }

        // Set PrevSpacing if we are appending to an empty list
        if (listCount == count)
        {
            _prevSpacing = IsUniformlySpaced ? spacing : _prevSpacing;
        }

        DetectPropertiesInternal_SH(depVals, startIndex, count);
    }

    public override void OnInsert(ISciList<int> xValues, ISciList<short> yValues, int indexWhereInserted, int insertedCount, bool acceptsUnsortedData)
    {
        DetectPropertiesInternal_I4(xValues, yValues, indexWhereInserted, insertedCount);

        if (!acceptsUnsortedData && !IsAscending)
        {
            throw new InvalidOperationException(StringResources.GetString(126074));
        }
    }

    /// <summary>
    /// Insert variant: the inserted block has neighbours on both sides, so the gaps to the left and
    /// the right are each checked against the previous step.
    /// </summary>
    private void DetectPropertiesInternal_I4(ISciList<int> iVals, ISciList<short> depVals, int index, int count)
    {
        double spacingAtPoint;
        var lastIdx = index + count - 1;

        bool isSortedAscending;
        bool isPrevSpacingEnough;
        // Compute IsAscending
        if (IsAscending)
        {
            // Checks: batch is sorted (or count == 1), batch is sorted vs data before it and vs data after it
            isSortedAscending = count == 1 ||
                iVals.IsSortedAscending(index, count);
            isPrevSpacingEnough = index == 0 ||
                iVals[index] >= iVals[index - 1];
            // A block that ends at the last element has no right neighbour to compare with.
            var isNextSpacingEnough = lastIdx >= iVals.Count - 1 ||
                iVals[lastIdx] <= iVals[lastIdx + 1];
            IsAscending = isSortedAscending && isPrevSpacingEnough && isNextSpacingEnough;
        }

        double spacing = 1.0;
        var spacingEpsilon = _prevSpacing * SpacingTolerance;
        // fast check - like IsEvenlySpaced() method, but limited to 1 operation per point
        var isEvenly = count == 1 ||
                       iVals.IsEvenlySpaced(index, count, spacingEpsilon, out spacing);

        if (count > 1)
        {
            MinXSpacing = Math.Min(spacing, MinXSpacing);
        }

        // Set IsUniformlySpaced property as false if not evenly spaced
        if (!isEvenly)
            IsUniformlySpaced = false;

        // Verify that the new batched data is evenly spaced against the old, if batch size is 2 or more
        if (count >= 2 && iVals.Count > count && Math.Abs(_prevSpacing - spacing) > spacingEpsilon)
            IsUniformlySpaced = false;

        // Check the left hand side 
        if (index > 0)
        {
            spacingAtPoint = ToDouble(iVals[index]) - ToDouble(iVals[index - 1]);

            if (iVals.Count > 2)
            {
                if (Math.Abs(spacingAtPoint - _prevSpacing) > spacingEpsilon)
                    IsUniformlySpaced = false;
            }
            else if (spacingAtPoint == 0)
            {
                IsUniformlySpaced = false;
            }

            _prevSpacing = IsUniformlySpaced ? spacingAtPoint : _prevSpacing;
            MinXSpacing = spacingAtPoint < MinXSpacing && spacingAtPoint != 0 ? spacingAtPoint : MinXSpacing;
        }

        // Check the right hand side 
        if (lastIdx < iVals.Count - 1)
        {
            var currentX = ToDouble(iVals[lastIdx]);

            spacingAtPoint = ToDouble(iVals[lastIdx + 1]) - currentX;

            if (iVals.Count > 2)
            {
                if (Math.Abs(spacingAtPoint - _prevSpacing) > spacingEpsilon)
                    IsUniformlySpaced = false;
            }
            else if (spacingAtPoint == 0)
            {
                IsUniformlySpaced = false;
            }

            _prevSpacing = IsUniformlySpaced ? spacingAtPoint : _prevSpacing;
            MinXSpacing = spacingAtPoint < MinXSpacing && spacingAtPoint != 0 ? spacingAtPoint : MinXSpacing;
        }

        // Set PrevSpacing if we are inserting at 0 index
        if (index == 0)
        {
            // Only when the inserted block spans the whole list is its internal step taken as the
            // reference, as with an append to an empty list.
            if (lastIdx >= iVals.Count - 1)
            {
                _prevSpacing = IsUniformlySpaced ? spacing : _prevSpacing;
            }
        }

        DetectPropertiesInternal_SH(depVals, index, count);
    }

    /// <summary>
    /// Y flags are sticky: once set they are not cleared by scanning only new points, because
    /// earlier points could still hold such values.
    /// </summary>
    private void DetectPropertiesInternal_SH(ISciList<short> depVals, int index, int count)
    {
        // With boundary detection avoided, the update path is used instead, which may rescan the
        // whole array to clear flags that are already set.
        if (_avoidBoundaryValuesDetection)
        {
            DetectUpdatedPropertiesInternal_SH(depVals, index, count);
            return;
        }

        // When neither flag is set yet, a single combined scan of the new range sets both flags at
        // once.
        if (!DataContainsNaN && !DataContainsBoundaryValues)
        {
            var flags = ValueScanner.ScanFlags<short>(depVals.ItemsArray, index, count);
            DataContainsNaN = flags.ContainsNaN;
            DataContainsBoundaryValues = flags.ContainsBoundaryValues;
            return;
        }

        if (!DataContainsNaN)
            DataContainsNaN = depVals.ContainsNaN(index, count);

        if (!DataContainsBoundaryValues)
            DataContainsBoundaryValues = depVals.ContainsBoundaryValues(index, count);
    }

    public override void OnUpdate(ISciList<short> yValues, int indexWhereUpdated, int updatedCount, bool acceptsUnsortedData)
    {
        // Spacing is not modified
        DetectUpdatedPropertiesInternal_SH(yValues, indexWhereUpdated, updatedCount);
    }

    /// <summary>
    /// Updated points may have overwritten the only NaN or boundary values, so a flag that is
    /// already set is rechecked over the whole list, while a clear flag only needs the updated
    /// range.
    /// </summary>
    private void DetectUpdatedPropertiesInternal_SH(ISciList<short> depVals, int index, int count)
    {
        if (DataContainsNaN && DataContainsBoundaryValues)
        {
            // Loop through the whole array here
            var flags = ValueScanner.ScanFlags<short>(depVals.ItemsArray, 0, depVals.Count);

            DataContainsNaN = flags.ContainsNaN;
            DataContainsBoundaryValues = flags.ContainsBoundaryValues;

            return;
        }

        if (!DataContainsNaN && !DataContainsBoundaryValues)
        {
            var flags = ValueScanner.ScanFlags<short>(depVals.ItemsArray, index, count);

            DataContainsNaN = flags.ContainsNaN;
            DataContainsBoundaryValues = flags.ContainsBoundaryValues;

            return;
        }

        // Each flag is handled on its own: a set flag is rechecked over all values, and a clear
        // flag only over the changed range.
        DataContainsNaN = DataContainsNaN ? depVals.ContainsNaN(0, depVals.Count) : depVals.ContainsNaN(index, count);
        DataContainsBoundaryValues = DataContainsBoundaryValues ? depVals.ContainsBoundaryValues(0, depVals.Count) : depVals.ContainsBoundaryValues(index, count);
    }

    public override void OnRemove(ISciList<int> xValues, ISciList<short> yValues, bool acceptsUnsortedData)
    {
        DetectRemovedPropertiesInternal(xValues, yValues);

        if (!acceptsUnsortedData && !IsAscending)
            throw new InvalidOperationException(StringResources.GetString(127596));
    }

    /// <summary>
    /// After a removal the gaps can change anywhere, so spacing and sortedness are recomputed over
    /// the whole list.
    /// </summary>
    private void DetectRemovedPropertiesInternal(ISciList<int> iVals, ISciList<short> depVals)
    {
        var spacing = 1.0;
        var spacingEpsilon = _prevSpacing * SpacingTolerance;

        DataIsEvenlySpaced = iVals.IsEvenlySpaced(0, iVals.Count, spacingEpsilon, out spacing);
        RecomputeSortedAscending(iVals);
        _prevSpacing = DataIsEvenlySpaced ? spacing : _prevSpacing;

        // Set directly from the full rescan rather than with Math.Min, so a small gap that was
        // removed no longer counts.
        MinXSpacing = spacing;

        if (DataContainsNaN && DataContainsBoundaryValues)
        {
            // Loop through the array here
            var flags = ValueScanner.ScanFlags<short>(depVals.ItemsArray, 0, depVals.Count);

            DataContainsNaN = flags.ContainsNaN;
            DataContainsBoundaryValues = flags.ContainsBoundaryValues;

            return;
        }

        // A removal cannot add values, so a flag that is clear stays clear and only a flag that is
        // set needs a full recheck.
        if (DataContainsNaN)
        {
            DataContainsNaN = depVals.ContainsNaN(0, depVals.Count);
            return;
        }

        if (DataContainsBoundaryValues)
            DataContainsBoundaryValues = depVals.ContainsBoundaryValues(0, depVals.Count);
    }

    /// <summary>
    /// Resets MinXSpacing to the sentinel so the first real spacing replaces it through Math.Min,
    /// and the reference step back to 1.
    /// </summary>
    public override void Clear()
    {
        base.Clear();
        MinXSpacing = double.MaxValue;
        _prevSpacing = 1.0;
    }

    private static double ToDouble(int x)
    {
        return x;
    }
}
