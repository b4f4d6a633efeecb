using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using SciChart.Charting.Model.DataSeries;
using SciChart.Data.Model;

// The class not only provides the min X Spacing, but also maintains the monotonic or evenly spaced property of the data from XValues
internal sealed class DoubleDoubleDistributionCalculator : BaseDataDistributionCalculator<double, double>
{
    // If the spacing's change doesn't exceed this tolerance factor, a data is recognized as evenly-spaced data
    private const double EvenlySpacedTolerance = 0.000125;

    private bool _isMonotonicallyNecessary;
    private double _lastXValueSpacing = 1.0;

    public DoubleDoubleDistributionCalculator(bool isMonotonicallyNecessary)
    {
        //Default should be true to optimize the check queries
        CachedIsSortedAscending = true;
        CachedIsEvenlySpaced = true;
        // double.MaxValue acts as "no gap seen yet", so the first real gap always replaces it.
        MinXSpacing = double.MaxValue;
        _isMonotonicallyNecessary = isMonotonicallyNecessary;
    }


    public bool CachedIsSortedAscending
    {
        get { return DataIsSortedAscending; }
        set { DataIsSortedAscending = value; }
    }

    public bool CachedIsEvenlySpaced
    {
        get { return DataIsEvenlySpaced; }
        set { DataIsEvenlySpaced = value; }
    }

    internal double CurrentSpacing
    {
        get { return _lastXValueSpacing; }
    }

    /// <summary>
    /// The flags are updated before the sortedness check, so when this throws, the cached state
    /// already describes the unsorted data.
    /// </summary>
    public override void OnAppend(ISciList<double> xValues, ISciList<double> yValues, int appendedCount, bool acceptsUnsortedData)
    {
        {
            QueryOptimized(xValues, yValues, appendedCount);
        }

        if (acceptsUnsortedData == false)
        {
            if (DataIsSortedAscending == false)
                throw new InvalidOperationException(StringResources.GetString(36552));
        }
    }

    private void QueryOptimized(ISciList<double> xValues, ISciList<double> yValues, int appendedCount)
    {
        double valueSpacing = 0, xSpacingTolerance = 0;

        int oldCount = xValues.Count; //Number of data points including the newly appended values
        // i is the index of the first appended point; when i is 0, the appended points make up the
        // whole list.
        int i = oldCount - appendedCount;

        // Sortedness is only rechecked while it still holds, because appended points can never
        // make unsorted data sorted again.
        bool arePreviousPointsMonotonic = CachedIsSortedAscending;

        //checking the sortness and evenly spacing of the newly added data points
        if (arePreviousPointsMonotonic)
        {
            // If one of these data points is out of order, the whole data is not monotonically increased
            CachedIsSortedAscending = appendedCount == 1 ? true : xValues.IsSortedAscending(i, appendedCount);

            //Before checking if the first newly added data point is in order with the previous data, the CHECK ON oldCount > 0 is needed
            CachedIsSortedAscending = CachedIsSortedAscending && (oldCount <= 1 || i <= 0 || xValues[i] >= xValues[i - 1]);
        }

        bool xValuesAreEvenlySpaced = true;
        valueSpacing = 1.0;
        // The tolerance is relative to the last accepted spacing. For example, a spacing of 2.0
        // allows deviations up to 2.0 * 0.000125 = 0.00025.
        xSpacingTolerance = _lastXValueSpacing * EvenlySpacedTolerance;

        // Checking whether the newly added data points are evenly spaced
        xValuesAreEvenlySpaced = appendedCount == 1 || xValues.IsEvenlySpaced(i, appendedCount, xSpacingTolerance, out valueSpacing);

        // valueSpacing is only filled by IsEvenlySpaced when more than one point was appended;
        // otherwise it keeps its placeholder of 1.0 and must not reach MinXSpacing.
        if (appendedCount > 1)
            MinXSpacing = valueSpacing < MinXSpacing ? valueSpacing : MinXSpacing;

        // If at least one value spacing is different, the data is not evenly spaced
        if (xValuesAreEvenlySpaced == false)
            CachedIsEvenlySpaced = false;

        // A single earlier point gives no spacing yet, so an even batch sets it.
        if (i == 1 && appendedCount >= 2 && xValuesAreEvenlySpaced)
            _lastXValueSpacing = valueSpacing;

        // For the same reason, CachedIsEvenlySpaced returns false
        if (oldCount > appendedCount && appendedCount >= 2 && Math.Abs(_lastXValueSpacing - valueSpacing) > xSpacingTolerance)
            CachedIsEvenlySpaced = false;

        // The gap between the last old point and the first new one is checked separately, since
        // the batch check above only covers gaps inside the batch.
        if (i > 0)
        {
            double prevX = (double)xValues[i - 1];



            var spacing = (double)xValues[i] - prevX;

            // With only two points there is no earlier spacing to compare against, so only a zero
            // gap can rule out even spacing.
            if (xValues.Count > 2)
            {
                if (Math.Abs(spacing - _lastXValueSpacing) > xSpacingTolerance)
                {
                    CachedIsEvenlySpaced = false;
                }
            }
            else if (spacing == 0)
            {
                //Though changed from 1 point to 2 points in the datapoint collection, doesn't refresh evenly-spaced property
                CachedIsEvenlySpaced = false;
            }

            // The reference spacing only advances while the data is still evenly spaced, so later
            // tolerances keep deriving from a valid step.
            _lastXValueSpacing = CachedIsEvenlySpaced ? spacing : _lastXValueSpacing;

            //The xValues in data series may not be sorted. In this case, spacing can be negative. This almost never happens
            MinXSpacing = (spacing < MinXSpacing && spacing != 0) ? spacing : MinXSpacing;
        }

        // If this is the first point within the xValues list, we just record the value spacing here for future XSpacing checks
        if (i == 0)
            _lastXValueSpacing = CachedIsEvenlySpaced ? valueSpacing : _lastXValueSpacing;

        // Refresh the data containment flags for the newly added y-values
        RefreshAddedValuesFlags(yValues, i, appendedCount);
    }

    public override void OnInsert(ISciList<double> xValues, ISciList<double> yValues, int indexWhereInserted, int insertedCount, bool acceptsUnsortedData)
    {
        {
            QueryInsertOptimized(xValues, yValues, indexWhereInserted, insertedCount);
        }


        if (acceptsUnsortedData == false)
        {
            if (CachedIsSortedAscending == false)
                throw new InvalidOperationException(StringResources.GetString(36018));
        }
    }

    private void QueryInsertOptimized(ISciList<double> xValues, ISciList<double> yValues, int insertedPointsIndex, int insertedPointsCount)
    {
        double valueSpacing = 0, xSpacingTolerance = 0;

        // stop is the index of the last inserted point. An insert has two seams, before index and
        // after stop, and both must be checked against the neighbours.
        int stop = insertedPointsIndex + insertedPointsCount - 1;

        #region Optimized check

        //checking the sortness and evenly spacing of the newly inserted data points
        if (CachedIsSortedAscending)
        {
            // If one of these data points is out of order, the whole data is not monotonically increased
            CachedIsSortedAscending = insertedPointsCount == 1 || xValues.IsSortedAscending(insertedPointsIndex, insertedPointsCount);

            //Before checking if the first and last newly inserted points are in order with the previous/next data, the CHECK ON insertIndex > 0 and lastIndex < count-1 is needed
            CachedIsSortedAscending =
                    CachedIsSortedAscending
                    &&
                    (insertedPointsIndex == 0 || xValues[insertedPointsIndex] >= xValues[insertedPointsIndex - 1])
                    &&
                    (stop >= xValues.Count - 1 || xValues[stop] <= xValues[stop + 1]);
        }

        //Before detecting the Evenly spacing property of the insertion, detect if each separate inserted xValue is evenly spaced
        bool xValuesAreEvenlySpaced = true;
        valueSpacing = 1.0;
        // Uses the same relative tolerance as appends, based on the spacing recorded before this
        // insert.
        xSpacingTolerance = _lastXValueSpacing * EvenlySpacedTolerance;


        // Checking whether the newly added data points are evenly spaced
        xValuesAreEvenlySpaced = insertedPointsCount == 1 || xValues.IsEvenlySpaced(insertedPointsIndex, insertedPointsCount, xSpacingTolerance, out valueSpacing);

        if (insertedPointsCount > 1)
            MinXSpacing = valueSpacing < MinXSpacing ? valueSpacing : MinXSpacing;


        // If at least one value spacing is different, the data is not evenly spaced
        if (xValuesAreEvenlySpaced == false)
            CachedIsEvenlySpaced = false;

        //For the same reason, CachedIsEvenlySpaced returns false
        if (xValues.Count > insertedPointsCount && insertedPointsCount >= 2 && Math.Abs(_lastXValueSpacing - valueSpacing) > xSpacingTolerance)
            CachedIsEvenlySpaced = false;


        //Check the changes of XSpacing caused by insertion at (insertedPointsIndex - 1) to (insertedPointIndex) section
        if (insertedPointsIndex > 0)
        {
            double prevX = (double)xValues[insertedPointsIndex - 1];
            var spacing = (double)xValues[insertedPointsIndex] - prevX;
            if (xValues.Count > 2)
            {
                if (Math.Abs(spacing - _lastXValueSpacing) > xSpacingTolerance)
                    CachedIsEvenlySpaced = false;
            }
            else if (spacing == 0)
                CachedIsEvenlySpaced = false;

            _lastXValueSpacing = CachedIsEvenlySpaced ? spacing : _lastXValueSpacing;

            //The xValues in data series may not be sorted. In this case, spacing can be negative. This almost never happens
            MinXSpacing = (spacing < MinXSpacing && spacing != 0) ? spacing : MinXSpacing;
        }

        //Check the changes of XSpacing caused by insertion at (insertedPointsIndex + insertedCount -1) to (insertedPointIndex + insertedCount) section
        if (stop < xValues.Count - 1)
        {
            double prevX = (double)xValues[insertedPointsIndex + insertedPointsCount - 1];
            var spacing = (double)xValues[insertedPointsIndex + insertedPointsCount] - prevX;
            if (xValues.Count > 2)
            {
                if (Math.Abs(spacing - _lastXValueSpacing) > xSpacingTolerance)
                    CachedIsEvenlySpaced = false;
            }
            else if (spacing == 0)
                CachedIsEvenlySpaced = false;

            _lastXValueSpacing = CachedIsEvenlySpaced ? spacing : _lastXValueSpacing;

            //The xValues in data series may not be sorted. In this case, spacing can be negative. This almost never happens
            MinXSpacing = (spacing < MinXSpacing && spacing != 0) ? spacing : MinXSpacing;
        }

        // If the inserted points make up the whole xValues list, we just record the value spacing here for future XSpacing checks
        if (insertedPointsIndex == 0 && stop >= xValues.Count - 1)
            _lastXValueSpacing = CachedIsEvenlySpaced ? valueSpacing : _lastXValueSpacing;
        #endregion
        RefreshAddedValuesFlags(yValues, insertedPointsIndex, insertedPointsCount);
    }

    /// <summary>
    /// Updates change y-values only, so spacing and sortedness are left untouched.
    /// </summary>
    public override void OnUpdate(ISciList<double> yValues, int indexWhereUpdated, int updatedCount, bool acceptsUnsortedData)
    {
        RefreshContainingBoundaryValuesFlags(yValues, indexWhereUpdated, updatedCount);
    }

    // Refreshes the data containment flags after values were appended or inserted
    private void RefreshAddedValuesFlags(ISciList<double> yValues, int addedElementIndex, int addedCount)
    {
        // In this mode, added values go through the same refresh as updates, which rescans the
        // whole list for any flag that is already set.
        if (_isMonotonicallyNecessary)
        {
            RefreshContainingBoundaryValuesFlags(yValues, addedElementIndex, addedCount);
            return;
        }

        // When neither flag is set, a single ScanFlags pass over the added range finds both at
        // once.
        if (DataContainsNaN == false && DataContainsBoundaryValues == false)
        {
            RangeFlags flags = ValueScanner.ScanFlags<double>(yValues.ItemsArray, addedElementIndex, addedCount);
            DataContainsNaN = flags.ContainsNaN;
            DataContainsBoundaryValues = flags.ContainsBoundaryValues;
            return;
        }

        // If containsNan is true already, no necessity to check it
        if (DataContainsNaN == false)
            DataContainsNaN = yValues.ContainsNaN(addedElementIndex, addedCount);

        // If containsBoundaryValues is true already, no necessity to check it
        if (DataContainsBoundaryValues == false)
            DataContainsBoundaryValues = yValues.ContainsBoundaryValues(addedElementIndex, addedCount);
    }

    // If containsNaN or ContainsBoundaryValues is updated, the data containment flags should be refreshed
    private void RefreshContainingBoundaryValuesFlags(ISciList<double> yValues, int updatedElementIndex, int updatedCount)
    {
        // When both flags are set, either could be stale after values are overwritten, so the
        // whole list is rescanned in one pass.
        if (DataContainsNaN && DataContainsBoundaryValues)
        {
            RangeFlags flags = ValueScanner.ScanFlags<double>(yValues.ItemsArray, 0, yValues.Count);
            DataContainsNaN = flags.ContainsNaN;
            DataContainsBoundaryValues = flags.ContainsBoundaryValues;
            return;
        }

        if (DataContainsNaN == false && DataContainsBoundaryValues == false)
        {
            RangeFlags flags = ValueScanner.ScanFlags<double>(yValues.ItemsArray, updatedElementIndex, updatedCount);
            DataContainsNaN = flags.ContainsNaN;
            DataContainsBoundaryValues = flags.ContainsBoundaryValues;
            return;
        }

        // If containsNan is true already, the whole data is checked again
        if (DataContainsNaN)
            DataContainsNaN = yValues.ContainsNaN(0, yValues.Count);
        else
            DataContainsNaN = yValues.ContainsNaN(updatedElementIndex, updatedCount);

        // If containsBoundaryValues is true already, the whole data is checked again
        if (DataContainsBoundaryValues)
            DataContainsBoundaryValues = yValues.ContainsBoundaryValues(0, yValues.Count);
        else
            DataContainsBoundaryValues = yValues.ContainsBoundaryValues(updatedElementIndex, updatedCount);
    }

    public override void OnRemove(ISciList<double> xValues, ISciList<double> yValues, bool acceptsUnsortedData)
    {
        // Removing points can leave unsorted data sorted, so sortedness is recomputed, with spacing
        // and the y flags.
        QueryRemoveOptimized(xValues, yValues);


        if (acceptsUnsortedData == false)
        {
            if (CachedIsSortedAscending == false)
                throw new InvalidOperationException(StringResources.GetString(37540));
        }
    }

    private void QueryRemoveOptimized(ISciList<double> xValues, ISciList<double> yValues)
    {
        double valueSpacing = 0;

        //Check the value spaces only depending on the xValues List
        var xSpacingTolerance = _lastXValueSpacing * EvenlySpacedTolerance;
        // Any gap may have changed after a removal, so even spacing is recomputed over the whole
        // remaining list.
        DataIsEvenlySpaced = xValues.IsEvenlySpaced(0, xValues.Count, xSpacingTolerance, out valueSpacing);
        _lastXValueSpacing = DataIsEvenlySpaced ? valueSpacing : _lastXValueSpacing;
        RecomputeSortedAscending(xValues);

        // MinXSpacing is replaced rather than min-ed, since the old minimum may have come from a
        // removed gap.
        MinXSpacing = valueSpacing;

        // Both flags set means one full ScanFlags pass is cheaper than two separate scans.
        if (DataContainsNaN && DataContainsBoundaryValues)
        {
            RangeFlags flags = ValueScanner.ScanFlags<double>(yValues.ItemsArray, 0, yValues.Count);
            DataContainsNaN = flags.ContainsNaN;
            DataContainsBoundaryValues = flags.ContainsBoundaryValues;

            return;
        }

        // Removing values can only clear a flag, so only the flags that are set are checked again
        if (DataContainsNaN)
        {
            DataContainsNaN = yValues.ContainsNaN(0, yValues.Count);
            return;
        }

        if (DataContainsBoundaryValues)
            DataContainsBoundaryValues = yValues.ContainsBoundaryValues(0, yValues.Count);
    }

    public override void Clear()
    {
        base.Clear();

        // Restores the same sentinels as the constructor, so the next append starts like a fresh
        // series.
        MinXSpacing = double.MaxValue;
        _lastXValueSpacing = 1.0;
    }
}
