using SciChart.Charting.Model.DataSeries;
using SciChart.Data.Model;

/// <summary>
/// Tracks X layout and Y content flags incrementally, so each append, insert or update touches only
/// the changed range where it can; removals rescan spacing over all X values.
/// </summary>
internal sealed class DoubleUShortDistributionCalculator : BaseDataDistributionCalculator<double, ushort>
{
    /// <summary>
    /// Relative tolerance: multiplied by the current spacing, so a spacing of 2.0 allows drift of
    /// up to 0.00025 before the data counts as unevenly spaced.
    /// </summary>
    private const double _epsilon = 125.0e-6;
    private bool _allowUnsortedData;
    /// <summary>
    /// Last known even spacing; starts at 1.0 so the first tolerance is nonzero before any spacing
    /// is measured.
    /// </summary>
    private double _xSpacing = 1.0;

    public DoubleUShortDistributionCalculator(bool allowUnsortedData)
    {
        SortedAscending = true;
        EvenlySpaced = true;
        // MaxValue acts as "no spacing seen yet" so the first real spacing always replaces it.
        MinXSpacing = double.MaxValue;
        _allowUnsortedData = allowUnsortedData;
    }

    public bool SortedAscending
    {
        get { return DataIsSortedAscending; }
        set { DataIsSortedAscending = value; }
    }

    public bool EvenlySpaced
    {
        get { return DataIsEvenlySpaced; }
        set { DataIsEvenlySpaced = value; }
    }

    internal double XSpacing
    {
        get
        {
            return _xSpacing;
        }
    }

    public override void OnAppend(ISciList<double> xValues, ISciList<ushort> yValues, int appendedCount, bool acceptsUnsortedData)
    {
        ProcessAppends(xValues, yValues, appendedCount);

        // The flags are updated before the check, so the tracker already reflects the unsorted
        // data when the exception is thrown.
        if (acceptsUnsortedData == false && DataIsSortedAscending == false)
        {
            throw new System.InvalidOperationException(StringResources.GetString(95994));
        }
    }

    private void ProcessAppends(ISciList<double> xValues, ISciList<ushort> yValues, int appendedCount)
    {
        int count = xValues.Count;
        // The appended values are the last appendedCount items; the list already contains them
        // when this runs.
        int startIndex = count - appendedCount;

        // Once unsorted, the flag stays false here; only a remove or Clear can reset it.
        if (SortedAscending)
        {
            bool appendedSorted = appendedCount == 1 || xValues.IsSortedAscending(startIndex, appendedCount);
            // Checks the seam between the old tail and the first appended value, which the range
            // check above does not cover.
            bool joinSorted = count <= 1 || startIndex <= 0 || xValues[startIndex] >= xValues[startIndex - 1];
            SortedAscending = appendedSorted & joinSorted;
        }

        // Defaults to 1.0 when a single value is appended, since no spacing can be measured within
        // one item.
        double xDif = 1.0;
        double epsilon = _xSpacing * _epsilon;

        var isConsistent = appendedCount == 1
            || xValues.IsEvenlySpaced(startIndex, appendedCount, epsilon, out xDif);

        if (appendedCount > 1)
        {
            MinXSpacing = xDif < MinXSpacing ? xDif : MinXSpacing;
        }

        if (isConsistent == false)
        {
            EvenlySpaced = false;
        }

        // The appended block can be evenly spaced on its own yet use a different step than the
        // existing data.
        if (count > appendedCount + 1
            && appendedCount >= 2
            && System.Math.Abs(_xSpacing - xDif) > epsilon)
        {
            EvenlySpaced = false;
        }

        if (startIndex > 0)
        {
            var xPrevious = ToDouble(xValues[startIndex - 1]);

            var diffCur = ToDouble(xValues[startIndex]) - xPrevious;
            // With only one earlier point there is no earlier spacing to compare against, so only a
            // zero gap or a gap differing from the appended block's step breaks even spacing.
            if (startIndex <= 1)
            {
                if (diffCur == 0.0 || (appendedCount >= 2 && System.Math.Abs(diffCur - xDif) > epsilon))
                {
                    EvenlySpaced = false;
                }
            }
            else
            {
                if (System.Math.Abs(diffCur - _xSpacing) > epsilon)
                {
                    EvenlySpaced = false;
                }
            }
            // Keeps the last measured spacing while evenly spaced, so later tolerances scale with
            // the data's actual step.
            _xSpacing = EvenlySpaced
                      ? diffCur
                      : _xSpacing;

            // Zero gaps (duplicate X) are skipped so MinXSpacing never becomes zero.
            MinXSpacing = (diffCur < MinXSpacing && diffCur != 0) ? diffCur : MinXSpacing;
        }

        // A first batch has no predecessor, so its spacing comes from the block itself.
        if (startIndex == 0)
        {
            _xSpacing = EvenlySpaced
                      ? xDif
                      : _xSpacing;
        }

        ProcessInsertedValues(yValues, startIndex, appendedCount);
    }

    public override void OnInsert(ISciList<double> xValues, ISciList<ushort> yValues, int indexWhereInserted, int insertedCount, bool acceptsUnsortedData)
    {
        ProcessInserts(xValues, yValues, indexWhereInserted, insertedCount);

        if (acceptsUnsortedData == false && SortedAscending == false)
        {
            throw new System.InvalidOperationException(StringResources.GetString(95468));
        }
    }

    private void ProcessInserts(ISciList<double> xValues, ISciList<ushort> yValues, int indexWhereInserted, int insertedCount)
    {
        int lastIndex = indexWhereInserted + insertedCount - 1;

        if (SortedAscending)
        {
            // Sorted only if the block is sorted and both seams hold: previous value not larger
            // than the first inserted, and last inserted not larger than the following value.
            SortedAscending = (insertedCount == 1 || xValues.IsSortedAscending(indexWhereInserted, insertedCount))
                    && (indexWhereInserted == 0 || xValues[indexWhereInserted] >= xValues[indexWhereInserted - 1])
                    && (lastIndex >= xValues.Count - 1 || xValues[lastIndex] <= xValues[lastIndex + 1]);
        }

        double xDif = 1.0;
        double epsilon = _xSpacing * _epsilon;

        var isConsistent = insertedCount == 1
            || xValues.IsEvenlySpaced(indexWhereInserted, insertedCount, epsilon, out xDif);

        if (insertedCount > 1)
        {
            MinXSpacing = xDif < MinXSpacing ? xDif : MinXSpacing;
        }

        if (isConsistent == false)
        {
            EvenlySpaced = false;
        }

        if (xValues.Count > insertedCount
            && insertedCount >= 2
            && System.Math.Abs(_xSpacing - xDif) > epsilon)
        {
            EvenlySpaced = false;
        }

        if (indexWhereInserted > 0)
        {
            var xPrevious = ToDouble(xValues[indexWhereInserted - 1]);

            var diffCur = ToDouble(xValues[indexWhereInserted]) - xPrevious;
            if (xValues.Count <= 2)
            {
                if (diffCur == 0.0)
                {
                    EvenlySpaced = false;
                }
            }
            else
            {
                if (EvenlySpaced && System.Math.Abs(diffCur - _xSpacing) > epsilon)
                {
                    EvenlySpaced = false;
                }
            }
            _xSpacing = EvenlySpaced
                      ? diffCur
                      : _xSpacing;

            MinXSpacing = (diffCur < MinXSpacing && diffCur != 0) ? diffCur : MinXSpacing;
        }

        // Inserting in the middle also changes the gap to the following item, so that seam is
        // checked too.
        if (lastIndex < xValues.Count - 1)
        {
            var xCurrent = ToDouble(xValues[lastIndex]);

            var diffAfter = ToDouble(xValues[lastIndex + 1]) - xCurrent;
            if (xValues.Count <= 2)
            {
                if (diffAfter == 0.0)
                {
                    EvenlySpaced = false;
                }
            }
            else
            {
                if (EvenlySpaced)
                {
                    if (System.Math.Abs(diffAfter - _xSpacing) > epsilon)
                    {
                        EvenlySpaced = false;
                    }
                }
            }
            _xSpacing = EvenlySpaced
                      ? diffAfter
                      : _xSpacing;

            MinXSpacing = (diffAfter < MinXSpacing && diffAfter != 0) ? diffAfter : MinXSpacing;
        }

        // The inserted block makes up the whole series, so its internal spacing becomes the
        // reference.
        if (indexWhereInserted == 0 && lastIndex >= xValues.Count - 1)
        {
            _xSpacing = EvenlySpaced
                      ? xDif
                      : _xSpacing;
        }

        ProcessInsertedValues(yValues, indexWhereInserted, insertedCount);
    }

    private void ProcessInsertedValues(ISciList<ushort> yValues, int indexWhereInserted, int insertedCount)
    {
        bool allowUnsorted = _allowUnsortedData;
        if (allowUnsorted)
        {
            ProcessUpdatedValues(yValues, indexWhereInserted, insertedCount);
        }
        else
        {
            // When neither flag is set yet, a single scan of the new range sets both; otherwise
            // each flag still false is checked separately, since a flag already true cannot be
            // cleared by adding values.
            var containsNan = DataContainsNaN;
            if (containsNan == false)
            {
                var boundaryFlag = DataContainsBoundaryValues;
                if (boundaryFlag == false)
                {
                    RangeFlags valuesBounds = ValueScanner
                        .ScanFlags<ushort>
                        (yValues.ItemsArray, indexWhereInserted, insertedCount);
                    DataContainsNaN = valuesBounds.ContainsNaN;
                    DataContainsBoundaryValues = valuesBounds.ContainsBoundaryValues;
                    return;
                }
            }
            if (DataContainsNaN == false)
            {
                DataContainsNaN = yValues.ContainsNaN(indexWhereInserted, insertedCount);
            }

            if (DataContainsBoundaryValues == false)
            {
                DataContainsBoundaryValues = yValues.ContainsBoundaryValues(indexWhereInserted, insertedCount);
            }
        }
    }

    public override void OnUpdate(ISciList<ushort> yValues, int indexWhereUpdated, int updatedCount, bool acceptsUnsortedData)
    {
        ProcessUpdatedValues(yValues, indexWhereUpdated, updatedCount);
    }

    private void ProcessUpdatedValues(ISciList<ushort> yValues, int indexWhereUpdated, int updatedCount)
    {
        // An update may overwrite the only NaN or boundary value, so a flag already true needs a
        // full rescan to clear; a flag still false only needs the changed range.
        if (DataContainsNaN && DataContainsBoundaryValues)
        {
            RangeFlags valuesBounds = ValueScanner.ScanFlags<ushort>(yValues.ItemsArray, 0, yValues.Count);
            DataContainsNaN = valuesBounds.ContainsNaN;
            DataContainsBoundaryValues = valuesBounds.ContainsBoundaryValues;
            return;
        }

        if (DataContainsNaN == false && DataContainsBoundaryValues == false)
        {
            RangeFlags updatedBounds = ValueScanner.ScanFlags<ushort>(yValues.ItemsArray, indexWhereUpdated, updatedCount);
            DataContainsNaN = updatedBounds.ContainsNaN;
            DataContainsBoundaryValues = updatedBounds.ContainsBoundaryValues;
            return;
        }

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

    public override void OnRemove(ISciList<double> xValues, ISciList<ushort> yValues, bool acceptsUnsortedData)
    {
        ProcessRemoves(xValues, yValues);

        if (acceptsUnsortedData == false && SortedAscending == false)
        {
            throw new System.InvalidOperationException(StringResources.GetString(96982));
        }
    }

    private void ProcessRemoves(ISciList<double> xValues, ISciList<ushort> yValues)
    {
        double spacing;
        double epsilon = _xSpacing * _epsilon;

        // Removal can split or close gaps anywhere, so spacing is recomputed over the whole
        // series; the out value is stored as MinXSpacing.
        DataIsEvenlySpaced = xValues.IsEvenlySpaced(0, xValues.Count, epsilon, out spacing);
        _xSpacing = DataIsEvenlySpaced ? spacing : _xSpacing;
        RecomputeSortedAscending(xValues);
        MinXSpacing = spacing;

        // Removal can only clear flags, so only flags already true need rechecking across all
        // remaining values.
        if (DataContainsNaN && DataContainsBoundaryValues)
        {
            RangeFlags valuesBounds = ValueScanner
                .ScanFlags<ushort>
                (yValues.ItemsArray, 0, yValues.Count);
            DataContainsNaN = valuesBounds.ContainsNaN;
            DataContainsBoundaryValues = valuesBounds.ContainsBoundaryValues;
            return;
        }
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

        MinXSpacing = double.MaxValue;
        // Restores the initial state so the next append starts fresh.
        _xSpacing = 1.0;
    }

    private static double ToDouble(double val)
    {
        return val;
    }
}
