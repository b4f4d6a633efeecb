using System;
using System.Collections.Generic;
using SciChart.Data.Extensions;
using SciChart.Data.Model;
using SciChart.Charting.Common.Extensions;
using SciChart.Charting.Model.DataSeries;

/// <summary>
/// Tracks sortedness, even spacing and minimum spacing of double X values, and NaN / boundary-value
/// presence in float Y values, updated incrementally as points change.
/// </summary>
internal sealed class DoubleFloatDistributionCalculator : BaseDataDistributionCalculator<double, float>
{
	private const double epsilon = 1.25E-04;
	private bool containionsNaCheck;
	private double stepValue = 1.0;
	public bool XIsSortedAscending
	{
		get
		{
			return base.DataIsSortedAscending;
		}
		set
		{
			base.DataIsSortedAscending = value;
		}
	}
	public bool XIsEvenlySpaced
	{
		get
		{
			return base.DataIsEvenlySpaced;
		}
		set
		{
			base.DataIsEvenlySpaced = value;
		}
	}
	internal double XSpacing
	{
		get
		{
			return this.stepValue;
		}
	}
	public DoubleFloatDistributionCalculator(bool containsNaCheck)
	{
		this.XIsSortedAscending = true;
		this.XIsEvenlySpaced = true;
		this.MinXSpacing = double.MaxValue;
		this.containionsNaCheck = containsNaCheck;
	}
	public override void OnAppend(ISciList<double> xValues, ISciList<float> yValues, int appendedCount, bool acceptsUnsortedData)
	{
		this.Append(xValues, yValues, appendedCount);
		if (!acceptsUnsortedData && !base.DataIsSortedAscending)
		{
			throw new InvalidOperationException(StringResources.GetString(37006));
		}
	}
	private void Append(ISciList<double> xValues, ISciList<float> yValues, int appendedCount)
	{
		IList<double> xList = xValues;
		int count = xList.Count;
		int startIndex = count - appendedCount;
		if (this.XIsSortedAscending)
		{
			bool appendedSorted = appendedCount == 1 || xValues.IsSortedAscending(startIndex, appendedCount);
			bool joinsSorted = count <= 1 || startIndex <= 0 || xList[startIndex] >= xList[startIndex - 1];
			this.XIsSortedAscending = appendedSorted & joinsSorted;
		}
		double spacing = 1.0;
		// The tolerance scales with the current step, so a step of 2.0 allows a deviation of 2.0 *
		// 1.25E-04 = 0.00025.
		double tolerance = this.stepValue * epsilon;
		bool evenlySpaced = appendedCount == 1 || xValues.IsEvenlySpaced(startIndex, appendedCount, tolerance, out spacing);
		if (appendedCount > 1)
		{
			this.MinXSpacing = ((spacing < this.MinXSpacing) ? spacing : this.MinXSpacing);
		}
		if (!evenlySpaced)
		{
			this.XIsEvenlySpaced = false;
		}
		// A single earlier point gives no spacing yet, so an even block sets it.
		if (startIndex == 1 && appendedCount >= 2 && evenlySpaced)
		{
			this.stepValue = spacing;
		}

		// A multi-point block whose own spacing differs from the step already established by
		// earlier data breaks even spacing, even if the block is internally even.
		if (count > appendedCount && appendedCount >= 2 && Math.Abs(this.stepValue - spacing) > tolerance)
		{
			this.XIsEvenlySpaced = false;
		}
		// The gap between the last old point and the first appended point must also match the
		// step.
		if (startIndex > 0)
		{
			double previous = ConvertX(xList[startIndex - 1]);
			double gap = ConvertX(xList[startIndex]) - previous;
			// With only two points there is no earlier step to compare against, so only a zero gap
			// (duplicate X) counts as uneven.
			if (xList.Count <= 2)
			{
				if (gap == 0.0)
				{
					this.XIsEvenlySpaced = false;
				}
			}
			else if (Math.Abs(gap - this.stepValue) > tolerance)
			{
				this.XIsEvenlySpaced = false;
			}
			// The step is only replaced while the series is still even, so a broken series keeps
			// its last good step for later tolerances.
			this.stepValue = ((!this.XIsEvenlySpaced) ? this.stepValue : gap);
			// Zero gaps are skipped so duplicate X values never drive the minimum spacing to zero.
			this.MinXSpacing = ((gap < this.MinXSpacing && gap != 0.0) ? gap : this.MinXSpacing);
		}
		// When the whole series was just appended, the block's own spacing becomes the step.
		if (startIndex == 0)
		{
			this.stepValue = ((!this.XIsEvenlySpaced) ? this.stepValue : spacing);
		}
		this.Append(yValues, startIndex, appendedCount);
	}
	private void Append(ISciList<float> yValues, int indexWhereInserted, int insertedCount)
	{
		// With this flag set, appended Y values go through the update path, which may rescan the
		// whole series.
		if (this.containionsNaCheck)
		{
			this.Update(yValues, indexWhereInserted, insertedCount);
			return;
		}
		// When neither flag is set yet, one combined scan of the new range sets both at once.
		if (!base.DataContainsNaN && !base.DataContainsBoundaryValues)
		{
			RangeFlags flags = ValueScanner.ScanFlags<float>(yValues.ItemsArray, indexWhereInserted, insertedCount);
			base.DataContainsNaN = flags.ContainsNaN;
			base.DataContainsBoundaryValues = flags.ContainsBoundaryValues;
			return;
		}
		// Flags are only ever raised here, never cleared, because adding points cannot remove
		// existing NaN or boundary values.
		if (!base.DataContainsNaN)
		{
			base.DataContainsNaN = yValues.ContainsNaN(indexWhereInserted, insertedCount);
		}
		if (!base.DataContainsBoundaryValues)
		{
			base.DataContainsBoundaryValues = yValues.ContainsBoundaryValues(indexWhereInserted, insertedCount);
		}
	}
	public override void OnInsert(ISciList<double> xValues, ISciList<float> yValues, int indexWhereInserted, int insertedCount, bool acceptsUnsortedData)
	{
		this.Insert(xValues, yValues, indexWhereInserted, insertedCount);
		if (!acceptsUnsortedData && !this.XIsSortedAscending)
		{
			throw new InvalidOperationException(StringResources.GetString(37232));
		}
	}
	private void Insert(ISciList<double> xValues, ISciList<float> yValues, int indexWhereInserted, int insertedCount)
	{
		IList<double> xList = xValues;
		int lastIndex = indexWhereInserted + insertedCount - 1;
		if (this.XIsSortedAscending)
		{
			bool insertedSorted = insertedCount == 1 || xValues.IsSortedAscending(indexWhereInserted, insertedCount);
			bool isSorted;
			// An inserted block is sorted only if it fits after its left neighbour and before its
			// right neighbour.
			if (insertedSorted && (indexWhereInserted == 0 || xList[indexWhereInserted] >= xList[indexWhereInserted - 1]))
			{
				if (lastIndex < xList.Count - 1)
				{
					isSorted = (xList[lastIndex] <= xList[lastIndex + 1]);
				}
				else
				{
					isSorted = true;
				}
			}
			else
			{
				isSorted = false;
			}
			this.XIsSortedAscending = isSorted;
		}
		double spacing = 1.0;
		double tolerance = this.stepValue * epsilon;
		bool evenlySpaced = insertedCount == 1 || xValues.IsEvenlySpaced(indexWhereInserted, insertedCount, tolerance, out spacing);
		if (insertedCount > 1)
		{
			this.MinXSpacing = ((spacing < this.MinXSpacing) ? spacing : this.MinXSpacing);
		}
		if (!evenlySpaced)
		{
			this.XIsEvenlySpaced = false;
		}
		if (xList.Count > insertedCount && insertedCount >= 2 && Math.Abs(this.stepValue - spacing) > tolerance)
		{
			this.XIsEvenlySpaced = false;
		}
		if (indexWhereInserted > 0)
		{
			double previous = ConvertX(xList[indexWhereInserted - 1]);
			double gapBefore = ConvertX(xList[indexWhereInserted]) - previous;
			if (xList.Count <= 2)
			{
				if (gapBefore == 0.0)
				{
					this.XIsEvenlySpaced = false;
				}
			}
			else if (Math.Abs(gapBefore - this.stepValue) > tolerance)
			{
				this.XIsEvenlySpaced = false;
			}
			this.stepValue = ((!this.XIsEvenlySpaced) ? this.stepValue : gapBefore);
			this.MinXSpacing = ((gapBefore < this.MinXSpacing && gapBefore != 0.0) ? gapBefore : this.MinXSpacing);
		}
		// Insertion in the middle also creates a new gap on the right that must match the step.
		if (lastIndex < xList.Count - 1)
		{
			double last = ConvertX(xList[lastIndex]);
			double gapAfter = ConvertX(xList[lastIndex + 1]) - last;
			if (xList.Count <= 2)
			{
				if (gapAfter == 0.0)
				{
					this.XIsEvenlySpaced = false;
				}
			}
			else if (Math.Abs(gapAfter - this.stepValue) > tolerance)
			{
				this.XIsEvenlySpaced = false;
			}
			this.stepValue = ((!this.XIsEvenlySpaced) ? this.stepValue : gapAfter);
			this.MinXSpacing = ((gapAfter < this.MinXSpacing && gapAfter != 0.0) ? gapAfter : this.MinXSpacing);
		}
		// Only when the insert covers the entire series does the block's spacing define the step.
		if (indexWhereInserted == 0 && lastIndex >= xList.Count - 1)
		{
			this.stepValue = ((!this.XIsEvenlySpaced) ? this.stepValue : spacing);
		}
		this.Append(yValues, indexWhereInserted, insertedCount);
	}
	public override void OnUpdate(ISciList<float> yValues, int indexWhereUpdated, int updatedCount, bool acceptsUnsortedData)
	{
		this.Update(yValues, indexWhereUpdated, updatedCount);
	}
	private void Update(ISciList<float> yValues, int indexWhereUpdated, int updatedCount)
	{
		IList<float> yList = yValues;
		// A flag that is already set may have been cleared by the update, so the full series must
		// be rescanned rather than just the updated range.
		if (base.DataContainsNaN && base.DataContainsBoundaryValues)
		{
			RangeFlags allFlags = ValueScanner.ScanFlags<float>(yValues.ItemsArray, 0, yList.Count);
			base.DataContainsNaN = allFlags.ContainsNaN;
			base.DataContainsBoundaryValues = allFlags.ContainsBoundaryValues;
			return;
		}
		if (!base.DataContainsNaN && !base.DataContainsBoundaryValues)
		{
			RangeFlags flags = ValueScanner.ScanFlags<float>(yValues.ItemsArray, indexWhereUpdated, updatedCount);
			base.DataContainsNaN = flags.ContainsNaN;
			base.DataContainsBoundaryValues = flags.ContainsBoundaryValues;
			return;
		}
		// A set flag is recomputed over all points; an unset one only needs checking in the
		// changed range.
		if (base.DataContainsNaN)
		{
			base.DataContainsNaN = yValues.ContainsNaN(0, yList.Count);
		}
		else
		{
			base.DataContainsNaN = yValues.ContainsNaN(indexWhereUpdated, updatedCount);
		}
		if (base.DataContainsBoundaryValues)
		{
			base.DataContainsBoundaryValues = yValues.ContainsBoundaryValues(0, yList.Count);
		}
		else
		{
			base.DataContainsBoundaryValues = yValues.ContainsBoundaryValues(indexWhereUpdated, updatedCount);
		}
	}
	public override void OnRemove(ISciList<double> xValues, ISciList<float> yValues, bool acceptsUnsortedData)
	{
		this.Remove(xValues, yValues);
		if (!acceptsUnsortedData && !base.DataIsSortedAscending)
		{
			throw new InvalidOperationException(StringResources.GetString(38746));
		}
	}
	/// <summary>
	/// Removal can change any gap and can leave unsorted data sorted, so spacing and sortedness are
	/// recomputed over the whole series rather than incrementally.
	/// </summary>
	private void Remove(ISciList<double> xValues, ISciList<float> yValues)
	{
		IList<double> xList = xValues;
		IList<float> yList = yValues;
		double spacing;
		base.DataIsEvenlySpaced = xValues.IsEvenlySpaced(0, xList.Count, this.stepValue * epsilon, out spacing);
		this.stepValue = base.DataIsEvenlySpaced ? spacing : this.stepValue;
		RecomputeSortedAscending(xValues);
		// Unlike append, this takes the full-series spacing directly, which may raise the minimum
		// spacing.
		this.MinXSpacing = spacing;
		if (base.DataContainsNaN && base.DataContainsBoundaryValues)
		{
			RangeFlags flags = ValueScanner.ScanFlags<float>(yValues.ItemsArray, 0, yList.Count);
			base.DataContainsNaN = flags.ContainsNaN;
			base.DataContainsBoundaryValues = flags.ContainsBoundaryValues;
			return;
		}
		// Only flags that are currently set can change, since removing points can clear a flag but
		// never set one.
		if (base.DataContainsNaN)
		{
			base.DataContainsNaN = yValues.ContainsNaN(0, yList.Count);
			return;
		}
		if (base.DataContainsBoundaryValues)
		{
			base.DataContainsBoundaryValues = yValues.ContainsBoundaryValues(0, yList.Count);
		}
	}
	/// <summary>
	/// Resets spacing state so the next append establishes a fresh step and minimum spacing.
	/// </summary>
	public override void Clear()
	{
		base.Clear();
		this.MinXSpacing = double.MaxValue;
		this.stepValue = 1.0;
	}
	private static double ConvertX(double xValue)
	{
		return xValue;
	}
}
