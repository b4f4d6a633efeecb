using System;
using System.Linq;
using System.Text;
using SciChart.Charting.Model.DataSeries;
using SciChart.Data.Model;

internal sealed class UShortULongDistributionCalculator : BaseDataDistributionCalculator<ushort, ulong>
{
    /// <summary>
    /// Relative tolerance, scaled by the current spacing: a spacing of 4 allows a deviation of 4 *
    /// 125E-6 = 0.0005.
    /// </summary>
    private const double SpacingTolerance = 125E-6;

    private readonly bool _checkNaNForYValues;
    private double _xSpacing = 1.0;

    public UShortULongDistributionCalculator(bool checkNaNForYValues)
        : base()
    {
        // Flags start optimistic and only turn false as data arrives. MinXSpacing starts at
        // double.MaxValue so the first real spacing always replaces it.
        XIsSortedAscending = true;
        XIsEvenlySpaced = true;
        MinXSpacing = double.MaxValue;

        _checkNaNForYValues = checkNaNForYValues;
    }

    public bool XIsSortedAscending
    {
        get { return DataIsSortedAscending; }
        set { DataIsSortedAscending = value; }
    }

    public bool XIsEvenlySpaced
    {
        get { return DataIsEvenlySpaced; }
        set { DataIsEvenlySpaced = value; }
    }

    internal double CurrentSpacing
    {
        get { return _xSpacing; }
    }

    // APPEND(x, y)
    public override void OnAppend(ISciList<ushort> xValues, ISciList<ulong> yValues, int appendedCount,
        bool acceptsUnsortedData)
    {
        var count = xValues.Count;
        // Index of the first appended point. It is 0 when the append is the whole list.
        var appIndex = count - appendedCount;

        if (DataIsSortedAscending)
        {

            // Sortedness is only rechecked while it still holds. The appended block must be sorted
            // within itself and must not start below the point before it.
            DataIsSortedAscending = (appendedCount == 1 || xValues.IsSortedAscending(appIndex, appendedCount))
                && (xValues.Count <= 1 || appIndex <= 0 || !(xValues[appIndex] < xValues[appIndex - 1]));
        }


        // Check even spacing
        var xSpacing = 1.0;
        var tolerance = _xSpacing * SpacingTolerance;
        // A single point has no internal spacing, so xSpacing stays 1.0 and spacing is taken as
        // regular.
        var spacingIsRegular = appendedCount == 1 || xValues.IsEvenlySpaced(appIndex, appendedCount, tolerance, out xSpacing);

        if (appendedCount > 1)
        {
            MinXSpacing = xSpacing < MinXSpacing ? xSpacing : MinXSpacing;
        }

        if (!spacingIsRegular)
        {
            DataIsEvenlySpaced = false;
        }
        // A single earlier point gives no spacing yet, so an even block sets it.
        if (appIndex == 1 && appendedCount >= 2 && spacingIsRegular)
        {
            _xSpacing = xSpacing;
        }

        // With points already present, a multi-point block must match the spacing seen so far. For
        // example, spacing 2 followed by a block spaced 3 clears the flag.
        if (xValues.Count > appendedCount && appendedCount >= 2 && Math.Abs(_xSpacing - xSpacing) > tolerance)
        {
            DataIsEvenlySpaced = false;
        }

        var spacing = 0.0;

        // Checks the gap at the join between the old data and the appended block.
        if (appIndex > 0)
        {
            var prevValue = ToDouble(xValues[appIndex - 1]);

            spacing = ToDouble(xValues[appIndex]) - prevValue;
            // With two or fewer points there is no spacing to compare against. Only a zero gap
            // (duplicate X) clears the flag.
            if (xValues.Count > 2)
            {
                if (System.Math.Abs(spacing - _xSpacing) > tolerance)
                {
                    DataIsEvenlySpaced = false;
                }
            }
            else if (spacing == 0.0)
            {
                DataIsEvenlySpaced = false;
            }

            // The tracked spacing follows the newest gap only while data is still evenly spaced.
            // Otherwise the last good value is kept.
            _xSpacing = DataIsEvenlySpaced ? spacing : _xSpacing;
            // Zero gaps from duplicate X values never become the minimum spacing.
            MinXSpacing = (spacing < MinXSpacing && spacing != 0.0) ? spacing : MinXSpacing;
        }

        if (appIndex == 0)
        {
            // When the append fills an empty list, the block's own spacing becomes the reference.
            _xSpacing = DataIsEvenlySpaced ? xSpacing : _xSpacing;
        }


        UpdateYRelatedData(yValues, appIndex, appendedCount);

        // Check sorting
        if (!acceptsUnsortedData && !DataIsSortedAscending)
        {
            // Flags are updated before the throw, so they already reflect the rejected data.
            throw new InvalidOperationException(StringResources.GetString(172460));
        }
    }

    // INSERT(index, x, y)
    public override void OnInsert(ISciList<ushort> xValues, ISciList<ulong> yValues, int indexWhereInserted, int insertedCount, bool acceptsUnsortedData)
    {
        var insIndex = indexWhereInserted;
        var lastIndex = insIndex + insertedCount - 1;
        var insertedCnt = insertedCount;

        if (DataIsSortedAscending)
        {
            var isSorted = insertedCnt == 1 || xValues.IsSortedAscending(insIndex, insertedCount);
            // The inserted block must also fit between its left and right neighbours to keep the
            // series sorted.
            isSorted = isSorted && ((insIndex == 0) || xValues[insIndex] >= xValues[insIndex - 1])
                && ((lastIndex < (xValues.Count - 1)) ? (xValues[lastIndex] <= xValues[lastIndex + 1]) : true);

            DataIsSortedAscending = isSorted;
        }


        // Check even spacing
        var xSpacing = 1.0;
        var tolerance = _xSpacing * SpacingTolerance;
        var spacingIsRegular = insertedCnt == 1 || xValues.IsEvenlySpaced(insIndex, insertedCount, tolerance, out xSpacing);

        if (insertedCount > 1)
        {
            MinXSpacing = xSpacing < MinXSpacing ? xSpacing : MinXSpacing;
        }

        if (!spacingIsRegular)
        {
            DataIsEvenlySpaced = false;
        }
        if (xValues.Count > insertedCount && insertedCount >= 2 && Math.Abs(_xSpacing - xSpacing) > tolerance)
        {
            DataIsEvenlySpaced = false;
        }

        // Checks the gap between the left neighbour and the first inserted point.
        if (insIndex > 0) // Not the left boundary

        {
            double prevValue = ToDouble(xValues[insIndex - 1]);
            double spacing = ToDouble(xValues[insIndex]) - prevValue;
            if (xValues.Count > 2)
            {
                if (System.Math.Abs(spacing - _xSpacing) > tolerance)
                {
                    DataIsEvenlySpaced = false;
                }
            }
            else if (spacing == 0.0)
            {
                DataIsEvenlySpaced = false;
            }

            _xSpacing = DataIsEvenlySpaced ? spacing : _xSpacing;
            MinXSpacing = (spacing < MinXSpacing && spacing != 0.0) ? spacing : MinXSpacing;
        }

        // Checks the gap between the last inserted point and its right neighbour.
        if (lastIndex < xValues.Count - 1) // Not the right boundary
        {
            double nextValue = ToDouble(xValues[lastIndex]);
            double spacing = ToDouble(xValues[lastIndex + 1]) - nextValue;
            if (xValues.Count > 2)
            {
                if (Math.Abs(spacing - _xSpacing) > tolerance)
                {
                    DataIsEvenlySpaced = false;
                }
            }
            else if (spacing == 0.0)
            {
                DataIsEvenlySpaced = false;
            }

            _xSpacing = DataIsEvenlySpaced ? spacing : _xSpacing;
            MinXSpacing = (spacing < MinXSpacing && spacing != 0.0) ? spacing : MinXSpacing;
        }

        // When the insert makes up the entire list, no neighbour gap exists, so the block's own
        // spacing is used.
        if (insIndex == 0 && lastIndex >= xValues.Count - 1) // Both the left boundary and the right boundary
        {
            _xSpacing = DataIsEvenlySpaced ? xSpacing : _xSpacing;
        }

        UpdateYRelatedData(yValues, insIndex, insertedCount);

        if (!acceptsUnsortedData && !XIsSortedAscending)
        {
            throw new InvalidOperationException(StringResources.GetString(173974));
        }
    }

    private void UpdateYRelatedData(ISciList<ulong> yValues, int appIndex, int appendedCount)
    {
        // In this mode flags already set are re-verified over the whole list, because new values
        // may have replaced the ones that set them.
        if (_checkNaNForYValues)
        {
            RecalculateYRelatedData(yValues, appIndex, appendedCount);
            return;
        }

        // Neither flag set yet: one pass over the new range sets both.
        if (!DataContainsNaN && !DataContainsBoundaryValues)
        {
            var values = ValueScanner.ScanFlags<ulong>(yValues.ItemsArray, appIndex, appendedCount);
            DataContainsNaN = values.ContainsNaN;
            DataContainsBoundaryValues = values.ContainsBoundaryValues;
            return;
        }

        // A flag that is already true stays true. Only the unset one is scanned for in the new
        // range.
        if (!DataContainsNaN)
        {
            DataContainsNaN = yValues.ContainsNaN(appIndex, appendedCount);
        }
        if (!DataContainsBoundaryValues)
        {
            DataContainsBoundaryValues = yValues.ContainsBoundaryValues(appIndex, appendedCount);
        }
    }

    private void RecalculateYRelatedData(ISciList<ulong> yValues, int index, int count)
    {
        // Both flags are set, so a full rescan is needed to learn whether either can be cleared.
        if (DataContainsNaN && DataContainsBoundaryValues)
        {
            var allValues = ValueScanner.ScanFlags<ulong>(yValues.ItemsArray, 0, yValues.Count);
            DataContainsNaN = allValues.ContainsNaN;
            DataContainsBoundaryValues = allValues.ContainsBoundaryValues;
            return;
        }

        if (!DataContainsNaN && !DataContainsBoundaryValues)
        {
            var values = ValueScanner.ScanFlags<ulong>(yValues.ItemsArray, index, count);
            DataContainsNaN = values.ContainsNaN;
            DataContainsBoundaryValues = values.ContainsBoundaryValues;
            return;
        }

        // A set flag needs a full scan to be cleared. An unset flag only needs the changed range,
        // because untouched values were already clean.
        DataContainsNaN = DataContainsNaN
            ? yValues.ContainsNaN(0, yValues.Count)
            : yValues.ContainsNaN(index, count);

        DataContainsBoundaryValues = DataContainsBoundaryValues
            ? yValues.ContainsBoundaryValues(0, yValues.Count)
            : yValues.ContainsBoundaryValues(index, count);
    }

    // REMOVE(x, y)
    public override void OnRemove(ISciList<ushort> xValues, ISciList<ulong> yValues, bool acceptsUnsortedData)
    {
        // Check even spacing
        double xSpacing = 1;
        double tolerance = _xSpacing * SpacingTolerance;
        // Removal can break or restore regularity anywhere, so spacing is recomputed over the
        // whole list. MinXSpacing is then overwritten with the resulting xSpacing, not kept as a
        // running minimum.
        DataIsEvenlySpaced = xValues.IsEvenlySpaced(0, xValues.Count, tolerance, out xSpacing);
        _xSpacing = DataIsEvenlySpaced ? xSpacing : _xSpacing;
        RecomputeSortedAscending(xValues);
        MinXSpacing = xSpacing;

        UpdateYRelatedDataOnRemove(yValues);

        // Check sorting
        if (!acceptsUnsortedData && !XIsSortedAscending)
        {
            throw new InvalidOperationException(StringResources.GetString(173176));
        }
    }

    private void UpdateYRelatedDataOnRemove(ISciList<ulong> yValues)
    {
        // After removal a set flag may no longer hold, so it is rechecked over all remaining
        // values. Unset flags cannot become true by removing points.
        if (DataContainsNaN && DataContainsBoundaryValues)
        {
            var values = ValueScanner.ScanFlags<ulong>(yValues.ItemsArray, 0, yValues.Count);
            DataContainsNaN = values.ContainsNaN;
            DataContainsBoundaryValues = values.ContainsBoundaryValues;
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

    // UPDATE(x, y)
    public override void OnUpdate(ISciList<ulong> yValues, int indexWhereUpdated, int updatedCount, bool acceptsUnsortedData)
    {
        // Only Y values change on update, so the X sorting and spacing state is left as it was.
        RecalculateYRelatedData(yValues, indexWhereUpdated, updatedCount);
    }

    // Called when the underlying data series is cleared
    public override void Clear()
    {
        base.Clear();
        // Restores the constructor's starting values so the next append rebuilds spacing from
        // scratch.
        MinXSpacing = double.MaxValue;
        _xSpacing = 1;
    }

    private static double ToDouble(ushort value)
    {
        return value;
    }
}
