using System;
using System.Collections.Generic;
using SciChart.Charting.Model.DataSeries;
using SciChart.Core;
using SciChart.Core.Utility;
using SciChart.Data.Model;

/// <summary>
/// Implements a calculator specific for <see cref="TimeSpan"/> X types and int Y types.
/// </summary>
internal sealed class TimeSpanIntDistributionCalculator : BaseDataDistributionCalculator<TimeSpan, int>
{
    #region Constants

    private const double Epsilon = 0.000125;

    private bool recheckAllValues;
    private double currentSpacing = 1.0;

    #endregion

    #region Constructors and Destructor

    public TimeSpanIntDistributionCalculator(bool recheckAllValues)
        : base()
    {
        DataIsSortedAscending = true;
        DataIsEvenlySpaced = true;
        MinXSpacing = double.MaxValue;
        this.recheckAllValues = recheckAllValues;
    }

    #endregion

    #region Public Methods

    public bool SortedAscending
    {
        get { return DataIsSortedAscending; }
        set { DataIsSortedAscending = value; }
    }

    public bool EvenlySpaced
    {
        get { return DataIsEvenlySpaced; }
        set { DataIsEvenlySpaced = value; }
    }

    internal double CurrentSpacing
    {
        get { return this.currentSpacing; }
    }

    public override void OnAppend(ISciList<TimeSpan> xValues, ISciList<int> yValues, int appendedCount, bool acceptsUnsortedData)
    {
        UpdateStatsAfterAppend(xValues, yValues, appendedCount);

        if (!acceptsUnsortedData)
        {
            if (!DataIsSortedAscending)
                throw new InvalidOperationException(StringResources.GetString(248850));
        }
    }

    private void UpdateStatsAfterAppend(ISciList<TimeSpan> xValues, ISciList<int> yValues, int appendedCount)
    {
        IList<TimeSpan> xList = xValues;
        int count = xList.Count;
        int index = count - appendedCount;

        if (SortedAscending)
        {
            bool rangeSorted = appendedCount == 1 || xValues.IsSortedAscending(index, appendedCount);
            // The first appended point must not be smaller than the last existing point, otherwise
            // the joined series is unsorted even when the appended block itself is sorted.
            bool joinSorted = count <= 1 || index <= 0 || xList[index] >= xList[index - 1];
            SortedAscending = rangeSorted & joinSorted;
        }

        double spacing = 1.0;
        // Tolerance for spacing comparisons scales with the current spacing, e.g. a spacing of
        // 10000 ticks allows a difference of up to 1.25 ticks.
        double maximum = this.currentSpacing * Epsilon;
        bool rangeEvenlySpaced = appendedCount == 1 || xValues.IsEvenlySpaced(index, appendedCount, maximum, out spacing);
        if (appendedCount > 1) // Only search value if there are points that surround the current departure (so if we insert more than one point at a time)
        {
            MinXSpacing = spacing < MinXSpacing ? spacing : MinXSpacing;
        }
        if (!rangeEvenlySpaced)
            EvenlySpaced = false;
        // A block that is evenly spaced on its own still breaks even spacing when its step differs
        // from the spacing already established by earlier points.
        if (index >= 2 && appendedCount >= 2 && Math.Abs(this.currentSpacing - spacing) > maximum)
            EvenlySpaced = false;
        if (index == 1 && appendedCount >= 2 && EvenlySpaced)
        {
            this.currentSpacing = spacing;
            maximum = spacing * Epsilon;
        }

        // The gap between the last old point and the first new point is checked separately because
        // the range checks above only look inside the appended block.
        if (index > 0)
        {
            double previousTicks = ToTicks(xList[index - 1]);
            ApplyStep(ToTicks(xList[index]) - previousTicks, count, maximum);
        }

        // The spacing is only taken from the block when the whole series was just appended, since
        // there is no earlier spacing to compare against.
        if (index == 0)
            this.currentSpacing = EvenlySpaced ? spacing : this.currentSpacing;

        UpdateYFlagsForRange(yValues, index, appendedCount);
    }

    public override void OnInsert(ISciList<TimeSpan> xValues, ISciList<int> yValues, int indexWhereInserted, int insertedCount, bool acceptsUnsortedData)
    {
        UpdateStatsAfterInsert(xValues, yValues, indexWhereInserted, insertedCount);

        if (!acceptsUnsortedData)
        {
            if (!SortedAscending)
                throw new InvalidOperationException(StringResources.GetString(250372));
        }
    }

    private void UpdateStatsAfterInsert(ISciList<TimeSpan> xValues, ISciList<int> yValues, int insertIndex, int insertedCount)
    {
        IList<TimeSpan> xList = xValues;
        int lastIndex = insertIndex + insertedCount - 1;

        if (SortedAscending)
        {
            bool sorted = insertedCount == 1 || xValues.IsSortedAscending(insertIndex, insertedCount);
            if (sorted)
            {
                // An inserted block must fit between its neighbours on both sides: not below the
                // point before it and not above the point after it.
                sorted = insertIndex == 0 || xList[insertIndex] >= xList[insertIndex - 1];
                if (sorted)
                    sorted = lastIndex >= xList.Count - 1 || xList[lastIndex] <= xList[lastIndex + 1];
            }
            SortedAscending = sorted;
        }

        double spacing = 1.0;
        double maximum = this.currentSpacing * Epsilon;
        bool rangeEvenlySpaced = insertedCount == 1 || xValues.IsEvenlySpaced(insertIndex, insertedCount, maximum, out spacing);
        if (insertedCount > 1)
        {
            MinXSpacing = spacing < MinXSpacing ? spacing : MinXSpacing;
        }
        if (!rangeEvenlySpaced)
            EvenlySpaced = false;
        if (xList.Count > insertedCount && insertedCount >= 2 && Math.Abs(this.currentSpacing - spacing) > maximum)
            EvenlySpaced = false;

        if (insertIndex > 0)
        {
            double previousTicks = ToTicks(xList[insertIndex - 1]);
            ApplyStep(ToTicks(xList[insertIndex]) - previousTicks, xList.Count, maximum);
        }

        // Inserting in the middle creates a second seam, so the gap to the following existing
        // point is also checked against the current spacing.
        if (lastIndex < xList.Count - 1)
        {
            double lastTicks = ToTicks(xList[lastIndex]);
            ApplyStep(ToTicks(xList[lastIndex + 1]) - lastTicks, xList.Count, maximum);
        }

        // The spacing is replaced by the block spacing only when the inserted block makes up the
        // whole series.
        if (insertIndex == 0 && lastIndex >= xList.Count - 1)
            this.currentSpacing = EvenlySpaced ? spacing : this.currentSpacing;

        UpdateYFlagsForRange(yValues, insertIndex, insertedCount);
    }

    private void ApplyStep(double step, int count, double maximum)
    {
        // With two or fewer points any non-zero step is accepted as even, since there is no
        // earlier spacing to compare with; a zero step means duplicate X values.
        if (count <= 2)
        {
            if (step == 0.0)
                EvenlySpaced = false;
        }
        else if (Math.Abs(step - this.currentSpacing) > maximum)
        {
            EvenlySpaced = false;
        }

        // The current spacing follows the latest step only while the series is still evenly
        // spaced, so once evenness is lost it stays frozen.
        this.currentSpacing = EvenlySpaced ? step : this.currentSpacing;
        // Zero steps from duplicate X values are ignored so the smallest spacing is never reported
        // as zero.
        MinXSpacing = step < MinXSpacing && step != 0.0 ? step : MinXSpacing;
    }

    private void UpdateYFlagsForRange(ISciList<int> yValues, int index, int count)
    {
        if (this.recheckAllValues)
        {
            UpdateYFlags(yValues, index, count);
            return;
        }

        // While neither flag is set, a single scan of the new range is enough to set both.
        if (!DataContainsNaN && !DataContainsBoundaryValues)
        {
            RangeFlags flags = ValueScanner.ScanFlags<int>(yValues.ItemsArray, index, count);
            DataContainsNaN = flags.ContainsNaN;
            DataContainsBoundaryValues = flags.ContainsBoundaryValues;
            return;
        }

        // Once a flag is set it stays set, so only the flags still clear need checking over the
        // new range.
        if (!DataContainsNaN)
            DataContainsNaN = yValues.ContainsNaN(index, count);
        if (!DataContainsBoundaryValues)
            DataContainsBoundaryValues = yValues.ContainsBoundaryValues(index, count);
    }

    public override void OnUpdate(ISciList<int> yValues, int indexWhereUpdated, int updatedCount, bool acceptsUnsortedData)
    {
        UpdateYFlags(yValues, indexWhereUpdated, updatedCount);
    }

    private void UpdateYFlags(ISciList<int> yValues, int index, int count)
    {
        IList<int> yList = yValues;

        // When both flags are set, an update may have removed the values that set them, so the
        // whole series is rescanned.
        if (DataContainsNaN && DataContainsBoundaryValues)
        {
            RangeFlags allFlags = ValueScanner.ScanFlags<int>(yValues.ItemsArray, 0, yList.Count);
            DataContainsNaN = allFlags.ContainsNaN;
            DataContainsBoundaryValues = allFlags.ContainsBoundaryValues;
            return;
        }

        if (!DataContainsNaN && !DataContainsBoundaryValues)
        {
            RangeFlags rangeFlags = ValueScanner.ScanFlags<int>(yValues.ItemsArray, index, count);
            DataContainsNaN = rangeFlags.ContainsNaN;
            DataContainsBoundaryValues = rangeFlags.ContainsBoundaryValues;
            return;
        }

        // A flag already set is rechecked over the whole series because the update may have
        // cleared it; a clear flag only needs the updated range.
        DataContainsNaN = DataContainsNaN
            ? yValues.ContainsNaN(0, yList.Count)
            : yValues.ContainsNaN(index, count);

        DataContainsBoundaryValues = DataContainsBoundaryValues
            ? yValues.ContainsBoundaryValues(0, yList.Count)
            : yValues.ContainsBoundaryValues(index, count);
    }

    public override void OnRemove(ISciList<TimeSpan> xValues, ISciList<int> yValues, bool acceptsUnsortedData)
    {
        UpdateStatsAfterRemove(xValues, yValues);

        if (!acceptsUnsortedData)
        {
            if (!SortedAscending)
                throw new InvalidOperationException(StringResources.GetString(250094));
        }
    }

    private void UpdateStatsAfterRemove(ISciList<TimeSpan> xValues, ISciList<int> yValues)
    {
        IList<TimeSpan> xList = xValues;
        IList<int> yList = yValues;

        double xSpacing;
        // After removal the remaining points may be evenly spaced again, so spacing and smallest
        // gap are recomputed over the whole series instead of adjusted.
        DataIsEvenlySpaced = xValues.IsEvenlySpaced(0, xList.Count, this.currentSpacing * Epsilon, out xSpacing);
        RecomputeSortedAscending(xValues);
        MinXSpacing = xSpacing;
        if (DataIsEvenlySpaced && xList.Count >= 2)
            this.currentSpacing = xSpacing;

        if (DataContainsNaN && DataContainsBoundaryValues)
        {
            RangeFlags flags = ValueScanner.ScanFlags<int>(yValues.ItemsArray, 0, yList.Count);
            DataContainsNaN = flags.ContainsNaN;
            DataContainsBoundaryValues = flags.ContainsBoundaryValues;
            return;
        }

        // Only a flag that is set can become false after removal, so a clear flag needs no rescan.
        if (DataContainsNaN)
        {
            DataContainsNaN = yValues.ContainsNaN(0, yList.Count);
            return;
        }

        if (DataContainsBoundaryValues)
            DataContainsBoundaryValues = yValues.ContainsBoundaryValues(0, yList.Count);
    }

    public override void Clear()
    {
        base.Clear();
        // Spacing statistics are reset so the next append starts as if the series were empty.
        MinXSpacing = double.MaxValue;
        this.currentSpacing = 1.0;
    }
    #endregion

    #region Member Functions

    private static double ToTicks(TimeSpan value)
    {
        return value.Ticks;
    }
    #endregion
}
