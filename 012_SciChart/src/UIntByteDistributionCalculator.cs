using SciChart.Charting.Model.DataSeries;
using SciChart.Data.Model;
using System;

#pragma warning disable 1591
/// <summary>
/// Used by SciChart.Charting internals
/// </summary>
internal sealed class UIntByteDistributionCalculator : BaseDataDistributionCalculator<uint, byte>
{
    private const double SpacingPrecisionOnDistributionCalculation = 0.000125; //1/8000
    private bool _calcPropertiesForYAsWell;
    private double _xSpacing = 1;

    public UIntByteDistributionCalculator(bool calcPropertiesForYAsWell)
    {
        XValuesSortedAscending = true;
        XValuesEvenlySpaced = true;
        // double.MaxValue means no gap has been seen yet, so the first real gap always replaces
        // it.
        MinXSpacing = double.MaxValue;
        _calcPropertiesForYAsWell = calcPropertiesForYAsWell;
    }

    public bool XValuesSortedAscending
    {
        get { return DataIsSortedAscending; }
        set { DataIsSortedAscending = value; }
    }

    public bool XValuesEvenlySpaced
    {
        get { return DataIsEvenlySpaced; }
        set { DataIsEvenlySpaced = value; }
    }

    internal double CurrentSpacing { get { return _xSpacing; } }

    public override void OnAppend(ISciList<uint> xValues, ISciList<byte> yValues, int appendedCount, bool acceptsUnsortedData)
    {
        CalculatePropertiesFromX(xValues, yValues, appendedCount);

        if (!acceptsUnsortedData && !DataIsSortedAscending)
        {
            throw new InvalidOperationException(StringResources.GetString(111934));
        }
    }

    private void CalculatePropertiesFromX(ISciList<uint> xValues, ISciList<byte> yValues, int affectedCount)
    {
        var totalCount = xValues.Count;
        var ignoreCount = totalCount - affectedCount;
        var valueDistance = 0.0;
        var spacing = 1.0;
        // The tolerance scales with the current step, so a step of 8000 allows a deviation of 1
        // while a step of 1 allows only 0.000125.
        var precision = _xSpacing * SpacingPrecisionOnDistributionCalculation;

        if (XValuesSortedAscending)
        {
            // Appended points stay sorted only if they are sorted among themselves and the first
            // of them is not below the last existing point. Once false, this flag is never set
            // back to true by appends or inserts.
            XValuesSortedAscending = (affectedCount == 1 || xValues.IsSortedAscending(ignoreCount, affectedCount)) && ((totalCount <= 1) || (ignoreCount <= 0) || (xValues[ignoreCount] >= xValues[ignoreCount - 1]));
        }

        var dataIsEvenlySpaced = affectedCount == 1 || xValues.IsEvenlySpaced(ignoreCount, affectedCount, precision, out spacing);

        if (affectedCount > 1)
        {
            MinXSpacing = spacing < MinXSpacing ? spacing : MinXSpacing;
        }

        if (dataIsEvenlySpaced == false)
        {
            XValuesEvenlySpaced = false;
        }

        // A single earlier point gives no spacing yet, so an even block sets it.
        if (ignoreCount == 1 && affectedCount >= 2 && dataIsEvenlySpaced)
        {
            _xSpacing = spacing;
        }

        // A new block can be evenly spaced internally but at a different step from the existing
        // data; e.g. existing step 10 and appended step 5 differ by more than 10 * 0.000125 =
        // 0.00125, so the series is no longer evenly spaced.
        if ((totalCount > affectedCount) && (affectedCount >= 2) && Math.Abs(_xSpacing - spacing) > precision)
        {
            XValuesEvenlySpaced = false;
        }

        // Calculating distance to the element before the new ones
        if (ignoreCount > 0)
        {
            var prevDist = ConvertToDouble(xValues[ignoreCount - 1]);
            valueDistance = ConvertToDouble(xValues[ignoreCount]) - prevDist;

            // With only two points there is no earlier step to compare against, so the junction
            // gap only breaks even spacing when it is zero.
            if (xValues.Count > 2)
            {
                if (Math.Abs(valueDistance - _xSpacing) > precision)
                {
                    XValuesEvenlySpaced = false;
                }
            }
            else if (valueDistance == 0)
            {
                XValuesEvenlySpaced = false;
            }

            // The junction gap becomes the reference step only while the series is still evenly
            // spaced; otherwise the last good step is kept.
            _xSpacing = XValuesEvenlySpaced ? valueDistance : _xSpacing;
            // A zero gap between duplicate X values is not allowed to become the smallest spacing.
            MinXSpacing = valueDistance < MinXSpacing && valueDistance != 0 ? valueDistance : MinXSpacing;
        }

        // Applying changes to data distribution range
        if (ignoreCount == 0)
        {
            _xSpacing = XValuesEvenlySpaced ? spacing : _xSpacing;
        }

        CalculatePropertiesFromY(yValues, ignoreCount, affectedCount);
    }

    private void CalculatePropertiesFromY(ISciList<byte> yValues, int indexWhereUpdated, int updatedCount)
    {
        if (_calcPropertiesForYAsWell)
        {
            CalculatePropertiesFromYInternal(yValues, indexWhereUpdated, updatedCount);
            return;
        }

        // Scanning is needed only while neither flag is set yet; ScanFlags finds both in one pass
        // over the updated range.
        if (!DataContainsNaN && !DataContainsBoundaryValues)
        {
            var result = ValueScanner.ScanFlags<byte>(yValues.ItemsArray, indexWhereUpdated, updatedCount);
            if (!DataContainsNaN)
            {
                DataContainsNaN = result.ContainsNaN;
            }
            if (!DataContainsBoundaryValues)
            {
                DataContainsBoundaryValues = result.ContainsBoundaryValues;
            }

            return;
        }

        // Here one flag is already set and stays set, since appended values cannot remove existing
        // missing or extreme values; only the unset flag is checked over the new range.
        if (!DataContainsNaN)
        {
            DataContainsNaN = yValues.ContainsNaN(indexWhereUpdated, updatedCount);
        }

        if (!DataContainsBoundaryValues)
        {
            DataContainsBoundaryValues = yValues.ContainsBoundaryValues(indexWhereUpdated, updatedCount);
        }
    }

    public override void OnUpdate(ISciList<byte> yValues, int indexWhereUpdated, int updatedCount, bool acceptsUnsortedData)
    {
        CalculatePropertiesFromYInternal(yValues, indexWhereUpdated, updatedCount);
    }

    /// <summary>
    /// A flag that is already set may have been caused by a value that was just overwritten, so it
    /// is rechecked over the whole series. A flag that is not set only needs the updated range
    /// checked.
    /// </summary>
    private void CalculatePropertiesFromYInternal(ISciList<byte> yValues, int indexWhereUpdated, int updatedCount)
    {
        if (DataContainsNaN && DataContainsBoundaryValues)
        {
            var result = ValueScanner.ScanFlags<byte>(yValues.ItemsArray, 0, yValues.Count);

            DataContainsNaN = result.ContainsNaN;
            DataContainsBoundaryValues = result.ContainsBoundaryValues;

            return;
        }

        if (!DataContainsNaN && !DataContainsBoundaryValues)
        {
            var result = ValueScanner.ScanFlags<byte>(yValues.ItemsArray, indexWhereUpdated, updatedCount);

            DataContainsNaN = result.ContainsNaN;
            DataContainsBoundaryValues = result.ContainsBoundaryValues;

            return;
        }

        if (DataContainsNaN)
        {
            DataContainsNaN = yValues.ContainsNaN(0, yValues.Count);
        }
        else
        {
            DataContainsNaN = yValues.ContainsNaN(indexWhereUpdated, updatedCount);
        }

        if (DataContainsBoundaryValues)
        {
            DataContainsBoundaryValues = yValues.ContainsBoundaryValues(0, yValues.Count);
        }
        else
        {
            DataContainsBoundaryValues = yValues.ContainsBoundaryValues(indexWhereUpdated, updatedCount);
        }
    }

    public override void OnInsert(ISciList<uint> xValues, ISciList<byte> yValues, int indexWhereInserted, int insertedCount, bool acceptsUnsortedData)
    {
        CalculatePropertiesOnInsert(xValues, yValues, indexWhereInserted, insertedCount);

        if (!acceptsUnsortedData && !XValuesSortedAscending)
        {
            throw new InvalidOperationException(StringResources.GetString(113440));
        }
    }

    private void CalculatePropertiesOnInsert(ISciList<uint> xValues, ISciList<byte> yValues, int indexWhereInserted, int insertedCount)
    {
        var lastIndex = indexWhereInserted + insertedCount - 1;

        var valueDistance = 0.0;
        double spacing;

        if (XValuesSortedAscending)
        {
            var sorted = insertedCount == 1 || xValues.IsSortedAscending(indexWhereInserted, insertedCount);
            // Inserted points must be sorted among themselves and fit between their neighbours on
            // both sides; an insert at the end has no right neighbour to check.
            XValuesSortedAscending = sorted && (indexWhereInserted == 0 || xValues[indexWhereInserted] >= xValues[indexWhereInserted - 1]) && (lastIndex >= xValues.Count - 1 || xValues[lastIndex] <= xValues[lastIndex + 1]);
        }
        spacing = 1.0;

        var precision = _xSpacing * SpacingPrecisionOnDistributionCalculation;

        var evenlySpaced = insertedCount == 1 || xValues.IsEvenlySpaced(indexWhereInserted, insertedCount, precision, out spacing);
        if (insertedCount > 1)
        {
            MinXSpacing = spacing < MinXSpacing ? spacing : MinXSpacing;
        }

        if (evenlySpaced == false)
        {
            XValuesEvenlySpaced = false;
        }

        if ((xValues.Count > insertedCount) && (insertedCount >= 2) && Math.Abs(_xSpacing - spacing) > precision)
        {
            XValuesEvenlySpaced = false;
        }

        // Calculating distance before and after new elements
        if (indexWhereInserted > 0)
        {
            var prevDist = ConvertToDouble(xValues[indexWhereInserted - 1]);

            valueDistance = ConvertToDouble(xValues[indexWhereInserted]) - prevDist;

            if (xValues.Count > 2)
            {
                if (Math.Abs(valueDistance - _xSpacing) > precision)
                {
                    XValuesEvenlySpaced = false;
                }
            }
            else if (valueDistance == 0)
            {
                XValuesEvenlySpaced = false;
            }

            _xSpacing = XValuesEvenlySpaced ? valueDistance : _xSpacing;
            MinXSpacing = valueDistance < MinXSpacing && valueDistance != 0 ? valueDistance : MinXSpacing;
        }

        // The gap after the inserted block is checked the same way as the gap before it, so both
        // seams must match the reference step.
        if (lastIndex < xValues.Count - 1)
        {
            var nextDist = ConvertToDouble(xValues[lastIndex]);

            valueDistance = ConvertToDouble(xValues[lastIndex + 1]) - nextDist;

            if (xValues.Count > 2)
            {
                if (Math.Abs(valueDistance - _xSpacing) > precision)
                {
                    XValuesEvenlySpaced = false;
                }
            }
            else if (valueDistance == 0)
            {
                XValuesEvenlySpaced = false;
            }

            _xSpacing = XValuesEvenlySpaced ? valueDistance : _xSpacing;
            MinXSpacing = valueDistance < MinXSpacing && valueDistance != 0 ? valueDistance : MinXSpacing;
        }

        // Applying changes to data distribution range
        if (indexWhereInserted == 0 && (lastIndex >= xValues.Count - 1))
        {
            _xSpacing = XValuesEvenlySpaced ? spacing : _xSpacing;
        }

        CalculatePropertiesFromY(yValues, indexWhereInserted, insertedCount);
    }

    public override void OnRemove(ISciList<uint> xValues, ISciList<byte> yValues, bool acceptsUnsortedData)
    {
        CalculatePropertiesFromX(xValues, yValues);

        if (!acceptsUnsortedData && !XValuesSortedAscending)
        {
            throw new InvalidOperationException(StringResources.GetString(112906));
        }
    }

    /// <summary>
    /// After a removal, spacing, minimum spacing and sorting are recalculated over the whole
    /// series, because the removed points may have set them.
    /// </summary>
    private void CalculatePropertiesFromX(ISciList<uint> xValues, ISciList<byte> yValues)
    {
        double minXSpacing;
        double precision = _xSpacing * SpacingPrecisionOnDistributionCalculation;

        DataIsEvenlySpaced = xValues.IsEvenlySpaced(0, xValues.Count, precision, out minXSpacing);
        RecomputeSortedAscending(xValues);

        if (DataIsEvenlySpaced && xValues.Count > 1)
        {
            _xSpacing = minXSpacing;
        }

        MinXSpacing = minXSpacing;

        if (DataContainsNaN && DataContainsBoundaryValues)
        {
            var result = ValueScanner.ScanFlags<byte>(yValues.ItemsArray, 0, yValues.Count);
            DataContainsNaN = result.ContainsNaN;
            DataContainsBoundaryValues = result.ContainsBoundaryValues;

            return;
        }

        // A set flag is rechecked in full because the value that set it may have been removed; a
        // flag that is not set cannot become set through a removal.
        if (DataContainsNaN)
        {
            DataContainsNaN = yValues.ContainsNaN(0, yValues.Count);
            return;
        }

        if (DataContainsBoundaryValues)
        {
            DataContainsBoundaryValues = yValues.ContainsBoundaryValues(0, yValues.Count);
        }
    }

    public override void Clear()
    {
        base.Clear();
        // Clear resets the reference step to 1 and the minimum spacing to its "no gap seen" value,
        // matching the constructor.
        _xSpacing = 1;
        MinXSpacing = double.MaxValue;
    }

    private static double ConvertToDouble(uint value)
    {
        return (value);
    }
}
