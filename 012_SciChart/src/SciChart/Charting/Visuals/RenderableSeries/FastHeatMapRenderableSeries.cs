using System;
using SciChart.Charting.Licensing;

namespace SciChart.Charting.Visuals.RenderableSeries
{
    /// <summary>
    /// The heatmap series of before version 5, kept for the code written for it: it draws as the
    /// <see cref="FastNonUniformHeatmapRenderableSeries"/> does.
    /// </summary>
    [Obsolete("The FastHeatmapRenderableSeries has been made obsolete in v5. Please use the FastNonUniformHeatmapRenderableSeries or FastUniformHeatmapRenderableSeries type going forward")]
    [LicenseProvider(typeof(RenderableSeriesQuasaliaLicenseProvider))]
    public class FastHeatMapRenderableSeries : FastNonUniformHeatmapRenderableSeries
    {
        public FastHeatMapRenderableSeries()
        {
            DefaultStyleKey = typeof(FastHeatMapRenderableSeries);
        }
    }
}
