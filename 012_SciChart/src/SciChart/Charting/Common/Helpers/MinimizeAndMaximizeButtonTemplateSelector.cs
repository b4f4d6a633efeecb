/*
 * Template selector with a minimize template and a maximize template that can both be set.
 * SelectTemplate ignores the item and the container and always returns MinimizeTemplate, which is
 * null until it is set.
 */
using SciChart.Charting.Model.ChartSeries;
using System.Windows;
using System.Windows.Controls;

namespace SciChart.Charting.Common.Helpers
{
    public class MinimizeAndMaximizeButtonTemplateSelector : DataTemplateSelector
    {
        private DataTemplate _minimizeTemplate;
        private DataTemplate _maximizeTemplate;

        public DataTemplate MinimizeTemplate
        {
            get { return _minimizeTemplate; }
            set { _minimizeTemplate = value; }
        }

        public DataTemplate MaximizeTemplate
        {
            get { return _maximizeTemplate; }
            set { _maximizeTemplate = value; }
        }

        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            return MinimizeTemplate;
        }
    }
}
