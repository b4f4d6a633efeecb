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
            // A null value yields an empty collection only when the target type is one of the two
            // observable collection types; any other target type falls through and returns null.
            if (value == null)
            {
                if (targetType == typeof (ObservableCollection<IRenderableSeries>))
                    return new RenderableSeriesSourceCollection(new List<IRenderableSeriesViewModel>());

                if (targetType == typeof (ObservableCollection<IRadarPolygonRenderableSeries>))
                    return new RadarRenderableSeriesSourceCollection(new List<IRadarPolygonRenderableSeriesViewModel>());
            }
            
            // Sequences are tried before single view models, so a value that is both a sequence
            // and a view model becomes a collection of its items rather than a one-item
            // collection.
            var renderableSeries = value as IEnumerable<IRenderableSeriesViewModel>;
            var radarPolygonRenderableSeries = value as IEnumerable<IRadarPolygonRenderableSeriesViewModel>;

            // When a value implements both sequence interfaces, the plain renderable series
            // collection wins because it is checked first.
            if (renderableSeries != null) return new RenderableSeriesSourceCollection(renderableSeries);
            if (radarPolygonRenderableSeries != null) return new RadarRenderableSeriesSourceCollection(radarPolygonRenderableSeries);
            
            var rs = value as IRenderableSeriesViewModel;
            var radarRs = value as IRadarPolygonRenderableSeriesViewModel;

            // A single view model is wrapped in a one-item list so the binding target always
            // receives a collection.
            if (rs != null) return new RenderableSeriesSourceCollection(new List<IRenderableSeriesViewModel> { rs });
            if (radarRs != null) return new RadarRenderableSeriesSourceCollection(new List<IRadarPolygonRenderableSeriesViewModel> { radarRs });

            return null;
        }

        public override object ConvertBack(object value, System.Type targetType, object parameter, CultureInfo culture)
        {
            throw new System.NotImplementedException();
        }
    }
}
