using System.Windows.Controls;

namespace SciChart.Charting.Visuals.Axes
{
    /// <summary>
    /// The part of the surface's template at one side of the chart that holds the axes aligned to
    /// that side.
    /// </summary>
    public class AxisArea : ItemsControl
    {
    }
}
