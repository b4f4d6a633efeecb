using System.Windows.Controls;

namespace SciChart.Charting.Visuals.RenderableSeries
{
    /// <summary>
    /// Defines a templated placeholder control which hosts legend items
    /// </summary>    
    public class LegendPlaceholder : Control
    {
        /// <summary>
        /// Each placeholder type needs its own default style so that a theme can give it a distinct
        /// template.
        /// </summary>
        public LegendPlaceholder()
        {
            // WPF finds the default template by this key, so a theme must define a style keyed by
            // this type.
            this.DefaultStyleKey = typeof (LegendPlaceholder);
        }
    }
}
