using System;
using SciChart.Charting.Model.DataSeries;
using SciChart.Data.Model;

/// <summary>
/// Tracks sortedness, spacing and Y flags incrementally so each append, insert or update scans only
/// the touched range where it can.
/// </summary>
internal sealed class ULongByteDistributionCalculator : BaseDataDistributionCalculator<ulong, byte>
{
    /// <summary>
    /// Relative tolerance: a step of 10 allows deltas within 10 * 0.000125 = 0.00125 to count as
    /// equal.
    /// </summary>
    private const double EvenlySpacedDefaultTolerance = 0.000125;

    private bool _useEvenlySpacedCache;

    private double _evenlySpacedValue = 1;


    /// <summary>
    /// An empty series counts as sorted and evenly spaced, and MinXSpacing starts at
    /// double.MaxValue so the first real spacing replaces it.
    /// </summary>
    public ULongByteDistributionCalculator(bool isZFinite)
    {
        XIsSortedAscending = true;
        XIsEvenlySpaced = true;
        MinXSpacing = double.MaxValue;
        _useEvenlySpacedCache = isZFinite;
    }

    public bool XIsSortedAscending
    {
        get { return DataIsSortedAscending; }
        set { DataIsSortedAscending = value; }
    }

    public bool XIsEvenlySpaced
    {
        get { return DataIsEvenlySpaced; }
        set { DataIsEvenlySpaced = value; }
    }

    internal double CurrentXStep2
    {
        get { return _evenlySpacedValue; }
    }


    public override void OnAppend(ISciList<ulong> xValues, ISciList<byte> yValues, int appendedCount, bool acceptsUnsortedData)
    {
        AnalyzeAppendedData(xValues, yValues, appendedCount);

        // Analysis runs first, so the flags already describe the new data when this throws.
        if (!acceptsUnsortedData)
        {
            if (!XIsSortedAscending)
                throw new InvalidOperationException(StringResources.GetString(144522));
        }
    }

    private void AnalyzeAppendedData(ISciList<ulong> xValues, ISciList<byte> yValues, int appendedCount)
    {
        double delta;
        int length = xValues.Count;
        // Start of the appended block, e.g. 10 items with 3 appended gives 7; 0 means the series
        // was empty before.
        int indexWhereUpdated = length - appendedCount;

        if (XIsSortedAscending)
        {
            // Once sortedness is false it stays false, because appending cannot restore order.
            bool checkSortedAscending = (appendedCount == 1) || xValues.IsSortedAscending(indexWhereUpdated, appendedCount);

            // The block may be sorted on its own yet start below the last existing X, so the seam
            // is checked separately.
            bool checkPointSortedAscending = (length <= 1) || (indexWhereUpdated <= 0) || (xValues[indexWhereUpdated] >= xValues[indexWhereUpdated - 1]);

            XIsSortedAscending = checkSortedAscending && checkPointSortedAscending;
        }

        double min = 1.0;
        double tolerance = (_evenlySpacedValue*EvenlySpacedDefaultTolerance);
        // With a single point, min stays at 1.0 and only the seam delta below is checked.
        bool checkEvenlySpaced = (appendedCount == 1) || xValues.IsEvenlySpaced(indexWhereUpdated, appendedCount, tolerance, out min);

        if (appendedCount > 1)
        {
            MinXSpacing = (min < MinXSpacing ? min : MinXSpacing);
        }

        if (!checkEvenlySpaced)
        {
            XIsEvenlySpaced = false;
        }

        // A single earlier point gives no spacing yet, so an even block sets it.
        if (indexWhereUpdated == 1 && appendedCount >= 2 && checkEvenlySpaced)
        {
            _evenlySpacedValue = min;
        }

        // A block that is internally even must also use the same step as the existing data, unless
        // the series held nothing before.
        if ((length > appendedCount) && (appendedCount >= 2) && (Math.Abs(_evenlySpacedValue - min) > tolerance))
        {
            XIsEvenlySpaced = false;
        }

        if (indexWhereUpdated > 0)
        {
            double prevX = (double) xValues[indexWhereUpdated - 1];

            delta = ConvertX(xValues[indexWhereUpdated]) - prevX;

            // With two points or fewer there is no earlier step to compare against, so only a zero
            // delta breaks even spacing.
            if (xValues.Count > 2)
            {
                if (XIsEvenlySpaced && (Math.Abs(delta - _evenlySpacedValue) > tolerance))
                    XIsEvenlySpaced = false;
            }
            else if (delta == 0.0) XIsEvenlySpaced = false;

            // While spacing holds, the step follows the latest delta and sets the tolerance for
            // the next call.
            _evenlySpacedValue = XIsEvenlySpaced ? delta : _evenlySpacedValue;

            // Zero deltas (duplicate X) never count as the minimum spacing.
            MinXSpacing = (delta < MinXSpacing && delta != 0.0) ? delta : MinXSpacing;
        }
        else if (indexWhereUpdated == 0)
        {
            // For a first batch, the step comes from the block's own spacing.
            _evenlySpacedValue = XIsEvenlySpaced ? min : _evenlySpacedValue;
        }

        AnalyzeYData(yValues, indexWhereUpdated, appendedCount);
    }

    private void AnalyzeYData(ISciList<byte> yValues, int indexWhereUpdated, int updatedCount)
    {
        // With this flag set, the Y flags are also cleared again when values change, not only set.
        if (_useEvenlySpacedCache)
        {
            AnalyzeUpdatedData(yValues, indexWhereUpdated, updatedCount);
            return;
        }

        // When neither flag is set, one combined scan of the new range sets both.
        if (!DataContainsNaN && !DataContainsBoundaryValues)
        {
            var isRangeFinite = ValueScanner.ScanFlags<byte>(yValues.ItemsArray, indexWhereUpdated, updatedCount);
            DataContainsNaN = isRangeFinite.ContainsNaN;
            DataContainsBoundaryValues = isRangeFinite.ContainsBoundaryValues;
            return;
        }

        // A flag that is already true stays true. Appended values cannot remove earlier NaNs or
        // boundary values.
        if (!DataContainsNaN)
        {
            DataContainsNaN = yValues.ContainsNaN(indexWhereUpdated, updatedCount);
        }
        if (!DataContainsBoundaryValues)
        {
            DataContainsBoundaryValues = yValues.ContainsBoundaryValues(indexWhereUpdated, updatedCount);
        }
    }

    public override void OnInsert(ISciList<ulong> xValues, ISciList<byte> yValues, int indexWhereInserted, int insertedCount, bool acceptsUnsortedData)
    {
        AnalyzeInsertedData(xValues, yValues, indexWhereInserted, insertedCount);

        if (!acceptsUnsortedData)
        {
            if (!XIsSortedAscending)
                throw new InvalidOperationException(StringResources.GetString(144764));
        }
    }

    private void AnalyzeInsertedData(ISciList<ulong> xValues, ISciList<byte> yValues, int indexWhereInserted, int insertedCount)
    {
        var lastIndexOfInsertedData = indexWhereInserted + insertedCount - 1;

        if (XIsSortedAscending)
        {
            bool checkSortedAscending = (insertedCount == 1) || xValues.IsSortedAscending(indexWhereInserted, insertedCount);

            // Inserted values must fit between their left and right neighbours. Either side is
            // skipped at the ends of the list.
            bool checkPointSortedAscending =
                (indexWhereInserted == 0 || xValues[indexWhereInserted] >= xValues[indexWhereInserted - 1]) &&
                (lastIndexOfInsertedData >= xValues.Count - 1 || xValues[lastIndexOfInsertedData] <= xValues[lastIndexOfInsertedData + 1]);

            XIsSortedAscending = checkSortedAscending && checkPointSortedAscending;
        }

        double min = 1.0;
        double tolerance = (_evenlySpacedValue * EvenlySpacedDefaultTolerance);
        var checkEvenlySpaced = (insertedCount == 1) || xValues.IsEvenlySpaced(indexWhereInserted, insertedCount, tolerance, out min);

        if (insertedCount > 1)
        {
            MinXSpacing = (min < MinXSpacing ? min : MinXSpacing);
        }

        if (!checkEvenlySpaced)
        {
            XIsEvenlySpaced = false;
        }

        if ((xValues.Count > insertedCount) && (insertedCount >= 2) && (Math.Abs(_evenlySpacedValue - min) > tolerance))
        {
            XIsEvenlySpaced = false;
        }

        if (indexWhereInserted > 0)
        {
            var prevX = ConvertX(xValues[indexWhereInserted - 1]);

            double delta = xValues[indexWhereInserted] - prevX;

            if (xValues.Count > 2)
            {
                if (XIsEvenlySpaced && (Math.Abs(delta - _evenlySpacedValue) > tolerance))
                    XIsEvenlySpaced = false;
            }
            else if (delta == 0.0) XIsEvenlySpaced = false;

            _evenlySpacedValue = XIsEvenlySpaced ? delta : _evenlySpacedValue;

            MinXSpacing = (delta < MinXSpacing) && (delta != 0.0) ? delta : MinXSpacing;
        }

        // The right seam is checked as well, because an insert sits between existing points on
        // both sides.
        if (lastIndexOfInsertedData < xValues.Count - 1)
        {
            var currX = ConvertX(xValues[lastIndexOfInsertedData]);

            double delta = xValues[lastIndexOfInsertedData + 1] - currX;

            if (xValues.Count > 2)
            {
                if (XIsEvenlySpaced && (Math.Abs(delta - _evenlySpacedValue) > tolerance))
                    XIsEvenlySpaced = false;
            }
            else if (delta == 0.0) XIsEvenlySpaced = false;

            _evenlySpacedValue = XIsEvenlySpaced ? delta : _evenlySpacedValue;

            MinXSpacing = (delta < MinXSpacing) && (delta != 0.0) ? delta : MinXSpacing;
        }
        else if (indexWhereInserted == 0)
        {
            _evenlySpacedValue = XIsEvenlySpaced ? min : _evenlySpacedValue;
        }

        AnalyzeYData(yValues, indexWhereInserted, insertedCount);
    }

    public override void OnUpdate(ISciList<byte> yValues, int indexWhereUpdated, int updatedCount, bool acceptsUnsortedData)
    {
        AnalyzeUpdatedData(yValues, indexWhereUpdated, updatedCount);
    }

    private void AnalyzeUpdatedData(ISciList<byte> yValues, int indexWhereUpdated, int updatedCount)
    {
        // When both flags are set, updated values may have removed the only occurrences, so the
        // whole series is rescanned.
        if (DataContainsNaN && DataContainsBoundaryValues)
        {
            var allFlags = ValueScanner.ScanFlags<byte>(yValues.ItemsArray, 0, yValues.Count);
            DataContainsNaN = allFlags.ContainsNaN;
            DataContainsBoundaryValues = allFlags.ContainsBoundaryValues;
            return;
        }

        // When neither flag is set, only the updated range can hold new NaNs or boundary values.
        if (!DataContainsNaN && !DataContainsBoundaryValues)
        {
            var rangeFlags = ValueScanner.ScanFlags<byte>(yValues.ItemsArray, indexWhereUpdated, updatedCount);
            DataContainsNaN = rangeFlags.ContainsNaN;
            DataContainsBoundaryValues = rangeFlags.ContainsBoundaryValues;
            return;
        }

        // A flag that is already true needs a full rescan to become false. A false flag only needs
        // the updated range.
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
        }
        else
        {
            DataContainsBoundaryValues = yValues.ContainsBoundaryValues(indexWhereUpdated, updatedCount);
        }
    }

    public override void OnRemove(ISciList<ulong> xValues, ISciList<byte> yValues, bool acceptsUnsortedData)
    {
        AnalyzeRemovedData(xValues, yValues);

        if (!acceptsUnsortedData)
        {
            if (!XIsSortedAscending)
                throw new InvalidOperationException(StringResources.GetString(146278));
        }
    }

    private void AnalyzeRemovedData(ISciList<ulong> xValues, ISciList<byte> yValues)
    {
        double min;
        double tolerance = (_evenlySpacedValue * EvenlySpacedDefaultTolerance);

        // Spacing, MinXSpacing and sortedness are recomputed over the whole series after a removal.
        DataIsEvenlySpaced = xValues.IsEvenlySpaced(0, xValues.Count, tolerance, out min);
        _evenlySpacedValue = DataIsEvenlySpaced ? min : _evenlySpacedValue;
        RecomputeSortedAscending(xValues);
        MinXSpacing = min;

        // Only flags that are true are rescanned, because removing points can clear a flag but
        // never set one.
        if (DataContainsNaN && DataContainsBoundaryValues)
        {
            var isRangeFinite = ValueScanner.ScanFlags<byte>(yValues.ItemsArray, 0, yValues.Count);
            DataContainsNaN = isRangeFinite.ContainsNaN;
            DataContainsBoundaryValues = isRangeFinite.ContainsBoundaryValues;
        }
        else if (DataContainsNaN)
        {
            DataContainsNaN = yValues.ContainsNaN(0, yValues.Count);
        }
        else if (DataContainsBoundaryValues)
        {
            DataContainsBoundaryValues = yValues.ContainsBoundaryValues(0, yValues.Count);
        }
    }

    public override void Clear()
    {
        base.Clear();

        // Resets the step so the tolerance is 0.000125 again, and MinXSpacing so the next data
        // sets it from scratch.
        _evenlySpacedValue = 1;
        MinXSpacing = double.MaxValue;
    }

    private static double ConvertX(ulong value)
    {
        return value;
    }
}
