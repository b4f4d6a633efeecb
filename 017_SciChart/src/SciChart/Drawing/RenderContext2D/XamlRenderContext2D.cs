using System;
using System.Collections.Generic;
using System.Diagnostics;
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
using SciChart.Data.Numerics;
using SciChart.Drawing.Common;
using SciChart.Drawing.XamlRasterizer;
using SciChart.Drawing.Utility;

namespace SciChart.Drawing.RenderContext2D
{
    /// <summary>
    /// Render context that draws by adding WPF elements (shapes, text blocks, images) to a canvas
    /// instead of rasterising pixels. Each draw call adds one or more children to the canvas.
    /// </summary>
    internal class XamlRenderContext2D : RenderContextBase, IFallbackRenderContext
    {
        private readonly Grid _renderSurface;
        private readonly Canvas _canvas;
        private readonly Size _viewportSize;
        private readonly RenderOperationLayers _layers = new RenderOperationLayers();

        /// <summary>
        /// The canvas is filled during drawing and swapped into the render surface on Dispose. The
        /// text dictionary is handed straight to the base class.
        /// </summary>
        public XamlRenderContext2D(Grid renderSurface, Canvas canvas, Size viewportSize, Dictionary<FontCacheKey, ISprite2D> textDictionary) : base(textDictionary)
        {
            _renderSurface = renderSurface;
            _canvas = canvas;
            _viewportSize = viewportSize;
        }

        #region Public Overridden Properties

        /// <summary>
        /// Get access to the layer manager. This object is used by the renderables on every
        /// UIElement update to determine which layer to place drawing commands.
        /// </summary>
        /// <remarks>For the XamlRenderContext2D, this does nothing</remarks>
        public override RenderOperationLayers Layers
        {
            get { return _layers; }
        }

        /// <summary>
        /// Gets the viewport size - an absolute constant to match the screen pixels of the control on which it draws
        /// </summary>
        public override Size ViewportSize
        {
            get { return _viewportSize; }
        }

        public Canvas Canvas
        {
            get { return _canvas; }
        }

        #endregion

        #region Factory methods

        /// <summary>
        /// Creates a native device brush
        /// </summary>
        /// <param name="color">The brush color</param>
        /// <param name="opacity">The opacity from 0.0 to 1.0</param>
        /// <param name="alphaBlend">A switch to enable alpha blending</param>
        /// <returns></returns>
        public override IBrush2D CreateBrush(Color color, double opacity = 1.0, bool? alphaBlend = null)
        {
            // The colour is rebuilt channel by channel. The alphaBlend argument is ignored.
            return new XamlBrush(Color.FromArgb(color.A, color.R, color.G, color.B), opacity);
        }

        public override IBrush2D CreateBrush(Brush brush, double opacity = 1, TextureMappingMode textureMappingMode = TextureMappingMode.PerScreen)
        {
            // Any requested mapping mode is overridden, so brushes built here are always per
            // screen.
            textureMappingMode = TextureMappingMode.PerScreen;
            // Clone argument in order to protect, since the same brush is being used in level markers for both line and text.
            return new XamlBrush(brush.CloneCurrentValue(), opacity, textureMappingMode);
        }

        /// <summary>
        /// Creates a native device pan
        /// </summary>
        /// <param name="color">The pen color</param>
        /// <param name="antiAliasing">A switch to enable anti-aliasing</param>
        /// <param name="strokeThickness">The pen thickness</param>
        /// <param name="opacity">The opacity from 0.0 to 1.0</param>
        /// <param name="strokeDashArray"></param>
        /// <param name="strokeEndLineCap"></param>
        /// <returns></returns>
        public override IPen2D CreatePen(Color color, bool antiAliasing, float strokeThickness, double opacity = 1,
            double[] strokeDashArray = null, PenLineCap strokeEndLineCap = PenLineCap.Round)
        {
            return new XamlPen(color, antiAliasing, strokeThickness, opacity, strokeDashArray, strokeEndLineCap);
        }

        /// <summary>
        /// Creates a native device sprite from a framework element
        /// </summary>
        /// <param name="fe"></param>
        /// <returns></returns>
        public override ISprite2D CreateSprite(FrameworkElement fe)
        {
            return new XamlSprite2D(fe);
        }

        /// <summary>
        /// Creates a native device sprite from a writeable bitmap
        /// </summary>
        /// <param name="spriteContent"></param>
        /// <returns></returns>
        public override ISprite2D CreateSprite(WriteableBitmap spriteContent)
        {
            // The bitmap is wrapped in an Image so that it can be copied and placed like any other
            // element sprite.
            return new XamlSprite2D(new Image{Source = spriteContent});
        }

        #endregion

        #region Public Overridden Methods

        /// <summary>
        /// Optional call to clear the current drawing state. If you use this method during rendering 
        /// internal errors will occur - it is typically used only on the creation of a new drawing context
        /// </summary>
        public override void Clear()
        {
        }

        /// <summary>
        /// Draws the specified sprite at all the points specified in the list of PointF's. The 
        /// dimensions of dstRect are used to scale the sprite if needed
        /// </summary>
        /// <param name="sprite2D"></param>
        /// <param name="srcRect"></param>
        /// <param name="points"></param>
        public override void DrawSprites(ISprite2D sprite2D, Rect srcRect, IEnumerable<Point> points)
        {
            foreach (var point in points)
                DrawSprite(sprite2D, srcRect, point);
        }

        /// <summary>
        /// Draws the specified sprite to each of the given rects using the texture mapping coordinates in srcRect.
        /// </summary>
        /// <param name="sprite2D"></param>
        /// <param name="dstRects"></param>
        public override void DrawSprites(ISprite2D sprite2D, IEnumerable<Rect> dstRects)
        {
            foreach (var dstRect in dstRects)
                DrawSprite(sprite2D, dstRect, dstRect.TopLeft);
        }

        /// <summary>
        /// Draws the specified sprite, maps the texture coordinates of the sprite to destRect.
        /// </summary>
        /// <param name="srcSprite">The sprite to draw, maps the texture coordinates (srcRect)</param>
        /// <param name="srcRect">The source texture mapping coordinates used by the shader - e.g.
        /// clip the sprite to draw fewer pixels</param>
        /// <param name="destPoint">The dst point to draw at. Sprite is scaled width DestRect. If
        /// DestRect is 0 then the sprite is scaled to the dstRect dimensions</param>
        public override void DrawSprite(ISprite2D srcSprite, Rect srcRect, Point destPoint)
        {
            // Every call places a fresh element. A WPF element can have only one parent, so the
            // sprite's own content is never added itself.
            var element = ((XamlSprite2D) srcSprite).Content;
            if (element != null)
            {
                // A shape is copied by making a new instance of the same type and carrying over
                // only stroke thickness, stroke and fill. Other properties, such as geometry data,
                // are not copied.
                if (element is Shape)
                {
                    // This needs a public parameterless constructor on the concrete shape type.
                    var defaultShape = Activator.CreateInstance(element.GetType()) as Shape;
                    defaultShape.StrokeThickness = ((Shape) element).StrokeThickness;
                    defaultShape.Stroke = ((Shape) element).Stroke;
                    defaultShape.Fill = ((Shape) element).Fill;
                    element = defaultShape;
                }
                else
                {
                    // Other elements are deep copied by saving them to XAML and loading them
                    // again. Anything that XamlWriter cannot serialise is lost.
                    element = CopyXaml(((XamlSprite2D) srcSprite).Content);
                }

                // The sprite is sized from srcRect, not from its own measured size.
                element.Width = srcRect.Width;
                element.Height = srcRect.Height;
                Canvas.SetLeft(element, destPoint.X);
                Canvas.SetTop(element, destPoint.Y);
                _canvas.Children.Add(element);
            }
        }

        /// <summary>
        /// Copies an element through a XAML save and load. The result is null if the loaded root is
        /// not a FrameworkElement.
        /// </summary>
        private FrameworkElement CopyXaml(FrameworkElement element)
        {
            var result = XamlReader.Load(XmlReader.Create(new StringReader(XamlWriter.Save(element))));
            return result as FrameworkElement;
        }

        /// <summary>
        /// Draws a solid rectangle. Use the closed brush to shut the rectangle
        /// </summary>
        public override void FillRectangle(IBrush2D brush, Point pt1, Point pt2, double gradientRotationAngle = 0.0)
        {
            // These checks skip rectangles that lie wholly off one side of the viewport. A
            // rectangle that is only partly outside is clipped further down.
            if (brush.IsTransparent)
                return;

            if (pt1.X < 0 && pt2.X < 0)
                return;

            if (pt1.Y < 0 && pt2.Y < 0)
                return;

            if (pt1.Y > ViewportSize.Height && pt2.Y > ViewportSize.Height)
                return;

            if (pt1.X > ViewportSize.Width && pt2.X > ViewportSize.Width)
                return;

            // This rect is taken before clipping so that a gradient spans the full, unclipped
            // rectangle, while the polygon only covers the clipped part.
            var viewportRect = new Rect(pt1, pt2);
            ClipRectangle(ref pt1, ref pt2);

            var polygonRect = new Rect(pt1, pt2);
            // Disposing the polygon calls End, which adds it to the canvas. The starting point
            // plus these three points give the four corners.
            using (var polygon = (XamlPolygon2D) BeginPolygon(brush, pt1.X, pt1.Y, gradientRotationAngle))
            {
                polygon.ViewportRect = viewportRect;
                polygon.PolygonRect = polygonRect;

                polygon.MoveTo(pt2.X, pt1.Y);
                polygon.MoveTo(pt2.X, pt2.Y);
                polygon.MoveTo(pt1.X, pt2.Y);
            }
        }
        
        public override void FillRectangle(int color, Point pt1, Point pt2)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Fills the area bound my connected lines
        /// </summary>
        public override void FillArea(IBrush2D brush, IEnumerable<Tuple<Point, Point>> lines, bool isVerticalChart = false, double gradientRotationAngle = 0.0)
        {
            throw new NotSupportedException("This method is obsolete and is not called from anywhere in SciChart, so we haven't implemented it");
        }

        /// <summary>
        /// Draws an ellipse. Return false if you overrode this method and wish to use the fallback
        /// path instead
        /// </summary>
        public override void DrawEllipse(IPen2D strokePen, IBrush2D fillBrush, Point center, double width, double height)
        {
            // A single ellipse goes through the batch path as a one-element array.
            DrawEllipses(strokePen, fillBrush, new[] {center}, width, height);
        }

        /// <summary>
        /// Each centre becomes its own Ellipse, offset by half the width and half the height so
        /// that it is centred on that point. The pen and brush must be the Xaml implementations, or
        /// the casts throw.
        /// </summary>
        public override void DrawEllipses(IPen2D strokePen, IBrush2D fillBrush, IEnumerable<Point> centres, double width, double height)
        {
            foreach (Point center in centres)
            {
                var ellipse = new Ellipse();
                ellipse.StrokeThickness = strokePen.StrokeThickness;
                ellipse.Stroke = ((XamlPen)strokePen).InnerBrush;
                ellipse.Fill = ((XamlBrush)fillBrush).InnerBrush;
                ellipse.Width = width;
                ellipse.Height = height;
                Canvas.SetLeft(ellipse, (center.X - width * 0.5));
                Canvas.SetTop(ellipse, (center.Y - height * 0.5));
                _canvas.Children.Add(ellipse);
            }
        }

        /// <summary>
        /// Dispose is called at the completion of the command buffer. Use this hook to
        /// clean up any internal state which should only exist after completion of a 
        /// drawing context
        /// </summary>
        public override void Dispose()
        {
            // Puts the finished canvas into the second child slot of the render surface, replacing
            // whatever was there. The surface must already have at least two children.
            _renderSurface.Children.RemoveAt(1);
            _renderSurface.Children.Insert(1, _canvas);
        }

        /// <summary>
        /// Begin a line drawing path
        /// </summary>
        public override IPathDrawingContext BeginLine(IPen2D pen, double startX, double startY)
        {
            return new XamlPath2D(pen, this, startX, startY);
        }

        /// <summary>
        /// Begin a polygon drawing path
        /// </summary>
        public override IPathDrawingContext BeginPolygon(IBrush2D brush, double startX, double startY, double gradientRotationAngle = 0.0)
        {
            return new XamlPolygon2D(brush, this, startX, startY, gradientRotationAngle);
        }

        /// <summary>
        /// Begins placing a sprite using the IPathDrawingContext pattern - e.g. each call to MoveTo will add a new sprite
        /// </summary>
        /// <param name="sprite"></param>
        /// <param name="centerX">Center of the sprite (not top left)</param>
        /// <param name="centerY">Center of the sprite (not top left)</param>
        public override IPathDrawingContext BeginSpriteBatch(ISprite2D sprite, double centerX, double centerY, double? width = null, double? height = null)
        {
            return new SpriteBatchPath2D(this, sprite, centerX, centerY, width, height);
        }

        /// <summary>
        /// Checks the supplied argument matches the RenderContext type
        /// </summary>
        public override bool IsCompatibleType<T>(T obj)
        {
            // Sprites are not included in the types this check accepts.
            return obj is XamlTexture2D || obj is XamlPen || obj is XamlBrush;
        }

        /// <summary>
        /// Creates a native device texture
        /// </summary>
        /// <param name="width"></param>
        /// <param name="height"></param>
        /// <param name="textureFormat"></param>
        /// <returns></returns>
        public override ITexture2D CreateTexture(int width, int height, TextureFormats textureFormat = TextureFormats.Bgra8)
        {
            return new XamlTexture2D(width, height, textureFormat);
        }

        /// <summary>
        /// Draws a texture to the viewport
        /// </summary>
        /// <param name="texture"></param>
        /// <param name="viewportRect"></param>
        /// <param name="filtering"></param>
        public override void DrawTexture(ITexture2D texture, Rect viewportRect, TextureFiltering filtering = TextureFiltering.Point)
        {
            // Only nearest-neighbour scaling is supported. Other filtering modes are logged and
            // then drawn as point filtering anyway.
            if (filtering != TextureFiltering.Point)
            {
                SciChartDebugLogger.Instance.WriteLine("XamlRenderContext.DrawTexture(): unsupported filtering type " + filtering);
            }

            Guard.NotNull(texture, "texture");
            Debug.Assert(texture is XamlTexture2D, "Expecting a type of XamlTexture2D to XamlRenderContext.DrawTexture");

            // The texture is cast to the base type even though the assert names the derived type.
            // Any XamlTexture2DBase works.
            var writeableBitmap = ((XamlTexture2DBase)texture).InnerBitmap;
            var image = new Image() { Source = writeableBitmap };
            RenderOptions.SetBitmapScalingMode(image, BitmapScalingMode.NearestNeighbor);
            Canvas.SetLeft(image, viewportRect.X);
            Canvas.SetTop(image, viewportRect.Y);
            // Fill stretches the bitmap to the viewport rect whatever its pixel size.
            image.Stretch = Stretch.Fill;
            image.Width = viewportRect.Width;
            image.Height = viewportRect.Height;
            _canvas.Children.Add(image);
        }

        /// <summary>
        /// Contours are not drawn by this context, and the call does nothing.
        /// </summary>
        public override void DrawHeightTextureContours(ITexture2D texture, ITexture2D heightsTexture, Rect viewportRect, Color color, float thickness, float interval, float offset, float zmin, float zmax)
        {
        }

        public override void DisposeResourceAfterDraw(IDisposable disposable)
        {
            // Do nothing. We dispose on our own at right time
        }

        public override void DrawText(Rect dstBoundingRect, Color foreColor, float fontSize, string text, FontFamily fontFamily, FontWeight fontWeight, FontStyle fontStyle)
        {
            // The text is centred in the bounding rect. It is dropped unless it overlaps the
            // viewport and fits inside the rect entirely. For example, 40 wide text in a 30 wide
            // rect is not drawn.
            var textSize = text.Measure(fontSize);
            var left = dstBoundingRect.Left + dstBoundingRect.Width / 2 - textSize.Width / 2;
            var top = dstBoundingRect.Top + dstBoundingRect.Height / 2 - textSize.Height / 2;

            // Clip out of bounds text
            if (left < ViewportSize.Width &&
                left + textSize.Width > 0 &&
                top < ViewportSize.Height &&
                top + textSize.Height > 0 &&
                textSize.Width <= dstBoundingRect.Width &&
                textSize.Height <= dstBoundingRect.Height)
            {
                var block = new TextBlock()
                                {
                    Text = text,
                    Foreground = new SolidColorBrush(foreColor),
                    FontSize = fontSize,
                    FontFamily = fontFamily,
                    FontWeight = fontWeight,
                    FontStyle = fontStyle,
                };
                Canvas.SetLeft(block, left);
                Canvas.SetTop(block, top);
                _canvas.Children.Add(block);
            }
        }

        /// <summary>
        /// Draws one vertical strip as a single rectangle filled with a vertical gradient. Hard
        /// colour changes become pairs of stops at the same offset.
        /// </summary>
        public override void DrawPixelsVertically(int xLeft, int xRight, int yStartBottom, int yEndTop,
            IList<int> pixelColorsArgb, double opacity, bool yAxisIsFlipped)
        {
            // The two ends are normalised so that yStartBottom is the larger screen Y whichever
            // order they came in. A zero-height strip is skipped.
            var yMax = Math.Max(yStartBottom, yEndTop);
            var yMin = Math.Min(yStartBottom, yEndTop);
            yStartBottom = yMax;
            yEndTop = yMin;

            if (yStartBottom == yEndTop)
                return;

            var gradient = new GradientStopCollection();
            var pixelCount = pixelColorsArgb.Count;

            var viewport = ViewportSize;
            double viewportHeight = viewport.Height;
            // Only rows inside the viewport are visited. The gradient offsets run from 0 to 1
            // across this clipped range.
            var bottom = (int)Math.Min(yStartBottom, viewportHeight);
            var top = yEndTop < 0 ? 0 : yEndTop;

            // Example: a strip from 100 to 0 with 50 colours gives 0.5 colours per pixel. The
            // pixel at y = 40 is 60 pixels from the bottom, so it reads index 30.
            var pixels2axis = 1 / (double)(bottom - top);
            var coordToDataFactor = (double)pixelCount / (yStartBottom - yEndTop);

            var startPoint = new Point(xLeft, yStartBottom);
            var endPoint = new Point(xRight, yEndTop);

            for (int y = top; y <= bottom; y++)
            {
                var y1 = (int)((yStartBottom - y) * coordToDataFactor);

                if (yAxisIsFlipped)
                {
                    // A flipped axis reads the colours from the other end.
                    y1 = pixelCount - 1 - y1;
                }

                if (y1 >= 0 && y1 < pixelCount)
                {
                    var colorArgb = pixelColorsArgb[y1];
                    var color = AdjustOpacity(colorArgb, opacity);

                    double bucketPosition = (y - top) * pixels2axis;

                    // A stop is added only when the colour changes. The old colour is closed and
                    // the new one opened at the same offset, which gives sharp bands instead of
                    // blends.
                    if (gradient.Any())
                    {
                        var lastColor = gradient.Last().Color;
                        if (!color.Equals(lastColor))
                        {
                            gradient.Add(new GradientStop(lastColor, bucketPosition));
                            gradient.Add(new GradientStop(color, bucketPosition));
                        }
                    }
                    else
                    {
                        gradient.Add(new GradientStop(color, bucketPosition));
                    }
                }
            }

            var brush = new LinearGradientBrush(gradient)
                            {
                                StartPoint = new Point(0, 0),
                                EndPoint = new Point(0, 1),
                            };

            if (startPoint.X < 0 && endPoint.X < 0
                && startPoint.Y < 0 && endPoint.Y < 0
                && startPoint.Y > viewport.Height && endPoint.Y > viewport.Height
                && startPoint.X > viewport.Width && endPoint.X > viewport.Width)
            {
                return;
            }

            // The strip corners are clamped into the viewport. A negative width or height becomes
            // zero.
            startPoint = PointUtil.ClipPoint(startPoint, viewport);
            endPoint = PointUtil.ClipPoint(endPoint, viewport);

            var cell = new Rectangle();

            double width = endPoint.X - startPoint.X;
            double height = startPoint.Y - endPoint.Y;
            cell.Width = width > 0 ? width : 0;
            cell.Height = height > 0 ? height : 0;
            cell.Fill = brush;
            Canvas.SetLeft(cell, startPoint.X);
            Canvas.SetTop(cell, endPoint.Y);

            _canvas.Children.Add(cell);
        }

        /// <summary>
        /// Each pair of neighbouring Y coordinates makes one single-colour strip, so
        /// pixelColorsArgb needs at least yCoordinates.Length - 1 entries. The isUniform argument
        /// is ignored.
        /// </summary>
        public override void DrawPixelsVertically(int xLeft, int xRight, int[] yCoordinates, IList<int> pixelColorsArgb, double opacity, bool isUniform, bool yAxisIsFlipped)
        {
            for (int i = 0; i < yCoordinates.Length - 1; i++)
            {
                int yStartBottom = yCoordinates[i];
                int yEndTop = yCoordinates[i + 1];
                DrawPixelsVertically(xLeft, xRight, yStartBottom, yEndTop, new List<int> { pixelColorsArgb[i] }, opacity, yAxisIsFlipped);
            }
        }

        #endregion

        #region Non-Public Methods

        /// <summary>
        /// System.Color doesn't allow you to change the tranparency, so we re-build the color with
        /// a new ARBG value
        /// </summary>
        /// <param name="argbValue"></param>
        /// <param name="opacity"></param>
        /// <returns></returns>
        private Color AdjustOpacity(int argbValue, double opacity)
        {
            // Opacity replaces the source alpha instead of scaling it. An opacity of 0.5 gives
            // alpha 127, whatever alpha the colour had.
            var temp = System.Drawing.Color.FromArgb((int)(opacity * 255), System.Drawing.Color.FromArgb(argbValue));
            return Color.FromArgb(temp.A, temp.R, temp.G, temp.B);
        }

        #endregion
    }
}
