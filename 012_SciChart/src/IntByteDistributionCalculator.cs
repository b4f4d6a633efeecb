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
		double val = 0.0;
		int count = xValues.Count;
		int index = count - appendedCount;
		if (XValuesSorted)
		{
			// Sortedness is only ever cleared here; once false it stays false until a remove or
			// Clear resets the base state.
			XValuesSorted = (appendedCount == 1 || xValues.IsSortedAscending(index, appendedCount)) && (count <= 1 || index <= 0 || xValues[index] >= xValues[index - 1]);
		}
		double a = 1.0;
		// Spacing tolerance is relative to the last known spacing: with a cache of 8.0 the
		// tolerance is 0.001, so any differing int gap fails.
		double num = xSpacingCache * XSpacingCoefficient;
		bool flag = appendedCount == 1 || xValues.IsEvenlySpaced(index, appendedCount, num, out a);
		if (appendedCount > 1)
		{
			MinXSpacing = ((a < MinXSpacing) ? a : MinXSpacing);
		}
		if (!flag)
		{
			XValuesEvenlySpaced = false;
		}
		// A single earlier point gives no spacing yet, so an even block sets it.
		if (index == 1 && appendedCount >= 2 && flag)
		{
			xSpacingCache = a;
		}

		// A multi-point batch must also match the spacing already seen, not just be even within
		// itself.
		if (count > appendedCount && appendedCount >= 2 && Math.Abs(xSpacingCache - a) > num)
		{
			XValuesEvenlySpaced = false;
		}
		if (index > 0)
		{
			double num2 = ConvertXValue(xValues[index - 1]);
			val = ConvertXValue(xValues[index]) - num2;
			// With two or fewer points there is no earlier spacing to compare against, so only a
			// zero gap (duplicate X) breaks even spacing.
			if (xValues.Count > 2)
			{
				if (Math.Abs(val - xSpacingCache) > num)
				{
					XValuesEvenlySpaced = false;
				}
			}
			else if (val == 0.0)
			{
				XValuesEvenlySpaced = false;
			}
			// The cache follows the newest gap only while the series is still even; otherwise the
			// last good spacing is kept as the tolerance base.
			xSpacingCache = (XValuesEvenlySpaced ? val : xSpacingCache);
			// Zero gaps from duplicate X are skipped so MinXSpacing never becomes 0.
			MinXSpacing = ((val < MinXSpacing && val != 0.0) ? val : MinXSpacing);
		}
		// When the append starts the series, the batch's own spacing seeds the cache; for a single
		// point that is the default 1.0.
		if (index == 0)
		{
			xSpacingCache = (XValuesEvenlySpaced ? a : xSpacingCache);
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
		int index = indexWhereInserted + insertedCount - 1;
		if (XValuesSorted)
		{
			bool flag = insertedCount == 1 || xValues.IsSortedAscending(indexWhereInserted, insertedCount);
			XValuesSorted = flag && (indexWhereInserted == 0 || xValues[indexWhereInserted] >= xValues[indexWhereInserted - 1]) && (index >= xValues.Count - 1 || xValues[index] <= xValues[index + 1]);
		}
		double a = 1.0;
		double num3 = xSpacingCache * XSpacingCoefficient;
		bool flag3 = insertedCount == 1 || xValues.IsEvenlySpaced(indexWhereInserted, insertedCount, num3, out a);
		if (insertedCount > 1)
		{
			MinXSpacing = ((a < MinXSpacing) ? a : MinXSpacing);
		}
		if (!flag3)
		{
			XValuesEvenlySpaced = false;
		}
		if (xValues.Count > insertedCount && insertedCount >= 2 && Math.Abs(xSpacingCache - a) > num3)
		{
			XValuesEvenlySpaced = false;
		}
		if (indexWhereInserted > 0)
		{
			double num4 = ConvertXValue(xValues[indexWhereInserted - 1]);
			double num5 = ConvertXValue(xValues[indexWhereInserted]) - num4;
			if (xValues.Count > 2)
			{
				if (Math.Abs(num5 - xSpacingCache) > num3)
				{
					XValuesEvenlySpaced = false;
				}
			}
			else if (num5 == 0.0)
			{
				XValuesEvenlySpaced = false;
			}
			xSpacingCache = (XValuesEvenlySpaced ? num5 : xSpacingCache);
			MinXSpacing = ((num5 < MinXSpacing && num5 != 0.0) ? num5 : MinXSpacing);
		}
		// The seam after the block is checked the same way as the seam before it, so both
		// neighbours must keep the spacing.
		if (index < xValues.Count - 1)
		{
			double num6 = ConvertXValue(xValues[index]);
			double num5 = ConvertXValue(xValues[index + 1]) - num6;
			if (xValues.Count > 2)
			{
				if (Math.Abs(num5 - xSpacingCache) > num3)
				{
					XValuesEvenlySpaced = false;
				}
			}
			else if (num5 == 0.0)
			{
				XValuesEvenlySpaced = false;
			}
			xSpacingCache = (XValuesEvenlySpaced ? num5 : xSpacingCache);
			MinXSpacing = ((num5 < MinXSpacing && num5 != 0.0) ? num5 : MinXSpacing);
		}
		// Only when the insert covers the whole series does the batch spacing replace the cache.
		if (indexWhereInserted == 0 && index >= xValues.Count - 1)
		{
			xSpacingCache = (XValuesEvenlySpaced ? a : xSpacingCache);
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
			RangeFlags rangeFlags2 = ValueScanner.ScanFlags<byte>(yValues.ItemsArray, indexWhereUpdated, updatedCount);
			DataContainsNaN = rangeFlags2.ContainsNaN;
			DataContainsBoundaryValues = rangeFlags2.ContainsBoundaryValues;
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
		double val = 0.0;
		double num = xSpacingCache * XSpacingCoefficient;
		// Removal gives no local range, so spacing is recomputed over all X and MinXSpacing is
		// overwritten with the measured spacing.
		DataIsEvenlySpaced = xValues.IsEvenlySpaced(0, xValues.Count, num, out val);
		xSpacingCache = DataIsEvenlySpaced ? val : xSpacingCache;
		RecomputeSortedAscending(xValues);
		MinXSpacing = val;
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
