using System.Windows.Controls;

namespace SciChart.Charting.Visuals
{
    /// <summary>
    /// The root grid of a surface's template: the mouse input over the chart reaches the
    /// modifiers from here.
    /// </summary>
    public class MainGrid : Grid, IMainGrid
    {
    }
}
