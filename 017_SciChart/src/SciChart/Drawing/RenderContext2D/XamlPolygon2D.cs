using System;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Windows.Shapes;
using SciChart.Data.Utility;
using SciChart.Drawing.Common;
using SciChart.Drawing.XamlRasterizer;

namespace SciChart.Drawing.RenderContext2D
{
	/// <summary>
	/// Collects polygon points and adds one filled Polygon, with no stroke, to the canvas when the
	/// path ends.
	/// </summary>
	internal class XamlPolygon2D : IPathDrawingContext
	{
		private readonly XamlRenderContext2D _renderContext2D;
		private readonly double _gradientRotationAngle;
		private XamlBrush _brush;
		private PointCollection _points;
		
		/// <summary>
		/// It's ViewportRect, expected by brush gradient transform
		/// even if polygon can have smaller rect.
		/// Brush will be transformed to it's ViewportRect,
		/// and then polygon will draw just part of the gradient defined by its rect
		/// to fill the whole brush rect.
		/// </summary>
		private Rect _viewportRect;

		/// <summary>
		/// It's ViewportRect, where the gradient brush will be drawn
		/// with further drawn polygon clipped by this rect
		/// </summary>
		private Rect _polygonRect;

		public XamlPolygon2D(IBrush2D brush, XamlRenderContext2D renderContext2D, double startX, double startY, double gradientRotationAngle = 0.0)
		{
			_renderContext2D = renderContext2D;
			_gradientRotationAngle = gradientRotationAngle;
			
			_viewportRect = Rect.Empty;
			_polygonRect = Rect.Empty;

			Begin(brush, startX, startY);
		}

		/// <summary>
		/// It's ViewportRect, expected by brush gradient transform
		/// even if polygon can have smaller rect.
		/// Brush will be transformed to it's ViewportRect,
		/// and then polygon will draw just part of the gradient defined by its rect
		/// to fill the whole brush rect.
		/// </summary>
		public Rect ViewportRect
		{
			get { return _viewportRect; }
			set { _viewportRect = value; }
		}

		/// <summary>
		/// It's ViewportRect, where the gradient brush will be drawn
		/// with further drawn polygon clipped by this rect
		/// </summary>
		public Rect PolygonRect
		{
			get { return _polygonRect; }
			set { _polygonRect = value; }
		}

		public IPathDrawingContext Begin(IPathColor color, double x, double y)
		{
			_brush = (XamlBrush)color;
			
			_points = new PointCollection();
			_points.Add(new Point(x, y));

			return this;
		}

		public IPathDrawingContext MoveTo(double x, double y)
		{
			_points.Add(new Point(x, y));
			return this;
		}

		public void End()
		{
			// Fewer than three points give no area, so nothing is added.
			if (_points.Count < 3)
			{
				return;
			}

			// If no rects were set, the gradient spans the whole viewport and the polygon rect is
			// the bounds of the points.
			_viewportRect = _viewportRect.IsEmpty ? new Rect(_renderContext2D.ViewportSize) : _viewportRect;

			_polygonRect = _polygonRect.IsEmpty ? CalculateBounds(_points) : _polygonRect;
			Brush brush = this._brush.StretchBrushToViewportSize(_viewportRect, _polygonRect, _gradientRotationAngle);

			var polygon = new Polygon{StrokeThickness = 0, Points = _points, Fill = brush};
			
			_renderContext2D.Canvas.Children.Add(polygon);
		}

		private Rect CalculateBounds(PointCollection points)
		{
			var left = points.Select(point => point.X).Min();
			var right = points.Select(point => point.X).Max();
			var bottom = points.Select(point => point.Y).Min();
			var top = points.Select(point => point.Y).Max();

			// Here "bottom" is the smallest screen Y. Rect accepts the corners in any order.
			return new Rect(new Point(left, bottom), new Point(right, top));
		}

		/// <summary>
		/// Dispose ends the path, so a using block is enough to draw it.
		/// </summary>
		public void Dispose()
		{
			End();
		}
	}
}
