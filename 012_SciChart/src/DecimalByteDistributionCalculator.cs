using System;
using SciChart.Charting.Model.DataSeries;
using SciChart.Core.Extensions;
using SciChart.Data.Model;
using SciChart.Data.Utility;

/// <summary>
/// Tracks the distribution of decimal X-values and byte Y-values: sorting, spacing between X-Values and
/// the presence of NaN or boundary values in Y. Used for auto-detecting point width.
/// </summary>
internal sealed class DecimalByteDistributionCalculator : BaseDataDistributionCalculator<decimal, byte>
{
    private const double floatingPointPrecision = 0.000125;
    private bool _yIsBool;
    private double xSpacing = 1d;

    /// <summary>
    /// Initializes a new instance of the DecimalByteDistributionCalculator class.
    /// </summary>
    /// <param name="yIsBool">if set to <c>true</c> [y is bool].</param>
    public DecimalByteDistributionCalculator(bool yIsBool)
    {
        // An empty series counts as sorted and evenly spaced, so the first append can only clear
        // these flags.
        IsXSortedAscending = true;
        IsXEvenlySpaced = true;                // we consider empty data-series as evenly spaced and sorted
        // MaxValue makes any real spacing replace it on the first comparison.
        MinXSpacing = Double.MaxValue;
        _yIsBool = yIsBool;
    }

    /// <summary>
    /// Gets or sets a value indicating whether data of XyDataSeries is sorted ascending
    /// </summary>
    public bool IsXSortedAscending
    {
        get { return DataIsSortedAscending; }
        set { DataIsSortedAscending = value; }
    }

    /// <summary>
    /// Gets or sets a value indicating whether this instance is evenly spaced.
    /// </summary>
    /// <value>
    /// <c>true</c> if this instance is evenly spaced; otherwise, <c>false</c>.
    /// </value>
    public bool IsXEvenlySpaced
    {
        get { return DataIsEvenlySpaced; }
        set { DataIsEvenlySpaced = value; }
    }

    /// <summary>
    /// Gets the current X-Spacing.
    /// </summary>
    internal double CurrentSpacing
    {
        get
        {
            return this.xSpacing;
        }
    }

    /// <inheritdoc />
    public override void OnAppend(ISciList<decimal> xValues, ISciList<byte> yValues, int appendedCount, bool acceptsUnsortedData)
    {
        this.ProcessDataAppended(xValues, yValues, appendedCount);

        if (!acceptsUnsortedData)
        {
            if (!DataIsSortedAscending)
            {
                throw new InvalidOperationException(StringResources.GetString(47510));
            }
        }
    }

    private void ProcessDataAppended(ISciList<decimal> xValues, ISciList<byte> yValues, int appendedCount)
    {
        var count = xValues.Count;
        var firstIndex = count - appendedCount;

        // If data is already known to be unsorted, we won't bother to check if it's sorted
        if (IsXSortedAscending)
        {
            // Sortedness is sticky: once false it is never re-derived here, so a later append
            // cannot restore it. The junction check compares the first appended X with the last
            // pre-existing one, so [1,2,3] followed by [2.5,4] fails even though each block is
            // sorted.
            IsXSortedAscending = (
                appendedCount == 1 || //< appended only one new point
                xValues.IsSortedAscending(firstIndex, appendedCount))     // appended new sorted points
                //we must ensure that appended data is 'positively connected' with the last element in data-series
                && (count <= 1 || firstIndex <= 0 || xValues[firstIndex] >= xValues[firstIndex - 1]); // no last element
        }

        double dataIsEvenlySpacedXSpacing = 1.0;
        // Tolerance is relative to the current spacing: with spacing 0.5 it is 0.5 * 0.000125 =
        // 0.0000625, so gaps of 0.5 and 0.50005 count as equal.
        var maybeSpacing = CurrentSpacing * floatingPointPrecision;

        bool evenlySpaceAppendedData = appendedCount == 1 || xValues.IsEvenlySpaced(firstIndex, appendedCount, maybeSpacing, out dataIsEvenlySpacedXSpacing);

        // Determine the min spacing if data added is multiple points
        if (appendedCount > 1)
        {
            MinXSpacing = (dataIsEvenlySpacedXSpacing < MinXSpacing) ? dataIsEvenlySpacedXSpacing : MinXSpacing;
        }

        // if the appended data is not evenly spaced, flag the series as not evenly spaced
        if (evenlySpaceAppendedData == false)
        {
            IsXEvenlySpaced = false;
        }

        // A single earlier point gives no spacing yet, so an even block sets it.
        if (firstIndex == 1 && appendedCount >= 2 && evenlySpaceAppendedData)
        {
            xSpacing = dataIsEvenlySpacedXSpacing;
        }

        // if the original data was not evenly spaced, flag the series as not evenly spaced now as well.
        // Arises from case where perhaps the appended data by itself is evenly spaced with a certain spacing
        // e.g. X = [1...5], then appended to X = [6..10] - 2 segments both evenly spaced, but X = [1..10] not
        if (count > appendedCount && appendedCount >= 2 && Math.Abs(CurrentSpacing - dataIsEvenlySpacedXSpacing) > maybeSpacing)
        {
            IsXEvenlySpaced = false;
        }

        // if the last value of the previous data is not evenly spaced from the first value of the
        // appended data, flag the series as not evenly spaced
        if (firstIndex > 0)
        {
            var oldXSpacing = ToDouble(xValues[firstIndex - 1]);

            double newXSpacing = ToDouble(xValues[firstIndex]) - oldXSpacing;
            // With only two points there is no established spacing to compare against, so only a
            // zero gap (duplicate X) breaks even spacing.
            if (xValues.Count <= 2)
            {
                if (newXSpacing == 0)
                {
                    IsXEvenlySpaced = false;
                }
            }
            else if (Math.Abs(newXSpacing - CurrentSpacing) > maybeSpacing)
            {
                IsXEvenlySpaced = false;
            }

            // The spacing is adopted only while the series is still even, so CurrentSpacing keeps
            // the last spacing seen before evenness was lost.
            xSpacing = IsXEvenlySpaced ? newXSpacing : xSpacing;
            // A zero gap is ignored so duplicate X values never drive MinXSpacing to zero.
            MinXSpacing = newXSpacing < MinXSpacing && newXSpacing != 0.0 ? newXSpacing : MinXSpacing;
        }

        // When appending into an empty series there is no junction, so the spacing comes from the
        // appended block itself.
        if (firstIndex == 0)
        {
            this.xSpacing = this.IsXEvenlySpaced ? dataIsEvenlySpacedXSpacing : xSpacing;
        }

        UpdateDataContains(yValues, firstIndex, appendedCount);
    }

    /// <inheritdoc />
    public override void OnInsert(ISciList<decimal> xValues, ISciList<byte> yValues, int indexWhereInserted, int insertedCount, bool acceptsUnsortedData)
    {
        this.ProcessDataInserted(xValues, yValues, indexWhereInserted, insertedCount);

        // Sorted ascending check
        if (!acceptsUnsortedData)
        {
            if (!IsXSortedAscending)
            {
                throw new InvalidOperationException(StringResources.GetString(48760));
            }
        }
    }

    private void ProcessDataInserted(ISciList<decimal> xValues, ISciList<byte> yValues, int indexWhereInserted, int insertedCount)
    {
        var lastIndex = indexWhereInserted + insertedCount - 1;

        // If data is already known to be unsorted, we won't bother to check if it's sorted
        if (IsXSortedAscending)
        {
            // An insert can break order on both sides, so the first inserted X is checked against
            // its predecessor and the last against its successor.
            IsXSortedAscending =
                (insertedCount == 1 || xValues.IsSortedAscending(indexWhereInserted, insertedCount))
                && (indexWhereInserted == 0 || xValues[indexWhereInserted] >= xValues[indexWhereInserted - 1])
                && (lastIndex >= xValues.Count - 1 || xValues[lastIndex] <= xValues[lastIndex + 1]);
        }

        double dataIsEvenlySpacedXSpacing = 1.0;
        var maybeSpacing = CurrentSpacing * floatingPointPrecision;
        bool evenlySpaceAddedData = insertedCount == 1
            || xValues.IsEvenlySpaced(indexWhereInserted, insertedCount, maybeSpacing, out dataIsEvenlySpacedXSpacing);

        // Determine the min spacing if data added is multiple points
        if (insertedCount > 1)
        {
            MinXSpacing = (dataIsEvenlySpacedXSpacing < MinXSpacing) ? dataIsEvenlySpacedXSpacing : MinXSpacing;
        }

        // if the inserted data is not evenly spaced, flag the series as not evenly spaced
        if (evenlySpaceAddedData == false)
        {
            IsXEvenlySpaced = false;
        }

        // if the original data was not evenly spaced, flag the series as not evenly spaced now as well.
        if (xValues.Count > insertedCount && insertedCount >= 2 && Math.Abs(CurrentSpacing - dataIsEvenlySpacedXSpacing) > maybeSpacing)
        {
            IsXEvenlySpaced = false;
        }

        // if the value before the inserted data is not evenly spaced from the first inserted value,
        // flag the series as not evenly spaced
        if (indexWhereInserted > 0)
        {
            var oldXSpacing = ToDouble(xValues[indexWhereInserted - 1]);

            double newXSpacing = ToDouble(xValues[indexWhereInserted]) - oldXSpacing;
            if (xValues.Count <= 2)
            {
                if (newXSpacing == 0)
                {
                    IsXEvenlySpaced = false;
                }
            }
            else if (Math.Abs(newXSpacing - CurrentSpacing) > maybeSpacing)
            {
                IsXEvenlySpaced = false;
            }

            xSpacing = this.IsXEvenlySpaced ? newXSpacing : xSpacing;
            MinXSpacing = newXSpacing < MinXSpacing && newXSpacing != 0.0 ? newXSpacing : MinXSpacing;
        }

        // if the last inserted value is not evenly spaced from the value after it,
        // flag the series as not evenly spaced
        if (lastIndex < xValues.Count - 1)
        {
            var oldXSpacing = ToDouble(xValues[lastIndex]);

            double newXSpacing = ToDouble(xValues[lastIndex + 1]) - oldXSpacing;
            if (xValues.Count <= 2)
            {
                if (newXSpacing == 0)
                {
                    IsXEvenlySpaced = false;
                }
            }
            else if (Math.Abs(newXSpacing - CurrentSpacing) > maybeSpacing)
            {
                IsXEvenlySpaced = false;
            }

            xSpacing = this.IsXEvenlySpaced ? newXSpacing : xSpacing;
            MinXSpacing = newXSpacing < MinXSpacing && newXSpacing != 0.0 ? newXSpacing : MinXSpacing;
        }

        // Only when the inserted block spans the whole series is its own spacing taken as the
        // series spacing.
        if (indexWhereInserted == 0 && lastIndex >= xValues.Count - 1)
        {
            this.xSpacing = this.IsXEvenlySpaced ? dataIsEvenlySpacedXSpacing : xSpacing;
        }

        UpdateDataContains(yValues, indexWhereInserted, insertedCount);
    }

    private void UpdateDataContains(ISciList<byte> yValues, int indexWhereChanged, int changedCount)
    {
        // For bool Y the flags are handled as an update, which may rescan all points instead of
        // only the changed range.
        if (_yIsBool)
        {
            ProcessYDataUpdated(yValues, indexWhereChanged, changedCount);
            return;
        }

        // When neither flag is set both can be found in one pass over the changed range.
        if (!DataContainsNaN && !DataContainsBoundaryValues)
        {
            var values = ValueScanner.ScanFlags<byte>(yValues.ItemsArray, indexWhereChanged, changedCount);

            DataContainsNaN = values.ContainsNaN;
            DataContainsBoundaryValues = values.ContainsBoundaryValues;
            return;
        }

        // A flag that is already set stays set, since adding points cannot remove a NaN or
        // boundary value elsewhere.
        if (!DataContainsNaN)
            DataContainsNaN = yValues.ContainsNaN(indexWhereChanged, changedCount);

        if (!DataContainsBoundaryValues)
            DataContainsBoundaryValues = yValues.ContainsBoundaryValues(indexWhereChanged, changedCount);
    }

    /// <inheritdoc />
    public override void OnUpdate(ISciList<byte> yValues, int indexWhereUpdated, int updatedCount, bool acceptsUnsortedData)
    {
        this.ProcessYDataUpdated(yValues, indexWhereUpdated, updatedCount);
    }

    private void ProcessYDataUpdated(ISciList<byte> yValues, int indexWhereUpdated, int updatedCount)
    {
        // When both flags are set a single full scan replaces two separate full scans below.
        if (DataContainsNaN && DataContainsBoundaryValues)
        {
            var count = yValues.Count;
            var values = ValueScanner.ScanFlags<byte>(yValues.ItemsArray, 0, count);

            DataContainsNaN = values.ContainsNaN;
            DataContainsBoundaryValues = values.ContainsBoundaryValues;
            return;
        }

        if (!DataContainsNaN && !DataContainsBoundaryValues)
        {
            var values = ValueScanner.ScanFlags<byte>(yValues.ItemsArray, indexWhereUpdated, updatedCount);

            DataContainsNaN = values.ContainsNaN;
            DataContainsBoundaryValues = values.ContainsBoundaryValues;
            return;
        }

        // a flag that was already set may have been cleared by the update, so it is recomputed over all points
        if (DataContainsNaN)
            DataContainsNaN = yValues.ContainsNaN(0, yValues.Count);
        else
            DataContainsNaN = yValues.ContainsNaN(indexWhereUpdated, updatedCount);

        if (DataContainsBoundaryValues)
            DataContainsBoundaryValues = yValues.ContainsBoundaryValues(0, yValues.Count);
        else
            DataContainsBoundaryValues = yValues.ContainsBoundaryValues(indexWhereUpdated, updatedCount);
    }

    /// <inheritdoc />
    public override void OnRemove(ISciList<decimal> xValues, ISciList<byte> yValues, bool acceptsUnsortedData)
    {
        this.ProcessDataRemoved(xValues, yValues);

        if (!acceptsUnsortedData)
        {
            if (!IsXSortedAscending)
            {
                throw new InvalidOperationException(StringResources.GetString(48226));
            }
        }
    }

    private void ProcessDataRemoved(ISciList<decimal> xValues, ISciList<byte> yValues)
    {
        double dataIsEvenlySpacedXSpacing;

        var maybeSpacing = CurrentSpacing * floatingPointPrecision;

        // Removal can change spacing anywhere, so evenness and MinXSpacing are recomputed over the
        // whole series rather than incrementally.
        DataIsEvenlySpaced = xValues.IsEvenlySpaced(0, xValues.Count, maybeSpacing, out dataIsEvenlySpacedXSpacing);
        xSpacing = DataIsEvenlySpaced ? dataIsEvenlySpacedXSpacing : xSpacing;
        RecomputeSortedAscending(xValues);
        MinXSpacing = dataIsEvenlySpacedXSpacing;

        // Unlike an update, removal scans only flags that are set; a cleared flag cannot become
        // true by removing points.
        if (DataContainsNaN && DataContainsBoundaryValues)
        {
            var values = ValueScanner.ScanFlags<byte>(yValues.ItemsArray, 0, yValues.Count);

            DataContainsNaN = values.ContainsNaN;
            DataContainsBoundaryValues = values.ContainsBoundaryValues;
            return;
        }

        // removing points can only clear these flags, so only flags that are set are recomputed
        if (DataContainsNaN)
            DataContainsNaN = yValues.ContainsNaN(0, yValues.Count);

        if (DataContainsBoundaryValues)
            DataContainsBoundaryValues = yValues.ContainsBoundaryValues(0, yValues.Count);
    }

    /// <inheritdoc />
    public override void Clear()
    {
        // Spacing state is reset to the constructor values so the next append starts from a fresh
        // series.
        base.Clear();
        xSpacing = 1.0;
        MinXSpacing = Double.MaxValue;
    }

    private static double ToDouble(decimal value)
    {
        return (double)value;
    }
}
