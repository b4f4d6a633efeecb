using SciChart.Core.Framework;

namespace SciChart.Charting.Visuals.Axes
{
    /// <summary>
    /// Only the element's actual size; it does not extend IHitTestable.
    /// </summary>
    public interface ITernaryHitTestable 
    {
        /// <summary>
        /// ActualWidth of underlying element
        /// </summary>
        double ActualWidth { get; }

        /// <summary>
        /// ActualHeight of underlying element
        /// </summary>
        double ActualHeight { get; }
    }
}
