using SciChart.Charting.Visuals;
using SciChart.Charting.Visuals.RenderableSeries;

namespace ScichartV6Helpers
{
    public static class Tools
    {
        /// <summary>
        /// True when any series' runtime type name contains "Heatmap"; false when there are no
        /// series.
        /// </summary>
        public static bool IsHeatmap(SciChartSurface surface)
        {
            foreach (var series in surface.RenderableSeries)
            {
                if (series.GetType().ToString().Contains("Heatmap"))
                {
                    return true;
                }
            }
            return false;
        }
    }
}
