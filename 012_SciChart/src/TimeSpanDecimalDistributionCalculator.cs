using System;
using System.Collections.Generic;
using SciChart.Charting.Model.DataSeries;
using SciChart.Data.Model;

/// <summary>
/// Tracks sort order, even spacing, typical and minimum X spacing in ticks, and NaN or boundary Y
/// values as the series changes.
/// </summary>
internal sealed class TimeSpanDecimalDistributionCalculator : BaseDataDistributionCalculator<TimeSpan, decimal>
{
    private const double CompareFactor = 0.000125;

    private readonly bool _containsNaN;

    /// <summary>
    /// Typical X spacing in ticks; starts at 1 so the first comparison tolerance is not zero.
    /// </summary>
    private double _timeSpanInTicks = 1;

    public TimeSpanDecimalDistributionCalculator(bool containsNaN)
    {
        ArrivesSorted = true;
        ArrivesEvenlySpaced = true;
        // Starts at the largest value so the first measured spacing always replaces it.
        MinXSpacing = double.MaxValue;
        _containsNaN = containsNaN;
    }

    public bool ArrivesSorted
    {
        get { return this.DataIsSortedAscending; }
        set { this.DataIsSortedAscending = value; }
    }
    public bool ArrivesEvenlySpaced
    {
        get { return this.DataIsEvenlySpaced; }
        set { this.DataIsEvenlySpaced = value; }
    }

    internal double TypicalXSpacing
    {
        get { return _timeSpanInTicks; }
    }

    public override void OnAppend(ISciList<TimeSpan> xValues, ISciList<decimal> yValues, int appendedCount,
        bool acceptsUnsortedData)
    {
        OnAppendInternal(xValues, yValues, appendedCount);

        // The flags are updated before the check, so they already reflect the new data when the
        // exception is thrown.
        if (!acceptsUnsortedData)
        {
            if (!this.DataIsSortedAscending)
            {
                throw new InvalidOperationException(StringResources.GetString(262104));
            }
        }
    }

    private void OnAppendInternal(ISciList<TimeSpan> xValues, ISciList<decimal> yValues, int appendedCount)
    {
        IList<TimeSpan> xList = xValues;
        int count = xList.Count;
        int index = count - appendedCount;

        if (this.DataIsSortedAscending)
        {
            bool isSortedAscending = appendedCount == 1 || xValues.IsSortedAscending(index, appendedCount);
            // The first appended X must not fall below the last existing X; equal values still
            // count as sorted.
            bool removesDuplicatesValuesAscending = count <= 1 || index <= 0 || xList[index] >= xList[index - 1];

            this.DataIsSortedAscending = isSortedAscending && removesDuplicatesValuesAscending;
        }

        double xSpacingCorrected = 1d;

        // Tolerance scales with the current typical spacing: at one second (10,000,000 ticks) gaps
        // may differ by up to 1,250 ticks and still count as even.
        var tolerance = this._timeSpanInTicks * CompareFactor;
        bool evenlySpacedTest = appendedCount == 1 || xValues.IsEvenlySpaced(index, appendedCount, tolerance, out xSpacingCorrected);

        // A single point gives no spacing of its own, so the minimum is only taken from blocks of
        // two or more.
        if (appendedCount > 1)
        {
            MinXSpacing = xSpacingCorrected < MinXSpacing ? xSpacingCorrected : MinXSpacing;
        }

        if (!evenlySpacedTest)
        {
            this.DataIsEvenlySpaced = false;
        }

        // A single earlier point gives no spacing yet, so an even block sets it.
        if (index == 1 && appendedCount >= 2 && evenlySpacedTest)
        {
            this._timeSpanInTicks = xSpacingCorrected;
        }

        // A block of two or more points appended to existing data must match the spacing already
        // tracked.
        if (count > appendedCount && appendedCount >= 2)
        {
            if (Math.Abs(this._timeSpanInTicks - xSpacingCorrected) > tolerance)
            {
                this.DataIsEvenlySpaced = false;
            }
        }

        // Compare the spacing to the point before the appended range
        if (index > 0)
        {
            // Spacing is measured in ticks, so a one-second gap gives a delta of 10,000,000.
            double xCurrent = ToDouble(xList[index - 1]);

            var delta = ToDouble(xList[index]) - xCurrent;

            if (count > 2)
            {
                if (Math.Abs(delta - this._timeSpanInTicks) > tolerance)
                {
                    this.DataIsEvenlySpaced = false;
                }
            }
            else
            {
                // With two points or fewer there is no earlier spacing to match, so only a
                // duplicate X breaks even spacing.
                if (delta == 0)
                {
                    this.DataIsEvenlySpaced = false;
                }
            }

            if (this.DataIsEvenlySpaced)
            {
                // The typical spacing is only replaced while the series is still evenly spaced, so
                // after the first uneven gap it stays at its last even value.
                this._timeSpanInTicks = delta;
            }

            // A zero gap from a duplicate X is skipped so MinXSpacing never becomes zero.
            MinXSpacing = delta < MinXSpacing && delta != 0 ? delta : MinXSpacing;
        }

        // The first block of data sets the typical spacing from its own measured spacing.
        if (index == 0)
        {
            if (this.DataIsEvenlySpaced)
            {
                this._timeSpanInTicks = xSpacingCorrected;
            }
        }

        // Scan Y values to find out if there are NaN or infinite values
        OnAppendOrUpdateYValues(yValues, index, appendedCount);
    }

    public override void OnInsert(ISciList<TimeSpan> xValues, ISciList<decimal> yValues, int indexWhereInserted,
        int insertedCount, bool acceptsUnsortedData)
    {
        OnInsertInternal(xValues, yValues, indexWhereInserted, insertedCount);

        if (!acceptsUnsortedData)
        {
            if (!this.DataIsSortedAscending)
            {
                throw new InvalidOperationException(StringResources.GetString(261570));
            }
        }
    }

    private void OnInsertInternal(ISciList<TimeSpan> xValues, ISciList<decimal> yValues, int indexWhereInserted,
        int insertedCount)
    {
        IList<TimeSpan> xList = xValues;
        int count = xList.Count;
        int lastInserted = indexWhereInserted + insertedCount - 1;

        if (this.DataIsSortedAscending)
        {
            bool isSortedAscending = insertedCount == 1 || xValues.IsSortedAscending(indexWhereInserted, insertedCount);

            // The range is sorted only if its first point is not below its left neighbour and its
            // last point is not above its right neighbour.
            if (isSortedAscending && indexWhereInserted != 0 && xList[indexWhereInserted] < xList[indexWhereInserted - 1])
            {
                isSortedAscending = false;
            }

            if (isSortedAscending && lastInserted < count - 1)
            {
                isSortedAscending = xList[lastInserted] <= xList[lastInserted + 1];
            }

            this.DataIsSortedAscending = isSortedAscending;
        }

        double xSpacingCorrected = 1d;

        var tolerance = this._timeSpanInTicks * CompareFactor;
        bool evenlySpacedTest = insertedCount == 1 || xValues.IsEvenlySpaced(indexWhereInserted, insertedCount, tolerance, out xSpacingCorrected);

        if (insertedCount > 1)
        {
            MinXSpacing = xSpacingCorrected < MinXSpacing ? xSpacingCorrected : MinXSpacing;
        }

        if (!evenlySpacedTest)
        {
            this.DataIsEvenlySpaced = false;
        }

        if (count > insertedCount && insertedCount >= 2)
        {
            if (Math.Abs(this._timeSpanInTicks - xSpacingCorrected) > tolerance)
            {
                this.DataIsEvenlySpaced = false;
            }
        }

        // Compare the spacing to the point before the inserted range
        if (indexWhereInserted > 0)
        {
            double xCurrent = ToDouble(xList[indexWhereInserted - 1]);

            var delta = ToDouble(xList[indexWhereInserted]) - xCurrent;

            if (count > 2)
            {
                if (Math.Abs(delta - this._timeSpanInTicks) > tolerance)
                {
                    this.DataIsEvenlySpaced = false;
                }
            }
            else
            {
                if (delta == 0)
                {
                    this.DataIsEvenlySpaced = false;
                }
            }

            if (this.DataIsEvenlySpaced)
            {
                this._timeSpanInTicks = delta;
            }

            MinXSpacing = delta < MinXSpacing && delta != 0 ? delta : MinXSpacing;
        }

        // Compare the spacing to the point after the inserted range
        if (lastInserted < count - 1)
        {
            double xCurrent = ToDouble(xList[lastInserted]);

            var delta = ToDouble(xList[lastInserted + 1]) - xCurrent;

            if (count > 2)
            {
                if (Math.Abs(delta - this._timeSpanInTicks) > tolerance)
                {
                    this.DataIsEvenlySpaced = false;
                }
            }
            else
            {
                if (delta == 0)
                {
                    this.DataIsEvenlySpaced = false;
                }
            }

            if (this.DataIsEvenlySpaced)
            {
                this._timeSpanInTicks = delta;
            }

            MinXSpacing = delta < MinXSpacing && delta != 0 ? delta : MinXSpacing;
        }

        // The inserted range forms the whole series only when it starts at zero and reaches the
        // last index, and only then is its own spacing taken as typical.
        if (indexWhereInserted == 0 && lastInserted >= count - 1)
        {
            if (this.DataIsEvenlySpaced)
            {
                this._timeSpanInTicks = xSpacingCorrected;
            }
        }

        OnAppendOrUpdateYValues(yValues, indexWhereInserted, insertedCount);
    }

    private void OnAppendOrUpdateYValues(ISciList<decimal> yValues, int index, int count)
    {
        // The containsNaN flag passed to the constructor selects the path that rescans the whole
        // series whenever a flag is already set.
        bool doneInspect = _containsNaN;

        if (doneInspect)
        {
            OnAppendOrUpdateYValuesInternal(yValues, index, count);
            return;
        }

        // While neither flag is set, one combined scan of the new range sets both.
        if (!DataContainsNaN)
        {
            bool foundInf = this.DataContainsBoundaryValues;
            if (!foundInf)
            {
                var data = ValueScanner.ScanFlags<decimal>(yValues.ItemsArray, index, count);
                DataContainsNaN = data.ContainsNaN;
                DataContainsBoundaryValues = data.ContainsBoundaryValues;
                return;
            }
        }

        // Only scan range which is appended / updated above
        if (!DataContainsNaN)
        {
            DataContainsNaN = yValues.ContainsNaN(index, count);
        }

        // Only scan range which is appended / updated above
        if (!DataContainsBoundaryValues)
        {
            DataContainsBoundaryValues = yValues.ContainsBoundaryValues(index, count);
        }
    }

    private void OnAppendOrUpdateYValuesInternal(ISciList<decimal> yValues, int index, int count)
    {
        IList<decimal> yList = yValues;

        // With both flags set, one full sweep is cheaper than two separate full scans and can
        // clear either flag.
        if (DataContainsNaN && DataContainsBoundaryValues)
        {
            // obtain all values in one sweep
            var data = ValueScanner.ScanFlags<decimal>(yValues.ItemsArray, 0, yList.Count);
            DataContainsNaN = data.ContainsNaN;
            DataContainsBoundaryValues = data.ContainsBoundaryValues;
            return;
        }

        if (!DataContainsNaN && !DataContainsBoundaryValues)
        {
            var data = ValueScanner.ScanFlags<decimal>(yValues.ItemsArray, index, count);
            DataContainsNaN = data.ContainsNaN;
            DataContainsBoundaryValues = data.ContainsBoundaryValues;
            return;
        }

        // A flag that is already set is rechecked over the whole series because the updated values
        // may have removed the last NaN; a clear flag needs only the updated range.
        if (DataContainsNaN)
        {
            DataContainsNaN = yValues.ContainsNaN(0, yList.Count);
        }
        else
        {
            DataContainsNaN = yValues.ContainsNaN(index, count);
        }

        if (DataContainsBoundaryValues)
        {
            DataContainsBoundaryValues = yValues.ContainsBoundaryValues(0, yList.Count);
        }
        else
        {
            DataContainsBoundaryValues = yValues.ContainsBoundaryValues(index, count);
        }
    }

    public override void OnUpdate(ISciList<decimal> yValues, int indexWhereUpdated, int updatedCount,
        bool acceptsUnsortedData)
    {
        // Updates change only Y values, so sort order and spacing are left as they are.
        OnAppendOrUpdateYValuesInternal(yValues, indexWhereUpdated, updatedCount);
    }

    public override void OnRemove(ISciList<TimeSpan> xValues, ISciList<decimal> yValues, bool acceptsUnsortedData)
    {
        OnRemoveInternal(xValues, yValues);

        if (!acceptsUnsortedData)
        {
            if (!this.DataIsSortedAscending)
            {
                throw new InvalidOperationException(StringResources.GetString(246708));
            }
        }
    }

    private void OnRemoveInternal(ISciList<TimeSpan> xValues, ISciList<decimal> yValues)
    {
        IList<TimeSpan> xList = xValues;
        IList<decimal> yList = yValues;

        double minXSpacing;

        double tolerance = this._timeSpanInTicks * CompareFactor;
        // After a removal the spacing is checked again over the whole series, replacing both the
        // even-spacing flag and the minimum spacing.
        this.DataIsEvenlySpaced = xValues.IsEvenlySpaced(0, xList.Count, tolerance, out minXSpacing);
        this._timeSpanInTicks = this.DataIsEvenlySpaced ? minXSpacing : this._timeSpanInTicks;
        RecomputeSortedAscending(xValues);
        this.MinXSpacing = minXSpacing;

        // Removing points can only clear the NaN and boundary flags
        if (DataContainsNaN && DataContainsBoundaryValues)
        {
            var data = ValueScanner.ScanFlags<decimal>(yValues.ItemsArray, 0, yList.Count);
            DataContainsNaN = data.ContainsNaN;
            DataContainsBoundaryValues = data.ContainsBoundaryValues;
            return;
        }

        // Only flags that are set are rechecked, since removing points cannot introduce NaN or
        // boundary values.
        if (DataContainsNaN)
        {
            DataContainsNaN = yValues.ContainsNaN(0, yList.Count);
            return;
        }

        if (DataContainsBoundaryValues)
        {
            DataContainsBoundaryValues = yValues.ContainsBoundaryValues(0, yList.Count);
        }
    }

    public override void Clear()
    {
        base.Clear();
        // Resets to the constructor defaults so the next data set is measured from scratch.
        this._timeSpanInTicks = 1;
        MinXSpacing = double.MaxValue;
    }

    private static double ToDouble(TimeSpan value)
    {
        return value.Ticks;
    }
}
