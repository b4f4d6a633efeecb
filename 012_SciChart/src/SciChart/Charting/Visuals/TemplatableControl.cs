using System.Windows.Controls;

namespace SciChart.Charting.Visuals
{
    /// <summary>
    /// A content control whose look comes from its <see cref="ContentControl.ContentTemplate"/> or
    /// from the theme style keyed by its type. The base of the axes and the label and tooltip
    /// controls.
    /// </summary>
    public class TemplatableControl : ContentControl
    {
        public TemplatableControl()
        {
            DefaultStyleKey = typeof(TemplatableControl);
        }
    }
}
