using System.Windows;

namespace SciChart.Charting.ChartModifiers
{
    /// <summary>
    /// The modifier that pans the chart as the mouse drags it. The sources hold only its axis
    /// choice: an axis whose IncludeAxis is set false, such as a parallel coordinates column axis,
    /// is left out of the pan.
    /// </summary>
    public class ZoomPanModifier : ChartModifierBase
    {
        public static readonly DependencyProperty IncludeAxisProperty = DependencyProperty.RegisterAttached("IncludeAxis", typeof(bool), typeof(ZoomPanModifier), new PropertyMetadata(true));
    }
}
