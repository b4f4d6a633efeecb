using System;
using System.Collections.Generic;
using SciChart.Charting.Common.Extensions;
using SciChart.Charting.Model.DataSeries;
using SciChart.Data.Model;

/// <summary>
/// Represents data distribution calculator working with long X-data and ushort Y-data. 
/// Use in <see cref="XyDataSeries{TX,TY}"/> to determine if data is sorted 
/// and if it is evenly spaced. Also it determines if data contains NaN or boundary values. 
/// </summary>
internal sealed class LongUShortDistributionCalculator : BaseDataDistributionCalculator<long, ushort>
{
	const double epsilonK = .000125;
	bool scanningForNaNAndBoundaries;
	double xDistance = 1;

	public LongUShortDistributionCalculator(bool scanningForNaNAndBoundaries)
	{
		XSortedAscending = true;
		YEvenlySpaced = true;
		MinXSpacing = double.MaxValue;
		this.scanningForNaNAndBoundaries = scanningForNaNAndBoundaries;
	}

	public bool XSortedAscending
	{
		get { return DataIsSortedAscending; }
		set { DataIsSortedAscending = value; }
	}

	public bool YEvenlySpaced
	{
		get { return DataIsEvenlySpaced; }
		set { DataIsEvenlySpaced = value; }
	}

	/// <summary>
	/// The x-axis spacing between two adjacent coordinates if the data is Evenly spaced
	/// </summary>
	internal double CurrentSpacing { get { return xDistance; } }


	#region Callbacks

	public override void OnAppend(ISciList<long> xValues, ISciList<ushort> yValues, int appendedCount, bool acceptsUnsortedData)
	{
		UpdateAppended(xValues, yValues, appendedCount);

		// Get checks for unsorted data
		if (!acceptsUnsortedData)
		{
			if (!XSortedAscending)
				throw new InvalidOperationException(StringResources.GetString(160674));
		}
	}

	private void UpdateAppended(ISciList<long> xValues, ISciList<ushort> yValues, int appendedCount)
	{
		IList<long> xList = xValues;
		int seriesCount = xList.Count;
		int startIndex = seriesCount - appendedCount;

		if (XSortedAscending)
		{
			bool appendedSorted = appendedCount == 1 || xValues.IsSortedAscending(startIndex, appendedCount);
			// Only the seam between the old last point and the first appended point needs
			// checking; the old data was already known to be sorted.
			bool joinsSorted = seriesCount <= 1 || startIndex <= 0 || !(xList[startIndex] < xList[startIndex - 1]);
			// Sorting is only ever cleared here, never restored; once unsorted, later appends skip
			// the check.
			XSortedAscending = appendedSorted & joinsSorted;
		}

		double deltaX = 1d;
		// Tolerance scales with the current spacing: with xDistance 1000 two steps may differ by
		// up to 0.125 and still count as equal.
		double epsilonKcurrX = xDistance * epsilonK;
		bool evenlySpaced = appendedCount == 1 || xValues.IsEvenlySpaced(startIndex, appendedCount, epsilonKcurrX, out deltaX);
		if (appendedCount > 1)
			MinXSpacing = deltaX < MinXSpacing ? deltaX : MinXSpacing;

		if (!evenlySpaced)
			YEvenlySpaced = false;

		// A single earlier point gives no spacing yet, so an even block sets it.
		if (startIndex == 1 && appendedCount >= 2 && evenlySpaced)
			xDistance = deltaX;

		// A multi-point block whose own step differs from the stored spacing breaks even spacing,
		// but only when earlier points exist to compare against.
		if (seriesCount > appendedCount && appendedCount >= 2 && Math.Abs(xDistance - deltaX) > epsilonKcurrX)
			YEvenlySpaced = false;

		if (startIndex > 0)
		{
			double seriesValuesXPreviousX = ToDouble(xList[startIndex - 1]);
			double newXSpacing = ToDouble(xList[startIndex]) - seriesValuesXPreviousX;

			// With two points or fewer there is no prior spacing to compare, so only a zero step
			// marks the data uneven.
			if (xList.Count > 2)
			{
				if (Math.Abs(newXSpacing - xDistance) > epsilonKcurrX)
					YEvenlySpaced = false;
			}
			else if (newXSpacing == 0d)
			{
				YEvenlySpaced = false;
			}

			// The stored spacing follows the newest step only while the data is still even, so it
			// keeps the last valid spacing otherwise.
			xDistance = YEvenlySpaced ? newXSpacing : xDistance;
			// Zero steps (duplicate X) are ignored so MinXSpacing stays a usable positive
			// distance.
			MinXSpacing = newXSpacing < MinXSpacing && newXSpacing != 0d ? newXSpacing : MinXSpacing;
		}

		// On the first append into an empty series, the block's own spacing becomes the reference.
		if (startIndex == 0)
			xDistance = YEvenlySpaced ? deltaX : xDistance;

		UpdateNaNAndBoundaries(yValues, startIndex, appendedCount);
	}

	public override void OnInsert(ISciList<long> xValues, ISciList<ushort> yValues, int indexWhereInserted, int insertedCount, bool acceptsUnsortedData)
	{
		UpdateInserted(xValues, yValues, indexWhereInserted, insertedCount);

		// Get checks for unsorted data
		if (!acceptsUnsortedData)
		{
			if (!XSortedAscending)
				throw new InvalidOperationException(StringResources.GetString(160148));
		}
	}

	private void UpdateInserted(ISciList<long> xValues, ISciList<ushort> yValues, int typedStartIndex, int insertCount)
	{
		IList<long> xList = xValues;
		int lastIndex = typedStartIndex + insertCount - 1;

		if (XSortedAscending)
		{
			bool insertedSorted = insertCount == 1 || xValues.IsSortedAscending(typedStartIndex, insertCount);
			// An insert must fit both neighbours: the point before the block and the point after
			// it.
			XSortedAscending = insertedSorted && (typedStartIndex == 0 || xList[typedStartIndex] >= xList[typedStartIndex - 1]) &&
				(lastIndex >= xList.Count - 1 || xList[lastIndex] <= xList[lastIndex + 1]);
		}

		double deltaX = 1d;
		double epsilonKcurrX = xDistance * epsilonK;
		bool evenlySpaced = insertCount == 1 || xValues.IsEvenlySpaced(typedStartIndex, insertCount, epsilonKcurrX, out deltaX);
		if (insertCount > 1)
			MinXSpacing = deltaX < MinXSpacing ? deltaX : MinXSpacing;

		if (!evenlySpaced)
			YEvenlySpaced = false;

		if (xList.Count > insertCount && insertCount >= 2 && Math.Abs(xDistance - deltaX) > epsilonKcurrX)
			YEvenlySpaced = false;

		double newXSpacing;
		if (typedStartIndex > 0)
		{
			double xStart = ToDouble(xList[typedStartIndex - 1]);
			newXSpacing = ToDouble(xList[typedStartIndex]) - xStart;

			if (xList.Count > 2)
			{
				if (Math.Abs(newXSpacing - xDistance) > epsilonKcurrX)
					YEvenlySpaced = false;
			}
			else if (newXSpacing == 0d)
			{
				YEvenlySpaced = false;
			}

			xDistance = YEvenlySpaced ? newXSpacing : xDistance;
			MinXSpacing = newXSpacing < MinXSpacing && newXSpacing != 0d ? newXSpacing : MinXSpacing;
		}

		// When points follow the block, the step from its last point to the next one must match
		// the spacing too.
		if (lastIndex < xList.Count - 1)
		{
			double xEnd = ToDouble(xList[lastIndex]);
			newXSpacing = ToDouble(xList[lastIndex + 1]) - xEnd;

			if (xList.Count > 2)
			{
				if (Math.Abs(newXSpacing - xDistance) > epsilonKcurrX)
					YEvenlySpaced = false;
			}
			else if (newXSpacing == 0d)
			{
				YEvenlySpaced = false;
			}

			xDistance = YEvenlySpaced ? newXSpacing : xDistance;
			MinXSpacing = newXSpacing < MinXSpacing && newXSpacing != 0d ? newXSpacing : MinXSpacing;
		}

		// Only when the insert covers the whole series does its internal spacing replace the
		// reference.
		if (typedStartIndex == 0 && lastIndex >= xList.Count - 1)
			xDistance = YEvenlySpaced ? deltaX : xDistance;

		UpdateNaNAndBoundaries(yValues, typedStartIndex, insertCount);
	}

	private void UpdateNaNAndBoundaries(ISciList<ushort> yValues, int startIndex, int count)
	{
		if (scanningForNaNAndBoundaries)
		{
			GetNaNandBoundaries(yValues, startIndex, count);
			return;
		}

		// While neither flag is set, one combined scan of the new range sets both.
		if (!DataContainsNaN && !DataContainsBoundaryValues)
		{
			RangeFlags minMaxResult = ValueScanner.ScanFlags<ushort>(yValues.ItemsArray, startIndex, count);
			DataContainsNaN = minMaxResult.ContainsNaN;
			DataContainsBoundaryValues = minMaxResult.ContainsBoundaryValues;
			return;
		}

		// A flag already set stays set after new values are added, so only the unset one is
		// rescanned.
		if (!DataContainsNaN)
		{
			DataContainsNaN = yValues.ContainsNaN(startIndex, count);
		}
		if (!DataContainsBoundaryValues)
		{
			DataContainsBoundaryValues = yValues.ContainsBoundaryValues(startIndex, count);
		}
	}

	public override void OnUpdate(ISciList<ushort> yValues, int indexWhereUpdated, int updatedCount, bool acceptsUnsortedData)
	{
		GetNaNandBoundaries(yValues, indexWhereUpdated, updatedCount);
	}

	private void GetNaNandBoundaries(ISciList<ushort> yValues, int indexWhereUpdated, int updatedCount)
	{
		bool containedNaN = DataContainsNaN;
		bool containedBoundaryValues = DataContainsBoundaryValues;
		IList<ushort> yList = yValues;
		RangeFlags minMaxResult;

		// When both flags are set, an update may have removed the offending values, so the whole
		// series is rescanned.
		if (containedNaN && containedBoundaryValues)
		{
			minMaxResult = ValueScanner.ScanFlags<ushort>(yValues.ItemsArray, 0, yList.Count);
			DataContainsNaN = minMaxResult.ContainsNaN;
			DataContainsBoundaryValues = minMaxResult.ContainsBoundaryValues;
			return;
		}

		if (!containedNaN && !containedBoundaryValues)
		{
			minMaxResult = ValueScanner.ScanFlags<ushort>(yValues.ItemsArray, indexWhereUpdated, updatedCount);
			DataContainsNaN = minMaxResult.ContainsNaN;
			DataContainsBoundaryValues = minMaxResult.ContainsBoundaryValues;
			return;
		}

		// A set flag can only be cleared by rescanning everything; an unset flag needs only the
		// updated range.
		if (containedNaN)
		{
			DataContainsNaN = yValues.ContainsNaN(0, yList.Count);
		}
		else
		{
			DataContainsNaN = yValues.ContainsNaN(indexWhereUpdated, updatedCount);
		}
		if (containedBoundaryValues)
		{
			DataContainsBoundaryValues = yValues.ContainsBoundaryValues(0, yList.Count);
		}
		else
		{
			DataContainsBoundaryValues = yValues.ContainsBoundaryValues(indexWhereUpdated, updatedCount);
		}
	}


	public override void OnRemove(ISciList<long> xValues, ISciList<ushort> yValues, bool acceptsUnsortedData)
	{
		UpdateRemoved(xValues, yValues);

		// Get checks for unsorted data
		if (!acceptsUnsortedData)
		{
			if (!XSortedAscending)
				throw new InvalidOperationException(StringResources.GetString(161406));
		}
	}

	private void UpdateRemoved(ISciList<long> xValues, ISciList<ushort> yValues)
	{
		IList<long> xList = xValues;
		IList<ushort> yList = yValues;
		double deltaX;
		double epsilonKcurrX = xDistance * epsilonK;

		// After removal, even spacing and minimum spacing are recomputed over all remaining
		// points, since any gap may have changed.
		YEvenlySpaced = xValues.IsEvenlySpaced(0, xList.Count, epsilonKcurrX, out deltaX);
		xDistance = YEvenlySpaced ? deltaX : xDistance;
		RecomputeSortedAscending(xValues);
		MinXSpacing = deltaX;

		if (DataContainsNaN && DataContainsBoundaryValues)
		{
			RangeFlags minMaxResult = ValueScanner.ScanFlags<ushort>(yValues.ItemsArray, 0, yList.Count);
			DataContainsNaN = minMaxResult.ContainsNaN;
			DataContainsBoundaryValues = minMaxResult.ContainsBoundaryValues;
			return;
		}

		// A set flag may be cleared by removal, so it is rechecked over the full series; an unset
		// flag cannot become set by removing values.
		if (DataContainsNaN)
		{
			DataContainsNaN = yValues.ContainsNaN(0, yList.Count);
			return;
		}
		if (DataContainsBoundaryValues)
		{
			DataContainsBoundaryValues = yValues.ContainsBoundaryValues(0, yList.Count);
		}
	}

	public override void Clear()
	{
		base.Clear();

		// Reset to the same start values as the constructor so the next append rebuilds spacing
		// from scratch.
		xDistance = 1;
		MinXSpacing = double.MaxValue;
	}

	private static double ToDouble(long val)
	{
		return val;
	}
	#endregion

}
