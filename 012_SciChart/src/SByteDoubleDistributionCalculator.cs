using System;
using SciChart.Charting.Model.DataSeries;
using SciChart.Core.Extensions;
using SciChart.Data.Model;

internal sealed class SByteDoubleDistributionCalculator : BaseDataDistributionCalculator<sbyte, double>
{
    private const double ERROR = 0.000125;
    private bool _shouldBeZero;
    private double _evenSpacing = 1.0;

    public SByteDoubleDistributionCalculator(bool shouldBeZero)
    {
        this.IsAscendingSorted = true;
        this.HasEvenSpacing = true;
        this.MinXSpacing = Double.MaxValue;
        this._shouldBeZero = shouldBeZero;
    }

    public bool IsAscendingSorted
    {
        get { return base.DataIsSortedAscending; }
        set { base.DataIsSortedAscending = value; }
    }

    public bool HasEvenSpacing
    {
        get { return base.DataIsEvenlySpaced; }
        set { base.DataIsEvenlySpaced = value; }
    }

    /// <summary>
    /// Internal evenly spacing value
    /// </summary>
    internal double CurrentSpacingStep
    {
        get { return _evenSpacing; }
    }

    public override void OnAppend(ISciList<sbyte> xValues, ISciList<double> yValues, int appendedCount, bool acceptsUnsortedData)
    {
        this.UpdateXCharacteristicsForAppendedValues(xValues, yValues, appendedCount);

        if (!acceptsUnsortedData && this.DataIsSortedAscending == false)
        {
            throw new InvalidOperationException(StringResources.GetString(214594));
        }
    }

    private void UpdateXCharacteristicsForAppendedValues(ISciList<sbyte> xValues, ISciList<double> yValues, int appendedCount)
    {
        var newMax = xValues.Count;
        var appendIndex = newMax - appendedCount;

        // sorted check
        if (IsAscendingSorted)
        {
            bool appendedSorted = appendedCount == 1 /*optimization, a single value is always sorted*/ || xValues.IsSortedAscending(appendIndex, appendedCount);
            // The seam between the old last point and the first appended one is checked apart from
            // the block itself, because sorted runs on both sides can still join out of order,
            // such as [1, 5] followed by [3, 4].
            bool joinSorted = newMax <= 1 || appendIndex <= 0 || !(xValues[appendIndex] < xValues[appendIndex - 1]);
            IsAscendingSorted = appendedSorted & joinSorted;
        }

        var localMinSpacing = 1.0; // checks if evenly-spaced for values added 
        // The tolerance scales with the current step: a step of 2 gives 2 * 0.000125 = 0.00025.
        double localError = _evenSpacing * ERROR;
        bool localEvenSpaced = appendedCount == 1 /*optimisation, a single value is evenly spaced*/ || xValues.IsEvenlySpaced(appendIndex, appendedCount, localError, out localMinSpacing);

        // A single appended value leaves localMinSpacing at its default of 1.0, so it must not
        // lower MinXSpacing.
        if (appendedCount > 1) // optimization: if our appended block was just one item, it's evenly spaced
            this.MinXSpacing = localMinSpacing < this.MinXSpacing ? localMinSpacing : this.MinXSpacing;

        if (!localEvenSpaced)
            HasEvenSpacing = false;

        // A single earlier point gives no spacing yet, so an even block sets it.
        if (appendIndex == 1 && appendedCount >= 2 && localEvenSpaced)
            _evenSpacing = localMinSpacing;

        // A block of two or more sets the spacing only when it is appended after existing points;
        // its spacing must match the step seen so far within the tolerance, or the series is no
        // longer evenly spaced.
        if (newMax > appendedCount && appendedCount >= 2 && Math.Abs(this._evenSpacing - localMinSpacing) > localError)
            HasEvenSpacing = false;

        if (appendIndex > 0)
        {
            //MinXSpacing
            double xDouble = UpcastToDouble(xValues[appendIndex - 1]);
            double localDistance = UpcastToDouble(xValues[appendIndex]) - xDouble;
            // With only two points there is no earlier step to compare against, so only a zero gap
            // (duplicate X) breaks even spacing; otherwise the new gap must match the current step
            // within the tolerance.
            if (xValues.Count <= 2)
            {
                if (localDistance == 0)
                    HasEvenSpacing = false;
            }
            else if (Math.Abs(localDistance - _evenSpacing) > localError)
            {
                HasEvenSpacing = false;
            }

            // The step is carried forward only while the series stays even; once it is uneven the
            // last good step is kept, so later tolerance checks keep using it.
            _evenSpacing = HasEvenSpacing ? localDistance : _evenSpacing;
            // Zero gaps from duplicate X values are left out, so MinXSpacing stays the smallest
            // positive step.
            this.MinXSpacing = localDistance < this.MinXSpacing && localDistance != 0 ? localDistance : this.MinXSpacing;
        }

        // When the whole series came from this append there is no seam, so the block's own spacing
        // becomes the step.
        if (appendIndex == 0)
            _evenSpacing = HasEvenSpacing ? localMinSpacing : _evenSpacing;

        UpdateYCharacteristicsForNewValues(yValues, appendIndex, appendedCount);
    }

    private void UpdateXCharacteristicsForInsertedValues(ISciList<sbyte> xValues, ISciList<double> yValues, int indexWhereInserted, int insertedCount)
    {
        int lastInsertedIndex = indexWhereInserted + insertedCount - 1;

        // sorted check
        if (IsAscendingSorted)
        {
            // An inserted block must be sorted within itself and against both neighbours: the
            // point before the first inserted value and the point after the last one.
            IsAscendingSorted = (insertedCount == 1 || xValues.IsSortedAscending(indexWhereInserted, insertedCount))
                && (indexWhereInserted == 0 || xValues[indexWhereInserted] >= xValues[indexWhereInserted - 1])
                && (lastInsertedIndex >= xValues.Count - 1 || xValues[lastInsertedIndex] <= xValues[lastInsertedIndex + 1]);
        }

        var localMinSpacing = 1.0; // checks if evenly-spaced for values inserted 
        double localError = _evenSpacing * ERROR;
        bool localEvenSpaced = insertedCount == 1 || xValues.IsEvenlySpaced(indexWhereInserted, insertedCount, localError, out localMinSpacing);

        if (insertedCount > 1)
            this.MinXSpacing = localMinSpacing < this.MinXSpacing ? localMinSpacing : this.MinXSpacing;

        if (!localEvenSpaced)
            HasEvenSpacing = false;

        if (xValues.Count > insertedCount && insertedCount >= 2 && Math.Abs(this._evenSpacing - localMinSpacing) > localError)
            HasEvenSpacing = false;

        if (indexWhereInserted > 0)
        {
            //MinXSpacing
            double xDouble = UpcastToDouble(xValues[indexWhereInserted - 1]);
            double localDistance = UpcastToDouble(xValues[indexWhereInserted]) - xDouble;
            if (xValues.Count <= 2)
            {
                if (localDistance == 0)
                    HasEvenSpacing = false;
            }
            else if (Math.Abs(localDistance - _evenSpacing) > localError)
            {
                HasEvenSpacing = false;
            }

            _evenSpacing = HasEvenSpacing ? localDistance : _evenSpacing;
            this.MinXSpacing = localDistance < this.MinXSpacing && localDistance != 0 ? localDistance : this.MinXSpacing;
        }

        // Insertion in the middle creates a second seam after the block, which is checked in the
        // same way as the one before it.
        if (lastInsertedIndex < xValues.Count - 1)
        {
            //MinXSpacing
            double xDouble = UpcastToDouble(xValues[lastInsertedIndex]);
            double localDistance = UpcastToDouble(xValues[lastInsertedIndex + 1]) - xDouble;
            if (xValues.Count <= 2)
            {
                if (localDistance == 0)
                    HasEvenSpacing = false;
            }
            else if (Math.Abs(localDistance - _evenSpacing) > localError)
            {
                HasEvenSpacing = false;
            }

            _evenSpacing = HasEvenSpacing ? localDistance : _evenSpacing;
            this.MinXSpacing = localDistance < this.MinXSpacing && localDistance != 0 ? localDistance : this.MinXSpacing;
        }

        // Only when the inserted block is the whole series does its own spacing become the step.
        if (indexWhereInserted == 0 && lastInsertedIndex >= xValues.Count - 1)
            _evenSpacing = HasEvenSpacing ? localMinSpacing : _evenSpacing;

        UpdateYCharacteristicsForNewValues(yValues, indexWhereInserted, insertedCount);
    }

    private void UpdateYCharacteristicsForNewValues(ISciList<double> yValues, int startIndex, int count)
    {
        // In this mode new values are handled as an indexed update, which may rescan the whole
        // series.
        if (_shouldBeZero)
        {
            UpdateYCharacteristicsForIndexedValues(yValues, startIndex, count);
            return;
        }

        // When neither flag is set yet, one combined scan of the new range sets both at once.
        if (!DataContainsNaN && !DataContainsBoundaryValues)
        {
            var result = ValueScanner.ScanFlags<double>(yValues.ItemsArray, startIndex, count);
            DataContainsNaN = result.ContainsNaN;
            DataContainsBoundaryValues = result.ContainsBoundaryValues;
            return;
        }

        // A flag that is already set stays set, since adding values cannot remove an existing NaN
        // or boundary value.
        if (!DataContainsNaN)
            DataContainsNaN = yValues.ContainsNaN(startIndex, count);

        if (!DataContainsBoundaryValues)
            DataContainsBoundaryValues = yValues.ContainsBoundaryValues(startIndex, count);
    }

    private void UpdateYCharacteristicsForIndexedValues(ISciList<double> yValues, int indexWhereUpdated, int updatedCount)
    {
        // When both flags are set, the updated values may have cleared either of them, so the
        // whole series is scanned again.
        if (DataContainsNaN && DataContainsBoundaryValues)
        {
            // both flags are set, so the whole series is scanned again
            var result = ValueScanner.ScanFlags<double>(yValues.ItemsArray, 0, yValues.Count);
            DataContainsNaN = result.ContainsNaN;
            DataContainsBoundaryValues = result.ContainsBoundaryValues;
            return;
        }

        if (!DataContainsNaN && !DataContainsBoundaryValues)
        {
            var result = ValueScanner.ScanFlags<double>(yValues.ItemsArray, indexWhereUpdated, updatedCount);
            DataContainsNaN = result.ContainsNaN;
            DataContainsBoundaryValues = result.ContainsBoundaryValues;
            return;
        }

        // A set flag may have been cleared by the update and needs a full rescan; a clear flag can
        // only become set by the updated range.
        if (DataContainsNaN)
            DataContainsNaN = yValues.ContainsNaN(0, yValues.Count);
        else
            DataContainsNaN = yValues.ContainsNaN(indexWhereUpdated, updatedCount);

        if (DataContainsBoundaryValues)
            DataContainsBoundaryValues = yValues.ContainsBoundaryValues(0, yValues.Count);
        else
            DataContainsBoundaryValues = yValues.ContainsBoundaryValues(indexWhereUpdated, updatedCount);
    }

    public override void OnUpdate(ISciList<double> yValues, int indexWhereUpdated, int updatedCount, bool acceptsUnsortedData)
    {
        // if we are updating data no need to recalculate xData
        this.UpdateYCharacteristicsForIndexedValues(yValues, indexWhereUpdated, updatedCount);
    }

    public override void OnInsert(ISciList<sbyte> xValues, ISciList<double> yValues, int indexWhereInserted, int insertedCount, bool acceptsUnsortedData)
    {
        this.UpdateXCharacteristicsForInsertedValues(xValues, yValues, indexWhereInserted, insertedCount);

        if (!acceptsUnsortedData && this.IsAscendingSorted == false)
        {
            throw new InvalidOperationException(StringResources.GetString(214068));
        }
    }

    public override void OnRemove(ISciList<sbyte> xValues, ISciList<double> yValues, bool acceptsUnsortedData)
    {
        // we need to recalc everything again 
        this.RecalculateAfterRemove(xValues, yValues);

        if (!acceptsUnsortedData && this.IsAscendingSorted == false)
        {
            throw new InvalidOperationException(StringResources.GetString(215582));
        }
    }

    private void RecalculateAfterRemove(ISciList<sbyte> xValues, ISciList<double> yValues)
    {
        double localMinSpacing;
        double localError = _evenSpacing * ERROR;

        // After a removal the X spacing and the sorted flag are worked out again from the whole
        // series.
        this.DataIsEvenlySpaced = xValues.IsEvenlySpaced(0, xValues.Count, localError, out localMinSpacing);
        _evenSpacing = DataIsEvenlySpaced ? localMinSpacing : _evenSpacing;
        RecomputeSortedAscending(xValues);
        this.MinXSpacing = localMinSpacing;

        if (DataContainsNaN && DataContainsBoundaryValues)
        {
            var result = ValueScanner.ScanFlags<double>(yValues.ItemsArray, 0, yValues.Count);
            DataContainsNaN = result.ContainsNaN;
            DataContainsBoundaryValues = result.ContainsBoundaryValues;
            return;
        }

        // Removing points can only clear a flag, so only flags that are currently set are scanned
        // again.
        if (DataContainsNaN)
        {
            DataContainsNaN = yValues.ContainsNaN(0, yValues.Count);
            return;
        }

        if (DataContainsBoundaryValues)
            DataContainsBoundaryValues = yValues.ContainsBoundaryValues(0, yValues.Count);
    }

    public override void Clear()
    {
        // ReSharper disable once RedundantBaseQualifier
        base.Clear();

        // The step and minimum spacing are reset to the same starting values the constructor uses.
        this._evenSpacing = 1.0;
        this.MinXSpacing = Double.MaxValue;
    }

    private static double UpcastToDouble(sbyte value)
    {
        return value;
    }
}
