using System;
using SciChart.Charting.Model.DataSeries;
using SciChart.Data.Model;

/// <summary>
/// Tracks sortedness, even spacing, spacing values and NaN/boundary presence for a short/short
/// series, updated incrementally on each change rather than by rescanning everything.
/// </summary>
internal sealed class ShortShortDistributionCalculator : BaseDataDistributionCalculator<short, short>
{
    public ShortShortDistributionCalculator(bool rescanSpecialValues)
    {
        this.DataIsSortedAscending = true;
        this.DataIsEvenlySpaced = true;
        // MinXSpacing starts at Double.MaxValue so the first real spacing found always replaces
        // it; Clear restores the same start state.
        this.MinXSpacing = Double.MaxValue;
    
        this.rescanSpecialValues = rescanSpecialValues;
    }

    public bool IsXSorted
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

    public bool IsXEvenlySpaced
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

    internal double CurrentXSpacing
    {
        get
        {
            return this.xSpacing;
        }
    }

    /// <summary>
    /// Spacing comparisons are relative to the current spacing. For example, a spacing of 2.0 gives
    /// a tolerance of 0.00025.
    /// </summary>
    private const double RelativeSpacingTolerance = 0.000125;

    private bool rescanSpecialValues;

    /// <summary>
    /// Starts at 1.0 so the tolerance computed before any spacing is known is non-zero.
    /// </summary>
    private double xSpacing = 1.0;

    public override void OnAppend(ISciList<short> xValues, ISciList<short> yValues, int appendedCount, bool acceptsUnsortedData)
    {
        this.Revise(xValues, yValues, appendedCount); 

        if (!acceptsUnsortedData)
        {
            if (!this.DataIsSortedAscending)
            {
                throw new InvalidOperationException(StringResources.GetString(191288));
            }
        }
    }

    private void Revise(ISciList<short> xValues, ISciList<short> yValues, int appendedCount)
    {
        double deltaX = default(double);

        int newLength = xValues.Count;
        int index = newLength - appendedCount;

        int startOfAppend = index;

        if (this.DataIsSortedAscending)
        {
            // A single appended point has nothing to compare within the block, so only the join to
            // the previous point decides sortedness.
            this.DataIsSortedAscending = appendedCount == 1 || xValues.IsSortedAscending(startOfAppend, appendedCount);

            // Checks the seam between the old last point and the first appended one, which the
            // block check cannot see.
            var isMonotonic = newLength <= 1 || index <= 0 || xValues[index] >= xValues[index - 1];

            this.DataIsSortedAscending = this.DataIsSortedAscending && isMonotonic;
        }

        var xspacing = 1.0;
        // The tolerance comes from the spacing seen before this append, so it must be computed
        // before xSpacing is overwritten below.
        var precision = this.xSpacing * RelativeSpacingTolerance;
                        
        var evenlySpaced = appendedCount == 1 || xValues.IsEvenlySpaced(startOfAppend, appendedCount, precision, out xspacing);

        if (appendedCount > 1)
        {
            this.MinXSpacing = xspacing < this.MinXSpacing ? xspacing : this.MinXSpacing;
        }

        if (!evenlySpaced)
        {
            this.DataIsEvenlySpaced = false;
        }

        // A single earlier point gives no spacing yet, so an even block sets it.
        if (startOfAppend == 1 && appendedCount >= 2 && evenlySpaced)
        {
            this.xSpacing = xspacing;
        }

        // A multi-point block that is evenly spaced in itself still breaks even spacing if its
        // step differs from the existing series' step.
        if (newLength > appendedCount && appendedCount >= 2 && Math.Abs(this.xSpacing - xspacing) > precision)
        {
            this.DataIsEvenlySpaced = false;
        }

        if (startOfAppend > 0)
        {
            var xOld = ToDouble(xValues[startOfAppend - 1]);
            deltaX = ToDouble(xValues[startOfAppend]) - xOld;

            // With only two points there is no earlier spacing to compare with, so only a zero gap
            // (duplicate X) counts as uneven.
            if (newLength > 2)
            {
                if (Math.Abs(deltaX - this.xSpacing) > precision)
                {
                    this.DataIsEvenlySpaced = false;
                }
            }
            else
            {
                if (deltaX == 0)
                {
                    this.DataIsEvenlySpaced = false;
                }
            }

            // xSpacing only follows the newest gap while the series is still evenly spaced; once
            // uneven, the last good spacing is kept.
            this.xSpacing = this.DataIsEvenlySpaced ? deltaX : this.xSpacing;

            // Zero gaps are skipped so duplicate X values never make the minimum spacing zero.
            this.MinXSpacing = deltaX < this.MinXSpacing && deltaX != 0 ? deltaX : this.MinXSpacing;

        }

        // When the whole series is the appended block, its internal step becomes the spacing.
        if (startOfAppend == 0)
        {
            this.xSpacing = this.DataIsEvenlySpaced ? xspacing : this.xSpacing;
        }

        this.DetectSpecialValuePresence(yValues, startOfAppend, appendedCount);
    }

    public override void OnInsert(ISciList<short> xValues, ISciList<short> yValues, int indexWhereInserted, int insertedCount, bool acceptsUnsortedData)
    {
        this.Revise(xValues, yValues, indexWhereInserted, insertedCount); 

        if (!acceptsUnsortedData)
        {
            if (!this.DataIsSortedAscending)
            {
                throw new InvalidOperationException(StringResources.GetString(190754));
            }
        }
    }

    private void Revise(ISciList<short> xValues, ISciList<short> yValues, int indexWhereInserted, int insertedCount)
    {
        double result;
        double deltaX = 0.0;
        var lastIndex = indexWhereInserted + insertedCount - 1;
        var xspacing = 1.0;
        var precision = this.xSpacing * RelativeSpacingTolerance;

        if (this.DataIsSortedAscending)
        {
            // An insert is sorted only if the block is sorted and both seams, to the left
            // neighbour and to the right neighbour, are in order.
            var newSortedState = (insertedCount == 1 || xValues.IsSortedAscending(indexWhereInserted, insertedCount)) && (indexWhereInserted == 0
                || xValues[indexWhereInserted] >= xValues[indexWhereInserted - 1])
                && (lastIndex >= xValues.Count - 1 || xValues[lastIndex] <= xValues[lastIndex + 1]);

            this.DataIsSortedAscending = newSortedState;
        }

        var evenlySpaced = insertedCount == 1 || xValues.IsEvenlySpaced(indexWhereInserted, insertedCount, precision, out xspacing);

        if (insertedCount > 1)
        {
            this.MinXSpacing = xspacing < this.MinXSpacing ? xspacing : this.MinXSpacing;
        }

        if (!evenlySpaced)
        {
            this.DataIsEvenlySpaced = false;
        }

        if (xValues.Count > insertedCount && insertedCount >= 2 && Math.Abs(this.xSpacing - xspacing) > precision)
        {
            this.DataIsEvenlySpaced = false;
        }

        if (indexWhereInserted > 0)
        {
            var xOld = ToDouble(xValues[indexWhereInserted - 1]);
            deltaX = ToDouble(xValues[indexWhereInserted]) - xOld;

            if (xValues.Count > 2)
            {
                if (Math.Abs(deltaX - this.xSpacing) > precision)
                {
                    this.DataIsEvenlySpaced = false;
                }
            }
            else 
            {
                if (deltaX == 0)
                {
                    this.DataIsEvenlySpaced = false;
                }
            }
            this.xSpacing = this.DataIsEvenlySpaced ? deltaX : this.xSpacing;

            this.MinXSpacing = deltaX < this.MinXSpacing && deltaX != 0 ? deltaX : this.MinXSpacing;
        }

        // Checks the gap between the last inserted point and the following original point; the
        // left seam is handled above.
        if (lastIndex < xValues.Count - 1)
        {
            var xOld = ToDouble(xValues[lastIndex]);
            deltaX = ToDouble(xValues[lastIndex + 1]) - xOld;

            if (xValues.Count > 2)
            {
                if (Math.Abs(deltaX - this.xSpacing) > precision)
                {
                    this.DataIsEvenlySpaced = false;
                }
            }
            else
            {
                if (deltaX == 0)
                {
                    this.DataIsEvenlySpaced = false;                        
                }
            }

            this.xSpacing = this.DataIsEvenlySpaced ? deltaX : this.xSpacing;

            this.MinXSpacing = deltaX < this.MinXSpacing && deltaX != 0 ? deltaX : this.MinXSpacing;
        }

        // Only when the insert covers the whole series does the block's own step become the
        // spacing.
        if (indexWhereInserted == 0 && lastIndex >= xValues.Count - 1)
        {
            this.xSpacing = this.DataIsEvenlySpaced ? xspacing : this.xSpacing;               
        }

        this.DetectSpecialValuePresence(yValues, indexWhereInserted, insertedCount);
    }

    private void DetectSpecialValuePresence(ISciList<short> yValues, int indexWhereModified, int countModified)
    {
        if (this.rescanSpecialValues)
        {
            this.UpdateSpecialValuePresence(yValues, indexWhereModified, countModified);
            return;
        }

        // With neither flag set, one pass over just the changed range sets both flags together.
        if (!this.DataContainsNaN && !this.DataContainsBoundaryValues)
        {
            var yFlags = ValueScanner.ScanFlags<short>(yValues.ItemsArray, indexWhereModified, countModified);
            this.DataContainsNaN = yFlags.ContainsNaN;
            this.DataContainsBoundaryValues = yFlags.ContainsBoundaryValues;

            return;
        }

        // Flags are only ever raised here, never cleared, because appended or inserted values
        // cannot remove earlier NaN or boundary values.
        if (!this.DataContainsNaN)
        {
            this.DataContainsNaN = yValues.ContainsNaN(indexWhereModified, countModified);
        }

        if (!this.DataContainsBoundaryValues)
        {
            this.DataContainsBoundaryValues = yValues.ContainsBoundaryValues(indexWhereModified, countModified);
        }
    }

    private void UpdateSpecialValuePresence(ISciList<short> yValues, int indexWhereUpdated, int updatedCount)
    {
        // With both flags set, the overwritten values may have been the only ones, so the whole
        // series is rescanned to allow clearing.
        if (this.DataContainsNaN && this.DataContainsBoundaryValues)
        {
            var allFlags = ValueScanner.ScanFlags<short>(yValues.ItemsArray, 0, yValues.Count);
            this.DataContainsNaN = allFlags.ContainsNaN;
            this.DataContainsBoundaryValues = allFlags.ContainsBoundaryValues;

            return;
        }

        if (!this.DataContainsNaN && !this.DataContainsBoundaryValues)
        {
            var updatedFlags = ValueScanner.ScanFlags<short>(yValues.ItemsArray, indexWhereUpdated, updatedCount);
            this.DataContainsNaN = updatedFlags.ContainsNaN;
            this.DataContainsBoundaryValues = updatedFlags.ContainsBoundaryValues;

            return;
        }

        // A flag that was set needs a full rescan to possibly clear; a flag that was clear only
        // needs the updated range checked.
        this.DataContainsNaN = this.DataContainsNaN
            ? yValues.ContainsNaN(0, yValues.Count)
            : yValues.ContainsNaN(indexWhereUpdated, updatedCount);

        this.DataContainsBoundaryValues = this.DataContainsBoundaryValues
            ? yValues.ContainsBoundaryValues(0, yValues.Count)
            : yValues.ContainsBoundaryValues(indexWhereUpdated, updatedCount);
    }

    /// <summary>
    /// Updates change only Y values, so sortedness and spacing are left as they are.
    /// </summary>
    public override void OnUpdate(ISciList<short> yValues, int indexWhereUpdated, int updatedCount, bool acceptsUnsortedData)
    {
        this.UpdateSpecialValuePresence(yValues, indexWhereUpdated, updatedCount);
    }

    public override void OnRemove(ISciList<short> xValues, ISciList<short> yValues, bool acceptsUnsortedData)
    {
        this.Revise(xValues, yValues);  

        if (!acceptsUnsortedData)
        {
            if (!this.DataIsSortedAscending)
            {
                throw new InvalidOperationException(StringResources.GetString(192276));
            }
        }
    }

    private void Revise(ISciList<short> xValues, ISciList<short> yValues)
    {
        double deltaX = default(double);

        var precision = this.xSpacing * RelativeSpacingTolerance;
        // After a removal the spacing state is rebuilt from the full X series instead of being
        // adjusted incrementally, and so is the sorted flag that OnRemove checks.
        this.DataIsEvenlySpaced = xValues.IsEvenlySpaced(0, xValues.Count, precision, out deltaX);
        this.xSpacing = this.DataIsEvenlySpaced ? deltaX : this.xSpacing;
        RecomputeSortedAscending(xValues);

        // MinXSpacing becomes the spacing reported by the full scan, replacing any smaller earlier
        // value.
        this.MinXSpacing = deltaX;

        if (this.DataContainsNaN && this.DataContainsBoundaryValues)
        {
            var data = ValueScanner.ScanFlags<short>(yValues.ItemsArray, 0, yValues.Count);

            this.DataContainsNaN = data.ContainsNaN;
            this.DataContainsBoundaryValues = data.ContainsBoundaryValues;

            return;
        }

        // Removal can only clear flags, so only flags that are already set need rescanning. The
        // early returns mean at most one flag is rechecked.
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
        this.MinXSpacing = Double.MaxValue;
        this.xSpacing = 1.0;
    }

    /// <summary>
    /// A short always widens exactly to double, so spacing arithmetic cannot overflow the short
    /// range.
    /// </summary>
    private static double ToDouble(short value)
    {
        return value;
    }
}
