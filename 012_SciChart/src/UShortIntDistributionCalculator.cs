using System;
using SciChart.Charting.Model.DataSeries;
using SciChart.Core;
using SciChart.Data.Model;

/// <summary>
/// This class provides methods for calculation of metadata on the userside.
/// E.g. it calculates amount of boundary, NaN-values, checks order of data and evenly spaced data.
/// </summary>
internal sealed class UShortIntDistributionCalculator : BaseDataDistributionCalculator<ushort, int>
{
    /// <summary>
    /// Epsilon that specifies accuracy of calculations.
    /// </summary>
    private const double EpsilonRatio = 0.000125;

    /// <summary>
    /// Whether to calculate BoundingBox or not.
    /// </summary>
    private bool _calculateBoundingBox;

    /// <summary>
    /// This default applies until data provides a real spacing. It also sets the tolerance for the
    /// first evenly-spaced check.
    /// </summary>
    private double _spacingXValue = 1d;

    /// <summary>
    /// Initializes a new instance of the <see cref="UShortIntDistributionCalculator"/> class.
    /// </summary>
    /// <param name="calculateBoundingBox">Specifies whether to calculate bounding box or not.</param>
    public UShortIntDistributionCalculator(bool calculateBoundingBox)
    {
        // An empty series counts as sorted and evenly spaced. Later operations can only clear
        // these flags.
        IsXSortedAscending = true;
        IsXEvenlySpaced = true;
        // MaxValue is a sentinel, so any real gap that is found replaces it.
        MinXSpacing = double.MaxValue;
        _calculateBoundingBox = calculateBoundingBox;
    }
    /// <summary>
    /// Indicates whether data is sorted ascending or not.
    /// </summary>
    public bool IsXSortedAscending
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
    /// <summary>
    /// Indicates whether data is evenly spaced or not.
    /// </summary>
    public bool IsXEvenlySpaced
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
    /// <summary>
    /// Delta X value between current and previous point in data serie.
    /// This value makes sense only for evenly spaced data.
    /// </summary>
    internal double XSpacing
    {
        get
        {
            return _spacingXValue;
        }
    }

    /// <summary>
    /// Called when data was appended to the end.
    /// </summary>
    /// <param name="xValues">New x-values.</param>
    /// <param name="yValues">New y-values.</param>
    /// <param name="appendedCount">The count of appended items.</param>
    /// <param name="acceptsUnsortedData">Specifies whether the data need to be sorted or not.</param>
    public override void OnAppend(ISciList<ushort> xValues, ISciList<int> yValues, int appendedCount, bool acceptsUnsortedData)
    {
        // The flags are updated before the sort check. If the call throws, IsXSortedAscending has
        // already been left false.
        this.UpdateProperties(xValues, yValues, appendedCount);
        if (!acceptsUnsortedData)
        {
            if (!this.DataIsSortedAscending)
            {
                throw new InvalidOperationException(StringResources.GetString(185194));
            }
        }
    }

    /// <summary>
    /// Called when data was inserted.
    /// Method must consider <paramref name="acceptsUnsortedData"/> parameter and throw <see cref="InvalidOperationException"/> if data order is incorrect and data doesn't accept unsorted data.
    /// </summary>
    /// <param name="xValues">Inserted x-values.</param>
    /// <param name="yValues">Inserted y-values.</param>
    /// <param name="indexWhereInserted">
    /// Index in the serie, where values have been inserted.
    /// </param>
    /// <param name="insertedCount">The count of inserted items.</param>
    /// <param name="acceptsUnsortedData">Specifies whether the data need to be sorted or not.</param>
    public override void OnInsert(ISciList<ushort> xValues, ISciList<int> yValues, int indexWhereInserted, int insertedCount, bool acceptsUnsortedData)
    {
        this.UpdateProperties(xValues, yValues, indexWhereInserted, insertedCount);
        if (!acceptsUnsortedData)
        {
            if (!this.IsXSortedAscending)
            {
                throw new InvalidOperationException(StringResources.GetString(184668));
            }
        }
    }
    /// <summary>
    /// Called when data was updated.
    /// </summary>
    /// <param name="yValues">y-values.</param>
    /// <param name="indexWhereUpdated">The index where update was started.</param>
    /// <param name="updatedCount">Count of updated items.</param>
    /// <param name="acceptsUnsortedData">Specifies whether the data need to be sorted or not.</param>
    public override void OnUpdate(ISciList<int> yValues, int indexWhereUpdated, int updatedCount, bool acceptsUnsortedData)
    {
        // Only y values change here, so the x order and spacing flags stay as they are.
        this.RecalculateYProperties(yValues, indexWhereUpdated, updatedCount);
    }
    /// <summary>
    /// Called when data was removed.
    /// </summary>
    /// <param name="xValues">The removed x values.</param>
    /// <param name="yValues">The removed y values.</param>
    /// <param name="acceptsUnsortedData">Specifies whether the data need to be sorted or not.</param>
    public override void OnRemove(ISciList<ushort> xValues, ISciList<int> yValues, bool acceptsUnsortedData)
    {
        this.UpdateProperties(xValues, yValues);
        if (!acceptsUnsortedData)
        {
            if (!this.IsXSortedAscending)
            {
                throw new InvalidOperationException(StringResources.GetString(186182));
            }
        }
    }
    /// <summary>
    /// Clears all cached data.
    /// </summary>
    public override void Clear()
    {
        base.Clear();
        // Clearing returns the spacing to its default of 1 and the minimum spacing to its
        // sentinel, so the next data starts fresh.
        this._spacingXValue = 1;
        this.MinXSpacing = double.MaxValue;
    }

    private void UpdateProperties(ISciList<ushort> xValues, ISciList<int> yValues, int appendedCount)
    {
        var count = xValues.Count;
        // The appended items are the last appendedCount entries of xValues. For example, with
        // count 10 and appendedCount 3, they start at index 7.
        int startingIndex = count - appendedCount;
        double minXSpacing;

        if (this.IsXSortedAscending)
        {
            bool appendedAreSorted = appendedCount == 1 ||
                                     xValues.IsSortedAscending(startingIndex, appendedCount);
            // This checks the seam between old and new data. The first appended x must not be less
            // than the last existing x, for example ...5, 7 | 7, 9 passes and ...5, 7 | 6 fails.
            // With no earlier point there is no seam to check.
            bool joinIsSorted = count <= 1 || startingIndex <= 0 ||
                                !(xValues[startingIndex] < xValues[startingIndex - 1]);
            this.IsXSortedAscending = appendedAreSorted & joinIsSorted;
        }

        // The tolerance scales with the current spacing. For example, a spacing of 10 gives 10 *
        // 0.000125 = 0.00125, so gaps of 9.999 or 10.001 do not count as equal.
        double delta = 1, spaceEpsilon = _spacingXValue * EpsilonRatio;

        // A single appended point has no internal spacing, so it counts as even on its own.
        bool dataIsEvenlySpaced = (appendedCount == 1) ||
                                  xValues.IsEvenlySpaced(
                                      startingIndex,
                                      appendedCount,
                                      spaceEpsilon,
                                      out delta);
        // Only a block of two or more points has a delta of its own that can lower the minimum
        // spacing.
        if (appendedCount > 1)
        {
            MinXSpacing = delta < MinXSpacing ? delta : MinXSpacing;
        }
        if (!dataIsEvenlySpaced)
        {
            this.DataIsEvenlySpaced = false;
        }

        // A single earlier point gives no spacing yet, so an even block sets it.
        if (startingIndex == 1 && appendedCount >= 2 && dataIsEvenlySpaced)
        {
            _spacingXValue = delta;
        }

        // The appended block can be evenly spaced on its own and still differ from the existing
        // spacing. For example, an existing spacing of 2 followed by a block spaced by 3 makes the
        // whole series uneven.
        if (xValues.Count > appendedCount && appendedCount >= 2 && Math.Abs(_spacingXValue - delta) > spaceEpsilon)
        {
            this.DataIsEvenlySpaced = false;
        }

        if (startingIndex > 0)
        {
            double previous = ConvertTo<ushort, double>(xValues[startingIndex - 1]);
            minXSpacing = ConvertTo<ushort, double>(xValues[startingIndex]) - previous;

            if (this.DataIsEvenlySpaced)
            {
                // With only two points in total there is no earlier spacing to compare against.
                // Any nonzero gap counts as even, but two equal x values do not.
                if (xValues.Count <= 2)
                {
                    if (minXSpacing == 0)
                        this.DataIsEvenlySpaced = false;
                }
                else
                {
                    double eps = Math.Abs(minXSpacing - _spacingXValue);
                    if (eps > spaceEpsilon)
                    {
                        this.DataIsEvenlySpaced = false;
                    }
                }                            
            }
                
            // The stored spacing follows the seam gap only while the series is still even. Once it
            // is uneven, the last valid spacing is kept.
            _spacingXValue = this.DataIsEvenlySpaced ? minXSpacing : _spacingXValue;

            // Zero gaps from duplicate x values are never taken as the minimum spacing.
            MinXSpacing = (minXSpacing < MinXSpacing && minXSpacing != 0) ? minXSpacing : MinXSpacing;
        }

        if (startingIndex == 0)
        {
            // When the first batch goes into an empty series, the spacing comes from the batch's
            // own delta. If only one point was appended, delta stays at 1.
            _spacingXValue = this.DataIsEvenlySpaced ? delta : _spacingXValue;
        }

        UpdateYProperties(yValues, startingIndex, appendedCount);
    }

    private void UpdateProperties(ISciList<ushort> xValues, ISciList<int> yValues, int indexWhereInserted, int insertedCount)
    {
        // This is the index of the last inserted item. For example, inserting 3 items at index 4
        // gives 6.
        int lastIndex = indexWhereInserted + insertedCount - 1;
        double minXSpacing;

        if (this.IsXSortedAscending)
        {
            bool insertedAreSorted = insertedCount == 1 ||
                                     xValues.IsSortedAscending(indexWhereInserted, insertedCount);
            // An inserted block is sorted only if it is ordered itself and fits between both
            // neighbours. Its first value must be at least the value before it, and its last value
            // at most the value after it.
            this.IsXSortedAscending = insertedAreSorted &&
                                      (indexWhereInserted == 0 || xValues[indexWhereInserted] >= xValues[indexWhereInserted - 1]) &&
                                      (lastIndex >= xValues.Count - 1 || xValues[lastIndex] <= xValues[lastIndex + 1]);
        }

        double delta = 1, spaceEpsilon = _spacingXValue * EpsilonRatio;

        bool dataIsEvenlySpaced = (insertedCount == 1) ||
                                  xValues.IsEvenlySpaced(
                                      indexWhereInserted,
                                      insertedCount,
                                      spaceEpsilon,
                                      out delta);
        if (insertedCount > 1)
        {
            MinXSpacing = delta < MinXSpacing ? delta : MinXSpacing;
        }
        if (!dataIsEvenlySpaced)
        {
            this.IsXEvenlySpaced = false;
        }

        if (xValues.Count > insertedCount && insertedCount >= 2 && Math.Abs(_spacingXValue - delta) > spaceEpsilon)
        {
            this.IsXEvenlySpaced = false;
        }

        // This checks the gap between the point before the block and the first inserted point.
        if (indexWhereInserted > 0)
        {
            double previous = ConvertTo<ushort, double>(xValues[indexWhereInserted - 1]);
            minXSpacing = ConvertTo<ushort, double>(xValues[indexWhereInserted]) - previous;

            if (xValues.Count <= 2)
            {
                if (minXSpacing == 0)
                    this.IsXEvenlySpaced = false;
            }
            else if (Math.Abs(minXSpacing - _spacingXValue) > spaceEpsilon)
            {
                this.IsXEvenlySpaced = false;
            }

            _spacingXValue = this.IsXEvenlySpaced ? minXSpacing : _spacingXValue;
            MinXSpacing = (minXSpacing < MinXSpacing && minXSpacing != 0) ? minXSpacing : MinXSpacing;
        }

        // This checks the gap between the last inserted point and the point after it.
        if (lastIndex < xValues.Count - 1)
        {
            double last = ConvertTo<ushort, double>(xValues[lastIndex]);
            minXSpacing = ConvertTo<ushort, double>(xValues[lastIndex + 1]) - last;

            if (xValues.Count <= 2)
            {
                if (minXSpacing == 0)
                    this.IsXEvenlySpaced = false;
            }
            else if (Math.Abs(minXSpacing - _spacingXValue) > spaceEpsilon)
            {
                this.IsXEvenlySpaced = false;
            }

            _spacingXValue = this.IsXEvenlySpaced ? minXSpacing : _spacingXValue;
            MinXSpacing = (minXSpacing < MinXSpacing && minXSpacing != 0) ? minXSpacing : MinXSpacing;
        }

        // The insert covered the whole series, so there are no neighbours and the block's delta
        // becomes the spacing.
        if (indexWhereInserted == 0 && lastIndex >= xValues.Count - 1)
        {
            _spacingXValue = this.IsXEvenlySpaced ? delta : _spacingXValue;
        }

        UpdateYProperties(yValues, indexWhereInserted, insertedCount);
    }

    private void UpdateYProperties(ISciList<int> yValues, int index, int count)
    {
        if (_calculateBoundingBox)
        {
            RecalculateYProperties(yValues, index, count);
            return;
        }

        // When both flags are still false, one scan of the new range sets both at once.
        if (!this.DataContainsNaN && !this.DataContainsBoundaryValues)
        {
            RangeFlags flags = ValueScanner.ScanFlags<int>(yValues.ItemsArray, index, count);
            this.DataContainsNaN = flags.ContainsNaN;
            this.DataContainsBoundaryValues = flags.ContainsBoundaryValues;
            return;
        }

        if (!this.DataContainsNaN)
        {
            this.DataContainsNaN = yValues.ContainsNaN(index, count);
        }

        if (!this.DataContainsBoundaryValues)
        {
            this.DataContainsBoundaryValues = yValues.ContainsBoundaryValues(index, count);
        }
    }

    private void RecalculateYProperties(ISciList<int> yValues, int index, int count)
    {
        // When both flags are set, an update may have overwritten the only NaN or boundary values,
        // so the whole series is rescanned.
        if (this.DataContainsNaN && this.DataContainsBoundaryValues)
        {
            RangeFlags allFlags = ValueScanner.ScanFlags<int>(yValues.ItemsArray, 0, yValues.Count);
            this.DataContainsNaN = allFlags.ContainsNaN;
            this.DataContainsBoundaryValues = allFlags.ContainsBoundaryValues;
            return;
        }

        if (!this.DataContainsNaN && !this.DataContainsBoundaryValues)
        {
            RangeFlags rangeFlags = ValueScanner.ScanFlags<int>(yValues.ItemsArray, index, count);
            this.DataContainsNaN = rangeFlags.ContainsNaN;
            this.DataContainsBoundaryValues = rangeFlags.ContainsBoundaryValues;
            return;
        }

        // A flag that is already true needs a full rescan to learn whether it still holds. A flag
        // that is false can only be turned on by the updated range.
        this.DataContainsNaN = this.DataContainsNaN
            ? yValues.ContainsNaN(0, yValues.Count)
            : yValues.ContainsNaN(index, count);

        this.DataContainsBoundaryValues = this.DataContainsBoundaryValues
            ? yValues.ContainsBoundaryValues(0, yValues.Count)
            : yValues.ContainsBoundaryValues(index, count);
    }
    
    /// <summary>
    /// After a removal, spacing and minimum spacing are recomputed over the whole remaining series.
    /// </summary>
    private void UpdateProperties(ISciList<ushort> xValues, ISciList<int> yValues)
    {
        double delta;
        var epsilon = _spacingXValue * EpsilonRatio;

        // The tolerance here still uses the spacing from before the removal.
        this.DataIsEvenlySpaced = xValues.IsEvenlySpaced(0, xValues.Count, epsilon, out delta);
        _spacingXValue = this.DataIsEvenlySpaced ? delta : _spacingXValue;
        RecomputeSortedAscending(xValues);
        MinXSpacing = delta;

        if (this.DataContainsNaN && this.DataContainsBoundaryValues)
        {
            RangeFlags flags = ValueScanner.ScanFlags<int>(yValues.ItemsArray, 0, yValues.Count);
            this.DataContainsNaN = flags.ContainsNaN;
            this.DataContainsBoundaryValues = flags.ContainsBoundaryValues;
            return;
        }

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

    private static double ConvertTo<TIn, TOut>(TIn element)
    {
        // Every ushort value converts to a double exactly, so the gap arithmetic is exact.
        return System.Convert.ToDouble(element);
    }
}
