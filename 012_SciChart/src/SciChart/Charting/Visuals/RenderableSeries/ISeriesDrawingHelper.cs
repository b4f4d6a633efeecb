/*
 * Drawing primitives for series: a box between two corner points with a fill, a pen and a gradient
 * rotation angle, a line, a filled polygon, and point markers at many positions.
 */
using System.Windows;
using SciChart.Drawing.Common;
using SciChart.Charting.Visuals.PointMarkers;
using System.Collections.Generic;

namespace SciChart.Charting.Visuals.RenderableSeries
{
    public interface ISeriesDrawingHelper
    {
        void DrawBox(Point pt1, Point pt2, IBrush2D pointFill,IPen2D pointPen, double gradientRotationAngle);
        void DrawLine(Point pt1,Point pt2, IPen2D pointPen);
        void FillPolygon(IBrush2D fillBrush, Point[] points);
        void DrawPoints(IPointMarker pt, IEnumerable<Point> points);
    }
}
