/*
 * Implements IRenderContext2D on four things a derived context supplies: the operation layers, the
 * viewport size, and the line, polygon and sprite-batch path contexts. Higher-level calls reduce
 * to these. Rectangles and triangles become polygons; lines, outlines and dashes become lines; and
 * sprites become batches placed by their centres. Text is placed by measuring a WPF TextBlock and
 * then calling DrawText. Calls with no generic form, such as brush, pen, texture and text drawing,
 * throw NotSupportedException until a derived context overrides them. The flush-style calls all
 * end in Layers.Flush.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using MathNet.Numerics.LinearAlgebra.Double;
using SciChart.Drawing.VisualXcceleratorRasterizer;

namespace SciChart.Drawing.Common
{
    /// <summary>
    /// Base of the render contexts. A derived context supplies its device: the layers, the viewport
    /// size and the line, polygon and sprite-batch path contexts. Lines, polylines, rectangles and
    /// the IRenderContext2D drawing calls are built here on those path contexts.
    /// </summary>
    public abstract class RenderContextBase : IRenderContext2D
    {
        /// <summary>
        /// Held by reference, so sprites stored by one context are seen by every context given the
        /// same dictionary.
        /// </summary>
        private readonly Dictionary<FontCacheKey, ISprite2D> _fontCache;

        protected RenderContextBase(Dictionary<FontCacheKey, ISprite2D> fontCache)
        {
            _fontCache = fontCache;
        }

        /// <summary>
        /// The text sprites cached by the surface and shared by its contexts.
        /// </summary>
        protected Dictionary<FontCacheKey, ISprite2D> FontCache
        {
            get { return _fontCache; }
        }

        public abstract RenderOperationLayers Layers { get; }

        public abstract Size ViewportSize { get; }

        public abstract void Clear();

        /// <summary>
        /// Callers here use each MoveTo result as the context for the next point, and call End once
        /// after the last point.
        /// </summary>
        public abstract IPathDrawingContext BeginLine(IPen2D pen, double startX, double startY);

        public abstract IPathDrawingContext BeginPolygon(IBrush2D brush, double startX, double startY, double gradientRotationAngle = 0.0);

        public abstract IPathDrawingContext BeginSpriteBatch(ISprite2D sprite, double centerX, double centerY, double? width = null, double? height = null);

        public abstract void Dispose();

        /// <summary>
        /// Clear(Brush) and CreatePathColor depend on the CreateBrush overloads, so they throw too
        /// until a derived context overrides them.
        /// </summary>
        public virtual IBrush2D CreateBrush(Color color, double opacity = 1.0, bool? alphaBlend = null)
        {
            throw new NotSupportedException();
        }

        public virtual IBrush2D CreateBrush(Brush brush, double opacity = 1.0, TextureMappingMode textureMappingMode = TextureMappingMode.PerScreen)
        {
            throw new NotSupportedException();
        }

        public virtual IPen2D CreatePen(Color color, bool antiAliasing, float strokeThickness, double opacity = 1.0, double[] strokeDashArray = null, PenLineCap strokeEndLineCap = PenLineCap.Round)
        {
            throw new NotSupportedException();
        }

        public virtual ISprite2D CreateSprite(FrameworkElement fe)
        {
            throw new NotSupportedException();
        }

        public virtual ISprite2D CreateSprite(WriteableBitmap spriteContent)
        {
            throw new NotSupportedException();
        }

        public virtual ITexture2D CreateTexture(int width, int height, TextureFormats textureFormat = TextureFormats.Bgra8)
        {
            throw new NotSupportedException();
        }

        public virtual bool IsCompatibleType<T>(T obj)
        {
            return false;
        }

        /// <summary>
        /// Gives this context when the derived type also implements IExtremeRenderContext2D,
        /// otherwise null.
        /// </summary>
        public virtual IExtremeRenderContext2D AsExtremeRenderContext()
        {
            return this as IExtremeRenderContext2D;
        }

        public virtual void SetPrimitivesCachingEnabled(bool bEnabled)
        {
        }

        public virtual void DisposeResourceAfterDraw(IDisposable disposable)
        {
            // Disposes at the call itself, not after any later flush of Layers.
            disposable.Dispose();
        }

        public virtual void FillRectangle(IBrush2D brush, Point pt1, Point pt2, double gradientRotationAngle = 0.0)
        {
            // Clipping first keeps the polygon inside the viewport. A rectangle wholly outside
            // collapses: pt1 (-10,-10) and pt2 (-5,-5) both become (0,0).
            ClipRectangle(ref pt1, ref pt2);
            // The four corners run pt1, (pt2.X, pt1.Y), pt2, (pt1.X, pt2.Y), in order around the
            // rectangle.
            FillPolygon(brush, new[] { pt1, new Point(pt2.X, pt1.Y), pt2, new Point(pt1.X, pt2.Y) }, gradientRotationAngle);
        }

        public virtual void FillRectangle(int color, Point pt1, Point pt2)
        {
            throw new NotSupportedException();
        }

        public virtual void FillArea(IBrush2D brush, IEnumerable<Tuple<Point, Point>> lines, bool isVerticalChart = false, double gradientRotationAngle = 0.0)
        {
            throw new NotSupportedException();
        }

        public virtual void DrawEllipse(IPen2D strokePen, IBrush2D fillBrush, Point center, double width, double height)
        {
            // Forwards a single centre to DrawEllipses, which throws unless overridden.
            DrawEllipses(strokePen, fillBrush, new[] { center }, width, height);
        }

        public virtual void DrawEllipses(IPen2D strokePen, IBrush2D fillBrush, IEnumerable<Point> centres, double width, double height)
        {
            throw new NotSupportedException();
        }

        public virtual void DrawSprite(ISprite2D srcSprite, Point destPoint)
        {
            // Uses the whole sprite as the source rectangle.
            DrawSprite(srcSprite, new Rect(0, 0, srcSprite.Width, srcSprite.Height), destPoint);
        }

        public virtual void DrawSprite(ISprite2D srcSprite, Rect srcRect, Point destPoint)
        {
            DrawSprites(srcSprite, srcRect, new[] { destPoint });
        }

        public virtual void DrawSprites(ISprite2D sprite2D, IEnumerable<Point> points)
        {
            DrawSprites(sprite2D, new Rect(0, 0, sprite2D.Width, sprite2D.Height), points);
        }

        /// <summary>
        /// Each point is the top left corner of one copy of the sprite; the copies are drawn as one
        /// sprite batch.
        /// </summary>
        public virtual void DrawSprites(ISprite2D sprite2D, Rect srcRect, IEnumerable<Point> points)
        {
            IPathDrawingContext batch = null;
            foreach (Point point in points)
            {
                // Batches take sprite centres, so the top-left point is shifted by half the source
                // size. Point (10,20) with a 4 by 6 source gives centre (12,23).
                double x = point.X + srcRect.Width / 2;
                double y = point.Y + srcRect.Height / 2;
                // The first point opens the batch with the source size, and later points join the
                // same batch. No points open nothing.
                batch = batch == null ? BeginSpriteBatch(sprite2D, x, y, srcRect.Width, srcRect.Height) : batch.MoveTo(x, y);
            }

            batch?.End();
        }

        public virtual void DrawSprites(ISprite2D sprite2D, IEnumerable<Rect> dstRects)
        {
            foreach (Rect rect in dstRects)
            {
                // Each rectangle opens its own one-sprite batch, because a batch takes its width
                // and height only when it is opened.
                BeginSpriteBatch(sprite2D, rect.X + rect.Width / 2, rect.Y + rect.Height / 2, rect.Width, rect.Height).End();
            }
        }

        public virtual void DrawTexture(ITexture2D texture, Rect viewportRect, TextureFiltering filtering = TextureFiltering.Point)
        {
            // Passes isUniform as false.
            DrawTexture(texture, viewportRect, filtering, false);
        }

        public virtual void DrawTexture(ITexture2D texture, Rect viewportRect, TextureFiltering filtering, bool isUniform)
        {
            throw new NotSupportedException();
        }

        public virtual void DrawHeightTextureContours(ITexture2D texture, ITexture2D heightsTexture, Rect viewportRect, Color color, float thickness, float interval, float offset, float zmin, float zmax)
        {
            throw new NotSupportedException();
        }

        public virtual void DrawPixelsVertically(int xLeft, int xRight, int yStartBottom, int yEndTop, IList<int> pixelColorsArgb, double opacity, bool yAxisIsFlipped)
        {
            throw new NotSupportedException();
        }

        public virtual void DrawPixelsVertically(int xLeft, int xRight, int[] yCoordinates, IList<int> pixelColorsArgb, double opacity, bool isUniform, bool yAxisIsFlipped)
        {
            throw new NotSupportedException();
        }

        public virtual Size MeasureText(string text, float fontSize, FontFamily fontFamily, FontWeight fontWeight, FontStyle fontStyle)
        {
            // Creating a TextBlock needs a thread that can create WPF elements. The unlimited
            // available size means no wrapping narrows the measured width.
            TextBlock textBlock = new TextBlock { Text = text, FontSize = fontSize, FontFamily = fontFamily, FontWeight = fontWeight, FontStyle = fontStyle };
            textBlock.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
            return textBlock.DesiredSize;
        }

        public virtual void DrawText(Point topLeft, string text, float fontSize, FontFamily fontFamily, FontWeight fontWeight, FontStyle fontStyle, Color foreColor)
        {
            throw new NotSupportedException();
        }

        public virtual void DrawText(Rect dstBoundingRect, Color foreColor, float fontSize, string text, FontFamily fontFamily, FontWeight fontWeight, FontStyle fontStyle)
        {
            // Only the rectangle's top-left corner is used; its size neither clips nor wraps the
            // text.
            DrawText(dstBoundingRect.TopLeft, text, fontSize, fontFamily, fontWeight, fontStyle, foreColor);
        }

        public void DrawLine(IPen2D pen, Point pt1, Point pt2)
        {
            // Opens a line at pt1, adds pt2 and ends it in one chain.
            BeginLine(pen, pt1.X, pt1.Y).MoveTo(pt2.X, pt2.Y).End();
        }

        /// <summary>
        /// Draws one connected line through the points. Fewer than two points draw nothing.
        /// </summary>
        public void DrawLines(IPen2D pen, IEnumerable<Point> points)
        {
            IPathDrawingContext line = null;
            foreach (Point point in points)
            {
                // The first point opens the line and each later point extends it through the
                // context returned by the previous call.
                line = line == null ? BeginLine(pen, point.X, point.Y) : line.MoveTo(point.X, point.Y);
            }

            line?.End();
        }

        public void FillPolygon(IBrush2D brush, IEnumerable<Point> points, double gradientRotationAngle = 0.0)
        {
            IPathDrawingContext polygon = null;
            foreach (Point point in points)
            {
                // Same pattern as DrawLines. The rotation angle goes only to the opening
                // BeginPolygon call.
                polygon = polygon == null ? BeginPolygon(brush, point.X, point.Y, gradientRotationAngle) : polygon.MoveTo(point.X, point.Y);
            }

            polygon?.End();
        }

        /// <summary>
        /// Clips both corners of a rectangle to the viewport.
        /// </summary>
        protected void ClipRectangle(ref Point pt1, ref Point pt2)
        {
            // Clamps each coordinate into 0 to width and 0 to height. In a 100 by 50 viewport, pt2
            // (120,60) becomes (100,50).
            Size size = ViewportSize;
            pt1 = new Point(Math.Min(Math.Max(pt1.X, 0.0), size.Width), Math.Min(Math.Max(pt1.Y, 0.0), size.Height));
            pt2 = new Point(Math.Min(Math.Max(pt2.X, 0.0), size.Width), Math.Min(Math.Max(pt2.Y, 0.0), size.Height));
        }

        /// <summary>
        /// Clips the segment to the viewport rectangle (0, 0, width, height). A segment wholly
        /// outside is left as it is, and false is returned.
        /// </summary>
        public static bool ClipLine(ref Point pt1, ref Point pt2, Size viewportSize)
        {
            double x1 = pt1.X, y1 = pt1.Y, x2 = pt2.X, y2 = pt2.Y;
            // Clips local copies, which are written back only when part of the segment is inside.
            if (!WriteableBitmapExtensions.CohenSutherlandLineClip(new Rect(0, 0, viewportSize.Width, viewportSize.Height), ref x1, ref y1, ref x2, ref y2))
            {
                return false;
            }

            pt1 = new Point(x1, y1);
            pt2 = new Point(x2, y2);
            return true;
        }

        public static bool ClipLineToViewport(ref Point pt1, ref Point pt2, Size viewportSize)
        {
            // Same result as ClipLine.
            return ClipLine(ref pt1, ref pt2, viewportSize);
        }

        #region IRenderContext2D drawing calls

        public virtual void Clear(Brush brush)
        {
            // The temporary brush is disposed once the fill is done.
            using (IBrush2D brush2D = CreateBrush(brush))
            {
                Clear(brush2D);
            }
        }

        public virtual void Clear(IBrush2D brush)
        {
            // Covers the whole viewport through FillRectangle, which clips and fills a polygon.
            FillRectangle(brush, new Point(0, 0), new Point(ViewportSize.Width, ViewportSize.Height));
        }

        public virtual void Line(float x0, float y0, float x1, float y1, IPen2D pen)
        {
            DrawLine(pen, new Point(x0, y0), new Point(x1, y1));
        }

        public virtual void VerticalLine(float x, IPen2D pen)
        {
            // Spans the full viewport height, from 0 down to its height.
            Line(x, 0f, x, (float)ViewportSize.Height, pen);
        }

        public virtual void HorizontalLine(float y, IPen2D pen)
        {
            Line(0f, y, (float)ViewportSize.Width, y, pen);
        }

        public virtual void LineCap(float x0, float y0, float x1, float y1, PenLineCap lineCap, float lineThickness, Color color)
        {
            throw new NotSupportedException();
        }

        public virtual void IndependentPolyline(float[] x1, float[] y1, float[] x2, float[] y2, int count, IPen2D pen)
        {
            // Draws count separate segments, from (x1[i], y1[i]) to (x2[i], y2[i]); every array
            // needs at least count elements.
            for (int i = 0; i < count; i++)
            {
                Line(x1[i], y1[i], x2[i], y2[i], pen);
            }
        }

        /// <summary>
        /// Draws the dashes of the segment that lie inside the viewport. The dash position carries
        /// over in the context, so consecutive segments continue one pattern.
        /// </summary>
        public virtual void DashedLine(float x0, float y0, float x1, float y1, IDashSplittingContext dashSplittingContext, IPen2D pen)
        {
            // A new enumerator is made per segment; only the splitting context keeps state from
            // one segment to the next.
            DashedLineEnumerator dashes = new DashedLineEnumerator();
            dashes.SetLine(new Point(x0, y0), new Point(x1, y1), ViewportSize, dashSplittingContext);
            while (dashes.MoveNext())
            {
                LineSegment dash = dashes.Current;
                // Each visible dash becomes its own line.
                DrawLine(pen, new Point(dash.StartX, dash.StartY), new Point(dash.EndX, dash.EndY));
            }
        }

        public virtual void DashedIndependentPolyline(float[] x1, float[] y1, float[] x2, float[] y2, int count, double[] dashArray, IPen2D pen)
        {
            // One context, reset once with the dash array, serves every segment, so the pattern
            // runs on across segments instead of restarting.
            DashSplittingContext context = new DashSplittingContext();
            context.Reset(dashArray);
            for (int i = 0; i < count; i++)
            {
                DashedLine(x1[i], y1[i], x2[i], y2[i], context, pen);
            }
        }

        public virtual void ThickLines(float x0, float y0, float x1, float y1, IPen2D pen)
        {
            // Drawn as a plain line; any thickness comes from the pen.
            Line(x0, y0, x1, y1, pen);
        }

        public virtual void DashedThickLine(float x0, float y0, float x1, float y1, double[] dashArray, IPen2D pen)
        {
            // A one-segment polyline, so the dash pattern starts fresh for this line.
            DashedIndependentPolyline(new[] { x0 }, new[] { y0 }, new[] { x1 }, new[] { y1 }, 1, dashArray, pen);
        }

        public virtual void DashedThickIndependentPolyline(float[] x1, float[] y1, float[] x2, float[] y2, int count, double[] dashArray, IPen2D pen)
        {
            DashedIndependentPolyline(x1, y1, x2, y2, count, dashArray, pen);
        }

        public virtual void DrawString(string text, float x, float y, float angle, Color textColor, FontFamily fontFamily, float size, FontWeight fontWeight, FontStretch fontStretch, FontStyle fontStyle, Thickness paddingOffset, HorizontalAlignment horizontalAnchorPoint, VerticalAlignment verticalAnchorPoint)
        {
            // Any nonzero angle throws, because only unrotated text is placed here.
            if (angle != 0f)
            {
                throw new NotSupportedException();
            }

            Size textSize = MeasureText(text, size, fontFamily, fontWeight, fontStyle);
            // With x 100, padding left 5 and text width 40, a Right anchor gives 65 and Center
            // gives 85. Left and Stretch give 105.
            double left = x + paddingOffset.Left - AnchorOffset(textSize.Width, horizontalAnchorPoint == HorizontalAlignment.Center, horizontalAnchorPoint == HorizontalAlignment.Right);
            // A Bottom anchor lifts the text by its full height and Center by half; Top and
            // Stretch leave it in place.
            double top = y + paddingOffset.Top - AnchorOffset(textSize.Height, verticalAnchorPoint == VerticalAlignment.Center, verticalAnchorPoint == VerticalAlignment.Bottom);
            DrawText(new Point(left, top), text, size, fontFamily, fontWeight, fontStyle, textColor);
        }

        private static double AnchorOffset(double extent, bool centre, bool far)
        {
            return centre ? extent / 2 : far ? extent : 0.0;
        }

        public virtual void DrawMultilineString(string text, float x, float y, float angle, Color textColor, FontFamily fontFamily, float size, FontWeight fontWeight, FontStretch fontStretch, FontStyle fontStyle, Thickness paddingOffset, HorizontalAlignment horizontalAnchorPoint, VerticalAlignment verticalAnchorPoint, TextWrapping textWrapping)
        {
            // Uses a line spacing of 0.
            DrawMultilineString(text, x, y, angle, textColor, fontFamily, size, fontWeight, fontStretch, fontStyle, paddingOffset, horizontalAnchorPoint, verticalAnchorPoint, textWrapping, 0f);
        }

        /// <summary>
        /// Each line of the text is drawn below the previous one, lineSpacing further apart than
        /// its measured height. Wrapping is not applied.
        /// </summary>
        public virtual void DrawMultilineString(string text, float x, float y, float angle, Color textColor, FontFamily fontFamily, float size, FontWeight fontWeight, FontStretch fontStretch, FontStyle fontStyle, Thickness paddingOffset, HorizontalAlignment horizontalAnchorPoint, VerticalAlignment verticalAnchorPoint, TextWrapping textWrapping, float lineSpacing)
        {
            float lineTop = y;
            // Splits on '\n' only, so with "\r\n" breaks each line keeps its '\r'. Every line is
            // anchored on its own at x.
            foreach (string line in text.Split('\n'))
            {
                DrawString(line, x, lineTop, angle, textColor, fontFamily, size, fontWeight, fontStretch, fontStyle, paddingOffset, horizontalAnchorPoint, verticalAnchorPoint);
                // Each step is that line's measured height plus lineSpacing. Heights of 16 with
                // spacing 4 put the tops at y, y + 20 and y + 40.
                lineTop += (float)MeasureText(line, size, fontFamily, fontWeight, fontStyle).Height + lineSpacing;
            }
        }

        public virtual void DrawImage(WriteableBitmap bitmap, float x1, float y1, float x2, float y2, float angle, float imageOpacity)
        {
            throw new NotSupportedException();
        }

        public virtual void DrawSprites(IList<SpritePoint> points, ISprite2D sprite, ISprite2D strokeSprite = null)
        {
            foreach (SpritePoint point in points)
            {
                // Each point is drawn separately, not as one batch.
                DrawSprite(point.X, point.Y, sprite, strokeSprite);
            }
        }

        /// <summary>
        /// The sprite, and the stroke sprite over it, are centred on x, y.
        /// </summary>
        public virtual void DrawSprite(float x, float y, ISprite2D sprite, ISprite2D strokeSprite = null)
        {
            // Moves the centre to the top-left corner: a 10 by 10 sprite at (50,50) is drawn from
            // (45,45).
            DrawSprite(sprite, new Point(x - sprite.Width / 2, y - sprite.Height / 2));
            if (strokeSprite != null)
            {
                DrawSprite(strokeSprite, new Point(x - strokeSprite.Width / 2, y - strokeSprite.Height / 2));
            }
        }

        public virtual void DrawSprite(float x, float y, ISprite2D sprite, VxSpriteAnchor anchorParams, ISprite2D strokeSprite = null, float scale = 1.0f, float angle = 0.0f)
        {
            throw new NotSupportedException();
        }

        public virtual void PolylineCap(float[] x, float[] y, int count, IPen2D lineCap, float capsOffsetX = 0.0f, float capsOffsetY = 0.0f)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Every three consecutive points form one filled triangle.
        /// </summary>
        public virtual void DrawTriangleStrip(float[] x, float[] y, int count, IBrush2D brush)
        {
            // count points give count - 2 triangles, 0-1-2, 1-2-3 and so on, each filled as its
            // own polygon. Five points give three triangles, and fewer than three give none.
            for (int i = 2; i < count; i++)
            {
                FillPolygon(brush, new[] { new Point(x[i - 2], y[i - 2]), new Point(x[i - 1], y[i - 1]), new Point(x[i], y[i]) });
            }
        }

        public virtual void FillEllipse(float x, float y, float width, float height, IBrush2D brush)
        {
            // Turns the top-left box into the centre DrawEllipse takes. The null pen means fill
            // only.
            DrawEllipse(null, brush, new Point(x + width / 2, y + height / 2), width, height);
        }

        public virtual void DrawEllipse(float x, float y, float width, float height, IPen2D pen)
        {
            DrawEllipse(pen, null, new Point(x + width / 2, y + height / 2), width, height);
        }

        public virtual void FillRect(float x, float y, float w, float h, IBrush2D brush)
        {
            // The second corner is (x + w, y + h), and FillRectangle clips both corners to the
            // viewport.
            FillRectangle(brush, new Point(x, y), new Point(x + w, y + h));
        }

        public virtual void DrawRect(float x, float y, float w, float h, IPen2D pen)
        {
            // Five points, the last repeating the first, close the outline as one line.
            DrawLines(pen, new[] { new Point(x, y), new Point(x + w, y), new Point(x + w, y + h), new Point(x, y + h), new Point(x, y) });
        }

        public virtual void CloseGeometry()
        {
            throw new NotSupportedException();
        }

        public virtual void DrawGeometry(double[] xs, double[] y1s, double[] y2s, double xOffset, double yOffset, int points, double xCoordMultiplierInner, double coordTransformationOffsetX, double yCoordMultiplierInner, double offsetY, Color penColor, Color brushColor)
        {
            throw new NotSupportedException();
        }

        public virtual void DrawPath(Color color, Color backgroundColor, bool antialias, double[] penData, Point penOffset, int penCount, double[] brushData, Point brushOffset, int brushCount)
        {
            throw new NotSupportedException();
        }

        public virtual void DispatchRenderOperations()
        {
            // Only flushes Layers; DrawRenderOperations and FlushContent do the same.
            Layers.Flush();
        }

        public virtual void OnBeginFrame(Size newRenderSize)
        {
        }

        public virtual void OnEndFrame()
        {
        }

        public virtual void DrawRenderOperations()
        {
            Layers.Flush();
        }

        /// <summary>
        /// The factory opens a line for a pen and a polygon for a brush.
        /// </summary>
        public virtual IPathContextFactory CreatePathContextFactory()
        {
            return new PathContextFactory(this);
        }

        public virtual IPointMarkerPathContextFactory CreatePointMarkerPathContextFactory()
        {
            throw new NotSupportedException();
        }

        public virtual IPathColor CreatePathColor(Color color)
        {
            return CreatePathColor(color, 1.0);
        }

        public virtual IPathColor CreatePathColor(Color color, double opacity)
        {
            // The brush itself serves as the path colour, which PathContextFactory relies on when
            // it casts non-pen colours to IBrush2D.
            return CreateBrush(color, opacity);
        }

        public virtual IPen2D CreatePenPath(IPathColor color, double startX, double startY, double strokeThickness_unitedToDevice, PenLineCap strokeEndLineCap = PenLineCap.Flat, Thickness border_unitedToDevice = new Thickness(), double[] strokeDashArray = null)
        {
            // Passes on the colour, thickness, dash array and line cap, with anti-aliasing on and
            // opacity 1.
            return CreatePen(color.Color, true, (float)strokeThickness_unitedToDevice, 1.0, strokeDashArray, strokeEndLineCap);
        }

        public virtual IBrush2D CreateBrushPath(IPathColor color, double startX, double startY)
        {
            // Makes a brush from the colour alone, at the default opacity.
            return CreateBrush(color.Color);
        }

        public virtual void DrawPath(IPen2D pen, IBrush2D brush, DenseMatrix geometry)
        {
            throw new NotSupportedException();
        }

        public virtual void PopulateGroupCachedContent(IPathColor color, double[] xData, double[] yData, Point thicknesContribution, int count, PenLineCap strokeEndLineCap)
        {
            throw new NotSupportedException();
        }

        public virtual void Draw2GroupCachedContents(List<IPen2D> pens, IBrush2D fillColor)
        {
            throw new NotSupportedException();
        }

        public virtual void FlushContent(bool cacheContent)
        {
            Layers.Flush();
        }

        public virtual void DisposePenBrush()
        {
        }

        #endregion

        /// <summary>
        /// Picks a line or a polygon by the runtime type of the colour passed to Begin.
        /// </summary>
        private sealed class PathContextFactory : IPathContextFactory
        {
            private readonly RenderContextBase _context;

            public PathContextFactory(RenderContextBase context)
            {
                _context = context;
            }

            public IPathDrawingContext Begin(IPathColor color, double startX, double startY)
            {
                IPen2D pen = color as IPen2D;
                // A pen opens a line; any other colour is cast to IBrush2D, so a colour that is
                // neither throws InvalidCastException.
                return pen != null ? _context.BeginLine(pen, startX, startY) : _context.BeginPolygon((IBrush2D)color, startX, startY);
            }
        }
    }
}
