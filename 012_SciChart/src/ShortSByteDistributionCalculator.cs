using System;
using System.Linq;
using System.Text;
using SciChart.Charting.Model.DataSeries;
using SciChart.Data.Model;

/// <summary>
/// Contains the logic for calculating the properties and state of an <see cref="Int16" /> to <see cref="SByte" /> series required for rendering
/// </summary>
/// <seealso cref="SciChart.Charting.Model.DataSeries.BaseDataDistributionCalculator{Int16, SByte}" />
internal sealed class ShortSByteDistributionCalculator : BaseDataDistributionCalculator<Int16, SByte>
{
    /// <summary>
    /// Relative tolerance for spacing checks: each check uses m_approxXSpacing * m_epsilon, so a
    /// spacing of 4 allows a drift of 0.0005 before the data stops counting as evenly spaced.
    /// </summary>
    private const double m_epsilon = 0.000125;
    private bool m_useYData;
    /// <summary>
    /// Last accepted X step between neighbours, used as the reference when later appends and
    /// inserts are checked for even spacing; reset to 1 by Clear.
    /// </summary>
    private double m_approxXSpacing = 1;

    public ShortSByteDistributionCalculator(bool useYData)
    {
        SortedAscendingFlag = true;
        EvenlySpacedFlag = true;
        // Starts at double.MaxValue so the first real spacing found always replaces it.
        MinXSpacing = double.MaxValue;
        m_useYData = useYData;
    }

    public bool SortedAscendingFlag
    {
        get
        {
            return DataIsSortedAscending;
        }

        set
        {
            DataIsSortedAscending = value;
        }
    }

    public bool EvenlySpacedFlag
    {
        get
        {
            return DataIsEvenlySpaced;
        }

        set
        {
            DataIsEvenlySpaced = value;
        }
    }

    internal double CurrentSpacing
    {
        get
        {
            return m_approxXSpacing;
        }
    }

    /// <summary>
    /// Called when Appended to the end of a series. <para/>
    /// This must update internal containers and fields representing stats on X-Values such as 
    /// <see cref="BaseDataDistributionCalculator{TX,TY}.DataIsSortedAscending"/>,
    /// <see cref="BaseDataDistributionCalculator{TX,TY}.DataIsEvenlySpaced"/>,
    /// <see cref="BaseDataDistributionCalculator{TX,TY}.DataContainsBoundaryValues"/>, 
    /// <see cref="BaseDataDistributionCalculator{TX,TY}.DataContainsNaN"/> and
    /// <see cref="BaseDataDistributionCalculator{TX,TY}.MinXSpacing"/>
    /// </summary>
    /// <param name="xValues">The X-Values collection where values were appended</param>
    /// <param name="yValues">The Y-Values collection</param>
    /// <param name="appendedCount">The number of points appended</param>
    /// <param name="acceptsUnsortedData">A boolean flag which indicates if this action is allowed or not. Determined by <see cref="DataSeries{TX,TY}.AcceptsUnsortedData"/></param>
    /// <exception cref="InvalidOperationException">If !<paramref name="acceptsUnsortedData"/> and the data is no longer sorted ascending</exception>
    public override void OnAppend(ISciList<Int16> xValues, ISciList<SByte> yValues, int appendedCount, bool acceptsUnsortedData)
    {
        UpdateFromAppend(xValues, yValues, appendedCount);

        if (!acceptsUnsortedData && !DataIsSortedAscending)
        {
            throw new InvalidOperationException(StringResources.GetString(194674));
        }
    }

    private void UpdateFromAppend(ISciList<Int16> xValues, ISciList<SByte> yValues, int appendedCount)
    {
        int count = xValues.Count;
        int i = count - appendedCount;

        // Check sorted ascending
        if (SortedAscendingFlag)
        {
            // A single appended point needs no internal check; only the join with the previous
            // last value matters. With i <= 0 the appended values are the whole series, so there
            // is nothing before them to compare.
            SortedAscendingFlag = (appendedCount == 1 || xValues.IsSortedAscending(i, appendedCount)) & (count <= 1 || i <= 0 || !(xValues[i] < xValues[i - 1]));
        }

        // Check even spacing
        double newSpacing = 1;
        var epsilon = m_approxXSpacing * m_epsilon;
        // With one appended point newSpacing stays 1 and the point is judged only by its gap to
        // the previous value below.
        var isEvenlySpaced = appendedCount == 1 || xValues.IsEvenlySpaced(i, appendedCount, epsilon, out newSpacing);

        if (appendedCount > 1)
        {
            // Only a batch of two or more yields a meaningful internal spacing, so a single point
            // never lowers MinXSpacing here.
            MinXSpacing = (newSpacing < MinXSpacing ? newSpacing : MinXSpacing); 
        }

        // Even spacing between old and new and within new
        if (!isEvenlySpaced)
        {
            EvenlySpacedFlag = false;
        }
        // A single earlier point gives no spacing yet, so an even block sets it.
        if (i == 1 && appendedCount >= 2 && isEvenlySpaced)
        {
            m_approxXSpacing = newSpacing;
        }

        // A batch that is evenly spaced inside itself still breaks even spacing when its step
        // differs from the step of the existing data.
        if (xValues.Count > appendedCount && appendedCount >= 2 && Math.Abs(m_approxXSpacing - newSpacing) > epsilon)
        {
            EvenlySpacedFlag = false;
        }
        if (i > 0)
        {
            var previous = ToDouble(xValues[i - 1]);
            var spacing = ToDouble(xValues[i]) - previous;

            // With only two points there is no earlier step to compare against, so only a zero gap
            // (duplicate X) is treated as uneven.
            if (xValues.Count > 2)
            {
                if (Math.Abs(spacing - m_approxXSpacing) > epsilon)
                {
                    EvenlySpacedFlag = false;
                }
            }
            else if (spacing == 0)
            {
                EvenlySpacedFlag = false;
            }

            // The reference step follows the newest gap only while the series is still evenly
            // spaced; once the flag is false the last good step is kept.
            m_approxXSpacing = EvenlySpacedFlag ? spacing : m_approxXSpacing;
            // Zero gaps from duplicate X values are ignored so MinXSpacing stays positive.
            MinXSpacing = spacing < MinXSpacing && spacing != 0 ? spacing : MinXSpacing;
        } 

        // Sort out the approximate X-spacing for making the values evenly-spaced check later,
        // when the appended values are the first ones in the series
        if (i == 0)
        {
            // When the append filled an empty series, the batch's own spacing becomes the
            // reference for later checks.
            m_approxXSpacing = EvenlySpacedFlag ? newSpacing : m_approxXSpacing;
        }

        UpdateYValuesStats(yValues, i, appendedCount);
    }
    
    /// <summary>
    /// Updates the state of the distribution calculator from the Y values
    /// </summary>
    private void UpdateYValuesStats(ISciList<SByte> yValues, int indexWhereUpdated, int updatedCount)
    {
        // With m_useYData set, appends take the rewrite path, which can also clear flags that are
        // already set.
        if (m_useYData)
        {
            UpdateYValuesStatsAfterRewrite(yValues, indexWhereUpdated, updatedCount);
            return;
        }

        // When neither flag is set, one combined scan of the new range sets both at once.
        if (!DataContainsNaN && !DataContainsBoundaryValues)
        {
            RangeFlags history = ValueScanner.ScanFlags<SByte>(yValues.ItemsArray, indexWhereUpdated, updatedCount);
            DataContainsBoundaryValues = history.ContainsBoundaryValues;
            DataContainsNaN = history.ContainsNaN;
            return;
        }

        // Flags already set stay set: appending values cannot remove an existing NaN or boundary
        // value, so only unset flags are rescanned over the new range.
        if (!DataContainsNaN)
        {
            DataContainsNaN = yValues.ContainsNaN(indexWhereUpdated, updatedCount);
        }
        if (!DataContainsBoundaryValues)
        {
            DataContainsBoundaryValues = yValues.ContainsBoundaryValues(indexWhereUpdated, updatedCount);
        }
    }

    /// <summary>
    /// Called when Updated or re-written by index. <para/>
    /// This must update internal fields representing stats on Y-Values such as 
    /// <see cref="BaseDataDistributionCalculator{TX,TY}.DataContainsBoundaryValues"/> and
    /// <see cref="BaseDataDistributionCalculator{TX,TY}.DataContainsNaN"/>
    /// </summary>
    /// <param name="yValues">The Y-Values collection containing inserted values</param>
    /// <param name="indexWhereUpdated">The index in the collection where updated</param>
    /// <param name="updatedCount">The number inserted</param>
    /// <param name="acceptsUnsortedData">A boolean flag which indicates if this action is allowed or not. Determined by <see cref="DataSeries{TX,TY}.AcceptsUnsortedData"/></param>
    public override void OnUpdate(ISciList<SByte> yValues, int indexWhereUpdated, int updatedCount, bool acceptsUnsortedData)
    {
        UpdateYValuesStatsAfterRewrite(yValues, indexWhereUpdated, updatedCount);
    }

    private void UpdateYValuesStatsAfterRewrite(ISciList<SByte> yValues, int indexWhereUpdated, int updatedCount)
    {
        // Both flags set: the rewrite may have removed either, so the whole series is rescanned in
        // one pass.
        if (DataContainsNaN && DataContainsBoundaryValues)
        {
            RangeFlags history = ValueScanner.ScanFlags<SByte>(yValues.ItemsArray, 0, yValues.Count);
            DataContainsNaN = history.ContainsNaN;
            DataContainsBoundaryValues = history.ContainsBoundaryValues;
            return;
        }

        // Neither flag set: only the rewritten range can have introduced NaN or boundary values.
        if (!DataContainsNaN && !DataContainsBoundaryValues)
        {
            RangeFlags history = ValueScanner.ScanFlags<SByte>(yValues.ItemsArray, indexWhereUpdated, updatedCount);
            DataContainsNaN = history.ContainsNaN;
            DataContainsBoundaryValues = history.ContainsBoundaryValues;
            return;
        }

        // A flag that was set may have been cleared by the rewrite, so the whole series is rescanned for it
        DataContainsNaN = DataContainsNaN
            ? yValues.ContainsNaN(0, yValues.Count)
            : yValues.ContainsNaN(indexWhereUpdated, updatedCount);

        DataContainsBoundaryValues = DataContainsBoundaryValues
            ? yValues.ContainsBoundaryValues(0, yValues.Count)
            : yValues.ContainsBoundaryValues(indexWhereUpdated, updatedCount);
    }

    /// <summary>
    /// Called when Inserted into the middle of a series somewhere other than the end. <para/>
    /// This must update internal containers and fields representing stats on X-Values such as 
    /// <see cref="BaseDataDistributionCalculator{TX,TY}.DataIsSortedAscending"/>,
    /// <see cref="BaseDataDistributionCalculator{TX,TY}.DataIsEvenlySpaced"/>,
    /// <see cref="BaseDataDistributionCalculator{TX,TY}.DataContainsBoundaryValues"/>, 
    /// <see cref="BaseDataDistributionCalculator{TX,TY}.DataContainsNaN"/> and
    /// <see cref="BaseDataDistributionCalculator{TX,TY}.MinXSpacing"/>
    /// </summary>
    /// <param name="xValues">The X-Values collection containing inserted values</param>
    /// <param name="yValues">The Y-Values collection</param>
    /// <param name="indexWhereInserted">The index in the collection where inserted</param>
    /// <param name="insertedCount">The number inserted</param>
    /// <param name="acceptsUnsortedData">A boolean flag which indicates if this action is allowed or not. Determined by <see cref="DataSeries{TX,TY}.AcceptsUnsortedData"/></param>
    /// <exception cref="InvalidOperationException">If !<paramref name="acceptsUnsortedData"/> and the data is no longer sorted ascending</exception>
    public override void OnInsert(ISciList<Int16> xValues, ISciList<SByte> yValues, int indexWhereInserted, int insertedCount, bool acceptsUnsortedData)
    {
        UpdateFromInsert(xValues, yValues, indexWhereInserted, insertedCount);

        if (!acceptsUnsortedData && !SortedAscendingFlag)
        {
            throw new InvalidOperationException(StringResources.GetString(196196));
        }
    }

    private void UpdateFromInsert(ISciList<Int16> xValues, ISciList<SByte> yValues, int indexWhereInserted, int insertedCount)
    {
        int iEnd = indexWhereInserted + insertedCount - 1;

        // Check sorted ascending
        if (SortedAscendingFlag)
        {
            // The inserted block must be sorted inside itself and must fit between its neighbours:
            // not below the value before it and not above the value after it.
            SortedAscendingFlag = (insertedCount == 1 || xValues.IsSortedAscending(indexWhereInserted, insertedCount)) && (indexWhereInserted == 0 || xValues[indexWhereInserted] >= xValues[indexWhereInserted - 1]) && (iEnd >= xValues.Count - 1 || xValues[iEnd] <= xValues[iEnd + 1]);
        }

        // Check even spacing
        double newSpacing = 1;
        var epsilon = m_approxXSpacing * m_epsilon;
        var newItemsAreEvenlySpaced = (insertedCount == 1) || xValues.IsEvenlySpaced(indexWhereInserted, insertedCount, epsilon, out newSpacing);
                
        if (insertedCount > 1)
        {
            MinXSpacing = (newSpacing < MinXSpacing ? newSpacing : MinXSpacing); 
        }

        if (!newItemsAreEvenlySpaced)
        {
            EvenlySpacedFlag = false;
        }
        // An inserted batch with its own step different from the series step breaks even spacing
        // even if the batch is regular.
        if (xValues.Count > insertedCount && insertedCount >= 2 && Math.Abs(m_approxXSpacing - newSpacing) > epsilon)
        {
            EvenlySpacedFlag = false;
        }
        // Checks the gap from the point before the inserted block to its first value.
        if (indexWhereInserted > 0)
        {
            var previous = ToDouble(xValues[indexWhereInserted - 1]);
            var spacing = ToDouble(xValues[indexWhereInserted]) - previous;

            if (xValues.Count > 2)
            {
                if (Math.Abs(spacing - m_approxXSpacing) > epsilon)
                {
                    EvenlySpacedFlag = false;
                }
            }
            else if (spacing == 0)
            {
                EvenlySpacedFlag = false;
            }

            m_approxXSpacing = EvenlySpacedFlag ? spacing : m_approxXSpacing;
            MinXSpacing = spacing < MinXSpacing && spacing != 0 ? spacing : MinXSpacing;
        }

        // Checks the gap from the last inserted value to the point that followed the insertion.
        if (iEnd < xValues.Count - 1)
        {
            var last = ToDouble(xValues[iEnd]);
            var spacing = ToDouble(xValues[iEnd + 1]) - last;

            if (xValues.Count > 2)
            {
                if (Math.Abs(spacing - m_approxXSpacing) > epsilon)
                {
                    EvenlySpacedFlag = false;
                }
            }
            else if (spacing == 0)
            {
                EvenlySpacedFlag = false;
            }

            // When both edges are checked, the reference step ends up as the right-edge gap if the
            // series is still evenly spaced.
            m_approxXSpacing = EvenlySpacedFlag ? spacing : m_approxXSpacing;
            MinXSpacing = spacing < MinXSpacing && spacing != 0 ? spacing : MinXSpacing;
        }

        // Sort out the approximate X-spacing for making the values evenly-spaced check later,
        // when the inserted values make up the whole series
        if (indexWhereInserted == 0 && iEnd >= xValues.Count - 1)
        {
            m_approxXSpacing = EvenlySpacedFlag ? newSpacing : m_approxXSpacing;
        }

        UpdateYValuesStats(yValues, indexWhereInserted, insertedCount);
    }

    /// <summary>
    /// Called when RemovedRange from the beginning or the end of a series (not from the middle) <para/>
    /// This must update internal containers and fields representing stats on X-Values such as 
    /// <see cref="BaseDataDistributionCalculator{TX,TY}.DataIsEvenlySpaced"/>,
    /// <see cref="BaseDataDistributionCalculator{TX,TY}.DataContainsBoundaryValues"/>, 
    /// <see cref="BaseDataDistributionCalculator{TX,TY}.DataContainsNaN"/> and
    /// <see cref="BaseDataDistributionCalculator{TX,TY}.MinXSpacing"/>
    /// </summary>
    /// <param name="xValues">The X-Values collection</param>
    /// <param name="yValues">The Y-Values collection</param>
    /// <param name="acceptsUnsortedData">A boolean flag which indicates if this action is allowed or not. Determined by <see cref="DataSeries{TX,TY}.AcceptsUnsortedData"/></param>
    /// <exception cref="InvalidOperationException">If !<paramref name="acceptsUnsortedData"/> and the data is not sorted ascending</exception>
    public override void OnRemove(ISciList<Int16> xValues, ISciList<SByte> yValues, bool acceptsUnsortedData)
    {
        UpdateFromRemove(xValues, yValues);

        if (!acceptsUnsortedData && !SortedAscendingFlag)
        {
            throw new InvalidOperationException(StringResources.GetString(195662));
        }
    }
    
    /// <summary>
    /// Removing points can leave unsorted data sorted, so sorted order, spacing and Y statistics
    /// are recomputed here.
    /// </summary>
    private void UpdateFromRemove(ISciList<Int16> xValues, ISciList<SByte> yValues)
    {
        // Check even spacing
        double newSpacing = 0;
        var epsilon = m_approxXSpacing * m_epsilon;
        // Removal may leave an evenly spaced remainder, so the flag is recomputed over all
        // remaining X values rather than only being cleared.
        DataIsEvenlySpaced = xValues.IsEvenlySpaced(0, xValues.Count, epsilon, out newSpacing);
        m_approxXSpacing = DataIsEvenlySpaced ? newSpacing : m_approxXSpacing;
        RecomputeSortedAscending(xValues);
        // MinXSpacing is replaced by the spacing the full scan reports, so a smaller step that was
        // removed no longer counts.
        MinXSpacing = newSpacing;
        
        // Removal can only clear flags, so flags already clear need no rescan; set flags are
        // rechecked across the whole remaining series.
        if (DataContainsNaN && DataContainsBoundaryValues)
        {
            RangeFlags history = ValueScanner.ScanFlags<SByte>(yValues.ItemsArray, 0, yValues.Count);
            DataContainsNaN = history.ContainsNaN;
            DataContainsBoundaryValues = history.ContainsBoundaryValues;
        }
        else
        {
            // Update Y-Values stats
            if (DataContainsNaN)
            {
                DataContainsNaN = yValues.ContainsNaN(0, yValues.Count);
                // When only the NaN flag was set, the boundary flag was already clear and cannot
                // become set by removal, so it is skipped.
                return;
            }
            if (DataContainsBoundaryValues)
            {
                DataContainsBoundaryValues = yValues.ContainsBoundaryValues(0, yValues.Count);
            }
        }
    }

    /// <summary>
    /// Indicates that the Series has been cleared, so the distribution should also clear itself of any calculations
    /// </summary>
    public override void Clear()
    {
        base.Clear();

        // Restores the constructor defaults that base.Clear does not handle, so the next append
        // starts a fresh spacing reference.
        m_approxXSpacing = 1;
        MinXSpacing = double.MaxValue;
    }

    private static double ToDouble(Int16 input)
    {
        return input;
    }
}
