using System.Windows;
using System.Windows.Controls;

namespace SciChart.Charting.Visuals.RenderableSeries
{
    /// <summary>
    /// Defines the Resize grip on a scrollbar in SciChart
    /// </summary>    
    public class ScrollbarResizeGrip : Control
    {        
        /// <summary>
        /// The grip has no logic of its own here, and its look and behaviour come entirely from the
        /// templated style.
        /// </summary>
        public ScrollbarResizeGrip()
        {
            // WPF resolves the template through this key, so the theme must define a style for
            // ScrollbarResizeGrip.
            this.DefaultStyleKey = typeof (ScrollbarResizeGrip);
        }
    }
}
