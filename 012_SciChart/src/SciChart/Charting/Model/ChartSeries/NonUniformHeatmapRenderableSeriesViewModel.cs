using System;

using SciChart.Charting.Visuals.RenderableSeries;

namespace SciChart.Charting.Model.ChartSeries
{
    /// <summary>
    /// Represents the ViewModel for the <see cref="FastNonUniformHeatmapRenderableSeries"/>
    /// </summary>
    public class NonUniformHeatmapRenderableSeriesViewModel : BaseHeatmapRenderableSeriesViewModel
    {
        /// <summary>
        /// Gets the type of the View
        /// </summary>
        public override Type ViewType
        {
            // The heatmap settings live in BaseHeatmapRenderableSeriesViewModel. This class only
            // maps to the non-uniform MVVM view.
            get { return typeof(FastNonUniformHeatmapRenderableSeriesForMvvm); }
        }
    }
}
