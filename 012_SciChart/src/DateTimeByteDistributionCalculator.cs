/*
 * Tracks, for a series of DateTime X values and byte Y values, whether X is sorted ascending and
 * evenly spaced, the current and smallest X spacing, and whether Y contains NaN or boundary
 * values. Each append, insert, update or remove updates these flags from the changed range and its
 * neighbours rather than rescanning everything, except on remove and where a set Y flag must be
 * rechecked. The stored spacing is kept between calls and also scales the tolerance used by the
 * next comparison. Clear returns the spacing state to its starting values.
 */
using System;


using SciChart.Charting.Model.DataSeries;
using SciChart.Charting.Numerics;
using SciChart.Data.Model;



/// <summary>
/// The <see cref="DateTimeByteDistributionCalculator"/> stores information about the X and Y Data, e.g. are the data X, Y evenly spaced
/// or is the X column sorted? 
/// </summary>
internal sealed class DateTimeByteDistributionCalculator : BaseDataDistributionCalculator<DateTime, byte>
{
    /// <summary>
    /// The minimum precision in double used by <see cref="DateTimeByteDistributionCalculator"/>.
    /// </summary>
    private const double MinPrecision = 0.000125;

    /// <summary>
    /// Last known even spacing in ticks; the next tolerance is this times MinPrecision, so at one
    /// second (10,000,000 ticks) gaps may differ by up to 1250 ticks.
    /// </summary>
    private double _xSpacing = 1;

    /// <summary>
    /// When true, Y flags for appended or inserted points go through UpdateContainsBoundaryValues,
    /// which can rescan the whole list.
    /// </summary>
    private bool _acceptsEvenlySpacedData;

    /// <summary>
    /// Starts optimistic: sorted and even until data proves otherwise, and MinXSpacing at
    /// double.MaxValue so any real gap replaces it.
    /// </summary>
    public DateTimeByteDistributionCalculator(bool acceptsEvenlySpacedData)
    {
        IsXSortedAscending = true;
        IsXEvenlySpaced = true;
        MinXSpacing = double.MaxValue;
        _acceptsEvenlySpacedData = acceptsEvenlySpacedData;
    }

    public bool IsXEvenlySpaced { get => DataIsEvenlySpaced; set => DataIsEvenlySpaced = value; }

    public bool IsXSortedAscending { get => DataIsSortedAscending; set => DataIsSortedAscending = value; }

    internal double XSpacing => _xSpacing;

    /// <summary>
    /// The flags are updated before the check, so they stay updated even when the exception is
    /// thrown.
    /// </summary>
    public override void OnAppend(ISciList<DateTime> xValues, ISciList<byte> yValues, int appendedCount, bool acceptsUnsortedData)
    {

        CalculateSpacingAndSorting(xValues, yValues, appendedCount);

        if (!acceptsUnsortedData && (!DataIsSortedAscending))
        {
            throw new InvalidOperationException(StringResources.GetString(258916));
        }
    }

    private void CalculateSpacingAndSorting(ISciList<DateTime> xValues, ISciList<byte> yValues, int appendedCount)
    {
        double newSpacing = default(double);

        int count = xValues.Count;
        // Index of the first appended point; with 5 points after appending 2, i is 3.
        int i = count - appendedCount;

        // Once false, sorting is never rechecked on append; it stays true only if the new block is
        // ordered and does not start below the previous last point.
        if (IsXSortedAscending)
        { IsXSortedAscending = (appendedCount == 1 || xValues.IsSortedAscending(i, appendedCount)) && (count <= 1 || i <= 0 || xValues[i] >= xValues[i - 1]); }

        // Stays 1 when a single point is appended, because IsEvenlySpaced is then not called.
        double spacing = 1;
        double doublePrecision = _xSpacing * MinPrecision;

        bool result = appendedCount == 1 || xValues.IsEvenlySpaced(i, appendedCount, doublePrecision, out spacing);
        // A single earlier point gives no spacing yet, so an even block sets it.
        if (i == 1 && appendedCount >= 2 && result)
            _xSpacing = spacing;

        if (appendedCount > 1)
        { MinXSpacing = spacing < MinXSpacing ? spacing : MinXSpacing; }

        if (!result)
        { IsXEvenlySpaced = false; }

        // With earlier data present, a multi-point block whose own spacing differs from the stored
        // spacing breaks evenness.
        if (count > appendedCount && appendedCount >= 2 && Math.Abs(_xSpacing - spacing) > doublePrecision)
        { IsXEvenlySpaced = false; }

        // Checks the gap across the join between the old last point and the first new point,
        // measured in ticks.
        if (i > 0)
        {
            double previousValPrecise = ConvertDateTimeForMath(xValues[i - 1]);
            newSpacing = ConvertDateTimeForMath(xValues[i]) - previousValPrecise;

            // With only two points there is no earlier spacing to compare against, so only a zero
            // gap breaks evenness.
            if (xValues.Count > 2)
            {
                if (Math.Abs(newSpacing - _xSpacing) > doublePrecision)
                { IsXEvenlySpaced = false; }
            }
            else if (newSpacing == 0)
            { IsXEvenlySpaced = false; }

            // While still even, the stored spacing follows the latest gap, which becomes the base
            // for the next tolerance.
            _xSpacing = IsXEvenlySpaced ? newSpacing : _xSpacing;

            // Zero gaps (duplicate times) are ignored when tracking the minimum spacing.
            MinXSpacing = newSpacing < MinXSpacing && newSpacing != 0 ? newSpacing : MinXSpacing;
        }

        // The whole list was just appended, so the block's own spacing becomes the stored spacing
        // if it was even.
        if (i == 0)
        {
            _xSpacing = (IsXEvenlySpaced ? spacing : _xSpacing);
        }

        CalculateContainsBoundaryValues(yValues, i, appendedCount);
    }

    public override void OnInsert(ISciList<DateTime> xValues, ISciList<byte> yValues, int indexWhereInserted, int insertedCount, bool acceptsUnsortedData)
    {
        CalculateSpacingAndSorting(xValues, yValues, indexWhereInserted, insertedCount);

        if (!acceptsUnsortedData && !IsXSortedAscending)
        {
            throw new InvalidOperationException(StringResources.GetString(258382));
        }
    }

    private void CalculateSpacingAndSorting(ISciList<DateTime> xValues, ISciList<byte> yValues,
        int indexWhereInserted, int insertedCount)
    {
        double spacing = default(double);

        // Index of the last inserted point; inserting 3 points at index 2 gives 4.
        int indexOfLastInsert = indexWhereInserted + insertedCount - 1;

        if (IsXSortedAscending)
        {
            bool insertedAreSorted = insertedCount == 1 || xValues.IsSortedAscending(indexWhereInserted, insertedCount);
            // An insert must also not exceed the following point, unlike an append, which has no
            // right neighbour.
            IsXSortedAscending = insertedAreSorted
                && (indexWhereInserted == 0 || xValues[indexWhereInserted] >= xValues[indexWhereInserted - 1])
                && (indexOfLastInsert >= xValues.Count - 1 || xValues[indexOfLastInsert] <= xValues[indexOfLastInsert + 1]);
        }

        spacing = 1;
        double doublePrecision = _xSpacing * MinPrecision;
        bool result = insertedCount == 1 || xValues.IsEvenlySpaced(indexWhereInserted, insertedCount, doublePrecision, out spacing);

        if (insertedCount > 1)
        { MinXSpacing = spacing < MinXSpacing ? spacing : MinXSpacing; }

        if (!result)
        { IsXEvenlySpaced = false; }

        if (xValues.Count > insertedCount  && insertedCount >= 2 && Math.Abs(_xSpacing - spacing) > doublePrecision)
        { IsXEvenlySpaced = false; }

        if (indexWhereInserted > 0)
        {
            double lastXVal = ConvertDateTimeForMath(xValues[indexWhereInserted - 1]);
            double newSpacing = ConvertDateTimeForMath(xValues[indexWhereInserted]) - lastXVal;

            if (xValues.Count > 2)
            {
                if (Math.Abs(newSpacing - _xSpacing) > doublePrecision)
                { IsXEvenlySpaced = false; }
            }
            else if (newSpacing == 0)
            { IsXEvenlySpaced = false; }

            _xSpacing = IsXEvenlySpaced ? newSpacing : _xSpacing;

            MinXSpacing = newSpacing < MinXSpacing && newSpacing != 0 ? newSpacing : MinXSpacing;
        }

        // Checks the gap on the right join, from the last inserted point to the point that now
        // follows it.
        if (indexOfLastInsert < xValues.Count - 1)
        {
            double lastXVal = ConvertDateTimeForMath(xValues[indexOfLastInsert]);
            double newSpacing = ConvertDateTimeForMath(xValues[indexOfLastInsert + 1]) - lastXVal;

            if (xValues.Count > 2)
            {
                if (Math.Abs(newSpacing - _xSpacing) > doublePrecision)
                { IsXEvenlySpaced = false; }
            }
            else if (newSpacing == 0)
            { IsXEvenlySpaced = false; }

            _xSpacing = IsXEvenlySpaced ? newSpacing : _xSpacing;

            MinXSpacing = newSpacing < MinXSpacing && newSpacing != 0 ? newSpacing : MinXSpacing;
        }

        // The insert filled the whole list, so its own spacing becomes the stored spacing.
        if (indexWhereInserted == 0 && indexOfLastInsert >= xValues.Count - 1)
        { _xSpacing = IsXEvenlySpaced ? spacing : _xSpacing; }

        CalculateContainsBoundaryValues(yValues, indexWhereInserted, insertedCount);
    }

    private void CalculateContainsBoundaryValues(ISciList<byte> yValues, int indexWhereInserted, int insertedCount)
    {
        if (_acceptsEvenlySpacedData)
        {
            UpdateContainsBoundaryValues(yValues, indexWhereInserted, insertedCount);
            return;
        }

        // Added values cannot clear a flag that is already set, so only flags still false are
        // checked against the new range; when both are false a single combined scan sets both.
        if (!DataContainsNaN && !DataContainsBoundaryValues)
        {
            var containsInfo = ValueScanner.ScanFlags<byte>(yValues.ItemsArray, indexWhereInserted, insertedCount);
            DataContainsNaN = containsInfo.ContainsNaN;
            DataContainsBoundaryValues = containsInfo.ContainsBoundaryValues;
            return;
        }

        if (!DataContainsNaN)
            DataContainsNaN = yValues.ContainsNaN(indexWhereInserted, insertedCount);

        if (!DataContainsBoundaryValues)
            DataContainsBoundaryValues = yValues.ContainsBoundaryValues(indexWhereInserted, insertedCount);
    }

    /// <summary>
    /// Only Y values change on update, so the X sorting and spacing state is left alone.
    /// </summary>
    public override void OnUpdate(ISciList<byte> yValues, int indexWhereUpdated, int updatedCount, bool acceptsUnsortedData)
    {
        UpdateContainsBoundaryValues(yValues, indexWhereUpdated, updatedCount);
    }

    private void UpdateContainsBoundaryValues(ISciList<byte> yValues, int indexWhereUpdated, int updatedCount)
    {
        // Updated values may have replaced the ones that set a flag, so a set flag needs a
        // full-list rescan; here both are set and one combined scan clears or keeps them.
        if (DataContainsNaN && DataContainsBoundaryValues)
        {
            var containsInfo = ValueScanner.ScanFlags<byte>(yValues.ItemsArray, 0, yValues.Count);
            DataContainsNaN = containsInfo.ContainsNaN;
            DataContainsBoundaryValues = containsInfo.ContainsBoundaryValues;
            return;
        }

        if (!DataContainsNaN && !DataContainsBoundaryValues)
        {
            var containsInfo = ValueScanner.ScanFlags<byte>(yValues.ItemsArray, indexWhereUpdated, updatedCount);
            DataContainsNaN = containsInfo.ContainsNaN;
            DataContainsBoundaryValues = containsInfo.ContainsBoundaryValues;
            return;
        }

        // A set flag is rechecked over the whole list; a clear one only needs the updated range.
        if (DataContainsNaN)
            DataContainsNaN = yValues.ContainsNaN(0, yValues.Count);
        else
            DataContainsNaN = yValues.ContainsNaN(indexWhereUpdated, updatedCount);

        if (DataContainsBoundaryValues)
            DataContainsBoundaryValues = yValues.ContainsBoundaryValues(0, yValues.Count);
        else
            DataContainsBoundaryValues = yValues.ContainsBoundaryValues(indexWhereUpdated, updatedCount);
    }

    public override void OnRemove(ISciList<DateTime> xValues, ISciList<byte> yValues, bool acceptsUnsortedData)
    {
        CalculateSpacingAndSorting(xValues, yValues);

        if (!acceptsUnsortedData)
        {
            if (!IsXSortedAscending)
            {
                throw new InvalidOperationException(StringResources.GetString(259888));
            }
        }
    }

    /// <summary>
    /// The removed range is not passed in, so spacing is recomputed over the whole list.
    /// </summary>
    private void CalculateSpacingAndSorting(ISciList<DateTime> xValues, ISciList<byte> yValues)
    {
        double spacing = default(double);
        double doublePrecision = _xSpacing * MinPrecision;
        DataIsEvenlySpaced = xValues.IsEvenlySpaced(0, xValues.Count, doublePrecision, out spacing);
        _xSpacing = DataIsEvenlySpaced ? spacing : _xSpacing;
        // Takes the spacing reported for the whole list, whatever value it holds.
        MinXSpacing = spacing;

        // Removing points cannot unsort a sorted list, so a scan is only needed when the list was
        // unsorted.
        if (!IsXSortedAscending)
        { IsXSortedAscending = xValues.IsSortedAscending(0, xValues.Count); }


        // Removal can only clear flags, so only flags that are set are rescanned.
        if (DataContainsNaN && DataContainsBoundaryValues)
        {
            var containsInfo = ValueScanner.ScanFlags<byte>(yValues.ItemsArray, 0, yValues.Count);
            DataContainsNaN = containsInfo.ContainsNaN;
            DataContainsBoundaryValues = containsInfo.ContainsBoundaryValues;
            return;
        }

        if (DataContainsNaN)
        {
            DataContainsNaN = yValues.ContainsNaN(0, yValues.Count);
            return;
        }

        if (DataContainsBoundaryValues)
            DataContainsBoundaryValues = yValues.ContainsBoundaryValues(0, yValues.Count);
    }

    /// <summary>
    /// Restores the constructor's spacing values so the next append starts as on a new series.
    /// </summary>
    public override void Clear()
    {
        base.Clear();
        _xSpacing = 1d;
        MinXSpacing = double.MaxValue;
    }

    /// <summary>
    /// Ticks are 100-nanosecond units, so every spacing and tolerance in this class is measured in
    /// ticks.
    /// </summary>
    private static double ConvertDateTimeForMath(DateTime dateTime)
    {
        return dateTime.Ticks;
    }
}
