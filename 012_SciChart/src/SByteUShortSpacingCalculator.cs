/*
 * Keeps summary flags for a series with sbyte X and ushort Y values up to date as points are
 * appended, inserted, updated or removed: whether X is sorted ascending and evenly spaced, the
 * smallest X spacing, and whether Y holds NaN or boundary values. Append and insert check only the
 * new block and its joins with neighbouring points, while removal rescans the whole series. The
 * field currentSpacing is shared by all X checks: it is the spacing new gaps are compared against,
 * and it also scales the tolerance for those comparisons.
 */
using System.Collections.Generic;
using SciChart.Charting.Model.DataSeries;
using SciChart.Core.Extensions;
using SciChart.Data.Model;

internal sealed class SByteUShortSpacingCalculator : BaseDataDistributionCalculator<sbyte, ushort>
{
    /// <summary>
    /// The tolerance is currentSpacing times this factor, so a spacing of 2 allows differences up
    /// to 0.00025.
    /// </summary>
    private const double SpacingToleranceFactor = 1.25E-04;
    /// <summary>
    /// When true, appends and inserts take the Recalculate path, which can rescan all Y values
    /// instead of only the new range.
    /// </summary>
    private bool ySeriesIsUnsigned;
    /// <summary>
    /// Starts at 1.0 and returns to it on Clear; it is replaced only while the data stays evenly
    /// spaced.
    /// </summary>
    private double currentSpacing = 1.0;

    /// <summary>
    /// MinXSpacing starts at double.MaxValue so that the first real spacing always replaces it.
    /// </summary>
    public SByteUShortSpacingCalculator(bool ySeriesIsUnsigned)
    {
        //when the Dataseries is empty it is always assumed that the data is acending.
        SortedAscending = true;
        EvenlySpaced = true;
        MinXSpacing = double.MaxValue;
        this.ySeriesIsUnsigned = ySeriesIsUnsigned;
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

    internal double CurrentSpacing
    {
        get { return currentSpacing; }
    }

    /// <summary>
    /// State is updated before the check, so the flags already reflect the appended data when the
    /// exception is thrown.
    /// </summary>
    public override void OnAppend(ISciList<sbyte> xValues, ISciList<ushort> yValues, int appendedCount, bool acceptsUnsortedData)
    {
        UpdateOnAppend(xValues, yValues, appendedCount);
        if (!acceptsUnsortedData && !DataIsSortedAscending)
            throw new System.InvalidOperationException(StringResources.GetString(208508));
    }

    private void UpdateOnAppend(ISciList<sbyte> xValues, ISciList<ushort> yValues, int appendedCount)
    {
        IList<sbyte> xList = xValues;
        int count = xList.Count;
        // Position of the first appended point; with 10 points after appending 3, index is 7.
        int index = count - appendedCount;
        // Once false, sorting is not checked again here; only UpdateOnRemove recomputes it.
        if (SortedAscending)
        {
            bool appendedSorted = appendedCount == 1 || xValues.IsSortedAscending(index, appendedCount);
            // Compares the first new point with the last old one; with no earlier point the join
            // counts as sorted.
            bool joinSorted = count <= 1 || index <= 0 || !(xList[index] < xList[index - 1]);
            SortedAscending = appendedSorted & joinSorted;
        }
        // Stays 1.0 for a single-point block, because IsEvenlySpaced is then not called.
        double spacing = 1.0;
        double tolerance = currentSpacing * SpacingToleranceFactor;
        bool appendedEvenlySpaced = appendedCount == 1 || xValues.IsEvenlySpaced(index, appendedCount, tolerance, out spacing);
        // Only multi-point blocks have an inner spacing; the gap to earlier data goes through
        // ApplyStep.
        if (appendedCount > 1)
            MinXSpacing = spacing < MinXSpacing ? spacing : MinXSpacing;
        if (!appendedEvenlySpaced)
            EvenlySpaced = false;
        // A single earlier point gives no spacing yet, so an even block sets it.
        if (index == 1 && appendedCount >= 2 && appendedEvenlySpaced)
            currentSpacing = spacing;

        // With earlier data present, the block's own spacing must match currentSpacing; for
        // example, current 1 and block spacing 2 differ by 1, which is more than 0.000125, so the
        // flag is cleared.
        if (count > appendedCount && appendedCount >= 2 && System.Math.Abs(currentSpacing - spacing) > tolerance)
            EvenlySpaced = false;
        // Checks the gap between the last old point and the first new one.
        if (index > 0)
        {
            double previous = ExtractDoubleValue(xList[index - 1]);
            ApplyStep(count, ExtractDoubleValue(xList[index]) - previous, tolerance);
        }
        // The appended block is the whole series, so its spacing becomes the reference if it is
        // even.
        if (index == 0)
            currentSpacing = EvenlySpaced ? spacing : currentSpacing;
        CalculateDataMayContainHiddenValues(yValues, index, appendedCount);
    }

    public override void OnInsert(ISciList<sbyte> xValues, ISciList<ushort> yValues, int indexWhereInserted, int insertedCount, bool acceptsUnsortedData)
    {
        UpdateOnInsert(xValues, yValues, indexWhereInserted, insertedCount);
        if (!acceptsUnsortedData && !SortedAscending)
            throw new System.InvalidOperationException(StringResources.GetString(207974));
    }

    private void UpdateOnInsert(ISciList<sbyte> xValues, ISciList<ushort> yValues, int indexWhereInserted, int insertedCount)
    {
        IList<sbyte> xList = xValues;
        // Inserting 3 points at index 5 gives lastIndex 7.
        int lastIndex = indexWhereInserted + insertedCount - 1;
        if (SortedAscending)
        {
            bool insertedSorted = insertedCount == 1 || xValues.IsSortedAscending(indexWhereInserted, insertedCount);
            // Checks the inner order and both neighbours; the right check is skipped when the
            // block ends the list.
            SortedAscending = insertedSorted
                && (indexWhereInserted == 0 || xList[indexWhereInserted] >= xList[indexWhereInserted - 1])
                && (lastIndex >= xList.Count - 1 || xList[lastIndex] <= xList[lastIndex + 1]);
        }
        double spacing = 1.0;
        double tolerance = currentSpacing * SpacingToleranceFactor;
        bool insertedEvenlySpaced = insertedCount == 1 || xValues.IsEvenlySpaced(indexWhereInserted, insertedCount, tolerance, out spacing);
        if (insertedCount > 1)
            MinXSpacing = spacing < MinXSpacing ? spacing : MinXSpacing;
        if (!insertedEvenlySpaced)
            EvenlySpaced = false;
        // The count test means the series already held points before this insert.
        if (xList.Count > insertedCount && insertedCount >= 2 && System.Math.Abs(currentSpacing - spacing) > tolerance)
            EvenlySpaced = false;
        if (indexWhereInserted > 0)
        {
            double previous = ExtractDoubleValue(xList[indexWhereInserted - 1]);
            ApplyStep(xList.Count, ExtractDoubleValue(xList[indexWhereInserted]) - previous, tolerance);
        }
        // An insert can split an existing gap, so the step to the right neighbour is checked as
        // well.
        if (lastIndex < xList.Count - 1)
        {
            double last = ExtractDoubleValue(xList[lastIndex]);
            ApplyStep(xList.Count, ExtractDoubleValue(xList[lastIndex + 1]) - last, tolerance);
        }
        // Only when the inserted block is the entire series does its spacing become the reference.
        if (indexWhereInserted == 0 && lastIndex >= xList.Count - 1)
            currentSpacing = EvenlySpaced ? spacing : currentSpacing;
        CalculateDataMayContainHiddenValues(yValues, indexWhereInserted, insertedCount);
    }

    /// <summary>
    /// With two points or fewer, the step is the only spacing, so only a zero step (duplicate X)
    /// breaks even spacing. Otherwise the step must match currentSpacing: current 2 and step 3
    /// differ by 1, which exceeds 0.00025.
    /// </summary>
    private void ApplyStep(int count, double step, double tolerance)
    {
        if (count <= 2)
        {
            if (step == 0.0)
                EvenlySpaced = false;
        }
        else if (System.Math.Abs(step - currentSpacing) > tolerance)
            EvenlySpaced = false;
        currentSpacing = EvenlySpaced ? step : currentSpacing;
        // Any nonzero step below MinXSpacing replaces it; zero steps are ignored.
        MinXSpacing = step < MinXSpacing && step != 0.0 ? step : MinXSpacing;
    }

    private void CalculateDataMayContainHiddenValues(ISciList<ushort> yValues, int index, int count)
    {
        if (ySeriesIsUnsigned)
        {
            RecalculateDataMayContainHiddenValues(yValues, index, count);
            return;
        }
        // With neither flag set, one scan of the new range sets both. New points cannot remove
        // values that are already flagged, so flags that are already true are kept.
        if (!DataContainsNaN && !DataContainsBoundaryValues)
        {
            RangeFlags flags = ValueScanner.ScanFlags<ushort>(yValues.ItemsArray, index, count);
            DataContainsNaN = flags.ContainsNaN;
            DataContainsBoundaryValues = flags.ContainsBoundaryValues;
            return;
        }
        if (!DataContainsNaN)
            DataContainsNaN = yValues.ContainsNaN(index, count);
        if (!DataContainsBoundaryValues)
            DataContainsBoundaryValues = yValues.ContainsBoundaryValues(index, count);
    }

    /// <summary>
    /// Only Y values change on update, so the X flags are left as they are.
    /// </summary>
    public override void OnUpdate(ISciList<ushort> yValues, int indexWhereUpdated, int updatedCount, bool acceptsUnsortedData)
    {
        RecalculateDataMayContainHiddenValues(yValues, indexWhereUpdated, updatedCount);
    }

    /// <summary>
    /// Changed values may remove NaN or boundary values, so a flag that is true is rechecked over
    /// the whole series, while a false flag only needs the changed range; with NaN true and
    /// boundary false, NaN scans 0..Count and boundary scans only index..index+count.
    /// </summary>
    private void RecalculateDataMayContainHiddenValues(ISciList<ushort> yValues, int index, int count)
    {
        IList<ushort> yList = yValues;
        if (DataContainsNaN && DataContainsBoundaryValues)
        {
            RangeFlags allFlags = ValueScanner.ScanFlags<ushort>(yValues.ItemsArray, 0, yList.Count);
            DataContainsNaN = allFlags.ContainsNaN;
            DataContainsBoundaryValues = allFlags.ContainsBoundaryValues;
            return;
        }
        if (!DataContainsNaN && !DataContainsBoundaryValues)
        {
            RangeFlags flags = ValueScanner.ScanFlags<ushort>(yValues.ItemsArray, index, count);
            DataContainsNaN = flags.ContainsNaN;
            DataContainsBoundaryValues = flags.ContainsBoundaryValues;
            return;
        }
        DataContainsNaN = DataContainsNaN ? yValues.ContainsNaN(0, yList.Count) : yValues.ContainsNaN(index, count);
        DataContainsBoundaryValues = DataContainsBoundaryValues
            ? yValues.ContainsBoundaryValues(0, yList.Count)
            : yValues.ContainsBoundaryValues(index, count);
    }

    public override void OnRemove(ISciList<sbyte> xValues, ISciList<ushort> yValues, bool acceptsUnsortedData)
    {
        UpdateOnRemove(xValues, yValues);
        if (!acceptsUnsortedData && !SortedAscending)
            throw new System.InvalidOperationException(StringResources.GetString(209480));
    }

    /// <summary>
    /// No removed range is given, so the whole X series is rescanned, and MinXSpacing takes the
    /// spacing that scan reports.
    /// </summary>
    private void UpdateOnRemove(ISciList<sbyte> xValues, ISciList<ushort> yValues)
    {
        IList<sbyte> xList = xValues;
        IList<ushort> yList = yValues;
        double spacing;
        double tolerance = currentSpacing * SpacingToleranceFactor;
        DataIsEvenlySpaced = xValues.IsEvenlySpaced(0, xList.Count, tolerance, out spacing);
        currentSpacing = DataIsEvenlySpaced ? spacing : currentSpacing;
        RecomputeSortedAscending(xValues);
        MinXSpacing = spacing;
        // Removal can only clear flags, so only the flags that are true are rechecked over the
        // remaining Y values.
        if (DataContainsNaN && DataContainsBoundaryValues)
        {
            RangeFlags flags = ValueScanner.ScanFlags<ushort>(yValues.ItemsArray, 0, yList.Count);
            DataContainsNaN = flags.ContainsNaN;
            DataContainsBoundaryValues = flags.ContainsBoundaryValues;
            return;
        }
        if (DataContainsNaN)
        {
            DataContainsNaN = yValues.ContainsNaN(0, yList.Count);
            return;
        }
        if (DataContainsBoundaryValues)
            DataContainsBoundaryValues = yValues.ContainsBoundaryValues(0, yList.Count);
    }

    /// <summary>
    /// Restores the two values this class sets itself to their constructor defaults.
    /// </summary>
    public override void Clear()
    {
        base.Clear();
        currentSpacing = 1.0;
        MinXSpacing = double.MaxValue;
    }

    /// <summary>
    /// The widening from sbyte to double is exact.
    /// </summary>
    private static double ExtractDoubleValue(sbyte value)
    {
        return value;
    }
}
