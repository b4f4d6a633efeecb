using System;
using SciChart.Charting.Model.DataSeries;
using SciChart.Core;
using SciChart.Core.Utility;
using SciChart.Data.Model;
using SciChart.Data.Utility;

internal sealed class DateTimeFloatDistributionCalculator : BaseDataDistributionCalculator<DateTime, float>
{
    /// <summary>
    /// Relative tolerance applied to the expected spacing when deciding whether spacing is even.
    /// </summary>
    private const double ToleranceCoefficient = 1.25e-4;
    private double _expectedSpacing = 1.0;
    private bool _checkNanValues;

    public DateTimeFloatDistributionCalculator(bool checkNanValues)
    {
        this.DataIsSortedAscending = true;
        this.DataIsEvenlySpaced = true;
        this.MinXSpacing = double.MaxValue;
        _checkNanValues = checkNanValues;
    }

    public bool IsSortedAscendingData
    {
        get { return this.DataIsSortedAscending; }
        set { this.DataIsSortedAscending = value; }
    }

    public bool IsEvenlySpacedData
    {
        get { return this.DataIsEvenlySpaced; }
        set { this.DataIsEvenlySpaced = value; }
    }

    internal double CurrentSpacing => _expectedSpacing;

    /// <summary>
    /// Distribution is updated before the sortedness check, so the flags reflect the new points
    /// even when the exception is thrown.
    /// </summary>
    public override void OnAppend(ISciList<DateTime> xValues, ISciList<float> yValues, int appendedCount, bool acceptsUnsortedData)
    {
        DoCheckDataDistributionOnUpdate(xValues, yValues, appendedCount);

        if (!acceptsUnsortedData)
        {
            if (!this.DataIsSortedAscending)
            {
                throw new InvalidOperationException(StringResources.GetString(199466));
            }
        }
    }

    private void DoCheckDataDistributionOnUpdate(ISciList<DateTime> xValues, ISciList<float> yValues, int appendedCount)
    {
        var xValuesCount = xValues.Count;
        int numPointsAppended = appendedCount;
        var updateFromIndex = xValuesCount - numPointsAppended; // count of points prior to insertion was

        if (this.DataIsSortedAscending)
        {
            // A single appended point is always sorted on its own; only the join with the previous
            // point is then checked.
            var isSorted = numPointsAppended == 1 || xValues.IsSortedAscending(updateFromIndex, numPointsAppended);

            var continuedAscOrder = xValuesCount <= 1 || updateFromIndex <= 0 || xValues[updateFromIndex] >= xValues[updateFromIndex - 1];
            this.DataIsSortedAscending = isSorted && continuedAscOrder;
        }

        double spacing = 1.0;
        // Tolerance scales with the expected spacing. For example, a spacing of 10,000,000 ticks
        // (one second) allows a deviation of 1,250 ticks.
        double tolerance = _expectedSpacing * ToleranceCoefficient;
        var isEvenlySpaced = numPointsAppended == 1 || xValues.IsEvenlySpaced(updateFromIndex, numPointsAppended, tolerance, out spacing);

        if (numPointsAppended > 1)
        {
            // Apply Min X Spacing only if there are multiple points added. 
            this.MinXSpacing = spacing < this.MinXSpacing ? spacing : this.MinXSpacing;
        }

        this.DataIsEvenlySpaced = this.DataIsEvenlySpaced && isEvenlySpaced;

        // A single earlier point gives no spacing yet, so an even block sets it.
        if (updateFromIndex == 1 && numPointsAppended >= 2 && isEvenlySpaced)
        {
            _expectedSpacing = spacing;
        }

        // This runs only when points existed before and at least two were appended, so that
        // spacing is a measured value and not the default of 1.0.
        if (xValuesCount > numPointsAppended && numPointsAppended >= 2)
        {
            var someSpacingOutsideOfRange = Math.Abs(_expectedSpacing - spacing) > tolerance;
            if (someSpacingOutsideOfRange)
            {
                this.DataIsEvenlySpaced = false;
            }
        }

        if (updateFromIndex > 0)
        {
            var prevX = ToDouble(xValues[updateFromIndex - 1]);

            // Gap between the last point that was already present and the first new one, in ticks;
            // checked against the expected spacing so that a jump at the join clears the evenly
            // spaced flag.
            var diff = ToDouble(xValues[updateFromIndex]) - prevX;

            // With two points or fewer there is no earlier spacing to compare against, so only a
            // zero gap (a duplicate timestamp) counts as uneven.
            if (xValuesCount > 2)
            {
                var thirdOrEvenToEndSpacingNotEqualToExpected = Math.Abs(diff - _expectedSpacing) > tolerance;

                if (thirdOrEvenToEndSpacingNotEqualToExpected)
                {
                    this.DataIsEvenlySpaced = false;
                }
            }
            else if (diff == 0)
            {
                this.DataIsEvenlySpaced = false;
            }

            // While the series is still even, the join gap becomes the new expected spacing; once
            // it is uneven, the last good spacing is kept.
            _expectedSpacing = this.DataIsEvenlySpaced ? diff : _expectedSpacing;

            // Zero gaps never lower MinXSpacing, so duplicate timestamps cannot make it zero.
            this.MinXSpacing = diff < this.MinXSpacing && diff != 0 ? diff : this.MinXSpacing;
        }

        // When the whole series was just appended there is no join gap, so the spacing measured
        // across the new block becomes the expected one.
        if (updateFromIndex == 0)
        {
            _expectedSpacing = this.DataIsEvenlySpaced ? spacing : _expectedSpacing;
        }

        // Y values are scanned only over the appended range unless the NaN check is delegated.
        CheckNanValues(yValues, updateFromIndex, numPointsAppended);
    }

    private void CheckNanValues(ISciList<float> yValues, int startIndex, int count)
    {
        if (_checkNanValues)
        {
            this.OnUpdateNanValues(yValues, startIndex, count);
            return;
        }

        // If neither flag is set, one combined scan of the new range sets both flags together.
        if (!this.DataContainsNaN && !this.DataContainsBoundaryValues)
        {
            var nanTestInfo = ValueScanner.ScanFlags<float>(yValues.ItemsArray, startIndex, count);
            this.DataContainsNaN = nanTestInfo.ContainsNaN;
            this.DataContainsBoundaryValues = nanTestInfo.ContainsBoundaryValues;
            return;
        }

        // A flag that is already true stays true, since adding points cannot remove existing NaN
        // or extreme values.
        if (!this.DataContainsNaN)
        {
            this.DataContainsNaN = yValues.ContainsNaN(startIndex, count);
        }

        if (!this.DataContainsBoundaryValues)
        {
            this.DataContainsBoundaryValues = yValues.ContainsBoundaryValues(startIndex, count);
        }
    }

    public override void OnInsert(ISciList<DateTime> xValues, ISciList<float> yValues, int indexWhereInserted, int insertedCount, bool acceptsUnsortedData)
    {
        DoCheckDataDistributionWhenInserted(xValues, yValues, indexWhereInserted, insertedCount);

        if (!acceptsUnsortedData)
        {
            if (!this.DataIsSortedAscending)
            {
                throw new InvalidOperationException(StringResources.GetString(198940));
            }
        }
    }

    private void DoCheckDataDistributionWhenInserted(ISciList<DateTime> xValues, ISciList<float> yValues, int indexWhereInserted, int insertedCount)
    {
        var xValuesCount = xValues.Count;
        int toIndex = indexWhereInserted + insertedCount - 1;

        if (this.DataIsSortedAscending)
        {
            var isSortedAscending = insertedCount == 1 || xValues.IsSortedAscending(indexWhereInserted, insertedCount);

            var continuedAscOrder = indexWhereInserted == 0 || xValues[indexWhereInserted] >= xValues[indexWhereInserted - 1];
            // An insert before existing points must also keep the order with the point that
            // follows the inserted block.
            var notInsertedSomewhereInTheMiddle = toIndex >= xValuesCount - 1 || xValues[toIndex] <= xValues[toIndex + 1];

            this.DataIsSortedAscending = isSortedAscending && continuedAscOrder && notInsertedSomewhereInTheMiddle;
        }

        double spacing = 1.0;
        double tolerance = _expectedSpacing * ToleranceCoefficient;
        var isEvenlySpaced = insertedCount == 1 || xValues.IsEvenlySpaced(indexWhereInserted, insertedCount, tolerance, out spacing);

        if (insertedCount > 1)
        {
            // Apply Min X Spacing only if points are bulk-added. 
            this.MinXSpacing = spacing < this.MinXSpacing ? spacing : this.MinXSpacing;
        }

        this.DataIsEvenlySpaced = this.DataIsEvenlySpaced && isEvenlySpaced;

        if (xValuesCount > insertedCount && insertedCount >= 2)
        {
            var someSpacingOutsideOfRange = Math.Abs(_expectedSpacing - spacing) > tolerance;
            if (someSpacingOutsideOfRange)
            {
                this.DataIsEvenlySpaced = false;
            }
        }

        if (indexWhereInserted > 0)
        {
            var prevX = ToDouble(xValues[indexWhereInserted - 1]);

            var diff = ToDouble(xValues[indexWhereInserted]) - prevX;

            if (xValuesCount > 2)
            {
                var thirdOrEvenToEndSpacingNotEqualToExpected = Math.Abs(diff - _expectedSpacing) > tolerance;

                if (thirdOrEvenToEndSpacingNotEqualToExpected)
                {
                    this.DataIsEvenlySpaced = false;
                }
            }
            else if (diff == 0)
            {
                this.DataIsEvenlySpaced = false;
            }

            _expectedSpacing = this.DataIsEvenlySpaced ? diff : _expectedSpacing;

            this.MinXSpacing = diff < this.MinXSpacing && diff != 0 ? diff : this.MinXSpacing;
        }

        // Gap between the last inserted point and the point after it; this applies only when the
        // insert is not at the end of the series.
        if (toIndex < xValuesCount - 1)
        {
            var prevX = ToDouble(xValues[toIndex]);

            var diff = ToDouble(xValues[toIndex + 1]) - prevX;

            if (xValuesCount > 2)
            {
                var thirdOrEvenToEndSpacingNotEqualToExpected = Math.Abs(diff - _expectedSpacing) > tolerance;
                if (thirdOrEvenToEndSpacingNotEqualToExpected)
                {
                    this.DataIsEvenlySpaced = false;
                }
            }
            else if (diff == 0)
            {
                this.DataIsEvenlySpaced = false;
            }

            _expectedSpacing = this.DataIsEvenlySpaced ? diff : _expectedSpacing;

            this.MinXSpacing = diff < this.MinXSpacing && diff != 0 ? diff : this.MinXSpacing;
        }

        // Only when the insert replaces the whole series does the measured block spacing become
        // the expected one.
        if (indexWhereInserted == 0 && toIndex >= xValuesCount - 1)
        {
            _expectedSpacing = this.DataIsEvenlySpaced ? spacing : _expectedSpacing;
        }

        this.CheckNanValues(yValues, indexWhereInserted, insertedCount);
    }

    public override void OnUpdate(ISciList<float> yValues, int indexWhereUpdated, int updatedCount, bool acceptsUnsortedData)
    {
        this.OnUpdateNanValues(yValues, indexWhereUpdated, updatedCount);
    }

    private void OnUpdateNanValues(ISciList<float> yValues, int indexWhereInserted, int insertedCount)
    {
        // An update may have overwritten the offending values, so when both flags are set the
        // whole series is rescanned from scratch.
        if (this.DataContainsNaN && this.DataContainsBoundaryValues)
        {
            var nanTestInfo = ValueScanner.ScanFlags<float>(yValues.ItemsArray, 0, yValues.Count);
            this.DataContainsNaN = nanTestInfo.ContainsNaN;
            this.DataContainsBoundaryValues = nanTestInfo.ContainsBoundaryValues;
            return;
        }

        if (!this.DataContainsNaN && !this.DataContainsBoundaryValues)
        {
            var rangeTestInfo = ValueScanner.ScanFlags<float>(yValues.ItemsArray, indexWhereInserted, insertedCount);
            this.DataContainsNaN = rangeTestInfo.ContainsNaN;
            this.DataContainsBoundaryValues = rangeTestInfo.ContainsBoundaryValues;
            return;
        }

        // A set flag needs a full rescan to clear it, while an unset flag only needs the changed
        // range checked for new entries.
        if (this.DataContainsNaN)
        {
            this.DataContainsNaN = yValues.ContainsNaN(0, yValues.Count);
        }
        else
        {
            this.DataContainsNaN = yValues.ContainsNaN(indexWhereInserted, insertedCount);
        }

        if (this.DataContainsBoundaryValues)
        {
            this.DataContainsBoundaryValues = yValues.ContainsBoundaryValues(0, yValues.Count);
        }
        else
        {
            this.DataContainsBoundaryValues = yValues.ContainsBoundaryValues(indexWhereInserted, insertedCount);
        }
    }

    public override void OnRemove(ISciList<DateTime> xValues, ISciList<float> yValues, bool acceptsUnsortedData)
    {
        DoCheckDataDistributionWhenRemoved(xValues, yValues);

        if (!acceptsUnsortedData)
        {
            if (!this.DataIsSortedAscending)
            {
                throw new InvalidOperationException(StringResources.GetString(200454));
            }
        }
    }

    private void DoCheckDataDistributionWhenRemoved(ISciList<DateTime> xValues, ISciList<float> yValues)
    {
        // After a removal the whole series is re-measured, because gaps that were once uneven may
        // be gone and the old incremental state cannot show that.
        double tolerance = _expectedSpacing * ToleranceCoefficient;

        double spacing;
        var isEvenlySpaced = xValues.IsEvenlySpaced(0, xValues.Count, tolerance, out spacing);
        _expectedSpacing = isEvenlySpaced ? spacing : _expectedSpacing;
        RecomputeSortedAscending(xValues);

        this.DataIsEvenlySpaced = isEvenlySpaced;
        // MinXSpacing is replaced by the spacing from the full rescan, not just lowered.
        this.MinXSpacing = spacing;

        // Removal can only clear flags, so only flags that are currently set are rechecked against
        // the full series.
        if (this.DataContainsNaN && this.DataContainsBoundaryValues)
        {
            var nanTestInfo = ValueScanner.ScanFlags<float>(yValues.ItemsArray, 0, yValues.Count);
            this.DataContainsNaN = nanTestInfo.ContainsNaN;
            this.DataContainsBoundaryValues = nanTestInfo.ContainsBoundaryValues;
            return;
        }

        if (this.DataContainsNaN)
        {
            this.DataContainsNaN = yValues.ContainsNaN(0, yValues.Count);
            // Returning here skips the boundary rescan, because the both-flags case was already
            // handled above.
            return;
        }

        if (this.DataContainsBoundaryValues)
        {
            this.DataContainsBoundaryValues = yValues.ContainsBoundaryValues(0, yValues.Count);
        }
    }

    public override void Clear()
    {
        base.Clear();

        // Resetting to 1.0 matches the constructor; base.Clear is expected to restore the sorted
        // and even flags.
        this._expectedSpacing = 1.0; // Default
        this.MinXSpacing = double.MaxValue;
    }

    private static double ToDouble(DateTime value)
    {
        // Timestamps are compared as ticks (100 ns units), so all spacings and MinXSpacing are
        // expressed in ticks.
        return value.Ticks;
    }
}
