using System;
using SciChart.Charting.Model.DataSeries;
using SciChart.Data.Model;

/// <summary>
/// Updates data-distribution information when data-point-series are modified 
/// </summary>
internal sealed class DecimalSByteDistributionCalculator : BaseDataDistributionCalculator<decimal, sbyte>
{
    /// <summary>
    /// Percentage of data spacing that is considered to be floating-point error
    /// </summary>
    private const double DataSpacingPrecisionError = 0.000125;

    /// <summary>
    /// Indicates whether NaN values are custom defined, in which case data properties are re-evaluated as for an update
    /// </summary>
    private bool _isCustomNaN;

    /// <summary>
    /// Caches the data-spacing to save re-computation. This value is equal to XSpacing for evenly spaced data-series
    /// </summary>
    private double _dataSpacing = 1;

    /// <summary>
    /// Creates a new instance of <see cref="DecimalSByteDistributionCalculator"/>
    /// </summary>
    public DecimalSByteDistributionCalculator(bool isCustomNaN)
    {
        SortedAscending = true;
        EvenlySpaced = true;
        // double.MaxValue means "no gap known yet", so the first real gap always replaces it.
        MinXSpacing = double.MaxValue;
        _isCustomNaN = isCustomNaN;
    }

    #region Properties

    /// <summary>
    /// Gets/Sets whether the Data is sorted
    /// </summary>
    public bool SortedAscending
    {
        get { return this.DataIsSortedAscending; }
        set { this.DataIsSortedAscending = value; }
    }

    /// <summary>
    /// Gets/Sets whether the data series contains evenly spaced data, i.e. X = [1.0, 2.0, 3.0, 4.0]
    /// </summary>
    public bool EvenlySpaced
    {
        get { return this.DataIsEvenlySpaced; }
        set { this.DataIsEvenlySpaced = value; }
    }


    /// <summary>
    /// Gets the cached data-spacing
    /// </summary>
    internal double SpacingEstimate => _dataSpacing;

    #endregion

    #region Overrides

    /// <summary>
    /// Updates the <see cref="BaseDataDistributionCalculator{TX,TY}"/> when new data is appended to the data-series in the specified indexes
    /// </summary>
    public override void OnAppend(ISciList<decimal> xValues, ISciList<sbyte> yValues, int appendedCount, bool acceptsUnsortedData)
    {
        var safeXValues = xValues;
        var safeYValues = yValues;
        var safeAppendedCount = appendedCount;

        var count = safeXValues.Count;
        var startIndex = count - safeAppendedCount;

        // Is the data still sorted ascending?
        if (this.DataIsSortedAscending)
        {
            bool isSortedAscending = safeAppendedCount == 1 || safeXValues.IsSortedAscending(startIndex, safeAppendedCount);
            this.DataIsSortedAscending = isSortedAscending
                                         && (count <= 1 || startIndex <= 0 || safeXValues[startIndex] >= safeXValues[startIndex - 1]);
        }

        // Is the data evenly spaced?
        double dataSpacing = 1;
        // The tolerance scales with the cached spacing: with _dataSpacing 0.5 the margin is
        // 0.0000625, so gaps from 0.4999375 to 0.5000625 count as equal.
        double dataSpacingErrorMargin = _dataSpacing * DataSpacingPrecisionError;
        // A single appended point has no internal gap to check; its spacing is judged only against
        // the previous point below.
        bool success = safeAppendedCount == 1 || safeXValues.IsEvenlySpaced(startIndex, safeAppendedCount, dataSpacingErrorMargin, out dataSpacing);
        // A single earlier point gives no spacing yet, so an even block sets it.
        if (startIndex == 1 && safeAppendedCount >= 2 && success)
            _dataSpacing = dataSpacing;
        if (safeAppendedCount > 1)
        {
            // For multi-point appends, the spacing measured inside the new block also counts
            // toward the smallest gap.
            MinXSpacing = dataSpacing < MinXSpacing ? dataSpacing : MinXSpacing;
        }

        if (!success)
        {
            this.DataIsEvenlySpaced = false;
        }

        // Check the difference between the data spacing of the appended values and the current overall data spacing i.e.
        // What happens if we have data = [1,2,3,4,5,8,9,10,11] being appended to? The spacing of each append operation 
        // will be 1.0 however the total spacing will vary and be uneven
        if (count > safeAppendedCount && safeAppendedCount >= 2 && Math.Abs(_dataSpacing - dataSpacing) > dataSpacingErrorMargin)
        {
            this.DataIsEvenlySpaced = false;
        }

        if (startIndex > 0)
        {
            // Get the X-value immediately before the appended values
            double deltaX = GetXValue(safeXValues[startIndex - 1]);
            // deltaX is the gap that joins the old tail to the first appended value. With X = [1,
            // 2, 3] and 4 appended, it is 1 and must match _dataSpacing for the data to stay
            // evenly spaced.
            deltaX = GetXValue(safeXValues[startIndex]) - deltaX;

            // With two points or fewer there is no established spacing to compare against, so only
            // a duplicate X breaks even spacing.
            if (safeXValues.Count <= 2)
            {
                // With only 2 points data is evenly spaced, unless both points share the same X-value
                if (deltaX == 0)
                {
                    this.DataIsEvenlySpaced = false;
                }
            }
            else if (Math.Abs(deltaX - _dataSpacing) > dataSpacingErrorMargin)
            {
                this.DataIsEvenlySpaced = false;
            }

            // Assign the _dataSpacing. This is the spacing of the new data, compared against the current data. If we can't make
            // guarantees that data is evenly spaced, we assign the current _dataSpacing to make sure it doesn't change
            _dataSpacing = this.DataIsEvenlySpaced ? deltaX : _dataSpacing;

            // Min XSpacing is the minimum gap between adjacent X-Values within the data-series. Used in column-charts etc
            // to determine the best column width
            MinXSpacing = deltaX < MinXSpacing && deltaX != 0 ? deltaX : MinXSpacing;
        }

        // When the whole series was just appended, the block's own spacing becomes the cached
        // spacing, if it is even.
        if (startIndex == 0)
        {
            _dataSpacing = this.DataIsEvenlySpaced ? dataSpacing : _dataSpacing;
        }

        // The NaN and boundary flags are updated before the sort check, so the flags stay current
        // even when the exception below is thrown.
        UpdateDataPropertiesAppend(safeYValues, startIndex, safeAppendedCount);

        // The check comes last, after all state is updated, so the calculator already describes
        // the appended data when the call fails.
        if (!acceptsUnsortedData && !this.DataIsSortedAscending)
        {
            throw new InvalidOperationException("Appending unsorted data when data is currently sorted and AcceptsUnsortedData is false");
        }
    }


    /// <summary>
    /// Updates the <see cref="BaseDataDistributionCalculator{TX,TY}"/> when new data is inserted to the data-series in the specified indexes
    /// </summary>
    public override void OnInsert(ISciList<decimal> xValues, ISciList<sbyte> yValues, int indexWhereInserted, int insertedCount, bool acceptsUnsortedData)
    {
        var safeXValues = xValues;
        var safeYValues = yValues;
        var safeIndexWhereInserted = indexWhereInserted;
        var safeInsertedCount = insertedCount;

        // Is the data still sorted ascending?
        var lastIndex = safeIndexWhereInserted + safeInsertedCount - 1;
        if (this.DataIsSortedAscending)
        {
            bool isSortedAscending = true;
            if (safeInsertedCount != 1)
            {
                isSortedAscending = safeXValues.IsSortedAscending(safeIndexWhereInserted, safeInsertedCount);
            }

            // An inserted block keeps the series sorted only if it is sorted itself and fits
            // between both neighbours; the right-hand check is skipped when the block ends the
            // series.
            this.DataIsSortedAscending = isSortedAscending
                                         && (safeIndexWhereInserted == 0 || safeXValues[safeIndexWhereInserted] >= safeXValues[safeIndexWhereInserted - 1])
                                         && (lastIndex >= safeXValues.Count - 1 || safeXValues[lastIndex] <= safeXValues[lastIndex + 1]);
        }

        double dataSpacing = 1;
        double dataSpacingErrorMargin = _dataSpacing * DataSpacingPrecisionError;
        bool success = safeInsertedCount == 1 || safeXValues.IsEvenlySpaced(safeIndexWhereInserted, safeInsertedCount, dataSpacingErrorMargin, out dataSpacing);

        if (safeInsertedCount > 1)
        {
            MinXSpacing = dataSpacing < MinXSpacing ? dataSpacing : MinXSpacing;
        }

        if (!success)
        {
            this.DataIsEvenlySpaced = false;
        }

        if (safeXValues.Count > safeInsertedCount && safeInsertedCount >= 2 && Math.Abs(_dataSpacing - dataSpacing) > dataSpacingErrorMargin)
        {
            this.DataIsEvenlySpaced = false;
        }

        if (safeIndexWhereInserted > 0)
        {
            // Get the X-value immediately before where inserted
            double deltaX = GetXValue(safeXValues[safeIndexWhereInserted - 1]);
            deltaX = GetXValue(safeXValues[safeIndexWhereInserted]) - deltaX;

            if (safeXValues.Count <= 2)
            {
                // With only 2 points data is evenly spaced, unless both points share the same X-value
                if (deltaX == 0)
                {
                    this.DataIsEvenlySpaced = false;
                }
            }
            else if (Math.Abs(deltaX - _dataSpacing) > dataSpacingErrorMargin)
            {
                this.DataIsEvenlySpaced = false;
            }

            // Assign the _dataSpacing. This is the spacing of the new data, compared against the current data. If we can't make
            // guarantees that data is evenly spaced, we assign the current _dataSpacing to make sure it doesn't change
            _dataSpacing = this.DataIsEvenlySpaced ? deltaX : _dataSpacing;

            // Min XSpacing is the minimum gap between adjacent X-Values within the data-series. Used in column-charts etc
            // to determine the best column width
            MinXSpacing = deltaX < MinXSpacing && deltaX != 0 ? deltaX : MinXSpacing;
        }

        // Insertion in the middle creates a second seam, after the block, that is checked the same
        // way as the one before it.
        if (lastIndex < safeXValues.Count - 1)
        {
            // Get the X-value immediately after where inserted
            double deltaX = GetXValue(safeXValues[lastIndex]);
            deltaX = GetXValue(safeXValues[lastIndex + 1]) - deltaX;

            if (safeXValues.Count <= 2)
            {
                // With only 2 points data is evenly spaced, unless both points share the same X-value
                if (deltaX == 0)
                {
                    this.DataIsEvenlySpaced = false;
                }
            }
            else if (Math.Abs(deltaX - _dataSpacing) > dataSpacingErrorMargin)
            {
                this.DataIsEvenlySpaced = false;
            }

            // Assign the _dataSpacing. This is the spacing of the new data, compared against the current data. If we can't make
            // guarantees that data is evenly spaced, we assign the current _dataSpacing to make sure it doesn't change
            _dataSpacing = this.DataIsEvenlySpaced ? deltaX : _dataSpacing;

            // Min XSpacing is the minimum gap between adjacent X-Values within the data-series. Used in column-charts etc
            // to determine the best column width
            MinXSpacing = deltaX < MinXSpacing && deltaX != 0 ? deltaX : MinXSpacing;
        }

        // The block's own spacing is cached only when the insert covers the whole series, so no
        // old data bounds it on either side.
        if (safeIndexWhereInserted == 0 && lastIndex >= safeXValues.Count - 1)
        {
            _dataSpacing = this.DataIsEvenlySpaced ? dataSpacing : _dataSpacing;
        }

        UpdateDataPropertiesAppend(safeYValues, safeIndexWhereInserted, safeInsertedCount);

        if (!acceptsUnsortedData && !this.DataIsSortedAscending)
        {
            throw new InvalidOperationException("Inserting data when data is currently sorted and AcceptsUnsortedData is False, Sorted order will be broken");
        }
    }


    /// <summary>
    /// Updates the <see cref="BaseDataDistributionCalculator{TX,TY}"/> when data is updated in the YValues collection at the specified index and count
    /// </summary>
    public override void OnUpdate(ISciList<sbyte> yValues, int indexWhereUpdated, int updatedCount, bool acceptsUnsortedData)
    {
        // An update changes Y values only, so the X sorting and spacing state is left as it is.
        this.UpdateDataPropertiesUpdate(yValues, indexWhereUpdated, updatedCount);
    }


    /// <summary>
    /// Updates the <see cref="BaseDataDistributionCalculator{TX,TY}"/> when data is removed from the data-series
    /// </summary>
    public override void OnRemove(ISciList<decimal> xValues, ISciList<sbyte> yValues, bool acceptsUnsortedData)
    {
        var safeXValues = xValues;
        var safeYValues = yValues;

        double deltaX;
        double errorMargin = _dataSpacing * DataSpacingPrecisionError;
        // Removal can split or join gaps anywhere, so even spacing is re-tested over the whole
        // series rather than near the removed range.
        this.DataIsEvenlySpaced = safeXValues.IsEvenlySpaced(0, safeXValues.Count, errorMargin, out deltaX);
        RecomputeSortedAscending(safeXValues);

        // MinXSpacing is recomputed from the remaining series instead of kept, because the removed
        // points may have held the smallest gap.
        MinXSpacing = deltaX;
        _dataSpacing = this.DataIsEvenlySpaced && safeXValues.Count > 1 ? deltaX : _dataSpacing;

        // Flags that were set may no longer hold once values are removed, so they are re-evaluated over the whole series
        if (DataContainsNaN && DataContainsBoundaryValues)
        {
            var result = ValueScanner.ScanFlags<sbyte>(safeYValues.ItemsArray, 0, safeYValues.Count);
            DataContainsNaN = result.ContainsNaN;
            DataContainsBoundaryValues = result.ContainsBoundaryValues;
        }
        else if (DataContainsNaN)
        {
            DataContainsNaN = safeYValues.ContainsNaN(0, safeYValues.Count);
        }
        else if (DataContainsBoundaryValues)
        {
            DataContainsBoundaryValues = safeYValues.ContainsBoundaryValues(0, safeYValues.Count);
        }

        // Removal re-tests sort order, so this throws only if the data is still unsorted.
        if (!acceptsUnsortedData && !this.DataIsSortedAscending)
        {
            throw new InvalidOperationException("Unable to OnRemove when data is currently sorted and AcceptsUnsortedData is False, Sorted order will be broken");
        }
    }


    /// <summary>
    /// Clears the calculator to a default state
    /// </summary>
    public override void Clear()
    {
        base.Clear();
        // The spacing values go back to the constructor's start values. The sorted and evenly
        // spaced flags are left to base.Clear.
        MinXSpacing = double.MaxValue;
        _dataSpacing = 1;
    }

    #endregion

    /// <summary>
    /// Updates the NaN and boundary-value flags for values that were appended or inserted
    /// </summary>
    private void UpdateDataPropertiesAppend(ISciList<sbyte> yValues, int startIndex, int count)
    {
        // With custom NaN values, set flags may stop holding as well as start, so the update path
        // re-scans in place of the cheaper append path.
        if (_isCustomNaN)
        {
            UpdateDataPropertiesUpdate(yValues, startIndex, count);
            return;
        }

        // When neither flag is set, one scan of the new range fills both flags.
        if (!DataContainsNaN && !DataContainsBoundaryValues)
        {
            var result = ValueScanner.ScanFlags<sbyte>(yValues.ItemsArray, startIndex, count);
            DataContainsNaN = result.ContainsNaN;
            DataContainsBoundaryValues = result.ContainsBoundaryValues;
            return;
        }

        // A flag that is already true stays true on append, because existing values are not
        // removed; only false flags scan the new range.
        if (!DataContainsNaN)
        {
            DataContainsNaN = yValues.ContainsNaN(startIndex, count);
        }

        if (!DataContainsBoundaryValues)
        {
            DataContainsBoundaryValues = yValues.ContainsBoundaryValues(startIndex, count);
        }
    }

    /// <summary>
    /// Updates the NaN and boundary-value flags for values that were updated. Flags that were set are re-evaluated over the whole series
    /// </summary>
    private void UpdateDataPropertiesUpdate(ISciList<sbyte> yValues, int startIndex, int count)
    {
        // When both flags are set, the overwritten values may have been the only NaN or boundary
        // values, so the whole series is rescanned.
        if (DataContainsNaN && DataContainsBoundaryValues)
        {
            var result = ValueScanner.ScanFlags<sbyte>(yValues.ItemsArray, 0, yValues.Count);
            DataContainsNaN = result.ContainsNaN;
            DataContainsBoundaryValues = result.ContainsBoundaryValues;
            return;
        }

        if (!DataContainsNaN && !DataContainsBoundaryValues)
        {
            var result = ValueScanner.ScanFlags<sbyte>(yValues.ItemsArray, startIndex, count);
            DataContainsNaN = result.ContainsNaN;
            DataContainsBoundaryValues = result.ContainsBoundaryValues;
            return;
        }

        // A true flag is re-tested over the whole series since it may have been cleared; a false
        // flag only needs the updated range.
        DataContainsNaN = DataContainsNaN
            ? yValues.ContainsNaN(0, yValues.Count)
            : yValues.ContainsNaN(startIndex, count);

        DataContainsBoundaryValues = DataContainsBoundaryValues
            ? yValues.ContainsBoundaryValues(0, yValues.Count)
            : yValues.ContainsBoundaryValues(startIndex, count);
    }
    
    private static double GetXValue(decimal value)
    {
        // Decimal to double can lose precision for large or finely divided X values, which the
        // spacing tolerance partly absorbs.
        return (double) value;
    }
}
