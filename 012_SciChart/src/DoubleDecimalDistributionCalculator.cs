using System;
using SciChart.Charting.Model.DataSeries;
using SciChart.Data.Model;

internal sealed class DoubleDecimalDistributionCalculator : BaseDataDistributionCalculator<double, decimal>
{
    private const double fixedAbsoluteSpacingTolerance = 0.000125;

    private readonly bool m_yValuesContainNaN;
    private double _xSpacing = 1.0;

    public DoubleDecimalDistributionCalculator(bool yValuesContainNaN)
    {
        IsXSortedAscending = true;
        IsXEvenlySpaced = true;
        // MaxValue lets the first real gap always replace the minimum.
        MinXSpacing = double.MaxValue;

        m_yValuesContainNaN = yValuesContainNaN;
    }

    public bool IsXSortedAscending { get { return DataIsSortedAscending; } set { DataIsSortedAscending = value; } }
    public bool IsXEvenlySpaced { get { return DataIsEvenlySpaced; } set { DataIsEvenlySpaced = value; } }
    internal double CurrentXSpacing { get { return _xSpacing; } }

    public override void OnAppend(ISciList<double> xValues, ISciList<decimal> yValues, int appendedCount, bool acceptsUnsortedData)
    {
        CalculateXDependendCharacteristicsOfAppendedRange(xValues, yValues, appendedCount);

        // The statistics are updated before the check, so they already reflect the unsorted data
        // when the exception is thrown.
        if (acceptsUnsortedData == false && !DataIsSortedAscending)
            throw new InvalidOperationException(StringResources.GetString(33802));
    }

    private void CalculateXDependendCharacteristicsOfAppendedRange(ISciList<double> xValues, ISciList<decimal> yValues, int appendedCount)
    {
        var xValuesArray = xValues.Count;
        var xValuesArrayStartIndex = xValuesArray - appendedCount;

        if (DataIsSortedAscending)
        {
            var valuesAreSortedBetweenAppendedItems = (appendedCount == 1 || xValues.IsSortedAscending(xValuesArrayStartIndex, appendedCount));
            var theFirstAppendedValueIsNotLessThanPrecedingValueInArray = (xValuesArray <= 1 || xValuesArrayStartIndex <= 0 || xValues[xValuesArrayStartIndex] >= xValues[xValuesArrayStartIndex - 1]);

            DataIsSortedAscending = valuesAreSortedBetweenAppendedItems && theFirstAppendedValueIsNotLessThanPrecedingValueInArray;
        }

        var minSpacing = 1.0;
        // The tolerance scales with the current spacing, so a spacing of 2.0 allows gaps
        // to differ by up to 2.0 * 0.000125 = 0.00025 and still count as even.
        var absoluteSpacingTolerance = _xSpacing * fixedAbsoluteSpacingTolerance;
        var valuesAreEvenlySpacedBetweenAppendedItems = (appendedCount == 1
            || xValues.IsEvenlySpaced(xValuesArrayStartIndex, appendedCount, absoluteSpacingTolerance, out minSpacing)
            );
        if (appendedCount > 1)
            MinXSpacing = (minSpacing < MinXSpacing) ? minSpacing : MinXSpacing;

        if (!valuesAreEvenlySpacedBetweenAppendedItems)
            IsXEvenlySpaced = false;

        // A single earlier point gives no spacing yet, so an even block sets it.
        if (xValuesArrayStartIndex == 1 && appendedCount >= 2 && valuesAreEvenlySpacedBetweenAppendedItems)
        {
            _xSpacing = minSpacing;
        }

        // The spacing within the appended values alone cannot tell whether it matches the spacing of the existing data,
        // so compare it with the current spacing as well.
        if (xValuesArray > appendedCount && appendedCount >= 2 && Math.Abs(_xSpacing - minSpacing) > absoluteSpacingTolerance)
        {
            IsXEvenlySpaced = false;
        }

        // The gap between the last existing point and the first appended one is the seam between
        // old and new data, and it must match the spacing too.
        if (xValuesArrayStartIndex > 0)
        {
            var previousXValue = ConvertXToDoubleValue(xValues[xValuesArrayStartIndex - 1]);
            var diff = ConvertXToDoubleValue(xValues[xValuesArrayStartIndex]) - previousXValue;

            // With two points or fewer there is no earlier spacing to compare against, so only a
            // zero gap (duplicate X) breaks even spacing.
            if (xValuesArray <= 2)
            {
                if (diff == 0.0)
                {
                    IsXEvenlySpaced = false;
                }
            }
            else if (Math.Abs(diff - _xSpacing) > absoluteSpacingTolerance)
            {
                IsXEvenlySpaced = false;
            }

            // While the data stays evenly spaced, the seam gap becomes the new spacing; once
            // uneven, the last spacing is kept unchanged.
            _xSpacing = (IsXEvenlySpaced) ? diff : _xSpacing;
            MinXSpacing = (diff < MinXSpacing && diff != 0.0) ? diff : MinXSpacing; // diff can be equal to 0 if 2 points have the same x-coordinates
        }

        // When the whole series was just appended there is no seam, so the spacing is taken from
        // the smallest gap found inside the range.
        if (xValuesArrayStartIndex == 0)
        {
            _xSpacing = (IsXEvenlySpaced) ? minSpacing : _xSpacing;
        }

        // Y flags are updated last and only from the appended range, as the earlier values were
        // already scanned.
        UpdateAllMemberVariablesForYValues(yValues, xValuesArrayStartIndex, appendedCount);
    }

    private void CalculateXDependendCharacteristicsOfInsertedRange(ISciList<double> xValues, ISciList<decimal> yValues, int indexWhereInserted, int insertedCount)
    {
        // An insert has two seams, before the first inserted point and after the last one; both
        // are checked below.
        var lastInsertedIndex = indexWhereInserted + insertedCount - 1;

        if (DataIsSortedAscending)
        {
            // Sorting is only ever cleared here, never set again, because an insert cannot repair
            // order elsewhere in the series.
            DataIsSortedAscending = (insertedCount == 1 || xValues.IsSortedAscending(indexWhereInserted, insertedCount))
                && (indexWhereInserted == 0 || xValues[indexWhereInserted] >= xValues[indexWhereInserted - 1])
                && (lastInsertedIndex >= xValues.Count - 1 || xValues[lastInsertedIndex] <= xValues[lastInsertedIndex + 1]);
        }

        var minSpacing = 1.0;
        var absoluteSpacingTolerance = _xSpacing * fixedAbsoluteSpacingTolerance;
        var valuesAreEvenlySpacedBetweenInsertedItems = (insertedCount == 1
            || xValues.IsEvenlySpaced(indexWhereInserted, insertedCount, absoluteSpacingTolerance, out minSpacing)
            );
        if (insertedCount > 1)
            MinXSpacing = (minSpacing < MinXSpacing) ? minSpacing : MinXSpacing;

        if (!valuesAreEvenlySpacedBetweenInsertedItems)
            IsXEvenlySpaced = false;

        if (xValues.Count > insertedCount && insertedCount >= 2 && Math.Abs(_xSpacing - minSpacing) > absoluteSpacingTolerance)
        {
            IsXEvenlySpaced = false;
        }

        if (indexWhereInserted > 0)
        {
            var previousXValue = ConvertXToDoubleValue(xValues[indexWhereInserted - 1]);
            var diff = ConvertXToDoubleValue(xValues[indexWhereInserted]) - previousXValue;

            if (xValues.Count <= 2)
            {
                if (diff == 0.0)
                    IsXEvenlySpaced = false;
            }
            else if (Math.Abs(diff - _xSpacing) > absoluteSpacingTolerance)
            {
                IsXEvenlySpaced = false;
            }

            _xSpacing = (IsXEvenlySpaced) ? diff : _xSpacing;
            MinXSpacing = (diff < MinXSpacing && diff != 0.0) ? diff : MinXSpacing;
        }

        // The gap from the last inserted point to the following existing point is the right-hand
        // seam; it is skipped when the insert reaches the end.
        if (lastInsertedIndex < xValues.Count - 1)
        {
            var lastInsertedXValue = ConvertXToDoubleValue(xValues[lastInsertedIndex]);
            var diff = ConvertXToDoubleValue(xValues[lastInsertedIndex + 1]) - lastInsertedXValue;

            if (xValues.Count <= 2)
            {
                if (diff == 0.0)
                    IsXEvenlySpaced = false;
            }
            else if (Math.Abs(diff - _xSpacing) > absoluteSpacingTolerance)
            {
                IsXEvenlySpaced = false;
            }

            _xSpacing = (IsXEvenlySpaced) ? diff : _xSpacing;
            MinXSpacing = (diff < MinXSpacing && diff != 0.0) ? diff : MinXSpacing;
        }

        // Only when the insert covers the whole series does the spacing come from the inner
        // smallest gap, matching the append case.
        if (indexWhereInserted == 0 && lastInsertedIndex >= xValues.Count - 1)
        {
            _xSpacing = (IsXEvenlySpaced) ? minSpacing : _xSpacing;
        }

        UpdateAllMemberVariablesForYValues(yValues, indexWhereInserted, insertedCount);
    }

    private void UpdateAllMemberVariablesForYValues(ISciList<decimal> yValues, int indexWhereUpdated, int updatedCount)
    {
        // When the series is built with NaN-bearing Y values, only the update routine runs, and it
        // may rescan the whole array.
        if (m_yValuesContainNaN)
        {
            UpdateContainsNaN(yValues, indexWhereUpdated, updatedCount);
            return;
        }

        // With neither flag set, one combined scan of just the new range sets both flags at once.
        if (!DataContainsNaN && !DataContainsBoundaryValues)
        {
            var valuesInformation = ValueScanner.ScanFlags<decimal>(yValues.ItemsArray, indexWhereUpdated, updatedCount);
            DataContainsNaN = valuesInformation.ContainsNaN;
            DataContainsBoundaryValues = valuesInformation.ContainsBoundaryValues;
            return;
        }

        // A flag that is already true stays true after adding values, so only the flags still
        // false need a scan of the new range.
        if (!DataContainsNaN)
            DataContainsNaN = yValues.ContainsNaN(indexWhereUpdated, updatedCount);

        if (!DataContainsBoundaryValues)
            DataContainsBoundaryValues = yValues.ContainsBoundaryValues(indexWhereUpdated, updatedCount);
    }

    public override void OnUpdate(ISciList<decimal> yValues, int indexWhereUpdated, int updatedCount, bool acceptsUnsortedData)
    {
        UpdateContainsNaN(yValues, indexWhereUpdated, updatedCount);
    }

    public override void OnRemove(ISciList<double> xValues, ISciList<decimal> yValues, bool acceptsUnsortedData)
    {
        RecalculateAfterRemove(xValues, yValues);

        if (acceptsUnsortedData == false && !IsXSortedAscending)
            throw new InvalidOperationException(StringResources.GetString(35046));
    }

    public override void OnInsert(ISciList<double> xValues, ISciList<decimal> yValues, int indexWhereInserted, int insertedCount, bool acceptsUnsortedData)
    {
        CalculateXDependendCharacteristicsOfInsertedRange(xValues, yValues, indexWhereInserted, insertedCount);

        if (acceptsUnsortedData == false && !IsXSortedAscending)
            throw new InvalidOperationException(StringResources.GetString(35580));
    }

    /// <summary>
    /// Removal can clear any flag or change any gap, so spacing is recomputed over all remaining X
    /// values rather than per range.
    /// </summary>
    private void RecalculateAfterRemove(ISciList<double> xValues, ISciList<decimal> yValues)
    {
        double minSpacing;
        var absoluteSpacingTolerance = _xSpacing * fixedAbsoluteSpacingTolerance;

        // The tolerance still comes from the spacing before the removal; the spacing is updated
        // after the scan.
        DataIsEvenlySpaced = xValues.IsEvenlySpaced(0, xValues.Count, absoluteSpacingTolerance, out minSpacing);
        _xSpacing = DataIsEvenlySpaced ? minSpacing : _xSpacing;
        RecomputeSortedAscending(xValues);
        MinXSpacing = minSpacing;

        // Set flags may become false after removal, so each one that is set is rechecked over the
        // whole array; flags that are false cannot turn true.
        if (DataContainsNaN && DataContainsBoundaryValues)
        {
            var valuesInformation = ValueScanner.ScanFlags<decimal>(yValues.ItemsArray, 0, yValues.Count);
            DataContainsNaN = valuesInformation.ContainsNaN;
            DataContainsBoundaryValues = valuesInformation.ContainsBoundaryValues;
            return;
        }

        if (DataContainsNaN)
        {
            DataContainsNaN = yValues.ContainsNaN(0, yValues.Count);
            return;
        }

        if (DataContainsBoundaryValues)
            DataContainsBoundaryValues = yValues.ContainsBoundaryValues(0, yValues.Count);
    }

    /// <summary>
    /// An update can both add and remove NaN or extreme values, unlike an append, so set flags need
    /// a full rescan.
    /// </summary>
    private void UpdateContainsNaN(ISciList<decimal> yValues, int indexWhereUpdated, int updatedCount)
    {
        if (DataContainsNaN && DataContainsBoundaryValues)
        {
            var valuesInformation = ValueScanner.ScanFlags<decimal>(yValues.ItemsArray, 0, yValues.Count);
            DataContainsNaN = valuesInformation.ContainsNaN;
            DataContainsBoundaryValues = valuesInformation.ContainsBoundaryValues;
            return;
        }

        // When neither flag is set, only the updated range can have introduced either value, so
        // scanning that range is enough.
        if (!DataContainsNaN && !DataContainsBoundaryValues)
        {
            var rangeInformation = ValueScanner.ScanFlags<decimal>(yValues.ItemsArray, indexWhereUpdated, updatedCount);
            DataContainsNaN = rangeInformation.ContainsNaN;
            DataContainsBoundaryValues = rangeInformation.ContainsBoundaryValues;
            return;
        }

        // A flag that is already set may have been cleared by the update, so it is checked over the whole array
        DataContainsNaN = DataContainsNaN
            ? yValues.ContainsNaN(0, yValues.Count)
            : yValues.ContainsNaN(indexWhereUpdated, updatedCount);

        DataContainsBoundaryValues = DataContainsBoundaryValues
            ? yValues.ContainsBoundaryValues(0, yValues.Count)
            : yValues.ContainsBoundaryValues(indexWhereUpdated, updatedCount);
    }

    /// <summary>
    /// The spacing returns to 1.0 and the minimum gap to MaxValue so the first later append starts
    /// from the same state as a new instance.
    /// </summary>
    public override void Clear()
    {
        base.Clear();
        _xSpacing = 1.0;
        MinXSpacing = Double.MaxValue;
    }

    private static double ConvertXToDoubleValue(double xValue)
    {
        return xValue;
    }
}
