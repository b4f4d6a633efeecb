/*
 * Ternary axis title control whose default style is keyed by its own type.
 */
using System.Windows;
using System.Windows.Controls;

namespace SciChart.Charting.Visuals.Axes.LabelProviders
{
    public class TernaryAxisTitle : ContentControl
    {
        public TernaryAxisTitle()
        {
            DefaultStyleKey = typeof(TernaryAxisTitle);
        }
    }
}
