using System;

using SciChart.Charting;
using SciChart.Charting.Model.DataSeries;
using SciChart.Core;
using SciChart.Core.Extensions;
using SciChart.Data.Model;

/// <summary>
/// A concrete implementation of <see cref="BaseDataDistributionCalculator{TX,TY}"/> on <see cref="byte"/>,<see cref="ulong"/>
/// </summary>
internal sealed class ByteUlongSpacingCalculator : BaseDataDistributionCalculator<byte, ulong>
{
    private const double XTolerance = 0.000125;
    private readonly bool _useNanSeparationForLines;
    private double _evenlySpacedValue = 1.0;

    /// <summary>
    /// Initializes a new instance of the <see cref="ByteUlongSpacingCalculator"/> class.
    /// </summary>
    /// <param name="useNanSeparationForLines"></param>
    public ByteUlongSpacingCalculator(bool useNanSeparationForLines)
    {
        this.XSortedAscending = true;
        this.XEvenlySpaced = true;
        // MaxValue means that no step has been measured yet, so the first real step always
        // replaces it.
        this.MinXSpacing = double.MaxValue;
        _useNanSeparationForLines = useNanSeparationForLines;
    }

    public bool XSortedAscending
    {
        get { return DataIsSortedAscending; }
        set { DataIsSortedAscending = value; }
    }

    public bool XEvenlySpaced
    {
        get { return DataIsEvenlySpaced; }
        set { DataIsEvenlySpaced = value; }
    }

    internal double XSpacing
    {
        get { return _evenlySpacedValue; }
    }

    public override void OnAppend(ISciList<byte> xValues, ISciList<ulong> yValues, int appendedCount, bool acceptsUnsortedData)
    {
        CalculateAfterAppend(xValues, yValues, appendedCount);

        // The checks run before the exception is thrown, so the flags already describe the
        // unsorted data when the call fails.
        if (acceptsUnsortedData == false && DataIsSortedAscending == false)
        {
            throw new InvalidOperationException(UnsortedAppendWarning);
        }
    }

    private void CalculateAfterAppend(ISciList<byte> xValues, ISciList<ulong> yValues, int appendedCount)
    {
        int count = xValues.Count;
        int indexWhereAppended = count - appendedCount;

        // Check if the data is still sorted, both inside the appended range and where it joins the existing data
        if (XSortedAscending)
        {
            bool appendedSorted = appendedCount == 1 || xValues.IsSortedAscending(indexWhereAppended, appendedCount);
            // The first appended X must not be below the last existing X; an empty or one-point
            // series has no join to check.
            bool joinSorted = count <= 1 || indexWhereAppended <= 0 || xValues[indexWhereAppended] >= xValues[indexWhereAppended - 1];
            XSortedAscending = appendedSorted & joinSorted;
        }

        // Calculate if the x values are evenly spaced
        double spacing = 1.0;
        // The tolerance scales with the current step, e.g. a step of 2.0 allows a deviation of
        // 0.00025 before the data counts as unevenly spaced.
        double maxAbsDiff = _evenlySpacedValue * XTolerance;
        bool areEvenlySpaced = appendedCount == 1 || xValues.IsEvenlySpaced(indexWhereAppended, appendedCount, maxAbsDiff, out spacing);
        // A single earlier point gives no spacing yet, so an even block sets it.
        if (indexWhereAppended == 1 && appendedCount >= 2 && areEvenlySpaced)
            _evenlySpacedValue = spacing;

        // A single appended point gives no step from IsEvenlySpaced, so MinXSpacing is taken only
        // from the join below.
        if (appendedCount > 1)
            MinXSpacing = spacing < MinXSpacing ? spacing : MinXSpacing;

        if (!areEvenlySpaced)
            XEvenlySpaced = false;

        // Data is evenly spaced but doesn't match the last calculation on the data
        if (count > appendedCount && appendedCount >= 2 && Math.Abs(_evenlySpacedValue - spacing) > maxAbsDiff)
        {
            XEvenlySpaced = false;
        }

        if (indexWhereAppended > 0)
        {
            // Recalculate the spacing between the points at indexWhereAppended-1 and indexWhereAppended
            double prevX = ToDouble(xValues[indexWhereAppended - 1]);
            double minSpacing = ToDouble(xValues[indexWhereAppended]) - prevX;

            // With two points or fewer there is no earlier step to compare against, so only a zero
            // step (duplicate X) breaks even spacing.
            if (xValues.Count <= 2)
            {
                if (minSpacing == 0)
                    XEvenlySpaced = false;
            }
            else if (Math.Abs(minSpacing - _evenlySpacedValue) > maxAbsDiff)
            {
                XEvenlySpaced = false;
            }

            // The step is only adopted while the series is still even, so a gap that broke spacing
            // never becomes the reference step.
            _evenlySpacedValue = (XEvenlySpaced) ? minSpacing : _evenlySpacedValue;

            // Zero steps from duplicate X values are left out so that MinXSpacing stays above
            // zero.
            MinXSpacing = (minSpacing < MinXSpacing && minSpacing != 0.0) ? minSpacing : MinXSpacing;
        }

        // For a series filled by one append, the step comes from the block itself, because there
        // is no join to measure.
        if (indexWhereAppended == 0)
        {
            _evenlySpacedValue = (XEvenlySpaced) ? spacing : _evenlySpacedValue;
        }

        CalculatePropertiesForYValues(yValues, indexWhereAppended, appendedCount);
    }

    /// <summary>
    /// Notify this calculator the data in the <paramref name="xValues"/> and <paramref name="yValues"/>
    /// ISciLists insertedAt, length
    /// </summary>
    public override void OnInsert(ISciList<byte> xValues, ISciList<ulong> yValues, int indexWhereInserted, int insertedCount, bool acceptsUnsortedData)
    {
        CalculateAfterInsert(xValues, yValues, indexWhereInserted, insertedCount);

        if (acceptsUnsortedData == false && XSortedAscending == false)
        {
            throw new InvalidOperationException(UnsortedInsertWarning);
        }
    }

    private void CalculateAfterInsert(ISciList<byte> xValues, ISciList<ulong> yValues, int indexWhereInserted, int insertedCount)
    {
        int lastIndex = indexWhereInserted + insertedCount - 1;

        // Check if the data is sorted after insert
        if (XSortedAscending)
        {
            // Sorting holds only if the inserted block is sorted and both of its edges fit their
            // neighbours; a block at index 0 or at the end has only one neighbour to check.
            XSortedAscending = (insertedCount == 1 ||
                xValues.IsSortedAscending(indexWhereInserted, insertedCount)) &&
                (indexWhereInserted == 0 || xValues[indexWhereInserted] >= xValues[indexWhereInserted - 1]) &&
                (lastIndex >= xValues.Count - 1 || xValues[lastIndex] <= xValues[lastIndex + 1]);
        }

        // Calculate if the x values are evenly spaced
        double spacing = 1.0;
        double maxAbsDiff = _evenlySpacedValue * XTolerance;
        bool areEvenlySpacedInsertAfter = insertedCount == 1 || xValues.IsEvenlySpaced(indexWhereInserted, insertedCount, maxAbsDiff, out spacing);

        if (insertedCount > 1)
            MinXSpacing = spacing < MinXSpacing ? spacing : MinXSpacing;

        if (!areEvenlySpacedInsertAfter)
            XEvenlySpaced = false;

        // Data is evenly spaced but doesn't match the last calculation on the data
        if (xValues.Count > insertedCount && insertedCount >= 2 && Math.Abs(_evenlySpacedValue - spacing) > maxAbsDiff)
        {
            XEvenlySpaced = false;
        }

        // Recalculate at the insert point
        if (indexWhereInserted > 0)
        {
            double prevX = ToDouble(xValues[indexWhereInserted - 1]);
            double minSpacing = ToDouble(xValues[indexWhereInserted]) - prevX;

            if (xValues.Count <= 2)
            {
                if (minSpacing == 0)
                    XEvenlySpaced = false;
            }
            else if (Math.Abs(minSpacing - _evenlySpacedValue) > maxAbsDiff)
            {
                XEvenlySpaced = false;
            }

            _evenlySpacedValue = (XEvenlySpaced) ? minSpacing : _evenlySpacedValue;

            MinXSpacing = (minSpacing < MinXSpacing && minSpacing != 0.0) ? minSpacing : MinXSpacing;
        }

        // Recalculate at the end of the inserted range
        if (lastIndex < xValues.Count - 1)
        {
            double lastX = ToDouble(xValues[lastIndex]);
            double minSpacing = ToDouble(xValues[lastIndex + 1]) - lastX;

            if (xValues.Count <= 2)
            {
                if (minSpacing == 0)
                    XEvenlySpaced = false;
            }
            else if (Math.Abs(minSpacing - _evenlySpacedValue) > maxAbsDiff)
            {
                XEvenlySpaced = false;
            }

            _evenlySpacedValue = (XEvenlySpaced) ? minSpacing : _evenlySpacedValue;

            MinXSpacing = (minSpacing < MinXSpacing && minSpacing != 0.0) ? minSpacing : MinXSpacing;
        }

        // When the insert makes up the whole series, the block's own step becomes the reference
        // step.
        if (indexWhereInserted == 0 && lastIndex >= xValues.Count - 1)
        {
            _evenlySpacedValue = (XEvenlySpaced) ? spacing : _evenlySpacedValue;
        }

        CalculatePropertiesForYValues(yValues, indexWhereInserted, insertedCount);
    }

    private void CalculatePropertiesForYValues(ISciList<ulong> yValues, int indexWhereUpdated, int updatedCount)
    {
        // When NaN separation for lines is in use, the Y flags are always recalculated as for an
        // update, which includes the full rescan once a flag is set.
        if (_useNanSeparationForLines)
        {
            RecalculateUpdatedYValues(yValues, indexWhereUpdated, updatedCount);
            return;
        }

        // While neither flag is set, one scan of the new range sets both flags together.
        if (!DataContainsNaN && !DataContainsBoundaryValues)
        {
            RangeFlags flags = ValueScanner.ScanFlags<ulong>(yValues.ItemsArray, indexWhereUpdated, updatedCount);
            DataContainsNaN = flags.ContainsNaN;
            DataContainsBoundaryValues = flags.ContainsBoundaryValues;
            return;
        }

        // Calculate these two values by searching only data which was changed
        if (!DataContainsNaN)
            DataContainsNaN = yValues.ContainsNaN(indexWhereUpdated, updatedCount);

        if (!DataContainsBoundaryValues)
            DataContainsBoundaryValues = yValues.ContainsBoundaryValues(indexWhereUpdated, updatedCount);
    }

    /// <summary>
    /// Notify this calculator the data in the <paramref name="yValues"/> ISciList updated at indexUpdatedAt, length
    /// </summary>
    public override void OnUpdate(ISciList<ulong> yValues, int indexWhereUpdated, int updatedCount, bool acceptsUnsortedData)
    {
        RecalculateUpdatedYValues(yValues, indexWhereUpdated, updatedCount);
    }

    private void RecalculateUpdatedYValues(ISciList<ulong> yValues, int indexWhereUpdated, int updatedCount)
    {
        // With both flags set, a single scan over all Y values is cheaper than two separate full
        // searches.
        if (DataContainsNaN && DataContainsBoundaryValues)
        {
            RangeFlags flags = ValueScanner.ScanFlags<ulong>(yValues.ItemsArray, 0, yValues.Count);
            DataContainsNaN = flags.ContainsNaN;
            DataContainsBoundaryValues = flags.ContainsBoundaryValues;
            return;
        }

        // With neither flag set, only the updated range can turn one on, so a scan of that range
        // is enough.
        if (!DataContainsNaN && !DataContainsBoundaryValues)
        {
            RangeFlags flags = ValueScanner.ScanFlags<ulong>(yValues.ItemsArray, indexWhereUpdated, updatedCount);
            DataContainsNaN = flags.ContainsNaN;
            DataContainsBoundaryValues = flags.ContainsBoundaryValues;
            return;
        }

        // A flag which was set may have been cleared by the update, so it is searched over all data
        DataContainsNaN = DataContainsNaN
            ? yValues.ContainsNaN(0, yValues.Count)
            : yValues.ContainsNaN(indexWhereUpdated, updatedCount);

        DataContainsBoundaryValues = DataContainsBoundaryValues
            ? yValues.ContainsBoundaryValues(0, yValues.Count)
            : yValues.ContainsBoundaryValues(indexWhereUpdated, updatedCount);
    }

    /// <summary>
    /// Notify this calculator the data in the <paramref name="xValues"/> ISciList was removed at index, count
    /// </summary>
    public override void OnRemove(ISciList<byte> xValues, ISciList<ulong> yValues, bool acceptsUnsortedData)
    {
        CalculateAfterRemove(xValues, yValues);

        if (acceptsUnsortedData == false && XSortedAscending == false)
        {
            throw new InvalidOperationException(UnsortedDataMessage);
        }
    }

    private void CalculateAfterRemove(ISciList<byte> xValues, ISciList<ulong> yValues)
    {
        double spacing;
        double maxAbsDiff = _evenlySpacedValue * XTolerance;

        // After a removal the whole series is rescanned, because removing points can change the
        // step anywhere and may make uneven data even again.
        DataIsEvenlySpaced = xValues.IsEvenlySpaced(0, xValues.Count, maxAbsDiff, out spacing);
        RecomputeSortedAscending(xValues);
        // MinXSpacing is replaced, not lowered, so it can grow again once the points that held the
        // smallest step are gone.
        MinXSpacing = spacing;
        _evenlySpacedValue = (DataIsEvenlySpaced) ? spacing : _evenlySpacedValue;

        if (DataContainsNaN && DataContainsBoundaryValues)
        {
            RangeFlags flags = ValueScanner.ScanFlags<ulong>(yValues.ItemsArray, 0, yValues.Count);
            DataContainsNaN = flags.ContainsNaN;
            DataContainsBoundaryValues = flags.ContainsBoundaryValues;
            return;
        }

        // Only a flag which was set can be cleared by removing data
        if (DataContainsNaN)
            DataContainsNaN = yValues.ContainsNaN(0, yValues.Count);
        else if (DataContainsBoundaryValues)
            DataContainsBoundaryValues = yValues.ContainsBoundaryValues(0, yValues.Count);
    }

    /// <summary>
    /// Clears internal state of the calculator
    /// </summary>
    public override void Clear()
    {
        base.Clear();

        // The step is reset to 1.0 so that the tolerance for the next data is again 0.000125.
        _evenlySpacedValue = 1.0;
        this.MinXSpacing = double.MaxValue;
    }

    /// <summary>
    /// A byte widens to double exactly, so X differences such as 200 - 3 = 197 carry no rounding.
    /// </summary>
    private static double ToDouble(byte value)
    {
        return value;
    }
}
