using SciChart.Drawing.Common;

namespace SciChart.Charting.Visuals.RenderableSeries.DrawingProviders
{
    /// <summary>
    /// Draws a series' points as a line with the managed line renderer, on any render context.
    /// </summary>
    internal class ManagedLineDrawingProvider : BaseDrawingProvider<IRenderableSeries>
    {
        public ManagedLineDrawingProvider(IRenderableSeries renderableSeries)
            : base(renderableSeries)
        {
        }

        public override void OnDraw(IRenderContext2D renderContext, IRenderPassData renderPassData)
        {
            if (renderPassData?.PointSeries == null)
            {
                return;
            }
            new LegacyLineRenderer(RenderableSeries, RenderableSeries.IsDigitalLine, RenderableSeries.StrokeDashArray).Draw(renderContext, renderPassData.PointSeries, renderPassData);
        }
    }
}
