using System.Windows;
using SciChart.Charting.Visuals;

namespace SciChart.Charting.StrategyManager
{
    /// <summary>
    /// Defines Strategies for data transformations
    /// </summary>
    public interface IStrategyManager
    {
        /// <summary>
        /// Get <see cref="ITransformationStrategy"/>
        /// </summary>
        ITransformationStrategy GetTransformationStrategy();
    }
}
