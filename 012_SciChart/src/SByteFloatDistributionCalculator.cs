/*
 * Keeps running facts about a series whose X values are sbyte and Y values are float: whether X is
 * sorted ascending, whether it is evenly spaced and at what step, the smallest X gap, and whether
 * Y holds NaN or boundary values. The On* methods read the lists after the new or changed items
 * are already in them. Append and insert check only the new block and its seams against the stored
 * step, while removal rescans the whole X list. The stored step sets the tolerance for later
 * checks, so the results depend on the order of calls.
 */
using System;
using SciChart.Charting.Model.DataSeries;
using SciChart.Core.Extensions;
using SciChart.Data.Model;

internal sealed class SByteFloatDistributionCalculator : BaseDataDistributionCalculator<sbyte, float>
{
    /// <summary>
    /// Relative tolerance, scaled by the stored step: a step of 1 gives 0.000125 and a step of 4
    /// gives 0.0005, so two whole-number sbyte gaps that differ always count as uneven.
    /// </summary>
    private const double SpacingTolerance = 0.000125;

    /// <summary>
    /// When true, append and insert refresh the Y flags by the update rules, which recheck set
    /// flags over the whole list, instead of only testing the new items.
    /// </summary>
    private bool _treatInsertAsUpdate;

    /// <summary>
    /// Step between neighbouring X values while the data counts as evenly spaced; once spacing
    /// breaks, the ternaries below keep the last good step.
    /// </summary>
    private double _xSpacing = 1d;

    /// <summary>
    /// An empty series starts out sorted and evenly spaced, and MinXSpacing starts at
    /// double.MaxValue so that the first real gap replaces it.
    /// </summary>
    public SByteFloatDistributionCalculator(bool treatInsertAsUpdate)
    {
        this.TrackSortedAscending = true;
        this.TrackEvenlySpaced = true;
        MinXSpacing = double.MaxValue;
        _treatInsertAsUpdate = treatInsertAsUpdate;
    }

    public bool TrackSortedAscending
    {
        get { return DataIsSortedAscending; }
        set { DataIsSortedAscending = value; }
    }

    public bool TrackEvenlySpaced
    {
        get { return DataIsEvenlySpaced; }
        set { DataIsEvenlySpaced = value; }
    }

    internal double CurrentXSpacing
    {
        get { return _xSpacing; }
    }

    /// <summary>
    /// The flags are updated before the check, so after the exception the calculator already
    /// records the data as unsorted.
    /// </summary>
    public override void OnAppend(ISciList<sbyte> xValues, ISciList<float> yValues, int appendedCount, bool acceptsUnsortedData)
    {
        AppendXValues(xValues, yValues, appendedCount);

        if (!acceptsUnsortedData && !DataIsSortedAscending)
        {
            throw new InvalidOperationException(StringResources.GetString(215040));
        }
    }

    /// <summary>
    /// New items fill the last appendedCount slots: with 10 items after appending 3, startIndex is
    /// 7.
    /// </summary>
    private void AppendXValues(ISciList<sbyte> xValues, ISciList<float> yValues, int appendedCount)
    {
        int count = xValues.Count;
        int startIndex = count - appendedCount;

        if (this.TrackSortedAscending)
        {
            // A single item is sorted by itself, and the join compares the first new X with the
            // last old one; once sortedness is false, appends never test it again.
            bool appendedSorted = appendedCount == 1 || xValues.IsSortedAscending(startIndex, appendedCount);
            bool joinSorted = count <= 1 || startIndex <= 0 || xValues[startIndex] >= xValues[startIndex - 1];
            this.TrackSortedAscending = appendedSorted && joinSorted;
        }

        double spacing = 1.0;
        // The tolerance comes from the step stored before this append.
        double tolerance = _xSpacing * SpacingTolerance;

        // With one new item IsEvenlySpaced is not called, so spacing stays 1.0 and the seam check
        // below decides.
        bool evenlySpaced = appendedCount == 1 || xValues.IsEvenlySpaced(startIndex, appendedCount, tolerance, out spacing);

        if (appendedCount > 1)
        {
            MinXSpacing = ((spacing >= MinXSpacing) ? MinXSpacing : spacing);
        }

        if (!evenlySpaced)
        {
            this.TrackEvenlySpaced = false;
        }

        // A single earlier point gives no spacing yet, so an even block sets it.
        if (startIndex == 1 && appendedCount >= 2 && evenlySpaced)
        {
            _xSpacing = spacing;
        }

        // A block whose own step differs from the stored step breaks even spacing, but only when
        // older points exist to have set that step.
        if (count > appendedCount && appendedCount >= 2 && Math.Abs(_xSpacing - spacing) > tolerance)
        {
            this.TrackEvenlySpaced = false;
        }

        // Checks the gap between the last old X and the first new X. With X 0,2,4 and step 2,
        // appending 6 gives delta 2 and the step stays 2; appending 7 gives delta 3, which is more
        // than 0.00025 away from 2, so spacing is marked uneven.
        if (startIndex > 0)
        {
            double previous = ToDouble(xValues[startIndex - 1]);
            double delta = ToDouble(xValues[startIndex]) - previous;

            // With only two points there is no earlier step to compare against, so only a
            // duplicate X (gap 0) breaks even spacing.
            if (xValues.Count > 2)
            {
                if (Math.Abs(delta - _xSpacing) > tolerance)
                {
                    this.TrackEvenlySpaced = false;
                }
            }
            else if (delta == 0.0)
            {
                this.TrackEvenlySpaced = false;
            }

            _xSpacing = (this.TrackEvenlySpaced ? delta : _xSpacing);
            MinXSpacing = ((delta < MinXSpacing && delta != 0.0) ? delta : MinXSpacing);
        }

        // When the whole list is the new block, the block's own step becomes the stored step.
        if (startIndex == 0)
        {
            _xSpacing = (this.TrackEvenlySpaced ? spacing : _xSpacing);
        }

        UpdateFlagsOnInsert(yValues, startIndex, appendedCount);
    }

    public override void OnInsert(ISciList<sbyte> xValues, ISciList<float> yValues, int indexWhereInserted, int insertedCount, bool acceptsUnsortedData)
    {
        InsertXValues(xValues, yValues, indexWhereInserted, insertedCount);

        if (!acceptsUnsortedData && !TrackSortedAscending)
        {
            throw new InvalidOperationException(StringResources.GetString(216810));
        }
    }

    /// <summary>
    /// endIndex is the last inserted slot: inserting 3 at index 2 gives endIndex 4, so the next old
    /// item sits at index 5.
    /// </summary>
    private void InsertXValues(ISciList<sbyte> xValues, ISciList<float> yValues, int insertIndex, int insertedCount)
    {
        int endIndex = insertIndex + insertedCount - 1;

        if (this.TrackSortedAscending)
        {
            bool insertedSorted = insertedCount == 1 || xValues.IsSortedAscending(insertIndex, insertedCount);
            bool sorted = false;

            // Sortedness needs both seams, the one before the block and the one after it; the
            // right seam passes without a check when the block ends the list.
            if (insertedSorted && (insertIndex == 0 || xValues[insertIndex] >= xValues[insertIndex - 1]))
            {
                sorted = endIndex >= xValues.Count - 1 || xValues[endIndex] <= xValues[endIndex + 1];
            }

            this.TrackSortedAscending = sorted;
        }

        double spacing = 1.0;
        double tolerance = _xSpacing * SpacingTolerance;

        bool evenlySpaced = insertedCount == 1 || xValues.IsEvenlySpaced(insertIndex, insertedCount, tolerance, out spacing);

        if (insertedCount > 1)
        {
            MinXSpacing = ((spacing >= MinXSpacing) ? MinXSpacing : spacing);
        }

        if (!evenlySpaced)
        {
            this.TrackEvenlySpaced = false;
        }

        // As with append, the block's step must match the stored step when other points exist.
        if (xValues.Count > insertedCount && insertedCount >= 2 && Math.Abs(_xSpacing - spacing) > tolerance)
        {
            this.TrackEvenlySpaced = false;
        }

        if (insertIndex > 0)
        {
            double previous = ToDouble(xValues[insertIndex - 1]);
            double delta = ToDouble(xValues[insertIndex]) - previous;

            if (xValues.Count > 2)
            {
                if (Math.Abs(delta - _xSpacing) > tolerance)
                {
                    this.TrackEvenlySpaced = false;
                }
            }
            else if (delta == 0.0)
            {
                this.TrackEvenlySpaced = false;
            }

            _xSpacing = (this.TrackEvenlySpaced ? delta : _xSpacing);
            MinXSpacing = ((delta < MinXSpacing && delta != 0.0) ? delta : MinXSpacing);
        }

        // Right seam, from the last inserted X to the old X that follows it; it is checked the
        // same way as the left seam.
        if (endIndex < xValues.Count - 1)
        {
            double last = ToDouble(xValues[endIndex]);
            double delta = ToDouble(xValues[endIndex + 1]) - last;

            if (xValues.Count <= 2)
            {
                if (delta == 0.0)
                {
                    this.TrackEvenlySpaced = false;
                }
            }
            else if (Math.Abs(delta - _xSpacing) > tolerance)
            {
                this.TrackEvenlySpaced = false;
            }

            _xSpacing = (this.TrackEvenlySpaced ? delta : _xSpacing);
            MinXSpacing = ((delta < MinXSpacing && delta != 0.0) ? delta : MinXSpacing);
        }

        // The block's own step is stored only when the inserted items make up the whole list.
        if (insertIndex == 0 && endIndex >= xValues.Count - 1)
        {
            _xSpacing = (this.TrackEvenlySpaced ? spacing : _xSpacing);
        }

        UpdateFlagsOnInsert(yValues, insertIndex, insertedCount);
    }

    /// <summary>
    /// New items cannot remove NaN or boundary values that are already present, so a flag that is
    /// already true stays true and only a false flag is tested, over the new range alone.
    /// </summary>
    private void UpdateFlagsOnInsert(ISciList<float> yValues, int startIndex, int count)
    {
        if (_treatInsertAsUpdate)
        {
            UpdateFlagsOnUpdate(yValues, startIndex, count);
            return;
        }

        // When both flags are false, one scan of the new range sets both of them.
        if (!DataContainsNaN && !DataContainsBoundaryValues)
        {
            RangeFlags flags = ValueScanner.ScanFlags(yValues.ItemsArray, startIndex, count);
            DataContainsNaN = flags.ContainsNaN;
            DataContainsBoundaryValues = flags.ContainsBoundaryValues;
            return;
        }

        if (!DataContainsNaN)
        {
            DataContainsNaN = yValues.ContainsNaN(startIndex, count);
        }

        if (!DataContainsBoundaryValues)
        {
            DataContainsBoundaryValues = yValues.ContainsBoundaryValues(startIndex, count);
        }
    }

    /// <summary>
    /// Only the Y flags are refreshed here; the X order and spacing are left as they are.
    /// </summary>
    public override void OnUpdate(ISciList<float> yValues, int indexWhereUpdated, int updatedCount, bool acceptsUnsortedData)
    {
        UpdateFlagsOnUpdate(yValues, indexWhereUpdated, updatedCount);
    }

    /// <summary>
    /// An overwritten value may have been the only NaN or boundary value, so a flag that is set is
    /// rechecked over the whole list, while a clear flag needs only the updated range. With NaN set
    /// and boundary clear, NaN is rechecked over 0..Count and boundary over the updated items.
    /// </summary>
    private void UpdateFlagsOnUpdate(ISciList<float> yValues, int startIndex, int count)
    {
        if (DataContainsNaN && DataContainsBoundaryValues)
        {
            RangeFlags flags = ValueScanner.ScanFlags(yValues.ItemsArray, 0, yValues.Count);
            DataContainsNaN = flags.ContainsNaN;
            DataContainsBoundaryValues = flags.ContainsBoundaryValues;
            return;
        }

        if (!DataContainsNaN && !DataContainsBoundaryValues)
        {
            RangeFlags flags = ValueScanner.ScanFlags(yValues.ItemsArray, startIndex, count);
            DataContainsNaN = flags.ContainsNaN;
            DataContainsBoundaryValues = flags.ContainsBoundaryValues;
            return;
        }

        if (DataContainsNaN)
        {
            DataContainsNaN = yValues.ContainsNaN(0, yValues.Count);
        }
        else
        {
            DataContainsNaN = yValues.ContainsNaN(startIndex, count);
        }

        if (DataContainsBoundaryValues)
        {
            DataContainsBoundaryValues = yValues.ContainsBoundaryValues(0, yValues.Count);
            return;
        }

        DataContainsBoundaryValues = yValues.ContainsBoundaryValues(startIndex, count);
    }

    public override void OnRemove(ISciList<sbyte> xValues, ISciList<float> yValues, bool acceptsUnsortedData)
    {
        RemoveXValues(xValues, yValues);

        if (!acceptsUnsortedData && !TrackSortedAscending)
        {
            throw new InvalidOperationException(StringResources.GetString(216284));
        }
    }

    private void RemoveXValues(ISciList<sbyte> xValues, ISciList<float> yValues)
    {
        double minXSpacing;
        double tolerance = _xSpacing * SpacingTolerance;

        // Removal can change any gap, so spacing and MinXSpacing are recomputed over the remaining
        // list, and so is sortedness.
        DataIsEvenlySpaced = xValues.IsEvenlySpaced(0, xValues.Count, tolerance, out minXSpacing);
        // When the remaining values are uneven, the last good step is kept.
        _xSpacing = DataIsEvenlySpaced ? minXSpacing : _xSpacing;
        RecomputeSortedAscending(xValues);
        // MinXSpacing takes the spacing reported by the full rescan.
        MinXSpacing = minXSpacing;

        // Removal can clear a flag but cannot set one, so only flags that are already true are
        // rechecked over the remaining list.
        if (DataContainsNaN && DataContainsBoundaryValues)
        {
            RangeFlags flags = ValueScanner.ScanFlags(yValues.ItemsArray, 0, yValues.Count);
            DataContainsNaN = flags.ContainsNaN;
            DataContainsBoundaryValues = flags.ContainsBoundaryValues;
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

    /// <summary>
    /// Puts the step and the minimum gap back to the values the constructor starts with.
    /// </summary>
    public override void Clear()
    {
        base.Clear();

        _xSpacing = 1.0;
        MinXSpacing = double.MaxValue;
    }

    /// <summary>
    /// Widening to double is exact, so X gaps are whole numbers between -255 and 255.
    /// </summary>
    private static double ToDouble(sbyte value)
    {
        return value;
    }
}
