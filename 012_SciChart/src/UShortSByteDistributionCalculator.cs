using System;
using System.Linq;
using System.Windows;
using SciChart.Charting.Model.DataSeries;
using SciChart.Core.Extensions;
using SciChart.Data.Extensions;
using SciChart.Data.Model;

internal sealed class UShortSByteDistributionCalculator : BaseDataDistributionCalculator<ushort, sbyte>
{
    private const double INEQUALITY_TOLERANCE = 0.000125;
    private readonly bool _verifyBoundaries;
    private double _xValueSpacing = 1.0;

    public UShortSByteDistributionCalculator(bool verifyBoundaries)
    {
        IsDataSortedAscending = true;
        IsDataEvenlySpaced = true;
        MinXSpacing = double.MaxValue;
        _verifyBoundaries = verifyBoundaries;
    }

    public bool IsDataSortedAscending
    {
        get { return DataIsSortedAscending; }
        set { DataIsSortedAscending = value; }
    }

    public bool IsDataEvenlySpaced
    {
        get { return DataIsEvenlySpaced; }
        set { DataIsEvenlySpaced = value; }
    }

    internal double XSpacing
    {
        get { return _xValueSpacing; }
    }

    #region ------------- Append ---------------

    public override void OnAppend(ISciList<ushort> xValues, ISciList<sbyte> yValues, int appendedCount, bool acceptsUnsortedData)
    {
        UpdateDataDistributionCharacteristics(xValues, yValues, appendedCount);

        if (!acceptsUnsortedData && !DataIsSortedAscending)
            throw new InvalidOperationException(StringResources.GetString(178340));
    }

    private void UpdateDataDistributionCharacteristics(ISciList<ushort> xValues, ISciList<sbyte> yValues, int appendedCount)
    {
        int xValuesCount = xValues.Count;
        int indexWhereAppended = xValuesCount - appendedCount;

        // note if X-values are sorted
        if (IsDataSortedAscending)
        {
            // X values are checked for order only while the series is still sorted; once false,
            // the flag stays false until Clear or a full rescan, so no per-append cost is paid.
            bool newXVSIsSorted = appendedCount == 1 || xValues.IsSortedAscending(indexWhereAppended, appendedCount);

            // check that the first appended x-value is not below its left neighbor
            bool newXVsAreDifferent = xValuesCount <= 1 || indexWhereAppended <= 0 || xValues[indexWhereAppended] >= xValues[indexWhereAppended - 1];

            IsDataSortedAscending = newXVSIsSorted && newXVsAreDifferent;
        }

        double currXValueSpacing = 1.0;
        // The tolerance scales with the last known spacing, e.g. spacing 8 gives an error size of
        // 8 * 0.000125 = 0.001.
        double errorSize = _xValueSpacing * INEQUALITY_TOLERANCE;
        // A single appended point has no internal gap, so currXValueSpacing keeps its default of
        // 1.0 and is neither compared nor folded into MinXSpacing.
        bool isEvenlySpaced = appendedCount == 1 || xValues.IsEvenlySpaced(indexWhereAppended, appendedCount, errorSize, out currXValueSpacing);

        if (appendedCount > 1)
            MinXSpacing = Math.Min(currXValueSpacing, MinXSpacing);

        // check that X-Values are evenly spaced
        if (isEvenlySpaced == false)
            IsDataEvenlySpaced = false;

        // A single earlier point gives no spacing yet, so an even block sets it.
        if (indexWhereAppended == 1 && appendedCount >= 2 && isEvenlySpaced)
            _xValueSpacing = currXValueSpacing;

        // check that the appended x-values are evenly spaced with other x-values
        if (xValuesCount > appendedCount && appendedCount >= 2 && Math.Abs(_xValueSpacing - currXValueSpacing) > errorSize)
            IsDataEvenlySpaced = false;

        // check that the first appended x-value has the same distance with its left neighbor
        if (indexWhereAppended > 0)
        {
            double prevValue = (double)xValues[indexWhereAppended - 1];
            double xSpacing = (double)xValues[indexWhereAppended] - prevValue;
            // With only two X values, the one gap cannot disagree with an earlier spacing, so only
            // a zero gap (duplicate X) breaks even spacing.
            if (xValues.Count > 2)
            {
                if (Math.Abs(xSpacing - _xValueSpacing) > errorSize)
                    IsDataEvenlySpaced = false;
            }
            else
            {
                // if the series contains only 2 x-Values
                if (xSpacing == 0)
                    IsDataEvenlySpaced = false;
            }

            // The stored spacing follows the newest gap only while the series is still even; once
            // uneven, the last even spacing is kept as the tolerance base.
            _xValueSpacing = IsDataEvenlySpaced ? xSpacing : _xValueSpacing;
            // Zero gaps from duplicate X values are never taken as the minimum spacing.
            MinXSpacing = xSpacing < MinXSpacing && xSpacing != 0 ? xSpacing : MinXSpacing;
        }

        // On the first append there is no left neighbour, so the spacing measured inside the
        // appended block becomes the reference.
        if (indexWhereAppended == 0)
        {
            // the data series was empty before the append
            _xValueSpacing = IsDataEvenlySpaced ? currXValueSpacing : _xValueSpacing;
        }

        // Y flags are updated after X because they depend only on the appended Y range.
        UpdateYDataMetadata(yValues, indexWhereAppended, appendedCount);
    }

    #endregion

    #region ------------- Insert ---------------

    public override void OnInsert(ISciList<ushort> xValues, ISciList<sbyte> yValues, int indexWhereInserted, int insertedCount, bool acceptsUnsortedData)
    {
        DataInsert(xValues, yValues, indexWhereInserted, insertedCount);

        // The flags are updated before the throw, so a rejected unsorted insert still leaves
        // IsDataSortedAscending false.
        if (!acceptsUnsortedData && !IsDataSortedAscending)
            throw new InvalidOperationException(StringResources.GetString(179854));
    }

    #endregion

    #region ------------- Update ---------------

    public override void OnUpdate(ISciList<sbyte> yValues, int indexWhereUpdated, int updatedCount, bool acceptsUnsortedData)
    {
        UpdateYDataDistributionCharacteristics(yValues, indexWhereUpdated, updatedCount);
    }

    /// <summary>
    /// Should be called when the Y-array referenced by this DataSeries is updated
    /// </summary>
    private void UpdateYDataDistributionCharacteristics(ISciList<sbyte> yValues, int indexWhereUpdated, int updatedCount)
    {
        // When both flags are set, one full scan is cheaper than two separate full passes, because
        // an updated range can clear a flag only if the whole series is checked.
        if (DataContainsNaN && DataContainsBoundaryValues)
        {
            RangeFlags allMetadata = ValueScanner.ScanFlags<sbyte>(yValues.ItemsArray, 0, yValues.Count);
            DataContainsNaN = allMetadata.ContainsNaN;
            DataContainsBoundaryValues = allMetadata.ContainsBoundaryValues;
            return;
        }

        // When neither flag is set, only the updated range can add NaN or boundary values, so
        // scanning that range is enough.
        if (DataContainsNaN == false && DataContainsBoundaryValues == false)
        {
            RangeFlags metadata = ValueScanner.ScanFlags<sbyte>(yValues.ItemsArray, indexWhereUpdated, updatedCount);
            DataContainsNaN = metadata.ContainsNaN;
            DataContainsBoundaryValues = metadata.ContainsBoundaryValues;
            return;
        }

        // A flag that is already true may have been caused by the overwritten values, so it needs
        // a full rescan; a false flag needs only the updated range.
        if (DataContainsNaN)
            DataContainsNaN = yValues.ContainsNaN(0, yValues.Count);
        else
            DataContainsNaN = yValues.ContainsNaN(indexWhereUpdated, updatedCount);

        if (DataContainsBoundaryValues)
            DataContainsBoundaryValues = yValues.ContainsBoundaryValues(0, yValues.Count);
        else
            DataContainsBoundaryValues = yValues.ContainsBoundaryValues(indexWhereUpdated, updatedCount);
    }

    #endregion

    #region ------------- Remove ---------------

    public override void OnRemove(ISciList<ushort> xValues, ISciList<sbyte> yValues, bool acceptsUnsortedData)
    {
        DataRemove(xValues, yValues);

        if (!acceptsUnsortedData && !IsDataSortedAscending)
            throw new InvalidOperationException(StringResources.GetString(180080));
    }

    #endregion

    #region ------------- Other Methods ---------------

    public override void Clear()
    {
        base.Clear();
        // Reset to match the constructor, so the next append starts with no minimum gap and a unit
        // spacing for tolerance.
        MinXSpacing = double.MaxValue;
        _xValueSpacing = 1.0;
    }

    #endregion

    #region ------------- Private methods ---------------

    private void DataInsert(ISciList<ushort> xValues, ISciList<sbyte> yValues, int indexWhereInserted, int insertedCount)
    {
        // This is the last inserted index, e.g. inserting 3 at index 5 gives 7.
        int endIndexWhereInserted = indexWhereInserted + insertedCount - 1;
        int xValuesCount = xValues.Count;

        // note if X-values are sorted
        if (IsDataSortedAscending)
        {
            bool newXVSIsSorted = insertedCount == 1 || xValues.IsSortedAscending(indexWhereInserted, insertedCount);

            // check that the inserted x-values keep the order with their neighbors
            bool isSortedWithLeft = indexWhereInserted == 0 || xValues[indexWhereInserted] >= xValues[indexWhereInserted - 1];
            // If the block reaches the end of the list, there is no right neighbour to compare
            // against.
            bool isSortedWithRight = endIndexWhereInserted >= xValuesCount - 1 || xValues[endIndexWhereInserted] <= xValues[endIndexWhereInserted + 1];

            IsDataSortedAscending = newXVSIsSorted && isSortedWithLeft && isSortedWithRight;
        }

        double currXValueSpacing = 1.0;
        double errorSize = _xValueSpacing * INEQUALITY_TOLERANCE;
        bool isEvenlySpaced = insertedCount == 1 || xValues.IsEvenlySpaced(indexWhereInserted, insertedCount, errorSize, out currXValueSpacing);

        if (insertedCount > 1)
            MinXSpacing = Math.Min(currXValueSpacing, MinXSpacing);

        // check that X-Values are evenly spaced
        if (isEvenlySpaced == false)
            IsDataEvenlySpaced = false;

        // check that the inserted x-values are evenly spaced with other x-values
        if (xValuesCount > insertedCount && insertedCount >= 2 && Math.Abs(_xValueSpacing - currXValueSpacing) > errorSize)
            IsDataEvenlySpaced = false;

        // check that the first inserted x-value has the same distance with its left neighbor
        if (indexWhereInserted > 0)
        {
            double prevValue = (double)xValues[indexWhereInserted - 1];
            double xSpacing = (double)xValues[indexWhereInserted] - prevValue;
            if (xValuesCount > 2)
            {
                if (Math.Abs(xSpacing - _xValueSpacing) > errorSize)
                    IsDataEvenlySpaced = false;
            }
            else
            {
                // if the series contains only 2 x-Values
                if (xSpacing == 0)
                    IsDataEvenlySpaced = false;
            }

            _xValueSpacing = IsDataEvenlySpaced ? xSpacing : _xValueSpacing;
            MinXSpacing = xSpacing < MinXSpacing && xSpacing != 0 ? xSpacing : MinXSpacing;
        }

        // check that the last inserted x-value has the same distance with its right neighbor
        if (endIndexWhereInserted < xValuesCount - 1)
        {
            double currValue = (double)xValues[endIndexWhereInserted];
            double xSpacing = (double)xValues[endIndexWhereInserted + 1] - currValue;
            if (xValuesCount > 2)
            {
                if (Math.Abs(xSpacing - _xValueSpacing) > errorSize)
                    IsDataEvenlySpaced = false;
            }
            else
            {
                // if the series contains only 2 x-Values
                if (xSpacing == 0)
                    IsDataEvenlySpaced = false;
            }

            // When both neighbour gaps exist, the right gap is the one last written, since it is
            // applied second.
            _xValueSpacing = IsDataEvenlySpaced ? xSpacing : _xValueSpacing;
            MinXSpacing = xSpacing < MinXSpacing && xSpacing != 0 ? xSpacing : MinXSpacing;
        }

        // Here the inserted block is the whole series, so its internal spacing becomes the
        // reference.
        if (indexWhereInserted == 0 && endIndexWhereInserted >= xValuesCount - 1)
        {
            // the inserted x-values are the whole series
            _xValueSpacing = IsDataEvenlySpaced ? currXValueSpacing : _xValueSpacing;
        }

        // update boundary-to-data-comparisons variables
        UpdateYDataMetadata(yValues, indexWhereInserted, insertedCount);
    }

    /// <summary>
    /// With _verifyBoundaries the update path is reused, which can rescan the whole series;
    /// otherwise flags are only ever raised here, never cleared.
    /// </summary>
    private void UpdateYDataMetadata(ISciList<sbyte> yValues, int indexWhereInserted, int insertedCount)
    {
        if (_verifyBoundaries)
        {
            UpdateYDataDistributionCharacteristics(yValues, indexWhereInserted, insertedCount);
            return;
        }

        // While neither flag is set, one combined scan of the new range sets both.
        if (DataContainsNaN == false && DataContainsBoundaryValues == false)
        {
            RangeFlags metadata = ValueScanner.ScanFlags<sbyte>(yValues.ItemsArray, indexWhereInserted, insertedCount);
            DataContainsNaN = metadata.ContainsNaN;
            DataContainsBoundaryValues = metadata.ContainsBoundaryValues;
            return;
        }

        // calculate DataContainsNaN
        if (DataContainsNaN == false)
            DataContainsNaN = yValues.ContainsNaN(indexWhereInserted, insertedCount);

        // calculate DataContainsBoundaryValues
        if (DataContainsBoundaryValues == false)
            DataContainsBoundaryValues = yValues.ContainsBoundaryValues(indexWhereInserted, insertedCount);
    }

    /// <summary>
    /// Removal can close or reopen gaps anywhere, so spacing is recomputed over all X values
    /// instead of incrementally.
    /// </summary>
    private void DataRemove(ISciList<ushort> xValues, ISciList<sbyte> yValues)
    {
        double currXValueSpacing = 1.0;
        double errorSize = _xValueSpacing * INEQUALITY_TOLERANCE;
        // IsDataSortedAscending is recomputed too, since removing points can leave unsorted data
        // sorted.
        DataIsEvenlySpaced = xValues.IsEvenlySpaced(0, xValues.Count, errorSize, out currXValueSpacing);
        _xValueSpacing = DataIsEvenlySpaced ? currXValueSpacing : _xValueSpacing;
        RecomputeSortedAscending(xValues);
        // MinXSpacing is taken from the recomputed spacing, not from a minimum over all gaps.
        MinXSpacing = currXValueSpacing;

        // Removal can only clear flags, so flags that are already false need no scan, and a true
        // flag needs a full rescan to see whether it still holds.
        if (DataContainsNaN && DataContainsBoundaryValues)
        {
            RangeFlags metadata = ValueScanner.ScanFlags<sbyte>(yValues.ItemsArray, 0, yValues.Count);
            DataContainsNaN = metadata.ContainsNaN;
            DataContainsBoundaryValues = metadata.ContainsBoundaryValues;
            return;
        }

        if (DataContainsNaN)
        {
            DataContainsNaN = yValues.ContainsNaN(0, yValues.Count);
            return;
        }

        if (DataContainsBoundaryValues)
            DataContainsBoundaryValues = yValues.ContainsBoundaryValues(0, yValues.Count);
    }

    #endregion
}
