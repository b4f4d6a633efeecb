// Part of the OxyPlot.Wpf stand-in: OxyPlot.Core's render context over a WPF DrawingContext, used by
// PlotView.OnRender. It draws polylines, polygons and text, measures text and clips; OxyPlot.Core's
// RenderContextBase turns line segments, rectangles and ellipses into polylines and polygons. No
// images: none of the CT Manager's plot models has one.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Media;

namespace OxyPlot.Wpf
{
    internal class DrawingContextRenderContext : RenderContextBase
    {
        private readonly DrawingContext drawingContext;
        private readonly double pixelsPerDip;
        private bool clipped;

        public DrawingContextRenderContext(DrawingContext drawingContext, double pixelsPerDip)
        {
            this.drawingContext = drawingContext;
            this.pixelsPerDip = pixelsPerDip;
            RendersToScreen = true;
        }

        public override void DrawLine(IList<ScreenPoint> points, OxyColor stroke, double thickness, double[] dashArray, LineJoin lineJoin, bool aliased)
        {
            Pen pen = CreatePen(stroke, thickness, dashArray, lineJoin);
            if (pen != null && points.Count > 1)
            {
                drawingContext.DrawGeometry(null, pen, CreateGeometry(points, false));
            }
        }

        public override void DrawPolygon(IList<ScreenPoint> points, OxyColor fill, OxyColor stroke, double thickness, double[] dashArray, LineJoin lineJoin, bool aliased)
        {
            Brush brush = CreateBrush(fill);
            Pen pen = CreatePen(stroke, thickness, dashArray, lineJoin);
            if ((brush != null || pen != null) && points.Count > 1)
            {
                drawingContext.DrawGeometry(brush, pen, CreateGeometry(points, true));
            }
        }

        /// <summary>
        /// The alignments count -1 for left or top, 0 for center or middle and 1 for right or bottom,
        /// so the text box, cut to maxSize where given, is moved back by (alignment + 1) halves of its
        /// size, then turned about p.
        /// </summary>
        public override void DrawText(ScreenPoint p, string text, OxyColor fill, string fontFamily, double fontSize, double fontWeight, double rotation, HorizontalAlignment horizontalAlignment, VerticalAlignment verticalAlignment, OxySize? maxSize)
        {
            Brush brush = CreateBrush(fill);
            if (string.IsNullOrEmpty(text) || brush == null)
            {
                return;
            }
            FormattedText formattedText = FormatText(text, fontFamily, fontSize, fontWeight, brush);
            var size = new Size(Math.Min(formattedText.Width, maxSize?.Width ?? double.MaxValue), Math.Min(formattedText.Height, maxSize?.Height ?? double.MaxValue));
            var origin = new Point(-((int)horizontalAlignment + 1) * size.Width / 2, -((int)verticalAlignment + 1) * size.Height / 2);
            Matrix matrix = Matrix.Identity;
            matrix.Rotate(rotation);
            matrix.Translate(p.X, p.Y);
            drawingContext.PushTransform(new MatrixTransform(matrix));
            if (maxSize.HasValue)
            {
                drawingContext.PushClip(new RectangleGeometry(new Rect(origin, size)));
            }
            drawingContext.DrawText(formattedText, origin);
            if (maxSize.HasValue)
            {
                drawingContext.Pop();
            }
            drawingContext.Pop();
        }

        /// <summary>
        /// OxyPlot measures the titles it does not have too, so null text measures empty.
        /// </summary>
        public override OxySize MeasureText(string text, string fontFamily, double fontSize, double fontWeight)
        {
            if (string.IsNullOrEmpty(text))
            {
                return OxySize.Empty;
            }
            FormattedText formattedText = FormatText(text, fontFamily, fontSize, fontWeight, Brushes.Black);
            return new OxySize(formattedText.Width, formattedText.Height);
        }

        /// <summary>
        /// A new clip replaces the one set before.
        /// </summary>
        public override bool SetClip(OxyRect clippingRectangle)
        {
            ResetClip();
            drawingContext.PushClip(new RectangleGeometry(new Rect(clippingRectangle.Left, clippingRectangle.Top, clippingRectangle.Width, clippingRectangle.Height)));
            clipped = true;
            return true;
        }

        public override void ResetClip()
        {
            if (clipped)
            {
                drawingContext.Pop();
            }
            clipped = false;
        }

        private FormattedText FormatText(string text, string fontFamily, double fontSize, double fontWeight, Brush brush)
        {
            FontFamily family = string.IsNullOrEmpty(fontFamily) ? SystemFonts.MessageFontFamily : new FontFamily(fontFamily);
            var typeface = new Typeface(family, FontStyles.Normal, FontWeight.FromOpenTypeWeight((int)fontWeight), FontStretches.Normal);
            return new FormattedText(text, CultureInfo.CurrentCulture, FlowDirection.LeftToRight, typeface, fontSize, brush, pixelsPerDip);
        }

        private static Brush CreateBrush(OxyColor color)
        {
            if (color.IsInvisible())
            {
                return null;
            }
            var brush = new SolidColorBrush(Color.FromArgb(color.A, color.R, color.G, color.B));
            brush.Freeze();
            return brush;
        }

        /// <summary>
        /// OxyPlot gives dashes in device-independent units and WPF in pen thicknesses.
        /// </summary>
        private static Pen CreatePen(OxyColor stroke, double thickness, double[] dashArray, LineJoin lineJoin)
        {
            Brush brush = CreateBrush(stroke);
            if (brush == null || thickness <= 0)
            {
                return null;
            }
            var pen = new Pen(brush, thickness)
            {
                LineJoin = lineJoin == LineJoin.Round ? PenLineJoin.Round : lineJoin == LineJoin.Bevel ? PenLineJoin.Bevel : PenLineJoin.Miter
            };
            if (dashArray != null)
            {
                pen.DashStyle = new DashStyle(dashArray.Select(dash => dash / thickness), 0);
            }
            pen.Freeze();
            return pen;
        }

        private static StreamGeometry CreateGeometry(IList<ScreenPoint> points, bool closed)
        {
            var geometry = new StreamGeometry();
            using (StreamGeometryContext context = geometry.Open())
            {
                context.BeginFigure(new Point(points[0].X, points[0].Y), closed, closed);
                context.PolyLineTo(points.Skip(1).Select(point => new Point(point.X, point.Y)).ToList(), true, false);
            }
            geometry.Freeze();
            return geometry;
        }
    }
}
