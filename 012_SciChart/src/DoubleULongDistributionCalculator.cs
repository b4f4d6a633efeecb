using System;
using System.Collections.Generic;
using SciChart.Charting.Model.DataSeries;
using SciChart.Data.Model;

internal sealed class DoubleULongDistributionCalculator : BaseDataDistributionCalculator<double, ulong>
{
  /// <summary>
  /// Relative tolerance, applied as a fraction of the current reference spacing.
  /// </summary>
  private const double SpacingTolerance = 0.000125;
  private bool _useUpdateScan;
  private double _currentSpacing = 1.0;

  public DoubleULongDistributionCalculator(bool useUpdateScan)
  {
    this.CachedSortedAscending = true;
    this.CachedEvenlySpaced = true;
    this.MinXSpacing = double.MaxValue;
    this._useUpdateScan = useUpdateScan;
  }

  public bool CachedSortedAscending
  {
    get => this.DataIsSortedAscending;
    set => this.DataIsSortedAscending = value;
  }

  public bool CachedEvenlySpaced
  {
    get => this.DataIsEvenlySpaced;
    set => this.DataIsEvenlySpaced = value;
  }

  internal double CurrentSpacing => this._currentSpacing;

  public override void OnAppend(
    ISciList<double> xValues,
    ISciList<ulong> yValues,
    int appendedCount,
    bool acceptsUnsortedData)
  {
    this.ProcessAppend(xValues, yValues, appendedCount);
    if (!acceptsUnsortedData && !this.DataIsSortedAscending)
      throw new InvalidOperationException(StringResources.GetString(93062));
  }

  private void ProcessAppend(ISciList<double> xValues, ISciList<ulong> yValues, int appendedCount)
  {
    IList<double> xs = xValues;
    int count = xValues.Count;
    int startIndex = count - appendedCount;
    if (this.CachedSortedAscending)
    {
      // A single appended point is sorted by itself; only its join with the previous last point
      // needs checking.
      bool appendedSorted = appendedCount == 1 || xValues.IsSortedAscending(startIndex, appendedCount);
      bool joinSorted = count <= 1 || startIndex <= 0 || xs[startIndex] >= xs[startIndex - 1];
      this.CachedSortedAscending = appendedSorted & joinSorted;
    }
    double spacing = 1.0;
    // Tolerance scales with the current spacing, so a spacing of 10 allows a deviation of 0.00125
    // and a spacing of 0.001 allows only 0.000000125.
    double tolerance = this._currentSpacing * SpacingTolerance;
    bool evenlySpaced = appendedCount == 1 || xValues.IsEvenlySpaced(startIndex, appendedCount, tolerance, out spacing);
    if (appendedCount > 1)
      this.MinXSpacing = spacing < this.MinXSpacing ? spacing : this.MinXSpacing;
    if (!evenlySpaced)
      this.CachedEvenlySpaced = false;
    // A single earlier point gives no spacing yet, so an even block sets it.
    if (startIndex == 1 && appendedCount >= 2 && evenlySpaced)
      this._currentSpacing = spacing;

    // When earlier points exist, a multi-point append must also match the spacing already
    // recorded, or the whole series stops being evenly spaced even if the new block is uniform on
    // its own.
    if (count > appendedCount && appendedCount >= 2 && Math.Abs(this._currentSpacing - spacing) > tolerance)
      this.CachedEvenlySpaced = false;
    if (startIndex > 0)
    {
      double gap = ToDouble(xs[startIndex]) - ToDouble(xs[startIndex - 1]);
      // With only two points there is no earlier spacing to compare against, so the single gap is
      // accepted unless it is zero.
      if (xValues.Count > 2)
      {
        if (Math.Abs(gap - this._currentSpacing) > tolerance)
          this.CachedEvenlySpaced = false;
      }
      else if (gap == 0.0)
        this.CachedEvenlySpaced = false;
      // The join gap becomes the reference spacing only while the series is still evenly spaced;
      // otherwise the last good spacing is kept.
      this._currentSpacing = this.CachedEvenlySpaced ? gap : this._currentSpacing;
      // Zero gaps from duplicate X values are ignored so MinXSpacing never collapses to zero.
      this.MinXSpacing = gap < this.MinXSpacing && gap != 0.0 ? gap : this.MinXSpacing;
    }
    // When the whole series was just appended, the block's own spacing becomes the reference,
    // because there is no join gap to take it from.
    if (startIndex == 0)
      this._currentSpacing = this.CachedEvenlySpaced ? spacing : this._currentSpacing;
    this.UpdateYValueFlags(yValues, startIndex, appendedCount);
  }

  public override void OnInsert(
    ISciList<double> xValues,
    ISciList<ulong> yValues,
    int indexWhereInserted,
    int insertedCount,
    bool acceptsUnsortedData)
  {
    this.ProcessInsert(xValues, yValues, indexWhereInserted, insertedCount);
    if (!acceptsUnsortedData && !this.CachedSortedAscending)
      throw new InvalidOperationException(StringResources.GetString(92264));
  }

  private void ProcessInsert(ISciList<double> xValues, ISciList<ulong> yValues, int index, int insertedCount)
  {
    IList<double> xs = xValues;
    int lastIndex = index + insertedCount - 1;
    if (this.CachedSortedAscending)
    {
      bool insertedSorted = insertedCount == 1 || xValues.IsSortedAscending(index, insertedCount);
      bool sorted = false;
      // An inserted block keeps the series sorted only if it is sorted internally and fits between
      // both neighbours; either end is skipped at the series boundary.
      if (insertedSorted && (index == 0 || xs[index] >= xs[index - 1]))
        sorted = lastIndex < xValues.Count - 1 ? xs[lastIndex] <= xs[lastIndex + 1] : true;
      this.CachedSortedAscending = sorted;
    }
    double spacing = 1.0;
    double tolerance = this._currentSpacing * SpacingTolerance;
    bool evenlySpaced = insertedCount == 1 || xValues.IsEvenlySpaced(index, insertedCount, tolerance, out spacing);
    if (insertedCount > 1)
      this.MinXSpacing = spacing < this.MinXSpacing ? spacing : this.MinXSpacing;
    if (!evenlySpaced)
      this.CachedEvenlySpaced = false;
    if (xValues.Count > insertedCount && insertedCount >= 2 && Math.Abs(this._currentSpacing - spacing) > tolerance)
      this.CachedEvenlySpaced = false;
    if (index > 0)
    {
      double gapBefore = ToDouble(xs[index]) - ToDouble(xs[index - 1]);
      if (xValues.Count > 2)
      {
        if (Math.Abs(gapBefore - this._currentSpacing) > tolerance)
          this.CachedEvenlySpaced = false;
      }
      else if (gapBefore == 0.0)
        this.CachedEvenlySpaced = false;
      this._currentSpacing = this.CachedEvenlySpaced ? gapBefore : this._currentSpacing;
      this.MinXSpacing = gapBefore < this.MinXSpacing && gapBefore != 0.0 ? gapBefore : this.MinXSpacing;
    }
    // Insertion creates a second join after the block, which must also match the reference
    // spacing.
    if (lastIndex < xValues.Count - 1)
    {
      double gapAfter = ToDouble(xs[lastIndex + 1]) - ToDouble(xs[lastIndex]);
      if (xValues.Count > 2)
      {
        if (Math.Abs(gapAfter - this._currentSpacing) > tolerance)
          this.CachedEvenlySpaced = false;
      }
      else if (gapAfter == 0.0)
        this.CachedEvenlySpaced = false;
      this._currentSpacing = this.CachedEvenlySpaced ? gapAfter : this._currentSpacing;
      this.MinXSpacing = gapAfter < this.MinXSpacing && gapAfter != 0.0 ? gapAfter : this.MinXSpacing;
    }
    // Only when the insert spans the whole series does the block's own spacing replace the
    // reference.
    if (index == 0 && lastIndex >= xValues.Count - 1)
      this._currentSpacing = this.CachedEvenlySpaced ? spacing : this._currentSpacing;
    this.UpdateYValueFlags(yValues, index, insertedCount);
  }

  private void UpdateYValueFlags(ISciList<ulong> yValues, int index, int count)
  {
    if (this._useUpdateScan)
    {
      this.RescanYValueFlags(yValues, index, count);
      return;
    }
    // While neither flag is set, one combined scan of just the new range is enough, since flags
    // are only ever raised by added values.
    if (!this.DataContainsNaN && !this.DataContainsBoundaryValues)
    {
      RangeFlags flags = ValueScanner.ScanFlags<ulong>(yValues.ItemsArray, index, count);
      this.DataContainsNaN = flags.ContainsNaN;
      this.DataContainsBoundaryValues = flags.ContainsBoundaryValues;
      return;
    }
    // Once a flag is set, adding values cannot clear it, so only the unset flag is checked on the
    // new range.
    if (!this.DataContainsNaN)
      this.DataContainsNaN = yValues.ContainsNaN(index, count);
    if (!this.DataContainsBoundaryValues)
      this.DataContainsBoundaryValues = yValues.ContainsBoundaryValues(index, count);
  }

  public override void OnUpdate(
    ISciList<ulong> yValues,
    int indexWhereUpdated,
    int updatedCount,
    bool acceptsUnsortedData)
  {
    this.RescanYValueFlags(yValues, indexWhereUpdated, updatedCount);
  }

  /// <summary>
  /// An update can overwrite the values that raised a flag, so a set flag is rechecked over the
  /// whole series, while an unset one only needs the updated range.
  /// </summary>
  private void RescanYValueFlags(ISciList<ulong> yValues, int index, int count)
  {
    int totalCount = yValues.Count;
    // With both flags set, both need a full rescan, so one combined pass over all values is used.
    if (this.DataContainsNaN && this.DataContainsBoundaryValues)
    {
      RangeFlags allFlags = ValueScanner.ScanFlags<ulong>(yValues.ItemsArray, 0, totalCount);
      this.DataContainsNaN = allFlags.ContainsNaN;
      this.DataContainsBoundaryValues = allFlags.ContainsBoundaryValues;
      return;
    }
    if (!this.DataContainsNaN && !this.DataContainsBoundaryValues)
    {
      RangeFlags rangeFlags = ValueScanner.ScanFlags<ulong>(yValues.ItemsArray, index, count);
      this.DataContainsNaN = rangeFlags.ContainsNaN;
      this.DataContainsBoundaryValues = rangeFlags.ContainsBoundaryValues;
      return;
    }
    if (this.DataContainsNaN)
      this.DataContainsNaN = yValues.ContainsNaN(0, totalCount);
    else
      this.DataContainsNaN = yValues.ContainsNaN(index, count);
    if (this.DataContainsBoundaryValues)
    {
      this.DataContainsBoundaryValues = yValues.ContainsBoundaryValues(0, totalCount);
      return;
    }
    this.DataContainsBoundaryValues = yValues.ContainsBoundaryValues(index, count);
  }

  public override void OnRemove(
    ISciList<double> xValues,
    ISciList<ulong> yValues,
    bool acceptsUnsortedData)
  {
    this.ProcessRemove(xValues, yValues);
    if (!acceptsUnsortedData && !this.CachedSortedAscending)
      throw new InvalidOperationException(StringResources.GetString(93778));
  }

  /// <summary>
  /// Removal can shrink any gap, so spacing is rebuilt from a full scan, and MinXSpacing takes the
  /// spacing that scan reports rather than a running minimum.
  /// </summary>
  private void ProcessRemove(ISciList<double> xValues, ISciList<ulong> yValues)
  {
    // Sort order is rechecked here, since removing points can leave an unsorted series sorted.
    double spacing = 0.0;
    double tolerance = this._currentSpacing * SpacingTolerance;
    this.DataIsEvenlySpaced = xValues.IsEvenlySpaced(0, xValues.Count, tolerance, out spacing);
    this._currentSpacing = this.DataIsEvenlySpaced ? spacing : this._currentSpacing;
    RecomputeSortedAscending(xValues);
    this.MinXSpacing = spacing;
    int yCount = yValues.Count;
    if (this.DataContainsNaN && this.DataContainsBoundaryValues)
    {
      RangeFlags flags = ValueScanner.ScanFlags<ulong>(yValues.ItemsArray, 0, yCount);
      this.DataContainsNaN = flags.ContainsNaN;
      this.DataContainsBoundaryValues = flags.ContainsBoundaryValues;
      return;
    }
    // Flags that are unset stay unset after removal, so only set flags need a full rescan.
    if (this.DataContainsNaN)
    {
      this.DataContainsNaN = yValues.ContainsNaN(0, yCount);
      return;
    }
    if (this.DataContainsBoundaryValues)
      this.DataContainsBoundaryValues = yValues.ContainsBoundaryValues(0, yCount);
  }

  /// <summary>
  /// The reference spacing goes back to 1 and MinXSpacing to its maximum so the next append starts
  /// fresh.
  /// </summary>
  public override void Clear()
  {
    base.Clear();
    this._currentSpacing = 1.0;
    this.MinXSpacing = double.MaxValue;
  }

  private static double ToDouble(double value) => value;
}
