using System;
using SciChart.Charting.Common.Extensions;
using SciChart.Charting.Model.DataSeries;
using SciChart.Data.Model;

internal sealed class UIntDoubleDistributionCalculator : BaseDataDistributionCalculator<uint, double>
{
    private const double MARGIN_OF_ERROR = 0.000125;

    private readonly bool shouldAcknowledgeRepeatedPointsAsSortedAscending =  false;

    private double currentSpacing = 1.0;

    public UIntDoubleDistributionCalculator(bool shouldAcknowledgeRepeatedPointsAsSortedAscending)
    {
        this.TrackSortedAscending = true;
        this.TrackEvenSpacing = true;
        this.MinXSpacing = Double.MaxValue;
        this.shouldAcknowledgeRepeatedPointsAsSortedAscending = shouldAcknowledgeRepeatedPointsAsSortedAscending;
    }

    public bool TrackSortedAscending
    {
        get => DataIsSortedAscending;
        set => DataIsSortedAscending = value;
    }

    public bool TrackEvenSpacing
    {
        get => DataIsEvenlySpaced;
        set => DataIsEvenlySpaced = value;
    }

    internal double EvenSpacing => currentSpacing;

    public override void OnAppend(ISciList<uint> xValues, ISciList<double> yValues, int appendedCount, bool acceptsUnsortedData)
    {
        OnAppendImpl(xValues, yValues, appendedCount);

        if (!acceptsUnsortedData)
        {
            if (!DataIsSortedAscending)
                throw new InvalidOperationException(StringResources.GetString(117582));
        }
    }

    private void OnAppendImpl(ISciList<uint> xValues, ISciList<double> yValues, int appendedCount)
    {
        var initialDataCount = xValues.Count;
        var startIndex = initialDataCount - appendedCount;

        var dataStrictlySortedAscending = this.TrackSortedAscending;
        if (dataStrictlySortedAscending)
        {
            // Appends keep the sorted flag only if the appended block is ascending and its first
            // value is not below the last existing value. Equal neighbours still count as sorted.
            // Once the flag is false it is never re-evaluated here, so it stays false until a
            // remove or Clear.
            TrackSortedAscending = (appendedCount == 1 || xValues.IsSortedAscending(startIndex, appendedCount)) && (initialDataCount <= 1 || startIndex <= 0 || xValues[startIndex] >= xValues[startIndex - 1]);
        }

        double minSpacing = 1.0;
        // The tolerance scales with the current spacing. For a spacing of 8 it is 8 * 0.000125 =
        // 0.001.
        double marginOfError = currentSpacing * MARGIN_OF_ERROR;
        // A single appended point has no internal gap to check. In that case minSpacing stays at
        // 1.0, and the later checks ignore it because they require a count of at least 2.
        var dataIsEvenlySpaced = appendedCount == 1 || xValues.IsEvenlySpaced(startIndex, appendedCount, marginOfError, out minSpacing);

        if (appendedCount > 1)
            this.MinXSpacing = minSpacing < this.MinXSpacing ? minSpacing : this.MinXSpacing;

        if (!dataIsEvenlySpaced)
        {
            TrackEvenSpacing = false;
        }

        // A single earlier point gives no spacing yet, so an even block sets it.
        if (startIndex == 1 && appendedCount >= 2 && dataIsEvenlySpaced)
        {
            currentSpacing = minSpacing;
        }

        // This only applies when points already existed. A multi-point block whose own spacing
        // differs from the established spacing breaks even spacing, even if the block is
        // internally even.
        if (initialDataCount > appendedCount && 
            appendedCount >= 2 && 
            Math.Abs(currentSpacing - minSpacing) > marginOfError)
        {
            TrackEvenSpacing = false;
        }

        if (startIndex > 0)
        {
            // X values are unsigned, so they are converted to double before subtracting. Otherwise
            // a smaller value after a larger one would wrap around instead of giving a negative
            // gap.
            var spacing = ToDouble(xValues[startIndex]) - ToDouble(xValues[startIndex - 1]);
            // With at most two points there is no established spacing to compare against. Only a
            // zero gap disqualifies even spacing here.
            if (initialDataCount <= 2)
            {
                if (spacing == 0.0)
                    TrackEvenSpacing = false;
            }
            else if (Math.Abs(spacing - currentSpacing) > marginOfError)
            {
                TrackEvenSpacing = false;
            }

            // The spacing is adopted only while the data is still even. Otherwise the last good
            // spacing is kept and keeps serving as the tolerance base.
            currentSpacing = TrackEvenSpacing ? spacing : currentSpacing;
            // Zero gaps from repeated X values are excluded, so MinXSpacing stays positive or
            // stays at Double.MaxValue.
            MinXSpacing = spacing < this.MinXSpacing && spacing != 0.0 ? spacing : this.MinXSpacing;
        }

        // The first batch into an empty series sets the reference spacing from its own smallest
        // gap.
        if (startIndex == 0)
            currentSpacing = TrackEvenSpacing ? minSpacing : currentSpacing;

        AssignBoundaryInformation(yValues, startIndex, appendedCount);
    }

    public override void OnInsert(ISciList<uint> xValues, ISciList<double> yValues, int indexWhereInserted, int insertedCount, bool acceptsUnsortedData)
    {
        OnInsertImpl(xValues, yValues, indexWhereInserted, insertedCount);

        if (!acceptsUnsortedData)
        {
            if (!TrackSortedAscending)
                throw new InvalidOperationException(StringResources.GetString(117040));
        }
    }

    private void OnInsertImpl(ISciList<uint> xValues, ISciList<double> yValues, int indexWhereInserted, int insertedCount)
    {
        var lastInsertedIndex = indexWhereInserted + insertedCount - 1;

        var dataStrictlySortedAscending = this.TrackSortedAscending;
        if (dataStrictlySortedAscending)
        {
            // An insert must be ascending internally and must fit between both neighbours: the
            // point before the first inserted value and the point after the last one.
            TrackSortedAscending = (insertedCount == 1 || xValues.IsSortedAscending(indexWhereInserted, insertedCount)) && ((indexWhereInserted == 0 || xValues[indexWhereInserted] >= xValues[indexWhereInserted - 1]) && (lastInsertedIndex >= xValues.Count - 1 || xValues[lastInsertedIndex] <= xValues[lastInsertedIndex + 1]));
        }

        double minSpacing = 1.0;
        double marginOfError = currentSpacing * MARGIN_OF_ERROR;
        var dataIsEvenlySpaced = insertedCount == 1 || xValues.IsEvenlySpaced(indexWhereInserted, insertedCount, marginOfError, out minSpacing);

        if (insertedCount > 1)
            this.MinXSpacing = minSpacing < this.MinXSpacing ? minSpacing : this.MinXSpacing;

        if (!dataIsEvenlySpaced)
        {
            TrackEvenSpacing = false;
        }

        // Unlike append, this count already includes the inserted points, so the check also runs
        // when only the inserted points exist.
        if (xValues.Count > insertedCount && insertedCount >= 2 && Math.Abs(currentSpacing - minSpacing) > marginOfError)
        {
            TrackEvenSpacing = false;
        }

        if (indexWhereInserted > 0)
        {
            var startPoint = ToDouble(xValues[indexWhereInserted - 1]);
            double spacing = ToDouble(xValues[indexWhereInserted]) - startPoint;

            if (xValues.Count <= 2)
            {
                if (spacing == 0.0)
                    TrackEvenSpacing = false;
            }
            else if (Math.Abs(spacing - this.currentSpacing) > marginOfError)
            {
                TrackEvenSpacing = false;
            }

            this.currentSpacing = TrackEvenSpacing ? spacing : currentSpacing;
            this.MinXSpacing = spacing < this.MinXSpacing && spacing != 0.0 ? spacing : this.MinXSpacing;
        }

        // Inserting in the middle creates a second seam, at the trailing edge, which is checked
        // the same way as the leading edge.
        if (lastInsertedIndex < xValues.Count - 1)
        {
            var startPoint = ToDouble(xValues[lastInsertedIndex]);
            var spacing = ToDouble(xValues[lastInsertedIndex + 1]) - startPoint;

            if (xValues.Count <= 2)
            {
                if (spacing == 0.0)
                    TrackEvenSpacing = false;
            }
            else if (Math.Abs(spacing - this.currentSpacing) > marginOfError)
            {
                TrackEvenSpacing = false;
            }

            this.currentSpacing = TrackEvenSpacing ? spacing : currentSpacing;
            this.MinXSpacing = spacing < this.MinXSpacing && spacing != 0.0 ? spacing : this.MinXSpacing;
        }

        // The spacing is reset from the block itself only when the insert covers the whole series.
        if (indexWhereInserted == 0 && lastInsertedIndex >= xValues.Count - 1)
            currentSpacing = TrackEvenSpacing ? minSpacing : currentSpacing;

        AssignBoundaryInformation(yValues, indexWhereInserted, insertedCount);
    }

    private void AssignBoundaryInformation(ISciList<double> yValues, int indexWhereInserted, int insertedCount)
    {
        // When this is set, every change goes through the update path. That path can rescan the
        // whole series instead of only the new range.
        var forceScan = shouldAcknowledgeRepeatedPointsAsSortedAscending;

        if (forceScan)
        {
            UpdateBoundaryInformation(yValues, indexWhereInserted, insertedCount);
            return;
        }

        // A clean series only needs the new range scanned, and one combined scan sets both flags.
        if (!DataContainsNaN && !DataContainsBoundaryValues)
        {
            var flags = ValueScanner.ScanFlags<double>(yValues.ItemsArray, indexWhereInserted, insertedCount);
            DataContainsNaN = flags.ContainsNaN;
            DataContainsBoundaryValues = flags.ContainsBoundaryValues;
            return;
        }

        // A flag that is already true stays true on insert. New points cannot remove existing NaN
        // or boundary values.
        if (!DataContainsNaN)
        {
            DataContainsNaN = yValues.ContainsNaN(indexWhereInserted, insertedCount);
        }

        if (!DataContainsBoundaryValues)
        {
            DataContainsBoundaryValues = yValues.ContainsBoundaryValues(indexWhereInserted, insertedCount);
        }
    }

    public override void OnUpdate(ISciList<double> yValues, int indexWhereUpdated, int updatedCount, bool acceptsUnsortedData)
    {
        UpdateBoundaryInformation(yValues, indexWhereUpdated, updatedCount);
    }

    private void UpdateBoundaryInformation(ISciList<double> yValues, int indexWhereUpdated, int updatedCount)
    {
        // Both flags set means the changed points may have cleared either one, so the whole series
        // is rescanned.
        if (DataContainsNaN && DataContainsBoundaryValues)
        {
            var flags = ValueScanner.ScanFlags<double>(yValues.ItemsArray, 0, yValues.Count);
            DataContainsNaN = flags.ContainsNaN;
            DataContainsBoundaryValues = flags.ContainsBoundaryValues;
            return;
        }

        if (!DataContainsNaN && !DataContainsBoundaryValues)
        {
            var flags = ValueScanner.ScanFlags<double>(yValues.ItemsArray, indexWhereUpdated, updatedCount);
            DataContainsNaN = flags.ContainsNaN;
            DataContainsBoundaryValues = flags.ContainsBoundaryValues;
            return;
        }

        // A true flag is re-checked over the whole series because the update may have replaced the
        // only offending value. A false flag only needs the updated range.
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

    public override void OnRemove(ISciList<uint> xValues, ISciList<double> yValues, bool acceptsUnsortedData)
    {
        OnRemoveImpl(xValues, yValues);

        if (!acceptsUnsortedData)
        {
            if (!TrackSortedAscending)
                throw new InvalidOperationException(StringResources.GetString(118554));
        }
    }

    /// <summary>
    /// Sortedness is recomputed on removal, since removing points can leave unsorted data sorted;
    /// the caller checks the flag.
    /// </summary>
    private void OnRemoveImpl(ISciList<uint> xValues, ISciList<double> yValues)
    {
        double minSpacing;
        double marginOfError = currentSpacing * MARGIN_OF_ERROR;

        // Evenness and minimum spacing are recomputed over all remaining points. This lets removal
        // restore even spacing.
        DataIsEvenlySpaced = xValues.IsEvenlySpaced(0, xValues.Count, marginOfError, out minSpacing);
        currentSpacing = DataIsEvenlySpaced ? minSpacing : currentSpacing;
        RecomputeSortedAscending(xValues);
        MinXSpacing = minSpacing;

        AssignBoundaryInformation(yValues);
    }

    /// <summary>
    /// Removal only re-checks flags that are currently true, since removing points cannot introduce
    /// NaN or boundary values.
    /// </summary>
    private void AssignBoundaryInformation(ISciList<double> yValues)
    {
        if (DataContainsNaN && DataContainsBoundaryValues)
        {
            var flags = ValueScanner.ScanFlags<double>(yValues.ItemsArray, 0, yValues.Count);
            DataContainsNaN = flags.ContainsNaN;
            DataContainsBoundaryValues = flags.ContainsBoundaryValues;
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

        // Resets MinXSpacing to the sentinel that any real gap will undercut, and restores the
        // default reference spacing.
        MinXSpacing = Double.MaxValue;
        currentSpacing = 1.0;
    }

    private static double ToDouble(uint xValue)
    {
        return xValue;
    }
}
