using System;

using SciChart.Charting.Visuals.RenderableSeries;

namespace SciChart.Charting.Model.ChartSeries
{
    /// <summary>
    /// The view model for <see cref="FastLineRenderableSeries"/>
    /// </summary>
    public class LineRenderableSeriesViewModel : LabelCapableRenderableSeriesViewModel
    {
        /// <summary>
        /// Gets the type of the View for this ViewModel
        /// </summary>
        public override Type ViewType
        {
            // Line series keep the default point-style label provider from
            // LabelCapableRenderableSeriesViewModel.
            get { return typeof(FastLineRenderableSeriesForMvvm); }
        }
    }
}
