using System.Collections.Generic;
using SciChart.Charting.Model.ChartSeries;
using SciChart.Charting3D.RenderableSeries;

namespace SciChart.Charting3D.Visuals.RenderableSeries
{
    /// <summary>
    /// The 3D series of a surface kept in step with a collection of series view models: each view
    /// model gives a series of its ViewType, with the view model as its DataContext.
    /// </summary>
    public class RenderableSeries3DSourceCollection : SourceCollectionBase<IRenderableSeries3D, IRenderableSeries3DViewModel>
    {
        public RenderableSeries3DSourceCollection(IEnumerable<IRenderableSeries3DViewModel> collection) : base(collection)
        {
        }

        /// <summary>
        /// The surface that shows the series.
        /// </summary>
        public ISciChart3DSurface ParentSurface { get; set; }
    }
}
