using System.Windows;
using System.Windows.Controls;

namespace SciChart.Charting.Visuals.RenderableSeries
{
    /// <summary>
    /// Defines the visible viewport area on a scrollbar in SciChart
    /// </summary>    
    public class ScrollbarViewport : Control
    {        
        /// <summary>
        /// The viewport has no logic of its own here, so everything it shows comes from the style
        /// that matches this key.
        /// </summary>
        public ScrollbarViewport()
        {
            // WPF resolves the template through this key, so the theme must define a style for
            // ScrollbarViewport.
            this.DefaultStyleKey = typeof (ScrollbarViewport);
        }
    }
}
