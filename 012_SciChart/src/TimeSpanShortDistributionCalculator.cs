using System;
using SciChart.Charting.Model.DataSeries;
using SciChart.Core.Extensions;
using SciChart.Data.Model;

/// <summary>
/// Data Distribution Calculator for <see cref="TimeSpan"/>, this class functions like <see cref="DateTimeDataDistributionCalculator"/>, see docs on that.
/// </summary>
internal sealed class TimeSpanShortDistributionCalculator : BaseDataDistributionCalculator<TimeSpan, short>
{
    /// <summary>Tolerance, relative to the sample spacing, to determine whether values are evenly spaced or not</summary>
    private const double TolerancePercentValues = 0.000125;

    private bool isRegular;

    /// <summary>Sample spacing</summary>
    private double sampleSpacing = 1;

    public TimeSpanShortDistributionCalculator(bool supportUnsortedData)
    {
        SortedAscending = true;
        EvenlySpaced = true;
        MinXSpacing = double.MaxValue; // We want the MinXSpacing = min distance btw 2 data points only
        isRegular = supportUnsortedData;
    }

    /// <summary>
    /// Public property specifying if data is Sorted
    /// </summary>
    public bool SortedAscending
    {
        get { return DataIsSortedAscending; }
        set { DataIsSortedAscending = value; }
    }

    /// <summary>
    /// Public property specifying if data is evenly spaced
    /// </summary>
    public bool EvenlySpaced
    {
        get { return DataIsEvenlySpaced; }
        set { DataIsEvenlySpaced = value; }
    }

    /// <summary>
    /// Returns the calculated sample (X) spacing
    /// </summary>
    internal double XSpacing
    {
        get { return sampleSpacing; }
    }

    /// <summary>
    /// Called when data is appended
    /// </summary>
    /// <param name="xValues">The X series</param>
    /// <param name="yValues">The Y series</param>
    /// <param name="appendedCount">The count of values appended, starting from the end of the <paramref name="xValues"/></param>
    /// <param name="acceptsUnsortedData">If false, an exception is thrown when the data is not sorted</param>
    public override void OnAppend(ISciList<TimeSpan> xValues, ISciList<short> yValues, int appendedCount, bool acceptsUnsortedData)
    {
        OnAppend(xValues, yValues, appendedCount);

        if (!acceptsUnsortedData && !DataIsSortedAscending)
        {
            // The flags above are updated before this check, so they still describe the data when
            // the exception is thrown.
            throw new InvalidOperationException(StringResources.GetString(239370));
        }
    }

    private void OnAppend(ISciList<TimeSpan> xValues, ISciList<short> yValues, int appendedCount)
    {
        var lengthX = xValues.Count;
        // Index of the first appended point. For example, 10 points after appending 3 gives 7.
        var arrayIndex = lengthX - appendedCount;

        // Determine if the data are sorted. If it's already false, no need to check again
        if (SortedAscending)
        {
            var isSortedData = appendedCount == 1 || xValues.IsSortedAscending(arrayIndex, appendedCount);
            // Compares the first appended value with the last existing one. An append into an
            // empty series, or of the only point, cannot break the order.
            var isSortedBoundary = lengthX <= 1 || arrayIndex <= 0 || xValues[arrayIndex] >= xValues[arrayIndex - 1];
            SortedAscending = isSortedData & isSortedBoundary;
        }

        // Tolerance is relative to sample spacing
        double currentSampleSpacing = 1;
        // Tolerance scales with the current spacing, measured in ticks. A spacing of one second
        // (10,000,000 ticks) allows a drift of 1,250 ticks.
        var tolerance = (sampleSpacing * TolerancePercentValues);

        // Determine if the data are evenly spaced
        var dataIsEvenlySpaced = appendedCount == 1 || xValues.IsEvenlySpaced(arrayIndex, appendedCount, tolerance, out currentSampleSpacing);

        // Keep track of the minimum spacing between points
        if (appendedCount > 1)
        {
            // Only a range of two or more points reports its own spacing. A single point leaves
            // currentSampleSpacing at 1, so that value is not used here.
            MinXSpacing = currentSampleSpacing < MinXSpacing
                ? currentSampleSpacing
                : MinXSpacing;
        }

        // If the existing or new data are not evenly spaced then the end result isn't
        if (!dataIsEvenlySpaced)
        {
            EvenlySpaced = false;
        }

        // A single earlier point gives no spacing yet, so an even block sets it.
        if (arrayIndex == 1 && appendedCount >= 2 && dataIsEvenlySpaced)
        {
            sampleSpacing = currentSampleSpacing;
        }

        // If there is a boundary between previous data and this, and the sample spacing doesn't match, then the appended data
        // aren't evenly spaced
        if (lengthX > appendedCount && appendedCount >= 2 && Math.Abs(sampleSpacing - currentSampleSpacing) > tolerance)
        {
            EvenlySpaced = false;
        }

        // Check that the sample spacing between the existing data and the new data is within tolerance
        if (arrayIndex > 0)
        {
            // Calculate the spacing between this and the previous value
            var previous = CastToDouble(xValues[arrayIndex - 1]);
            var deltaX = CastToDouble(xValues[arrayIndex]) - previous;

            // With just two points there is no earlier spacing to compare against, so only a zero
            // gap counts as uneven.
            if (xValues.Count > 2)
            {
                // Check data is evenly spaced, within tolerance
                if (Math.Abs(deltaX - sampleSpacing) > tolerance)
                    EvenlySpaced = false;
            }
            else if (deltaX == 0)
            {
                EvenlySpaced = false;
            }

            // if data is still evenly spaced, store spacing as new sample spacing
            sampleSpacing = EvenlySpaced ? deltaX : sampleSpacing;

            // Keep track of the min spacing between adjacent values
            MinXSpacing = deltaX < MinXSpacing && deltaX != 0 ? deltaX : MinXSpacing;
        }

        // If there was no previous data, use the spacing of the appended range
        if (arrayIndex == 0)
            sampleSpacing = EvenlySpaced ? currentSampleSpacing : sampleSpacing;

        // Runs last, so Y scanning is not affected by the X checks above.
        UpdateYValueFlags(yValues, arrayIndex, appendedCount);
    }

    /// <summary>
    /// Called when data is inserted. <paramref name="indexWhereInserted"/> determines where it is inserted
    /// </summary>
    /// <param name="xValues">The X-series</param>
    /// <param name="yValues">The Y-series</param>
    /// <param name="indexWhereInserted">The point or index within the series where insert occurred</param>
    /// <param name="insertedCount">The count of items inserted, starting at <paramref name="indexWhereInserted"/></param>
    /// <param name="acceptsUnsortedData">If false, an exception is thrown when the data is not sorted</param>
    public override void OnInsert(ISciList<TimeSpan> xValues, ISciList<short> yValues, int indexWhereInserted, int insertedCount, bool acceptsUnsortedData)
    {
        OnInsert(xValues, yValues, indexWhereInserted, insertedCount);

        if (!acceptsUnsortedData && !SortedAscending)
        {
            // Thrown after the flags are updated, matching OnAppend.
            throw new InvalidOperationException(StringResources.GetString(239100));
        }
    }

    private void OnInsert(ISciList<TimeSpan> xValues, 
        ISciList<short> yValues, int indexWhereInserted, int insertedCount)
    {
        var nvalues = insertedCount;
        // Index of the last inserted point. For example, inserting 2 at index 4 gives 5.
        var lastIndex = indexWhereInserted + insertedCount - 1;

        // Determine if the data are sorted
        if (SortedAscending) // If it's already false, no need to check again
        {
            var dataIsSorted = nvalues == 1 || xValues.IsSortedAscending(indexWhereInserted, nvalues);
            // Sorted only if the inserted range is ascending and fits between both of its
            // neighbours. A range at either end skips that side's check.
            SortedAscending = dataIsSorted
                && (indexWhereInserted == 0 || xValues[indexWhereInserted] >= xValues[indexWhereInserted - 1])
                && (lastIndex >= xValues.Count - 1 || xValues[lastIndex] <= xValues[lastIndex + 1]);
        }

        double currentSampleSpacing = 1;
        var tolerance = (sampleSpacing * TolerancePercentValues);

        var dataIsEvenlySpaced = nvalues == 1 || xValues.IsEvenlySpaced(indexWhereInserted, nvalues, tolerance, out currentSampleSpacing);

        if (nvalues > 1)
        {
            MinXSpacing = currentSampleSpacing < MinXSpacing
                ? currentSampleSpacing
                : MinXSpacing;
        }

        if (!dataIsEvenlySpaced)
        {
            EvenlySpaced = false;
        }

        // If there is a boundary between previous data and this, and the sample spacing doesn't match, then the inserted data
        // aren't evenly spaced
        if (xValues.Count > nvalues && nvalues >= 2 && Math.Abs(sampleSpacing - currentSampleSpacing) > tolerance)
        {
            EvenlySpaced = false;
        }

        // Check that the sample spacing between the existing data and the new data is within tolerance
        if (indexWhereInserted > 0)
        {
            // Calculate the spacing between this and the previous value
            var previous = CastToDouble(xValues[indexWhereInserted - 1]);
            var deltaX = CastToDouble(xValues[indexWhereInserted]) - previous;

            if (xValues.Count > 2)
            {
                // Check data is evenly spaced, within tolerance
                if (Math.Abs(deltaX - sampleSpacing) > tolerance)
                    EvenlySpaced = false;
            }
            else if (deltaX == 0)
            {
                EvenlySpaced = false;
            }
            sampleSpacing = EvenlySpaced ? deltaX : sampleSpacing;

            // Keep track of the min spacing between adjacent values
            MinXSpacing = deltaX < MinXSpacing && deltaX != 0 ? deltaX : MinXSpacing;
        }
        // This block checks the gap to the point after the range, if there is one.
        if (lastIndex < xValues.Count - 1)
        {
            var last = CastToDouble(xValues[lastIndex]);
            var deltaX = CastToDouble(xValues[lastIndex + 1]) - last;

            if (xValues.Count > 2)
            {
                // Check data is evenly spaced, within tolerance
                if (Math.Abs(deltaX - sampleSpacing) > tolerance)
                    EvenlySpaced = false;
            }
            else if (deltaX == 0)
            {
                EvenlySpaced = false;
            }
            sampleSpacing = EvenlySpaced ? deltaX : sampleSpacing;

            MinXSpacing = deltaX < MinXSpacing && deltaX != 0 ? deltaX : MinXSpacing;
        }

        // If the inserted range is the whole series, use its spacing
        if (indexWhereInserted == 0 && lastIndex >= xValues.Count - 1)
        {
            sampleSpacing = EvenlySpaced ? currentSampleSpacing : sampleSpacing;
        }

        UpdateYValueFlags(yValues, indexWhereInserted, nvalues);
    }

    /// <summary>
    /// Outside the isRegular path, flags only move from false to true here: newly added values can
    /// set a flag but never clear one.
    /// </summary>
    private void UpdateYValueFlags(ISciList<short> yValues, int startIndex, int count)
    {
        // When isRegular is set, the range is handled like an update, which may rescan and clear
        // flags.
        if (isRegular)
        {
            OnUpdate(yValues, startIndex, count);
            return;
        }

        // With both flags clear, one scan of the new range sets both at once.
        if (!DataContainsNaN && !DataContainsBoundaryValues)
        {
            var flags = ValueScanner.ScanFlags<short>(yValues.ItemsArray, startIndex, count);
            DataContainsNaN = flags.ContainsNaN;
            DataContainsBoundaryValues = flags.ContainsBoundaryValues;
            return;
        }

        // Only a flag that is still clear needs checking. A set flag stays set because the older
        // values still hold.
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
    /// Called when Y-values are updated
    /// </summary>
    /// <param name="yValues">The Y-series, of type <see cref="ISciList{T}"/></param>
    /// <param name="indexWhereUpdated">The point, or index of Y-series where update occurred</param>
    /// <param name="updatedCount">The number of Y-values updated</param>
    /// <param name="acceptsUnsortedData">Ignored on Update</param>
    public override void OnUpdate(ISciList<short> yValues, int indexWhereUpdated, int updatedCount, bool acceptsUnsortedData)
    {
        OnUpdate(yValues, indexWhereUpdated, updatedCount);
    }

    private void OnUpdate(ISciList<short> yValues, int indexWhereUpdated, int updatedCount)
    {
        // Both flags set: the update may have cleared them, so the whole series is scanned again
        if (DataContainsNaN && DataContainsBoundaryValues)
        {
            var flags = ValueScanner.ScanFlags<short>(yValues.ItemsArray, 0, yValues.Count);
            DataContainsNaN = flags.ContainsNaN;
            DataContainsBoundaryValues = flags.ContainsBoundaryValues;
            return;
        }

        // No flags set: only the updated values need checking
        if (!DataContainsNaN && !DataContainsBoundaryValues)
        {
            var flags = ValueScanner.ScanFlags<short>(yValues.ItemsArray, indexWhereUpdated, updatedCount);
            DataContainsNaN = flags.ContainsNaN;
            DataContainsBoundaryValues = flags.ContainsBoundaryValues;
            return;
        }

        // Each flag is treated on its own: a set flag gets a full rescan, and a clear flag only
        // checks the updated range.
        if (DataContainsNaN)
        {
            DataContainsNaN = yValues.ContainsNaN(0, yValues.Count);
        }
        else
        {
            DataContainsNaN = yValues.ContainsNaN(indexWhereUpdated, updatedCount);
        }

        if (DataContainsBoundaryValues)
        {
            DataContainsBoundaryValues = yValues.ContainsBoundaryValues(0, yValues.Count);
            return;
        }
        DataContainsBoundaryValues = yValues.ContainsBoundaryValues(indexWhereUpdated, updatedCount);
    }

    /// <summary>
    /// Called when data is removed
    /// </summary>
    /// <param name="xValues">The X-series</param>
    /// <param name="yValues">The Y-series</param>
    /// <param name="acceptsUnsortedData">If false, an exception is thrown when the data is not sorted</param>
    public override void OnRemove(ISciList<TimeSpan> xValues, ISciList<short> yValues, bool acceptsUnsortedData)
    {
        OnRemove(xValues, yValues);

        if (!acceptsUnsortedData && !SortedAscending)
        {
            throw new InvalidOperationException(StringResources.GetString(240614));
        }
    }

    private void OnRemove(ISciList<TimeSpan> xValues, ISciList<short> yValues)
    {
        double currentSampleSpacing;
        // Uses the spacing from before the removal as the tolerance base.
        var tolerance = (sampleSpacing * TolerancePercentValues); 
            
        // when a point is removed we need to check sample spacing validity and reset minXSpacing
        DataIsEvenlySpaced = xValues.IsEvenlySpaced(0, xValues.Count, tolerance, out currentSampleSpacing);
        sampleSpacing = DataIsEvenlySpaced ? currentSampleSpacing : sampleSpacing;
        RecomputeSortedAscending(xValues);
        // Takes the spacing reported by the whole-series check in place of a running minimum.
        MinXSpacing = currentSampleSpacing;

        // Check for boundary values, NaN etc...
        if (DataContainsNaN && DataContainsBoundaryValues)
        {
            var flags = ValueScanner.ScanFlags<short>(yValues.ItemsArray, 0, yValues.Count);
            DataContainsNaN = flags.ContainsNaN;
            DataContainsBoundaryValues = flags.ContainsBoundaryValues;
            return;
        }

        if (DataContainsNaN)
        {
            DataContainsNaN = yValues.ContainsNaN(0, yValues.Count);
            // Returning here skips the boundary check. That check runs only when DataContainsNaN
            // was clear.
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

        // Sample spacing of 1 means that 2 time series points are always evenly spaced (currentSampleSpacing = deltaX = 1).
        sampleSpacing = 1;
        // Starting at MaxValue ensures the first real gap always becomes the minimum.
        MinXSpacing = double.MaxValue;
    }

    /// <summary>
    /// Private method converts the <see cref="TimeSpan"/> into its ticks and returns it
    /// </summary>
    /// <param name="value">The input data</param>
    /// <returns>The converted datavalue</returns>
    private static double CastToDouble(TimeSpan value)
    {
        // All spacing and tolerance arithmetic in this class works in ticks.
        return value.Ticks;
    }
}
