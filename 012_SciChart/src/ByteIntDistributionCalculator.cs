using System;
using System.Linq;

using SciChart.Charting.Model.DataSeries;
using SciChart.Data.Model;

/// <summary>
/// Tracks sort order, even spacing, smallest X gap and NaN/boundary flags for byte X and int Y
/// values, updating only the changed range where possible so appends stay cheap.
/// </summary>
internal sealed class ByteIntDistributionCalculator : BaseDataDistributionCalculator<byte, int>
{
    /// <summary>
    /// Relative tolerance: it is multiplied by the last known spacing, so a spacing of 1 allows a
    /// drift of 0.000125 and a spacing of 8 allows 0.001.
    /// </summary>
    private const double _tolerance = 0.000125;
    private readonly bool _extractBoundaryData;
    /// <summary>
    /// Reference spacing that new gaps are compared against; it starts at 1 and is only replaced
    /// while the series is still evenly spaced, so one uneven gap does not become the new
    /// reference.
    /// </summary>
    private double _xSpacing = 1;

    public ByteIntDistributionCalculator(bool extractBoundaryData)
    {
        XValuesSortedAscending = true;
        XValuesEvenlySpaced = true;
        // Starts at double.MaxValue so that the first real spacing seen always becomes the
        // minimum.
        MinXSpacing = double.MaxValue;
        _extractBoundaryData = extractBoundaryData;
    }

    public bool XValuesSortedAscending
    {
        get { return DataIsSortedAscending; }
        set { DataIsSortedAscending = value; }
    }

    public bool XValuesEvenlySpaced
    {
        get { return DataIsEvenlySpaced; }
        set { DataIsEvenlySpaced = value; }
    }

    internal double SampleSpacing
    {
        get { return _xSpacing; }
    }

    public override void OnAppend(ISciList<byte> xValues, ISciList<int> yValues, int appendedCount, bool acceptsUnsortedData)
    {
        OnAppendT(xValues, yValues, appendedCount);

        // The statistics are updated before the check, so DataIsSortedAscending already reflects
        // the new points; the exception is thrown after the data has been added.
        if (!acceptsUnsortedData && !DataIsSortedAscending)
        {
            throw new InvalidOperationException(StringResources.GetString(168860));
        }
    }

    public override void OnInsert(ISciList<byte> xValues, ISciList<int> yValues, int indexWhereInserted, int insertedCount, bool acceptsUnsortedData)
    {
        OnInsertT(xValues, yValues, indexWhereInserted, insertedCount);

        if (!acceptsUnsortedData && !XValuesSortedAscending)
        {
            throw new InvalidOperationException(StringResources.GetString(168326));
        }
    }

    public override void OnUpdate(ISciList<int> yValues, int indexWhereUpdated, int updatedCount, bool acceptsUnsortedData)
    {
        OnUpdateT(yValues, indexWhereUpdated, updatedCount);
    }

    public override void OnRemove(ISciList<byte> xValues, ISciList<int> yValues, bool acceptsUnsortedData)
    {
        OnRemoveT(xValues, yValues);

        if (!acceptsUnsortedData && !XValuesSortedAscending)
        {
            throw new InvalidOperationException(StringResources.GetString(169576));
        }
    }

    public override void Clear()
    {
        base.Clear();

        // MinXSpacing and the reference spacing are reset here because base.Clear() is not shown
        // to reset them; without this, a cleared series would compare new points against the old
        // spacing.
        MinXSpacing = double.MaxValue;
        _xSpacing = 1;
    }

    /// <summary>
    /// Updates the data distribution statistics for the N items that have been appended at the end of the X, Y arrays
    /// </summary>
    /// <param name="xValues">The Holder containing X values of appended items</param>
    /// <param name="yValues">The Holder containing Y values of appended items</param>
    /// <param name="appendedCount">The nb of items Appended to the table</param>
    private void OnAppendT(ISciList<byte> xValues, ISciList<int> yValues, int appendedCount)
    {
        var count = xValues.Count;
        int firstAppendedIndex = count - appendedCount;

        // Sorted Ascending
        if (XValuesSortedAscending)
        {
            bool localDataIsSortedAscending = (appendedCount == 1 || xValues.IsSortedAscending(firstAppendedIndex, appendedCount));
            // A single appended block can be sorted on its own but still start below the last
            // existing point; this compares across the join. Example: existing 1,2,3 and appended
            // 2,3 fails here.
            bool localDataIsUnitStep = (count <= 1 || firstAppendedIndex <= 0 || xValues[firstAppendedIndex] >= xValues[firstAppendedIndex - 1]);
            XValuesSortedAscending = localDataIsSortedAscending & localDataIsUnitStep;
        }

        // Evenly Spaced
        double localMinXSpacing = 1.0;
        // The tolerance is computed from the spacing before this append, because
        // _xSpacing may change further down.
        double tolerance = _xSpacing * _tolerance;

        //The check is done with a tolerance to absorb double imprecision when comparing spacings
        bool localDataIsEvenlySpaced = (appendedCount == 1 || xValues.IsEvenlySpaced(firstAppendedIndex, appendedCount, tolerance, out localMinXSpacing));
        // A single appended point has no inner gap, and localMinXSpacing would still hold its
        // placeholder 1.0, so MinXSpacing is only taken from blocks of two or more.
        if (appendedCount > 1)
        {
            MinXSpacing = localMinXSpacing < MinXSpacing ? localMinXSpacing : MinXSpacing;
        }

        if (!localDataIsEvenlySpaced)
        {
            XValuesEvenlySpaced = false;
        }

        // A single earlier point gives no spacing yet, so an even block sets it.
        if (firstAppendedIndex == 1 && appendedCount >= 2 && localDataIsEvenlySpaced)
        {
            _xSpacing = localMinXSpacing;
        }

        // The block can be evenly spaced inside itself and still not match the existing series.
        // Example: existing spacing 1 and an appended block with spacing 2 clears the flag.
        if (count > appendedCount && appendedCount >= 2 && Math.Abs(_xSpacing - localMinXSpacing) > tolerance)
        {
            XValuesEvenlySpaced = false;
        }

        if (firstAppendedIndex > 0)
        {
            double previousXValueToCompareSpacingWith = XToDoubleConverter(xValues[firstAppendedIndex - 1]);
            double firstItemXSpacing = XToDoubleConverter(xValues[firstAppendedIndex]) - previousXValueToCompareSpacingWith;

            // With only two points there is no earlier spacing to compare with, so the only
            // disqualifying case is a zero gap from duplicate X values.
            if (xValues.Count <= 2)
            {
                if (firstItemXSpacing == 0)
                    XValuesEvenlySpaced = false;
            }
            else if (Math.Abs(firstItemXSpacing - _xSpacing) > tolerance)
            {
                XValuesEvenlySpaced = false;
            }

            // The reference is only updated while the data is still even, so after the flag clears
            // it keeps the last good spacing.
            _xSpacing = XValuesEvenlySpaced ? firstItemXSpacing : _xSpacing;
            // Zero gaps from duplicate X values are skipped so that MinXSpacing never becomes 0.
            MinXSpacing = firstItemXSpacing < MinXSpacing && firstItemXSpacing != 0 ? firstItemXSpacing : MinXSpacing;
        }

        // When the append fills an empty series, there is no join gap, so the block's own inner
        // spacing becomes the reference.
        if (firstAppendedIndex == 0)
        {
            _xSpacing = XValuesEvenlySpaced ? localMinXSpacing : _xSpacing;
        }

        // Only the appended Y range is scanned here; flags that are already set stay set.
        UpdateDataDistributionDataFromYData(yValues, firstAppendedIndex, appendedCount);
    }

    /// <summary>
    /// Updates the data distribution statistics for the N items that have been inserted into the X, Y arrays
    /// </summary>
    /// <param name="xValues">The Holder containing X values of inserted items</param>
    /// <param name="yValues">The Holder containing Y values of inserted items</param>
    /// <param name="indexWhereInserted">Index where the items were inserted</param>
    /// <param name="insertedCount">The nb of items inserted into the table</param>
    private void OnInsertT(ISciList<byte> xValues, ISciList<int> yValues, int indexWhereInserted, int insertedCount)
    {
        int lastInsertedIndex = indexWhereInserted + insertedCount - 1;

        // Sorted Ascending
        if (XValuesSortedAscending)
        {
            bool localDataIsSortedAscending = (insertedCount == 1 || xValues.IsSortedAscending(indexWhereInserted, insertedCount));
            // An insert has two joins: the first inserted point must not be below its left
            // neighbour, and the last inserted point must not be above its right neighbour.
            XValuesSortedAscending = localDataIsSortedAscending
                && (indexWhereInserted == 0 || xValues[indexWhereInserted] >= xValues[indexWhereInserted - 1])
                && (lastInsertedIndex >= xValues.Count - 1 || xValues[lastInsertedIndex] <= xValues[lastInsertedIndex + 1]);
        }

        // Evenly Spaced
        double localMinXSpacing = 1.0;
        double tolerance = _xSpacing * _tolerance;

        bool localDataIsEvenlySpaced = (insertedCount == 1 || xValues.IsEvenlySpaced(indexWhereInserted, insertedCount, tolerance, out localMinXSpacing));
        if (insertedCount > 1)
        {
            MinXSpacing = localMinXSpacing < MinXSpacing ? localMinXSpacing : MinXSpacing;
        }

        if (!localDataIsEvenlySpaced)
        {
            XValuesEvenlySpaced = false;
        }

        if (xValues.Count > insertedCount && insertedCount >= 2 && Math.Abs(_xSpacing - localMinXSpacing) > tolerance)
        {
            XValuesEvenlySpaced = false;
        }

        if (indexWhereInserted > 0)
        {
            double previousXValueToCompareSpacingWith = XToDoubleConverter(xValues[indexWhereInserted - 1]);
            double firstItemXSpacing = XToDoubleConverter(xValues[indexWhereInserted]) - previousXValueToCompareSpacingWith;

            if (xValues.Count <= 2)
            {
                if (firstItemXSpacing == 0)
                    XValuesEvenlySpaced = false;
            }
            else if (Math.Abs(firstItemXSpacing - _xSpacing) > tolerance)
            {
                XValuesEvenlySpaced = false;
            }

            _xSpacing = XValuesEvenlySpaced ? firstItemXSpacing : _xSpacing;
            MinXSpacing = firstItemXSpacing < MinXSpacing && firstItemXSpacing != 0 ? firstItemXSpacing : MinXSpacing;
        }

        // The gap after the block is checked too, because an insert splits one existing gap into
        // two.
        if (lastInsertedIndex < xValues.Count - 1)
        {
            double previousXValueToCompareSpacingWith = XToDoubleConverter(xValues[lastInsertedIndex]);
            double secondItemXSpacing = XToDoubleConverter(xValues[lastInsertedIndex + 1]) - previousXValueToCompareSpacingWith;

            if (xValues.Count <= 2)
            {
                if (secondItemXSpacing == 0)
                    XValuesEvenlySpaced = false;
            }
            else if (Math.Abs(secondItemXSpacing - _xSpacing) > tolerance)
            {
                XValuesEvenlySpaced = false;
            }

            // When both joins are checked, the right join is the one that sets the reference
            // spacing.
            _xSpacing = XValuesEvenlySpaced ? secondItemXSpacing : _xSpacing;
            MinXSpacing = secondItemXSpacing < MinXSpacing && secondItemXSpacing != 0 ? secondItemXSpacing : MinXSpacing;
        }

        // when the inserted block spans the whole series, its own spacing is the reference
        if (indexWhereInserted == 0 && lastInsertedIndex >= xValues.Count - 1)
        {
            _xSpacing = XValuesEvenlySpaced ? localMinXSpacing : _xSpacing;
        }

        UpdateDataDistributionDataFromYData(yValues, indexWhereInserted, insertedCount);
    }

    /// <summary>
    /// Updates the NaN and boundary value flags for the given range of Y values.
    /// </summary>
    /// <param name="yValues">The Y values.</param>
    /// <param name="indexWhereInserted">The index of the first changed item.</param>
    /// <param name="insertedCount">The nb of changed items.</param>
    private void UpdateDataDistributionDataFromYData(ISciList<int> yValues, int indexWhereInserted, int insertedCount)
    {
        // With boundary extraction on, Y changes go through the update path, which can also
        // recheck flags that are already set.
        if (_extractBoundaryData)
        {
            OnUpdateT(yValues, indexWhereInserted, insertedCount);
            return;
        }

        // Fast path: when neither flag is set, one scan of the changed range finds both flags at
        // once.
        if (!DataContainsNaN && !DataContainsBoundaryValues)
        {
            RangeFlags flags = ValueScanner.ScanFlags<int>(yValues.ItemsArray, indexWhereInserted, insertedCount);
            DataContainsNaN = flags.ContainsNaN;
            DataContainsBoundaryValues = flags.ContainsBoundaryValues;
            return;
        }

        // Contains NaN
        if (!DataContainsNaN)
        {
            DataContainsNaN = yValues.ContainsNaN(indexWhereInserted, insertedCount);
        }

        // Contains Boundary (infinity)
        if (!DataContainsBoundaryValues)
        {
            DataContainsBoundaryValues = yValues.ContainsBoundaryValues(indexWhereInserted, insertedCount);
        }
    }

    /// <summary>
    /// Updates the NaN and boundary value flags after Y values have been changed; flags already set are rechecked over the whole series.
    /// </summary>
    /// <param name="yValues">The Y values.</param>
    /// <param name="indexWhereUpdated">The index of the first updated item.</param>
    /// <param name="updatedCount">The nb of updated items.</param>
    private void OnUpdateT(ISciList<int> yValues, int indexWhereUpdated, int updatedCount)
    {
        // If both flags are set, a changed value may have removed the last NaN or boundary value,
        // so the whole series is rescanned once rather than twice.
        if (DataContainsNaN && DataContainsBoundaryValues)
        {
            RangeFlags allFlags = ValueScanner.ScanFlags<int>(yValues.ItemsArray, 0, yValues.Count);
            DataContainsNaN = allFlags.ContainsNaN;
            DataContainsBoundaryValues = allFlags.ContainsBoundaryValues;
            return;
        }

        if (!DataContainsNaN && !DataContainsBoundaryValues)
        {
            RangeFlags flags = ValueScanner.ScanFlags<int>(yValues.ItemsArray, indexWhereUpdated, updatedCount);
            DataContainsNaN = flags.ContainsNaN;
            DataContainsBoundaryValues = flags.ContainsBoundaryValues;
            return;
        }

        // Contains NaN
        DataContainsNaN = DataContainsNaN
            ? yValues.ContainsNaN(0, yValues.Count)
            : yValues.ContainsNaN(indexWhereUpdated, updatedCount);

        // Contains Boundary (infinity)
        DataContainsBoundaryValues = DataContainsBoundaryValues
            ? yValues.ContainsBoundaryValues(0, yValues.Count)
            : yValues.ContainsBoundaryValues(indexWhereUpdated, updatedCount);
    }

    /// <summary>
    /// Updates the data distribution statistics after items have been removed from the X, Y arrays
    /// </summary>
    /// <param name="xValues">The Holder containing the remaining X values</param>
    /// <param name="yValues">The Holder containing the remaining Y values</param>
    private void OnRemoveT(ISciList<byte> xValues, ISciList<int> yValues)
    {
        double previousFirstItemXSpacing;
        double tolerance = (_xSpacing * _tolerance);

        // Evenly Spaced
        DataIsEvenlySpaced = xValues.IsEvenlySpaced(0, xValues.Count, tolerance, out previousFirstItemXSpacing);
        _xSpacing = DataIsEvenlySpaced ? previousFirstItemXSpacing : _xSpacing;
        RecomputeSortedAscending(xValues);
        // MinXSpacing is overwritten with the full recomputed value instead of being kept as a
        // running minimum, since the old minimum may belong to removed points.
        this.MinXSpacing = previousFirstItemXSpacing;

        // Removal can only clear flags, so only flags that are already set are rechecked, each
        // across the whole remaining series.
        if (DataContainsNaN && DataContainsBoundaryValues)
        {
            RangeFlags flags = ValueScanner.ScanFlags<int>(yValues.ItemsArray, 0, yValues.Count);
            DataContainsNaN = flags.ContainsNaN;
            DataContainsBoundaryValues = flags.ContainsBoundaryValues;
            return;
        }

        // Contains NaN
        if (DataContainsNaN)
        {
            this.DataContainsNaN = yValues.ContainsNaN(0, yValues.Count);
            // This return means that when only the NaN flag was set, the boundary flag is left as
            // it is; it was already false.
            return;
        }

        // Contains Boundary (infinity)
        if (DataContainsBoundaryValues)
        {
            DataContainsBoundaryValues = yValues.ContainsBoundaryValues(0, yValues.Count);
        }
    }

    private static double XToDoubleConverter(byte value)
    {
        return value;
    }
}
