using System;

using SciChart.Core.Extensions;
using SciChart.Data.Model;

// This partial class implements the OnRemove-functionality.

internal sealed partial class DoubleSByteDistributionCalculator
{
    #region BaseDataDistributionCalculator-overrides

    public override void OnRemove(ISciList<double> xValues, ISciList<sbyte> yValues, bool acceptsUnsortedData)
    {
        HandleRemove(xValues, yValues);

        if (!acceptsUnsortedData && !DataIsSortedAscending)
        {
            throw new InvalidOperationException(StringResources.GetString(82250));
        }
    }

    #endregion

    #region Updating the data-distribution info on remove

    // Handles removing from data series: updates the data-distribution and the special-values information
    private void HandleRemove(ISciList<double> xValues, ISciList<sbyte> yValues)
    {
        // Update the data-distribution in terms of the X spacing
        var tolerance = _xSpacing * SpacingTolerance;

        // Removal can leave gaps anywhere, and can leave unsorted values sorted, so the whole list
        // is rescanned rather than patched.
        DataIsEvenlySpaced = xValues.IsEvenlySpaced(0, xValues.Count, tolerance, out var minSpacing);
        _xSpacing = DataIsEvenlySpaced ? minSpacing : _xSpacing;
        RecomputeSortedAscending(xValues);

        // Update the min completly independently of the spacing
        MinXSpacing = minSpacing;

        // Update the special-values information after a remove operation
        if (DataContainsNaN && DataContainsBoundaryValues)
        {
            var specialValuesCalcs = ValueScanner.ScanFlags<sbyte>(yValues.ItemsArray, 0, yValues.Count);
            DataContainsNaN = specialValuesCalcs.ContainsNaN;
            DataContainsBoundaryValues = specialValuesCalcs.ContainsBoundaryValues;
            return;
        }

        // Only the flag that was set can change, since removal adds no new values.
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

    #endregion
}
