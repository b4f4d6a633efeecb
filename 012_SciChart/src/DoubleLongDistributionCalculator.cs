using System;
using System.Collections.Generic;
using SciChart.Charting.Model.DataSeries;
using SciChart.Core.Framework;
using SciChart.Data.Model;

internal sealed class DoubleLongDistributionCalculator : BaseDataDistributionCalculator<double, long>
{
    /// <summary>
    /// Tolerance factor for spacing comparisons: with a current spacing of 1.0, gaps that differ by
    /// more than 0.000125 count as uneven.
    /// </summary>
    private const double MinSpacingPercent = 0.000125;
    private bool _useIntegerOptimization;
    private double _xSpacing = 1;

    public DoubleLongDistributionCalculator(bool useIntegerOptimization)
    {
        // An empty series is treated as sorted and evenly spaced; each later append or insert can
        // only clear these flags, and only a remove recomputes the spacing flag.
        this.IsSortedAscending = true;
        this.IsEvenlySpaced = true;
        // double.MaxValue means no spacing has been seen yet, so the first real gap always becomes
        // the minimum.
        this.MinXSpacing = double.MaxValue;
        _useIntegerOptimization = useIntegerOptimization;
    }

    public bool IsSortedAscending
    {
        get { return this.DataIsSortedAscending; }
        set { this.DataIsSortedAscending = value; }
    }

    public bool IsEvenlySpaced
    {
        get { return this.DataIsEvenlySpaced; }
        set { this.DataIsEvenlySpaced = value; }
    }

    internal double CurrentSpacing
    {
        get { return _xSpacing; }
    }

    public override void OnAppend(ISciList<double> xValues, ISciList<long> yValues, int appendedCount, bool acceptsUnsortedData)
    {
        this.UpdateForAppend(xValues, yValues, appendedCount);

        // The flags are updated before the check, so after a rejected append they already describe
        // the unsorted data.
        if (!acceptsUnsortedData && !this.DataIsSortedAscending)
        {
            throw new InvalidOperationException(StringResources.GetString(90560));
        }
    }

    private void UpdateForAppend(ISciList<double> xValues, ISciList<long> yValues, int appendedCount)
    {
        double spacing;
        double delta = 0;
        IList<double> xList = xValues;
        var count = xValues.Count;
        int startIndex = count - appendedCount;

        // Once the series is unsorted it stays unsorted for appends, so the scan is skipped.
        if (this.IsSortedAscending)
        {
            bool appendedSorted = appendedCount == 1 || xValues.IsSortedAscending(startIndex, appendedCount);
            // The first appended x must not be below the last existing x; with equal values the
            // data still counts as sorted.
            bool joinSorted = count <= 1 || startIndex <= 0 || xList[startIndex] >= xList[startIndex - 1];
            this.IsSortedAscending = appendedSorted & joinSorted;
        }

        spacing = 1.0;
        // The tolerance scales with the last known spacing, so series with large x steps tolerate
        // proportionally larger jitter.
        double comparisonForMinSpacing = this._xSpacing*MinSpacingPercent;
        // With a single point there is nothing to measure, so spacing stays 1.0 and the block is taken
        // as evenly spaced.
        bool hasEvenSpacing = appendedCount == 1 || xValues.IsEvenlySpaced(startIndex, appendedCount, comparisonForMinSpacing, out spacing);
        if (appendedCount > 1)
        {
            this.MinXSpacing = ((spacing < this.MinXSpacing) ? spacing : this.MinXSpacing);
        }

        if (!hasEvenSpacing)
        {
            this.IsEvenlySpaced = false;
        }

        // A single earlier point gives no spacing yet, so an even block sets it.
        if (startIndex == 1 && appendedCount >= 2 && hasEvenSpacing)
        {
            this._xSpacing = spacing;
        }

        // A multi-point block can be evenly spaced within itself and still use a different step
        // from the data already held.
        if (count > appendedCount && appendedCount >= 2 && Math.Abs(this._xSpacing - spacing) > comparisonForMinSpacing)
        {
            this.IsEvenlySpaced = false;
        }

        // The gap across the join between the old data and the new block must also match the step.
        if (startIndex > 0)
        {
            double previous = ToDouble(xList[startIndex - 1]);
            delta = ToDouble(xList[startIndex]) - previous;

            if (count > 2)
            {
                if (Math.Abs(delta - this._xSpacing) > comparisonForMinSpacing)
                {
                    this.IsEvenlySpaced = false;
                }
            }
            else if (delta == 0.0)
            {
                this.IsEvenlySpaced = false;
            }

            this._xSpacing = (this.IsEvenlySpaced ? delta : this._xSpacing);
            // Zero gaps from duplicate x values are ignored so MinXSpacing stays positive.
            this.MinXSpacing = ((delta < this.MinXSpacing) && delta != 0.0) ? delta : this.MinXSpacing;
        }

        // When the whole series is new, its spacing comes from the block itself.
        if (startIndex == 0)
        {
            this._xSpacing = (this.IsEvenlySpaced ? spacing : this._xSpacing);
        }

        this.HasNaN_HasBoundaryValues(yValues, startIndex, appendedCount);
    }

    public override void OnInsert(ISciList<double> xValues, ISciList<long> yValues, int indexWhereInserted, int insertedCount, bool acceptsUnsortedData)
    {
        this.UpdateForInsert(xValues, yValues, indexWhereInserted, insertedCount);

        if (!acceptsUnsortedData && !this.IsSortedAscending)
        {
            throw new InvalidOperationException(StringResources.GetString(92074));
        }
    }

    private void UpdateForInsert(ISciList<double> xValues, ISciList<long> yValues, int indexWhereInserted, int insertedCount)
    {
        double spacing;
        double deltaBefore = 0;
        double deltaAfter = 0;
        IList<double> xList = xValues;
        int lastIndex = indexWhereInserted + insertedCount - 1;

        if (this.IsSortedAscending)
        {
            bool sortedAscending;
            bool insertedSorted = insertedCount == 1 || xValues.IsSortedAscending(indexWhereInserted, insertedCount);
            if (insertedSorted && (indexWhereInserted == 0 || xList[indexWhereInserted] >= xList[indexWhereInserted - 1]))
            {
                // The last inserted x must not exceed the x that follows the block.
                if (lastIndex < xList.Count - 1)
                {
                    sortedAscending = xList[lastIndex] <= xList[lastIndex + 1];
                }
                else
                {
                    sortedAscending = true;
                }
            }
            else
            {
                sortedAscending = false;
            }

            this.IsSortedAscending = sortedAscending;
        }

        spacing = 1.0;
        double dMinXSpacing = this._xSpacing*MinSpacingPercent;
        bool hasEvenSpacing = insertedCount == 1 || xValues.IsEvenlySpaced(indexWhereInserted, insertedCount, dMinXSpacing, out spacing);
        if (insertedCount > 1)
        {
            this.MinXSpacing = ((spacing < this.MinXSpacing) ? spacing : this.MinXSpacing);
        }

        if (!hasEvenSpacing)
        {
            this.IsEvenlySpaced = false;
        }

        if (xList.Count > insertedCount && insertedCount >= 2 && Math.Abs(this._xSpacing - spacing) > dMinXSpacing)
        {
            this.IsEvenlySpaced = false;
        }

        if (indexWhereInserted > 0)
        {
            double previous = ToDouble(xList[indexWhereInserted - 1]);
            deltaBefore = ToDouble(xList[indexWhereInserted]) - previous;

            if (xList.Count > 2)
            {
                if (Math.Abs(deltaBefore - this._xSpacing) > dMinXSpacing)
                {
                    this.IsEvenlySpaced = false;
                }
            }
            else if (deltaBefore == 0.0)
            {
                this.IsEvenlySpaced = false;
            }

            this._xSpacing = (this.IsEvenlySpaced ? deltaBefore : this._xSpacing);
            this.MinXSpacing = ((deltaBefore < this.MinXSpacing) && deltaBefore != 0.0) ? deltaBefore : this.MinXSpacing;
        }

        // An insert has two joins; the gap after the block is checked the same way as the gap
        // before it.
        if (lastIndex < xList.Count - 1)
        {
            double last = ToDouble(xList[lastIndex]);
            deltaAfter = ToDouble(xList[lastIndex + 1]) - last;

            if (xList.Count > 2)
            {
                if (Math.Abs(deltaAfter - this._xSpacing) > dMinXSpacing)
                {
                    this.IsEvenlySpaced = false;
                }
            }
            else if (deltaAfter == 0.0)
            {
                this.IsEvenlySpaced = false;
            }

            this._xSpacing = (this.IsEvenlySpaced ? deltaAfter : this._xSpacing);
            this.MinXSpacing = ((deltaAfter < this.MinXSpacing) && deltaAfter != 0.0) ? deltaAfter : this.MinXSpacing;
        }

        // Only when the insert covers the whole series is the spacing taken from the block alone.
        if (indexWhereInserted == 0 && lastIndex >= xList.Count - 1)
        {
            this._xSpacing = (this.IsEvenlySpaced ? spacing : this._xSpacing);
        }

        this.HasNaN_HasBoundaryValues(yValues, indexWhereInserted, insertedCount);
    }

    private void HasNaN_HasBoundaryValues(ISciList<long> yValues, int indexWhereInserted, int insertedCount)
    {
        // With integer optimization the update path is used, which may rescan the whole series
        // rather than only the new range.
        if (_useIntegerOptimization)
        {
            this.HasNaN_HasBoundaryValuesForUpdate(yValues, indexWhereInserted, insertedCount);
            return;
        }

        // With neither flag set, one combined scan of the new range sets both at once.
        if (!this.DataContainsNaN && !this.DataContainsBoundaryValues)
        {
            RangeFlags info = ValueScanner.ScanFlags<long>(yValues.ItemsArray, indexWhereInserted, insertedCount);
            this.DataContainsNaN = info.ContainsNaN;
            this.DataContainsBoundaryValues = info.ContainsBoundaryValues;
            return;
        }

        // A flag that is already set stays set, because adding points cannot remove a NaN or
        // boundary value elsewhere.
        if (!this.DataContainsNaN)
        {
            this.DataContainsNaN = yValues.ContainsNaN(indexWhereInserted, insertedCount);
        }

        if (!this.DataContainsBoundaryValues)
        {
            this.DataContainsBoundaryValues = yValues.ContainsBoundaryValues(indexWhereInserted, insertedCount);
        }
    }

    public override void OnUpdate(ISciList<long> yValues, int indexWhereUpdated, int updatedCount, bool acceptsUnsortedData)
    {
        this.HasNaN_HasBoundaryValuesForUpdate(yValues, indexWhereUpdated, updatedCount);
    }

    private void HasNaN_HasBoundaryValuesForUpdate(ISciList<long> yValues, int indexWhereUpdated, int updatedCount)
    {
        int yCount = yValues.Count;

        // When both flags are set, the updated values may have cleared them, so the whole series
        // is rescanned.
        if (this.DataContainsNaN && this.DataContainsBoundaryValues)
        {
            var info = ValueScanner.ScanFlags<long>(yValues.ItemsArray, 0, yCount);
            this.DataContainsNaN = info.ContainsNaN;
            this.DataContainsBoundaryValues = info.ContainsBoundaryValues;
            return;
        }

        if (!this.DataContainsNaN && !this.DataContainsBoundaryValues)
        {
            var info = ValueScanner.ScanFlags<long>(yValues.ItemsArray, indexWhereUpdated, updatedCount);
            this.DataContainsNaN = info.ContainsNaN;
            this.DataContainsBoundaryValues = info.ContainsBoundaryValues;
            return;
        }

        // A set flag may have been cleared by overwritten values, so it needs a full rescan; a
        // clear flag only needs the updated range checked.
        if (this.DataContainsNaN)
        {
            this.DataContainsNaN = yValues.ContainsNaN(0, yCount);
        }
        else
        {
            this.DataContainsNaN = yValues.ContainsNaN(indexWhereUpdated, updatedCount);
        }

        if (this.DataContainsBoundaryValues)
        {
            this.DataContainsBoundaryValues = yValues.ContainsBoundaryValues(0, yCount);
        }
        else
        {
            this.DataContainsBoundaryValues = yValues.ContainsBoundaryValues(indexWhereUpdated, updatedCount);
        }
    }

    public override void OnRemove(ISciList<double> xValues, ISciList<long> yValues, bool acceptsUnsortedData)
    {
        this.UpdateForRemove(xValues, yValues);

        if (!acceptsUnsortedData && !this.IsSortedAscending)
        {
            throw new InvalidOperationException(StringResources.GetString(91548));
        }
    }

    private void UpdateForRemove(ISciList<double> xValues, ISciList<long> yValues)
    {
        double spacing;
        int yCount = yValues.Count;
        double tolerance = this._xSpacing*MinSpacingPercent;

        // Removal can make uneven data even again, so spacing is recomputed over all remaining x
        // values instead of being cleared incrementally.
        this.DataIsEvenlySpaced = xValues.IsEvenlySpaced(0, xValues.Count, tolerance, out spacing);
        this._xSpacing = this.DataIsEvenlySpaced ? spacing : this._xSpacing;
        RecomputeSortedAscending(xValues);
        // MinXSpacing is replaced outright rather than kept at its minimum, since the smallest gap
        // may have been removed.
        this.MinXSpacing = spacing;

        if (this.DataContainsNaN && this.DataContainsBoundaryValues)
        {
            RangeFlags info = ValueScanner.ScanFlags<long>(yValues.ItemsArray, 0, yCount);
            this.DataContainsNaN = info.ContainsNaN;
            this.DataContainsBoundaryValues = info.ContainsBoundaryValues;
            return;
        }

        // Removal cannot add NaN or boundary values, so only flags already set are rechecked,
        // across the whole remaining series.
        if (this.DataContainsNaN)
        {
            this.DataContainsNaN = yValues.ContainsNaN(0, yCount);
            // When only the NaN flag is set, the boundary flag is false and stays false, so the
            // method returns here.
            return;
        }

        if (this.DataContainsBoundaryValues)
        {
            this.DataContainsBoundaryValues = yValues.ContainsBoundaryValues(0, yCount);
        }
    }

    public override void Clear()
    {
        base.Clear();
        // The spacing and minimum go back to their constructor values so the next append starts
        // fresh.
        this._xSpacing = 1.0;
        this.MinXSpacing = double.MaxValue;
    }

    private static double ToDouble(double value)
    {
        return value;
    }
}
