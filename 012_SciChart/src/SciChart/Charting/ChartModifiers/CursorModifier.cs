using System.Windows;
using SciChart.Charting.Visuals.RenderableSeries;

namespace SciChart.Charting.ChartModifiers
{
    /// <summary>
    /// The crosshair modifier. Of it, the sources hold what its tooltip bindings read: the settings
    /// it takes from each series, as attached properties (the template of the series' tooltip and
    /// whether the tooltip snaps to the series).
    /// </summary>
    public class CursorModifier : ChartModifierBase
    {
        public static readonly DependencyProperty TooltipTemplateProperty = DependencyProperty.RegisterAttached("TooltipTemplate", typeof(DataTemplate), typeof(CursorModifier), new PropertyMetadata(null));

        public static readonly DependencyProperty SnapToSeriesProperty = DependencyProperty.RegisterAttached("SnapToSeries", typeof(bool), typeof(CursorModifier), new PropertyMetadata(false));

        public static DataTemplate GetTooltipTemplate(BaseRenderableSeries series)
        {
            return series == null ? null : (DataTemplate)series.GetValue(TooltipTemplateProperty);
        }

        public static void SetTooltipTemplate(BaseRenderableSeries series, DataTemplate value)
        {
            series.SetValue(TooltipTemplateProperty, value);
        }

        public static bool GetSnapToSeries(BaseRenderableSeries series)
        {
            return (bool)series.GetValue(SnapToSeriesProperty);
        }

        public static void SetSnapToSeries(BaseRenderableSeries series, bool value)
        {
            series.SetValue(SnapToSeriesProperty, value);
        }
    }
}
