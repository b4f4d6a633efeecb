// ReSharper disable InconsistentNaming
using System;
using SciChart.Charting.Model.DataSeries;
using SciChart.Data.Model;

/// <summary>
/// Keeps sortedness, even spacing, minimum X gap and X spacing up to date incrementally as
/// byte X / sbyte Y points are appended, inserted, updated or removed, so full rescans are needed
/// only on remove or when a flag may have to be cleared.
/// </summary>
internal sealed class ByteSByteDataDistributionCalculator : BaseDataDistributionCalculator<byte, sbyte>
{
    private const double Tolerance = 0.000125;

    private readonly bool _detectDataContainsNanOrBoundary;
    private double _xSpacing = 1.0;

    public ByteSByteDataDistributionCalculator(bool detectDataContainsNanOrBoundary)
    {
        HasSortedData = true;
        HasEvenlySpacedData = true;
        MinXSpacing = double.MaxValue;
        _detectDataContainsNanOrBoundary = detectDataContainsNanOrBoundary;
    }

    public bool HasSortedData
        {
            get { return DataIsSortedAscending; }
            set { DataIsSortedAscending = value; }
        }

        public bool HasEvenlySpacedData
        {
            get { return DataIsEvenlySpaced; }
            set { DataIsEvenlySpaced = value; }
        }

    internal double SpacingValue
    {
        get { return _xSpacing; }
    }

    #region OnAppend
    public override void OnAppend(ISciList<byte> xValues, ISciList<sbyte> yValues, int appendedCount, bool acceptsUnsortedData)
    {
        OnAppendCore(xValues, yValues, appendedCount);

        if (!acceptsUnsortedData && !DataIsSortedAscending)
        {
            throw new InvalidOperationException(StringResources.GetString(228302));
        }
    }

    private void OnAppendCore(ISciList<byte> xValues, ISciList<sbyte> yValues, int appendedCount)
    {
        // Calculate MinXSpacing and distribution for newly appended X indexes
        int length = xValues.Count;
        int xStartIndex = length - appendedCount;

        if (HasSortedData)
        {
            // The non-short-circuit & evaluates both sides; the right side checks that the first
            // appended X does not drop below the last existing X, which the batch sort check
            // cannot see.
            HasSortedData = (appendedCount == 1 || xValues.IsSortedAscending(xStartIndex, appendedCount)) &
                            (length <= 1 || xStartIndex <= 0 || !(xValues[xStartIndex] < xValues[xStartIndex - 1]));
        }

        double spacing = 1.0;
        // The tolerance scales with the current spacing: with spacing 4 the allowed
        // deviation is 4 * 0.000125 = 0.0005, so byte gaps must match exactly.
        double tolerance = _xSpacing*Tolerance;
        bool isEvenlySpaced = appendedCount == 1 ||
                              xValues.IsEvenlySpaced(xStartIndex, appendedCount, tolerance, out spacing);

        if (appendedCount > 1)
            MinXSpacing = spacing < MinXSpacing ? spacing : MinXSpacing; // Push new minSpacing only for batch mode

        if (!isEvenlySpaced)
        {
            HasEvenlySpacedData = false;
        }

        // A single earlier point gives no spacing yet, so an even block sets it.
        if (xStartIndex == 1 && appendedCount >= 2 && isEvenlySpaced)
        {
            _xSpacing = spacing;
        }

        // when appended points boundaries are not matching with existing points
        if (length > appendedCount && appendedCount >= 2 && Math.Abs(_xSpacing - spacing) > tolerance)
        {
            HasEvenlySpacedData = false;
        }

        // check the spacing between the last existing point and the first appended one
        if (xStartIndex > 0)
        {
            double previousX = ToDouble(xValues[xStartIndex - 1]);
            double spacingDouble = ToDouble(xValues[xStartIndex]) - previousX;
            // With only two points there is no established spacing to compare against, so only a
            // zero gap counts as uneven.
            if (length <= 2)
            {
                if (spacingDouble == 0d)
                {
                    HasEvenlySpacedData = false;
                }
            }
            else if (Math.Abs(spacingDouble - _xSpacing) > tolerance)
            {
                HasEvenlySpacedData = false;
            }

            // The spacing follows the junction gap only while data stays even; once uneven, the
            // last good spacing is kept as the reference.
            _xSpacing = HasEvenlySpacedData ? spacingDouble : _xSpacing;
            // Zero gaps (duplicate X) are excluded so MinXSpacing never collapses to zero.
            MinXSpacing = (spacingDouble < MinXSpacing && spacingDouble != 0d) ? spacingDouble : MinXSpacing;
        }

        // Finish up by doing batch calculation of data distribution
        if (xStartIndex == 0)
        {
            _xSpacing = HasEvenlySpacedData ? spacing : _xSpacing;
        }

        DetectNanAndBoundaries(yValues, xStartIndex, appendedCount);
    }
    #endregion

    #region OnInsert
    public override void OnInsert(
        ISciList<byte> xValues, ISciList<sbyte> yValues, int indexWhereInserted, int insertedCount, bool acceptsUnsortedData)
    {
        OnInsertCore(xValues, yValues, indexWhereInserted, insertedCount);

        if (!acceptsUnsortedData && !HasSortedData)
        {
            throw new InvalidOperationException(StringResources.GetString(227760));
        }
    }

    private void OnInsertCore(
        ISciList<byte> xValues, ISciList<sbyte> yValues, int indexWhereInserted, int insertedCount)
    {
        // Calculate MinXSpacing and distribution for newly inserted X indexes
        int endIndex = indexWhereInserted + insertedCount - 1;

        double tolerance = _xSpacing * Tolerance;
        double currentDist;
        double nextDist;

        if (HasSortedData)
        {
            bool isSorted = insertedCount == 1 || xValues.IsSortedAscending(indexWhereInserted, insertedCount);
            // Sorted only if the inserted block is sorted and fits between its left and right
            // neighbours; either neighbour check is skipped at the series ends.
            HasSortedData = isSorted
                            && (indexWhereInserted == 0 || xValues[indexWhereInserted] >= xValues[indexWhereInserted - 1])
                            && (endIndex >= xValues.Count - 1 || xValues[endIndex] <= xValues[endIndex + 1]);
        }

        // Find evenly spaced along the index range inserted
        double spacingTotal = 1.0;
        bool isEvenlySpaced = insertedCount == 1 ||
                              xValues.IsEvenlySpaced(indexWhereInserted, insertedCount, tolerance, out spacingTotal);

        if (insertedCount > 1)
            MinXSpacing = spacingTotal < MinXSpacing ? spacingTotal : MinXSpacing;
        
        if (!isEvenlySpaced)
            HasEvenlySpacedData = false;
        
        if (xValues.Count > insertedCount &&
            insertedCount >= 2 &&
            Math.Abs(_xSpacing - spacingTotal) > tolerance)
            HasEvenlySpacedData = false;


        // Checks the gap from the left neighbour into the inserted block, using the same rules as
        // the append junction.
        if (indexWhereInserted > 0)
        {
            double prev = ToDouble(xValues[indexWhereInserted - 1]);
            currentDist = ToDouble(xValues[indexWhereInserted]) - prev;
            if (xValues.Count <= 2)
            {
                if (currentDist == 0)
                    HasEvenlySpacedData = false;
            }
            else
            {
                if (Math.Abs(currentDist - _xSpacing) > tolerance)
                    HasEvenlySpacedData = false;
            }

            _xSpacing = HasEvenlySpacedData ? currentDist : _xSpacing;
            MinXSpacing = (currentDist < MinXSpacing && currentDist != 0) ? currentDist : MinXSpacing;
        }

        // Checks the gap from the end of the inserted block to its right neighbour; this can
        // overwrite the spacing set by the left-side check.
        if (endIndex < xValues.Count - 1)
        {
            double prev = ToDouble(xValues[endIndex]);
            nextDist = ToDouble(xValues[endIndex + 1]) - prev;
            if (xValues.Count <= 2)
            {
                if (nextDist == 0)
                    HasEvenlySpacedData = false;
            }
            else
            {
                if (Math.Abs(nextDist - _xSpacing) > tolerance)
                    HasEvenlySpacedData = false;
            }

            _xSpacing = HasEvenlySpacedData ? nextDist : _xSpacing;
            MinXSpacing = (nextDist < MinXSpacing && nextDist != 0) ? nextDist : MinXSpacing;
        }

        // Finish up by doing batch calculation of data distribution
        if (indexWhereInserted == 0 && endIndex >= xValues.Count - 1)
            _xSpacing = HasEvenlySpacedData ? spacingTotal : _xSpacing;

        DetectNanAndBoundaries(yValues, indexWhereInserted, insertedCount);
    }
    #endregion

    #region Detection
    private void DetectNanAndBoundaries(ISciList<sbyte> yValues, int startIndex, int count)
    {
        // When detection is requested, the update path is used, which can also clear flags by
        // rescanning the whole series.
        if (_detectDataContainsNanOrBoundary)
        {
            ProcessDataContainsNanAndBoundariesOnUpdate(yValues, startIndex, count);
            return;
        }

        // With both flags clear, one combined scan of only the new range sets both flags.
        if (!DataContainsNaN && !DataContainsBoundaryValues)
        {
            RangeFlags flags = ValueScanner.ScanFlags<sbyte>(yValues.ItemsArray, startIndex, count);
            DataContainsNaN = flags.ContainsNaN;
            DataContainsBoundaryValues = flags.ContainsBoundaryValues;
            return;
        }

        // Flags already set stay set; only a clear flag is checked against the new range, since
        // adding points cannot remove an existing NaN or boundary value.
        if (!DataContainsNaN)
        {
            DataContainsNaN = yValues.ContainsNaN(startIndex, count);
        }
        if (!DataContainsBoundaryValues)
        {
            DataContainsBoundaryValues = yValues.ContainsBoundaryValues(startIndex, count);
        }
    }
    #endregion

    #region OnUpdate
    public override void OnUpdate(ISciList<sbyte> yValues, int indexWhereUpdated, int updatedCount, bool acceptsUnsortedData)
    {
        ProcessDataContainsNanAndBoundariesOnUpdate(yValues, indexWhereUpdated, updatedCount);
    }

    /// <summary>
    /// An update can overwrite the values that set a flag, so a set flag is rechecked over the
    /// whole series, while a clear flag only needs the updated range.
    /// </summary>
    private void ProcessDataContainsNanAndBoundariesOnUpdate(ISciList<sbyte> yValues, int indexWhereUpdated, int updatedCount)
    {
        RangeFlags flags;

        // Both flags set means both need a full rescan, done here as one combined pass.
        if (DataContainsNaN && DataContainsBoundaryValues)
        {
            flags = ValueScanner.ScanFlags<sbyte>(yValues.ItemsArray, 0, yValues.Count);
            DataContainsNaN = flags.ContainsNaN;
            DataContainsBoundaryValues = flags.ContainsBoundaryValues;
            return;
        }

        if (!DataContainsNaN && !DataContainsBoundaryValues)
        {
            flags = ValueScanner.ScanFlags<sbyte>(yValues.ItemsArray, indexWhereUpdated, updatedCount);
            DataContainsNaN = flags.ContainsNaN;
            DataContainsBoundaryValues = flags.ContainsBoundaryValues;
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
    #endregion

    #region OnRemove
    public override void OnRemove(ISciList<byte> xValues, ISciList<sbyte> yValues, bool acceptsUnsortedData)
    {
        OnRemoveCore(xValues, yValues);

        if (!acceptsUnsortedData && !HasSortedData)
        {
            throw new InvalidOperationException(StringResources.GetString(229274));
        }
    }

    /// <summary>
    /// Removal can change any gap, so spacing is recomputed over all remaining X values, and a set
    /// Y flag is rechecked over all Y values; a clear flag stays clear.
    /// </summary>
    private void OnRemoveCore(ISciList<byte> xValues, ISciList<sbyte> yValues)
    {
        double minSpacing;
        double tolerance = _xSpacing*Tolerance;
        DataIsEvenlySpaced = xValues.IsEvenlySpaced(0, xValues.Count, tolerance, out minSpacing);
        _xSpacing = DataIsEvenlySpaced ? minSpacing : _xSpacing;
        RecomputeSortedAscending(xValues);
        // This overwrites MinXSpacing with the recomputed spacing rather than keeping a running
        // minimum.
        MinXSpacing = minSpacing;

        if (DataContainsNaN && DataContainsBoundaryValues)
        {
            RangeFlags flags = ValueScanner.ScanFlags<sbyte>(yValues.ItemsArray, 0, yValues.Count);
            DataContainsNaN = flags.ContainsNaN;
            DataContainsBoundaryValues = flags.ContainsBoundaryValues;
            return;
        }

        // Only NaN is rechecked here; the return leaves a set boundary flag as it was.
        if (DataContainsNaN)
        {
            DataContainsNaN = yValues.ContainsNaN(0, yValues.Count);
            return;
        }

        if (!DataContainsBoundaryValues)
            return;

        // Fix up DataContainsBoundaryValues
        DataContainsBoundaryValues = yValues.ContainsBoundaryValues(0, yValues.Count);
    }
    #endregion

    #region Clear
    public override void Clear()
    {
        base.Clear();

        // These reset to the constructor's starting values, so the next append starts from a fresh
        // minimum and a spacing of 1.0.
        MinXSpacing = double.MaxValue;
        _xSpacing = 1.0;
    }
    #endregion

    #region Private Methods
    private static double ToDouble(byte value)
    {
        return value;
    }
    #endregion
}
