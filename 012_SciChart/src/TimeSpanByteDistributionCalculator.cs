using System;
using SciChart.Charting.Model.DataSeries;
using SciChart.Data.Model;

internal sealed class TimeSpanByteDistributionCalculator : BaseDataDistributionCalculator<TimeSpan, byte>
{
    /// <summary>
    /// Relative tolerance: the allowed gap error is _spacing * Epsilon, so with a spacing of 10,000
    /// ticks a gap may differ by up to 1.25 ticks and still count as even.
    /// </summary>
    private const double Epsilon = 0.000125;

    private bool _emitUpdateCalcs;
    private double _spacing = 1.0;

    public TimeSpanByteDistributionCalculator(bool emitUpdateCalculations)
    {
        this.DataIsSortedAscending = true;
        this.DataIsEvenlySpaced = true;
        MinXSpacing = double.MaxValue;
        _emitUpdateCalcs = emitUpdateCalculations;
    }

    public bool SortedAscendingState
    {
        get { return this.DataIsSortedAscending; }
        set { this.DataIsSortedAscending = value; }
    }

    public bool EvenlySpacedState
    {
        get { return this.DataIsEvenlySpaced; }
        set { this.DataIsEvenlySpaced = value; }
    }

    internal double XSpacing
    {
        get { return _spacing; }
    }

    public override void OnAppend(ISciList<TimeSpan> xValues, ISciList<byte> yValues, int appendedCount, bool acceptsUnsortedData)
    {
        // We have appended values to the end of an array. Check for evenly spaced only the new values
        // as previous values have already been checked and they don't change.
        int totalCount = xValues.Count;
        int start = totalCount - appendedCount;

        // If we have data sorted check if values are appended properly. If (on this or some 
        // previous update) we detected that data is not sorted there is no need to check.
        if (this.DataIsSortedAscending)
        {
            bool sorted = appendedCount == 1 || xValues.IsSortedAscending(start, appendedCount);
            // A single appended point only needs comparing with the point before it; the range
            // check on line 53 covers points inside the appended block.
            bool first = totalCount <= 1 || start <= 0 || xValues[start] >= xValues[start - 1];

            this.DataIsSortedAscending = sorted && first;
        }

        // If we have uneven data check if new data is evenly spaced
        const double epsilon = 0.000125;
        double spacingWithinSelection = 1.0;
        // The tolerance scales with the current reference spacing, so it is in ticks, like every
        // spacing here.
        double uncertainty = _spacing * epsilon;
        bool evenlySpaced = appendedCount == 1 || xValues.IsEvenlySpaced(start, appendedCount, uncertainty, out spacingWithinSelection);

        // Set the minimum spacing if we have more than 1 value apended to xValues
        if (appendedCount > 1)
            MinXSpacing = (spacingWithinSelection < MinXSpacing) ? spacingWithinSelection : MinXSpacing;

        if (!evenlySpaced)
            this.DataIsEvenlySpaced = false;

        // Data cannot be evenly spaced if the spacing within the appended values differs from the previous spacing
        if ((start > 1 && appendedCount >= 2) && Math.Abs(this._spacing - spacingWithinSelection) > uncertainty)
            this.DataIsEvenlySpaced = false;

        // Check spacing with a previous point BEFORE the first appended value if there is one
        if (start > 0)
        {
            double oldspacing = ToDouble(xValues[start - 1]);
            double spacing = ToDouble(xValues[start]) - oldspacing;

            // With two or more earlier points a reference spacing already exists; with one, the
            // first gap becomes the reference, so it must be non-zero and match the appended values.
            if (start > 1)
            {
                if (Math.Abs(spacing - _spacing) > uncertainty)
                    this.DataIsEvenlySpaced = false;
            }
            else
            {
                // Special case when there is only 1 earlier point: a zero gap is not an even spacing
                if (spacing == 0)
                    this.DataIsEvenlySpaced = false;
                if (appendedCount >= 2 && Math.Abs(spacing - spacingWithinSelection) > uncertainty)
                    this.DataIsEvenlySpaced = false;
            }

            // Once data is found uneven, _spacing keeps its last even value, so later appends are
            // still measured against that reference.
            _spacing = this.DataIsEvenlySpaced ? spacing : _spacing;
            // A zero gap, from duplicate X values, never becomes the minimum spacing.
            MinXSpacing = spacing < MinXSpacing && spacing != 0 ? spacing : MinXSpacing;
        }

        // When the appended values are the whole series take the spacing from within the selection
        if (start == 0)
        {
            // When the whole series was appended there is no earlier point, so the reference
            // spacing comes from the appended values alone.
            _spacing = this.DataIsEvenlySpaced ? spacingWithinSelection : _spacing;
        }

        // The unsorted check runs last, so all flags and spacing are already updated when the
        // exception is thrown.
        this.CheckForNaNAndInfinity(yValues, start, appendedCount);

        if (!acceptsUnsortedData && !this.DataIsSortedAscending)
        {
            throw new InvalidOperationException(StringResources.GetString(242574));
        }
    }

    public override void OnInsert(ISciList<TimeSpan> xValues, ISciList<byte> yValues, int indexWhereInserted, int insertedCount, bool acceptsUnsortedData)
    {
        // We have inserted values to the middle of an array. Check for evenly spaced only the new
        // values as well as the ones before and after the inserted range.
        int last = indexWhereInserted + insertedCount - 1;

        // If we have data sorted check if values are inserted properly. If (on this or some 
        // previous update) we detected that data is not sorted there is no need to check.
        if (this.DataIsSortedAscending)
        {
            bool sorted = insertedCount == 1 || xValues.IsSortedAscending(indexWhereInserted, insertedCount);
            bool sortedBefore = indexWhereInserted == 0 || xValues[indexWhereInserted] >= xValues[indexWhereInserted - 1];
            // The last inserted point must not exceed the point that follows it; the check is
            // skipped when the insert reaches the end.
            bool sortedAfter = last >= xValues.Count - 1 || xValues[last] <= xValues[last + 1];

            this.DataIsSortedAscending = sorted && sortedBefore && sortedAfter;
        }

        const double epsilon = 0.000125;
        double spacingWithinSelection = 1.0;
        double uncertainty = _spacing * epsilon;
        bool evenlySpaced = insertedCount == 1 || xValues.IsEvenlySpaced(indexWhereInserted, insertedCount, uncertainty, out spacingWithinSelection);

        // Set the minimum spacing if we have more than 1 value inserted to xValues
        if (insertedCount > 1)
            MinXSpacing = (spacingWithinSelection < MinXSpacing) ? spacingWithinSelection : MinXSpacing;

        if (!evenlySpaced)
            this.DataIsEvenlySpaced = false;

        // Data cannot be evenly spaced if the spacing within the inserted values differs from the previous spacing
        if ((xValues.Count > insertedCount && insertedCount >= 2) && Math.Abs(this._spacing - spacingWithinSelection) > uncertainty)
            this.DataIsEvenlySpaced = false;

        // Check spacing with a previous point BEFORE the first inserted value if there is one
        if (indexWhereInserted > 0)
        {
            double oldspacing = ToDouble(xValues[indexWhereInserted - 1]);
            double spacing = ToDouble(xValues[indexWhereInserted]) - oldspacing;

            if (xValues.Count > 2)
            {
                if (Math.Abs(spacing - _spacing) > uncertainty)
                    this.DataIsEvenlySpaced = false;
            }
            else
            {
                // Special case when there are only 2 points: a zero gap is not an even spacing
                if (spacing == 0)
                    this.DataIsEvenlySpaced = false;
            }

            _spacing = this.DataIsEvenlySpaced ? spacing : _spacing;
            MinXSpacing = spacing < MinXSpacing && spacing != 0 ? spacing : MinXSpacing;
        }

        // Check spacing with a next point AFTER the last inserted value if there is one
        if (last < xValues.Count - 1)
        {
            double oldspacing = ToDouble(xValues[last]);
            double spacing = ToDouble(xValues[last + 1]) - oldspacing;

            if (xValues.Count > 2)
            {
                if (Math.Abs(spacing - _spacing) > uncertainty)
                    this.DataIsEvenlySpaced = false;
            }
            else
            {
                // Special case when there are only 2 points: a zero gap is not an even spacing
                if (spacing == 0)
                    this.DataIsEvenlySpaced = false;
            }

            _spacing = this.DataIsEvenlySpaced ? spacing : _spacing;
            MinXSpacing = spacing < MinXSpacing && spacing != 0 ? spacing : MinXSpacing;
        }

        // When the inserted values are the whole series take the spacing from within the selection
        if (indexWhereInserted == 0 && last >= xValues.Count - 1)
        {
            _spacing = this.DataIsEvenlySpaced ? spacingWithinSelection : _spacing;
        }

        this.CheckForNaNAndInfinity(yValues, indexWhereInserted, insertedCount);

        if (!acceptsUnsortedData && !this.DataIsSortedAscending)
        {
            throw new InvalidOperationException(StringResources.GetString(241776));
        }
    }

    public override void OnUpdate(ISciList<byte> yValues, int indexWhereUpdated, int updatedCount, bool acceptsUnsortedData)
    {
        // Updates change only Y values, so sortedness and spacing stay the same and only the NaN
        // and boundary flags are refreshed.
        this.RecalculateNaNAndBoundaryFlags(yValues, indexWhereUpdated, updatedCount);
    }

    private void CheckForNaNAndInfinity(ISciList<byte> yValues, int indexWhereChanged, int changedCount)
    {
        // With update calculations on, a flag that is already set is checked again in full instead
        // of being kept as is.
        if (_emitUpdateCalcs)
        {
            this.RecalculateNaNAndBoundaryFlags(yValues, indexWhereChanged, changedCount);
            return;
        }

        // When neither flag is set, one combined scan of the changed range sets both.
        if (!this.DataContainsNaN)
        {
            if (!this.DataContainsBoundaryValues)
            {
                var flags = ValueScanner.ScanFlags<byte>(yValues.ItemsArray, indexWhereChanged, changedCount);
                this.DataContainsNaN = flags.ContainsNaN;
                this.DataContainsBoundaryValues = flags.ContainsBoundaryValues;
                return;
            }
        }
        // Flags only go from false to true here: a flag already set stays set, since added values
        // cannot remove earlier NaN or boundary values.
        if (!this.DataContainsNaN)
        {
            this.DataContainsNaN = yValues.ContainsNaN(indexWhereChanged, changedCount);
        }
        if (!this.DataContainsBoundaryValues)
        {
            this.DataContainsBoundaryValues = yValues.ContainsBoundaryValues(indexWhereChanged, changedCount);
        }
    }

    private void RecalculateNaNAndBoundaryFlags(ISciList<byte> yValues, int indexWhereChanged, int changedCount)
    {
        int totalCount = yValues.Count;

        // Flags already set may have been cleared by the change, so the whole array is checked again
        if (this.DataContainsNaN && this.DataContainsBoundaryValues)
        {
            var allFlags = ValueScanner.ScanFlags<byte>(yValues.ItemsArray, 0, totalCount);
            this.DataContainsNaN = allFlags.ContainsNaN;
            this.DataContainsBoundaryValues = allFlags.ContainsBoundaryValues;
            return;
        }

        // Nothing was set before, so scanning only the changed range is enough to find new values.
        if (!this.DataContainsNaN && !this.DataContainsBoundaryValues)
        {
            var flags = ValueScanner.ScanFlags<byte>(yValues.ItemsArray, indexWhereChanged, changedCount);
            this.DataContainsNaN = flags.ContainsNaN;
            this.DataContainsBoundaryValues = flags.ContainsBoundaryValues;
            return;
        }

        // Whichever flag is set is checked again over the whole array; a flag that is not set only
        // needs the changed range.
        this.DataContainsNaN = this.DataContainsNaN
            ? yValues.ContainsNaN(0, totalCount)
            : yValues.ContainsNaN(indexWhereChanged, changedCount);
        this.DataContainsBoundaryValues = this.DataContainsBoundaryValues
            ? yValues.ContainsBoundaryValues(0, totalCount)
            : yValues.ContainsBoundaryValues(indexWhereChanged, changedCount);
    }

    public override void OnRemove(ISciList<TimeSpan> xValues, ISciList<byte> yValues, bool acceptsUnsortedData)
    {
        double uncertainty = _spacing * Epsilon;
        double spacing;
        // After a removal the whole X range is checked again for even spacing, and MinXSpacing
        // becomes the spacing it reports. Sortedness is recomputed too.
        DataIsEvenlySpaced = xValues.IsEvenlySpaced(0, xValues.Count, uncertainty, out spacing);
        this._spacing = DataIsEvenlySpaced ? spacing : this._spacing;
        RecomputeSortedAscending(xValues);
        MinXSpacing = spacing;

        int totalCount = yValues.Count;

        // Removing values may clear flags that were set, so the whole array is checked again
        if (this.DataContainsNaN && this.DataContainsBoundaryValues)
        {
            var flags = ValueScanner.ScanFlags<byte>(yValues.ItemsArray, 0, totalCount);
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

        if (!acceptsUnsortedData && !this.DataIsSortedAscending)
        {
            throw new InvalidOperationException(StringResources.GetString(243290));
        }
    }

    public override void Clear()
    {
        // Resets the base flags; the reference spacing and minimum spacing are held here and have
        // to be reset as well.
        base.Clear();
        this._spacing = 1.0; // Default is 1.0   
        // double.MaxValue means no gap has been measured yet, so the first real gap always
        // replaces it.
        MinXSpacing = double.MaxValue;
    }

    /// <summary>
    /// Converts a TimeSpan to a double using its tick count.
    /// </summary>
    private static double ToDouble(TimeSpan timespan)
    {
        // Spacing is measured in ticks, so every spacing and tolerance in this class is in ticks.
        return timespan.Ticks;
    }
}
