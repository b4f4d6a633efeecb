/*
 * Chooses a tooltip background brush from a multi-binding of three values: a SeriesInfo
 * collection, a snapping mode and a fallback brush. If the mode is not TooltipToCrosshair, the
 * first series marked for snapping wins. Otherwise the first hit series wins, and failing both,
 * the fallback brush is returned.
 */
using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Windows.Data;
using System.Windows.Media;

using SciChart.Charting.ChartModifiers;
using SciChart.Charting.Model.ChartData;
using SciChart.Charting.Visuals.RenderableSeries;

namespace SciChart.Charting.Common.Databinding
{
    public class CursorTooltipBackgroundConverter : IMultiValueConverter
    {
        public object Convert(

            object[] values, 
            Type targetType, 
            object parameter, 
            CultureInfo culture)
        {
            var seriesInfos = (ObservableCollection<SeriesInfo>)values[0];

            // A second value that is null or not a CursorSnappingMode skips the snapping search,
            // as TooltipToCrosshair does.
            if (values[1] is CursorSnappingMode snappingMode && snappingMode != CursorSnappingMode.TooltipToCrosshair)
            {
                var firstWhereSnappedTo = seriesInfos.FirstOrDefault(si => CursorModifier.GetSnapToSeries((BaseRenderableSeries)si.RenderableSeries));
                
                if (firstWhereSnappedTo != null)
                {
                    return this.GetSeriesInfoBrush(firstWhereSnappedTo);
                }
            }

            var firstWhereHit = seriesInfos.FirstOrDefault(si => si.IsHit);
            
            if (firstWhereHit != null)
            {
                return this.GetSeriesInfoBrush(firstWhereHit);
            }

            // Reached when no series was snapped to or hit, which includes an empty collection.
            return (Brush)values[2];
        }

        private Brush GetSeriesInfoBrush(SeriesInfo seriesInfo)
        {
            // Fill takes priority; a solid brush is built from Stroke only when Fill is null.
            return seriesInfo.Fill != null ? seriesInfo.Fill : new SolidColorBrush(seriesInfo.Stroke);
        }

        public object[] ConvertBack(

            object value, 
            Type[] targetTypes, 
            object parameter, 
            CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
