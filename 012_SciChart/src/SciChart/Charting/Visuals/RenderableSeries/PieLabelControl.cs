using System.Windows;

namespace SciChart.Charting.Visuals.RenderableSeries
{
    /// <summary>
    /// Defines Label control for use on pie charts
    /// </summary>    
    public class PieLabelControl : TemplatableControl
    {
        /// <summary>
        /// The look of the pie label comes entirely from the templated style resolved through this
        /// key.
        /// </summary>
        public PieLabelControl()
        {
            // This key overrides the one set by the base class, so the theme needs a style for
            // PieLabelControl.
            this.DefaultStyleKey = typeof (PieLabelControl);
        }
    }
}
