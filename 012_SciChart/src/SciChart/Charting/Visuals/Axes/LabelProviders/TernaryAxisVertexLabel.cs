/*
 * Ternary axis vertex label control whose default style is keyed by its own type.
 */
using System.Windows;
using System.Windows.Controls;

namespace SciChart.Charting.Visuals.Axes.LabelProviders
{
    public class TernaryAxisVertexLabel : ContentControl
    {
        public TernaryAxisVertexLabel()
        {
            DefaultStyleKey = typeof(TernaryAxisVertexLabel);
        }
    }
}
