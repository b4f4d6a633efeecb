using SciChart.Charting.Model.DataSeries;
using SciChart.Data.Model;
using SciChart.Drawing;
using System;
using SciChart.Data;
using SciChart.Drawing.Utility;

/// <summary>
/// Internal class, receives notification of certain events: Append, Insert, Remove, Update, Clear
/// </summary>
internal sealed class ByteDistributionCalculator : BaseDataDistributionCalculator<byte, byte>
{
    private const double EvenlySpacedTolerance = 125e-6;
    private readonly bool _lazyCalculateMinMax;
    private double _xStep = 1.0;

    public ByteDistributionCalculator(bool lazyCalculateMinMax)
    {
        // Initially assume that data is sorted and evenly-spaced until we know otherwise                        
        SortedAscending = true;
        EvenlySpaced = true;
        MinXSpacing = Double.MaxValue; // Expensive to calculate this so just take the first spacing as default
        _lazyCalculateMinMax = lazyCalculateMinMax;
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

    internal double DataSpacing
    {
        get
        {
            return _xStep;
        }
    }

    /// <summary>
    /// Implements <see cref="BaseDataDistributionCalculator{TX,TY}"/>.OnAppend
    /// </summary>
    /// <param name="xValues"></param>
    /// <param name="yValues"></param>
    /// <param name="appendedCount"></param>
    /// <param name="acceptsUnsortedData"></param>
    public override void OnAppend(ISciList<byte> xValues, ISciList<byte> yValues, int appendedCount, bool acceptsUnsortedData)
    {
        ReCalculateStatistics(xValues, yValues, appendedCount);

        if (!acceptsUnsortedData)
        {
            if (!DataIsSortedAscending)
                throw new InvalidOperationException(StringResources.GetString(225544));
        }
    }

    private void ReCalculateStatistics(ISciList<byte> xValues, ISciList<byte> yValues, int appendedCount)
    {
        var count = xValues.Count;
        double spacing;
        var indexFrom = count - appendedCount;

        // NOTE: If subjectXIsSorted is false, then it can never be set to true. See rules about OnRemove
        if (DataIsSortedAscending)
        {
            // Determine if data is sorted, and if not, make note
            bool isSorted = appendedCount == 1 || xValues.IsSortedAscending(indexFrom, appendedCount); // optimized                    

            // Sortedness is only ever cleared here, never restored, so once a series is known to
            // be unsorted it stays unsorted until a remove or Clear. The boundary check compares
            // the first appended X with the last existing one, which the range check above does
            // not cover.
            DataIsSortedAscending = isSorted && !(count > 1 && indexFrom > 0 && xValues[indexFrom] < xValues[indexFrom - 1]);
        }

        double spacingTmp = 1.0;
        // Tolerance scales with the current step, so with the default step of 1.0 two spacings may
        // differ by at most 0.000125 and still count as even.
        var tolerance = _xStep * EvenlySpacedTolerance; // tolerance is some fraction of the x spacing if this is set

        // Determine if the appended range is evenly spaced
        bool spacingIsEven = appendedCount == 1 || xValues.IsEvenlySpaced(indexFrom, appendedCount, tolerance, out spacingTmp);

        // Track minimum spacing. This is ineffective if multiple appends occur (if data is added in batches)
        // it is only effective if we are appending 1 element at a time
        if (appendedCount > 1)
            MinXSpacing = spacingTmp < MinXSpacing ? spacingTmp : MinXSpacing;

        // Even spacing is also a one-way flag in append: a single uneven batch makes the whole
        // series uneven.
        if (!spacingIsEven)
            DataIsEvenlySpaced = false;

        // A single earlier point gives no spacing yet, so an even block sets it.
        if (indexFrom == 1 && appendedCount >= 2 && spacingIsEven)
            _xStep = spacingTmp;

        // Determine if evenly spaced by this new series vs. the previous data series (if multiple appends occur, eventually, this flag will be false
        if (count > appendedCount && appendedCount >= 2 &&
            Math.Abs(_xStep - spacingTmp) > tolerance) // Assume that 2 of x spacing is to be used here
            DataIsEvenlySpaced = false;

        if (indexFrom > 0)
        {
            // If the spacing between the High/Low boundary values and first/last point is different,
            // then the data is not evenly spaced (IsSeriesEvenlySpaced is false)
            spacing = X(xValues[indexFrom]) - X(xValues[indexFrom - 1]);

            // 1. new minimum-spacing
            // 2. if IsSeriesEvenlySpaced is already false, we cannot determine evenly spaced or not
            //      if we do not check for this Count > 2, then we make an error such as if the first x value added is 0, then inserts 1 then 2
            // 3. if the new spacing is the same as the previous spacing
            if (count == 2)
            {
                // With only two points there is no earlier step to compare against, so any
                // non-zero gap is accepted as the step; only a zero gap, a repeated X, breaks even
                // spacing.
                if (spacing == 0)
                    DataIsEvenlySpaced = false;
            }
            else if (Math.Abs(spacing - _xStep) > tolerance)
                DataIsEvenlySpaced = false;
            // The step follows the newest gap only while the data stays evenly spaced; once
            // uneven, the last good step is kept and keeps setting the tolerance.
            _xStep = DataIsEvenlySpaced ? spacing : _xStep;
            // Zero gaps from repeated X values are excluded so MinXSpacing never collapses to
            // zero.
            MinXSpacing = (spacing < MinXSpacing && spacing != 0) ? spacing : MinXSpacing;
        }

        if (indexFrom == 0)
        {
            // When the batch starts the series there is no earlier point, so the step comes from
            // the batch's own spacing. For a single point spacingTmp stays 1.0.
            _xStep = DataIsEvenlySpaced ? spacingTmp : _xStep;
        }


        // Y flags are updated for the new range only; in lazy mode this goes through UpdateMinMax
        // instead.
        CalculateMinMax(yValues, indexFrom, appendedCount);
    }

    /// <summary>
    /// Implements <see cref="BaseDataDistributionCalculator{TX,TY}"/>.OnInsert
    /// </summary>
    /// <param name="xValues"></param>
    /// <param name="yValues"></param>
    /// <param name="indexWhereInserted"></param>
    /// <param name="insertedCount"></param>
    /// <param name="acceptsUnsortedData"></param>
    public override void OnInsert(ISciList<byte> xValues, ISciList<byte> yValues, int indexWhereInserted, int insertedCount, bool acceptsUnsortedData)
    {
        ReCalculateStatistics(xValues, yValues, indexWhereInserted, insertedCount);

        if (!acceptsUnsortedData)
        {
            if (!DataIsSortedAscending)
                throw new InvalidOperationException(StringResources.GetString(227314));
        }
    }

    private void ReCalculateStatistics(ISciList<byte> xValues, ISciList<byte> yValues, int indexWhereInserted, int insertedCount)
    {
        var count = xValues.Count; // Includes all elements added _including_ the last
        var endIndex = indexWhereInserted + insertedCount - 1; // inserted data end i.e. the last element added in this operation

        if (DataIsSortedAscending)
        {
            bool isSorted = insertedCount == 1 || xValues.IsSortedAscending(indexWhereInserted, insertedCount);
            // An insert can break order on both sides: the first inserted X against its left
            // neighbour, and the last inserted X against its right neighbour.
            DataIsSortedAscending = isSorted && !(indexWhereInserted != 0 && xValues[indexWhereInserted] < xValues[indexWhereInserted - 1]) && !(endIndex < count - 1 && xValues[endIndex] > xValues[endIndex + 1]);
        }

        var tolerance = _xStep * EvenlySpacedTolerance; // tolerance is some fraction of the x spacing if this is set
        double spacingTmp = 1.0;

        // _dataIsEvenlySpaced only relates to the data we've just inserted evenly spaced or not
        bool spacingIsEven = insertedCount == 1 || xValues.IsEvenlySpaced(indexWhereInserted, insertedCount, tolerance, out spacingTmp);

        // Keep track of min spacing (unless insertedCount = 1)
        if (insertedCount > 1)
            MinXSpacing = spacingTmp < MinXSpacing ? spacingTmp : MinXSpacing;

        if (!spacingIsEven)
            DataIsEvenlySpaced = false;

        // Here count represents the total count of all elements added to the previous collection including the 2 just added
        if (count > insertedCount && insertedCount >= 2 &&
            Math.Abs(_xStep - spacingTmp) > tolerance) // Assume that 2 of x spacing is to be used here
            DataIsEvenlySpaced = false;

        // Is the data still evenly spaced across the series?
        if (indexWhereInserted > 0)
        {
            var spacing = X(xValues[indexWhereInserted]) - X(xValues[indexWhereInserted - 1]);

            // 1. new minimum-spacing
            // 2. if IsSeriesEvenlySpaced is already false, we cannot determine evenly spaced or not
            //      if we do not check for this Count > 2, then we make an error such as if the first x value added is 0, then inserts 1 then 2
            // 3. if the new spacing is the same as the previous spacing                        
            if (count == 2)
            {
                if (spacing == 0)
                    DataIsEvenlySpaced = false;
            }
            else if (Math.Abs(spacing - _xStep) > tolerance)
                DataIsEvenlySpaced = false;
            _xStep = DataIsEvenlySpaced ? spacing : _xStep;
            MinXSpacing = (spacing < MinXSpacing && spacing != 0) ? spacing : MinXSpacing;
        }

        // Only when the insert is not at the end is there a right neighbour, so the gap after the
        // inserted block is checked too.
        if (endIndex < count - 1)
        {
            var spacing = X(xValues[endIndex + 1]) - X(xValues[endIndex]);

            // 1. new minimum-spacing
            // 2. if IsSeriesEvenlySpaced is already false, we cannot determine evenly spaced or not
            // 3. if the new spacing is the same as the previous spacing
            if (count == 2)
            {
                if (spacing == 0)
                    DataIsEvenlySpaced = false;
            }
            else if (Math.Abs(spacing - _xStep) > tolerance)
                DataIsEvenlySpaced = false;
            _xStep = DataIsEvenlySpaced ? spacing : _xStep;
            MinXSpacing = (spacing < MinXSpacing && spacing != 0) ? spacing : MinXSpacing;
        }

        // Only when the inserted block makes up the whole series, from index zero to the end, is
        // the step taken from the block's own spacing.
        if (indexWhereInserted == 0 && endIndex >= count - 1)
        {
            _xStep = DataIsEvenlySpaced ? spacingTmp : _xStep;
        }

        CalculateMinMax(yValues, indexWhereInserted, insertedCount);
    }

    private void CalculateMinMax(ISciList<byte> yValues, int startIndex, int count)
    {
        // In lazy mode every range goes through UpdateMinMax, which may rescan the whole Y list
        // instead of only the new range.
        if (_lazyCalculateMinMax)
        {
            UpdateMinMax(yValues, startIndex, count);
            return;
        }

        // Only while neither flag is set does one ScanFlags pass cover both; once a flag is set it
        // stays set, and only the other one is checked.
        if (!DataContainsNaN)
        {
            if (!DataContainsBoundaryValues)
            {
                RangeFlags minMax = ValueScanner.ScanFlags<byte>(yValues.ItemsArray, startIndex, count);
                DataContainsNaN = minMax.ContainsNaN;
                DataContainsBoundaryValues = minMax.ContainsBoundaryValues;
                return;
            }
        }

        if (!DataContainsNaN)
            DataContainsNaN = yValues.ContainsNaN(startIndex, count);

        if (!DataContainsBoundaryValues)
            DataContainsBoundaryValues = yValues.ContainsBoundaryValues(startIndex, count);
    }

    /// <summary>
    /// Implements <see cref="BaseDataDistributionCalculator{TX,TY}"/>.OnUpdate
    /// </summary>
    /// <param name="yValues"></param>
    /// <param name="indexWhereUpdated"></param>
    /// <param name="updatedCount"></param>
    /// <param name="acceptsUnsortedData"></param>
    public override void OnUpdate(ISciList<byte> yValues, int indexWhereUpdated, int updatedCount, bool acceptsUnsortedData)
    {
        // No need to check for sorted (unless we allow user to edit x values in future)
        // The rules are inforced in OnAppend. No need to re-check unless an x-value is added
        // We need to check YIsNaN and YIsIndex max and min though
        UpdateMinMax(yValues, indexWhereUpdated, updatedCount);
    }

    private void UpdateMinMax(ISciList<byte> yValues, int indexWhereUpdated, int updatedCount)
    {
        // With both flags already set, an update may have removed the last NaN or boundary value,
        // so the whole list is rescanned to allow both to clear.
        if (DataContainsNaN)
        {
            if (DataContainsBoundaryValues)
            {
                RangeFlags minMax = ValueScanner.ScanFlags<byte>(yValues.ItemsArray, 0, yValues.Count);
                DataContainsNaN = minMax.ContainsNaN;
                DataContainsBoundaryValues = minMax.ContainsBoundaryValues;
                return;
            }
        }

        if (!DataContainsNaN)
        {
            if (!DataContainsBoundaryValues)
            {
                RangeFlags minMax = ValueScanner.ScanFlags<byte>(yValues.ItemsArray, indexWhereUpdated, updatedCount);
                DataContainsNaN = minMax.ContainsNaN;
                DataContainsBoundaryValues = minMax.ContainsBoundaryValues;
                return;
            }
        }

        // A flag that is already set is rechecked over the whole list, since the updated values
        // may have been the only ones that set it; an unset flag only needs the updated range.
        DataContainsNaN = DataContainsNaN
            ? yValues.ContainsNaN(0, yValues.Count)
            : yValues.ContainsNaN(indexWhereUpdated, updatedCount);

        DataContainsBoundaryValues = DataContainsBoundaryValues
            ? yValues.ContainsBoundaryValues(0, yValues.Count)
            : yValues.ContainsBoundaryValues(indexWhereUpdated, updatedCount);
    }

    /// <summary>
    /// Implements <see cref="BaseDataDistributionCalculator{TX,TY}"/>.OnRemove
    /// </summary>
    /// <param name="xValues"></param>
    /// <param name="yValues"></param>
    /// <param name="acceptsUnsortedData"></param>
    public override void OnRemove(ISciList<byte> xValues, ISciList<byte> yValues, bool acceptsUnsortedData)
    {
        ReCalculateStatistics(xValues, yValues);

        if (!acceptsUnsortedData)
        {
            if (!DataIsSortedAscending)
                throw new InvalidOperationException(StringResources.GetString(226788));
        }
    }

    private void ReCalculateStatistics(ISciList<byte> xValues, ISciList<byte> yValues)
    {
        double spacing;
        var tolerance = _xStep * EvenlySpacedTolerance; // tolerance is some fraction of the x spacing if this is set
        // After a removal, spacing and sortedness are recomputed over all X values, so this is the
        // one place where EvenlySpaced can become true again.
        DataIsEvenlySpaced = xValues.IsEvenlySpaced(0, xValues.Count, tolerance, out spacing); // spacing determined here is the MinXSpacing (when 2 elements etc)
        _xStep = DataIsEvenlySpaced ? spacing : _xStep;
        RecomputeSortedAscending(xValues);
        // MinXSpacing is replaced, not reduced, because the removed points may have held the
        // smallest gap.
        MinXSpacing = spacing;

        // Flags that are set are rechecked over the whole list because removed points may have
        // held the only NaN or boundary values. Flags that are clear stay clear, since removal
        // cannot add values.
        if (DataContainsNaN && DataContainsBoundaryValues)
        {
            RangeFlags minMax = ValueScanner.ScanFlags<byte>(yValues.ItemsArray, 0, yValues.Count);
            DataContainsNaN = minMax.ContainsNaN;
            DataContainsBoundaryValues = minMax.ContainsBoundaryValues;
            return;
        }
        // The return means the boundary flag is not rechecked when only the NaN flag was set.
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
    /// Implements <see cref="BaseDataDistributionCalculator{TX,TY}"/>.Clear
    /// </summary>
    public override void Clear()
    {
        base.Clear();
        // Step and MinXSpacing go back to the same defaults as in the constructor, so the next
        // append starts as if on an empty series.
        _xStep = 1.0;
        MinXSpacing = Double.MaxValue;
    }

    /// <summary>
    /// Widens a byte X to double so that gaps are computed in double rather than in byte
    /// arithmetic.
    /// </summary>
    private static double X(byte value)
    {
        return value;
    }
}
