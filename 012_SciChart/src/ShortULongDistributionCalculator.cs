using System;

using SciChart.Charting.Model.DataSeries;
using SciChart.Core.Utility;
using SciChart.Data.Model;
using SciChart.Data.Numerics;

/// <summary>
/// Internal Class. Used for internal calculations. These are not part of the public API
/// </summary>
internal sealed class ShortULongDistributionCalculator : BaseDataDistributionCalculator<short, ulong>
{
    private const double SpacingTolerance = 0.000125;

    private double _sortedDataSpacing = 1.0;
    private readonly bool _acceptsUnsortedData;

    public ShortULongDistributionCalculator(bool acceptsUnsortedData)
    {
        // Intialize with data ascending and evenly spaced
        this.HasSortedOrder = true;
        this.HasUniformSpacing = true;
        this.MinXSpacing = Double.MaxValue;

        _acceptsUnsortedData = acceptsUnsortedData;
    }

    // Public properties
    public bool HasSortedOrder { get { return base.DataIsSortedAscending; } set { base.DataIsSortedAscending = value; } }
    public bool HasUniformSpacing { get { return base.DataIsEvenlySpaced; } set { base.DataIsEvenlySpaced = value; } }
    internal double XSpacing { get { return _sortedDataSpacing; } }

    public override void OnAppend(ISciList<short> xValues, ISciList<ulong> yValues, int appendedCount, bool acceptsUnsortedData)
    {
        UpdateXSortedDistribution(xValues, yValues, appendedCount);

        // NOTE: validation is here only to prevent unwanted behavior from the new data. Even if they aren't valid anymore, they will be no filtering applied to them
        if (acceptsUnsortedData == false && !DataIsSortedAscending)
            throw new InvalidOperationException(StringResources.GetString(188794));
    }

    private void UpdateXSortedDistribution(ISciList<short> values, ISciList<ulong> yValues, int appendedCount)
    {
        int length = values.Count;
        int start = length - appendedCount;

        bool isSortedAscending = HasSortedOrder;
        if (isSortedAscending)
        {
            bool appendedAreSorted = appendedCount == 1 || values.IsSortedAscending(start, appendedCount);
            // The append joins the old data only when earlier points exist; a drop at that join
            // breaks sorted order even if the new block is sorted.
            bool joinIsSorted = length <= 1 || start <= 0 || !(values[start] < values[start - 1]);
            HasSortedOrder = appendedAreSorted & joinIsSorted;
        }

        double spacing = 1.0;
        // The tolerance scales with the last known spacing, e.g. a spacing of 8 allows a drift of
        // 0.001 before the data counts as unevenly spaced.
        double spacingToleranceLimit = _sortedDataSpacing * SpacingTolerance;
        bool evenlySpaced = appendedCount == 1 || values.IsEvenlySpaced(start, appendedCount, spacingToleranceLimit, out spacing);

        // Update min X-Spacing
        if (appendedCount > 1)
        {
            MinXSpacing = (spacing < MinXSpacing) ? spacing : MinXSpacing;
        }
        // A single earlier point gives no spacing yet, so an even block sets it.
        if (start == 1 && appendedCount >= 2 && evenlySpaced)
        {
            _sortedDataSpacing = spacing;
        }

        if (!evenlySpaced)
        {
            HasUniformSpacing = false;
        }
        else if (length > appendedCount && appendedCount >= 2 && (Math.Abs(_sortedDataSpacing - spacing) > spacingToleranceLimit))
        {
            HasUniformSpacing = false;
        }

        // The gap across the join is checked apart from the block, since the block scan only sees
        // gaps between new points.
        if (start > 0)
        {
            var prevVal = Convert.ToDouble(values[start - 1]);

            spacing = Convert.ToDouble(values[start]) - prevVal;

            // With two points there is no earlier step to compare with, so only a zero gap counts
            // against uniform spacing.
            if (values.Count > 2)
            {
                if (Math.Abs(spacing - _sortedDataSpacing) > spacingToleranceLimit)
                    HasUniformSpacing = false;
            }
            else if (spacing == 0)
            {
                HasUniformSpacing = false;
            }

            // The stored spacing follows the newest gap only while the data stays uniform, so
            // later tolerances keep the last good step.
            _sortedDataSpacing = HasUniformSpacing ? spacing : _sortedDataSpacing;
            // Zero gaps from repeated X values are kept out of the minimum spacing.
            MinXSpacing = spacing < MinXSpacing && spacing != 0 ? spacing : MinXSpacing;
        }

        // On a first append the block's own step becomes the reference spacing for later appends.
        if (start == 0)
        {
            _sortedDataSpacing = HasUniformSpacing ? spacing : _sortedDataSpacing;
        }

        UpdateYDataDistribution(yValues, start, appendedCount);
    }

    private void UpdateYDataDistribution(ISciList<ulong> dataSeries, int start, int appendedCount)
    {
        if (_acceptsUnsortedData)
        {
            UpdateYNanAndBoundaryDistribution(dataSeries, start, appendedCount);
        }
        else
        {
            // While neither flag is set, one combined scan of the new range sets both; once a flag
            // is set it stays set, since appended data cannot clear it.
            if (!DataContainsNaN && !DataContainsBoundaryValues)
            {
                var minMax = ValueScanner.ScanFlags<ulong>(dataSeries.ItemsArray, start, appendedCount);
                DataContainsBoundaryValues = minMax.ContainsBoundaryValues;
                DataContainsNaN = minMax.ContainsNaN;
                return;
            }

            if (!DataContainsNaN)
            {
                DataContainsNaN = dataSeries.ContainsNaN(start, appendedCount);
            }
            if (!DataContainsBoundaryValues)
            {
                DataContainsBoundaryValues = dataSeries.ContainsBoundaryValues(start, appendedCount);
            }
        }
    }

    private void UpdateYNanAndBoundaryDistribution(ISciList<ulong> dataSeries, int start, int count)
    {
        // When both flags are set, new values may have replaced the ones that set them, so the
        // whole series is rescanned.
        if (DataContainsNaN && DataContainsBoundaryValues)
        {
            var allFlags = ValueScanner.ScanFlags<ulong>(dataSeries.ItemsArray, 0, dataSeries.Count);
            DataContainsNaN = allFlags.ContainsNaN;
            DataContainsBoundaryValues = allFlags.ContainsBoundaryValues;
            return;
        }

        if (!DataContainsNaN && !DataContainsBoundaryValues)
        {
            var rangeFlags = ValueScanner.ScanFlags<ulong>(dataSeries.ItemsArray, start, count);
            DataContainsNaN = rangeFlags.ContainsNaN;
            DataContainsBoundaryValues = rangeFlags.ContainsBoundaryValues;
            return;
        }

        // A flag already set is rechecked over the whole series because it may now be false; an
        // unset flag only needs the changed range.
        if (DataContainsNaN)
        {
            DataContainsNaN = dataSeries.ContainsNaN(0, dataSeries.Count);
        }
        else
        {
            DataContainsNaN = dataSeries.ContainsNaN(start, count);
        }

        if (DataContainsBoundaryValues)
        {
            DataContainsBoundaryValues = dataSeries.ContainsBoundaryValues(0, dataSeries.Count);
        }
        else
        {
            DataContainsBoundaryValues = dataSeries.ContainsBoundaryValues(start, count);
        }
    }

    public override void OnInsert(ISciList<short> xValues, ISciList<ulong> yValues, int indexWhereInserted, int insertedCount, bool acceptsUnsortedData)
    {
        UpdateXSortedDistributionOnInsert(xValues, yValues, indexWhereInserted, insertedCount);

        // NOTE: validation is here only to prevent unwanted behavior from the new data. Even if they aren't valid anymore, they will be no filtering applied to them
        if (acceptsUnsortedData == false && !HasSortedOrder)
            throw new InvalidOperationException(StringResources.GetString(190316));
    }

    private void UpdateXSortedDistributionOnInsert(ISciList<short> values, ISciList<ulong> yValues, int startOfInsertedRange, int countOfInserted)
    {
        // Inclusive index of the last inserted point; with one inserted point it equals the start.
        int endOfInsertedRange = startOfInsertedRange + countOfInserted - 1;

        if (HasSortedOrder)
        {
            bool isSortedAscending = countOfInserted == 1 || values.IsSortedAscending(startOfInsertedRange, countOfInserted);
            if (isSortedAscending && startOfInsertedRange != 0)
            {
                isSortedAscending = values[startOfInsertedRange] >= values[startOfInsertedRange - 1];
            }
            // Sorted order also needs the last inserted point to be no greater than the point
            // after it.
            if (isSortedAscending && endOfInsertedRange < values.Count - 1)
            {
                isSortedAscending = values[endOfInsertedRange] <= values[endOfInsertedRange + 1];
            }
            HasSortedOrder = isSortedAscending;
        }

        // Need the sortedDataSpacing to test if the incoming data is evenly spaced
        double spacing = 1.0;
        double sortedDataSpacingTolerance = _sortedDataSpacing * SpacingTolerance;
        bool isEvenlySpaced = countOfInserted == 1 || values.IsEvenlySpaced(startOfInsertedRange, countOfInserted, sortedDataSpacingTolerance, out spacing);

        // Always update MinSpacing
        if (countOfInserted > 1)
        {
            MinXSpacing = spacing < MinXSpacing ? spacing : MinXSpacing;
        }
        if (!isEvenlySpaced)
        {
            HasUniformSpacing = false;
        }
        else if (values.Count > countOfInserted && countOfInserted >= 2 && Math.Abs(_sortedDataSpacing - spacing) > sortedDataSpacingTolerance)
        {
            HasUniformSpacing = false;
        }

        if (startOfInsertedRange > 0)
        {
            // We can update the spacing between the previous X value and the current X
            var prevX = Convert.ToDouble(values[startOfInsertedRange - 1]);

            //Calculate spacing using the both values
            spacing = Convert.ToDouble(values[startOfInsertedRange]) - prevX;

            if (values.Count > 2)
            {
                if (Math.Abs(spacing - _sortedDataSpacing) > sortedDataSpacingTolerance)
                    HasUniformSpacing = false;
            }
            else if (spacing == 0)
            {
                HasUniformSpacing = false;
            }

            _sortedDataSpacing = HasUniformSpacing ? spacing : _sortedDataSpacing;
            MinXSpacing = spacing < MinXSpacing && spacing != 0 ? spacing : MinXSpacing;
        }

        // An insert in the middle creates a second seam, so the gap to the following point is
        // checked the same way as the gap before it.
        if (endOfInsertedRange < values.Count - 1)
        {
            // We can update the spacing between the last inserted X and next X
            var nextVal = Convert.ToDouble(values[endOfInsertedRange]);

            //Calculate spacing using the both values
            spacing = Convert.ToDouble(values[endOfInsertedRange + 1]) - nextVal;

            if (values.Count > 2)
            {
                if (Math.Abs(spacing - _sortedDataSpacing) > sortedDataSpacingTolerance)
                    HasUniformSpacing = false;
            }
            else if (spacing == 0)
            {
                HasUniformSpacing = false;
            }

            _sortedDataSpacing = HasUniformSpacing ? spacing : _sortedDataSpacing;
            MinXSpacing = spacing < MinXSpacing && spacing != 0 ? spacing : MinXSpacing;
        }

        // When the insert fills the whole series there is no neighbour on either side, and the
        // reference spacing comes from the block scan.
        if (startOfInsertedRange == 0 && endOfInsertedRange >= values.Count - 1)
        {
            _sortedDataSpacing = HasUniformSpacing ? spacing : _sortedDataSpacing;
        }

        UpdateYDataDistribution(yValues, startOfInsertedRange, countOfInserted);
    }

    /// <summary>
    /// An update can change only Y, so the X order and spacing state is left unchanged.
    /// </summary>
    public override void OnUpdate(ISciList<ulong> yValues, int indexWhereUpdated, int updatedCount, bool acceptsUnsortedData)
    {
        // This path rechecks set flags over the whole series, since updated values may have
        // removed the NaN or boundary values.
        UpdateYNanAndBoundaryDistribution(yValues, indexWhereUpdated, updatedCount);
    }

    public override void OnRemove(ISciList<short> xValues, ISciList<ulong> yValues, bool acceptsUnsortedData)
    {
        UpdateXDataDistributionOnRemove(xValues, yValues);

        // NOTE: validation is here only to prevent unwanted behavior from the new data. Even if they aren't valid anymore, they will be no filtering applied to them
        if (acceptsUnsortedData == false && !HasSortedOrder)
            throw new InvalidOperationException(StringResources.GetString(189782));
    }

    /// <summary>
    /// Removal can shrink gaps or leave the series uneven in ways that cannot be tracked in steps,
    /// so the X spacing is recomputed from all remaining points.
    /// </summary>
    private void UpdateXDataDistributionOnRemove(ISciList<short> values, ISciList<ulong> yValues)
    {
        double spacing;
        double spacingToleranceLimit = _sortedDataSpacing * SpacingTolerance;
        bool dataIsEvenlySpaced = values.IsEvenlySpaced(0, values.Count, spacingToleranceLimit, out spacing);
        _sortedDataSpacing = dataIsEvenlySpaced ? spacing : _sortedDataSpacing;
        RecomputeSortedAscending(values);
        DataIsEvenlySpaced = dataIsEvenlySpaced;
        // The minimum spacing is replaced rather than lowered, because the removed points may have
        // held the smallest gap.
        MinXSpacing = spacing;

        // Removal can only clear flags, so only flags already set are rechecked over the remaining
        // values.
        if (DataContainsNaN && DataContainsBoundaryValues)
        {
            var minMax = ValueScanner.ScanFlags<ulong>(yValues.ItemsArray, 0, yValues.Count);
            DataContainsNaN = minMax.ContainsNaN;
            DataContainsBoundaryValues = minMax.ContainsBoundaryValues;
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

        // Resets to the constructor's starting state so the next append rebuilds the spacing from
        // scratch.
        _sortedDataSpacing = 1.0;
        this.MinXSpacing = Double.MaxValue;
    }
}
