using System;

namespace SciChart.Charting.Visuals.RenderableSeries
{
    /// <summary>
    /// Still usable for view models but marked obsolete, so any use raises a compiler warning that
    /// points to XyScatterRenderableSeries.
    /// </summary>
    [Obsolete("The ExtremeScatterRenderableSeries is now obsolete, has been superseded by the new default DirectX implementation in XyScatterRenderableSeries")]
    public class ExtremeScatterRenderableSeriesForMvvm : ExtremeScatterRenderableSeries
    {
        public ExtremeScatterRenderableSeriesForMvvm()
        {
            // WPF requires a DefaultStyleKey in order to locate the default control template. Please be careful to
            // not change the DefaultStyleKey
            this.DefaultStyleKey = (typeof(ExtremeScatterRenderableSeriesForMvvm));
        }
    }
}
