using System.Windows;

namespace SciChart.Charting.ChartModifiers
{
    /// <summary>
    /// The base of the modifiers that zoom the chart by a fraction of its range. The sources hold
    /// only its axis choice: an axis whose IncludeAxis is set false, such as a parallel coordinates
    /// column axis, is left out of the zoom.
    /// </summary>
    public abstract class RelativeZoomModifierBase : ChartModifierBase
    {
        public static readonly DependencyProperty IncludeAxisProperty = DependencyProperty.RegisterAttached("IncludeAxis", typeof(bool), typeof(RelativeZoomModifierBase), new PropertyMetadata(true));
    }
}
