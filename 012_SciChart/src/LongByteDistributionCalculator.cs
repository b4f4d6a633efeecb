using System;
using SciChart.Charting.Model.DataSeries;
using SciChart.Core.Extensions;
using SciChart.Data.Model;

internal sealed class LongByteDistributionCalculator : BaseDataDistributionCalculator<long, byte>
{
    private const double DefaultRoundingErrorPercentage = 0.000125;
    private bool _isFortyEightBit;
    private double _xSpacing = 1d;

    public LongByteDistributionCalculator(bool isUniformlySpaced)
    {
        DataIsSortedAscending = true;
        DataIsEvenlySpaced = true;
        MinXSpacing = double.MaxValue;
        _isFortyEightBit = isUniformlySpaced;
    }

    public bool IsAscendingTracked
    {
        get { return DataIsSortedAscending; }
        set { DataIsSortedAscending = value; }
    }

    public bool IsEvenlySpacedTracked
    {
        get { return DataIsEvenlySpaced; }
        set { DataIsEvenlySpaced = value; }
    }

    internal double CurrentSpacing
    {
        get { return _xSpacing; }
    }

    #region DataDistributionCalculatorBase Implementation

    public override void OnAppend(ISciList<long> xValues, ISciList<byte> yValues, int appendedCount, bool acceptsUnsortedData)
    {
        CalculateXSettingsForAppend(xValues, yValues, appendedCount);
        if (!acceptsUnsortedData && !DataIsSortedAscending)
        {
            throw new InvalidOperationException(StringResources.GetString(160864));
        }
    }

    private void CalculateXSettingsForAppend(ISciList<long> appendXValues, ISciList<byte> appendYValues, int appendCount)
    {
        double seriesSpacing = 1d, diff = 0;
        var oldCount = appendXValues.Count;
        var oldestAppendIndex = oldCount - appendCount;

        // Once the series is known to be unsorted it stays so until a remove or Clear, since an
        // append cannot reorder earlier points.
        if (DataIsSortedAscending != false)
        {
            bool theseAreSequential = appendCount == 1 || appendXValues.IsSortedAscending(oldestAppendIndex, appendCount);

            // The boundary check compares only the first appended X with the last earlier X;
            // together with the check on the appended block itself this keeps the whole series
            // sorted, because earlier points were already known to be ascending.
            bool pointBeforeIsGreater = oldCount <= 1 ||
                   oldestAppendIndex <= 0 ||
                                      appendXValues[oldestAppendIndex] >= appendXValues[oldestAppendIndex - 1];

            DataIsSortedAscending = theseAreSequential && pointBeforeIsGreater;
        }

        // the appended section must: 
        // A) be evenly spaced on its own
        // B) be evenly spaced relative to any previous append 
        var seriesRoundingError = _xSpacing * DefaultRoundingErrorPercentage;

        var internalDataIsEvenlySpaced = (appendCount == 1) || appendXValues.IsEvenlySpaced(oldestAppendIndex, appendCount, seriesRoundingError, out seriesSpacing);

        if (appendCount > 1)
        {
            MinXSpacing = seriesSpacing < MinXSpacing ? seriesSpacing : MinXSpacing;
        }

        if (!internalDataIsEvenlySpaced)
        {
            DataIsEvenlySpaced = false;
        }

        // A single earlier point gives no spacing yet, so an even block sets it.
        if (oldestAppendIndex == 1 && appendCount >= 2 && internalDataIsEvenlySpaced)
        {
            _xSpacing = seriesSpacing;
        }

        // Data series is made of n > 1 sections, each of which are internally evenly spaced. If the difference between the sections is greater than the section spacing
        if ((oldCount > appendCount && appendCount >= 2) && Math.Abs(_xSpacing - seriesSpacing) > seriesRoundingError)
        {
            DataIsEvenlySpaced = false;
        }

        // register interval between last sample of priors and first sample of new
        if (oldestAppendIndex > 0)
        {
            var most_recent_prior_point = ToDouble(appendXValues[oldestAppendIndex - 1]);

            diff = ToDouble(appendXValues[oldestAppendIndex]) - most_recent_prior_point;

            // With two points or fewer there is no established spacing to compare against, so only
            // a zero gap breaks even spacing.
            if (appendXValues.Count <= 2)
            {
                if (diff == 0d)
                {
                    DataIsEvenlySpaced = false;
                }
            }
            else if (Math.Abs(diff - _xSpacing) > seriesRoundingError)
            {
                DataIsEvenlySpaced = false;
            }
            // The stored spacing follows the latest gap only while the data is still even; once
            // unevenness is found it is frozen and no longer used for judging.
            _xSpacing = DataIsEvenlySpaced ? diff : _xSpacing;
            MinXSpacing = diff < MinXSpacing && diff != 0d ? diff : MinXSpacing; // as data points approach 0, float division rounds to 0, resulting in an infinitely wide data-point. Set a known bound
        }
        // For the first block there is no earlier gap, so its own measured spacing becomes the
        // reference for later appends.
        if (oldestAppendIndex == 0) // first in series
        {
            _xSpacing = DataIsEvenlySpaced ? seriesSpacing : _xSpacing;
        }

        SetDataBoundaries(appendYValues, oldestAppendIndex, appendCount);
    }

    private void SetDataBoundaries(ISciList<byte> values, int index, int count)
    {
        // In this mode the Y scan goes through UpdateDataBoundaries, which may rescan the whole
        // series instead of only the new range.
        if (_isFortyEightBit)
        {
            UpdateDataBoundaries(values, index, count);
            return;
        }

        // When neither flag is set one combined scan of the new range fills both; afterwards only
        // a flag still false is rechecked, because appended values cannot clear an existing NaN or
        // boundary value.
        if (!DataContainsNaN && !DataContainsBoundaryValues)
        {
            var valuesInfo = ValueScanner.ScanFlags<byte>(values.ItemsArray, index, count);
            DataContainsNaN = valuesInfo.ContainsNaN;
            DataContainsBoundaryValues = valuesInfo.ContainsBoundaryValues;
            return;
        }

        if (!DataContainsNaN)
        {
            DataContainsNaN = values.ContainsNaN(index, count);
        }
        if (!DataContainsBoundaryValues)
        {
            DataContainsBoundaryValues = values.ContainsBoundaryValues(index, count);
        }
    }

    public override void OnInsert(ISciList<long> xValues, ISciList<byte> yValues, int indexWhereInserted, int insertedCount, bool acceptsUnsortedData)
    {
        CalculateXSettingsForInsert(xValues, yValues, indexWhereInserted, insertedCount);
        if (!acceptsUnsortedData && !DataIsSortedAscending)
        {
            throw new InvalidOperationException(StringResources.GetString(162378));
        }
    }

    private void CalculateXSettingsForInsert(ISciList<long> insertXValues, ISciList<byte> insertYValues, int insertIndex, int insertCount)
    {
        double seriesSpacing = 1d, rightDiff = 0, leftDiff = 0;
        var newDataThenLastIndex = insertIndex + insertCount - 1;

        if (DataIsSortedAscending)
        {
            // An insert must be ascending internally and fit between its left and right
            // neighbours; either neighbour check is skipped at the series edges.
            DataIsSortedAscending = (insertCount == 1 || insertXValues.IsSortedAscending(insertIndex, insertCount))
                  && (insertIndex == 0 || insertXValues[insertIndex] >= insertXValues[insertIndex - 1])
                  && (newDataThenLastIndex >= insertXValues.Count - 1 || insertXValues[newDataThenLastIndex] <= insertXValues[newDataThenLastIndex + 1]); // point to right is greater than newest
        }

        // A) be evenly spaced on its own
        // B) be evenly spaced relative to any previous append 
        var seriesRoundingError = _xSpacing * DefaultRoundingErrorPercentage;
        var internalDataIsEvenlySpaced = (insertCount == 1) || insertXValues.IsEvenlySpaced(insertIndex, insertCount, seriesRoundingError, out seriesSpacing);

        if (insertCount > 1)
        {
            MinXSpacing = seriesSpacing < MinXSpacing ? seriesSpacing : MinXSpacing;
        }

        if (!internalDataIsEvenlySpaced)
        {
            DataIsEvenlySpaced = false;
        }

        // Data series is made of n > 1 sections, each of which are internally evenly spaced. If the difference between the sections is greater than the section spacing
        if ((insertXValues.Count > insertCount && insertCount >= 2) && Math.Abs(_xSpacing - seriesSpacing) > seriesRoundingError)
        {
            DataIsEvenlySpaced = false;
        }


        // An insert has two seams, so the gap to the left neighbour and the gap to the right
        // neighbour are each checked against the reference spacing.
        if (insertIndex > 0) // point to left is less than newest
        {
            // register interval between last sample of priors and first sample of new  
            var most_recent_prior_x = ToDouble(insertXValues[insertIndex - 1]);
            leftDiff = ToDouble(insertXValues[insertIndex]) - most_recent_prior_x;

            if (insertXValues.Count <= 2)
            {
                if (leftDiff == 0d)
                {
                    DataIsEvenlySpaced = false;
                }
            }
            else if (Math.Abs(leftDiff - _xSpacing) > seriesRoundingError)
            {
                DataIsEvenlySpaced = false;
            }
            _xSpacing = DataIsEvenlySpaced ? leftDiff : _xSpacing;
            MinXSpacing = leftDiff < MinXSpacing && leftDiff != 0d ? leftDiff : MinXSpacing; // as data points approach 0, float division rounds to 0, resulting in an infinitely wide data-point. Set a known bound
        }
        if (newDataThenLastIndex < insertXValues.Count - 1)
        {
            // register interval between last sample of new and first sample of priors 
            var most_recent_new_x = ToDouble(insertXValues[newDataThenLastIndex]);
            rightDiff = ToDouble(insertXValues[newDataThenLastIndex + 1]) - most_recent_new_x;

            if (insertXValues.Count <= 2)
            {
                if (rightDiff == 0d)
                {
                    DataIsEvenlySpaced = false;
                }
            }
            else if (Math.Abs(rightDiff - _xSpacing) > seriesRoundingError)
            {
                DataIsEvenlySpaced = false;
            }
            _xSpacing = DataIsEvenlySpaced ? rightDiff : _xSpacing;
            MinXSpacing = rightDiff < MinXSpacing && rightDiff != 0d ? rightDiff : MinXSpacing; // as data points approach 0, float division rounds to 0, resulting in an infinitely wide data-point. Set a known bound
        }
        // first data in series has no previous intervals to diff
        if (insertIndex == 0 && newDataThenLastIndex >= insertXValues.Count - 1)
        {
            _xSpacing = DataIsEvenlySpaced ? seriesSpacing : _xSpacing;
        }

        SetDataBoundaries(insertYValues, insertIndex, insertCount);
    }

    public override void OnUpdate(ISciList<byte> yValues, int indexWhereUpdated, int updatedCount, bool acceptsUnsortedData)
    {

        UpdateDataBoundaries(yValues, indexWhereUpdated, updatedCount);

    }

    /// <summary>
    /// A flag already set may become false after an update overwrote the offending values, so a set
    /// flag forces a rescan of the whole series, while a clear flag needs only the updated range.
    /// </summary>
    private void UpdateDataBoundaries(ISciList<byte> values, int index, int count)
    {
        // With both flags set the whole series is scanned in one pass instead of two.
        if (DataContainsNaN && DataContainsBoundaryValues)
        {
            var valuesInfo = ValueScanner.ScanFlags<byte>(values.ItemsArray, 0, values.Count);
            DataContainsNaN = valuesInfo.ContainsNaN;
            DataContainsBoundaryValues = valuesInfo.ContainsBoundaryValues;
            return;
        }

        if (!DataContainsNaN && !DataContainsBoundaryValues)
        {
            var valuesInfo = ValueScanner.ScanFlags<byte>(values.ItemsArray, index, count);
            DataContainsNaN = valuesInfo.ContainsNaN;
            DataContainsBoundaryValues = valuesInfo.ContainsBoundaryValues;
            return;
        }

        if (DataContainsNaN)
        {
            DataContainsNaN = values.ContainsNaN(0, values.Count);
        }
        else
        {
            DataContainsNaN = values.ContainsNaN(index, count);
        }

        if (DataContainsBoundaryValues)
        {
            DataContainsBoundaryValues = values.ContainsBoundaryValues(0, values.Count);
        }
        else
        {
            DataContainsBoundaryValues = values.ContainsBoundaryValues(index, count);
        }
    }

    public override void OnRemove(ISciList<long> xValues, ISciList<byte> yValues, bool acceptsUnsortedData)
    {
        CalculateXSettingsForRemove(xValues, yValues);
        if (!acceptsUnsortedData && !DataIsSortedAscending)
        {
            throw new InvalidOperationException(StringResources.GetString(161852));
        }
    }

    private void CalculateXSettingsForRemove(ISciList<long> removeXValues, ISciList<byte> removeYValues)
    {
        // Removing points can make the data even again, so spacing and evenness are recomputed
        // over all remaining X values rather than adjusted incrementally, and so is sort order.
        double spacing;
        var seriesRoundingError = _xSpacing * DefaultRoundingErrorPercentage;

        DataIsEvenlySpaced = removeXValues.IsEvenlySpaced(0, removeXValues.Count, seriesRoundingError, out spacing);
        _xSpacing = DataIsEvenlySpaced ? spacing : _xSpacing;
        RecomputeSortedAscending(removeXValues);
        // MinXSpacing here takes the spacing reported by the full scan, replacing any smaller
        // value seen before.
        MinXSpacing = spacing;

        // Removal can only clear flags, so only flags that are set need a full rescan; clear flags
        // stay clear.
        if (DataContainsNaN && DataContainsBoundaryValues)
        {
            var valuesInfo = ValueScanner.ScanFlags<byte>(removeYValues.ItemsArray, 0, removeYValues.Count);
            DataContainsNaN = valuesInfo.ContainsNaN;
            DataContainsBoundaryValues = valuesInfo.ContainsBoundaryValues;
            return;
        }

        if (DataContainsNaN)
        {
            DataContainsNaN = removeYValues.ContainsNaN(0, removeYValues.Count);
            return;
        }

        if (DataContainsBoundaryValues)
        {
            DataContainsBoundaryValues = removeYValues.ContainsBoundaryValues(0, removeYValues.Count);
        }
    }

    public override void Clear()
    {
        base.Clear();

        // Resets to the same state as the constructor so the next append starts a fresh series.
        _xSpacing = 1.0;
        MinXSpacing = double.MaxValue;
    }
    #endregion

    private static double ToDouble(long value)
    {
        return value;
    }
}
