using SciChart.Data.Model;

// This partial class implements the OnUpdate-functionality.

internal sealed partial class DoubleSByteDistributionCalculator
{
    #region BaseDataDistributionCalculator-overrides

    public override void OnUpdate(ISciList<sbyte> yValues, int indexWhereUpdated, int updatedCount, bool acceptsUnsortedData)
    {
        UpdateSpecialValuesDistributionOnUpdate(yValues, indexWhereUpdated, updatedCount);
    }

    private void UpdateSpecialValuesDistributionOnUpdate(ISciList<sbyte> yValues, int indexWhereUpdated, int updatedCount)
    {
        // When both flags are set, an update may have removed the last special value, so the whole
        // list is rescanned.
        if (DataContainsNaN && DataContainsBoundaryValues)
        {
            var specialValuesCalcs = ValueScanner.ScanFlags<sbyte>(yValues.ItemsArray, 0, yValues.Count);
            DataContainsNaN = specialValuesCalcs.ContainsNaN;
            DataContainsBoundaryValues = specialValuesCalcs.ContainsBoundaryValues;
            return;
        }

        // When neither flag is set, new special values can only come from the updated range.
        if (!DataContainsNaN && !DataContainsBoundaryValues)
        {
            var specialValuesCalcs = ValueScanner.ScanFlags<sbyte>(yValues.ItemsArray, indexWhereUpdated, updatedCount);
            DataContainsNaN = specialValuesCalcs.ContainsNaN;
            DataContainsBoundaryValues = specialValuesCalcs.ContainsBoundaryValues;
            return;
        }

        // A flag that was true needs a full rescan to clear it; a flag that was false only needs
        // the updated range.
        DataContainsNaN = DataContainsNaN
            ? yValues.ContainsNaN(0, yValues.Count)
            : yValues.ContainsNaN(indexWhereUpdated, updatedCount);

        DataContainsBoundaryValues = DataContainsBoundaryValues
            ? yValues.ContainsBoundaryValues(0, yValues.Count)
            : yValues.ContainsBoundaryValues(indexWhereUpdated, updatedCount);
    }

    #endregion
}
