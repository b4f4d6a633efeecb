/*
 * Series on a ternary chart with XYZ double data and three ternary axes. It checks coordinates for
 * validity and turns data into polygon points for a render pass.
 */
using System.Collections.Generic;
using System.Windows;
using SciChart.Charting.Model.DataSeries;
using SciChart.Charting.Visuals.Axes;

namespace SciChart.Charting.Visuals.RenderableSeries
{
    public interface ITernaryRenderableSeries : IRenderableSeries
    {
        IXyzDataSeries<double, double, double> DataSeries { get; set; }
        ITernaryAxis YAxis { get; set; }
        ITernaryAxis XAxis { get; set; }
        ITernaryAxis ZAxis { get; set; }
        bool IsValidCoord(Point coord);
        /// <summary>
        /// The useForDrawing flag defaults to true.
        /// </summary>
        IEnumerable<Point> GetPolygonPoints(IXyzDataSeries<double, double, double> dataSeries, TernaryRenderPassData renderPassData, bool useForDrawing = true);
    }
}
