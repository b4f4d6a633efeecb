using System;
using SciChart.Charting.Model.DataSeries;
using SciChart.Data.Model;

/// <summary>
/// Tracks whether the X-values of a series are sorted and evenly spaced, the spacing between them,
/// and whether the Y-values contain NaN or boundary values, as the series is altered.
/// </summary>
internal sealed class IntLongDistributionCalculator : BaseDataDistributionCalculator<int, long>
{
    /// <summary>
    /// Tolerance factor, relative to the current spacing: with a spacing of 8 two gaps count as
    /// equal when they differ by at most 8 * 0.000125 = 0.001.
    /// </summary>
    private const double doublePrecision = 0.000125;
    private readonly bool _allowInfiniteLine;
    /// <summary>
    /// Starts at 1 so the first tolerance is 0.000125 before any spacing has been measured.
    /// </summary>
    private double _existingXSpacing = 1;

    /// <summary>
    /// Creates an instance of <see cref="IntLongDistributionCalculator"/>
    /// </summary>
    public IntLongDistributionCalculator(bool allowInfiniteLine)
    {
        SortedAscending = true;
        EvenlySpaced = true;
        // MaxValue means no spacing has been seen yet, so the first measured spacing always
        // replaces it.
        MinXSpacing = double.MaxValue;
        this._allowInfiniteLine = allowInfiniteLine;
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

    internal double Spacing
    {
        get { return this._existingXSpacing; }
    }

    /// <summary>
    /// Informs the calculator that values have been appended to the underlying series
    /// </summary>
    /// <param name="xValues">The X-Values collection of the source series</param>
    /// <param name="yValues">The Y-Values collection of the source series</param>
    /// <param name="appendedCount">Count of values appended.</param>
    /// <param name="acceptsUnsortedData">Indicates whether the DataSeries is configured to accept unsorted data</param>
    public override void OnAppend(ISciList<int> xValues, ISciList<long> yValues, int appendedCount, bool acceptsUnsortedData)
    {
        OnAppendInternal(xValues, yValues, appendedCount);

        if (!acceptsUnsortedData && DataIsSortedAscending != true)
            throw new InvalidOperationException(StringResources.GetString(123676));
    }

    /// <summary>
    /// Informs the calculator that the underlying series has been altered by having 
    /// values appended to it
    /// </summary>
    /// <param name="xValues">The X-Values collection of the source series</param>
    /// <param name="yValues">The Y-Values collection of the source series</param>
    /// <param name="appendedCount">The count of data points appended</param>
    private void OnAppendInternal(ISciList<int> xValues, ISciList<long> yValues, int appendedCount)
    {
        int xValuesCount = xValues.Count;
        int startIndex = xValuesCount - appendedCount;

        // checking that sorted rule isn't violated
        if (DataIsSortedAscending)
        {
            // A single appended point has no inner order to check; only its step from the previous
            // last value matters, and a first batch has no previous value.
            DataIsSortedAscending = (appendedCount == 1 || xValues.IsSortedAscending(startIndex, appendedCount)) && (xValuesCount <= 1 || (startIndex <= 0 || xValues[startIndex] >= xValues[startIndex - 1]));
        }

        // Calculate spacing
        double newSpacing = 1;
        // Computed before any spacing update so that every comparison in this call uses the
        // spacing that held before the append.
        double precisionThreshold = this._existingXSpacing * doublePrecision;
        // A single point yields no inner spacing, so newSpacing stays at 1 and is kept out of
        // MinXSpacing below.
        bool isEvenlySpaced = appendedCount == 1 ||
            xValues.IsEvenlySpaced(startIndex, appendedCount, precisionThreshold, out newSpacing);

        if(appendedCount > 1)
        {
            MinXSpacing = newSpacing < MinXSpacing ? newSpacing : MinXSpacing;
        }

        // A single earlier point gives no spacing yet, so an even block sets it.
        if (startIndex == 1 && appendedCount >= 2 && isEvenlySpaced)
        {
            this._existingXSpacing = newSpacing;
        }

        if (!isEvenlySpaced)
            DataIsEvenlySpaced = false;
        else if(xValuesCount > appendedCount && appendedCount >= 2)
        {
            // check that the appended block keeps the existing spacing
            if (Math.Abs(this._existingXSpacing - newSpacing) > precisionThreshold)
                DataIsEvenlySpaced = false;
        }

        // calculate spacing between appended and existing values
        if (startIndex > 0)
        {
            double x1 = ConvertTX(xValues[startIndex - 1]);
            // The gap across the join decides whether the old spacing carries on; this call can
            // also replace the stored spacing with that gap.
            UpdateSpacing(ConvertTX(xValues[startIndex]) - x1, xValues.Count, precisionThreshold);
        }

        // A first batch has no join gap, so its own inner spacing becomes the stored spacing, but
        // only while the data still counts as evenly spaced.
        if (startIndex == 0)
        {
            this._existingXSpacing = (DataIsEvenlySpaced) ? newSpacing : this._existingXSpacing;
        }

        UpdateDataFlags(yValues, startIndex, appendedCount);
    }

    /// <summary>
    /// Informs the calculator that values have been inserted into the underlying series
    /// </summary>
    /// <param name="xValues">The X-Values collection of the source series</param>
    /// <param name="yValues">The Y-Values collection of the source series</param>
    /// <param name="indexWhereInserted">The index where values were inserted</param>
    /// <param name="insertedCount">The count of data points inserted</param>
    /// <param name="acceptsUnsortedData">Indicates whether the DataSeries is configured to accept unsorted data</param>
    public override void OnInsert(ISciList<int> xValues, ISciList<long> yValues, int indexWhereInserted, int insertedCount, bool acceptsUnsortedData)
    {
        OnInsertInternal(xValues, yValues, indexWhereInserted, insertedCount);

        // The calculator's state is updated before this check, so it already reflects the rejected
        // data when the exception is thrown.
        if (!acceptsUnsortedData && SortedAscending != true)
            throw new InvalidOperationException(StringResources.GetString(123142));
    }

    private void OnInsertInternal(ISciList<int> xValues, ISciList<long> yValues, int indexWhereInserted, int insertedCount)
    {
        // For 3 values inserted at index 4 this is 6, the index of the last inserted value.
        int lastInsertedIndex = indexWhereInserted + insertedCount - 1;

        // checking that sorted rule isn't violated, including the neighbours of the inserted block
        if (SortedAscending)
        {
            bool insertedSorted = insertedCount == 1 || xValues.IsSortedAscending(indexWhereInserted, insertedCount);
            // Both neighbours are compared because an insert can break the order on either side of
            // the block.
            SortedAscending = insertedSorted
                && (indexWhereInserted == 0 || xValues[indexWhereInserted] >= xValues[indexWhereInserted - 1])
                && (lastInsertedIndex >= xValues.Count - 1 || xValues[lastInsertedIndex] <= xValues[lastInsertedIndex + 1]);
        }

        double newSpacing = 1;
        double precisionThreshold = this._existingXSpacing * doublePrecision;
        bool isEvenlySpaced = insertedCount == 1 ||
            xValues.IsEvenlySpaced(indexWhereInserted, insertedCount, precisionThreshold, out newSpacing);

        if (insertedCount > 1)
        {
            MinXSpacing = newSpacing < MinXSpacing ? newSpacing : MinXSpacing;
        }

        if (!isEvenlySpaced)
            EvenlySpaced = false;
        else if (xValues.Count > insertedCount && insertedCount >= 2)
        {
            if (Math.Abs(this._existingXSpacing - newSpacing) > precisionThreshold)
                EvenlySpaced = false;
        }

        // spacing between the inserted block and the preceding value
        if (indexWhereInserted > 0)
        {
            double previous = ConvertTX(xValues[indexWhereInserted - 1]);
            // The gap to the preceding value is checked first, so the stored spacing it may set is
            // then used for the gap to the following value.
            UpdateSpacing(ConvertTX(xValues[indexWhereInserted]) - previous, xValues.Count, precisionThreshold);
        }

        // spacing between the inserted block and the following value
        if (lastInsertedIndex < xValues.Count - 1)
        {
            double last = ConvertTX(xValues[lastInsertedIndex]);
            UpdateSpacing(ConvertTX(xValues[lastInsertedIndex + 1]) - last, xValues.Count, precisionThreshold);
        }

        // Only when the insert makes up the whole series does the block's inner spacing become the
        // stored spacing.
        if (indexWhereInserted == 0 && lastInsertedIndex >= xValues.Count - 1)
        {
            this._existingXSpacing = EvenlySpaced ? newSpacing : this._existingXSpacing;
        }

        UpdateDataFlags(yValues, indexWhereInserted, insertedCount);
    }

    /// <summary>
    /// Compares the spacing between two neighbouring values with the existing spacing
    /// and updates the spacing state
    /// </summary>
    private void UpdateSpacing(double newVal, int xValuesCount, double precisionThreshold)
    {
        // With two or fewer values there is no older spacing to compare against; only a zero gap,
        // which means repeated X, breaks even spacing.
        if (xValuesCount > 2)
        {
            // The tolerance is relative to the existing spacing
            if (Math.Abs(newVal - this._existingXSpacing) > precisionThreshold)
                DataIsEvenlySpaced = false;
        }
        else if (newVal == 0)
        {
            DataIsEvenlySpaced = false;
        }

        // The stored spacing follows the newest gap only while the data counts as evenly spaced;
        // after that it stays fixed.
        this._existingXSpacing = (DataIsEvenlySpaced) ? newVal : this._existingXSpacing;

        // Zero gaps are ignored so that repeated X values never set the minimum spacing to 0.
        MinXSpacing = newVal < MinXSpacing && newVal != 0 ? newVal : MinXSpacing;
    }

    /// <summary>
    /// Updates the NaN and boundary value flags for a range of Y-values that was added
    /// </summary>
    private void UpdateDataFlags(ISciList<long> yValues, int startIndex, int count)
    {
        // In this mode the update path is used, which can rescan the whole series and clear flags
        // that are already set.
        if (_allowInfiniteLine)
        {
            OnUpdateInternal(yValues, startIndex, count);
            return;
        }

        // When neither flag is set, one pass over the new range fills in both flags together.
        if (DataContainsNaN == false && DataContainsBoundaryValues == false)
        {
            RangeFlags flags = ValueScanner.ScanFlags<long>(yValues.ItemsArray, startIndex, count);
            DataContainsNaN = flags.ContainsNaN;
            DataContainsBoundaryValues = flags.ContainsBoundaryValues;
            return;
        }

        // Flags only move from false to true here, since adding values cannot remove NaN or
        // boundary values that already exist.
        if (DataContainsNaN == false)
            DataContainsNaN = yValues.ContainsNaN(startIndex, count);

        if (DataContainsBoundaryValues == false)
            DataContainsBoundaryValues = yValues.ContainsBoundaryValues(startIndex, count);
    }

    /// <summary>
    /// Informs the calculator that the underlying series has been altered by having 
    /// the values in a particular range updated
    /// </summary>
    /// <param name="yValues">The Y-Values collection of the source series</param>
    /// <param name="indexWhereUpdated">The index where the series has been updated</param>
    /// <param name="updatedCount">The count of data points that are updated</param>
    /// <param name="acceptsUnsortedData">Indicates whether the DataSeries is configured to accept unsorted data</param>
    public override void OnUpdate(ISciList<long> yValues, int indexWhereUpdated, int updatedCount, bool acceptsUnsortedData)
    {
        OnUpdateInternal(yValues, indexWhereUpdated, updatedCount);
    }

    /// <summary>
    /// Informs the calculator that the underlying series has been altered by having 
    /// the values in a particular range removed
    /// </summary>
    /// <param name="xValues">The X-Values collection of the source series</param>
    /// <param name="yValues">The Y-Values collection of the source series</param>
    /// <param name="acceptsUnsortedData">Indicates whether the DataSeries is configured to accept unsorted data</param>
    public override void OnRemove(ISciList<int> xValues, ISciList<long> yValues, bool acceptsUnsortedData)
    {
        OnRemoveInternal(xValues, yValues);

        // if we are allowed to accept unsorted data - there is no need to ensure integrity of the data source
        if (!acceptsUnsortedData)
        {
            if (SortedAscending != true)
                throw new InvalidOperationException(StringResources.GetString(124904));
        }
    }
   
    /// <summary>
    /// Informs the calculator that the underlying series has been altered by having 
    /// the values in a particular range updated
    /// </summary>
    /// <param name="yValues">The Y-Values collection of the source series</param> 
    /// <param name="indexWhereUpdated">The index where the series has been updated</param>
    /// <param name="updatedCount">The count of data points that are updated</param>
    private void OnUpdateInternal(ISciList<long> yValues, int indexWhereUpdated, int updatedCount)
    {                         
        // When both flags are set, a single full pass re-derives both, so values overwritten by
        // the update can clear them.
        if (DataContainsNaN && DataContainsBoundaryValues)
        {
            // A series with no backing array gives default flags, which means neither flag is set.
            RangeFlags flags = yValues.ItemsArray == null ? default(RangeFlags) : ValueScanner.ScanFlags<long>(yValues.ItemsArray, 0, yValues.Count);
            DataContainsNaN = flags.ContainsNaN;
            DataContainsBoundaryValues = flags.ContainsBoundaryValues;
            return;
        }

        // When neither flag is set, only the updated window can have introduced such values.
        if (DataContainsNaN == false && DataContainsBoundaryValues == false)
        {
            RangeFlags winFlags = ValueScanner.ScanFlags<long>(yValues.ItemsArray, indexWhereUpdated, updatedCount);
            DataContainsNaN = winFlags.ContainsNaN;
            DataContainsBoundaryValues = winFlags.ContainsBoundaryValues;
            return;
        }

        // a flag that is set may have been cleared by the update, so the whole series is checked for it
        if (DataContainsNaN)
            DataContainsNaN = yValues.ContainsNaN(0, yValues.Count);
        else
            DataContainsNaN = yValues.ContainsNaN(indexWhereUpdated, updatedCount);

        // Same rule as for NaN: a set flag is checked again over the whole series, a clear one
        // only over the updated window.
        if (DataContainsBoundaryValues)
            DataContainsBoundaryValues = yValues.ContainsBoundaryValues(0, yValues.Count);
        else
            DataContainsBoundaryValues = yValues.ContainsBoundaryValues(indexWhereUpdated, updatedCount);
    }

    /// <summary>
    /// Informs the calculator that the underlying series has been altered by having 
    /// values removed
    /// </summary>
    /// <param name="xValues">The X-Values collection of the source series</param>
    /// <param name="yValues">The Y-Values collection of the source series</param>
    private void OnRemoveInternal(ISciList<int> xValues, ISciList<long> yValues)
    {
        double precisionThreshold = this._existingXSpacing*doublePrecision;

        double newSpacing;
        // The removed range is not known here, so even spacing is worked out again over all
        // remaining X values.
        DataIsEvenlySpaced = xValues.IsEvenlySpaced(0, xValues.Count, precisionThreshold, out newSpacing);
        this._existingXSpacing = DataIsEvenlySpaced ? newSpacing : this._existingXSpacing;
        RecomputeSortedAscending(xValues);
        // Replaced outright rather than kept as a running minimum, because the removed points may
        // have held the smallest gap.
        MinXSpacing = newSpacing;

        // a removal can only clear flags that are set
        if (DataContainsNaN && DataContainsBoundaryValues)
        {
            RangeFlags flags = ValueScanner.ScanFlags<long>(yValues.ItemsArray, 0, yValues.Count);
            DataContainsBoundaryValues = flags.ContainsBoundaryValues;
            DataContainsNaN = flags.ContainsNaN;
            return;
        }

        // Only the flag that is set needs a full scan; a clear flag cannot become set by a
        // removal.
        if (DataContainsNaN)
        {
            DataContainsNaN = yValues.ContainsNaN(0, yValues.Count);
            return;
        }

        if (DataContainsBoundaryValues)
            DataContainsBoundaryValues = yValues.ContainsBoundaryValues(0, yValues.Count);
    }
    
    /// <summary>
    /// Resets the calculator
    /// </summary>
    public override void Clear()
    {
        base.Clear();

        // Goes back to the constructor's starting values so that the next append measures spacing
        // from scratch.
        MinXSpacing = double.MaxValue;
        _existingXSpacing = 1;
    }

    /// <summary>
    /// Converts X data values to the double type for calculation simplicity
    /// </summary>
    /// <param name="val">The value to convert</param>
    /// <returns>The value converted to double</returns>
    private static double ConvertTX(int val)
    {
        return val;
    }
}
