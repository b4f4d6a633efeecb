using System;
using SciChart.Charting.Model.DataSeries;
using SciChart.Core.Utility;
using SciChart.Data.Model;

internal sealed class ShortDoubleDistributionCalculator : BaseDataDistributionCalculator<short, double>
{
    /// <summary>
    /// This is a relative factor. Spacings that differ from the X spacing by more than this fraction
    /// of it count as uneven.
    /// </summary>
    private const double SpacingTolerance = 0.000125;

    private bool _useAverageXSpacingInCalcs;

    /// <summary>
    /// The default of 1.0 is the tolerance base used until a real spacing has been measured.
    /// </summary>
    private double _xSpacing = 1.0;

    /// <summary>
    /// Creates an instance of the <see cref="ShortDoubleDistributionCalculator"/> class
    /// </summary>
    /// <param name="useAverageXSpacingInCalcs">Whether appended and inserted Y values are checked the same way as updated ones.</param>
    public ShortDoubleDistributionCalculator(bool useAverageXSpacingInCalcs)
    {
        IsXSortedAscending = true;
        IsXEvenlySpaced = true;
        // Starting at double.MaxValue means the first non-zero gap found always becomes the
        // minimum.
        MinXSpacing = double.MaxValue;
        _useAverageXSpacingInCalcs = useAverageXSpacingInCalcs;
    }
    
    /// <summary>
    /// Gets or sets whether data is sorted ascending
    /// </summary>
    public bool IsXSortedAscending
    {
        get { return DataIsSortedAscending; }
        set { DataIsSortedAscending = value; }
    }

    /// <summary>
    /// Gets or sets whether data is evenly spaced
    /// </summary>
    public bool IsXEvenlySpaced
    {
        get { return DataIsEvenlySpaced; }
        set { DataIsEvenlySpaced = value; }
    }

    internal double CurrentSpacing
    {
        get { return _xSpacing; }
    }

    /// <summary>
    /// Called when data is appended to the series. Updates required measures
    /// </summary>
    /// <param name="xValues">XValues that were appended to the <see cref="DataSeries"/></param>
    /// <param name="yValues">YValues that were appended to the <see cref="DataSeries"/></param>
    /// <param name="appendedCount">The number appended at the start index</param>
    /// <param name="acceptsUnsortedData">Determines whether the series accepts unsorted data</param>
    public override void OnAppend(ISciList<short> xValues, ISciList<double> yValues, int appendedCount, bool acceptsUnsortedData)
    {
        // The measures are updated before the sortedness check, so when the exception is thrown
        // they already describe the data that was added.
        ProcessAppend(xValues, yValues, appendedCount);

        // Sorting properties
        if (!acceptsUnsortedData && !DataIsSortedAscending)
            throw new InvalidOperationException(StringResources.GetString(132556));
    }

    private void ProcessAppend(ISciList<short> xValues, ISciList<double> yValues, int appendedCount)
    {
        var endIndex = xValues.Count;
        var startIndex = endIndex - appendedCount;

        // deal with sorted ascending - we need the value at this index and the previous index
        if (IsXSortedAscending)
        {
            IsXSortedAscending &= (appendedCount == 1 || xValues.IsSortedAscending(startIndex, appendedCount));

            // The appended block is checked on its own above, so this compares the old last value
            // with the first appended one to check the join between them.
            IsXSortedAscending &= (xValues.Count <= 1 || startIndex <= 0 || xValues[startIndex] >= xValues[startIndex - 1]);
        }

        var returnVal = 1.0;
        // The tolerance scales with the current spacing, so it is relative rather than
        // absolute. For example, a spacing of 10 gives 10 * 0.000125 = 0.00125.
        var tolerance = _xSpacing*SpacingTolerance;
        var dataIsEvenlySpacedAfterAppend = appendedCount == 1 || xValues.IsEvenlySpaced(startIndex, appendedCount, tolerance, out returnVal);

        // A single appended value has no internal spacing, so only blocks of two or more can lower
        // MinXSpacing here.
        if (appendedCount > 1)
            MinXSpacing = (returnVal < MinXSpacing ? returnVal : MinXSpacing);

        if (!dataIsEvenlySpacedAfterAppend)
            IsXEvenlySpaced = false;

        // A single earlier point gives no spacing yet, so an even block sets it.
        if (startIndex == 1 && appendedCount >= 2 && dataIsEvenlySpacedAfterAppend)
            _xSpacing = returnVal;

        // If all the data has been appended evenly, then check the first xValue segment against the others
        if (xValues.Count > appendedCount && appendedCount >= 2 && Math.Abs(_xSpacing - returnVal) > tolerance)    // Can't determine evenness on count 1
            IsXEvenlySpaced = false;

        // And if there was already a valid interval, then check that against this one
        if (startIndex > 0)
        {
            var xValueSegment = ToDouble(xValues[startIndex-1]);
            // The subtraction is done in double, so gaps larger than the short range, such as
            // 65535, stay exact.
            var newSpacing = ToDouble(xValues[startIndex]) - xValueSegment;

            if (xValues.Count > 2 && Math.Abs(newSpacing - _xSpacing) > tolerance) IsXEvenlySpaced = false;
            // With only two points there is no earlier spacing to compare against, so the only
            // rule is that two equal X values are not evenly spaced.
            if (xValues.Count <= 2 && newSpacing == 0) IsXEvenlySpaced = false;    // Scatter Series case

            // The spacing only follows the newest gap while the series is still evenly
            // spaced. Once evenness is lost, the last good value is kept and used as the tolerance
            // base.
            _xSpacing = (IsXEvenlySpaced ? newSpacing : _xSpacing);

            // Zero spacing (repeated values) is ignored for the minimum spacing
            MinXSpacing = (newSpacing < MinXSpacing && newSpacing != 0 ? newSpacing : MinXSpacing);
        }

        // On the first append there is no earlier gap, so the spacing measured inside the appended
        // block becomes the reference spacing. If only one value was appended, returnVal stays 1.0.
        if (startIndex == 0)
            _xSpacing = (IsXEvenlySpaced ? returnVal : _xSpacing);

        CalculateDataInformation(yValues, startIndex, appendedCount);
    }

    /// <summary>
    /// Called when data is inserted in to the <see cref="DataSeries"/>. Updates required data information, such as evenspacing, sortedness etc...
    /// </summary>
    /// <param name="xValues">XValues that were inserted into the <see cref="DataSeries"/></param>
    /// <param name="yValues">YValues that were inserted into the <see cref="DataSeries"/></param>
    /// <param name="indexWhereInserted">The start Index the data was updated at</param>
    /// <param name="insertedCount">The number of values inserted</param>
    /// <param name="acceptsUnsortedData">Determines whether the series accepts unsorted data</param>
    public override void OnInsert(ISciList<short> xValues, ISciList<double> yValues, int indexWhereInserted, int insertedCount, bool acceptsUnsortedData)
    {
        RecalculateInformationWithInsert(xValues, yValues, indexWhereInserted, insertedCount, acceptsUnsortedData);

        if (!acceptsUnsortedData && !IsXSortedAscending)
            throw new InvalidOperationException(StringResources.GetString(134070));
    }

    private void RecalculateInformationWithInsert(ISciList<short> xValues, ISciList<double> yValues, int startIndex, int insertedCount, bool acceptsUnsortedData)
    {
        var endIndex = startIndex + insertedCount - 1;

        // An inserted block must be sorted itself and must also fit between its left neighbour
        // (startIndex - 1) and its right neighbour (endIndex + 1). A missing neighbour at either
        // end counts as in order.
        if (IsXSortedAscending)
            IsXSortedAscending = (insertedCount == 1 || xValues.IsSortedAscending(startIndex, insertedCount)) & (startIndex == 0 || xValues[startIndex] >= xValues[startIndex - 1]) & (endIndex >= xValues.Count-1 || xValues[endIndex] <= xValues[endIndex+1]);

        var spacing = 1.0;
        var tolerance = _xSpacing*SpacingTolerance;
        var dataIsEvenlySpacedAfterInsert = insertedCount == 1 || xValues.IsEvenlySpaced(startIndex, insertedCount, tolerance, out spacing);

        if (insertedCount > 1)
            MinXSpacing = (spacing < MinXSpacing ? spacing : MinXSpacing);

        if (!dataIsEvenlySpacedAfterInsert)
            IsXEvenlySpaced = false;

        // If all the data has been appended evenly, then check the first xValue segment against the others
        if (xValues.Count > insertedCount && insertedCount >= 2 && Math.Abs(_xSpacing - spacing) > tolerance)    // Can't determine evenness on count 1
            IsXEvenlySpaced = false;

        // And if there was already a valid interval, then check that against this one
        if (startIndex > 0)
        {
            var newSpacing = ToDouble(xValues[startIndex]) - ToDouble(xValues[startIndex-1]);

            if (xValues.Count > 2 && Math.Abs(newSpacing - _xSpacing) > tolerance) IsXEvenlySpaced = false;
            if (xValues.Count <= 2 && newSpacing == 0) IsXEvenlySpaced = false;    // Scatter Series case

            _xSpacing = (IsXEvenlySpaced ? newSpacing : _xSpacing);

            // Zero spacing (repeated values) is ignored for the minimum spacing
            MinXSpacing = (newSpacing < MinXSpacing && newSpacing != 0 ? newSpacing : MinXSpacing);
        }

        // Same if the next index along has a valid interval
        if (endIndex < xValues.Count - 1)
        {
            var newSpacing = ToDouble(xValues[endIndex+1]) - ToDouble(xValues[endIndex]);

            if (xValues.Count > 2 && Math.Abs(newSpacing - _xSpacing) > tolerance) IsXEvenlySpaced = false;
            if (xValues.Count <= 2 && newSpacing == 0) IsXEvenlySpaced = false;    // Scatter Series case

            _xSpacing = (IsXEvenlySpaced ? newSpacing : _xSpacing);

            // Zero spacing (repeated values) is ignored for the minimum spacing
            MinXSpacing = (newSpacing < MinXSpacing && newSpacing != 0 ? newSpacing : MinXSpacing);
        }

        // The block spacing replaces the X spacing only when the insert covers the whole series,
        // meaning there is no neighbour on either side to measure against.
        if (startIndex == 0 && endIndex >= xValues.Count - 1)
            _xSpacing = (IsXEvenlySpaced ? spacing : _xSpacing);

        CalculateDataInformation(yValues, startIndex, insertedCount);
    }

    /// <summary>
    /// Calculates whether or not the <see cref="DataSeries"/> contains +-Inf or NaN values between the start and end index
    /// </summary>
    /// <param name="yValues">The <see cref="ISciList{TYyType}"/> yValues collection</param>
    /// <param name="indexWhereUpdated">The start index in the data to calculate the information from</param>
    /// <param name="updatedCount">The length of the data from start index to calculate the information from</param>
    private void CalculateDataInformation(ISciList<double> yValues, int indexWhereUpdated, int updatedCount)
    {
        if (_useAverageXSpacingInCalcs)
        {
            // Appended and inserted Y values then go through the overwrite rules, including full
            // rescans of flags that are already set.
            RecalculateDataInformation(yValues, indexWhereUpdated, updatedCount);
            return;
        }

        bool containsNan = DataContainsNaN;
        bool containsBeyondBoundaryValue = DataContainsBoundaryValues;

        // When neither flag is set, a single pass over the new range finds both flags together.
        if (!containsNan && !containsBeyondBoundaryValue)
        {
            var flags = ValueScanner.ScanFlags<double>(yValues.ItemsArray, indexWhereUpdated, updatedCount);
            DataContainsNaN = flags.ContainsNaN;
            DataContainsBoundaryValues = flags.ContainsBoundaryValues;
            return;
        }

        // A flag that is already set stays set when values are added, so only a flag that is still
        // clear is scanned for, and only over the new range.
        if (!DataContainsNaN) DataContainsNaN = yValues.ContainsNaN(indexWhereUpdated, updatedCount);
        if (!DataContainsBoundaryValues) DataContainsBoundaryValues = yValues.ContainsBoundaryValues(indexWhereUpdated, updatedCount);
    }

    /// <summary>
    /// Recalculates whether or not the <see cref="DataSeries"/> contains +-Inf or NaN values after values were overwritten.
    /// Flags that are already set are checked again over the whole series, flags that are not set only over the changed range
    /// </summary>
    /// <param name="yValues">The <see cref="ISciList{TYyType}"/> yValues collection</param>
    /// <param name="indexWhereUpdated">The start index of the changed range</param>
    /// <param name="updatedCount">The length of the changed range</param>
    private void RecalculateDataInformation(ISciList<double> yValues, int indexWhereUpdated, int updatedCount)
    {
        // After values are overwritten, a set flag might no longer be true, so it can only be
        // confirmed by scanning the whole series. When both flags are set, one full pass covers
        // both.
        if (DataContainsNaN && DataContainsBoundaryValues)
        {
            var allFlags = ValueScanner.ScanFlags<double>(yValues.ItemsArray, 0, yValues.Count);
            DataContainsNaN = allFlags.ContainsNaN;
            DataContainsBoundaryValues = allFlags.ContainsBoundaryValues;
            return;
        }

        if (!DataContainsNaN && !DataContainsBoundaryValues)
        {
            var flags = ValueScanner.ScanFlags<double>(yValues.ItemsArray, indexWhereUpdated, updatedCount);
            DataContainsNaN = flags.ContainsNaN;
            DataContainsBoundaryValues = flags.ContainsBoundaryValues;
            return;
        }

        // A flag that is set is checked again over all values. A flag that is clear can only have
        // become true inside the overwritten range.
        if (DataContainsNaN)
            DataContainsNaN = yValues.ContainsNaN(0, yValues.Count);
        else
            DataContainsNaN = yValues.ContainsNaN(indexWhereUpdated, updatedCount);

        if (DataContainsBoundaryValues)
            DataContainsBoundaryValues = yValues.ContainsBoundaryValues(0, yValues.Count);
        else
            DataContainsBoundaryValues = yValues.ContainsBoundaryValues(indexWhereUpdated, updatedCount);
    }

    /// <summary>
    /// Called when data is updated in the <see cref="DataSeries"/>. Updates required data information, such as containsNaN
    /// </summary>
    /// <param name="yValues">YValues that were updated in the <see cref="DataSeries"/></param>
    /// <param name="indexWhereUpdated">The start Index the data was updated at</param>
    /// <param name="updatedCount">The number of values updated</param>
    /// <param name="acceptsUnsortedData">Determines whether the series accepts unsorted data</param>
    public override void OnUpdate(ISciList<double> yValues, int indexWhereUpdated, int updatedCount, bool acceptsUnsortedData)
    {
        RecalculateDataInformation(yValues, indexWhereUpdated, updatedCount);
    }

    /// <summary>
    /// Called when data is removed from the <see cref="DataSeries"/>. Updates required data information, such as sortedness etc...
    /// </summary>
    /// <param name="xValues">XValues that were removed from the <see cref="DataSeries"/></param>
    /// <param name="yValues">YValues that were removed from the <see cref="DataSeries"/></param>
    /// <param name="acceptsUnsortedData">Whether the <see cref="DataSeries"/> accepts unsorted data</param>
    public override void OnRemove(ISciList<short> xValues, ISciList<double> yValues, bool acceptsUnsortedData)
    {
        RecalculateInformationWithRemoval(xValues, yValues);

        if (!acceptsUnsortedData && !IsXSortedAscending)
            throw new InvalidOperationException(StringResources.GetString(133528));
    }

    private void RecalculateInformationWithRemoval(ISciList<short> xValues, ISciList<double> yValues)
    {
        var tolerance = _xSpacing*SpacingTolerance;

        double minSpacing;
        // After a removal, spacing and evenness are measured again over all remaining values.
        // MinXSpacing is replaced outright, not lowered, because the smallest gap may have been
        // removed.
        bool dataIsEvenlySpaced = xValues.IsEvenlySpaced(0, xValues.Count, tolerance, out minSpacing);
        _xSpacing = dataIsEvenlySpaced ? minSpacing : _xSpacing;
        RecomputeSortedAscending(xValues);
        MinXSpacing = minSpacing;

        DataIsEvenlySpaced = dataIsEvenlySpaced;

        // Removal can only clear flags, so only flags that are set are checked again
        if (DataContainsNaN && DataContainsBoundaryValues)
        {
            var flags = ValueScanner.ScanFlags<double>(yValues.ItemsArray, 0, yValues.Count);
            DataContainsNaN = flags.ContainsNaN;
            DataContainsBoundaryValues = flags.ContainsBoundaryValues;
            return;
        }

        // At this point only the NaN flag can be set, and the boundary flag is already false, so
        // nothing more needs checking.
        if (DataContainsNaN)
        {
            DataContainsNaN = yValues.ContainsNaN(0, yValues.Count);
            return;
        }

        if (DataContainsBoundaryValues)
            DataContainsBoundaryValues = yValues.ContainsBoundaryValues(0, yValues.Count);
    }

    /// <summary>
    /// Called when data is cleared from the <see cref="DataSeries"/>.
    /// </summary>
    public override void Clear()
    {
        // Clear resets the spacing state along with the base flags, so the next append measures
        // the series from scratch.
        base.Clear();

        MinXSpacing = double.MaxValue;
        _xSpacing = 1.0;
    }

    /// <summary>
    /// Converts the XType to a double used for calculated measures
    /// </summary>
    /// <param name="xValue">An XType value to convert</param>
    /// <returns></returns>
    private static double ToDouble(short xValue)
    {
        // Every short converts exactly to a double, so differences between X values cannot
        // overflow. For example, 32767 - (-32768) = 65535.
        return xValue;
    }
}
