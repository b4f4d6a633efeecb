/*
 * Tracks whether a series' decimal X values stay sorted ascending and evenly spaced, what its
 * smallest X gap is, and whether its short Y values contain NaN or boundary values. These flags
 * are updated step by step as points are appended, inserted, updated or removed. Append and insert
 * examine only the changed block and its neighbours, comparing each gap with the remembered
 * spacing _xSpacing within a tolerance of _xSpacing times 125E-06. Remove rescans all X values
 * instead. Each On* method runs its helper first, then throws if the data is now unsorted and the
 * caller does not accept unsorted data.
 */
using SciChart.Charting.Model.DataSeries;
using SciChart.Data.Model;
using System;

internal sealed class DecimalShortDistributionCalculator : BaseDataDistributionCalculator<decimal, short>
{
  /// <summary>
  /// Multiplied by _xSpacing to get the allowed gap difference; for a spacing of 10 that is 10 *
  /// 125E-06 = 0.00125.
  /// </summary>
  private const double c_dInvertedMaxPrecisionErrorRatio = 125E-06;
  /// <summary>
  /// When true, Y flags after an append or insert go through updatingYValuesHelper rather than the
  /// append-range path below it.
  /// </summary>
  private bool m_bIsIntegerTypeX;
  /// <summary>
  /// Holds the last known even X spacing; it starts at 1.0 and returns to 1.0 on Clear.
  /// </summary>
  private double _xSpacing = 1.0;
  /// <summary>
  /// Starts by assuming sorted and evenly spaced data, with MinXSpacing at double.MaxValue so any
  /// real nonzero gap replaces it.
  /// </summary>
  public DecimalShortDistributionCalculator(bool isIntegerTypeX)
  {
    this.SortedAscending = true;
    this.EvenlySpaced = true;
    this.MinXSpacing = double.MaxValue;
    this.m_bIsIntegerTypeX = isIntegerTypeX;
  }
  public bool SortedAscending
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
  public bool EvenlySpaced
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
  internal double CurrentSpacing
  {
    get
    {
      return this._xSpacing;
    }
  }
  /// <summary>
  /// The helper runs before the check, so the flags are already updated when the exception is
  /// thrown.
  /// </summary>
  public override void OnAppend(ISciList<decimal> xValues, ISciList<short> yValues, int appendedCount, bool acceptsUnsortedData)
  {
    this.appendingXValuesHelper(xValues, yValues, appendedCount);
    if (!acceptsUnsortedData && !this.SortedAscending)
      throw new InvalidOperationException(StringResources.GetString(44306));
  }
  private void appendingXValuesHelper(ISciList<decimal> xValues, ISciList<short> yValues, int appendedCount)
  {
    var xCount = xValues.Count;
    // Example: 10 values after appending 3 gives a start index of 7.
    var xIndexAppendedFrom = xCount - appendedCount;
    if (this.SortedAscending)
    {
      // Sortedness is only rechecked while it still holds; once false it stays false until a
      // remove or Clear.
      var appendedAreSorted = appendedCount == 1 || xValues.IsSortedAscending(xIndexAppendedFrom, appendedCount);
      // Compares the first appended value with the last old one; with no earlier point this
      // condition holds.
      var appendedFollowPrevious = xCount <= 1 || xIndexAppendedFrom <= 0 || xValues[xIndexAppendedFrom] >= xValues[xIndexAppendedFrom - 1];
      this.SortedAscending = appendedAreSorted & appendedFollowPrevious;
    }
    // Stays 1.0 when only one point is appended, because IsEvenlySpaced is then not called; the
    // later uses are guarded by appendedCount or reached only on a first single append.
    var minXSpacingAppended = 1.0;
    var maxPrecisionError = this._xSpacing * c_dInvertedMaxPrecisionErrorRatio;
    var areValuesAppendedEvenlySpaced = appendedCount == 1 || xValues.IsEvenlySpaced(xIndexAppendedFrom, appendedCount, maxPrecisionError, out minXSpacingAppended);
    if (appendedCount > 1)
      this.MinXSpacing = minXSpacingAppended < this.MinXSpacing ? minXSpacingAppended : this.MinXSpacing;
    if (!areValuesAppendedEvenlySpaced)
      this.EvenlySpaced = false;
    // A single earlier point gives no spacing yet, so an even block sets it.
    if (xIndexAppendedFrom == 1 && appendedCount >= 2 && areValuesAppendedEvenlySpaced)
      this._xSpacing = minXSpacingAppended;

    // Example: remembered spacing 2, block spacing 2.5, tolerance 0.00025; the difference 0.5
    // exceeds it, so evenness is lost.
    if (xCount > appendedCount && appendedCount >= 2 && Math.Abs(this._xSpacing - minXSpacingAppended) > maxPrecisionError)
      this.EvenlySpaced = false;
    if (xIndexAppendedFrom > 0)
    {
      var xPreviousToFirst = ToDouble(xValues[xIndexAppendedFrom - 1]);
      var spacingDiffWithPreviousToFirstAppended = ToDouble(xValues[xIndexAppendedFrom]) - xPreviousToFirst;
      // With two points there is no earlier spacing to compare against, so only a zero gap clears
      // evenness.
      if (xValues.Count <= 2)
      {
        if (spacingDiffWithPreviousToFirstAppended == 0.0)
          this.EvenlySpaced = false;
      }
      else if (Math.Abs(spacingDiffWithPreviousToFirstAppended - this._xSpacing) > maxPrecisionError)
        this.EvenlySpaced = false;
      // While still even, the gap into the block becomes the remembered spacing; MinXSpacing skips
      // zero gaps so duplicate X values never make it 0.
      this._xSpacing = this.EvenlySpaced ? spacingDiffWithPreviousToFirstAppended : this._xSpacing;
      this.MinXSpacing = spacingDiffWithPreviousToFirstAppended < this.MinXSpacing && spacingDiffWithPreviousToFirstAppended != 0.0 ? spacingDiffWithPreviousToFirstAppended : this.MinXSpacing;
    }
    // Appending into an empty series takes the spacing from the block itself, or 1.0 for a single
    // point.
    if (xIndexAppendedFrom == 0)
      this._xSpacing = this.EvenlySpaced ? minXSpacingAppended : this._xSpacing;
    this.calculateDataContainsNaNAndBoundariesFromYValues(yValues, xIndexAppendedFrom, appendedCount);
  }
  private void calculateDataContainsNaNAndBoundariesFromYValues(ISciList<short> yValues, int yStartIndex, int updatedCount)
  {
    // Integer-typed X routes through the update logic, which rescans the whole Y list when both
    // flags are already set.
    if (this.m_bIsIntegerTypeX)
    {
      this.updatingYValuesHelper(yValues, yStartIndex, updatedCount);
      return;
    }
    // With neither flag set, one combined scan of the new range sets both.
    if (!this.DataContainsNaN && !this.DataContainsBoundaryValues)
    {
      var accumulator = ValueScanner.ScanFlags<short>(yValues.ItemsArray, yStartIndex, updatedCount);
      this.DataContainsNaN = accumulator.ContainsNaN;
      this.DataContainsBoundaryValues = accumulator.ContainsBoundaryValues;
      return;
    }
    // Otherwise only a flag that is still false is checked over the new range; new values cannot
    // make a true flag false.
    if (!this.DataContainsNaN)
      this.DataContainsNaN = yValues.ContainsNaN(yStartIndex, updatedCount);
    if (!this.DataContainsBoundaryValues)
      this.DataContainsBoundaryValues = yValues.ContainsBoundaryValues(yStartIndex, updatedCount);
  }
  public override void OnUpdate(ISciList<short> yValues, int indexWhereUpdated, int updatedCount, bool acceptsUnsortedData)
  {
    this.updatingYValuesHelper(yValues, indexWhereUpdated, updatedCount);
  }
  private void updatingYValuesHelper(ISciList<short> yValues, int yIndexFrom, int updatedCount)
  {
    // An update may overwrite the values that set both flags, so both are recomputed from the
    // whole Y list.
    if (this.DataContainsNaN && this.DataContainsBoundaryValues)
    {
      var accumulator = ValueScanner.ScanFlags<short>(yValues.ItemsArray, 0, yValues.Count);
      this.DataContainsNaN = accumulator.ContainsNaN;
      this.DataContainsBoundaryValues = accumulator.ContainsBoundaryValues;
      return;
    }
    if (!this.DataContainsNaN && !this.DataContainsBoundaryValues)
    {
      var accumulator = ValueScanner.ScanFlags<short>(yValues.ItemsArray, yIndexFrom, updatedCount);
      this.DataContainsNaN = accumulator.ContainsNaN;
      this.DataContainsBoundaryValues = accumulator.ContainsBoundaryValues;
      return;
    }
    // A true flag is rechecked over the whole list, since it may now be false; a false flag needs
    // only the updated range.
    this.DataContainsNaN = this.DataContainsNaN ? yValues.ContainsNaN(0, yValues.Count) : yValues.ContainsNaN(yIndexFrom, updatedCount);
    this.DataContainsBoundaryValues = this.DataContainsBoundaryValues ? yValues.ContainsBoundaryValues(0, yValues.Count) : yValues.ContainsBoundaryValues(yIndexFrom, updatedCount);
  }
  public override void OnInsert(ISciList<decimal> xValues, ISciList<short> yValues, int indexWhereInserted, int insertedCount, bool acceptsUnsortedData)
  {
    this.insertingXValuesHelper(xValues, yValues, indexWhereInserted, insertedCount);
    if (!acceptsUnsortedData && !this.SortedAscending)
      throw new InvalidOperationException(StringResources.GetString(45828));
  }
  private void insertingXValuesHelper(ISciList<decimal> xValues, ISciList<short> yValues, int xIndexFrom, int insertedCount)
  {
    // Example: inserting 3 values at index 4 gives an end index of 6.
    var insertedEndXIndex = xIndexFrom + insertedCount - 1;
    if (this.SortedAscending)
      this.SortedAscending = (insertedCount == 1 || xValues.IsSortedAscending(xIndexFrom, insertedCount)) && (xIndexFrom == 0 || xValues[xIndexFrom] >= xValues[xIndexFrom - 1]) && (insertedEndXIndex >= xValues.Count - 1 || xValues[insertedEndXIndex] <= xValues[insertedEndXIndex + 1]);
    var minXSpacingInserted = 1.0;
    var maxPrecisionError = this._xSpacing * c_dInvertedMaxPrecisionErrorRatio;
    var areValuesInsertedEvenlySpaced = insertedCount == 1 || xValues.IsEvenlySpaced(xIndexFrom, insertedCount, maxPrecisionError, out minXSpacingInserted);
    if (insertedCount > 1)
      this.MinXSpacing = minXSpacingInserted < this.MinXSpacing ? minXSpacingInserted : this.MinXSpacing;
    if (!areValuesInsertedEvenlySpaced)
      this.EvenlySpaced = false;
    // Compares the block's spacing with the remembered one only when older points exist.
    if (xValues.Count > insertedCount && insertedCount >= 2)
    {
      var absSpacingDiff = Math.Abs(this._xSpacing - minXSpacingInserted);
      if (absSpacingDiff > maxPrecisionError)
        this.EvenlySpaced = false;
    }
    if (xIndexFrom > 0)
    {
      double xBeforeInsertedToFirstInserted = ToDouble(xValues[xIndexFrom - 1]);
      var spacingDiffXBeforeInsertedToFirstInserted = ToDouble(xValues[xIndexFrom]) - xBeforeInsertedToFirstInserted;
      if (xValues.Count <= 2)
      {
        if (spacingDiffXBeforeInsertedToFirstInserted == 0.0)
          this.EvenlySpaced = false;
      }
      else if (Math.Abs(spacingDiffXBeforeInsertedToFirstInserted - this._xSpacing) > maxPrecisionError)
        this.EvenlySpaced = false;
      this._xSpacing = this.EvenlySpaced ? spacingDiffXBeforeInsertedToFirstInserted : this._xSpacing;
      this.MinXSpacing = spacingDiffXBeforeInsertedToFirstInserted < this.MinXSpacing && spacingDiffXBeforeInsertedToFirstInserted != 0.0 ? spacingDiffXBeforeInsertedToFirstInserted : this.MinXSpacing;
    }
    // The gap from the last inserted value to the next old one is checked the same way as the left
    // edge.
    if (insertedEndXIndex < xValues.Count - 1)
    {
      var lastInsertedX = ToDouble(xValues[insertedEndXIndex]);
      var spacingDiffLastInsertedToAfterInserted = ToDouble(xValues[insertedEndXIndex + 1]) - lastInsertedX;
      if (xValues.Count <= 2)
      {
        if (spacingDiffLastInsertedToAfterInserted == 0.0)
          this.EvenlySpaced = false;
      }
      else if (Math.Abs(spacingDiffLastInsertedToAfterInserted - this._xSpacing) > maxPrecisionError)
        this.EvenlySpaced = false;
      this._xSpacing = this.EvenlySpaced ? spacingDiffLastInsertedToAfterInserted : this._xSpacing;
      this.MinXSpacing = spacingDiffLastInsertedToAfterInserted < this.MinXSpacing && spacingDiffLastInsertedToAfterInserted != 0.0 ? spacingDiffLastInsertedToAfterInserted : this.MinXSpacing;
    }
    // When the insertion covers the whole list, the spacing comes from the block alone.
    if (xIndexFrom == 0 && insertedEndXIndex >= xValues.Count - 1)
      this._xSpacing = this.EvenlySpaced ? minXSpacingInserted : this._xSpacing;
    this.calculateDataContainsNaNAndBoundariesFromYValues(yValues, xIndexFrom, insertedCount);
  }
  public override void OnRemove(ISciList<decimal> xValues, ISciList<short> yValues, bool acceptsUnsortedData)
  {
    this.removingValuesHelper(xValues, yValues);
    if (!acceptsUnsortedData && !this.SortedAscending)
      throw new InvalidOperationException(StringResources.GetString(45550));
  }
  private void removingValuesHelper(ISciList<decimal> xValues, ISciList<short> yValues)
  {
    var minSpacing = 0.0;
    // The tolerance uses the spacing from before the removal.
    var maxPrecisionError = this._xSpacing * c_dInvertedMaxPrecisionErrorRatio;
    // Removal can close gaps anywhere, so evenness and MinXSpacing are recomputed over all X
    // values, and so is sortedness.
    this.DataIsEvenlySpaced = xValues.IsEvenlySpaced(0, xValues.Count, maxPrecisionError, out minSpacing);
    this._xSpacing = this.DataIsEvenlySpaced ? minSpacing : this._xSpacing;
    RecomputeSortedAscending(xValues);
    // MinXSpacing takes the full-scan minimum whether or not the data is even.
    this.MinXSpacing = minSpacing;
    // Removal can only clear flags, so a flag that is still false is left as it is, and set flags
    // are rechecked over the whole list.
    if (this.DataContainsNaN && this.DataContainsBoundaryValues)
    {
      var accumulator = ValueScanner.ScanFlags<short>(yValues.ItemsArray, 0, yValues.Count);
      this.DataContainsNaN = accumulator.ContainsNaN;
      this.DataContainsBoundaryValues = accumulator.ContainsBoundaryValues;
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
  /// <summary>
  /// After the base reset, spacing state returns to its constructor values so the next append
  /// starts again.
  /// </summary>
  public override void Clear()
  {
    base.Clear();
    this._xSpacing = 1.0;
    this.MinXSpacing = double.MaxValue;
  }
  /// <summary>
  /// Gaps are computed in double, so the tolerance comparisons use double arithmetic rather than
  /// decimal.
  /// </summary>
  private static double ToDouble(decimal value)
  {
    return (double) value;
  }
}
