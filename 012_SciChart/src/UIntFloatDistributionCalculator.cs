using System;

using SciChart.Charting.Model.DataSeries;
using SciChart.Core.Extensions;
using SciChart.Data.Model;

/// <summary>
/// Xy specialization of <see cref="BaseDataDistributionCalculator{TX,TY}"/> for uint X-Values and float Y-Values
/// </summary>
internal sealed class UIntFloatDistributionCalculator : BaseDataDistributionCalculator<uint, float>
{
    private const double Tolerance = 1.25e-4;
    private bool _beginWithOne;
    private double _xUnitsSpacing = 1.0;

    public UIntFloatDistributionCalculator(bool beginWithOne)
    {
        SortedAscending = true;
        EvenlySpaced = true;
        // Starts at MaxValue so that the first real gap measured always becomes the minimum.
        MinXSpacing = double.MaxValue;
        _beginWithOne = beginWithOne;
    }

    /// <summary>
    /// Returns true if the X Values in the current data series data are sorted in ascending order
    /// </summary>
    public bool SortedAscending
    {
        get { return DataIsSortedAscending; }
        set { DataIsSortedAscending = value; }
    }

    /// <summary>
    /// Returns true if the X data values in the current data series are evenly spaced
    /// </summary>
    public bool EvenlySpaced
    {
        get { return DataIsEvenlySpaced; }
        set { DataIsEvenlySpaced = value; }
    }

    /// <summary>
    /// Returns a double value that represents the spacing between each X data value. This
    /// value will be populated if <see cref="EvenlySpaced"/> returns true
    /// </summary>
    internal double CurrentXSpacing
    {
        get { return _xUnitsSpacing; }
    }

    /// <summary>
    /// Is invoked when data is appended into a <see cref="DataSeries{TX,TY}"/>, after it is appended but
    /// before the <see cref="IRenderableSeries"/> redraws / the Chart re draws
    /// </summary>
    /// <param name="xValues">The XValues container with the full dataset</param>
    /// <param name="yValues">The YValues container with the full dataset</param>
    /// <param name="appendedCount">The number of values which have been appended to <paramref name="xValues"/>
    /// and <paramref name="yValues"/></param>
    /// <param name="acceptsUnsortedData">If false, an exception is thrown when the data is not sorted ascending</param>

    public override void OnAppend(ISciList<uint> xValues, ISciList<float> yValues, int appendedCount, bool acceptsUnsortedData)
    {
        DoCheckIsSortedAndEvenlySpaced(xValues, yValues, appendedCount);

        if (acceptsUnsortedData == false)
        {
            if (SortedAscending == false)
            {
                throw new InvalidOperationException(StringResources.GetString(118028));
            }
        }
    }

    private void DoCheckIsSortedAndEvenlySpaced(ISciList<uint> xValues, ISciList<float> yValues, int updateCount)
    {
        int numberOfValues = xValues.Count;

        int startIndex = numberOfValues - updateCount;

        if (SortedAscending)
        {
            // A single appended point is trivially sorted on its own; its order against the
            // previous point is checked next.
            SortedAscending = updateCount == 1 || xValues.IsSortedAscending(startIndex, updateCount);

            // Most curves will be sorted ascending, so if we detect an X[index] < X[index-1] then we know the data isn't sorted ascending
            var isPreviousLargerThanCurrent = numberOfValues > 1 && startIndex > 0 && xValues[startIndex] < xValues[startIndex - 1];
            SortedAscending &= isPreviousLargerThanCurrent == false;
        }

        double xUnitsSpacing = 1.0;
        // The tolerance scales with the current spacing, so with a spacing of 4 the allowed drift
        // is 4 * 1.25e-4 = 0.0005; uint X values make any real gap at least 1, so in practice only
        // exact equality passes.
        double tolerance = _xUnitsSpacing * Tolerance;
        var isIntermediatePoint = updateCount == 1 || xValues.IsEvenlySpaced(startIndex, updateCount, tolerance, out xUnitsSpacing);

        if (updateCount > 1)
        {
            // The xUnitsSpacing will be the detected difference if updateCount > 1
            MinXSpacing = xUnitsSpacing < MinXSpacing ? xUnitsSpacing : MinXSpacing;
        }

        if (isIntermediatePoint == false)
        {
            EvenlySpaced = false;
        }

        // A single earlier point gives no spacing yet, so an even block sets it.
        if (startIndex == 1 && updateCount >= 2 && isIntermediatePoint)
        {
            _xUnitsSpacing = xUnitsSpacing;
        }

        // Only compare against the stored spacing when earlier points existed and the new block
        // had at least two points; a first append has nothing to agree with, and a single point
        // yields no measured spacing.
        if (numberOfValues > updateCount && updateCount >= 2 && Math.Abs(_xUnitsSpacing - xUnitsSpacing) > tolerance)
        {
            EvenlySpaced = false;
        }

        // Use the first appended datapoint and its predecessor to calculate X Spacing
        if (startIndex > 0)
        {
            double value = XToDouble(xValues[startIndex - 1]);
            double newXSpacing = XToDouble(xValues[startIndex]) - value;

            // With only two points there is no prior spacing to compare, but equal X values would
            // store a spacing of zero.
            if (xValues.Count <= 2)
            {
                // If this is the second point added, then an invalid spacing is 
                // caused if X[1] == X[0] as _xUnitsSpacing will be Zero
                if (newXSpacing == 0)
                {
                    EvenlySpaced = false;
                }
            }
            else if (Math.Abs(newXSpacing - _xUnitsSpacing) > tolerance)
            {
                EvenlySpaced = false;
            }

            // Once the series is uneven the stored spacing is frozen at its last even value rather
            // than overwritten with a stray gap.
            _xUnitsSpacing = EvenlySpaced ? newXSpacing : _xUnitsSpacing;
            // A zero gap (duplicate X) is never taken as the smallest spacing, so MinXSpacing
            // stays usable as a divisor-like width.
            MinXSpacing = newXSpacing < MinXSpacing && newXSpacing != 0 ? newXSpacing : MinXSpacing;
        }

        // With no predecessor the spacing comes only from the appended block itself; for a single
        // point it stays at the default 1.0.
        if (startIndex == 0)
        {
            _xUnitsSpacing = EvenlySpaced ? xUnitsSpacing : _xUnitsSpacing;
        }

        CheckDataContainsNaN(startIndex, updateCount, yValues);
    }

    private void CheckDataContainsNaN(int startIndex, int count, ISciList<float> yValues)
    {
        // This path reuses the update logic, which can also clear flags, instead of the append
        // logic below, which only ever sets them.
        if (_beginWithOne)
        {
            CheckDataContainsNaN(yValues, startIndex, count);
            return;
        }

        // check if we've already confirmed the series does contain NaNs
        if (!DataContainsNaN)
        {
            if (!DataContainsBoundaryValues)
            {
                // A single combined scan finds both kinds of values when neither is known yet.
                var checks = ValueScanner.ScanFlags<float>(yValues.ItemsArray, startIndex, count);

                DataContainsNaN = checks.ContainsNaN;
                DataContainsBoundaryValues = checks.ContainsBoundaryValues;
                return;
            }

            DataContainsNaN = yValues.ContainsNaN(startIndex, count);
        }

        // if we haven't confirmed boundary values, check these too
        if (!DataContainsBoundaryValues)
            DataContainsBoundaryValues = yValues.ContainsBoundaryValues(startIndex, count);

    }

    /// <summary>
    /// Is invoked when data is inserted into a <see cref="DataSeries{TX,TY}"/>, after it is inserted but
    /// before the <see cref="IRenderableSeries"/> redraws / the Chart re draws
    /// </summary>
    /// <param name="xValues">The XValues container with the full dataset</param>
    /// <param name="yValues">The YValues container with the full dataset</param>
    /// <param name="indexWhereInserted">The index at which data was inserted into <paramref name="xValues"/> and 
    /// <paramref name="yValues"/></param>
    /// <param name="insertedCount">The number of values which have been inserted</param>
    /// <param name="acceptsUnsortedData">If false, an exception is thrown when the data is not sorted ascending</param>
    public override void OnInsert(ISciList<uint> xValues, ISciList<float> yValues, int indexWhereInserted, int insertedCount, bool acceptsUnsortedData)
    {
        DoCheckIsSortedAndEvenlySpaced(xValues, yValues, indexWhereInserted, insertedCount);

        if (acceptsUnsortedData == false)
        {
            if (SortedAscending == false)
            {
                throw new InvalidOperationException(StringResources.GetString(119798));
            }
        }
    }

    private void DoCheckIsSortedAndEvenlySpaced(ISciList<uint> xValues, ISciList<float> yValues, int indexWhereInserted, int updateCount)
    {
        int endIndex = indexWhereInserted + updateCount - 1;

        if (SortedAscending)
        {
            var isSortedAscending = updateCount != 1 ? xValues.IsSortedAscending(indexWhereInserted, updateCount) : true;
            var isPreviousLargerThanCurrent = indexWhereInserted != 0 && xValues[indexWhereInserted] < xValues[indexWhereInserted - 1];
            var isNextSmallerThanCurrent = endIndex < (xValues.Count - 1) && xValues[endIndex] > xValues[endIndex + 1];
            SortedAscending = isSortedAscending && !isPreviousLargerThanCurrent && !isNextSmallerThanCurrent;
        }

        double xUnitsSpacing = 1.0;
        double tolerance = _xUnitsSpacing * Tolerance;
        var isIntermediatePoint = updateCount == 1 || xValues.IsEvenlySpaced(indexWhereInserted, updateCount, tolerance, out xUnitsSpacing);

        if (updateCount > 1)
        {
            // The xUnitsSpacing will be the detected difference if updateCount > 1
            MinXSpacing = xUnitsSpacing < MinXSpacing ? xUnitsSpacing : MinXSpacing;
        }

        if (isIntermediatePoint == false)
        {
            EvenlySpaced = false;
        }

        if (xValues.Count > updateCount && updateCount >= 2 && Math.Abs(_xUnitsSpacing - xUnitsSpacing) > tolerance)
        {
            EvenlySpaced = false;
        }

        if (indexWhereInserted > 0)
        {
            double value = XToDouble(xValues[indexWhereInserted - 1]);
            double newXSpacing = XToDouble(xValues[indexWhereInserted]) - value;

            if (xValues.Count <= 2)
            {
                // If this is the second point added, then an invalid spacing is 
                // caused if X[1] == X[0] as _xUnitsSpacing will be Zero
                if (newXSpacing == 0)
                {
                    EvenlySpaced = false;
                }
            }
            else if (Math.Abs(newXSpacing - _xUnitsSpacing) > tolerance)
            {
                EvenlySpaced = false;
            }

            _xUnitsSpacing = EvenlySpaced ? newXSpacing : _xUnitsSpacing;
            MinXSpacing = newXSpacing < MinXSpacing && newXSpacing != 0 ? newXSpacing : MinXSpacing;
        }

        // Insertion also creates a new gap to the following point, which must match the spacing
        // just like the gap to the preceding point.
        if (endIndex < xValues.Count - 1)
        {
            double value = XToDouble(xValues[endIndex]);
            double newXSpacing = XToDouble(xValues[endIndex + 1]) - value;

            if (xValues.Count <= 2)
            {
                // If this is the second point added, then an invalid spacing is 
                // caused if X[1] == X[0] as _xUnitsSpacing will be Zero
                if (newXSpacing == 0)
                {
                    EvenlySpaced = false;
                }
            }
            else if (Math.Abs(newXSpacing - _xUnitsSpacing) > tolerance)
            {
                EvenlySpaced = false;
            }

            _xUnitsSpacing = EvenlySpaced ? newXSpacing : _xUnitsSpacing;
            MinXSpacing = newXSpacing < MinXSpacing && newXSpacing != 0 ? newXSpacing : MinXSpacing;
        }

        // Only when the insert covers the whole series do neither neighbour checks run, so the
        // spacing must come from the inserted block alone.
        if (indexWhereInserted == 0 && endIndex >= xValues.Count - 1)
        {
            _xUnitsSpacing = EvenlySpaced ? xUnitsSpacing : _xUnitsSpacing;
        }

        CheckDataContainsNaN(indexWhereInserted, updateCount, yValues);
    }

    public override void OnUpdate(ISciList<float> yValues, int indexWhereUpdated, int updatedCount, bool acceptsUnsortedData)
    {
        CheckDataContainsNaN(yValues, indexWhereUpdated, updatedCount);
    }

    private void CheckDataContainsNaN(ISciList<float> yValues, int indexWhereUpdated, int count)
    {
        // With both flags set, the update may have overwritten the only NaN or boundary value, so
        // the full array is rescanned instead of just the changed range.
        if (DataContainsNaN && DataContainsBoundaryValues)
        {
            // Both flags are set, the update may have cleared them, so check the whole array
            var checks = ValueScanner.ScanFlags<float>(yValues.ItemsArray, 0, yValues.Count);

            DataContainsNaN = checks.ContainsNaN;
            DataContainsBoundaryValues = checks.ContainsBoundaryValues;
            return;
        }

        if (!DataContainsNaN && !DataContainsBoundaryValues)
        {
            // Neither flag is set, so only the updated values need to be checked
            var checks = ValueScanner.ScanFlags<float>(yValues.ItemsArray, indexWhereUpdated, count);

            DataContainsNaN = checks.ContainsNaN;
            DataContainsBoundaryValues = checks.ContainsBoundaryValues;
            return;
        }

        // A set flag can only be cleared by checking every value; a clear flag can only become set
        // through the changed range.
        if (DataContainsNaN)
            DataContainsNaN = yValues.ContainsNaN(0, yValues.Count);
        else
            DataContainsNaN = yValues.ContainsNaN(indexWhereUpdated, count);

        if (DataContainsBoundaryValues)
            // Check the whole cachedValues array
            DataContainsBoundaryValues = yValues.ContainsBoundaryValues(0, yValues.Count);
        else
            // Update to a subset of values, check for boundary values again
            DataContainsBoundaryValues = yValues.ContainsBoundaryValues(indexWhereUpdated, count);
    }

    /// <summary>
    /// Is invoked when data is removed from a <see cref="DataSeries{TX,TY}"/>, after it is removed but
    /// before the <see cref="IRenderableSeries"/> redraws / the Chart re draws
    /// </summary>
    /// <param name="xValues">The XValues container with the full dataset</param>
    /// <param name="yValues">The YValues container with the full dataset</param>
    /// <param name="acceptsUnsortedData">If false, an exception is thrown when the data is not sorted ascending</param>
    public override void OnRemove(ISciList<uint> xValues, ISciList<float> yValues, bool acceptsUnsortedData)
    {
        DoCheckSortAndCalculateXSpacingDataRemoved(xValues, yValues);

        if (acceptsUnsortedData == false)
        {
            if (SortedAscending == false)
            {
                throw new InvalidOperationException(StringResources.GetString(119256));
            }
        }
    }

    private void DoCheckSortAndCalculateXSpacingDataRemoved(ISciList<uint> xValues, ISciList<float> yValues)
    {
        double xSpacing = 1.0;
        double tolerance = _xUnitsSpacing * Tolerance;
        // Removal can change any gap, so evenness and spacing are recomputed over the whole series
        // rather than incrementally.
        EvenlySpaced = xValues.IsEvenlySpaced(0, xValues.Count, tolerance, out xSpacing);
        _xUnitsSpacing = EvenlySpaced ? xSpacing : _xUnitsSpacing;
        RecomputeSortedAscending(xValues);

        // Unlike append and insert, the minimum is replaced, not lowered, since the smallest gap
        // may have been removed.
        MinXSpacing = xSpacing;

        // A flag that is already false cannot become true by removing data, so only set flags are
        // rechecked.
        if (DataContainsNaN && DataContainsBoundaryValues)
        {
            // do a fast check for NaNs and Boundary Values. A call to ContainsNaN would be slow.
            var checks = ValueScanner.ScanFlags<float>(yValues.ItemsArray, 0, yValues.Count);

            DataContainsNaN = checks.ContainsNaN;
            DataContainsBoundaryValues = checks.ContainsBoundaryValues;
            return;
        }

        if (DataContainsNaN)
        {
            DataContainsNaN = yValues.ContainsNaN(0, yValues.Count);
            return;
        }

        if (DataContainsBoundaryValues) DataContainsBoundaryValues = yValues.ContainsBoundaryValues(0, yValues.Count);
    }

    /// <summary>
    /// Is invoked when all data is removed from a <see cref="DataSeries{TX,TY}"/>, after it is removed but
    /// before the <see cref="IRenderableSeries"/> redraws / the Chart re draws
    /// </summary>
    public override void Clear()
    {
        base.Clear();

        // Resets to the same defaults as the constructor, so the next data starts from an empty
        // state.
        _xUnitsSpacing = 1.0;
        MinXSpacing = double.MaxValue;
    }

    private static double XToDouble(uint x)
    {
        return x;
    }
}
