using System;
using System.Collections.Generic;

using SciChart.Charting.Model.DataSeries;
using SciChart.Core.Extensions;
using SciChart.Data.Model;

/// <summary>
/// Tracks sortedness, even spacing, the smallest x gap and NaN or boundary flags in y, updated
/// incrementally as points are appended, inserted, updated or removed.
/// </summary>
internal sealed class LongDecimalDistributionCalculator : BaseDataDistributionCalculator<long, decimal>
{
    /// <summary>
    /// Indicates how much the statistical, calculated xSpacing can differ from the user's xSpacing.
    /// We use a small number to avoid accepting such error, which could occur due to double error.
    /// </summary>
    private const double XSpacingTolerance = 1.0 / 8000.0;

    private readonly bool _shouldCallAppendDataPointNaN;

    private double _xSpacing = 1.0;

    public LongDecimalDistributionCalculator(bool shouldCallAppendDataPointNaN)
    {
        // An empty series counts as sorted and evenly spaced until a point proves otherwise.
        SortedAscending   = true;
        EvenlySpaced      = true;
        base.MinXSpacing  = double.MaxValue;

        _shouldCallAppendDataPointNaN = shouldCallAppendDataPointNaN;
    }

    /// <summary>
    /// Gets or sets a value indicating whether the appended data array of x is sorted
    /// (x value of subsequent points is greater or equal to the previous one).
    /// </summary>
    public bool SortedAscending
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

    /// <summary>
    /// Gets or sets a value indicating whether the appended data array of x is evenly spaced.
    /// </summary>
    public bool EvenlySpaced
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

    /// <summary>
    /// Gets the xSpacing that can be used instead of the x array - for the enitirely evenly spaced data.
    /// </summary>
    internal double SpacingEstimate
    {
        get
        {
            return _xSpacing;
        }
    }

    #region Overridden methods

    public override void OnAppend(ISciList<long> xValues, ISciList<decimal> yValues, int appendedCount, bool acceptsUnsortedData)
    {
        OnAppendCore(xValues, yValues, appendedCount);

        // The state is updated before the check, so it stays consistent with the data even when
        // the exception is thrown.
        if (!acceptsUnsortedData)
        {
            if (!DataIsSortedAscending)
            {
                throw new InvalidOperationException(StringResources.GetString(98738));
            }
        }
    }

    /// <summary>
    /// Performs duties related with updates to DataDistributionCalculator's properties, which depend on the appended data
    /// </summary>
    private void OnAppendCore(ISciList<long> xValues, ISciList<decimal> yValues, int appendedCount)
    {
        IList<long> xList = xValues;

        double thisXSpacing = 0;
        int bufferLength = xList.Count;
        int startIndex = bufferLength - appendedCount;

        // Sortedness only ever goes from true to false here; once unsorted, it is not re-checked
        // on append.
        if (SortedAscending)
        {
            // A single appended point is trivially sorted, so the range scan is skipped.
            bool appendedAreSorted = appendedCount == 1 || xValues.IsSortedAscending(startIndex, appendedCount);
            // The first appended value must not be less than the last existing one
            bool joinIsSorted = bufferLength <= 1 || startIndex <= 0 || !(xList[startIndex] < xList[startIndex - 1]);
            SortedAscending = appendedAreSorted & joinIsSorted;
        }

        double localXSpacing = 1.0;

        // The allowed error scales with the current spacing; for example, a spacing of 8000 allows
        // a difference of 1.0.
        double xError = _xSpacing * XSpacingTolerance;

        // A single point has no internal gap, so localXSpacing keeps its default of 1.0 and
        // MinXSpacing is not updated from it.
        bool isEvenlySpaced = appendedCount == 1 || xValues.IsEvenlySpaced(startIndex, appendedCount, xError, out localXSpacing);
        if (appendedCount > 1)
        {
            MinXSpacing = localXSpacing < MinXSpacing ? localXSpacing : MinXSpacing;
        }

        if (!isEvenlySpaced)
        {
            EvenlySpaced = false;
        }

        // With a single existing point there is no running spacing yet, so the batch's own
        // spacing becomes the one to compare against.
        if (startIndex == 1 && appendedCount >= 2 && isEvenlySpaced)
        {
            _xSpacing = localXSpacing;
        }

        // When data already existed before this batch, the batch's own spacing must match the
        // running spacing within the tolerance, or the whole series stops being evenly spaced.
        if (bufferLength > appendedCount && appendedCount >= 2 && Math.Abs(_xSpacing - localXSpacing) > xError)
        {
            EvenlySpaced = false;
        }

        // The gap across the join between old and new points is checked separately, because
        // IsEvenlySpaced only looks inside the appended range.
        if (startIndex > 0)
        {
            double previousXValue = ConvertXToDouble(xList[startIndex - 1]);
            thisXSpacing = ConvertXToDouble(xList[startIndex]) - previousXValue;

            // With only two points there is no earlier spacing to compare against, so only a zero
            // gap (duplicate x) breaks even spacing.
            if (xList.Count > 2)
            {
                if (Math.Abs(thisXSpacing - _xSpacing) > xError)
                {
                    EvenlySpaced = false;
                }
            }
            else if (thisXSpacing == 0) // if there are 2 identical x values
            {
                EvenlySpaced = false;
            }

            // The running spacing follows the join gap only while the data is still even, so a
            // single uneven gap does not replace the established spacing.
            _xSpacing = EvenlySpaced ? thisXSpacing : _xSpacing;
            // Zero gaps from duplicate x values are ignored, so MinXSpacing stays a usable
            // positive step.
            MinXSpacing = thisXSpacing < MinXSpacing && thisXSpacing != 0 ? thisXSpacing : MinXSpacing;
        }

        // When the buffer held nothing before this append, the spacing measured inside the batch
        // becomes the running spacing.
        if (startIndex == 0)
        {
            _xSpacing = EvenlySpaced ? localXSpacing : _xSpacing;
        }

        UpdateContainsNaNAndBoundaryValues(yValues, startIndex, appendedCount);
    }

    /// <summary>
    /// Performs duties related with updates to DataDistributionCalculator's properties, which depend on the inserted data
    /// </summary>
    private void OnInsertCore(ISciList<long> xValues, ISciList<decimal> yValues, int index, int count)
    {
        IList<long> xList = xValues;

        double previousSpacing = 0;
        double nextSpacing = 0;
        int lastIndex = index + count - 1;

        if (SortedAscending)
        {
            bool insertedAreSorted = count == 1 || xValues.IsSortedAscending(index, count);

            bool isSorted;
            if (insertedAreSorted && (index == 0 || xList[index] >= xList[index - 1]))
            {
                // Besides the left join, the last inserted point must not exceed the point that
                // now follows it.
                isSorted = lastIndex < xList.Count - 1 ? xList[lastIndex] <= xList[lastIndex + 1] : true;
            }
            else
            {
                isSorted = false;
            }

            SortedAscending = isSorted;
        }

        double localXSpacing = 1.0;

        double xError = _xSpacing * XSpacingTolerance;

        bool isEvenlySpaced = count == 1 || xValues.IsEvenlySpaced(index, count, xError, out localXSpacing);
        if (count > 1)
        {
            MinXSpacing = localXSpacing < MinXSpacing ? localXSpacing : MinXSpacing;
        }

        if (!isEvenlySpaced)
        {
            EvenlySpaced = false;
        }

        if (xList.Count > count && count >= 2 && Math.Abs(_xSpacing - localXSpacing) > xError)
        {
            EvenlySpaced = false;
        }

        if (index > 0)
        {
            double previousXValue = ConvertXToDouble(xList[index - 1]);
            previousSpacing = ConvertXToDouble(xList[index]) - previousXValue;

            if (xList.Count > 2)
            {
                if (Math.Abs(previousSpacing - _xSpacing) > xError)
                {
                    EvenlySpaced = false;
                }
            }
            else if (previousSpacing == 0)
            {
                EvenlySpaced = false;
            }

            _xSpacing = EvenlySpaced ? previousSpacing : _xSpacing;
            MinXSpacing = previousSpacing < MinXSpacing && previousSpacing != 0 ? previousSpacing : MinXSpacing;
        }

        // An insert in the middle creates a second join on the right, which needs the same spacing
        // check as the left one.
        if (lastIndex < xList.Count - 1)
        {
            double lastXValue = ConvertXToDouble(xList[lastIndex]);
            nextSpacing = ConvertXToDouble(xList[lastIndex + 1]) - lastXValue;

            if (xList.Count > 2)
            {
                if (Math.Abs(nextSpacing - _xSpacing) > xError)
                {
                    EvenlySpaced = false;
                }
            }
            else if (nextSpacing == 0)
            {
                EvenlySpaced = false;
            }

            _xSpacing = EvenlySpaced ? nextSpacing : _xSpacing;
            MinXSpacing = nextSpacing < MinXSpacing && nextSpacing != 0 ? nextSpacing : MinXSpacing;
        }

        // Only when the insert replaced the whole buffer does the inner spacing of the inserted
        // block become the running spacing.
        if (index == 0 && lastIndex >= xList.Count - 1)
        {
            _xSpacing = EvenlySpaced ? localXSpacing : _xSpacing;
        }

        UpdateContainsNaNAndBoundaryValues(yValues, index, count);
    }

    /// <summary>
    /// Updates the DataContainsNaN and DataContainsBoundaryValues properties,
    /// but only based on the yValues array.
    /// </summary>
    private void UpdateContainsNaNAndBoundaryValues(ISciList<decimal> yValues, int index, int count)
    {
        // In this mode every change reuses the update logic, which can rescan the whole y array
        // instead of only the new range.
        if (_shouldCallAppendDataPointNaN)
        {
            OnUpdateOrClear(yValues, index, count);
            return;
        }

        // When neither flag is set, a single scan of the new range sets both at once.
        if (!DataContainsNaN && !DataContainsBoundaryValues)
        {
            RangeFlags flags = ValueScanner.ScanFlags<decimal>(yValues.ItemsArray, index, count);

            DataContainsNaN            = flags.ContainsNaN;
            DataContainsBoundaryValues = flags.ContainsBoundaryValues;

            return;
        }

        // A flag that is already set cannot be cleared by adding points, so only unset flags need
        // to look at the new range.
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
        OnUpdateOrClear(yValues, indexWhereUpdated, updatedCount);
    }

    private void OnUpdateOrClear(ISciList<decimal> yValues, int indexWhereUpdated, int updatedCount)
    {
        IList<decimal> yList = yValues;

        // Flags which are already set may have been cleared by the update, so the whole data is rescanned for them;
        // flags which are not set can only be set by the updated values.
        if (DataContainsNaN && DataContainsBoundaryValues)
        {
            RangeFlags flags = ValueScanner.ScanFlags<decimal>(yValues.ItemsArray, 0, yList.Count);

            DataContainsNaN = flags.ContainsNaN;
            DataContainsBoundaryValues = flags.ContainsBoundaryValues;

            return;
        }

        if (!DataContainsNaN && !DataContainsBoundaryValues)
        {
            RangeFlags flags = ValueScanner.ScanFlags<decimal>(yValues.ItemsArray, indexWhereUpdated, updatedCount);

            DataContainsNaN = flags.ContainsNaN;
            DataContainsBoundaryValues = flags.ContainsBoundaryValues;

            return;
        }

        if (DataContainsNaN)
        {
            DataContainsNaN = yValues.ContainsNaN(0, yList.Count);
        }
        else
        {
            DataContainsNaN = yValues.ContainsNaN(indexWhereUpdated, updatedCount);
        }

        if (DataContainsBoundaryValues)
        {
            DataContainsBoundaryValues = yValues.ContainsBoundaryValues(0, yList.Count);
        }
        else
        {
            DataContainsBoundaryValues = yValues.ContainsBoundaryValues(indexWhereUpdated, updatedCount);
        }
    }

    public override void OnInsert(ISciList<long> xValues, ISciList<decimal> yValues, int indexWhereInserted, int insertedCount, bool acceptsUnsortedData)
    {
        OnInsertCore(xValues, yValues, indexWhereInserted, insertedCount);

        if (!acceptsUnsortedData)
        {
            if (!SortedAscending)
            {
                throw new InvalidOperationException(StringResources.GetString(100260));
            }
        }
    }

    public override void OnRemove(ISciList<long> xValues, ISciList<decimal> yValues, bool acceptsUnsortedData)
    {
        OnRemove(xValues, yValues);

        if (!acceptsUnsortedData)
        {
            if (!SortedAscending)
            {
                throw new InvalidOperationException(StringResources.GetString(99726));
            }
        }
    }

    private void OnRemove(ISciList<long> xValues, ISciList<decimal> yValues)
    {
        IList<long> xList = xValues;
        IList<decimal> yList = yValues;

        double ensureLocalXSpacing = 0;

        double xError = _xSpacing * XSpacingTolerance;

        // After removal, gaps can no longer be derived incrementally, so spacing is recomputed
        // over the whole remaining x array and MinXSpacing is replaced, not reduced.
        DataIsEvenlySpaced = xValues.IsEvenlySpaced(0, xList.Count, xError, out ensureLocalXSpacing);
        _xSpacing = DataIsEvenlySpaced ? ensureLocalXSpacing : _xSpacing;
        RecomputeSortedAscending(xValues);
        MinXSpacing = ensureLocalXSpacing;

        if (DataContainsNaN && DataContainsBoundaryValues)
        {
            RangeFlags flags = ValueScanner.ScanFlags<decimal>(yValues.ItemsArray, 0, yList.Count);

            DataContainsNaN = flags.ContainsNaN;
            DataContainsBoundaryValues = flags.ContainsBoundaryValues;
            return;
        }

        // Removing points can only clear flags, never set them, so only the flags already set need
        // a full rescan.
        if (DataContainsNaN)
        {
            DataContainsNaN = yValues.ContainsNaN(0, yList.Count);
            return;
        }

        if (DataContainsBoundaryValues)
        {
            DataContainsBoundaryValues = yValues.ContainsBoundaryValues(0, yList.Count);
        }
    }

    public override void Clear()
    {
        base.Clear();

        // MinXSpacing restarts at double.MaxValue so the first measured gap always replaces it.
        this.MinXSpacing = double.MaxValue;
        _xSpacing        = 1;
    }
    #endregion

    #region Help methods

    private static double ConvertXToDouble(long x)
    {
        return x;
    }

    #endregion
}
