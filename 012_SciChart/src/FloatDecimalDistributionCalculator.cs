using System;
using SciChart.Charting.Model.DataSeries;
using SciChart.Data.Model;

internal sealed class FloatDecimalDistributionCalculator : BaseDataDistributionCalculator<float, decimal>
{
    /// <summary>
    /// Fraction of the current spacing that two gaps may differ by and still count as equal.
    /// </summary>
    private const double MinSpacingAsPercentageOfRange = 0.000125;
    private readonly bool _useNativeStorage;
    /// <summary>
    /// Reference gap between neighbouring X values; it starts at 1 until real data sets it, and
    /// Clear resets it to 1.
    /// </summary>
    private double _currentSpacing = 1d;

    public FloatDecimalDistributionCalculator(bool useNativeStorage)
    {
        IsKnownSortedAscending = true;
        IsKnownEvenlySpaced = true;
        MinXSpacing = double.MaxValue;
        _useNativeStorage = useNativeStorage;
    }

    public bool IsKnownSortedAscending
    {
        get { return DataIsSortedAscending; }
        set { DataIsSortedAscending = value; }
    }

    public bool IsKnownEvenlySpaced
    {
        get { return DataIsEvenlySpaced; }
        set { DataIsEvenlySpaced = value; }
    }

    internal double CurrentSpacing { get { return _currentSpacing; } }

    public override void OnAppend(
        ISciList<float> xValues, 
        ISciList<decimal> yValues, 
        int appendedCount,
        bool acceptsUnsortedData)
    {
        UpdateAll(xValues, yValues, appendedCount);

        // The flags are updated before throwing, so the calculator state already reflects the
        // rejected data.
        if (!acceptsUnsortedData)
        {
            if (!DataIsSortedAscending)
            {
                throw new InvalidOperationException(StringResources.GetString(83772));
            }
        }
    }

    private void UpdateAll(
        ISciList<float> xValues, 
        ISciList<decimal> yValues, 
        int count)
    {
        var totalCount = xValues.Count;
        var startIndex = totalCount - count;

        // Update IsKnownSortedAscending
        if (IsKnownSortedAscending)
        {
            // A single new point is sorted by itself; only its join to the previous point needs
            // checking.
            bool isSortedAsc = count == 1 || xValues.IsSortedAscending(startIndex, count);

            // check whether the appended part joins the existing values in ascending order
            bool isRightPartSorted = totalCount <= 1 || startIndex <= 0 || (xValues[startIndex] >= xValues[startIndex - 1]);

            IsKnownSortedAscending = isSortedAsc & isRightPartSorted;
        }

        // Update spacing and check non-evenly spaced values
        double spacingForCurrentIndex = 1;
        // The tolerance scales with the current spacing, so with spacing 2.0 gaps may differ by up
        // to 2.0 * 0.000125 = 0.00025 and still count as even.
        var minSpacingAllowedInRange = _currentSpacing*MinSpacingAsPercentageOfRange;
        bool dataIsEvenlySpaced = count == 1 || xValues.IsEvenlySpaced(startIndex, count, minSpacingAllowedInRange, out spacingForCurrentIndex);

        // A single point has no inner gap, so MinXSpacing is not updated from its default spacing
        // of 1.
        if (count > 1)
        {
            MinXSpacing = spacingForCurrentIndex < MinXSpacing ? spacingForCurrentIndex : MinXSpacing;
        }

        if (!dataIsEvenlySpaced)
        {
            IsKnownEvenlySpaced = false;
        }

        // A single earlier point gives no spacing yet, so an even block sets it.
        if (startIndex == 1 && count >= 2 && dataIsEvenlySpaced)
        {
            _currentSpacing = spacingForCurrentIndex;
        }

        // check whether the appended part keeps the spacing of the existing values
        if (totalCount > count && count >= 2 && Math.Abs(_currentSpacing - spacingForCurrentIndex) > minSpacingAllowedInRange)
        {
            IsKnownEvenlySpaced = false;
        }

        // Check the left spacing where the appended part joins the existing values
        if (startIndex > 0)
        {
            var previous = ToDouble(xValues[startIndex - 1]);
            var currentLeftSpacing = ToDouble(xValues[startIndex]) - previous;

            // With only two points there is no earlier spacing to compare against, so only a zero
            // gap breaks even spacing.
            if (xValues.Count <= 2)
            {
                if (currentLeftSpacing == 0)
                {
                    IsKnownEvenlySpaced = false;
                }
            }
            // if the endpoints connect AND they are not evenly spaced then the data is not evenly spaced.
            else if (Math.Abs(currentLeftSpacing - _currentSpacing) > minSpacingAllowedInRange)
            {
                IsKnownEvenlySpaced = false;
            }

            // While the series is still known to be evenly spaced, the joining gap becomes the
            // reference spacing for later checks; once that flag is false the last good spacing is
            // kept.
            _currentSpacing = IsKnownEvenlySpaced ? currentLeftSpacing : _currentSpacing;
            // A zero gap, from a repeated X value, is left out so that duplicates never make
            // MinXSpacing zero.
            MinXSpacing = ((currentLeftSpacing < MinXSpacing && currentLeftSpacing != 0.0) ? currentLeftSpacing : MinXSpacing);
        }

        // If there is no left spacing part and the data is defined evenly spaced, then assign the appended spacing to the current spacing
        if (startIndex == 0)
        {
            _currentSpacing = IsKnownEvenlySpaced ? spacingForCurrentIndex : _currentSpacing;
        }

        UpdateSpecialValuesFlags(yValues, startIndex, count);
    }
    
    #region Special values
    private void UpdateSpecialValuesFlags(ISciList<decimal> yValues, int index, int count)
    {
        // Native storage goes through the refresh path, which may rescan the whole series rather
        // than only the new range.
        if (_useNativeStorage)
        {
            RefreshSpecialValuesFlags(yValues, index, count);
            return;
        }

        // With no flags set yet, a single scan of the new range fills both flags at once.
        if (!DataContainsNaN && !DataContainsBoundaryValues)
        {
            var flags = ValueScanner.ScanFlags<decimal>(yValues.ItemsArray, index, count);
            DataContainsNaN = flags.ContainsNaN;
            DataContainsBoundaryValues = flags.ContainsBoundaryValues;
            return;
        }

        // A flag that is already set stays set, since appended or inserted values cannot remove
        // existing ones.
        if (!DataContainsNaN)
        {
            DataContainsNaN = yValues.ContainsNaN(index, count);
        }

        if (!DataContainsBoundaryValues)
        {
            DataContainsBoundaryValues = yValues.ContainsBoundaryValues(index, count);
        }
    }

    public override void OnUpdate(ISciList<decimal> yValues, int indexWhereUpdated, int updatedCount, bool acceptsUnsortedData)
    {
        RefreshSpecialValuesFlags(yValues, indexWhereUpdated, updatedCount);
    }

    private void RefreshSpecialValuesFlags(ISciList<decimal> yValues, int index, int count)
    {
        // Both flags are already set, so a changed range could have removed the only such values;
        // the whole series is rescanned to clear either flag if needed.
        if (DataContainsNaN && DataContainsBoundaryValues)
        {
            var range = ValueScanner.ScanFlags<decimal>(yValues.ItemsArray, 0, yValues.Count);
            DataContainsNaN = range.ContainsNaN;
            DataContainsBoundaryValues = range.ContainsBoundaryValues;
            return;
        }

        // Neither flag is set, so the rest of the series holds no such values and scanning only
        // the changed range is enough.
        if (!DataContainsNaN && !DataContainsBoundaryValues)
        {
            var range = ValueScanner.ScanFlags<decimal>(yValues.ItemsArray, index, count);
            DataContainsNaN = range.ContainsNaN;
            DataContainsBoundaryValues = range.ContainsBoundaryValues;
            return;
        }

        // A flag that is already set is rechecked over the whole series, because the update may
        // have overwritten the values that set it; a flag that is not set only needs the changed
        // range.
        if (DataContainsNaN)
        {
            DataContainsNaN = yValues.ContainsNaN(0, yValues.Count);
        }
        else
        {
            DataContainsNaN = yValues.ContainsNaN(index, count);
        }

        if (DataContainsBoundaryValues)
        {
            DataContainsBoundaryValues = yValues.ContainsBoundaryValues(0, yValues.Count);
        }
        else
        {
            DataContainsBoundaryValues = yValues.ContainsBoundaryValues(index, count);
        }
    }
    #endregion

    public override void OnInsert(
        ISciList<float> xValues,
        ISciList<decimal> yValues, 
        int indexWhereInserted,
        int insertedCount,
        bool acceptsUnsortedData)
    {
        var lastInsertedIndex = indexWhereInserted + insertedCount - 1;

        // Update IsKnownSortedAscending
        if (IsKnownSortedAscending)
        {
            // The inserted block must be ascending within itself and at both joins with its
            // neighbours.
            bool isSortedAsc = insertedCount == 1 || xValues.IsSortedAscending(indexWhereInserted, insertedCount);

            // check whether the inserted part joins its neighbours in ascending order
            IsKnownSortedAscending = isSortedAsc
                && (indexWhereInserted == 0 || xValues[indexWhereInserted] >= xValues[indexWhereInserted - 1])
                && (lastInsertedIndex >= xValues.Count - 1 || xValues[lastInsertedIndex] <= xValues[lastInsertedIndex + 1]);
        }

        // Update spacing and check non-evenly spaced values
        double offset = 1;
        var minSpacingAllowedInRange = _currentSpacing*MinSpacingAsPercentageOfRange;
        bool dataIsEvenlySpaced = insertedCount == 1 || xValues.IsEvenlySpaced(indexWhereInserted, insertedCount, minSpacingAllowedInRange, out offset);

        if (insertedCount > 1)
        {
            MinXSpacing = offset < MinXSpacing ? offset : MinXSpacing;
        }

        if (!dataIsEvenlySpaced)
        {
            IsKnownEvenlySpaced = false;
        }

        // Check whether the inserted part keeps the spacing of the existing values
        if (xValues.Count > insertedCount && insertedCount >= 2 && Math.Abs(_currentSpacing - offset) > minSpacingAllowedInRange)
        {
            IsKnownEvenlySpaced = false;
        }

        // Check the left spacing on insertion, handles inserting in the middle of the series
        if (indexWhereInserted > 0)
        {
            var filledToLeftSpacing = ToDouble(xValues[indexWhereInserted - 1]);
            var currentLeftSpacing = ToDouble(xValues[indexWhereInserted]) - filledToLeftSpacing;

            if (xValues.Count <= 2)
            {
                if (currentLeftSpacing == 0)
                {
                    IsKnownEvenlySpaced = false;
                }
            }
            // if the endpoints connect AND they are not evenly spaced then the data is not evenly spaced.
            else if (Math.Abs(currentLeftSpacing - _currentSpacing) > minSpacingAllowedInRange)
            {
                IsKnownEvenlySpaced = false;
            }

            _currentSpacing = IsKnownEvenlySpaced ? currentLeftSpacing : _currentSpacing;
            MinXSpacing = ((currentLeftSpacing < MinXSpacing && currentLeftSpacing != 0.0) ? currentLeftSpacing : MinXSpacing);
        }

        // Check the right spacing
        if (lastInsertedIndex < xValues.Count - 1)
        {
            var filledToRightSpacing = ToDouble(xValues[lastInsertedIndex]);
            var currentRightSpacing = ToDouble(xValues[lastInsertedIndex + 1]) - filledToRightSpacing;

            if (xValues.Count <= 2)
            {
                if (currentRightSpacing == 0)
                {
                    IsKnownEvenlySpaced = false;
                }
            }
            // if the endpoints connect AND they are not evenly spaced then the data is not evenly spaced.
            else if (Math.Abs(currentRightSpacing - _currentSpacing) > minSpacingAllowedInRange)
            {
                IsKnownEvenlySpaced = false;
            }

            _currentSpacing = IsKnownEvenlySpaced ? currentRightSpacing : _currentSpacing;
            MinXSpacing = ((currentRightSpacing < MinXSpacing && currentRightSpacing != 0.0) ? currentRightSpacing : MinXSpacing);
        }

        // If the inserted part has no neighbours, then assign its own spacing to the current spacing
        if (indexWhereInserted == 0 && lastInsertedIndex >= xValues.Count - 1)
        {
            _currentSpacing = IsKnownEvenlySpaced ? offset : _currentSpacing;
        }

        UpdateSpecialValuesFlags(yValues, indexWhereInserted, insertedCount);

        if (!acceptsUnsortedData)
        {
            if (!IsKnownSortedAscending)
            {
                throw new InvalidOperationException(StringResources.GetString(83238));
            }
        }
    }

    public override void OnRemove(
        ISciList<float> xValues,
        ISciList<decimal> yValues,
        bool acceptsUnsortedData)
    {
        var minSpacingAllowedInRange = _currentSpacing * MinSpacingAsPercentageOfRange;
        // Removal can change any gap, so spacing and sort order are recomputed over the whole
        // series.
        DataIsEvenlySpaced = xValues.IsEvenlySpaced(0, xValues.Count, minSpacingAllowedInRange, out var spacingForCurrentIndex);
        _currentSpacing = DataIsEvenlySpaced ? spacingForCurrentIndex : _currentSpacing;
        RecomputeSortedAscending(xValues);
        // MinXSpacing is replaced with the spacing reported by this whole-series pass rather than
        // combined with the old value.
        MinXSpacing = spacingForCurrentIndex;

        // Removed points may have been the only NaN or boundary values, so any flag that is set is
        // rechecked over the whole remaining series.
        if (DataContainsNaN && DataContainsBoundaryValues)
        {
            var range = ValueScanner.ScanFlags<decimal>(yValues.ItemsArray, 0, yValues.Count);
            DataContainsNaN = range.ContainsNaN;
            DataContainsBoundaryValues = range.ContainsBoundaryValues;
        }
        else if (DataContainsNaN)
        {
            DataContainsNaN = yValues.ContainsNaN(0, yValues.Count);
        }
        else if (DataContainsBoundaryValues)
        {
            DataContainsBoundaryValues = yValues.ContainsBoundaryValues(0, yValues.Count);
        }

        if (!acceptsUnsortedData)
        {
            if (!IsKnownSortedAscending)
            {
                throw new InvalidOperationException(StringResources.GetString(84744));
            }
        }
    }

    public override void Clear()
    {
        base.Clear();
        // These match the constructor defaults, so a cleared series is treated like a new one.
        _currentSpacing = 1;
        MinXSpacing = double.MaxValue;
    }

    private static double ToDouble(float value)
    {
        return value;
    }
}
