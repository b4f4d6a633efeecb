/*
 * Contract for a 2D drawing target. Its calls fall into groups: immediate primitives in float
 * coordinates (plain, dashed and thick lines, text, images, sprites, ellipses, rectangles and
 * paths); frame hooks and render operation dispatch; factories for chainable path builders and
 * cached group content; and factories for brushes, pens, sprites and textures alongside drawing
 * calls that take WPF Points. IBrush2D and IPen2D extend IPathColor, and ISprite2D and ITexture2D
 * are IDisposable, so every resource created here can be disposed. DisposeResourceAfterDraw
 * accepts any IDisposable.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using MathNet.Numerics.LinearAlgebra.Double;
using SciChart.Core.Extensions;
using SciChart.Data.Model;
using SciChart.Core;
using SciChart.Drawing.Utility;
using SciChart.Drawing.VisualXcceleratorRasterizer;

namespace SciChart.Drawing.Common
{
    /// <summary>
    /// An interface to the 2D rendering context
    /// </summary>
    public interface IRenderContext2D : IDisposable
    {
        /// <summary>
        /// Gets the logical viewport size in DeviceIndependentPixels
        /// </summary>
        Size ViewportSize { get; }

        /// <summary>
        /// Clears with a WPF Brush. Another overload takes an IBrush2D, and a parameterless Clear
        /// is declared further down.
        /// </summary>
        void Clear(Brush brush);

        void Clear(IBrush2D brush);

        /// <summary>
        /// Draws a single segment between two float points with an IPen2D.
        /// </summary>
        void Line(float x0, float y0, float x1, float y1, IPen2D pen);

        /// <summary>
        /// VerticalLine and HorizontalLine take only one coordinate each, plus a pen.
        /// </summary>
        void VerticalLine(float x, IPen2D pen);

        void HorizontalLine(float y, IPen2D pen);

        /// <summary>
        /// Unlike the pen-based calls, LineCap takes the cap shape, thickness and Color directly.
        /// </summary>
        void LineCap(float x0, float y0, float x1, float y1, PenLineCap lineCap, float lineThickness, Color color);

        /// <summary>
        /// Independent polylines pass their coordinates as four parallel float arrays, plus a count
        /// of entries to use.
        /// </summary>
        void IndependentPolyline(float[] x1, float[] y1, float[] x2, float[] y2, int count, IPen2D pen);

        /// <summary>
        /// Gets dash state from an IDashSplittingContext rather than the plain double[] that the
        /// other dashed calls take.
        /// </summary>
        void DashedLine(float x0, float y0, float x1, float y1, IDashSplittingContext dashSplittingContext, IPen2D pen);

        void DashedIndependentPolyline(float[] x1, float[] y1, float[] x2, float[] y2, int count, double[] dashArray, IPen2D pen);

        /// <summary>
        /// ThickLines, DashedThickLine and DashedThickIndependentPolyline take the same coordinates
        /// as the thin-line calls, and the dashed ones add a double[] dash array.
        /// </summary>
        void ThickLines(float x0, float y0, float x1, float y1, IPen2D pen);

        void DashedThickLine(float x0, float y0, float x1, float y1, double[] dashArray, IPen2D pen);

        void DashedThickIndependentPolyline(float[] x1, float[] y1, float[] x2, float[] y2, int count, double[] dashArray, IPen2D pen);

        /// <summary>
        /// Places text by x, y and angle, with padding and horizontal and vertical anchors; every
        /// font setting is passed on each call.
        /// </summary>
        void DrawString(string text, float x, float y, float angle, Color textColor, FontFamily fontFamily, float size, FontWeight fontWeight, FontStretch fontStretch, FontStyle fontStyle, Thickness paddingOffset, HorizontalAlignment horizontalAnchorPoint, VerticalAlignment verticalAnchorPoint);

        /// <summary>
        /// Adds TextWrapping, and the next overload also adds a float lineSpacing.
        /// </summary>
        void DrawMultilineString(string text, float x, float y, float angle, Color textColor, FontFamily fontFamily, float size, FontWeight fontWeight, FontStretch fontStretch, FontStyle fontStyle, Thickness paddingOffset, HorizontalAlignment horizontalAnchorPoint, VerticalAlignment verticalAnchorPoint, TextWrapping textWrapping);

        void DrawMultilineString(string text, float x, float y, float angle, Color textColor, FontFamily fontFamily, float size, FontWeight fontWeight, FontStretch fontStretch, FontStyle fontStyle, Thickness paddingOffset, HorizontalAlignment horizontalAnchorPoint, VerticalAlignment verticalAnchorPoint, TextWrapping textWrapping, float lineSpacing);

        /// <summary>
        /// Takes a WriteableBitmap with two float points, a rotation angle and an opacity.
        /// </summary>
        void DrawImage(WriteableBitmap bitmap, float x1, float y1, float x2, float y2, float angle, float imageOpacity);

        /// <summary>
        /// In these three sprite overloads strokeSprite defaults to null, so a second sprite is
        /// optional.
        /// </summary>
        void DrawSprites(IList<SpritePoint> points, ISprite2D sprite, ISprite2D strokeSprite = null);

        void DrawSprite(float x, float y, ISprite2D sprite, ISprite2D strokeSprite = null);

        /// <summary>
        /// The anchored overload adds a VxSpriteAnchor, with scale defaulting to 1 and angle to 0.
        /// </summary>
        void DrawSprite(float x, float y, ISprite2D sprite, VxSpriteAnchor anchorParams, ISprite2D strokeSprite = null, float scale = 1.0f, float angle = 0.0f);

        /// <summary>
        /// The pen is passed as lineCap, and both cap offsets default to 0.
        /// </summary>
        void PolylineCap(float[] x, float[] y, int count, IPen2D lineCap, float capsOffsetX = 0.0f, float capsOffsetY = 0.0f);

        /// <summary>
        /// Builds a triangle strip from parallel x and y arrays and fills it with an IBrush2D.
        /// </summary>
        void DrawTriangleStrip(float[] x, float[] y, int count, IBrush2D brush);

        /// <summary>
        /// Fill* takes an IBrush2D and Draw* takes an IPen2D, for both ellipses and rectangles.
        /// </summary>
        void FillEllipse(float x, float y, float width, float height, IBrush2D brush);

        void DrawEllipse(float x, float y, float width, float height, IPen2D pen);

        void FillRect(float x, float y, float w, float h, IBrush2D brush);

        void DrawRect(float x, float y, float w, float h, IPen2D pen);

        void CloseGeometry();

        /// <summary>
        /// Takes one x array and two y arrays used up to points entries, offsets and multipliers,
        /// and plain Colors instead of pen and brush objects.
        /// </summary>
        void DrawGeometry(double[] xs, double[] y1s, double[] y2s, double xOffset, double yOffset, int points, double xCoordMultiplierInner, double coordTransformationOffsetX, double yCoordMultiplierInner, double offsetY, Color penColor, Color brushColor);

        /// <summary>
        /// Draws a complex (connected) path geometry using the specified Pen and Brush
        /// </summary>
        /// <param name="color">The color for the stroke</param>
        /// <param name="backgroundColor">The color for the fill</param>
        /// <param name="antialias">determines, if the geometry will be antialiased or not</param>
        /// <param name="penData">array of points to build stroke outline. 
        ///      The size of the array is <paramref name="penCount"/>*2</param>
        /// <param name="penOffset">offset applied to all points in array along both XY axis</param>
        /// <param name="penCount">number of pen outline points</param>
        /// <param name="brushData">array of points to build geometry inner parts (brush). 
        ///     The size of the array is <paramref name="brushCount"/>*2</param>
        /// <param name="brushOffset">offset applied to all points in array along both XY axis</param>
        /// <param name="brushCount">number of brush points</param>
        void DrawPath(Color color, Color backgroundColor, bool antialias, double[] penData, Point penOffset, int penCount, double[] brushData, Point brushOffset, int brushCount);

        /// <summary>
        /// OnBeginFrame receives the new render size, and OnEndFrame, DispatchRenderOperations and
        /// DrawRenderOperations take no arguments; the interface itself fixes no call order.
        /// </summary>
        void DispatchRenderOperations();

        void OnBeginFrame(Size newRenderSize);

        void OnEndFrame();

        void DrawRenderOperations();

        #region NEW

        /// <summary>
        /// Factories for the chainable builders of IPathContextFactory and
        /// IPointMarkerPathContextFactory.
        /// </summary>
        IPathContextFactory CreatePathContextFactory();

        IPointMarkerPathContextFactory CreatePointMarkerPathContextFactory();

        IPathColor CreatePathColor(Color color);

        /// <summary>
        /// This overload adds an opacity to the Color.
        /// </summary>
        IPathColor CreatePathColor(Color color, double opacity);

        /// <summary>
        /// strokeEndLineCap defaults to Flat here, whereas CreatePen defaults to Round; the border
        /// defaults to an empty Thickness and the dash array to null.
        /// </summary>
        IPen2D CreatePenPath(IPathColor color, double startX, double startY, double strokeThickness_unitedToDevice,
            PenLineCap strokeEndLineCap = PenLineCap.Flat, Thickness border_unitedToDevice = new Thickness(),
            double[] strokeDashArray = null);

        /// <summary>
        /// Takes a color and start point like CreatePenPath, but no stroke settings.
        /// </summary>
        IBrush2D CreateBrushPath(IPathColor color, double startX, double startY);

        /// <summary>
        /// Draws geometry held in a MathNet DenseMatrix with a pen and a brush.
        /// </summary>
        void DrawPath(IPen2D pen, IBrush2D brush, DenseMatrix geometry);

        /// <summary>
        /// Takes count entries of xData and yData with a color, a thickness contribution and a cap.
        /// </summary>
        void PopulateGroupCachedContent(IPathColor color, double[] xData, double[] yData, Point thicknesContribution, int count, PenLineCap strokeEndLineCap);

        /// <summary>
        /// Takes a list of pens and one fill brush.
        /// </summary>
        void Draw2GroupCachedContents(List<IPen2D> pens, IBrush2D fillColor);

        void FlushContent(bool cacheContent);

        void DisposePenBrush();

        #endregion NEW

        #region Drawing calls of RenderContextBase

        RenderOperationLayers Layers { get; }

        /// <summary>
        /// Opacity defaults to 1.0, and alphaBlend is a nullable bool defaulting to null, which is
        /// a third state distinct from true and false.
        /// </summary>
        IBrush2D CreateBrush(Color color, double opacity = 1.0, bool? alphaBlend = null);

        /// <summary>
        /// The WPF Brush overload, with the mapping mode defaulting to PerScreen.
        /// </summary>
        IBrush2D CreateBrush(Brush brush, double opacity = 1.0, TextureMappingMode textureMappingMode = TextureMappingMode.PerScreen);

        /// <summary>
        /// The cap defaults to Round here, opacity to 1.0 and the dash array to null.
        /// </summary>
        IPen2D CreatePen(Color color, bool antiAliasing, float strokeThickness, double opacity = 1.0, double[] strokeDashArray = null, PenLineCap strokeEndLineCap = PenLineCap.Round);

        /// <summary>
        /// Sprites are built from a FrameworkElement or from a WriteableBitmap.
        /// </summary>
        ISprite2D CreateSprite(FrameworkElement fe);

        ISprite2D CreateSprite(WriteableBitmap spriteContent);

        /// <summary>
        /// Size is given in integer pixels, and the format defaults to Bgra8.
        /// </summary>
        ITexture2D CreateTexture(int width, int height, TextureFormats textureFormat = TextureFormats.Bgra8);

        bool IsCompatibleType<T>(T obj);

        /// <summary>
        /// Returns the IExtremeRenderContext2D view, which draws colored sprites and line strips
        /// from ColoredVertex arrays.
        /// </summary>
        IExtremeRenderContext2D AsExtremeRenderContext();

        void SetPrimitivesCachingEnabled(bool bEnabled);

        /// <summary>
        /// Accepts any IDisposable, not only resources created by this context.
        /// </summary>
        void DisposeResourceAfterDraw(IDisposable disposable);

        void Clear();

        /// <summary>
        /// Each Begin call returns an IPathDrawingContext: a line with a pen, a polygon with a
        /// brush and an optional gradient angle, or a sprite batch with optional width and height.
        /// </summary>
        IPathDrawingContext BeginLine(IPen2D pen, double startX, double startY);

        IPathDrawingContext BeginPolygon(IBrush2D brush, double startX, double startY, double gradientRotationAngle = 0.0);

        IPathDrawingContext BeginSpriteBatch(ISprite2D sprite, double centerX, double centerY, double? width = null, double? height = null);

        /// <summary>
        /// These calls use WPF Point coordinates, which are doubles, unlike the float primitives
        /// above.
        /// </summary>
        void DrawLine(IPen2D pen, Point pt1, Point pt2);

        void DrawLines(IPen2D pen, IEnumerable<Point> points);

        void FillPolygon(IBrush2D brush, IEnumerable<Point> points, double gradientRotationAngle = 0.0);

        void FillRectangle(IBrush2D brush, Point pt1, Point pt2, double gradientRotationAngle = 0.0);

        /// <summary>
        /// This overload fills with an int color instead of a brush.
        /// </summary>
        void FillRectangle(int color, Point pt1, Point pt2);

        /// <summary>
        /// Lines are passed as Point pairs, and isVerticalChart and the gradient angle default to
        /// false and 0.
        /// </summary>
        void FillArea(IBrush2D brush, IEnumerable<Tuple<Point, Point>> lines, bool isVerticalChart = false, double gradientRotationAngle = 0.0);

        /// <summary>
        /// This DrawEllipse takes both a pen and a brush, while the float overload takes only a
        /// pen.
        /// </summary>
        void DrawEllipse(IPen2D strokePen, IBrush2D fillBrush, Point center, double width, double height);

        void DrawEllipses(IPen2D strokePen, IBrush2D fillBrush, IEnumerable<Point> centres, double width, double height);

        /// <summary>
        /// Overloads draw the whole sprite or a srcRect part of it, at points or into destination
        /// Rects.
        /// </summary>
        void DrawSprite(ISprite2D srcSprite, Point destPoint);

        void DrawSprite(ISprite2D srcSprite, Rect srcRect, Point destPoint);

        void DrawSprites(ISprite2D sprite2D, IEnumerable<Point> points);

        void DrawSprites(ISprite2D sprite2D, Rect srcRect, IEnumerable<Point> points);

        void DrawSprites(ISprite2D sprite2D, IEnumerable<Rect> dstRects);

        /// <summary>
        /// Filtering defaults to Point; the four-argument overload adds isUniform, which has no
        /// default.
        /// </summary>
        void DrawTexture(ITexture2D texture, Rect viewportRect, TextureFiltering filtering = TextureFiltering.Point);

        void DrawTexture(ITexture2D texture, Rect viewportRect, TextureFiltering filtering, bool isUniform);

        /// <summary>
        /// Takes a texture and a heights texture, a viewport, a contour color, thickness, interval,
        /// offset and a z range.
        /// </summary>
        void DrawHeightTextureContours(ITexture2D texture, ITexture2D heightsTexture, Rect viewportRect, Color color, float thickness, float interval, float offset, float zmin, float zmax);

        /// <summary>
        /// One overload takes a y start and end, the other an explicit yCoordinates array; both
        /// take ARGB ints, opacity and a y-flip flag.
        /// </summary>
        void DrawPixelsVertically(int xLeft, int xRight, int yStartBottom, int yEndTop, IList<int> pixelColorsArgb, double opacity, bool yAxisIsFlipped);

        void DrawPixelsVertically(int xLeft, int xRight, int[] yCoordinates, IList<int> pixelColorsArgb, double opacity, bool isUniform, bool yAxisIsFlipped);

        /// <summary>
        /// Returns only a Size and draws nothing.
        /// </summary>
        Size MeasureText(string text, float fontSize, FontFamily fontFamily, FontWeight fontWeight, FontStyle fontStyle);

        void DrawText(Point topLeft, string text, float fontSize, FontFamily fontFamily, FontWeight fontWeight, FontStyle fontStyle, Color foreColor);

        /// <summary>
        /// The Rect overload orders its arguments as color, size and then text, unlike the Point
        /// overload.
        /// </summary>
        void DrawText(Rect dstBoundingRect, Color foreColor, float fontSize, string text, FontFamily fontFamily, FontWeight fontWeight, FontStyle fontStyle);

        #endregion
    }
}
