using System;
using SciChart.Charting.Model.DataSeries;
using SciChart.Data.Model;

internal sealed class SByteSByteDistributionCalculator : BaseDataDistributionCalculator<sbyte, sbyte>
{
    // Threshold to find an appropriate XSpacing
    private const double reasonableSpacingThreshold = 1.25e-4;

    private bool spacingThreshold;

    // The XSpacing
    private double xSpacing = 1.0;

    /// <summary>
    /// Sorted and evenly spaced start as true and are only cleared as data arrives; the argument
    /// selects which path refreshes Y flags after append and insert.
    /// </summary>
    public SByteSByteDistributionCalculator(bool toFindSpacingThreshold)
    {
        SortedAscending = true;
        EvenlySpaced = true;
        MinXSpacing = double.MaxValue;
        spacingThreshold = toFindSpacingThreshold;
    }

    public bool SortedAscending
    {
        get { return this.DataIsSortedAscending; }

        set { this.DataIsSortedAscending = value; }
    }

    public bool EvenlySpaced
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

    internal double CurrentSpacing
    {
        get
        {
            return this.xSpacing;
        }
    }

    public override void OnAppend(ISciList<sbyte> xValues, ISciList<sbyte> yValues, int appendedCount, bool acceptsUnsortedData)
    {
        CalculateOnAppend(xValues, yValues, appendedCount);

        // Runs at most once; it throws only when unsorted data is not accepted and the flags were
        // already updated to unsorted.
        while (!acceptsUnsortedData)
        {
            if (!this.DataIsSortedAscending)
            {
                throw new InvalidOperationException(StringResources.GetString(211696));
            }

            break;
        }
    }

    private void CalculateOnAppend(ISciList<sbyte> xISciList, ISciList<sbyte> yISciList, int appendCount)
    {
        int listCount = xISciList.Count;
        int curIndex = listCount - appendCount;

        if (this.DataIsSortedAscending)
        {
            bool isSortedAppended = appendCount == 1 || xISciList.IsSortedAscending(curIndex, appendCount);

            // Only the seam between the old tail and the first appended value needs checking here;
            // order inside the appended block was tested just above.
            bool isNextValueIsGreater = listCount <= 1 || curIndex <= 0 || xISciList[curIndex] >= xISciList[curIndex - 1];

            this.DataIsSortedAscending = (isSortedAppended && isNextValueIsGreater);
        }

        double thresholdSpacing = 1.0;
        // Tolerance scales with the last known spacing: with xSpacing 1.0 it is 0.000125, so any
        // difference between whole-number sbyte steps exceeds it.
        double xSpacingThreshold = xSpacing * reasonableSpacingThreshold;

        var isSpacingValid = appendCount == 1 || xISciList.IsEvenlySpaced(
            curIndex,
            appendCount,
            xSpacingThreshold,
            out thresholdSpacing);

        if (appendCount > 1)
        {
            this.MinXSpacing = (thresholdSpacing < this.MinXSpacing) ? thresholdSpacing : this.MinXSpacing;
        }

        if (!isSpacingValid)
        {
            this.DataIsEvenlySpaced = false;
        }

        // A single earlier point gives no spacing yet, so an even block sets it.
        if (curIndex == 1 && appendCount >= 2 && isSpacingValid)
        {
            this.xSpacing = thresholdSpacing;
        }

        // A multi-point block that is even internally still breaks even spacing if its step
        // differs from the spacing already held; skipped when the block is the whole series.
        if (listCount > appendCount && appendCount >= 2 && (Math.Abs(this.xSpacing - thresholdSpacing) > xSpacingThreshold))
        {
            this.DataIsEvenlySpaced = false;
        }

        if (curIndex > 0)
        {
            double previousXValue = ToDouble(xISciList[curIndex - 1]);

            var deltaX = ToDouble(xISciList[curIndex]) - previousXValue;

            if (xISciList.Count <= 2)
            {
                if (deltaX == 0)
                {
                    this.DataIsEvenlySpaced = false;
                }
            }
            else if (Math.Abs(deltaX - this.xSpacing) > xSpacingThreshold)
            {
                this.DataIsEvenlySpaced = false;
            }

            // Spacing is only adopted while the series is still even, so after a break xSpacing
            // keeps the last even step rather than the irregular one.
            this.xSpacing = this.DataIsEvenlySpaced ? deltaX : this.xSpacing;

            // Zero deltas (duplicate X) are kept out of MinXSpacing so the minimum never collapses
            // to 0.
            this.MinXSpacing = (deltaX < this.MinXSpacing && deltaX != 0) ? deltaX : this.MinXSpacing;
        }

        // When the append filled an empty series, the spacing found inside the block becomes the
        // series spacing; with a single point thresholdSpacing stays at 1.0.
        if (curIndex == 0)
        {
            this.xSpacing = (this.DataIsEvenlySpaced) ? thresholdSpacing : this.xSpacing;
        }

        // Y flags are refreshed only for the newly added range unless the constructor flag routes
        // this to the update path.
        this.OnCalculatedValueChanged(yISciList, curIndex, appendCount);
    }

    public override void OnInsert(ISciList<sbyte> xValues, ISciList<sbyte> yValues, int indexWhereInserted, int insertedCount, bool acceptsUnsortedData)
    {
        CalculateOnInsert(xValues, yValues, indexWhereInserted, insertedCount);

        while (!acceptsUnsortedData)
        {
            if (!this.DataIsSortedAscending)
            {
                throw new InvalidOperationException(StringResources.GetString(211162));
            }

            break;
        }
    }

    private void CalculateOnInsert(ISciList<sbyte> xISciList, ISciList<sbyte> yISciList, int indexWhereDataInserted, int dataInsertedCount)
    {
        int lastInsertIndex = indexWhereDataInserted + dataInsertedCount - 1;

        if (this.DataIsSortedAscending)
        {
            bool isSortedAdded = dataInsertedCount == 1 || xISciList.IsSortedAscending(indexWhereDataInserted, dataInsertedCount);

            // An insert can break order on both sides, so the block is compared with its left
            // neighbour and with the value just after its last element.
            this.DataIsSortedAscending =
            isSortedAdded &&
            (indexWhereDataInserted == 0 || xISciList[indexWhereDataInserted] >= xISciList[indexWhereDataInserted - 1]) &&
            (lastInsertIndex >= xISciList.Count - 1 || xISciList[lastInsertIndex] <= xISciList[lastInsertIndex + 1]);
        }

        double thresholdSpacing = 1.0;

        // if a very close threshold is chosen there is an increased chance an evenly spaced series will fail
        double xSpacingThreshold = xSpacing * reasonableSpacingThreshold;

        var assumeEvenlySpaced = dataInsertedCount == 1 || xISciList.IsEvenlySpaced(
            indexWhereDataInserted,
            dataInsertedCount,
            xSpacingThreshold,
            out thresholdSpacing);

        if (dataInsertedCount > 1)
        {
            this.MinXSpacing = (thresholdSpacing < this.MinXSpacing) ? thresholdSpacing : this.MinXSpacing;
        }

        if (!assumeEvenlySpaced)
        {
            this.DataIsEvenlySpaced = false;
        }

        if (xISciList.Count > dataInsertedCount && dataInsertedCount >= 2 && (Math.Abs(this.xSpacing - thresholdSpacing) > xSpacingThreshold))
        {
            this.DataIsEvenlySpaced = false;
        }

        if (indexWhereDataInserted > 0)
        {
            double previousXValue = ToDouble(xISciList[indexWhereDataInserted - 1]);

            double deltaX = ToDouble(xISciList[indexWhereDataInserted]) - previousXValue;

            if (xISciList.Count <= 2)
            {
                if (deltaX == 0)
                {
                    this.DataIsEvenlySpaced = false;
                }
            }
            else if (Math.Abs(deltaX - this.xSpacing) > xSpacingThreshold)
            {
                this.DataIsEvenlySpaced = false;
            }

            this.xSpacing = this.DataIsEvenlySpaced ? deltaX : this.xSpacing;
            this.MinXSpacing = (deltaX < this.MinXSpacing && deltaX != 0) ? deltaX : this.MinXSpacing;
        }

        // The seam after the inserted block is checked only when the block does not reach the end
        // of the list.
        if (lastInsertIndex < xISciList.Count - 1)
        {
            double currentValue = ToDouble(xISciList[lastInsertIndex]);

            double deltaX = ToDouble(xISciList[lastInsertIndex + 1]) - currentValue;

            if (xISciList.Count <= 2)
            {
                if (deltaX == 0)
                {
                    this.DataIsEvenlySpaced = false;
                }
            }
            else if (Math.Abs(deltaX - this.xSpacing) > xSpacingThreshold)
            {
                this.DataIsEvenlySpaced = false;
            }

            this.xSpacing = this.DataIsEvenlySpaced ? deltaX : this.xSpacing;
            this.MinXSpacing = (deltaX < this.MinXSpacing && deltaX != 0) ? deltaX : this.MinXSpacing;
        }

        // The block spans the whole list only when it was inserted into an empty series; then its
        // own spacing is taken as the series spacing.
        if (indexWhereDataInserted == 0 && lastInsertIndex >= xISciList.Count - 1)
        {
            this.xSpacing = this.DataIsEvenlySpaced ? thresholdSpacing : this.xSpacing;
        }

        OnCalculatedValueChanged(yISciList, indexWhereDataInserted, dataInsertedCount);
    }

    private void OnCalculatedValueChanged(ISciList<sbyte> yISciList, int indexWhereUpdated, int updatedCount)
    {
        // When set by the constructor, newly added Y values take the update path, which may rescan
        // the whole list instead of only the new range.
        if (this.spacingThreshold)
        {
            CalculateOnUpdate(yISciList, indexWhereUpdated, updatedCount);
            return;
        }

        // Neither flag is set yet, so one scan of the changed range sets both at once.
        if (!this.DataContainsNaN && !this.DataContainsBoundaryValues)
        {
            RangeFlags flags = ValueScanner.ScanFlags<sbyte>(yISciList.ItemsArray, indexWhereUpdated, updatedCount);

            this.DataContainsNaN = flags.ContainsNaN;
            this.DataContainsBoundaryValues = flags.ContainsBoundaryValues;
            return;
        }

        // Flags already true stay true on append or insert, since adding values cannot remove an
        // existing gap or extreme value.
        if (!this.DataContainsNaN)
        {
            this.DataContainsNaN = yISciList.ContainsNaN(indexWhereUpdated, updatedCount);
        }

        if (!this.DataContainsBoundaryValues)
        {
            this.DataContainsBoundaryValues = yISciList.ContainsBoundaryValues(indexWhereUpdated, updatedCount);
        }
    }

    public override void OnUpdate(ISciList<sbyte> yValues, int indexWhereUpdated, int updatedCount, bool acceptsUnsortedData)
    {
        CalculateOnUpdate(yValues, indexWhereUpdated, updatedCount);
    }

    private void CalculateOnUpdate(ISciList<sbyte> yISciList, int indexWhereUpdated, int updatedCount)
    {
        // Both flags set: an overwrite may have removed the only offending values, so the full
        // list is rescanned.
        if (this.DataContainsNaN && this.DataContainsBoundaryValues)
        {
            RangeFlags allFlags = ValueScanner.ScanFlags<sbyte>(yISciList.ItemsArray, 0, yISciList.Count);

            this.DataContainsNaN = allFlags.ContainsNaN;
            this.DataContainsBoundaryValues = allFlags.ContainsBoundaryValues;
            return;
        }

        if (!this.DataContainsNaN && !this.DataContainsBoundaryValues)
        {
            RangeFlags flags = ValueScanner.ScanFlags<sbyte>(yISciList.ItemsArray, indexWhereUpdated, updatedCount);

            this.DataContainsNaN = flags.ContainsNaN;
            this.DataContainsBoundaryValues = flags.ContainsBoundaryValues;
            return;
        }

        // A true flag must be re-proven over the whole list, because the update may have replaced
        // the values that set it; a false flag only needs the changed range.
        if (this.DataContainsNaN)
        {
            this.DataContainsNaN = yISciList.ContainsNaN(0, yISciList.Count);
        }
        else
        {
            this.DataContainsNaN = yISciList.ContainsNaN(indexWhereUpdated, updatedCount);
        }

        if (this.DataContainsBoundaryValues)
        {
            this.DataContainsBoundaryValues = yISciList.ContainsBoundaryValues(0, yISciList.Count);
        }
        else
        {
            this.DataContainsBoundaryValues = yISciList.ContainsBoundaryValues(indexWhereUpdated, updatedCount);
        }
    }

    public override void OnRemove(ISciList<sbyte> xValues, ISciList<sbyte> yValues, bool acceptsUnsortedData)
    {
        CalculateOnRemove(xValues, yValues);

        while (!acceptsUnsortedData)
        {
            if (!this.DataIsSortedAscending)
            {
                throw new InvalidOperationException(StringResources.GetString(212684));
            }

            break;
        }
    }

    private void CalculateOnRemove(ISciList<sbyte> xISciList, ISciList<sbyte> yISciList)
    {
        double thresholdSpacingVal = default(double);

        // if a very close threshold is chosen there is an increased chance an evenly spaced series will fail
        double xSpacingThreshold = xSpacing * reasonableSpacingThreshold;

        // Removal can leave gaps anywhere, so spacing and sorted order are recomputed over the
        // whole list.
        this.DataIsEvenlySpaced = xISciList.IsEvenlySpaced(0, xISciList.Count, xSpacingThreshold, out thresholdSpacingVal);
        this.xSpacing = this.DataIsEvenlySpaced ? thresholdSpacingVal : this.xSpacing;
        RecomputeSortedAscending(xISciList);
        // MinXSpacing is overwritten with the spacing found by the scan rather than compared with
        // the old minimum.
        this.MinXSpacing = thresholdSpacingVal;

        // Only flags that are true can change after removal; false flags stay false because
        // nothing new was added.
        if (this.DataContainsNaN && this.DataContainsBoundaryValues)
        {
            RangeFlags flags = ValueScanner.ScanFlags<sbyte>(yISciList.ItemsArray, 0, yISciList.Count);

            this.DataContainsNaN = flags.ContainsNaN;
            this.DataContainsBoundaryValues = flags.ContainsBoundaryValues;
            return;
        }

        // Returns early, so when only NaN was set the boundary flag is left as it is.
        if (this.DataContainsNaN)
        {
            this.DataContainsNaN = yISciList.ContainsNaN(0, yISciList.Count);
            return;
        }

        if (this.DataContainsBoundaryValues)
        {
            this.DataContainsBoundaryValues = yISciList.ContainsBoundaryValues(0, yISciList.Count);
        }
    }

    /// <summary>
    /// Restores the constructor defaults for spacing; double.MaxValue lets the first non-zero delta
    /// become the minimum.
    /// </summary>
    public override void Clear()
    {
        base.Clear();
        this.xSpacing = 1.0;
        MinXSpacing = double.MaxValue;
    }

    /// <summary>
    /// Widening sbyte to double is exact, so deltas such as 5 - (-3) = 8 cannot overflow the 8-bit
    /// range.
    /// </summary>
    private static double ToDouble(sbyte value)
    {
        return value;
    }
}
