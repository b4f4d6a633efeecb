/*
 * Tracks, for a series with short X and float Y values, whether X stays sorted ascending and
 * evenly spaced, the smallest X gap, and whether Y holds NaN or boundary values. Each append,
 * insert, update or remove call arrives after the lists have already changed, together with the
 * affected range. Flags are updated from that range and the points next to it, and the whole list
 * is rescanned when a remove or an already-set flag leaves the answer uncertain. The field
 * currentSpacing is shared state: it sets the tolerance for every evenness test and follows the
 * latest neighbouring gap while data stays even.
 */
using System;
using SciChart.Charting;
using SciChart.Charting.Model.ChartSeries;
using SciChart.Charting.Model.DataSeries;
using SciChart.Core.Extensions;
using SciChart.Core.Framework;
using SciChart.Data.Model;

internal sealed class ShortFloatSpacingCalculator : BaseDataDistributionCalculator<short, float>
{
    /// <summary>
    /// Scales the tolerance by the current spacing; a spacing of 1.0 gives an epsilon of 0.000125,
    /// and a spacing of 10 gives 0.00125.
    /// </summary>
    private const double SpacingEpsilonFactor = 0.000125;

    /// <summary>
    /// When true, every Y change goes through the rechecking path, so flags that are already set
    /// are re-verified instead of kept.
    /// </summary>
    private readonly bool useFullRecheck;

    /// <summary>
    /// Holds the spacing that new gaps must match, within epsilon, for the data to stay even.
    /// </summary>
    private double currentSpacing = 1.0;

    public ShortFloatSpacingCalculator(bool useFullRecheck)
    {
        // Starts from sorted and even, so later calls can only clear these flags on evidence;
        // MinXSpacing starts at MaxValue so any real gap is smaller.
        DataIsSortedAscending = true;
        DataIsEvenlySpaced = true;

        MinXSpacing = double.MaxValue;

        this.useFullRecheck = useFullRecheck;
    }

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

    internal double CurrentSpacing => currentSpacing;

    public override void OnAppend(ISciList<short> xValues, ISciList<float> yValues, int appendedCount, bool acceptsUnsortedData)
    {
        OnAppend1(xValues, yValues, appendedCount);
        // State is updated before the throw, so the flags already describe the unsorted data when
        // the exception is raised.
        if (!acceptsUnsortedData && !DataIsSortedAscending) throw new InvalidOperationException(UnsortedAppendWarning);
    }

    private void OnAppend1(ISciList<short> xValues, ISciList<float> yValues, int appendedCount)
    {
        var itemsCount = xValues.Count;
        // Equals the count before the append; it is 0 when the list was empty.
        var offset = itemsCount - appendedCount;
        if (DataIsSortedAscending)
        {
            var appendedSorted = appendedCount == 1 || xValues.IsSortedAscending(offset, appendedCount);
            // Compares the first new X with the last old X; for old [0,2,4] plus [6,8], this tests
            // 6 >= 4.
            var joinSorted = itemsCount <= 1 || offset <= 0 || xValues[offset] >= xValues[offset - 1];
            DataIsSortedAscending = appendedSorted && joinSorted;
        }

        double spacing = 1;
        var epsilon = currentSpacing*SpacingEpsilonFactor;
        // A single appended point has no internal gap, so spacing keeps its default of 1 and
        // evenness is decided only by the join below.
        var isEven = appendedCount == 1 || xValues.IsEvenlySpaced(offset, appendedCount, epsilon, out spacing);

        // Skipped for one point, so the default 1 never reaches MinXSpacing.
        if (appendedCount > 1) MinXSpacing = spacing < MinXSpacing ? spacing : MinXSpacing;

        if (!isEven)
            DataIsEvenlySpaced = false;

        // A single earlier point gives no spacing yet, so an even block sets it.
        if (offset == 1 && appendedCount >= 2 && isEven)
            currentSpacing = spacing;

        // With old [0,2,4] and currentSpacing 2, appending [10,20] gives a block spacing of 10,
        // and |2-10| > 0.00025 clears evenness.
        if (itemsCount > appendedCount && appendedCount >= 2 && Math.Abs(currentSpacing - spacing) > epsilon)
            DataIsEvenlySpaced = false;

        if (offset > 0)
        {
            var xMinus1 = ToDouble(xValues[offset - 1]);
            var localSpacing = ToDouble(xValues[offset]) - xMinus1;
            if (DataIsEvenlySpaced)
            {
                // With two or fewer points there is no earlier gap to compare against, so only a
                // zero gap (a duplicate X) clears evenness; old [3] plus [5] stays even and makes
                // 2 the spacing.
                if (xValues.Count > 2)
                {
                    if (Math.Abs(localSpacing - currentSpacing) > epsilon)
                        DataIsEvenlySpaced = false;
                }
                else if (localSpacing == 0)
                    DataIsEvenlySpaced = false;
            }
            // Once evenness is lost, currentSpacing stops following new gaps.
            currentSpacing = DataIsEvenlySpaced ? localSpacing : currentSpacing;
            // Zero gaps from duplicate X never become the minimum.
            MinXSpacing = localSpacing < MinXSpacing && localSpacing != 0 ? localSpacing : MinXSpacing;
        }

        // The list was empty before, so the block's own spacing seeds currentSpacing.
        if (offset == 0)
            currentSpacing = DataIsEvenlySpaced ? spacing : currentSpacing;

        UpdateContainsBoundaryValueAndNaN(yValues, offset, appendedCount);
    }

    private void UpdateContainsBoundaryValueAndNaN(ISciList<float> yValues, int indexWhereUpdated, int updatedPointsCount)
    {
        if (useFullRecheck)
        {
            RecheckContainsBoundaryValueAndNaN(yValues, indexWhereUpdated, updatedPointsCount);
            return;
        }

        // Adding values can only add NaN or boundary values, so when both flags are clear, one
        // scan of the new range sets both.
        if (!DataContainsNaN && !DataContainsBoundaryValues)
        {
            var minMax = ValueScanner.ScanFlags<float>(yValues.ItemsArray, indexWhereUpdated, updatedPointsCount);
            DataContainsNaN            = minMax.ContainsNaN;
            DataContainsBoundaryValues = minMax.ContainsBoundaryValues;
            return;
        }

        // Once NaN is known to be present, there is no need to check again
        if (!DataContainsNaN) 
            DataContainsNaN = yValues.ContainsNaN(indexWhereUpdated, updatedPointsCount);

        // Once boundary values are known to be present, there is no need to check again
        if (!DataContainsBoundaryValues)
            DataContainsBoundaryValues = yValues.ContainsBoundaryValues(indexWhereUpdated, updatedPointsCount);
    }

    public override void OnInsert(ISciList<short> xValues, ISciList<float> yValues, int indexWhereInserted, int insertedCount, bool acceptsUnsortedData)
    {
        OnInsert1(xValues, yValues, indexWhereInserted, insertedCount);
        if (!acceptsUnsortedData && !DataIsSortedAscending)
            throw new InvalidOperationException(UnsortedInsertWarning);
    }

    private void OnInsert1(ISciList<short> xValues, ISciList<float> yValues, int insertIndex, int insertedCount)
    {
        // For X [0,10] with [5] inserted at 1, the list becomes [0,5,10] and lastInsertedIndex is
        // 1.
        var lastInsertedIndex = insertIndex + insertedCount - 1;

        if (DataIsSortedAscending)
            DataIsSortedAscending =
                (insertedCount == 1 || xValues.IsSortedAscending(insertIndex, insertedCount)) &&
                (insertIndex == 0        || xValues[insertIndex]   >=      xValues[insertIndex - 1]) &&
                (lastInsertedIndex >= xValues.Count-1 || xValues[lastInsertedIndex] <= xValues[lastInsertedIndex + 1]);

        double spacing = 1;
        var epsilon = currentSpacing * SpacingEpsilonFactor;
        var isEven = insertedCount == 1 || xValues.IsEvenlySpaced(insertIndex, insertedCount, epsilon, out spacing);
        if (insertedCount > 1)
            MinXSpacing = spacing < MinXSpacing ? spacing : MinXSpacing;

        if (!isEven)
            DataIsEvenlySpaced = false;

        // An internal block gap must match the existing spacing unless the block is the whole
        // list.
        if (xValues.Count > insertedCount && insertedCount >= 2 && Math.Abs(currentSpacing - spacing) > epsilon)
            DataIsEvenlySpaced = false;

        // There is a point before the inserted range
        if (insertIndex > 0)
        {
            var x0 = ToDouble(xValues[insertIndex - 1]);
            var x1 = ToDouble(xValues[insertIndex]);
            var localSpacing = x1 - x0;
            if (DataIsEvenlySpaced)
            {
                if (xValues.Count > 2)
                {
                    if (Math.Abs(localSpacing - currentSpacing) > epsilon)
                        DataIsEvenlySpaced = false;
                }
                else if (localSpacing == 0)
                    DataIsEvenlySpaced = false;
            }
            currentSpacing = DataIsEvenlySpaced ? localSpacing : currentSpacing;
            MinXSpacing = localSpacing < MinXSpacing && localSpacing != 0 ? localSpacing : MinXSpacing;
        }

        // There is a point after the inserted range
        if (lastInsertedIndex < xValues.Count-1)
        {
            var x0 = ToDouble(xValues[lastInsertedIndex]);
            var x1 = ToDouble(xValues[lastInsertedIndex + 1]);
            var localSpacing = x1 - x0;
            if (DataIsEvenlySpaced)
            {
                if (xValues.Count > 2)
                {
                    if (Math.Abs(localSpacing - currentSpacing) > epsilon)
                        DataIsEvenlySpaced = false;
                }
                else if (localSpacing == 0)
                    DataIsEvenlySpaced = false;
            }
            currentSpacing = DataIsEvenlySpaced ? localSpacing : currentSpacing;
            MinXSpacing = localSpacing < MinXSpacing && localSpacing != 0 ? localSpacing : MinXSpacing;
        }

        // The inserted block is the whole list, so the list was empty and the block spacing seeds
        // currentSpacing.
        if (insertIndex == 0 && lastInsertedIndex >= xValues.Count-1)
            currentSpacing = DataIsEvenlySpaced ? spacing : currentSpacing;

        UpdateContainsBoundaryValueAndNaN(yValues, insertIndex, insertedCount);
    }

    /// <summary>
    /// Only Y values are given here, so sort order and spacing keep their state and only the Y
    /// flags are refreshed.
    /// </summary>
    public override void OnUpdate(ISciList<float> yValues, int indexWhereUpdated, int updatedCount, bool acceptsUnsortedData)
    {
        RecheckContainsBoundaryValueAndNaN(yValues, indexWhereUpdated, updatedCount);
    }


    /// <summary>
    /// An update may replace the only NaN or boundary value, so a flag that is already set can only
    /// be confirmed by scanning the whole list.
    /// </summary>
    private void RecheckContainsBoundaryValueAndNaN(ISciList<float> yValues, int indexWhereUpdated, int updatedPointsCount)
    {
        // Both flags are set, so an update may have cleared either of them
        if (DataContainsNaN && DataContainsBoundaryValues)
        {
            var minMax = ValueScanner.ScanFlags<float>(yValues.ItemsArray, 0, yValues.Count);
            DataContainsNaN            = minMax.ContainsNaN;
            DataContainsBoundaryValues = minMax.ContainsBoundaryValues;
            return;
        }

        // Neither flag is set, so only the updated range can set them
        if (!DataContainsNaN && !DataContainsBoundaryValues)
        {
            var minMaxUpdated = ValueScanner.ScanFlags<float>(yValues.ItemsArray, indexWhereUpdated, updatedPointsCount);
            DataContainsNaN            = minMaxUpdated.ContainsNaN;
            DataContainsBoundaryValues = minMaxUpdated.ContainsBoundaryValues;
            return;
        }

        // Exactly one flag is set: that flag is rechecked over the whole list, and the clear one
        // over the updated range only.
        DataContainsNaN = DataContainsNaN
            ? yValues.ContainsNaN(0, yValues.Count)
            : yValues.ContainsNaN(indexWhereUpdated, updatedPointsCount);

        DataContainsBoundaryValues = DataContainsBoundaryValues
            ? yValues.ContainsBoundaryValues(0, yValues.Count)
            : yValues.ContainsBoundaryValues(indexWhereUpdated, updatedPointsCount);
    }

    /// <summary>
    /// Unlike append and insert, this uses UnsortedDataMessage for its exception.
    /// </summary>
    public override void OnRemove(ISciList<short> xValues, ISciList<float> yValues, bool acceptsUnsortedData)
    {
        OnRemove1(xValues, yValues);
        if (!acceptsUnsortedData && !DataIsSortedAscending)
            throw new InvalidOperationException(UnsortedDataMessage);
    }

    private void OnRemove1(ISciList<short> xValues, ISciList<float> yValues)
    {
        // arbitrary remove makes it uncertain what the new minimum X spacing will be,
        // so it is recomputed over all remaining values

        var epsilon1 = currentSpacing * SpacingEpsilonFactor;
        double minXValuesSpacing;
        // Evenness, minimum spacing and sort order are recomputed over all remaining X.
        DataIsEvenlySpaced = xValues.IsEvenlySpaced(0, xValues.Count, epsilon1, out minXValuesSpacing);
        // The whole-list scan reports a spacing through its out parameter; it becomes the current
        // spacing only when the remaining data is even.
        currentSpacing = DataIsEvenlySpaced ? minXValuesSpacing : currentSpacing;
        RecomputeSortedAscending(xValues);
        // MinXSpacing is replaced outright, so a smaller gap that was removed no longer counts.
        MinXSpacing = minXValuesSpacing;

        // Removing values can only clear flags, so a clear flag stays clear and only set flags are
        // rescanned.
        if (DataContainsNaN && DataContainsBoundaryValues)
        {
            // Compute NaN and Boundary Values
            var minMaxStats = ValueScanner.ScanFlags<float>(yValues.ItemsArray, 0, yValues.Count);
            DataContainsNaN            = minMaxStats.ContainsNaN;
            DataContainsBoundaryValues = minMaxStats.ContainsBoundaryValues;
            return;
        }

        // The both-set case has already returned, so here only NaN was set and the boundary flag
        // is known to be clear.
        if (DataContainsNaN)
        {
            DataContainsNaN = yValues.ContainsNaN(0, yValues.Count);
            return;
        }

        if (DataContainsBoundaryValues)
            DataContainsBoundaryValues = yValues.ContainsBoundaryValues(0, yValues.Count);
    }

    /// <summary>
    /// Restores the constructor's starting values, so the next data seeds the spacing afresh.
    /// </summary>
    public override void Clear()
    {
        base.Clear();

        MinXSpacing = double.MaxValue;
        currentSpacing = 1.0;
    }

    /// <summary>
    /// Converting short to double is exact, so X gaps are exact whole numbers, e.g. 32767 -
    /// (-32768) = 65535.
    /// </summary>
    private static double ToDouble(short value)
    {
        return value;
    }
}
