using System;

using SciChart.Charting.Model.DataSeries;
using SciChart.Data.Model;

/// <summary>
/// Tracks layout flags for int X values and sbyte Y values as points are appended, inserted,
/// updated or removed, so whole-series scans are avoided where the flags already settle the answer.
/// </summary>
internal sealed class IntSByteDistributionCalculator : BaseDataDistributionCalculator<int, sbyte>
{
    /// <summary>
    /// Relative tolerance: the allowed spacing error is this times the current spacing, so with a
    /// spacing of 8 a gap within 0.001 of 8 still counts as even.
    /// </summary>
    private const double SpacingTolerance = 0.000125;

    private bool _evaluateNaNValues;
    /// <summary>
    /// Starts at 1 so the first tolerance computed is 0.000125 before any real spacing is known.
    /// </summary>
    private double _xSpacing = 1;

    public IntSByteDistributionCalculator(bool dsEvaluateNaNValues)
    {
        SortedAscending = true;
        EvenlySpaced = true;
        // MaxValue means no gap seen yet, so any real gap replaces it.
        MinXSpacing = double.MaxValue;
        _evaluateNaNValues = dsEvaluateNaNValues;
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

    internal double CurrentSpacing
    {
        get { return _xSpacing; }
    }

    /// <summary>
    /// The flags are updated before the sortedness check, so when the exception is thrown they
    /// already describe the unsorted data.
    /// </summary>
    public override void OnAppend(ISciList<int> xValues, ISciList<sbyte> yValues, int appendedCount, bool acceptsUnsortedData)
    {
        NewCalculateProperties(xValues, yValues, appendedCount);

        if (!acceptsUnsortedData)
        {
            if (!DataIsSortedAscending)
            {
                throw new InvalidOperationException(StringResources.GetString(130250));
            }
        }
    }

    /// <summary>
    /// Checks only the appended block plus its join to the previous last point; earlier points are
    /// assumed to match the stored flags.
    /// </summary>
    private void NewCalculateProperties(ISciList<int> xValues, ISciList<sbyte> yValues, int appendedCount)
    {
        double previous;
        double spacing = 1.0;
        double tolerance;
        int totalCount = xValues.Count;
        int startFrom = totalCount - appendedCount;

        // Once unsorted, the flag is never restored here; only a remove or a reset through Clear
        // can set it back.
        if (SortedAscending)
        {
            // A single point is sorted on its own, so only its join to the previous point decides.
            SortedAscending = (appendedCount == 1 || xValues.IsSortedAscending(startFrom, appendedCount)) && (totalCount <= 1 || startFrom <= 0 || xValues[startFrom] >= xValues[startFrom - 1]);
        }

        spacing = 1.0;
        tolerance = _xSpacing * SpacingTolerance;
        // For a single point no spacing is measured and spacing stays 1.0, which is why MinXSpacing
        // is only updated when more than one point arrives.
        bool evenlySpaced = appendedCount == 1 || xValues.IsEvenlySpaced(startFrom, appendedCount, tolerance, out spacing);
        if (appendedCount > 1)
        {
            MinXSpacing = (spacing < MinXSpacing) ? spacing : MinXSpacing;
        }
        if (!evenlySpaced)
        {
            EvenlySpaced = false;
        }

        // A single earlier point gives no spacing yet, so an even block sets it.
        if (startFrom == 1 && appendedCount >= 2 && evenlySpaced)
        {
            _xSpacing = spacing;
        }

        // A multi-point block appended to existing data must keep the spacing already stored, e.g.
        // stored 1, block spaced 2, gives uneven data.
        if ((totalCount > appendedCount && appendedCount >= 2) && (Math.Abs(_xSpacing - spacing) > tolerance))
        {
            EvenlySpaced = false;
        }
        if (startFrom > 0)
        {
            previous = GetDouble(xValues[startFrom - 1]);
            double delta = GetDouble(xValues[startFrom]) - previous;

            // With at most two points there is no stored spacing to compare against, so only a
            // zero gap breaks even spacing.
            if (xValues.Count <= 2)
            {
                if (delta == 0)
                {
                    EvenlySpaced = false;
                }
            }
            else if (Math.Abs(delta - _xSpacing) > tolerance)
            {
                EvenlySpaced = false;
            }
            // The joining gap becomes the stored spacing while data stays even, so the next append
            // is compared against it.
            _xSpacing = EvenlySpaced ? delta : _xSpacing;
            // Zero gaps from duplicate X values are left out of the minimum.
            MinXSpacing = ((delta < MinXSpacing) && (delta != 0)) ? delta : MinXSpacing;
        }
        // On the first append the block's own spacing becomes the reference.
        if (startFrom == 0)
        {
            _xSpacing = EvenlySpaced ? spacing : _xSpacing;
        }
        CalculateContainsNaN(yValues, startFrom, appendedCount);
    }

    public override void OnInsert(ISciList<int> xValues, ISciList<sbyte> yValues, int indexWhereInserted, int insertedCount, bool acceptsUnsortedData)
    {
        NewInsert(xValues, yValues, indexWhereInserted, insertedCount);

        if (!acceptsUnsortedData)
        {
            if (!SortedAscending)
            {
                throw new InvalidOperationException(StringResources.GetString(115388));
            }
        }
    }

    /// <summary>
    /// Same as the append path, but the inserted block has two joins, one to the point before it
    /// and one to the point after it.
    /// </summary>
    private void NewInsert(ISciList<int> xValues, ISciList<sbyte> yValues, int indexWhereInserted, int insertedCount)
    {
        // Index of the last inserted point; it is compared with Count - 1 to tell whether a point
        // follows the block.
        int lastIndex = indexWhereInserted + insertedCount - 1;
        double previous;
        double spacing = 1.0;
        double tolerance;
        bool isSortedAscendingWithInsert = SortedAscending;

        if (isSortedAscendingWithInsert)
        {
            SortedAscending = (insertedCount == 1 || xValues.IsSortedAscending(indexWhereInserted, insertedCount))
                && (indexWhereInserted == 0 || xValues[indexWhereInserted] >= xValues[indexWhereInserted - 1])
                && (lastIndex >= xValues.Count - 1 || xValues[lastIndex] <= xValues[lastIndex + 1]);
        }

        spacing = 1.0;
        tolerance = _xSpacing * SpacingTolerance;
        bool evenlySpaced = insertedCount == 1 || xValues.IsEvenlySpaced(indexWhereInserted, insertedCount, tolerance, out spacing);
        if (insertedCount > 1)
        {
            MinXSpacing = (spacing < MinXSpacing) ? spacing : MinXSpacing;
        }
        if (!evenlySpaced)
        {
            EvenlySpaced = false;
        }

        if ((xValues.Count > insertedCount && insertedCount >= 2) && (Math.Abs(_xSpacing - spacing) > tolerance))
        {
            EvenlySpaced = false;
        }
        if (indexWhereInserted > 0)
        {
            previous = GetDouble(xValues[indexWhereInserted - 1]);
            double deltaBefore = GetDouble(xValues[indexWhereInserted]) - previous;
            if (xValues.Count <= 2)
            {
                if (deltaBefore == 0)
                {
                    EvenlySpaced = false;
                }
            }
            else if (Math.Abs(deltaBefore - _xSpacing) > tolerance)
            {
                EvenlySpaced = false;
            }
            _xSpacing = EvenlySpaced ? deltaBefore : _xSpacing;
            MinXSpacing = ((deltaBefore < MinXSpacing) && (deltaBefore != 0)) ? deltaBefore : MinXSpacing;
        }

        if (lastIndex < xValues.Count - 1)
        {
            previous = GetDouble(xValues[lastIndex]);
            double deltaAfter = GetDouble(xValues[lastIndex + 1]) - previous;

            if (xValues.Count <= 2)
            {
                if (deltaAfter == 0)
                {
                    EvenlySpaced = false;
                }
            }
            else if (Math.Abs(deltaAfter - _xSpacing) > tolerance)
            {
                EvenlySpaced = false;
            }
            // When both joins are checked, the gap after the block is the one kept as spacing.
            _xSpacing = EvenlySpaced ? deltaAfter : _xSpacing;
            MinXSpacing = ((deltaAfter < MinXSpacing) && (deltaAfter != 0)) ? deltaAfter : MinXSpacing;
        }

        // Only when the insert makes up the whole series does its inner spacing become the
        // reference.
        if (indexWhereInserted == 0 && lastIndex >= xValues.Count - 1)
        {
            _xSpacing = EvenlySpaced ? spacing : _xSpacing;
        }
        CalculateContainsNaN(yValues, indexWhereInserted, insertedCount);
    }

    /// <summary>
    /// With NaN evaluation on, this takes the update path, which can rescan the whole series;
    /// otherwise only the new range is scanned and flags already set are never cleared.
    /// </summary>
    private void CalculateContainsNaN(ISciList<sbyte> yValues, int startFrom, int appendedCount)
    {
        if (_evaluateNaNValues)
        {
            UpdateContainsNaN(yValues, startFrom, appendedCount);
            return;
        }
        // One combined scan sets both flags when neither is known; otherwise only the unknown flag
        // is checked.
        if (!DataContainsNaN)
        {
            if (!DataContainsBoundaryValues)
            {
                RangeFlags flags = ValueScanner.ScanFlags<sbyte>(yValues.ItemsArray, startFrom, appendedCount);
                DataContainsNaN = flags.ContainsNaN;
                DataContainsBoundaryValues = flags.ContainsBoundaryValues;
                return;
            }
        }
        if (!DataContainsNaN)
        {
            DataContainsNaN = yValues.ContainsNaN(startFrom, appendedCount);
        }
        if (!DataContainsBoundaryValues)
        {
            DataContainsBoundaryValues = yValues.ContainsBoundaryValues(startFrom, appendedCount);
        }
    }

    public override void OnUpdate(ISciList<sbyte> yValues, int indexWhereUpdated, int updatedCount, bool acceptsUnsortedData)
    {
        UpdateContainsNaN(yValues, indexWhereUpdated, updatedCount);
    }

    private void UpdateContainsNaN(ISciList<sbyte> yValues, int indexWhereUpdated, int updatedCount)
    {
        // Flags that are already set may be stale after an update, so they are rechecked over the
        // whole series; flags that are clear only need the changed range.
        if (DataContainsNaN && DataContainsBoundaryValues)
        {
            RangeFlags allFlags = ValueScanner.ScanFlags<sbyte>(yValues.ItemsArray, 0, yValues.Count);
            DataContainsNaN = allFlags.ContainsNaN;
            DataContainsBoundaryValues = allFlags.ContainsBoundaryValues;
            return;
        }
        if (!DataContainsNaN)
        {
            if (!DataContainsBoundaryValues)
            {
                RangeFlags flags = ValueScanner.ScanFlags<sbyte>(yValues.ItemsArray, indexWhereUpdated, updatedCount);
                DataContainsNaN = flags.ContainsNaN;
                DataContainsBoundaryValues = flags.ContainsBoundaryValues;
                return;
            }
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

    public override void OnRemove(ISciList<int> xValues, ISciList<sbyte> yValues, bool acceptsUnsortedData)
    {
        NewRemove(xValues, yValues);

        if (!acceptsUnsortedData)
        {
            if (!SortedAscending)
            {
                throw new InvalidOperationException(StringResources.GetString(114854));
            }
        }
    }

    /// <summary>
    /// Removal can break any local assumption, so the spacing is recomputed from all remaining X
    /// values.
    /// </summary>
    private void NewRemove(ISciList<int> xValues, ISciList<sbyte> yValues)
    {
        double spacing;
        double tolerance = _xSpacing * SpacingTolerance;
        DataIsEvenlySpaced = xValues.IsEvenlySpaced(0, xValues.Count, tolerance, out spacing);
        _xSpacing = DataIsEvenlySpaced ? spacing : _xSpacing;
        RecomputeSortedAscending(xValues);

        // MinXSpacing takes whatever spacing the full scan reports, not a running minimum.
        MinXSpacing = spacing;

        // Only flags that are set are rechecked, since removing points cannot introduce NaN or
        // boundary values.
        if (DataContainsNaN)
        {
            if (DataContainsBoundaryValues)
            {
                RangeFlags flags = ValueScanner.ScanFlags<sbyte>(yValues.ItemsArray, 0, yValues.Count);
                DataContainsNaN = flags.ContainsNaN;
                DataContainsBoundaryValues = flags.ContainsBoundaryValues;
                return;
            }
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

        // Restores the construction defaults so the next append starts fresh.
        _xSpacing = 1;
        MinXSpacing = double.MaxValue;
    }

    private static double GetDouble(int value)
    {
        return value;
    }
}
