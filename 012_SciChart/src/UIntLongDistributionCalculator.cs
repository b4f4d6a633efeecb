using System;
using Math = System.Math;

using SciChart.Data.Numerics;
using SciChart.Data.Model;
using SciChart.Charting.Model.DataSeries;

using SciChart.Core.Extensions;
using SciChart.Charting.Common.Extensions;

internal sealed class UIntLongDistributionCalculator : BaseDataDistributionCalculator<uint, long>
{
    private const double SpacingTolerance = 0.000125;

    private readonly bool _isSpecialYValueVerificationEnabled;
    private double _spacing = 1.0;

    public UIntLongDistributionCalculator(bool isSpecialYValueVerificationEnabled)
    {
        this.DataIsSortedAscending = true;
        this.DataIsEvenlySpaced = true;
        this.MinXSpacing = double.MaxValue;
        this._isSpecialYValueVerificationEnabled = isSpecialYValueVerificationEnabled;
    }

    /// <summary>
    /// Indicates that the data within this series is known to be sorted in x-ascending order
    /// </summary>
    public bool TracksSortedAscending
    {
        get { return this.DataIsSortedAscending; }
        set { this.DataIsSortedAscending = value; }
    }

    /// <summary>
    /// Indicates if the data within this series is known to be evenly-spaced
    /// </summary>
    public bool TracksEvenlySpaced
    {
        get { return this.DataIsEvenlySpaced; }
        set { this.DataIsEvenlySpaced = value; }
    }

    internal double XSpacing
    {
        get { return _spacing; }
    }

    #region VisitorOptimizations

    /// <summary>
    /// Occurs when new data has been appended to the X and Y values within this data source
    /// </summary>
    /// <param name="xValues">The X values</param>
    /// <param name="yValues">The Y values</param>
    /// <param name="appendedCount">The number of items appended</param>
    /// <param name="acceptsUnsortedData">If true, accepts unsorted data. If false, throws exception if data not sorted in X ascending order</param>
    /// <exception cref="InvalidOperationException">Occurs when attempting to append unsorted data into a series which has unsorted data not marked as supported</exception>
    public override void OnAppend(ISciList<uint> xValues, ISciList<long> yValues, int appendedCount, bool acceptsUnsortedData)
    {
        OnVisitAppend(xValues, yValues, appendedCount);
        
        // The flags are updated before the check, so state already reflects the unsorted data when
        // this throws.
        if (!acceptsUnsortedData)
        {
            if (DataIsSortedAscending == false)
            {
                throw new InvalidOperationException(StringResources.GetString(107078));
            }
        }
    }

    private void OnVisitAppend(ISciList<uint> xValues, ISciList<long> yValues, int appendedCount)
    {
        var count = xValues.Count;
        var oldIndex = count - appendedCount;
        var index = oldIndex;

        //IsSortedAscending
        if (DataIsSortedAscending)
        {
            // A single point is ordered with itself, so the range check is skipped.
            var isFirst = appendedCount == 1 || xValues.IsSortedAscending(index, appendedCount);
            // Only the join with the point before the block is checked here; IsSortedAscending
            // covers the order inside the block.
            var isSorted = count <= 1 || index <= 0 || xValues[index] >= xValues[index - 1];
            DataIsSortedAscending = isFirst && isSorted;
        }

        //IsEvenlySpaced, MinSpacing
        double delta = 1;
        // The tolerance scales with the current spacing, so it stays relative: with a spacing of 8
        // the allowed drift is 8 * 0.000125 = 0.001.
        var epsilon = _spacing * SpacingTolerance;
        var isEvenlySpaced = appendedCount == 1 || xValues.IsEvenlySpaced(index, appendedCount, epsilon, out delta);
        if (appendedCount > 1) MinXSpacing = (delta < MinXSpacing) ? delta : MinXSpacing;

        if (isEvenlySpaced == false) DataIsEvenlySpaced = false;                                                            //appended data is not evenly spaced
        // A single earlier point gives no spacing yet, so an even block sets it.
        if (index == 1 && appendedCount >= 2 && isEvenlySpaced)
            _spacing = delta;

        // Only checked when earlier points exist and the new block has at least two points, so
        // that the block's own step is compared with the spacing already recorded.
        if ((count > appendedCount) && (appendedCount >= 2) && (Math.Abs(_spacing - delta) > epsilon)) DataIsEvenlySpaced = false;   //inconsistent deltas between data

        if (index > 0)
        {
            var xValue = ToX(xValues[index - 1]);    //predecessor
            var diff = ToX(xValues[index]) - xValue;

            // With two points or fewer there is no earlier spacing to compare against, so only a
            // zero gap (duplicate x) breaks even spacing.
            if (count <= 2)
            {
                if (diff == 0) DataIsEvenlySpaced = false;
            }
            else if (Math.Abs(diff - _spacing) > epsilon) DataIsEvenlySpaced = false;

            // The spacing is only replaced while the series is still evenly spaced, so a stray gap
            // never becomes the reference for later checks.
            _spacing = DataIsEvenlySpaced ? diff : _spacing;
            // Zero gaps from duplicate x-values are skipped so MinXSpacing never becomes zero.
            MinXSpacing = diff < MinXSpacing && diff != 0 ? diff : MinXSpacing;
        }

        if (index == 0) 
        {
            // When the append starts the series, the block's own step becomes the reference
            // spacing.
            _spacing = DataIsEvenlySpaced ? delta : _spacing;
        }

        OnVisitAppend(yValues, oldIndex, appendedCount);
    }
    
    private void OnVisitAppend(ISciList<long> yValues, int oldIndex, int appendedCount)
    {
        // With special verification on, appended y-values go through the update path, which may
        // rescan the whole series.
        if (_isSpecialYValueVerificationEnabled)
        {
            OnVisitUpdate(yValues, oldIndex, appendedCount);
            return;
        }

        // When neither flag is set yet, one scan of the new range sets both at once.
        if (DataContainsNaN == false && DataContainsBoundaryValues == false)
        {
            var flags = ValueScanner.ScanFlags<long>(yValues.ItemsArray, oldIndex, appendedCount);
            DataContainsNaN = flags.ContainsNaN;
            DataContainsBoundaryValues = flags.ContainsBoundaryValues;
            return;
        }

        // A flag that is already true stays true on append, because adding points cannot remove
        // the earlier NaN or boundary value.
        if (DataContainsNaN == false)
        {
            DataContainsNaN = yValues.ContainsNaN(oldIndex, appendedCount); 
        }

        if (DataContainsBoundaryValues == false)
        {
            DataContainsBoundaryValues = yValues.ContainsBoundaryValues(oldIndex, appendedCount);
        }       
    }

    /// <summary>
    /// Occurs when new data has been inserted into the X and Y values within this data source
    /// </summary>
    /// <param name="xValues">The X values</param>
    /// <param name="yValues">The Y values</param>
    /// <param name="indexWhereInserted">The index where the values were inserted into the series</param>
    /// <param name="insertedCount">The number of items inserted</param>
    /// <param name="acceptsUnsortedData">If true, accepts unsorted data. If false, throws exception if data not sorted in X ascending order</param>
    /// <exception cref="InvalidOperationException">Occurs when attempting to insert unsorted data into a series which has unsorted data not marked as supported</exception>
    public override void OnInsert(ISciList<uint> xValues, ISciList<long> yValues, int indexWhereInserted, int insertedCount, bool acceptsUnsortedData)
    {
        OnVisitInsert(xValues, yValues, indexWhereInserted, insertedCount);

        if (!acceptsUnsortedData)
        {
            if (DataIsSortedAscending == false)
            {
                throw new InvalidOperationException(StringResources.GetString(106536));
            }
        }
    }

    private void OnVisitInsert(ISciList<uint> xValues, ISciList<long> yValues, int indexWhereInserted, int insertedCount)
    {
        // Index of the last inserted point; the point after it, if any, is at lastIndex + 1.
        var lastIndex = indexWhereInserted + insertedCount - 1;

        //IsSortedAscending
        if (DataIsSortedAscending)
        {
            var ascending = (insertedCount == 1 || xValues.IsSortedAscending(indexWhereInserted, insertedCount));
            var predecessor = !(indexWhereInserted == 0 || xValues[indexWhereInserted] >= xValues[indexWhereInserted - 1])? false : true;
            // The join on the right side matters too, because an insert can break ordering against
            // the points after it.
            var successor = !(lastIndex >= xValues.Count -1 || xValues[lastIndex] <= xValues[lastIndex + 1]) ? false : true;

            DataIsSortedAscending = ascending && predecessor && successor;
        }

        //IsEvenlySpaced, MinSpacing
        double delta = 1;
        var epsilon = _spacing * SpacingTolerance;
        var isEvenlySpaced = insertedCount == 1 || xValues.IsEvenlySpaced(indexWhereInserted, insertedCount, epsilon, out delta);
        if (insertedCount > 1) MinXSpacing = (delta < MinXSpacing) ? delta : MinXSpacing;

        if (isEvenlySpaced == false) DataIsEvenlySpaced = false;                                                            //inserted data is not evenly spaced
        if ((xValues.Count > insertedCount) && (insertedCount >= 2) && (Math.Abs(_spacing - delta) > epsilon)) DataIsEvenlySpaced = false;   //inconsistent deltas between data

        if (indexWhereInserted > 0)
        {
            double xValue = ToX(xValues[indexWhereInserted - 1]);    //predecessor
            double diff = ToX(xValues[indexWhereInserted]) - xValue;     //distance to set

            if (xValues.Count <= 2)
            {
                if (diff == 0) DataIsEvenlySpaced = false;
            }
            else if (Math.Abs(diff - _spacing) > epsilon) DataIsEvenlySpaced = false;
            
            _spacing = DataIsEvenlySpaced ? diff : _spacing;
            MinXSpacing = diff < MinXSpacing && diff != 0 ? diff : MinXSpacing;
        }

        // The gap to the point after the block is checked against the same spacing as the gap on
        // the left.
        if (lastIndex < xValues.Count-1)   
        {
            double xValue = ToX(xValues[lastIndex]);           //this
            double diff = ToX(xValues[lastIndex+1]) - xValue; //distance to successor

            if (xValues.Count <= 2)
            {
                if (diff == 0) DataIsEvenlySpaced = false;
            }
            else if (Math.Abs(diff - _spacing) > epsilon) DataIsEvenlySpaced = false;
            
            _spacing = DataIsEvenlySpaced ? diff : _spacing;
            MinXSpacing = diff < MinXSpacing && diff != 0 ? diff : MinXSpacing;
        }

        // Only when the inserted block is the whole series does its own step become the reference
        // spacing.
        if (indexWhereInserted == 0 && lastIndex >= xValues.Count-1) 
        {
            _spacing = DataIsEvenlySpaced ? delta : _spacing;
        }

        // Y-values of an insert are checked in the same way as an append, limited to the inserted
        // range.
        OnVisitAppend(yValues, indexWhereInserted, insertedCount);
    }

    /// <summary>
    /// Occurs when new data has been updated in the Y values within this data source
    /// </summary>
    /// <param name="yValues">The Y values</param>
    /// <param name="indexWhereUpdated">The index where the values were updated into the series</param>
    /// <param name="updatedCount">The number of items updated</param>
    /// <param name="acceptsUnsortedData">If true, accepts unsorted data. If false, throws exception if data not sorted in X ascending order</param>
    public override void OnUpdate(ISciList<long> yValues, int indexWhereUpdated, int updatedCount, bool acceptsUnsortedData)
    {
        OnVisitUpdate(yValues, indexWhereUpdated, updatedCount);
    }

    private void OnVisitUpdate(ISciList<long> yValues, int indexWhereUpdated, int updatedCount)
    {
        // With both flags set, the update may have cleared either of them, so the whole series is
        // rescanned.
        if (DataContainsNaN && DataContainsBoundaryValues)
        {
            var flags = ValueScanner.ScanFlags<long>(yValues.ItemsArray, 0, yValues.Count);
            DataContainsNaN = flags.ContainsNaN;
            DataContainsBoundaryValues = flags.ContainsBoundaryValues;
            return;
        }

        // With neither flag set, only the updated range can bring in NaN or boundary values.
        if (DataContainsNaN == false && DataContainsBoundaryValues == false)
        {
            var flags = ValueScanner.ScanFlags<long>(yValues.ItemsArray, indexWhereUpdated, updatedCount);
            DataContainsNaN = flags.ContainsNaN;
            DataContainsBoundaryValues = flags.ContainsBoundaryValues;
            return;
        }

        // A flag that is already set is rechecked over the whole series, since the update may have
        // removed its only cause; a flag that is clear only needs the updated range.
        if (DataContainsNaN) DataContainsNaN = yValues.ContainsNaN(0, yValues.Count);
        else DataContainsNaN = yValues.ContainsNaN(indexWhereUpdated, updatedCount);

        if (DataContainsBoundaryValues) DataContainsBoundaryValues = yValues.ContainsBoundaryValues(0, yValues.Count);
        else DataContainsBoundaryValues = yValues.ContainsBoundaryValues(indexWhereUpdated, updatedCount);
    }

    /// <summary>
    /// Occurs when data has been removed from the X and Y values within this data source
    /// </summary>
    /// <param name="xValues">The X values</param>
    /// <param name="yValues">The Y values</param>
    /// <param name="acceptsUnsortedData">If true, accepts unsorted data. If false, throws exception if data not sorted in X ascending order</param>
    /// <exception cref="InvalidOperationException">Occurs when attempting to remove unsorted data from a series which has unsorted data not marked as supported</exception>
    public override void OnRemove(ISciList<uint> xValues, ISciList<long> yValues, bool acceptsUnsortedData)
    {
        OnVisitRemove(xValues, yValues);

        if (!acceptsUnsortedData)
        {
            if (DataIsSortedAscending == false)
            {
                throw new InvalidOperationException(StringResources.GetString(108050));
            }
        }
    }

    private void OnVisitRemove(ISciList<uint> xValues, ISciList<long> yValues)
    {
        //IsEvenlySpaced, MinSpacing
        double delta;
        var epsilon = _spacing * SpacingTolerance;
        // After a removal the earlier facts cannot be patched locally, so spacing, MinXSpacing and
        // sort order are recalculated over all remaining x-values.
        var evenlySpaced = xValues.IsEvenlySpaced(0, xValues.Count, epsilon, out delta);
        _spacing = evenlySpaced ? delta : _spacing;
        RecomputeSortedAscending(xValues);
        DataIsEvenlySpaced = evenlySpaced;
        MinXSpacing = delta;

        if (DataContainsNaN && DataContainsBoundaryValues)
        {
            var flags = ValueScanner.ScanFlags<long>(yValues.ItemsArray, 0, yValues.Count);
            DataContainsNaN = flags.ContainsNaN; 
            DataContainsBoundaryValues = flags.ContainsBoundaryValues;
            return;
        }

        // A NaN flag that is still set is recomputed over the whole series; a boundary flag that
        // is clear cannot become set through a removal.
        if (DataContainsNaN)
        {
            DataContainsNaN = yValues.ContainsNaN(0, yValues.Count);
            return;
        }

        if (DataContainsBoundaryValues) DataContainsBoundaryValues = yValues.ContainsBoundaryValues(0, yValues.Count);
    }

    #endregion

    public override void Clear()
    {
        base.Clear();
        // The spacing goes back to 1.0 so the next epsilon is non-zero, and MinXSpacing goes back
        // to MaxValue so the first real gap replaces it.
        _spacing = 1.0;

        MinXSpacing = double.MaxValue;
    }

    /// <summary>
    /// Widens the x-value to double so that gap differences can be negative instead of wrapping
    /// around as uint subtraction would.
    /// </summary>
    private static double ToX(uint value)
    {
        return value;
    }
}
