using SciChart.Charting.Model.DataSeries;
using SciChart.Core.Extensions;
using SciChart.Data.Model;
using System;

/// <summary>
/// This class is responsible for calculating info about distribution into byte/uint format
/// </summary>
internal sealed class ByteUIntDistributionCalculator : BaseDataDistributionCalculator<byte, uint>
{
    // we use this value as an additional "epsilon" when checking case when x-values are evenly spaced    
    private const double ProblematicSpacingRelativeTol = 0.000125;

    // true, when the calculator serves a LineSeries
    private readonly bool isLineSeries;
    /// <summary>
    /// Reference step between neighbouring X values. The tolerance scales with it, so a step of 1
    /// allows 0.000125 and a step of 8 allows 0.001. Starting at 1 gives the first checks a
    /// tolerance before any step is known.
    /// </summary>
    private double currentXSpacingValue = 1d;


    /// <summary>
    /// Public constructor
    /// </summary>        
    /// <param name="isLineSeries">Indicate the Value is for LineSeries</param>
    public ByteUIntDistributionCalculator(bool isLineSeries)
    {
        // initially we set that x-values are both sorted and evenly spaced
        // later, if we discover, that something != true, we will set appropriately
        AllAscending = true;
        AllEvenlySpaced = true;
        // Starts at the largest double so that the first real step found by Math.Min or by a
        // comparison replaces it.
        MinXSpacing = Double.MaxValue;

        this.isLineSeries = isLineSeries;
    }        


    /// <summary>
    /// Exposes the base class flag under this name. Setting it changes DataIsSortedAscending
    /// directly.
    /// </summary>
    public bool AllAscending
    {
        get { return DataIsSortedAscending; }
        set { DataIsSortedAscending = value; }
    }

    public bool AllEvenlySpaced
    {
        get { return DataIsEvenlySpaced; }
        set { DataIsEvenlySpaced = value; }
    }

    // internal use only
    internal double XSpacing
    {
        get { return currentXSpacingValue; }
    }        


    public override void OnAppend(ISciList<byte> xValues, ISciList<uint> yValues, int appendedCount, bool acceptsUnsortedData)
    {
        OnAppend(xValues, yValues, appendedCount);

        // The state is updated before throwing, so the flags describe the stored data even when
        // the call fails.
        if (!acceptsUnsortedData && !DataIsSortedAscending)
        {
            throw new InvalidOperationException(StringResources.GetString(169042));
        }
    }

    private void OnAppend(ISciList<byte> xValues, ISciList<uint> yValues, int countOfDataPointsAppended)
    {
        int countOfDataPoints = xValues.Count;
        int appendIndex = countOfDataPoints - countOfDataPointsAppended;

        // this may have already been set to false previously
        // but we don't want to waste performance to run the following check
        if (AllAscending)
        {
            // the appended points must be sorted, and the first of them must not be less than the last existing point
            bool appendedAreSorted = countOfDataPointsAppended == 1 || xValues.IsSortedAscending(appendIndex, countOfDataPointsAppended);
            // appendIndex of 0 means the whole series was just appended, so there is no join to
            // check. For example, an existing last X of 10 followed by an appended 9 makes the
            // series unsorted.
            bool joinIsSorted = countOfDataPoints <= 1 || appendIndex <= 0 || !(xValues[appendIndex] < xValues[appendIndex - 1]);
            AllAscending = appendedAreSorted & joinIsSorted;
        }

        double increment = 1d;

        // A small additive factor is required in cases where the spacing is really small. This passes epsilon checks. 
        var tolZero = currentXSpacingValue * ProblematicSpacingRelativeTol;

        var isEvenlySpacedForAppended =
            countOfDataPointsAppended == 1 ||
            xValues.IsEvenlySpaced(appendIndex, countOfDataPointsAppended, tolZero, out increment);

        if (countOfDataPointsAppended > 1)
        {
            // increment keeps its default of 1 when IsEvenlySpaced is not called for a single
            // point, so only multi-point appends feed it into MinXSpacing.
            MinXSpacing = Math.Min(increment, MinXSpacing);
        }

        if (!isEvenlySpacedForAppended)
        {
            AllEvenlySpaced = false;
        }

        // A single earlier point gives no spacing yet, so an even block sets it.
        if (appendIndex == 1 && countOfDataPointsAppended >= 2 && isEvenlySpacedForAppended)
        {
            currentXSpacingValue = increment;
        }

        // when points are appended to an existing series, their spacing must match the spacing calculated before
        if (countOfDataPoints > countOfDataPointsAppended && countOfDataPointsAppended >= 2)
        {
            if (Math.Abs(currentXSpacingValue - increment) > tolZero)
            {
                AllEvenlySpaced = false;
            }
        }

        if (appendIndex > 0)
        {
            // calculate the X-spacing interval between the last existing point and the first appended one
            double xDifference = GetValueFromByte(xValues[appendIndex - 1]);

            // when we calculate X-spacing here, we don't need to use Transform                                
            double xValueSpacingCurr = GetValueFromByte(xValues[appendIndex]);
            // For example, a last existing X of 10 and a first appended X of 12 give a step of 2.
            double valueSpacingTmp = xValueSpacingCurr - xDifference;

            // With only two points there is no earlier spacing to compare against, so only a zero
            // step breaks even spacing.
            if (countOfDataPoints > 2)
            {
                if (Math.Abs(valueSpacingTmp - currentXSpacingValue) > tolZero)
                {
                    AllEvenlySpaced = false;
                }
            }
            else if (valueSpacingTmp == 0.0)
            {
                AllEvenlySpaced = false;
            }

            if (AllEvenlySpaced)
            {
                // While the data is still even, the join step becomes the reference spacing for
                // the next call.
                currentXSpacingValue = valueSpacingTmp;
            }

            // if we've added points with the same X-value (which X-axis spacing is 0)
            // we should not overwrite the previous value
            if (valueSpacingTmp < MinXSpacing && valueSpacingTmp != 0.0)
            {
                MinXSpacing = valueSpacingTmp;
            }
        }

        if (0 == appendIndex)
        {
            if (AllEvenlySpaced)
            {
                // The series consists only of the appended points, so their own step is the
                // reference. For a single point this is the default of 1.
                currentXSpacingValue = increment;
            }
        }

        CalculateContainsProperties(yValues, appendIndex, countOfDataPointsAppended);
    }

    public override void OnInsert(ISciList<byte> xValues, ISciList<uint> yValues, int indexWhereInserted, int insertedCount, bool acceptsUnsortedData)
    {
        OnInsert(xValues, yValues, indexWhereInserted, insertedCount);

        if (!acceptsUnsortedData && !AllAscending)
        {
            throw new InvalidOperationException(StringResources.GetString(170564));
        }
    }

    private void OnInsert(ISciList<byte> xValues, ISciList<uint> yValues, int indexWhereInserted, int insertedCount)
    {
        // we have already inserted the new data
        // let's define the last index of the inserted interval
        int lastInsertedIndex = indexWhereInserted + insertedCount - 1;  //-1 - because if we have inserted 1 point at 0th position, the last inserted index is also 0

        // this may have already been set to false previously
        // but we don't want to waste performance to run the following check
        if (AllAscending)
        {
            bool insertedAreSorted = insertedCount == 1 || xValues.IsSortedAscending(indexWhereInserted, insertedCount);
            bool isSortedAscending = false;

            // the inserted points must be sorted, not less than the previous point and not greater than the next one
            if (insertedAreSorted && (indexWhereInserted == 0 || xValues[indexWhereInserted] >= xValues[indexWhereInserted - 1]))
            {
                // When the last inserted point is also the last point of the series, there is no
                // next neighbour to compare with.
                isSortedAscending = (lastInsertedIndex >= (xValues.Count - 1)) || (xValues[lastInsertedIndex] <= xValues[lastInsertedIndex + 1]);
            }

            AllAscending = isSortedAscending;
        }

        double increment = 1d;

        // A small additive factor is required in cases where the spacing is really small. This passes epsilon checks. 
        var tolZero = currentXSpacingValue * ProblematicSpacingRelativeTol;

        bool isEvenlySpacedForInserted = insertedCount == 1 || xValues.IsEvenlySpaced(indexWhereInserted, insertedCount, tolZero, out increment);

        if (insertedCount > 1)
        {
            MinXSpacing = Math.Min(increment, MinXSpacing);
        }

        if (!isEvenlySpacedForInserted)
        {
            AllEvenlySpaced = false;
        }

        // when points are inserted into an existing series, their spacing must match the spacing calculated before
        if (xValues.Count > insertedCount && insertedCount >= 2)
        {
            if (Math.Abs(currentXSpacingValue - increment) > tolZero)
            {
                AllEvenlySpaced = false;
            }
        }

        if (indexWhereInserted > 0)
        {
            // calculate the X-spacing interval
            double xDifference = GetValueFromByte(xValues[indexWhereInserted - 1]);

            double xValueSpacingCurr = GetValueFromByte(xValues[indexWhereInserted]);
            double valueSpacingTmp = xValueSpacingCurr - xDifference;

            if (xValues.Count > 2)
            {
                if (Math.Abs(valueSpacingTmp - currentXSpacingValue) > tolZero)
                {
                    AllEvenlySpaced = false;
                }
            }
            else if (valueSpacingTmp == 0.0)
            {
                AllEvenlySpaced = false;
            }

            if (AllEvenlySpaced)
            {
                currentXSpacingValue = valueSpacingTmp;
            }

            // if we've added points with the same X-value (which X-axis spacing is 0)
            // we should not overwrite the previous value                        
            if (valueSpacingTmp < MinXSpacing && valueSpacingTmp != 0.0)
            {
                MinXSpacing = valueSpacingTmp;
            }
        }

        // Checks the step from the last inserted point to the point that follows it. Together with
        // the step before the insert, this covers both joins.
        if (lastInsertedIndex < (xValues.Count - 1))  // -1 because the next point must exist
        {
            // calculate the X-spacing interval
            double xValue = GetValueFromByte(xValues[lastInsertedIndex]);

            double xValueSpacingNext = GetValueFromByte(xValues[lastInsertedIndex + 1]);
            double xValueSpacingTmp = xValueSpacingNext - xValue;

            if (xValues.Count > 2)
            {
                if (Math.Abs(xValueSpacingTmp - currentXSpacingValue) > tolZero)
                {
                    AllEvenlySpaced = false;
                }
            }
            else if (xValueSpacingTmp == 0.0)
            {
                AllEvenlySpaced = false;
            }

            if (AllEvenlySpaced)
            {
                currentXSpacingValue = xValueSpacingTmp;
            }

            // if we've added points with the same X-value (which X-axis spacing is 0)
            // we shoud not overwrite the previous value
            if (xValueSpacingTmp < MinXSpacing && xValueSpacingTmp != 0.0)
            {
                MinXSpacing = xValueSpacingTmp;
            }
        }

        // the whole series has been inserted
        if (indexWhereInserted == 0 && lastInsertedIndex >= (xValues.Count - 1))
        {
            if (AllEvenlySpaced)
            {
                // Here the inserted points are the whole series, so their own step replaces any
                // spacing left from the joins.
                currentXSpacingValue = increment;
            }
        }

        // check if new data points contain Nan or boundary values
        CalculateContainsProperties(yValues, indexWhereInserted, insertedCount);
    }

    private void CalculateContainsProperties(ISciList<uint> yValues, int index, int count)
    {
        // Line series go through the update logic, which may rescan the whole Y series when both
        // flags are set.
        if (isLineSeries)
        {
            OnUpdate(yValues, index, count);
            return;
        }

        // When neither flag is set, one scan of the new range decides both.
        if (!DataContainsNaN && !DataContainsBoundaryValues)
        {
            RangeFlags checkResult = ValueScanner.ScanFlags<uint>(yValues.ItemsArray, index, count);
            DataContainsNaN = checkResult.ContainsNaN;
            DataContainsBoundaryValues = checkResult.ContainsBoundaryValues;
            return;
        }

        // A flag that is already true stays true, because adding points cannot remove such a
        // value. Only the flags still false are checked on the new points.
        if (!DataContainsNaN)
        {
            DataContainsNaN = yValues.ContainsNaN(index, count);
        }

        if (!DataContainsBoundaryValues)
        {
            DataContainsBoundaryValues = yValues.ContainsBoundaryValues(index, count);
        }
    }
    
    public override void OnUpdate(ISciList<uint> yValues, int indexWhereUpdated, int updatedCount, bool acceptsUnsortedData)
    {
        OnUpdate(yValues, indexWhereUpdated, updatedCount);
    }

    private void OnUpdate(ISciList<uint> yValues, int indexWhereUpdated, int updatedCount)
    {
        // updated values may have replaced NaN or boundary values, so the entire series is checked again
        if (DataContainsNaN && DataContainsBoundaryValues)
        {
            // When both flags are set, one combined scan over the whole series is cheaper than two
            // separate ones.
            RangeFlags checkResult = ValueScanner.ScanFlags<uint>(yValues.ItemsArray, 0, yValues.Count);
            DataContainsNaN = checkResult.ContainsNaN;
            DataContainsBoundaryValues = checkResult.ContainsBoundaryValues;
            return;
        }

        if (!DataContainsNaN && !DataContainsBoundaryValues)
        {
            RangeFlags checkResult = ValueScanner.ScanFlags<uint>(yValues.ItemsArray, indexWhereUpdated, updatedCount);
            DataContainsNaN = checkResult.ContainsNaN;
            DataContainsBoundaryValues = checkResult.ContainsBoundaryValues;
            return;
        }

        // A flag that is already true is checked again over the whole series, because the update
        // may have overwritten the only such value. A flag that is false only needs the updated
        // range, since old values were already clean.
        DataContainsNaN = DataContainsNaN
            ? yValues.ContainsNaN(0, yValues.Count)
            : yValues.ContainsNaN(indexWhereUpdated, updatedCount);

        DataContainsBoundaryValues = DataContainsBoundaryValues
            ? yValues.ContainsBoundaryValues(0, yValues.Count)
            : yValues.ContainsBoundaryValues(indexWhereUpdated, updatedCount);
    }

    public override void OnRemove(ISciList<byte> xValues, ISciList<uint> yValues, bool acceptsUnsortedData)
    {
        OnRemove(xValues, yValues);

        if (!acceptsUnsortedData && !AllAscending)
        {
            throw new InvalidOperationException(StringResources.GetString(170030));
        }
    }

    private void OnRemove(ISciList<byte> xValues, ISciList<uint> yValues)
    {            
        double spacing = 0d;
        double tolerance = currentXSpacingValue * ProblematicSpacingRelativeTol;
        // After a removal the spacing is worked out again from the whole series, not from the
        // removed range, and so is AllAscending, which the public overload checks.
        DataIsEvenlySpaced = xValues.IsEvenlySpaced(0, xValues.Count, tolerance, out spacing);
        currentXSpacingValue = DataIsEvenlySpaced ? spacing : currentXSpacingValue;
        RecomputeSortedAscending(xValues);

        // This replaces MinXSpacing outright with the step reported for the remaining series; it
        // is not a minimum over earlier values.
        MinXSpacing = spacing;

        // if the series contained NaN or boundary values, we perform entire series check for these values
        if (DataContainsNaN && DataContainsBoundaryValues)
        {
            RangeFlags checkResult = ValueScanner.ScanFlags<uint>(yValues.ItemsArray, 0, yValues.Count);
            DataContainsNaN = checkResult.ContainsNaN;
            DataContainsBoundaryValues = checkResult.ContainsBoundaryValues;
            return;
        }

        if (DataContainsNaN)
        {
            // Returning here leaves DataContainsBoundaryValues false, as it already was. Removing
            // points cannot bring in a new boundary value.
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

        MinXSpacing = Double.MaxValue;
        // Same starting spacing as a new instance, so tolerances after Clear match those of a
        // fresh calculator.
        currentXSpacingValue = 1d;
    }

    private static double GetValueFromByte(byte value)
    {
        // A byte widens to double exactly. The difference between two values can be negative when
        // the data is unsorted, for example 3 - 5 = -2.
        return value;
    }
}
