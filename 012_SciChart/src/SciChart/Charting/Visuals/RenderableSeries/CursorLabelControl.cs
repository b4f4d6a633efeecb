using System.Windows;

namespace SciChart.Charting.Visuals.RenderableSeries
{
    /// <summary>
    /// Defines CursorLabel control for use with the <see cref="CursorModifier"/>
    /// </summary>    
    public class CursorLabelControl : TemplatableControl
    {
        /// <summary>
        /// The cursor label has no logic of its own here, so its look comes entirely from the style
        /// that matches this key.
        /// </summary>
        public CursorLabelControl()
        {
            // This key overrides the one set by the base class, so the theme needs a style for
            // CursorLabelControl.
            this.DefaultStyleKey = typeof (CursorLabelControl);
        }
    }
}
