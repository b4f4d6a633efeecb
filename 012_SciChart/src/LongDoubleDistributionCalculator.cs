using System;
using System.Collections.Generic;
using SciChart.Charting.Model.DataSeries;
using SciChart.Data.Model;

internal sealed class LongDoubleDistributionCalculator : BaseDataDistributionCalculator<long, double>
{
    private const double _xToleranceFraction = 0.000125;
    private readonly bool _containsYBoundaryValues;
    private double _xSpacing = 1.0;

    public LongDoubleDistributionCalculator(bool containsYBoundaryValues)
    {
        IsDataSortedAscending = true;
        IsDataEvenlySpaced = true;
        // MaxValue marks that no spacing has been seen yet; any real gap replaces it.
        MinXSpacing = double.MaxValue;
        _containsYBoundaryValues = containsYBoundaryValues;
    }

    public bool IsDataSortedAscending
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

    public bool IsDataEvenlySpaced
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

    internal double XSpacing
    {
        get
        {
            return _xSpacing;
        }
    }

    public override void OnAppend(ISciList<long> xValues, ISciList<double> yValues, int appendedCount, bool acceptsUnsortedData)
    {
        ProcessAppend(xValues, yValues, appendedCount);

        if (!acceptsUnsortedData && !DataIsSortedAscending)
        {
            throw new InvalidOperationException(StringResources.GetString(100976));
        }
    }

    private void ProcessAppend(ISciList<long> xValues, ISciList<double> yValues, int appendedCount)
    {
        IList<long> _x = xValues;
        int _countOfElements = _x.Count;
        int _firstIndex = _countOfElements - appendedCount;

        // Sorted state is sticky: once false it is never re-evaluated here, only on a remove or
        // reset through Clear.
        if (IsDataSortedAscending)
        {
            // A single appended point is trivially sorted within itself; only its step from the
            // previous last point can break ordering.
            bool _sortedWithinAppended = appendedCount == 1 || xValues.IsSortedAscending(_firstIndex, appendedCount);
            // Equal neighbouring X values still count as sorted; only a strictly smaller X after
            // the old last point clears the flag.
            bool _noBackwardsStep = _countOfElements <= 1 || _firstIndex <= 0 || !(_x[_firstIndex] < _x[_firstIndex - 1]);
            IsDataSortedAscending = _sortedWithinAppended & _noBackwardsStep;
        }

        double _minSeparation = 1.0;
        // Tolerance scales with the current spacing, e.g. spacing 8 gives 8 * 0.000125 = 0.001
        // allowed deviation.
        double _tolerance = _xSpacing * _xToleranceFraction;
        bool _evenlySpaced = appendedCount == 1 || xValues.IsEvenlySpaced(_firstIndex, appendedCount, _tolerance, out _minSeparation);
        if (appendedCount > 1)
        {
            MinXSpacing = _minSeparation < MinXSpacing ? _minSeparation : MinXSpacing;
        }
        if (!_evenlySpaced)
        {
            IsDataEvenlySpaced = false;
        }
        // A single earlier point gives no spacing yet, so an even block sets it.
        if (_firstIndex == 1 && appendedCount >= 2 && _evenlySpaced)
        {
            _xSpacing = _minSeparation;
        }

        // A multi-point block appended to existing data must share the spacing already recorded,
        // else the series is no longer even.
        if (_countOfElements > appendedCount && appendedCount >= 2 && Math.Abs(_xSpacing - _minSeparation) > _tolerance)
        {
            IsDataEvenlySpaced = false;
        }

        if (_firstIndex > 0)
        {
            double _prevX = ToDouble(_x[_firstIndex - 1]);
            double _xDiff = ToDouble(_x[_firstIndex]) - _prevX;
            ApplyNeighbourGap(_xDiff, _x.Count, _tolerance);
        }

        if (_firstIndex == 0)
        {
            // Only when the whole series came from this append does its internal spacing become
            // the reference spacing.
            _xSpacing = IsDataEvenlySpaced ? _minSeparation : _xSpacing;
        }

        UpdateYFlagsForNewValues(yValues, _firstIndex, appendedCount);
    }

    public override void OnInsert(ISciList<long> xValues, ISciList<double> yValues, int indexWhereInserted, int insertedCount, bool acceptsUnsortedData)
    {
        ProcessInsert(xValues, yValues, indexWhereInserted, insertedCount);

        if (!acceptsUnsortedData && !IsDataSortedAscending)
        {
            throw new InvalidOperationException(StringResources.GetString(100442));
        }
    }

    private void ProcessInsert(ISciList<long> xValues, ISciList<double> yValues, int indexWhereInserted, int insertedCount)
    {
        IList<long> _x = xValues;
        int _endIndex = indexWhereInserted + insertedCount - 1;

        if (IsDataSortedAscending)
        {
            bool _sortedInInsertedRange = insertedCount == 1 || xValues.IsSortedAscending(indexWhereInserted, insertedCount);
            bool _correctSorting = false;
            // The first inserted point must not be smaller than its left neighbour, and the last
            // must not exceed its right neighbour.
            if (_sortedInInsertedRange && (indexWhereInserted == 0 || _x[indexWhereInserted] >= _x[indexWhereInserted - 1]))
            {
                _correctSorting = _endIndex < _x.Count - 1 ? _x[_endIndex] <= _x[_endIndex + 1] : true;
            }
            IsDataSortedAscending = _correctSorting;
        }

        double _minSep = 1.0;
        double _tolerance = _xSpacing * _xToleranceFraction;
        bool _evenlySpacedInDataRange = insertedCount == 1 || xValues.IsEvenlySpaced(indexWhereInserted, insertedCount, _tolerance, out _minSep);
        if (insertedCount > 1)
        {
            MinXSpacing = _minSep < MinXSpacing ? _minSep : MinXSpacing;
        }
        if (!_evenlySpacedInDataRange)
        {
            IsDataEvenlySpaced = false;
        }
        if (_x.Count > insertedCount && insertedCount >= 2 && Math.Abs(_xSpacing - _minSep) > _tolerance)
        {
            IsDataEvenlySpaced = false;
        }

        if (indexWhereInserted > 0)
        {
            double _prevX = ToDouble(_x[indexWhereInserted - 1]);
            double _xDiff = ToDouble(_x[indexWhereInserted]) - _prevX;
            ApplyNeighbourGap(_xDiff, _x.Count, _tolerance);
        }

        // An insert in the middle creates a second seam, so the gap to the following point is
        // checked as well.
        if (_endIndex < _x.Count - 1)
        {
            double _lastX = ToDouble(_x[_endIndex]);
            double _xDiff = ToDouble(_x[_endIndex + 1]) - _lastX;
            ApplyNeighbourGap(_xDiff, _x.Count, _tolerance);
        }

        // Reference spacing is replaced only when the insert covered the whole series.
        if (indexWhereInserted == 0 && _endIndex >= _x.Count - 1)
        {
            _xSpacing = IsDataEvenlySpaced ? _minSep : _xSpacing;
        }

        UpdateYFlagsForNewValues(yValues, indexWhereInserted, insertedCount);
    }

    private void ApplyNeighbourGap(double xDiff, int count, double tolerance)
    {
        // With two or fewer points there is no earlier spacing to compare against, so only a zero
        // gap (duplicate X) breaks evenness.
        if (count <= 2)
        {
            if (xDiff == 0)
            {
                IsDataEvenlySpaced = false;
            }
        }
        else if (Math.Abs(xDiff - _xSpacing) > tolerance)
        {
            IsDataEvenlySpaced = false;
        }

        // The reference spacing follows the latest neighbour gap while the data stays even, so
        // later appends compare against it.
        _xSpacing = IsDataEvenlySpaced ? xDiff : _xSpacing;
        // Zero gaps from duplicate X are excluded so MinXSpacing stays a usable positive step.
        MinXSpacing = xDiff < MinXSpacing && xDiff != 0 ? xDiff : MinXSpacing;
    }

    private void UpdateYFlagsForNewValues(ISciList<double> yValues, int startIndex, int count)
    {
        if (_containsYBoundaryValues)
        {
            UpdateYFlags(yValues, startIndex, count);
            return;
        }

        // While neither flag is set, one combined scan of just the new range sets both.
        if (!DataContainsNaN && !DataContainsBoundaryValues)
        {
            RangeFlags _range = ValueScanner.ScanFlags<double>(yValues.ItemsArray, startIndex, count);
            DataContainsNaN = _range.ContainsNaN;
            DataContainsBoundaryValues = _range.ContainsBoundaryValues;
            return;
        }

        // A flag already true stays true after adding values, so only the unset flag needs a scan
        // of the new range.
        if (!DataContainsNaN)
        {
            DataContainsNaN = yValues.ContainsNaN(startIndex, count);
        }
        if (!DataContainsBoundaryValues)
        {
            DataContainsBoundaryValues = yValues.ContainsBoundaryValues(startIndex, count);
        }
    }

    public override void OnUpdate(ISciList<double> yValues, int indexWhereUpdated, int updatedCount, bool acceptsUnsortedData)
    {
        UpdateYFlags(yValues, indexWhereUpdated, updatedCount);
    }

    private void UpdateYFlags(ISciList<double> yValues, int indexWhereUpdated, int updatedCount)
    {
        IList<double> _y = yValues;

        // With both flags set, an update may have removed the only NaN or infinity, so the whole
        // series is rescanned.
        if (DataContainsNaN && DataContainsBoundaryValues)
        {
            RangeFlags _range = ValueScanner.ScanFlags<double>(yValues.ItemsArray, 0, _y.Count);
            DataContainsNaN = _range.ContainsNaN;
            DataContainsBoundaryValues = _range.ContainsBoundaryValues;
            return;
        }

        if (!DataContainsNaN && !DataContainsBoundaryValues)
        {
            RangeFlags range = ValueScanner.ScanFlags<double>(yValues.ItemsArray, indexWhereUpdated, updatedCount);
            DataContainsNaN = range.ContainsNaN;
            DataContainsBoundaryValues = range.ContainsBoundaryValues;
            return;
        }

        // A set flag can only be cleared by checking all values; an unset flag only needs the
        // updated range.
        if (DataContainsNaN)
        {
            DataContainsNaN = yValues.ContainsNaN(0, _y.Count);
        }
        else
        {
            DataContainsNaN = yValues.ContainsNaN(indexWhereUpdated, updatedCount);
        }

        if (DataContainsBoundaryValues)
        {
            DataContainsBoundaryValues = yValues.ContainsBoundaryValues(0, _y.Count);
        }
        else
        {
            DataContainsBoundaryValues = yValues.ContainsBoundaryValues(indexWhereUpdated, updatedCount);
        }
    }

    public override void OnRemove(ISciList<long> xValues, ISciList<double> yValues, bool acceptsUnsortedData)
    {
        ProcessRemove(xValues, yValues);

        if (!acceptsUnsortedData && !IsDataSortedAscending)
        {
            throw new InvalidOperationException(StringResources.GetString(101964));
        }
    }

    private void ProcessRemove(ISciList<long> xValues, ISciList<double> yValues)
    {
        IList<long> _x = xValues;
        IList<double> _y = yValues;
        double _minSep;
        double _tolerance = _xSpacing * _xToleranceFraction;

        // Removal can leave any gap at the seam, so spacing and MinXSpacing are recomputed over
        // all X, discarding earlier values.
        DataIsEvenlySpaced = xValues.IsEvenlySpaced(0, _x.Count, _tolerance, out _minSep);
        _xSpacing = DataIsEvenlySpaced ? _minSep : _xSpacing;
        RecomputeSortedAscending(xValues);
        MinXSpacing = _minSep;

        // Y flags are only ever cleared here, never set, since removing values cannot introduce
        // NaN or infinity.
        if (DataContainsNaN && DataContainsBoundaryValues)
        {
            RangeFlags _range = ValueScanner.ScanFlags<double>(yValues.ItemsArray, 0, _y.Count);
            DataContainsNaN = _range.ContainsNaN;
            DataContainsBoundaryValues = _range.ContainsBoundaryValues;
            return;
        }

        // The return skips the boundary check because that flag is false on this path.
        if (DataContainsNaN)
        {
            DataContainsNaN = yValues.ContainsNaN(0, _y.Count);
            return;
        }

        if (DataContainsBoundaryValues)
        {
            DataContainsBoundaryValues = yValues.ContainsBoundaryValues(0, _y.Count);
        }
    }

    public override void Clear()
    {
        base.Clear();
        // Restores the constructor defaults so the next append starts from an empty-series state.
        _xSpacing = 1.0;
        MinXSpacing = double.MaxValue;
    }

    private static double ToDouble(long x)
    {
        return x;
    }
}
