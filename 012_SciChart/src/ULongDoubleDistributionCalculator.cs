using System;
using SciChart.Charting.Model.DataSeries;
using SciChart.Data.Model;

/// <summary>
/// Tracks sort order, even spacing, smallest spacing and NaN/boundary Y flags for a series with
/// ulong X and double Y, updating them per change instead of rescanning everything.
/// </summary>
internal sealed class ULongDoubleDistributionCalculator : BaseDataDistributionCalculator<ulong, double>
{
    /// <summary>
    /// Spacing tolerance is relative to the current spacing: with a spacing of 8000 the allowed
    /// drift is 8000 * 0.000125 = 1.
    /// </summary>
    private const double PrecisionFactor = 0.000125d;
    /// <summary>
    /// When true, Y flag updates always go through the update path, which may rescan the whole Y
    /// list instead of only the new range.
    /// </summary>
    private bool sortedIfUInt64;
    private double evenlySpacing = 1d;

    public ULongDoubleDistributionCalculator(bool sortedIfUInt64)
    {
        DataIsSortedAscending = true;
        DataIsEvenlySpaced = true;
        MinXSpacing = double.MaxValue;

        this.sortedIfUInt64 = sortedIfUInt64;
    }

    public bool IsXSortedAscending
    {
        get { return this.DataIsSortedAscending; }
        set { this.DataIsSortedAscending = value; }
    }

    public bool IsXEvenlySpaced
    {
        get { return this.DataIsEvenlySpaced; }
        set { this.DataIsEvenlySpaced = value; }
    }

    /// <summary>
    /// Gets the detected spacing of the X values
    /// </summary>
    internal double XSpacing
    {
        get { return this.evenlySpacing; }
    }

    /// <summary>
    /// Called when items are appended to the underlying data-series
    /// </summary>
    public override void OnAppend(ISciList<ulong> xValues, ISciList<double> yValues, int appendedCount, bool acceptsUnsortedData)
    {
        this.UpdateStatistics(xValues, yValues, appendedCount);

        // Statistics are updated before the check, so the new unsorted state is already recorded
        // when the exception is thrown.
        if (!acceptsUnsortedData)
        {
            if (!DataIsSortedAscending)
            {
                throw new InvalidOperationException(StringResources.GetString(150170));
            }
        }
    }

    private void UpdateStatistics(ISciList<ulong> xValues, ISciList<double> yValues, int appendedCount)
    {
        int xCount = xValues.Count;

        int start = xCount - appendedCount;

        if (DataIsSortedAscending)
        {
            // A single point is trivially sorted; the join check below covers its order against
            // the preceding point.
            bool sortedAscending1 = appendedCount == 1 || xValues.IsSortedAscending(start, appendedCount);
            bool sortedAscending2 = xCount <= 1 || start <= 0 || xValues[start] >= xValues[start - 1];

            DataIsSortedAscending = sortedAscending1 && sortedAscending2;
        }

        double spacing = 1;
        double delta = this.evenlySpacing * PrecisionFactor;
        bool evenlySpaced = appendedCount == 1 || xValues.IsEvenlySpaced(start, appendedCount, delta, out spacing);

        // Update the min-spacing
        MinXSpacing = appendedCount > 1 ? (spacing < MinXSpacing ? spacing : MinXSpacing) : MinXSpacing;

        // Update the spacing flag
        if (!evenlySpaced)
        {
            DataIsEvenlySpaced = false;
        }

        // A single earlier point gives no spacing yet, so an even block sets it.
        if (start == 1 && appendedCount >= 2 && evenlySpaced)
        {
            this.evenlySpacing = spacing;
        }

        // Check even if current appended batch is evenly spaced if batch distribution from previous differs
        if (xCount > appendedCount && appendedCount >= 2 && Math.Abs(this.evenlySpacing - spacing) > delta)
        {
            DataIsEvenlySpaced = false;
        }

        // Check the spacing between the existing data and the appended batch
        if (start > 0)
        {
            // The gap across the join between old data and the batch must match the running
            // spacing too, otherwise two evenly spaced parts with different steps would still
            // count as even.
            double previousDouble = ToDouble(xValues[start - 1]);
            double previousSpacing = ToDouble(xValues[start]) - previousDouble;

            // With two or fewer points there is no earlier spacing to compare against, so only a
            // zero gap (duplicate X) breaks even spacing.
            if (xValues.Count <= 2)
            {
                if (previousSpacing == 0)
                {
                    // If difference between 2 doubles is 0, they are the same
                    DataIsEvenlySpaced = false;
                }
            }
            else if (Math.Abs(previousSpacing - this.evenlySpacing) > delta)
            {
                DataIsEvenlySpaced = false;
            }

            // The running spacing moves to the join gap only while the data stays even; once
            // uneven, the last even spacing is kept.
            this.evenlySpacing = DataIsEvenlySpaced ? previousSpacing : this.evenlySpacing;
            // A zero gap from duplicate X values is never taken as the minimum spacing.
            MinXSpacing = previousSpacing < MinXSpacing && previousSpacing != 0 ? previousSpacing : MinXSpacing;
        }

        // At first appending take the spacing of the batch
        if (start == 0)
        {
            this.evenlySpacing = DataIsEvenlySpaced ? spacing : this.evenlySpacing;
        }

        this.UpdateContainsBoundaryValues(yValues, start, appendedCount);
    }

    private void UpdateContainsBoundaryValues(ISciList<double> yValues, int index, int count)
    {
        if (this.sortedIfUInt64)
        {
            this.UpdateContainsBoundaryValuesForUpdate(yValues, index, count);
            return;
        }

        // When neither flag is set yet, one combined scan of the new range sets both.
        if (!DataContainsNaN && !DataContainsBoundaryValues)
        {
            RangeFlags flags = ValueScanner.ScanFlags<double>(yValues.ItemsArray, index, count);
            DataContainsNaN = flags.ContainsNaN;
            DataContainsBoundaryValues = flags.ContainsBoundaryValues;
            return;
        }

        // Once a flag is set, appending cannot clear it, so only the flags still false are
        // rescanned over the new range.
        if (!DataContainsNaN)
        {
            DataContainsNaN = yValues.ContainsNaN(index, count);
        }

        if (!DataContainsBoundaryValues)
        {
            DataContainsBoundaryValues = yValues.ContainsBoundaryValues(index, count);
        }
    }

    /// <summary>
    /// Called when items are inserted into the underlying data-series
    /// </summary>
    public override void OnInsert(ISciList<ulong> xValues, ISciList<double> yValues, int indexWhereInserted, int insertedCount, bool acceptsUnsortedData)
    {
        this.UpdateStatisticsForInsert(xValues, yValues, indexWhereInserted, insertedCount);

        if (!acceptsUnsortedData)
        {
            if (!DataIsSortedAscending)
            {
                throw new InvalidOperationException(StringResources.GetString(149644));
            }
        }
    }

    private void UpdateStatisticsForInsert(ISciList<ulong> xValues, ISciList<double> yValues, int index, int insertedCount)
    {
        int lastIndex = (index + insertedCount) - 1;

        if (DataIsSortedAscending)
        {
            bool sortedAscending1 = insertedCount == 1 || xValues.IsSortedAscending(index, insertedCount);

            bool sortedAscending2;
            // An insert is sorted only if its first value is not below its predecessor and its
            // last value is not above its successor.
            if (index == 0 || xValues[index] >= xValues[index - 1])
            {
                sortedAscending2 = lastIndex >= xValues.Count - 1 || xValues[lastIndex] <= xValues[lastIndex + 1];
            }
            else
            {
                sortedAscending2 = false;
            }

            this.DataIsSortedAscending = sortedAscending1 && sortedAscending2;
        }

        double spacing = 1;
        double delta = this.evenlySpacing * PrecisionFactor;
        bool evenlySpaced = insertedCount == 1 || xValues.IsEvenlySpaced(index, insertedCount, delta, out spacing);

        // Update the min-spacing
        MinXSpacing = insertedCount > 1 ? (spacing < MinXSpacing ? spacing : MinXSpacing) : MinXSpacing;

        // Update the spacing flags
        if (!evenlySpaced)
        {
            DataIsEvenlySpaced = false;
        }

        // Check even if current appended batch is evenly spaced if batch distribution from previous differs
        if (xValues.Count > insertedCount && insertedCount >= 2 && Math.Abs(this.evenlySpacing - spacing) > delta)
        {
            this.DataIsEvenlySpaced = false;
        }

        // Check the spacing between the preceding value and the inserted batch
        if (index > 0)
        {
            double previousDouble = ToDouble(xValues[index - 1]);
            double previousSpacing = ToDouble(xValues[index]) - previousDouble;

            if (xValues.Count <= 2)
            {
                if (previousSpacing == 0)
                {
                    // If difference between 2 doubles is 0, they are the same
                    DataIsEvenlySpaced = false;
                }
            }
            else if (Math.Abs(previousSpacing - this.evenlySpacing) > delta)
            {
                DataIsEvenlySpaced = false;
            }

            this.evenlySpacing = DataIsEvenlySpaced ? previousSpacing : this.evenlySpacing;
            MinXSpacing = previousSpacing < MinXSpacing && previousSpacing != 0 ? previousSpacing : MinXSpacing;
        }

        // Check the spacing between the inserted batch and the following value
        if (lastIndex < xValues.Count - 1)
        {
            double lastDouble = ToDouble(xValues[lastIndex]);
            double followingSpacing = ToDouble(xValues[lastIndex + 1]) - lastDouble;

            if (xValues.Count <= 2)
            {
                if (followingSpacing == 0)
                {
                    // If difference between 2 doubles is 0, they are the same
                    DataIsEvenlySpaced = false;
                }
            }
            else if (Math.Abs(followingSpacing - this.evenlySpacing) > delta)
            {
                DataIsEvenlySpaced = false;
            }

            this.evenlySpacing = DataIsEvenlySpaced ? followingSpacing : this.evenlySpacing;
            MinXSpacing = followingSpacing < MinXSpacing && followingSpacing != 0 ? followingSpacing : MinXSpacing;
        }

        // When the inserted batch is the whole series take its spacing
        if (index == 0 && lastIndex >= xValues.Count - 1)
        {
            this.evenlySpacing = DataIsEvenlySpaced ? spacing : this.evenlySpacing;
        }

        this.UpdateContainsBoundaryValues(yValues, index, insertedCount);
    }

    /// <summary>
    /// Called when items in the underlying data-series are changed
    /// </summary>
    public override void OnUpdate(ISciList<double> yValues, int indexWhereUpdated, int updatedCount, bool acceptsUnsortedData)
    {
        this.UpdateContainsBoundaryValuesForUpdate(yValues, indexWhereUpdated, updatedCount);
    }

    private void UpdateContainsBoundaryValuesForUpdate(ISciList<double> yValues, int indexWhereUpdated, int updatedCount)
    {
        // With both flags set, an update may have removed the last NaN or boundary value, so the
        // whole Y list is rescanned.
        if (this.DataContainsNaN && this.DataContainsBoundaryValues)
        {
            RangeFlags allFlags = ValueScanner.ScanFlags<double>(yValues.ItemsArray, 0, yValues.Count);
            this.DataContainsNaN = allFlags.ContainsNaN;
            this.DataContainsBoundaryValues = allFlags.ContainsBoundaryValues;
            return;
        }

        // With neither flag set, only the updated range can introduce one.
        if (!this.DataContainsNaN && !this.DataContainsBoundaryValues)
        {
            RangeFlags flags = ValueScanner.ScanFlags<double>(yValues.ItemsArray, indexWhereUpdated, updatedCount);
            this.DataContainsNaN = flags.ContainsNaN;
            this.DataContainsBoundaryValues = flags.ContainsBoundaryValues;
            return;
        }

        // A set flag needs a full rescan to be cleared; a clear flag only needs the updated range
        // to be checked.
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
        }
        else
        {
            this.DataContainsBoundaryValues = yValues.ContainsBoundaryValues(indexWhereUpdated, updatedCount);
        }
    }

    /// <summary>
    /// Called when items are removed from the underlying data-series
    /// </summary>
    /// <param name="xValues">The <see cref="ISciList{T}"/> that was removed from</param> 
    public override void OnRemove(ISciList<ulong> xValues, ISciList<double> yValues, bool acceptsUnsortedData)
    {
        this.UpdateStatisticsForRemove(xValues, yValues);

        if (!acceptsUnsortedData)
        {
            if (!this.DataIsSortedAscending)
            {
                throw new InvalidOperationException(StringResources.GetString(149878));
            }
        }
    }

    private void UpdateStatisticsForRemove(ISciList<ulong> xValues, ISciList<double> yValues)
    {
        double newSpacing;
        double delta = this.evenlySpacing*PrecisionFactor;
        // After a removal the spacing, minimum spacing and sort flag are recomputed over the whole
        // X list.
        this.DataIsEvenlySpaced = xValues.IsEvenlySpaced(0, xValues.Count, delta, out newSpacing);
        this.evenlySpacing = this.DataIsEvenlySpaced ? newSpacing : this.evenlySpacing;
        RecomputeSortedAscending(xValues);
        MinXSpacing = newSpacing;

        // Removal can only clear flags, so only flags that are set are rescanned over the whole Y
        // list.
        if (DataContainsNaN && DataContainsBoundaryValues)
        {
            RangeFlags flags = ValueScanner.ScanFlags<double>(yValues.ItemsArray, 0, yValues.Count);
            DataContainsNaN = flags.ContainsNaN;
            DataContainsBoundaryValues = flags.ContainsBoundaryValues;
            return;
        }

        if (DataContainsNaN)
        {
            DataContainsNaN = yValues.ContainsNaN(0, yValues.Count);
            return;
        }

        if (DataContainsBoundaryValues)
        {
            DataContainsBoundaryValues = yValues.ContainsBoundaryValues(0, yValues.Count);
        }
    }

    /// <summary>
    /// Clears monitored data-series information. Forces full re-calculation when data is appended next time.
    /// </summary>
    public override void Clear()
    {
        // Resets the running spacing and minimum spacing so the next append starts from a clean
        // state.
        base.Clear();
        this.evenlySpacing = 1;
        this.MinXSpacing = double.MaxValue;
    }

    /// <summary>
    /// Widens a ulong X to double so that differences between neighbours can be negative or
    /// fractional instead of wrapping around as unsigned subtraction would.
    /// </summary>
    private static double ToDouble(ulong value)
    {
        return value;
    }
}
