using SciChart.Charting.Model.DataSeries;
using SciChart.Data.Model;
using SciChart.Data.Utility;
using System;

/// <summary>
/// Calculates the spacing between values, whether data is sorted, whether the data is evenly spaced (if you fill in the gaps)
/// </summary>
internal sealed class ULongUIntDistributionCalculator : BaseDataDistributionCalculator<ulong, uint>
{
    private const double XTolerance = 0.000125;
    private bool _isStringSeries;
    private double _xSpacing = 1;
    
    /// <summary>
    /// Creates an instance of the <see cref="ULongUIntDistributionCalculator"/> for observed collections
    /// </summary>
    public ULongUIntDistributionCalculator(bool isDateSeries)
    {
        SortedAscending = true;
        EvenlySpaced = true;
        MinXSpacing = double.MaxValue;
        _isStringSeries = isDateSeries;
    }

    /// <summary>
    /// Gets or sets <see cref="BaseDataDistributionCalculator{TX,TY}.DataIsSortedAscending" />
    /// </summary>
    public bool SortedAscending
    {
        get { return base.DataIsSortedAscending; }
        set { base.DataIsSortedAscending = value; }
    }

    /// <summary>
    /// Gets or sets <see cref="BaseDataDistributionCalculator{TX,TY}.DataIsEvenlySpaced" />
    /// </summary>
    public bool EvenlySpaced
    {
        get { return base.DataIsEvenlySpaced; }
        set { base.DataIsEvenlySpaced = value; }
    }

    /// <summary>
    /// Gets the current spacing between X-values
    /// </summary>
    internal double XSpacing
    {
        get { return _xSpacing; }
    }

    /// <summary>
    ///  Called when data has been appended to the end of another dataseries
    /// </summary>
    public override void OnAppend(ISciList<ulong> xValues, ISciList<uint> yValues, int appendedCount, bool acceptsUnsortedData)
    {
        // O(N)

        AppendXValues(xValues, yValues, appendedCount);

        if (!acceptsUnsortedData && !DataIsSortedAscending)
        {
            throw new InvalidOperationException(StringResources.GetString(154588));
        }
    }

    private void AppendXValues(ISciList<ulong> xValues, ISciList<uint> yValues, int appendedCount)
    {
        var count = xValues.Count;
        var from = count - appendedCount;

        if (SortedAscending)
        {
            // Sortedness is only ever cleared here, never restored, so one out-of-order append
            // keeps the series unsorted until a remove or Clear. Example: with 5 and 7 already
            // held and 6 then appended, the 6 >= 7 check fails.
            SortedAscending = (appendedCount == 1 || xValues.IsSortedAscending(from, appendedCount)) &&
                              (count <= 1 || from <= 0 || xValues[from] >= xValues[from - 1]);
        }

        double spacing = 1;
        // The tolerance scales with the current spacing. Example: a spacing of 1000 gives an
        // allowed error of 1000 * 0.000125 = 0.125.
        double toleranceAbs = _xSpacing*XTolerance;
        // A single value has no internal spacing, so it counts as evenly spaced and leaves spacing
        // at 1.
        bool isEvenlySpaced = appendedCount == 1 || xValues.IsEvenlySpaced(from, appendedCount, toleranceAbs, out spacing);
        if (appendedCount > 1 && spacing < MinXSpacing)
        {
            MinXSpacing = spacing;
        }
        EvenlySpaced = EvenlySpaced && isEvenlySpaced;

        // A single earlier value gives no spacing yet, so an even batch sets it.
        if (from == 1 && appendedCount >= 2 && isEvenlySpaced)
        {
            _xSpacing = spacing;
        }

        // A batch appended to existing data must also match the running spacing; otherwise two
        // runs, each evenly spaced on its own but at different steps, would still count as evenly
        // spaced.
        if (count > appendedCount && appendedCount >= 2 && System.Math.Abs(_xSpacing - spacing) > toleranceAbs)
        {
            EvenlySpaced = false;
        }

        // Compare the first appended value to the item before it
        if (from > 0)
        {
            // The seam between the old data and the new batch is checked on its own, because
            // IsEvenlySpaced only sees the appended range.
            var prevItemSwap = ConvertXValue(xValues[from - 1]);
            double distance = ConvertXValue(xValues[from]) - prevItemSwap;

            // With two or fewer points there is no earlier spacing to compare against, so only a
            // duplicate X (zero distance) breaks even spacing.
            if (xValues.Count <= 2)
            {
                if (distance == 0)
                    EvenlySpaced = false;
            }
            else if (System.Math.Abs(distance - _xSpacing) > toleranceAbs)
            {
                EvenlySpaced = false;
            }

            // The running spacing follows the latest seam distance while the data stays even; once
            // uneven, the last good value is kept.
            _xSpacing = EvenlySpaced ? distance : _xSpacing;

            // A zero distance (duplicate X) is skipped so MinXSpacing never becomes 0.
            MinXSpacing = distance < MinXSpacing && distance != 0 ? distance : MinXSpacing;
        }

        // For the first batch there is no seam, so the batch's own spacing becomes the running
        // spacing.
        if (from == 0)
        {
            _xSpacing = EvenlySpaced ? spacing : _xSpacing;
        }

        CheckDataDistribution(yValues, from, appendedCount);
    }
    
    /// <summary>
    /// Called when data is inserted at a given index of a DataSeries
    /// </summary>
    public override void OnInsert(ISciList<ulong> xValues, ISciList<uint> yValues, int indexWhereInserted, int insertedCount, bool acceptsUnsortedData)
    {
        // O(N)

        InsertXValues(xValues, yValues, indexWhereInserted, insertedCount);

        if (!acceptsUnsortedData && !SortedAscending)
        {
            throw new InvalidOperationException(StringResources.GetString(154054));
        }
    }

    private void InsertXValues(ISciList<ulong> xValues, ISciList<uint> yValues, int indexWhereInserted, int insertedCount)
    {
        int lastInserted = indexWhereInserted + insertedCount - 1;

        if (SortedAscending)
        {
            // An insert is sorted only if the block is sorted and also fits between its left and
            // right neighbours.
            SortedAscending = (insertedCount == 1 || xValues.IsSortedAscending(indexWhereInserted, insertedCount)) &&
                              (indexWhereInserted == 0 || xValues[indexWhereInserted] >= xValues[indexWhereInserted - 1]) &&
                              (lastInserted >= xValues.Count - 1 || xValues[lastInserted] <= xValues[lastInserted + 1]);
        }

        double spacing = 1;
        double toleranceAbs = _xSpacing*XTolerance;
        bool isEvenlySpaced = insertedCount == 1 || xValues.IsEvenlySpaced(indexWhereInserted, insertedCount, toleranceAbs, out spacing);
        if (insertedCount > 1 && spacing < MinXSpacing)
        {
            MinXSpacing = spacing;
        }
        EvenlySpaced = EvenlySpaced && isEvenlySpaced;

        if (xValues.Count > insertedCount && insertedCount >= 2)
        {
            if (System.Math.Abs(_xSpacing - spacing) > toleranceAbs)
            {
                EvenlySpaced = false;
            }
        }

        // xValues[indexWhereInserted] now contains the new value
        // We need to compare to the before / after item
        if (indexWhereInserted > 0)
        {
            ulong prevItem = xValues[indexWhereInserted - 1];
            var prevItemSwap = ConvertXValue(prevItem);

            double distance;
            // The subtraction is done in double after conversion, so a smaller later X yields a
            // negative distance rather than wrapping around.
            unchecked
            {
                distance = ConvertXValue(xValues[indexWhereInserted]) - prevItemSwap;
            }

            if (xValues.Count <= 2)
            {
                if (distance == 0)
                    EvenlySpaced = false;
            }
            else if (System.Math.Abs(distance - _xSpacing) > toleranceAbs)
            {
                EvenlySpaced = false;
            }

            _xSpacing = EvenlySpaced ? distance : _xSpacing;

            MinXSpacing = distance < MinXSpacing && distance != 0 ? distance : MinXSpacing;
        }

        // Inserting in the middle creates a second seam with the item after the block, which must
        // also match the spacing.
        if (lastInserted < xValues.Count - 1) // if the value was not inserted on the end,
        {
            ulong nextItem = xValues[lastInserted];
            var prevItemSwap = ConvertXValue(nextItem);

            double distance;
            unchecked
            {
                 distance = ConvertXValue(xValues[lastInserted + 1]) - prevItemSwap;
            }

            if (xValues.Count <= 2)
            {
                if (distance == 0)
                    EvenlySpaced = false;
            }
            else if (System.Math.Abs(distance - _xSpacing) > toleranceAbs)
            {
                EvenlySpaced = false;
            }

            _xSpacing = EvenlySpaced ? distance : _xSpacing;

            MinXSpacing = distance < MinXSpacing && distance != 0 ? distance : MinXSpacing;
        }

        // Only when the inserted block is the whole list does its internal spacing replace the
        // running spacing.
        if (indexWhereInserted == 0 && lastInserted >= xValues.Count - 1) // the whole list was inserted
        {
            _xSpacing = EvenlySpaced ? spacing : _xSpacing;
        }

        CheckDataDistribution(yValues, indexWhereInserted, insertedCount);
    }

    private void CheckDataDistribution(ISciList<uint> yValues, int indexWhereInserted, int insertedCount)
    {
        // With this flag set, the Y flags are rechecked, which can also clear flags that were set
        // before, rather than only being extended.
        if (_isStringSeries)
        {
            RecheckDataDistribution(yValues, indexWhereInserted, insertedCount);
            return;
        }

        // Flags only move from false to true here: a flag already set is not rescanned, because
        // new data cannot clear it.
        if (!DataContainsNaN)
        {
            if (!DataContainsBoundaryValues)
            {
                // When neither flag is set, one combined scan sets both at once.
                var higherParams = ValueScanner.ScanFlags<uint>(yValues.ItemsArray, indexWhereInserted, insertedCount);
                DataContainsNaN = higherParams.ContainsNaN;
                DataContainsBoundaryValues = higherParams.ContainsBoundaryValues;
                return;
            }

            DataContainsNaN = yValues.ContainsNaN(indexWhereInserted, insertedCount);
        }


        if (DataContainsBoundaryValues)
            return;

        DataContainsBoundaryValues = yValues.ContainsBoundaryValues(indexWhereInserted, insertedCount);
    }

    /// <summary>
    /// Called when the data determined by xValues at a given index of a DataSeries is updated
    /// </summary>
    public override void OnUpdate(ISciList<uint> yValues, int indexWhereUpdated, int updatedCount, bool acceptsUnsortedData)
    {
        RecheckDataDistribution(yValues, indexWhereUpdated, updatedCount);
    }

    private void RecheckDataDistribution(ISciList<uint> yValues, int index, int count)
    {
        // When both flags are set, the whole series is rescanned, since an update may have removed
        // the only offending values.
        if (DataContainsNaN && DataContainsBoundaryValues)
        {
            var allParams = ValueScanner.ScanFlags<uint>(yValues.ItemsArray, 0, yValues.Count);
            DataContainsNaN = allParams.ContainsNaN;
            DataContainsBoundaryValues = allParams.ContainsBoundaryValues;
            return;
        }

        if (!DataContainsNaN && !DataContainsBoundaryValues)
        {
            var rangeParams = ValueScanner.ScanFlags<uint>(yValues.ItemsArray, index, count);
            DataContainsNaN = rangeParams.ContainsNaN;
            DataContainsBoundaryValues = rangeParams.ContainsBoundaryValues;
            return;
        }

        // A set flag is rechecked over the whole series so that it can clear; a clear flag only
        // needs the changed range.
        DataContainsNaN = DataContainsNaN
            ? yValues.ContainsNaN(0, yValues.Count)
            : yValues.ContainsNaN(index, count);

        DataContainsBoundaryValues = DataContainsBoundaryValues
            ? yValues.ContainsBoundaryValues(0, yValues.Count)
            : yValues.ContainsBoundaryValues(index, count);
    }

    /// <summary>
    /// Called when data is removed at a given index of a DataSeries
    /// </summary>
    public override void OnRemove(ISciList<ulong> xValues, ISciList<uint> yValues, bool acceptsUnsortedData)
    {
        // O(N)

        RemoveValues(xValues, yValues);

        if (!acceptsUnsortedData && !SortedAscending)
        {
            throw new InvalidOperationException(StringResources.GetString(155560));
        }
    }

    private void RemoveValues(ISciList<ulong> xValues, ISciList<uint> yValues)
    {
        double spacing;
        var minSpacing = _xSpacing*XTolerance;
        // After a removal, even spacing and the smallest spacing are worked out again from the
        // whole series, because removing points can change the gaps.
        DataIsEvenlySpaced = xValues.IsEvenlySpaced(0, xValues.Count, minSpacing, out spacing);
        _xSpacing = DataIsEvenlySpaced ? spacing : _xSpacing;
        RecomputeSortedAscending(xValues);
        MinXSpacing = spacing;

        // Removal can only clear flags, so only flags that are already set are rescanned over the
        // whole series.
        if (DataContainsNaN && DataContainsBoundaryValues)
        {
            var higherParams = ValueScanner.ScanFlags<uint>(yValues.ItemsArray, 0, yValues.Count);
            DataContainsNaN = higherParams.ContainsNaN;
            DataContainsBoundaryValues = higherParams.ContainsBoundaryValues;
            return;
        }

        if (DataContainsNaN)
        {
            DataContainsNaN = yValues.ContainsNaN(0, yValues.Count);
            return;
        }

        // A clear flag stays clear after removal, so no scan is needed.
        if (!DataContainsBoundaryValues)
            return;

        DataContainsBoundaryValues = yValues.ContainsBoundaryValues(0, yValues.Count);
    }
    
    /// <summary>
    /// Resets the calculator, clearing all data that it has calculated
    /// </summary>
    public override void Clear()
    {
        base.Clear();
        // These match the constructor defaults, so an empty calculator starts again with a spacing
        // of 1 and no smallest spacing yet.
        _xSpacing = 1;
        MinXSpacing = double.MaxValue;
    }

    /// <summary>
    /// Widening ulong to double is exact only up to 2^53; larger X values lose precision in the
    /// spacing arithmetic.
    /// </summary>
    private static double ConvertXValue(ulong xItem)
    {
        return xItem;
    }
}
