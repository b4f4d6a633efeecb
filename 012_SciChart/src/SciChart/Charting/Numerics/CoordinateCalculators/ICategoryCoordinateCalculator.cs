/*
 * Category calculators map between data values and integer indices; the generic form adds typed
 * overloads and a SearchMode overload.
 */
#region

using System;
using SciChart.Charting.Common.Extensions;

#endregion

namespace SciChart.Charting.Numerics.CoordinateCalculators
{
    public interface ICategoryCoordinateCalculator : ICoordinateCalculator<double>
    {
        int TransformDataToIndex(IComparable dataValue);

        IComparable TransformIndexToData(int index);
    }

    public interface ICategoryCoordinateCalculator<T> : ICategoryCoordinateCalculator
    {
        /// <summary>
        /// Matches the base member's parameters but returns T, so callers holding the generic
        /// interface get T, while callers using the base get IComparable.
        /// </summary>
        T TransformIndexToData(int index);
        int TransformDataToIndex(T dataValue);
        int TransformDataToIndex(T dataValue, SearchMode searchMode);
    }
}
