using System.Windows;

namespace SciChart.Charting.StrategyManager
{
    /// <summary>
    /// Is used to find out is a General(default) or Debug(Entitlement checking version) data transformation strategy is used
    /// </summary>
    public interface ITransformationStrategy
    {
        /// <summary>
        /// Transforms <see cref="Point"/> from screen coordinates to data coordinates
        /// </summary>
        Point Transform(Point point);

        /// <summary>
        /// Transforms <see cref="Point"/> from data coordinates to screen coordinates
        /// </summary>
        Point ReverseTransform(Point point);

        /// <summary>
        /// Size of the viewport
        /// </summary>
        Size ViewportSize { get; }
    }
}
