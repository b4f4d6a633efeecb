using System;
using SciChart.Charting.Model.DataSeries;
using SciChart.Data.Model;

// ReSharper disable CompareOfFloatsByEqualityOperator
// ReSharper disable InconsistentNaming
internal sealed class DecimalDoubleDistributionCalculator : BaseDataDistributionCalculator<decimal, double>
{
    /// <summary>
    /// Fraction of the tracked spacing used as the tolerance when comparing gaps. For example, a
    /// spacing of 0.5 gives a tolerance of 0.0000625.
    /// </summary>
    private const double SpacingPrecisionCoefficient = 0.000125;
    private bool _isDoubleXySeries;
    private double _spacing = 1.0;

    public DecimalDoubleDistributionCalculator(bool isDoubleXySeries)
    {
        XIsSortedAscending = true;
        XIsEvenlySpaced = true;
        // Starts at the largest double so the first real gap always replaces it.
        MinXSpacing = double.MaxValue;
        _isDoubleXySeries = isDoubleXySeries;
    }

    public bool XIsSortedAscending
    {
        get { return base.DataIsSortedAscending; }
        set { base.DataIsSortedAscending = value; }
    }

    public bool XIsEvenlySpaced
    {
        get { return base.DataIsEvenlySpaced; }
        set { base.DataIsEvenlySpaced = value; }
    }

    internal double XSpacing => _spacing;

    /// <summary>
    /// State is updated before the sortedness check, so when this throws, the flags already
    /// describe the appended data.
    /// </summary>
    public override void OnAppend(ISciList<decimal> xValues, ISciList<double> yValues, int appendedCount, bool acceptsUnsortedData)
    {
        HandleAppended(xValues, yValues, appendedCount);

        // Check for unsorted ASCENDING values
        if (!acceptsUnsortedData && !DataIsSortedAscending)
        {
            throw new InvalidOperationException(StringResources.GetString(53158));
        }
    }

    private void HandleAppended(ISciList<decimal> xValues, ISciList<double> yValues, int appendedCount)
    {
        int totalCount = xValues.Count;
        // The appended block occupies the tail of the list, from startIndex to the end.
        int startIndex = totalCount - appendedCount;

        // Sortedness
        if (DataIsSortedAscending)
        {
            // If prev point is before current point, still sorted
            XIsSortedAscending =
                (appendedCount == 1 || xValues.IsSortedAscending(startIndex, appendedCount)) &&
                (totalCount <= 1 || startIndex <= 0 || xValues[startIndex] >= xValues[startIndex - 1]);
        }

        // Spacing and Evenness
        double spacing = 1.0;
        // The tolerance scales with the spacing tracked so far rather than with the new block, so
        // series with small steps get a small tolerance.
        double accuracy = _spacing * SpacingPrecisionCoefficient;

        // ReSharper disable once CompareOfFloatsByEqualityOperator
        bool hasEqualSpacing = appendedCount == 1 || xValues.IsEvenlySpaced(startIndex, appendedCount, accuracy, out spacing);

        // Compute Spacing/Evenness
        if (appendedCount > 1)
            MinXSpacing = spacing < MinXSpacing ? spacing : MinXSpacing;
        
        if (!hasEqualSpacing)
            XIsEvenlySpaced = false;

        // A single earlier point gives no spacing yet, so an even block sets it.
        if (startIndex == 1 && appendedCount >= 2 && hasEqualSpacing)
            _spacing = spacing;

        // Check for evenness with a prior evenly-spaced-series
        if (totalCount > appendedCount && appendedCount >= 2)
        {
            // A multi-point block appended to existing data must match the existing step as well
            // as being even inside itself.
            if (Math.Abs(_spacing - spacing) > accuracy)
                XIsEvenlySpaced = false;
        }

        // Check for evenness at the spacing boundaries
        if (startIndex > 0)
        {
            // Only the gap between the last old point and the first new point is checked here,
            // because gaps inside the block were handled above.
            double prevX = ToDouble(xValues[startIndex - 1]);
            double currSpacing = ToDouble(xValues[startIndex]) - prevX;
            // With two points there is no earlier spacing to compare against, so only a zero gap
            // breaks evenness.
            if (xValues.Count > 2)
            {
                if (Math.Abs(currSpacing - _spacing) > accuracy)
                    XIsEvenlySpaced = false;
            }
            else if (currSpacing == 0)
            {
                XIsEvenlySpaced = false;
            }

            // The tracked spacing follows the boundary gap only while the series is still even.
            // Otherwise the last good step is kept.
            _spacing = XIsEvenlySpaced ? currSpacing : _spacing;
            // A zero gap (a duplicate x) never becomes the minimum spacing.
            MinXSpacing = currSpacing < MinXSpacing && currSpacing != 0.0 ? currSpacing : MinXSpacing;
        }

        // A series filled from its first point takes the spacing of the appended block
        if (startIndex == 0)
        {
            // With no earlier points, the block's own step becomes the tracked spacing. For a
            // single point this is the default of 1.0.
            _spacing = XIsEvenlySpaced ? spacing : _spacing;
        }

        HandleAppendedYValues(yValues, startIndex, appendedCount);
    }

    private void HandleAppendedYValues(ISciList<double> yValues, int startIndex, int appendedCount)
    {
        // Double series route through the update logic, which rescans the whole y list when a flag
        // is already set.
        if (_isDoubleXySeries)
        {
            HandleDataUpdated(yValues, startIndex, appendedCount);
            return;
        }

        // Y values don't affect Sortedness or Evenness SciList Append. Only NaNAndBoundaries
        if (!DataContainsNaN && !DataContainsBoundaryValues)
        {
            // When both flags are clear, a single pass over the new range fills both.
            var detector = ValueScanner.ScanFlags<double>(yValues.ItemsArray, startIndex, appendedCount);
            DataContainsNaN = detector.ContainsNaN;
            DataContainsBoundaryValues = detector.ContainsBoundaryValues;
            return;
        }

        // Each flag is looked for in the new range only while it is clear, because appending can
        // set a flag but never clear it.
        if (!DataContainsNaN)
            DataContainsNaN = yValues.ContainsNaN(startIndex, appendedCount);
        if (!DataContainsBoundaryValues)
            DataContainsBoundaryValues = yValues.ContainsBoundaryValues(startIndex, appendedCount);
    }

    public override void OnInsert(ISciList<decimal> xValues, ISciList<double> yValues, int indexWhereInserted, int insertedCount, bool acceptsUnsortedData)
    {
        HandleInserted(xValues, yValues, indexWhereInserted, insertedCount);

        // Check for unsorted ASCENDING values
        if (!acceptsUnsortedData && !XIsSortedAscending)
        {
            throw new InvalidOperationException(StringResources.GetString(52616));
        }
    }

    private void HandleInserted(ISciList<decimal> xValues, ISciList<double> yValues, int indexWhereInserted, int insertedCount)
    {
        int lastInsertedIndex = indexWhereInserted + insertedCount - 1;

        // Sortedness
        if (DataIsSortedAscending)
        {
            // Sorted only if the inserted block is ascending and fits between its left and right
            // neighbours.
            if ((insertedCount == 1 || xValues.IsSortedAscending(indexWhereInserted, insertedCount))
                && (indexWhereInserted == 0 || xValues[indexWhereInserted] >= xValues[indexWhereInserted - 1])
                && (lastInsertedIndex >= xValues.Count - 1 || xValues[lastInsertedIndex] <= xValues[lastInsertedIndex + 1]))
            {
                XIsSortedAscending = true;
            }
            else
            {
                XIsSortedAscending = false;
            }
        }


        // Spacing and Evenness
        double spacing = 1.0;
        double accuracy = _spacing * SpacingPrecisionCoefficient;

        // ReSharper disable once CompareOfFloatsByEqualityOperator
        bool hasEqualSpacing = insertedCount == 1 || xValues.IsEvenlySpaced(indexWhereInserted, insertedCount, accuracy, out spacing);

        // Compute Spacing/Evenness
        if (insertedCount > 1)
            MinXSpacing = spacing < MinXSpacing ? spacing : MinXSpacing;

        if (!hasEqualSpacing)
            XIsEvenlySpaced = false;

        // Check for evenness with a prior evenly-spaced-series
        if (xValues.Count > insertedCount && insertedCount >= 2)
        {
            if (Math.Abs(_spacing - spacing) > accuracy)
                XIsEvenlySpaced = false;
        }

        // Check for evenness at the boundary spacings
        // We've already checked that spacings inside the array are equal
        // Hence we only check the point with the spacing on the left 
        // and the end point
        if (indexWhereInserted > 0)
        {
            // Gaps inside the block were checked above, so only the two seams need checking: this
            // one on the left and the one after the block.
            double prevX = ToDouble(xValues[indexWhereInserted - 1]);
            double currSpacing = ToDouble(xValues[indexWhereInserted]) - prevX;
            if (xValues.Count > 2)
            {
                if (Math.Abs(currSpacing - _spacing) > accuracy)
                    XIsEvenlySpaced = false;
            }
            else if (currSpacing == 0)
            {
                XIsEvenlySpaced = false;
            }

            _spacing = XIsEvenlySpaced ? currSpacing : _spacing;
            MinXSpacing = currSpacing < MinXSpacing && currSpacing != 0.0 ? currSpacing : MinXSpacing;
        }

        // Check for evenness at the end point
        if (lastInsertedIndex < xValues.Count - 1)
        {
            double lastX = ToDouble(xValues[lastInsertedIndex]);
            double currSpacing = ToDouble(xValues[lastInsertedIndex + 1]) - lastX;
            if (xValues.Count > 2)
            {
                if (Math.Abs(currSpacing - _spacing) > accuracy)
                    XIsEvenlySpaced = false;
            }
            else if (currSpacing == 0)
            {
                XIsEvenlySpaced = false;
            }

            // When both seams are even, the right-hand gap is the one that sets the tracked
            // spacing.
            _spacing = XIsEvenlySpaced ? currSpacing : _spacing;
            MinXSpacing = currSpacing < MinXSpacing && currSpacing != 0.0 ? currSpacing : MinXSpacing;
        }

        // When the inserted block makes up the whole series it gives the spacing
        if (indexWhereInserted == 0 && lastInsertedIndex >= xValues.Count - 1)
        {
            _spacing = XIsEvenlySpaced ? spacing : _spacing;
        }


        HandleAppendedYValues(yValues, indexWhereInserted, insertedCount);
    }

    public override void OnUpdate(ISciList<double> yValues, int indexWhereUpdated, int updatedCount, bool acceptsUnsortedData)
    {
        HandleDataUpdated(yValues, indexWhereUpdated, updatedCount);
    }

    private void HandleDataUpdated(ISciList<double> yValues, int indexWhereUpdated, int updatedCount)
    {
        // A flag that is already set may have been cleared by the update anywhere in the list, so
        // the whole list is rescanned.
        if (DataContainsNaN && DataContainsBoundaryValues)
        {
            var detector = ValueScanner.ScanFlags<double>(yValues.ItemsArray, 0, yValues.Count);
            DataContainsNaN = detector.ContainsNaN;
            DataContainsBoundaryValues = detector.ContainsBoundaryValues;
            return;
        }

        // With both flags clear, only the updated values can have set one.
        if (!DataContainsNaN && !DataContainsBoundaryValues)
        {
            var range = ValueScanner.ScanFlags<double>(yValues.ItemsArray, indexWhereUpdated, updatedCount);
            DataContainsNaN = range.ContainsNaN;
            DataContainsBoundaryValues = range.ContainsBoundaryValues;
            return;
        }

        // A flag that is set needs the whole series re-checked, a cleared one only the updated range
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
            return;
        }

        DataContainsBoundaryValues = yValues.ContainsBoundaryValues(indexWhereUpdated, updatedCount);
    }

    public override void OnRemove(ISciList<decimal> xValues, ISciList<double> yValues, bool acceptsUnsortedData)
    {
        double spacing;
        double accuracy = _spacing * SpacingPrecisionCoefficient;

        // Evenness and the minimum spacing are rebuilt from the whole remaining list, because a
        // removal can change any gap.
        XIsEvenlySpaced = xValues.IsEvenlySpaced(0, (xValues.Count), accuracy, out spacing);
        _spacing = XIsEvenlySpaced ? spacing : _spacing;
        RecomputeSortedAscending(xValues);
        MinXSpacing = spacing;

        // Removal can only clear flags, so only flags that are currently set are re-checked, each
        // over the full list.
        if (DataContainsNaN && DataContainsBoundaryValues)
        {
            var detector = ValueScanner.ScanFlags<double>(yValues.ItemsArray, 0, yValues.Count);
            DataContainsNaN = detector.ContainsNaN;
            DataContainsBoundaryValues = detector.ContainsBoundaryValues;
        }
        else if (DataContainsNaN)
        {
            DataContainsNaN = yValues.ContainsNaN(0, yValues.Count);
        }
        else if (DataContainsBoundaryValues)
        {
            DataContainsBoundaryValues = yValues.ContainsBoundaryValues(0, yValues.Count);
        }

        // Check for unsorted ASCENDING values
        if (!acceptsUnsortedData && !XIsSortedAscending)
        {
            throw new InvalidOperationException(StringResources.GetString(53874));
        }
    }

    public override void Clear()
    {
        base.Clear();
        // Clearing restores the constructor defaults so the next append starts from scratch.
        MinXSpacing = double.MaxValue;
        _spacing = 1.0;
    }

    private static double ToDouble(decimal value)
    {
        // Converting decimal to double can round, which is why the gaps are compared with a
        // tolerance rather than for exact equality.
        return (double)value;
    }

}
