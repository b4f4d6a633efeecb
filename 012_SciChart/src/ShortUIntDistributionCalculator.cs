using System;
using SciChart.Data.Model;
using SciChart.Charting.Common.Extensions;
using SciChart.Charting.Model.DataSeries;

/// <summary>
/// Keeps sortedness, even spacing, minimum X gap and Y NaN/boundary flags up to date incrementally,
/// scanning only the changed range where the current flags allow it.
/// </summary>
internal sealed class ShortUIntDistributionCalculator : BaseDataDistributionCalculator<short, uint>
{
    /// <summary>
    /// Relative tolerance: epsilon is the current spacing times this, so a spacing of 10 allows
    /// gaps between 9.99875 and 10.00125 to count as even.
    /// </summary>
    private const double RelativeSpacingTolerance = 0.000125;

    private bool _isIndexSeries;

    /// <summary>
    /// Reference gap that new gaps are compared against; starts at 1.0 and only changes while the
    /// data still counts as evenly spaced.
    /// </summary>
    private double _currentXSpacing = 1.0;

    public ShortUIntDistributionCalculator(bool isIndexSeries)
    {
        this.DataIsSortedAscending = true;
        this.DataIsEvenlySpaced = true;
        // MaxValue lets the first real gap found always become the minimum.
        this.MinXSpacing = double.MaxValue;
        _isIndexSeries = isIndexSeries;
    }

    public bool IsSortedAscendingData {
        get { return this.DataIsSortedAscending; }
        set { this.DataIsSortedAscending = value; }
    }

    public bool IsEvenlySpacedData {
        get { return this.DataIsEvenlySpaced; }
        set { this.DataIsEvenlySpaced = value; }
    }

    internal double CurrentXSpacing {
        get { return this._currentXSpacing; }
    }

    public override void OnAppend(ISciList<short> xValues, ISciList<uint> yValues, int appendedCount, bool acceptsUnsortedData)
    {
        // If we are appending data which is unsorted, we need to check for sorted and evenly spaced
        this.UpdateOnAppend(xValues, yValues, appendedCount);

        if (!acceptsUnsortedData)
        {
            if (!this.DataIsSortedAscending)
            {
                throw new InvalidOperationException(StringResources.GetString(137734));
            }
        }
    }

    private void UpdateOnAppend(ISciList<short> xValues, ISciList<uint> yValues, int appendedCount) {
        var count = xValues.Count;
        var startIndex = count - appendedCount;

        // Check if the first index is greater than the previous index's x value
        if (this.DataIsSortedAscending) {
            // A single point is sorted on its own; only its order against the previous point,
            // checked next, matters.
            bool isSortedAscending = appendedCount == 1 || xValues.IsSortedAscending(startIndex, appendedCount);
            // The joint between the old data and the new block is checked separately, since the
            // block check covers only the appended range.
            var joinSorted = count <= 1 || startIndex <= 0 || xValues[startIndex] >= xValues[startIndex - 1];
            this.DataIsSortedAscending = isSortedAscending & joinSorted;
        }

        var newSpacing = 1.0;
        // Taken from the spacing before this append, so the tolerance does not drift with the new
        // data.
        var epsilon = this._currentXSpacing * RelativeSpacingTolerance;
        // Check if it is evenly spaced - but only when count > 1
        var evenlySpaced = appendedCount == 1 || xValues.IsEvenlySpaced(startIndex, appendedCount, epsilon, out newSpacing);
        // With one appended point, newSpacing stays at its 1.0 default, so it must not feed the
        // minimum.
        if (appendedCount > 1) this.MinXSpacing = newSpacing < this.MinXSpacing ? newSpacing : this.MinXSpacing;
        if (!evenlySpaced)
        {
            this.DataIsEvenlySpaced = false;
        }

        // A single earlier point gives no spacing yet, so an even block sets it.
        if (startIndex == 1 && appendedCount >= 2 && evenlySpaced)
            this._currentXSpacing = newSpacing;

        // A multi-point block can be even on its own yet use a different gap from the existing
        // data, e.g. existing gap 2 and a block with gap 3.
        if (count > appendedCount && appendedCount >= 2 && Math.Abs(this._currentXSpacing - newSpacing) > epsilon) {
            this.DataIsEvenlySpaced = false;
        }

        // Find the difference between the first appended value and the value before
        if (startIndex > 0) {
            var previous = ShortUIntDistributionCalculator.ToDouble(xValues[startIndex - 1]);
            var numericSpacing = ShortUIntDistributionCalculator.ToDouble(xValues[startIndex]) - previous;
            // With only two points there is no earlier gap to compare with, so only a zero gap
            // marks the data as uneven.
            if (xValues.Count > 2) {
                if (Math.Abs(numericSpacing - this._currentXSpacing) > epsilon) {
                    this.DataIsEvenlySpaced = false;
                }
            }
            else if (numericSpacing == 0.0) {
                this.DataIsEvenlySpaced = false;
            }
            // Keeps the reference gap only while the series is still even, so one bad gap cannot
            // become the new reference.
            if (this.DataIsEvenlySpaced) {
                this._currentXSpacing = numericSpacing;
            }
            // Zero gaps from duplicate X values are kept out of the minimum.
            this.MinXSpacing = numericSpacing < this.MinXSpacing && numericSpacing != 0.0 ? numericSpacing : this.MinXSpacing;
        }

        // When the whole series was appended at once, take the spacing of the appended block
        if (startIndex == 0)
        {
            // With no earlier data, the block's own gap becomes the reference, but only if it was
            // even.
            this._currentXSpacing = this.DataIsEvenlySpaced ? newSpacing : this._currentXSpacing;
        }

        this.UpdateYValueFlags(yValues, startIndex, appendedCount);
    }

    private static double ToDouble(short value) {
        return value;
    }

    public override void OnInsert(ISciList<short> xValues, ISciList<uint> yValues, int indexWhereInserted, int insertedCount, bool acceptsUnsortedData)
    {
        // If we are inserting data which is unsorted, we need to check for sorted and evenly spaced
        this.UpdateOnInsert(xValues, yValues, indexWhereInserted, insertedCount);

        if (!acceptsUnsortedData)
        {
            if (!this.DataIsSortedAscending)
            {
                throw new InvalidOperationException(StringResources.GetString(137448));
            }
        }
    }

    private void UpdateOnInsert(ISciList<short> xValues, ISciList<uint> yValues, int indexWhereInserted, int insertedCount) {
        // With insertedCount 0 this is one below indexWhereInserted.
        var lastInsertedIndex = indexWhereInserted + insertedCount - 1;

        // The entire series is sorted.
        if (this.DataIsSortedAscending)
        {
            // The data being inserted is sorted
            bool dataSorted = insertedCount == 1 || xValues.IsSortedAscending(indexWhereInserted, insertedCount);

            if (dataSorted)
            {
                // Check that the first item being inserted and the last item being inserted are in order
                bool joinsSorted = ((indexWhereInserted == 0 || xValues[indexWhereInserted] >= xValues[indexWhereInserted - 1]) &&
                    (lastInsertedIndex >= xValues.Count - 1 || xValues[lastInsertedIndex] <= xValues[lastInsertedIndex + 1]));

                this.DataIsSortedAscending = joinsSorted;
            }
            else
            {
                this.DataIsSortedAscending = false;
            }
        }

        var newSpacing = 1.0;
        var epsilon = this._currentXSpacing * RelativeSpacingTolerance;
        // Check if it is evenly spaced - but only when count > 1
        var evenlySpaced = insertedCount == 1 || xValues.IsEvenlySpaced(indexWhereInserted, insertedCount, epsilon, out newSpacing);
        if (insertedCount > 1) this.MinXSpacing = newSpacing < this.MinXSpacing ? newSpacing : this.MinXSpacing;
        if (!evenlySpaced) {
            this.DataIsEvenlySpaced = false;
        }

        // As with append, an even inserted block with a gap different from the reference breaks
        // even spacing.
        if (xValues.Count > insertedCount && insertedCount >= 2 && Math.Abs(this._currentXSpacing - newSpacing) > epsilon)
        {
            this.DataIsEvenlySpaced = false;
        }

        // Find the difference between the first inserted value and the value before
        if (indexWhereInserted > 0) {
            var previous = ShortUIntDistributionCalculator.ToDouble(xValues[indexWhereInserted - 1]);
            var numericSpacing = ShortUIntDistributionCalculator.ToDouble(xValues[indexWhereInserted]) - previous;
            if (xValues.Count > 2) {
                if (Math.Abs(numericSpacing - this._currentXSpacing) > epsilon) {
                    this.DataIsEvenlySpaced = false;
                }
            }
            else if (numericSpacing == 0.0) {
                this.DataIsEvenlySpaced = false;
            }
            if (this.DataIsEvenlySpaced) {
                this._currentXSpacing = numericSpacing;
            }
            this.MinXSpacing = numericSpacing < this.MinXSpacing && numericSpacing != 0.0 ? numericSpacing : this.MinXSpacing;
        }

        // Find the difference between the last inserted value and then the next one
        if (lastInsertedIndex < xValues.Count - 1) {
            var last = ShortUIntDistributionCalculator.ToDouble(xValues[lastInsertedIndex]);
            var numericSpacing = ShortUIntDistributionCalculator.ToDouble(xValues[lastInsertedIndex + 1]) - last;
            if (xValues.Count > 2) {
                if (Math.Abs(numericSpacing - this._currentXSpacing) > epsilon) {
                    this.DataIsEvenlySpaced = false;
                }
            }
            else if (numericSpacing == 0.0) {
                this.DataIsEvenlySpaced = false;
            }
            if (this.DataIsEvenlySpaced) {
                this._currentXSpacing = numericSpacing;
            }
            this.MinXSpacing = numericSpacing < this.MinXSpacing && numericSpacing != 0.0 ? numericSpacing : this.MinXSpacing;
        }

        // When the inserted block makes up the whole series, take its spacing
        if (indexWhereInserted == 0 && lastInsertedIndex >= xValues.Count - 1) {
            this._currentXSpacing = this.DataIsEvenlySpaced ? newSpacing : this._currentXSpacing;
        }

        this.UpdateYValueFlags(yValues, indexWhereInserted, insertedCount);
    }

    private void UpdateYValueFlags(ISciList<uint> yValues, int startIndex, int count) {
        // Index series take the update path, which rescans the whole list when a flag is already
        // set.
        if (this._isIndexSeries) {
            this.UpdateYValueFlagsOnUpdate(yValues, startIndex, count);
            return;
        }

        // No NaNs or boundary values found so far
        if (!this.DataContainsNaN && !this.DataContainsBoundaryValues) {
            var flags = ValueScanner.ScanFlags<uint>(yValues.ItemsArray, startIndex, count);
            this.DataContainsNaN = flags.ContainsNaN;
            this.DataContainsBoundaryValues = flags.ContainsBoundaryValues;
            return;
        }

        // Once a flag is set, adding data cannot clear it, so only the clear flag is rechecked
        // over the new range.
        if (!this.DataContainsNaN)
        {
            this.DataContainsNaN = yValues.ContainsNaN(startIndex, count);
        }

        if (!this.DataContainsBoundaryValues)
        {
            this.DataContainsBoundaryValues = yValues.ContainsBoundaryValues(startIndex, count);
        }
    }

    public override void OnUpdate(ISciList<uint> yValues, int indexWhereUpdated, int updatedCount, bool acceptsUnsortedData)
    {
        this.UpdateYValueFlagsOnUpdate(yValues, indexWhereUpdated, updatedCount);
    }

    private void UpdateYValueFlagsOnUpdate(ISciList<uint> yValues, int startIndex, int count)
    {
        // Overwritten values may have removed the last NaN or boundary value, so a set flag
        // requires a full rescan to clear it.
        if (this.DataContainsNaN && this.DataContainsBoundaryValues)
        {
            var allFlags = ValueScanner.ScanFlags<uint>(yValues.ItemsArray, 0, yValues.Count);
            this.DataContainsNaN = allFlags.ContainsNaN;
            this.DataContainsBoundaryValues = allFlags.ContainsBoundaryValues;
            return;
        }

        if (!this.DataContainsNaN && !this.DataContainsBoundaryValues)
        {
            var flags = ValueScanner.ScanFlags<uint>(yValues.ItemsArray, startIndex, count);
            this.DataContainsNaN = flags.ContainsNaN;
            this.DataContainsBoundaryValues = flags.ContainsBoundaryValues;
            return;
        }

        // Each set flag is rechecked over the whole list, each clear flag only over the updated
        // range.
        this.DataContainsNaN = this.DataContainsNaN
            ? yValues.ContainsNaN(0, yValues.Count)
            : yValues.ContainsNaN(startIndex, count);

        this.DataContainsBoundaryValues = this.DataContainsBoundaryValues
            ? yValues.ContainsBoundaryValues(0, yValues.Count)
            : yValues.ContainsBoundaryValues(startIndex, count);
    }

    public override void OnRemove(ISciList<short> xValues, ISciList<uint> yValues, bool acceptsUnsortedData)
    {
        this.UpdateOnRemove(xValues, yValues);

        if (!acceptsUnsortedData)
        {
            if (!this.DataIsSortedAscending)
            {
                throw new InvalidOperationException(StringResources.GetString(138962));
            }
        }
    }

    private void UpdateOnRemove(ISciList<short> xValues, ISciList<uint> yValues)
    {
        double spacing;
        var epsilon = this._currentXSpacing * RelativeSpacingTolerance;
        // After removal the neighbouring gaps are unknown, so spacing is recomputed over the whole
        // list, and so is the sorted flag.
        this.DataIsEvenlySpaced = xValues.IsEvenlySpaced(0, xValues.Count, epsilon, out spacing);
        this._currentXSpacing = this.DataIsEvenlySpaced ? spacing : this._currentXSpacing;
        RecomputeSortedAscending(xValues);
        // The minimum comes from the full-list spacing result, replacing whatever was tracked
        // before.
        this.MinXSpacing = spacing;

        if (this.DataContainsNaN && this.DataContainsBoundaryValues)
        {
            var flags = ValueScanner.ScanFlags<uint>(yValues.ItemsArray, 0, yValues.Count);
            this.DataContainsNaN = flags.ContainsNaN;
            this.DataContainsBoundaryValues = flags.ContainsBoundaryValues;
            return;
        }

        // A clear flag stays valid after removal, so only set flags are rescanned over the
        // remaining data.
        if (this.DataContainsNaN)
        {
            this.DataContainsNaN = yValues.ContainsNaN(0, yValues.Count);
            return;
        }

        if (this.DataContainsBoundaryValues)
        {
            this.DataContainsBoundaryValues = yValues.ContainsBoundaryValues(0, yValues.Count);
        }
    }

    public override void Clear()
    {
        base.Clear();

        // Both spacing values go back to their constructor defaults so the next append starts
        // fresh.
        this.MinXSpacing = double.MaxValue;
        this._currentXSpacing = 1.0;
    }
}
