using System;

using SciChart.Charting.Visuals.RenderableSeries;

namespace SciChart.Charting.Model.ChartSeries
{
    /// <summary>
    /// The view model for <see cref="FastMountainRenderableSeries"/>
    /// </summary>
    public class MountainRenderableSeriesViewModel : BaseMountainRenderableSeriesViewModel
    {
        /// <summary>
        /// Gets the type of the View for this ViewModel
        /// </summary>
        public override Type ViewType
        {
            // The fill settings come from BaseMountainRenderableSeriesViewModel. This class only
            // chooses the MVVM mountain view.
            get { return typeof(FastMountainRenderableSeriesForMvvm); }
        }
    }
}
