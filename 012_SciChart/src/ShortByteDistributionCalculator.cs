using System;
using SciChart.Charting.Model.DataSeries;
using SciChart.Core.Extensions;
using SciChart.Data.Model;

/// <summary>
/// A <see cref="BaseDataDistributionCalculator{TX,TY}"/> specialization acting on short X-Values and byte Y-Values.
/// <para/>
/// Tracks whether the X-Values are sorted ascending and evenly spaced, the current and minimum X spacing,
/// and whether the Y-Values contain NaN or boundary values.
/// </summary>
internal sealed class ShortByteDistributionCalculator : BaseDataDistributionCalculator<short, byte>
{
    /// <summary>
    /// Spacing tolerance is relative to the current spacing. For example, a spacing of 4 gives a
    /// tolerance of 4 * 0.000125 = 0.0005.
    /// </summary>
    private const double SpacingEpsilon = 0.000125;

    private readonly bool _checkNaNOnCall;
    private double _xSpacing = 1.0;

    /// <summary>
    /// When checkNaNOnCall is true, appends and inserts use the same flag logic as updates,
    /// including full rescans.
    /// </summary>
    public ShortByteDistributionCalculator(bool checkNaNOnCall)
    {
        // Default flags
        SortedAscending = true;
        EvenlySpaced = true;
        MinXSpacing = double.MaxValue;

        _checkNaNOnCall = checkNaNOnCall;
    }

    public bool SortedAscending
    {
        get { return DataIsSortedAscending; }
        set { DataIsSortedAscending = value; }
    }

    public bool EvenlySpaced
    {
        get { return DataIsEvenlySpaced; }
        set { DataIsEvenlySpaced = value; }
    }

    internal double CurrentSpacing
    {
        get { return _xSpacing; }
    }
    
    /// <summary>
    /// Called when data is appended to a datasource
    /// </summary>
    /// <param name="xValues">The X-Values list</param>
    /// <param name="yValues">The Y-Values list</param>
    /// <param name="appendedCount">The number of added items</param>
    /// <param name="acceptsUnsortedData">Flag indicating if the source accepts unsorted data or whether it will throw an exception</param>
    /// <exception cref="InvalidOperationException">If acceptsUnsortedData is false, and data is being added that is unsorted</exception>
    public override void OnAppend(ISciList<short> xValues, ISciList<byte> yValues, int appendedCount, bool acceptsUnsortedData)
    {
        double spacing;

        // Appended items sit at the tail, so this is the index of the first new item. It is 0 when
        // the series was empty beforehand.
        int start = xValues.Count - appendedCount;

        // If we get anything out of order, raise the flag
        if (SortedAscending)
        {
            bool appendedSorted = appendedCount == 1 || xValues.IsSortedAscending(start, appendedCount);
            // The stitch is sorted when the first new X is not below the last existing X. Equal
            // values still count as sorted.
            bool stitchSorted = xValues.Count <= 1 || start <= 0 || !(xValues[start] < xValues[start - 1]);
            SortedAscending = appendedSorted & stitchSorted;
        }
        
        spacing = 1.0;

        // The tolerance is taken from the spacing before this append, so new points are compared
        // against the existing pattern.
        var epsilon = _xSpacing * SpacingEpsilon;

        // Run IsEvenlySpaced for the appended data. This tells us IsEvenlySpaced for the dataset and gives us
        // a usable spacing indicator if the appended data is evenly spaced, along with the XSpacing fields
        bool isEvenlySpaced = appendedCount == 1 || xValues.IsEvenlySpaced(start, appendedCount, epsilon, out spacing);
        if (appendedCount > 1)
        {
            MinXSpacing = spacing < this.MinXSpacing ? spacing : MinXSpacing;
        }

        if (!isEvenlySpaced) EvenlySpaced = false;

        // A single earlier point gives no spacing yet, so an even block sets it.
        if (start == 1 && appendedCount >= 2 && isEvenlySpaced)
            _xSpacing = spacing;

        // If the count is > appendcount and the spacing is differnt than measured spacing, then we have uneven spacing
        if (xValues.Count > appendedCount && appendedCount >= 2 && Math.Abs(_xSpacing - spacing) > epsilon)
            EvenlySpaced = false;
        
        // Spacing needs to be measured including the stitch with the point before the append operation
        double appendSpacing = 0.0;
        
        // 1 point before - stitch
        if (start > 0)
        {
            var x1 = Convert(xValues[start - 1]);
            appendSpacing = Convert(xValues[start]) - x1;

            // With only two points in total, the stitch alone defines the spacing, so only a zero
            // gap marks the data as unevenly spaced.
            if (xValues.Count > 2)
            {
                if (Math.Abs(appendSpacing - this._xSpacing) > epsilon)
                    EvenlySpaced = false;
            }
            else if (appendSpacing == 0)
            {
                EvenlySpaced = false;
            }

            // The tracked spacing follows the newest stitch only while the series is still evenly
            // spaced. Otherwise the last even spacing is kept as the tolerance base.
            _xSpacing = EvenlySpaced ? appendSpacing : _xSpacing;

            // Even if uneven datapoints are not collected, min{x} spacing still needs to be recalculated
            MinXSpacing = appendSpacing < MinXSpacing && appendSpacing != 0 ? appendSpacing : MinXSpacing;
        }

        // No stitch
        if (start == 0)
        {
            // With no stitch, the appended block is the whole series, so its measured spacing
            // becomes the tracked spacing. A single point leaves spacing at 1.0.
            _xSpacing = EvenlySpaced ? spacing : _xSpacing;
        }
        
        // Set the flags
        CheckNanAndBoundaries(yValues, start, appendedCount);

        // Flags are updated before the throw, so the calculator's state still describes the stored
        // data.
        if (!acceptsUnsortedData && !DataIsSortedAscending)
            throw new InvalidOperationException(StringResources.GetString(194492));
    }
    
    public override void OnInsert(ISciList<short> xValues, ISciList<byte> yValues, int indexWhereInserted, int insertedCount, bool acceptsUnsortedData)
    {
        double spacing;

        // Index of the last inserted item. Items after it are the existing points pushed to the
        // right.
        int lastInserted = indexWhereInserted + insertedCount - 1;
        
        // If we get anything out of order, raise the flag
        if (SortedAscending)
        {
            bool insertedSorted = insertedCount == 1 || xValues.IsSortedAscending(indexWhereInserted, insertedCount);

            if (insertedSorted && (indexWhereInserted == 0 || xValues[indexWhereInserted] >= xValues[indexWhereInserted - 1]))
            {
                // The block must also not exceed the point that now follows it, unless the block
                // ends the series.
                SortedAscending = lastInserted >= xValues.Count - 1 || xValues[lastInserted] <= xValues[lastInserted + 1];
            }
            else
            {
                SortedAscending = false;
            }
        }
        
        spacing = 1.0;

        var epsilon = _xSpacing * SpacingEpsilon;

        bool isEvenlySpaced = insertedCount == 1 || xValues.IsEvenlySpaced(indexWhereInserted, insertedCount, epsilon, out spacing);
        if (insertedCount > 1)
        {
            MinXSpacing = spacing < this.MinXSpacing ? spacing : MinXSpacing;
        }

        if (!isEvenlySpaced)
            EvenlySpaced = false;

        // If the count is > inserted count and the spacing is different than measured spacing, then we have uneven spacing
        if (xValues.Count > insertedCount && insertedCount >= 2 && Math.Abs(_xSpacing - spacing) > epsilon)
            EvenlySpaced = false;

        // Spacing needs to be measured including stitches or start+end of the insert operation
        // so that even spacing determination is accurate
        double insertSpacing = 0.0;

        // 1 point before - stitch
        if (indexWhereInserted > 0)
        {
            var x1 = Convert(xValues[indexWhereInserted - 1]);
            insertSpacing = Convert(xValues[indexWhereInserted]) - x1;

            if (xValues.Count > 2)
            {
                if (Math.Abs(insertSpacing - this._xSpacing) > epsilon)
                    EvenlySpaced = false;
            }
            else if (insertSpacing == 0)
            {
                EvenlySpaced = false;
            }

            _xSpacing = EvenlySpaced ? insertSpacing : _xSpacing;

            // Even if uneven datapoints are not collected, min{x} spacing still needs to be recalculated
            MinXSpacing = insertSpacing < MinXSpacing && insertSpacing != 0  ? insertSpacing : MinXSpacing;
        }

        // 1 point after - stitch
        if (lastInserted < xValues.Count - 1)
        {
            var last = Convert(xValues[lastInserted]);
            var next = Convert(xValues[lastInserted + 1]);
            insertSpacing = next - last;

            if (xValues.Count > 2)
            {
                if (Math.Abs(insertSpacing - this._xSpacing) > epsilon)
                    EvenlySpaced = false;
            }
            else if (insertSpacing == 0)
            {
                EvenlySpaced = false;
            }

            _xSpacing = EvenlySpaced ? insertSpacing : _xSpacing;

            // Even if uneven datapoints are not collected, min{x} spacing still needs to be recalculated
            MinXSpacing = insertSpacing < MinXSpacing && insertSpacing != 0 ? insertSpacing : MinXSpacing;
        }
        
        // No stitch
        if (indexWhereInserted == 0 && lastInserted >= xValues.Count - 1)
        {
            _xSpacing = EvenlySpaced ? spacing : _xSpacing;
        }
        
        // Set the flags
        CheckNanAndBoundaries(yValues, indexWhereInserted, insertedCount);

        if (!acceptsUnsortedData && !SortedAscending)
            throw new InvalidOperationException(StringResources.GetString(193958));
    }

    private void CheckNanAndBoundaries(ISciList<byte> yValues, int indexWhereUpdated, int updatedCount)
    {
        if (_checkNaNOnCall)
        {
            UpdateNanAndBoundaries(yValues, indexWhereUpdated, updatedCount);
            return;
        }

        // When neither flag is set, one combined scan of just the new range decides both flags.
        if (!DataContainsNaN && !DataContainsBoundaryValues)
        {
            var result = ValueScanner.ScanFlags<byte>(yValues.ItemsArray, indexWhereUpdated, updatedCount);

            DataContainsNaN = result.ContainsNaN;
            DataContainsBoundaryValues = result.ContainsBoundaryValues;

            return;
        }

        // A flag that is already set cannot be cleared by adding values, so only unset flags are
        // rescanned over the new range.
        if (!DataContainsNaN)
            DataContainsNaN = yValues.ContainsNaN(indexWhereUpdated, updatedCount);

        if (!DataContainsBoundaryValues)
            DataContainsBoundaryValues = yValues.ContainsBoundaryValues(indexWhereUpdated, updatedCount);
    }

    /// <summary>
    /// Updates change only Y values, so the X sortedness and spacing state is left unchanged.
    /// </summary>
    public override void OnUpdate(ISciList<byte> yValues, int indexWhereUpdated, int updatedCount, bool acceptsUnsortedData)
    {
        UpdateNanAndBoundaries(yValues, indexWhereUpdated, updatedCount);
    }

    private void UpdateNanAndBoundaries(ISciList<byte> yValues, int indexWhereUpdated, int updatedCount)
    {
        // When both flags are set, the overwritten values may have been the only NaN or boundary
        // values, so the whole series is rescanned.
        if (DataContainsNaN && DataContainsBoundaryValues)
        {
            var result = ValueScanner.ScanFlags<byte>(yValues.ItemsArray, 0, yValues.Count);

            DataContainsNaN = result.ContainsNaN;
            DataContainsBoundaryValues = result.ContainsBoundaryValues;

            return;
        }

        if (!DataContainsNaN && !DataContainsBoundaryValues)
        {
            var result = ValueScanner.ScanFlags<byte>(yValues.ItemsArray, indexWhereUpdated, updatedCount);

            DataContainsNaN = result.ContainsNaN;
            DataContainsBoundaryValues = result.ContainsBoundaryValues;

            return;
        }

        // A set flag needs a full rescan, because the overwritten range may have held the only
        // matches. An unset flag can only become set by the new range.
        if (DataContainsNaN)
            DataContainsNaN = yValues.ContainsNaN(0, yValues.Count);
        else
            DataContainsNaN = yValues.ContainsNaN(indexWhereUpdated, updatedCount);

        if (DataContainsBoundaryValues)
            DataContainsBoundaryValues = yValues.ContainsBoundaryValues(0, yValues.Count);
        else
            DataContainsBoundaryValues = yValues.ContainsBoundaryValues(indexWhereUpdated, updatedCount);
    }
    
    public override void OnRemove(ISciList<short> xValues, ISciList<byte> yValues, bool acceptsUnsortedData)
    {
        double spacing;
        // The tolerance uses the spacing from before the removal.
        var epsilon = _xSpacing * SpacingEpsilon;

        // Evenness is recomputed over the whole remaining series, and the minimum spacing becomes
        // the spacing this measures. Sortedness is recomputed too, since removing items can leave
        // unsorted data sorted.
        DataIsEvenlySpaced = xValues.IsEvenlySpaced(0, xValues.Count, epsilon, out spacing);
        _xSpacing = DataIsEvenlySpaced ? spacing : _xSpacing;
        RecomputeSortedAscending(xValues);
        MinXSpacing = spacing;

        RecheckNanAndBoundaries(yValues);

        if (!acceptsUnsortedData && !SortedAscending)
            throw new InvalidOperationException(StringResources.GetString(195464));
    }

    /// <summary>
    /// Removal can only clear flags, so only flags that are currently set are rescanned over the
    /// whole series.
    /// </summary>
    private void RecheckNanAndBoundaries(ISciList<byte> yValues)
    {
        if (DataContainsNaN && DataContainsBoundaryValues)
        {
            var result = ValueScanner.ScanFlags<byte>(yValues.ItemsArray, 0, yValues.Count);

            DataContainsNaN = result.ContainsNaN;
            DataContainsBoundaryValues = result.ContainsBoundaryValues;

            return;
        }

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

        // These match the constructor defaults, so the next append starts fresh measurement.
        MinXSpacing = double.MaxValue;
        this._xSpacing = 1.0;
    }
    
    /// <summary>
    /// Widening to double keeps spacing differences from overflowing short. For example, 32767 -
    /// (-32768) = 65535.
    /// </summary>
    private static double Convert(short value)
    {
        return value;
    }
}
