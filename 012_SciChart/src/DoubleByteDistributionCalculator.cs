using System;
using System.Collections.Generic;

using SciChart.Charting.Model.DataSeries;
using SciChart.Data.Model;

/// <summary>
/// Interprets the data from a <see cref="T:SciChart.Charting.Model.DataSeries.SortedXyDataSeries`2" /> instance and determines 
/// data-distribution characteristics
/// </summary>
internal sealed class DoubleByteDistributionCalculator : BaseDataDistributionCalculator<double, byte>
{
    /// <summary>
    ///   A very, very small value - for managing the error in calculating XSpacing
    /// </summary>
    private const double XSpacingTolerance = 0.000125;

    /// <summary>
    /// Whether the Y-value checks after append or insert use the full update path instead of the incremental one.
    /// </summary>
    private bool disablesIncrementalChecks;

    /// <summary>
    /// The x spacing in data
    /// </summary>
    private double xSpacing = 1d;

    /// <summary>
    /// Initializes a new instance of the <see cref="DoubleByteDistributionCalculator"/> class.
    /// </summary>
    /// <param name="disablesIncrementalChecks">
    /// Whether incremental checks are disabled.
    /// </param>
    public DoubleByteDistributionCalculator(bool disablesIncrementalChecks)
    {
        this.IsSortedAscending = true;
        this.IsEvenlySpaced = true;
        this.MinXSpacing = double.MaxValue;

        this.disablesIncrementalChecks = disablesIncrementalChecks;
    }

    /// <summary>
    /// Gets or sets a value indicating whether data is sorted ascending by XValues
    /// </summary>
    /// <value>The is sorted ascending.</value>
    public bool IsSortedAscending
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

    /// <summary>
    /// Gets or sets a value indicating whether data is evenly spaced by XValues
    /// </summary>
    /// <value>The is even spaced.</value>
    public bool IsEvenlySpaced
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

    /// <summary>
    /// Gets the x spacing in data
    /// </summary>
    /// <value>
    /// The x spacing in data
    /// </value>
    internal double XSpacing
    {
        get
        {
            return this.xSpacing;
        }
    }

    /// <summary>Called when [ append].</summary>
    /// <param name="xValues">The x values.</param>
    /// <param name="yValues">The y values.</param>
    /// <param name="appendedCount">Appended Count</param>
    /// <param name="acceptsUnsortedData">accepts unsorted data</param>
    public override void OnAppend(
        ISciList<double> xValues,
        ISciList<byte> yValues,
        int appendedCount,
        bool acceptsUnsortedData)
    {
        this.UpdateOnAppend(xValues, yValues, appendedCount);
        if (acceptsUnsortedData)
        {
            return;
        }

        if (!this.DataIsSortedAscending)
        {
            throw new InvalidOperationException(StringResources.GetString(96440));
        }
    }

    /// <summary>Updates the distribution after values were appended.</summary>
    /// <param name="xValues">The x values.</param>
    /// <param name="yValues">The y values.</param>
    /// <param name="appendedCount">The appended count.</param>
    private void UpdateOnAppend(ISciList<double> xValues, ISciList<byte> yValues, int appendedCount)
    {
        IList<double> xList = xValues;
        int count = xList.Count;
        int startIndex = count - appendedCount;

        // Once the series is known to be unsorted it stays unsorted here; appending can never
        // restore the order, so the checks are skipped.
        if (this.IsSortedAscending)
        {
            // A single appended point is sorted within itself by definition, so only the edge with
            // the previous last point can break the order.
            bool appendedSorted = appendedCount == 1 || xValues.IsSortedAscending(startIndex, appendedCount);
            // Compares the first appended X with the old last X; equal values still count as
            // sorted, so duplicates at the seam are accepted.
            bool edgeSorted = count <= 1 || startIndex <= 0 || xList[startIndex] >= xList[startIndex - 1];
            this.IsSortedAscending = appendedSorted && edgeSorted;
        }

        double spacing = 1;
        // The tolerance scales with the current spacing, e.g. a spacing of 0.5 gives 0.5 *
        // 0.000125 = 0.0000625, so rounding error in large or small X ranges is absorbed
        // proportionally.
        double tolerance = this.xSpacing * XSpacingTolerance;

        // With one appended point there is no internal gap, so spacing keeps its initial 1 and
        // only the edge check below can judge even spacing.
        bool evenlySpaced = appendedCount == 1 || xValues.IsEvenlySpaced(startIndex, appendedCount, tolerance, out spacing);
        if (appendedCount > 1)
        {
            this.MinXSpacing = spacing < this.MinXSpacing ? spacing : this.MinXSpacing;
        }

        if (!evenlySpaced)
        {
            this.IsEvenlySpaced = false;
        }

        // A single earlier point gives no spacing yet, so an even block sets it.
        if (startIndex == 1 && appendedCount >= 2 && evenlySpaced)
        {
            this.xSpacing = spacing;
        }

        // Applies only when earlier data exists and the appended block has its own gap; a block
        // spaced 2 appended to data spaced 1 is internally even but breaks the whole series.
        if (count > appendedCount && appendedCount >= 2 && Math.Abs(this.xSpacing - spacing) > tolerance)
        {
            // Cannot be evenly spaced
            this.IsEvenlySpaced = false;
        }

        // Extra checks to make sure there's no discrepancy on the edge of the appended values
        if (startIndex > 0)
        {
            double previous = ToDouble(xList[startIndex - 1]);
            double edgeSpacing = ToDouble(xList[startIndex]) - previous;
            // With only two points the edge gap is the only gap, so there is nothing to compare it
            // with; only a zero gap (duplicate X) rules out even spacing.
            if (xList.Count > 2)
            {
                if (Math.Abs(edgeSpacing - this.xSpacing) > tolerance)
                {
                    this.IsEvenlySpaced = false;
                }
            }
            else if (edgeSpacing == 0)
            {
                this.IsEvenlySpaced = false;
            }

            // The edge gap becomes the reference spacing only while the series is still even, so a
            // later tolerance check compares against the latest consistent gap.
            this.xSpacing = this.IsEvenlySpaced ? edgeSpacing : this.xSpacing;
            // Zero gaps from duplicate X values are excluded so MinXSpacing never collapses to 0.
            this.MinXSpacing = edgeSpacing < this.MinXSpacing && edgeSpacing != 0 ? edgeSpacing : this.MinXSpacing;
        }

        // The first appended values define the spacing
        if (startIndex == 0)
        {
            this.xSpacing = this.IsEvenlySpaced ? spacing : this.xSpacing;
        }

        // Check the y-values of the appended range for NaN/BoundaryValues
        this.CheckYValues(yValues, startIndex, appendedCount);
    }

    /// <summary>Called when [ insert].</summary>
    /// <param name="xValues">The x values.</param>
    /// <param name="yValues">The y values.</param>
    /// <param name="indexWhereInserted">The index where inserted.</param>
    /// <param name="insertedCount">The inserted count.</param>
    /// <param name="acceptsUnsortedData">accepts unsorted data</param>
    public override void OnInsert(
        ISciList<double> xValues,
        ISciList<byte> yValues,
        int indexWhereInserted,
        int insertedCount,
        bool acceptsUnsortedData)
    {
        this.UpdateOnInsert(xValues, yValues, indexWhereInserted, insertedCount);
        if (acceptsUnsortedData)
        {
            return;
        }

        if (!this.IsSortedAscending)
        {
            throw new InvalidOperationException(StringResources.GetString(97954));
        }
    }

    /// <summary>Updates the distribution after values were inserted.</summary>
    /// <param name="xValues">The x values.</param>
    /// <param name="yValues">The y values.</param>
    /// <param name="insertIndex">The index where inserted.</param>
    /// <param name="insertedCount">The inserted count.</param>
    private void UpdateOnInsert(ISciList<double> xValues, ISciList<byte> yValues, int insertIndex, int insertedCount)
    {
        IList<double> xList = xValues;
        int lastIndex = insertIndex + insertedCount - 1;

        if (this.IsSortedAscending)
        {
            bool insertedSorted = insertedCount == 1 || xValues.IsSortedAscending(insertIndex, insertedCount);
            // An inserted block must be sorted internally and fit between its neighbours: not
            // below the point before it and not above the point after it. Missing neighbours at
            // either end are treated as fitting.
            this.IsSortedAscending = insertedSorted
                && (insertIndex == 0 || xList[insertIndex] >= xList[insertIndex - 1])
                && (lastIndex >= xList.Count - 1 || xList[lastIndex] <= xList[lastIndex + 1]);
        }

        double spacing = 1;
        double tolerance = this.xSpacing * XSpacingTolerance;
        bool evenlySpaced = insertedCount == 1 || xValues.IsEvenlySpaced(insertIndex, insertedCount, tolerance, out spacing);
        if (insertedCount > 1)
        {
            this.MinXSpacing = spacing < this.MinXSpacing ? spacing : this.MinXSpacing;
        }

        if (!evenlySpaced)
        {
            this.IsEvenlySpaced = false;
        }

        // Same rule as on append: an internally even block whose gap differs from the series
        // spacing makes the whole series uneven.
        if (xList.Count > insertedCount && insertedCount >= 2 && Math.Abs(this.xSpacing - spacing) > tolerance)
        {
            // Cannot be evenly spaced
            this.IsEvenlySpaced = false;
        }

        // Extra checks to make sure there's no discrepancy on the edges of InsertRange()
        if (insertIndex > 0)
        {
            double previous = ToDouble(xList[insertIndex - 1]);
            double leadingSpacing = ToDouble(xList[insertIndex]) - previous;
            if (xList.Count > 2)
            {
                if (Math.Abs(leadingSpacing - this.xSpacing) > tolerance)
                {
                    this.IsEvenlySpaced = false;
                }
            }
            else if (leadingSpacing == 0)
            {
                this.IsEvenlySpaced = false;
            }

            this.xSpacing = this.IsEvenlySpaced ? leadingSpacing : this.xSpacing;
            this.MinXSpacing = leadingSpacing < this.MinXSpacing && leadingSpacing != 0 ? leadingSpacing : this.MinXSpacing;
        }

        // Checks the seam after the inserted block as well, since an insert in the middle creates
        // two new gaps.
        if (lastIndex < xList.Count - 1)
        {
            double last = ToDouble(xList[lastIndex]);
            double trailingSpacing = ToDouble(xList[lastIndex + 1]) - last;
            if (xList.Count > 2)
            {
                if (Math.Abs(trailingSpacing - this.xSpacing) > tolerance)
                {
                    this.IsEvenlySpaced = false;
                }
            }
            else if (trailingSpacing == 0)
            {
                this.IsEvenlySpaced = false;
            }

            this.xSpacing = this.IsEvenlySpaced ? trailingSpacing : this.xSpacing;
            this.MinXSpacing = trailingSpacing < this.MinXSpacing && trailingSpacing != 0 ? trailingSpacing : this.MinXSpacing;
        }

        // When the inserted values make up the whole series, they define the spacing
        if (insertIndex == 0 && lastIndex >= xList.Count - 1)
        {
            this.xSpacing = this.IsEvenlySpaced ? spacing : this.xSpacing;
        }

        // Check the y-values of the inserted range for NaN/BoundaryValues
        this.CheckYValues(yValues, insertIndex, insertedCount);
    }

    /// <summary>Checks the y-values of the specified range for NaN/BoundaryValues.</summary>
    /// <param name="yValues">The y values.</param>
    /// <param name="startIndex">The start index.</param>
    /// <param name="count">The count.</param>
    private void CheckYValues(ISciList<byte> yValues, int startIndex, int count)
    {
        // With incremental checks disabled, the update path is used, which rescans the whole
        // series for any flag already set.
        if (this.disablesIncrementalChecks)
        {
            this.CheckUpdatedYValues(yValues, startIndex, count);
            return;
        }

        // Each flag is sticky here: once set, appending or inserting cannot clear it, so only the
        // flags still false are scanned over the new range.
        if (!this.DataContainsNaN)
        {
            if (!this.DataContainsBoundaryValues)
            {
                // Fast path - when neither value is known to be present yet
                var flags = ValueScanner.ScanFlags<byte>(yValues.ItemsArray, startIndex, count);
                this.DataContainsNaN = flags.ContainsNaN;
                this.DataContainsBoundaryValues = flags.ContainsBoundaryValues;
                return;
            }
        }

        // Note: proper NaN checks do not require sorted data in series.
        if (!this.DataContainsNaN)
        {
            this.DataContainsNaN = yValues.ContainsNaN(startIndex, count);
        }

        // Note: proper MaxDoubleValueIndex (Infinity) checks do not require sorted data in series.
        if (!this.DataContainsBoundaryValues)
        {
            this.DataContainsBoundaryValues = yValues.ContainsBoundaryValues(startIndex, count);
        }
    }

    /// <summary>Called when [ update].</summary>
    /// <param name="yValues">The y values.</param>
    /// <param name="indexWhereUpdated">The index where updated.</param>
    /// <param name="updatedCount">The updated count.</param>
    /// <param name="acceptsUnsortedData">accepts unsorted data</param>
    public override void OnUpdate(
        ISciList<byte> yValues,
        int indexWhereUpdated,
        int updatedCount,
        bool acceptsUnsortedData)
    {
        this.CheckUpdatedYValues(yValues, indexWhereUpdated, updatedCount);
    }

    /// <summary>Checks the y-values after the specified range was updated.</summary>
    /// <param name="yValues">The y values.</param>
    /// <param name="startIndex">The start index.</param>
    /// <param name="count">The count.</param>
    private void CheckUpdatedYValues(ISciList<byte> yValues, int startIndex, int count)
    {
        IList<byte> yList = yValues;

        // Either flag may have been set by the values now overwritten, so the whole series is
        // rescanned to allow both to clear.
        if (this.DataContainsNaN && this.DataContainsBoundaryValues)
        {
            // Both values were present - they may have been overwritten, so rescan all values
            var allFlags = ValueScanner.ScanFlags<byte>(yValues.ItemsArray, 0, yList.Count);
            this.DataContainsNaN = allFlags.ContainsNaN;
            this.DataContainsBoundaryValues = allFlags.ContainsBoundaryValues;
            return;
        }

        if (!this.DataContainsNaN)
        {
            if (!this.DataContainsBoundaryValues)
            {
                // Fast path - when neither value is known to be present yet
                var flags = ValueScanner.ScanFlags<byte>(yValues.ItemsArray, startIndex, count);
                this.DataContainsNaN = flags.ContainsNaN;
                this.DataContainsBoundaryValues = flags.ContainsBoundaryValues;
                return;
            }
        }

        // Note: proper NaN checks do not require sorted data in series.
        this.DataContainsNaN = this.DataContainsNaN
            ? yValues.ContainsNaN(0, yList.Count)
            : yValues.ContainsNaN(startIndex, count);

        // Note: proper MaxDoubleValueIndex (Infinity) checks do not require sorted data in series.
        this.DataContainsBoundaryValues = this.DataContainsBoundaryValues
            ? yValues.ContainsBoundaryValues(0, yList.Count)
            : yValues.ContainsBoundaryValues(startIndex, count);
    }

    /// <summary>Updates the distribution after values were removed.</summary>
    /// <param name="xValues">The x values.</param>
    /// <param name="yValues">The y values.</param>
    private void UpdateOnRemove(ISciList<double> xValues, ISciList<byte> yValues)
    {
        IList<double> xList = xValues;
        IList<byte> yList = yValues;

        // The even-spacing state and MinXSpacing are recomputed from the full remaining series,
        // since removal can remove the only uneven gap.
        double minSpacing = default(double);
        double tolerance = this.xSpacing * XSpacingTolerance;
        this.DataIsEvenlySpaced = xValues.IsEvenlySpaced(0, xList.Count, tolerance, out minSpacing);
        this.xSpacing = this.DataIsEvenlySpaced ? minSpacing : this.xSpacing;
        RecomputeSortedAscending(xValues);
        this.MinXSpacing = minSpacing;

        // Check all of the values, to avoid algorithms getting confused by altered values and false NaNs
        if (this.DataContainsNaN && this.DataContainsBoundaryValues)
        {
            var flags = ValueScanner.ScanFlags<byte>(yValues.ItemsArray, 0, yList.Count);
            this.DataContainsNaN = flags.ContainsNaN;
            this.DataContainsBoundaryValues = flags.ContainsBoundaryValues;
            return;
        }

        // Returning here leaves DataContainsBoundaryValues as it was, which is false on this path
        // because both-set was handled above.
        if (this.DataContainsNaN)
        {
            this.DataContainsNaN = yValues.ContainsNaN(0, yList.Count);
            return;
        }

        if (this.DataContainsBoundaryValues)
        {
            this.DataContainsBoundaryValues = yValues.ContainsBoundaryValues(0, yList.Count);
        }
    }

    /// <summary>Called when [ remove].</summary>
    /// <param name="xValues">The x values.</param>
    /// <param name="yValues">The y values.</param>
    /// <param name="acceptsUnsortedData">accepts unsorted data</param>
    public override void OnRemove(ISciList<double> xValues, ISciList<byte> yValues, bool acceptsUnsortedData)
    {
        this.UpdateOnRemove(xValues, yValues);
        if (acceptsUnsortedData)
        {
            return;
        }

        // Sort order was recomputed above; this reports an order that the removal left broken.
        if (!this.IsSortedAscending)
        {
            throw new InvalidOperationException(StringResources.GetString(97428));
        }
    }

    /// <summary>Clears this instance.</summary>
    public override void Clear()
    {
        base.Clear();
        // Resets to the constructor state: spacing 1 and MinXSpacing at double.MaxValue so any
        // real gap is smaller.
        this.xSpacing = 1;
        this.MinXSpacing = double.MaxValue;
    }

    /// <summary>Converts to XType.</summary>
    /// <param name="value">The value.</param>
    /// <returns>Returns the XType.</returns>
    private static double ToDouble(double value)
    {
        return value;
    }
}
