/*
 * Adds no settings of its own and only names ScatterRenderableSeries3DForMvvm as its paired series
 * type.
 */
using System;
using SciChart.Charting3D.Visuals.RenderableSeries;

namespace SciChart.Charting3D.Model.ChartSeries
{
    public class ScatterRenderableSeries3DViewModel : BaseRenderableSeries3DViewModel
    {
        public override Type ViewType
        {
            get { return typeof (ScatterRenderableSeries3DForMvvm); }
        }
    }
}
