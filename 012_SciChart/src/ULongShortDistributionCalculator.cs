using System;

using SciChart.Charting.Common.Helpers;
using SciChart.Charting.Model.DataSeries;
using SciChart.Core.Extensions;
using SciChart.Core.Helpers;
using SciChart.Data.Model;
using SciChart.Core.Framework;

/// <summary>
/// Defines a <see cref="IDataDistributionCalculator"/> for use with <see cref="XyDataSeries{xT,yT}"/> and integral X-axis to
/// dramatically speed up rendering of waveform data that is already sorted and evenly distributed.
/// </summary>
/// <remarks>
/// You should use <see cref="ULongShortDistributionCalculator"/> when your series contains unsigned long X values, 
/// the values are evenly spaced (no difference between the weights of the data) and are sorted. 
/// When this is true, set this calculator on series and you will see performance gains. How much gain depends on the number 
/// of XY datapoints on screen and series on screen 
/// </remarks> 
/// <seealso cref="IDataSeries"/>
/// <seealso cref="XyDataSeries{xT,yT}"/>
/// <seealso cref="IDataDistributionCalculator" />
sealed class ULongShortDistributionCalculator : BaseDataDistributionCalculator<ulong, short>
{
	private const double PercentTolerance = 0.000125;
    private bool _allowYNaNs;
    private double _xValuesEvenlySpacedSpacing = 1.0;

    #region Constructor

    /// <summary>
    /// allowYNaNs makes every append and insert use the update rules for the Y flags, so those
    /// flags can also be cleared again.
    /// </summary>
    public ULongShortDistributionCalculator(bool allowYNaNs)
    {
        // A new, empty series counts as sorted and evenly spaced until added data shows otherwise.
        this.SortedAscending = true;
        this.EvenlySpacedState = true;
        
        // double.MaxValue means no gap has been seen yet; each positive gap found lowers it.
        this.MinXSpacing = double.MaxValue;
        
        _allowYNaNs = allowYNaNs;
    }

    #endregion

    #region Data metrics

    public bool SortedAscending
    {
        get { return DataIsSortedAscending; }
        set { DataIsSortedAscending = value; }
    }

    public bool EvenlySpacedState
    {
        get { return DataIsEvenlySpaced; }
        set { DataIsEvenlySpaced = value; }
    }

    internal double XSpacing
    {
        get { return _xValuesEvenlySpacedSpacing; }
    }

	#endregion

	#region Updates for receiving changes in the datasource

	// OnAppend is called from the datasource on CollectionChanged
	public override void OnAppend(ISciList<ulong> xValues, ISciList<short> yValues, int appendedCount, bool acceptsUnsortedData)
	{
		UpdateMetricsAndMinMaxFromBlock(xValues, yValues, appendedCount);

		// The metrics are updated before the check, so the flags already describe the data when
		// the exception is thrown.
		if (!acceptsUnsortedData)
		{
			if (!DataIsSortedAscending)
			{
				throw new InvalidOperationException(StringResources.GetString(141334));
			}
		}
	}		

    private void UpdateMetricsAndMinMaxFromBlock(ISciList<ulong> xValues, ISciList<short> yValues, int appendedCount)
    {
        // Get count so we're not viewing the XValues/YValues property repeatedly
        int count = xValues.Count;
        // The appended points are the last appendedCount items, so the block starts at count -
        // appendedCount.
        int startIndex = count - appendedCount;

        // Transition data sorted/unsorted
        if (SortedAscending)
        {
            bool blockIsSorted = appendedCount == 1 || xValues.IsSortedAscending(startIndex, appendedCount);
            // A join is sorted when the first new X is not below the last old X, so an equal X at
            // the join keeps the series sorted.
            bool joinIsSorted = count <= 1 || startIndex <= 0 || !(xValues[startIndex] < xValues[startIndex - 1]);
            SortedAscending = blockIsSorted & joinIsSorted;
        }

        // Check evenly-spacing
        double xValuesEvenlySpacedSpacingCandidate = 1.0;
		// Tolerance is relative to the current spacing: with a spacing of 1000 it is 1000 *
		// 0.000125 = 0.125, so only gaps within 0.125 of 1000 still count as even.
		var tolerance = _xValuesEvenlySpacedSpacing*PercentTolerance;
        bool blockIsEvenlySpaced = appendedCount == 1 || xValues.IsEvenlySpaced(startIndex, appendedCount, tolerance, out xValuesEvenlySpacedSpacingCandidate);

        if (appendedCount > 1)
        {
            MinXSpacing = xValuesEvenlySpacedSpacingCandidate < MinXSpacing ? xValuesEvenlySpacedSpacingCandidate : MinXSpacing;
        }

        if (!blockIsEvenlySpaced)
        {
            EvenlySpacedState = false;
        }

        // A single earlier point gives no spacing yet, so an even block sets it.
        if (startIndex == 1 && appendedCount >= 2 && blockIsEvenlySpaced)
        {
            _xValuesEvenlySpacedSpacing = xValuesEvenlySpacedSpacingCandidate;
        }

        // Only a block of two or more points yields its own spacing candidate; a single point
        // keeps the default 1.0, so comparing it with the stored spacing would clear the flag for
        // any series whose step is not 1.
        if (count > appendedCount && appendedCount >= 2 && Math.Abs(_xValuesEvenlySpacedSpacing - xValuesEvenlySpacedSpacingCandidate) > tolerance)
        {
            EvenlySpacedState = false;
        }

        // Validate data is evenly spaced with the previous point
        if (startIndex > 0)
        {
            double value1 = ToDouble(xValues[startIndex - 1]);
            double value2 = ToDouble(xValues[startIndex]);
            var delta = (value2 - value1);
            // With only two points there is no earlier spacing to compare against, so the join is
            // accepted as even unless the two X values are equal.
            if (xValues.Count <= 2)
            {
                if (delta == 0)
                {
                    EvenlySpacedState = false;
                }
            }
            else if (Math.Abs(delta - _xValuesEvenlySpacedSpacing) > tolerance)
            {
                EvenlySpacedState = false;
            }

            // The stored spacing follows the latest join gap only while the series is still even;
            // once even spacing is lost, the last good spacing is kept and later tolerances are
            // taken from it.
            _xValuesEvenlySpacedSpacing = EvenlySpacedState ? delta : _xValuesEvenlySpacedSpacing;

            // Update MinXSpacing
            MinXSpacing = delta < MinXSpacing && delta != 0.0 ? delta : MinXSpacing;
        }

        // When the block is the whole series, its own spacing replaces the default 1.0 so that
        // later appends are measured against the real step.
        if (startIndex == 0)
        {
            _xValuesEvenlySpacedSpacing = EvenlySpacedState ? xValuesEvenlySpacedSpacingCandidate : _xValuesEvenlySpacedSpacing;
        }
    
	    CheckBoundaryValues(yValues, startIndex, appendedCount);
    }

    // OnInsert is called from the datasource on CollectionChanged
    public override void OnInsert(ISciList<ulong> xValues, ISciList<short> yValues, int indexWhereInserted, int insertedCount, bool acceptsUnsortedData)
    {
		UpdateMetricsAndMinMaxFromBlock(xValues, yValues, indexWhereInserted, insertedCount);

		if (!acceptsUnsortedData)
		{
			if (!SortedAscending)
			{
				throw new InvalidOperationException(StringResources.GetString(143096));
			}
		}
    }

    private void UpdateMetricsAndMinMaxFromBlock(ISciList<ulong> xValues, ISciList<short> yValues, int indexWhereInserted, int insertedCount)
    {
        // Inclusive index of the last inserted point; equal to Count - 1 when the block ends the
        // series.
        int endIndexWhereInserted = indexWhereInserted + insertedCount - 1;

        // Transition data sorted/unsorted
        if (SortedAscending)
        {
            bool blockIsSorted = insertedCount == 1 || xValues.IsSortedAscending(indexWhereInserted, insertedCount);
            // An inserted block must be sorted inside and must also fit between its left and right
            // neighbours; a single unsorted join clears the flag.
            SortedAscending = blockIsSorted &&
                              (indexWhereInserted == 0 || xValues[indexWhereInserted] >= xValues[indexWhereInserted - 1]) &&
                              (endIndexWhereInserted >= xValues.Count - 1 || xValues[endIndexWhereInserted] <= xValues[endIndexWhereInserted + 1]);
        }

        // Check evenly-spacing
        double xValuesEvenlySpacedSpacingCandidate = 1.0;
		var tolerance = _xValuesEvenlySpacedSpacing*PercentTolerance;
        bool blockIsEvenlySpaced = insertedCount == 1 || xValues.IsEvenlySpaced(indexWhereInserted, insertedCount, tolerance, out xValuesEvenlySpacedSpacingCandidate);

        if (insertedCount > 1)
        {
            MinXSpacing = xValuesEvenlySpacedSpacingCandidate < MinXSpacing ? xValuesEvenlySpacedSpacingCandidate : MinXSpacing;
        }

        if (!blockIsEvenlySpaced)
        {
            EvenlySpacedState = false;
        }

        if (xValues.Count > insertedCount && insertedCount >= 2 && Math.Abs(_xValuesEvenlySpacedSpacing - xValuesEvenlySpacedSpacingCandidate) > tolerance)
        {
            EvenlySpacedState = false;
        }

        // Validate spacing with the point before the inserted block
        if (indexWhereInserted > 0)
        {
            double value1 = ToDouble(xValues[indexWhereInserted - 1]);
            double value2 = ToDouble(xValues[indexWhereInserted]);
            var delta = (value2 - value1);
            if (xValues.Count <= 2)
            {
                if (delta == 0)
                {
                    EvenlySpacedState = false;
                }
            }
            else if (Math.Abs(delta - _xValuesEvenlySpacedSpacing) > tolerance)
            {
                EvenlySpacedState = false;
            }

            _xValuesEvenlySpacedSpacing = EvenlySpacedState ? delta : _xValuesEvenlySpacedSpacing;

            // Update MinXSpacing
            MinXSpacing = delta < MinXSpacing && delta != 0.0 ? delta : MinXSpacing;
        }

        // Validate spacing with the point after the inserted block
        if (endIndexWhereInserted < xValues.Count - 1)
        {
            double value1 = ToDouble(xValues[endIndexWhereInserted]);
            double value2 = ToDouble(xValues[endIndexWhereInserted + 1]);
            var delta = (value2 - value1);
            if (xValues.Count <= 2)
            {
                if (delta == 0)
                {
                    EvenlySpacedState = false;
                }
            }
            else if (Math.Abs(delta - _xValuesEvenlySpacedSpacing) > tolerance)
            {
                EvenlySpacedState = false;
            }

            _xValuesEvenlySpacedSpacing = EvenlySpacedState ? delta : _xValuesEvenlySpacedSpacing;

            // Update MinXSpacing
            MinXSpacing = delta < MinXSpacing && delta != 0.0 ? delta : MinXSpacing;
        }

        // The spacing is only taken from the block itself when the insert covers the whole series;
        // otherwise the neighbour gaps above have already set it.
        if (indexWhereInserted == 0 && endIndexWhereInserted >= xValues.Count - 1)
        {
            _xValuesEvenlySpacedSpacing = EvenlySpacedState ? xValuesEvenlySpacedSpacingCandidate : _xValuesEvenlySpacedSpacing;
        }

        //Transition boundary values
        CheckBoundaryValues(yValues, indexWhereInserted, insertedCount);
    }

    private void CheckBoundaryValues(ISciList<short> yValues, int indexWhereInserted, int insertedCount)
    {
        // When Y NaNs are allowed, inserted data is checked with the update rules, which can clear
        // a flag after a full rescan.
        if (_allowYNaNs)
        {
            CheckUpdatedBoundaryValues(yValues, indexWhereInserted, insertedCount);
            return;
        }

        // Nothing known yet, scan the block for both flags
        if (!DataContainsNaN && !DataContainsBoundaryValues)
        {
            var minMaxResult = ValueScanner.ScanFlags<short>(yValues.ItemsArray, indexWhereInserted, insertedCount);
            this.DataContainsNaN = minMaxResult.ContainsNaN;
            this.DataContainsBoundaryValues = minMaxResult.ContainsBoundaryValues;
            return;
        }

        // If this block contains NaN, set if not already known
        if (!DataContainsNaN)
        {
            DataContainsNaN = yValues.ContainsNaN(indexWhereInserted, insertedCount);
        }

        // If this block contains boundary values, set if not already known
        if (!DataContainsBoundaryValues)
        {
            DataContainsBoundaryValues = yValues.ContainsBoundaryValues(indexWhereInserted, insertedCount);
        }
    }

	// OnUpdate is called from the datasource on CollectionChanged
	public override void OnUpdate(ISciList<short> yValues, int indexWhereUpdated, int updatedCount, bool acceptsUnsortedData)
	{
		CheckUpdatedBoundaryValues(yValues, indexWhereUpdated, updatedCount);
	}

	private void CheckUpdatedBoundaryValues(ISciList<short> yValues, int indexWhereUpdated, int updatedCount)
	{
		// Both flags set, rescan the whole array
		if (DataContainsNaN && DataContainsBoundaryValues)
		{
            var minMaxResult = ValueScanner.ScanFlags<short>(yValues.ItemsArray, 0, yValues.Count);
			this.DataContainsNaN = minMaxResult.ContainsNaN;
			this.DataContainsBoundaryValues = minMaxResult.ContainsBoundaryValues;
			return;
		}

		// Nothing known yet, scan the updated block for both flags
		if (!DataContainsNaN && !DataContainsBoundaryValues)
		{
            var blockResult = ValueScanner.ScanFlags<short>(yValues.ItemsArray, indexWhereUpdated, updatedCount);
			this.DataContainsNaN = blockResult.ContainsNaN;
			this.DataContainsBoundaryValues = blockResult.ContainsBoundaryValues;
			return;
		}

		// A flag that is already set may now be stale because updated values overwrite old ones,
		// so it is rechecked over the whole array; a clear flag only needs the updated block
		// scanned.
		DataContainsNaN = DataContainsNaN ? yValues.ContainsNaN(0, yValues.Count) : yValues.ContainsNaN(indexWhereUpdated, updatedCount);

		DataContainsBoundaryValues = DataContainsBoundaryValues ? yValues.ContainsBoundaryValues(0, yValues.Count) : yValues.ContainsBoundaryValues(indexWhereUpdated, updatedCount);
	}

	public override void OnRemove(ISciList<ulong> xValues, ISciList<short> yValues, bool acceptsUnsortedData)
    {
		UpdateMetricsAndMinMaxFromBlock(xValues, yValues);

		if (!acceptsUnsortedData)
		{
			if (!SortedAscending)
			{
				throw new InvalidOperationException(StringResources.GetString(142562));
			}
		}
    }

    private void UpdateMetricsAndMinMaxFromBlock(ISciList<ulong> xValues, ISciList<short> yValues)
    {
        // Update our metrics
        double xValuesEvenlySpacedSpacingCandidate;
		var tolerance = _xValuesEvenlySpacedSpacing*PercentTolerance;

        // After a removal any gap may have changed, so even spacing and MinXSpacing are rebuilt
        // from the whole X array instead of being adjusted.
        DataIsEvenlySpaced = xValues.IsEvenlySpaced(0, xValues.Count, tolerance, out xValuesEvenlySpacedSpacingCandidate);
        _xValuesEvenlySpacedSpacing = DataIsEvenlySpaced ? xValuesEvenlySpacedSpacingCandidate : _xValuesEvenlySpacedSpacing;
        RecomputeSortedAscending(xValues);
        MinXSpacing = xValuesEvenlySpacedSpacingCandidate;   

        // Both flags set, rescan the whole array
        if (DataContainsNaN && DataContainsBoundaryValues)
        {
            var minMaxResult = ValueScanner.ScanFlags<short>(yValues.ItemsArray, 0, yValues.Count);
            this.DataContainsNaN = minMaxResult.ContainsNaN;
            this.DataContainsBoundaryValues = minMaxResult.ContainsBoundaryValues;
            return;
        }

        // Recheck NaN presence in y-values if previously known
        if (DataContainsNaN)
        {
            DataContainsNaN = yValues.ContainsNaN(0, yValues.Count);
            return;
        }

        // Recheck boundary values in y-values if previously known
        if (DataContainsBoundaryValues)
        {
            DataContainsBoundaryValues = yValues.ContainsBoundaryValues(0, yValues.Count);
        }
    }

    public override void Clear()
	{
		base.Clear();
		// base.Clear is expected to reset the flags; this type also resets its own spacing state
		// to the same values the constructor uses.
		MinXSpacing = double.MaxValue;
		_xValuesEvenlySpacedSpacing = 1.0;
	}
	#endregion

    /// <summary>
    /// The conversion to double keeps gaps from wrapping around as unsigned values; above 2^53
    /// close X values can round to the same double.
    /// </summary>
    private static double ToDouble(ulong value)
    {
        return value;
    }
}
