/*
 * Collects a chain of line segments and renders them as one WPF Polyline on the render context's
 * canvas. The constructor calls Begin, which stores the pen, the viewport size and the start
 * point. Each MoveTo clips the segment from the previous point to the new one against the viewport
 * and appends the result. End, also reached through Dispose, turns the collected points into a
 * styled Polyline.
 */
using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Shapes;
using SciChart.Drawing.Common;
using SciChart.Drawing.XamlRasterizer;
using SciChart.Drawing.Utility;

namespace SciChart.Drawing.RenderContext2D
{
    /// <summary>
    /// Represents a path with which we can draw lines, etc
    /// </summary>
    internal class XamlPath2D : IPathDrawingContext
    {
        private readonly XamlRenderContext2D _renderContext;
        private PointCollection _points;
        private Point _startPoint;
        private XamlPen _pen;
        private Size _renderSufaceSize;

        public XamlPath2D(IPen2D pen, XamlRenderContext2D renderContext, double startX, double startY)
        {
            _renderContext = renderContext;
            Begin(pen, startX, startY);
        }

        public void Dispose()
        {
            End();
        }

        public IPathDrawingContext Begin(IPathColor color, double x, double y)
        {
            _pen = (XamlPen)color;
            _renderSufaceSize = _renderContext.ViewportSize;
            _points = new PointCollection();
            _startPoint = new Point(x, y);

            return this;
        }

        public IPathDrawingContext MoveTo(double x, double y)
        {
            Point point = new Point(x, y);
            // ClipLine changes both endpoints by ref to fit the viewport, and the clipped values
            // are what get stored.
            var betweenPointsClipping = RenderContextBase.ClipLine(ref _startPoint, ref point, _renderSufaceSize);
            
            // Only the first segment adds its start point, because each later segment begins where
            // the previous one ended.
            if (_points.Count == 0)
            {
                _points.Add(_startPoint);
            }

            _points.Add(point);

            // The start is reset to the unclipped input, so the next segment is clipped from the
            // true previous point.
            _startPoint = new Point(x, y);

            return this;
        }

        public void End()
        {
            // With no MoveTo call there is only one point, which forms no line, so nothing is
            // added to the canvas.
            if (_points.Count <= 1)
            {
                return;
            }
            
            var polyline = new Polyline()
            {
                StrokeLineJoin = PenLineJoin.Round
            };

            // Pens without antialiasing snap to device pixels and draw with aliased edges.
            polyline.SnapsToDevicePixels = !_pen.Antialiased;
            RenderOptions.SetEdgeMode(polyline, _pen.Antialiased ? EdgeMode.Unspecified : EdgeMode.Aliased);
            polyline.Stroke = _pen.InnerBrush;
            polyline.StrokeDashArray = _pen.StrokeDashArrayAsDoubleCollection;
            polyline.StrokeThickness = _pen.StrokeThickness;
            polyline.StrokeEndLineCap = _pen.StrokeEndLineCap;
            polyline.StrokeStartLineCap = _pen.StrokeEndLineCap;
            polyline.Points = _points;

            _renderContext.Canvas.Children.Add(polyline);
        }
    }
}
