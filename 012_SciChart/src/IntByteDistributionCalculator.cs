using SciChart.Charting.Model.DataSeries;
using SciChart.Data.Model;
using System;

/// <summary>
/// Tracks sortedness, even spacing, min spacing and Y flags incrementally as the series changes, so
/// the whole X range is rescanned only on removal.
/// </summary>
internal sealed class IntByteDistributionCalculator : BaseDataDistributionCalculator<int, byte>
{
	private const double XSpacingCoefficient = 0.000125;
	private readonly bool nonBlockingMerge;
	private double xSpacingCache = 1.0;

	public bool XValuesSorted
	{
		get
		{
			return DataIsSortedAscending;
		}
		set
		{
			DataIsSortedAscending = value;
		}
	}

	public bool XValuesEvenlySpaced
	{
		get
		{
			return DataIsEvenlySpaced;
		}
		set
		{
			DataIsEvenlySpaced = value;
		}
	}

	internal double SpacingEstimate
	{
		get
		{
			return xSpacingCache;
		}
	}

	public IntByteDistributionCalculator(bool nonBlockingMerge)
	{
		XValuesSorted = true;
		XValuesEvenlySpaced = true;
		MinXSpacing = double.MaxValue;
		this.nonBlockingMerge = nonBlockingMerge;
	}

	public override void OnAppend(ISciList<int> xValues, ISciList<byte> yValues, int appendedCount, bool acceptsUnsortedData)
	{
		AnalyzeXValuesAppend(xValues, yValues, appendedCount);
		if (!acceptsUnsortedData)
		{
			if (!DataIsSortedAscending)
			{
				throw new InvalidOperationException(StringResources.GetString(129556));
			}
		}
	}

	private void AnalyzeXValuesAppend(ISciList<int> xValues, ISciList<byte> yValues, int appendedCount)
	{
		double delta = 0.0;
		int count = xValues.Count;
		int index = count - appendedCount;
		if (XValuesSorted)
		{
			// Sortedness is only ever cleared here; once false it stays false until a remove or
			// Clear resets the base state.
			XValuesSorted = (appendedCount == 1 || xValues.IsSortedAscending(index, appendedCount)) && (count <= 1 || index <= 0 || xValues[index] >= xValues[index - 1]);
		}
		double spacing = 1.0;
		// Spacing tolerance is relative to the last known spacing: with a cache of 8.0 the
		// tolerance is 0.001, so any differing int gap fails.
		double tolerance = xSpacingCache * XSpacingCoefficient;
		bool evenlySpaced = appendedCount == 1 || xValues.IsEvenlySpaced(index, appendedCount, tolerance, out spacing);
		if (appendedCount > 1)
		{
			MinXSpacing = ((spacing < MinXSpacing) ? spacing : MinXSpacing);
		}
		if (!evenlySpaced)
		{
			XValuesEvenlySpaced = false;
		}
		// A single earlier point gives no spacing yet, so an even block sets it.
		if (index == 1 && appendedCount >= 2 && evenlySpaced)
		{
			xSpacingCache = spacing;
		}

		// A multi-point batch must also match the spacing already seen, not just be even within
		// itself.
		if (count > appendedCount && appendedCount >= 2 && Math.Abs(xSpacingCache - spacing) > tolerance)
		{
			XValuesEvenlySpaced = false;
		}
		if (index > 0)
		{
			double previous = ConvertXValue(xValues[index - 1]);
			delta = ConvertXValue(xValues[index]) - previous;
			// With two or fewer points there is no earlier spacing to compare against, so only a
			// zero gap (duplicate X) breaks even spacing.
			if (xValues.Count > 2)
			{
				if (Math.Abs(delta - xSpacingCache) > tolerance)
				{
					XValuesEvenlySpaced = false;
				}
			}
			else if (delta == 0.0)
			{
				XValuesEvenlySpaced = false;
			}
			// The cache follows the newest gap only while the series is still even; otherwise the
			// last good spacing is kept as the tolerance base.
			xSpacingCache = (XValuesEvenlySpaced ? delta : xSpacingCache);
			// Zero gaps from duplicate X are skipped so MinXSpacing never becomes 0.
			MinXSpacing = ((delta < MinXSpacing && delta != 0.0) ? delta : MinXSpacing);
		}
		// When the append starts the series, the batch's own spacing seeds the cache; for a single
		// point that is the default 1.0.
		if (index == 0)
		{
			xSpacingCache = (XValuesEvenlySpaced ? spacing : xSpacingCache);
		}
		AnalyzeYValues(yValues, index, appendedCount);
	}

	public override void OnInsert(ISciList<int> xValues, ISciList<byte> yValues, int indexWhereInserted, int insertedCount, bool acceptsUnsortedData)
	{
		AnalyzeXValuesInsertion(xValues, yValues, indexWhereInserted, insertedCount);
		if (!acceptsUnsortedData)
		{
			if (!DataIsSortedAscending)
			{
				throw new InvalidOperationException(StringResources.GetString(129278));
			}
		}
	}

	private void AnalyzeXValuesInsertion(ISciList<int> xValues, ISciList<byte> yValues, int indexWhereInserted, int insertedCount)
	{
		// Index of the last inserted point; used to check the seam with the point after the block.
		int lastIndex = indexWhereInserted + insertedCount - 1;
		if (XValuesSorted)
		{
			bool sortedInRange = insertedCount == 1 || xValues.IsSortedAscending(indexWhereInserted, insertedCount);
			XValuesSorted = sortedInRange && (indexWhereInserted == 0 || xValues[indexWhereInserted] >= xValues[indexWhereInserted - 1]) && (lastIndex >= xValues.Count - 1 || xValues[lastIndex] <= xValues[lastIndex + 1]);
		}
		double spacing = 1.0;
		double tolerance = xSpacingCache * XSpacingCoefficient;
		bool evenlySpaced = insertedCount == 1 || xValues.IsEvenlySpaced(indexWhereInserted, insertedCount, tolerance, out spacing);
		if (insertedCount > 1)
		{
			MinXSpacing = ((spacing < MinXSpacing) ? spacing : MinXSpacing);
		}
		if (!evenlySpaced)
		{
			XValuesEvenlySpaced = false;
		}
		if (xValues.Count > insertedCount && insertedCount >= 2 && Math.Abs(xSpacingCache - spacing) > tolerance)
		{
			XValuesEvenlySpaced = false;
		}
		if (indexWhereInserted > 0)
		{
			double previous = ConvertXValue(xValues[indexWhereInserted - 1]);
			double deltaBefore = ConvertXValue(xValues[indexWhereInserted]) - previous;
			if (xValues.Count > 2)
			{
				if (Math.Abs(deltaBefore - xSpacingCache) > tolerance)
				{
					XValuesEvenlySpaced = false;
				}
			}
			else if (deltaBefore == 0.0)
			{
				XValuesEvenlySpaced = false;
			}
			xSpacingCache = (XValuesEvenlySpaced ? deltaBefore : xSpacingCache);
			MinXSpacing = ((deltaBefore < MinXSpacing && deltaBefore != 0.0) ? deltaBefore : MinXSpacing);
		}
		// The seam after the block is checked the same way as the seam before it, so both
		// neighbours must keep the spacing.
		if (lastIndex < xValues.Count - 1)
		{
			double last = ConvertXValue(xValues[lastIndex]);
			double deltaAfter = ConvertXValue(xValues[lastIndex + 1]) - last;
			if (xValues.Count > 2)
			{
				if (Math.Abs(deltaAfter - xSpacingCache) > tolerance)
				{
					XValuesEvenlySpaced = false;
				}
			}
			else if (deltaAfter == 0.0)
			{
				XValuesEvenlySpaced = false;
			}
			xSpacingCache = (XValuesEvenlySpaced ? deltaAfter : xSpacingCache);
			MinXSpacing = ((deltaAfter < MinXSpacing && deltaAfter != 0.0) ? deltaAfter : MinXSpacing);
		}
		// Only when the insert covers the whole series does the batch spacing replace the cache.
		if (indexWhereInserted == 0 && lastIndex >= xValues.Count - 1)
		{
			xSpacingCache = (XValuesEvenlySpaced ? spacing : xSpacingCache);
		}
		AnalyzeYValues(yValues, indexWhereInserted, insertedCount);
	}

	private void AnalyzeYValues(ISciList<byte> yValues, int indexWhereAppendedOrInserted, int appendedOrInsertedCount)
	{
		// In this mode Y analysis uses the update path, which can also clear flags by rescanning
		// everything.
		if (nonBlockingMerge)
		{
			FullRangeScanAnalyze(yValues, indexWhereAppendedOrInserted, appendedOrInsertedCount);
			return;
		}
		// When neither flag is set yet, one combined scan of the new range sets both; after that
		// each flag is only looked for while still false.
		if (!DataContainsNaN && !DataContainsBoundaryValues)
		{
			RangeFlags rangeFlags = ValueScanner.ScanFlags<byte>(yValues.ItemsArray, indexWhereAppendedOrInserted, appendedOrInsertedCount);
			DataContainsNaN = rangeFlags.ContainsNaN;
			DataContainsBoundaryValues = rangeFlags.ContainsBoundaryValues;
			return;
		}
		if (!DataContainsNaN)
		{
			DataContainsNaN = yValues.ContainsNaN(indexWhereAppendedOrInserted, appendedOrInsertedCount);
		}
		if (!DataContainsBoundaryValues)
		{
			DataContainsBoundaryValues = yValues.ContainsBoundaryValues(indexWhereAppendedOrInserted, appendedOrInsertedCount);
		}
	}

	public override void OnUpdate(ISciList<byte> yValues, int indexWhereUpdated, int updatedCount, bool acceptsUnsortedData)
	{
		FullRangeScanAnalyze(yValues, indexWhereUpdated, updatedCount);
	}

	private void FullRangeScanAnalyze(ISciList<byte> yValues, int indexWhereUpdated, int updatedCount)
	{
		// A flag already set may no longer hold after an overwrite, so the whole series is
		// rescanned; a flag that is still false only needs the updated range.
		if (DataContainsNaN && DataContainsBoundaryValues)
		{
			RangeFlags rangeFlags = ValueScanner.ScanFlags<byte>(yValues.ItemsArray, 0, yValues.Count);
			DataContainsNaN = rangeFlags.ContainsNaN;
			DataContainsBoundaryValues = rangeFlags.ContainsBoundaryValues;
			return;
		}
		if (!DataContainsNaN && !DataContainsBoundaryValues)
		{
			RangeFlags rangeFlags = ValueScanner.ScanFlags<byte>(yValues.ItemsArray, indexWhereUpdated, updatedCount);
			DataContainsNaN = rangeFlags.ContainsNaN;
			DataContainsBoundaryValues = rangeFlags.ContainsBoundaryValues;
			return;
		}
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
			return;
		}
		DataContainsBoundaryValues = yValues.ContainsBoundaryValues(indexWhereUpdated, updatedCount);
	}

	public override void OnRemove(ISciList<int> xValues, ISciList<byte> yValues, bool acceptsUnsortedData)
	{
		AnalyzeXValuesRemoval(xValues, yValues);
		if (!acceptsUnsortedData)
		{
			if (!DataIsSortedAscending)
			{
				throw new InvalidOperationException(StringResources.GetString(130784));
			}
		}
	}

	private void AnalyzeXValuesRemoval(ISciList<int> xValues, ISciList<byte> yValues)
	{
		double spacing = 0.0;
		double tolerance = xSpacingCache * XSpacingCoefficient;
		// Removal gives no local range, so spacing is recomputed over all X and MinXSpacing is
		// overwritten with the measured spacing.
		DataIsEvenlySpaced = xValues.IsEvenlySpaced(0, xValues.Count, tolerance, out spacing);
		xSpacingCache = DataIsEvenlySpaced ? spacing : xSpacingCache;
		RecomputeSortedAscending(xValues);
		MinXSpacing = spacing;
		// Removing points can only clear Y flags, so only flags that are set are rechecked over
		// the full series.
		if (DataContainsNaN && DataContainsBoundaryValues)
		{
			RangeFlags rangeFlags = ValueScanner.ScanFlags<byte>(yValues.ItemsArray, 0, yValues.Count);
			DataContainsNaN = rangeFlags.ContainsNaN;
			DataContainsBoundaryValues = rangeFlags.ContainsBoundaryValues;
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
		// Back to constructor defaults: MaxValue lets the first real gap become the minimum.
		xSpacingCache = 1.0;
		MinXSpacing = double.MaxValue;
	}

	private static double ConvertXValue(int xValue)
	{
		return xValue;
	}
}
