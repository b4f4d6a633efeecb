using System;
using SciChart.Charting.Model.DataSeries;
using SciChart.Core.Extensions;
using SciChart.Data.Model;

/// <summary>
/// Data distribution calculator for <see cref="byte"/> X and <see cref="double"/> Y types
/// </summary>
internal sealed class ByteDoubleDistributionCalculator : BaseDataDistributionCalculator<byte, double>
{
    /// <summary>
    /// Tolerance factor for spacing comparisons: the allowed deviation is the current spacing times
    /// this value, e.g. a spacing of 2 gives a tolerance of 0.00025.
    /// </summary>
    private const double SpacingTolerance = 0.000125;

    private bool _useBinarySearch;
    /// <summary>
    /// Holds the last X step accepted as the common spacing; starts at 1 and goes
    /// back to 1 on Clear.
    /// </summary>
    private double _xSpacing = 1;

    /// <summary>
    /// </summary>
    public ByteDoubleDistributionCalculator(bool useBinarySearch) : base()
    {
        // An empty series counts as sorted and evenly spaced; appends and inserts can only turn
        // these flags off, and only OnRemove can turn evenly spaced back on.
        this.IsSortedAscendingCached = true;
        this.IsEvenlySpacedCached = true;
        // Starts at double.MaxValue so that the first real spacing always replaces it in the min
        // comparisons.
        this.MinXSpacing = double.MaxValue;
        this._useBinarySearch = useBinarySearch;
    }

    public bool IsSortedAscendingCached
    {
        get => this.DataIsSortedAscending;
        set => this.DataIsSortedAscending = value;
    }

    public bool IsEvenlySpacedCached
    {
        get => this.DataIsEvenlySpaced;
        set => this.DataIsEvenlySpaced = value;
    }

    internal double Spacing => this._xSpacing;

    #region IDataDistributionCalculator Members
    /// <summary>
    /// Called when new data is appended
    /// </summary>
    /// <param name="xValues">The XValues</param>
    /// <param name="yValues">The YValues</param>
    /// <param name="appendedCount">The number of appended items</param>
    /// <param name="acceptsUnsortedData">Instructs the calculator to check if data is sorted ascending</param>
    public override void OnAppend(ISciList<byte> xValues, ISciList<double> yValues, int appendedCount, bool acceptsUnsortedData)
    {
        OnAppendByte(xValues, yValues, appendedCount);

        // The sorted state is updated before this check, so the cached flag stays false after the
        // exception is thrown.
        if (!acceptsUnsortedData)
        {
            if (!this.DataIsSortedAscending)
            {
                throw new InvalidOperationException(StringResources.GetString(165656));
            }
        }
    }

    /// <summary>
    /// Called when new data is appended
    /// </summary>
    /// <param name="xValues">The XValues</param>
    /// <param name="yValues">The YValues</param>
    /// <param name="appendedCount">The number of appended items</param>
    private void OnAppendByte(ISciList<byte> xValues, ISciList<double> yValues, int appendedCount)
    {
        // The appended items are expected to be at the end of the list already, so first is the
        // index of the first new item.
        int count = xValues.Count;
        int first = count - appendedCount;

        if (this.IsSortedAscendingCached)
        {
            bool appendedAreSorted = appendedCount == 1 || xValues.IsSortedAscending(first, appendedCount);
            // Compares the first new X with the last old one; a repeated X value counts as sorted.
            bool joinIsSorted = count <= 1 || first <= 0 || !(xValues[first] < xValues[first - 1]);
            this.IsSortedAscendingCached = appendedAreSorted & joinIsSorted;
        }

        double xSpacing = 1d;
        // Computed from the spacing before this append, so the tolerance follows the old step
        // size.
        double newDataSpacing = this._xSpacing * SpacingTolerance;

        //check if x are evenly spaced within this appended range
        bool xValuesAreEvenlySpaced = appendedCount == 1 || xValues.IsEvenlySpaced(first, appendedCount, newDataSpacing, out xSpacing);

        // A single item has no internal step, and xSpacing stays at its placeholder of 1, so it
        // must not touch MinXSpacing.
        if (appendedCount > 1)
        {
            this.MinXSpacing = (xSpacing < this.MinXSpacing) ? xSpacing : this.MinXSpacing;
        }

        if (!xValuesAreEvenlySpaced)
        {
            this.IsEvenlySpacedCached = false;
        }

        // A single earlier point gives no spacing yet, so an even block sets it.
        if (first == 1 && appendedCount >= 2 && xValuesAreEvenlySpaced)
        {
            this._xSpacing = xSpacing;
        }

        // Only applies when old data exists; the step inside the new batch must match the stored
        // spacing, e.g. a stored 2 against a batch step of 3 fails.
        if (count > appendedCount && appendedCount >= 2 && Math.Abs(this._xSpacing - xSpacing) > newDataSpacing)
        {
            this.IsEvenlySpacedCached = false;
        }

        //check only if there are previous data present
        if (first > 0)
        {
            double previousXVal = ConvertToDouble(xValues[first - 1]);
            double xSpacingI = ConvertToDouble(xValues[first]) - previousXVal;

            // With only two points there is no earlier step to compare with, so only a zero step
            // (a duplicate X) breaks even spacing.
            if (xValues.Count > 2)
            {
                if (Math.Abs(xSpacingI - this._xSpacing) > newDataSpacing)
                {
                    this.IsEvenlySpacedCached = false;
                }
            }
            else if (xSpacingI == 0)
            {
                this.IsEvenlySpacedCached = false;
            }

            // Once the series is not evenly spaced the stored spacing stays frozen, so later
            // tolerances keep using the last good value.
            this._xSpacing = (this.IsEvenlySpacedCached) ? xSpacingI : this._xSpacing;

            // Zero steps from duplicate X values are left out so that MinXSpacing stays positive.
            this.MinXSpacing = (xSpacingI < this.MinXSpacing && xSpacingI != 0) ? xSpacingI : this.MinXSpacing;
        }

        // On the first append the stored spacing comes from inside the batch, or stays 1 for a
        // single item.
        if (first == 0)
        {
            this._xSpacing = (this.IsEvenlySpacedCached) ? xSpacing : this._xSpacing;
        }

        //check Y NaN and BoundaryValues
        this.CheckYValueFlags(yValues, first, appendedCount);
    }
    #endregion

    #region IDataDistributionCalculator Members
    /// <summary>
    /// Called when new data is inserted
    /// </summary>
    /// <param name="xValues">The XValues</param>
    /// <param name="yValues">The YValues</param>
    /// <param name="indexWhereInserted">The index in the XValues and YValues where the new items were inserted</param>
    /// <param name="insertedCount">The number of inserted items</param>
    /// <param name="acceptsUnsortedData">Instructs the calculator to check if data is sorted ascending</param>
    public override void OnInsert(ISciList<byte> xValues, ISciList<double> yValues, int indexWhereInserted, int insertedCount, bool acceptsUnsortedData)
    {
        OnInsertByte(xValues, yValues, indexWhereInserted, insertedCount);

        if (!acceptsUnsortedData)
        {
            if (!this.IsSortedAscendingCached)
            {
                throw new InvalidOperationException(StringResources.GetString(165122));
            }
        }
    }

    /// <summary>
    /// Called when new data is inserted
    /// </summary>
    /// <param name="xValues">The XValues</param>
    /// <param name="yValues">The YValues</param>
    /// <param name="indexWhereInserted">The index in the XValues and YValues where the new items were inserted</param>
    /// <param name="insertedCount">The number of inserted items</param>
    private void OnInsertByte(ISciList<byte> xValues, ISciList<double> yValues, int indexWhereInserted, int insertedCount)
    {
        // Index of the last inserted item; when it is Count - 1 there is no following item to
        // check.
        int last = indexWhereInserted + insertedCount - 1;

        if (this.IsSortedAscendingCached)
        {
            bool insertedAreSorted = insertedCount == 1 || xValues.IsSortedAscending(indexWhereInserted, insertedCount);

            //inserted data are sorted within the sorted range if the previous data are smaller
            //and the next data are larger than the inserted data
            this.IsSortedAscendingCached = insertedAreSorted &&
                (indexWhereInserted == 0 || xValues[indexWhereInserted] >= xValues[indexWhereInserted - 1]) &&
                (last >= xValues.Count - 1 || xValues[last] <= xValues[last + 1]);
        }

        double xSpacing = 1d;
        double newDataSpacing = this._xSpacing * SpacingTolerance;

        //check if x are evenly spaced within this inserted range
        bool xValuesAreEvenlySpaced = insertedCount == 1 || xValues.IsEvenlySpaced(indexWhereInserted, insertedCount, newDataSpacing, out xSpacing);

        if (insertedCount > 1)
        {
            this.MinXSpacing = (xSpacing < this.MinXSpacing) ? xSpacing : this.MinXSpacing;
        }

        if (!xValuesAreEvenlySpaced)
        {
            this.IsEvenlySpacedCached = false;
        }

        // Same rule as for append: a batch step that differs from the stored spacing while other
        // data exist breaks even spacing.
        if (xValues.Count > insertedCount && insertedCount >= 2 && Math.Abs(this._xSpacing - xSpacing) > newDataSpacing)
        {
            this.IsEvenlySpacedCached = false;
        }

        //check only if there are previous data present
        if (indexWhereInserted > 0)
        {
            double previousXVal = ConvertToDouble(xValues[indexWhereInserted - 1]);
            double xSpacingI = ConvertToDouble(xValues[indexWhereInserted]) - previousXVal;

            if (xValues.Count > 2)
            {
                if (Math.Abs(xSpacingI - this._xSpacing) > newDataSpacing)
                {
                    this.IsEvenlySpacedCached = false;
                }
            }
            else if (xSpacingI == 0)
            {
                this.IsEvenlySpacedCached = false;
            }

            this._xSpacing = (this.IsEvenlySpacedCached) ? xSpacingI : this._xSpacing;

            this.MinXSpacing = (xSpacingI < this.MinXSpacing && xSpacingI != 0) ? xSpacingI : this.MinXSpacing;
        }

        //check next x data if there are next data present
        if (last < xValues.Count - 1)
        {
            double lastXVal = ConvertToDouble(xValues[last]);
            double xSpacingIPlusOne = ConvertToDouble(xValues[last + 1]) - lastXVal;

            if (xValues.Count > 2)
            {
                if (Math.Abs(xSpacingIPlusOne - this._xSpacing) > newDataSpacing)
                {
                    this.IsEvenlySpacedCached = false;
                }
            }
            else if (xSpacingIPlusOne == 0)
            {
                this.IsEvenlySpacedCached = false;
            }

            // Runs after the previous-join step, so the following join's step wins as the stored
            // spacing when both joins apply.
            this._xSpacing = (this.IsEvenlySpacedCached) ? xSpacingIPlusOne : this._xSpacing;

            this.MinXSpacing = (xSpacingIPlusOne < this.MinXSpacing && xSpacingIPlusOne != 0) ? xSpacingIPlusOne : this.MinXSpacing;
        }

        //update spacing if the inserted data cover the whole series
        if (indexWhereInserted == 0 && last >= xValues.Count - 1)
        {
            this._xSpacing = (this.IsEvenlySpacedCached) ? xSpacing : this._xSpacing;
        }

        //check Y NaN and BoundaryValues
        this.CheckYValueFlags(yValues, indexWhereInserted, insertedCount);
    }
    #endregion

    /// <summary>
    /// Updates the NaN and boundary value flags for newly added Y values
    /// </summary>
    private void CheckYValueFlags(ISciList<double> yValues, int startIndex, int count)
    {
        // In binary search mode, new values go through the update path, which can rescan the whole
        // list when a flag is already set.
        if (this._useBinarySearch)
        {
            RecheckYValueFlags(yValues, startIndex, count);
            return;
        }

        // When neither flag is set, one scan fills in both flags for the new range only.
        if (!this.DataContainsNaN && !this.DataContainsBoundaryValues)
        {
            RangeFlags flags = ValueScanner.ScanFlags<double>(yValues.ItemsArray, startIndex, count);
            this.DataContainsNaN = flags.ContainsNaN;
            this.DataContainsBoundaryValues = flags.ContainsBoundaryValues;
            return;
        }

        // A flag that is already set cannot be cleared by adding values, so only the unset flags
        // are checked on the new range.
        if (!this.DataContainsNaN)
        {
            this.DataContainsNaN = yValues.ContainsNaN(startIndex, count);
        }

        if (!this.DataContainsBoundaryValues)
        {
            this.DataContainsBoundaryValues = yValues.ContainsBoundaryValues(startIndex, count);
        }
    }

    #region IDataDistributionCalculator Members
    /// <summary>
    /// Called when new data are updated
    /// </summary>
    /// <param name="yValues">The YValues</param>
    /// <param name="indexWhereUpdated">The index in the XValues and YValues where the new items were updated</param>
    /// <param name="updatedCount">The number of updated items</param>
    /// <param name="acceptsUnsortedData">Instructs the calculator to check if data is sorted ascending</param>
    public override void OnUpdate(ISciList<double> yValues, int indexWhereUpdated, int updatedCount, bool acceptsUnsortedData)
    {
        RecheckYValueFlags(yValues, indexWhereUpdated, updatedCount);
    }

    /// <summary>
    /// Updates the NaN and boundary value flags for changed Y values, rescanning all data where a flag is already set
    /// </summary>
    private void RecheckYValueFlags(ISciList<double> yValues, int startIndex, int count)
    {
        // Changed values may have removed the only NaN or boundary value, so set flags need a full
        // rescan; this does both at once.
        if (this.DataContainsNaN && this.DataContainsBoundaryValues)
        {
            RangeFlags allFlags = ValueScanner.ScanFlags<double>(yValues.ItemsArray, 0, yValues.Count);
            this.DataContainsNaN = allFlags.ContainsNaN;
            this.DataContainsBoundaryValues = allFlags.ContainsBoundaryValues;
            return;
        }

        if (!this.DataContainsNaN && !this.DataContainsBoundaryValues)
        {
            RangeFlags flags = ValueScanner.ScanFlags<double>(yValues.ItemsArray, startIndex, count);
            this.DataContainsNaN = flags.ContainsNaN;
            this.DataContainsBoundaryValues = flags.ContainsBoundaryValues;
            return;
        }

        // A set flag is rechecked over the whole list because the overwritten value might have
        // been the one that set it; an unset flag only needs the changed range.
        if (this.DataContainsNaN)
        {
            this.DataContainsNaN = yValues.ContainsNaN(0, yValues.Count);
        }
        else
        {
            this.DataContainsNaN = yValues.ContainsNaN(startIndex, count);
        }

        if (this.DataContainsBoundaryValues)
        {
            this.DataContainsBoundaryValues = yValues.ContainsBoundaryValues(0, yValues.Count);
        }
        else
        {
            this.DataContainsBoundaryValues = yValues.ContainsBoundaryValues(startIndex, count);
        }
    }
    #endregion

    #region IDataDistributionCalculator Members
    /// <summary>
    /// Called when data are about to be removed
    /// </summary>
    /// <param name="xValues">The XValues</param>
    /// <param name="yValues">The YValues</param>
    /// <param name="acceptsUnsortedData">Instructs the calculator if data is sorted ascending</param>
    public override void OnRemove(ISciList<byte> xValues, ISciList<double> yValues, bool acceptsUnsortedData)
    {
        OnRemoveByte(xValues, yValues);

        if (!acceptsUnsortedData)
        {
            if (!this.IsSortedAscendingCached)
            {
                throw new InvalidOperationException(StringResources.GetString(166900));
            }
        }
    }

    /// <summary>
    /// Called when data are about to be removed
    /// </summary>
    /// <param name="xValues">The XValues</param>
    /// <param name="yValues">The YValues</param>
    private void OnRemoveByte(ISciList<byte> xValues, ISciList<double> yValues)
    {
        double newDataSpacing = this._xSpacing * SpacingTolerance;
        //recalculate if data are still evenly spaced after remove
        double xSpacing;
        // After a removal, spacing is recomputed over the whole list instead of incrementally, so
        // even spacing can come back. MinXSpacing takes the scan result.
        this.DataIsEvenlySpaced = xValues.IsEvenlySpaced(0, xValues.Count, newDataSpacing, out xSpacing);
        this._xSpacing = this.DataIsEvenlySpaced ? xSpacing : this._xSpacing;
        RecomputeSortedAscending(xValues);
        this.MinXSpacing = xSpacing;

        // Removal can only clear flags, so only the flags that are set get rescanned over the
        // whole list.
        if (this.DataContainsNaN && this.DataContainsBoundaryValues)
        {
            RangeFlags flags = ValueScanner.ScanFlags<double>(yValues.ItemsArray, 0, yValues.Count);
            this.DataContainsNaN = flags.ContainsNaN;
            this.DataContainsBoundaryValues = flags.ContainsBoundaryValues;
            return;
        }

        // This return skips the boundary check, which is fine because reaching here means the
        // boundary flag is not set.
        if (this.DataContainsNaN)
        {
            this.DataContainsNaN = yValues.ContainsNaN(0, yValues.Count);
            return;
        }

        if (this.DataContainsBoundaryValues)
        {
            this.DataContainsBoundaryValues = yValues.ContainsBoundaryValues(0, yValues.Count);
        }
    }
    #endregion

    #region IDataDistributionCalculator Members
    /// <summary>
    /// Called when all Data are cleared
    /// </summary>
    public override void Clear()
    {
        // The base resets the sorted, evenly spaced and Y flags; the spacing fields kept in this
        // class are reset here.
        base.Clear();

        // If all data is cleared, there is no data distributed
        this._xSpacing = 1;
        this.MinXSpacing = double.MaxValue;
    }
    #endregion

    /// <summary>
    /// Widening from byte to double is exact, so the differences of the X values have no rounding
    /// error.
    /// </summary>
    private static double ConvertToDouble(byte xval)
    {
        return xval;
    }
}
