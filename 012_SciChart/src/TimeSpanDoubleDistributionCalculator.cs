using System;
using System.Collections.Generic;
using SciChart.Charting.Model.DataSeries;
using SciChart.Core.Extensions;
using SciChart.Core.Utility;
using SciChart.Data.Model;
using SciChart.Data.Numerics;

/// <summary>
/// Tracks the sort order and spacing of the <see cref="TimeSpan"/> XValues of a data series, together with
/// whether its YValues contain NaN or boundary values, as data is appended, inserted, updated or removed.
/// </summary>
internal sealed class TimeSpanDoubleDistributionCalculator : BaseDataDistributionCalculator<TimeSpan, double>
{
    #region Fields

    /// <summary>
    /// Relative tolerance, scaled by the previous difference, used when comparing XValue steps
    /// </summary>
    private const double Tolerance = 0.000125;

    /// <summary>
    /// When true, Y flags on append and insert are recalculated, and can be cleared, instead of
    /// only being raised.
    /// </summary>
    private readonly bool _checkEvenlySpacedStrict;

    /// <summary>
    /// The previous difference recorded between subsequent XValues. Used to determine whether subsequent
    /// calls to Append/Insert/Remove etc... have the same XValue-step
    /// </summary>
    private double _previousDifference = 1.0;

    #endregion

    #region Constructor and Initialize

    public TimeSpanDoubleDistributionCalculator(bool checkSpacingStrict)
    {
        TrackSortedAscending = true;
        TrackEvenlySpaced = true;
        // MaxValue is a sentinel so that the first real spacing always replaces it.
        MinXSpacing = double.MaxValue;
        _checkEvenlySpacedStrict = checkSpacingStrict;
    }

    #endregion

    #region Public Methods

    public bool TrackSortedAscending
    {
        get { return DataIsSortedAscending; }
        set { DataIsSortedAscending = value; }
    }

    public bool TrackEvenlySpaced
    {
        get { return DataIsEvenlySpaced; }
        set { DataIsEvenlySpaced = value; }
    }

    internal double CurrentSpacing
    {
        get { return _previousDifference; }
    }

    /// <summary>
    /// Updates and sets the <see cref="IDataDistributionCalculator{T}" /> after one or more point is Appended to the <see cref="IDataSeries{TX,TY}" />
    /// </summary>
    /// <param name="xValues">The XValues after data has been Appended</param>
    /// <param name="yValues">TThe YValues after data has been Appended</param>
    /// <param name="appendedCount">The number of data points appended to the end of XValues/YValues</param>
    /// <param name="acceptsUnsortedData">True if <see cref="IDataSeries{TX,TY}.AcceptsUnsortedData"/> is true.</param>
    /// <exception cref="System.InvalidOperationException">if <paramref name="acceptsUnsortedData"/> is false and value is out of order</exception>
    public override void OnAppend(ISciList<TimeSpan> xValues, ISciList<double> yValues, int appendedCount, bool acceptsUnsortedData)
    {
        UpdateOnAppend(xValues, yValues, appendedCount);

        if (!acceptsUnsortedData && !DataIsSortedAscending)
        {
            // The flags are updated before throwing, so after this exception the calculator
            // already reflects the rejected data.
            throw new InvalidOperationException(StringResources.GetString(246174));
        }
    }

    private void UpdateOnAppend(ISciList<TimeSpan> xValues, ISciList<double> yValues, int appendedCount)
    {
        var xList = (IList<TimeSpan>)xValues;
        int count = xList.Count;
        int startIndex = count - appendedCount;

        if (TrackSortedAscending)
        {
            bool appendedSorted = appendedCount == 1 || xValues.IsSortedAscending(startIndex, appendedCount);
            // The first appended X must not be below the last existing X. Equal values still count
            // as sorted.
            bool joinSorted = count <= 1 || startIndex <= 0 || xList[startIndex] >= xList[startIndex - 1];
            // Non-short-circuit & is used, and both parts are already evaluated. Once unsorted,
            // the flag is never re-checked on append, so it stays false until a remove, Clear or an
            // explicit set.
            TrackSortedAscending = appendedSorted & joinSorted;
        }

        double xSpacing = 1.0;
        // The tolerance scales with the current step. For example, a recorded step of 10,000,000
        // ticks (one second) allows a difference of up to 1,250 ticks before data counts as
        // unevenly spaced.
        double tolerance = _previousDifference * Tolerance;
        bool evenlySpaced = appendedCount == 1 || xValues.IsEvenlySpaced(startIndex, appendedCount, tolerance, out xSpacing);
        if (appendedCount > 1)
        {
            MinXSpacing = xSpacing < MinXSpacing ? xSpacing : MinXSpacing;
        }
        if (!evenlySpaced)
        {
            TrackEvenlySpaced = false;
        }
        // A series of one point has no recorded step yet, so an evenly spaced block supplies it.
        if (startIndex == 1 && appendedCount >= 2 && evenlySpaced)
        {
            _previousDifference = xSpacing;
            tolerance = _previousDifference * Tolerance;
        }
        // Only multi-point appends to a non-empty series compare their internal step with the
        // recorded step. A single point has no internal step, so it is judged only by its join
        // below.
        if (count > appendedCount && appendedCount >= 2 && Math.Abs(_previousDifference - xSpacing) > tolerance)
        {
            TrackEvenlySpaced = false;
        }

        if (startIndex > 0)
        {
            double previous = ConvertToTicks(xList[startIndex - 1]);
            double joinSpacing = ConvertToTicks(xList[startIndex]) - previous;
            // With two or fewer points there is no earlier step to compare against, so only a zero
            // gap (duplicate X) breaks even spacing.
            if (xList.Count <= 2)
            {
                if (joinSpacing == 0.0)
                {
                    TrackEvenlySpaced = false;
                }
            }
            else if (Math.Abs(joinSpacing - _previousDifference) > tolerance)
            {
                TrackEvenlySpaced = false;
            }
            // The recorded step moves to the join gap only while spacing is still even. Once
            // spacing is uneven, later comparisons keep using the last even step.
            _previousDifference = TrackEvenlySpaced ? joinSpacing : _previousDifference;
            // A zero gap never lowers MinXSpacing, so duplicate X values leave the smallest
            // non-zero spacing in place.
            MinXSpacing = joinSpacing < MinXSpacing && joinSpacing != 0.0 ? joinSpacing : MinXSpacing;
        }

        // When the whole series was appended in one call there is no join gap, so the block's own
        // step becomes the recorded step.
        if (startIndex == 0)
        {
            _previousDifference = TrackEvenlySpaced ? xSpacing : _previousDifference;
        }

        UpdateYValueFlags(yValues, startIndex, appendedCount);
    }

    /// <summary>
    /// Updates and sets the <see cref="IDataDistributionCalculator{T}" /> after one or more points are Inserted to the <see cref="IDataSeries{TX,TY}" />
    /// </summary>
    /// <param name="xValues">The XValues after data has been inserted</param>
    /// <param name="yValues">TThe YValues after data has been inserted</param>
    /// <param name="indexWhereInserted">The index where inserted</param>
    /// <param name="insertedCount">The number of data points inserted</param>
    /// <param name="acceptsUnsortedData">True if <see cref="IDataSeries{TX,TY}.AcceptsUnsortedData" /> is true.</param>
    /// <exception cref="System.InvalidOperationException">if <paramref name="acceptsUnsortedData" /> is false and value is out of order</exception>
    public override void OnInsert(ISciList<TimeSpan> xValues, ISciList<double> yValues, int indexWhereInserted, int insertedCount, bool acceptsUnsortedData)
    {
        UpdateOnInsert(xValues, yValues, indexWhereInserted, insertedCount);

        if (!acceptsUnsortedData && !TrackSortedAscending)
        {
            throw new InvalidOperationException(StringResources.GetString(247680));
        }
    }

    private void UpdateOnInsert(ISciList<TimeSpan> xValues, ISciList<double> yValues, int indexWhereInserted, int insertedCount)
    {
        var xList = (IList<TimeSpan>)xValues;
        int endIndex = indexWhereInserted + insertedCount - 1;

        if (TrackSortedAscending)
        {
            bool sorted = insertedCount == 1 || xValues.IsSortedAscending(indexWhereInserted, insertedCount);
            if (sorted && indexWhereInserted != 0 && xList[indexWhereInserted] < xList[indexWhereInserted - 1])
            {
                sorted = false;
            }
            // The last inserted X must not exceed the existing X that now follows it.
            if (sorted && endIndex < xList.Count - 1)
            {
                sorted = xList[endIndex] <= xList[endIndex + 1];
            }
            TrackSortedAscending = sorted;
        }

        double xSpacing = 1.0;
        double tolerance = _previousDifference * Tolerance;
        bool evenlySpaced = insertedCount == 1 || xValues.IsEvenlySpaced(indexWhereInserted, insertedCount, tolerance, out xSpacing);
        if (insertedCount > 1)
        {
            MinXSpacing = xSpacing < MinXSpacing ? xSpacing : MinXSpacing;
        }
        if (!evenlySpaced)
        {
            TrackEvenlySpaced = false;
        }
        if (xList.Count > insertedCount && insertedCount >= 2 && Math.Abs(_previousDifference - xSpacing) > tolerance)
        {
            TrackEvenlySpaced = false;
        }

        if (indexWhereInserted > 0)
        {
            double previous = ConvertToTicks(xList[indexWhereInserted - 1]);
            double leadingSpacing = ConvertToTicks(xList[indexWhereInserted]) - previous;
            if (xList.Count <= 2)
            {
                if (leadingSpacing == 0.0)
                {
                    TrackEvenlySpaced = false;
                }
            }
            else if (Math.Abs(leadingSpacing - _previousDifference) > tolerance)
            {
                TrackEvenlySpaced = false;
            }
            _previousDifference = TrackEvenlySpaced ? leadingSpacing : _previousDifference;
            MinXSpacing = leadingSpacing < MinXSpacing && leadingSpacing != 0.0 ? leadingSpacing : MinXSpacing;
        }

        // The gap after the inserted block is checked against the recorded step the same way as
        // the gap before it, which the previous block may just have changed.
        if (endIndex < xList.Count - 1)
        {
            double last = ConvertToTicks(xList[endIndex]);
            double trailingSpacing = ConvertToTicks(xList[endIndex + 1]) - last;
            if (xList.Count <= 2)
            {
                if (trailingSpacing == 0.0)
                {
                    TrackEvenlySpaced = false;
                }
            }
            else if (Math.Abs(trailingSpacing - _previousDifference) > tolerance)
            {
                TrackEvenlySpaced = false;
            }
            _previousDifference = TrackEvenlySpaced ? trailingSpacing : _previousDifference;
            MinXSpacing = trailingSpacing < MinXSpacing && trailingSpacing != 0.0 ? trailingSpacing : MinXSpacing;
        }

        // The step of the inserted block is adopted only when the insert covers the whole list,
        // because then there are no neighbouring gaps.
        if (indexWhereInserted == 0 && endIndex >= xList.Count - 1)
        {
            _previousDifference = TrackEvenlySpaced ? xSpacing : _previousDifference;
        }

        UpdateYValueFlags(yValues, indexWhereInserted, insertedCount);
    }

    private void UpdateYValueFlags(ISciList<double> yValues, int startIndex, int count)
    {
        // In strict mode the Y flags are recomputed as on update, which can clear a flag that is
        // already set. Otherwise the flags are only ever raised.
        if (_checkEvenlySpacedStrict)
        {
            RecalculateYValueFlags(yValues, startIndex, count);
            return;
        }

        // When neither flag is set, one combined scan of the new range sets both.
        if (!DataContainsNaN && !DataContainsBoundaryValues)
        {
            RangeFlags flags = ValueScanner.ScanFlags<double>(yValues.ItemsArray, startIndex, count);
            DataContainsNaN = flags.ContainsNaN;
            DataContainsBoundaryValues = flags.ContainsBoundaryValues;
            return;
        }

        // Once a flag is true on append or insert it stays true, so only the flag still false
        // needs scanning.
        if (!DataContainsNaN)
        {
            DataContainsNaN = yValues.ContainsNaN(startIndex, count);
        }
        if (!DataContainsBoundaryValues)
        {
            DataContainsBoundaryValues = yValues.ContainsBoundaryValues(startIndex, count);
        }
    }

    /// <summary>
    /// Spacing is measured in ticks held as doubles, so the tolerance and MinXSpacing are in ticks.
    /// </summary>
    private static double ConvertToTicks(TimeSpan convertEpochValue)
    {
        return convertEpochValue.Ticks;
    }

    /// <summary>
    /// Updates and sets the <see cref="IDataDistributionCalculator{T}" /> after one or more points are Updated on the <see cref="IDataSeries{TX,TY}" />
    /// </summary>
    /// <param name="yValues">TThe YValues after data has been updated</param>
    /// <param name="indexWhereUpdated">The index in the data series where updated</param>
    /// <param name="updatedCount">The count of updated points</param>
    /// <param name="acceptsUnsortedData">True if <see cref="IDataSeries{TX,TY}.AcceptsUnsortedData" /> is true.</param>
    public override void OnUpdate(ISciList<double> yValues, int indexWhereUpdated, int updatedCount, bool acceptsUnsortedData)
    {
        this.RecalculateYValueFlags(yValues, indexWhereUpdated, updatedCount);
    }

    private void RecalculateYValueFlags(ISciList<double> yValues, int indexWhereUpdated, int updatedCount)
    {
        // The list is cast to ICollection for Count. The scans below use the same count over
        // ItemsArray.
        int yCount = yValues.Count;

        // When both flags are set, the whole list is rescanned, since the updated values may have
        // removed the last NaN or boundary value.
        if (DataContainsNaN && DataContainsBoundaryValues)
        {
            RangeFlags allFlags = ValueScanner.ScanFlags<double>(yValues.ItemsArray, 0, yCount);
            DataContainsNaN = allFlags.ContainsNaN;
            DataContainsBoundaryValues = allFlags.ContainsBoundaryValues;
            return;
        }

        // When neither flag is set, only the updated range can introduce one, so scanning that
        // range is enough.
        if (!DataContainsNaN && !DataContainsBoundaryValues)
        {
            RangeFlags rangeFlags = ValueScanner.ScanFlags<double>(yValues.ItemsArray, indexWhereUpdated, updatedCount);
            DataContainsNaN = rangeFlags.ContainsNaN;
            DataContainsBoundaryValues = rangeFlags.ContainsBoundaryValues;
            return;
        }

        // A set flag needs a full rescan to be cleared. A clear flag only needs the updated range.
        if (DataContainsNaN)
        {
            DataContainsNaN = yValues.ContainsNaN(0, yCount);
        }
        else
        {
            DataContainsNaN = yValues.ContainsNaN(indexWhereUpdated, updatedCount);
        }

        if (DataContainsBoundaryValues)
        {
            DataContainsBoundaryValues = yValues.ContainsBoundaryValues(0, yCount);
        }
        else
        {
            DataContainsBoundaryValues = yValues.ContainsBoundaryValues(indexWhereUpdated, updatedCount);
        }
    }

    /// <summary>
    /// Updates and sets the <see cref="IDataDistributionCalculator{T}" /> after one or more points are Removed from the <see cref="IDataSeries{TX,TY}" />
    /// </summary>
    /// <param name="xValues">The XValues after data has been removed</param>
    /// <param name="yValues">The YValues after data has been removed</param>
    /// <param name="acceptsUnsortedData">True if <see cref="IDataSeries{TX,TY}.AcceptsUnsortedData" /> is true.</param>
    /// <exception cref="System.InvalidOperationException">if <paramref name="acceptsUnsortedData" /> is false and value is out of order</exception>
    public override void OnRemove(ISciList<TimeSpan> xValues, ISciList<double> yValues, bool acceptsUnsortedData)
    {
        UpdateOnRemove(xValues, yValues);

        if (!acceptsUnsortedData && !TrackSortedAscending)
        {
            throw new InvalidOperationException(StringResources.GetString(246890));
        }
    }

    private void UpdateOnRemove(ISciList<TimeSpan> xValues, ISciList<double> yValues)
    {
        double xSpacing;
        double tolerance = _previousDifference * Tolerance;

        // After a removal, evenness and minimum spacing are recomputed over the whole remaining
        // list rather than adjusted. This overwrites MinXSpacing even where it was larger before.
        // The sort flag is recomputed too.
        DataIsEvenlySpaced = xValues.IsEvenlySpaced(0, xValues.Count, tolerance, out xSpacing);
        _previousDifference = DataIsEvenlySpaced ? xSpacing : _previousDifference;
        RecomputeSortedAscending(xValues);
        MinXSpacing = xSpacing;

        int yCount = yValues.Count;

        if (DataContainsNaN && DataContainsBoundaryValues)
        {
            RangeFlags flags = ValueScanner.ScanFlags<double>(yValues.ItemsArray, 0, yCount);
            DataContainsNaN = flags.ContainsNaN;
            DataContainsBoundaryValues = flags.ContainsBoundaryValues;
            return;
        }

        // This branch returns early, so the boundary flag is rescanned only when NaN was not
        // flagged.
        if (DataContainsNaN)
        {
            DataContainsNaN = yValues.ContainsNaN(0, yCount);
            return;
        }

        if (DataContainsBoundaryValues)
        {
            DataContainsBoundaryValues = yValues.ContainsBoundaryValues(0, yCount);
        }
    }

    public override void Clear()
    {
        base.Clear();

        // Clear restores the constructor's starting step and MinXSpacing sentinel, so the next
        // append starts fresh.
        _previousDifference = 1.0;
        MinXSpacing = double.MaxValue;
    }

    #endregion
}
