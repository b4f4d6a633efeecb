using System;
using SciChart.Charting.Model.DataSeries;
using SciChart.Data.Model;

/// <summary>
/// Data distribution calculator for DateTime X-Values and short Y-Values. Tracks whether the X-Values are sorted
/// ascending and evenly spaced, and whether the Y-Values contain NaN or boundary values.
/// </summary>
internal sealed class DateTimeShortDistributionCalculator : BaseDataDistributionCalculator<DateTime, short>
{
    private const double DataSpacingToleranceFactor = 0.000125;
    private bool _isTimeSeries;
    /// <summary>
    /// Initial spacing of one tick; the tolerance is derived from it until a real gap is measured.
    /// </summary>
    private double _xSpacing = 1;        

    /// <summary>
    /// Constructor - assumes data is sorted and evenly spaced on construction
    /// </summary>
    /// <param name="isTimeSeries">When true, the NaN and boundary value flags are re-evaluated as on an update</param>
    public DateTimeShortDistributionCalculator(bool isTimeSeries)
    {
        SortedAscending = true;
        EvenlySpaced = true;            
        // Starts at double.MaxValue so the first measured gap always becomes the minimum.
        MinXSpacing = double.MaxValue;

        _isTimeSeries = isTimeSeries;
    }
    
    /// <summary>
    /// Indicates whether data supplied is sorted in ascending order of X
    /// </summary>
    public bool SortedAscending
    {
        get { return DataIsSortedAscending; }
        set { DataIsSortedAscending = value; }
    }

    /// <summary>
    /// Indicates whether data supplied is evenly spaced in X
    /// </summary>
    public bool EvenlySpaced
    {
        get { return DataIsEvenlySpaced; }
        set { DataIsEvenlySpaced = value; }
    }

    internal double Spacing
    {
        get { return _xSpacing; }
    }

    /// <summary>
    /// Notify the distribution calculator of a series Append. Recalculate metadata flags - DataIsSortedAscending,
    /// DataIsEvenlySpaced, MinXSpacing
    /// </summary>
    /// <param name="xValues">IList X-values source (entire range)</param>
    /// <param name="yValues">IList Y-values source (entire range)</param>
    /// <param name="appendedCount">Number of values appended</param>
    /// <param name="acceptsUnsortedData">If true, data does not need to be pre-sorted ascending</param>
    public override void OnAppend(ISciList<DateTime> xValues, ISciList<short> yValues, int appendedCount, bool acceptsUnsortedData)
    {
        CalcMetaDataAppend(xValues, yValues, appendedCount);

        // Data must be pre-sorted, throw if it is not
        if (!acceptsUnsortedData && !DataIsSortedAscending)
        {
            // Raised after the flags are updated, so DataIsSortedAscending already reflects the
            // unsorted data when the exception is seen.
            throw new InvalidOperationException(StringResources.GetString(255200));
        }
    }

    private void CalcMetaDataAppend(ISciList<DateTime> xValues, ISciList<short> yValues,
        int appendedCount)
    {
        int count = xValues.Count;
        // Equals zero when the whole series was appended in one call, which skips the boundary
        // checks below.
        int start = count - appendedCount; // Could be 0

        if (DataIsSortedAscending)
        {
            // calculate the IsSortedAscending for the appended items 
            bool isSortedAscending = (appendedCount == 1 || xValues.IsSortedAscending(start, appendedCount)) &
                (count <= 1 || start <= 0 || xValues[start] >= xValues[start - 1]);
            DataIsSortedAscending = isSortedAscending;
        }

        // Stays 1.0 when a single item is appended, because IsEvenlySpaced is then not called.
        var constSpacing = 1.0;             
        // Tolerance is relative to the current spacing: with a spacing of 10,000,000 ticks (one
        // second) it is 1,250 ticks, so gaps within that of the spacing count as equal.
        var tolerance = _xSpacing * DataSpacingToleranceFactor;
        bool isEvenlySpaced = appendedCount == 1 || xValues.IsEvenlySpaced(start, appendedCount, tolerance, out constSpacing);

        if (appendedCount > 1)
        {
            MinXSpacing = constSpacing < MinXSpacing ? constSpacing : MinXSpacing;
        }

        if (!isEvenlySpaced) // first evenly spaced check on the appended items
        {
            DataIsEvenlySpaced = false;
        }

        // A single earlier point gives no spacing yet, so an even block sets it.
        if (start == 1 && appendedCount >= 2 && isEvenlySpaced)
        {
            _xSpacing = constSpacing;
        }

        // second evenly spaced check, against the spacing of the existing items
        if (count > appendedCount && appendedCount >= 2 && Math.Abs(_xSpacing - constSpacing) > tolerance)
        {
            DataIsEvenlySpaced = false;
        }

        if (start > 0)
        {
            double xValue = ConvertToDouble(xValues[start - 1]);
            double spacing = ConvertToDouble(xValues[start]) - xValue;
            
            // evenly spaced check on the gap between the existing and the appended items
            if (xValues.Count > 2 && ((spacing > _xSpacing && (spacing - _xSpacing) > tolerance)
                || (spacing < _xSpacing && (_xSpacing - spacing) > tolerance)))
            {
                DataIsEvenlySpaced = false;
            }
            else if (xValues.Count <= 2 && spacing == 0)
            {
                DataIsEvenlySpaced = false;
            }

            // The spacing is replaced by the boundary gap only while the series is still evenly
            // spaced; once the flag is false the last good spacing is kept.
            _xSpacing = DataIsEvenlySpaced ? spacing : _xSpacing;
            
            // A zero gap from duplicate X-values is ignored, so MinXSpacing never becomes zero
            // through this path.
            MinXSpacing = spacing < MinXSpacing && spacing != 0 ? spacing : MinXSpacing;
        }
        
        // When the whole series was appended at once, the appended run's spacing becomes the
        // series spacing.
        if (start == 0)
        {
            _xSpacing = DataIsEvenlySpaced ? constSpacing : _xSpacing;
        }

        SetDataDistributionProperties(yValues, start, appendedCount);
    }

    private void SetDataDistributionProperties(ISciList<short> yValues, int start, int appendedCount)
    {
        // Time series re-evaluate the flags as on an update, so a set flag is re-checked over the
        // whole range.
        if (_isTimeSeries)
        {
            UpdateDataDistributionProperties(yValues, start, appendedCount);
            return;
        }

        // While neither flag is set a single scan finds both at once; otherwise only the flag
        // still unset is checked, since appending cannot clear a set flag.
        if (!DataContainsNaN && !DataContainsBoundaryValues)
        {                
            RangeFlags flags = ValueScanner.ScanFlags<short>(yValues.ItemsArray, start, appendedCount);
            DataContainsNaN = flags.ContainsNaN;
            DataContainsBoundaryValues = flags.ContainsBoundaryValues;
            return;
        }

        if (!DataContainsNaN)
        {
            DataContainsNaN = yValues.ContainsNaN(start, appendedCount);
        }

        if (!DataContainsBoundaryValues)
        {
            DataContainsBoundaryValues = yValues.ContainsBoundaryValues(start, appendedCount);
        }
    }

    /// <summary>
    /// Notify the distribution calculator of a series Update. Recalculate metadata flags -
    /// DataContainsNans, DataContainsBoundaryValues
    /// </summary>
    /// <param name="yValues">IList Y-values source (entire range)</param>
    /// <param name="indexWhereUpdated">Index where update occurred</param>
    /// <param name="updatedCount">Number of values updated</param>
    /// <param name="acceptsUnsortedData">If true, data does not need to be pre-sorted ascending</param>
    public override void OnUpdate(ISciList<short> yValues, int indexWhereUpdated, int updatedCount, bool acceptsUnsortedData)
    {            
        UpdateDataDistributionProperties(yValues, indexWhereUpdated, updatedCount);
    }

    private void UpdateDataDistributionProperties(ISciList<short> yValues, int start, int count)
    {
        RangeFlags flags;

        // When both flags are set, one full scan decides whether the update cleared either of
        // them.
        if (DataContainsNaN && DataContainsBoundaryValues)
        {
            flags = ValueScanner.ScanFlags<short>(yValues.ItemsArray, 0, yValues.Count);
            DataContainsNaN = flags.ContainsNaN;
            DataContainsBoundaryValues = flags.ContainsBoundaryValues;
            return;
        }

        if (!DataContainsNaN && !DataContainsBoundaryValues)
        {
            flags = ValueScanner.ScanFlags<short>(yValues.ItemsArray, start, count);
            DataContainsNaN = flags.ContainsNaN;
            DataContainsBoundaryValues = flags.ContainsBoundaryValues;
            return;
        }

        // A flag that is set is re-checked on the entire range, a flag that is not set only on the changed range
        DataContainsNaN = DataContainsNaN
            ? yValues.ContainsNaN(0, yValues.Count)
            : yValues.ContainsNaN(start, count);

        DataContainsBoundaryValues = DataContainsBoundaryValues
            ? yValues.ContainsBoundaryValues(0, yValues.Count)
            : yValues.ContainsBoundaryValues(start, count);
    }

    /// <summary>
    /// Notify the distribution calculator of a series Insert. Recalculate metadata flags -
    /// DataIsSortedAscending, DataIsEvenlySpaced, DataContainsNaN, DataContainsBoundaryValues
    /// </summary>
    /// <param name="xValues">IList X-values source (entire range)</param>
    /// <param name="yValues">IList Y-values source (entire range)</param>
    /// <param name="indexWhereInserted">Index where insert occurred</param>
    /// <param name="insertedCount">Number of values inserted</param>
    /// <param name="acceptsUnsortedData">If true, data does not need to be pre-sorted ascending</param>
    public override void OnInsert(ISciList<DateTime> xValues, ISciList<short> yValues, int indexWhereInserted, int insertedCount,
        bool acceptsUnsortedData)
    {            
        CalcMetaDataInsert(xValues, yValues, indexWhereInserted, insertedCount);

        // Data must be pre-sorted, throw if it is not
        if (!acceptsUnsortedData && !DataIsSortedAscending)
        {
            throw new InvalidOperationException(StringResources.GetString(256714));
        }
    }

    private void CalcMetaDataInsert(ISciList<DateTime> xValues, ISciList<short> yValues,
        int indexWhereInserted, int insertedCount)
    {
        // Index of the last inserted item; equal to or beyond the last index means nothing follows
        // the inserted block.
        int end = indexWhereInserted + insertedCount - 1;

        if (DataIsSortedAscending)
        {
            // calculate the IsSortedAscending for the inserted items 
            bool isSortedAscending = insertedCount == 1 || xValues.IsSortedAscending(indexWhereInserted, insertedCount);
            // The inserted block must follow its left neighbour and precede its right neighbour;
            // at either end of the list that side is not checked.
            isSortedAscending &= (indexWhereInserted == 0 || xValues[indexWhereInserted] >= xValues[indexWhereInserted - 1]) &&
                                 (end >= xValues.Count - 1 || xValues[end] <= xValues[end + 1]);
            DataIsSortedAscending = isSortedAscending;
        }

        /* now calculate the global stats, uniform spacing*/
        var constSpacing = 1.0;
        var tolerance = _xSpacing * DataSpacingToleranceFactor;
        bool isEvenlySpaced = insertedCount == 1 || xValues.IsEvenlySpaced(indexWhereInserted, insertedCount, tolerance, out constSpacing);
        if (insertedCount > 1)
        {
            MinXSpacing = constSpacing < MinXSpacing ? constSpacing : MinXSpacing;
        }
        if (!isEvenlySpaced)
        {
            DataIsEvenlySpaced = false;
        }

        if (xValues.Count > insertedCount && insertedCount >= 2 && Math.Abs(_xSpacing - constSpacing) > tolerance)
        {
            DataIsEvenlySpaced = false;
        }

        if (indexWhereInserted > 0)
        {
            /* these are additional checks that the preceding elements and following elements still
            match the sequence of this added data */
            double xValue = ConvertToDouble(xValues[indexWhereInserted - 1]); // index cannot go negative, since insert pos can't be -1. Minimum 0.

            double xSpan = ConvertToDouble(xValues[indexWhereInserted]) - xValue;

            if (xValues.Count > 2 && ((xSpan > _xSpacing && (xSpan - _xSpacing) > tolerance) 
                || (xSpan < _xSpacing && (_xSpacing - xSpan) > tolerance)))
            {
                DataIsEvenlySpaced = false;
            }
            else if (xValues.Count <= 2 && xSpan == 0)
            {
                DataIsEvenlySpaced = false;
            }
            _xSpacing = DataIsEvenlySpaced ? xSpan : _xSpacing;

            MinXSpacing = xSpan < MinXSpacing && xSpan != 0 ? xSpan : MinXSpacing;
        }

        // Checks the gap between the last inserted item and the item that now follows it, the same
        // way as the leading gap.
        if (end < xValues.Count - 1)
        {
            double xValue = ConvertToDouble(xValues[end]);

            double xSpan = ConvertToDouble(xValues[end + 1]) - xValue;

            if (xValues.Count > 2 && ((xSpan > _xSpacing && (xSpan - _xSpacing) > tolerance)
                || (xSpan < _xSpacing && (_xSpacing - xSpan) > tolerance)))
            {
                // with > 2 items, they are not evenly spaced with respect to the order
                DataIsEvenlySpaced = false;
            }
            else if (xValues.Count <= 2 && xSpan == 0)
            {                        
                DataIsEvenlySpaced = false;
            }
            _xSpacing = DataIsEvenlySpaced ? xSpan : _xSpacing;
            MinXSpacing = xSpan < MinXSpacing && xSpan != 0 ? xSpan : MinXSpacing;
        }

        // When the inserted items span the entire data, their own spacing is the spacing of the series
        if (indexWhereInserted == 0 && end >= xValues.Count - 1)
        {
            _xSpacing = DataIsEvenlySpaced ? constSpacing : _xSpacing;
        }

        SetDataDistributionProperties(yValues, indexWhereInserted, insertedCount);
    }

    /// <summary>
    /// Notify the distribution calculator of a series Removed At. Recalculate metadata flags -
    /// DataIsEvenlySpaced, DataContainsNaN, DataContainsBoundaryValues
    /// </summary>
    /// <param name="xValues">IList X-values source (entire range)</param>
    /// <param name="yValues">IList Y-values source (entire range)</param>
    /// <param name="acceptsUnsortedData">If true, data does not need to be pre-sorted ascending</param>
    public override void OnRemove(ISciList<DateTime> xValues, ISciList<short> yValues, bool acceptsUnsortedData)
    {
        CalcMetaDataRemove(xValues, yValues);

        // Data must be pre-sorted, throw if it is not
        if (!acceptsUnsortedData && !DataIsSortedAscending)
        {
            throw new InvalidOperationException(StringResources.GetString(256188));
        }
    }

    private void CalcMetaDataRemove(ISciList<DateTime> xValues, ISciList<short> yValues)
    {
        // Receives the constant spacing found over the whole remaining series, which then becomes
        // MinXSpacing.
        var spacing = 0.0;
        var tolerance = _xSpacing * DataSpacingToleranceFactor;
        // Removal gives no index, so even spacing is recomputed over the entire remaining X range.
        DataIsEvenlySpaced = xValues.IsEvenlySpaced(0, xValues.Count, tolerance, out spacing);
        _xSpacing = DataIsEvenlySpaced ? spacing : _xSpacing;
        RecomputeSortedAscending(xValues);
        MinXSpacing = spacing;

        if (DataContainsNaN && DataContainsBoundaryValues)
        {
            RangeFlags flags = ValueScanner.ScanFlags<short>(yValues.ItemsArray, 0, yValues.Count);
            DataContainsNaN = flags.ContainsNaN;
            DataContainsBoundaryValues = flags.ContainsBoundaryValues;
            return;
        }

        /* removing values can only clear a flag, so only a flag that is set is re-checked */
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
    /// Clears the data distribution metadata properties to their initial values
    /// </summary>
    public override void Clear()
    {
        base.Clear();
        // Restores the constructor values so the next append measures spacing afresh.
        _xSpacing = 1;
        MinXSpacing = double.MaxValue;
    }

    private static double ConvertToDouble(DateTime value)
    {
        // Spacing is measured in ticks, where one tick is 100 nanoseconds.
        return value.Ticks;
    }
}
