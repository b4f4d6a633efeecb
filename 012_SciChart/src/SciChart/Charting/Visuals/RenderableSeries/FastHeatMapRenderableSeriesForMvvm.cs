/*
 * An obsolete heatmap series subclass whose only change is its default style key, so a style keyed
 * to this type is applied.
 */
using SciChart.Charting.Visuals.RenderableSeries;
using System;

namespace SciChart.Charting.Visuals.RenderableSeries
{
    [Obsolete("The FastHeatmapRenderableSeries has been made obsolete in v5. Please use the FastNonUniformHeatmapRenderableSeries or FastUniformHeatmapRenderableSeries type going forward")]
    public class FastHeatMapRenderableSeriesForMvvm : FastHeatMapRenderableSeries
    {
        public FastHeatMapRenderableSeriesForMvvm()
        {
            DefaultStyleKey = typeof (FastHeatMapRenderableSeriesForMvvm);
        }
    }
}
