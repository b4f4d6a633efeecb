using System;
using SciChart.Charting.Model.DataSeries;
using SciChart.Data.Model;

internal sealed class LongUIntDistributionCalculator : BaseDataDistributionCalculator<long, uint>
{
    /// <summary>
    /// The relative error to ignore when comparing X spacing, as a fraction of the current spacing.
    /// </summary>
    private const double RelativeError = 0.000125;

    /// <summary>
    /// Whether the Y flags are re-evaluated when the data changes.
    /// </summary>
    private readonly bool _orderData;

    /// <summary>
    /// Temporary X interval used to compare X spacing.
    /// </summary>
    private double _xSpacing = 1.0;

    /// <summary>
    /// Initializes a new instance of the <see cref="LongUIntDistributionCalculator" /> class.
    /// </summary>
    /// <param name="orderData">if set to <c>true</c> [order data].</param>
    public LongUIntDistributionCalculator(bool orderData)
    {
        XIsSortedAscending = true;
        XIsEvenlySpaced = true;
        
        // MaxValue marks that no gap has been measured yet, so the first real gap always replaces
        // it.
        MinXSpacing = double.MaxValue;
        this._orderData = orderData;
    }

    public bool XIsSortedAscending
    {
        get { return this.DataIsSortedAscending; }
        set { this.DataIsSortedAscending = value; }
    }

    public bool XIsEvenlySpaced
    {
        get { return this.DataIsEvenlySpaced; }
        set { this.DataIsEvenlySpaced = value; }
    }

    internal double XSpacing
    {
        get
        {
            return this._xSpacing;
        }
    }

    public override void OnAppend(ISciList<long> xValues, ISciList<uint> yValues, int appendedCount, bool acceptsUnsortedData)
    {
        // Calculate
        this.Calculate(xValues, yValues, appendedCount);
        // If this fails, the data was filtered and flag passed incorrectly.
        if (!acceptsUnsortedData)
        {
            // Rejects unsorted data only after the flags are updated, so the calculator state
            // already reflects the appended points when this throws.
            if (!this.DataIsSortedAscending)
            {
                throw new InvalidOperationException(StringResources.GetString(104618));
            }
        }
    }

    private void Calculate(ISciList<long> xValues, ISciList<uint> yValues, int count)
    {
        int index = xValues.Count - count;

        // First pass: determine how sorted list is.
        if (this.XIsSortedAscending)
        {
            // The slice and its join with the previous point are checked separately, so appending
            // costs time proportional to the appended count rather than the series length.
            bool ascending = count == 1 || xValues.IsSortedAscending(index, count);
            bool atJoin = xValues.Count <= 1 || index <= 0 || xValues[index] >= xValues[index - 1];

            this.XIsSortedAscending = ascending && atJoin;
        }

        // Second pass: determine the spacing now.

        // Identify if evenly spaced
        double spacing = 1;
        // The tolerance scales with the last known spacing, so with the default spacing of 1 it is
        // 0.000125; for whole-number X any nonzero mismatch counts as uneven.
        double error = this._xSpacing * RelativeError;

        bool evenSlice = count == 1 || xValues.IsEvenlySpaced(index, count, error, out spacing);

        if (count > 1)
        {
            this.MinXSpacing = spacing < this.MinXSpacing ? spacing : this.MinXSpacing;
        }

        if (!evenSlice)
        {
            this.XIsEvenlySpaced = false;
        }

        // A single earlier point gives no spacing yet, so an even block sets it.
        if (index == 1 && count >= 2 && evenSlice)
        {
            this._xSpacing = spacing;
        }

        // A multi-point slice appended to existing data must match the spacing already tracked, or
        // the series as a whole is no longer even.
        if (xValues.Count > count && count >= 2 && Math.Abs(this._xSpacing - spacing) > error)
        {
            this.XIsEvenlySpaced = false;
        }
        
        // Checks the gap across the join between the old last point and the first appended point,
        // since the slice test alone cannot see it.
        if (index > 0)
        {
            double previous = ToDouble(xValues[index - 1]);
            double delta = ToDouble(xValues[index]) - previous;

            // With only two points there is no earlier spacing to compare against, so only a
            // repeated X value breaks even spacing.
            if (xValues.Count <= 2)
            {
                if (delta == 0)
                {
                    this.XIsEvenlySpaced = false;
                }
            }
            else
            {
                if (Math.Abs(delta - this._xSpacing) > error)
                {
                    this.XIsEvenlySpaced = false;
                }
            }

            // Tracked spacing follows the latest gap only while the series stays even; once
            // uneven, the last good value is kept for later tolerance checks.
            this._xSpacing = this.XIsEvenlySpaced ? delta : this._xSpacing;
            
            // Zero gaps from repeated X values are skipped so the minimum spacing never becomes
            // zero.
            this.MinXSpacing = delta < this.MinXSpacing && delta != 0 ? delta : this.MinXSpacing;
        }

        // When the appended slice is the whole series, its own spacing becomes the tracked
        // spacing.
        if (index == 0)
        {
            // If data is evenly spaced assign a temporary value. This is only possible
            // at the beginning of the data.
            this._xSpacing = this.XIsEvenlySpaced ? spacing : this._xSpacing;
        }

        this.EvaluateYValues(yValues, index, count);
    }

    public override void OnInsert(ISciList<long> xValues, ISciList<uint> yValues, int indexWhereInserted, int insertedCount, bool acceptsUnsortedData)
    {
        // Calculate
        this.Calculate(xValues, yValues, indexWhereInserted, insertedCount);
        // If this fails, the data passed incorrectly.
        if (!acceptsUnsortedData)
        {
            if (!this.XIsSortedAscending)
            {
                throw new InvalidOperationException(StringResources.GetString(106140));
            }
        }
    }

    private void Calculate(ISciList<long> xValues, ISciList<uint> yValues, int index, int count)
    {
        double current, delta;
        int lastIndex = index + count - 1;

        // First pass: determine how sorted list is.
        if (this.XIsSortedAscending)
        {
            // NB: we were using full check of sort here which turned out to be slow when inserting in the middle of data with 1M+ points
            // Do a faster check, that slices are not-overlapping and within valid bounds
            bool areSortedWithinRange = count == 1 || xValues.IsSortedAscending(index, count);
            // Only the two boundaries of the inserted block are compared with their neighbours,
            // relying on the existing data already being sorted when the flag was true.
            bool lowerBoundNotOk = index != 0 && xValues[index] < xValues[index - 1];
            bool upperBoundNotOk = lastIndex < xValues.Count - 1 && xValues[lastIndex] > xValues[lastIndex + 1];

            this.XIsSortedAscending = areSortedWithinRange && !lowerBoundNotOk && !upperBoundNotOk;
        }

        // Second pass: determine the spacing now.

        // Identify if evenly spaced
        double spacing = 1;
        double error = this._xSpacing * RelativeError;

        bool evenSlice = count == 1 || xValues.IsEvenlySpaced(index, count, error, out spacing);

        if (count > 1)
        {
            this.MinXSpacing = spacing < this.MinXSpacing ? spacing : this.MinXSpacing;
        }

        if (!evenSlice)
        {
            this.XIsEvenlySpaced = false;
        }

        if (xValues.Count > count && count >= 2 && Math.Abs(this._xSpacing - spacing) > error)
        {
            this.XIsEvenlySpaced = false;
        }

        // Now recalculate evenly spaced:
        // We are only doing this for the possibly affected points,
        // because otherwise we would make insert operate in O(n).

        if (index > 0)
        {
            current = ToDouble(xValues[index - 1]);

            delta = ToDouble(xValues[index]) - current;

            if (xValues.Count <= 2)
            {
                if (delta == 0)
                {
                    this.XIsEvenlySpaced = false;
                }
            }
            else
            {
                if (Math.Abs(delta - this._xSpacing) > error)
                {
                    this.XIsEvenlySpaced = false;
                }
            }

            this._xSpacing = this.XIsEvenlySpaced ? delta : this._xSpacing;
            this.MinXSpacing = delta < MinXSpacing && delta != 0 ? delta : MinXSpacing;
        }

        // The gap after the inserted block is checked as well, because an insert in the middle
        // creates two new joins.
        if (lastIndex < xValues.Count - 1)
        {
            current = ToDouble(xValues[lastIndex]);

            delta = ToDouble(xValues[lastIndex + 1]) - current;

            if (xValues.Count <= 2)
            {
                if (delta == 0)
                {
                    this.XIsEvenlySpaced = false;
                }
            }
            else
            {
                if (Math.Abs(delta - this._xSpacing) > error)
                {
                    this.XIsEvenlySpaced = false;
                }
            }

            // If both joins are checked, the trailing gap wins as the tracked spacing.
            this._xSpacing = this.XIsEvenlySpaced ? delta : this._xSpacing;
            this.MinXSpacing = delta < MinXSpacing && delta != 0 ? delta : MinXSpacing;
        }

        // Spacing can be reset from the slice only when the insert replaces the series from start
        // to end.
        if (index == 0 && lastIndex >= xValues.Count - 1)
        {
            // If data is evenly spaced assign a temporary value. This is only possible
            // at the beginning of the data when the inserted points reach its end.
            this._xSpacing = this.XIsEvenlySpaced ? spacing : this._xSpacing;
        }

        this.EvaluateYValues(yValues, index, count);
    }

    private void EvaluateYValues(ISciList<uint> yValues, int index, int count)
    {
        // With this flag set, every change rescans Y through the update path, which can clear
        // flags as well as set them.
        if (this._orderData)
        {
            this.UpdateYValues(yValues, index, count);
            return;
        }

        // When neither flag is set, one scan over the new range finds both flags together;
        // otherwise only the still-clear flags are checked.
        if (!this.DataContainsNaN && !this.DataContainsBoundaryValues)
        {
            RangeFlags evaluation = ValueScanner.ScanFlags<uint>(yValues.ItemsArray, index, count);

            this.DataContainsNaN = evaluation.ContainsNaN;
            this.DataContainsBoundaryValues = evaluation.ContainsBoundaryValues;
            return;
        }

        if (!this.DataContainsNaN)
        {
            this.DataContainsNaN = yValues.ContainsNaN(index, count);
        }

        if (!this.DataContainsBoundaryValues)
        {
            this.DataContainsBoundaryValues = yValues.ContainsBoundaryValues(index, count);
        }
    }

    public override void OnUpdate(ISciList<uint> yValues, int indexWhereUpdated, int updatedCount, bool acceptsUnsortedData)
    {
        this.UpdateYValues(yValues, indexWhereUpdated, updatedCount);
    }

    private void UpdateYValues(ISciList<uint> yValues, int index, int count)
    {
        // Once a flag is set, an update may have removed the value that set it, so the whole
        // series must be rescanned to clear it; a flag that is clear only needs the updated range.
        if (this.DataContainsNaN && this.DataContainsBoundaryValues)
        {
            RangeFlags evaluation = ValueScanner.ScanFlags<uint>(yValues.ItemsArray, 0, yValues.Count);

            this.DataContainsNaN = evaluation.ContainsNaN;
            this.DataContainsBoundaryValues = evaluation.ContainsBoundaryValues;
            return;
        }

        if (!this.DataContainsNaN && !this.DataContainsBoundaryValues)
        {
            RangeFlags evaluation = ValueScanner.ScanFlags<uint>(yValues.ItemsArray, index, count);

            this.DataContainsNaN = evaluation.ContainsNaN;
            this.DataContainsBoundaryValues = evaluation.ContainsBoundaryValues;
            return;
        }

        // A set flag is rechecked over the full list, a clear one only over the updated range.
        this.DataContainsNaN = this.DataContainsNaN
            ? yValues.ContainsNaN(0, yValues.Count)
            : yValues.ContainsNaN(index, count);
        
        this.DataContainsBoundaryValues = this.DataContainsBoundaryValues
            ? yValues.ContainsBoundaryValues(0, yValues.Count)
            : yValues.ContainsBoundaryValues(index, count);
    }

    public override void OnRemove(ISciList<long> xValues, ISciList<uint> yValues, bool acceptsUnsortedData)
    {
        // Invalidate
        this.Evaluate(xValues, yValues);
        // If this fails, the data was filtered and flag passed incorrectly.
        if (!acceptsUnsortedData)
        {
            if (!this.XIsSortedAscending)
            {
                throw new InvalidOperationException(StringResources.GetString(105606));
            }
        }
    }

    /// <summary>
    /// Removal can change any gap, so spacing is recomputed over the whole series, and the minimum
    /// spacing comes straight from that scan.
    /// </summary>
    private void Evaluate(ISciList<long> xValues, ISciList<uint> yValues)
    {
        // Identify if evenly spaced
        double spacing;
        double error = this._xSpacing * RelativeError;

        this.DataIsEvenlySpaced = xValues.IsEvenlySpaced(0, xValues.Count, error, out spacing);
        this._xSpacing = this.DataIsEvenlySpaced ? spacing : this._xSpacing;
        RecomputeSortedAscending(xValues);
        this.MinXSpacing = spacing;

        if (this.DataContainsNaN && this.DataContainsBoundaryValues)
        {
            RangeFlags evaluation = ValueScanner.ScanFlags<uint>(yValues.ItemsArray, 0, yValues.Count);

            this.DataContainsNaN = evaluation.ContainsNaN;
            this.DataContainsBoundaryValues = evaluation.ContainsBoundaryValues;
            return;
        }

        // Only flags that were set can become false after removal, so a clear flag needs no scan.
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

    /// <summary>
    /// Restores the defaults of the constructor so the next append starts from spacing 1 and an
    /// unset minimum; sort and even-spacing flags are left to the base class.
    /// </summary>
    public override void Clear()
    {
        base.Clear();

        this._xSpacing = 1;

        MinXSpacing = double.MaxValue;
    }

    private static double ToDouble(long val) => val;
}
