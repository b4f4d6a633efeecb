/*
 * Tracks, for a series with uint X values and short Y values, whether X is sorted ascending and
 * evenly spaced, the current X step, the smallest nonzero X gap, and whether Y holds NaN or
 * boundary values. Append, insert and remove each run a CalcParams overload. They then throw
 * InvalidOperationException if the data is unsorted and the caller does not accept unsorted data.
 * Update touches only the Y flags, because X is unchanged. _xStep is shared by every path and sets
 * the tolerance for the next spacing check.
 */
using SciChart.Charting.Model.DataSeries;
using SciChart.Data.Model;
using System;

internal sealed class UintShortDistributionCalculator : BaseDataDistributionCalculator<uint, short>
{
	/// <summary>
	/// The tolerance scales with the step: epsilon = _xStep * fEpsilon, so a step of 10 gives
	/// 0.00125.
	/// </summary>
	private const double fEpsilon = 0.000125;

	/// <summary>
	/// When true, CheckHasSpecialValues uses the update logic, which can rescan the whole Y list
	/// instead of only the new range.
	/// </summary>
	private bool _isLazyCalc;

	/// <summary>
	/// Reset to 1.0 by Clear, and replaced only while IsEvenlySpaced still holds, so an uneven
	/// series keeps its last good step.
	/// </summary>
	private double _xStep = 1.0;

	public bool IsAscending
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

	public bool IsEvenlySpaced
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

	internal double CurrentSpacing
	{
		get
		{
			return this._xStep;
		}
	}

	public UintShortDistributionCalculator(bool isLazyCalc)
	{
		this.IsAscending = true;
		this.IsEvenlySpaced = true;
		// Starts at double.MaxValue so that the first real gap is smaller and replaces it.
		base.MinXSpacing = double.MaxValue;
		this._isLazyCalc = isLazyCalc;
	}

	public override void OnAppend(ISciList<uint> xValues, ISciList<short> yValues, int appendedCount, bool acceptsUnsortedData)
	{
		// The flags are updated before the check, so they describe the appended data even when the
		// exception is thrown.
		this.CalcParams(xValues, yValues, appendedCount);
		if (!acceptsUnsortedData && !this.IsAscending)
		{
			throw new InvalidOperationException(StringResources.GetString(110266));
		}
	}

	private void CalcParams(ISciList<uint> xValues, ISciList<short> yValues, int appendedCount)
	{
		int count = xValues.Count;
		// i is the index of the first appended point; for example, count 5 with appendedCount 2
		// gives i = 3.
		int i = count - appendedCount;
		// Sorting is rechecked only while it still holds, so once an append finds disorder the
		// flag stays false until a remove.
		if (this.IsAscending)
		{
			bool isSortedAscending = appendedCount == 1 || xValues.IsSortedAscending(i, appendedCount);
			bool followsPrevious = count <= 1 || i <= 0 || xValues[i] >= xValues[i - 1];
			this.IsAscending = isSortedAscending & followsPrevious;
		}
		double minSpacing = 1.0;
		double epsilon = this._xStep * fEpsilon;
		// For a single point no scan runs and minSpacing keeps its default of 1.0.
		bool isEvenlySpaced = appendedCount == 1 || xValues.IsEvenlySpaced(i, appendedCount, epsilon, out minSpacing);
		if (appendedCount > 1)
		{
			base.MinXSpacing = ((minSpacing < base.MinXSpacing) ? minSpacing : base.MinXSpacing);
		}
		if (!isEvenlySpaced)
		{
			this.IsEvenlySpaced = false;
		}
		// A single earlier point gives no spacing yet, so an even block sets it.
		if (i == 1 && appendedCount >= 2 && isEvenlySpaced)
		{
			this._xStep = minSpacing;
		}

		// When older points exist, the block's internal spacing must match the old step: with step
		// 2 and block spacing 3, |2 − 3| = 1 > 0.00025, so spacing is marked uneven.
		if (count > appendedCount && appendedCount >= 2 && Math.Abs(this._xStep - minSpacing) > epsilon)
		{
			this.IsEvenlySpaced = false;
		}
		if (i > 0)
		{
			// This is the gap at the join between the last old point and the first new one.
			double leftX = GetNumXValue(xValues[i - 1]);
			double delta = GetNumXValue(xValues[i]) - leftX;
			// With only two points there is no earlier step to compare, so only a duplicate X (gap
			// 0) breaks even spacing.
			if (count <= 2)
			{
				if (delta == 0.0)
				{
					this.IsEvenlySpaced = false;
				}
			}
			else if (Math.Abs(delta - this._xStep) > epsilon)
			{
				this.IsEvenlySpaced = false;
			}
			this._xStep = ((!this.IsEvenlySpaced) ? this._xStep : delta);
			// Zero gaps are skipped so that duplicate X values never set MinXSpacing to 0.
			base.MinXSpacing = ((delta < base.MinXSpacing && delta != 0.0) ? delta : base.MinXSpacing);
		}
		// i == 0 means the list holds only the appended block; a lone first point leaves the step
		// at the default 1.0.
		if (i == 0)
		{
			this._xStep = ((!this.IsEvenlySpaced) ? this._xStep : minSpacing);
		}
		this.CheckHasSpecialValues(yValues, i, appendedCount);
	}

	public override void OnInsert(ISciList<uint> xValues, ISciList<short> yValues, int indexWhereInserted, int insertedCount, bool acceptsUnsortedData)
	{
		this.CalcParams(xValues, yValues, indexWhereInserted, insertedCount);
		if (!acceptsUnsortedData && !this.IsAscending)
		{
			throw new InvalidOperationException(StringResources.GetString(109740));
		}
	}

	private void CalcParams(ISciList<uint> xValues, ISciList<short> yValues, int indexWhereInserted, int insertedCount)
	{
		// lastIndex is the last inserted index; for example, inserting 3 points at index 2 gives
		// 4.
		int lastIndex = indexWhereInserted + insertedCount - 1;
		if (this.IsAscending)
		{
			bool isSortedAscending;
			// The block is in order only if it is internally sorted, its first point is not below
			// its left neighbour, and its last point is not above its right neighbour.
			if ((insertedCount == 1 || xValues.IsSortedAscending(indexWhereInserted, insertedCount)) && (indexWhereInserted == 0 || xValues[indexWhereInserted] >= xValues[indexWhereInserted - 1]) && (lastIndex >= xValues.Count - 1 || xValues[lastIndex] <= xValues[lastIndex + 1]))
			{
				isSortedAscending = true;
			}
			else
			{
				isSortedAscending = false;
			}
			this.IsAscending = isSortedAscending;
		}
		double minSpacing = 1.0;
		double epsilon = this._xStep * fEpsilon;
		bool isEvenlySpaced = insertedCount == 1 || xValues.IsEvenlySpaced(indexWhereInserted, insertedCount, epsilon, out minSpacing);
		if (insertedCount > 1)
		{
			base.MinXSpacing = ((minSpacing < base.MinXSpacing) ? minSpacing : base.MinXSpacing);
		}
		if (!isEvenlySpaced)
		{
			this.IsEvenlySpaced = false;
		}
		// Count greater than insertedCount means points outside the block already define a step to
		// compare against.
		if (xValues.Count > insertedCount && insertedCount >= 2 && Math.Abs(this._xStep - minSpacing) > epsilon)
		{
			this.IsEvenlySpaced = false;
		}
		if (indexWhereInserted > 0)
		{
			double leftX = GetNumXValue(xValues[indexWhereInserted - 1]);
			double deltaBefore = GetNumXValue(xValues[indexWhereInserted]) - leftX;
			if (xValues.Count <= 2)
			{
				if (deltaBefore == 0.0)
				{
					this.IsEvenlySpaced = false;
				}
			}
			else if (Math.Abs(deltaBefore - this._xStep) > epsilon)
			{
				this.IsEvenlySpaced = false;
			}
			this._xStep = ((!this.IsEvenlySpaced) ? this._xStep : deltaBefore);
			base.MinXSpacing = ((deltaBefore < base.MinXSpacing && deltaBefore != 0.0) ? deltaBefore : base.MinXSpacing);
		}
		// The gap on the right is checked after the gap on the left, so while spacing stays even
		// the right gap becomes the step.
		if (lastIndex < xValues.Count - 1)
		{
			double leftX = GetNumXValue(xValues[lastIndex]);
			double deltaAfter = GetNumXValue(xValues[lastIndex + 1]) - leftX;
			if (xValues.Count <= 2)
			{
				if (deltaAfter == 0.0)
				{
					this.IsEvenlySpaced = false;
				}
			}
			else if (Math.Abs(deltaAfter - this._xStep) > epsilon)
			{
				this.IsEvenlySpaced = false;
			}
			this._xStep = ((!this.IsEvenlySpaced) ? this._xStep : deltaAfter);
			base.MinXSpacing = ((deltaAfter < base.MinXSpacing && deltaAfter != 0.0) ? deltaAfter : base.MinXSpacing);
		}
		// The inserted block is the whole list, so its internal spacing is the only step
		// available.
		if (indexWhereInserted == 0 && lastIndex >= xValues.Count - 1)
		{
			this._xStep = ((!this.IsEvenlySpaced) ? this._xStep : minSpacing);
		}
		this.CheckHasSpecialValues(yValues, indexWhereInserted, insertedCount);
	}

	/// <summary>
	/// In non-lazy mode a true flag is never cleared here, and only flags that are still false are
	/// checked over the new range. When both are false, a single ScanFlags pass sets both.
	/// </summary>
	private void CheckHasSpecialValues(ISciList<short> yValues, int startIndex, int updatedCount)
	{
		if (this._isLazyCalc)
		{
			this.CheckSpecialValuesOnUpdate(yValues, startIndex, updatedCount);
			return;
		}
		if (!this.DataContainsNaN && !this.DataContainsBoundaryValues)
		{
			RangeFlags valueProperties = ValueScanner.ScanFlags<short>(yValues.ItemsArray, startIndex, updatedCount);
			this.DataContainsNaN = valueProperties.ContainsNaN;
			this.DataContainsBoundaryValues = valueProperties.ContainsBoundaryValues;
			return;
		}
		if (!this.DataContainsNaN)
		{
			this.DataContainsNaN = yValues.ContainsNaN(startIndex, updatedCount);
		}
		if (!this.DataContainsBoundaryValues)
		{
			this.DataContainsBoundaryValues = yValues.ContainsBoundaryValues(startIndex, updatedCount);
		}
	}

	public override void OnUpdate(ISciList<short> yValues, int indexWhereUpdated, int updatedCount, bool acceptsUnsortedData)
	{
		this.CheckSpecialValuesOnUpdate(yValues, indexWhereUpdated, updatedCount);
	}

	/// <summary>
	/// An update can overwrite special values, so a true flag is rechecked over the whole list,
	/// while a false flag needs only the updated range. When both flags are true or both are false,
	/// a single ScanFlags pass covers them.
	/// </summary>
	private void CheckSpecialValuesOnUpdate(ISciList<short> yValues, int startIndex, int updatedCount)
	{
		if (this.DataContainsNaN && this.DataContainsBoundaryValues)
		{
			RangeFlags allProperties = ValueScanner.ScanFlags<short>(yValues.ItemsArray, 0, yValues.Count);
			this.DataContainsNaN = allProperties.ContainsNaN;
			this.DataContainsBoundaryValues = allProperties.ContainsBoundaryValues;
			return;
		}
		if (!this.DataContainsNaN && !this.DataContainsBoundaryValues)
		{
			RangeFlags rangeProperties = ValueScanner.ScanFlags<short>(yValues.ItemsArray, startIndex, updatedCount);
			this.DataContainsNaN = rangeProperties.ContainsNaN;
			this.DataContainsBoundaryValues = rangeProperties.ContainsBoundaryValues;
			return;
		}
		if (this.DataContainsNaN)
		{
			this.DataContainsNaN = yValues.ContainsNaN(0, yValues.Count);
		}
		else
		{
			this.DataContainsNaN = yValues.ContainsNaN(startIndex, updatedCount);
		}
		if (this.DataContainsBoundaryValues)
		{
			this.DataContainsBoundaryValues = yValues.ContainsBoundaryValues(0, yValues.Count);
		}
		else
		{
			this.DataContainsBoundaryValues = yValues.ContainsBoundaryValues(startIndex, updatedCount);
		}
	}

	public override void OnRemove(ISciList<uint> xValues, ISciList<short> yValues, bool acceptsUnsortedData)
	{
		this.CalcParams(xValues, yValues);
		if (!acceptsUnsortedData && !this.IsAscending)
		{
			throw new InvalidOperationException(StringResources.GetString(111254));
		}
	}

	/// <summary>
	/// Spacing is recomputed over all X values. Only true Y flags are rechecked over the full list,
	/// because removing points cannot add special values.
	/// </summary>
	private void CalcParams(ISciList<uint> xValues, ISciList<short> yValues)
	{
		// Epsilon comes from the step as it was before the removal.
		double epsilon = this._xStep * fEpsilon;
		base.DataIsEvenlySpaced = xValues.IsEvenlySpaced(0, xValues.Count, epsilon, out double minSpacing);
		this._xStep = base.DataIsEvenlySpaced ? minSpacing : this._xStep;
		RecomputeSortedAscending(xValues);
		// Unlike append and insert, this path sets MinXSpacing directly from the full scan instead
		// of keeping the smaller of the old and new values.
		base.MinXSpacing = minSpacing;
		if (this.DataContainsNaN && this.DataContainsBoundaryValues)
		{
			RangeFlags valueProperties = ValueScanner.ScanFlags<short>(yValues.ItemsArray, 0, yValues.Count);
			this.DataContainsNaN = valueProperties.ContainsNaN;
			this.DataContainsBoundaryValues = valueProperties.ContainsBoundaryValues;
		}
		else
		{
			if (this.DataContainsNaN)
			{
				this.DataContainsNaN = yValues.ContainsNaN(0, yValues.Count);
			}
			if (this.DataContainsBoundaryValues)
			{
				this.DataContainsBoundaryValues = yValues.ContainsBoundaryValues(0, yValues.Count);
			}
		}
	}

	public override void Clear()
	{
		base.Clear();
		// The step and MinXSpacing go back to their construction values.
		this._xStep = 1.0;
		base.MinXSpacing = double.MaxValue;
	}

	/// <summary>
	/// The value is widened to double before callers subtract, so a decreasing X such as 3 after 5
	/// gives -2.0 instead of a wrapped uint.
	/// </summary>
	private static double GetNumXValue(uint xValue)
	{
		return xValue;
	}
}
