/*
 * Draws a ternary scatter series by stamping the series point marker at each data point's screen
 * coordinate inside one marker batch. BeginBatch is opened with the marker's own stroke and fill,
 * and EndBatch closes it after the loop, so every Draw call falls between the two.
 */
using System.Windows;
using SciChart.Charting.Visuals.RenderableSeries;
using SciChart.Charting.Visuals.RenderableSeries.DrawingProviders;
using SciChart.Core.Extensions;
using SciChart.Drawing.Common;
using SciChart.Charting.Visuals.PointMarkers;
using SciChart.Charting.Visuals.RenderableSeries.Data;
using SciChart.Charting.Visuals.RenderableSeries.DrawingProviders.SpanCalculator;
using SciChart.Drawing.Extensions;
using System.Windows.Controls;

using SciChart.Charting.Model.DataSeries;

namespace SciChart.Charting.Visuals.RenderableSeries.DrawingProviders
{
    public class TernaryScatterSeriesDrawingProvider : BaseTernarySeriesDrawingProvider<TernaryScatterRenderableSeries>
    {
        public TernaryScatterSeriesDrawingProvider(TernaryScatterRenderableSeries renderableSeries)
            : base(renderableSeries)
        {
        }

        public override void OnDraw(IRenderContext2D renderContext, IRenderPassData renderPassData)
        {
            var dataSeries = this.RenderableSeries.DataSeries;
            IPointMarker pointMarker = this.RenderableSeries.GetPointMarker();
            var renderPassData1 = (TernaryRenderPassData) renderPassData;
            if (dataSeries == null || !dataSeries.HasValues || renderPassData1 == null) return;

            pointMarker.BeginBatch(renderContext, pointMarker.Stroke, pointMarker.Fill);

            for (int i = 0; i < this.RenderableSeries.DataSeries.Count; i++)
            {
                // The palette provider may restyle the marker for point i before it is drawn;
                // points that fail IsValidCoord are skipped after this.
                UsePointMarkerPaletteProvider(this.RenderableSeries.PaletteProvider, pointMarker, i);
                var jo = renderPassData1.Calculators.GetIntersectionCoord(dataSeries, i);
                if (!this.RenderableSeries.IsValidCoord(jo)) continue;

                // The coordinate shifts left and up by half the marker size, so a 10 by 10 marker
                // at (50, 40) is drawn from (45, 35).
                jo.X = jo.X - pointMarker.Width/2;
                jo.Y = jo.Y - pointMarker.Height/2;

                pointMarker.Draw(renderContext, jo.ToEnumerable());
            }
            pointMarker.EndBatch(renderContext);
        }
    }
}
