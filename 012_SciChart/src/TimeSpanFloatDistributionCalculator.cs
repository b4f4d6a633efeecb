using System;
using SciChart.Charting.Model.DataSeries;
using SciChart.Core.Extensions;
using SciChart.Data.Model;

/// <summary>
/// Calculates distribution statistics for a DataSeries with <see cref="TimeSpan"/> X-values and <see cref="float"/> Y-values
/// </summary>
internal sealed class TimeSpanFloatDistributionCalculator : BaseDataDistributionCalculator<TimeSpan, float>
{
    /// <summary>
    /// Relative tolerance: a gap counts as equal to the current spacing when it differs by at most
    /// _xSpacing * 0.000125, e.g. 1.25 ticks when the spacing is 10000 ticks.
    /// </summary>
    private const double X_SPACING_TOLERANCE = 0.000125;
    private readonly bool _useUpdateChecks;
    /// <summary>
    /// Spacing in ticks between consecutive X-values while the data is evenly spaced; 1.0 until the
    /// first gap is measured, so the first tolerance is tiny.
    /// </summary>
    private double _xSpacing = 1.0;

    public TimeSpanFloatDistributionCalculator(bool useUpdateChecks)
    {
        SortedAscending = true;
        EvenlySpaced = true;
        // Starts at double.MaxValue so that the first measured gap always replaces it.
        MinXSpacing = double.MaxValue;
        _useUpdateChecks = useUpdateChecks;
    }

    /// <summary>
    /// Gets or sets whether the X-Values are sorted ascending
    /// </summary>
    public bool SortedAscending { get { return DataIsSortedAscending; } set { DataIsSortedAscending = value; } }

    /// <summary>
    /// Gets or sets whether the X values are evenly spaced
    /// </summary>
    public bool EvenlySpaced { get { return DataIsEvenlySpaced; } set { DataIsEvenlySpaced = value; } }

    /// <summary>
    /// The spacing in ticks, only meaningful while EvenlySpaced is true.
    /// </summary>
    internal double XSpacing { get { return _xSpacing; } }

    /// <summary>
    /// Occurs when the Data changes e.g. when the user called AddRange or Append <para/>
    /// Data Distribution Calculators should recalculate the distribution
    /// </summary>
    /// <param name="xValues">A typed <see cref="ISciList{T}"/> of the x-values with which the DataSeries was initialized</param>
    /// <param name="yValues">A typed <see cref="ISciList{T}"/> of the y-values with which the DataSeries was initialized</param>
    /// <param name="appendedCount">The number of points appended at the end</param>
    /// <param name="acceptsUnsortedData">True if the underlying DataSeries with which the calculator was initialized accepts unsorted data</param>
    public override void OnAppend(ISciList<TimeSpan> xValues, ISciList<float> yValues, int appendedCount, bool acceptsUnsortedData)
    {
        // Flags are updated before the check below, so the throw reflects the data including the
        // appended points; the points themselves stay in the lists.
        CheckSortAndScaleAppended(xValues, yValues, appendedCount);

        if (!acceptsUnsortedData && !DataIsSortedAscending)
        {
            throw new InvalidOperationException(StringResources.GetString(248412));
        }
    }

    /// <summary>
    /// Occurs when the Data changes e.g. when the user called Insert
    /// <para/>
    /// Data Distribution Calculators should recalculate the distribution
    /// </summary>
    /// <param name="xValues">A typed <see cref="ISciList{T}"/> of the x-values with which the DataSeries was initialized</param>
    /// <param name="yValues">A typed <see cref="ISciList{T}"/> of the y-values with which the DataSeries was initialized</param>
    /// <param name="indexWhereInserted">The zero based insertion index</param>
    /// <param name="insertedCount">The number of points inserted in the DataSeries</param>
    /// <param name="acceptsUnsortedData">True if the underlying DataSeries with which the calculator was initialized accepts unsorted data</param>
    public override void OnInsert(ISciList<TimeSpan> xValues, ISciList<float> yValues, int indexWhereInserted, int insertedCount, bool acceptsUnsortedData)
    {
        CheckSortAndScale(xValues, yValues, indexWhereInserted, insertedCount);

        // The insert has already been applied to the lists when this throws, so the data stays
        // unsorted.
        if (!acceptsUnsortedData && !SortedAscending)
        {
            throw new InvalidOperationException(StringResources.GetString(247878));
        }
    }

    /// <summary>
    /// Occurs when the Data changes e.g. when the user called UpdateAt
    /// <para/>
    /// Data Distribution Calculators should recalculate the distribution
    /// </summary>
    /// <param name="yValues">A typed <see cref="ISciList{T}"/> of the y-values with which the DataSeries was initialized</param>
    /// <param name="indexWhereUpdated">The zero based index where the update was performed in the DataSeries</param>
    /// <param name="updatedCount">The number of points updated</param>
    /// <param name="acceptsUnsortedData">True if the underlying DataSeries with which the calculator was initialized accepts unsorted data</param>
    public override void OnUpdate(ISciList<float> yValues, int indexWhereUpdated, int updatedCount, bool acceptsUnsortedData)
    {
        //// No need to analyze / filter X-Values on update. Here we only check the Y-Values.
        CheckUpdated(yValues, indexWhereUpdated, updatedCount);
    }

    /// <summary>
    /// Occurs when the Data changes e.g. when the user called RemoveAt <para/>
    /// Data Distribution Calculators should recalculate the distribution
    /// </summary>
    /// <param name="xValues">A typed <see cref="ISciList{T}"/> of the x-values with which the DataSeries was initialized</param>
    /// <param name="yValues">A typed <see cref="ISciList{T}"/> of the y-values with which the DataSeries was initialized</param>
    /// <param name="acceptsUnsortedData">True if the underlying DataSeries with which the calculator was initialized accepts unsorted data</param>
    public override void OnRemove(ISciList<TimeSpan> xValues, ISciList<float> yValues, bool acceptsUnsortedData)
    {
        CheckRemoved(xValues, yValues);

        if (!acceptsUnsortedData && !SortedAscending)
        {
            throw new InvalidOperationException(StringResources.GetString(249384));
        }
    }

    /// <summary>
    /// Clears the calculator, resetting to an initial clean state
    /// </summary>
    public override void Clear()
    {
        base.Clear();
        MinXSpacing = double.MaxValue;
        _xSpacing = 1.0;
    }

    /// <summary>
    /// Recalculates the X spacing over the whole data and rechecks the Y flags which are set
    /// </summary>
    /// <param name="xList">The x-values</param>
    /// <param name="yList">The y-values</param>
    private void CheckRemoved(ISciList<TimeSpan> xList, ISciList<float> yList)
    {
        double minXSpacing;
        // The tolerance comes from the last known spacing.
        double tolerance = _xSpacing * X_SPACING_TOLERANCE;

        //// If we're removing points, recalculate the X distribution over the whole data
        DataIsEvenlySpaced = xList.IsEvenlySpaced(0, xList.Count, tolerance, out minXSpacing);
        _xSpacing = DataIsEvenlySpaced ? minXSpacing : _xSpacing;
        RecomputeSortedAscending(xList);
        MinXSpacing = minXSpacing;

        // Y flags can only turn false after a removal, so only flags that are set are rechecked,
        // over the whole data; one combined scan covers both flags.
        if (DataContainsNaN && DataContainsBoundaryValues)
        {
            var yStats = ValueScanner.ScanFlags<float>(yList.ItemsArray, 0, yList.Count);
            DataContainsNaN = yStats.ContainsNaN;
            DataContainsBoundaryValues = yStats.ContainsBoundaryValues;
            return;
        }

        if (DataContainsNaN)
        {
            DataContainsNaN = yList.ContainsNaN(0, yList.Count);
            return;
        }

        if (DataContainsBoundaryValues)
        {
            DataContainsBoundaryValues = yList.ContainsBoundaryValues(0, yList.Count);
        }
    }

    /// <summary>
    /// Checks the appended X values for whether data is sorted ascending and evenly spaced, then checks the appended Y values
    /// </summary>
    /// <param name="xSrc">The x-values</param>
    /// <param name="ySrc">The y-values</param>
    /// <param name="count">Number of appended points</param>
    private void CheckSortAndScaleAppended(ISciList<TimeSpan> xSrc, ISciList<float> ySrc, int count)
    {
        double dt;
        int totalCount = xSrc.Count;
        // Index of the first appended point; 0 when the appended points are the whole data.
        int startIndex = totalCount - count;

        if (SortedAscending)
        {
            // A single point is trivially sorted, so only the join with the previous point
            // decides.
            bool appendedSorted = count == 1 || xSrc.IsSortedAscending(startIndex, count);
            // The join check compares the first appended point with the last existing one, e.g.
            // existing ..., 5s then appended 4s, 6s gives false.
            bool joinSorted = totalCount <= 1 || startIndex <= 0 || xSrc[startIndex] >= xSrc[startIndex - 1];
            // Once false, SortedAscending is never set back to true here; only a remove or Clear
            // resets it.
            SortedAscending = appendedSorted & joinSorted;
        }

        //// Update the evenly-spaced check
        double dx = 1.0;
        double tolerance = _xSpacing * X_SPACING_TOLERANCE;
        var isEvenlySpaced = count == 1 || xSrc.IsEvenlySpaced(startIndex, count, tolerance, out dx);
        // dx is only a measured gap when more than one point was appended; otherwise it is the 1.0
        // default and must not reach MinXSpacing.
        MinXSpacing = count > 1 && dx < MinXSpacing ? dx : MinXSpacing;

        // If any point is not evenly spaced, the entire collection is not
        if (isEvenlySpaced == false)
        {
            EvenlySpaced = false;
        }
        // A single earlier point gives no spacing yet, so an even block sets it.
        if (startIndex == 1 && count >= 2 && isEvenlySpaced)
        {
            _xSpacing = dx;
        }
        // If we're appending lots of new points with a totally different spacing, flag it as not evenly spaced.
        if (totalCount > count && count >= 2 && Math.Abs(_xSpacing - dx) > tolerance)
        {
            EvenlySpaced = false;
        }

        if (startIndex > 0)
        {
            var previous = XVal(xSrc[startIndex - 1]);
            dt = XVal(xSrc[startIndex]) - previous;

            // With at most two points there is no established spacing to compare against, so only
            // a zero gap (duplicate X) breaks even spacing.
            if (xSrc.Count <= 2)
            {
                if (dt == 0)
                {
                    EvenlySpaced = false;
                }
            }
            else if (Math.Abs(dt - _xSpacing) > tolerance)
            {
                EvenlySpaced = false;
            }

            // The join gap becomes the new spacing only while the data is still even, so later
            // tolerances scale with the real step.
            _xSpacing = EvenlySpaced ? dt : _xSpacing;

            // Zero gaps (duplicate X) are ignored so MinXSpacing stays a usable positive step.
            MinXSpacing = dt < MinXSpacing && dt != 0 ? dt : MinXSpacing;
        }
        // If the appended points make up the whole data, take the spacing from them
        if (startIndex == 0)
        {
            // With no earlier point there is no join gap, so the spacing comes from the appended
            // range; with one point dx is the 1.0 default.
            _xSpacing = EvenlySpaced ? dx : _xSpacing;
        }

        CheckFilter(ySrc, startIndex, count);
    }

    /// <summary>
    /// Checks the inserted X values and their neighbours for whether data is sorted ascending and evenly spaced, then checks the inserted Y values
    /// </summary>
    /// <param name="xSrc">The x-values</param>
    /// <param name="ySrc">The y-values</param>
    /// <param name="startIndex">Index of the first inserted point</param>
    /// <param name="count">Number of inserted points</param>
    private void CheckSortAndScale(ISciList<TimeSpan> xSrc, ISciList<float> ySrc, int startIndex, int count)
    {
        double dt;
        // Index of the last inserted point; at or past the end of the list when inserting at the
        // end.
        int lastIndex = startIndex + count - 1;

        if (SortedAscending)
        {
            // Sorted only if the inserted range is sorted and both joins hold: previous point <=
            // first inserted, and last inserted <= following point.
            SortedAscending = (count == 1 || xSrc.IsSortedAscending(startIndex, count))
                && (startIndex == 0 || xSrc[startIndex] >= xSrc[startIndex - 1])
                && (lastIndex >= xSrc.Count - 1 || xSrc[lastIndex] <= xSrc[lastIndex + 1]);
        }

        //// Update the evenly-spaced check
        double dx = 1.0;
        double tolerance = _xSpacing * X_SPACING_TOLERANCE;
        var isEvenlySpaced = count == 1 || xSrc.IsEvenlySpaced(startIndex, count, tolerance, out dx);
        MinXSpacing = count > 1 && dx < MinXSpacing ? dx : MinXSpacing;

        // If any point is not evenly spaced, the entire collection is not
        if (isEvenlySpaced == false)
        {
            EvenlySpaced = false;
        }
        // If we're inserting lots of new points with a totally different spacing, flag it as not evenly spaced.
        if (xSrc.Count > count && count >= 2 && Math.Abs(_xSpacing - dx) > tolerance)
        {
            EvenlySpaced = false;
        }

        if (startIndex > 0)
        {
            var previous = XVal(xSrc[startIndex - 1]);
            dt = XVal(xSrc[startIndex]) - previous;

            if (xSrc.Count <= 2)
            {
                if (dt == 0)
                {
                    EvenlySpaced = false;
                }
            }
            else if (Math.Abs(dt - _xSpacing) > tolerance)
            {
                EvenlySpaced = false;
            }

            _xSpacing = EvenlySpaced ? dt : _xSpacing;

            MinXSpacing = dt < MinXSpacing && dt != 0 ? dt : MinXSpacing;
        }
        // Inserting in the middle also creates a gap to the following point, which is checked the
        // same way as the gap to the preceding point.
        if (lastIndex < xSrc.Count - 1)
        {
            var last = XVal(xSrc[lastIndex]);
            dt = XVal(xSrc[lastIndex + 1]) - last;

            if (xSrc.Count <= 2)
            {
                if (dt == 0)
                {
                    EvenlySpaced = false;
                }
            }
            else if (Math.Abs(dt - _xSpacing) > tolerance)
            {
                EvenlySpaced = false;
            }

            // When both joins exist, this gap overwrites the spacing taken from the preceding
            // join.
            _xSpacing = EvenlySpaced ? dt : _xSpacing;

            MinXSpacing = dt < MinXSpacing && dt != 0 ? dt : MinXSpacing;
        }
        // If the inserted points make up the whole data, take the spacing from them
        if (startIndex == 0 && lastIndex >= xSrc.Count - 1)
        {
            _xSpacing = EvenlySpaced ? dx : _xSpacing;
        }

        CheckFilter(ySrc, startIndex, count);
    }

    /// <summary>
    /// Checks the Y-values for NaN and boundary values
    /// </summary>
    /// <param name="ySrc">The y-values</param>
    /// <param name="yStartIndex">Index of the first new point</param>
    /// <param name="updateCount">Number of new points</param>
    private void CheckFilter(ISciList<float> ySrc, int yStartIndex, int updateCount)
    {
        // With update checks on, new Y values are handled like changed values, so set flags are
        // rechecked over the whole data.
        if (_useUpdateChecks)
        {
            CheckUpdated(ySrc, yStartIndex, updateCount);
            return;
        }
        //// For DataContainsNan and DataContainsBoundaryValues we need to test only the new data, because
        //// once these flags are set they stay set
        if (!DataContainsNaN && !DataContainsBoundaryValues)
        {
            var values = ValueScanner.ScanFlags<float>(ySrc.ItemsArray, yStartIndex, updateCount);
            DataContainsNaN = values.ContainsNaN;
            DataContainsBoundaryValues = values.ContainsBoundaryValues;
            return;
        }
        // Once we know there's one NaN or boundary value we don't need to keep checking for it
        if (!DataContainsNaN)
        {
            DataContainsNaN = ySrc.ContainsNaN(yStartIndex, updateCount);
        }
        if (!DataContainsBoundaryValues)
        {
            DataContainsBoundaryValues = ySrc.ContainsBoundaryValues(yStartIndex, updateCount);
        }
    }

    /// <summary>
    /// Checks the Y-values for NaN and boundary values after they were changed. Flags which are set are rechecked over the whole data
    /// </summary>
    /// <param name="ySrc">The y-values</param>
    /// <param name="yStartIndex">Index of the first changed point</param>
    /// <param name="updateCount">Number of changed points</param>
    private void CheckUpdated(ISciList<float> ySrc, int yStartIndex, int updateCount)
    {
        // Changed values can clear a flag, so set flags need a full scan; when both are set, one
        // combined scan covers them.
        if (DataContainsNaN && DataContainsBoundaryValues)
        {
            var flags = ValueScanner.ScanFlags<float>(ySrc.ItemsArray, 0, ySrc.Count);
            DataContainsNaN = flags.ContainsNaN;
            DataContainsBoundaryValues = flags.ContainsBoundaryValues;
            return;
        }

        // No flag set: a changed value can only set a flag, so scanning the changed range is
        // enough.
        if (!DataContainsNaN && !DataContainsBoundaryValues)
        {
            var values = ValueScanner.ScanFlags<float>(ySrc.ItemsArray, yStartIndex, updateCount);
            DataContainsNaN = values.ContainsNaN;
            DataContainsBoundaryValues = values.ContainsBoundaryValues;
            return;
        }

        // A set flag is rechecked over all data because the changed points may have held the only
        // NaN; an unset flag only needs the changed range.
        DataContainsNaN = DataContainsNaN
            ? ySrc.ContainsNaN(0, ySrc.Count)
            : ySrc.ContainsNaN(yStartIndex, updateCount);

        DataContainsBoundaryValues = DataContainsBoundaryValues
            ? ySrc.ContainsBoundaryValues(0, ySrc.Count)
            : ySrc.ContainsBoundaryValues(yStartIndex, updateCount);
    }

    /// <summary>
    /// X-values are compared as tick counts, so all spacings and tolerances are in ticks.
    /// </summary>
    private static double XVal(TimeSpan value)
    {
        return value.Ticks;
    }
}
