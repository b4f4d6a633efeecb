using System;
using SciChart.Charting.Model.DataSeries;
using SciChart.Data.Model;

/// <summary>
/// A DataDistributionCalculator for sbyte X values and uint Y values, which detects attributes of our data series
/// including ordering, evenly-spaced, NaN, boundary values etc...
/// </summary>
internal sealed class SByteUIntDistributionCalculator : BaseDataDistributionCalculator<sbyte, uint>
{
    /// <summary>
    /// Spacing tolerance is this fraction of the last known step; with a step of 8 the tolerance is
    /// 8 * 0.000125 = 0.001, so any integer difference in sbyte steps breaks even spacing.
    /// </summary>
    private const double DoubleQuantizationConstant = 0.000125; // 1/8000
    private readonly bool _storeCoordsAsFloats;
    /// <summary>
    /// Last accepted X step, starting at 1 so the first tolerance is nonzero. It only changes while
    /// the data is still evenly spaced, so it keeps the last good step once spacing breaks.
    /// </summary>
    private double _previousXDelta = 1d;

    /// <summary>
    /// Constructs a default instance of the <see cref="SByteUIntDistributionCalculator"/>
    /// </summary>
    /// <param name="storeCoordsAsFloats">Defines whether the underling data series store coordinates as floats</param>
    public SByteUIntDistributionCalculator(bool storeCoordsAsFloats)
    {
        _storeCoordsAsFloats = storeCoordsAsFloats;
        XValuesSortedAscending = true;
        XValuesEvenlySpaced = true;
        // Starts at double.MaxValue so the first real spacing always replaces it; Clear restores
        // the same value.
        MinXSpacing = double.MaxValue;
    }

    /// <summary>
    /// Gets or sets a value indicating whether the XY data is sorted in ascending X order
    /// </summary>
    public bool XValuesSortedAscending
    {
        get { return DataIsSortedAscending; }
        set { DataIsSortedAscending = value; }
    }

    /// <summary>
    /// Gets or sets a value indicating whether the XY data has a homogenious X-spacing from point-to-point
    /// </summary>
    public bool XValuesEvenlySpaced
    {
        get { return DataIsEvenlySpaced; }
        set { DataIsEvenlySpaced = value; }
    }

    /// <summary>
    /// Reports the last step recorded while spacing held, or 1 before any step was seen.
    /// </summary>
    internal double EstimatedXSpacing
    {
        get { return _previousXDelta; }
    }

    private static double ToDouble(sbyte value)
    {
        return value;
    }

    /// <summary>
    /// The flags are updated before the check, so a rejected append still leaves
    /// DataIsSortedAscending false.
    /// </summary>
    public override void OnAppend(ISciList<sbyte> xValues, ISciList<uint> yValues, int appendedCount, bool acceptsUnsortedData)
    {
        UpdateDataDistributionValues(xValues, yValues, appendedCount);
        
        if (!acceptsUnsortedData && !DataIsSortedAscending)
            throw new InvalidOperationException(StringResources.GetString(218244));
    }

    /// <summary>
    /// Treats the last updatedCount items as new; startIndex is where they begin, so startIndex of
    /// 0 means the whole list was appended at once.
    /// </summary>
    private void UpdateDataDistributionValues(ISciList<sbyte> xValues, ISciList<uint> yValues, int updatedCount)
    {
        var count = xValues.Count;
        var startIndex = count - updatedCount;

        // Other data distribution analysis
        if (XValuesSortedAscending)
        {
            // A single new point has no inner order to check; only its join with the previous
            // point matters.
            var isSortedAscending = updatedCount == 1 || xValues.IsSortedAscending(startIndex, updatedCount);
            // Compares the first new X with the last old one, so equal X values across the join
            // still count as sorted.
            bool isSortedAscendingNotDuplicates = count <= 1 || startIndex <= 0 || xValues[startIndex] >= xValues[startIndex - 1];
            // Sorting is only re-checked while still true; once false it stays false until a remove
            // or Clear.
            XValuesSortedAscending = isSortedAscending && isSortedAscendingNotDuplicates;
        }

        double resultDelta = 1d;
        double quantizationConstant = _previousXDelta * DoubleQuantizationConstant;
        // resultDelta stays 1 for a single point, because IsEvenlySpaced is skipped and its out
        // value is never assigned.
        var isEvenlySpaced = updatedCount == 1 || xValues.IsEvenlySpaced(startIndex, updatedCount, quantizationConstant, out resultDelta);

        // Minimum X Spacing
        if (updatedCount > 1)
            MinXSpacing = (resultDelta < MinXSpacing) ? resultDelta : MinXSpacing;

        if (!isEvenlySpaced)
            XValuesEvenlySpaced = false;

        // A single earlier point gives no spacing yet, so an even block sets it.
        if (startIndex == 1 && updatedCount >= 2 && isEvenlySpaced)
            _previousXDelta = resultDelta;

        // A new block that is even inside itself can still break spacing when its step differs
        // from the step of the data already held.
        if (count > updatedCount && updatedCount >= 2 && Math.Abs(_previousXDelta - resultDelta) > quantizationConstant)
            XValuesEvenlySpaced = false;

        if (startIndex > 0)
        {
            var prevX = ToDouble(xValues[startIndex - 1]);
            var newXGrad = ToDouble(xValues[startIndex]) - prevX;
            // With two points there is no earlier step to compare, so only coincident X values
            // break even spacing.
            if (count <= 2)
            {
                // With 2 data-points or fewer, only a zero delta breaks the even spacing
                if (newXGrad == 0d)
                    XValuesEvenlySpaced = false;
            }
            else if (Math.Abs(newXGrad - _previousXDelta) > quantizationConstant)
                XValuesEvenlySpaced = false;
            // Must run after the spacing checks above so a broken step is never stored as the
            // estimate.
            _previousXDelta = XValuesEvenlySpaced ? newXGrad : _previousXDelta;

            // Update MinXSpacing
            MinXSpacing = (newXGrad < MinXSpacing && newXGrad != 0d) ? newXGrad : MinXSpacing;
        }

        // For the first insertion, also assume that _previousXDelta = resulting delta
        if (startIndex == 0)
            _previousXDelta = XValuesEvenlySpaced ? resultDelta : _previousXDelta;

        // Runs for every append, whatever the X outcome, so the Y flags always cover the new
        // range.
        UpdateNaNAndBoundaryFlags(yValues, startIndex, updatedCount);
    }

    /// <summary>
    /// Flags only move from false to true here because only the new range is scanned; clearing them
    /// needs a full rescan.
    /// </summary>
    private void UpdateNaNAndBoundaryFlags(ISciList<uint> yValues, int startIndex, int updatedCount)
    {
        // Float storage takes the recalculating path, which can rescan the whole list instead of
        // only the new range.
        if (_storeCoordsAsFloats)
        {
            RecalculateNaNAndBoundaryFlags(yValues, startIndex, updatedCount);
            return;
        }

        // Neither flag set yet, scan the new range for both at once
        if (!DataContainsNaN && !DataContainsBoundaryValues)
        {
            // One pass fills both flags, cheaper than two separate scans.
            var result = ValueScanner.ScanFlags(yValues.ItemsArray, startIndex, updatedCount);
            DataContainsNaN = result.ContainsNaN;
            DataContainsBoundaryValues = result.ContainsBoundaryValues;
            return;
        }

        // Check for NaN values from the Y series
        if (!DataContainsNaN)
            DataContainsNaN = yValues.ContainsNaN(startIndex, updatedCount);

        // Check for boundary values
        if (!DataContainsBoundaryValues)
            DataContainsBoundaryValues = yValues.ContainsBoundaryValues(startIndex, updatedCount);
    }

    /// <summary>
    /// As with append, flags are updated before the throw, so the state reflects the rejected
    /// insert.
    /// </summary>
    public override void OnInsert(ISciList<sbyte> xValues, ISciList<uint> yValues, int indexWhereInserted, int insertedCount, bool acceptsUnsortedData)
    {
        UpdateDataDistributionValues(xValues, yValues, indexWhereInserted, insertedCount);

        // Do we break the DataIsSortedAscending flag?
        if (!acceptsUnsortedData && !XValuesSortedAscending)
            throw new InvalidOperationException(StringResources.GetString(218478));
    }

    /// <summary>
    /// Unlike the append overload, the new block can sit in the middle, so both the join before it
    /// and the join after it are checked.
    /// </summary>
    private void UpdateDataDistributionValues(ISciList<sbyte> xValues, ISciList<uint> yValues, int startIndex, int updatedCount)
    {
        var count = xValues.Count;
        var endIndex = startIndex + updatedCount - 1;

        // Other data distribution analysis
        if (XValuesSortedAscending)
        {
            var isSortedAscending = updatedCount == 1 || xValues.IsSortedAscending(startIndex, updatedCount);
            // Checks both borders: the first inserted X against its left neighbour and the last
            // against its right one; either side missing counts as ordered.
            var isSortedAscendingNotDuplicates = ((startIndex == 0 || xValues[startIndex] >= xValues[startIndex - 1]) && (endIndex >= count - 1 || xValues[endIndex] <= xValues[endIndex + 1]));
            XValuesSortedAscending = isSortedAscending && isSortedAscendingNotDuplicates;
        }

        double resultDelta = 1d;
        double quantizationConstant = _previousXDelta * DoubleQuantizationConstant;
        var isEvenlySpaced = updatedCount == 1 || xValues.IsEvenlySpaced(startIndex, updatedCount, quantizationConstant, out resultDelta);

        // Minimum X Spacing
        if(updatedCount > 1)
            MinXSpacing = (resultDelta < MinXSpacing) ? resultDelta : MinXSpacing;

        if (!isEvenlySpaced)
            XValuesEvenlySpaced = false;

        if (count > updatedCount && updatedCount >= 2 && Math.Abs(_previousXDelta - resultDelta) > quantizationConstant)
            XValuesEvenlySpaced = false;
        
        if (startIndex > 0)
        {
            var prevX = ToDouble(xValues[startIndex - 1]);

            // Check if the indices for insertion is greater than 0, i.e we're not inserting at the start of the list
            // We compare our gradient to the previous gradient and, if it differs, we change the DataIsEvenlySpaced to be false
            var newXGrad = ToDouble(xValues[startIndex]) - prevX;
            if (count <= 2)
            {
                // If there are 2 data-points or fewer, only a zero gradient breaks the even spacing
                if (newXGrad == 0d)
                    XValuesEvenlySpaced = false;
            }
            else if (Math.Abs(newXGrad - _previousXDelta) > quantizationConstant)
                XValuesEvenlySpaced = false;
            _previousXDelta = XValuesEvenlySpaced ? newXGrad : _previousXDelta;

            // Update MinXSpacing
            MinXSpacing = (newXGrad < MinXSpacing && newXGrad != 0d) ? newXGrad : MinXSpacing;
        }

        // Same as above for data-points after our insertion point
        if (endIndex < count - 1)
        {
            // The step measured is from the last inserted X to the first old point after the block.
            var lastX = ToDouble(xValues[endIndex]);
            var newXGrad = ToDouble(xValues[endIndex + 1]) - lastX;
            if (count <= 2)
            {
                if (newXGrad == 0d)
                    XValuesEvenlySpaced = false;
            }
            else if (Math.Abs(newXGrad - _previousXDelta) > quantizationConstant)
                XValuesEvenlySpaced = false;
            // This step, taken after the block, overwrites any step stored from the left border.
            _previousXDelta = XValuesEvenlySpaced ? newXGrad : _previousXDelta;

            // Update MinXSpacing
            MinXSpacing = (newXGrad < MinXSpacing && newXGrad != 0d) ? newXGrad : MinXSpacing;
        }

        // For the first insertion, also assume that _previousXDelta = resulting delta
        if (startIndex == 0 && endIndex >= count - 1)
            _previousXDelta = XValuesEvenlySpaced ? resultDelta : _previousXDelta;

        UpdateNaNAndBoundaryFlags(yValues, startIndex, updatedCount);
    }

    /// <summary>
    /// Y-only change: X order and spacing cannot change, so only the Y flags are recalculated.
    /// </summary>
    public override void OnUpdate(ISciList<uint> yValues, int indexWhereUpdated, int updatedCount, bool acceptsUnsortedData)
    {
        RecalculateNaNAndBoundaryFlags(yValues, indexWhereUpdated, updatedCount);
    }
    
    private void RecalculateNaNAndBoundaryFlags(ISciList<uint> yValues, int indexWhereUpdated, int updatedCount)
    {
        var count = yValues.Count;

        // Both flags set, the updated values may have cleared them, so rescan everything
        if (DataContainsNaN && DataContainsBoundaryValues)
        {
            var result = ValueScanner.ScanFlags(yValues.ItemsArray, 0, count);
            DataContainsNaN = result.ContainsNaN;
            DataContainsBoundaryValues = result.ContainsBoundaryValues;
            return;
        }

        // Neither flag set, only the updated range needs a scan
        if (!DataContainsNaN && !DataContainsBoundaryValues)
        {
            var result = ValueScanner.ScanFlags(yValues.ItemsArray, indexWhereUpdated, updatedCount);
            DataContainsNaN = result.ContainsNaN;
            DataContainsBoundaryValues = result.ContainsBoundaryValues;
            return;
        }

        // A set flag needs a full rescan to drop; an unset one needs only the changed range.
        if (DataContainsNaN)
            DataContainsNaN = yValues.ContainsNaN(0, count);
        else
            DataContainsNaN = yValues.ContainsNaN(indexWhereUpdated, updatedCount);

        if (DataContainsBoundaryValues)
            DataContainsBoundaryValues = yValues.ContainsBoundaryValues(0, count);
        else
            DataContainsBoundaryValues = yValues.ContainsBoundaryValues(indexWhereUpdated, updatedCount);
    }

    public override void OnRemove(ISciList<sbyte> xValues, ISciList<uint> yValues, bool acceptsUnsortedData)
    {
        UpdateDataDistributionValues(xValues, yValues);

        // Do we break the DataIsSortedAscending flag?
        if (!acceptsUnsortedData && !XValuesSortedAscending)
            throw new InvalidOperationException(StringResources.GetString(219984));
    }
    
    /// <summary>
    /// After a removal the data are rescanned in full for spacing, because removed points can
    /// change any step.
    /// </summary>
    private void UpdateDataDistributionValues(ISciList<sbyte> xValues, ISciList<uint> yValues)
    {
        var quantizationConstant = _previousXDelta * DoubleQuantizationConstant;
        double delta;

        DataIsEvenlySpaced = xValues.IsEvenlySpaced(0, xValues.Count, quantizationConstant, out delta);
        _previousXDelta = DataIsEvenlySpaced ? delta : _previousXDelta;
        RecomputeSortedAscending(xValues);
        // MinXSpacing takes the delta from this full scan, dropping the earlier minimum.
        MinXSpacing = delta;

        var count = yValues.Count;

        // Only flags already set can be cleared by removing points; unset flags cannot become set,
        // so they are not scanned.
        if (DataContainsNaN && DataContainsBoundaryValues)
        {
            var flags = ValueScanner.ScanFlags(yValues.ItemsArray, 0, count);
            DataContainsNaN = flags.ContainsNaN;
            DataContainsBoundaryValues = flags.ContainsBoundaryValues;
            return;
        }

        if (DataContainsNaN)
        {
            DataContainsNaN = yValues.ContainsNaN(0, count);
            // Returning here leaves DataContainsBoundaryValues unchanged; it is unset on this
            // path, since the case where both flags are set returned above.
            return;
        }

        if (DataContainsBoundaryValues)
            DataContainsBoundaryValues = yValues.ContainsBoundaryValues(0, count);
    }

    public override void Clear()
    {
        base.Clear();

        // Resets the X state that the base Clear does not own, back to the constructor's starting
        // values.
        MinXSpacing = double.MaxValue;
        _previousXDelta = 1d;
    }
}
