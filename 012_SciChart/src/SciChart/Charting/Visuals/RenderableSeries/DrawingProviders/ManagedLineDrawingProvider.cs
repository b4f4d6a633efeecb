using System.Windows.Media;
using SciChart.Drawing.Common;

namespace SciChart.Charting.Visuals.RenderableSeries.DrawingProviders
{
    /// <summary>
    /// Stand-in for LineSeriesDrawingProvider, whose GPU path needs the native engine and whose
    /// other path (LegacyLineRenderer) needs the drawing-manager helpers that wait with it: draws
    /// the series' resampled points as one line with the series' pen, on any render context,
    /// through the managed SeriesRenderer. Lines leaving the viewport are cut at its edge.
    /// </summary>
    internal class ManagedLineDrawingProvider : ISeriesDrawingProvider
    {
        private readonly IRenderableSeries _renderableSeries;

        public ManagedLineDrawingProvider(IRenderableSeries renderableSeries)
        {
            _renderableSeries = renderableSeries;
        }

        public void OnBeginRenderPass(IRenderContext2D renderContext)
        {
        }

        public void OnNotifySeriesPropertyChanged(string propertyName)
        {
        }

        public void OnDraw(IRenderContext2D renderContext, IRenderPassData renderPassData)
        {
            var series = _renderableSeries;
            if (renderPassData?.PointSeries == null)
            {
                return;
            }

            using (var pen = renderContext.CreatePen(series.Stroke, series.AntiAliasing, series.StrokeThickness, series.Opacity, series.StrokeDashArray, PenLineCap.Round))
            {
                var lines = new ClippedPathContextFactory(new LinePathContextFactory(renderContext), renderContext.ViewportSize);
                SeriesRenderer.RenderStroke(lines, pen, renderPassData.PointSeries, renderPassData.XCoordinateCalculator, renderPassData.YCoordinateCalculator, series.IsDigitalLine, series.DrawNaNAs == LineDrawMode.ClosedLines);
            }
        }
    }
}
