/*
 * Chooses the label template for SciChart axis ticks. Numeric tick label view models get
 * NumericDataTemplate, and every other item falls through to the base selector.
 */
using System.Windows;
using SciChart.Charting.Common.Helpers;
using SciChart.Charting.Visuals.Axes.LabelProviders;

internal class NumericLabelDataTemplateSelector : DataTemplateSelector
{
    private DataTemplate _numericDataTemplate;

    public DataTemplate NumericDataTemplate
    {
        get => _numericDataTemplate;
        set
        {
            _numericDataTemplate = value;
            // The field is assigned before UpdateControlTemplate runs, so that call sees the new
            // template.
            UpdateControlTemplate();
        }
    }

    public override DataTemplate SelectTemplate(object item, DependencyObject container)
    {
        if (item is NumericTickLabelViewModel)
        {
            return _numericDataTemplate;
        }

        return base.SelectTemplate(item, container);
    }
}
