using System;

using SciChart.Charting.Model.DataSeries;
using SciChart.Data.Model;

internal sealed class LongSByteDistributionCalculator : BaseDataDistributionCalculator<long, sbyte>
{
    /// <summary>
    /// Tolerance as a fraction of the tracked spacing, so a spacing of 1000 allows a deviation of
    /// 0.125.
    /// </summary>
    private const double PERCENTAGE_SPACING_FOR_EVENLY_SPACED_DATA = 0.00025 / 2;

    private bool isFifo;

    private double xSpacing = 1;

    public LongSByteDistributionCalculator(bool isFifo)
    {
        IsAscending = true;
        IsEvenlySpacing = true;
        // Starts at double.MaxValue so the first measured spacing always replaces it.
        MinXSpacing = double.MaxValue;

        this.isFifo = isFifo;
    }

    /// <summary>
    /// Gets or sets whether data is sorted ascending
    /// </summary>
    public bool IsAscending
    {
        get { return DataIsSortedAscending; }
        set { DataIsSortedAscending = value; }
    }

    /// <summary>
    /// Gets or sets whether the data series is evenly spaced
    /// </summary>
    public bool IsEvenlySpacing
    {
        get { return DataIsEvenlySpaced; }
        set { DataIsEvenlySpaced = value; }
    }

    /// <summary>
    /// Gets the XSpacing as calculated for this data-series
    /// </summary>
    internal double SpacingEstimate
    {
        get { return xSpacing; }
    }

    #region Handle the data distribution event

    /// <inheritdoc/>
    public override void OnAppend(ISciList<long> xValues, ISciList<sbyte> yValues, int appendedCount, bool acceptsUnsortedData)
    {
        OnAppendCommon(xValues, yValues, appendedCount);

        // The flags are updated before throwing, so they already describe the unsorted data when
        // the exception is raised.
        if (!acceptsUnsortedData && !DataIsSortedAscending)
        {
            throw new InvalidOperationException(StringResources.GetString(163366));
        }
    }

    private void OnAppendCommon(ISciList<long> xValues, ISciList<sbyte> yValues, int appendedCount)
    {
        int length = xValues.Count;
        int indexWhereAppended = length - appendedCount;

        //Find whatever was appended and check the sorting status
        if (IsAscending)
        {
            bool appendedIsSorted = appendedCount == 1 || xValues.IsSortedAscending(indexWhereAppended, appendedCount);
            bool joinIsSorted = length <= 1 || indexWhereAppended <= 0 || !(xValues[indexWhereAppended] < xValues[indexWhereAppended - 1]);
            IsAscending = appendedIsSorted & joinIsSorted;
        }

        //Have a look for XSpacing
        double currentInternalSpacing = 1;

        double xSpacingDeltaLimit = xSpacing * PERCENTAGE_SPACING_FOR_EVENLY_SPACED_DATA;
        // When more than one point arrives, the block's own spacing lands in
        // currentInternalSpacing; a single point leaves it at 1 and counts as evenly spaced on its
        // own.
        bool dataSetIsEvenlySpaced = appendedCount == 1 || xValues.IsEvenlySpaced(indexWhereAppended, appendedCount, xSpacingDeltaLimit, out currentInternalSpacing);

        if (appendedCount > 1)
            MinXSpacing = currentInternalSpacing < MinXSpacing ? currentInternalSpacing : MinXSpacing;

        if (!dataSetIsEvenlySpaced)
            IsEvenlySpacing = false;

        // A single earlier point gives no spacing yet, so an even block sets it.
        if (indexWhereAppended == 1 && appendedCount >= 2 && dataSetIsEvenlySpaced)
        {
            xSpacing = currentInternalSpacing;
        }

        // A block of two or more added to existing data must match the spacing already tracked,
        // not only be even within itself.
        if (length > appendedCount && appendedCount >= 2 && Math.Abs(xSpacing - currentInternalSpacing) > xSpacingDeltaLimit)
        {
            IsEvenlySpacing = false;
        }

        // get the double representations and calc the difference
        if (indexWhereAppended > 0)
        {
            double x0 = ConvertToDouble(xValues[indexWhereAppended - 1]);
            double internalSpacing = ConvertToDouble(xValues[indexWhereAppended]) - x0;

            // With only two points there is no earlier spacing to compare against, so only a zero
            // gap, meaning duplicate X values, breaks even spacing.
            if (xValues.Count <= 2)
            {
                if (internalSpacing == 0.0)
                    IsEvenlySpacing = false;
            }
            else if (Math.Abs(internalSpacing - xSpacing) > xSpacingDeltaLimit)
            {
                IsEvenlySpacing = false;
            }

            // The tracked spacing follows the newest gap only while data stays even; once uneven,
            // the last good spacing is kept.
            xSpacing = (IsEvenlySpacing ? internalSpacing : xSpacing);
            // Zero gaps from duplicate X values are ignored so MinXSpacing stays positive.
            MinXSpacing = (internalSpacing < MinXSpacing && internalSpacing != 0.0) ? internalSpacing : MinXSpacing;
        }

        // When the whole series was appended at once, its spacing comes only from the block
        // itself.
        if (indexWhereAppended == 0)
        {
            xSpacing = (IsEvenlySpacing ? currentInternalSpacing : xSpacing);
        }

        HandleYDataDistributionUpdated(yValues, indexWhereAppended, appendedCount);
    }

    /// <inheritdoc/>
    public override void OnInsert(ISciList<long> xValues, ISciList<sbyte> yValues, int indexWhereInserted, int insertedCount, bool acceptsUnsortedData)
    {
        OnInsertCommon(xValues, yValues, indexWhereInserted, insertedCount);

        if (!acceptsUnsortedData && !IsAscending)
        {
            throw new InvalidOperationException(StringResources.GetString(162824));
        }
    }

    private void OnInsertCommon(ISciList<long> xValues, ISciList<sbyte> yValues, int indexWhereInserted, int insertedCount)
    {
        double currentInternalSpacing;
        int lastInsertedIndex = indexWhereInserted + insertedCount - 1;

        if (IsAscending)
        {
            // An insert keeps ascending order only if the block is sorted and fits between its
            // left and right neighbours.
            IsAscending = (insertedCount == 1 || xValues.IsSortedAscending(indexWhereInserted, insertedCount))
                          && (indexWhereInserted == 0 || xValues[indexWhereInserted] >= xValues[indexWhereInserted - 1])
                          && (lastInsertedIndex >= (xValues.Count - 1) || xValues[lastInsertedIndex] <= xValues[lastInsertedIndex + 1]);
        }

        //Have a look for XSpacing
        currentInternalSpacing = 1;

        double xSpacingDeltaLimit = xSpacing * PERCENTAGE_SPACING_FOR_EVENLY_SPACED_DATA;
        bool dataSetIsEvenlySpaced = insertedCount == 1 || xValues.IsEvenlySpaced(indexWhereInserted, insertedCount, xSpacingDeltaLimit, out currentInternalSpacing);

        if (insertedCount > 1)
            MinXSpacing = currentInternalSpacing < MinXSpacing ? currentInternalSpacing : MinXSpacing;

        if (!dataSetIsEvenlySpaced)
            IsEvenlySpacing = false;

        if (xValues.Count > insertedCount && insertedCount >= 2 && Math.Abs(xSpacing - currentInternalSpacing) > xSpacingDeltaLimit)
            IsEvenlySpacing = false;

        // get the double representation calculate the internal spacing
        if (indexWhereInserted > 0)
        {
            double x0 = ConvertToDouble(xValues[indexWhereInserted - 1]);
            double internalSpacing = ConvertToDouble(xValues[indexWhereInserted]) - x0;

            if (xValues.Count <= 2)
            {
                if (internalSpacing == 0.0)
                    IsEvenlySpacing = false;
            }
            else if (Math.Abs(internalSpacing - xSpacing) > xSpacingDeltaLimit)
            {
                IsEvenlySpacing = false;
            }

            xSpacing = (IsEvenlySpacing ? internalSpacing : xSpacing);
            MinXSpacing = (internalSpacing < MinXSpacing && internalSpacing != 0.0) ? internalSpacing : MinXSpacing;
        }

        // Inserting before existing points also creates a gap on the right side of the block,
        // which is checked the same way as the left gap.
        if (lastInsertedIndex < xValues.Count - 1)
        {
            double val = ConvertToDouble(xValues[lastInsertedIndex]);
            double internalSpacing = ConvertToDouble(xValues[lastInsertedIndex + 1]) - val;

            if (xValues.Count <= 2)
            {
                if (internalSpacing == 0.0)
                    IsEvenlySpacing = false;
            }
            else if (Math.Abs(internalSpacing - xSpacing) > xSpacingDeltaLimit)
            {
                IsEvenlySpacing = false;
            }

            xSpacing = (IsEvenlySpacing ? internalSpacing : xSpacing);
            MinXSpacing = (internalSpacing < MinXSpacing && internalSpacing != 0.0) ? internalSpacing : MinXSpacing;
        }

        // Only when the insert covers the whole series does the tracked spacing come from the
        // block alone.
        if (indexWhereInserted == 0 && lastInsertedIndex >= xValues.Count - 1)
        {
            xSpacing = (IsEvenlySpacing ? currentInternalSpacing : xSpacing);
        }

        HandleYDataDistributionUpdated(yValues, indexWhereInserted, insertedCount);
    }

    private void HandleYDataDistributionUpdated(ISciList<sbyte> yValues, int indexWhereInserted, int insertedCount)
    {
        // FIFO series drop old points, so flags set earlier may no longer hold and must be
        // recalculated rather than only raised.
        if (isFifo)
        {
            RecalculateYDataDistribution(yValues, indexWhereInserted, insertedCount);
            return;
        }

        // While neither flag is set, one combined scan of the new range sets both.
        if (!DataContainsNaN && !DataContainsBoundaryValues)
        {
            RangeFlags flags = ValueScanner.ScanFlags<sbyte>(yValues.ItemsArray, indexWhereInserted, insertedCount);
            DataContainsNaN = flags.ContainsNaN;
            DataContainsBoundaryValues = flags.ContainsBoundaryValues;
            return;
        }

        // Flags already set stay set, since adding points cannot remove a missing or extreme value
        // elsewhere.
        if (!DataContainsNaN)
            DataContainsNaN = yValues.ContainsNaN(indexWhereInserted, insertedCount);

        if (!DataContainsBoundaryValues)
            DataContainsBoundaryValues = yValues.ContainsBoundaryValues(indexWhereInserted, insertedCount);
    }

    /// <inheritdoc/>
    public override void OnUpdate(ISciList<sbyte> yValues, int indexWhereUpdated, int updatedCount, bool acceptsUnsortedData)
    {
        RecalculateYDataDistribution(yValues, indexWhereUpdated, updatedCount);
    }

    private void RecalculateYDataDistribution(ISciList<sbyte> yValues, int indexWhereUpdated, int updatedCount)
    {
        // Both flags set: the updated values may have cleared either, so the whole series is
        // rescanned.
        if (DataContainsNaN && DataContainsBoundaryValues)
        {
            RangeFlags flags = ValueScanner.ScanFlags<sbyte>(yValues.ItemsArray, 0, yValues.Count);
            DataContainsNaN = flags.ContainsNaN;
            DataContainsBoundaryValues = flags.ContainsBoundaryValues;
            return;
        }

        if (!DataContainsNaN && !DataContainsBoundaryValues)
        {
            RangeFlags flags = ValueScanner.ScanFlags<sbyte>(yValues.ItemsArray, indexWhereUpdated, updatedCount);
            DataContainsNaN = flags.ContainsNaN;
            DataContainsBoundaryValues = flags.ContainsBoundaryValues;
            return;
        }

        // A flag that was set may have come from the overwritten values, so it needs a full
        // rescan; a clear flag only needs the updated range checked.
        if (DataContainsNaN)
            DataContainsNaN = yValues.ContainsNaN(0, yValues.Count);
        else
            DataContainsNaN = yValues.ContainsNaN(indexWhereUpdated, updatedCount);

        if (DataContainsBoundaryValues)
            DataContainsBoundaryValues = yValues.ContainsBoundaryValues(0, yValues.Count);
        else
            DataContainsBoundaryValues = yValues.ContainsBoundaryValues(indexWhereUpdated, updatedCount);
    }

    /// <inheritdoc/>
    public override void OnRemove(ISciList<long> xValues, ISciList<sbyte> yValues, bool acceptsUnsortedData)
    {
        OnRemoveCommon(xValues, yValues);

        if (!acceptsUnsortedData && !IsAscending)
        {
            throw new InvalidOperationException(StringResources.GetString(148210));
        }
    }

    private void OnRemoveCommon(ISciList<long> xValues, ISciList<sbyte> yValues)
    {
        double currentInternalSpacing;
        double xSpacingDeltaLimit = xSpacing * PERCENTAGE_SPACING_FOR_EVENLY_SPACED_DATA;

        // After a removal the spacing is recomputed over the whole series, since the removed
        // points may have been the uneven ones.
        DataIsEvenlySpaced = xValues.IsEvenlySpaced(0, xValues.Count, xSpacingDeltaLimit, out currentInternalSpacing);
        xSpacing = DataIsEvenlySpaced ? currentInternalSpacing : xSpacing;
        RecomputeSortedAscending(xValues);
        MinXSpacing = currentInternalSpacing;

        if (DataContainsNaN && DataContainsBoundaryValues)
        {
            RangeFlags flags = ValueScanner.ScanFlags<sbyte>(yValues.ItemsArray, 0, yValues.Count);
            DataContainsNaN = flags.ContainsNaN;
            DataContainsBoundaryValues = flags.ContainsBoundaryValues;
            return;
        }

        // Removal can only clear flags, so only flags that are set are rechecked; a clear flag
        // stays clear.
        if (DataContainsNaN)
        {
            DataContainsNaN = yValues.ContainsNaN(0, yValues.Count);
            return;
        }

        if (DataContainsBoundaryValues)
            DataContainsBoundaryValues = yValues.ContainsBoundaryValues(0, yValues.Count);
    }
    #endregion

    /// <inheritdoc/>
    public override void Clear()
    {
        // xSpacing and MinXSpacing are kept by this class, so they are reset here to their
        // constructor values.
        base.Clear();

        // reset extra fields
        xSpacing = 1;
        MinXSpacing = double.MaxValue;
    }

    private static double ConvertToDouble(long val)
    {
        return val;
    }
}
