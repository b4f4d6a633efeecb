using System;

using SciChart.Charting.Common.Extensions;
using SciChart.Charting.Model.DataSeries;
using SciChart.Data.Extensions;
using SciChart.Data.Model;

/// <summary>
/// Keeps sorted, evenly-spaced and minimum-spacing state for float x values incrementally, so each
/// change checks only the touched range and its neighbours instead of rescanning the whole series.
/// </summary>
internal sealed class FloatSByteDistributionCalculator : BaseDataDistributionCalculator<float, sbyte>
{
    private const double FP_TOLERANCE = 0.000125;
    private double _xSpacing = 1.0;
    private readonly bool _lookForYRange;

    public FloatSByteDistributionCalculator(bool lookForYRange)
    {
        this.IsDataSortedAscending = true;
        this.IsDataEvenlySpaced = true;
        // MinXSpacing starts at double.MaxValue so the first real gap always replaces it.
        this.MinXSpacing = double.MaxValue;

        _lookForYRange = lookForYRange;
    }

    public bool IsDataSortedAscending
    {
        get
        {
            return this.DataIsSortedAscending;
        }
        set
        {
            this.DataIsSortedAscending = value;
        }
    }

    public bool IsDataEvenlySpaced
    {
        get
        {
            return this.DataIsEvenlySpaced;
        }
        set
        {
            this.DataIsEvenlySpaced = value;
        }
    }

    internal double Spacing
    {
        get
        {
            return _xSpacing;
        }
    }

    /// <summary>
    /// The flags are updated before the check, so after an exception the calculator already
    /// reflects the unsorted data.
    /// </summary>
    public override void OnAppend(ISciList<float> xValues, ISciList<sbyte> yValues, int appendedCount, bool acceptsUnsortedData)
    {
        this.OnAppend(xValues, yValues, appendedCount);

        if (acceptsUnsortedData == false && this.DataIsSortedAscending == false)
        {
            throw new InvalidOperationException(StringResources.GetString(81312));
        }
    }

    private void OnAppend(ISciList<float> xValues, ISciList<sbyte> yValues, int appendedCount)
    {
        int iCount = xValues.Count;

        int startIndex = iCount - appendedCount;

        // Once unsorted, the flag is never set back to true by appends; only a remove or Clear
        // resets it.
        if (this.IsDataSortedAscending)
        {
            bool alreadySortedOrFirstItemAppended = appendedCount == 1 || xValues.IsSortedAscending(startIndex, appendedCount);

            // The new first point must not be below the old last point; equal values still count
            // as sorted.
            bool firstItemIsNoDown = iCount <= 1 || startIndex <= 0 || xValues[startIndex] >= xValues[startIndex - 1];

            this.IsDataSortedAscending = alreadySortedOrFirstItemAppended & firstItemIsNoDown;
        }

        double tmpMinXSpacing = 1.0;
        // Equality tolerance scales with the current step: a step of 2.0 gives 2.0 * 0.000125 =
        // 0.00025, so spacing checks stay relative to the data's own scale.
        double dDelta = this._xSpacing * FP_TOLERANCE;
        // A single appended point has no internal gap, so tmpMinXSpacing keeps its 1.0 default and
        // only the junction with the previous point is checked below.
        var xIsEvenlySpaced = appendedCount == 1 || xValues.IsEvenlySpaced(startIndex, appendedCount, dDelta, out tmpMinXSpacing);
        if (appendedCount > 1)
        {
            this.MinXSpacing = tmpMinXSpacing < this.MinXSpacing ? tmpMinXSpacing : this.MinXSpacing;
        }

        if (xIsEvenlySpaced == false)
        {
            this.IsDataEvenlySpaced = false;
        }

        // A single earlier point gives no spacing yet, so an even block sets it.
        if (startIndex == 1 && appendedCount >= 2 && xIsEvenlySpaced)
        {
            this._xSpacing = tmpMinXSpacing;
        }

        // Only for a batch of two or more joining existing data: the batch's own step must match
        // the step already recorded, or the whole series is no longer evenly spaced.
        if (iCount > appendedCount && appendedCount >= 2 /* Not first run*/)
        {
            if (Math.Abs(this._xSpacing - tmpMinXSpacing) > dDelta)
            {
                // When appending, if the spacing within this batch differs from our arithmetic sequence,
                // the data isn't evenly spaced
                this.IsDataEvenlySpaced = false;
            }
        }

        // Measures the gap between the last old point and the first new one, so a batch that is
        // even inside but offset from the old data is caught.
        if (startIndex > 0) // We appended to the end of the XAxis
        {
            double minSpacingForLastItem_andAppendedBatch = XValTo(xValues[startIndex - 1]);

            double combinedToAppendSpace = XValTo(xValues[startIndex]) - minSpacingForLastItem_andAppendedBatch;

            // With only two points there is no earlier step to compare against, so only a zero gap
            // (duplicate x) breaks even spacing.
            if (iCount <= 2)
            {
                if (combinedToAppendSpace == 0)
                {
                    this.IsDataEvenlySpaced = false;
                }
            }
            else if (Math.Abs(combinedToAppendSpace - this._xSpacing) > dDelta)
            {
                this.IsDataEvenlySpaced = false;
            }

            // The recorded step follows the latest gap only while data is still even; once uneven,
            // the last good step is kept.
            this._xSpacing = this.IsDataEvenlySpaced ? combinedToAppendSpace : this._xSpacing;
            // Zero gaps from duplicate x values are ignored so MinXSpacing never drops to zero.
            this.MinXSpacing = (combinedToAppendSpace < this.MinXSpacing && combinedToAppendSpace != 0.0) ? combinedToAppendSpace : this.MinXSpacing;
        }

        // First batch into an empty series: its own internal step becomes the recorded step.
        if (startIndex == 0)
        {
            this._xSpacing = this.IsDataEvenlySpaced ? tmpMinXSpacing : this._xSpacing;
        }

        UpdateFlagsForData(yValues, startIndex, appendedCount);
    }

    public override void OnInsert(ISciList<float> xValues, ISciList<sbyte> yValues, int indexWhereInserted, int insertedCount, bool acceptsUnsortedData)
    {
        this.OnInsert(xValues, yValues, indexWhereInserted, insertedCount);

        if (acceptsUnsortedData == false && this.IsDataSortedAscending == false)
        {
            throw new InvalidOperationException(StringResources.GetString(66442));
        }
    }

    /// <summary>
    /// An insert can break order on both sides, so both neighbours of the inserted block are
    /// compared.
    /// </summary>
    private void OnInsert(ISciList<float> xValues, ISciList<sbyte> yValues, int indexWhereInserted, int insertedCount)
    {
        int iLastInsertedIndex = indexWhereInserted + insertedCount - 1;

        if (this.IsDataSortedAscending)
        {
            bool alreadySortedOrFirstItemInserted = insertedCount == 1 || xValues.IsSortedAscending(indexWhereInserted, insertedCount);

            var bInsertIntoOrBeforFirstItem = indexWhereInserted == 0 || xValues[indexWhereInserted] >= xValues[indexWhereInserted - 1];
            var bInsertIntoOrAfterLastItem = iLastInsertedIndex >= xValues.Count - 1 || xValues[iLastInsertedIndex] <= xValues[iLastInsertedIndex + 1];

            this.IsDataSortedAscending = alreadySortedOrFirstItemInserted && (bInsertIntoOrBeforFirstItem && bInsertIntoOrAfterLastItem);
        }

        double tmpMinXSpacing = 1.0;

        double dDelta = this._xSpacing * FP_TOLERANCE;
        var xIsEvenlySpaced = insertedCount == 1 || xValues.IsEvenlySpaced(indexWhereInserted, insertedCount, dDelta, out tmpMinXSpacing);
        if (insertedCount > 1)
        {
            this.MinXSpacing = tmpMinXSpacing < this.MinXSpacing ? tmpMinXSpacing : this.MinXSpacing;
        }

        if (xIsEvenlySpaced == false)
        {
            this.IsDataEvenlySpaced = false;
        }

        if (xValues.Count > insertedCount && insertedCount >= 2 /* Not first run*/)
        {
            if (Math.Abs(this._xSpacing - tmpMinXSpacing) > dDelta)
            {
                this.IsDataEvenlySpaced = false;
            }
        }

        if (indexWhereInserted > 0)
        {
            double minSpacingForLastItem_andPreviousItem = XValTo(xValues[indexWhereInserted - 1]);
            double combinedToInsertSpace = XValTo(xValues[indexWhereInserted]) - minSpacingForLastItem_andPreviousItem;

            if (xValues.Count <= 2)
            {
                if (combinedToInsertSpace == 0)
                    this.IsDataEvenlySpaced = false;
            }
            else if (Math.Abs(combinedToInsertSpace - this._xSpacing) > dDelta)
            {
                this.IsDataEvenlySpaced = false;
            }

            this._xSpacing = this.IsDataEvenlySpaced ? combinedToInsertSpace : this._xSpacing;
            this.MinXSpacing = (combinedToInsertSpace < this.MinXSpacing && combinedToInsertSpace != 0.0) ? combinedToInsertSpace : this.MinXSpacing;
        }

        // The gap from the last inserted point to the following old point is checked as well as
        // the gap before the block.
        if (iLastInsertedIndex < xValues.Count - 1 /* We inserted into the array; not appended to the end*/)
        {
            double lastInsertedValue = XValTo(xValues[iLastInsertedIndex]);

            double combinedToNextSpace = XValTo(xValues[iLastInsertedIndex + 1]) - lastInsertedValue;

            if (xValues.Count <= 2)
            {
                if (combinedToNextSpace == 0)
                    this.IsDataEvenlySpaced = false;
            }
            else if (Math.Abs(combinedToNextSpace - this._xSpacing) > dDelta)
            {
                this.IsDataEvenlySpaced = false;
            }

            this._xSpacing = this.IsDataEvenlySpaced ? combinedToNextSpace : this._xSpacing;
            this.MinXSpacing = (combinedToNextSpace < this.MinXSpacing && combinedToNextSpace != 0.0) ? combinedToNextSpace : this.MinXSpacing;
        }

        // Inserting into an empty series acts like a first append: the block's internal step
        // becomes the recorded step.
        if (indexWhereInserted == 0 && iLastInsertedIndex >= xValues.Count - 1)
        {
            this._xSpacing = this.IsDataEvenlySpaced ? tmpMinXSpacing : this._xSpacing;
        }

        this.UpdateFlagsForData(yValues, indexWhereInserted, insertedCount);
    }

    /// <summary>
    /// A range lookup delegates to the update path; otherwise, while both flags are false, one
    /// combined scan sets both, and after that each flag still false is checked separately on the
    /// new range only.
    /// </summary>
    private void UpdateFlagsForData(ISciList<sbyte> yValues, int indexWhereUpdated, int updatedCount)
    {
        if (_lookForYRange)
        {
            this.OnYUpdateUseRange(yValues, indexWhereUpdated, updatedCount);
        }
        else if (DataContainsNaN == false && DataContainsBoundaryValues == false)
        {
            RangeFlags flags = ValueScanner.ScanFlags<sbyte>(yValues.ItemsArray, indexWhereUpdated, updatedCount);
            DataContainsNaN = flags.ContainsNaN;
            DataContainsBoundaryValues = flags.ContainsBoundaryValues;
        }
        else
        {
            if (!DataContainsNaN)
                DataContainsNaN = yValues.ContainsNaN(indexWhereUpdated, updatedCount);

            if (!DataContainsBoundaryValues)
                DataContainsBoundaryValues = yValues.ContainsBoundaryValues(indexWhereUpdated, updatedCount);
        }
    }

    public override void OnUpdate(ISciList<sbyte> yValues, int indexWhereUpdated, int updatedCount, bool acceptsUnsortedData)
    {
        this.OnYUpdateUseRange(yValues, indexWhereUpdated, updatedCount);
    }

    /// <summary>
    /// A flag already true may have been cleared by overwritten values, so a true flag forces a
    /// full rescan; a false flag needs only the changed range, since untouched values were already
    /// clean.
    /// </summary>
    private void OnYUpdateUseRange(ISciList<sbyte> yValues, int indexWhereUpdated, int updatedCount)
    {
        if (DataContainsNaN && DataContainsBoundaryValues)
        {
            RangeFlags checkResult = ValueScanner.ScanFlags<sbyte>(yValues.ItemsArray, 0, yValues.Count);
            DataContainsNaN = checkResult.ContainsNaN;
            DataContainsBoundaryValues = checkResult.ContainsBoundaryValues;
            return;
        }

        if (!DataContainsNaN && !DataContainsBoundaryValues)
        {
            RangeFlags checkResult = ValueScanner.ScanFlags<sbyte>(yValues.ItemsArray, indexWhereUpdated, updatedCount);
            DataContainsNaN = checkResult.ContainsNaN;
            DataContainsBoundaryValues = checkResult.ContainsBoundaryValues;
            return;
        }

        DataContainsNaN = DataContainsNaN
            ? yValues.ContainsNaN(0, yValues.Count)
            : yValues.ContainsNaN(indexWhereUpdated, updatedCount);

        DataContainsBoundaryValues = DataContainsBoundaryValues
            ? yValues.ContainsBoundaryValues(0, yValues.Count)
            : yValues.ContainsBoundaryValues(indexWhereUpdated, updatedCount);
    }

    public override void OnRemove(ISciList<float> xValues, ISciList<sbyte> yValues, bool acceptsUnsortedData)
    {
        this.OnRemove(xValues, yValues);

        if (acceptsUnsortedData == false && this.IsDataSortedAscending == false)
        {
            throw new InvalidOperationException(StringResources.GetString(65660));
        }
    }

    /// <summary>
    /// Removal can widen gaps or remove the only odd gap, so spacing is recomputed over the whole
    /// series, and so is sorted order.
    /// </summary>
    private void OnRemove(ISciList<float> xValues, ISciList<sbyte> yValues)
    {
        double minSpacingForLastItem_andAppendedBatch;
        double dDelta = this._xSpacing * FP_TOLERANCE;

        this.DataIsEvenlySpaced = xValues.IsEvenlySpaced(0, xValues.Count, dDelta, out minSpacingForLastItem_andAppendedBatch);
        this._xSpacing = this.DataIsEvenlySpaced ? minSpacingForLastItem_andAppendedBatch : this._xSpacing;
        RecomputeSortedAscending(xValues);

        // Replaces MinXSpacing rather than taking the minimum, since the old smallest gap may have
        // been removed.
        this.MinXSpacing = minSpacingForLastItem_andAppendedBatch;

        if (DataContainsNaN && DataContainsBoundaryValues)
        {
            RangeFlags checkResult = ValueScanner.ScanFlags<sbyte>(yValues.ItemsArray, 0, yValues.Count);
            DataContainsNaN = checkResult.ContainsNaN;
            DataContainsBoundaryValues = checkResult.ContainsBoundaryValues;
            return;
        }

        // Only flags already true can change on removal; a false flag stays false because removing
        // values cannot add NaN or extreme values.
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
    /// Restores the starting step and minimum spacing along with the base state so the next append
    /// starts fresh.
    /// </summary>
    public override void Clear()
    {
        base.Clear();
        this.MinXSpacing = double.MaxValue;
        this._xSpacing = 1.0;
    }

    /// <summary>
    /// Widens float x to double so gap arithmetic and tolerance comparisons run in double
    /// precision.
    /// </summary>
    private static double XValTo(float xVal)
    {
        return xVal;
    }
}
