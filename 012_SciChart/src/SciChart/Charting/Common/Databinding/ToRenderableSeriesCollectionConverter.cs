using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Windows.Data;
using SciChart.Charting.Model.ChartSeries;
using SciChart.Charting.Visuals.RenderableSeries;

namespace SciChart.Charting.Common.Databinding
{
    public class ToRenderableSeriesCollectionConverter : ValueConverterBase, IValueConverter
    {
        public override object Convert(object value, System.Type targetType, object parameter, CultureInfo culture)
        {
            // A null value yields an empty collection only when the target type is the observable
            // collection of series; any other target type falls through and returns null. (The
            // radar series collections are not built: see the project file.)
            if (value == null)
            {
                if (targetType == typeof (ObservableCollection<IRenderableSeries>))
                    return new RenderableSeriesSourceCollection(new List<IRenderableSeriesViewModel>());
            }
            
            // Sequences are tried before single view models, so a value that is both a sequence
            // and a view model becomes a collection of its items rather than a one-item
            // collection.
            var renderableSeries = value as IEnumerable<IRenderableSeriesViewModel>;

            if (renderableSeries != null) return new RenderableSeriesSourceCollection(renderableSeries);
            
            var rs = value as IRenderableSeriesViewModel;

            // A single view model is wrapped in a one-item list so the binding target always
            // receives a collection.
            if (rs != null) return new RenderableSeriesSourceCollection(new List<IRenderableSeriesViewModel> { rs });

            return null;
        }

        public override object ConvertBack(object value, System.Type targetType, object parameter, CultureInfo culture)
        {
            throw new System.NotImplementedException();
        }
    }
}
