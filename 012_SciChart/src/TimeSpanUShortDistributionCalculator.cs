using SciChart.Charting.Model.ChartSeries;
using SciChart.Charting.Model.DataSeries;
using SciChart.Core.Extensions;
using SciChart.Data.Model;
using System;
using System.Linq;
using System.Linq.Expressions;

internal sealed class TimeSpanUShortDistributionCalculator : BaseDataDistributionCalculator<TimeSpan, ushort>
{
    // 0.0125% of XRange
    private const double margin = 0.000125;

    // if a transform is required, Y values are re-evaluated on every append/insert
    private bool requireTransform;

    // stores the minimum spacing value associated with EvenlySpaced, 1.0 by default
    private double minimumStepSpacing=1.0;

    public TimeSpanUShortDistributionCalculator(bool requireTransform)
    {
        // set initial conditions on SortedAscending and EvenlySpaced prior to updates
        DataIsSortedAscending = true;
        DataIsEvenlySpaced = true;
        // Starting at double.MaxValue means any real spacing found later replaces this value.
        this.MinXSpacing = double.MaxValue;

        // store required transform info
        this.requireTransform = requireTransform;
    }

    // propagate bases properties with "short-hand" names
    public bool SortedAscending { get { return DataIsSortedAscending; } set { DataIsSortedAscending = value; } }
    public bool EvenlySpaced { get { return DataIsEvenlySpaced; } set { DataIsEvenlySpaced = value; } }

    // internal use
    internal double XSpacing { get { return minimumStepSpacing; } }

    #region Build Data Distribution

    public override void OnAppend(ISciList<TimeSpan> xValues, ISciList<ushort> yValues, int appendedCount, bool acceptsUnsortedData)
    {
        InternalAppend(xValues, yValues, appendedCount);

        // unsorted data is only allowed when the data series accepts it
        if(!acceptsUnsortedData && !DataIsSortedAscending)
        {
            throw new InvalidOperationException(StringResources.GetString(240072));
        }
    }

    /// <summary>
    /// internal append requires appendedCount to specify explicit count being appended
    /// </summary>
    private void InternalAppend(ISciList<TimeSpan> xValues, ISciList<ushort> yValues, int appendedCount)
    {
        // determine if any of the new values invalidate associated properties on the DDC
        double currentMinSpacing = 0;
        int originCount = xValues.Count;
        // The appended values are assumed to sit at the tail, occupying [start, end).
        int end = originCount, start = end - appendedCount;

        // determine if new values fall out of order
        if(SortedAscending)
        {
            // Both the appended block and the join with the last existing value must be ascending;
            // a single appended value is checked only at the join.
            SortedAscending = (appendedCount == 1 || xValues.IsSortedAscending(start, appendedCount)) && 
                                    (originCount <= 1 || start <= 0 || xValues[start] >= xValues[start - 1]);
        }

        // determine minimum spacing and verify that data is still evenly spaced
        currentMinSpacing = 1.0;
        // The tolerance scales with the cached step: a 10,000-tick step gives 10,000 * 0.000125 =
        // 1.25 ticks, so deltas within 1.25 ticks of the step still count as even.
        double valueMargin = minimumStepSpacing * margin;
        bool isEvenlySpaced = (appendedCount == 1 || xValues.IsEvenlySpaced(start, appendedCount, valueMargin, out currentMinSpacing));
        
        if(appendedCount > 1)
        {
            MinXSpacing = currentMinSpacing < MinXSpacing ? currentMinSpacing : MinXSpacing;
        }

        if(!isEvenlySpaced)
        {
            EvenlySpaced = false;
        }

        // A single earlier point gives no spacing yet, so an even block sets it.
        if (start == 1 && appendedCount >= 2 && isEvenlySpaced)
        {
            minimumStepSpacing = currentMinSpacing;
        }

        // compare the cached spacing [with the original] and see if it changed
        if(originCount > appendedCount && appendedCount >= 2 && Math.Abs(minimumStepSpacing - currentMinSpacing) > valueMargin)
        {
            EvenlySpaced = false;
        }

        // check if we have a prior value to compare back to
        if(start > 0)
        {
            // establish the delta
            TimeSpan previous = xValues[start - 1];
            double prevValue = Convert(previous);
            
            // collect stepVal for comparision down to determine IsEvenlySpaced (when applicable)
            double stepValue = Convert(xValues[start]) - prevValue;
            // With at most two points there is no earlier step to compare against, so only a zero
            // delta can break even spacing.
            if(xValues.Count <= 2)
            {
                if(stepValue == 0)
                {
                    EvenlySpaced = false;
                }
            }
            else if(Math.Abs(stepValue - minimumStepSpacing) > valueMargin)
            {
                EvenlySpaced = false;
            }
            // While the data stays even, the latest boundary delta becomes the reference step;
            // once evenness is lost, the last good step is kept.
            minimumStepSpacing = EvenlySpaced ? stepValue : minimumStepSpacing;
            // A zero delta (duplicate X) never lowers MinXSpacing, so it stays a positive spacing
            // or double.MaxValue.
            MinXSpacing = stepValue < MinXSpacing && stepValue != 0 ? stepValue : MinXSpacing;
        }

        // With no earlier point to compare against, the block's own spacing becomes the reference
        // step.
        if(start == 0)
        {
            // nothing precedes the appended values, so minStepSpacing can be assigned from currentMinSpacing
            minimumStepSpacing = EvenlySpaced ? currentMinSpacing : minimumStepSpacing;
        }

        // verify properties from yValues
        DetermineYDistributionProperties(yValues, start, appendedCount);
    }

    /// <summary>
    /// OnInsert can potentially change the order of the data
    /// </summary>
    public override void OnInsert(ISciList<TimeSpan> xValues, ISciList<ushort> yValues, int indexWhereInserted, int insertedCount, bool acceptsUnsortedData)
    {
        InternalInsert(xValues, yValues, indexWhereInserted, insertedCount);

        // unsorted data is only allowed when the data series accepts it
        if(!acceptsUnsortedData && !SortedAscending)
        {
            throw new InvalidOperationException(StringResources.GetString(241586));
        }
    }

    /// <summary>
    /// internal insert checks the inserted range against its neighbouring values
    /// </summary>
    private void InternalInsert(ISciList<TimeSpan> xValues, ISciList<ushort> yValues, int indexWhereInserted, int insertedCount)
    {
        double currentMinSpacing = 0;
        int lastIndex = indexWhereInserted + insertedCount - 1;

        // verify IsSorted & EvenlySpaced
        if(SortedAscending)
        {
            // An insert can break ordering inside the block or at either neighbour, so all three
            // checks must pass.
            bool isSorted = (insertedCount == 1 || xValues.IsSortedAscending(indexWhereInserted, insertedCount) );
            bool previousIndexIsLess = (indexWhereInserted == 0 || xValues[indexWhereInserted] >= xValues[indexWhereInserted - 1] );
            bool nextIndexIsGreater = (lastIndex >= (xValues.Count - 1) || xValues[lastIndex] <= xValues[lastIndex+1]);
            SortedAscending = (isSorted && previousIndexIsLess && nextIndexIsGreater);
        }

        // determine minimum spacing
        currentMinSpacing = 1.0;
        double valueMargin = minimumStepSpacing * margin;
        bool isEvenlySpaced = (insertedCount == 1 || xValues.IsEvenlySpaced(indexWhereInserted, insertedCount, valueMargin, out currentMinSpacing) );
        if(insertedCount > 1)
        {
            MinXSpacing = currentMinSpacing < MinXSpacing ? currentMinSpacing : MinXSpacing;
        }
        if(!isEvenlySpaced)
        {
            EvenlySpaced = false;
        }

        // compare the cached spacing [with the original stepValue] and see if it changed
        if(xValues.Count > insertedCount && insertedCount >= 2 && Math.Abs(minimumStepSpacing - currentMinSpacing) > valueMargin)
        {
            EvenlySpaced = false;
        }

        // check if we can determine any differences from the previous value
        if(indexWhereInserted > 0)
        {
            TimeSpan previous = xValues[indexWhereInserted - 1];
            double prevValue = Convert(previous);
            double stepVal = Convert(xValues[indexWhereInserted]) - prevValue;

            if(xValues.Count <= 2)
            {
                if(stepVal == 0)
                {
                    EvenlySpaced = false;
                }
            }
            else if(Math.Abs(stepVal - minimumStepSpacing) > valueMargin)
            {
                EvenlySpaced = false;
            }
            minimumStepSpacing = EvenlySpaced ? stepVal : minimumStepSpacing;
            MinXSpacing = stepVal < MinXSpacing && stepVal != 0 ? stepVal : MinXSpacing;
        }

        // check if we can determine any differences to the next value
        if(lastIndex < xValues.Count - 1)
        {
            TimeSpan next = xValues[lastIndex];
            double nextValue = Convert(next);
            double stepVal = Convert(xValues[lastIndex + 1]) - nextValue;

            if(xValues.Count <= 2)
            {
                if(stepVal == 0)
                {
                    EvenlySpaced = false;
                }
            }
            else if(Math.Abs(stepVal - minimumStepSpacing) > valueMargin)
            {
                EvenlySpaced = false;
            }
            minimumStepSpacing = EvenlySpaced ? stepVal : minimumStepSpacing;
            MinXSpacing = stepVal < MinXSpacing && stepVal != 0 ? stepVal : MinXSpacing;
        }

        if(indexWhereInserted == 0)
        {
            // if we are sitting at end then minStepSpacing can be assigned from currentMinSpacing
            if(lastIndex >= xValues.Count - 1)
            {
                minimumStepSpacing = EvenlySpaced ? currentMinSpacing : minimumStepSpacing;
            }
        }

        // verify properties from yValues
        DetermineYDistributionProperties(yValues, indexWhereInserted, insertedCount);
    }

    /// <summary>
    /// determine Y distribution properties from append/insert
    /// </summary>
    private void DetermineYDistributionProperties(ISciList<ushort> yValues, int indexWhereChanged, int changedCount)
    {
        // With a transform, appended values are handled like updates, so set flags are rechecked
        // over the whole array.
        if(requireTransform)
        {
            UpdateYDistributionProperties(yValues, indexWhereChanged, changedCount);
            return;
        }

        // only concerned about re-calculating data when array may potentially contain NaN or -inf/+inf
        if( !DataContainsNaN && !DataContainsBoundaryValues )
        {
            RangeFlags flags = ValueScanner.ScanFlags<ushort>(yValues.ItemsArray, indexWhereChanged, changedCount);

            DataContainsNaN = flags.ContainsNaN;
            DataContainsBoundaryValues = flags.ContainsBoundaryValues;
        }
        else
        {
            // determine NaN
            if(!DataContainsNaN)
            {
                DataContainsNaN = yValues.ContainsNaN(indexWhereChanged, changedCount);
            }

            // determine boundary values
            if(!DataContainsBoundaryValues)
            {
                DataContainsBoundaryValues = yValues.ContainsBoundaryValues(indexWhereChanged, changedCount);
            }
        }
    }

    /// <summary>
    /// OnUpdate re-evaluates the Y distribution properties
    /// </summary>
    public override void OnUpdate(ISciList<ushort> yValues, int indexWhereUpdated, int updatedCount, bool acceptsUnsortedData)
    {
        // merely determine any relevant properties
        UpdateYDistributionProperties(yValues, indexWhereUpdated, updatedCount);
    }

    /// <summary>
    /// re-evaluate Y distribution properties, rechecking the whole array for flags that are already set
    /// </summary>
    private void UpdateYDistributionProperties(ISciList<ushort> yValues, int indexWhereChanged, int changedCount)
    {
        // both flags set: the change may have cleared them, so rescan everything
        if(DataContainsNaN && DataContainsBoundaryValues)
        {
            RangeFlags allFlags = ValueScanner.ScanFlags<ushort>(yValues.ItemsArray, 0, yValues.Count);

            DataContainsNaN = allFlags.ContainsNaN;
            DataContainsBoundaryValues = allFlags.ContainsBoundaryValues;
            return;
        }

        // no flags set: only the changed range can set them
        if(!DataContainsNaN && !DataContainsBoundaryValues)
        {
            RangeFlags flags = ValueScanner.ScanFlags<ushort>(yValues.ItemsArray, indexWhereChanged, changedCount);

            DataContainsNaN = flags.ContainsNaN;
            DataContainsBoundaryValues = flags.ContainsBoundaryValues;
            return;
        }

        // determine NaN
        DataContainsNaN = DataContainsNaN
            ? yValues.ContainsNaN(0, yValues.Count)
            : yValues.ContainsNaN(indexWhereChanged, changedCount);

        // determine boundary values
        DataContainsBoundaryValues = DataContainsBoundaryValues
            ? yValues.ContainsBoundaryValues(0, yValues.Count)
            : yValues.ContainsBoundaryValues(indexWhereChanged, changedCount);
    }

    #endregion

    public override void OnRemove(ISciList<TimeSpan> xValues, ISciList<ushort> yValues, bool acceptsUnsortedData)
    {
        // cache data to work with
        double  spacing;
        double tolerance = minimumStepSpacing * margin;

        // calculate if data is evenly spaced
        DataIsEvenlySpaced = xValues.IsEvenlySpaced(0, xValues.Count, tolerance, out spacing);
        minimumStepSpacing = DataIsEvenlySpaced ? spacing : minimumStepSpacing;
        RecomputeSortedAscending(xValues);
        MinXSpacing = spacing;

        // removing values can only clear flags that are already set
        if( DataContainsNaN && DataContainsBoundaryValues )
        {
            RangeFlags flags = ValueScanner.ScanFlags<ushort>(yValues.ItemsArray, 0, yValues.Count);

            DataContainsNaN = flags.ContainsNaN;
            DataContainsBoundaryValues = flags.ContainsBoundaryValues;
        }
        else if(DataContainsNaN)
        {
            // determine NaN
            DataContainsNaN = yValues.ContainsNaN(0, yValues.Count);
        }
        else if(DataContainsBoundaryValues)
        {
            // determine boundary values
            DataContainsBoundaryValues = yValues.ContainsBoundaryValues(0, yValues.Count);
        }

        // unsorted data is only allowed when the data series accepts it
        if(!acceptsUnsortedData && !SortedAscending)
        {
            throw new InvalidOperationException(StringResources.GetString(241060));
        }
    }

    /// <summary>
    /// reset (to default) the spacing properties when calling ISciDataSeries.Clear()
    /// </summary>
    public override void Clear()
    {
        base.Clear();
        // MinXSpacing goes back to double.MaxValue so the first real spacing always replaces it;
        // the reference step goes back to its 1.0 default.
        this.MinXSpacing = double.MaxValue;
        minimumStepSpacing = 1.0;
    }
    
    private static double Convert(TimeSpan val)
    {
        // Spacing values are measured in ticks (100 ns each), so one second between points is a
        // step of 10,000,000.
        return val.Ticks;
    }
}
