using System;

using SciChart.Charting.Model.DataSeries;
using SciChart.Core;
using SciChart.Core.Extensions;
using SciChart.Core.Framework;
using SciChart.Core.Helpers;
using SciChart.Data.Model;

internal sealed class SByteULongDistributionCalculator : BaseDataDistributionCalculator<sbyte, ulong>
{
    private const double MinSpacingErrorFactor = 0.000125;

    private readonly bool _convertZeroNaN;
    private double _xSpacing = 1.0;

    public SByteULongDistributionCalculator(bool convertZeroNaN)
    {
        // Set initial values for "sortedness" according to facts
        SortedAscending = true;
        EvenlySpaced = true;
        MinXSpacing = double.MaxValue;
        _convertZeroNaN = convertZeroNaN;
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

    internal double XSpacing
    {
        get { return _xSpacing; }
    }

    public override void OnAppend(ISciList<sbyte> xValues, ISciList<ulong> yValues, int appendedCount, bool acceptsUnsortedData)
    {
        UpdateAppendStatistics(xValues, yValues, appendedCount);

        // Statistics are updated before the check, so the flags already reflect the new data when
        // the exception is thrown.
        if (!acceptsUnsortedData)
        {
            if (DataIsSortedAscending == false)
            {
                throw new InvalidOperationException(StringResources.GetString(205816));
            }
        }
    }

    private void UpdateAppendStatistics(ISciList<sbyte> xValues, ISciList<ulong> yValues, int appendedCount)
    {
        int xCount = xValues.Count;
        int startIndex = xCount - appendedCount;

        // Once the data is unsorted it stays unsorted until a remove or Clear, so the check is
        // skipped.
        if (SortedAscending)
        {
            // Recalculate sorted flag
            SortedAscending = (appendedCount == 1 || xValues.IsSortedAscending(startIndex, appendedCount)) &&
              (xCount <= 1 || startIndex <= 0 || !(xValues[startIndex] < xValues[startIndex - 1]));
        }

        // Recalculate evenly spaced flag

        var localSpacing = 1.0;
        // Tolerance scales with the learned step, e.g. step 4 gives 4 * 0.000125 = 0.0005, so gaps
        // that are whole numbers apart always count as different.
        var minSpacingErrorFactor = _xSpacing * MinSpacingErrorFactor;

        bool spacingEvenInRange = appendedCount == 1 || (xValues.IsEvenlySpaced(startIndex, appendedCount, minSpacingErrorFactor, out localSpacing));

        if (appendedCount > 1)
        {
            // A single appended point yields no inner step, so MinXSpacing only uses the block
            // step when there are at least two points.
            MinXSpacing = localSpacing < MinXSpacing ? localSpacing : MinXSpacing;
        }

        if (!spacingEvenInRange)
        {
            EvenlySpaced = false;
        }

        // A single earlier point gives no spacing yet, so an even block sets it.
        if (startIndex == 1 && appendedCount >= 2 && spacingEvenInRange)
        {
            _xSpacing = localSpacing;
        }

        //  check spacing between appended block and previous points
        if (xCount > appendedCount && appendedCount >= 2 && Math.Abs(_xSpacing - localSpacing) > minSpacingErrorFactor)
        {
            EvenlySpaced = false;
        }

        // calc min spacing even if not evenly spaced
        if (startIndex > 0)
        {
            var prevX = XToDouble(xValues[startIndex - 1]);
            var localMinSpacing = XToDouble(xValues[startIndex]) - prevX;

            // With only two points there is no earlier step to compare against, so only a zero gap
            // (duplicate X) breaks even spacing.
            if (xValues.Count <= 2)
            {
                if (localMinSpacing == 0)
                {
                    EvenlySpaced = false;
                }
            }
            else if (Math.Abs(localMinSpacing - _xSpacing) > minSpacingErrorFactor)
            {
                EvenlySpaced = false;
            }

            // The learned step only moves while the data is still even, so after the first
            // irregular gap the old step stays as the reference for later error tolerances.
            _xSpacing = EvenlySpaced ? localMinSpacing : _xSpacing;
            // Zero gaps from duplicate X values are ignored, so MinXSpacing stays the smallest
            // non-zero gap.
            MinXSpacing = localMinSpacing < MinXSpacing && localMinSpacing != 0 ? localMinSpacing : MinXSpacing;
        }

        // For the first block of a series there is no previous point, so the step measured inside
        // the block becomes the reference.
        if (startIndex == 0)
        {
            _xSpacing = EvenlySpaced ? localSpacing : _xSpacing;
        }

        UpdateNanAndPosNegInfinityFlags(yValues, startIndex, appendedCount);
    }

    public override void OnInsert(ISciList<sbyte> xValues, ISciList<ulong> yValues, int indexWhereInserted, int insertedCount, bool acceptsUnsortedData)
    {
        UpdateInsertStatistics(xValues, yValues, indexWhereInserted, insertedCount);

        if (!acceptsUnsortedData)
        {
            if (SortedAscending == false)
            {
                throw new InvalidOperationException(StringResources.GetString(205282));
            }
        }
    }

    private void UpdateInsertStatistics(ISciList<sbyte> xValues, ISciList<ulong> yValues, int indexWhereInserted, int insertedCount)
    {
        int lastIndex = indexWhereInserted + insertedCount - 1;

        // Recalculate sorted flag
        if (SortedAscending)
        {
            // The inserted block must be sorted and must fit between its left and right
            // neighbours.
            SortedAscending = (insertedCount == 1 || xValues.IsSortedAscending(indexWhereInserted, insertedCount)) &&
                (indexWhereInserted == 0 || xValues[indexWhereInserted] >= xValues[indexWhereInserted - 1]) &&
                (lastIndex >= xValues.Count - 1 || xValues[lastIndex] <= xValues[lastIndex + 1]);
        }

        // Recalculate evenly spaced flag

        double minSpacing = 1.0;
        var minSpacingErrorFactor = _xSpacing * MinSpacingErrorFactor;

        bool spacingEvenInRange = insertedCount == 1 || xValues.IsEvenlySpaced(indexWhereInserted, insertedCount, minSpacingErrorFactor, out minSpacing);
        if (insertedCount > 1)
        {
            MinXSpacing = minSpacing < MinXSpacing ? minSpacing : MinXSpacing;
        }

        if (!spacingEvenInRange)
        {
            EvenlySpaced = false;
        }

        //  check spacing between inserted block and points afterwards
        if (xValues.Count > insertedCount && insertedCount >= 2 && Math.Abs(_xSpacing - minSpacing) > minSpacingErrorFactor)
        {
            EvenlySpaced = false;
        }

        bool found = false;
        // calc min spacing even if not evenly spaced
        if (indexWhereInserted > 0)
        {
            var prevX = XToDouble(xValues[indexWhereInserted - 1]);
            var localMinSpacing = XToDouble(xValues[indexWhereInserted]) - prevX;

            if (xValues.Count <= 2)
            {
                if (localMinSpacing == 0)
                {
                    EvenlySpaced = false;
                }
            }
            else if (Math.Abs(localMinSpacing - _xSpacing) > minSpacingErrorFactor)
            {
                EvenlySpaced = false;
            }

            _xSpacing = EvenlySpaced ? localMinSpacing : _xSpacing;
            MinXSpacing = localMinSpacing < MinXSpacing && localMinSpacing != 0 ? localMinSpacing : MinXSpacing;
            found = true;
        }

        if (lastIndex < xValues.Count - 1)
        {
            var lastX = XToDouble(xValues[lastIndex]);
            var localMinSpacing = XToDouble(xValues[lastIndex + 1]) - lastX;

            if (xValues.Count <= 2)
            {
                if (localMinSpacing == 0)
                {
                    EvenlySpaced = false;
                }
            }
            else if (Math.Abs(localMinSpacing - _xSpacing) > minSpacingErrorFactor)
            {
                EvenlySpaced = false;
            }

            _xSpacing = EvenlySpaced ? localMinSpacing : _xSpacing;
            MinXSpacing = localMinSpacing < MinXSpacing && localMinSpacing != 0 ? localMinSpacing : MinXSpacing;
            found = true;
        }

        // Only when the block has no neighbour on either side does its inner step become the
        // reference, as for a first append.
        if (!found)
        {
            _xSpacing = EvenlySpaced ? minSpacing : _xSpacing;
        }

        UpdateNanAndPosNegInfinityFlags(yValues, indexWhereInserted, insertedCount);
    }

    private void UpdateNanAndPosNegInfinityFlags(ISciList<ulong> yValues, int startIndex, int count)
    {
        // With zero-to-NaN conversion on, appended values go through the same logic as updates,
        // which can also clear flags.
        if (_convertZeroNaN)
        {
            UpdateYValueFlags(yValues, startIndex, count);
            return;
        }

        // Flags only ever turn on during append and insert, so a flag that is already set is left
        // alone and only the new range is scanned.
        if (!DataContainsNaN && !DataContainsBoundaryValues)
        {
            var stats = ValueScanner.ScanFlags<ulong>(yValues.ItemsArray, startIndex, count);
            DataContainsNaN = stats.ContainsNaN;
            DataContainsBoundaryValues = stats.ContainsBoundaryValues;
            return;
        }

        if (!DataContainsNaN)
        {
            DataContainsNaN = yValues.ContainsNaN(startIndex, count);
        }

        if (!DataContainsBoundaryValues)
        {
            DataContainsBoundaryValues = yValues.ContainsBoundaryValues(startIndex, count);
        }
    }

    public override void OnUpdate(ISciList<ulong> yValues, int indexWhereUpdated, int updatedCount, bool acceptsUnsortedData)
    {
        UpdateYValueFlags(yValues, indexWhereUpdated, updatedCount);
    }

    private void UpdateYValueFlags(ISciList<ulong> yValues, int startIndex, int count)
    {
        // When both flags are set, the affected values may have been the only offenders, so the
        // whole series must be rescanned to clear them.
        if (DataContainsNaN && DataContainsBoundaryValues)
        {
            var stats = ValueScanner.ScanFlags<ulong>(yValues.ItemsArray, 0, yValues.Count);
            DataContainsNaN = stats.ContainsNaN;
            DataContainsBoundaryValues = stats.ContainsBoundaryValues;
            return;
        }

        // When neither flag is set, only the new values can set them, so scanning just the touched
        // range is enough.
        if (!DataContainsNaN && !DataContainsBoundaryValues)
        {
            var stats = ValueScanner.ScanFlags<ulong>(yValues.ItemsArray, startIndex, count);
            DataContainsNaN = stats.ContainsNaN;
            DataContainsBoundaryValues = stats.ContainsBoundaryValues;
            return;
        }

        // A flag already set is checked across all values, because the update may have removed its
        // cause; an unset flag only needs the touched range.
        DataContainsNaN = DataContainsNaN
            ? yValues.ContainsNaN(0, yValues.Count)
            : yValues.ContainsNaN(startIndex, count);

        DataContainsBoundaryValues = DataContainsBoundaryValues
            ? yValues.ContainsBoundaryValues(0, yValues.Count)
            : yValues.ContainsBoundaryValues(startIndex, count);
    }

    public override void OnRemove(ISciList<sbyte> xValues, ISciList<ulong> yValues, bool acceptsUnsortedData)
    {
        UpdateRemoveStatistics(xValues, yValues);

        if (!acceptsUnsortedData)
        {
            if (SortedAscending == false)
            {
                throw new InvalidOperationException(StringResources.GetString(206804));
            }
        }
    }

    private void UpdateRemoveStatistics(ISciList<sbyte> xValues, ISciList<ulong> yValues)
    {
        double minSpacing;
        var minSpacingErrorFactor = _xSpacing * MinSpacingErrorFactor;

        // Recompute Statistics

        DataIsEvenlySpaced = xValues.IsEvenlySpaced(0, xValues.Count, minSpacingErrorFactor, out minSpacing);
        _xSpacing = DataIsEvenlySpaced ? minSpacing : _xSpacing;
        RecomputeSortedAscending(xValues);
        MinXSpacing = minSpacing;

        if (DataContainsNaN && DataContainsBoundaryValues)
        {
            var stats = ValueScanner.ScanFlags<ulong>(yValues.ItemsArray, 0, yValues.Count);
            DataContainsNaN = stats.ContainsNaN;
            DataContainsBoundaryValues = stats.ContainsBoundaryValues;
            return;
        }

        // Only one flag is set here, so just that one needs a full rescan; the other is left
        // unset.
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

        // MaxValue is the start value, so the first measured gap always replaces it.
        MinXSpacing = double.MaxValue;

        // The reference step goes back to 1 so the next tolerance is 0.000125.
        _xSpacing = 1.0;
    }

    /// <summary>
    /// Every sbyte fits in a double, so this conversion never loses precision.
    /// </summary>
    private static double XToDouble(sbyte value)
    {
        return value;
    }
}
