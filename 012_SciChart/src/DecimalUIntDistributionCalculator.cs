using System.Collections.Generic;
using SciChart.Charting.Model.DataSeries;
using SciChart.Data.Model;

/// <summary>
/// Specialized implementation of <see cref="BaseDataDistributionCalculator{TX,TY}"/> for (decimal, uint) data types
/// </summary>
internal sealed class DecimalUIntDistributionCalculator : BaseDataDistributionCalculator<decimal, uint>
{
    private readonly bool _invalidateDataIndicesCache;
    private double _xStep = 1.0;

    private const double SpacingTolerance = 0.000125;

    /// <summary>
    /// Initializes a new instance of the <see cref="DecimalUIntDistributionCalculator"/> class.
    /// </summary>
    public DecimalUIntDistributionCalculator(bool invalidateDataIndicesCache)
    {
        SortedAscending = true;
        EvenlySpaced = true;
        MinXSpacing = double.MaxValue;
        _invalidateDataIndicesCache = invalidateDataIndicesCache;
    }

    /// <summary>
    /// Gets or sets a value indicating whether data is sorted ascending.
    /// </summary>
    /// <value><c>true</c> if [data is sorted ascending]; otherwise, <c>false</c>.</value>
    public bool SortedAscending
    {
        get { return DataIsSortedAscending; }
        set { DataIsSortedAscending = value; }
    }

    /// <summary>
    /// Gets or sets a value indicating whether data is evenly spaced.
    /// </summary>
    /// <value><c>true</c> if [data is evenly spaced]; otherwise, <c>false</c>.</value>
    public bool EvenlySpaced
    {
        get { return DataIsEvenlySpaced; }
        set { DataIsEvenlySpaced = value; }
    }

    /// <summary>
    /// Gets the xStep indicated as computed this instant.
    /// </summary>
    /// <value>The x step.</value>
    internal double XSpacing { get { return _xStep; } }

    /// <summary>
    /// Occurs when [data appended].
    /// </summary>
    /// <param name="xValues">The x values.</param>
    /// <param name="yValues">The y values.</param>
    /// <param name="appendedCount">The count.</param>
    /// <param name="acceptsUnsortedData">if set to <c>true</c> [accepts unsorted data].</param>
    public override void OnAppend(ISciList<decimal> xValues, ISciList<uint> yValues, int appendedCount, bool acceptsUnsortedData)
    {
        OnAppendxy(xValues, yValues, appendedCount);

        if (!acceptsUnsortedData && !DataIsSortedAscending)
        {
            throw new System.InvalidOperationException(StringResources.GetString(56536));
        }
    }

    /// <summary>
    /// Occurs when [data append ].
    /// </summary>
    /// <param name="xValues">The x values.</param>
    /// <param name="yValues">The y values.</param>
    /// <param name="appendedCount">The count.</param>
    private void OnAppendxy(ISciList<decimal> xValues, ISciList<uint> yValues, int appendedCount)
    {
        IList<decimal> xList = xValues;
        int itemCount = xList.Count;
        int startIndex = itemCount - appendedCount;

        // The new block stays sorted only if it is sorted internally and its first X is not below
        // the last existing X; a single point skips the internal check.
        SortedAscending = SortedAscending && (appendedCount == 1 || xValues.IsSortedAscending(startIndex, appendedCount)) &&
                          (itemCount <= 1 || startIndex <= 0 || xList[startIndex] >= xList[startIndex - 1]);

        double computedXStep = 1;
        // The tolerance scales with the current step, so with step 2.0 two gaps count as equal
        // when they differ by at most 0.00025.
        double tolerance = _xStep * SpacingTolerance;
        bool evenlySpaced = appendedCount == 1 ||
                            xValues.IsEvenlySpaced(startIndex, appendedCount, tolerance, out computedXStep);

        if (appendedCount > 1)
        {
            // Only a block of two or more points yields its own step; a single appended point
            // leaves computedXStep at 1 and must not lower MinXSpacing.
            MinXSpacing = computedXStep < MinXSpacing ? computedXStep : MinXSpacing;
        }

        if (!evenlySpaced)
        {
            EvenlySpaced = false;
        }

        // A single earlier point gives no spacing yet, so an even block sets it.
        if (startIndex == 1 && appendedCount >= 2 && evenlySpaced)
        {
            _xStep = computedXStep;
        }

        // A block that is evenly spaced on its own still breaks even spacing when its step differs
        // from the step already recorded for earlier data.
        if (itemCount > appendedCount && appendedCount >= 2 && (System.Math.Abs(_xStep - computedXStep) > tolerance))
        {
            EvenlySpaced = false;
        }

        // The gap across the join between old and new data is checked separately, since neither
        // block covers it.
        if (startIndex > 0)
        {
            double xBefore = ToDouble(xList[startIndex - 1]);
            double xStep = ToDouble(xList[startIndex]) - xBefore;
            // With only two points there is no earlier step to compare with, so only a zero gap
            // marks the data as uneven.
            if (itemCount > 2)
            {
                if (System.Math.Abs(xStep - _xStep) > tolerance)
                {
                    EvenlySpaced = false;
                }
            }
            else if (xStep == 0)
            {
                EvenlySpaced = false;
            }
            // The recorded step only follows the join gap while data is still evenly spaced; once
            // uneven it keeps its last value.
            _xStep = EvenlySpaced ? xStep : _xStep;
            // Zero gaps from duplicate X values are ignored so MinXSpacing stays a usable positive
            // spacing.
            MinXSpacing = (xStep < MinXSpacing && xStep != 0) ? xStep : MinXSpacing;
        }

        // When the whole series is the appended block, the block's own step becomes the series
        // step.
        if (startIndex == 0)
        {
            _xStep = EvenlySpaced ? computedXStep : _xStep;
        }

        CalculateDataFlags(yValues, startIndex, appendedCount);
    }

    /// <summary>
    /// Occurs when [data inserted].
    /// </summary>
    /// <param name="xValues">The x values.</param>
    /// <param name="yValues">The y values.</param>
    /// <param name="indexWhereInserted">The index where inserted.</param>
    /// <param name="insertedCount">The inserted count.</param>
    /// <param name="acceptsUnsortedData">if set to <c>true</c> [accepts unsorted data].</param>
    public override void OnInsert(ISciList<decimal> xValues, ISciList<uint> yValues,
        int indexWhereInserted, int insertedCount, bool acceptsUnsortedData)
    {
        OnInsertxy(xValues, yValues, indexWhereInserted, insertedCount);

        if (!acceptsUnsortedData && !SortedAscending)
        {
            throw new System.InvalidOperationException(StringResources.GetString(41666));
        }
    }

    /// <summary>
    /// Occurs when [data insert].
    /// </summary>
    /// <param name="xValues">The x values.</param>
    /// <param name="yValues">The y values.</param>
    /// <param name="indexWhereInserted">The index where inserted.</param>
    /// <param name="insertedCount">The inserted count.</param>
    private void OnInsertxy(ISciList<decimal> xValues, ISciList<uint> yValues,
        int indexWhereInserted, int insertedCount)
    {
        IList<decimal> xList = xValues;
        int endIndex = indexWhereInserted + insertedCount - 1;

        // An insert can break sorting at both edges: the first inserted X against its left
        // neighbour and the last inserted X against its right neighbour.
        this.SortedAscending = this.SortedAscending &&
                               (insertedCount == 1 || xValues.IsSortedAscending(indexWhereInserted, insertedCount)) &&
                               !(indexWhereInserted != 0 && xList[indexWhereInserted] < xList[indexWhereInserted - 1]) &&
                               !(endIndex < xList.Count - 1 && xList[endIndex] > xList[endIndex + 1]);

        double computedXStep = 1.0;

        double tolerance = _xStep * SpacingTolerance;

        bool evenlySpaced = insertedCount == 1 || xValues.IsEvenlySpaced(indexWhereInserted, insertedCount, tolerance, out computedXStep);

        if (insertedCount > 1)
        {
            MinXSpacing = (computedXStep < MinXSpacing) ? computedXStep : MinXSpacing;
        }

        if (!evenlySpaced)
        {
            EvenlySpaced = false;
        }
        // Same rule as for append: the inserted block's own step must match the recorded step when
        // other data already exists.
        if (xList.Count > insertedCount && insertedCount >= 2 && (System.Math.Abs(_xStep - computedXStep) > tolerance))
        {
            EvenlySpaced = false;
        }
        double xStep;
        if (indexWhereInserted > 0)
        {
            var lastX = ToDouble(xList[indexWhereInserted - 1]);
            xStep = ToDouble(xList[indexWhereInserted]) - lastX;
            if (xList.Count > 2)
            {
                if (System.Math.Abs(xStep - _xStep) > tolerance)
                {
                    EvenlySpaced = false;
                }
            }
            else if (xStep == 0)
            {
                EvenlySpaced = false;
            }
            _xStep = EvenlySpaced ? xStep : _xStep;
            MinXSpacing = (xStep < MinXSpacing && xStep != 0) ? xStep : MinXSpacing;
        }
        // Inserting in the middle creates a second join, after the block, which gets the same gap
        // check as the join before it.
        if (endIndex < xList.Count - 1)
        {
            var endX = ToDouble(xList[endIndex]);
            xStep = ToDouble(xList[endIndex + 1]) - endX;
            if (xList.Count > 2)
            {
                if (System.Math.Abs(xStep - _xStep) > tolerance)
                {
                    EvenlySpaced = false;
                }
            }
            else if (xStep == 0)
            {
                EvenlySpaced = false;
            }
            _xStep = EvenlySpaced ? xStep : _xStep;
            MinXSpacing = (xStep < MinXSpacing && xStep != 0) ? xStep : MinXSpacing;
        }

        // Only when the inserted block is the entire series does its own step replace the recorded
        // one.
        if (indexWhereInserted == 0 && endIndex >= xList.Count - 1)
        {
            _xStep = EvenlySpaced ? computedXStep : _xStep;
        }

        this.CalculateDataFlags(yValues, indexWhereInserted, insertedCount);
    }

    /// <summary>
    /// Calculates the additional data flags.
    /// </summary>
    /// <param name="yValues">The y values.</param>
    /// <param name="start">The start.</param>
    /// <param name="count">The count.</param>
    private void CalculateDataFlags(ISciList<uint> yValues, int start, int count)
    {
        // Without cache invalidation the flags are refreshed through the update path, which may
        // rescan the whole Y list.
        if (_invalidateDataIndicesCache == false)
        {
            UpdateDataFlags(yValues, start, count);
            return;
        }

        // When neither flag is set, a single scan of the new range sets both at once.
        if (!DataContainsNaN && !DataContainsBoundaryValues)
        {
            var flags = ValueScanner.ScanFlags<uint>(yValues.ItemsArray, start, count);

            DataContainsNaN = flags.ContainsNaN;
            DataContainsBoundaryValues = flags.ContainsBoundaryValues;
            return;
        }

        // Flags already set stay set; only a flag still false is looked for in the new range,
        // since adding points cannot remove an existing NaN or boundary value.
        if (!DataContainsNaN)
        {
            DataContainsNaN = yValues.ContainsNaN(start, count);
        }

        if (!DataContainsBoundaryValues)
        {
            DataContainsBoundaryValues = yValues.ContainsBoundaryValues(start, count);
        }
    }

    /// <summary>
    /// Occurs when [data update].
    /// </summary>
    /// <param name="yValues">The y values.</param>
    /// <param name="indexWhereUpdated">The index where the data has been updated </param>
    /// <param name="updatedCount">The updated count.</param>
    /// <param name="acceptsUnsortedData">if set to <c>true</c> [accepts unsorted data] </param>
    public override void OnUpdate(ISciList<uint> yValues, int indexWhereUpdated, int updatedCount, bool acceptsUnsortedData)
    {
        // Updates touch only Y values, so sorting and spacing state are left as they are.
        this.UpdateDataFlags(yValues, indexWhereUpdated, updatedCount);
    }

    /// <summary>
    /// Recalculates the NaN and boundary value flags after the y values have changed.
    /// </summary>
    /// <param name="yValues">The y values.</param>
    /// <param name="start">The start.</param>
    /// <param name="count">The count.</param>
    private void UpdateDataFlags(ISciList<uint> yValues, int start, int count)
    {
        // With both flags clear, a full scan of all Y values sets both together.
        if (!DataContainsNaN && !DataContainsBoundaryValues)
        {
            var flags = ValueScanner.ScanFlags<uint>(yValues.ItemsArray, 0, yValues.Count);
            DataContainsNaN = flags.ContainsNaN;
            DataContainsBoundaryValues = flags.ContainsBoundaryValues;
            return;
        }

        // A set flag may have been cleared by overwritten values, so it is rechecked over the full
        // list; a clear flag only needs the updated range.
        if (DataContainsNaN)
        {
            DataContainsNaN = yValues.ContainsNaN(0, yValues.Count);
        }
        else
        {
            DataContainsNaN = yValues.ContainsNaN(start, count);
        }

        if (DataContainsBoundaryValues)
        {
            DataContainsBoundaryValues = yValues.ContainsBoundaryValues(0, yValues.Count);
        }
        else
        {
            DataContainsBoundaryValues = yValues.ContainsBoundaryValues(start, count);
        }
    }

    /// <summary>
    /// Occurs when [data remove].
    /// </summary>
    /// <param name="xValues">The x values.</param>
    /// <param name="yValues">The y values.</param>
    /// <param name="acceptsUnsortedData">if set to <c>true</c> [accepts unsorted data].</param>
    public override void OnRemove(ISciList<decimal> xValues, ISciList<uint> yValues, bool acceptsUnsortedData)
    {
        OnRemovexy(xValues, yValues);

        if (!acceptsUnsortedData && !SortedAscending)
        {
            throw new System.InvalidOperationException(StringResources.GetString(41140));
        }
    }

    private void OnRemovexy(ISciList<decimal> xValues, ISciList<uint> yValues)
    {
        double xStep;
        double tolerance = _xStep * SpacingTolerance;
        // After removal the spacing cannot be patched locally, so even spacing and MinXSpacing are
        // recomputed from all X values.
        DataIsEvenlySpaced = xValues.IsEvenlySpaced(0, xValues.Count, tolerance, out xStep);
        _xStep = DataIsEvenlySpaced ? xStep : _xStep;
        RecomputeSortedAscending(xValues);
        this.MinXSpacing = xStep;

        // Removal can only clear flags, so only flags currently set are rescanned over the full Y
        // list; clear flags stay clear.
        if (DataContainsNaN && DataContainsBoundaryValues)
        {
            var flags = ValueScanner.ScanFlags<uint>(yValues.ItemsArray, 0, yValues.Count);
            DataContainsNaN = flags.ContainsNaN;
            DataContainsBoundaryValues = flags.ContainsBoundaryValues;
        }
        else if (this.DataContainsNaN)
        {
            this.DataContainsNaN = yValues.ContainsNaN(0, yValues.Count);
        }
        else if (this.DataContainsBoundaryValues)
        {
            this.DataContainsBoundaryValues = yValues.ContainsBoundaryValues(0, yValues.Count);
        }
    }

    /// <summary>
    ///   Clears DataDistributionCalculator content and resets the computed x spacing.
    /// </summary>
    public override void Clear()
    {
        // MinXSpacing starts at double.MaxValue so the first real gap always replaces it, and the
        // step returns to its default of 1.0.
        base.Clear();
        MinXSpacing = double.MaxValue;
        this._xStep = 1.0;
    }

    private static double ToDouble(decimal value)
    {
        return (double)value;
    }
}
