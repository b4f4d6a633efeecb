using System;
using System.Collections.Generic;
using SciChart.Charting.Model.DataSeries;
using SciChart.Core;
using SciChart.Core.Extensions;
using SciChart.Data.Model;

// ReSharper disable once CheckNamespace

/// <summary>
/// Distribution calculator specialized for uint list types
/// </summary>
internal sealed class UIntDistributionCalculator : BaseDataDistributionCalculator<uint, uint>
{
    /// <summary>
    /// This is the relative tolerance used when comparing X spacings. It equals 1/8000 of the
    /// current typical spacing.
    /// </summary>
    private const double DoubleDiffMultiplier = 0.000125;
    private readonly bool _containsNaN;
    private double _typicalXSpacing = 1.0;

    /// <summary>
    /// Constructs an instance of the DataDistributionCalculator
    /// </summary>
    /// <param name="containsNaN">Used to mark (and handle) NaN values in the input Y-Data</param>
    public UIntDistributionCalculator(bool containsNaN)
    {
        // The flags start optimistic and can only be cleared by later checks. Clear resets them
        // through base.Clear.
        IsSortedAscending = true;
        IsEvenlySpaced = true;
        // MaxValue lets the first real spacing always become the minimum.
        MinXSpacing = Double.MaxValue;

        _containsNaN = containsNaN;
    }

    /// <summary>   
    /// Gets or sets a value indicating whether the dataset is sorted ascending on the x-axis
    /// </summary>
    public bool IsSortedAscending
    {
        get => DataIsSortedAscending;
        set => DataIsSortedAscending = value;
    }

    /// <summary>   
    /// Gets or sets a value indicating whether the dataset is evenly spaced on the x-axis
    /// </summary>
    public bool IsEvenlySpaced
    {
        get => DataIsEvenlySpaced;
        set => DataIsEvenlySpaced = value;
    }

    internal double XSpacing => _typicalXSpacing;

    #region MethodImpl - DataDistributionCalculator

    /// <summary>
    /// Called when a number of points are appended to the end of the dataset
    /// </summary>
    /// <param name="xValues">The X-Values<see cref="ISciList{uint}"/></param>
    /// <param name="yValues">The Y-Values<see cref="ISciList{uint}"/></param>
    /// <param name="appendedCount">The AppendedCount</param>
    /// <param name="acceptsUnsortedData">The AcceptsUnsortedData</param>
    public override void OnAppend(ISciList<uint> xValues, ISciList<uint> yValues, int appendedCount, bool acceptsUnsortedData)
    {
        RecalculateAppend(xValues, yValues, appendedCount);

        // The recalculation runs before this check, so the flags already reflect the new data even
        // when the exception is thrown.
        if (!acceptsUnsortedData)
        {
            if (!DataIsSortedAscending)
            {
                throw new InvalidOperationException(StringResources.GetString(121216));
            }
        }
    }

    /// <summary>
    /// Recalculates this object after points were appended
    /// </summary>
    /// <param name="xValues">The XValues list<see cref="ISciList{uint}"/></param>
    /// <param name="yValues">The Y-Values list<see cref="ISciList{uint}"/></param>
    /// <param name="appendedCount">The AppendedCount</param>
    private void RecalculateAppend(ISciList<uint> xValues, ISciList<uint> yValues, int appendedCount)
    {
        int count = xValues.Count;
        int startIndex = count - appendedCount;

        if (IsSortedAscending)
        {
            // A single appended point is sorted on its own, so the list scan is skipped for it.
            bool appendedSorted = appendedCount == 1 || xValues.IsSortedAscending(startIndex, appendedCount);
            // A single appended point can only break ordering where it joins the existing data, so
            // this seam check is needed even when the appended block itself is sorted. With fewer
            // than two points, or no existing data, there is no seam to test.
            bool joinsSorted = count <= 1 || startIndex <= 0 || !(xValues[startIndex] < xValues[startIndex - 1]);
            IsSortedAscending = appendedSorted & joinsSorted;
        }

        double typicalXSpacing = 1.0;
        // The tolerance scales with the current typical spacing: 1.0 × 0.000125 gives 0.000125,
        // and 8000 gives 1.0. Because of this, the tolerance is computed before _typicalXSpacing
        // is updated below.
        double spacingTolerance = _typicalXSpacing * DoubleDiffMultiplier;

        // typicalXSpacing is left at 1.0 when only one point is appended. The appendedCount > 1
        // guard below keeps that placeholder out of MinXSpacing.
        bool isEvenlySpaced = appendedCount == 1 || xValues.IsEvenlySpaced(startIndex, appendedCount, spacingTolerance, out typicalXSpacing);

        // With a single existing point no spacing has been recorded yet, so the block's own
        // spacing is taken as the typical spacing before the comparisons below.
        if (startIndex == 1 && appendedCount > 1 && isEvenlySpaced)
        {
            _typicalXSpacing = typicalXSpacing;
        }

        if (appendedCount > 1)
        {
            MinXSpacing = (typicalXSpacing < MinXSpacing) ? typicalXSpacing : MinXSpacing;
        }

        if (!isEvenlySpaced)
        {
            IsEvenlySpaced = false;
        }

        // Even if the appended block is evenly spaced on its own, its spacing must match the
        // spacing already recorded for the series. For example, a typical spacing of 10 gives a
        // tolerance of 0.00125, so a block spaced at 10.5 clears the flag.
        if (count > appendedCount && appendedCount >= 2 && Math.Abs(_typicalXSpacing - typicalXSpacing) > spacingTolerance)
        {
            IsEvenlySpaced = false;
        }

        if (startIndex > 0)
        {
            // On append, spacing is the difference between the last existing point and the first appended point
            double previous = InternalTypeToDouble(xValues[startIndex - 1]);
            // uint arithmetic would wrap around for a descending pair, so the difference is taken
            // in double. For example, 5 then 3 gives -2 rather than a large positive value.
            double spacing = InternalTypeToDouble(xValues[startIndex]) - previous;

            // With at most two points the typical spacing is not established yet, so only a
            // duplicate X value clears the flag here.
            if (xValues.Count <= 2)
            {
                if (spacing == 0)
                {
                    IsEvenlySpaced = false;
                }
            }
            else if (Math.Abs(spacing - _typicalXSpacing) > spacingTolerance)
            {
                IsEvenlySpaced = false;
            }

            // The typical spacing follows the newest seam spacing only while the series is still
            // even, which keeps the last agreed value once evenness is lost.
            _typicalXSpacing = IsEvenlySpaced ? spacing : _typicalXSpacing;
            // Zero gaps between duplicate X values are excluded, so MinXSpacing stays positive or
            // keeps its Double.MaxValue start value.
            MinXSpacing = (spacing < MinXSpacing && spacing != 0) ? spacing : MinXSpacing;
        }

        // Seeding from the block itself applies only when the append filled an empty series, since
        // no seam spacing exists in that case.
        if (startIndex == 0)
        {
            _typicalXSpacing = IsEvenlySpaced ? typicalXSpacing : _typicalXSpacing;
        }

        RecalculateYValues(yValues, startIndex, appendedCount);
    }

    /// <summary>
    /// Called when a <paramref name="insertedCount"/> of points are inserted into a position <paramref name="indexWhereInserted"/>
    /// </summary>
    /// <param name="xValues">The X-Values<see cref="ISciList{uint}"/></param>
    /// <param name="yValues">The Y-Values<see cref="ISciList{uint}"/></param>
    /// <param name="indexWhereInserted">The IndexWhereInserted</param>
    /// <param name="insertedCount">The InsertedCount</param>
    /// <param name="acceptsUnsortedData">The AcceptsUnsortedData</param>
    public override void OnInsert(ISciList<uint> xValues, ISciList<uint> yValues, int indexWhereInserted, int insertedCount, bool acceptsUnsortedData)
    {
        RecalculateInsert(xValues, yValues, indexWhereInserted, insertedCount);

        if (!acceptsUnsortedData)
        {
            if (!IsSortedAscending)
            {
                throw new InvalidOperationException(StringResources.GetString(122474));
            }
        }
    }

    /// <summary>
    /// Recalculates this object
    /// </summary>
    /// <param name="xValues">The XValues list<see cref="ISciList{uint}"/></param>
    /// <param name="yValues">The Y-Values list<see cref="ISciList{uint}"/></param>
    /// <param name="indexWhereInserted">The IndexWhereInserted</param>
    /// <param name="insertedCount">The InsertedCount</param>
    private void RecalculateInsert(ISciList<uint> xValues, ISciList<uint> yValues, int indexWhereInserted, int insertedCount)
    {
        int endIndex = indexWhereInserted + insertedCount - 1;

        if (IsSortedAscending)
        {
            bool isSortedAscending = insertedCount == 1 || xValues.IsSortedAscending(indexWhereInserted, insertedCount);
            bool result = false;
            if (isSortedAscending)
            {
                if (indexWhereInserted == 0 || xValues[indexWhereInserted] >= xValues[indexWhereInserted - 1])
                {
                    // For insertion, both seams must be in order: the previous point must not be
                    // greater than the first inserted point, and the last inserted point must not
                    // exceed the next one. An insert at the end has no right-hand seam.
                    result = endIndex < xValues.Count - 1
                        ? xValues[endIndex] <= xValues[endIndex + 1]
                        : true;
                }
            }

            IsSortedAscending = result;
        }

        double typicalXSpacing = 1.0;
        double spacingTolerance = _typicalXSpacing * DoubleDiffMultiplier;

        bool isEvenlySpaced = insertedCount == 1 || xValues.IsEvenlySpaced(indexWhereInserted, insertedCount, spacingTolerance, out typicalXSpacing);

        if (insertedCount > 1)
        {
            MinXSpacing = (typicalXSpacing < MinXSpacing) ? typicalXSpacing : MinXSpacing;
        }

        if (!isEvenlySpaced)
        {
            IsEvenlySpaced = false;
        }

        if (xValues.Count > insertedCount && insertedCount >= 2 && Math.Abs(_typicalXSpacing - typicalXSpacing) > spacingTolerance)
        {
            IsEvenlySpaced = false;
        }

        if (indexWhereInserted > 0)
        {
            // Spacing between the point before the inserted range and the first inserted point
            double previous = InternalTypeToDouble(xValues[indexWhereInserted - 1]);
            double spacing = InternalTypeToDouble(xValues[indexWhereInserted]) - previous;

            if (xValues.Count <= 2)
            {
                if (spacing == 0)
                {
                    IsEvenlySpaced = false;
                }
            }
            else if (Math.Abs(spacing - _typicalXSpacing) > spacingTolerance)
            {
                IsEvenlySpaced = false;
            }

            _typicalXSpacing = IsEvenlySpaced ? spacing : _typicalXSpacing;
            MinXSpacing = (spacing < MinXSpacing && spacing != 0) ? spacing : MinXSpacing;
        }

        // Unlike append, an insert can have a right-hand neighbour, so that second gap must also
        // match the typical spacing.
        if (endIndex < xValues.Count - 1)
        {
            // Spacing between the last inserted point and the point after the inserted range
            double last = InternalTypeToDouble(xValues[endIndex]);
            double spacing = InternalTypeToDouble(xValues[endIndex + 1]) - last;

            if (xValues.Count <= 2)
            {
                if (spacing == 0)
                {
                    IsEvenlySpaced = false;
                }
            }
            else if (Math.Abs(spacing - _typicalXSpacing) > spacingTolerance)
            {
                IsEvenlySpaced = false;
            }

            _typicalXSpacing = IsEvenlySpaced ? spacing : _typicalXSpacing;
            MinXSpacing = (spacing < MinXSpacing && spacing != 0) ? spacing : MinXSpacing;
        }

        // Seeding from the inserted block applies only when it covers the whole series, because
        // otherwise a seam spacing has already been applied.
        if (indexWhereInserted == 0 && endIndex >= xValues.Count - 1)
        {
            _typicalXSpacing = IsEvenlySpaced ? typicalXSpacing : _typicalXSpacing;
        }

        RecalculateYValues(yValues, indexWhereInserted, insertedCount);
    }

    /// <summary>
    /// Updates the NaN and boundary value flags for a range of Y-Values which was appended or inserted
    /// </summary>
    /// <param name="yValues">The Y-Values list<see cref="ISciList{uint}"/></param>
    /// <param name="index">The start index of the range</param>
    /// <param name="count">The number of points in the range</param>
    private void RecalculateYValues(ISciList<uint> yValues, int index, int count)
    {
        // When the caller marks Y as possibly holding NaN, the update path is used, which can
        // rescan the whole list.
        if (_containsNaN)
        {
            Recalculate(yValues, index, count);
            return;
        }

        // While both flags are clear, only the new range can set them, so a single combined scan
        // of that range is enough.
        if (!DataContainsNaN && !DataContainsBoundaryValues)
        {
            var flags = ValueScanner.ScanFlags<uint>(yValues.ItemsArray, index, count);
            DataContainsNaN = flags.ContainsNaN;
            DataContainsBoundaryValues = flags.ContainsBoundaryValues;
            return;
        }

        // Flags that are already set stay set on append or insert, since existing points are not
        // removed.
        if (!DataContainsNaN)
        {
            DataContainsNaN = yValues.ContainsNaN(index, count);
        }

        if (!DataContainsBoundaryValues)
        {
            DataContainsBoundaryValues = yValues.ContainsBoundaryValues(index, count);
        }
    }

    /// <summary>
    /// Called when a number of points are updated
    /// </summary>
    /// <param name="yValues">The Y-Values list<see cref="ISciList{uint}"/></param>
    /// <param name="indexWhereUpdated">The IndexWhereUpdated</param>
    /// <param name="updatedCount">The UpdatedCount</param>
    /// <param name="acceptsUnsortedData">The AcceptsUnsortedData</param>
    public override void OnUpdate(ISciList<uint> yValues, int indexWhereUpdated, int updatedCount, bool acceptsUnsortedData)
    {
        Recalculate(yValues, indexWhereUpdated, updatedCount);
    }

    /// <summary>
    /// Recalculate the object, merging indexWhereUpdated and updatedCount into the DataDistribution data
    /// </summary>
    /// <param name="yValues">The Y Values List<see cref="ISciList{uint}"/></param>
    /// <param name="indexWhereUpdated">The IndexWhereUpdated</param>
    /// <param name="updatedCount">The UpdatedCount</param>
    private void Recalculate(ISciList<uint> yValues, int indexWhereUpdated, int updatedCount)
    {
        // When both flags are set, the updated range may have removed the only such values, so the
        // whole list is rescanned. Both branches of this expression make the same call.
        if (DataContainsNaN && DataContainsBoundaryValues)
        {
            var minMax = yValues.ItemsArray != null
                ? ValueScanner.ScanFlags<uint>(yValues.ItemsArray, 0, yValues.Count)
                : ValueScanner.ScanFlags<uint>(yValues.ItemsArray, 0, yValues.Count);
            DataContainsNaN = minMax.ContainsNaN;
            DataContainsBoundaryValues = minMax.ContainsBoundaryValues;
            return;
        }

        if (!DataContainsNaN && !DataContainsBoundaryValues)
        {
            var minMax = ValueScanner.ScanFlags<uint>(yValues.ItemsArray, indexWhereUpdated, updatedCount);
            DataContainsNaN = minMax.ContainsNaN;
            DataContainsBoundaryValues = minMax.ContainsBoundaryValues;
            return;
        }

        // A set flag needs a full rescan to be cleared, while a clear flag only needs the updated
        // range checked.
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

    /// <summary>
    /// Called when a number of points are removed from the data
    /// </summary>
    /// <param name="xValues">The X-Values<see cref="ISciList{uint}"/></param>
    /// <param name="yValues">The Y-Values<see cref="ISciList{uint}"/></param>
    /// <param name="acceptsUnsortedData">The AcceptsUnsortedData</param>
    public override void OnRemove(ISciList<uint> xValues, ISciList<uint> yValues, bool acceptsUnsortedData)
    {
        RecalculateDataDistributionOnRemoType(xValues, yValues);

        if (!acceptsUnsortedData)
        {
            if (!IsSortedAscending)
            {
                throw new InvalidOperationException(StringResources.GetString(121948));
            }
        }
    }

    /// <summary>
    /// Recalculates the data distribultion object
    /// </summary>
    /// <param name="xValues">The XValues list<see cref="ISciList{uint}"/></param>
    /// <param name="yValues">The Y-Values list<see cref="ISciList{uint}"/></param>
    private void RecalculateDataDistributionOnRemoType(ISciList<uint> xValues, ISciList<uint> yValues)
    {
        double typicalXSpacing;
        double spacingTolerance = _typicalXSpacing * DoubleDiffMultiplier;
        // After a removal, the spacing and sortedness are recomputed over all remaining X values.
        DataIsEvenlySpaced = xValues.IsEvenlySpaced(0, xValues.Count, spacingTolerance, out typicalXSpacing);
        _typicalXSpacing = DataIsEvenlySpaced ? typicalXSpacing : _typicalXSpacing;
        RecomputeSortedAscending(xValues);
        // MinXSpacing is set to the typical spacing returned by the scan, not to the smallest gap
        // found.
        MinXSpacing = typicalXSpacing;

        if (DataContainsNaN && DataContainsBoundaryValues)
        {
            var minMax = ValueScanner.ScanFlags<uint>(yValues.ItemsArray, 0, yValues.Count);
            DataContainsNaN = minMax.ContainsNaN;
            DataContainsBoundaryValues = minMax.ContainsBoundaryValues;
            return;
        }

        // Only NaN is rechecked on this path, because the early return skips the boundary-value
        // check.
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
    /// Clears this object
    /// </summary>
    public override void Clear()
    {
        base.Clear();
        // Resets to the same defaults as the constructor. The sorted and even flags are left to
        // base.Clear.
        _typicalXSpacing = 1.0;
        MinXSpacing = double.MaxValue;
    }

    private static double InternalTypeToDouble(uint x)
    {
        return x;
    }

    #endregion
}
