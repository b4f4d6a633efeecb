using System;

using SciChart.Core.Extensions;
using SciChart.Data.Model;

// This partial class implements the OnInsert-functionality.

internal sealed partial class DoubleSByteDistributionCalculator
{
    #region BaseDataDistributionCalculator-overrides

    public override void OnInsert(ISciList<double> xValues, ISciList<sbyte> yValues, int indexWhereInserted, int insertedCount, bool acceptsUnsortedData)
    {
        HandleInsert(xValues, yValues, indexWhereInserted, insertedCount);

        if (!acceptsUnsortedData && !DataIsSortedAscending)
        {
            throw new InvalidOperationException(StringResources.GetString(82784));
        }
    }

    #endregion

    #region Updating the data-distribution info on insert

    // Handles insert to data series: updates the data-distribution information based on 'insertedCount' newly inserted X-values.
    private void HandleInsert(ISciList<double> xValues, ISciList<sbyte> yValues, int indexWhereInserted, int insertedCount)
    {
        // If insertedCount is 0 this is one before indexWhereInserted.
        int lastInsertedIndex = indexWhereInserted + insertedCount - 1;

        // Check the order of the inserted chunk and its joins with the neighbouring values
        if (DataIsSortedAscending)
        {
            var chunkIsSorted = insertedCount == 1 || xValues.IsSortedAscending(indexWhereInserted, insertedCount);
            // Both joins must hold: the first inserted value is not below its predecessor and the
            // last is not above its successor.
            DataIsSortedAscending = chunkIsSorted
                && (indexWhereInserted == 0 || xValues[indexWhereInserted] >= xValues[indexWhereInserted - 1])
                && (lastInsertedIndex >= xValues.Count - 1 || xValues[lastInsertedIndex] <= xValues[lastInsertedIndex + 1]);
        }

        double step = 1d;
        var tolerance = _xSpacing * SpacingTolerance;

        var isEvenlyDistributed = insertedCount == 1 || xValues.IsEvenlySpaced(indexWhereInserted, insertedCount, tolerance, out step);

        // Update current minimum X-spacing
        if (insertedCount > 1)
        {
            MinXSpacing = step < MinXSpacing ? step : MinXSpacing;
        }

        // Update data distribution property
        if (!isEvenlyDistributed)
        {
            DataIsEvenlySpaced = false;
        }

        // A multi-value chunk inserted among existing values must match the current spacing.
        if (xValues.Count > insertedCount && insertedCount >= 2 && Math.Abs(_xSpacing - step) > tolerance)
        {
            DataIsEvenlySpaced = false;
        }

        // Compare the step between the previous value and the first inserted value with the X spacing
        if (indexWhereInserted > 0)
        {
            var previousXValue = GetX(xValues[indexWhereInserted - 1]);
            var diff = GetX(xValues[indexWhereInserted]) - previousXValue;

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

            // Like append, the spacing follows this gap only while the data remain even.
            _xSpacing = DataIsEvenlySpaced ? diff : _xSpacing;
            MinXSpacing = diff < MinXSpacing && diff != 0 ? diff : MinXSpacing;
        }

        // Compare the step between the last inserted value and the next value with the X spacing
        if (lastInsertedIndex < xValues.Count - 1)
        {
            var lastXValue = GetX(xValues[lastInsertedIndex]);
            var diff = GetX(xValues[lastInsertedIndex + 1]) - lastXValue;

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

            // This can overwrite the spacing just set from the leading gap; both are equal within
            // tolerance when still even.
            _xSpacing = DataIsEvenlySpaced ? diff : _xSpacing;
            MinXSpacing = diff < MinXSpacing && diff != 0 ? diff : MinXSpacing;
        }

        // Update the spacing value when the series consists of the inserted values only
        if (indexWhereInserted == 0 && lastInsertedIndex >= xValues.Count - 1)
        {
            _xSpacing = DataIsEvenlySpaced ? step : _xSpacing;
        }

        // Calculate the special values distribution
        UpdateSpecialValuesDistributionOnAppend(yValues, indexWhereInserted, insertedCount);
    }

    #endregion
}
