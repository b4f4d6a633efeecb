using System;
using System.Runtime.CompilerServices;

using SciChart.Charting.Model.DataSeries;
using SciChart.Core.Extensions;
using SciChart.Data.Model;
using SciChart.Drawing.Utility;

/// <summary>
/// Implements <see cref="BaseDataDistributionCalculator{TX,TY}">BaseDataDistributionCalculator&lt;DateTime, decimal&gt;</see>
/// </summary>
internal sealed class DateTimeDecimalDistributionCalculator : BaseDataDistributionCalculator<DateTime, decimal>
{
    /// <summary>
    /// This is a small treshold value relative to current X data spacing. If the difference between the current data spacing and calculated one are less than SpacingTolerance * XSpacing,
    /// <para></para>then from the user's perspective they are equal, meaning that the data is still evenly spaced.
    /// <para></para>It's necessary to avoid bad effects of the arithmetic imprecision.
    /// </summary>
    private const double SpacingTolerance = 0.000125;

    /// <summary>
    /// When true, every Y analysis is delegated to AnalyzeUpdatedYValues rather than the
    /// append/insert scan, so a series of that kind always takes the update rules for Y flags.
    /// </summary>
    private bool _isXRenderableSeriesType;

    /// <summary>
    /// Last accepted X step in DateTime ticks. It starts at 1.0 so the first tolerance is 1.0 *
    /// 0.000125 rather than zero, and Clear restores that start value.
    /// </summary>
    private double _xSpacing = 1.0;

    /// <summary>
    /// Initializes a new instance of the <see cref="DateTimeDecimalDistributionCalculator" /> class.
    /// </summary>
    /// <param name="isXRenderableSeriesType">if set to <c>true</c> [is x renderable series type].</param>
    public DateTimeDecimalDistributionCalculator(bool isXRenderableSeriesType)
    {
        this.IsDataSortedAscending = true;
        this.IsDataEvenlySpaced = true;
        // double.MaxValue acts as "no spacing seen yet", so the first real spacing always replaces
        // it through the smaller-of comparisons.
        this.MinXSpacing = double.MaxValue;
        this._isXRenderableSeriesType = isXRenderableSeriesType;
    }

    /// <summary>
    /// Gets a value indicating whether data is sorted ascending.
    /// </summary>
    /// <value>
    ///   <c>true</c> if is sorted ascending; otherwise, <c>false</c>.
    /// </value>
    public bool IsDataSortedAscending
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

    /// <summary>
    /// Gets a value indicating whether data is evenly spaced.
    /// </summary>
    /// <value>
    ///   <c>true</c> if data is evenly spaced; otherwise, <c>false</c>.
    /// </value>
    public bool IsDataEvenlySpaced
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

    internal double XSpacing
    {
        get { return this._xSpacing; }
    }

    /// <summary>
    /// Analyzes appended data
    /// </summary>
    /// <param name="xValues">X data</param>
    /// <param name="yValues">Y data</param>
    /// <param name="acceptsUnsortedData">if set to <c>true</c> always assumes that data is unsorted.</param>
    /// <param name="appendedCount">The number of appended elements.</param>
    public override void OnAppend(ISciList<DateTime> xValues, ISciList<decimal> yValues, int appendedCount, bool acceptsUnsortedData = false)
    {
        this.AnalyzeAppendedData(xValues, yValues, appendedCount);

        if (!acceptsUnsortedData)
        {
            var result = this.IsDataSortedAscending;
            if (!result)
                throw new InvalidOperationException(StringResources.GetString(212150));
        }
    }

    private void AnalyzeAppendedData(ISciList<DateTime> xValues, ISciList<decimal> yValues, int appendedCount)
    {
        double firstSpacing = default;
        // The X list is counted after the append, so startIndex is the index of the first new
        // point. For example, 10 points after appending 3 gives startIndex 7.
        int totalCount = ((System.Collections.Generic.ICollection<DateTime>)xValues).Count;
        int startIndex = totalCount - appendedCount;

        // Once cleared, the sorted flag is never re-checked here, because append only ever extends
        // data. Only a remove, which rescans, or Clear can bring it back.
        if (this.IsDataSortedAscending)
        {
            bool appendedSorted = appendedCount == 1 || xValues.IsSortedAscending(startIndex, appendedCount);
            // The appended block and the join with the previous last point must both be ascending.
            // Equal X values at the join still count as sorted.
            bool joinSorted = totalCount <= 1 || startIndex <= 0 || ((System.Collections.Generic.IList<DateTime>)xValues)[startIndex] >= ((System.Collections.Generic.IList<DateTime>)xValues)[startIndex - 1];
            this.IsDataSortedAscending = appendedSorted & joinSorted;
        }

        double spacing = 1.0;
        // The tolerance scales with the current spacing. With daily data, 864,000,000,000 ticks,
        // it is 108,000,000 ticks, about 10.8 seconds.
        double tolerance = this._xSpacing * SpacingTolerance;
        // A single appended point has no internal spacing, so it counts as evenly spaced and
        // spacing stays 1.0. MinXSpacing is therefore only taken from blocks of two or more.
        bool evenlySpaced = appendedCount == 1 || xValues.IsEvenlySpaced(startIndex, appendedCount, tolerance, out spacing);
        if (appendedCount > 1)
        {
            this.MinXSpacing = spacing < this.MinXSpacing ? spacing : this.MinXSpacing;
        }

        if (!evenlySpaced)
        {
            this.IsDataEvenlySpaced = false;
        }

        // A single earlier point sets no spacing yet, so the block's own spacing becomes the reference.
        if (startIndex == 1 && appendedCount >= 2 && evenlySpaced)
        {
            this._xSpacing = spacing;
            tolerance = this._xSpacing * SpacingTolerance;
        }

        // A multi-point block appended to existing data must also match the spacing already
        // recorded, or the whole series stops being evenly spaced.
        if (totalCount > appendedCount && appendedCount >= 2 && Math.Abs(this._xSpacing - spacing) > tolerance)
        {
            this.IsDataEvenlySpaced = false;
        }

        if (startIndex > 0)
        {
            double previous = DateTimeDecimalDistributionCalculator.ToDouble(((System.Collections.Generic.IList<DateTime>)xValues)[startIndex - 1]);
            // This is the gap between the old last point and the first new point, in ticks.
            firstSpacing = DateTimeDecimalDistributionCalculator.ToDouble(((System.Collections.Generic.IList<DateTime>)xValues)[startIndex]) - previous;

            // With two points or fewer there is no earlier spacing to compare against, so only a
            // zero gap (duplicate X) breaks even spacing.
            if (((System.Collections.Generic.ICollection<DateTime>)xValues).Count <= 2)
            {
                if (firstSpacing == 0.0)
                    this.IsDataEvenlySpaced = false;
            }
            else if (Math.Abs(firstSpacing - this._xSpacing) > tolerance)
            {
                this.IsDataEvenlySpaced = false;
            }

            // The stored spacing follows the newest gap only while data is still evenly spaced.
            // Otherwise it freezes at its last even value.
            this._xSpacing = this.IsDataEvenlySpaced ? firstSpacing : this._xSpacing;
            // Zero gaps are excluded so that duplicate X values never drive MinXSpacing to zero.
            this.MinXSpacing = firstSpacing < this.MinXSpacing && firstSpacing != 0.0 ? firstSpacing : this.MinXSpacing;
        }

        // On a fresh series the block's own internal spacing becomes the reference. For a single
        // first point this is the 1.0 default.
        if (startIndex == 0)
        {
            this._xSpacing = this.IsDataEvenlySpaced ? spacing : this._xSpacing;
        }

        this.AnalyzeYValues(yValues, startIndex, appendedCount);
    }

    /// <summary>
    /// Analyzes inserted data
    /// </summary>
    /// <param name="xValues">X data</param>
    /// <param name="yValues">Y data</param>
    /// <param name="acceptsUnsortedData">if set to <c>true</c> always assumes that data is unsorted.</param>
    /// <param name="indexWhereInserted">Index where inserted.</param>
    /// <param name="insertedCount">The number of inserted elements.</param>
    public override void OnInsert(ISciList<DateTime> xValues, ISciList<decimal> yValues, int indexWhereInserted, int insertedCount, bool acceptsUnsortedData = false)
    {
        this.AnalyzeInsertedData(xValues, yValues, indexWhereInserted, insertedCount);

        if (!acceptsUnsortedData)
        {
            var result = this.IsDataSortedAscending;
            if (!result)
                throw new InvalidOperationException(StringResources.GetString(197272));
        }
    }

    private void AnalyzeInsertedData(ISciList<DateTime> xValues, ISciList<decimal> yValues, int insertIndex, int insertedCount)
    {
        double leadingSpacing = default;
        double trailingSpacing = default;
        int lastIndex = insertIndex + insertedCount - 1;
        int totalCount = ((System.Collections.Generic.ICollection<DateTime>)xValues).Count;

        if (this.IsDataSortedAscending)
        {
            bool sorted = insertedCount == 1 || xValues.IsSortedAscending(insertIndex, insertedCount);
            // The first inserted point must not be before its left neighbour.
            if (sorted && insertIndex != 0 && ((System.Collections.Generic.IList<DateTime>)xValues)[insertIndex] < ((System.Collections.Generic.IList<DateTime>)xValues)[insertIndex - 1])
                sorted = false;

            if (sorted)
            {
                // The last inserted point must not be after its right neighbour. If the block ends
                // the list, there is no right neighbour to check.
                sorted = lastIndex < totalCount - 1
                    ? ((System.Collections.Generic.IList<DateTime>)xValues)[lastIndex] <= ((System.Collections.Generic.IList<DateTime>)xValues)[lastIndex + 1]
                    : true;
            }

            this.IsDataSortedAscending = sorted;
        }

        double spacing = 1.0;
        double tolerance = this._xSpacing * SpacingTolerance;
        bool evenlySpaced = insertedCount == 1 || xValues.IsEvenlySpaced(insertIndex, insertedCount, tolerance, out spacing);

        if (insertedCount > 1)
        {
            this.MinXSpacing = spacing < this.MinXSpacing ? spacing : this.MinXSpacing;
        }

        if (!evenlySpaced)
            this.IsDataEvenlySpaced = false;

        if (totalCount > insertedCount && insertedCount >= 2 && Math.Abs(this._xSpacing - spacing) > tolerance)
            this.IsDataEvenlySpaced = false;

        if (insertIndex > 0)
        {
            double previous = DateTimeDecimalDistributionCalculator.ToDouble(((System.Collections.Generic.IList<DateTime>)xValues)[insertIndex - 1]);
            // This is the gap from the left neighbour into the block, checked like the append
            // join.
            leadingSpacing = DateTimeDecimalDistributionCalculator.ToDouble(((System.Collections.Generic.IList<DateTime>)xValues)[insertIndex]) - previous;

            if (totalCount <= 2)
            {
                if (leadingSpacing == 0.0)
                    this.IsDataEvenlySpaced = false;
            }
            else if (Math.Abs(leadingSpacing - this._xSpacing) > tolerance)
            {
                this.IsDataEvenlySpaced = false;
            }

            this._xSpacing = this.IsDataEvenlySpaced ? leadingSpacing : this._xSpacing;
            this.MinXSpacing = leadingSpacing < this.MinXSpacing && leadingSpacing != 0.0 ? leadingSpacing : this.MinXSpacing;
        }

        if (lastIndex < totalCount - 1)
        {
            double last = DateTimeDecimalDistributionCalculator.ToDouble(((System.Collections.Generic.IList<DateTime>)xValues)[lastIndex]);
            // This is the gap from the block's last point to the old right neighbour. It is
            // checked after the leading gap, so when both exist and data stays even, _xSpacing
            // ends on this trailing value.
            trailingSpacing = DateTimeDecimalDistributionCalculator.ToDouble(((System.Collections.Generic.IList<DateTime>)xValues)[lastIndex + 1]) - last;

            if (totalCount <= 2)
            {
                if (trailingSpacing == 0.0)
                    this.IsDataEvenlySpaced = false;
            }
            else if (Math.Abs(trailingSpacing - this._xSpacing) > tolerance)
            {
                this.IsDataEvenlySpaced = false;
            }

            this._xSpacing = this.IsDataEvenlySpaced ? trailingSpacing : this._xSpacing;
            this.MinXSpacing = trailingSpacing < this.MinXSpacing && trailingSpacing != 0.0 ? trailingSpacing : this.MinXSpacing;
        }

        // Only when the insert covers the whole list from index 0 to the end does the block
        // spacing become the reference, as on a first append.
        if (insertIndex == 0 && lastIndex >= totalCount - 1)
        {
            this._xSpacing = this.IsDataEvenlySpaced ? spacing : this._xSpacing;
        }

        this.AnalyzeYValues(yValues, insertIndex, insertedCount);
    }

    private void AnalyzeYValues(ISciList<decimal> yValues, int startIndex, int count)
    {
        if (this._isXRenderableSeriesType)
        {
            this.AnalyzeUpdatedYValues(yValues, startIndex, count);
            return;
        }

        // When neither flag is set yet, one combined scan of the new range sets both. After that,
        // only the flags still false are checked, because appended or inserted values can set a
        // flag but never clear it.
        if (!this.DataContainsNaN && !this.DataContainsBoundaryValues)
        {
            RangeFlags flags = ValueScanner.ScanFlags(yValues.ItemsArray, startIndex, count);
            this.DataContainsNaN = flags.ContainsNaN;
            this.DataContainsBoundaryValues = flags.ContainsBoundaryValues;
            return;
        }

        if (!this.DataContainsNaN)
        {
            this.DataContainsNaN = yValues.ContainsNaN(startIndex, count);
        }

        if (!this.DataContainsBoundaryValues)
        {
            this.DataContainsBoundaryValues = yValues.ContainsBoundaryValues(startIndex, count);
        }
    }

    /// <summary>
    /// Analyzes updated data
    /// </summary>
    /// <param name="yValues">Y data</param>
    /// <param name="acceptsUnsortedData">if set to <c>true</c> analyzes updated data for false positives as well.</param>
    /// <param name="indexWhereUpdated">Index where updated.</param>
    /// <param name="updatedCount">The number of elements updated.</param>
    public override void OnUpdate(ISciList<decimal> yValues, int indexWhereUpdated, int updatedCount, bool acceptsUnsortedData)
    {
        this.AnalyzeUpdatedYValues(yValues, indexWhereUpdated, updatedCount);
    }

    private void AnalyzeUpdatedYValues(ISciList<decimal> yValues, int startIndex, int count)
    {
        int totalCount = ((System.Collections.Generic.ICollection<decimal>)yValues).Count;

        // If both flags are already set, an update may have removed the offending values, so the
        // whole series is rescanned.
        if (this.DataContainsNaN && this.DataContainsBoundaryValues)
        {
            RangeFlags allFlags = ValueScanner.ScanFlags(yValues.ItemsArray, 0, totalCount);
            this.DataContainsNaN = allFlags.ContainsNaN;
            this.DataContainsBoundaryValues = allFlags.ContainsBoundaryValues;
            return;
        }

        if (!this.DataContainsNaN && !this.DataContainsBoundaryValues)
        {
            RangeFlags rangeFlags = ValueScanner.ScanFlags(yValues.ItemsArray, startIndex, count);
            this.DataContainsNaN = rangeFlags.ContainsNaN;
            this.DataContainsBoundaryValues = rangeFlags.ContainsBoundaryValues;
            return;
        }

        // A set flag can only be cleared by scanning the whole series. A clear flag only needs the
        // updated range, since untouched values were already known to be free of it.
        if (this.DataContainsNaN)
        {
            this.DataContainsNaN = yValues.ContainsNaN(0, totalCount);
        }
        else
        {
            this.DataContainsNaN = yValues.ContainsNaN(startIndex, count);
        }

        if (this.DataContainsBoundaryValues)
        {
            this.DataContainsBoundaryValues = yValues.ContainsBoundaryValues(0, totalCount);
        }
        else
        {
            this.DataContainsBoundaryValues = yValues.ContainsBoundaryValues(startIndex, count);
        }
    }

    /// <summary>
    /// Analyzes data after Remove operation
    /// </summary>
    /// <param name="xValues">X data</param>
    /// <param name="yValues">Y data</param>
    /// <param name="acceptsUnsortedData">if set to <c>true</c> analyzes removed data for false positives as well.</param>
    public override void OnRemove(ISciList<DateTime> xValues, ISciList<decimal> yValues, bool acceptsUnsortedData = false)
    {
        this.AnalyzeAfterRemove(xValues, yValues);

        if (!acceptsUnsortedData)
        {
            var result = this.IsDataSortedAscending;
            if (!result)
                throw new InvalidOperationException(StringResources.GetString(196738));
        }
    }

    private void AnalyzeAfterRemove(ISciList<DateTime> xValues, ISciList<decimal> yValues)
    {
        double spacing;
        double tolerance = this._xSpacing * SpacingTolerance;
        int totalCount = ((System.Collections.Generic.ICollection<decimal>)yValues).Count;

        // After a remove, spacing is recomputed over the whole X list against the old tolerance,
        // and MinXSpacing is overwritten with the result rather than taking the smaller value.
        // Sortedness is recomputed here too, so removing the points that broke the order lets the
        // check in OnRemove pass.
        this.DataIsEvenlySpaced = xValues.IsEvenlySpaced(0, ((System.Collections.Generic.ICollection<DateTime>)xValues).Count, tolerance, out spacing);
        this._xSpacing = this.DataIsEvenlySpaced ? spacing : this._xSpacing;
        RecomputeSortedAscending(xValues);
        this.MinXSpacing = spacing;

        // A remove can only clear Y flags, never set them, so only the flags that are currently
        // set are rescanned over the remaining values.
        if (this.DataContainsNaN && this.DataContainsBoundaryValues)
        {
            RangeFlags flags = ValueScanner.ScanFlags(yValues.ItemsArray, 0, totalCount);
            this.DataContainsNaN = flags.ContainsNaN;
            this.DataContainsBoundaryValues = flags.ContainsBoundaryValues;
        }
        else if (this.DataContainsNaN)
        {
            this.DataContainsNaN = yValues.ContainsNaN(0, totalCount);
        }
        else if (this.DataContainsBoundaryValues)
        {
            this.DataContainsBoundaryValues = yValues.ContainsBoundaryValues(0, totalCount);
        }
    }

    /// <summary>
    /// Clears calculator analysis data
    /// </summary>
    public override void Clear()
    {
        base.Clear();
        this._xSpacing = 1.0;
        this.MinXSpacing = double.MaxValue;
    }

    private static double ToDouble(DateTime value)
    {
        // Spacing arithmetic uses raw ticks, each 100 ns, converted to double.
        return value.Ticks;
    }
}
