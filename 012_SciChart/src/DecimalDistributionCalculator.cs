/*
 * Tracks, as decimal X/Y points are appended, inserted, updated or removed, whether X stays sorted
 * ascending and evenly spaced, the smallest X gap seen, and whether Y holds NaN or boundary
 * values. Append and insert scan only the changed block plus its seams with neighbours, comparing
 * gaps with a reference spacing _xSpacing within a relative tolerance. On those paths the sorted
 * and evenly spaced flags can only be cleared, never set again, while OnRemove recomputes them
 * over all X values. Each structural hook throws after its scan when the series rejects unsorted
 * data and X is no longer ascending.
 */
using System;
using SciChart.Charting.Model.DataSeries;
using SciChart.Core.Extensions;
using SciChart.Data.Extensions;
using SciChart.Data.Model;

/// <summary>
/// Represents a DataDistributionCalculator for a XyDataSeries which contains decimal X,Y values
/// </summary>
internal sealed class DecimalDistributionCalculator : BaseDataDistributionCalculator<decimal, decimal>
{
    /// <summary>
    /// Tolerance is relative to the reference spacing: with _xSpacing 2.0, epsilon is 0.00025, so
    /// gaps from 1.99975 to 2.00025 count as equal.
    /// </summary>
    private const double EPSILON_MULTIPLIER = 0.000125;
    private readonly bool _isXWarping;
    /// <summary>
    /// Reference gap between adjacent X values; starting at 1.0 gives a first epsilon of 0.000125.
    /// </summary>
    private double _xSpacing = 1.0;

    public DecimalDistributionCalculator(bool isXWarping)
    {
        // Flags start true and are only cleared by scans, and MinXSpacing starts at MaxValue so
        // the first measured gap always replaces it.
        IsSortedAscending = IsEvenlySpaced = true;
        MinXSpacing = double.MaxValue;
        _isXWarping = isXWarping;
    }

    public bool IsSortedAscending
    {
        get { return DataIsSortedAscending; }
        set { DataIsSortedAscending = value; }
    }

    public bool IsEvenlySpaced
    {
        get { return DataIsEvenlySpaced; }
        set { DataIsEvenlySpaced = value; }
    }

    internal double XSpacing => _xSpacing;

    public override void OnAppend(ISciList<decimal> xValues, ISciList<decimal> yValues, int appendedCount, bool acceptsUnsortedData)
    {
        // The scan runs before the check, so spacing and flag state already include the appended
        // block even when the exception is thrown.
        ScanData(xValues, yValues, appendedCount);
        if (!acceptsUnsortedData && !DataIsSortedAscending)
        {
            throw new System.InvalidOperationException(StringResources.GetString(50656));
        }
    }

    private void ScanData(ISciList<decimal> xValues, ISciList<decimal> yValues, int count)
    {
        var totalCount = xValues.Count;
        // Appended points are taken to sit at the end: with 10 values after appending 3, the new
        // block starts at index 7.
        var startingIndex = totalCount - count;

        if (IsSortedAscending)
        {
            // Check the appended values are sorted and continue the existing sequence
            var appendedSorted = count == 1 || xValues.IsSortedAscending(startingIndex, count);
            // The seam check compares the first new X with the last old one; with no earlier
            // values there is nothing to compare.
            var continuesSequence = totalCount <= 1 || startingIndex <= 0 || xValues[startingIndex] >= xValues[startingIndex - 1];
            IsSortedAscending = appendedSorted & continuesSequence;
        }

        // For a single point IsEvenlySpaced is not called, so distance stays 1.0; only blocks of
        // two or more feed their gap into MinXSpacing.
        double distance = 1.0, epsilon = _xSpacing * EPSILON_MULTIPLIER;
        var dataIsEvenlySpaced = count == 1 || xValues.IsEvenlySpaced(startingIndex, count, epsilon, out distance);

        if (count > 1)
            MinXSpacing = distance < MinXSpacing ? distance : MinXSpacing;

        if (!dataIsEvenlySpaced)
            IsEvenlySpaced = false;

        // A single earlier point gives no spacing of its own, so a block following it sets the
        // reference spacing that the seam is then checked against.
        if (startingIndex == 1 && count >= 2)
        {
            _xSpacing = distance;
            epsilon = _xSpacing * EPSILON_MULTIPLIER;
        }

        // The block's own gap must match the reference when earlier points exist, even if the
        // block is internally even.
        if (totalCount > count && count >= 2 && Math.Abs(_xSpacing - distance) > epsilon)
        {
            IsEvenlySpaced = false;
        }

        // The gap across the seam, last old X to first new X, is checked and may become the new
        // reference.
        if (startingIndex > 0)
        {
            var previous = ToDouble(xValues[startingIndex - 1]);
            var newSpacing = ToDouble(xValues[startingIndex]) - previous;

            CheckAdjacentSpacing(xValues.Count, newSpacing, epsilon);
        }

        // The reference spacing is taken from the block here only when it forms the whole series;
        // otherwise the existing or seam-derived reference is kept.
        if (startingIndex == 0)
        {
            _xSpacing = IsEvenlySpaced ? distance : _xSpacing;
        }

        ScanDataPointFlags(yValues, startingIndex, count);
    }

    public override void OnInsert(ISciList<decimal> xValues, ISciList<decimal> yValues, int indexWhereInserted, int insertedCount, bool acceptsUnsortedData)
    {
        ScanInsertedData(xValues, yValues, indexWhereInserted, insertedCount);
        if (!acceptsUnsortedData && !IsSortedAscending)
        {
            throw new System.InvalidOperationException(StringResources.GetString(52170));
        }
    }

    private void ScanInsertedData(ISciList<decimal> xValues, ISciList<decimal> yValues, int startIndex, int count)
    {
        // endIndex is inclusive: inserting 3 values at index 4 gives endIndex 6.
        var endIndex = startIndex + count - 1;

        if (IsSortedAscending)
        {
            // Inserted values must be sorted and fit between their neighbours
            IsSortedAscending = (count == 1 || xValues.IsSortedAscending(startIndex, count))
                                && (startIndex == 0 || xValues[startIndex] >= xValues[startIndex - 1])
                                && (endIndex >= xValues.Count - 1 || xValues[endIndex] <= xValues[endIndex + 1]);
        }

        double distance = 1.0, epsilon = _xSpacing * EPSILON_MULTIPLIER;
        var dataIsEvenlySpaced = count == 1 || xValues.IsEvenlySpaced(startIndex, count, epsilon, out distance);

        if (count > 1)
            MinXSpacing = distance < MinXSpacing ? distance : MinXSpacing;

        if (!dataIsEvenlySpaced)
            IsEvenlySpaced = false;

        if (xValues.Count > count && count >= 2 && Math.Abs(_xSpacing - distance) > epsilon)
        {
            IsEvenlySpaced = false;
        }

        if (startIndex > 0)
        {
            var previous = ToDouble(xValues[startIndex - 1]);
            var newSpacing = ToDouble(xValues[startIndex]) - previous;

            CheckAdjacentSpacing(xValues.Count, newSpacing, epsilon);
        }

        // Insertion creates a second seam after the block, checked the same way unless the block
        // ends the series.
        if (endIndex < xValues.Count - 1)
        {
            var origin = ToDouble(xValues[endIndex]);
            var newSpacing = ToDouble(xValues[endIndex + 1]) - origin;

            CheckAdjacentSpacing(xValues.Count, newSpacing, epsilon);
        }

        // The block's gap becomes the reference only when the inserted block is the whole series.
        if (startIndex == 0 && endIndex >= xValues.Count - 1)
        {
            _xSpacing = IsEvenlySpaced ? distance : _xSpacing;
        }

        ScanDataPointFlags(yValues, startIndex, count);
    }

    /// <summary>
    /// With more than two points a gap must match the reference within epsilon; with two or fewer
    /// only a zero gap breaks even spacing. While still even the reference moves to this gap, e.g.
    /// reference 1.0, gap 1.0001, epsilon 0.000125 keeps it even and sets the reference to 1.0001.
    /// Zero gaps never lower MinXSpacing.
    /// </summary>
    private void CheckAdjacentSpacing(int totalCount, double newSpacing, double epsilon)
    {
        if (totalCount > 2)
        {
            if (Math.Abs(newSpacing - _xSpacing) > epsilon)
                IsEvenlySpaced = false;
        }
        else if (newSpacing == 0)
        {
            IsEvenlySpaced = false;
        }

        _xSpacing = IsEvenlySpaced ? newSpacing : _xSpacing;
        MinXSpacing = newSpacing < MinXSpacing && newSpacing != 0 ? newSpacing : MinXSpacing;
    }

    private void ScanDataPointFlags(ISciList<decimal> yValues, int startIndex, int count)
    {
        // With X warping, new values go through the update path, which may rescan the whole series
        // instead of just the block.
        if (_isXWarping)
        {
            UpdateDataPointFlags(yValues, startIndex, count);
            return;
        }

        // When neither flag is set, one combined scan of the new block sets both; otherwise only a
        // flag still false is checked, since adding values cannot clear a set flag.
        if (!DataContainsNaN && !DataContainsBoundaryValues)
        {
            var flags = ValueScanner.ScanFlags<decimal>(yValues.ItemsArray, startIndex, count);
            DataContainsNaN = flags.ContainsNaN;
            DataContainsBoundaryValues = flags.ContainsBoundaryValues;
            return;
        }

        if (!DataContainsNaN)
            DataContainsNaN = yValues.ContainsNaN(startIndex, count);

        if (!DataContainsBoundaryValues)
            DataContainsBoundaryValues = yValues.ContainsBoundaryValues(startIndex, count);
    }

    public override void OnUpdate(ISciList<decimal> yValues, int indexWhereUpdated, int updatedCount, bool acceptsUnsortedData)
    {
        UpdateDataPointFlags(yValues, indexWhereUpdated, updatedCount);
    }

    private void UpdateDataPointFlags(ISciList<decimal> yValues, int startIndex, int count)
    {
        // Flags already set may have been cleared by the update, so those are rescanned over all values
        if (DataContainsNaN && DataContainsBoundaryValues)
        {
            var allFlags = ValueScanner.ScanFlags<decimal>(yValues.ItemsArray, 0, yValues.Count);
            DataContainsNaN = allFlags.ContainsNaN;
            DataContainsBoundaryValues = allFlags.ContainsBoundaryValues;
            return;
        }

        // With neither flag set, only the updated block can have introduced NaN or boundary
        // values, so only it is scanned.
        if (!DataContainsNaN && !DataContainsBoundaryValues)
        {
            var flags = ValueScanner.ScanFlags<decimal>(yValues.ItemsArray, startIndex, count);
            DataContainsNaN = flags.ContainsNaN;
            DataContainsBoundaryValues = flags.ContainsBoundaryValues;
            return;
        }

        // With one flag set, that flag is rechecked over all values because the update may have
        // removed its cause, while the other only needs the updated block.
        DataContainsNaN = DataContainsNaN
            ? yValues.ContainsNaN(0, yValues.Count)
            : yValues.ContainsNaN(startIndex, count);

        DataContainsBoundaryValues = DataContainsBoundaryValues
            ? yValues.ContainsBoundaryValues(0, yValues.Count)
            : yValues.ContainsBoundaryValues(startIndex, count);
    }

    public override void OnRemove(ISciList<decimal> xValues, ISciList<decimal> yValues, bool acceptsUnsortedData)
    {
        var epsilon = _xSpacing * EPSILON_MULTIPLIER;
        // Removal can leave gaps anywhere, so X is rescanned in full; the spacing this returns
        // becomes the reference when X is even and becomes MinXSpacing either way.
        DataIsEvenlySpaced = xValues.IsEvenlySpaced(0, xValues.Count, epsilon, out var highestSpacing);
        _xSpacing = DataIsEvenlySpaced ? highestSpacing : _xSpacing;
        RecomputeSortedAscending(xValues);

        MinXSpacing = highestSpacing;

        // Removing values can only clear flags, so only flags already set are rescanned over the
        // remaining Y values.
        if (DataContainsNaN && DataContainsBoundaryValues)
        {
            var flags = ValueScanner.ScanFlags<decimal>(yValues.ItemsArray, 0, yValues.Count);
            DataContainsNaN = flags.ContainsNaN;
            DataContainsBoundaryValues = flags.ContainsBoundaryValues;
        }
        else if (DataContainsNaN)
        {
            DataContainsNaN = yValues.ContainsNaN(0, yValues.Count);
        }
        else if (DataContainsBoundaryValues)
        {
            DataContainsBoundaryValues = yValues.ContainsBoundaryValues(0, yValues.Count);
        }

        // The sorted check runs after all state is recomputed, so the calculator reflects the
        // removal even when this throws.
        if (!acceptsUnsortedData && !IsSortedAscending)
        {
            throw new System.InvalidOperationException(StringResources.GetString(51644));
        }
    }

    public override void Clear()
    {
        // Spacing state returns to the constructor's starting values so the next append measures
        // from scratch.
        base.Clear();
        _xSpacing = 1.0;
        MinXSpacing = double.MaxValue;
    }

    /// <summary>
    /// Gap arithmetic is done in double to match _xSpacing, MinXSpacing and epsilon.
    /// </summary>
    private static double ToDouble(decimal value)
    {
        return (double)value;
    }
}
