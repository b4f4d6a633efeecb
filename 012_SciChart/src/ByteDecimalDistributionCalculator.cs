using System;
using SciChart.Charting.Model.DataSeries;
using SciChart.Core.Extensions;
using SciChart.Core.Helpers;
using SciChart.Data.Model;
using SciChart.Data.Numerics;
using SciChart.Drawing.Utility;

internal sealed class ByteDecimalDistributionCalculator : BaseDataDistributionCalculator<byte, decimal>
{
    private const double DoubleTolerancePercentage = 0.000125;
    private bool _checkDataForNaNAndBoundaryValues;
    private double _xSpacing = 1.0;

    public ByteDecimalDistributionCalculator(bool acceptsUnsortedData)
    {
        IsAscendingSorted = true;
        IsSpacedEvenly = true;
        MinXSpacing = double.MaxValue;
        _checkDataForNaNAndBoundaryValues = acceptsUnsortedData;
    }

    public bool IsAscendingSorted
    {
        get { return base.DataIsSortedAscending; }
        set { base.DataIsSortedAscending = value; }
    }

    public bool IsSpacedEvenly
    {
        get { return base.DataIsEvenlySpaced; }
        set { base.DataIsEvenlySpaced = value; }
    }
    internal double Spacing { get { return _xSpacing; } }

    public override void OnAppend(ISciList<byte> xValues, ISciList<decimal> yValues, int appendedCount, bool acceptsUnsortedData)
    {
        do
        {
            OnAppendImpl(xValues, yValues, appendedCount);
            if (!acceptsUnsortedData && !DataIsSortedAscending)
            {
                throw new InvalidOperationException(StringResources.GetString(179546));
            }
        }
        while (false);
    }

    private void OnAppendImpl(ISciList<byte> xValues, ISciList<decimal> yValues, int appendedCount)
    {
        var totalCount = xValues.Count;
        int startingIndex = totalCount - appendedCount;

        if (IsAscendingSorted)
        {
            // Non-short-circuit & evaluates both sides; the right side compares the first appended
            // x with the last existing one. With one point appended only that junction decides
            // order, e.g. existing 10 and appended 9 gives false.
            IsAscendingSorted = (appendedCount == 1 || xValues.IsSortedAscending(startingIndex, appendedCount)) &
                                (totalCount <= 1 || startingIndex <= 0 || xValues[startingIndex] >= xValues[startingIndex - 1]);
        }

        // Tolerance scales with the current delta: a delta of 4 gives 4 * 0.000125 = 0.0005, so
        // spacing must match to within that band.
        double xTolerance = _xSpacing * DoubleTolerancePercentage;
        double spacing = 1.0;

        // A single appended point has no internal spacing, so spacing stays 1.0 and only the
        // junction checks below can clear evenness.
        var needCheckSpacing = appendedCount == 1 || xValues.IsEvenlySpaced(startingIndex, appendedCount, xTolerance, out spacing);

        if(appendedCount > 1)
        {
            MinXSpacing = spacing < MinXSpacing ? spacing : MinXSpacing;
        }
        if (!needCheckSpacing)
        {
            DataIsEvenlySpaced = false;
        }

        // A single earlier point gives no delta yet, so an even batch sets it.
        if (startingIndex == 1 && appendedCount >= 2 && needCheckSpacing)
        {
            _xSpacing = spacing;
        }

        // Only a batch of two or more appended after existing data has its own spacing to compare
        // against the established delta.
        if (totalCount > appendedCount && appendedCount >= 2)
        {
            if (Math.Abs(_xSpacing - spacing) > xTolerance)
            {
                DataIsEvenlySpaced = false;
            }
        }

        if (startingIndex > 0)
        {
            var prevXValue = ConvertByteToDouble(xValues[startingIndex - 1]);
            var xDelta = ConvertByteToDouble(xValues[startingIndex]) - prevXValue;
            // With three or more points the junction delta must match the established delta; with
            // two points there is no delta to compare with yet, so only a zero gap clears
            // evenness.
            if (xValues.Count > 2)
            {
                if(Math.Abs(xDelta - _xSpacing) > xTolerance)
                {
                    DataIsEvenlySpaced = false;
                }
            }
            else if (xDelta == 0)
            {
                DataIsEvenlySpaced = false;
            }
            // The delta is adopted only while the series is still evenly spaced, so the first gap
            // of a two-point series becomes the reference for later appends.
            _xSpacing = DataIsEvenlySpaced ? xDelta : _xSpacing;
            // Zero gaps (duplicate x) never become the minimum spacing.
            MinXSpacing = xDelta < MinXSpacing && xDelta != 0 ? xDelta : MinXSpacing;
        }

        // A series built from one batch starting at zero takes its reference delta from that
        // batch's internal spacing.
        if (startingIndex == 0)
        {
            _xSpacing = DataIsEvenlySpaced ? spacing : _xSpacing;
        }

        // Scans only the newly added y-range, so the cost stays proportional to the batch size.
        UpdateDataPropertiesInternal(yValues, startingIndex, appendedCount);
    }

    public override void OnInsert(ISciList<byte> xValues, ISciList<decimal> yValues, int indexWhereInserted,
        int insertedCount, bool acceptsUnsortedData)
    {
        do
        {
            OnInsertImpl(xValues, yValues, indexWhereInserted, insertedCount);
            if (!acceptsUnsortedData && !DataIsSortedAscending)
            {
                throw new InvalidOperationException(StringResources.GetString(164684));
            }
        }
        while (false);
    }

    private void OnInsertImpl(ISciList<byte> xValues, ISciList<decimal> yValues, int indexWhereInserted, int insertedCount)
    {
        int lastIndex = indexWhereInserted + insertedCount - 1;

        if (IsAscendingSorted)
        {
            // An insert keeps order only if the block is sorted and fits both neighbours: the
            // point before it and the point after its last index.
            IsAscendingSorted = (insertedCount == 1 || xValues.IsSortedAscending(indexWhereInserted, insertedCount)) &&
                                (indexWhereInserted == 0 || xValues[indexWhereInserted] >= xValues[indexWhereInserted - 1]) &&
                                (lastIndex >= xValues.Count - 1 || xValues[lastIndex] <= xValues[lastIndex + 1]);
        }

        double xTolerance = _xSpacing * DoubleTolerancePercentage;
        double spacing = 1.0;
        var needCheckSpacing = insertedCount == 1 || xValues.IsEvenlySpaced(indexWhereInserted, insertedCount, xTolerance, out spacing);

        if (insertedCount > 1)
        {
            MinXSpacing = spacing < MinXSpacing ? spacing : MinXSpacing;
        }
        if (!needCheckSpacing)
        {
            DataIsEvenlySpaced = false;
        }

        if (xValues.Count > insertedCount && insertedCount >= 2)
        {
            if (Math.Abs(_xSpacing - spacing) > xTolerance)
            {
                DataIsEvenlySpaced = false;
            }
        }

        if (indexWhereInserted > 0)
        {
            var prevXValue = ConvertByteToDouble(xValues[indexWhereInserted - 1]);
            var xDelta = ConvertByteToDouble(xValues[indexWhereInserted]) - prevXValue;
            if (xValues.Count > 2)
            {
                if (Math.Abs(xDelta - _xSpacing) > xTolerance)
                {
                    DataIsEvenlySpaced = false;
                }
            }
            else if (xDelta == 0)
            {
                DataIsEvenlySpaced = false;
            }
            _xSpacing = DataIsEvenlySpaced ? xDelta : _xSpacing;
            MinXSpacing = xDelta < MinXSpacing && xDelta != 0 ? xDelta : MinXSpacing;
        }
        // Inserting in the middle creates a second junction, after the block, which is checked the
        // same way as the one before it.
        if (lastIndex < xValues.Count - 1)
        {
            var nextXValue = ConvertByteToDouble(xValues[lastIndex]);
            var xDelta = ConvertByteToDouble(xValues[lastIndex + 1]) - nextXValue;
            if (xValues.Count > 2)
            {
                if (Math.Abs(xDelta - _xSpacing) > xTolerance)
                {
                    DataIsEvenlySpaced = false;
                }
            }
            else if (xDelta == 0)
            {
                DataIsEvenlySpaced = false;
            }
            _xSpacing = DataIsEvenlySpaced ? xDelta : _xSpacing;
            MinXSpacing = xDelta < MinXSpacing && xDelta != 0 ? xDelta : MinXSpacing;
        }
        // The batch spacing becomes the reference only when the insert covers the whole series.
        if (indexWhereInserted == 0 && (lastIndex >= xValues.Count - 1))
        {
            _xSpacing = DataIsEvenlySpaced ? spacing : _xSpacing;
        }
        UpdateDataPropertiesInternal(yValues, indexWhereInserted, insertedCount);
    }

    private void UpdateDataPropertiesInternal(ISciList<decimal> yValues, int index, int count)
    {
        // When the constructor flag is set, every update goes through the full rescan logic in
        // UpdateDataProperties.
        if (_checkDataForNaNAndBoundaryValues)
        {
            UpdateDataProperties(yValues, index, count);
            return;
        }

        // While neither flag is set, one combined scan of the new range sets both.
        if (!DataContainsNaN && !DataContainsBoundaryValues)
        {
            var result = ValueScanner.ScanFlags<decimal>(yValues.ItemsArray, index, count);
            DataContainsNaN = result.ContainsNaN;
            DataContainsBoundaryValues = result.ContainsBoundaryValues;
            return;
        }

        // A flag already true stays true because adding values cannot remove an existing NaN or
        // boundary value; only the flags still false are scanned.
        if (!DataContainsNaN)
        {
            DataContainsNaN = yValues.ContainsNaN(index, count);
        }

        if (!DataContainsBoundaryValues)
        {
            DataContainsBoundaryValues = yValues.ContainsBoundaryValues(index, count);
        }
    }

    public override void OnUpdate(ISciList<decimal> yValues, int indexWhereUpdated, int updatedCount, bool acceptsUnsortedData)
    {
        UpdateDataProperties(yValues, indexWhereUpdated, updatedCount);
    }

    private void UpdateDataProperties(ISciList<decimal> yValues, int index, int count)
    {
        // An update may overwrite the only NaN or boundary value, so flags already set are
        // rechecked over the whole series, while clear flags need only the updated range.
        if (DataContainsNaN && DataContainsBoundaryValues)
        {
            var dataDistributionResult = ValueScanner.ScanFlags<decimal>(yValues.ItemsArray, 0, yValues.Count);
            DataContainsNaN = dataDistributionResult.ContainsNaN;
            DataContainsBoundaryValues = dataDistributionResult.ContainsBoundaryValues;
            return;
        }

        if (!DataContainsNaN && !DataContainsBoundaryValues)
        {
            var result = ValueScanner.ScanFlags<decimal>(yValues.ItemsArray, index, count);
            DataContainsNaN = result.ContainsNaN;
            DataContainsBoundaryValues = result.ContainsBoundaryValues;
            return;
        }

        if (DataContainsNaN)
        {
            DataContainsNaN = yValues.ContainsNaN(0, yValues.Count);
        }
        else
        {
            DataContainsNaN = yValues.ContainsNaN(index, count);
        }

        if (DataContainsBoundaryValues)
        {
            DataContainsBoundaryValues = yValues.ContainsBoundaryValues(0, yValues.Count);
        }
        else
        {
            DataContainsBoundaryValues = yValues.ContainsBoundaryValues(index, count);
        }
    }

    public override void OnRemove(ISciList<byte> xValues, ISciList<decimal> yValues, bool acceptsUnsortedData)
    {
        do
        {
            OnRemoveImpl(xValues, yValues);
            if (!acceptsUnsortedData && !DataIsSortedAscending)
            {
                throw new InvalidOperationException(StringResources.GetString(164150));
            }
        } while (false);
    }

    private void OnRemoveImpl(ISciList<byte> xValues, ISciList<decimal> yValues)
    {
        double spacing;
        var xTolerance = _xSpacing * DoubleTolerancePercentage;
        var totalCount = xValues.Count;
        
        // After a removal, evenness and minimum spacing are recomputed over the whole remaining
        // series instead of being updated incrementally.
        DataIsEvenlySpaced = xValues.IsEvenlySpaced(0, totalCount, xTolerance, out spacing);
        _xSpacing = DataIsEvenlySpaced ? spacing : _xSpacing;
        RecomputeSortedAscending(xValues);
        MinXSpacing = spacing;

        // Removal can only clear flags, so only flags already set are rescanned; flags that are
        // false stay false.
        if (DataContainsNaN && DataContainsBoundaryValues)
        {
            var dataAnalysisResult = ValueScanner.ScanFlags<decimal>(yValues.ItemsArray, 0, yValues.Count);
            DataContainsNaN = dataAnalysisResult.ContainsNaN;
            DataContainsBoundaryValues = dataAnalysisResult.ContainsBoundaryValues;
            return;
        }

        // Returning here leaves DataContainsBoundaryValues unchecked when both NaN and boundary
        // flags were not set together.
        if (DataContainsNaN)
        {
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
        // double.MaxValue is the starting minimum so that the first real spacing always replaces
        // it.
        MinXSpacing = double.MaxValue;
        // The reference delta restarts at 1.0, which also resets the tolerance to 0.000125.
        _xSpacing = 1.0;
    }

    private static double ConvertByteToDouble(byte dataValue)
    {
        return dataValue;
    }
}
