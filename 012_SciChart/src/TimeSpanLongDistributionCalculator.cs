using System;

using SciChart.Data.Model;
using SciChart.Charting.Model.DataSeries;
using SciChart.Charting.Numerics.CoordinateCalculators;

internal sealed class TimeSpanLongDistributionCalculator : BaseDataDistributionCalculator<TimeSpan, long>
{
    /// <summary>
    /// Relative tolerance: it is scaled by the current gap, so with a gap of 10,000,000 ticks the
    /// allowed difference is 1,250 ticks.
    /// </summary>
    private const double m_valuesDifferenceTolerance = 125E-6;
    private bool m_hasFillEmptySpaceOptions;
    //This default value will be set to correct one once the data has been appended/inserted
    private double m_xGap = 1.0;

    /// <summary>
    /// Creates a new instance
    /// </summary>
    /// <param name="hasFillEmptySpaceOptions">True, if distribution calculator is used in the
    /// <see cref="UniformHeatmapDataSeries{TX,TZ}"/> (which has filling empty space options) or false otherwise.</param>
    public TimeSpanLongDistributionCalculator(bool hasFillEmptySpaceOptions)
    {
        SortedAscending = true;
        EvenlySpaced = true;
        // MaxValue lets the first real spacing always replace it; Clear resets it to the same
        // value.
        MinXSpacing = double.MaxValue;

        m_hasFillEmptySpaceOptions = hasFillEmptySpaceOptions;
    }

    /// <summary>
    /// Lets you get or set whether the X data provided is sorted in ascending order.
    /// </summary>
    /// <remarks>
    /// This behaviour will automatically update after you append/insert/remove data
    /// </remarks>
    public bool SortedAscending
    {
        get { return DataIsSortedAscending; }
        set { DataIsSortedAscending = value; }
    }
    
    /// <summary>
    /// Lets you get or set whether the X data provided is evenly spaced, i.e. the size of the gap is constant
    /// </summary>
    /// <remarks>
    /// This behaviour will automatically update after you append/insert/remove data
    /// </remarks>
    public bool EvenlySpaced
    {
        get { return DataIsEvenlySpaced; }
        set { DataIsEvenlySpaced = value; }
    }

    /// <summary>
    /// Returns gap between X values
    /// </summary>
    internal double Spacing
    {
        get { return m_xGap; }
    }

    /// <inheritdoc />
    public override void OnAppend(ISciList<TimeSpan> xValues, ISciList<long> yValues, int appendedCount, bool acceptsUnsortedData)
    {
        OnAppendInternal(xValues, yValues, appendedCount);

        if (!acceptsUnsortedData && !DataIsSortedAscending)
        {
            // The flags are already updated before this throws, so the calculator reflects the
            // unsorted data even though the call fails.
            throw new InvalidOperationException(StringResources.GetString(252054));
        }
    }
    
    private void OnAppendInternal(ISciList<TimeSpan> xValues, ISciList<long> yValues, int appendedCount)
    {
        var count = xValues.Count;
        var index = count - appendedCount;

        // Sorting is never checked again once it is false, because appending cannot restore order.
        if (SortedAscending)
        {
            //Checks already added data and determines if sorted
            var isAppendedSortedAsc = appendedCount == 1 || xValues.IsSortedAscending(index, appendedCount);
            // Only the join between the last existing point and the first appended point has to be
            // compared; the older data was checked on earlier appends.
            var isJoinSortedAsc = count <= 1 || index <= 0 || xValues[index] >= xValues[index - 1];
            SortedAscending = isAppendedSortedAsc & isJoinSortedAsc;
        }

        var xGap = 1.0;
        var tolerance = m_xGap * m_valuesDifferenceTolerance;
        var newSerieEvenlySpased = appendedCount == 1 || xValues.IsEvenlySpaced(index, appendedCount, tolerance, out xGap);

        if (appendedCount > 1)
        {
            MinXSpacing = xGap < MinXSpacing ? xGap : MinXSpacing;
        }

        if (!newSerieEvenlySpased)
        {
            EvenlySpaced = false;
        }

        // A single existing point has no gap of its own yet, so the batch gap becomes the stored gap.
        if (index == 1 && appendedCount >= 2 && newSerieEvenlySpased)
        {
            m_xGap = xGap;
            tolerance = m_xGap * m_valuesDifferenceTolerance;
        }

        // A batch of two or more has its own gap, which must match the gap of the data that
        // already exists.
        if (count > appendedCount && appendedCount >= 2)
        {
            if (Math.Abs(m_xGap - xGap) > tolerance)
            {
                EvenlySpaced = false;
            }
        }

        if (index > 0)
        {
            var dataPointTicks = GetXValue(xValues[index - 1]);

            // The gap across the join between the old data and the new data, in ticks. Zero means
            // a duplicate X value.
            var cellXGap = GetXValue(xValues[index]) - dataPointTicks;

            if (xValues.Count > 2)
            {
                //If the cell X gap is not the same size the gap calculated for the overall set of data,
                //then the overall data is not evenly spaced
                if (Math.Abs(cellXGap - m_xGap) > tolerance)
                {
                    EvenlySpaced = false;
                }
            }
            //We have empty cell gaps, so the gap is invalid.
            else if (cellXGap == 0)
            {
                EvenlySpaced = false;
            }

            // The stored gap follows the joining cell only while the data is still evenly spaced;
            // once spacing is lost, the last good gap is kept for later tolerance checks.
            m_xGap = EvenlySpaced ? cellXGap : m_xGap;
            // A zero gap between duplicate X values is never taken as the minimum spacing.
            MinXSpacing = cellXGap < MinXSpacing && cellXGap != 0 ? cellXGap : MinXSpacing;
        }

        if (index == 0)
        {
            // For the first batch in an empty series, the batch's own gap becomes the stored gap.
            // A single point leaves a gap of 1.0, which is replaced by the cell gap on the next
            // append.
            m_xGap = EvenlySpaced ? xGap : m_xGap;
        }

        DoCalcOnValuesAppended(yValues, index, appendedCount);
    }

    /// <inheritdoc />
    public override void OnInsert(ISciList<TimeSpan> xValues, ISciList<long> yValues, int indexWhereInserted, int insertedCount, bool acceptsUnsortedData)
    {
        OnInsertInternal(xValues, yValues, indexWhereInserted, insertedCount);

        if (!acceptsUnsortedData && !SortedAscending)
        {
            throw new InvalidOperationException(StringResources.GetString(252280));
        }
    }

    private void OnInsertInternal(ISciList<TimeSpan> xValues, ISciList<long> yValues, int indexWhereInserted, int insertedCount)
    {
        var maxIndex = indexWhereInserted + insertedCount - 1;

        //Checks already added data and determines if sorted
        if (SortedAscending)
        {
            var isInsertedSortedAsc = insertedCount == 1 || xValues.IsSortedAscending(indexWhereInserted, insertedCount);
            // An insert must keep order on both sides: against the point before the block and the
            // point after it.
            SortedAscending = isInsertedSortedAsc &&
                              (indexWhereInserted == 0 || xValues[indexWhereInserted] >= xValues[indexWhereInserted - 1]) &&
                              (maxIndex >= (xValues.Count - 1) || (xValues[maxIndex] <= xValues[maxIndex + 1]));
        }

        var xGap = 1.0;
        var tolerance = m_xGap * m_valuesDifferenceTolerance;
        var newSerieEvenlySpased = insertedCount == 1 || xValues.IsEvenlySpaced(indexWhereInserted, insertedCount, tolerance, out xGap);

        if (insertedCount > 1)
        {
            MinXSpacing = xGap < MinXSpacing ? xGap : MinXSpacing;
        }

        if (!newSerieEvenlySpased)
        {
            EvenlySpaced = false;
        }

        if (xValues.Count > insertedCount && insertedCount >= 2)
        {
            if (Math.Abs(m_xGap - xGap) > tolerance)
            {
                EvenlySpaced = false;
            }
        }

        if (indexWhereInserted > 0)
        {
            var dataPointTicks = GetXValue(xValues[indexWhereInserted - 1]);

            var cellXGap = GetXValue(xValues[indexWhereInserted]) - dataPointTicks;

            if (xValues.Count > 2)
            {
                //If the cell X gap is not the same size the gap calculated for the overall set of data,
                //then the overall data is not evenly spaced
                if (Math.Abs(cellXGap - m_xGap) > tolerance)
                {
                    EvenlySpaced = false;
                }
            }
            //We have empty cell gaps, so the gap is invalid.
            else if (cellXGap == 0)
            {
                EvenlySpaced = false;
            }

            m_xGap = EvenlySpaced ? cellXGap : m_xGap;
            MinXSpacing = cellXGap < MinXSpacing && cellXGap != 0 ? cellXGap : MinXSpacing;
        }

        // An insert in the middle also creates a new gap between the last inserted point and the
        // old point that follows it.
        if (maxIndex < xValues.Count - 1)
        {
            var dataPointTicks = GetXValue(xValues[maxIndex]);

            var cellXGap = GetXValue(xValues[maxIndex + 1]) - dataPointTicks;

            if (xValues.Count > 2)
            {
                //If the next cell X gap is not the same size the gap calculated for the overall set of data,
                //then the overall data is not evenly spaced
                if (Math.Abs(cellXGap - m_xGap) > tolerance)
                {
                    EvenlySpaced = false;
                }
            }
            //We have empty cell gaps, so the gap is invalid.
            else if (cellXGap == 0)
            {
                EvenlySpaced = false;
            }

            m_xGap = EvenlySpaced ? cellXGap : m_xGap;
            MinXSpacing = cellXGap < MinXSpacing && cellXGap != 0 ? cellXGap : MinXSpacing;
        }

        // The block's own gap is used only when the insert covers both ends, that is, when nothing
        // existed before it.
        if (indexWhereInserted == 0 && maxIndex >= xValues.Count - 1)
        {
            m_xGap = EvenlySpaced ? xGap : m_xGap;
        }

        DoCalcOnValuesAppended(yValues, indexWhereInserted, insertedCount);
    }

    /// <summary>
    /// Calculates
    /// <see cref="BaseDataDistributionCalculator{TX,TY}.DataContainsNaN"/> and
    /// <see cref="BaseDataDistributionCalculator{TX,TY}.DataContainsBoundaryValues"/>
    /// for the appended NEW values based on the dataset yValues
    /// </summary>
    /// <param name="yValues">General data set</param>
    /// <param name="appendedIndex">The index of the first NEW value</param>
    /// <param name="appendedCount">The count of NEW values added to the initial data set</param>
    private void DoCalcOnValuesAppended(ISciList<long> yValues, int appendedIndex, int appendedCount)
    {
        // With fill-empty-space options, appended values go through the update path, so a flag
        // that was already set is checked again over the whole data set instead of staying set.
        if (m_hasFillEmptySpaceOptions)
        {
            DoCalcOnValuesUpdated(yValues, appendedIndex, appendedCount);
            return;
        }

        // When neither flag is set, one scan of the new range finds both flags together.
        if (!DataContainsNaN && !DataContainsBoundaryValues)
        {
            var resampleData = ValueScanner.ScanFlags<long>(yValues.ItemsArray, appendedIndex, appendedCount);

            DataContainsNaN = resampleData.ContainsNaN;
            DataContainsBoundaryValues = resampleData.ContainsBoundaryValues;
            return;
        }

        // A flag that is already set stays set, because appending cannot remove values that exist
        // already. Only the flags that are still unset need the new range.
        if (!DataContainsNaN)
        {
            DataContainsNaN = yValues.ContainsNaN(appendedIndex, appendedCount);
        }

        if (!DataContainsBoundaryValues)
        {
            DataContainsBoundaryValues = yValues.ContainsBoundaryValues(appendedIndex, appendedCount);
        }
    }

    /// <summary>
    /// Recalculates
    /// <see cref="BaseDataDistributionCalculator{TX,TY}.DataContainsNaN"/> and
    /// <see cref="BaseDataDistributionCalculator{TX,TY}.DataContainsBoundaryValues"/>
    /// after values have changed; a flag that was set is checked over the whole data set
    /// </summary>
    /// <param name="yValues">General data set</param>
    /// <param name="changedIndex">The index of the first changed value</param>
    /// <param name="changedCount">The count of changed values</param>
    private void DoCalcOnValuesUpdated(ISciList<long> yValues, int changedIndex, int changedCount)
    {
        // With both flags set, a single full scan is cheaper than two separate full passes.
        if (DataContainsNaN && DataContainsBoundaryValues)
        {
            var resampleData = ValueScanner.ScanFlags<long>(yValues.ItemsArray, 0, yValues.Count);

            DataContainsNaN = resampleData.ContainsNaN;
            DataContainsBoundaryValues = resampleData.ContainsBoundaryValues;
            return;
        }

        if (!DataContainsNaN && !DataContainsBoundaryValues)
        {
            var resampleData = ValueScanner.ScanFlags<long>(yValues.ItemsArray, changedIndex, changedCount);

            DataContainsNaN = resampleData.ContainsNaN;
            DataContainsBoundaryValues = resampleData.ContainsBoundaryValues;
            return;
        }

        // A set flag might have been cleared by the overwrite, so the whole set is scanned. An
        // unset flag can only become true within the changed range.
        if (DataContainsNaN)
        {
            DataContainsNaN = yValues.ContainsNaN(0, yValues.Count);
        }
        else
        {
            DataContainsNaN = yValues.ContainsNaN(changedIndex, changedCount);
        }

        if (DataContainsBoundaryValues)
        {
            DataContainsBoundaryValues = yValues.ContainsBoundaryValues(0, yValues.Count);
        }
        else
        {
            DataContainsBoundaryValues = yValues.ContainsBoundaryValues(changedIndex, changedCount);
        }
    }

    /// <inheritdoc />
    public override void OnUpdate(ISciList<long> yValues, int indexWhereUpdated, int updatedCount, bool acceptsUnsortedData)
    {
        DoCalcOnValuesUpdated(yValues, indexWhereUpdated, updatedCount);
    }

    /// <inheritdoc />
    public override void OnRemove(ISciList<TimeSpan> xValues, ISciList<long> yValues, bool acceptsUnsortedData)
    {
        OnRemoveInternal(xValues, yValues);

        if (!acceptsUnsortedData && !SortedAscending)
        {
            throw new InvalidOperationException(StringResources.GetString(253794));
        }
    }

    private void OnRemoveInternal(ISciList<TimeSpan> xValues, ISciList<long> yValues)
    {
        //Here we recalculate the gap from the points
        var xGap = 1.0;
        var tolerance = m_xGap * m_valuesDifferenceTolerance;
        // Removal can change any gap, so spacing is worked out again over all remaining points.
        // This uses a tolerance based on the gap from before the removal.
        DataIsEvenlySpaced = xValues.IsEvenlySpaced(0, xValues.Count, tolerance, out xGap);
        m_xGap = DataIsEvenlySpaced ? xGap : m_xGap;
        RecomputeSortedAscending(xValues);
        // Minimum spacing becomes the gap reported by the scan over the remaining points, which
        // can be larger than before.
        MinXSpacing = xGap;

        if (DataContainsNaN && DataContainsBoundaryValues)
        {
            var resampleData = ValueScanner.ScanFlags<long>(yValues.ItemsArray, 0, yValues.Count);
            DataContainsNaN = resampleData.ContainsNaN;
            DataContainsBoundaryValues = resampleData.ContainsBoundaryValues;
            return;
        }

        // Removal can only clear flags that are set, so unset flags are left as they are.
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
        // The gap goes back to its default of 1.0, so the next first batch sets it again.
        m_xGap = 1.0;
        MinXSpacing = double.MaxValue;
    }

    private static double GetXValue(TimeSpan value)
    {
        // X values are compared as raw ticks, so all gaps and tolerances here are in ticks.
        return value.Ticks;
    }
}
