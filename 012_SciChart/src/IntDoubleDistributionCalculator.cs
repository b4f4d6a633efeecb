using System;
using System.Runtime.CompilerServices;
using SciChart.Charting.Model.DataSeries;
using SciChart.Core.Utility;
using SciChart.Data.Model;

/// <summary>
/// Keeps sort, spacing and NaN or boundary-value flags for an int X series and double Y series,
/// updated piece by piece as data changes.
/// </summary>
internal sealed class IntDoubleDistributionCalculator : BaseDataDistributionCalculator<int, double>
{
	private const double SpacingTolerance = 0.000125;

	private bool _acceptsUnsortedData;

	private double _xSpacing = 1.0;

	public IntDoubleDistributionCalculator(bool acceptsUnsortedData)
	{
		DataIsSortedAscending = true;
		DataIsEvenlySpaced = true;
		MinXSpacing = double.MaxValue;
		_acceptsUnsortedData = acceptsUnsortedData;
	}

	public bool KnownSortedAscending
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

	public bool KnownEvenlySpaced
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

	internal double EstimatedSpacing
	{
		get
		{
			return _xSpacing;
		}
	}

	public override void OnAppend(ISciList<int> xValues, ISciList<double> yValues, int appendedCount, bool acceptsUnsortedData)
	{
		this.AnalyzeAppendedValues(xValues, yValues, appendedCount);
		if (!acceptsUnsortedData && !DataIsSortedAscending)
		{
			throw new InvalidOperationException(StringResources.GetString(67620));
		}
	}

	private void AnalyzeAppendedValues(ISciList<int> xValues, ISciList<double> yValues, int appendedCount)
	{
		int count = xValues.Count;
		int startIndex = count - appendedCount;
		if (this.KnownSortedAscending)
		{
			bool sortedInRange = appendedCount == 1 || xValues.IsSortedAscending(startIndex, appendedCount);
			// Checks the join between the old last point and the first appended one; the appended
			// range alone cannot show a drop across the boundary.
			bool sortedAtJoin = count <= 1 || startIndex <= 0 || xValues[startIndex] >= xValues[startIndex - 1];
			this.KnownSortedAscending = sortedInRange & sortedAtJoin;
		}
		double spacing = 1.0;
		// Tolerance scales with the current spacing: with spacing 4 it is 4 × 0.000125 = 0.0005.
		double tolerance = this._xSpacing * SpacingTolerance;
		bool evenlySpaced = appendedCount == 1 || xValues.IsEvenlySpaced(startIndex, appendedCount, tolerance, out spacing);
		if (appendedCount > 1)
		{
			this.MinXSpacing = ((spacing < this.MinXSpacing) ? spacing : this.MinXSpacing);
		}
		if (!evenlySpaced)
		{
			this.KnownEvenlySpaced = false;
		}
		// A single earlier point gives no spacing yet, so an even block sets it.
		if (startIndex == 1 && appendedCount >= 2 && evenlySpaced)
		{
			this._xSpacing = spacing;
		}

		// An appended block of two or more must match the running spacing within tolerance, else
		// the series is no longer even. Skipped on the first append, when there is no prior
		// spacing to compare.
		if (count > appendedCount && appendedCount >= 2 && Math.Abs(this._xSpacing - spacing) > tolerance)
		{
			this.KnownEvenlySpaced = false;
		}
		if (startIndex > 0)
		{
			double previous = ToDouble(xValues[startIndex - 1]);
			double delta = ToDouble(xValues[startIndex]) - previous;
			// With only two points there is no earlier spacing to compare against, so only a zero
			// step (duplicate X) breaks even spacing.
			if (xValues.Count <= 2)
			{
				if (delta == 0.0)
				{
					this.KnownEvenlySpaced = false;
				}
			}
			else if (Math.Abs(delta - this._xSpacing) > tolerance)
			{
				this.KnownEvenlySpaced = false;
			}
			// The running spacing only follows the newest step while the series is still even;
			// once uneven it stays at its last even value.
			this._xSpacing = (this.KnownEvenlySpaced ? delta : this._xSpacing);
			// Zero steps from duplicate X values never lower MinXSpacing, so it stays a usable
			// positive spacing.
			this.MinXSpacing = ((delta < this.MinXSpacing && delta != 0.0) ? delta : this.MinXSpacing);
		}
		// On the first append the spacing comes from the block itself, as there is no earlier
		// point to measure against.
		if (startIndex == 0)
		{
			this._xSpacing = (this.KnownEvenlySpaced ? spacing : this._xSpacing);
		}
		this.UpdateFlagsForNewValues(yValues, startIndex, appendedCount);
	}

	public override void OnInsert(ISciList<int> xValues, ISciList<double> yValues, int indexWhereInserted, int insertedCount, bool acceptsUnsortedData)
	{
		this.AnalyzeInsertedValues(xValues, yValues, indexWhereInserted, insertedCount);
		if (!acceptsUnsortedData && !this.KnownSortedAscending)
		{
			throw new InvalidOperationException(StringResources.GetString(69134));
		}
	}

	private void AnalyzeInsertedValues(ISciList<int> xValues, ISciList<double> yValues, int insertIndex, int insertedCount)
	{
		int lastIndex = insertIndex + insertedCount - 1;
		if (this.KnownSortedAscending)
		{
			bool sortedAscending = insertedCount == 1 || xValues.IsSortedAscending(insertIndex, insertedCount);
			// An insert must stay sorted inside the block and at both joins, with the point before
			// it and the point after it.
			this.KnownSortedAscending = sortedAscending
				&& (insertIndex == 0 || xValues[insertIndex] >= xValues[insertIndex - 1])
				&& (lastIndex >= xValues.Count - 1 || xValues[lastIndex] <= xValues[lastIndex + 1]);
		}
		double spacing = 1.0;
		double tolerance = this._xSpacing * SpacingTolerance;
		bool evenlySpaced = insertedCount == 1 || xValues.IsEvenlySpaced(insertIndex, insertedCount, tolerance, out spacing);
		if (insertedCount > 1)
		{
			this.MinXSpacing = ((spacing < this.MinXSpacing) ? spacing : this.MinXSpacing);
		}
		if (!evenlySpaced)
		{
			this.KnownEvenlySpaced = false;
		}
		if (xValues.Count > insertedCount && insertedCount >= 2 && Math.Abs(this._xSpacing - spacing) > tolerance)
		{
			this.KnownEvenlySpaced = false;
		}
		if (insertIndex > 0)
		{
			double previous = ToDouble(xValues[insertIndex - 1]);
			double deltaBefore = ToDouble(xValues[insertIndex]) - previous;
			if (xValues.Count <= 2)
			{
				if (deltaBefore == 0.0)
				{
					this.KnownEvenlySpaced = false;
				}
			}
			else if (Math.Abs(deltaBefore - this._xSpacing) > tolerance)
			{
				this.KnownEvenlySpaced = false;
			}
			this._xSpacing = (this.KnownEvenlySpaced ? deltaBefore : this._xSpacing);
			this.MinXSpacing = ((deltaBefore < this.MinXSpacing && deltaBefore != 0.0) ? deltaBefore : this.MinXSpacing);
		}
		// The step from the last inserted point to the following old point is checked the same way
		// as the step before the block.
		if (lastIndex < xValues.Count - 1)
		{
			double last = ToDouble(xValues[lastIndex]);
			double deltaAfter = ToDouble(xValues[lastIndex + 1]) - last;
			if (xValues.Count <= 2)
			{
				if (deltaAfter == 0.0)
				{
					this.KnownEvenlySpaced = false;
				}
			}
			else if (Math.Abs(deltaAfter - this._xSpacing) > tolerance)
			{
				this.KnownEvenlySpaced = false;
			}
			this._xSpacing = (this.KnownEvenlySpaced ? deltaAfter : this._xSpacing);
			this.MinXSpacing = ((deltaAfter < this.MinXSpacing && deltaAfter != 0.0) ? deltaAfter : this.MinXSpacing);
		}
		// Only when the insert makes up the whole series does its own spacing become the running
		// spacing.
		if (insertIndex == 0 && lastIndex >= xValues.Count - 1)
		{
			this._xSpacing = (this.KnownEvenlySpaced ? spacing : this._xSpacing);
		}
		this.UpdateFlagsForNewValues(yValues, insertIndex, insertedCount);
	}

	private void UpdateFlagsForNewValues(ISciList<double> yValues, int startIndex, int count)
	{
		// Series that accept unsorted data take the changed-values path, which can rescan the
		// whole Y list.
		if (this._acceptsUnsortedData)
		{
			this.UpdateFlagsForChangedValues(yValues, startIndex, count);
			return;
		}
		// When neither flag is set yet, one scan of the new range sets both; a set flag is never
		// cleared by new values, so only unset ones are rechecked.
		if (!this.DataContainsNaN && !this.DataContainsBoundaryValues)
		{
			RangeFlags flags = ValueScanner.ScanFlags<double>(yValues.ItemsArray, startIndex, count);
			this.DataContainsNaN = flags.ContainsNaN;
			this.DataContainsBoundaryValues = flags.ContainsBoundaryValues;
			return;
		}
		if (!this.DataContainsNaN)
		{
			this.DataContainsNaN = yValues.ContainsNaN(startIndex, count);
		}
		if (!this.DataContainsBoundaryValues)
		{
			this.DataContainsBoundaryValues = yValues.ContainsBoundaryValues(startIndex, count);
		}
	}

	public override void OnUpdate(ISciList<double> yValues, int indexWhereUpdated, int updatedCount, bool acceptsUnsortedData)
	{
		this.UpdateFlagsForChangedValues(yValues, indexWhereUpdated, updatedCount);
	}

	private void UpdateFlagsForChangedValues(ISciList<double> yValues, int startIndex, int count)
	{
		// When both flags are set, the changed values may have removed the only NaN or boundary
		// value, so the whole list is rescanned.
		if (this.DataContainsNaN && this.DataContainsBoundaryValues)
		{
			RangeFlags allFlags = ValueScanner.ScanFlags<double>(yValues.ItemsArray, 0, yValues.Count);
			this.DataContainsNaN = allFlags.ContainsNaN;
			this.DataContainsBoundaryValues = allFlags.ContainsBoundaryValues;
			return;
		}
		if (!this.DataContainsNaN && !this.DataContainsBoundaryValues)
		{
			RangeFlags rangeFlags = ValueScanner.ScanFlags<double>(yValues.ItemsArray, startIndex, count);
			this.DataContainsNaN = rangeFlags.ContainsNaN;
			this.DataContainsBoundaryValues = rangeFlags.ContainsBoundaryValues;
			return;
		}
		// A set flag is rechecked over the whole list, since the update may have removed its
		// cause; an unset flag only needs the changed range.
		if (this.DataContainsNaN)
		{
			this.DataContainsNaN = yValues.ContainsNaN(0, yValues.Count);
		}
		else
		{
			this.DataContainsNaN = yValues.ContainsNaN(startIndex, count);
		}
		if (this.DataContainsBoundaryValues)
		{
			this.DataContainsBoundaryValues = yValues.ContainsBoundaryValues(0, yValues.Count);
			return;
		}
		this.DataContainsBoundaryValues = yValues.ContainsBoundaryValues(startIndex, count);
	}

	public override void OnRemove(ISciList<int> xValues, ISciList<double> yValues, bool acceptsUnsortedData)
	{
		this.AnalyzeAfterRemove(xValues, yValues);
		if (!acceptsUnsortedData && !this.KnownSortedAscending)
		{
			throw new InvalidOperationException(StringResources.GetString(68848));
		}
	}

	private void AnalyzeAfterRemove(ISciList<int> xValues, ISciList<double> yValues)
	{
		double spacing = default(double);
		double tolerance = this._xSpacing * SpacingTolerance;
		// After a removal the spacing and evenness are recomputed over the whole X list rather
		// than updated piecewise.
		this.DataIsEvenlySpaced = xValues.IsEvenlySpaced(0, xValues.Count, tolerance, out spacing);
		this._xSpacing = this.DataIsEvenlySpaced ? spacing : this._xSpacing;
		RecomputeSortedAscending(xValues);
		this.MinXSpacing = spacing;
		// Removal can only clear flags, so only flags already set are rechecked, over the
		// remaining values.
		if (this.DataContainsNaN && this.DataContainsBoundaryValues)
		{
			RangeFlags flags = ValueScanner.ScanFlags<double>(yValues.ItemsArray, 0, yValues.Count);
			this.DataContainsNaN = flags.ContainsNaN;
			this.DataContainsBoundaryValues = flags.ContainsBoundaryValues;
			return;
		}
		if (this.DataContainsNaN)
		{
			this.DataContainsNaN = yValues.ContainsNaN(0, yValues.Count);
			return;
		}
		if (this.DataContainsBoundaryValues)
		{
			this.DataContainsBoundaryValues = yValues.ContainsBoundaryValues(0, yValues.Count);
		}
	}

	/// <summary>
	/// Resets spacing to its starting values; MinXSpacing starts at double.MaxValue so the first
	/// real spacing always replaces it.
	/// </summary>
	public override void Clear()
	{
		base.Clear();
		this._xSpacing = 1.0;
		this.MinXSpacing = double.MaxValue;
	}

	private static double ToDouble(int value)
	{
		return value;
	}
}
