/*
 * Picks a DataTemplate for an item and its container, and raises an event when the template choice
 * changes.
 */
namespace SciChart.Charting.Common.Helpers
{
    using System;
    using System.Windows;

    public interface IDataTemplateSelector
    {
        DataTemplate SelectTemplate(object item, DependencyObject container);

        event EventHandler DataTemplateChanged;
    }
}
