using System;
using System.Linq;
using System.Text;

using SciChart.Charting.Model.DataSeries;
using SciChart.Core.Extensions;
using SciChart.Core.Helpers;
using SciChart.Data.Model;

/// <summary>
/// Calculates smallest delta <see cref="MinXSpacing"/> between subsequent X values and tracks whether the data is sorted and evenly spaced.
/// <inheritdoc cref="IDataDistributionCalculator"/>
/// </summary>
internal sealed class UnsignedLongDistributionCalculator : BaseDataDistributionCalculator<ulong, ulong>
{
    private const double SpacingTolerance = 1.25E-4;
    private bool _acceptsUnsortedData;

    private double _xSpacing = 1.0;

    #region Constructor

    public UnsignedLongDistributionCalculator(bool acceptsUnsortedData)
    {
        IsDataSortedAscending = true;
        IsDataEvenlySpaced = true;

        MinXSpacing = double.MaxValue;

        _acceptsUnsortedData = acceptsUnsortedData;
    }

    #endregion

    #region Properties and methods to update field values and access them

    public bool IsDataSortedAscending
    {
        get { return this.DataIsSortedAscending; }
        set { this.DataIsSortedAscending = value; }
    }

    public bool IsDataEvenlySpaced
    {
        get { return this.DataIsEvenlySpaced; }
        set { this.DataIsEvenlySpaced = value; }
    }

    internal double EvenSpacing
    {
        get { return _xSpacing; }
    }

    public override void OnAppend(ISciList<ulong> xValues, ISciList<ulong> yValues, int appendedCount, bool acceptsUnsortedData)
    {
        RecalculateOnAppend(xValues, yValues, appendedCount);

        if (!acceptsUnsortedData && !this.DataIsSortedAscending)
            throw new InvalidOperationException(StringResources.GetString(140880));
    }

    private void RecalculateOnAppend(ISciList<ulong> xValues, ISciList<ulong> yValues, int appendedCount)
    {
        int totalCount = xValues.Count;
        int index = totalCount - appendedCount;

        if (IsDataSortedAscending)
        {
            bool appendedAreSorted = appendedCount == 1 || xValues.IsSortedAscending(index, appendedCount);
            // Only the junction between the old last X and the first appended X needs checking
            // here; the earlier part was checked on previous calls and this block is skipped once
            // sorting is lost, so the flag never turns back to true until a remove or Clear.
            bool followsPrevious = totalCount <= 1 || index <= 0 || !(xValues[index] < xValues[index - 1]);

            IsDataSortedAscending = appendedAreSorted & followsPrevious;
        }

        // Stays 1.0 when a single point is appended, because IsEvenlySpaced is not called for one
        // value.
        double spacing = 1.0;
        // Tolerance scales with the spacing seen so far, so with spacing 1.0 two gaps count as
        // equal when they differ by at most 0.000125; with spacing 1000 the allowance is 0.125.
        double tolerance = _xSpacing * SpacingTolerance;

        bool appendedAreEvenlySpaced = appendedCount == 1 || xValues.IsEvenlySpaced(index, appendedCount, tolerance, out spacing);
        if (appendedCount > 1)
        {
            MinXSpacing = spacing < MinXSpacing ? spacing : MinXSpacing;
        }

        if (!appendedAreEvenlySpaced)
        {
            IsDataEvenlySpaced = false;
        }

        // A single earlier point gives no spacing yet, so an even block sets it.
        if (index == 1 && appendedCount >= 2 && appendedAreEvenlySpaced)
        {
            _xSpacing = spacing;
        }

        // The appended values must keep the spacing of the values that were there before
        if (totalCount > appendedCount && appendedCount >= 2 && Math.Abs(_xSpacing - spacing) > tolerance)
        {
            IsDataEvenlySpaced = false;
        }

        // Check the delta between the first appended X and the X that was the last before appending
        if (index > 0)
        {
            double previous = ConvertToDouble(xValues[index - 1]);
            double deltaBefore = ConvertToDouble(xValues[index]) - previous;

            // With two points or fewer there is no earlier spacing to compare against, so only a
            // repeated X (zero gap) marks the data as uneven.
            if (xValues.Count <= 2)
            {
                if (deltaBefore == 0.0)
                {
                    IsDataEvenlySpaced = false;
                }
            }
            else if (Math.Abs(deltaBefore - _xSpacing) > tolerance)
            {
                IsDataEvenlySpaced = false;
            }

            // In this case deltaBefore may be > 0 and smaller than the one already stored although data is not evenly spaced.
            _xSpacing = IsDataEvenlySpaced ? deltaBefore : _xSpacing;
            MinXSpacing = deltaBefore < MinXSpacing && deltaBefore != 0.0 ? deltaBefore : MinXSpacing;
        }
        else if (index == 0)
        {
            // The appended block is the whole series, so its own spacing becomes the reference for
            // later appends.
            _xSpacing = IsDataEvenlySpaced ? spacing : _xSpacing;
        }

        ApplyFlags(yValues, index, appendedCount);
    }

    /// <summary>
    /// The NaN and boundary flags describe the Y series.
    /// </summary>
    private void ApplyFlags(ISciList<ulong> yValues, int startIndex, int count)
    {
        // When unsorted data is accepted the flags are refreshed the same way as for an update of
        // the new range.
        if (_acceptsUnsortedData)
        {
            OnUpdate(yValues, startIndex, count);
            return;
        }

        // Both flags clear: one combined scan of the new range sets both.
        if (!this.DataContainsNaN && !this.DataContainsBoundaryValues)
        {
            var flags = ValueScanner.ScanFlags<ulong>(yValues.ItemsArray, startIndex, count);

            this.DataContainsNaN = flags.ContainsNaN;
            this.DataContainsBoundaryValues = flags.ContainsBoundaryValues;
            return;
        }

        // A flag already set stays set on append, since new values cannot remove old ones; only a
        // flag still clear is rechecked on the new range.
        if (!this.DataContainsNaN)
        {
            this.DataContainsNaN = yValues.ContainsNaN(startIndex, count);
        }

        if (!this.DataContainsBoundaryValues)
        {
            this.DataContainsBoundaryValues = yValues.ContainsBoundaryValues(startIndex, count);
        }
    }

    public override void OnUpdate(ISciList<ulong> yValues, int indexWhereUpdated, int updatedCount, bool acceptsUnsortedData)
    {
        OnUpdate(yValues, indexWhereUpdated, updatedCount);
    }

    private void OnUpdate(ISciList<ulong> yValues, int indexWhereUpdated, int updatedCount)
    {
        // Both flags set: the changed values may have been the only ones that set them, so the
        // whole series is rescanned.
        if (this.DataContainsNaN && this.DataContainsBoundaryValues)
        {
            var flags = ValueScanner.ScanFlags<ulong>(yValues.ItemsArray, 0, yValues.Count);

            this.DataContainsNaN = flags.ContainsNaN;
            this.DataContainsBoundaryValues = flags.ContainsBoundaryValues;
            return;
        }

        if (!this.DataContainsNaN && !this.DataContainsBoundaryValues)
        {
            var flags = ValueScanner.ScanFlags<ulong>(yValues.ItemsArray, indexWhereUpdated, updatedCount);

            this.DataContainsNaN = flags.ContainsNaN;
            this.DataContainsBoundaryValues = flags.ContainsBoundaryValues;
            return;
        }

        // A set flag needs a full rescan to find out whether it still holds; a clear flag only
        // needs the updated range checked.
        if (this.DataContainsNaN)
        {
            this.DataContainsNaN = yValues.ContainsNaN(0, yValues.Count);
        }
        else
            this.DataContainsNaN = yValues.ContainsNaN(indexWhereUpdated, updatedCount);

        if (this.DataContainsBoundaryValues)
        {
            this.DataContainsBoundaryValues = yValues.ContainsBoundaryValues(0, yValues.Count);
            return;
        }

        this.DataContainsBoundaryValues = yValues.ContainsBoundaryValues(indexWhereUpdated, updatedCount);
    }

    public override void OnInsert(ISciList<ulong> xValues, ISciList<ulong> yValues, int indexWhereInserted, int insertedCount, bool acceptsUnsortedData)
    {
        RecalculateOnInsert(xValues, yValues, indexWhereInserted, insertedCount);

        if (!acceptsUnsortedData && !this.IsDataSortedAscending)
            throw new InvalidOperationException(StringResources.GetString(140346));
    }

    private void RecalculateOnInsert(ISciList<ulong> xValues, ISciList<ulong> yValues, int indexWhereInserted, int insertedCount)
    {
        // For insertedCount 3 at index 5, the inserted values occupy 5 to 7.
        int lastInsertedIndex = indexWhereInserted + insertedCount - 1;

        if (IsDataSortedAscending)
        {
            bool isSorted = insertedCount == 1 || xValues.IsSortedAscending(indexWhereInserted, insertedCount);

            // Sorted means the inserted block is ascending and fits between its left neighbour and
            // its right neighbour; a missing neighbour at either end counts as fitting.
            IsDataSortedAscending = isSorted
                && (indexWhereInserted == 0 || xValues[indexWhereInserted] >= xValues[indexWhereInserted - 1])
                && (lastInsertedIndex >= xValues.Count - 1 || xValues[lastInsertedIndex] <= xValues[lastInsertedIndex + 1]);
        }

        double spacing = 1.0;
        double tolerance = _xSpacing * SpacingTolerance;

        bool insertedAreEvenlySpaced = insertedCount == 1 || xValues.IsEvenlySpaced(indexWhereInserted, insertedCount, tolerance, out spacing);
        if (insertedCount > 1)
        {
            MinXSpacing = spacing < MinXSpacing ? spacing : MinXSpacing;
        }

        if (!insertedAreEvenlySpaced)
        {
            IsDataEvenlySpaced = false;
        }

        // The inserted values must keep the spacing of the values that were there before
        if (xValues.Count > insertedCount && insertedCount >= 2 && Math.Abs(_xSpacing - spacing) > tolerance)
        {
            IsDataEvenlySpaced = false;
        }

        if (indexWhereInserted > 0)
        {
            double previous = ConvertToDouble(xValues[indexWhereInserted - 1]);
            double deltaBefore = ConvertToDouble(xValues[indexWhereInserted]) - previous;

            if (xValues.Count <= 2)
            {
                if (deltaBefore == 0.0)
                {
                    IsDataEvenlySpaced = false;
                }
            }
            else if (Math.Abs(deltaBefore - _xSpacing) > tolerance)
            {
                IsDataEvenlySpaced = false;
            }

            // In this case deltaBefore may be > 0 and smaller than the one already stored although data is not evenly spaced.
            _xSpacing = IsDataEvenlySpaced ? deltaBefore : _xSpacing;
            MinXSpacing = deltaBefore < MinXSpacing && deltaBefore != 0.0 ? deltaBefore : MinXSpacing;
        }

        // Also checks the gap between the last inserted X and the value that followed the
        // insertion point.
        if (lastInsertedIndex < xValues.Count - 1)
        {
            double last = ConvertToDouble(xValues[lastInsertedIndex]);
            double deltaAfter = ConvertToDouble(xValues[lastInsertedIndex + 1]) - last;

            if (xValues.Count <= 2)
            {
                if (deltaAfter == 0.0)
                {
                    IsDataEvenlySpaced = false;
                }
            }
            else if (Math.Abs(deltaAfter - _xSpacing) > tolerance)
            {
                IsDataEvenlySpaced = false;
            }

            // In this case deltaAfter may be > 0 and smaller than the one already stored although data is not evenly spaced.
            _xSpacing = IsDataEvenlySpaced ? deltaAfter : _xSpacing;
            MinXSpacing = deltaAfter < MinXSpacing && deltaAfter != 0.0 ? deltaAfter : MinXSpacing;
        }

        // The inserted values are the whole series
        if (indexWhereInserted == 0 && lastInsertedIndex >= xValues.Count - 1)
        {
            _xSpacing = IsDataEvenlySpaced ? spacing : _xSpacing;
        }

        ApplyFlags(yValues, indexWhereInserted, insertedCount);
    }

    public override void OnRemove(ISciList<ulong> xValues, ISciList<ulong> yValues, bool acceptsUnsortedData)
    {
        OnRemove(xValues, yValues);

        if (!acceptsUnsortedData && !this.IsDataSortedAscending)
            throw new InvalidOperationException(StringResources.GetString(141868));
    }

    /// <summary>
    /// After a removal the spacing is recomputed across the whole series, because removed points
    /// may have held the smallest gap or broken even spacing, and so is the sorted flag.
    /// </summary>
    private void OnRemove(ISciList<ulong> xValues, ISciList<ulong> yValues)
    {
        double smallestDelta;
        double tolerance = _xSpacing * SpacingTolerance;
        DataIsEvenlySpaced = xValues.IsEvenlySpaced(0, xValues.Count, tolerance, out smallestDelta);
        _xSpacing = DataIsEvenlySpaced ? smallestDelta : _xSpacing;
        RecomputeSortedAscending(xValues);
        this.MinXSpacing = smallestDelta;

        if (DataContainsNaN && DataContainsBoundaryValues)
        {
            var flags = ValueScanner.ScanFlags<ulong>(yValues.ItemsArray, 0, yValues.Count);

            DataContainsNaN = flags.ContainsNaN;
            DataContainsBoundaryValues = flags.ContainsBoundaryValues;
            return;
        }

        // Only a set flag is rechecked, since removing values can clear a flag but never set it.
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
    /// Resets spacing state to its starting values: reference spacing 1.0 and MinXSpacing at
    /// double.MaxValue so the first real gap always replaces it.
    /// </summary>
    public override void Clear()
    {
        base.Clear();

        this._xSpacing = 1.0;
        this.MinXSpacing = double.MaxValue;
    }

    /// <summary>
    /// Values above 2^53 lose precision as double, so gaps between very large X values may come out
    /// inexact.
    /// </summary>
    private static double ConvertToDouble(ulong value)
    {
        return value;
    }

    #endregion
}
