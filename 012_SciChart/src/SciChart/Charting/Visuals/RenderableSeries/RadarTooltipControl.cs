using System.Windows;

namespace SciChart.Charting.Visuals.RenderableSeries
{
    /// <summary>
    /// Defines ToolTip control for use on radar charts
    /// </summary>    
    public class RadarTooltipControl : TemplatableControl
    {
        /// <summary>
        /// The radar tooltip is its own type so that it can be styled apart from the other
        /// tooltips.
        /// </summary>
        public RadarTooltipControl()
        {
            // This key overrides the one set by the base class, so the theme needs a style for
            // RadarTooltipControl.
            this.DefaultStyleKey = typeof (RadarTooltipControl);
        }
    }
}
