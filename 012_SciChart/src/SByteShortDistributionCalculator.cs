using System;

using SciChart.Charting.Model.DataSeries;
using SciChart.Data.Model;

/// <summary>
/// Provides an automatic sorted / evenly spaced and Min X-Spacing calculation for data with <see cref="sbyte"/> X-Values and <see cref="short"/> Y-Values
/// </summary>
internal sealed class SByteShortDistributionCalculator : BaseDataDistributionCalculator<sbyte, Int16>
{
    /// <summary>
    /// This is a relative tolerance factor that is multiplied by the step size before use.
    /// </summary>
    private const double Epsilon = 0.000125;
    private bool _isXAxisScaleAxis;

    // This value is the first XSpacing value encountered in the data (the initial value)
    // as subsequent appends are checked, this value is updated.
    private double _stepSize = 1.0;

    public SByteShortDistributionCalculator(bool isXAxisScaleAxis)
    {
        SortedAscending = true;
        EvenlySpaced = true;
        // MaxValue makes the first measured positive spacing always replace it.
        this.MinXSpacing = Double.MaxValue;

        this._isXAxisScaleAxis = isXAxisScaleAxis;
    }

    /// <summary>
    /// Gets or sets a value indicating whether data is sorted 
    /// </summary>
    public bool SortedAscending { get { return this.DataIsSortedAscending; } set { this.DataIsSortedAscending = value; } }

    /// <summary>
    /// Gets or sets a value indicating whether data is evenly spaced
    /// </summary>
    public bool EvenlySpaced { get { return this.DataIsEvenlySpaced; } set { this.DataIsEvenlySpaced = value; } }

    /// <summary>
    /// This exposes the current step for even-spacing checks. It only reflects real data once at
    /// least one gap has been seen.
    /// </summary>
    internal double XSpacingStep
    {
        get { return _stepSize; }
    }

    /// <summary>
    /// Called when data is appended
    /// </summary>
    /// <param name="xValues">The X-Values</param>
    /// <param name="yValues">The Y-Values</param>
    /// <param name="appendedCount">The count of newly appended data</param>
    /// <param name="acceptsUnsortedData">When true, data could be appended in any order.</param>
    public override void OnAppend(ISciList<sbyte> xValues, ISciList<Int16> yValues, int appendedCount, bool acceptsUnsortedData)
    {
        var xValuesList = (ISciList<sbyte>)xValues;
        var yValuesList = (ISciList<Int16>)yValues;
        var appendedCountInternal = (int)appendedCount;

        this.OnAppend(xValuesList, yValuesList, appendedCountInternal);

        if (!acceptsUnsortedData && !this.DataIsSortedAscending)
        {
            // The flags are updated before this throw, so after the exception the calculator
            // already reports the data as unsorted.
            throw new InvalidOperationException(StringResources.GetString(206270));
        }
    }

    private void OnAppend(ISciList<sbyte> xValuesList, ISciList<short> yValuesList, int appendedCountInternal)
    {
        var lastIsSortedIndex = xValuesList.Count;
        var startIndex = lastIsSortedIndex - appendedCountInternal;

        // check appended data for sortedness and evenly spacedness
        var index = startIndex;

        if (this.SortedAscending)
        {
            // If we're appending a value which is less than the last value, IsSortedAscending is false
            var appendedSortedAscending = appendedCountInternal == 1 || xValuesList.IsSortedAscending(index, appendedCountInternal);
            // This compares the first appended X with the last existing X. The appended block can
            // be sorted internally and still start below the data already there.
            var appendedValueSortedRightOrder = lastIsSortedIndex <= 1 || index <= 0 || !(xValuesList[index] < xValuesList[index - 1]);

            this.SortedAscending = appendedSortedAscending & appendedValueSortedRightOrder;
        }

        double appendedSpacing = 1d;
        // The tolerance scales with the current step, so spacing checks are relative. For example,
        // a step of 2 gives a tolerance of 2 * 0.000125 = 0.00025, and a step of 1 gives 0.000125.
        var epsilon = this._stepSize * Epsilon;
        var isEvenlySpaced = appendedCountInternal == 1 || xValuesList.IsEvenlySpaced(index, appendedCountInternal, epsilon, out appendedSpacing);

        // Track MIN XSpacing
        if (appendedCountInternal > 1)
        {
            this.MinXSpacing = appendedSpacing < this.MinXSpacing ? appendedSpacing : this.MinXSpacing;
        }

        // Lost the evenly spaced state on this stop
        if (!isEvenlySpaced)
        {
            this.EvenlySpaced = false;
        }

        // A single earlier point gives no spacing yet, so an even block sets it.
        if (index == 1 && appendedCountInternal >= 2 && isEvenlySpaced)
        {
            this._stepSize = appendedSpacing;
        }

        // Check appended spacing with existing spacing, minimum 2 data-points, so there is a spacing to check here
        if (lastIsSortedIndex > appendedCountInternal && appendedCountInternal >= 2 && Math.Abs(this._stepSize - appendedSpacing) > epsilon)
        {
            this.EvenlySpaced = false;
        }

        if (index > 0)
        {
            // Check across appended boundaries
            var previous = ToDouble(xValuesList[index - 1]);
            var difference = ToDouble(xValuesList[index]) - previous;

            // With only two points there is no earlier step to compare against. In that case only
            // a zero gap (a duplicate X) breaks even spacing.
            if (xValuesList.Count > 2)
            {
                if (Math.Abs(difference - this._stepSize) > epsilon)
                {
                    this.EvenlySpaced = false;
                }
            }
            else
            {
                // A zero gap means two points share one X, and that can never be evenly spaced.
                if (difference == 0.0)
                {
                    this.EvenlySpaced = false;
                }
            }

            // While the data is still evenly spaced, the step follows the gap across the append
            // boundary. Later appends are then compared against the latest gap. Once spacing is
            // lost, the last good step is kept.
            this._stepSize = this.EvenlySpaced ? difference : this._stepSize;
            // Zero gaps from duplicate X values are excluded, so MinXSpacing stays a positive
            // spacing.
            this.MinXSpacing = difference < this.MinXSpacing && difference != 0 ? difference : this.MinXSpacing;
        }

        // When the whole data was appended at once, the step size is the spacing of the appended data
        if (index == 0)
        {
            this._stepSize = this.EvenlySpaced ? appendedSpacing : this._stepSize;
        }

        // Check the appended data for NaN and Boundary Y values. This will inform charts whether to render this series via path when not
        // data is not evenly-spaced
        StoreYValuesFlags(yValuesList, index, appendedCountInternal);
    }

    /// <summary>
    /// Called when data is inserted
    /// </summary>
    /// <param name="xValues">The X-Values</param>
    /// <param name="yValues">The Y-Values</param>
    /// <param name="indexWhereInserted">The index of the collection where the data was inserted</param>
    /// <param name="insertedCount">The count of inserted data</param>
    /// <param name="acceptsUnsortedData">When true, data could be inserted in any order.</param>
    public override void OnInsert(ISciList<sbyte> xValues, ISciList<Int16> yValues, int indexWhereInserted, int insertedCount, bool acceptsUnsortedData)
    {
        var xValuesList = (ISciList<sbyte>)xValues;
        var yValuesList = (ISciList<Int16>)yValues;
        var indexWhereInsertedInternal = (int)indexWhereInserted;
        var insertedCountInternal = (int)insertedCount;
       
        this.OnInsert(xValuesList, yValuesList, indexWhereInsertedInternal, insertedCountInternal);

        if (!acceptsUnsortedData && !this.SortedAscending)
        {
            throw new InvalidOperationException(StringResources.GetString(207776));
        }
    }

    private void OnInsert(ISciList<sbyte> xValuesList, ISciList<short> yValuesList, int indexWhereInserted, int insertedCount)
    {
        var lastInsertedIndex = indexWhereInserted + insertedCount - 1;

        // check inserted data for sortedness
        if (this.SortedAscending)
        {
            // Check whether the newly inserted data is sorted ascending
            var insertedSortedAscending = insertedCount == 1 || xValuesList.IsSortedAscending(indexWhereInserted, insertedCount);

            if (insertedSortedAscending && (indexWhereInserted == 0 || xValuesList[indexWhereInserted] >= xValuesList[indexWhereInserted - 1]))
            {
                // A block inserted before existing data must also not exceed its right-hand
                // neighbour. When the block ends at the last index, only the left side was
                // relevant.
                this.SortedAscending = !(lastInsertedIndex < xValuesList.Count - 1) ||
                                       xValuesList[lastInsertedIndex] <= xValuesList[lastInsertedIndex + 1];
            }
            else
            {
                this.SortedAscending = false;
            }
        }

        double xSpacing = 1d;

        // Check if data evenly spaced within the range of inserted items
        var epsilon = this._stepSize * Epsilon;
        var isEvenlySpaced = insertedCount == 1 || xValuesList.IsEvenlySpaced(indexWhereInserted, insertedCount, epsilon, out xSpacing);

        // Track MIN XSpacing
        if (insertedCount > 1)
        {
            this.MinXSpacing = xSpacing < this.MinXSpacing ? xSpacing : this.MinXSpacing;
        }

        // Lost the evenly spaced state on this stop
        if (!isEvenlySpaced)
        {
            this.EvenlySpaced = false;
        }

        // Check inserted data against existing spacing
        if (xValuesList.Count > insertedCount && insertedCount >= 2 && Math.Abs(this._stepSize - xSpacing) > epsilon)
        {
            this.EvenlySpaced = false;
        }

        // Check data at the INSERTION POINT to see if it is evenly spaced at boundaries.
        // We need to check data BEFORE and AFTER the insertion point, to see if the new inserted value
        // is evenly spaced with its left/right neighbours
        if (indexWhereInserted > 0)
        {
            // Check across inserted boundaries
            var previous = ToDouble(xValuesList[indexWhereInserted - 1]);
            var difference = ToDouble(xValuesList[indexWhereInserted]) - previous;

            if (xValuesList.Count > 2)
            {
                if (Math.Abs(difference - this._stepSize) > epsilon)
                {
                    this.EvenlySpaced = false;
                }
            }
            else
            {
                if (difference == 0.0)
                {
                    this.EvenlySpaced = false;
                }
            }

            this._stepSize = this.EvenlySpaced ? difference : this._stepSize;
            this.MinXSpacing = difference < this.MinXSpacing && difference != 0 ? difference : this.MinXSpacing;
        }

        // This is the right-hand boundary of the insertion. It is checked the same way as the left
        // one, so a value inserted mid-series must match the step on both sides.
        if (lastInsertedIndex < xValuesList.Count - 1)
        {
            // Check across inserted boundaries
            var afterValue = ToDouble(xValuesList[lastInsertedIndex]);
            var difference = ToDouble(xValuesList[lastInsertedIndex + 1]) - afterValue;

            if (xValuesList.Count > 2)
            {
                if (Math.Abs(difference - this._stepSize) > epsilon)
                {
                    this.EvenlySpaced = false;
                }
            }
            else
            {
                if (difference == 0.0)
                {
                    this.EvenlySpaced = false;
                }
            }

            // After both boundaries are checked, the step is taken from the right-hand gap while
            // the data stays evenly spaced.
            this._stepSize = this.EvenlySpaced ? difference : this._stepSize;
            this.MinXSpacing = difference < this.MinXSpacing && difference != 0 ? difference : this.MinXSpacing;
        }

        // When the inserted data is the whole data, the step size is the spacing of the inserted data
        if (indexWhereInserted == 0 && lastInsertedIndex >= xValuesList.Count - 1)
        {
            this._stepSize = this.EvenlySpaced ? xSpacing : this._stepSize;
        }

        StoreYValuesFlags(yValuesList, indexWhereInserted, insertedCount);
    }

    private void StoreYValuesFlags(ISciList<Int16> yValuesList, int indexWhereInserted, int appendedOrInsertedCount)
    {
        if (this._isXAxisScaleAxis)
        {
            // On a scale X axis the Y flags go through the update path. That path rescans the
            // whole list when both flags are already set.
            this.OnUpdate(yValuesList, indexWhereInserted, appendedOrInsertedCount);
            return;
        }

        // When neither flag is set yet, a single scan of the new range gives both flags at once.
        if (!this.DataContainsNaN && !this.DataContainsBoundaryValues)
        {
            var result = ValueScanner.ScanFlags<short>(yValuesList.ItemsArray, indexWhereInserted, appendedOrInsertedCount);
            this.DataContainsNaN = result.ContainsNaN;
            this.DataContainsBoundaryValues = result.ContainsBoundaryValues;
            return;
        }

        // A flag that is already true stays true, because adding data cannot remove an existing
        // NaN or boundary value. Only the flags still false need scanning over the new range.
        if (!this.DataContainsNaN)
        {
            this.DataContainsNaN = yValuesList.ContainsNaN(indexWhereInserted, appendedOrInsertedCount);
        }

        if (!this.DataContainsBoundaryValues)
        {
            this.DataContainsBoundaryValues = yValuesList.ContainsBoundaryValues(indexWhereInserted, appendedOrInsertedCount);
        }
    }

    /// <summary>
    /// Called when data is updated
    /// </summary>
    /// <param name="yValues">The Y-Values</param>
    /// <param name="indexWhereUpdated">The index of the collection where the data was updated</param>
    /// <param name="updatedCount">The count of updated data</param>
    /// <param name="acceptsUnsortedData">When true, data could be inserted in any order.</param>
    public override void OnUpdate(ISciList<Int16> yValues, int indexWhereUpdated, int updatedCount, bool acceptsUnsortedData)
    {
        var yValuesList = (ISciList<Int16>)yValues;
        var indexWhereUpdatedInternal = (int)indexWhereUpdated;
        var updatedCountInternal = (int)updatedCount;

        this.OnUpdate(yValuesList, indexWhereUpdatedInternal, updatedCountInternal);
    }

    private void OnUpdate(ISciList<short> yValuesList, int indexWhereUpdated, int updatedCount)
    {
        // With both flags set, the update may have cleared either one, so the whole list is
        // rescanned.
        if (this.DataContainsNaN && this.DataContainsBoundaryValues)
        {
            var result = ValueScanner.ScanFlags<short>(yValuesList.ItemsArray, 0, yValuesList.Count);
            this.DataContainsNaN = result.ContainsNaN;
            this.DataContainsBoundaryValues = result.ContainsBoundaryValues;
            return;
        }

        if (!this.DataContainsNaN && !this.DataContainsBoundaryValues)
        {
            var scanningResult = ValueScanner.ScanFlags<short>(yValuesList.ItemsArray, indexWhereUpdated, updatedCount);
            this.DataContainsNaN = scanningResult.ContainsNaN;
            this.DataContainsBoundaryValues = scanningResult.ContainsBoundaryValues;
            return;
        }

        // A flag which is already set may have been cleared by the update, so the whole data is rescanned
        if (this.DataContainsNaN)
        {
            this.DataContainsNaN = yValuesList.ContainsNaN(0, yValuesList.Count);
        }
        else
        {
            this.DataContainsNaN = yValuesList.ContainsNaN(indexWhereUpdated, updatedCount);
        }

        if (this.DataContainsBoundaryValues)
        {
            this.DataContainsBoundaryValues = yValuesList.ContainsBoundaryValues(0, yValuesList.Count);
        }
        else
        {
            this.DataContainsBoundaryValues = yValuesList.ContainsBoundaryValues(indexWhereUpdated, updatedCount);
        }
    }

    /// <summary>
    /// Called when data is removed
    /// </summary>
    /// <param name="xValues">The X-Values</param>
    /// <param name="yValues">The Y-Values</param>
    /// <param name="acceptsUnsortedData">When true, data could be removed in any order.</param>
    public override void OnRemove(ISciList<sbyte> xValues, ISciList<Int16> yValues, bool acceptsUnsortedData)
    {
        var xValuesList = (ISciList<sbyte>)xValues;
        var yValuesList = (ISciList<Int16>)yValues;

        this.OnRemove(xValuesList, yValuesList);

        if (!acceptsUnsortedData && !this.SortedAscending)
        {
            throw new InvalidOperationException(StringResources.GetString(207242));
        }
    }

    private void OnRemove(ISciList<sbyte> xValuesList, ISciList<Int16> yValuesList)
    {
        double xSpacing;
        var epsilon = this._stepSize * Epsilon;

        // A removal can change the spacing anywhere, so the whole list is rechecked rather than
        // just the boundary.
        this.DataIsEvenlySpaced = xValuesList.IsEvenlySpaced(0, xValuesList.Count, epsilon, out xSpacing);
        this._stepSize = this.DataIsEvenlySpaced ? xSpacing : this._stepSize;
        RecomputeSortedAscending(xValuesList);
        
        // MinXSpacing is replaced by the spacing measured over the remaining data, not merged with
        // the previous minimum.
        this.MinXSpacing = xSpacing;

        if (this.DataContainsNaN && this.DataContainsBoundaryValues)
        {
            var result = ValueScanner.ScanFlags<short>(yValuesList.ItemsArray, 0, yValuesList.Count);
            this.DataContainsNaN = result.ContainsNaN;
            this.DataContainsBoundaryValues = result.ContainsBoundaryValues;
            return;
        }

        if (this.DataContainsNaN)
        {
            this.DataContainsNaN = yValuesList.ContainsNaN(0, yValuesList.Count);
            return;
        }

        if (!this.DataContainsBoundaryValues)
        {
            return;
        }

        this.DataContainsBoundaryValues = yValuesList.ContainsBoundaryValues(0, yValuesList.Count);
    }

    /// <summary>
    /// Called to clear any distributionInfo calculated / data 
    /// </summary>
    public override void Clear()
    {
        base.Clear();
        // The step goes back to 1 and the minimum back to MaxValue, the same starting state as the
        // constructor.
        this._stepSize = 1;
        this.MinXSpacing = Double.MaxValue;
    }

    private static double ToDouble(sbyte value)
    {
        // The widening is exact, since every sbyte fits in a double.
        return value;
    }
}
