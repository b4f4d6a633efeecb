using System;

using SciChart.Charting.Model.DataSeries;
using SciChart.Data.Model;

/// <summary>
/// A calculator that calculates the distribution of data with DateTime x-values
/// </summary>
internal sealed class DateTimeDoubleDistributionCalculator : BaseDataDistributionCalculator<DateTime, double>
{
    private const double _doubleEpsilon = .000125;
    private bool _allowNonUniformSpacing;
    private double _xspacing = 1.0;

    //Constructor
    public DateTimeDoubleDistributionCalculator(bool allowNonUniformSpacing)
    {
        SortedAscending = true;
        EvenlySpaced = true;
        MinXSpacing = double.MaxValue;
        _allowNonUniformSpacing = allowNonUniformSpacing;
    }

    public bool SortedAscending
    {
        get
        {
            return base.DataIsSortedAscending;
        }
        set
        {
            base.DataIsSortedAscending = value;
        }
    }

    public bool EvenlySpaced
    {
        get
        {
            return base.DataIsEvenlySpaced;
        }
        set
        {
            base.DataIsEvenlySpaced = value;
        }
    }

    internal double Spacing
    {
        get
        {
            return this._xspacing;
        }
    }

    public override void OnAppend(ISciList<DateTime> xValues, ISciList<double> yValues, int appendedCount, bool acceptsUnsortedData)
    {
        Analyze(xValues, yValues, appendedCount);
        if (!acceptsUnsortedData && !DataIsSortedAscending)
            throw new InvalidOperationException(StringResources.GetString(196980));
    }

    /// <summary>
    /// Analyzes the appended data for sorted acending, evenly spaced etc... 
    /// </summary>
    /// <param name="xValues">All x-values of the data</param>
    /// <param name="yValues">All y-values of the data</param>
    /// <param name="appendedCount">Number of appended items</param>
    private void Analyze(ISciList<DateTime> xValues, ISciList<double> yValues, int appendedCount)
    {
        int count = xValues.Count;
        int startIndex = count - appendedCount;

        // Check sorted status before calculating the rest
        if (SortedAscending)
        {
            // A batch keeps the series sorted only if it is sorted itself and its first x is not
            // earlier than the last existing x. Once false, this flag is never set back to true by
            // append or insert.
            SortedAscending =
            (
                appendedCount == 1
                || xValues.IsSortedAscending(startIndex, appendedCount)
            ) &&
            (
                count <= 1 || startIndex <= 0 || xValues[startIndex] >= xValues[startIndex - 1]
            );
        }

        double spacing = 1d;
        // Tolerance is relative to the current spacing, so with a spacing of 10,000 ticks, gaps
        // within 1.25 ticks of it still count as even.
        double tolerance = (_xspacing * _doubleEpsilon);
        bool evenlySpaced =
            appendedCount == 1
            || xValues.IsEvenlySpaced(startIndex, appendedCount, tolerance, out spacing);

        if (appendedCount > 1)
        {
            MinXSpacing = (spacing < MinXSpacing) ? spacing : MinXSpacing;
        }

        if (!evenlySpaced)
        {
            EvenlySpaced = false;
        }

        // A single earlier point gives no spacing yet, so an even block sets it.
        if (startIndex == 1 && appendedCount >= 2 && evenlySpaced)
        {
            _xspacing = spacing;
        }

        // A multi-point batch added to existing data must match the spacing already recorded, or
        // the series stops being evenly spaced.
        if (count > appendedCount && appendedCount >= 2 && Math.Abs(_xspacing - spacing) > tolerance)
        {
            EvenlySpaced = false;
        }

        // Check x spacing with previous point    
        if (startIndex > 0)
        {
            // The gap across the join between old and new data is measured in ticks, because
            // Convert returns DateTime.Ticks.
            double lastX = Convert(xValues[startIndex - 1]);
            double newDifference = Convert(xValues[startIndex]) - lastX;

            // With only two points, no earlier spacing exists to compare against, so only a zero
            // gap (duplicate time) breaks even spacing.
            if (xValues.Count > 2)
            {
                if (Math.Abs(newDifference - _xspacing) > tolerance)
                {
                    EvenlySpaced = false;
                }
            }
            else if (newDifference == 0)
            {
                EvenlySpaced = false;
            }

            // The join gap becomes the new reference spacing only while the data is still even. A
            // zero gap is never taken as MinXSpacing.
            _xspacing = EvenlySpaced ? newDifference : _xspacing;
            MinXSpacing = (newDifference < MinXSpacing && newDifference != 0) ? newDifference : MinXSpacing;
        }

        if (startIndex == 0)
        {
            // For the first batch, the spacing found inside the batch becomes the reference. A
            // single point leaves it at 1.
            _xspacing = EvenlySpaced ? spacing : _xspacing;
        }

        Analyze(yValues, startIndex, appendedCount);
    }

    public override void OnInsert(ISciList<DateTime> xValues, ISciList<double> yValues, int indexWhereInserted, int insertedCount, bool acceptsUnsortedData)
    {
        Analyze(xValues, yValues, indexWhereInserted, insertedCount);

        if (!acceptsUnsortedData && !SortedAscending)
            throw new InvalidOperationException(StringResources.GetString(198494));
    }

    /// <summary>
    /// Analyzes the inserted data for sorted acending, evenly spaced etc... 
    /// </summary>
    /// <param name="xValues">All x-values of the data</param>
    /// <param name="yValues">All y-values of the data</param>
    /// <param name="index">Index where the items were inserted</param>
    /// <param name="insertedCount">Number of inserted items</param>
    private void Analyze(ISciList<DateTime> xValues, ISciList<double> yValues, int index, int insertedCount)
    {
        int lastIndex = index + insertedCount - 1;

        // Check sorted status before calculating the rest
        if (SortedAscending)
        {
            // An insert keeps the order only if the block is sorted and fits between its left and
            // right neighbours.
            SortedAscending =
            (
                insertedCount == 1
                || xValues.IsSortedAscending(index, insertedCount)
            ) &&
            (
                index == 0 || xValues[index] >= xValues[index - 1]
            ) &&
            (
                lastIndex >= xValues.Count - 1 || xValues[lastIndex] <= xValues[lastIndex + 1]
            );
        }

        double spacing = 1d;
        double tolerance = (_xspacing * _doubleEpsilon);
        bool evenlySpaced =
            insertedCount == 1
            || xValues.IsEvenlySpaced(index, insertedCount, tolerance, out spacing);

        if (insertedCount > 1)
        {
            MinXSpacing = (spacing < MinXSpacing) ? spacing : MinXSpacing;
        }

        if (!evenlySpaced)
        {
            EvenlySpaced = false;
        }

        if (xValues.Count > insertedCount && insertedCount >= 2 && Math.Abs(_xspacing - spacing) > tolerance)
        {
            EvenlySpaced = false;
        }

        // Check x spacing with previous point    
        if (index > 0)
        {
            double lastX = Convert(xValues[index - 1]);
            double newDifference = Convert(xValues[index]) - lastX;

            if (xValues.Count > 2)
            {
                if (Math.Abs(newDifference - _xspacing) > tolerance)
                {
                    EvenlySpaced = false;
                }
            }
            else if (newDifference == 0)
            {
                EvenlySpaced = false;
            }

            _xspacing = EvenlySpaced ? newDifference : _xspacing;
            MinXSpacing = (newDifference < MinXSpacing && newDifference != 0) ? newDifference : MinXSpacing;
        }

        // Check x spacing with next point
        if (lastIndex < xValues.Count - 1)
        {
            // Inserting in the middle creates a second join, so the gap to the following point is
            // checked like the one to the preceding point.
            double thisX = Convert(xValues[lastIndex]);
            double newDifference = Convert(xValues[lastIndex + 1]) - thisX;

            if (xValues.Count > 2)
            {
                if (Math.Abs(newDifference - _xspacing) > tolerance)
                {
                    EvenlySpaced = false;
                }
            }
            else if (newDifference == 0)
            {
                EvenlySpaced = false;
            }

            _xspacing = EvenlySpaced ? newDifference : _xspacing;
            MinXSpacing = (newDifference < MinXSpacing && newDifference != 0) ? newDifference : MinXSpacing;
        }

        // The batch's own spacing becomes the reference only when the insert has no neighbours,
        // that is, when it forms the whole series.
        if (index == 0 &&
            (lastIndex >= xValues.Count - 1))
        {
            _xspacing = EvenlySpaced ? spacing : _xspacing;
        }

        Analyze(yValues, index, insertedCount);
    }

    private void Analyze(ISciList<double> yValues, int index, int range)
    {
        // With non-uniform spacing allowed, the y flags are recomputed through Reanalyze instead
        // of only being raised.
        if (_allowNonUniformSpacing)
        {
            Reanalyze(yValues, index, range);
            return;
        }
        // While neither flag is set, one scan of the new range finds both. Once a flag is set, it
        // stays set here and only the other one is looked for.
        if (!DataContainsNaN && !DataContainsBoundaryValues)
        {
            RangeFlags rangeFlags = ValueScanner.ScanFlags<double>(yValues.ItemsArray, index, range);
            DataContainsNaN = rangeFlags.ContainsNaN;
            DataContainsBoundaryValues = rangeFlags.ContainsBoundaryValues;
            return;
        }
        if (!DataContainsNaN)
        {
            DataContainsNaN = yValues.ContainsNaN(index, range);
        }
        if (!DataContainsBoundaryValues)
        {
            DataContainsBoundaryValues = yValues.ContainsBoundaryValues(index, range);
        }
    }

    public override void OnUpdate(ISciList<double> yValues, int indexWhereUpdated, int updatedCount, bool acceptsUnsortedData)
    {
        Reanalyze(yValues, indexWhereUpdated, updatedCount);
    }

    private void Reanalyze(ISciList<double> yValues, int index, int range)
    {
        // An update can remove NaNs or boundary values, so a flag that is already set needs a scan
        // of the whole series to be cleared. A flag that is not set only needs the changed range
        // scanned.
        if (DataContainsNaN && DataContainsBoundaryValues)
        {
            RangeFlags rangeFlags = ValueScanner.ScanFlags<double>(yValues.ItemsArray, 0, yValues.Count);
            DataContainsNaN = rangeFlags.ContainsNaN;
            DataContainsBoundaryValues = rangeFlags.ContainsBoundaryValues;
            return;
        }
        if (!DataContainsNaN && !DataContainsBoundaryValues)
        {
            RangeFlags rangeFlags = ValueScanner.ScanFlags<double>(yValues.ItemsArray, index, range);
            DataContainsNaN = rangeFlags.ContainsNaN;
            DataContainsBoundaryValues = rangeFlags.ContainsBoundaryValues;
            return;
        }
        DataContainsNaN = DataContainsNaN
            ? yValues.ContainsNaN(0, yValues.Count)
            : yValues.ContainsNaN(index, range);
        DataContainsBoundaryValues = DataContainsBoundaryValues
            ? yValues.ContainsBoundaryValues(0, yValues.Count)
            : yValues.ContainsBoundaryValues(index, range);
    }

    /// <summary>
    /// Removal may delete the points that caused a flag, so spacing and y flags are recomputed over
    /// all remaining data.
    /// </summary>
    public override void OnRemove(ISciList<DateTime> xValues, ISciList<double> yValues, bool acceptsUnsortedData)
    {
        Analyze(xValues, yValues);

        if (!acceptsUnsortedData && !SortedAscending)
            throw new InvalidOperationException(StringResources.GetString(197952));
    }

    private void Analyze(ISciList<DateTime> xValues, ISciList<double> yValues)
    {
        double spacing;
        double tolerance = _xspacing * _doubleEpsilon;
        // Every remaining x-value is rescanned, and MinXSpacing takes the spacing this scan
        // reports.
        DataIsEvenlySpaced = xValues.IsEvenlySpaced(0, xValues.Count, tolerance, out spacing);
        _xspacing = DataIsEvenlySpaced ? spacing : _xspacing;
        RecomputeSortedAscending(xValues);
        MinXSpacing = spacing;

        if (DataContainsNaN && DataContainsBoundaryValues)
        {
            RangeFlags rangeFlags = ValueScanner.ScanFlags<double>(yValues.ItemsArray, 0, yValues.Count);
            DataContainsNaN = rangeFlags.ContainsNaN;
            DataContainsBoundaryValues = rangeFlags.ContainsBoundaryValues;
            return;
        }
        // Only flags that are already set are rescanned, because removing points cannot add a NaN
        // or a boundary value.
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

        // This resets to the constructor's starting state, so the next batch sets the minimum and
        // the spacing again.
        MinXSpacing = double.MaxValue;
        _xspacing = 1;
    }

    private static double Convert(DateTime value)
    {
        return value.Ticks;
    }
}
