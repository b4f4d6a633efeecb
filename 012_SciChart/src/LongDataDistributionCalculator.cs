using SciChart.Charting.Model.DataSeries;
using SciChart.Core.Extensions;
using SciChart.Data.Model;
using System;

/// <summary>
/// An internal type that is used to calculate multiple properties of X-Y <see cref="IDataSeries"/>
/// </summary>
internal sealed class LongDataDistributionCalculator : BaseDataDistributionCalculator<long, long>
{
    private const double LongTolerance = 0.000125;

    /// <summary>
    /// Selects the full-recalculation path for Y flags on append and insert; when false, a set flag
    /// is never cleared by new data.
    /// </summary>
    private readonly bool _isXAscending;
    private double _xSpacing = 1d;

    public LongDataDistributionCalculator(bool isXAscending)
    {
        SortedAscending = true;
        EvenlySpaced = true;

        // Starts at double.MaxValue so the first measured step always replaces it.
        MinXSpacing = double.MaxValue;
        _isXAscending = isXAscending;
    }

    #region Properties

    public bool SortedAscending
    {
        get => DataIsSortedAscending;
        set => DataIsSortedAscending = value;
    }

    public bool EvenlySpaced
    {
        get => DataIsEvenlySpaced;
        set => DataIsEvenlySpaced = value;
    }

    internal double Spacing => _xSpacing;

    #endregion

    #region IXyDataSeries<TX,TY> implementation

    public override void OnAppend(ISciList<long> xValues, ISciList<long> yValues, int appendedCount, bool acceptsUnsortedData)
    {
        RunPropertiesChecks(xValues, yValues, appendedCount);

        // The check runs after the properties are updated, so the flags already reflect the
        // unsorted data when the exception is thrown.
        if (!acceptsUnsortedData)
        {
            if (!DataIsSortedAscending)
                throw new InvalidOperationException(StringResources.GetString(105832));
        }
    }

    private void RunPropertiesChecks(ISciList<long> xValues, ISciList<long> yValues, int appendedCount)
    {
        // get rid of virtual call and cache for performance
        var Count = xValues.Count;

        // Index of the first appended point
        var i = Count - appendedCount;

        // Sortedness checks over the appended range and its join with the previous data
        if (SortedAscending)
        {
            // A single point is always sorted within itself, so the range scan is skipped.
            var rangeSorted = appendedCount == 1 || xValues.IsSortedAscending(i, appendedCount);
            // Only the seam between the old last point and the first appended point is checked;
            // equal X values still count as sorted.
            var joinSorted = Count <= 1 || i <= 0 || !(xValues[i] < xValues[i - 1]);
            SortedAscending = rangeSorted & joinSorted;
        }

        // Evenly spaced checks

        var initialSpacing = 1.0;
        // Tolerance scales with the current spacing, e.g. a spacing of 1000 gives 1000 * 0.000125
        // = 0.125, so on whole-number X any nonzero difference in step breaks even spacing.
        var tol = _xSpacing * LongTolerance;
        var evenlySpaced = appendedCount == 1 || xValues.IsEvenlySpaced(i, appendedCount, tol, out initialSpacing);

        if (appendedCount > 1)
        {
            MinXSpacing = initialSpacing < MinXSpacing ? initialSpacing : MinXSpacing;
        }

        if (!evenlySpaced)
            EvenlySpaced = false;

        // A single earlier point gives no spacing yet, so an even block sets it.
        if (i == 1 && appendedCount >= 2 && evenlySpaced)
            _xSpacing = initialSpacing;

        // The spacing of the appended range must match the spacing of the existing data
        if (Count > appendedCount && appendedCount >= 2 && Math.Abs(_xSpacing - initialSpacing) > tol)
            EvenlySpaced = false;

        // Compare the spacing between the first appended point and the point before it
        if (i > 0)
        {
            var prevXi = ConvertToDouble(xValues[i - 1]);

            var calculatedDelta = ConvertToDouble(xValues[i]) - prevXi;

            // With two points there is one gap, so nothing can be compared; only a zero gap
            // (duplicate X) breaks even spacing.
            if (Count <= 2)
            {
                // If there are only 2 points, the result is true unless the spacing is zero
                if (calculatedDelta == 0.0)
                    EvenlySpaced = false;
            }
            else if (Math.Abs(calculatedDelta - _xSpacing) > tol)
            {
                EvenlySpaced = false;
            }

            // The spacing follows the latest gap only while the data stays even; once uneven, the
            // last even spacing is kept as the reference.
            _xSpacing = EvenlySpaced ? calculatedDelta : _xSpacing;
            // A zero gap from duplicate X is skipped so MinXSpacing stays a usable step; with a
            // single gap of 0 it keeps double.MaxValue.
            MinXSpacing = calculatedDelta < MinXSpacing && calculatedDelta != 0.0 ? calculatedDelta : MinXSpacing;
        }

        // The series was empty before appending
        if (i == 0)
        {
            // With no earlier data, the spacing measured inside the appended range becomes the
            // reference; a single appended point leaves it at 1.0.
            _xSpacing = EvenlySpaced ? initialSpacing : _xSpacing;
        }

        // We can check if values are NaN/boundary only over newly added data
        UpdateNanAndBoundaryFlags(yValues, i, appendedCount);
    }

    /// <summary>
    /// Calculates distribution properties when data has been inserted into a <see cref="IDataSeries{TX,TY}"/>
    /// </summary>
    /// <param name="xValues">The X-series</param>
    /// <param name="yValues">The Y-series</param>
    /// <param name="indexWhereInserted">In inclusive start index from where the data was inserted</param>
    /// <param name="insertedCount">The number of points inserted. <paramref name="indexWhereInserted"/>+<paramref name="insertedCount"/> constitutes a range of updated Indices</param>
    /// <param name="acceptsUnsortedData"></param>
    public override void OnInsert(ISciList<long> xValues, ISciList<long> yValues, int indexWhereInserted, int insertedCount, bool acceptsUnsortedData)
    {
        // The data has already been inserted into xValues and yValues, so neighbours on both sides
        // are read from the resulting lists.
        RunPropertiesChecks(xValues, yValues, indexWhereInserted, insertedCount);

        if (!acceptsUnsortedData)
        {
            if (!SortedAscending)
                throw new InvalidOperationException(StringResources.GetString(156498));
        }
    }

    /// <summary>
    /// Recalculates distribution properties, post an insert operation
    /// </summary>
    /// <param name="xValues">The XValues of the <see cref="IDataSeries{TX,TY}"/></param>
    /// <param name="yValues">The YValues of the <see cref="IDataSeries{TX,TY}"/></param>
    /// <param name="indexWhereInserted">The Index where insertion has occured, 0-based</param>
    /// <param name="insertedCount">The number of items inserted</param>
    private void RunPropertiesChecks(ISciList<long> xValues, ISciList<long> yValues, int indexWhereInserted, int insertedCount)
    {
        // top index
        var indexTo = indexWhereInserted + insertedCount - 1;

        // The inserted range must be sorted and fit between its neighbours
        if (SortedAscending)
            SortedAscending = (insertedCount == 1 || xValues.IsSortedAscending(indexWhereInserted, insertedCount))
                              && (indexWhereInserted == 0 || xValues[indexWhereInserted] >= xValues[indexWhereInserted - 1])
                              && (indexTo >= xValues.Count - 1 || xValues[indexTo] <= xValues[indexTo + 1]);

        // Evenly spaced checks

        var insertSpacing = 1.0;
        var tol = _xSpacing * LongTolerance;
        var evenlySpaced = insertedCount == 1 || xValues.IsEvenlySpaced(indexWhereInserted, insertedCount, tol, out insertSpacing);

        if (insertedCount > 1)
        {
            MinXSpacing = insertSpacing < MinXSpacing ? insertSpacing : MinXSpacing;
        }

        if (!evenlySpaced)
            EvenlySpaced = false;

        // The spacing of the inserted range must match the spacing of the existing data
        if (xValues.Count > insertedCount && insertedCount >= 2 && Math.Abs(_xSpacing - insertSpacing) > tol)
            EvenlySpaced = false;

        // Compare the first inserted point with the point before it
        if (indexWhereInserted > 0)
        {
            double prevXi = ConvertToDouble(xValues[indexWhereInserted - 1]);

            double calculatedDelta = ConvertToDouble(xValues[indexWhereInserted]) - prevXi;

            if (xValues.Count <= 2)
            {
                // If there are only 2 points, the result is true unless the spacing is zero
                if (calculatedDelta == 0.0)
                    EvenlySpaced = false;
            }
            else if (Math.Abs(calculatedDelta - _xSpacing) > tol)
            {
                EvenlySpaced = false;
            }

            _xSpacing = EvenlySpaced ? calculatedDelta : _xSpacing;
            MinXSpacing = calculatedDelta < MinXSpacing && calculatedDelta != 0.0 ? calculatedDelta : MinXSpacing;
        }

        // Compare the last inserted point with the point after it
        if (indexTo < xValues.Count - 1)
        {
            // This is the last inserted X, the left side of the trailing seam.
            double nextXi = ConvertToDouble(xValues[indexTo]);

            // Calculate Delta
            double calculatedDelta = ConvertToDouble(xValues[indexTo + 1]) - nextXi;

            if (xValues.Count <= 2)
            {
                // If there are only 2 points, the result is true unless the spacing is zero
                if (calculatedDelta == 0.0)
                    EvenlySpaced = false;
            }
            else if (Math.Abs(calculatedDelta - _xSpacing) > tol)
            {
                EvenlySpaced = false;
            }

            _xSpacing = EvenlySpaced ? calculatedDelta : _xSpacing;
            MinXSpacing = calculatedDelta < MinXSpacing && calculatedDelta != 0.0 ? calculatedDelta : MinXSpacing;
        }

        // The inserted range makes up the whole series
        if (indexWhereInserted == 0 && indexTo >= xValues.Count - 1)
        {
            _xSpacing = EvenlySpaced ? insertSpacing : _xSpacing;
        }

        // We can check NaN/boundary for the range of updated only
        UpdateNanAndBoundaryFlags(yValues, indexWhereInserted, insertedCount);
    }

    /// <summary>
    /// Updates the NaN and boundary flags after data has been appended or inserted
    /// </summary>
    /// <param name="yValues">The Y-series</param>
    /// <param name="index">In inclusive start index of the new data</param>
    /// <param name="count">The number of new points</param>
    private void UpdateNanAndBoundaryFlags(ISciList<long> yValues, int index, int count)
    {
        if (_isXAscending)
        {
            SetDataContainsNanAndBoundaryValues(yValues, index, count);
            return;
        }

        // With no flag set, one combined scan over the new range fills both flags.
        if (!DataContainsNaN && !DataContainsBoundaryValues)
        {
            var flags = ValueScanner.ScanFlags<long>(yValues.ItemsArray, index, count);
            DataContainsNaN = flags.ContainsNaN;
            DataContainsBoundaryValues = flags.ContainsBoundaryValues;
            return;
        }

        // No need to recalculate NaN if it was once detected
        if (!DataContainsNaN)
        {
            DataContainsNaN = yValues.ContainsNaN(index, count);
        }

        // No need to recalculate boundary if it was once detected
        if (!DataContainsBoundaryValues)
        {
            DataContainsBoundaryValues = yValues.ContainsBoundaryValues(index, count);
        }
    }

    /// <summary>
    /// Calculates distribution properties when data has been updated in a <see cref="IDataSeries{TX,TY}"/>
    /// </summary>
    /// <param name="yValues">The Y-series</param>
    /// <param name="indexWhereUpdated">In inclusive start index from where the data was updated</param>
    /// <param name="updatedCount">The number of points updated. <paramref name="indexWhereUpdated"/>+<paramref name="updatedCount"/> constitutes a range of updated Indices</param>
    /// <param name="acceptsUnsortedData"></param>
    public override void OnUpdate(ISciList<long> yValues, int indexWhereUpdated, int updatedCount, bool acceptsUnsortedData)
    {
        // It is required to check NaN and boundary values only
        // X.Min etc. properties do not have to be calculated as series was not resized
        SetDataContainsNanAndBoundaryValues(yValues, indexWhereUpdated, updatedCount);
    }

    /// <summary>
    /// Calculates distribution properties when data has been updated in a <see cref="IDataSeries{TX,TY}"/>
    /// </summary>
    /// <param name="yValues">The Y-series</param>
    /// <param name="indexWhereUpdated">In inclusive start index from where the data was updated</param>
    /// <param name="updatedCount">The number of points updated. <paramref name="indexWhereUpdated"/>+<paramref name="updatedCount"/> constitutes a range of updated Indices</param>
    private void SetDataContainsNanAndBoundaryValues(ISciList<long> yValues, int indexWhereUpdated, int updatedCount)
    {
        // Both flags were set, so the updated data may have removed either of them: recalculate all
        if (DataContainsNaN && DataContainsBoundaryValues)
        {
            var flags = ValueScanner.ScanFlags<long>(yValues.ItemsArray, 0, yValues.Count);
            DataContainsNaN = flags.ContainsNaN;
            DataContainsBoundaryValues = flags.ContainsBoundaryValues;
            return;
        }

        // Neither flag was set, so only the updated range has to be checked
        if (!DataContainsNaN && !DataContainsBoundaryValues)
        {
            var flags = ValueScanner.ScanFlags<long>(yValues.ItemsArray, indexWhereUpdated, updatedCount);
            DataContainsNaN = flags.ContainsNaN;
            DataContainsBoundaryValues = flags.ContainsBoundaryValues;
            return;
        }

        // A set flag is recalculated over all data, an unset one over the updated range only
        DataContainsNaN = DataContainsNaN
            ? yValues.ContainsNaN(0, yValues.Count)
            : yValues.ContainsNaN(indexWhereUpdated, updatedCount);

        DataContainsBoundaryValues = DataContainsBoundaryValues
            ? yValues.ContainsBoundaryValues(0, yValues.Count)
            : yValues.ContainsBoundaryValues(indexWhereUpdated, updatedCount);
    }

    /// <summary>
    /// Calculates distribution properties when data has been removed from a <see cref="IDataSeries{TX,TY}"/>
    /// </summary>
    /// <param name="xValues">The X-series</param>
    /// <param name="yValues">The Y-series</param>
    /// <param name="acceptsUnsortedData"></param>
    public override void OnRemove(ISciList<long> xValues, ISciList<long> yValues, bool acceptsUnsortedData)
    {
        RecalculateProperties(xValues, yValues);

        if (!acceptsUnsortedData)
        {
            if (!SortedAscending)
                throw new InvalidOperationException(StringResources.GetString(155972));
        }
    }

    /// <summary>
    /// Recalculates distribution properties, post an <see cref="OnRemove"/> operation
    /// </summary>
    /// <param name="xValues"></param>
    /// <param name="yValues"></param>
    private void RecalculateProperties(ISciList<long> xValues, ISciList<long> yValues)
    {
        // Evenly spaced checks

        var tol = _xSpacing * LongTolerance;
        var xSpacing = 1.0;

        // Check xValues are still evenly spaced
        DataIsEvenlySpaced = xValues.IsEvenlySpaced(0, xValues.Count, tol, out xSpacing);
        _xSpacing = DataIsEvenlySpaced ? xSpacing : _xSpacing;
        RecomputeSortedAscending(xValues);

        // MinXSpacing takes the spacing returned by the full scan, not a running minimum.
        MinXSpacing = xSpacing;

        if (DataContainsNaN && DataContainsBoundaryValues)
        {
            var flags = ValueScanner.ScanFlags<long>(yValues.ItemsArray, 0, yValues.Count);
            DataContainsNaN = flags.ContainsNaN;
            DataContainsBoundaryValues = flags.ContainsBoundaryValues;
            return;
        }

        // Removing data can only clear a flag that was set
        if (DataContainsNaN)
        {
            DataContainsNaN = yValues.ContainsNaN(0, yValues.Count);
            // Returning here leaves the boundary flag unchanged even when it is set.
            return;
        }

        if (DataContainsBoundaryValues)
        {
            DataContainsBoundaryValues = yValues.ContainsBoundaryValues(0, yValues.Count);
        }
    }

    /// <summary>
    /// Resets all the distribution calculation properties on a <see cref="IDataSeries{TX,TY}"/>
    /// </summary>
    public override void Clear()
    {
        base.Clear();

        // Restores the constructor defaults: spacing 1 and no measured minimum step.
        _xSpacing = 1.0;
        MinXSpacing = double.MaxValue;
    }

    /// <summary>
    /// Every long converts to double implicitly; values above 2^53 lose precision.
    /// </summary>
    private static double ConvertToDouble(long val)
    {
        return val;
    }

    #endregion
}
