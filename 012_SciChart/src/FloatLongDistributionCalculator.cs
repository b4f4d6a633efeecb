using System;
using System.Collections.Generic;

using SciChart.Charting.Model.DataSeries;
using SciChart.Data.Model;

internal sealed class FloatLongDistributionCalculator : BaseDataDistributionCalculator<float, long>
{
    private const double Precision = 0.000125;
    private bool useSplineInterpolation = false;
    private double _evenSpacing = 1.0;

    public FloatLongDistributionCalculator(bool useSplineInterpolation)
    {
        SortedAscending = DataIsSortedAscending = true;
        EvenlySpaced = DataIsEvenlySpaced = true;
        MinXSpacing = double.MaxValue;
        this.useSplineInterpolation = useSplineInterpolation;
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

    internal double Spacing
    {
        get { return _evenSpacing; }
    }

    public override void OnAppend(ISciList<float> xValues, ISciList<long> yValues, int appendedCount, bool acceptsUnsortedData)
    {
        UpdateAllPropertiesForAppend(xValues, yValues, appendedCount);
        if (!acceptsUnsortedData)
        {
            if (!DataIsSortedAscending) { throw new InvalidOperationException(StringResources.GetString(73962)); }
        }
    }

    private void UpdateAllPropertiesForAppend(ISciList<float> xValues, ISciList<long> yValues, int appendedCount)
    {
        IList<float> xList = xValues;
        var count = xList.Count;
        var startFromIndex = count - appendedCount;
        double spacing = 0;

        // The appended block must be sorted in itself and its first value must not be below the
        // last existing value; once the flag is false, later appends never set it back to true.
        if (DataIsSortedAscending)
            DataIsSortedAscending = (appendedCount == 1 || xValues.IsSortedAscending(startFromIndex, appendedCount)) 
                && (count <= 1 || startFromIndex <= 0 || xList[startFromIndex] >= xList[startFromIndex - 1]);

        // Calc spacings
        double deltaSpacing = 1.0;
        // The tolerance scales with the current spacing, so with a spacing of 0.5 two gaps count
        // as equal when they differ by at most 0.5 * 0.000125 = 0.0000625.
        double precision = _evenSpacing * Precision;
        bool isEvenlySpaced = appendedCount == 1 || xValues.IsEvenlySpaced(startFromIndex, appendedCount, precision, out deltaSpacing);
        if (appendedCount > 1)
            MinXSpacing = deltaSpacing < MinXSpacing ? deltaSpacing : MinXSpacing;
        if (!isEvenlySpaced)
            DataIsEvenlySpaced = false;

        // A single earlier point gives no spacing yet, so an even block sets it.
        if (startFromIndex == 1 && appendedCount >= 2 && isEvenlySpaced)
            _evenSpacing = deltaSpacing;

        // A batch that is evenly spaced on its own still breaks even spacing when its gap differs
        // from the spacing already recorded for the existing points.
        if (count > appendedCount && appendedCount >= 2 && Math.Abs(_evenSpacing - deltaSpacing) > precision)
            DataIsEvenlySpaced = false;
        
        // Check boundaries
        // append first
        if (startFromIndex > 0)
        {
            double previousValue = ToDouble(xList[startFromIndex - 1]);
            spacing = ToDouble(xList[startFromIndex]) - previousValue;
            // With only two points there is no earlier spacing to compare with, so only a zero gap
            // clears the flag.
            if (count <= 2)
            {
                if (spacing == 0)
                    DataIsEvenlySpaced = false;
            }
            else if (Math.Abs(spacing - _evenSpacing) > precision)
            {
                DataIsEvenlySpaced = false;
            }
            // The gap across the join becomes the reference spacing only while data is still
            // evenly spaced; otherwise the last good spacing is kept.
            _evenSpacing = DataIsEvenlySpaced ? spacing : _evenSpacing;
            // Zero gaps from duplicate x values are never taken as the minimum spacing.
            MinXSpacing = spacing < MinXSpacing && spacing != 0 ? spacing : MinXSpacing;
        }

        // When the whole list is the appended block, its own internal spacing becomes the
        // reference.
        if (startFromIndex == 0)
        {
            _evenSpacing = DataIsEvenlySpaced ? deltaSpacing : _evenSpacing;
        }

        // update Nans and boundary values
        UpdateNaNsAndBoundaryValuesFlagsForAddedValues(yValues, startFromIndex, appendedCount);
    }
    
    private void UpdateNaNsAndBoundaryValuesFlagsForAddedValues(ISciList<long> yValues, int startFromIndex, int addedCount)
    {
        // With spline interpolation the general update is used, which may rescan the whole list.
        if (useSplineInterpolation)
        {
            UpdateNaNsAndBoundaryValuesFlags(yValues, startFromIndex, addedCount);
            return;
        }

        // When neither flag is set yet, one scan of the added values sets both at once.
        if (!DataContainsNaN && !DataContainsBoundaryValues)
        {
            var info = ValueScanner.ScanFlags<long>(yValues.ItemsArray, startFromIndex, addedCount);
            DataContainsNaN = info.ContainsNaN;
            DataContainsBoundaryValues = info.ContainsBoundaryValues;
            return;
        }

        // Only flags that are not set yet are checked, on the added values
        if (!DataContainsNaN)
            DataContainsNaN = yValues.ContainsNaN(startFromIndex, addedCount);
        if (!DataContainsBoundaryValues)
            DataContainsBoundaryValues = yValues.ContainsBoundaryValues(startFromIndex, addedCount);
    }
    
    public override void OnInsert(ISciList<float> xValues, ISciList<long> yValues, int indexWhereInserted, int insertedCount, bool acceptsUnsortedData)
    {
        UpdateAllPropertiesForInsert(xValues, yValues, indexWhereInserted, insertedCount);
        if (!acceptsUnsortedData)
        {
            if (!DataIsSortedAscending) { throw new InvalidOperationException(StringResources.GetString(75484)); }
        }
    }

    private void UpdateAllPropertiesForInsert(ISciList<float> xValues, ISciList<long> yValues, int startFromIndex, int insertCount)
    {
        IList<float> xList = xValues;
        double spacing = 0;

        int endIndex = startFromIndex + insertCount - 1;

        // An inserted block keeps the data sorted only if it is sorted in itself and fits between
        // its left and right neighbours.
        if (DataIsSortedAscending) DataIsSortedAscending = (insertCount == 1 || xValues.IsSortedAscending(startFromIndex, insertCount)) && (startFromIndex == 0 || xList[startFromIndex] >= xList[startFromIndex - 1]) && (endIndex >= xList.Count - 1 || xList[endIndex] <= xList[endIndex + 1]);

        double deltaSpacing = 1.0;
        double precision = _evenSpacing * Precision;
        bool isEvenlySpaced = insertCount == 1 || xValues.IsEvenlySpaced(startFromIndex, insertCount, precision, out deltaSpacing);
        if (insertCount > 1)
            MinXSpacing = deltaSpacing < MinXSpacing ? deltaSpacing : MinXSpacing;
        if (!isEvenlySpaced)
            DataIsEvenlySpaced = false;

        if (xList.Count > insertCount && insertCount >= 2 && Math.Abs(_evenSpacing - deltaSpacing) > precision)
            DataIsEvenlySpaced = false;

        // Check boundaries
        // prepend
        if (startFromIndex > 0)
        {
            double previousValue = ToDouble(xList[startFromIndex - 1]);
            spacing = ToDouble(xList[startFromIndex]) - previousValue;
            if (xList.Count <= 2)
            {
                if (spacing == 0)
                    DataIsEvenlySpaced = false;
            }
            else if (Math.Abs(spacing - _evenSpacing) > precision)
            {
                DataIsEvenlySpaced = false;
            }
            _evenSpacing = DataIsEvenlySpaced ? spacing : _evenSpacing;
            MinXSpacing = spacing < MinXSpacing && spacing != 0 ? spacing : MinXSpacing;
        }

        // An insert has a second join, between the last inserted value and the value after it,
        // which is checked the same way as the first.
        if (endIndex < xList.Count - 1)
        {
            double currentValue = ToDouble(xList[endIndex]);
            spacing = ToDouble(xList[endIndex + 1]) - currentValue;
            if (xList.Count <= 2)
            {
                if (spacing == 0)
                    DataIsEvenlySpaced = false;
            }
            else if (Math.Abs(spacing - _evenSpacing) > precision)
            {
                DataIsEvenlySpaced = false;
            }
            _evenSpacing = DataIsEvenlySpaced ? spacing : _evenSpacing;
            MinXSpacing = spacing < MinXSpacing && spacing != 0 ? spacing : MinXSpacing;
        }
        // The block's internal spacing is used only when the insert covered the whole list,
        // leaving no neighbours to compare with.
        if (startFromIndex == 0 && endIndex >= xList.Count - 1)
        {
            _evenSpacing = DataIsEvenlySpaced ? deltaSpacing : _evenSpacing;
        }

        // update Nans and boundary values
        UpdateNaNsAndBoundaryValuesFlagsForAddedValues(yValues, startFromIndex, insertCount);
    }

    public override void OnUpdate(ISciList<long> yValues, int indexWhereUpdated, int updatedCount, bool acceptsUnsortedData)
    {
        UpdateNaNsAndBoundaryValuesFlags(yValues, indexWhereUpdated, updatedCount);
    }

    private void UpdateNaNsAndBoundaryValuesFlags(ISciList<long> yValues, int indexFrom, int count)
    {
        int totalCount = yValues.Count;

        // With both flags set, one full scan recomputes both, since an update may have removed the
        // values that set them.
        if (DataContainsNaN && DataContainsBoundaryValues)
        {
            var info = ValueScanner.ScanFlags<long>(yValues.ItemsArray, 0, totalCount);
            DataContainsNaN = info.ContainsNaN;
            DataContainsBoundaryValues = info.ContainsBoundaryValues;
            return;
        }

        if (!DataContainsNaN && !DataContainsBoundaryValues)
        {
            var info = ValueScanner.ScanFlags<long>(yValues.ItemsArray, indexFrom, count);
            DataContainsNaN = info.ContainsNaN;
            DataContainsBoundaryValues = info.ContainsBoundaryValues;
            return;
        }

        // A flag that is already set is checked again on the whole list, otherwise only on the changed values
        if (DataContainsNaN)
        {
            DataContainsNaN = yValues.ContainsNaN(0, totalCount);
        }
        else
        {
            DataContainsNaN = yValues.ContainsNaN(indexFrom, count);
        }

        if (DataContainsBoundaryValues)
        {
            DataContainsBoundaryValues = yValues.ContainsBoundaryValues(0, totalCount);
        }
        else
        {
            DataContainsBoundaryValues = yValues.ContainsBoundaryValues(indexFrom, count);
        }
    }

    public override void OnRemove(ISciList<float> xValues, ISciList<long> yValues, bool acceptsUnsortedData)
    {
        UpdatePropertiesOnDataSetChanged(xValues, yValues);
        if (!acceptsUnsortedData)
        {
            if (!DataIsSortedAscending) { throw new InvalidOperationException(StringResources.GetString(74950)); }
        }
    }

    /// <summary>
    /// After a removal, even spacing and minimum spacing are recomputed from the whole x list
    /// rather than adjusted.
    /// </summary>
    private void UpdatePropertiesOnDataSetChanged(ISciList<float> xValues, ISciList<long> yValues)
    {
        double deltaSpacing;
        double precision = _evenSpacing * Precision;
        int yCount = yValues.Count;

        // Removal can make uneven data even again, so this flag is reassigned outright and can
        // turn back to true.
        DataIsEvenlySpaced = xValues.IsEvenlySpaced(0, xValues.Count, precision, out deltaSpacing);
        _evenSpacing = DataIsEvenlySpaced ? deltaSpacing : _evenSpacing;
        DataIsSortedAscending = xValues.Count <= 1 || xValues.IsSortedAscending(0, xValues.Count);
        MinXSpacing = deltaSpacing;

        if (DataContainsNaN && DataContainsBoundaryValues)
        {
            var checkResult = ValueScanner.ScanFlags<long>(yValues.ItemsArray, 0, yCount);
            DataContainsNaN = checkResult.ContainsNaN;
            DataContainsBoundaryValues = checkResult.ContainsBoundaryValues;
            return;
        }

        // Only flags already set are rechecked; removal cannot add NaN or boundary values, so a
        // clear flag stays clear.
        if (DataContainsNaN)
        {
            DataContainsNaN = yValues.ContainsNaN(0, yCount);
            return;
        }

        if (DataContainsBoundaryValues)
            DataContainsBoundaryValues = yValues.ContainsBoundaryValues(0, yCount);
    }

    /// <summary>
    /// Spacing returns to its starting state so the next append picks up the new data's spacing.
    /// </summary>
    public override void Clear()
    {
        base.Clear();
        _evenSpacing = 1.0;
        MinXSpacing = double.MaxValue;
    }
    
    /// <summary>
    /// Widening to double before subtracting keeps spacing arithmetic in double precision.
    /// </summary>
    private static double ToDouble(float value)
    {
        return value;
    }
}
