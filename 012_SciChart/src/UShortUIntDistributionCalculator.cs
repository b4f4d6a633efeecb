using System;
using SciChart.Charting.Model.DataSeries;
using SciChart.Data.Model;

internal sealed class UShortUIntDistributionCalculator : BaseDataDistributionCalculator<ushort, uint>
{
    private const double double_eps = 1.25e-4;

    private bool _containsNaN;

    private double _xSpacing = 1d;

    #region ctor

    public UShortUIntDistributionCalculator(bool containsNaN)
    {
        IsXAscending = true;
        IsXEvenlySpaced = true;
        MinXSpacing = double.MaxValue;
        _containsNaN = containsNaN;
    }

    #endregion

    public bool IsXAscending
    {
        get { return base.DataIsSortedAscending; }
        set { base.DataIsSortedAscending = value; }
    }

    public bool IsXEvenlySpaced
    {
        get { return base.DataIsEvenlySpaced; }
        set { base.DataIsEvenlySpaced = value; }
    }

    internal double XSpacing { get { return _xSpacing; } }


    public override void OnAppend(ISciList<ushort> xValues, ISciList<uint> yValues, int appendedCount, bool acceptsUnsortedData)
    {
        CalculateDistributionOnAppend(xValues, yValues, appendedCount);
        if (!acceptsUnsortedData)
        {
            if (!DataIsSortedAscending)
                throw new InvalidOperationException(StringResources.GetString(185640));
        }
    }

    private void CalculateDistributionOnAppend(ISciList<ushort> xValues, ISciList<uint> yValues, int appendedCount)
    {
        var count = xValues.Count;
        var startIdx = count - appendedCount;
        if (IsXAscending)
        {
            var isSortedAscending = (appendedCount == 1) || xValues.IsSortedAscending(startIdx, appendedCount);
            // The first appended X must not be below the last existing X, or the whole series
            // stops being ascending even if the batch itself is sorted.
            var isSortedBoundaryValues = (count <= 1) || (startIdx <= 0) || (xValues[startIdx] >= xValues[startIdx - 1]);
            IsXAscending = isSortedAscending && isSortedBoundaryValues;
        }

        double actualSpacing = 1;
        // Tolerance scales with the current spacing, e.g. spacing 4 gives epsilon 4 * 1.25e-4 =
        // 0.0005.
        var epsilon = _xSpacing * double_eps;
        var isEvenlySpaced = (appendedCount == 1) || xValues.IsEvenlySpaced(startIdx, appendedCount, epsilon, out actualSpacing);

        if (appendedCount > 1)
            MinXSpacing = actualSpacing < MinXSpacing ? actualSpacing : MinXSpacing;

        if (!isEvenlySpaced)
            IsXEvenlySpaced = false;
        // A single earlier point gives no spacing yet, so an even block sets it.
        if (startIdx == 1 && appendedCount >= 2 && isEvenlySpaced)
            _xSpacing = actualSpacing;

        // A multi-point batch that is internally even but spaced differently from the running
        // spacing breaks even spacing; only checked when earlier points exist.
        if (count > appendedCount && appendedCount >= 2 && Math.Abs(_xSpacing - actualSpacing) > epsilon)
            IsXEvenlySpaced = false;
        if (startIdx > 0)
        {
            var x0 = ConvertToDouble(xValues[startIdx - 1]);
            var delta = ConvertToDouble(xValues[startIdx]) - x0;
            // With only two points there is no earlier spacing to compare against, so only a zero
            // step counts as uneven.
            if (xValues.Count <= 2)
            {
                if (delta == 0d)
                    IsXEvenlySpaced = false;
            }
            else if (Math.Abs(delta - _xSpacing) > epsilon)
            {
                IsXEvenlySpaced = false;
            }
            // The join step becomes the new running spacing only while the series is still even,
            // so a later append is compared to it.
            _xSpacing = IsXEvenlySpaced ? delta : _xSpacing;
            // Zero steps (duplicate X) are ignored so MinXSpacing never drops to zero.
            MinXSpacing = (delta < MinXSpacing && delta != 0d) ? delta : MinXSpacing;
        }
        // When the whole series was appended at once, the batch's own spacing seeds the running
        // spacing.
        if (startIdx == 0)
            _xSpacing = IsXEvenlySpaced ? actualSpacing : _xSpacing;

        GetYDistribution(yValues, startIdx, appendedCount);
    }

    private void GetYDistribution(ISciList<uint> yValues, int startIdx, int count)
    {
        // When the calculator was built to expect NaN, the update path is used, which can rescan
        // the full Y range instead of only the new slice.
        if (_containsNaN)
        {
            GetYDistributionOnUpdate(yValues, startIdx, count);
            return;
        }

        // While neither flag is set, one combined scan of the new slice sets both flags; once a
        // flag is true it stays true on append because appending cannot remove earlier values.
        if (!DataContainsNaN && !DataContainsBoundaryValues)
        {
            var valuesInfo = ValueScanner.ScanFlags<uint>(yValues.ItemsArray, startIdx, count);
            DataContainsNaN = valuesInfo.ContainsNaN;
            DataContainsBoundaryValues = valuesInfo.ContainsBoundaryValues;
            return;
        }

        if (!DataContainsNaN)
            DataContainsNaN = yValues.ContainsNaN(startIdx, count);

        if (!DataContainsBoundaryValues)
            DataContainsBoundaryValues = yValues.ContainsBoundaryValues(startIdx, count);
    }

    public override void OnInsert(ISciList<ushort> xValues, ISciList<uint> yValues, int indexWhereInserted, int insertedCount, bool acceptsUnsortedData)
    {
        CalculateDistributionOnInsert(xValues, yValues, indexWhereInserted, insertedCount);
        if (!acceptsUnsortedData)
        {
            if (!DataIsSortedAscending)
                throw new InvalidOperationException(StringResources.GetString(187154));
        }
    }

    private void CalculateDistributionOnInsert(ISciList<ushort> xValues, ISciList<uint> yValues, int indexWhereInserted, int insertedCount)
    {
        var endIdx = indexWhereInserted + insertedCount - 1;
        if (IsXAscending)
        {
            var isSortedAscending = (insertedCount == 1) || xValues.IsSortedAscending(indexWhereInserted, insertedCount);
            // An insert keeps X ascending only if the block is sorted and fits between its left
            // and right neighbours.
            IsXAscending = isSortedAscending
                && ((indexWhereInserted == 0) || (xValues[indexWhereInserted] >= xValues[indexWhereInserted - 1]))
                && ((endIdx >= xValues.Count - 1) || xValues[endIdx] <= xValues[endIdx + 1]);
        }

        double actualSpacing = 1;
        var epsilon = _xSpacing * double_eps;
        var isEvenlySpaced = (insertedCount == 1) || xValues.IsEvenlySpaced(indexWhereInserted, insertedCount, epsilon, out actualSpacing);

        if(insertedCount > 1)
            MinXSpacing = actualSpacing < MinXSpacing ? actualSpacing : MinXSpacing;

        if (!isEvenlySpaced)
            IsXEvenlySpaced = false;
        if (xValues.Count > insertedCount && insertedCount >= 2 && Math.Abs(_xSpacing - actualSpacing) > epsilon)
            IsXEvenlySpaced = false;
        if (indexWhereInserted > 0)
        {
            var x0 = ConvertToDouble(xValues[indexWhereInserted - 1]);
            var delta = ConvertToDouble(xValues[indexWhereInserted]) - x0;
            if (xValues.Count <= 2)
            {
                if (delta == 0d)
                    IsXEvenlySpaced = false;
            }
            else if (Math.Abs(delta - _xSpacing) > epsilon)
            {
                IsXEvenlySpaced = false;
            }
            _xSpacing = IsXEvenlySpaced ? delta : _xSpacing;
            MinXSpacing = (delta < MinXSpacing && delta != 0d) ? delta : MinXSpacing;
        }
        // The step from the inserted block to the following existing point is checked the same way
        // as the step from the preceding point.
        if (endIdx < xValues.Count - 1)
        {
            var x1 = ConvertToDouble(xValues[endIdx]);
            var nextDx = ConvertToDouble(xValues[endIdx + 1]) - x1;
            if (xValues.Count <= 2)
            {
                if (nextDx == 0d)
                    IsXEvenlySpaced = false;
            }
            else if (Math.Abs(nextDx - _xSpacing) > epsilon)
            {
                IsXEvenlySpaced = false;
            }
            _xSpacing = IsXEvenlySpaced ? nextDx : _xSpacing;
            MinXSpacing = (nextDx < MinXSpacing && nextDx != 0d) ? nextDx : MinXSpacing;
        }

        // Only when the insert covers the whole series does the block's own spacing replace the
        // running spacing.
        if (indexWhereInserted == 0 && endIdx >= xValues.Count - 1)
            _xSpacing = IsXEvenlySpaced ? actualSpacing : _xSpacing;

        GetYDistribution(yValues, indexWhereInserted, insertedCount);
    }

    public override void OnUpdate(ISciList<uint> yValues, int indexWhereUpdated, int updatedCount, bool acceptsUnsortedData)
    {
        GetYDistributionOnUpdate(yValues, indexWhereUpdated, updatedCount);
    }

    private void GetYDistributionOnUpdate(ISciList<uint> yValues, int indexWhereUpdated, int updatedCount)
    {
        // Both flags already set: an update may have removed the last such value anywhere, so the
        // full series is rescanned.
        if (DataContainsNaN && DataContainsBoundaryValues)
        {
            var valuesInfo = ValueScanner.ScanFlags<uint>(yValues.ItemsArray, 0, yValues.Count);
            DataContainsNaN = valuesInfo.ContainsNaN;
            DataContainsBoundaryValues = valuesInfo.ContainsBoundaryValues;
            return;
        }

        if (!DataContainsNaN && !DataContainsBoundaryValues)
        {
            var valuesInfo = ValueScanner.ScanFlags<uint>(yValues.ItemsArray, indexWhereUpdated, updatedCount);
            DataContainsNaN = valuesInfo.ContainsNaN;
            DataContainsBoundaryValues = valuesInfo.ContainsBoundaryValues;
            return;
        }

        // A flag that is true is rechecked over the full series, since the updated range may have
        // held the only matching value; a false flag needs only the updated range checked.
        if (DataContainsNaN)
            DataContainsNaN = yValues.ContainsNaN(0, yValues.Count);
        else
            DataContainsNaN = yValues.ContainsNaN(indexWhereUpdated, updatedCount);

        if (DataContainsBoundaryValues)
            DataContainsBoundaryValues = yValues.ContainsBoundaryValues(0, yValues.Count);
        else
            DataContainsBoundaryValues = yValues.ContainsBoundaryValues(indexWhereUpdated, updatedCount);
    }

    public override void OnRemove(ISciList<ushort> xValues, ISciList<uint> yValues, bool acceptsUnsortedData)
    {
        CalculateDistributionOnRemove(xValues, yValues);
        if (!acceptsUnsortedData)
        {
            if (!DataIsSortedAscending)
                throw new InvalidOperationException(StringResources.GetString(186628));
        }
    }

    private void CalculateDistributionOnRemove(ISciList<ushort> xValues, ISciList<uint> yValues)
    {
        double actualSpacing = 1;
        var epsilon = _xSpacing * double_eps;
        // Removal can change any gap, so spacing and MinXSpacing are recomputed from the whole
        // series rather than adjusted incrementally.
        DataIsEvenlySpaced = xValues.IsEvenlySpaced(0, xValues.Count, epsilon, out actualSpacing);
        _xSpacing = DataIsEvenlySpaced ? actualSpacing : _xSpacing;
        RecomputeSortedAscending(xValues);
        MinXSpacing = actualSpacing;
        if (DataContainsNaN && DataContainsBoundaryValues)
        {
            var valuesInfo = ValueScanner.ScanFlags<uint>(yValues.ItemsArray, 0, yValues.Count);
            DataContainsNaN = valuesInfo.ContainsNaN;
            DataContainsBoundaryValues = valuesInfo.ContainsBoundaryValues;
            return;
        }
        // Removal can only clear a flag, so only flags that are true are rechecked, over the full
        // series.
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
        base.Clear();
        // MaxValue is the starting point so the first real spacing found always becomes the
        // minimum.
        MinXSpacing = double.MaxValue;
        _xSpacing = 1;
    }

    #region Helper methods

    private static double ConvertToDouble(ushort x)
    {
        return x;
    }

    #endregion
}
