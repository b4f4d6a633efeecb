using System;
using SciChart.Charting.Model.DataSeries;
using SciChart.Data.Model;

internal sealed class FloatIntDistributionCalculator : BaseDataDistributionCalculator<float, int>
{
    /// <summary>
    /// Relative tolerance: multiplied by the current spacing, so with spacing 0.5 two gaps may
    /// differ by up to 62.5e-6 and still count as equal.
    /// </summary>
    private const double OptimizationTolerance = 125e-6;

    private readonly bool _assumeEvenlySpaced;
    private double _constantSpacing = 1.0;

    public FloatIntDistributionCalculator(bool assumeEvenlySpaced)
    {
        SortedAscending = true;
        EvenlySpaced = true;
        // MaxValue lets the first measured gap always become the minimum.
        MinXSpacing = double.MaxValue;
        _assumeEvenlySpaced = assumeEvenlySpaced;
    }

    public bool SortedAscending
    {
        get => DataIsSortedAscending;
        set => DataIsSortedAscending = value;
    }

    public bool EvenlySpaced
    {
        get => DataIsEvenlySpaced;
        set => DataIsEvenlySpaced = value;
    }

    internal double CurrentSpacing => _constantSpacing;

    public override void OnAppend(ISciList<float> xValues, ISciList<int> yValues, int appendedCount, bool acceptsUnsortedData)
    {
        Recalc(xValues, yValues, appendedCount);

        if (!acceptsUnsortedData)
        {
            if (!DataIsSortedAscending)
            {
                throw new InvalidOperationException(StringResources.GetString(87158));
            }
        }
    }


    private void Recalc(ISciList<float> x, ISciList<int> y, int count)
    {
        var dataCount = x.Count;
        int start = dataCount - count;
        // Once unsorted, the series stays unsorted until Clear or a full rebuild; appends never
        // restore the flag.
        bool dataIsSortedAscending = SortedAscending;

        if (dataIsSortedAscending)
        {
            bool appendedSorted = count == 1 || x.IsSortedAscending(start, count);
            // A new block that starts at index 0 or follows an empty series has no previous point
            // to compare with.
            bool joinSorted = dataCount <= 1 || start <= 0 || x[start] >= x[start - 1];
            SortedAscending = appendedSorted & joinSorted;
        }

        double xSpacing = 1.0;
        // Tolerance is taken from the spacing before this append, since _constantSpacing is only
        // replaced further down.
        double tol = _constantSpacing * OptimizationTolerance;
        bool evenlySpaced = count == 1 || x.IsEvenlySpaced(start, count, tol, out xSpacing);

        if (count > 1)
        {
            MinXSpacing = xSpacing < MinXSpacing ? xSpacing : MinXSpacing;
        }

        if (!evenlySpaced)
        {
            EvenlySpaced = false;
        }

        // A single earlier point gives no spacing yet, so an even block sets it.
        if (start == 1 && count >= 2 && evenlySpaced)
        {
            _constantSpacing = xSpacing;
        }

        // Only when earlier points exist and the new block has at least two points is its inner
        // spacing comparable with the series spacing; a single point yields the default 1.0 and
        // would wrongly fail here.
        if (dataCount > count && count >= 2 && (Math.Abs(_constantSpacing - xSpacing) > tol))
        {
            // We already know that the series is not evenly spaced
            EvenlySpaced = false;
        }

        // Check the range distance between x[start - 1] and x[start]
        if (start > 0)
        {
            // Recalc deltas
            var xPrev = UncheckedFloatToDouble(x[start - 1]);

            // The gap across the join between old and new points is checked separately, because
            // IsEvenlySpaced only looks inside the appended block.
            var valueDistance = UncheckedFloatToDouble(x[start]) - xPrev;

            // Check the range distance between x[start, start + 1] and x[start - 1]
            if (dataCount <= 2)
            {
                // if this is the second data-point, valueDistance could be 0, check.
                if (valueDistance == 0.0)
                {
                    // With two points a zero gap cannot define a spacing, so the series is marked
                    // uneven instead of comparing against the default 1.0.
                    EvenlySpaced = false;
                }
            }
            else if (Math.Abs(valueDistance - _constantSpacing) > tol)
            {
                // We already know that the series is not evenly spaced
                EvenlySpaced = false;
            }

            // Change const spacing if the series is still evenly spaced
            _constantSpacing = EvenlySpaced ? valueDistance : _constantSpacing;

            // ignore if x=0, it breaks the algorithm for 2nd data-point. x=0 can happen in XySeries
            MinXSpacing = valueDistance < MinXSpacing && valueDistance != 0.0 ? valueDistance : MinXSpacing;
        }


        // Recalculate for newly added/removed points
        if (start == 0)
        {
            // When the whole series was (re)built by this call there is no join gap, so the
            // spacing comes from the block itself; if the block had one point this stays 1.0.
            _constantSpacing = EvenlySpaced ? xSpacing : _constantSpacing;
        }

        // Y flags are updated last and independently of the X checks; a thrown unsorted exception
        // in the caller happens only after all flags are set.
        RecalcNaNAndBoundariesInternal(y, start, count);
    }


    void RecalcNaNAndBoundariesInternal(ISciList<int> y, int startPos, int count)
    {
        // In this mode the update path is used, which may rescan the whole series rather than just
        // the new range.
        var optimized = _assumeEvenlySpaced;
        if (optimized)
        {
            UpdateNaNAndBoundaries(y, startPos, count);
            return;
        }

        // We may initialize both NaN and boundary values at once
        if (!DataContainsNaN && !DataContainsBoundaryValues)
        {
            var flags = ValueScanner.ScanFlags<int>(y.ItemsArray, startPos, count);
            DataContainsNaN = flags.ContainsNaN;
            DataContainsBoundaryValues = flags.ContainsBoundaryValues;
            return;
        }

        // Trying to reduce empty but expensive SciList checks
        if (!DataContainsNaN)
        {
            DataContainsNaN = y.ContainsNaN(startPos, count);
        }

        if (!DataContainsBoundaryValues)
        {
            DataContainsBoundaryValues = y.ContainsBoundaryValues(startPos, count);
        }
    }

    public override void OnInsert(ISciList<float> xValues, ISciList<int> yValues, int indexWhereInserted, int insertedCount, bool acceptsUnsortedData)
    {
        Recalc(xValues, yValues, indexWhereInserted, insertedCount);

        if (!acceptsUnsortedData)
        {
            if (!SortedAscending)
            {
                throw new InvalidOperationException(StringResources.GetString(88664));
            }
        }
    }

    /// <summary>
    /// Insert must check both borders: the gap to the point before the block and the gap to the
    /// point after it.
    /// </summary>
    private void Recalc(ISciList<float> x, ISciList<int> y, int start, int count)
    {
        var end = start + count - 1;
        bool dataIsSortedAscending = SortedAscending;
        if (dataIsSortedAscending)
        {
            dataIsSortedAscending = count == 1 || x.IsSortedAscending(start, count);
            if (dataIsSortedAscending && start != 0)
            {
                dataIsSortedAscending = x[start] >= x[start - 1];
            }
            // Only when the block is not at the end is there a following point whose order must be
            // kept.
            if (dataIsSortedAscending && end < x.Count - 1)
            {
                dataIsSortedAscending = x[end] <= x[end + 1];
            }
            SortedAscending = dataIsSortedAscending;
        }

        double xSpacing = 1.0;
        double tol = _constantSpacing * OptimizationTolerance;
        bool evenlySpaced = count == 1 || x.IsEvenlySpaced(start, count, tol, out xSpacing);

        if (count > 1)
        {
            MinXSpacing = xSpacing < MinXSpacing ? xSpacing : MinXSpacing;
        }

        if (!evenlySpaced)
        {
            EvenlySpaced = false;
        }

        // We already know that the series is not evenly spaced.
        if (x.Count > count && count >= 2 && (Math.Abs(_constantSpacing - xSpacing) > tol))
        {
            EvenlySpaced = false;
        }

        if (start > 0)
        {
            // Recalc deltas
            var xPrev = UncheckedFloatToDouble(x[start - 1]);

            double valueDistanceLeft;
            valueDistanceLeft = UncheckedFloatToDouble(x[start]) - xPrev;

            // Check the range distance between newly inserted x[start, start + 1] and x[start - 1]
            if (x.Count <= 2)
            {
                // if this is the second data-point, valueDistance could be 0, check.
                if (valueDistanceLeft == 0.0)
                {
                    EvenlySpaced = false;
                }
            }
            else if (Math.Abs(valueDistanceLeft - _constantSpacing) > tol)
            {
                // We already know that the series is not evenly spaced
                EvenlySpaced = false;
            }

            // Change const spacing if the series is still evenly spaced
            _constantSpacing = EvenlySpaced ? valueDistanceLeft : _constantSpacing;

            // ignore if x=0, it breaks the algorithm for 2nd data-point. x=0 can happen in XySeries

            MinXSpacing = valueDistanceLeft < MinXSpacing && valueDistanceLeft != 0.0 ? valueDistanceLeft : MinXSpacing;
        }

        // The right-hand gap is tested after the left one, so _constantSpacing may already have
        // been replaced by the left gap when this comparison runs.
        if (end < x.Count - 1)
        {
            var xPrev = UncheckedFloatToDouble(x[end]);

            double valueDistanceRight;
            valueDistanceRight = UncheckedFloatToDouble(x[end + 1]) - xPrev;

            // Check the range distance between x[end] and x[end + 1]
            if (x.Count <= 2)
            {
                // if this is the second data-point, valueDistance could be 0, check.
                if (valueDistanceRight == 0.0)
                {
                    EvenlySpaced = false;
                }
            }
            else if (Math.Abs(valueDistanceRight - _constantSpacing) > tol)
            {
                // We already know that the series is not evenly spaced
                EvenlySpaced = false;
            }

            // Change const spacing if the series is still evenly spaced
            _constantSpacing = EvenlySpaced ? valueDistanceRight : _constantSpacing;

            // ignore if x=0, it breaks the algorithm for 2nd data-point. x=0 can happen in XySeries

            MinXSpacing = valueDistanceRight < MinXSpacing && valueDistanceRight != 0.0 ? valueDistanceRight : MinXSpacing;
        }


        // Recalculate for newly added/removed points
        if ((!(start != 0)) && (!(end < x.Count - 1)))
        {
            _constantSpacing = EvenlySpaced ? xSpacing : _constantSpacing;
        }

        RecalcNaNAndBoundariesInternal(y, start, count);
    }

    public override void OnUpdate(ISciList<int> yValues, int indexWhereUpdated, int updatedCount, bool acceptsUnsortedData)
    {
        UpdateNaNAndBoundaries(yValues, indexWhereUpdated, updatedCount);
    }

    /// <summary>
    /// Updates can remove as well as add NaN or boundary values, so a flag that is true forces a
    /// rescan of the whole series, while a false flag needs only the updated range.
    /// </summary>
    void UpdateNaNAndBoundaries(ISciList<int> y, int indexWhereUpdated, int updatedCount)
    {
        if (DataContainsNaN && DataContainsBoundaryValues)
        {
            // Both flags may be cleared by the update, so the whole series is rescanned in a single pass
            var valueArrayPlus = ValueScanner.ScanFlags<int>(y.ItemsArray, 0, y.Count);
            DataContainsNaN = valueArrayPlus.ContainsNaN;
            DataContainsBoundaryValues = valueArrayPlus.ContainsBoundaryValues;
            return;
        }

        if (!DataContainsNaN && !DataContainsBoundaryValues)
        {
            // Cheaper to check NaN and Boundaries in a single pass
            var valueArrayPlus = ValueScanner.ScanFlags<int>(y.ItemsArray, indexWhereUpdated, updatedCount);
            DataContainsNaN = valueArrayPlus.ContainsNaN;
            DataContainsBoundaryValues = valueArrayPlus.ContainsBoundaryValues;
            return;
        }

        if (DataContainsNaN)
        {
            // A true flag might now be stale, so the entire list is checked, not just the updated
            // items.
            DataContainsNaN = y.ContainsNaN(0, y.Count);
        }
        else
        {
            DataContainsNaN = y.ContainsNaN(indexWhereUpdated, updatedCount);
        }

        if (DataContainsBoundaryValues)
        {
            DataContainsBoundaryValues = y.ContainsBoundaryValues(0, y.Count);
            return;
        }

        DataContainsBoundaryValues = y.ContainsBoundaryValues(indexWhereUpdated, updatedCount);
    }

    public override void OnRemove(ISciList<float> xValues, ISciList<int> yValues, bool acceptsUnsortedData)
    {
        Recalc(xValues, yValues);

        if (!acceptsUnsortedData)
        {
            if (!SortedAscending)
            {
                throw new InvalidOperationException(StringResources.GetString(88130));
            }
        }
    }

    /// <summary>
    /// After removal the gaps can no longer be patched incrementally, so spacing and minimum
    /// spacing are recomputed over all X values.
    /// </summary>
    private void Recalc(ISciList<float> x, ISciList<int> y)
    {
        double xSpacing;
        double tol = _constantSpacing * OptimizationTolerance;
        DataIsEvenlySpaced = x.IsEvenlySpaced(0, x.Count, tol, out xSpacing);
        _constantSpacing = DataIsEvenlySpaced ? xSpacing : _constantSpacing;
        RecomputeSortedAscending(x);
        // This replaces MinXSpacing outright, so the smallest gap of the remaining points is kept
        // rather than the historical minimum.
        MinXSpacing = xSpacing;

        // Trying to reduce empty but expensive SciList checks
        if (DataContainsNaN && DataContainsBoundaryValues)
        {
            var valueArrayPlus = ValueScanner.ScanFlags<int>(y.ItemsArray, 0, y.Count);
            DataContainsNaN = valueArrayPlus.ContainsNaN;
            DataContainsBoundaryValues = valueArrayPlus.ContainsBoundaryValues;
            return;
        }

        if (DataContainsNaN)
        {
            DataContainsNaN = y.ContainsNaN(0, y.Count);
            return;
        }

        if (DataContainsBoundaryValues)
        {
            DataContainsBoundaryValues = y.ContainsBoundaryValues(0, y.Count);
        }
    }

    /// <summary>
    /// Spacing and minimum gap go back to their construction defaults so the next append starts a
    /// fresh series.
    /// </summary>
    public override void Clear()
    {
        base.Clear();
        _constantSpacing = 1.0;
        MinXSpacing = double.MaxValue;
    }

    private static double UncheckedFloatToDouble(float value)
    {
        return value;
    }
}
