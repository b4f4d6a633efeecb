/*
 * Tracks whether float X values stay ascending and evenly spaced, the smallest nonzero X gap, and
 * whether short Y values hold NaN or boundary values, as data is appended, inserted, updated or
 * removed. Each public On* hook first runs a private Update* step that refreshes these cached
 * flags over the touched range, then throws if unsorted data is not accepted and X is no longer
 * ascending. Sortedness and even spacing, once lost on append or insert, are recomputed over the
 * whole series only on removal. _xSpacing holds the running step estimate, used both as the
 * tolerance base and as the step that new gaps must match.
 */
using System;
using SciChart.Charting.Model.DataSeries;
using SciChart.Data.Model;

internal sealed class FloatShortDistributionCalculator : BaseDataDistributionCalculator<float, short>
{
    /// <summary>
    /// Relative tolerance: multiplied by the current spacing estimate to give the absolute gap
    /// difference still treated as even, so a spacing of 2 allows a deviation of 0.00025.
    /// </summary>
    private const double SpacingTolerance = 0.000125;

    /// <summary>
    /// When true, appends and inserts go through ScanYValues, which can rescan the whole Y series,
    /// instead of the cheaper incremental path in UpdateYFlags.
    /// </summary>
    private bool _rescanOnChange;

    /// <summary>
    /// Current estimate of the X step. It starts at 1 so the first tolerance is nonzero, and it
    /// changes when a new block or gap is found to be even.
    /// </summary>
    private double _xSpacing = 1d;

    /// <summary>
    /// Starts optimistic: an empty series counts as sorted and evenly spaced, and MinXSpacing
    /// starts at double.MaxValue so the first real gap replaces it.
    /// </summary>
    public FloatShortDistributionCalculator(bool rescanOnChange)
    {
        CachedSortedAscending = true;
        CachedEvenlySpaced = true;
        MinXSpacing = double.MaxValue;
        _rescanOnChange = rescanOnChange;
    }

    public bool CachedSortedAscending
    {
        get
        {
            return DataIsSortedAscending;
        }
        set
        {
            DataIsSortedAscending = value;
        }
    }

    public bool CachedEvenlySpaced
    {
        get
        {
            return DataIsEvenlySpaced;
        }
        set
        {
            DataIsEvenlySpaced = value;
        }
    }

    internal double EstimatedXSpacing
    {
        get
        {
            return _xSpacing;
        }
    }

    /// <summary>
    /// The check runs after the update, so the flags already include the appended points when the
    /// exception is thrown.
    /// </summary>
    public override void OnAppend(ISciList<float> xValues, ISciList<short> yValues, int appendedCount, bool acceptsUnsortedData)
    {
        UpdateOnAppend(xValues, yValues, appendedCount);

        if (!acceptsUnsortedData)
        {
            if (!DataIsSortedAscending)
            {
                throw new InvalidOperationException(StringResources.GetString(77678));
            }
        }
    }

    /// <summary>
    /// Assumes the new points are the last appendedCount items of xValues, so startIndex is where
    /// they begin. Sortedness needs the new block to be ascending and its first value to be at
    /// least the old last value.
    /// </summary>
    private void UpdateOnAppend(ISciList<float> xValues, ISciList<short> yValues, int appendedCount)
    {
        double span = default;
        int count = xValues.Count;
        int startIndex = count - appendedCount;

        if (CachedSortedAscending)
        {
            bool isSortedAscending = appendedCount == 1 || xValues.IsSortedAscending(startIndex, appendedCount);
            bool isLastNotLessThanSecondToLast = count <= 1 || startIndex <= 0 || xValues[startIndex] >= xValues[startIndex - 1];
            CachedSortedAscending = isSortedAscending && isLastNotLessThanSecondToLast;
        }

        // The default of 1 stays when a single point is appended, because IsEvenlySpaced is
        // short-circuited and never writes the out value.
        double rightToLeftSpan = 1.0;
        double evenWithin = _xSpacing * SpacingTolerance;
        // evenWithin is computed before _xSpacing changes below, so every check in this call uses
        // the tolerance of the previous estimate.
        bool isStrictlyEvenlySpaced = appendedCount == 1 || xValues.IsEvenlySpaced(startIndex, appendedCount, evenWithin, out rightToLeftSpan);

        if (appendedCount > 1)
        {
            // Only multi-point blocks give a within-block span here; a single point gets its gap
            // from the join check further down.
            MinXSpacing = rightToLeftSpan < MinXSpacing ? rightToLeftSpan : MinXSpacing;
        }

        if (!isStrictlyEvenlySpaced)
        {
            CachedEvenlySpaced = false;
        }

        // A single earlier point gives no spacing yet, so an even block sets it.
        if (startIndex == 1 && appendedCount >= 2 && isStrictlyEvenlySpaced)
        {
            _xSpacing = rightToLeftSpan;
        }

        // When earlier points exist, a block whose own step differs from the estimate breaks even
        // spacing even if the block itself is even: with an estimate of 1, a block step of 2
        // clears the flag.
        if (count > appendedCount && appendedCount >= 2 && Math.Abs(_xSpacing - rightToLeftSpan) > evenWithin)
        {
            this.CachedEvenlySpaced = false;
        }

        // Checks the gap across the join between the old last point and the first new one. With
        // more than two points it must match the estimate; with exactly two, any nonzero gap is
        // accepted as the first spacing.
        if (startIndex > 0)
        {
            double endValue = ToDouble(xValues[startIndex - 1]);

            span = ToDouble(xValues[startIndex]) - endValue;

            if (xValues.Count > 2)
            {
                if (Math.Abs(span - _xSpacing) > evenWithin)
                {
                    this.CachedEvenlySpaced = false;
                }
            }
            else
            {
                if (span == 0)
                {
                    CachedEvenlySpaced = false;
                }
            }

            // Keeping the estimate at the latest join gap makes the next append compare against
            // it; zero gaps are skipped for MinXSpacing so duplicate X values do not drive it to
            // zero.
            _xSpacing = CachedEvenlySpaced ? span : _xSpacing;
            MinXSpacing = span < MinXSpacing && span != 0d ? span : MinXSpacing;
        }

        // A fresh series takes its spacing from the block itself, when the block is even.
        if (startIndex == 0)
        {
            _xSpacing = CachedEvenlySpaced ? rightToLeftSpan : _xSpacing;
        }

        UpdateYFlags(yValues, startIndex, appendedCount);
    }

    public override void OnInsert(ISciList<float> xValues, ISciList<short> yValues, int indexWhereInserted, int insertedCount, bool acceptsUnsortedData)
    {
        UpdateOnInsert(xValues, yValues, indexWhereInserted, insertedCount);

        if (!acceptsUnsortedData)
        {
            if (!CachedSortedAscending)
            {
                throw new InvalidOperationException(StringResources.GetString(77136));
            }
        }
    }

    /// <summary>
    /// Like UpdateOnAppend, but the inserted block can have neighbours on both sides, so sortedness
    /// and gaps are checked at the left join and the right join. Inserting 2 items at index 3 gives
    /// lastIndex 4, with joins 2–3 and 4–5.
    /// </summary>
    private void UpdateOnInsert(ISciList<float> xValues, ISciList<short> yValues, int insertIndex, int insertedCount)
    {
        int lastIndex = insertIndex + insertedCount - 1;
        double spanBefore = default;
        double spanAfter = default;

        if (CachedSortedAscending)
        {
            bool isSortedAscending = insertedCount == 1 || xValues.IsSortedAscending(insertIndex, insertedCount);
            bool sortedAtStart = insertIndex == 0 || xValues[insertIndex] >= xValues[insertIndex - 1];
            // When the block reaches the end of the list there is no right neighbour to compare.
            bool sortedAtEnd = lastIndex >= xValues.Count - 1 || xValues[lastIndex] <= xValues[lastIndex + 1];
            CachedSortedAscending = isSortedAscending && sortedAtStart && sortedAtEnd;
        }

        double rightToLeftSpan = 1;
        double evenWithin = _xSpacing * SpacingTolerance;
        bool isStrictlyEvenlySpaced = insertedCount == 1 || xValues.IsEvenlySpaced(insertIndex, insertedCount, evenWithin, out rightToLeftSpan);
        if (insertedCount > 1)
        {
            MinXSpacing = ((rightToLeftSpan < MinXSpacing) ? rightToLeftSpan : MinXSpacing);
        }

        if (!isStrictlyEvenlySpaced)
        {
            CachedEvenlySpaced = false;
        }

        if (xValues.Count > insertedCount && insertedCount >= 2 && Math.Abs(_xSpacing - rightToLeftSpan) > evenWithin)
        {
            CachedEvenlySpaced = false;
        }

        if (insertIndex > 0)
        {
            double endValue = ToDouble(xValues[insertIndex - 1]);
            spanBefore = ToDouble(xValues[insertIndex]) - endValue;
            if (xValues.Count > 2)
            {
                if (Math.Abs(spanBefore - _xSpacing) > evenWithin)
                {
                    CachedEvenlySpaced = false;
                }
            }
            else if (spanBefore == 0.0)
            {
                CachedEvenlySpaced = false;
            }

            _xSpacing = ((CachedEvenlySpaced) ? spanBefore : _xSpacing);
            MinXSpacing = ((spanBefore < MinXSpacing && spanBefore != 0.0) ? spanBefore : MinXSpacing);
        }

        // The right join is checked after the left one, so when both pass the estimate ends up as
        // spanAfter.
        if (lastIndex < xValues.Count - 1)
        {
            double lastValue = ToDouble(xValues[lastIndex]);
            spanAfter = ToDouble(xValues[lastIndex + 1]) - lastValue;
            if (xValues.Count > 2)
            {
                if (Math.Abs(spanAfter - _xSpacing) > evenWithin)
                {
                    CachedEvenlySpaced = false;
                }
            }
            else if (spanAfter == 0.0)
            {
                CachedEvenlySpaced = false;
            }

            _xSpacing = ((CachedEvenlySpaced) ? spanAfter : _xSpacing);
            MinXSpacing = ((spanAfter < MinXSpacing && spanAfter != 0.0) ? spanAfter : MinXSpacing);
        }

        // Only when the inserted block is the whole series does its own step become the estimate.
        if (insertIndex == 0 && lastIndex >= xValues.Count - 1)
        {
            _xSpacing = ((CachedEvenlySpaced) ? rightToLeftSpan : _xSpacing);
        }

        UpdateYFlags(yValues, insertIndex, insertedCount);
    }

    /// <summary>
    /// If neither Y flag is set, one ScanFlags pass over the new range sets both. Otherwise a flag
    /// already true stays true, since new values cannot undo it, and only a flag still false is
    /// checked over the new range.
    /// </summary>
    private void UpdateYFlags(ISciList<short> yValues, int startIndex, int count)
    {
        if (_rescanOnChange)
        {
            ScanYValues(yValues, startIndex, count);
            return;
        }

        if (!DataContainsNaN && !DataContainsBoundaryValues)
        {
            RangeFlags flags = ValueScanner.ScanFlags<short>(yValues.ItemsArray, startIndex, count);
            DataContainsNaN = flags.ContainsNaN;
            DataContainsBoundaryValues = flags.ContainsBoundaryValues;
            return;
        }

        if (!DataContainsNaN)
        {
            DataContainsNaN = yValues.ContainsNaN(startIndex, count);
        }

        if (DataContainsBoundaryValues)
        {
            return;
        }

        DataContainsBoundaryValues = yValues.ContainsBoundaryValues(startIndex, count);
    }

    /// <summary>
    /// X values are untouched by an update, so only the Y flags are refreshed.
    /// </summary>
    public override void OnUpdate(ISciList<short> yValues, int indexWhereUpdated, int updatedCount, bool acceptsUnsortedData)
    {
        ScanYValues(yValues, indexWhereUpdated, updatedCount);
    }

    /// <summary>
    /// A true flag may have come from the overwritten values, so it is recomputed over the whole
    /// series; a false flag only needs the changed range scanned. With both true, one full
    /// ScanFlags pass resets both.
    /// </summary>
    private void ScanYValues(ISciList<short> yValues, int startIndex, int count)
    {
        if (DataContainsNaN && DataContainsBoundaryValues)
        {
            RangeFlags allFlags = ValueScanner.ScanFlags<short>(yValues.ItemsArray, 0, yValues.Count);
            DataContainsNaN = allFlags.ContainsNaN;
            DataContainsBoundaryValues = allFlags.ContainsBoundaryValues;
            return;
        }

        if (!DataContainsNaN && !DataContainsBoundaryValues)
        {
            RangeFlags rangeFlags = ValueScanner.ScanFlags<short>(yValues.ItemsArray, startIndex, count);
            DataContainsNaN = rangeFlags.ContainsNaN;
            DataContainsBoundaryValues = rangeFlags.ContainsBoundaryValues;
            return;
        }

        if (DataContainsNaN)
        {
            DataContainsNaN = yValues.ContainsNaN(0, yValues.Count);
        }
        else
        {
            DataContainsNaN = yValues.ContainsNaN(startIndex, count);
        }

        if (DataContainsBoundaryValues)
        {
            DataContainsBoundaryValues = yValues.ContainsBoundaryValues(0, yValues.Count);
            return;
        }

        DataContainsBoundaryValues = yValues.ContainsBoundaryValues(startIndex, count);
    }

    public override void OnRemove(ISciList<float> xValues, ISciList<short> yValues, bool acceptsUnsortedData)
    {
        UpdateOnRemove(xValues, yValues);

        if (!acceptsUnsortedData)
        {
            if (!CachedSortedAscending)
            {
                throw new InvalidOperationException(StringResources.GetString(78650));
            }
        }
    }

    /// <summary>
    /// Takes no removal range, so all X state is recomputed from the remaining values.
    /// </summary>
    private void UpdateOnRemove(ISciList<float> xValues, ISciList<short> yValues)
    {
        double min = default;
        double evenWithin = _xSpacing * SpacingTolerance;

        // Removal can break any spacing assumption, so even spacing and the minimum gap are
        // recomputed over the whole series, and so is sortedness.
        DataIsEvenlySpaced = xValues.IsEvenlySpaced(0, xValues.Count, evenWithin, out min);
        _xSpacing = DataIsEvenlySpaced ? min : _xSpacing;
        DataIsSortedAscending = xValues.Count <= 1 || xValues.IsSortedAscending(0, xValues.Count);
        // MinXSpacing is taken directly from the out value of IsEvenlySpaced, unlike the
        // incremental paths, which only lower it.
        MinXSpacing = min;

        // Removing values can only clear Y flags, so only flags currently true are rescanned over
        // the remaining series; false flags stay false.
        if (DataContainsNaN && DataContainsBoundaryValues)
        {
            RangeFlags flags = ValueScanner.ScanFlags<short>(yValues.ItemsArray, 0, yValues.Count);
            DataContainsNaN = flags.ContainsNaN;
            DataContainsBoundaryValues = flags.ContainsBoundaryValues;
            return;
        }

        if (DataContainsNaN)
        {
            DataContainsNaN = yValues.ContainsNaN(0, yValues.Count);
        }
        else if (DataContainsBoundaryValues)
        {
            DataContainsBoundaryValues = yValues.ContainsBoundaryValues(0, yValues.Count);
        }
    }

    /// <summary>
    /// Restores the constructor's spacing defaults after the base clear; the sorted and evenly
    /// spaced flags are not set here.
    /// </summary>
    public override void Clear()
    {
        base.Clear();
        MinXSpacing = double.MaxValue;
        _xSpacing = 1d;
    }

    /// <summary>
    /// Widening float to double is exact, so spans are computed in double precision.
    /// </summary>
    private static double ToDouble(float value)
    {
        return value;
    }
}
