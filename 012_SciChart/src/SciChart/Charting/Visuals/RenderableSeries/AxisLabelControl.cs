using System.Windows;

namespace SciChart.Charting.Visuals.RenderableSeries
{
    /// <summary>
    /// Defines AxisLabel control for use with the <see cref="CursorModifier"/>
    /// </summary>    
    public class AxisLabelControl : TemplatableControl
    {
        /// <summary>
        /// The axis label has no logic of its own here, so its look comes entirely from the style
        /// that matches this key.
        /// </summary>
        public AxisLabelControl()
        {
            // This key overrides the one set by the base class, so the theme needs a style for
            // AxisLabelControl.
            this.DefaultStyleKey = typeof (AxisLabelControl);
        }
    }
}
