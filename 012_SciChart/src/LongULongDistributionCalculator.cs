using SciChart.Charting.Model.DataSeries;
using SciChart.Data.Model;
using System;

internal sealed class LongULongDistributionCalculator : BaseDataDistributionCalculator<long, ulong>
{
    private const double SpacingTolerance = 1.25E-4;
    private bool _rescanYOnAppend;
    private double _xSpacing = 1.0;
    /// <summary>
    /// When rescanYOnAppend is true, adding points rechecks Y the same way an update does, so flags
    /// that are already true can also be cleared.
    /// </summary>
    public LongULongDistributionCalculator(bool rescanYOnAppend)
    {
        this.SortedAscending = true;
        this.EvenlySpaced = true;
        this.MinXSpacing = double.MaxValue;
        this._rescanYOnAppend = rescanYOnAppend;
    }

    public bool SortedAscending
    {
        get
        {
            return this.DataIsSortedAscending;
        }

        set
        {
            this.DataIsSortedAscending = value;
        }
    }

    public bool EvenlySpaced
    {
        get
        {
            return this.DataIsEvenlySpaced;
        }

        set
        {
            this.DataIsEvenlySpaced = value;
        }
    }

    internal double XSpacing
    {
        get
        {
            return this._xSpacing;
        }
    }

    public override void OnAppend(ISciList<long> xValues, ISciList<ulong> yValues, int appendedCount, bool acceptsUnsortedData)
    {
        this.ProcessAppend(xValues, yValues, appendedCount);
        // The flags are updated before the check so they stay consistent even when unsorted data
        // is rejected.
        if (!acceptsUnsortedData && !this.DataIsSortedAscending)
        {
            throw new InvalidOperationException(StringResources.GetString(157486));
        }
    }

    private void ProcessAppend(ISciList<long> xValues, ISciList<ulong> yValues, int appendedCount)
    {
        double lastGap = default(double);
        int count = ((System.Collections.Generic.ICollection<long>)xValues).Count;
        int startIndex = count - appendedCount;

        if (this.SortedAscending)
        {
            bool rangeSorted = appendedCount == 1 || xValues.IsSortedAscending(startIndex, appendedCount);
            // Only the boundary between the old last point and the first new point needs checking
            // here, since the new block is checked on its own and the old data was already sorted.
            bool joinSorted = count <= 1 || startIndex <= 0 || !(((System.Collections.Generic.IList<long>)xValues)[startIndex] < ((System.Collections.Generic.IList<long>)xValues)[startIndex - 1]);
            this.SortedAscending = rangeSorted & joinSorted;
        }

        double spacing = 1.0;
        // The tolerance scales with the current spacing, so a spacing of 1000 allows a deviation
        // of 0.125 and a spacing of 1 allows 0.000125.
        double tolerance = this._xSpacing * SpacingTolerance;
        bool rangeEvenlySpaced = appendedCount == 1 || xValues.IsEvenlySpaced(startIndex, appendedCount, tolerance, out spacing);
        if (appendedCount > 1)
        {
            this.MinXSpacing = spacing < this.MinXSpacing ? spacing : this.MinXSpacing;
        }
        if (!rangeEvenlySpaced)
        {
            this.EvenlySpaced = false;
        }
        // A single earlier point gives no spacing yet, so an even block sets it.
        if (startIndex == 1 && appendedCount >= 2 && rangeEvenlySpaced)
        {
            this._xSpacing = spacing;
        }

        // When appending to existing data, the new block's internal spacing must match the spacing
        // already tracked or the series stops being evenly spaced; with 10 points spaced 5 and a
        // tolerance of 5 * 1.25E-4, a block spaced 6 clears the flag.
        if (count > appendedCount && appendedCount >= 2 && Math.Abs(this._xSpacing - spacing) > tolerance)
        {
            this.EvenlySpaced = false;
        }

        if (startIndex > 0)
        {
            double previous = ToDouble(((System.Collections.Generic.IList<long>)xValues)[startIndex - 1]);
            lastGap = ToDouble(((System.Collections.Generic.IList<long>)xValues)[startIndex]) - previous;
            // With two points or fewer there is no earlier spacing to compare against, so only a
            // zero gap (a duplicated X) rules out even spacing.
            if (((System.Collections.Generic.ICollection<long>)xValues).Count <= 2)
            {
                if (lastGap == 0.0)
                {
                    this.EvenlySpaced = false;
                }
            }
            else if (Math.Abs(lastGap - this._xSpacing) > tolerance)
            {
                this.EvenlySpaced = false;
            }
            // The tracked spacing follows the gap at the join only while the series is still
            // evenly spaced; once that flag is false the last good spacing is kept.
            this._xSpacing = this.EvenlySpaced ? lastGap : this._xSpacing;
            // Zero gaps from duplicate X values are never taken as the minimum spacing.
            this.MinXSpacing = (lastGap < this.MinXSpacing && lastGap != 0.0) ? lastGap : this.MinXSpacing;
        }

        // When the whole series was just appended, its spacing comes only from the block scan, as
        // there is no join gap.
        if (startIndex == 0)
        {
            this._xSpacing = this.EvenlySpaced ? spacing : this._xSpacing;
        }

        this.UpdateYFlagsOnAdd(yValues, startIndex, appendedCount);
    }

    public override void OnInsert(ISciList<long> xValues, ISciList<ulong> yValues, int indexWhereInserted, int insertedCount, bool acceptsUnsortedData)
    {
        this.ProcessInsert(xValues, yValues, indexWhereInserted, insertedCount);
        if (!acceptsUnsortedData && !this.SortedAscending)
        {
            throw new InvalidOperationException(StringResources.GetString(156944));
        }
    }

    private void ProcessInsert(ISciList<long> xValues, ISciList<ulong> yValues, int insertIndex, int insertedCount)
    {
        double leftGap = default(double);
        double rightGap = default(double);
        int endIndex = insertIndex + insertedCount - 1;

        if (this.SortedAscending)
        {
            bool sorted = false;
            bool rangeSorted = insertedCount == 1 || xValues.IsSortedAscending(insertIndex, insertedCount);
            if (rangeSorted)
            {
                // An inserted block keeps the series sorted only if it is sorted itself and fits
                // between its left and right neighbours; inserting at the end needs no right
                // check.
                if (insertIndex == 0 || ((System.Collections.Generic.IList<long>)xValues)[insertIndex] >= ((System.Collections.Generic.IList<long>)xValues)[insertIndex - 1])
                {
                    if (endIndex < ((System.Collections.Generic.ICollection<long>)xValues).Count - 1)
                    {
                        sorted = ((System.Collections.Generic.IList<long>)xValues)[endIndex] <= ((System.Collections.Generic.IList<long>)xValues)[endIndex + 1];
                    }
                    else
                    {
                        sorted = true;
                    }
                }
            }
            this.SortedAscending = sorted;
        }

        double spacing = 1.0;
        double tolerance = this._xSpacing * SpacingTolerance;
        bool rangeEvenlySpaced = insertedCount == 1 || xValues.IsEvenlySpaced(insertIndex, insertedCount, tolerance, out spacing);
        if (insertedCount > 1)
        {
            this.MinXSpacing = spacing < this.MinXSpacing ? spacing : this.MinXSpacing;
        }
        if (!rangeEvenlySpaced)
        {
            this.EvenlySpaced = false;
        }
        if (((System.Collections.Generic.ICollection<long>)xValues).Count > insertedCount && insertedCount >= 2 && Math.Abs(this._xSpacing - spacing) > tolerance)
        {
            this.EvenlySpaced = false;
        }

        if (insertIndex > 0)
        {
            double previous = ToDouble(((System.Collections.Generic.IList<long>)xValues)[insertIndex - 1]);
            leftGap = ToDouble(((System.Collections.Generic.IList<long>)xValues)[insertIndex]) - previous;
            if (((System.Collections.Generic.ICollection<long>)xValues).Count <= 2)
            {
                if (leftGap == 0.0)
                {
                    this.EvenlySpaced = false;
                }
            }
            else if (Math.Abs(leftGap - this._xSpacing) > tolerance)
            {
                this.EvenlySpaced = false;
            }
            this._xSpacing = this.EvenlySpaced ? leftGap : this._xSpacing;
            this.MinXSpacing = (leftGap < this.MinXSpacing && leftGap != 0.0) ? leftGap : this.MinXSpacing;
        }

        // Inserting into the middle creates two joins, so the right-hand gap is checked against
        // the spacing as well as the left.
        if (endIndex < ((System.Collections.Generic.ICollection<long>)xValues).Count - 1)
        {
            double last = ToDouble(((System.Collections.Generic.IList<long>)xValues)[endIndex]);
            rightGap = ToDouble(((System.Collections.Generic.IList<long>)xValues)[endIndex + 1]) - last;
            if (((System.Collections.Generic.ICollection<long>)xValues).Count <= 2)
            {
                if (rightGap == 0.0)
                {
                    this.EvenlySpaced = false;
                }
            }
            else if (Math.Abs(rightGap - this._xSpacing) > tolerance)
            {
                this.EvenlySpaced = false;
            }
            this._xSpacing = this.EvenlySpaced ? rightGap : this._xSpacing;
            this.MinXSpacing = (rightGap < this.MinXSpacing && rightGap != 0.0) ? rightGap : this.MinXSpacing;
        }

        // Spacing is reset from the block scan only when the insert covers the whole series.
        if (insertIndex == 0 && endIndex >= ((System.Collections.Generic.ICollection<long>)xValues).Count - 1)
        {
            this._xSpacing = this.EvenlySpaced ? spacing : this._xSpacing;
        }

        this.UpdateYFlagsOnAdd(yValues, insertIndex, insertedCount);
    }

    private void UpdateYFlagsOnAdd(ISciList<ulong> yValues, int startIndex, int count)
    {
        if (this._rescanYOnAppend)
        {
            this.UpdateYFlags(yValues, startIndex, count);
            return;
        }

        // While neither Y flag is set, one combined scan of the new points sets both; once a flag
        // is true, adding points cannot clear it, so only the false flags are rescanned.
        if (!this.DataContainsNaN && !this.DataContainsBoundaryValues)
        {
            RangeFlags flags = ValueScanner.ScanFlags<ulong>(yValues.ItemsArray, startIndex, count);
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

    public override void OnUpdate(ISciList<ulong> yValues, int indexWhereUpdated, int updatedCount, bool acceptsUnsortedData)
    {
        this.UpdateYFlags(yValues, indexWhereUpdated, updatedCount);
    }

    private void UpdateYFlags(ISciList<ulong> yValues, int startIndex, int count)
    {
        // When both flags are set, an update may have removed the only flagged values, so the
        // whole series is rescanned to let either flag go false.
        if (this.DataContainsNaN && this.DataContainsBoundaryValues)
        {
            RangeFlags flags = ValueScanner.ScanFlags<ulong>(yValues.ItemsArray, 0, ((System.Collections.Generic.ICollection<ulong>)yValues).Count);
            this.DataContainsNaN = flags.ContainsNaN;
            this.DataContainsBoundaryValues = flags.ContainsBoundaryValues;
            return;
        }

        if (!this.DataContainsNaN && !this.DataContainsBoundaryValues)
        {
            RangeFlags rangeFlags = ValueScanner.ScanFlags<ulong>(yValues.ItemsArray, startIndex, count);
            this.DataContainsNaN = rangeFlags.ContainsNaN;
            this.DataContainsBoundaryValues = rangeFlags.ContainsBoundaryValues;
            return;
        }

        // A flag that is already true is rechecked over the whole series because the updated
        // points may have been the only ones that set it; a false flag only needs the updated
        // range.
        if (this.DataContainsNaN)
        {
            this.DataContainsNaN = yValues.ContainsNaN(0, ((System.Collections.Generic.ICollection<ulong>)yValues).Count);
        }
        else
        {
            this.DataContainsNaN = yValues.ContainsNaN(startIndex, count);
        }

        if (this.DataContainsBoundaryValues)
        {
            this.DataContainsBoundaryValues = yValues.ContainsBoundaryValues(0, ((System.Collections.Generic.ICollection<ulong>)yValues).Count);
            return;
        }
        this.DataContainsBoundaryValues = yValues.ContainsBoundaryValues(startIndex, count);
    }

    public override void OnRemove(ISciList<long> xValues, ISciList<ulong> yValues, bool acceptsUnsortedData)
    {
        this.ProcessRemove(xValues, yValues);
        if (!acceptsUnsortedData && !this.SortedAscending)
        {
            throw new InvalidOperationException(StringResources.GetString(158714));
        }
    }

    private void ProcessRemove(ISciList<long> xValues, ISciList<ulong> yValues)
    {
        double spacing = default(double);
        double tolerance = this._xSpacing * SpacingTolerance;

        // Removal can break or restore even spacing anywhere, so the whole X series is rescanned,
        // and the minimum spacing is taken from that scan.
        this.DataIsEvenlySpaced = xValues.IsEvenlySpaced(0, ((System.Collections.Generic.ICollection<long>)xValues).Count, tolerance, out spacing);
        this._xSpacing = this.DataIsEvenlySpaced ? spacing : this._xSpacing;
        RecomputeSortedAscending(xValues);
        this.MinXSpacing = spacing;

        if (this.DataContainsNaN && this.DataContainsBoundaryValues)
        {
            RangeFlags flags = ValueScanner.ScanFlags<ulong>(yValues.ItemsArray, 0, ((System.Collections.Generic.ICollection<ulong>)yValues).Count);
            this.DataContainsNaN = flags.ContainsNaN;
            this.DataContainsBoundaryValues = flags.ContainsBoundaryValues;
            return;
        }

        // Removal cannot add NaN or boundary values, so only a flag that is already true is
        // rechecked, over the whole series.
        if (this.DataContainsNaN)
        {
            this.DataContainsNaN = yValues.ContainsNaN(0, ((System.Collections.Generic.ICollection<ulong>)yValues).Count);
            return;
        }

        if (this.DataContainsBoundaryValues)
        {
            this.DataContainsBoundaryValues = yValues.ContainsBoundaryValues(0, ((System.Collections.Generic.ICollection<ulong>)yValues).Count);
        }
    }

    /// <summary>
    /// Resets the spacing state to the same values the constructor sets, so the next append starts
    /// tracking from scratch.
    /// </summary>
    public override void Clear()
    {
        base.Clear();
        this._xSpacing = 1.0;
        this.MinXSpacing = double.MaxValue;
    }

    private static double ToDouble(long value)
    {
        return value;
    }
}
