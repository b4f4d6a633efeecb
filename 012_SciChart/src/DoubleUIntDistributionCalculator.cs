using System;
using SciChart.Charting.Model.DataSeries;
using SciChart.Core.Extensions;
using SciChart.Data.Model;

/// <summary>
/// A specialization of <see cref="BaseDataDistributionCalculator{TX,TY}"/> for UInt32 YData.
/// </summary>
internal sealed class DoubleUIntDistributionCalculator : BaseDataDistributionCalculator<double, uint>
{
    /// <summary>
    /// Tolerance relative to the current spacing, so gaps are compared by proportion. For example,
    /// a spacing of 8 gives an epsilon of 8 * 0.000125 = 0.001.
    /// </summary>
    private const double XRelativeEpsilon = 0.000125;

    private bool _useNanOrBoundaries;

    private double _xSpacing = 1D;

    public DoubleUIntDistributionCalculator(bool useNanOrBoundaries)
    {
        IsSortedAscending = true;
        IsEvenlySpaced = true;
        MinXSpacing = double.MaxValue;
        this._useNanOrBoundaries = useNanOrBoundaries;
    }

    public bool IsSortedAscending
    {
        get => this.DataIsSortedAscending;
        set => this.DataIsSortedAscending = value;
    }

    public bool IsEvenlySpaced
    {
        get => this.DataIsEvenlySpaced;
        set => this.DataIsEvenlySpaced = value;
    }

    internal Double CurrentSpacing => this._xSpacing;

    public override void OnAppend(ISciList<double> xValues, ISciList<uint> yValues, int appendedCount, bool acceptsUnsortedData)
    {
        this.UpdateDataDistributionForAppend(xValues, yValues, appendedCount);

        // The state is updated before the check, so after the throw DataIsSortedAscending stays
        // false.
        if (!acceptsUnsortedData && !this.DataIsSortedAscending)
        {
            throw new InvalidOperationException(StringResources.GetString(40706));
        }
    }

    public override void OnRemove(ISciList<double> xValues, ISciList<uint> yValues, bool acceptsUnsortedData)
    {
        this.UpdateDataDistributionAfterRemove(xValues, yValues);

        if (!acceptsUnsortedData && !this.DataIsSortedAscending)
        {
            throw new InvalidOperationException(StringResources.GetString(91102));
        }
    }

    public override void OnInsert(ISciList<double> xValues, ISciList<uint> yValues, int indexWhereInserted, int insertedCount, bool acceptsUnsortedData)
    {
        this.UpdateDataDistributionAfterInsert(xValues, yValues, indexWhereInserted, insertedCount);

        if (!acceptsUnsortedData && !this.DataIsSortedAscending)
        {
            throw new InvalidOperationException(StringResources.GetString(40436));
        }
    }

    private void UpdateDataDistributionForAppend(ISciList<double> xValues, ISciList<uint> yValues, int appendedCount)
    {
        var pointCount = xValues.Count;

        var startIndex = pointCount - appendedCount;

        // Sortedness is only rechecked while it still holds. Once it turns false, an append never
        // sets it back to true.
        if (this.DataIsSortedAscending)
        {
            var sorted = appendedCount == 1 || xValues.IsSortedAscending(startIndex, appendedCount);
            // The first appended X must not be smaller than the last existing X. Otherwise the
            // joined data is unsorted even if each part is sorted.
            var sortedAtJoin = pointCount <= 1 || startIndex <= 0 || xValues[startIndex] >= xValues[startIndex - 1];
            this.DataIsSortedAscending = sorted && sortedAtJoin;
        }

        // This default of 1 is only a placeholder for a single point. The checks below only use it
        // when more than one point was appended, or on the first append.
        var minSpacingInThisAppend = 1D;
        var xSpacingEpsilon = this._xSpacing * XRelativeEpsilon;
        var evenlySpaced = appendedCount == 1 || xValues.IsEvenlySpaced(
            startIndex,
            appendedCount,
            xSpacingEpsilon,
            out minSpacingInThisAppend);

        if (appendedCount > 1)
        {
            this.MinXSpacing = minSpacingInThisAppend < this.MinXSpacing ? minSpacingInThisAppend : this.MinXSpacing;
        }

        if (!evenlySpaced)
        {
            this.DataIsEvenlySpaced = false;
        }

        // A single prior point has no spacing yet, so the block's own spacing becomes the reference.
        if (startIndex == 1 && appendedCount >= 2)
        {
            this._xSpacing = minSpacingInThisAppend;
            xSpacingEpsilon = this._xSpacing * XRelativeEpsilon;
        }

        // The spacing inside a new block must match the spacing already established. Prior points
        // must exist for that spacing to mean anything.
        if (pointCount > appendedCount &&
        appendedCount >= 2 &&
        Math.Abs(this._xSpacing - minSpacingInThisAppend) > xSpacingEpsilon)
        {
            this.DataIsEvenlySpaced = false;
        }

        if (startIndex > 0)
        {
            var previousXValue = GetDoubleX(xValues[startIndex - 1]);
            var spacing = GetDoubleX(xValues[startIndex]) - previousXValue;

            // With two or fewer points there is no earlier spacing to compare against, so only a
            // zero gap breaks even spacing.
            if (xValues.Count <= 2)
            {
                if (spacing == 0)
                {
                    this.DataIsEvenlySpaced = false;
                }
            }
            else if (Math.Abs(spacing - this._xSpacing) > xSpacingEpsilon)
            {
                this.DataIsEvenlySpaced = false;
            }

            // The gap at the join becomes the reference spacing only while the data is still even.
            // After that the last good spacing is kept.
            this._xSpacing = this.DataIsEvenlySpaced ? spacing : this._xSpacing;

            // Zero gaps (repeated X values) never lower MinXSpacing.
            this.MinXSpacing = spacing < this.MinXSpacing && spacing != 0 ? spacing : this.MinXSpacing;
        }

        // On the first append the reference spacing comes from the block itself. A single first
        // point leaves it at 1.
        if (startIndex == 0)
        {
            this._xSpacing = this.DataIsEvenlySpaced ? minSpacingInThisAppend : this._xSpacing;
        }

        this.UpdateNanAndBoundaryForAppend(yValues, startIndex, appendedCount);
    }

    /// <summary>
    /// Outside the NaN/boundary mode, appended points can only set these flags, never clear them.
    /// So only the new range is scanned, and only for flags that are still false.
    /// </summary>
    private void UpdateNanAndBoundaryForAppend(ISciList<uint> yValues, int indexWhereUpdated, int updatedCount)
    {
        // In this mode the update logic is used instead, which may rescan the whole list.
        if (this._useNanOrBoundaries)
        {
            this.UpdateNanAndBoundaryForUpdate(yValues, indexWhereUpdated, updatedCount);

            return;
        }

        if (!this.DataContainsNaN && !this.DataContainsBoundaryValues)
        {
            var flags = ValueScanner.ScanFlags<uint>(yValues.ItemsArray, indexWhereUpdated, updatedCount);

            this.DataContainsNaN = flags.ContainsNaN;
            this.DataContainsBoundaryValues = flags.ContainsBoundaryValues;

            return;
        }

        if (!this.DataContainsNaN)
        {
            this.DataContainsNaN = yValues.ContainsNaN(indexWhereUpdated, updatedCount);
        }

        if (this.DataContainsBoundaryValues)
        {
            return;
        }

        this.DataContainsBoundaryValues = yValues.ContainsBoundaryValues(indexWhereUpdated, updatedCount);
    }

    /// <summary>
    /// A flag that is already true may be cleared by overwritten values, so it is rechecked over
    /// the whole list. A false flag only needs the updated range.
    /// </summary>
    private void UpdateNanAndBoundaryForUpdate(ISciList<uint> yValues, int indexWhereUpdated, int updatedCount)
    {
        if (this.DataContainsNaN && this.DataContainsBoundaryValues)
        {
            var flags = ValueScanner.ScanFlags<uint>(yValues.ItemsArray, 0, yValues.Count);

            this.DataContainsNaN = flags.ContainsNaN;
            this.DataContainsBoundaryValues = flags.ContainsBoundaryValues;

            return;
        }

        if (!this.DataContainsNaN && !this.DataContainsBoundaryValues)
        {
            var flags = ValueScanner.ScanFlags<uint>(yValues.ItemsArray, indexWhereUpdated, updatedCount);

            this.DataContainsNaN = flags.ContainsNaN;
            this.DataContainsBoundaryValues = flags.ContainsBoundaryValues;

            return;
        }

        if (this.DataContainsNaN)
        {
            this.DataContainsNaN = yValues.ContainsNaN(0, yValues.Count);
        }
        else
        {
            this.DataContainsNaN = yValues.ContainsNaN(indexWhereUpdated, updatedCount);
        }

        if (this.DataContainsBoundaryValues)
        {
            this.DataContainsBoundaryValues = yValues.ContainsBoundaryValues(0, yValues.Count);

            return;
        }

        this.DataContainsBoundaryValues = yValues.ContainsBoundaryValues(indexWhereUpdated, updatedCount);
    }

    /// <summary>
    /// Only Y values change here, so the X sortedness and spacing state is left untouched.
    /// </summary>
    public override void OnUpdate(ISciList<uint> yValues, int indexWhereUpdated, int updatedCount, bool acceptsUnsortedData)
    {
        this.UpdateNanAndBoundaryForUpdate(yValues, indexWhereUpdated, updatedCount);
    }

    /// <summary>
    /// Evenness, sortedness and MinXSpacing are recomputed over all remaining points.
    /// </summary>
    private void UpdateDataDistributionAfterRemove(ISciList<double> xValues, ISciList<uint> yValues)
    {
        var xSpacingEpsilon = _xSpacing * XRelativeEpsilon;

        DataIsEvenlySpaced = xValues.IsEvenlySpaced(0, xValues.Count, xSpacingEpsilon, out var minSpacing);
        this._xSpacing = DataIsEvenlySpaced ? minSpacing : this._xSpacing;
        RecomputeSortedAscending(xValues);

        MinXSpacing = minSpacing;

        // Removal cannot add NaN or boundary values, so only flags that are already true are
        // rechecked, over the whole list.
        if (this.DataContainsNaN && this.DataContainsBoundaryValues)
        {
            var flags = ValueScanner.ScanFlags<uint>(yValues.ItemsArray, 0, yValues.Count);

            this.DataContainsNaN = flags.ContainsNaN;
            this.DataContainsBoundaryValues = flags.ContainsBoundaryValues;

            return;
        }

        if (this.DataContainsNaN)
        {
            this.DataContainsNaN = yValues.ContainsNaN(0, yValues.Count);

            return;
        }

        // NaN was false and boundary values were not set, so there is nothing to clear.
        if (!this.DataContainsBoundaryValues)
        {
            return;
        }

        this.DataContainsBoundaryValues = yValues.ContainsBoundaryValues(0, yValues.Count);
    }

    private void UpdateDataDistributionAfterInsert(ISciList<double> xValues, ISciList<uint> yValues, int indexWhereInserted, int insertedCount)
    {
        var indexOfLastPoint = indexWhereInserted + insertedCount - 1;

        if (this.DataIsSortedAscending)
        {
            var sorted = insertedCount == 1 || xValues.IsSortedAscending(indexWhereInserted, insertedCount);
            // An insert must fit between both neighbours. The first inserted X must be at least
            // the previous X, and the last must be at most the following X.
            var sortedAtStart = indexWhereInserted == 0 || xValues[indexWhereInserted] >= xValues[indexWhereInserted - 1];
            var sortedAtEnd = indexOfLastPoint >= xValues.Count - 1 || xValues[indexOfLastPoint] <= xValues[indexOfLastPoint + 1];
            this.DataIsSortedAscending = sorted && sortedAtStart && sortedAtEnd;
        }

        var minSpacingInThisAppend = 1D;
        var xSpacingEpsilon = this._xSpacing * XRelativeEpsilon;
        var evenlySpaced = insertedCount == 1 || xValues.IsEvenlySpaced(
            indexWhereInserted,
            insertedCount,
            xSpacingEpsilon,
            out minSpacingInThisAppend);

        if (insertedCount > 1)
        {
            this.MinXSpacing = minSpacingInThisAppend < this.MinXSpacing ? minSpacingInThisAppend : this.MinXSpacing;
        }

        if (!evenlySpaced)
        {
            this.DataIsEvenlySpaced = false;
        }

        if (xValues.Count > insertedCount && insertedCount >= 2 && Math.Abs(this._xSpacing - minSpacingInThisAppend) > xSpacingEpsilon)
        {
            this.DataIsEvenlySpaced = false;
        }

        if (indexWhereInserted > 0)
        {
            var previousXValue = GetDoubleX(xValues[indexWhereInserted - 1]);
            var spacing = GetDoubleX(xValues[indexWhereInserted]) - previousXValue;

            if (xValues.Count <= 2)
            {
                if (spacing == 0)
                {
                    this.DataIsEvenlySpaced = false;
                }
            }
            else if (Math.Abs(spacing - this._xSpacing) > xSpacingEpsilon)
            {
                this.DataIsEvenlySpaced = false;
            }

            this._xSpacing = this.DataIsEvenlySpaced ? spacing : this._xSpacing;
            this.MinXSpacing = spacing < this.MinXSpacing && spacing != 0 ? spacing : this.MinXSpacing;
        }

        // The gap after the inserted block is checked against the reference spacing in the same
        // way as the gap before it.
        if (indexOfLastPoint < xValues.Count - 1)
        {
            var nextValue = GetDoubleX(xValues[indexOfLastPoint]);
            var spacing = GetDoubleX(xValues[indexOfLastPoint + 1]) - nextValue;

            if (xValues.Count <= 2)
            {
                if (spacing == 0)
                {
                    this.DataIsEvenlySpaced = false;
                }
            }
            else if (Math.Abs(spacing - this._xSpacing) > xSpacingEpsilon)
            {
                this.DataIsEvenlySpaced = false;
            }

            this._xSpacing = this.DataIsEvenlySpaced ? spacing : this._xSpacing;
            this.MinXSpacing = spacing < this.MinXSpacing && spacing != 0 ? spacing : this.MinXSpacing;
        }

        // The block replaced the whole list, so its own spacing becomes the reference.
        if (indexWhereInserted == 0 && indexOfLastPoint >= xValues.Count - 1)
        {
            this._xSpacing = this.DataIsEvenlySpaced ? minSpacingInThisAppend : this._xSpacing;
        }

        this.UpdateNanAndBoundaryForAppend(yValues, indexWhereInserted, insertedCount);
    }

    /// <summary>
    /// The spacing and minimum are reset so the next append derives them afresh.
    /// </summary>
    public override void Clear()
    {
        base.Clear();

        this._xSpacing = 1D;
        this.MinXSpacing = double.MaxValue;
    }

    private static double GetDoubleX(double value)
    {
        return value;
    }
}
