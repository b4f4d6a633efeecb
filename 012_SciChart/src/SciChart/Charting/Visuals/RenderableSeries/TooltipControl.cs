using System.Windows;

namespace SciChart.Charting.Visuals.RenderableSeries
{
    /// <summary>
    /// Defines ToolTip control for use with the <see cref="CursorModifier"/>
    /// </summary>    
    public class TooltipControl : TemplatableControl
    {
        /// <summary>
        /// The look of the tooltip comes entirely from the templated style resolved through this
        /// key.
        /// </summary>
        public TooltipControl()
        {
            // This key overrides the one set by TemplatableControl, so the theme needs a
            // TooltipControl style.
            this.DefaultStyleKey = typeof (TooltipControl);
        }
    }
}
