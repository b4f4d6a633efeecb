using System;
using System.Linq;
using SciChart.Charting.Model.DataSeries;
using SciChart.Data.Model;

internal sealed class TimeSpanUIntDistributionCalculator : BaseDataDistributionCalculator<TimeSpan, uint>
{
    // max diff for double comparision
    private const double DoubleAbsDiffMax = 1.25e-4;
    private bool _ignoreANRP;

    private double _xSpacing = 1.0;

    /// <summary>
    /// Creates a new instance of <see cref="TimeSpanUIntDistributionCalculator"/>
    /// </summary>
    public TimeSpanUIntDistributionCalculator(bool ignoreANRP)
    {
        // in general we don't have such data so we assume that IsSortedAscending is true
        // and IsEvenlySpaced is true
        IsDataSortedAscending = true;
        IsDataEvenlySpaced = true;
        // MaxValue acts as "no gap seen yet", so any real gap replaces it through the min
        // comparisons.
        MinXSpacing = Double.MaxValue;
        _ignoreANRP = ignoreANRP;
    }

    /// <summary>
    /// Returns true if the values in the DataSeries are sorted ascending
    /// </summary>
    public bool IsDataSortedAscending
    {
        get{ return DataIsSortedAscending;}
        set{ DataIsSortedAscending = value;}
    }

    /// <summary>
    /// Returns true if the values in the DataSeries are evenly spaced
    /// </summary>
    public bool IsDataEvenlySpaced
    {
        get{ return DataIsEvenlySpaced;}
        set{ DataIsEvenlySpaced = value;}
    }

    /// <summary>
    /// Gets the minimum delta value between the X values
    /// </summary>
    internal double CurrentSpacing
    {
        get { return _xSpacing; }
    }

    /// <summary>
    /// Performs calculations in the case when items are appended to this DataSeries
    /// </summary>
    public override void OnAppend(ISciList<TimeSpan> xValues, ISciList<uint> yValues, int appendedCount, bool acceptsUnsortedData)
    {
        // Flags are updated before the check, so when the exception is thrown the calculator
        // already records the series as unsorted.
        DoOnAppend(xValues, yValues, appendedCount);

        if (!acceptsUnsortedData && (!IsDataSortedAscending))
        {
            throw new InvalidOperationException(StringResources.GetString(251600));
        }
    }

    void DoOnAppend(ISciList<TimeSpan> newXValues, ISciList<uint> newYValues, int appendedCount)
    {
        int lastIndex = newXValues.Count;
        int startIndex = lastIndex - appendedCount;

        if (IsDataSortedAscending)
        {
            // determine if sorted ascending
            bool isSorted = appendedCount == 1 || newXValues.IsSortedAscending(startIndex, appendedCount);
            // Checks the seam between old and new points; a single-point series or an append into
            // an empty list has no earlier X to compare.
            bool cmp = lastIndex <= 1 || startIndex <= 0 || newXValues[startIndex] >= newXValues[startIndex - 1];
            IsDataSortedAscending &= isSorted && cmp;
        }

        double minSpacingLocal = 1.0;
        // The tolerance scales with the current gap: a 10,000-tick gap allows 1.25 ticks of drift.
        // Before any gap is known _xSpacing is 1.0, so the tolerance is 1.25e-4 ticks, which means
        // exact equality for whole-tick values.
        double epsilon = _xSpacing * DoubleAbsDiffMax;
        bool isEvenlySpaced = appendedCount == 1 || newXValues.IsEvenlySpaced(startIndex, appendedCount, epsilon, out minSpacingLocal);

        if (appendedCount > 1)
        {
            MinXSpacing = minSpacingLocal < MinXSpacing ? minSpacingLocal : MinXSpacing;
        }

        // are all values added to be even-spaced?
        if (!isEvenlySpaced)
        {
            IsDataEvenlySpaced = false;
        }

        // A single earlier point gives no spacing yet, so an even block sets it.
        if (startIndex == 1 && appendedCount >= 2 && isEvenlySpaced)
        {
            _xSpacing = minSpacingLocal;
        }

        // A multi-point batch can be evenly spaced within itself yet use a different step from the
        // existing data; this catches that case.
        if (lastIndex > appendedCount && appendedCount >= 2 && Math.Abs(_xSpacing - minSpacingLocal) > epsilon)
        {
            IsDataEvenlySpaced = false;
        }

        // Calculate difference between new x and the previous x in spacing
        if (startIndex > 0)
        {
            double xRef = ToDouble(newXValues[startIndex - 1]);
            double spacing = ToDouble(newXValues[startIndex]) - xRef;

            if (IsDataEvenlySpaced)
            {
                // With only two points there is no earlier gap to compare against, so only a zero
                // gap (a duplicate X) breaks even spacing.
                if (lastIndex > 2)
                {
                    if (Math.Abs(spacing - _xSpacing) > epsilon)
                    {
                        IsDataEvenlySpaced = false;
                    }
                }
                else if (spacing == 0d)
                {
                    IsDataEvenlySpaced = false;
                }
            }

            // Once spacing is uneven, _xSpacing keeps the last even gap instead of following the
            // new one, so it stops updating until Clear resets it.
            _xSpacing = IsDataEvenlySpaced ? spacing : _xSpacing;
            // Zero gaps from duplicate X values are skipped so MinXSpacing never becomes zero.
            MinXSpacing = spacing < MinXSpacing && spacing != 0d ? spacing : MinXSpacing;
        }

        if (startIndex == 0)
        {
            // When the batch forms the whole series, the gap measured inside the batch becomes the
            // reference step; with one point it stays 1.0.
            _xSpacing = IsDataEvenlySpaced ? minSpacingLocal : _xSpacing;
        }

        AnalyzeData(newYValues, startIndex, appendedCount);
    }

    /// <summary>
    /// Performs calculations in the case when items are inserted into this DataSeries
    /// </summary>
    public override void OnInsert(ISciList<TimeSpan> xValues, ISciList<uint> yValues, int indexWhereInserted, int insertedCount, bool acceptsUnsortedData)
    {
        DoOnInsert(xValues, yValues, indexWhereInserted, insertedCount);

        if (!acceptsUnsortedData && (!IsDataSortedAscending))
        {
            throw new InvalidOperationException(StringResources.GetString(251066));
        }
    }

    void DoOnInsert(ISciList<TimeSpan> newXValues, ISciList<uint> newYValues, int indexWhereInserted, int insertedCount)
    {
        int startIndex = indexWhereInserted;
        int endIndex = indexWhereInserted + insertedCount -1;
        
        if (IsDataSortedAscending)
        {
           // determine if sorted ascending
            bool isSorted = insertedCount == 1 || newXValues.IsSortedAscending(startIndex, insertedCount);
            bool cmp = startIndex == 0 || newXValues[startIndex] >= newXValues[startIndex - 1];
            // Inserted points must also not exceed the first X after the inserted block, or
            // sorting breaks at the trailing seam.
            cmp &= endIndex >= newXValues.Count-1 || newXValues[endIndex] <= newXValues[endIndex+1];
            IsDataSortedAscending &= isSorted && cmp;
        }
        
        double minSpacingLocal = 1.0;
        double epsilon = _xSpacing * DoubleAbsDiffMax;
        bool isEvenlySpaced = insertedCount == 1 || newXValues.IsEvenlySpaced(startIndex, insertedCount, epsilon, out minSpacingLocal);

        if (insertedCount > 1)
        {
            MinXSpacing = minSpacingLocal < MinXSpacing ? minSpacingLocal : MinXSpacing;
        }
        
        // are all values added to be even-spaced?
        if (!isEvenlySpaced)
        {
            IsDataEvenlySpaced = false;
        }

        if (newXValues.Count > insertedCount && insertedCount >= 2 && Math.Abs(_xSpacing - minSpacingLocal) > epsilon)
        {
            IsDataEvenlySpaced = false;
        }
        
        // Calculate difference between new x and the previous x in spacing
        if (startIndex > 0)
        {
            double xRef = ToDouble(newXValues[startIndex - 1]);
            double spacing = ToDouble(newXValues[startIndex]) - xRef;

            if (IsDataEvenlySpaced)
            {
                if (newXValues.Count > 2)
                {
                    if (Math.Abs(spacing - _xSpacing) > epsilon)
                    {
                        IsDataEvenlySpaced = false;
                    }
                }
                else if (spacing == 0d)
                {
                    IsDataEvenlySpaced = false;
                }
            }

            _xSpacing = IsDataEvenlySpaced ? spacing : _xSpacing;
            MinXSpacing = spacing < MinXSpacing && spacing != 0d ? spacing : MinXSpacing;
        }
        
        // An insert in the middle has a second seam, so the gap to the following point is checked
        // the same way as the gap to the preceding one.
        if (endIndex < newXValues.Count-1)
        {
            double xRef = ToDouble(newXValues[endIndex]);
            double spacing = ToDouble(newXValues[endIndex+1]) - xRef;

            if (IsDataEvenlySpaced)
            {
                if (newXValues.Count > 2)
                {
                    if (Math.Abs(spacing - _xSpacing) > epsilon)
                    {
                        IsDataEvenlySpaced = false;
                    }
                }
                else if (spacing == 0d)
                {
                    IsDataEvenlySpaced = false;
                }
            }

            _xSpacing = IsDataEvenlySpaced ? spacing : _xSpacing;
            MinXSpacing = spacing < MinXSpacing && spacing != 0d ? spacing : MinXSpacing;
        }
        
        // Only when the inserted block covers the whole series does its internal gap replace the
        // reference step.
        if ((startIndex == 0) && (endIndex >= newXValues.Count-1))
        {
            _xSpacing = IsDataEvenlySpaced ? minSpacingLocal : _xSpacing;
        }


        AnalyzeData(newYValues, startIndex, insertedCount);
    }

    void AnalyzeData(ISciList<uint> newYValues, int indexWhereUpdated, int updatedCount)
    {
        // In this mode flags that are already set are rechecked over the whole series, so they can
        // turn back to false.
        if (_ignoreANRP)
        {
            AnalyzeUpdatedData(newYValues, indexWhereUpdated, updatedCount);
            return;
        }

        // While both flags are false, one combined scan of the new range sets both; once either is
        // true, only the flag still false needs a scan, because an append or insert cannot remove
        // an existing value.
        if (!DataContainsNaN && !DataContainsBoundaryValues)
        {
            var summary = ValueScanner.ScanFlags(newYValues.ItemsArray, indexWhereUpdated, updatedCount);
            DataContainsNaN = summary.ContainsNaN;
            DataContainsBoundaryValues = summary.ContainsBoundaryValues;
            return;
        }

        if (!DataContainsNaN)
        {
            DataContainsNaN = newYValues.ContainsNaN(indexWhereUpdated, updatedCount);
        }

        if (!DataContainsBoundaryValues)
        {
            DataContainsBoundaryValues = newYValues.ContainsBoundaryValues(indexWhereUpdated, updatedCount);
        }
    }

    void AnalyzeUpdatedData(ISciList<uint> newYValues, int indexWhereUpdated, int updatedCount)
    {
        // Both flags set: one full scan is cheaper than two separate full passes, and values that
        // were overwritten may have cleared either flag.
        if (DataContainsNaN && DataContainsBoundaryValues)
        {
            var fullSummary = ValueScanner.ScanFlags(newYValues.ItemsArray, 0, newYValues.Count);
            DataContainsNaN = fullSummary.ContainsNaN;
            DataContainsBoundaryValues = fullSummary.ContainsBoundaryValues;
            return;
        }

        if (!DataContainsNaN && !DataContainsBoundaryValues)
        {
            var summary = ValueScanner.ScanFlags(newYValues.ItemsArray, indexWhereUpdated, updatedCount);
            DataContainsNaN = summary.ContainsNaN;
            DataContainsBoundaryValues = summary.ContainsBoundaryValues;
            return;
        }

        // A flag that was true is rechecked over the whole series because the updated range may
        // have replaced the only such value; a false flag needs only the updated range.
        DataContainsNaN = DataContainsNaN
            ? newYValues.ContainsNaN(0, newYValues.Count)
            : newYValues.ContainsNaN(indexWhereUpdated, updatedCount);

        DataContainsBoundaryValues = DataContainsBoundaryValues
            ? newYValues.ContainsBoundaryValues(0, newYValues.Count)
            : newYValues.ContainsBoundaryValues(indexWhereUpdated, updatedCount);
    }
    
    /// <summary>
    /// Performs calculations in the case when items are updated in this DataSeries
    /// </summary>
    public override void OnUpdate(ISciList<uint> yValues, int indexWhereUpdated, int updatedCount, bool acceptsUnsortedData)
    {
        AnalyzeUpdatedData(yValues, indexWhereUpdated, updatedCount);
    }
    
    /// <summary>
    /// Performs calculations in the case when items are removed from this DataSeries
    /// </summary>
    public override void OnRemove(ISciList<TimeSpan> xValues, ISciList<uint> yValues, bool acceptsUnsortedData)
    {
        DoOnRemove(xValues, yValues);

        if (!acceptsUnsortedData && (!IsDataSortedAscending))
        {
            throw new InvalidOperationException(StringResources.GetString(252588));
        }
    }

    void DoOnRemove(ISciList<TimeSpan> newXValues, ISciList<uint> newYValues)
    {
        double minSpacingLocal;
        double epsilon = _xSpacing * DoubleAbsDiffMax;
        // Removal can leave gaps of any size, so spacing and MinXSpacing are recomputed over the
        // full series rather than patched, and so is sort order.
        IsDataEvenlySpaced = newXValues.IsEvenlySpaced(0, newXValues.Count, epsilon, out minSpacingLocal);
        _xSpacing = IsDataEvenlySpaced ? minSpacingLocal : _xSpacing;
        RecomputeSortedAscending(newXValues);
        MinXSpacing = minSpacingLocal;

        if (DataContainsNaN && DataContainsBoundaryValues)
        {
            var summary = ValueScanner.ScanFlags(newYValues.ItemsArray, 0, newYValues.Count);
            DataContainsNaN = summary.ContainsNaN;
            DataContainsBoundaryValues = summary.ContainsBoundaryValues;
            return;
        }

        // Only one flag is set, so only that one is rescanned; removal cannot make a false flag
        // true.
        if (DataContainsNaN)
        {
            DataContainsNaN = newYValues.ContainsNaN(0, newYValues.Count);
            return;
        }

        if (DataContainsBoundaryValues)
        {
            DataContainsBoundaryValues = newYValues.ContainsBoundaryValues(0, newYValues.Count);
        }
    }

    /// <summary>
    /// Clears this object to a default state
    /// </summary>
    public override void Clear()
    {
        base.Clear();
        // Clear resets _xSpacing and MinXSpacing to the same starting values as a new instance, so
        // the next append behaves as on an empty series.
        _xSpacing = 1.0;
        MinXSpacing = Double.MaxValue;
    }

    /// <summary>
    /// Returns time value as double, required to get correct delta
    /// </summary>
    private static double ToDouble(TimeSpan value)
    {
        // Ticks give an exact integer count, so the differences between X values stay exact in the
        // double arithmetic above.
        return value.Ticks;
    }
}
