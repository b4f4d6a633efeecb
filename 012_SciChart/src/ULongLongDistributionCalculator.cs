using System;
using SciChart.Charting.Model.DataSeries;
using SciChart.Core;
using SciChart.Core.Extensions;
using SciChart.Data.Model;

/// <summary>
///   This class is responsible for gathering data distribution information from
///   all appended, inserted, updated and removed data-series data
/// </summary>
internal sealed class ULongLongDistributionCalculator : BaseDataDistributionCalculator<ulong, long>
{
    private const double POSITION_ΔTOLERANCE = 0.000125;

    private readonly bool forceNumericSeries;
    private double _xValuesSpacing = 1.0;

    public ULongLongDistributionCalculator(bool forceNumericSeries)
    {
        XIsSortedAscending = true;
        XIsEvenlySpaced = true;
        MinXSpacing = double.MaxValue;
        this.forceNumericSeries = forceNumericSeries;
    }

    public bool XIsSortedAscending
    {
        get
        {
            return DataIsSortedAscending;
        }

        set
        {
            DataIsSortedAscending = value;
        }
    }

    public bool XIsEvenlySpaced
    {
        get
        {
            return DataIsEvenlySpaced;
        }

        set
        {
            DataIsEvenlySpaced = value;
        }
    }

    internal double SpacingEstimate
    {
        get { return _xValuesSpacing; }
    }

    /// <summary>
    ///   Gathers data distribution statistics on Append mode
    /// </summary>
    public override void OnAppend(ISciList<ulong> xValues, ISciList<long> yValues, int appendedCount,
        bool acceptsUnsortedData)
    {
        var count = xValues.Count;
        var oldCount = count - appendedCount;

        if (XIsSortedAscending)
        {
            // A single appended point is trivially sorted within itself; only its join to the old
            // data matters.
            var isSortedAscending = appendedCount == 1 || xValues.IsSortedAscending(oldCount, appendedCount);
            // The new block must also not start below the last old point, since IsSortedAscending
            // only checks within the appended range.
            var joinsAscending = count <= 1 || oldCount <= 0 || !(xValues[oldCount] < xValues[oldCount - 1]);
            XIsSortedAscending = isSortedAscending & joinsAscending;
        }

        var newDistanceMin = 1.0;
        // The tolerance scales with the current spacing; with spacing 1000 it is 1000 * 0.000125 =
        // 0.125, so gaps of 999.9 and 1000.1 both count as even.
        var δX = _xValuesSpacing * POSITION_ΔTOLERANCE;
        // newDistanceMin stays 1.0 when a single point is appended, so MinXSpacing is only taken
        // from it when more than one point arrives.
        var newIsEvenlySpaced = appendedCount == 1 || xValues.IsEvenlySpaced(oldCount, appendedCount, δX, out newDistanceMin);

        if (appendedCount > 1)
        {
            MinXSpacing = (newDistanceMin < MinXSpacing) ? newDistanceMin : MinXSpacing;
        }

        if (!newIsEvenlySpaced)
        {
            XIsEvenlySpaced = false;
        }

        // A single earlier point gives no spacing yet, so an even block sets it.
        if ((oldCount == 1) && (appendedCount >= 2) && newIsEvenlySpaced)
        {
            _xValuesSpacing = newDistanceMin;
        }

        if ((count > appendedCount) && (appendedCount >= 2))
        {
            // A block whose internal gap differs from the running spacing by more than the
            // tolerance breaks even spacing, even if each part is evenly spaced on its own.
            if (Math.Abs(_xValuesSpacing - newDistanceMin) > δX)
            {
                XIsEvenlySpaced = false;
            }
        }

        // Checks the gap across the seam between the last old point and the first new one.
        if (oldCount > 0)
        {
            var current = ToDouble(xValues[oldCount - 1]);
            CheckNewΔX(xValues, oldCount, current, δX);
        }

        if (oldCount == 0)
        {
            // On the first append the spacing is seeded from the block's smallest gap, but only if
            // that block was evenly spaced.
            _xValuesSpacing = XIsEvenlySpaced ? newDistanceMin : _xValuesSpacing;
        }

        UpdateDataProperties(yValues, oldCount, appendedCount);

        if (!acceptsUnsortedData && !DataIsSortedAscending)
        {
            throw new InvalidOperationException(StringResources.GetString(155026));
        }
    }

    private void CheckNewΔX(ISciList<ulong> xValues, int i, double current, double δX)
    {
        // Gap from the previous point to the point at index i; it is negative when the join is
        // unsorted.
        var δAB = ToDouble(xValues[i]) - current;

        // With two points or fewer there is no established spacing to compare with, so only a zero
        // gap breaks even spacing.
        if (xValues.Count > 2)
        {
            if (Math.Abs(δAB - _xValuesSpacing) > δX)
            {
                XIsEvenlySpaced = false;
            }
        }
        else if (δAB == 0.0)
        {
            XIsEvenlySpaced = false;
        }

        // The running spacing follows the latest gap only while spacing is still even; once uneven
        // it stays frozen.
        _xValuesSpacing = (XIsEvenlySpaced ? δAB : _xValuesSpacing);
        // Zero gaps from duplicate x-values are never taken as the minimum spacing.
        MinXSpacing = δAB < MinXSpacing && δAB != 0.0 ? δAB : MinXSpacing;
    }

    /// <summary>
    /// Gathers data distribution statistics on Insert mode
    /// </summary>
    public override void OnInsert(ISciList<ulong> xValues, ISciList<long> yValues, int indexWhereInserted, int insertedCount, bool acceptsUnsortedData)
    {
        var lastIndex = indexWhereInserted + insertedCount - 1;

        if (XIsSortedAscending)
        {
            var isSortedAscending = insertedCount == 1 || xValues.IsSortedAscending(indexWhereInserted, insertedCount);
            // Both ends of the inserted block are checked against their neighbours, the one before
            // the first inserted point and the one after the last.
            XIsSortedAscending = isSortedAscending
                && (indexWhereInserted == 0 || xValues[indexWhereInserted] >= xValues[indexWhereInserted - 1])
                && (lastIndex >= xValues.Count - 1 || xValues[lastIndex] <= xValues[lastIndex + 1]);
        }

        var newDistanceMin = 1.0;
        var δX = _xValuesSpacing * POSITION_ΔTOLERANCE;
        var newIsEvenlySpaced = insertedCount == 1 || xValues.IsEvenlySpaced(indexWhereInserted, insertedCount, δX, out newDistanceMin);

        if (insertedCount > 1)
        {
            MinXSpacing = (newDistanceMin < MinXSpacing) ? newDistanceMin : MinXSpacing;
        }

        if (!newIsEvenlySpaced)
        {
            XIsEvenlySpaced = false;
        }

        if ((xValues.Count > insertedCount) && (insertedCount >= 2))
        {
            if (Math.Abs(_xValuesSpacing - newDistanceMin) > δX)
            {
                XIsEvenlySpaced = false;
            }
        }

        if (indexWhereInserted > 0)
        {
            var current = ToDouble(xValues[indexWhereInserted - 1]);
            CheckNewΔX(xValues, indexWhereInserted, current, δX);
        }

        // Checks the gap from the last inserted point to the point that now follows it.
        if (lastIndex < xValues.Count - 1)
        {
            var current = ToDouble(xValues[lastIndex]);
            CheckNewΔX(xValues, lastIndex + 1, current, δX);
        }

        // Only when the insert covers the whole series is the spacing reseeded from the block
        // itself.
        if ((indexWhereInserted == 0) && (lastIndex >= xValues.Count - 1))
        {
            _xValuesSpacing = XIsEvenlySpaced ? newDistanceMin : _xValuesSpacing;
        }

        UpdateDataProperties(yValues, indexWhereInserted, insertedCount);

        if (!acceptsUnsortedData && !XIsSortedAscending)
        {
            throw new InvalidOperationException(StringResources.GetString(140164));
        }
    }

    /// <summary>
    /// With forceNumericSeries the flags are recomputed, which may clear them; otherwise flags are
    /// only ever set here and stay set once true.
    /// </summary>
    private void UpdateDataProperties(ISciList<long> yValues, int indexWhereUpdated, int updatedCount)
    {
        if (forceNumericSeries)
        {
            RecheckDataProperties(yValues, indexWhereUpdated, updatedCount);
            return;
        }

        // When neither flag is set yet, one combined scan of the new range sets both.
        if (!DataContainsNaN && !DataContainsBoundaryValues)
        {
            var dataProperties = ValueScanner.ScanFlags<long>(yValues.ItemsArray, indexWhereUpdated, updatedCount);

            DataContainsNaN = dataProperties.ContainsNaN;
            DataContainsBoundaryValues = dataProperties.ContainsBoundaryValues;
            return;
        }

        if (!DataContainsNaN)
        {
            DataContainsNaN = yValues.ContainsNaN(indexWhereUpdated, updatedCount);
        }

        if (!DataContainsBoundaryValues)
        {
            DataContainsBoundaryValues = yValues.ContainsBoundaryValues(indexWhereUpdated, updatedCount);
        }
    }

    /// <summary>
    /// Rechecks the data properties, scanning the whole series for flags that were already set
    /// </summary>
    private void RecheckDataProperties(ISciList<long> yValues, int indexWhereUpdated, int updatedCount)
    {
        // Flags that are already set can be cleared by an update, so they need a scan of the whole
        // series; unset flags only need the updated range.
        if (DataContainsNaN && DataContainsBoundaryValues)
        {
            var dataProperties = ValueScanner.ScanFlags<long>(yValues.ItemsArray, 0, yValues.Count);
            DataContainsNaN = dataProperties.ContainsNaN;
            DataContainsBoundaryValues = dataProperties.ContainsBoundaryValues;
            return;
        }

        if (!DataContainsNaN && !DataContainsBoundaryValues)
        {
            var dataProperties = ValueScanner.ScanFlags<long>(yValues.ItemsArray, indexWhereUpdated, updatedCount);
            DataContainsNaN = dataProperties.ContainsNaN;
            DataContainsBoundaryValues = dataProperties.ContainsBoundaryValues;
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
            return;
        }

        DataContainsBoundaryValues = yValues.ContainsBoundaryValues(indexWhereUpdated, updatedCount);
    }

    /// <summary>
    /// Gathers data distribution statistics on Update mode
    /// </summary>
    public override void OnUpdate(ISciList<long> yValues, int indexWhereUpdated, int updatedCount, bool acceptsUnsortedData)
    {
        RecheckDataProperties(yValues, indexWhereUpdated, updatedCount);
    }

    /// <summary>
    /// Gathers data distribution statistics on Remove mode
    /// </summary>
    public override void OnRemove(ISciList<ulong> xValues, ISciList<long> yValues, bool acceptsUnsortedData)
    {
        var δX = _xValuesSpacing * POSITION_ΔTOLERANCE;
        double newDistanceMin;
        // Spacing and minimum are recomputed over the whole remaining series, because a removal
        // can widen gaps or drop the smallest one.
        DataIsEvenlySpaced = xValues.IsEvenlySpaced(0, xValues.Count, δX, out newDistanceMin);
        _xValuesSpacing = DataIsEvenlySpaced ? newDistanceMin : _xValuesSpacing;
        RecomputeSortedAscending(xValues);
        MinXSpacing = newDistanceMin;

        UpdateRemovedDataProperties(yValues);

        // Sorting state was recomputed above, since removing points can leave unsorted data sorted.
        if (!acceptsUnsortedData && !XIsSortedAscending)
        {
            throw new InvalidOperationException(StringResources.GetString(139374));
        }
    }

    /// <summary>
    /// Only flags already set are rechecked; removal cannot introduce NaN or boundary values.
    /// </summary>
    private void UpdateRemovedDataProperties(ISciList<long> yValues)
    {
        if (DataContainsNaN && DataContainsBoundaryValues)
        {
            var dataProperties = ValueScanner.ScanFlags<long>(yValues.ItemsArray, 0, yValues.Count);
            DataContainsNaN = dataProperties.ContainsNaN;
            DataContainsBoundaryValues = dataProperties.ContainsBoundaryValues;
            return;
        }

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

    /// <summary>
    ///   Gathers data distribution statistics on Clear mode
    /// </summary>
    public override void Clear()
    {
        base.Clear();
        // Reset to the same start values as a new instance: spacing 1.0 and MinXSpacing at its
        // maximum so the first real gap replaces it.
        _xValuesSpacing = 1.0;
        MinXSpacing = double.MaxValue;
    }

    private static double ToDouble(ulong x)
    {
        return x;
    }
}
