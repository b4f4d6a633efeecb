/*
 * Tracks, for a series with byte X and ushort Y values, whether X is sorted ascending and evenly
 * spaced, the smallest X gap, and whether Y holds NaN or boundary values. Each append, insert,
 * update or remove refreshes these flags, mostly by checking only the changed range and its joins
 * with neighbouring points rather than rescanning the list. The field _spacing carries the
 * established X gap between calls and is used to check later blocks. OnAppend, OnInsert and
 * OnRemove throw after updating the flags when the data is unsorted and the caller does not accept
 * unsorted data.
 */
using SciChart.Charting.Model.DataSeries;
using SciChart.Core.Framework;
using SciChart.Data.Model;
using System;

internal sealed class ByteUshortDistributionCalculator : BaseDataDistributionCalculator<byte, ushort>
{
  /// <summary>
  /// Relative tolerance scaled by the current spacing: with _spacing 1.0 the allowed gap difference
  /// is 0.000125, and with _spacing 2.0 it is 0.00025.
  /// </summary>
  private const double SpacingTolerance = 0.000125;
  /// <summary>
  /// When true, appends use the same Y flag logic as updates, which can rescan the whole list; when
  /// false, they only set flags that are still false.
  /// </summary>
  private bool _useUpdateFlagLogic;
  private double _spacing = 1.0;

  /// <summary>
  /// Starts with both flags true so that later changes can only clear them, and with MinXSpacing at
  /// double.MaxValue so the first real gap replaces it.
  /// </summary>
  public ByteUshortDistributionCalculator(bool useUpdateFlagLogic)
  {
    this.IsDataSortedAscending = true;
    this.IsDataEvenlySpaced = true;
    this.MinXSpacing = double.MaxValue;
    this._useUpdateFlagLogic = useUpdateFlagLogic;
  }

  public bool IsDataSortedAscending
  {
    get
    {
      return this.DataIsSortedAscending;
    }
    set
    {
      this.DataIsSortedAscending = value;
    }
  }

  public bool IsDataEvenlySpaced
  {
    get
    {
      return this.DataIsEvenlySpaced;
    }
    set
    {
      this.DataIsEvenlySpaced = value;
    }
  }

  internal double Spacing
  {
    get
    {
      return this._spacing;
    }
  }

  public override void OnAppend(ISciList<byte> xValues, ISciList<ushort> yValues, int appendedCount, bool acceptsUnsortedData)
  {
    this.UpdateOnAppend(xValues, yValues, appendedCount);
    // The flags are updated before the check, so they already describe the unsorted data when the
    // exception is thrown.
    if (!acceptsUnsortedData && !this.DataIsSortedAscending)
      throw new InvalidOperationException(StringResources.GetString(225098));
  }

  private void UpdateOnAppend(ISciList<byte> xValues, ISciList<ushort> yValues, int appendedCount)
  {
    int count = xValues.Count;
    // Example: three existing points plus two appended gives count 5 and startIndex 3, the first
    // new index.
    int startIndex = count - appendedCount;
    if (this.IsDataSortedAscending)
    {
      // A single appended point is sorted on its own; the join test compares the first new X with
      // the last old one.
      bool appendedSorted = appendedCount == 1 || xValues.IsSortedAscending(startIndex, appendedCount);
      bool joinSorted = count <= 1 || startIndex <= 0 || xValues[startIndex] >= xValues[startIndex - 1];
      this.IsDataSortedAscending = appendedSorted & joinSorted;
    }
    double spacing = 1.0;
    double tolerance = this._spacing * SpacingTolerance;
    // A single point is even by itself and leaves spacing at 1.0, which is why MinXSpacing only
    // takes the block spacing when more than one point was added.
    bool evenlySpaced = appendedCount == 1 || xValues.IsEvenlySpaced(startIndex, appendedCount, tolerance, out spacing);
    if (appendedCount > 1)
      this.MinXSpacing = spacing < this.MinXSpacing ? spacing : this.MinXSpacing;
    if (!evenlySpaced)
      this.IsDataEvenlySpaced = false;
    // A single earlier point gives no spacing yet, so an even block sets it.
    if (startIndex == 1 && appendedCount >= 2 && evenlySpaced)
      this._spacing = spacing;

    // Checks the block's own gap against the established one. Example: _spacing 2 and block
    // spacing 3 differ by 1, above the 0.00025 tolerance, so evenness is lost.
    if (count > appendedCount && appendedCount >= 2 && Math.Abs(this._spacing - spacing) > tolerance)
      this.IsDataEvenlySpaced = false;
    if (startIndex > 0)
    {
      double previous = ByteUshortDistributionCalculator.ToDouble(xValues[startIndex - 1]);
      double joinSpacing = ByteUshortDistributionCalculator.ToDouble(xValues[startIndex]) - previous;
      // With only two points there is no earlier gap to compare against, so only a zero gap from
      // duplicate X values breaks evenness.
      if (xValues.Count <= 2)
      {
        if (joinSpacing == 0.0)
          this.IsDataEvenlySpaced = false;
      }
      else if (Math.Abs(joinSpacing - this._spacing) > tolerance)
      {
        this.IsDataEvenlySpaced = false;
      }
      // While the data stays even, the join gap becomes the established spacing that the next
      // change is compared against.
      this._spacing = this.IsDataEvenlySpaced ? joinSpacing : this._spacing;
      // Zero gaps are skipped so that duplicate X values never drive MinXSpacing to zero.
      this.MinXSpacing = joinSpacing < this.MinXSpacing && joinSpacing != 0.0 ? joinSpacing : this.MinXSpacing;
    }
    // On a first append, the block's own spacing becomes the baseline if it is even.
    if (startIndex == 0)
      this._spacing = this.IsDataEvenlySpaced ? spacing : this._spacing;
    this.UpdateFlagsOnAdd(yValues, startIndex, appendedCount);
  }

  public override void OnInsert(ISciList<byte> xValues, ISciList<ushort> yValues, int indexWhereInserted, int insertedCount, bool acceptsUnsortedData)
  {
    this.UpdateOnInsert(xValues, yValues, indexWhereInserted, insertedCount);
    if (!acceptsUnsortedData && !this.IsDataSortedAscending)
      throw new InvalidOperationException(StringResources.GetString(224572));
  }

  private void UpdateOnInsert(ISciList<byte> xValues, ISciList<ushort> yValues, int insertIndex, int insertedCount)
  {
    int lastIndex = insertIndex + insertedCount - 1;
    if (this.IsDataSortedAscending)
    {
      bool insertedSorted = insertedCount == 1 || xValues.IsSortedAscending(insertIndex, insertedCount);
      // Order holds only if the inserted block is sorted and fits both the point before it and the
      // point after it; each side is skipped at a list edge.
      this.IsDataSortedAscending = insertedSorted
        && (insertIndex == 0 || xValues[insertIndex] >= xValues[insertIndex - 1])
        && (lastIndex >= xValues.Count - 1 || xValues[lastIndex] <= xValues[lastIndex + 1]);
    }
    double spacing = 1.0;
    double tolerance = this._spacing * SpacingTolerance;
    bool evenlySpaced = insertedCount == 1 || xValues.IsEvenlySpaced(insertIndex, insertedCount, tolerance, out spacing);
    if (insertedCount > 1)
      this.MinXSpacing = spacing < this.MinXSpacing ? spacing : this.MinXSpacing;
    if (!evenlySpaced)
      this.IsDataEvenlySpaced = false;
    if (xValues.Count > insertedCount && insertedCount >= 2 && Math.Abs(this._spacing - spacing) > tolerance)
      this.IsDataEvenlySpaced = false;
    if (insertIndex > 0)
    {
      double previous = ByteUshortDistributionCalculator.ToDouble(xValues[insertIndex - 1]);
      double startSpacing = ByteUshortDistributionCalculator.ToDouble(xValues[insertIndex]) - previous;
      if (xValues.Count <= 2)
      {
        if (startSpacing == 0.0)
          this.IsDataEvenlySpaced = false;
      }
      else if (Math.Abs(startSpacing - this._spacing) > tolerance)
      {
        this.IsDataEvenlySpaced = false;
      }
      this._spacing = this.IsDataEvenlySpaced ? startSpacing : this._spacing;
      this.MinXSpacing = startSpacing < this.MinXSpacing && startSpacing != 0.0 ? startSpacing : this.MinXSpacing;
    }
    // Repeats the join check at the end of the block, against the first point after it.
    if (lastIndex < xValues.Count - 1)
    {
      double last = ByteUshortDistributionCalculator.ToDouble(xValues[lastIndex]);
      double endSpacing = ByteUshortDistributionCalculator.ToDouble(xValues[lastIndex + 1]) - last;
      if (xValues.Count <= 2)
      {
        if (endSpacing == 0.0)
          this.IsDataEvenlySpaced = false;
      }
      else if (Math.Abs(endSpacing - this._spacing) > tolerance)
      {
        this.IsDataEvenlySpaced = false;
      }
      this._spacing = this.IsDataEvenlySpaced ? endSpacing : this._spacing;
      this.MinXSpacing = endSpacing < this.MinXSpacing && endSpacing != 0.0 ? endSpacing : this.MinXSpacing;
    }
    // When the insert makes up the whole list, its own spacing becomes the baseline.
    if (insertIndex == 0 && lastIndex >= xValues.Count - 1)
      this._spacing = this.IsDataEvenlySpaced ? spacing : this._spacing;
    this.UpdateFlagsOnAdd(yValues, insertIndex, insertedCount);
  }

  private void UpdateFlagsOnAdd(ISciList<ushort> yValues, int startIndex, int count)
  {
    if (this._useUpdateFlagLogic)
    {
      this.UpdateFlags(yValues, startIndex, count);
      return;
    }
    // Additions cannot clear a flag, so when neither is set yet, one scan of the new range sets
    // both.
    if (!this.DataContainsNaN && !this.DataContainsBoundaryValues)
    {
      RangeFlags flags = ValueScanner.ScanFlags<ushort>(yValues.ItemsArray, startIndex, count);
      this.DataContainsNaN = flags.ContainsNaN;
      this.DataContainsBoundaryValues = flags.ContainsBoundaryValues;
      return;
    }
    // A flag that is already true stays true after an addition; only a flag that is still false
    // needs the new range checked.
    if (!this.DataContainsNaN)
      this.DataContainsNaN = yValues.ContainsNaN(startIndex, count);
    if (!this.DataContainsBoundaryValues)
      this.DataContainsBoundaryValues = yValues.ContainsBoundaryValues(startIndex, count);
  }

  public override void OnUpdate(ISciList<ushort> yValues, int indexWhereUpdated, int updatedCount, bool acceptsUnsortedData)
  {
    // Only Y values change here, so order and spacing are left alone and acceptsUnsortedData is
    // not used.
    this.UpdateFlags(yValues, indexWhereUpdated, updatedCount);
  }

  private void UpdateFlags(ISciList<ushort> yValues, int startIndex, int count)
  {
    // An update may have overwritten the only NaN or boundary value, so flags that are already
    // true need a rescan of the whole list.
    if (this.DataContainsNaN && this.DataContainsBoundaryValues)
    {
      RangeFlags allFlags = ValueScanner.ScanFlags<ushort>(yValues.ItemsArray, 0, yValues.Count);
      this.DataContainsNaN = allFlags.ContainsNaN;
      this.DataContainsBoundaryValues = allFlags.ContainsBoundaryValues;
      return;
    }
    if (!this.DataContainsNaN && !this.DataContainsBoundaryValues)
    {
      RangeFlags flags = ValueScanner.ScanFlags<ushort>(yValues.ItemsArray, startIndex, count);
      this.DataContainsNaN = flags.ContainsNaN;
      this.DataContainsBoundaryValues = flags.ContainsBoundaryValues;
      return;
    }
    // With the flags mixed, a true flag is rechecked over the whole list and a false one only over
    // the updated range.
    if (this.DataContainsNaN)
      this.DataContainsNaN = yValues.ContainsNaN(0, yValues.Count);
    else
      this.DataContainsNaN = yValues.ContainsNaN(startIndex, count);
    if (this.DataContainsBoundaryValues)
      this.DataContainsBoundaryValues = yValues.ContainsBoundaryValues(0, yValues.Count);
    else
      this.DataContainsBoundaryValues = yValues.ContainsBoundaryValues(startIndex, count);
  }

  public override void OnRemove(ISciList<byte> xValues, ISciList<ushort> yValues, bool acceptsUnsortedData)
  {
    this.UpdateOnRemove(xValues, yValues);
    if (!acceptsUnsortedData && !this.IsDataSortedAscending)
      throw new InvalidOperationException(StringResources.GetString(226086));
  }

  private void UpdateOnRemove(ISciList<byte> xValues, ISciList<ushort> yValues)
  {
    double spacing = 0.0;
    double tolerance = this._spacing * SpacingTolerance;
    // Removal can make the gaps even or uneven anywhere, so spacing is rescanned over the whole
    // list.
    this.DataIsEvenlySpaced = xValues.IsEvenlySpaced(0, xValues.Count, tolerance, out spacing);
    this._spacing = this.DataIsEvenlySpaced ? spacing : this._spacing;
    RecomputeSortedAscending(xValues);
    this.MinXSpacing = spacing;
    // Removal can only clear Y flags, so just the flags that are already true are rechecked over
    // the whole list.
    if (this.DataContainsNaN && this.DataContainsBoundaryValues)
    {
      RangeFlags flags = ValueScanner.ScanFlags<ushort>(yValues.ItemsArray, 0, yValues.Count);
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
      this.DataContainsBoundaryValues = yValues.ContainsBoundaryValues(0, yValues.Count);
  }

  public override void Clear()
  {
    base.Clear();
    // Resets spacing and MinXSpacing to the values the constructor starts from.
    this._spacing = 1.0;
    this.MinXSpacing = double.MaxValue;
  }

  /// <summary>
  /// Widens a byte to double without loss, so gap arithmetic cannot wrap around the way byte
  /// subtraction would.
  /// </summary>
  private static double ToDouble(byte value)
  {
    return value;
  }
}
