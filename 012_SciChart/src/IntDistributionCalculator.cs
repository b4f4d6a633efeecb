/*
 * Tracks summary flags for a series with int X and int Y values as points are appended, inserted,
 * updated, removed or cleared: whether X is sorted ascending, whether X is evenly spaced, the
 * current X step, the smallest X step seen, and whether Y holds NaN or boundary values. Append and
 * insert run a ProcessX pass that judges X from the changed block and its neighbours only, then
 * pass the same range to ProcessY. During these passes the sorted and evenly spaced flags only
 * move from true to false. Remove re-checks the whole of X instead. Append, insert and remove
 * throw only after the flags are updated, and only when unsorted X is not accepted.
 */
using System;

using SciChart.Charting.Model.DataSeries;
using SciChart.Data.Model;

internal sealed class IntDistributionCalculator : BaseDataDistributionCalculator<int, int>
{
    /// <summary>
    /// Relative tolerance: the allowed gap difference is the current step times this factor, so a
    /// step of 8 allows a difference of 0.001.
    /// </summary>
    private const double DoubleComparisonFactor = 0.000125;
    private readonly bool _treatDefaultValuesAsNaN;
    /// <summary>
    /// This is the last accepted X step. It starts at 1, so the first tolerance is 0.000125 before
    /// any real step is known.
    /// </summary>
    private double _xSpacing = 1;

    public IntDistributionCalculator(bool treatDefaultValuesAsNaN)
    {
        // The flags start true until some edit disproves them. MinXSpacing starts at
        // double.MaxValue so the first real gap replaces it.
        CachedSortedAscending = true;
        CachedEvenlySpaced = true;
        this.MinXSpacing = double.MaxValue;
        _treatDefaultValuesAsNaN = treatDefaultValuesAsNaN;
    }

    /// <summary>
    /// Wraps the base sorted flag, so the passes here and readers of the base class share one
    /// value.
    /// </summary>
    public bool CachedSortedAscending
    {
        get { return base.DataIsSortedAscending; }
        set { base.DataIsSortedAscending = value; }
    }

    public bool CachedEvenlySpaced
    {
        get { return base.DataIsEvenlySpaced; }
        set { base.DataIsEvenlySpaced = value; }
    }

    internal double CurrentSpacing
    {
        get { return _xSpacing; }
    }

    public override void OnAppend(ISciList<int> xValues, ISciList<int> yValues, int appendedCount, bool acceptsUnsortedData)
    {
        // The flags are updated before the check, so they stay current even when the call throws.
        ProcessX(xValues, yValues, appendedCount);
        if (acceptsUnsortedData == false && DataIsSortedAscending == false)
        {
            throw new InvalidOperationException(StringResources.GetString(70808));
        }
    }

    /// <summary>
    /// Handles an append of changedCount points at the end of xValues, where startIndex is the
    /// first new index. For example, 5 points with 2 new ones gives startIndex 3.
    /// </summary>
    private void ProcessX(ISciList<int> xValues, ISciList<int> yValues, int changedCount)
    {
        int xCount = xValues.Count;
        int startIndex = xCount - changedCount;

        if (CachedSortedAscending)
        {
            // The data stays sorted only if the new block is ordered within itself and its first
            // value is not below the last old value. A single new point needs only the second
            // check.
            var sortedLocally = changedCount == 1 || xValues.IsSortedAscending(startIndex, changedCount);
            var sortedAfterPrevious = xCount <= 1 || startIndex <= 0 || !(xValues[startIndex] < xValues[startIndex - 1]);
            CachedSortedAscending = sortedLocally & sortedAfterPrevious;
        }

        double differenceFromLast = 1;
        // The tolerance scales with the current step, so larger steps allow proportionally larger
        // rounding differences.
        double doubleComparisonValue = _xSpacing * DoubleComparisonFactor;
        // For a single point IsEvenlySpaced is not called, so differenceFromLast stays 1 and the
        // MinXSpacing update below is skipped.
        var isEvenlySpaced = changedCount == 1 || xValues.IsEvenlySpaced(startIndex, changedCount, doubleComparisonValue, out differenceFromLast);
        //track the minimum spacing
        if (changedCount > 1)
        {
            this.MinXSpacing = differenceFromLast < this.MinXSpacing ? differenceFromLast : this.MinXSpacing;
        }
        // update evenly spaced value
        if (isEvenlySpaced == false)
        {
            CachedEvenlySpaced = false;
        }

        // A single earlier point gives no spacing yet, so an even block sets it.
        if (startIndex == 1 && changedCount >= 2 && isEvenlySpaced)
        {
            _xSpacing = differenceFromLast;
        }

        // if data belongs to same append operation then check that this is spaced with previous x-value separation
        if (xCount > changedCount && changedCount >= 2)
        {
            // When older points exist, the new block's step must match the stored step within
            // tolerance. With a stored step of 2 and a block step of 3, the difference of 1 is far
            // above 0.00025, so even spacing is lost.
            var xvalueDiff = this._xSpacing - differenceFromLast;
            if (Math.Abs(xvalueDiff) > doubleComparisonValue)
            {
                CachedEvenlySpaced = false;
            }
        }

        if (startIndex > 0)
        {
            // Checks the gap between the last old point and the first new one. With more than two
            // points it must match the stored step. With exactly two, any non-zero gap is accepted
            // and becomes the step.
            var previousXValue = ToDouble(xValues[startIndex - 1]);

            double xDiff = ToDouble(xValues[startIndex]) - previousXValue;
            if (xValues.Count > 2)
            {
                if (Math.Abs(xDiff - _xSpacing) > doubleComparisonValue) CachedEvenlySpaced = false;
            }
            else if (xDiff == 0)
            {
                CachedEvenlySpaced = false;
            }
            _xSpacing = CachedEvenlySpaced ? xDiff : _xSpacing;
            // Zero gaps from repeated X values are skipped, so this update never lowers
            // MinXSpacing to zero.
            MinXSpacing = xDiff < this.MinXSpacing && xDiff != 0 ? xDiff : this.MinXSpacing;
        }

        if (startIndex == 0)
        {
            // When every point came in this append, the block's own step becomes the spacing. A
            // lone first point leaves the step at 1.
            _xSpacing = CachedEvenlySpaced ? differenceFromLast : _xSpacing;
        }

        ProcessY(yValues, startIndex, changedCount);
    }

    public override void OnInsert(ISciList<int> xValues, ISciList<int> yValues, int indexWhereInserted, int insertedCount,
        bool acceptsUnsortedData)
    {
        // As with append, the flags are updated first and the unsorted check comes after.
        ProcessX(xValues, yValues, indexWhereInserted, insertedCount);
        if (acceptsUnsortedData == false && CachedSortedAscending == false)
        {
            throw new InvalidOperationException(StringResources.GetString(72322));
        }
    }

    private void ProcessX(ISciList<int> xValues, ISciList<int> yValues, int indexWhereInserted, int insertedCount)
    {
        // endIndex is the last inserted index, so inserting 3 points at index 4 gives endIndex 6.
        int endIndex = indexWhereInserted + insertedCount - 1;

        if (CachedSortedAscending)
        {
            var sortedLocally = insertedCount != 1 ? xValues.IsSortedAscending(indexWhereInserted, insertedCount) : true;
            // Checks both edges: the first inserted value against its left neighbour and the last
            // against its right neighbour. An edge with no neighbour passes.
            var sortedEndPoints = (indexWhereInserted == 0 || xValues[indexWhereInserted] >= xValues[indexWhereInserted - 1]) &&
                                  (endIndex >= xValues.Count - 1 || xValues[endIndex] <= xValues[endIndex + 1]);
            CachedSortedAscending = sortedLocally && sortedEndPoints;
        }

        double differenceFromLast = 1;
        double doubleComparisonValue = _xSpacing * DoubleComparisonFactor;
        var isEvenlySpaced = insertedCount == 1 || xValues.IsEvenlySpaced(indexWhereInserted, insertedCount, doubleComparisonValue, out differenceFromLast);
        //track the minimum spacing
        if (insertedCount > 1)
        {
            this.MinXSpacing = differenceFromLast < this.MinXSpacing ? differenceFromLast : this.MinXSpacing;
        }

        // update evenly spaced value or if current isn't spaced evenly set all to false
        if (isEvenlySpaced == false)
        {
            CachedEvenlySpaced = false;
        }

        // if data belongs to same append operation then check that this is spaced with previous x-value separation
        if (xValues.Count > insertedCount && insertedCount >= 2)
        {
            // The inserted block's step must match the stored step whenever the list holds more
            // points than were inserted.
            var xvalueDiff = this._xSpacing - differenceFromLast;
            if (Math.Abs(xvalueDiff) > doubleComparisonValue)
            {
                CachedEvenlySpaced = false;
            }
        }

        if (indexWhereInserted > 0)
        {
            var previousXValue = ToDouble(xValues[indexWhereInserted - 1]);

            double xDiff = ToDouble(xValues[indexWhereInserted]) - previousXValue;
            if (xValues.Count > 2)
            {
                if (Math.Abs(xDiff - _xSpacing) > doubleComparisonValue) CachedEvenlySpaced = false;
            }
            else if (xDiff == 0)
            {
                CachedEvenlySpaced = false;
            }
            _xSpacing = CachedEvenlySpaced ? xDiff : _xSpacing;
            MinXSpacing = xDiff < this.MinXSpacing && xDiff != 0 ? xDiff : this.MinXSpacing;
        }

        // The gap from the last inserted value to the next old value follows the same rule as the
        // left gap. When spacing holds, it can overwrite the step set there.
        if (endIndex < xValues.Count - 1)
        {
            var xvalue = ToDouble(xValues[endIndex]);

            double xDiff = ToDouble(xValues[endIndex + 1]) - xvalue;
            if (xValues.Count > 2)
            {
                if (Math.Abs(xDiff - _xSpacing) > doubleComparisonValue) CachedEvenlySpaced = false;
            }
            else if (xDiff == 0)
            {
                CachedEvenlySpaced = false;
            }
            _xSpacing = CachedEvenlySpaced ? xDiff : _xSpacing;
            MinXSpacing = xDiff < this.MinXSpacing && xDiff != 0 ? xDiff : this.MinXSpacing;
        }

        // The block's own step becomes the spacing only when the list holds nothing but the
        // inserted block.
        if (indexWhereInserted == 0 && endIndex >= xValues.Count - 1)
        {
            _xSpacing = CachedEvenlySpaced ? differenceFromLast : _xSpacing;
        }

        ProcessY(yValues, indexWhereInserted, insertedCount);
    }

    /// <summary>
    /// In default-as-NaN mode the Y flags go through UpdateYFlags, which can also clear flags by
    /// re-scanning. Otherwise flags only move from false to true. One combined scan runs when both
    /// flags are false; otherwise each flag that is still false is checked over the new block.
    /// </summary>
    private void ProcessY(ISciList<int> yValues, int startIndex, int count)
    {
        if (_treatDefaultValuesAsNaN)
        {
            UpdateYFlags(yValues, startIndex, count);
            return;
        }

        if (!DataContainsNaN && !DataContainsBoundaryValues)
        {
            var scanABlock = ValueScanner.ScanFlags<int>(yValues.ItemsArray, startIndex, count);
            DataContainsNaN = scanABlock.ContainsNaN;
            DataContainsBoundaryValues = scanABlock.ContainsBoundaryValues;
            return;
        }

        if (DataContainsNaN == false)
        {
            DataContainsNaN = yValues.ContainsNaN(startIndex, count);
        }
        if (DataContainsBoundaryValues == false)
        {
            DataContainsBoundaryValues = yValues.ContainsBoundaryValues(startIndex, count);
        }
    }

    public override void OnUpdate(ISciList<int> yValues, int indexWhereUpdated, int updatedCount, bool acceptsUnsortedData)
    {
        UpdateYFlags(yValues, indexWhereUpdated, updatedCount);
    }

    /// <summary>
    /// A true flag is re-checked over the whole series, since the edit may have overwritten the
    /// only matching value. A false flag needs only the edited block. Both true uses one combined
    /// full scan, and both false uses one combined block scan.
    /// </summary>
    private void UpdateYFlags(ISciList<int> yValues, int indexWhereUpdated, int updatedCount)
    {
        if (DataContainsNaN && DataContainsBoundaryValues)
        {
            var scanAll = ValueScanner.ScanFlags<int>(yValues.ItemsArray, 0, yValues.Count);
            DataContainsNaN = scanAll.ContainsNaN;
            DataContainsBoundaryValues = scanAll.ContainsBoundaryValues;
            return;
        }

        if (!DataContainsNaN && !DataContainsBoundaryValues)
        {
            var scanABlock = ValueScanner.ScanFlags<int>(yValues.ItemsArray, indexWhereUpdated, updatedCount);
            DataContainsNaN = scanABlock.ContainsNaN;
            DataContainsBoundaryValues = scanABlock.ContainsBoundaryValues;
            return;
        }

        if (DataContainsNaN)
        {
            DataContainsNaN = yValues.ContainsNaN(0, yValues.Count);
        }
        else
        {
            DataContainsNaN = yValues.ContainsNaN(indexWhereUpdated, updatedCount);
        }

        if (DataContainsBoundaryValues)
        {
            DataContainsBoundaryValues = yValues.ContainsBoundaryValues(0, yValues.Count);
        }
        else
        {
            DataContainsBoundaryValues = yValues.ContainsBoundaryValues(indexWhereUpdated, updatedCount);
        }
    }

    /// <summary>
    /// The flags are recomputed before the unsorted check, matching append and insert.
    /// </summary>
    public override void OnRemove(ISciList<int> xValues, ISciList<int> yValues, bool acceptsUnsortedData)
    {
        ProcessRemoved(xValues, yValues);
        if (acceptsUnsortedData == false && CachedSortedAscending == false)
        {
            throw new InvalidOperationException(StringResources.GetString(72564));
        }
    }

    /// <summary>
    /// Removal can change any X flag, so spacing and order are re-checked over the whole remaining
    /// list. MinXSpacing is set to the step that this full check reports.
    /// </summary>
    private void ProcessRemoved(ISciList<int> xValues, ISciList<int> yValues)
    {
        double xSpacing;
        var doubleComparisonValue = _xSpacing * DoubleComparisonFactor;
        DataIsEvenlySpaced = xValues.IsEvenlySpaced(0, xValues.Count, doubleComparisonValue, out xSpacing);
        _xSpacing = DataIsEvenlySpaced ? xSpacing : _xSpacing;
        RecomputeSortedAscending(xValues);
        this.MinXSpacing = xSpacing;

        // A Y flag that is false stays false, since removing values cannot add NaN or boundary
        // values. Flags that are true are re-scanned over the values that remain.
        if (DataContainsNaN && DataContainsBoundaryValues)
        {
            var scanABlock = ValueScanner.ScanFlags<int>(yValues.ItemsArray, 0, yValues.Count);
            DataContainsNaN = scanABlock.ContainsNaN;
            DataContainsBoundaryValues = scanABlock.ContainsBoundaryValues;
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

    public override void Clear()
    {
        base.Clear();
        // Restores the spacing fields to their constructor values after the base reset.
        this.MinXSpacing = double.MaxValue;
        _xSpacing = 1;
    }

    /// <summary>
    /// Gaps are computed on widened values, so subtracting two large ints cannot overflow and the
    /// result compares directly with the double tolerance.
    /// </summary>
    private static double ToDouble(int x)
    {
        return x;
    }
}
