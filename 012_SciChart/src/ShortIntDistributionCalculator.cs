using System;
using System.Collections.Generic;

using SciChart.Charting.Model.DataSeries;
using SciChart.Data.Model;

internal sealed class ShortIntDistributionCalculator : BaseDataDistributionCalculator<short, int>
{
    private const double SpacingTolerance = 0.000125;
    private bool useUpdateScan;
    private double spacing = 1.0;

    public ShortIntDistributionCalculator(bool useUpdateScan)
    {
        this.IsDataSortedAscending = true;
        this.IsDataEvenlySpaced = true;
        this.MinXSpacing = double.MaxValue;
        this.useUpdateScan = useUpdateScan;
    }

    public bool IsDataSortedAscending
    {
        get {
            return this.DataIsSortedAscending;
        }
        set {
            this.DataIsSortedAscending = value;
        }
    }

    public bool IsDataEvenlySpaced
    {
        get {
            return this.DataIsEvenlySpaced;
        }
        set {
            this.DataIsEvenlySpaced = value;
        }
    }

    internal double Spacing
    {
        get {
            return this.spacing;
        }
    }

    public override void OnAppend(ISciList<short> xValues, ISciList<int> yValues, int appendedCount, bool acceptsUnsortedData)
    {
        this.UpdateOnAppend(xValues, yValues, appendedCount);
        if (!acceptsUnsortedData && !this.DataIsSortedAscending) {
            throw new InvalidOperationException(StringResources.GetString(135232));
        }
    }

    private void UpdateOnAppend(ISciList<short> xValues, ISciList<int> yValues, int appendedCount)
    {
        IList<short> xList = xValues;
        int count = xList.Count;
        int startIndex = count - appendedCount;

        // Sortedness is only ever cleared here, never restored, so the check is skipped once it is
        // false.
        if (this.IsDataSortedAscending) {
            bool appendedSorted = appendedCount == 1 || xValues.IsSortedAscending(startIndex, appendedCount);
            // An empty or single-point list, or a block at index 0, has no earlier point, so the
            // join counts as sorted.
            bool joinSorted = count <= 1 || startIndex <= 0 || !(xList[startIndex] < xList[startIndex - 1]);
            this.IsDataSortedAscending = appendedSorted & joinSorted;
        }

        double appendedSpacing = 1.0;
        // Tolerance scales with the current spacing; with spacing 2.0 it is 2.0 * 0.000125 =
        // 0.00025.
        double tolerance = this.spacing * SpacingTolerance;
        bool evenlySpaced = appendedCount == 1 || xValues.IsEvenlySpaced(startIndex, appendedCount, tolerance, out appendedSpacing);
        if (appendedCount > 1) {
            this.MinXSpacing = appendedSpacing < this.MinXSpacing ? appendedSpacing : this.MinXSpacing;
        }
        if (!evenlySpaced) {
            this.IsDataEvenlySpaced = false;
        }
        // A single earlier point gives no spacing yet, so an even block sets it.
        if (startIndex == 1 && appendedCount >= 2 && evenlySpaced)
            this.spacing = appendedSpacing;

        // When earlier points exist and the new block has its own gap, that gap must match the
        // stored spacing within tolerance, or the series is no longer evenly spaced.
        if (count > appendedCount && appendedCount >= 2 && Math.Abs(this.spacing - appendedSpacing) > tolerance) {
            this.IsDataEvenlySpaced = false;
        }

        // The join between the last old point and the first appended point is checked on its own,
        // since IsEvenlySpaced only covers the appended block.
        if (startIndex > 0) {
            double previous = ToDouble(xList[startIndex - 1]);
            double gap = ToDouble(xList[startIndex]) - previous;
            // With two or fewer points there is no earlier gap to compare against, so only a zero
            // gap (duplicate x) breaks even spacing.
            if (xList.Count <= 2) {
                if (gap == 0.0) {
                    this.IsDataEvenlySpaced = false;
                }
            } else if (Math.Abs(gap - this.spacing) > tolerance) {
                this.IsDataEvenlySpaced = false;
            }
            // Spacing follows the latest gap only while the data stays even; once uneven, the last
            // good spacing is kept as the tolerance base.
            this.spacing = this.IsDataEvenlySpaced ? gap : this.spacing;
            // Zero gaps from duplicate x-values are skipped so MinXSpacing stays a usable positive
            // step.
            this.MinXSpacing = gap < this.MinXSpacing && gap != 0.0 ? gap : this.MinXSpacing;
        }

        // A first append has no join to check, so the block's own spacing becomes the reference.
        if (startIndex == 0) {
            this.spacing = this.IsDataEvenlySpaced ? appendedSpacing : this.spacing;
        }

        this.UpdateValueFlags(yValues, startIndex, appendedCount);
    }

    public override void OnInsert(ISciList<short> xValues, ISciList<int> yValues, int indexWhereInserted, int insertedCount, bool acceptsUnsortedData)
    {
        this.UpdateOnInsert(xValues, yValues, indexWhereInserted, insertedCount);
        if (!acceptsUnsortedData && !this.IsDataSortedAscending) {
            throw new InvalidOperationException(StringResources.GetString(136746));
        }
    }

    private void UpdateOnInsert(ISciList<short> xValues, ISciList<int> yValues, int insertIndex, int insertedCount)
    {
        IList<short> xList = xValues;
        int lastIndex = insertIndex + insertedCount - 1;

        if (this.IsDataSortedAscending) {
            bool insertedSorted = insertedCount == 1 || xValues.IsSortedAscending(insertIndex, insertedCount);
            bool sorted;
            // An insert stays sorted only if the block is sorted and fits between both neighbours,
            // on the left and on the right.
            if (insertedSorted && (insertIndex == 0 || xList[insertIndex] >= xList[insertIndex - 1])) {
                if (lastIndex < xList.Count - 1) {
                    sorted = xList[lastIndex] <= xList[lastIndex + 1];
                } else {
                    sorted = true;
                }
            } else {
                sorted = false;
            }
            this.IsDataSortedAscending = sorted;
        }

        double insertedSpacing = 1.0;
        double tolerance = this.spacing * SpacingTolerance;
        bool evenlySpaced = insertedCount == 1 || xValues.IsEvenlySpaced(insertIndex, insertedCount, tolerance, out insertedSpacing);
        if (insertedCount > 1) {
            this.MinXSpacing = insertedSpacing < this.MinXSpacing ? insertedSpacing : this.MinXSpacing;
        }
        if (!evenlySpaced) {
            this.IsDataEvenlySpaced = false;
        }
        if (xList.Count > insertedCount && insertedCount >= 2 && Math.Abs(this.spacing - insertedSpacing) > tolerance) {
            this.IsDataEvenlySpaced = false;
        }

        if (insertIndex > 0) {
            double previous = ToDouble(xList[insertIndex - 1]);
            double gap = ToDouble(xList[insertIndex]) - previous;
            if (xList.Count <= 2) {
                if (gap == 0.0) {
                    this.IsDataEvenlySpaced = false;
                }
            } else if (Math.Abs(gap - this.spacing) > tolerance) {
                this.IsDataEvenlySpaced = false;
            }
            this.spacing = this.IsDataEvenlySpaced ? gap : this.spacing;
            this.MinXSpacing = gap < this.MinXSpacing && gap != 0.0 ? gap : this.MinXSpacing;
        }

        // Inserting in the middle creates a second join on the right, checked like the left one.
        if (lastIndex < xList.Count - 1) {
            double last = ToDouble(xList[lastIndex]);
            double gap = ToDouble(xList[lastIndex + 1]) - last;
            if (xList.Count <= 2) {
                if (gap == 0.0) {
                    this.IsDataEvenlySpaced = false;
                }
            } else if (Math.Abs(gap - this.spacing) > tolerance) {
                this.IsDataEvenlySpaced = false;
            }
            this.spacing = this.IsDataEvenlySpaced ? gap : this.spacing;
            this.MinXSpacing = gap < this.MinXSpacing && gap != 0.0 ? gap : this.MinXSpacing;
        }

        // Only when the inserted block is the whole list does its own spacing become the
        // reference.
        if (insertIndex == 0 && lastIndex >= xList.Count - 1) {
            this.spacing = this.IsDataEvenlySpaced ? insertedSpacing : this.spacing;
        }

        this.UpdateValueFlags(yValues, insertIndex, insertedCount);
    }

    private void UpdateValueFlags(ISciList<int> yValues, int index, int count)
    {
        if (this.useUpdateScan) {
            this.RescanValueFlags(yValues, index, count);
            return;
        }

        // With neither flag set, one combined scan of the new range sets both.
        if (!this.DataContainsNaN && !this.DataContainsBoundaryValues) {
            RangeFlags flags = ValueScanner.ScanFlags<int>(yValues.ItemsArray, index, count);
            this.DataContainsNaN = flags.ContainsNaN;
            this.DataContainsBoundaryValues = flags.ContainsBoundaryValues;
            return;
        }

        // A flag already true stays true on append or insert, so only the unset one needs
        // scanning.
        if (!this.DataContainsNaN) {
            this.DataContainsNaN = yValues.ContainsNaN(index, count);
        }
        if (!this.DataContainsBoundaryValues) {
            this.DataContainsBoundaryValues = yValues.ContainsBoundaryValues(index, count);
        }
    }

    public override void OnUpdate(ISciList<int> yValues, int indexWhereUpdated, int updatedCount, bool acceptsUnsortedData)
    {
        this.RescanValueFlags(yValues, indexWhereUpdated, updatedCount);
    }

    private void RescanValueFlags(ISciList<int> yValues, int index, int count)
    {
        int totalCount = yValues.Count;

        // Updates can remove NaN or boundary values, so a flag that is already true needs a full
        // rescan to clear it; a false flag only needs the updated range.
        if (this.DataContainsNaN && this.DataContainsBoundaryValues) {
            RangeFlags allFlags = ValueScanner.ScanFlags<int>(yValues.ItemsArray, 0, totalCount);
            this.DataContainsNaN = allFlags.ContainsNaN;
            this.DataContainsBoundaryValues = allFlags.ContainsBoundaryValues;
            return;
        }

        if (!this.DataContainsNaN && !this.DataContainsBoundaryValues) {
            RangeFlags rangeFlags = ValueScanner.ScanFlags<int>(yValues.ItemsArray, index, count);
            this.DataContainsNaN = rangeFlags.ContainsNaN;
            this.DataContainsBoundaryValues = rangeFlags.ContainsBoundaryValues;
            return;
        }

        if (this.DataContainsNaN) {
            this.DataContainsNaN = yValues.ContainsNaN(0, totalCount);
        } else {
            this.DataContainsNaN = yValues.ContainsNaN(index, count);
        }

        if (this.DataContainsBoundaryValues) {
            this.DataContainsBoundaryValues = yValues.ContainsBoundaryValues(0, totalCount);
        } else {
            this.DataContainsBoundaryValues = yValues.ContainsBoundaryValues(index, count);
        }
    }

    public override void OnRemove(ISciList<short> xValues, ISciList<int> yValues, bool acceptsUnsortedData)
    {
        this.UpdateOnRemove(xValues, yValues);
        if (!acceptsUnsortedData && !this.IsDataSortedAscending) {
            throw new InvalidOperationException(StringResources.GetString(136220));
        }
    }

    private void UpdateOnRemove(ISciList<short> xValues, ISciList<int> yValues)
    {
        double remainingSpacing = 0.0;
        double tolerance = this.spacing * SpacingTolerance;
        int yCount = yValues.Count;

        // After removal the gaps can change anywhere, so even spacing and MinXSpacing are
        // recomputed over all points.
        this.DataIsEvenlySpaced = xValues.IsEvenlySpaced(0, xValues.Count, tolerance, out remainingSpacing);
        this.spacing = this.DataIsEvenlySpaced ? remainingSpacing : this.spacing;
        RecomputeSortedAscending(xValues);
        this.MinXSpacing = remainingSpacing;

        if (this.DataContainsNaN && this.DataContainsBoundaryValues) {
            RangeFlags flags = ValueScanner.ScanFlags<int>(yValues.ItemsArray, 0, yCount);
            this.DataContainsNaN = flags.ContainsNaN;
            this.DataContainsBoundaryValues = flags.ContainsBoundaryValues;
            return;
        }

        // Only the flag that was true can turn false after a removal; a false flag stays false.
        if (this.DataContainsNaN) {
            this.DataContainsNaN = yValues.ContainsNaN(0, yCount);
            return;
        }

        if (this.DataContainsBoundaryValues) {
            this.DataContainsBoundaryValues = yValues.ContainsBoundaryValues(0, yCount);
        }
    }

    /// <summary>
    /// Spacing returns to 1.0 and MinXSpacing to double.MaxValue, the same starting values the
    /// constructor sets, so the next append starts fresh.
    /// </summary>
    public override void Clear()
    {
        base.Clear();
        this.spacing = 1.0;
        this.MinXSpacing = double.MaxValue;
    }

    private static double ToDouble(short value)
    {
        return value;
    }
}
