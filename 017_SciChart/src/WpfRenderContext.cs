/*
 * Implements the render context by building WPF elements instead of drawing pixels. Each draw call
 * creates a Shape, TextBlock, Image or cloned element, positions it with Canvas.SetLeft/SetTop and
 * adds it to the render canvas. Brushes and pens are PathBrush and StrokePen objects, and the draw
 * methods cast back to those types. Line and polygon path contexts collect points from Begin and
 * MoveTo, and add a single element in End, which Dispose calls. The stored viewport size is used
 * throughout to cull or clip geometry, and Dispose puts the canvas into the parent grid.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Shapes;
using System.Xml;

using SciChart.Core.Extensions;
using SciChart.Core.Utility;
using SciChart.Drawing.Common;
using SciChart.Drawing.Utility;

internal class WpfRenderContext : RenderContextBase
{
    /// <summary>
    /// Grid that receives the canvas in Dispose. It may be null, in which case Dispose does
    /// nothing.
    /// </summary>
    private readonly Grid parentGrid;

    /// <summary>
    /// Canvas that every drawn element is added to. Clear empties it.
    /// </summary>
    private readonly Canvas canvas;

    /// <summary>
    /// Viewport size fixed at construction. FillRectangle, DrawTextCore, DrawPixelsVertically and
    /// the path contexts use it to cull or clip.
    /// </summary>
    private readonly Size viewportSize;

    private readonly RenderOperationLayers layers = new RenderOperationLayers();

    public WpfRenderContext(Grid grid, Canvas renderCanvas, Size size, Dictionary<FontCacheKey, ISprite2D> fontCache) : base(fontCache)
    {
        this.parentGrid = grid;
        this.canvas = renderCanvas;
        this.viewportSize = size;
    }

    public override RenderOperationLayers Layers => this.layers;

    public override Size ViewportSize => this.viewportSize;

    public Canvas RenderCanvas
    {
        get
        {
            return this.canvas;
        }
    }

    /// <summary>
    /// Rebuilds the colour from its four channels and wraps it in a PathBrush. The alphaBlend
    /// argument is not used.
    /// </summary>
    public override IBrush2D CreateBrush(Color color, double opacity = 1.0, bool? alphaBlend = null)
    {
        return new PathBrush(Color.FromArgb(color.A, color.R, color.G, color.B), opacity);
    }

    /// <summary>
    /// A null brush becomes a transparent PathBrush. Otherwise CloneCurrentValue stores a separate
    /// copy, so later changes to the caller's brush do not reach the stored one.
    /// </summary>
    public override IBrush2D CreateBrush(System.Windows.Media.Brush brush, double opacity = 1.0, TextureMappingMode textureMappingMode = TextureMappingMode.PerScreen)
    {
        if (brush == null)
        {
            return new PathBrush(Brushes.Transparent, opacity);
        }

        return new PathBrush(brush.CloneCurrentValue(), opacity);
    }

    public override IPen2D CreatePen(Color color, bool antiAliasing, float strokeThickness, double opacity = 1.0, double[] strokeDashArray = null, PenLineCap strokeEndLineCap = PenLineCap.Round)
    {
        return new StrokePen(color, antiAliasing, strokeThickness, opacity, strokeDashArray);
    }

    /// <summary>
    /// Wraps the element as a sprite. DrawSpriteCore places copies of it, never the element itself.
    /// </summary>
    public override ISprite2D CreateSprite(FrameworkElement fe)
    {
        return new ElementSprite(fe);
    }

    /// <summary>
    /// Puts the bitmap in an Image control so that bitmap sprites go through the same
    /// element-cloning path as other sprites.
    /// </summary>
    public override ISprite2D CreateSprite(System.Windows.Media.Imaging.WriteableBitmap spriteContent)
    {
        return new ElementSprite(new System.Windows.Controls.Image { Source = spriteContent });
    }

    public override void Clear()
    {
        RenderCanvas.Children.Clear();
    }

    public override void DrawSprites(ISprite2D sprite2D, IEnumerable<Point> points)
    {
        foreach (Point point in points)
        {
            // Rect.Empty makes DrawSpriteCore size each copy from the sprite's own Width and
            // Height.
            DrawSpriteCore(sprite2D, Rect.Empty, point);
        }
    }

    public override void DrawSprites(ISprite2D sprite2D, IEnumerable<Rect> dstRects)
    {
        foreach (Rect rect in dstRects)
        {
            // Each destination rect supplies both the position and the size of its copy.
            DrawSpriteCore(sprite2D, rect, rect.TopLeft);
        }
    }

    public override void DrawSprite(ISprite2D srcSprite, Point destPoint)
    {
        DrawSpriteCore(srcSprite, Rect.Empty, destPoint);
    }

    /// <summary>
    /// A WPF element can have only one visual parent, so each draw needs its own instance. Sprites
    /// that are not ElementSprite, or that have no element, are silently ignored.
    /// </summary>
    private void DrawSpriteCore(ISprite2D sprite, Rect destRect, Point destPoint)
    {
        ElementSprite elementSprite = sprite as ElementSprite;
        FrameworkElement element = elementSprite != null ? elementSprite.Element : null;

        if (element == null)
        {
            return;
        }

        Shape shape = element as Shape;

        if (shape != null)
        {
            // Shapes are re-created from their runtime type with a parameterless constructor, and
            // only StrokeThickness, Stroke and Fill are copied. Other shape properties, such as an
            // ellipse's geometry settings, come from the new instance's defaults.
            Shape clone = (Shape)Activator.CreateInstance(shape.GetType());

            if (clone == null)
            {
                return;
            }

            clone.StrokeThickness = shape.StrokeThickness;
            clone.Stroke = shape.Stroke;
            clone.Fill = shape.Fill;
            element = clone;
        }
        else
        {
            // Any other element is cloned through a XAML save-and-load round trip, which copies
            // whatever XamlWriter can serialise.
            element = CloneElement(element);
        }

        // An empty destRect means a point draw, so the sprite's size is used. Otherwise the copy
        // is stretched to the rect's size.
        element.Width = destRect.IsEmpty ? sprite.Width : destRect.Width;
        element.Height = destRect.IsEmpty ? sprite.Height : destRect.Height;

        Canvas.SetLeft(element, destPoint.X);
        Canvas.SetTop(element, destPoint.Y);
        canvas.Children.Add(element);
    }

    private FrameworkElement CloneElement(FrameworkElement element)
    {
        // Serialises the element to a XAML string and parses it back into a new element tree with
        // no parent.
        return (FrameworkElement)XamlReader.Load(XmlReader.Create(new StringReader(XamlWriter.Save(element))));
    }

    /// <summary>
    /// Nothing is drawn for transparent brushes or for rectangles that lie wholly beyond one edge
    /// of the viewport. For example, with a 200-wide viewport, x values of 250 and 300 return
    /// early.
    /// </summary>
    public override void FillRectangle(IBrush2D brush, Point pt1, Point pt2, double gradientRotationAngle = 0.0)
    {
        if (brush.IsTransparent)
        {
            return;
        }

        if (pt1.X < 0.0 && pt2.X < 0.0)
        {
            return;
        }

        if (pt1.Y < 0.0 && pt2.Y < 0.0)
        {
            return;
        }

        if (pt1.Y > ViewportSize.Height && pt2.Y > ViewportSize.Height || pt1.X > ViewportSize.Width && pt2.X > ViewportSize.Width)
        {
            return;
        }

        // The unclipped rectangle is kept so it can be handed to the polygon as ViewportRect, next
        // to the clipped bounds.
        Rect box = new Rect(pt1, pt2);

        ClipRectangle(ref pt1, ref pt2);

        Rect clippedBox = new Rect(pt1, pt2);

        // The using block matters because disposing the context calls End, which is what adds the
        // polygon. The four corners are visited in the order pt1, (pt2.X, pt1.Y), pt2, (pt1.X,
        // pt2.Y), using the clipped points.
        using (PolygonPathContext polygonDrawingContext = (PolygonPathContext)BeginPolygon(brush, pt1.X, pt1.Y, gradientRotationAngle))
        {
            polygonDrawingContext.ViewportRect = box;
            polygonDrawingContext.PolygonBounds = clippedBox;
            polygonDrawingContext.MoveTo(pt2.X, pt1.Y);
            polygonDrawingContext.MoveTo(pt2.X, pt2.Y);
            polygonDrawingContext.MoveTo(pt1.X, pt2.Y);
        }
    }

    public override void FillRectangle(int color, Point pt1, Point pt2)
    {
        throw new System.NotImplementedException();
    }

    public override void FillArea(IBrush2D brush, IEnumerable<Tuple<Point, Point>> lines, bool isVerticalChart = false, double gradientRotationAngle = 0.0)
    {
        throw new System.NotImplementedException();
    }

    public override void DrawEllipse(IPen2D strokePen, IBrush2D fillBrush, Point center, double width, double height)
    {
        // Delegates to DrawEllipses with a one-element array, so a single ellipse follows the same
        // sizing and centring rules.
        DrawEllipses(
            strokePen,
            fillBrush,
            new Point[]
            {
                            center
            },
            width,
            height);
    }

    public override void DrawEllipses(IPen2D strokePen, IBrush2D fillBrush, IEnumerable<Point> centres, double width, double height)
    {
        // Zero or negative sizes are clamped to 0, while NaN passes through unchanged because the
        // check excludes it.
        double ellipseWidth = width;

        if (!width.IsNaN() && width <= 0.0)
        {
            ellipseWidth = 0.0;
        }

        double ellipseHeight = height;

        if (!height.IsNaN() && height <= 0.0)
        {
            ellipseHeight = 0.0;
        }

        // The enumerator is handled by hand, the same way foreach would do it, and the finally
        // block disposes it even if creating an element throws.
        IEnumerator<Point> enumerator = centres.GetEnumerator();

        try
        {
            while (enumerator.MoveNext())
            {
                Point current = enumerator.Current;

                // The pen and brush are cast to StrokePen and PathBrush, so other implementations
                // would throw InvalidCastException. A null pen gives no stroke, and a null brush
                // gives no fill.
                var ellipse = new Ellipse
                {
                    StrokeThickness = ((strokePen != null) ? strokePen.StrokeThickness : 0f),
                    Stroke = ((strokePen != null) ? ((StrokePen)strokePen).StrokeBrush : null),
                    Fill = ((fillBrush != null) ? ((PathBrush)fillBrush).Brush : null),
                    Width = ellipseWidth,
                    Height = ellipseHeight
                };
                // Shifts the ellipse by half its size so the point is its centre. For example,
                // centre (50, 50) with width 10 puts the left edge at 45.
                Canvas.SetLeft(ellipse, current.X - ellipseWidth * 0.5);
                Canvas.SetTop(ellipse, current.Y - ellipseHeight * 0.5);
                canvas.Children.Add(ellipse);
            }
        }
        finally
        {
            if (enumerator != null)
            {
                enumerator.Dispose();
            }
        }
    }

    /// <summary>
    /// Removes the grid's child at index 1 and inserts this canvas in that slot. The grid must
    /// already have at least two children, or RemoveAt throws ArgumentOutOfRangeException.
    /// </summary>
    public override void Dispose()
    {
        if (parentGrid != null)
        {
            parentGrid.Children.RemoveAt(1);
        }

        Grid grid = this.parentGrid;

        if (grid == null)
        {
            return;
        }

        grid.Children.Insert(1, this.canvas);
    }

    public override IPathDrawingContext BeginLine(IPen2D pen, double startX, double startY)
    {
        return new LinePathContext(pen, this, startX, startY);
    }

    public override IPathDrawingContext BeginPolygon(IBrush2D brush, double startX, double startY, double gradientRotationAngle = 0.0)
    {
        return new WpfRenderContext.PolygonPathContext(brush, this, startX, startY, gradientRotationAngle);
    }

    /// <summary>
    /// The optional width and height are not passed on. The batch context always uses the sprite's
    /// own size.
    /// </summary>
    public override IPathDrawingContext BeginSpriteBatch(ISprite2D sprite, double centerX, double centerY, double? width = null, double? height = null)
    {
        return new SpriteBatchPathContext(this, sprite, centerX, centerY);
    }

    /// <summary>
    /// Returns true for this context's texture type, StrokePen and PathBrush, and false for every
    /// other object, including null.
    /// </summary>
    public override bool IsCompatibleType<T>(T obj)
    {
        WpfTextureTarget texture = obj as WpfTextureTarget;

        if (texture == null)
        {
            return obj is StrokePen || obj is PathBrush;
        }

        return true;
    }

    public override ITexture2D CreateTexture(int width, int height, TextureFormats textureFormat = TextureFormats.Bgra8)
    {
        return new WpfTextureTarget(width, height, textureFormat);
    }

    public override void DrawTexture(ITexture2D texture, Rect viewportRect, TextureFiltering filtering = TextureFiltering.Point, bool isUniform = false)
    {
        // Only point filtering is supported. Any other mode is logged and the texture is still
        // drawn with nearest-neighbour scaling.
        if (filtering != TextureFiltering.Point)
        {

            SciChartDebugLogger.Instance.WriteLine(ResourceStore.GetString(276816) + filtering);

        }

        // Both guards run before the cast, so a null texture or a texture of another type fails at
        // this point rather than at the cast.
        Guard.NotNull(texture, ResourceStore.GetString(276751));
        Guard.IsTrue(texture is WpfTextureTarget, ResourceStore.GetString(276759));
        WriteableBitmap source = ((TextureBase)texture).Bitmap;

        System.Windows.Controls.Image image = new System.Windows.Controls.Image
        {
            Source = source
        };

        RenderOptions.SetBitmapScalingMode(image, BitmapScalingMode.NearestNeighbor);

        Canvas.SetLeft(image, viewportRect.X);
        Canvas.SetTop(image, viewportRect.Y);

        // Stretch.Fill scales the bitmap to exactly viewportRect, ignoring its aspect ratio,
        // whatever isUniform is.
        image.Stretch = Stretch.Fill;
        image.Width = viewportRect.Width;
        image.Height = viewportRect.Height;

        RenderCanvas.Children.Add(image);
    }

    public override void DrawHeightTextureContours(ITexture2D texture, ITexture2D heightsTexture, Rect viewportRect, Color color, float thickness, float interval, float offset, float zmin, float zmax)
    {
        throw new System.NotImplementedException(ResourceStore.GetString(277208));
    }

    /// <summary>
    /// Does nothing. The disposable is neither kept nor disposed here.
    /// </summary>
    public override void DisposeResourceAfterDraw(IDisposable disposable)
    {
    }

    /// <summary>
    /// Only the text and the font size are passed to Measure. Family, weight and style do not
    /// affect the result.
    /// </summary>
    public override Size MeasureText(string text, float fontSize, FontFamily fontFamily, System.Windows.FontWeight fontWeight, FontStyle fontStyle)
    {
        return text.Measure(fontSize);
    }

    public override void DrawText(Point topLeft, string text, float fontSize, FontFamily fontFamily, System.Windows.FontWeight fontWeight, FontStyle fontStyle, System.Windows.Media.Color foreColor)
    {
        DrawTextCore(topLeft, Rect.Empty, foreColor, fontSize, text, fontFamily, fontWeight, fontStyle);
    }

    [Obsolete("This method is no longer used internally and has been made obsolete. Please use the DrawText(point, ...) method instead.", false)]
    public override void DrawText(Rect dstBoundingRect, System.Windows.Media.Color foreColor, float fontSize, string text, FontFamily fontFamily, System.Windows.FontWeight fontWeight, FontStyle fontStyle)
    {

        DrawTextCore(dstBoundingRect.TopLeft, dstBoundingRect, foreColor, fontSize, text, fontFamily, fontWeight, fontStyle);

    }

    /// <summary>
    /// With a non-empty bounding rect, the text is centred in it and dropped if it does not fit.
    /// For example, a rect with left 10 and width 100 and a text width of 40 give x = 10 + 50 - 20
    /// = 40. Without a rect, topLeft is used as given.
    /// </summary>
    private void DrawTextCore(Point topLeft, Rect destBoundingRect, System.Windows.Media.Color foreColor, float fontSize, string text, FontFamily fontFamily, System.Windows.FontWeight fontWeight, FontStyle fontStyle)
    {

        double x;

        double y;

        Size size = text.Measure(fontSize);

        if (!destBoundingRect.IsEmpty)
        {

            x = destBoundingRect.Left + destBoundingRect.Width / 2.0 - size.Width / 2.0;

            y = destBoundingRect.Top + destBoundingRect.Height / 2.0 - size.Height / 2.0;

            if (size.Width > destBoundingRect.Width || size.Height > destBoundingRect.Height)
            {
                return;
            }

        }
        else
        {

            x = topLeft.X;

            y = topLeft.Y;

        }

        // Culls text whose measured box lies wholly outside the viewport. A box that only touches
        // the left or top edge (right or bottom exactly 0) is also culled.
        double right = x + size.Width;
        double bottom = y + size.Height;
        if (right <= 0.0 || x > ViewportSize.Width || bottom <= 0.0 || y > ViewportSize.Height)
        {
            return;
        }

        TextBlock textBlock = new TextBlock
        {

            Text = text,

            Foreground = new SolidColorBrush(foreColor),

            FontSize = (double)fontSize,

            FontFamily = fontFamily,

            FontWeight = fontWeight,

            FontStyle = fontStyle
        };

        Canvas.SetLeft(textBlock, x);
        Canvas.SetTop(textBlock, y);
        canvas.Children.Add(textBlock);

    }

    /// <summary>
    /// Converts a column of colours into one Rectangle filled with a vertical LinearGradientBrush.
    /// The y arguments are first swapped so that yStartBottom is the larger one. A zero-height span
    /// draws nothing.
    /// </summary>
    public override void DrawPixelsVertically(int xLeft, int xRight, int yStartBottom, int yEndTop, IList<int> pixelColorsArgb, double opacity, bool yAxisIsFlipped)
    {
        int bottom = Math.Max(yStartBottom, yEndTop);

        yEndTop = Math.Min(yStartBottom, yEndTop);

        yStartBottom = bottom;

        if (yStartBottom == yEndTop)
        {
            return;
        }

        GradientStopCollection gradientStopCollection = new GradientStopCollection();
        int colorCount = pixelColorsArgb.Count;

        Size viewportSize = ViewportSize;
        double height = viewportSize.Height;
        // The loop range is limited to the viewport vertically: yEnd is capped at the viewport
        // height and yStart is raised to 0.
        int yEnd = (int)Math.Min(yStartBottom, height);

        int yStart = (yEndTop < 0) ? 0 : yEndTop;

        // offsetStep maps a loop row to a gradient offset, and colorStep maps a row to a colour
        // index. For example, with rows 0 to 100 and 4 colours, offsetStep = 0.01 and colorStep =
        // 0.04. Row 1 gives index (100 - 1) * 0.04 = 3.96, truncated to 3, while row 0 gives 4,
        // which is out of range and skipped.
        double offsetStep = 1.0 / (yEnd - yStart);
        double colorStep = colorCount / (double)(yStartBottom - yEndTop);
        Point startPoint = new Point(xLeft, yStartBottom);
        Point endPoint = new Point(xRight, yEndTop);

        for (int y = yStart; y <= yEnd; y++)
        {
            int index = (int)((yStartBottom - y) * colorStep);

            // A flipped axis reverses the index, so colour 0 goes to the top instead of the
            // bottom.
            if (yAxisIsFlipped)
            {
                index = colorCount - 1 - index;
            }

            if (index >= 0 && index < colorCount)
            {
                Color color = ToColor(pixelColorsArgb[index], opacity);
                double offset = (y - yStart) * offsetStep;

                if (gradientStopCollection.Any())
                {
                    Color lastColor = gradientStopCollection.Last().Color;

                    // When the colour changes, two stops are added at the same offset, the
                    // previous colour and then the new one. This gives hard bands instead of a
                    // smooth blend. Rows with an unchanged colour add no stops.
                    if (!color.Equals(lastColor))
                    {
                        gradientStopCollection.Add(new GradientStop(lastColor, offset));

                        gradientStopCollection.Add(new GradientStop(color, offset));
                    }
                }
                else
                {
                    gradientStopCollection.Add(new GradientStop(color, offset));
                }
            }
        }

        // The gradient runs from the top (0, 0) to the bottom (0, 1) in the rectangle's relative
        // coordinates. Stop offsets therefore count downward from the clipped top row.
        LinearGradientBrush linearGradientBrush = new LinearGradientBrush(gradientStopCollection)
        {
            StartPoint = new Point(0.0, 0.0),

            EndPoint = new Point(0.0, 1.0)
        };

        if (startPoint.X < 0.0 && endPoint.X < 0.0 && startPoint.Y < 0.0 && endPoint.Y < 0.0 && startPoint.Y > viewportSize.Height && endPoint.Y > viewportSize.Height && startPoint.X > viewportSize.Width && endPoint.X > viewportSize.Width)
        {
            return;
        }

        // Both corners are clipped to the viewport before the rectangle's size is taken. Negative
        // sizes are then clamped to 0.
        startPoint = PointUtil.ClipPoint(startPoint, viewportSize, 0, 0);

        endPoint = PointUtil.ClipPoint(endPoint, viewportSize, 0, 0);

        Rectangle rectangle = new Rectangle();
        double rectWidth = endPoint.X - startPoint.X;
        double rectHeight = startPoint.Y - endPoint.Y;

        rectangle.Width = ((rectWidth > 0.0) ? rectWidth : 0.0);

        rectangle.Height = ((rectHeight > 0.0) ? rectHeight : 0.0);

        rectangle.Fill = linearGradientBrush;
        Canvas.SetLeft(rectangle, startPoint.X);

        Canvas.SetTop(rectangle, endPoint.Y);

        RenderCanvas.Children.Add(rectangle);
    }

    /// <summary>
    /// Each consecutive pair of y coordinates becomes a separate band filled with the single colour
    /// at the same index. The last y coordinate only closes the final band, so n coordinates
    /// produce n - 1 bands. The isUniform flag is not used.
    /// </summary>
    public override void DrawPixelsVertically(int xLeft, int xRight, int[] yCoordinates, IList<int> pixelColorsArgb, double opacity, bool isUniform, bool yAxisIsFlipped)
    {
        for (int i = 0; i < yCoordinates.Length - 1; i++)
        {
            int yStart = yCoordinates[i];
            int yEnd = yCoordinates[i + 1];

            List<int> colors = new List<int>
            {
                pixelColorsArgb[i]
            };

            DrawPixelsVertically(xLeft, xRight, yStart, yEnd, colors, opacity, yAxisIsFlipped);
        }
    }

    /// <summary>
    /// The opacity replaces the colour's own alpha rather than multiplying it. For example, opacity
    /// 0.5 gives alpha (int)127.5 = 127 whatever the original alpha was.
    /// </summary>
    private Color ToColor(int argb, double opacity)
    {
        System.Drawing.Color color = System.Drawing.Color.FromArgb((int)(opacity * 255.0), System.Drawing.Color.FromArgb(argb));

        return Color.FromArgb(color.A, color.R, color.G, color.B);
    }

    /// <summary>
    /// Builds one Polyline from a start point and successive MoveTo calls. Nothing appears on the
    /// canvas until End or Dispose runs.
    /// </summary>
    internal class LinePathContext : IPathDrawingContext, IDisposable
    {

        private readonly WpfRenderContext renderContext;

        private StrokePen pen;

        private PointCollection points;

        private Point lastPoint;

        private Size viewportSize;

        public LinePathContext(IPen2D pen, WpfRenderContext context, double startX, double startY)
        {

            this.renderContext = context;

            this.Begin(pen, startX, startY);

        }

        public void Dispose()
        {
            this.End();
        }

        public IPathDrawingContext Begin(IPathColor color, double x, double y)
        {
            // The cast requires a StrokePen. Each Begin call starts a fresh point list, so points
            // from an earlier run are dropped.
            this.pen = (StrokePen)color;

            this.points = new PointCollection();

            this.lastPoint = new Point(x, y);

            this.viewportSize = this.renderContext.viewportSize;

            return this;
        }

        /// <summary>
        /// Each segment from the previous point to the new one is clipped to the viewport by
        /// ClipLine, which can move both ends. The clipped start is added only for the first
        /// segment.
        /// </summary>
        public IPathDrawingContext MoveTo(double x, double y)
        {
            Point point = new Point(x, y);

            RenderContextBase.ClipLine(ref this.lastPoint, ref point, this.viewportSize);

            if (this.points.Count == 0)
            {
                this.points.Add(this.lastPoint);
            }

            this.points.Add(point);

            // lastPoint is reset to the unclipped target, so the next segment is clipped from the
            // true position and not from a point already moved to the viewport edge.
            this.lastPoint = new Point(x, y);

            return this;
        }

        public void End()
        {
            // Fewer than two points cannot form a line, so nothing is added.
            if (this.points.Count <= 1)
            {
                return;
            }

            Polyline polyline = new Polyline();
            polyline.StrokeLineJoin = PenLineJoin.Round;
            // Without antialiasing, the line snaps to device pixels and uses aliased edges. With
            // antialiasing, the edge mode is left unspecified.
            polyline.SnapsToDevicePixels = !this.pen.Antialiased;

            RenderOptions.SetEdgeMode(polyline, this.pen.Antialiased ? EdgeMode.Unspecified : EdgeMode.Aliased);

            polyline.Stroke = this.pen.StrokeBrush;
            polyline.StrokeDashArray = this.pen.NormalizedDashes;
            polyline.StrokeThickness = this.pen.StrokeThickness;
            polyline.StrokeEndLineCap = this.pen.StrokeEndLineCap;
            // Both the start cap and the end cap take the pen's end-cap setting.
            polyline.StrokeStartLineCap = this.pen.StrokeEndLineCap;
            polyline.Points = this.points;

            this.renderContext.RenderCanvas.Children.Add(polyline);
        }
    }

    /// <summary>
    /// Collects polygon vertices and adds a filled, unstroked Polygon when End or Dispose runs. The
    /// bounds and viewport rect given to the brush can be set by the caller, or are filled in from
    /// defaults.
    /// </summary>
    internal class PolygonPathContext : IPathDrawingContext, IDisposable
    {
        private readonly WpfRenderContext renderContext;
        private readonly double gradientRotationAngle;
        private PathBrush brush;
        private PointCollection points;
        private Rect viewportRect;
        private Rect polygonBounds;

        public PolygonPathContext(IBrush2D brush, WpfRenderContext context, double startX, double startY, double rotationAngle = 0.0)
        {
            this.renderContext = context;
            this.gradientRotationAngle = rotationAngle;

            // Empty rects mark the bounds as not set, so End can tell caller-supplied values from
            // defaults.
            this.ViewportRect = Rect.Empty;
            this.PolygonBounds = Rect.Empty;

            this.Begin(brush, startX, startY);
        }

        public Rect ViewportRect { get => viewportRect; set => viewportRect = value; }
        public Rect PolygonBounds { get => polygonBounds; set => polygonBounds = value; }

        public IPathDrawingContext Begin(IPathColor color, double x, double y)
        {
            // The cast requires a PathBrush. The start point becomes the first vertex of a new
            // point list.
            this.brush = (PathBrush)color;

            this.points = new PointCollection();

            this.points.Add(new Point(x, y));

            return this;
        }

        /// <summary>
        /// Adds the vertex without clipping. Unlike LinePathContext, clipping here is left to the
        /// caller, as FillRectangle does.
        /// </summary>
        public IPathDrawingContext MoveTo(double x, double y)
        {
            this.points.Add(new Point(x, y));

            return this;
        }

        public void End()
        {
            // Fewer than three vertices enclose no area, so nothing is added.
            if (this.points.Count < 3)
            {
                return;
            }

            // Defaults: the whole viewport as ViewportRect, and the vertices' bounding box as
            // PolygonBounds.
            if (this.ViewportRect.IsEmpty)
            {
                this.ViewportRect = new Rect(this.renderContext.ViewportSize);
            }

            if (this.PolygonBounds.IsEmpty)
            {
                this.PolygonBounds = this.CalculatePolygonBounds(this.points);
            }

            System.Windows.Media.Brush fill = this.brush.GetScaledBrush(this.ViewportRect, this.PolygonBounds, this.gradientRotationAngle);

            Polygon polygon = new Polygon
            {
                StrokeThickness = 0.0,
                Points = this.points,
                Fill = fill
            };
            this.renderContext.RenderCanvas.Children.Add(polygon);
        }

        /// <summary>
        /// Takes the min and max of x and y over all vertices. For example, (0, 0), (4, 2) and (1,
        /// 5) give a rect from (0, 0) to (4, 5). End only calls it with at least three points, so
        /// Min and Max never see an empty list.
        /// </summary>
        private Rect CalculatePolygonBounds(PointCollection polygonPoints)
        {
            double left = polygonPoints.Select((Point point) => point.X).Min();

            double right = polygonPoints.Select((Point point) => point.X).Max();

            double top = polygonPoints.Select((Point point) => point.Y).Min();

            double bottom = polygonPoints.Select((Point point) => point.Y).Max();

            return new Rect(new Point(left, top), new Point(right, bottom));
        }

        public void Dispose()
        {
            End();
        }
    }

    /// <summary>
    /// Draws one sprite copy per point straight away, so there is nothing left for End to do.
    /// </summary>
    public class SpriteBatchPathContext : IPathDrawingContext, IDisposable
    {
        private readonly ElementSprite sprite;

        private readonly WpfRenderContext renderContext;

        public SpriteBatchPathContext(WpfRenderContext context, ISprite2D sprite, double centerX, double centerY)
        {
            this.renderContext = context;

            // The cast requires an ElementSprite. Begin draws the first copy at the start centre.
            this.sprite = (ElementSprite)sprite;

            this.Begin((ElementSprite)sprite, centerX, centerY);

        }

        public IPathDrawingContext Begin(IPathColor color, double x, double y)
        {
            this.MoveTo(x, y);

            return this;
        }

        /// <summary>
        /// Converts a centre point to a top-left corner. For example, a 10 by 10 sprite at (50, 50)
        /// is drawn from (45, 45).
        /// </summary>
        public IPathDrawingContext MoveTo(double x, double y)
        {
            // Each point adds one copy of the sprite, centred on the point.
            this.renderContext.DrawSprite(this.sprite, new Point(x - this.sprite.Width / 2, y - this.sprite.Height / 2));

            return this;
        }

        void IDisposable.Dispose()
        {
            this.End();
        }

        /// <summary>
        /// Empty because every point was already drawn in MoveTo.
        /// </summary>
        public void End()
        {
        }
    }
}
