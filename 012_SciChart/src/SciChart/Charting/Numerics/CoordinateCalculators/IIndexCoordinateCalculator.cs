#region

using SciChart.Core.Framework;
using SciChart.Data.Model;

#endregion

namespace SciChart.Charting.Numerics.CoordinateCalculators
{
    /// <summary>
    /// Represents a coordinate calculator that operates in terms of indices (as double), can optimize transform operations for non-depth visual data
    /// </summary>
    public interface IIndexCoordinateCalculator : ICoordinateCalculator<double>
    {
        /// <summary>
        /// These two convert between a double index and a data value, in opposite directions.
        /// </summary>
        double TransformIndexToData(double index);
        double TransformDataToIndex(double dataValue);
    }
}
