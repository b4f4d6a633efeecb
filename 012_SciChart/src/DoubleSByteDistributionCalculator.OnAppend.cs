using System;

using SciChart.Core.Extensions;
using SciChart.Data.Model;

// This partial class implements the OnAppend-functionality.

internal sealed partial class DoubleSByteDistributionCalculator
{
    #region BaseDataDistributionCalculator-overrides

    public override void OnAppend(ISciList<double> xValues, ISciList<sbyte> yValues, int appendedCount, bool acceptsUnsortedData)
    {
        HandleAppend(xValues, yValues, appendedCount);

        // The flags are updated before the check, so the state already records the unsorted data
        // when the exception is thrown.
        if (!acceptsUnsortedData && !DataIsSortedAscending)
        {
            throw new InvalidOperationException(StringResources.GetString(97662));
        }
    }

    #endregion

    #region Updating the data-distribution info on append

    // Handles append to data series: updates the data-distribution information based on 'appendedCount' newly added X-values.
    private void HandleAppend(ISciList<double> xValues, ISciList<sbyte> yValues, int appendedCount)
    {
        // The appended values occupy the tail of the list, from indexWhereAppended to Count - 1.
        int xStopIndex = xValues.Count;
        int indexWhereAppended = xStopIndex - appendedCount;

        // Check the order of the appended chunk and its join with the existing values
        if (DataIsSortedAscending)
        {
            // A single value is sorted by itself, so the range scan is skipped.
            var chunkIsSorted = appendedCount == 1 || xValues.IsSortedAscending(indexWhereAppended, appendedCount);
            var joinIsSorted = xStopIndex <= 1 || indexWhereAppended <= 0 || xValues[indexWhereAppended] >= xValues[indexWhereAppended - 1];
            DataIsSortedAscending = chunkIsSorted & joinIsSorted;
        }

        double step = 1d;

        // Update spacing tolerance
        var tolerance = _xSpacing * SpacingTolerance;

        // With one appended value there is no internal step; step stays 1 and the chunk counts as
        // even.
        var isEvenlyDistributed = appendedCount == 1 || xValues.IsEvenlySpaced(indexWhereAppended, appendedCount, tolerance, out step);

        // Update current minimum X-spacing
        if (appendedCount > 1)
        {
            MinXSpacing = step < MinXSpacing ? step : MinXSpacing;
        }

        // Update data distribution property
        if (!isEvenlyDistributed)
        {
            DataIsEvenlySpaced = false;
        }

        // A single earlier value gives no spacing yet, so an even chunk sets it.
        if (indexWhereAppended == 1 && appendedCount >= 2 && isEvenlyDistributed)
        {
            _xSpacing = step;
        }

        // A multi-value chunk added to existing data must also match the old spacing, e.g. spacing 1
        // and step 2 clear the flag.
        if (xStopIndex > appendedCount && appendedCount >= 2 && Math.Abs(_xSpacing - step) > tolerance)
        {
            DataIsEvenlySpaced = false;
        }

        // Compare the step between the last existing and the first appended value with the X spacing
        if (indexWhereAppended > 0)
        {
            var oldXValue = GetX(xValues[indexWhereAppended - 1]);
            var diff = GetX(xValues[indexWhereAppended]) - oldXValue;

            // With only two values there is no earlier spacing to compare against, so only a zero
            // gap clears the flag.
            if (xValues.Count > 2)
            {
                if (Math.Abs(diff - _xSpacing) > tolerance)
                {
                    DataIsEvenlySpaced = false;
                }
            }
            else if (diff == 0)
            {
                DataIsEvenlySpaced = false;
            }

            // The spacing only moves while the data are still even, so later checks compare against
            // the last good step.
            _xSpacing = DataIsEvenlySpaced ? diff : _xSpacing;
            // A zero gap is ignored so duplicate X values never set MinXSpacing to 0.
            MinXSpacing = diff < MinXSpacing && diff != 0 ? diff : MinXSpacing;
        }

        // Update the spacing value when the series consists of the appended values only
        if (indexWhereAppended == 0)
        {
            // With no earlier values, the chunk's own step becomes the spacing.
            _xSpacing = DataIsEvenlySpaced ? step : _xSpacing;
        }

        // Calculate the special values distribution
        UpdateSpecialValuesDistributionOnAppend(yValues, indexWhereAppended, appendedCount);
    }

    private void UpdateSpecialValuesDistributionOnAppend(ISciList<sbyte> yValues, int indexWhereAppended, int appendedCount)
    {
        if (_useLinQ)
        {
            UpdateSpecialValuesDistributionOnUpdate(yValues, indexWhereAppended, appendedCount);
            return;
        }

        // While neither flag is set, a single scan of the new range fills both flags at once.
        if (!DataContainsNaN && !DataContainsBoundaryValues)
        {
            var specialValuesCalcs = ValueScanner.ScanFlags<sbyte>(yValues.ItemsArray, indexWhereAppended, appendedCount);
            DataContainsNaN = specialValuesCalcs.ContainsNaN;
            DataContainsBoundaryValues = specialValuesCalcs.ContainsBoundaryValues;
            return;
        }

        // A flag that is already true stays true; only new values can set it.
        DataContainsNaN = DataContainsNaN || yValues.ContainsNaN(indexWhereAppended, appendedCount);
        DataContainsBoundaryValues = DataContainsBoundaryValues || yValues.ContainsBoundaryValues(indexWhereAppended, appendedCount);
    }

    #endregion
}
