using System;
using System.Collections.Generic;
using SciChart.Charting.Model.DataSeries;
using SciChart.Data.Model;

/// <summary>
/// Calculates information about the distribution of data, like, sortedness, how evenly the data is spaced and the min x spacing
/// </summary>
internal sealed class DecimalFloatDistributionCalculator : BaseDataDistributionCalculator<decimal, float>
{
    /// <summary>
    /// Relative tolerance factor applied to the current X spacing when testing for even spacing.
    /// </summary>
    const double SpacingTolerance = 12.5e-5;
    double m_dataXSpacing = 1.0; // Used when the data is evenly spaced, computed for the xValues that are evenly spaced
    readonly bool m_isXCategoryAxis;
    public DecimalFloatDistributionCalculator(bool xIsIndex)
        : base()
    {
        SortedAscending = true;
        EvenlySpaced = true;
        // MaxValue means no spacing has been seen yet, so the first real gap always replaces it.
        MinXSpacing = Double.MaxValue;
        m_isXCategoryAxis = xIsIndex;
    }

    public bool SortedAscending
    {
        get { return DataIsSortedAscending; }
        set { DataIsSortedAscending = value; }
    }

    public bool EvenlySpaced
    {
        get { return DataIsEvenlySpaced; }
        set { DataIsEvenlySpaced = value; }
    }

    internal double CurrentSpacing
    {
        get { return m_dataXSpacing; }
    }

    public override void OnAppend(ISciList<decimal> xValues, ISciList<float> yValues, int appendedCount, bool acceptsUnsortedData)
    {
        UpdateStatisticsForRange(xValues, yValues, appendedCount);
        if (!acceptsUnsortedData && !DataIsSortedAscending)
            throw new InvalidOperationException(StringResources.GetString(53348));
    }

    private void UpdateStatisticsForRange(ISciList<decimal> xValues, ISciList<float> yValues, int count)
    {
        IList<decimal> xList = xValues;

        // Start by updating the stats from the passed in range
        int xValuesCount = xList.Count;
        // Appended items sit at the end, so with 10 items and 3 appended the range is indexes 7 to
        // 9.
        int startIndex = xValuesCount - count;
        int endIndex = xValuesCount - 1;

        if (SortedAscending)
        {
            // SortedAscending is only ever cleared here. Once false it stays false until a remove or Clear.
            bool rangeIsSorted = count == 1 || xValues.IsSortedAscending(startIndex, count);
            // The first appended X must not be below the last existing X. With one item or no
            // prior items there is no join to check.
            bool joinIsSorted = xValuesCount <= 1 || startIndex <= 0 || xList[startIndex] >= xList[startIndex - 1];
            SortedAscending = rangeIsSorted & joinIsSorted;
        }

        UpdateStatisticsRange(xValues, count, startIndex, endIndex);

        // Then, update the boundary values
        UpdateBoundaryValues(yValues, startIndex, count);
    }

    private void UpdateStatisticsRange(ISciList<decimal> xValues, int count, int startIndex, int endIndex)
    {
        IList<decimal> xList = xValues;
        int xValuesCount = xList.Count;

        double evenlySpacedXDelta = 1;
        // The tolerance scales with the current spacing, so spacing 1.0 allows a drift of 0.000125
        // and spacing 0.01 allows 0.00000125.
        double spacingDelta = m_dataXSpacing*SpacingTolerance;
        var isEvenlySpaced = count == 1 || xValues.IsEvenlySpaced(startIndex, count, spacingDelta, out evenlySpacedXDelta); // Returns true if the new items added are evenly spaced

        // A single existing point has no spacing of its own, so the new range sets the reference spacing.
        if (xValuesCount - count == 1 && count >= 2)
        {
            m_dataXSpacing = evenlySpacedXDelta;
            spacingDelta = m_dataXSpacing*SpacingTolerance;
        }

        if (count > 1)
        {
            // Store the min spacing between values
            MinXSpacing = Math.Min(evenlySpacedXDelta, MinXSpacing);
        }

        // If the new values are not evenly spaced, neither is the series
        if (!isEvenlySpaced)
            EvenlySpaced = false;

        // A new range that is internally even but uses a different step than the existing data
        // still makes the whole series uneven.
        if (xValuesCount > count && count >= 2 && Math.Abs(m_dataXSpacing - evenlySpacedXDelta) > spacingDelta)
            EvenlySpaced = false;

        if (startIndex > 0)
        {
            double previousX = ConvertXValueToDouble(xList[startIndex - 1]);
            double dif = ConvertXValueToDouble(xList[startIndex]) - previousX;

            // With two or fewer points there is no established spacing to compare against, so only
            // a zero gap makes the data uneven.
            if (xValuesCount > 2)
            {
                if (Math.Abs(dif - m_dataXSpacing) > spacingDelta)
                    EvenlySpaced = false;
            }
            else if (dif == 0)
            {
                EvenlySpaced = false;
            }

            // The join gap becomes the reference spacing only while the series is still even, so
            // the next check compares against it.
            m_dataXSpacing = EvenlySpaced ? dif : m_dataXSpacing;
            // A zero gap (duplicate X) never becomes the minimum spacing.
            MinXSpacing = dif < MinXSpacing && dif != 0 ? dif : MinXSpacing;
        }

        if (endIndex < xValuesCount - 1)
        {
            double next = ConvertXValueToDouble(xList[endIndex]);
            double dif = ConvertXValueToDouble(xList[endIndex + 1]) - next;

            if (xValuesCount > 2)
            {
                if (Math.Abs(dif - m_dataXSpacing) > spacingDelta)
                    EvenlySpaced = false;
            }
            else if (dif == 0)
            {
                EvenlySpaced = false;
            }

            m_dataXSpacing = EvenlySpaced ? dif : m_dataXSpacing;
            MinXSpacing = dif < MinXSpacing && dif != 0 ? dif : MinXSpacing;
        }

        // If the range covers the whole series, use the spacing computed for the range
        if (startIndex == 0 && endIndex >= xValuesCount - 1)
            m_dataXSpacing = EvenlySpaced ? evenlySpacedXDelta : m_dataXSpacing;
    }

    private void UpdateMetaInfo(ISciList<float> yValues, int startIndex, int count)
    {
        IList<float> yList = yValues;

        // When both flags are already set, the whole Y list is rescanned, because an update may
        // have replaced the last NaN or boundary value.
        if (DataContainsNaN && DataContainsBoundaryValues)
        {
            var allStats = ValueScanner.ScanFlags<float>(yValues.ItemsArray, 0, yList.Count);
            DataContainsNaN = allStats.ContainsNaN;
            DataContainsBoundaryValues = allStats.ContainsBoundaryValues;
            return;
        }

        // When neither flag is set, only the changed range can introduce one, so a single combined
        // scan of that range is enough.
        if (!DataContainsNaN && !DataContainsBoundaryValues)
        {
            var stats = ValueScanner.ScanFlags<float>(yValues.ItemsArray, startIndex, count);
            DataContainsNaN = stats.ContainsNaN;
            DataContainsBoundaryValues = stats.ContainsBoundaryValues;
            return;
        }

        // A flag already set is rechecked over the whole list, since it may now be cleared. A flag
        // not set only needs the changed range.
        DataContainsNaN = DataContainsNaN
            ? yValues.ContainsNaN(0, yList.Count)
            : yValues.ContainsNaN(startIndex, count);
        DataContainsBoundaryValues = DataContainsBoundaryValues
            ? yValues.ContainsBoundaryValues(0, yList.Count)
            : yValues.ContainsBoundaryValues(startIndex, count);
    }

    public override void OnInsert(ISciList<decimal> xValues, ISciList<float> yValues, int indexWhereInserted, int insertedCount, bool acceptsUnsortedData)
    {
        UpdateStatisticsForRange(xValues, yValues, indexWhereInserted, insertedCount);
        if (!acceptsUnsortedData && !SortedAscending)
            throw new InvalidOperationException(StringResources.GetString(54862));
    }

    private void UpdateStatisticsForRange(ISciList<decimal> xValues, ISciList<float> yValues, int startIndex, int count)
    {
        IList<decimal> xList = xValues;
        int endIndex = startIndex + count - 1;

        if (SortedAscending)
        {
            bool isSorted = count == 1 || xValues.IsSortedAscending(startIndex, count);
            // The inserted block must not start below its left neighbour.
            if (isSorted && startIndex != 0 && xList[startIndex] < xList[startIndex - 1])
                isSorted = false;
            // The block must not end above its right neighbour, which exists only when it is not
            // inserted at the end.
            if (isSorted && endIndex < xList.Count - 1)
                isSorted = xList[endIndex] <= xList[endIndex + 1];
            SortedAscending = isSorted;
        }

        // Start by updating stats from the passed in range
        UpdateStatisticsRange(xValues, count, startIndex, endIndex);

        // Then update the boundary values
        UpdateBoundaryValues(yValues, startIndex, count);
    }

    private void UpdateBoundaryValues(ISciList<float> yValues, int startIndex, int count)
    {
        // A category X axis goes through the rescan path, which can also clear flags.
        if (m_isXCategoryAxis)
        {
            UpdateMetaInfo(yValues, startIndex, count);
            return;
        }

        // For appends and inserts the flags only ever go from false to true, so only the new range
        // is scanned.
        if (!DataContainsNaN && !DataContainsBoundaryValues)
        {
            var stats = ValueScanner.ScanFlags<float>(yValues.ItemsArray, startIndex, count);
            DataContainsNaN = stats.ContainsNaN;
            DataContainsBoundaryValues = stats.ContainsBoundaryValues;
            return;
        }

        if (!DataContainsNaN)
            DataContainsNaN = yValues.ContainsNaN(startIndex, count);
        if (!DataContainsBoundaryValues)
            DataContainsBoundaryValues = yValues.ContainsBoundaryValues(startIndex, count);
    }

    public override void OnUpdate(ISciList<float> yValues, int indexWhereUpdated, int updatedCount, bool acceptsUnsortedData)
    {
        UpdateMetaInfo(yValues, indexWhereUpdated, updatedCount);
    }

    public override void OnRemove(ISciList<decimal> xValues, ISciList<float> yValues, bool acceptsUnsortedData)
    {
        UpdateStatisticsForRange(xValues, yValues);
        if (!acceptsUnsortedData && !SortedAscending)
            throw new InvalidOperationException(StringResources.GetString(54320));
    }

    private void UpdateStatisticsForRange(ISciList<decimal> xValues, ISciList<float> yValues)
    {
        IList<decimal> xList = xValues;
        IList<float> yList = yValues;

        var spacingDelta = m_dataXSpacing*SpacingTolerance;
        double newMinX;
        // After a removal, evenness and minimum spacing are recomputed over the whole X list,
        // because the gap left by the removed points is unknown.
        DataIsEvenlySpaced = xValues.IsEvenlySpaced(0, xList.Count, spacingDelta, out newMinX);
        m_dataXSpacing = DataIsEvenlySpaced ? newMinX : m_dataXSpacing;
        RecomputeSortedAscending(xValues);
        MinXSpacing = newMinX;

        // NaN and boundary flags can only clear after a removal, so only flags that are set are
        // rechecked against the full list.
        if (DataContainsNaN && DataContainsBoundaryValues)
        {
            var stats = ValueScanner.ScanFlags<float>(yValues.ItemsArray, 0, yList.Count);
            DataContainsNaN = stats.ContainsNaN;
            DataContainsBoundaryValues = stats.ContainsBoundaryValues;
            return;
        }

        if (DataContainsNaN)
        {
            DataContainsNaN = yValues.ContainsNaN(0, yList.Count);
            return;
        }

        if (DataContainsBoundaryValues)
            DataContainsBoundaryValues = yValues.ContainsBoundaryValues(0, yList.Count);
    }

    public override void Clear()
    {
        base.Clear();
        MinXSpacing = double.MaxValue;
        m_dataXSpacing = 1;
    }
    /// <summary>
    /// X is converted to double for the spacing arithmetic, so very large or very precise decimal
    /// values lose precision.
    /// </summary>
    private static double ConvertXValueToDouble(decimal x) {	return Convert.ToDouble(x); }
}
