using System.Windows;

namespace SciChart.Charting.Visuals.RenderableSeries
{
    /// <summary>
    /// Defines ToolTip control for use on pie charts
    /// </summary>    
    public class PieTooltipControl : TemplatableControl
    {
        /// <summary>
        /// The pie tooltip is kept apart from TooltipControl so that themes can style the two
        /// differently.
        /// </summary>
        public PieTooltipControl()
        {
            // This key overrides the one set by the base class, so the theme needs a style for
            // PieTooltipControl.
            this.DefaultStyleKey = typeof (PieTooltipControl);
        }
    }
}
