/*
 * Fills a ternary polygon series, outlines it and places the series name at the centre of its
 * bounding box. The fill uses the points from GetPolygonPoints, while the outline is drawn from
 * each data point's own screen coordinate, with the last point joined back to the first. The name
 * label is a single TextBlock kept on the parent surface's ModifierSurface. Each draw takes it off
 * and, only when the series is visible, measures it, positions it and puts it back.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using SciChart.Charting.Visuals.PointMarkers;
using SciChart.Charting.Visuals.RenderableSeries.Data;
using SciChart.Charting.Visuals.RenderableSeries.DrawingProviders;
using SciChart.Charting.Visuals.RenderableSeries.DrawingProviders.SpanCalculator;
using SciChart.Core.Extensions;
using SciChart.Drawing.Common;
using SciChart.Drawing.Extensions;
using SciChart.Charting.Visuals.Axes;
using System.Windows.Shapes;
using System.Windows.Media;

using SciChart.Charting.Model.DataSeries;

namespace SciChart.Charting.Visuals.RenderableSeries.DrawingProviders
{
    public class TernaryPolygonSeriesDrawingProvider : BaseTernarySeriesDrawingProvider<TernaryPolygonRenderableSeries>
    {
        /// <summary>
        /// There is one label per provider instance, reused on every draw rather than created anew.
        /// </summary>
        private readonly TextBlock seriesNameLabel = new TextBlock();
        public override void OnDraw(IRenderContext2D renderContext, IRenderPassData renderPassData)
        {
            var dataSeries = this.RenderableSeries.DataSeries;
            var renderPassData1 = (TernaryRenderPassData) renderPassData;
            if (dataSeries == null || !dataSeries.HasValues || renderPassData1 == null) return;

            using (var brush = renderContext.CreateBrush(this.RenderableSeries.Fill, this.RenderableSeries.Opacity,
                TextureMappingMode.PerPrimitive))
            {
                var ners = this.RenderableSeries.GetPolygonPoints(dataSeries, renderPassData1, true);
                var path = new Line
                {
                    Stroke = new SolidColorBrush(this.RenderableSeries.Stroke),
                    StrokeThickness = this.RenderableSeries.StrokeThickness,
                    Opacity = this.RenderableSeries.Opacity
                };
                renderContext.FillPolygon(brush, ners);
                using (var linePen = renderContext.GetStyledPen(path, true))
                {
                    // This is the closing edge from the last data point back to the first, skipped
                    // if either end is not a valid coordinate.
                    var jo1 =
                        renderPassData1.Calculators.GetIntersectionCoord(dataSeries, 0);
                    var jo2 =
                        renderPassData1.Calculators.GetIntersectionCoord(dataSeries, this.RenderableSeries.DataSeries.Count - 1);
                    if (this.RenderableSeries.IsValidCoord(jo1) && this.RenderableSeries.IsValidCoord(jo2))
                    {
                        renderContext.DrawLine(linePen, jo1, jo2);
                    }
                    // These are the edges between consecutive points; an invalid point drops only
                    // the edges touching it.
                    for (int i = 0; i < this.RenderableSeries.DataSeries.Count - 1; i++)
                    {
                        jo1 = renderPassData1.Calculators.GetIntersectionCoord(dataSeries, i);
                        jo2 = renderPassData1.Calculators.GetIntersectionCoord(dataSeries, i + 1);
                        if (this.RenderableSeries.IsValidCoord(jo1) && this.RenderableSeries.IsValidCoord(jo2))
                        {
                            renderContext.DrawLine(linePen, jo1, jo2);
                        }
                    }
                }
                var xErs = ners.Select(r => r.X);
                var yErs = ners.Select(r => r.Y);


                var citi = this.RenderableSeries.GetParentSurface().ModifierSurface;
                // The label is removed first so repeated draws never add it twice, and so a hidden
                // series leaves no label behind.
                citi.Children.Remove(this.seriesNameLabel);
                if (this.RenderableSeries.IsVisible)
                {
                    this.seriesNameLabel.Text = dataSeries.SeriesName;
                    this.seriesNameLabel.MeasureArrange();
                    var maxk = new Point(xErs.Max(), yErs.Max());
                    var mink = new Point(xErs.Min(), yErs.Min());
                    var arThisDude = this.seriesNameLabel.DesiredSize;
                    // maxX - (maxX - minX)/2 is the midpoint, and half the label size is then
                    // subtracted to centre it. Example: X from 100 to 300 with a 40 wide label
                    // gives 200 - 20 = 180.
                    var mintsXDude = maxk.X - (maxk.X - mink.X)/2 - arThisDude.Width/2;
                    var mintsYDude = maxk.Y - (maxk.Y - mink.Y)/2 - arThisDude.Height/2;
                    this.seriesNameLabel.CanvasXy(mintsXDude, mintsYDude);
                    citi.Children.Add(this.seriesNameLabel);
                }
            }
        }
    }
}
