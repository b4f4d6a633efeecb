using System;
using System.Text;

using SciChart.Charting.Common.Extensions;
using SciChart.Charting.Model.DataSeries;
using SciChart.Data.Model;

// The steps of this calculation:
// On append:
// 1. Check if data is sorted ascending. If it is not and unsorted data is not accepted - throw InvalidOperationException
// 2. Calculate the min difference between two adjacent X values and the current X step
// 3. Calculate the use of NaNs and the use of IsDoubleMax / IsDoubleMin values

// On insert:
// 1. Check if data is sorted ascending. If it is not and unsorted data is not accepted - throw InvalidOperationException
// 2. Calculate the min difference between two adjacent X values and the current X step
// 3. Calculate the use of NaNs and the use of IsDoubleMax / IsDoubleMin values

// On update:
// 1. Calculate the use of NaNs and the use of IsDoubleMax / IsDoubleMin values

// On remove:
// 1. Recalculate the even spacing and the min difference between two adjacent X values
// 2. Recheck the use of NaNs and the use of IsDoubleMax / IsDoubleMin values
// 3. If data is not sorted ascending and unsorted data is not accepted - throw InvalidOperationException

internal sealed class IntFloatDistributionCalculator : BaseDataDistributionCalculator<int, float>
{
    private const double UniformityAccuracy = 0.000125;

    private bool _isXCategory;
    /// <summary>
    /// Step assumed before any gap is known; it also sizes the first tolerance.
    /// </summary>
    private double _xStep = 1.0;

    public IntFloatDistributionCalculator(bool isXCategoryData)
    {
        KeepsAscendingOrder = true;
        KeepsEvenSpacing = true;
        // double.MaxValue means no gap is known yet, so any real gap found later replaces it.
        MinXSpacing = double.MaxValue;

        _isXCategory = isXCategoryData;
    }

    public bool KeepsAscendingOrder { get { return DataIsSortedAscending; } set { DataIsSortedAscending = value; } }

    public bool KeepsEvenSpacing { get { return DataIsEvenlySpaced; } set { DataIsEvenlySpaced = value; } }

    internal double CurrentSpacing
    {
        get { return _xStep; }
    }

    public override void OnAppend(ISciList<int> xValues, ISciList<float> yValues, int appendedCount, bool acceptsUnsortedData)
    {
        // The state is updated before the check, so after the exception the flags already describe
        // the unsorted data.
        Append(xValues, yValues, appendedCount);

        if (!acceptsUnsortedData && !DataIsSortedAscending)
        {
            throw new InvalidOperationException(StringResources.GetString(70362));
        }
    }

    // Calculates the distribution parameters for the appended values.
    // The appended block is compared with itself and with the last value before it.
    private void Append(ISciList<int> xValues, ISciList<float> yValues, int appendedCount)
    {
        var totalCount = xValues.Count;
        var indexWhereAppended = totalCount - appendedCount;

        if (KeepsAscendingOrder)
        {
            // Check if the source is sorted if we know it is currently sorted
            var isBlockSortedAscending = appendedCount == 1 || xValues.IsSortedAscending(indexWhereAppended, appendedCount);

            // The first appended xVal must not be smaller than the last xVal before it
            var isAfterPrevious = totalCount <= 1 || indexWhereAppended <= 0 || xValues[indexWhereAppended] >= xValues[indexWhereAppended - 1];

            KeepsAscendingOrder = isBlockSortedAscending & isAfterPrevious;
        }

        // Starts at 1.0 because IsEvenlySpaced is skipped for a single value and the out value is
        // then never written.
        var minStepSizeInBlock = 1.0;

        // The tolerance scales with the current step: with _xStep 2.0 it is 0.00025, so gaps from
        // 1.99975 to 2.00025 still count as even.
        var stepSizeThreshold = _xStep * UniformityAccuracy;

        var stepSizeEvenlySpaced = appendedCount == 1 || xValues.IsEvenlySpaced(indexWhereAppended, appendedCount, stepSizeThreshold, out minStepSizeInBlock);
        if (appendedCount > 1)
        {
            MinXSpacing = minStepSizeInBlock < MinXSpacing ? minStepSizeInBlock : MinXSpacing;
        }
        // Set KeepsEvenSpacing to false if the appended xVals are not evenly spaced relative to each other
        if (!stepSizeEvenlySpaced)
        {
            KeepsEvenSpacing = false;
        }

        // A single earlier point gives no spacing yet, so an even block sets it.
        if (indexWhereAppended == 1 && appendedCount >= 2 && stepSizeEvenlySpaced)
        {
            _xStep = minStepSizeInBlock;
        }

        // If we're appending a large range too (more than one single value) and it is evenly-spaced internally but 
        // the spacing differs from the spacing of old data - data will be uneven anyway
        if (totalCount > appendedCount && appendedCount >= 2 && Math.Abs(_xStep - minStepSizeInBlock) > stepSizeThreshold)
        {
            KeepsEvenSpacing = false;
        }

        if (indexWhereAppended > 0)
        {
            var xi = ConvertToDouble(xValues[indexWhereAppended - 1]);
            var stepSizeEvenlySpacing = ConvertToDouble(xValues[indexWhereAppended]) - xi;
            if (xValues.Count <= 2)
            {
                // With only two points there is no earlier step to compare with, so only a
                // duplicate X breaks even spacing here.
                if (stepSizeEvenlySpacing == 0.0)
                {
                    KeepsEvenSpacing = false;
                }
            }
            else if (Math.Abs(stepSizeEvenlySpacing - _xStep) > stepSizeThreshold)
            {
                KeepsEvenSpacing = false;
            }

            // The step only follows the joining gap while spacing is still even; once uneven, the
            // last even step is kept so later thresholds stay comparable.
            _xStep = KeepsEvenSpacing ? stepSizeEvenlySpacing : _xStep;
            // A zero gap (duplicate X) never becomes the minimum spacing, so MinXSpacing stays
            // positive when duplicates are appended.
            MinXSpacing = stepSizeEvenlySpacing < MinXSpacing && stepSizeEvenlySpacing != 0.0 ? stepSizeEvenlySpacing : MinXSpacing;
        }

        // When the whole series was appended, the step is taken from the block itself
        if (indexWhereAppended == 0)
            _xStep = KeepsEvenSpacing ? minStepSizeInBlock : _xStep;

        IntegrateYInsert(yValues, indexWhereAppended, appendedCount);
    }

    public override void OnInsert(ISciList<int> xValues, ISciList<float> yValues, int indexWhereInserted, int insertedCount, bool acceptsUnsortedData)
    {
        Insert(xValues, yValues, indexWhereInserted, insertedCount);

        if (!acceptsUnsortedData && !KeepsAscendingOrder)
        {
            throw new InvalidOperationException(StringResources.GetString(69836));
        }
    }

    // Calculates the distribution parameters for the inserted values.
    // The inserted block is compared with itself, with the value before it and with the value after it.
    private void Insert(ISciList<int> xValues, ISciList<float> yValues, int indexWhereInserted, int insertedCount)
    {
        var lastInsertedIndex = indexWhereInserted + insertedCount - 1;

        if (KeepsAscendingOrder)
        {
            // Check if the source is sorted if we know it is currently sorted
            var isIndexSortedAscendingAware = insertedCount == 1 || xValues.IsSortedAscending(indexWhereInserted, insertedCount);

            KeepsAscendingOrder =

             // Set KeepsAscendingOrder to false if the inserted xVals are not sorted ascending relative to each other
             isIndexSortedAscendingAware
             // Set KeepsAscendingOrder to false if the first xVal being inserted is smaller than the xVal before it
             && (indexWhereInserted == 0 || xValues[indexWhereInserted] >= xValues[indexWhereInserted - 1])
             // Set KeepsAscendingOrder to false if the last xVal being inserted is greater than the xVal after it
             && (lastInsertedIndex >= xValues.Count - 1 || xValues[lastInsertedIndex] <= xValues[lastInsertedIndex + 1]);
        }

        var minStepSizeInBlock = 1.0;

        var stepSizeThreshold = _xStep * UniformityAccuracy;

        // A single inserted value cannot be uneven by itself; its gaps to the neighbours are
        // checked below.
        var stepSizeEvenlySpaced = insertedCount == 1 || xValues.IsEvenlySpaced(indexWhereInserted, insertedCount, stepSizeThreshold, out minStepSizeInBlock);
        if (insertedCount > 1)
        {
            MinXSpacing = minStepSizeInBlock < MinXSpacing ? minStepSizeInBlock : MinXSpacing;
        }
        // Set KeepsEvenSpacing to false if the inserted xVals are not evenly spaced relative to each other
        if (!stepSizeEvenlySpaced)
        {
            KeepsEvenSpacing = false;
        }

        // If we're inserting a large range too (more than one single value) and it is evenly-spaced internally but 
        // the spacing differs from the spacing of old data - data will be uneven anyway
        if (xValues.Count > insertedCount && insertedCount >= 2 && Math.Abs(_xStep - minStepSizeInBlock) > stepSizeThreshold)
        {
            KeepsEvenSpacing = false;
        }

        if (indexWhereInserted > 0)
        {
            var xBefore = ConvertToDouble(xValues[indexWhereInserted - 1]);
            var stepSizeBefore = ConvertToDouble(xValues[indexWhereInserted]) - xBefore;
            if (xValues.Count <= 2)
            {
                if (stepSizeBefore == 0.0)
                {
                    KeepsEvenSpacing = false;
                }
            }
            else if (Math.Abs(stepSizeBefore - _xStep) > stepSizeThreshold)
            {
                KeepsEvenSpacing = false;
            }

            // The step after the block is checked next against this updated step, so both joining
            // gaps must match the old spacing.
            _xStep = KeepsEvenSpacing ? stepSizeBefore : _xStep;
            MinXSpacing = stepSizeBefore < MinXSpacing && stepSizeBefore != 0.0 ? stepSizeBefore : MinXSpacing;
        }

        if (lastInsertedIndex < xValues.Count - 1)
        {
            var xLast = ConvertToDouble(xValues[lastInsertedIndex]);
            var stepSizeAfter = ConvertToDouble(xValues[lastInsertedIndex + 1]) - xLast;
            if (xValues.Count <= 2)
            {
                if (stepSizeAfter == 0.0)
                {
                    KeepsEvenSpacing = false;
                }
            }
            else if (Math.Abs(stepSizeAfter - _xStep) > stepSizeThreshold)
            {
                KeepsEvenSpacing = false;
            }

            _xStep = KeepsEvenSpacing ? stepSizeAfter : _xStep;
            MinXSpacing = stepSizeAfter < MinXSpacing && stepSizeAfter != 0.0 ? stepSizeAfter : MinXSpacing;
        }

        // When the inserted block is the whole series, the step is taken from the block itself
        if (indexWhereInserted == 0 && lastInsertedIndex >= xValues.Count - 1)
            _xStep = KeepsEvenSpacing ? minStepSizeInBlock : _xStep;

        IntegrateYInsert(yValues, indexWhereInserted, insertedCount);
    }

    // Integration of y Values on insert. 
    // When both flags are still unset, one scan finds NaN and boundary values together;
    // otherwise only the flag that is still unset is checked.
    private void IntegrateYInsert(ISciList<float> yValues, int indexWhereInserted, int insertedCount)
    {
        // Category X data routes through Update, which may rescan the whole Y list instead of only
        // the new block.
        if (_isXCategory)
        {
            Update(yValues, indexWhereInserted, insertedCount);
            return;
        }

        // Both flags unset: a single scan over the new block sets both at once.
        if (!DataContainsNaN && !DataContainsBoundaryValues)
        {
            RangeFlags valueContainerInserted = ValueScanner.ScanFlags<float>(yValues.ItemsArray, indexWhereInserted, insertedCount);

            DataContainsNaN = valueContainerInserted.ContainsNaN;
            DataContainsBoundaryValues = valueContainerInserted.ContainsBoundaryValues;
            return;
        }

        // A flag already true stays true, as adding values cannot remove an existing NaN or
        // boundary value.
        if (!DataContainsNaN)
        {
            DataContainsNaN = yValues.ContainsNaN(indexWhereInserted, insertedCount);
        }
        if (!DataContainsBoundaryValues)
        {
            DataContainsBoundaryValues = yValues.ContainsBoundaryValues(indexWhereInserted, insertedCount);
        }
    }


    public override void OnUpdate(ISciList<float> yValues, int indexWhereUpdated, int updatedCount, bool acceptsUnsortedData)
    {
        Update(yValues, indexWhereUpdated, updatedCount);
    }

    // Calculates the use of NaNs and the use of IsDoubleMax / IsDoubleMin values.
    // A flag that is already set is rechecked over all values, an unset flag over the updated values only.
    private void Update(ISciList<float> yValues, int indexWhereUpdated, int updatedCount)
    {
        // Both flags set: an updated value may have replaced the only NaN or boundary value, so
        // the whole list is rescanned once.
        if (DataContainsNaN && DataContainsBoundaryValues)
        {
            var valueContainer = ValueScanner.ScanFlags<float>(yValues.ItemsArray, 0, yValues.Count);

            DataContainsNaN = valueContainer.ContainsNaN;
            DataContainsBoundaryValues = valueContainer.ContainsBoundaryValues;
            return;
        }

        if (!DataContainsNaN && !DataContainsBoundaryValues)
        {
            RangeFlags updateYContainer = ValueScanner.ScanFlags<float>(yValues.ItemsArray, indexWhereUpdated, updatedCount);

            DataContainsNaN = updateYContainer.ContainsNaN;
            DataContainsBoundaryValues = updateYContainer.ContainsBoundaryValues;
            return;
        }

        // A set flag must be rechecked over all values because the overwritten value may have been
        // the one that set it; an unset flag only needs the changed range.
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

    public override void OnRemove(ISciList<int> xValues, ISciList<float> yValues, bool acceptsUnsortedData)
    {
        Remove(xValues, yValues);

        if (!acceptsUnsortedData && !KeepsAscendingOrder)
        {
            throw new InvalidOperationException(StringResources.GetString(71350));
        }
    }

    // On remove the spacing is recalculated over all values, and only the flags
    // that are set are rechecked, as removing values can only clear them
    private void Remove(ISciList<int> xValues, ISciList<float> yValues)
    {
        var minStepSizeInBlock = 1.0;

        // The threshold still uses the step from before the removal, as _xStep is only updated
        // after the scan.
        var stepSizeThreshold = _xStep * UniformityAccuracy;

        // Even spacing is recalculated from scratch over the whole series, so removing the one odd
        // value can make data even again.
        DataIsEvenlySpaced = xValues.IsEvenlySpaced(0, xValues.Count, stepSizeThreshold, out minStepSizeInBlock);
        _xStep = DataIsEvenlySpaced ? minStepSizeInBlock : _xStep;
        RecomputeSortedAscending(xValues);
        // Replaced rather than minimised, since the removed values may have held the smallest gap.
        MinXSpacing = minStepSizeInBlock;

        if (DataContainsNaN && DataContainsBoundaryValues)
        {
            var removeYContainer = ValueScanner.ScanFlags<float>(yValues.ItemsArray, 0, yValues.Count);
            DataContainsNaN = removeYContainer.ContainsNaN;
            DataContainsBoundaryValues = removeYContainer.ContainsBoundaryValues;
        }
        else
        {
            // Only one set flag is rechecked; an unset flag cannot become true through removal.
            if (DataContainsNaN)
            {
                DataContainsNaN = yValues.ContainsNaN(0, yValues.Count);
            }
            else if (DataContainsBoundaryValues)
            {
                DataContainsBoundaryValues = yValues.ContainsBoundaryValues(0, yValues.Count);
            }
        }
    }

    public override void Clear()
    {
        base.Clear();

        // Reset to the same values as a new instance so the next append starts from a step of 1.0
        // and no known minimum.
        _xStep = 1.0;
        MinXSpacing = double.MaxValue;
    }

    private static double ConvertToDouble(int value)
    {
        return value;
    }
}
