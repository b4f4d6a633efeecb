/*
 * Turns a bound series view model, or a collection of them, into a
 * RenderableSeries3DSourceCollection, so a 3D chart can take its series from view models. A null
 * source bound to an ObservableCollection<IRenderableSeries3D> target gets an empty collection.
 * ConvertBack throws, so the binding can only flow toward the chart.
 */
namespace SciChart.Charting3D.Common.DataBinding
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Windows;
    using System.Windows.Data;

    using SciChart.Charting.Visuals.RenderableSeries;
    using SciChart.Charting3D.RenderableSeries;
    using SciChart.Charting3D.Visuals.RenderableSeries;

    public class ToRenderableSeries3DCollectionConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value == null)
            {
                // A null value with any other target type passes both checks below and ends at the
                // ArgumentException.
                if (targetType == typeof(ObservableCollection<IRenderableSeries3D>))
                {
                    return new RenderableSeries3DSourceCollection(new List<IRenderableSeries3DViewModel>());
                }
            }

            // Collections are tested before single view models, so a value that is both is treated
            // as a collection.
            if (value is IEnumerable<IRenderableSeries3DViewModel> collectionViewModel)
            {
                return new RenderableSeries3DSourceCollection(collectionViewModel);
            }

            if (value is IRenderableSeries3DViewModel viewModel)
            {
                // A single view model is wrapped in a one-element list, so the result is a
                // collection in every case.
                return new RenderableSeries3DSourceCollection(new List<IRenderableSeries3DViewModel>(new[] { viewModel }));
            }

            throw new ArgumentException(string.Format(@"The {0} argument value must implement IEnumerable<IRenderableSeriesViewModel>", value));
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
