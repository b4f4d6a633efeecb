/*
 * Draws a bubble series: each point is a filled circle whose diameter comes from its Z value, with
 * an optional circular outline. OnBeginRenderPass runs first for each pass and fills the per-point
 * diameter array, drops bubbles that cannot reach the viewport when automatic Z ranging is on, and
 * prepares the color map. OnDraw then renders the fills either in vertex batches through a native
 * context or one sprite per point through any other context, and afterwards draws the outlines
 * from the same diameter array. Fill sprites are cached by ARGB color and the outline pen is
 * cached too; both are thrown away by OnNotifySeriesPropertyChanged or when they no longer match
 * the render context type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Windows.Shapes;
using SciChart.Charting.Common;
using SciChart.Charting.Model.DataSeries;
using SciChart.Charting.Numerics.CoordinateCalculators;
using SciChart.Charting.StrategyManager;
using SciChart.Charting.Visuals.PaletteProviders;
using SciChart.Charting2D.Interop;
using SciChart.Core.Extensions;
using SciChart.Data.Model;
using SciChart.Drawing.Common;
using Point = System.Windows.Point;
using VxColorExtensions = SciChart.Drawing.VisualXcceleratorRasterizer.ColorExtensions;

namespace SciChart.Charting.Visuals.RenderableSeries.DrawingProviders 
{
    public class BubbleSeriesDrawingProvider : BaseDrawingProvider<FastBubbleRenderableSeries>
    {
        /// <summary>
        /// Upper bound on the vertices used for one outline circle; the outline point list gets one
        /// extra slot for the closing point.
        /// </summary>
        private const int MaximumTrendLinePointsCount = 300;

        /// <summary>
        /// Reused buffer of outline vertices; DrawCircle refills it for each bubble so that no list
        /// is allocated per point.
        /// </summary>
        private readonly List<Point> _trendLinePoints = new List<Point>(MaximumTrendLinePointsCount + 1);
        private readonly uint _defaultBubbleColor;
        /// <summary>
        /// Bubble diameters indexed by position in the current point series, filled in
        /// OnBeginRenderPass; positions left out of that fill keep the array default of 0, which
        /// DrawTrendLine treats as "no outline".
        /// </summary>
        private double[] _sizes;
        /// <summary>
        /// Fill sprites keyed by ARGB color, so each distinct palette or color-map color builds its
        /// sprite only once; null means nothing is cached yet.
        /// </summary>
        private Dictionary<uint, SmartDisposable<ISprite2D>> _spritesCache;
        private IPen2D _trendLinePen;

        /// <summary>
        /// Captured in OnDraw only on the native path, just before DrawNative reads them.
        /// </summary>
        private ICoordinateCalculator<double> _xCoordinateCalculator;
        private ICoordinateCalculator<double> _yCoordinateCalculator;

        /// <summary>
        /// Z bounds handed to PrepareColorMap; they are set only when a color map is in use.
        /// </summary>
        private double _minZValue;
        private double _maxZValue;

        /// <summary>
        /// Lower and upper subdivision limits passed to CircleMath when choosing how many vertices
        /// an outline circle gets.
        /// </summary>
        const double subdivideMinCount = 3d;
        const int subdivideMaxCount = 8;

        public BubbleSeriesDrawingProvider(FastBubbleRenderableSeries renderableSeries)
            : base(renderableSeries)
        {
            // All bits set, so this value works as an opaque-white ARGB sentinel; it marks both a
            // sprite that is colored per vertex and the case where FillBrush supplies the look.
            _defaultBubbleColor = UInt32.MaxValue;
        }

        public override void OnBeginRenderPass(IRenderContext2D renderContext)
        {
            base.OnBeginRenderPass(renderContext);

            var renderPassData = RenderableSeries.CurrentRenderPassData;

            // The pass must carry an XyzPointSeries, because both Z values and per-point diameters
            // come from it.
            var bubbleSeries = renderPassData?.PointSeries as XyzPointSeries;
            ArgumentGuard.NotNull(bubbleSeries, StringResources.GetString(6173));

            if (bubbleSeries != null)
            {
                IList<IComparable> zValues = bubbleSeries.ZPoints;
                // Starts from every point position; with AutoZRange on, positions returned by
                // FillCoveredPointsIndexes are removed, so those bubbles keep a diameter of 0.
                var indextList = Enumerable.Range(0, bubbleSeries.Count);
                if (RenderableSeries.AutoZRange)
                {
                    // FillCoveredPointsIndexes runs right away as the argument is built, so
                    // RenderableSeries.MaxZValue is updated before any diameter is computed in the
                    // loop below.
                    indextList = indextList.Except(FillCoveredPointsIndexes(renderContext, renderPassData));
                }

                // A fresh array each pass keeps its length equal to the current point count, which
                // DrawTrendLine and DrawNative both index by position.
                _sizes = new double[bubbleSeries.Count];
                foreach (var index in indextList)
                {
                    double zValue = zValues[index].ToDouble();
                    _sizes[index] = RenderableSeries.GetBubbleDiameter(zValue);
                }

                if (RenderableSeries.ColorMap != null &&
                    RenderableSeries.DataSeries is IXyzDataSeries dataSeries)
                {
                    var valueProvider = RenderableSeries.ColorMapValueProvider;
                    valueProvider?.OnBeginSeriesDraw(RenderableSeries);

                    // A custom value provider sets the range from the visible point range; without
                    // one, the data series' full Z range is used.
                    IRange zrange = valueProvider != null
                        ? valueProvider.GetValueRange(RenderableSeries, renderPassData.PointRange)
                        : dataSeries.ZRange;

                    _minZValue = zrange.Min.ToDouble();
                    _maxZValue = zrange.Max.ToDouble();
                    // An inverted range such as min 5 and max 2 is replaced by 0 to 1, so the
                    // color map always gets min ≤ max.
                    if (_minZValue > _maxZValue)
                    {
                        _minZValue = 0d;
                        _maxZValue = 1d;
                    }

                    RenderableSeries.PrepareColorMap(renderContext.GetType(), RenderableSeries.Opacity, _minZValue, _maxZValue);
                }

                // Makes sure the default-color sprite exists and is built for this context type
                // before drawing starts.
                RecreateCachedBubbleSprite(renderContext);
            }
        }

        public override void OnDraw(IRenderContext2D renderContext, IRenderPassData renderPassData)
        {
            var bubbleSeries = renderPassData.PointSeries as XyzPointSeries;

            ArgumentGuard.NotNull(bubbleSeries, StringResources.GetString(6227));

            var colorMap = RenderableSeries.ColorMap;

            // Coloring by color map needs both a map and XYZ data to read Z from.
            var hasColorMap = 
                colorMap != null &&
                RenderableSeries.DataSeries is IXyzDataSeries;
            
            var nativeContext = renderContext as NativeRenderContext;

            bool isNativeRenderableSeries = nativeContext != null;
            // Batched native drawing needs a native context and coordinate calculators that can be
            // turned into native ones; every other case falls back to one sprite per point.
            if (isNativeRenderableSeries && renderPassData.SupportsNativeCoordinateCalculators)
            {
                _xCoordinateCalculator = renderPassData.XCoordinateCalculator;
                _yCoordinateCalculator = renderPassData.YCoordinateCalculator;

                DrawNative(nativeContext, bubbleSeries, hasColorMap);
            }
            else
            {
                DrawWithSprites(renderContext, renderPassData);
            }

            // Outlines are drawn after the fills in both paths, so they appear on top.
            if (DrawStroke)
            {
                DrawTrendLine(renderContext, renderPassData);
            }
        }

        /// <summary>
        /// Fills bubble vertices in batches through the native context's locked buffer, writes a
        /// per-vertex color when a palette provider or color map is active, then draws each batch
        /// with a single sprite.
        /// </summary>
        private unsafe void DrawNative(NativeRenderContext nativeContext, XyzPointSeries bubbleSeries, bool hasColorMap)
        {
            var paletteProvider = RenderableSeries.PaletteProvider as IPointMarkerPaletteProvider;
            bool hasPaletteProvider = paletteProvider != null;
            bool vertexColorsEnabled = hasColorMap || hasPaletteProvider;

            // Create bubble fill sprite (either cached or new)
            ISprite2D bubbleFillSprite = vertexColorsEnabled
                ? CreateCachedBubbleSprite(nativeContext, _defaultBubbleColor)
                : CreateCachedBubbleSprite(nativeContext, DefaultPointColor);

            // Prepare colormap settings
            IColorMap colorMap = hasColorMap ? RenderableSeries.ColorMap : null;
            // When the map is a ColorMapIndexer, the value written per vertex is an index into it
            // instead of an ARGB color.
            var colorMapIndexer = colorMap as ColorMapIndexer;

            IPointColorMapValueProvider colorValueProvider = hasColorMap ? RenderableSeries.ColorMapValueProvider : null;

            // Prepare metadata and colors
            uint argbStroke = 0;
            bool hasMetadata = false;
            IList<IPointMetadata> metadata = null;
            if (vertexColorsEnabled)
            {
                // Fallback vertex color for points that neither the palette provider nor the color
                // map colors.
                argbStroke = DefaultPointColor;
                hasMetadata = RenderableSeries.DataSeries.HasMetadata;
                metadata = RenderableSeries.DataSeries.Metadata;
            }

            int count = bubbleSeries.Count;
            int vertexIndex = 0;

            using (var xCalc = _xCoordinateCalculator.ToNativeCalculator(eAxisType.X, bubbleSeries.OriginalXType))
            using (var yCalc = _yCoordinateCalculator.ToNativeCalculator(eAxisType.Y, bubbleSeries.OriginalYType))
            {

                ArgumentGuard.NotNull(xCalc, StringResources.GetString(6583));
                ArgumentGuard.NotNull(yCalc, StringResources.GetString(6431));


                // LockBubbleVertices may hand back fewer vertices than requested, so the loop
                // keeps locking until every point is written; vertexIndex is the series position
                // where each batch starts.
                while (count > 0)
                {
                    BRATETORMappedVertexData data = nativeContext.LockBubbleVertices((uint)count);

                    int bubbleVertexCountPerPass = (int)data.m_uiVertexCount;

                    // Fills the locked buffer with positions and sizes for this batch, starting at
                    // vertexIndex, and returns the transform object used by DrawRectsBatch; it is
                    // disposed once the batch is drawn.
                    BRATETORVertexTransform structVertexProcessor = BRATETORBubbleVertexProcessor.ProcessBubbleVertex(
                        bubbleSeries.XValues.Items,
                        bubbleSeries.YValues.Items,
                        _sizes,
                        !_xCoordinateCalculator.IsHorizontalAxisCalculator,
                        _defaultBubbleColor,
                        data.GetPointer(),
                        bubbleVertexCountPerPass,
                        vertexIndex,
                        xCalc,
                        yCalc,
                        true);

                    if (vertexColorsEnabled)
                    {
                        // The pointer addresses only this batch, so a vertex for series position i
                        // is at offset i - vertexIndex.
                        var vertices = (XyRectVertex*)(void*)data.GetPointer();
                        IList<IComparable> zValues = bubbleSeries.ZPoints;

                        for (int i = vertexIndex; i < vertexIndex + bubbleVertexCountPerPass; i++)
                        {
                            uint? argb = null;
                            if (hasPaletteProvider)
                            {
                                // Indexes maps a point-series position to its data-series index,
                                // which the palette provider and metadata expect.
                                int index = bubbleSeries.Indexes[i];
                                var pointMetadata = hasMetadata ? metadata[index] : null;
                                PointPaletteInfo? markerColor = paletteProvider.OverridePointMarker(RenderableSeries, index, pointMetadata);
                                var stroke = markerColor?.Stroke;
                                // Only a Stroke override from the palette provider is used as the
                                // fill color; without one, the color map is tried next.
                                argb = stroke.HasValue ? VxColorExtensions.ToArgb(stroke.Value) : (uint?)null;
                            }

                            if (!argb.HasValue && hasColorMap)
                            {
                                double zValue;
                                if (colorValueProvider != null)
                                {
                                    int index = bubbleSeries.Indexes[i];
                                    var pointMetadata = hasMetadata ? metadata[index] : null;
                                    zValue = colorValueProvider.GetValue(RenderableSeries, index, pointMetadata);
                                }
                                else
                                {
                                    // Without a value provider, a point's own Z value chooses its
                                    // color.
                                    zValue = zValues[i].ToDouble();
                                }

                                argb = colorMapIndexer != null
                                    ? (uint)colorMapIndexer.GetValueIndex(zValue)
                                    : VxColorExtensions.ToArgb(colorMap.GetColor(zValue));
                            }

                            vertices[i - vertexIndex].ColorArgb = argb ?? argbStroke;
                        }
                    }

                    // The buffer must be unlocked before the batch is drawn from it.
                    nativeContext.UnlockBubbleVertices();

                    nativeContext.DrawRectsBatch(null, bubbleVertexCountPerPass, bubbleFillSprite,
                        structVertexProcessor,
                        null);

                    structVertexProcessor.SafeDispose();

                    // Moves to the next batch: for example, with 1000 points and 400 vertices per
                    // lock, passes cover 0–399, 400–799 and 800–999.
                    vertexIndex += bubbleVertexCountPerPass;
                    count -= bubbleVertexCountPerPass;
                }
            }
        }

        /// <summary>
        /// Used when the native batch path is not available; it checks the sprite cache against the
        /// current context before drawing each bubble separately.
        /// </summary>
        private void DrawWithSprites(IRenderContext2D renderContext, IRenderPassData renderPassData)
        {
            RenderableSeries.AssertPointSeriesType<XyzPointSeries>(StringResources.GetString(7815));

            RecreateCachedBubbleSprite(renderContext);
            DrawManaged(renderContext, renderPassData);
        }

        /// <summary>
        /// Draws each bubble as its own sprite, using the same palette-first, then color-map color
        /// order as DrawNative, and reusing cached sprites by color.
        /// </summary>
        private void DrawManaged(IRenderContext2D renderContext, IRenderPassData renderPassData)
        {
            var bubbleSeries = renderPassData.PointSeries as XyzPointSeries;
            var indexValues = bubbleSeries.Indexes;
            var xValues = bubbleSeries.XValues;
            var yValues = bubbleSeries.YValues;
            IList<IComparable> zValues = bubbleSeries.ZPoints;
            int pointCount = bubbleSeries.Count;

            // The covered-point search runs again here, so MaxZValue is brought up to date for
            // this path as well.
            var indexList = Enumerable.Range(0, pointCount);

            bool isVerticalChart = renderPassData.IsVerticalChart;

            //skip covered points if needed
            if (RenderableSeries.AutoZRange)
            {
                indexList = indexList.Except(FillCoveredPointsIndexes(renderContext, renderPassData));
            }

            var paletteProvider = RenderableSeries.PaletteProvider as IPointMarkerPaletteProvider;
            bool hasPaletteProvider = paletteProvider != null;

            var hasColorMap = RenderableSeries.ColorMap != null && RenderableSeries.DataSeries is IXyzDataSeries;
            var colorMap = hasColorMap ? RenderableSeries.ColorMap : null;
            var colorMapIndexer = colorMap as ColorMapIndexer;

            var colorValueProvider = hasColorMap ? RenderableSeries.ColorMapValueProvider : null;

            var bubbleFillSprite = CreateCachedBubbleSprite(renderContext, DefaultPointColor);

            var hasMetadata = RenderableSeries.DataSeries.HasMetadata;
            var metadata = RenderableSeries.DataSeries.Metadata;

            foreach (var i in indexList)
            {
                var index = indexValues[i];
                var x = xValues[i];
                var y = yValues[i];
                var value = zValues[i];

                // Points with a NaN Y value draw nothing.
                if (!double.IsNaN(y))
                {
                    // The diameter is recomputed here rather than read from _sizes.
                    var diameter = RenderableSeries.GetBubbleDiameter(value.ToDouble());
                    var coordX = (int)renderPassData.XCoordinateCalculator.GetCoordinate(x);
                    var coordY = (int)renderPassData.YCoordinateCalculator.GetCoordinate(y);
                    var point = PathGeometryHelper.CreatePointFromFloats(coordX, coordY, isVerticalChart);
                    // Reverses the pass's coordinate transformation so the rectangle is placed in
                    // screen space.
                    point = renderPassData.TransformationStrategy.ReverseTransform(point);
                    // Centers a diameter-sized square on the point: center (100, 50) with diameter
                    // 20 gives the rectangle (90, 40, 20, 20), into which the sprite is scaled.
                    var bubbleBounds = new Rect(point.X - diameter / 2, point.Y - diameter / 2, diameter, diameter);


                    uint? argb = null;
                    if (hasPaletteProvider)
                    {
                        var pointMetadata = hasMetadata ? metadata[index] : null;
                        var markerColor = paletteProvider.OverridePointMarker(RenderableSeries, index, pointMetadata);
                        var stroke = markerColor?.Stroke;
                        argb = stroke.HasValue ? VxColorExtensions.ToArgb(stroke.Value) : (uint?)null;
                    }

                    if (!argb.HasValue && hasColorMap)
                    {
                        double zValue;
                        if (colorValueProvider != null)
                        {
                            var pointMetadata = hasMetadata ? metadata[index] : null;
                            zValue = colorValueProvider.GetValue(RenderableSeries, index, pointMetadata);
                        }
                        else
                        {
                            zValue = value.ToDouble();
                        }

                        argb = colorMapIndexer != null
                            ? (uint)colorMapIndexer.GetValueIndex(zValue)
                            : VxColorExtensions.ToArgb(colorMap.GetColor(zValue));
                    }

                    // A colored point gets a sprite cached for its ARGB color; an uncolored one
                    // uses the default fill sprite.
                    var bubbleSprite = argb.HasValue
                        ? CreateCachedBubbleSprite(renderContext, argb.Value)
                        : bubbleFillSprite;

                    renderContext.DrawSprites(bubbleSprite, new[] { bubbleBounds });
                }
            }
        }

        /// <summary>
        /// If the cached default sprite was built for a different kind of render context, the whole
        /// cache and the pen are dropped first; then the default sprite is created again if it is
        /// missing.
        /// </summary>
        protected virtual void RecreateCachedBubbleSprite(IRenderContext2D renderContext2D)
        {
            var bubbleColor = DefaultPointColor;

            var spritesCache = _spritesCache;
            if (spritesCache != null)
            {
                if (_spritesCache.TryGetValue(bubbleColor, out var fillSprite) 
                    && !renderContext2D.IsCompatibleType<ISprite2D>(fillSprite.Inner))
                {
                    OnNotifySeriesPropertyChanged(null);
                }
            }
                        
            CreateCachedBubbleSprite(renderContext2D, bubbleColor);
        }

        /// <summary>
        /// Any series property change disposes every cached sprite and the pen, because the sprite
        /// cache key is only the color and ignores brush, opacity and size.
        /// </summary>
        public override void OnNotifySeriesPropertyChanged(string propertyName)
        {
            var spritesCache = _spritesCache;
            if (spritesCache != null)
            {
                foreach (var sprite in _spritesCache.Values)
                {
                    sprite.Dispose();
                }
                _spritesCache = null;
            }

            _trendLinePen?.SafeDispose(); // recreate pen with other antialiasing settings
            _trendLinePen = null;
        }

        /// <summary>
        /// Draws an outline circle around each point whose diameter from OnBeginRenderPass is
        /// positive and whose Y is not NaN.
        /// </summary>
        private void DrawTrendLine(IRenderContext2D renderContext, IRenderPassData renderPassData)
        {
            var bubbleSeries = renderPassData.PointSeries as XyzPointSeries;
            var xValues = bubbleSeries.XValues;
            var yValues = bubbleSeries.YValues;
            int pointCount = bubbleSeries.Count;

            bool isVerticalChart = renderPassData.IsVerticalChart;

            ICoordinateCalculator<double> coordinateCalculatorX = renderPassData.XCoordinateCalculator;
            ICoordinateCalculator<double> coordinateCalculatorY = renderPassData.YCoordinateCalculator;
            ITransformationStrategy strategy = renderPassData.TransformationStrategy;

            var strokePen = CreateTrendLinePen(renderContext);

            // Draw trendline
            int i = 0; // point index
            while (i < pointCount)
            {
                // A diameter of 0 covers both points excluded by the covered-point search and
                // points left undrawn by the sizing step.
                var size = _sizes[i];

                if (size > 0.0)
                {
                    var y = yValues[i];
                    if (!double.IsNaN(y))
                    {
                        int coordX = (int)coordinateCalculatorX.GetCoordinate(xValues[i]);
                        int coordY = (int)coordinateCalculatorY.GetCoordinate(y);
                        var point = PathGeometryHelper.CreatePointFromFloats(coordX, coordY, isVerticalChart);

                        point = strategy.ReverseTransform(point);

                        // Refills _trendLinePoints with this bubble's outline before it is drawn
                        // as one closed polyline.
                        DrawCircle(point, size / 2, RenderableSeries.StrokeThickness);

                        renderContext.DrawLines(strokePen, _trendLinePoints);
                    }
                }
                i++;
            }
        }

        /// <summary>
        /// Builds a closed polygon around center; the vertex count depends on the radius plus half
        /// the stroke width, so larger circles get more vertices, within the subdivision limits and
        /// the 300-vertex cap.
        /// </summary>
        private void DrawCircle(Point center, double radius, double strokeThickness)
        {
            int pointsCount = CircleMath.GetMinNumberOfCachedCircleData(radius + strokeThickness / 2, subdivideMinCount, subdivideMaxCount, MaximumTrendLinePointsCount);

            _trendLinePoints.Clear();

            int j = 0;
            while (j < pointsCount)
            {
                var coordPoint = CircleMath.GetCachedCircleData(j, pointsCount);
                _trendLinePoints.Add(new Point(center.X + radius * coordPoint.X, center.Y + radius * coordPoint.Y));

                j++;
            }

            // Adding the first vertex again closes the outline, so N vertices produce N+1 list
            // entries.
            _trendLinePoints.Add(_trendLinePoints[0]);
        }

        /// <summary>
        /// Returns the cached outline pen, rebuilding it when it is missing or belongs to a
        /// different kind of render context.
        /// </summary>
        private IPen2D CreateTrendLinePen(IRenderContext2D renderContext)
        {
            if (_trendLinePen != null && !renderContext.IsCompatibleType<IPen2D>(_trendLinePen))
            {
                _trendLinePen.SafeDispose();
                _trendLinePen = null; // will be created below
            }

            if (_trendLinePen == null)
            {
                var antiAliasing = RenderableSeries.AntiAliasing;

                var thickness = RenderableSeries.StrokeThickness;
                // For non-accelerated contexts the pen width is the raw StrokeThickness;
                // accelerated contexts get it from StrokeHelper with the series' antialiasing
                // setting.
                float width = thickness;
                var vxContext = renderContext as IVxRenderContext;
                if (vxContext != null)
                {
                    var hardwareLinesEnabled = vxContext.GetHardwareLinesEnabled();
                    width = hardwareLinesEnabled
                        ? StrokeHelper.GetStrokeThickness(antiAliasing, false, thickness)
                        : StrokeHelper.GetStrokeThickness(antiAliasing, false, thickness);
                }

                _trendLinePen = renderContext.CreatePen(RenderableSeries.Stroke, antiAliasing, width, RenderableSeries.Opacity, null, PenLineCap.Round);
            }

            return _trendLinePen;
        }

        private bool DrawStroke
        {
            // Outlines are drawn only when there is a positive thickness and a stroke color that
            // is not transparent.
            get { return RenderableSeries.StrokeThickness > 0d && !RenderableSeries.Stroke.IsTransparent(); }   
        }

        private uint DefaultPointColor
        {
            get
            {
                // With no FillBrush the plain BubbleColor is used; with a FillBrush the sentinel
                // is returned so the brush's look is kept.
                return RenderableSeries.FillBrush == null
                    ? VxColorExtensions.ToArgb(RenderableSeries.BubbleColor)
                    : _defaultBubbleColor;
            }
        }

        /// <summary>
        /// Returns the fill sprite for argb, creating and caching it on first use; the dictionary
        /// itself is created lazily because OnNotifySeriesPropertyChanged resets it to null.
        /// </summary>
        private ISprite2D CreateCachedBubbleSprite(IRenderContext2D renderContext, uint argb)
        {
            if (_spritesCache == null)
            {
                _spritesCache = new Dictionary<uint, SmartDisposable<ISprite2D>>();
            }

            if (!_spritesCache.TryGetValue(argb, out var bubbleFillSprite))
            {
                Brush fillBrush;
                var bubbleColor = VxColorExtensions.ToColor(argb);
                var sourceBrush = RenderableSeries.FillBrush;
                if (sourceBrush != null)
                {
                    // The series brush is cloned so that tinting its stops never changes the
                    // shared brush; a brush that is not a gradient iterates an empty collection
                    // and stays as cloned.
                    var bubbleFill = sourceBrush.Clone();
                    foreach (var stop in (bubbleFill as GradientBrush)?.GradientStops ?? new GradientStopCollection())
                    {
                        stop.Color = ColorExtensions.Tint(stop.Color, bubbleColor);
                    }

                    // The brush is frozen after tinting, so it is no longer modified.
                    bubbleFill.Freeze();
                    fillBrush = bubbleFill;
                }
                else
                {
                    // Default fill is a radial gradient, transparent at the center, reaching the
                    // full color at 0.95 and fading back to transparent at the edge.
                    fillBrush = new RadialGradientBrush(new GradientStopCollection
                    {
                        new GradientStop {Color = Colors.Transparent, Offset = 0},
                        new GradientStop {Color = bubbleColor, Offset = 0.95},
                        new GradientStop {Color = Colors.Transparent, Offset = 1}
                    });
                }

                // Wrapped in SmartDisposable so OnNotifySeriesPropertyChanged can dispose every
                // cached sprite together.
                bubbleFillSprite = new SmartDisposable<ISprite2D>(CreateBubbleFillSprite(renderContext, fillBrush));
                _spritesCache[argb] = bubbleFillSprite;
            }

            return bubbleFillSprite.Inner;
        }

        /// <summary>
        /// Renders the fill at the largest bubble size, so every bubble scales the same sprite down
        /// to its own diameter.
        /// </summary>
        private ISprite2D CreateBubbleFillSprite(IRenderContext2D renderContext, Brush fillBrush)
        {
            var ellipse = new Ellipse
            {
                Width = RenderableSeries.MaxBubbleSizeInPixels,
                Height = RenderableSeries.MaxBubbleSizeInPixels,
                Fill = fillBrush,
                Opacity = RenderableSeries.Opacity
            };

            // On DirectX versions a texture is created
            var requiresTexture = renderContext is IVxRenderContext;
            // Accelerated contexts get a texture sampled with linear filtering for that
            // downscaling; other contexts create a plain sprite.
            return requiresTexture
                ? ((IVxRenderContext)renderContext).CreateTexturedSprite(ellipse, TextureFiltering.Linear)
                : renderContext.CreateSprite(ellipse);
        }

        /// <summary>
        /// Sets RenderableSeries.MaxZValue to the largest size among bubbles that can appear, and
        /// returns the positions of the largest off-screen bubbles that were ruled out on the way;
        /// only these positions are skipped by callers.
        /// </summary>
        private IEnumerable<int> FillCoveredPointsIndexes(IRenderContext2D renderContext, IRenderPassData renderpassdata)
        {
            var indexes = new List<int>();
            var excludeindexes = new List<int>();
            var maxsize = double.MinValue;
            double maxZValue = double.MinValue;
            var maxsizeindex = -1;
            var points = renderpassdata.PointSeries as XyzPointSeries;
            int count = points.Count;
            var xValues = points.XValues;
            var yValues = points.YValues;
            IList<IComparable> zValues = points.ZPoints;
            var viewportSize = renderContext.ViewportSize;

            for (int i = 0; i < count; i++)
            {
                double x = xValues[i];
                double y = yValues[i];
                var z = zValues[i].ToDouble();
                // Size here is Z, or √Z with area sizing: Z values 4, 9 and 100 give 2, 3 and 10.
                double size = z;
                if (RenderableSeries.ApplyAreaSizingInsteadOfRadius)
                {
                    size = Math.Sqrt(size);
                }
                var pointX = renderpassdata.XCoordinateCalculator.GetCoordinate(x);
                var pointY = renderpassdata.YCoordinateCalculator.GetCoordinate(y);
                var insideViewport = pointX >= 0 && pointX <= viewportSize.Width;
                var insideViewportHeight = pointY >= 0 && pointY <= viewportSize.Height;

                // maxZValue tracks the largest size among points whose center lies inside the
                // viewport.
                if (insideViewport && insideViewportHeight && maxZValue < size)
                {
                    maxZValue = size;
                }

                // maxsize tracks the largest size overall, whether or not its point is on screen.
                if (maxsize < size)
                {
                    maxsize = size;
                    maxsizeindex = i;
                }

                // Centers outside the viewport are candidates that SetMaxSize may look at later.
                if (!insideViewport || !insideViewportHeight)
                {
                    indexes.Add(i);
                }
            }

            // With no points, or no centers inside the viewport, this stays at double.MinValue
            // unless a larger off-screen bubble qualifies below.
            RenderableSeries.MaxZValue = maxZValue;
            // The largest bubble is off screen; it sets the maximum only if its edge can reach the
            // viewport.
            if (maxsize > maxZValue)
            {
                var pointX = renderpassdata.XCoordinateCalculator.GetCoordinate(xValues[maxsizeindex]);
                var pointY = renderpassdata.YCoordinateCalculator.GetCoordinate(yValues[maxsizeindex]);
                // Reach is tested with half of MaxBubbleSizeInPixels as the radius, not with the
                // bubble's own diameter.
                var max = RenderableSeries.MaxBubbleSizeInPixels / 2d;
                if (IsAtLeastOnePartiallyVisible(pointX, pointY, max, renderContext.ViewportSize))
                {
                    RenderableSeries.MaxZValue = maxsize;
                }
                else
                {
                    excludeindexes.Add(maxsizeindex);
                    // This index moves from the candidate list to the excluded list before the
                    // next-largest off-screen bubble is searched.
                    indexes.Remove(maxsizeindex);
                    RenderableSeries.MaxZValue = SetMaxSize(renderpassdata, indexes, excludeindexes, renderContext.ViewportSize, maxZValue);
                }
            }
            return excludeindexes;
        }

        /// <summary>
        /// Walks the off-screen candidates from largest to smallest: the first one that can reach
        /// the viewport becomes the result, each one that cannot is moved into excludeIndexes, and
        /// the search stops once the largest left is not larger than the visible maximum.
        /// </summary>
        private double SetMaxSize(
            IRenderPassData renderPassData, List<int> indexes, List<int> excludeIndexes, Size viewportSize, double maxZValue)
        {
            var pointSeries = renderPassData.PointSeries as XyzPointSeries;
            int maxIndex = -1;
            IList<IComparable> values = pointSeries.ZPoints;
            double result = maxZValue;

            while (indexes.Count > 0)
            {
                double maxSize = double.MinValue;

                foreach (var index in indexes)
                {
                    var value = values[index].ToDouble();

                    if (RenderableSeries.ApplyAreaSizingInsteadOfRadius)
                    {
                        value = Math.Sqrt(value);
                    }

                    if (value > maxSize)
                    {
                        maxIndex = index;
                        maxSize = value;
                    }
                }

                // Written as a negated comparison, so a NaN maxSize also stops the search.
                if (!(maxSize > maxZValue))
                {
                    break;
                }

                var coordX = renderPassData.XCoordinateCalculator.GetCoordinate(pointSeries.XValues[maxIndex]);
                var coordY = renderPassData.YCoordinateCalculator.GetCoordinate(pointSeries.YValues[maxIndex]);
                var max = RenderableSeries.MaxBubbleSizeInPixels / 2d;
                // Example: with visible maximum 3 and candidate sizes 10 and 5, if size 10 cannot
                // reach the viewport it is excluded; if size 5 can, the result is 5.
                if (IsAtLeastOnePartiallyVisible(coordX, coordY, max, viewportSize))
                {
                    result = maxSize;
                    break;
                }

                indexes.Remove(maxIndex);

                excludeIndexes.Add(maxIndex);
            }

            return result;
        }

        /// <summary>
        /// True when, on each axis, at least one of the two edges center ± max lies strictly inside
        /// the viewport: center X -5 with max 10 gives edges 5 and -15, and 5 is inside any
        /// viewport wider than 5.
        /// </summary>
        private static bool IsAtLeastOnePartiallyVisible(double coordX, double coordY, double max, Size viewportSize)
        {
            var left = coordX + max;
            var right = coordX - max;
            var top = coordY + max;
            var bottom = coordY - max;
            var isVerticalPartiallyVisible = ((left > 0) && (left < viewportSize.Width)) || ((right > 0) && (right < viewportSize.Width)) ? true : false;
            var isHorizontalPartiallyVisible = ((top > 0) && (top < viewportSize.Height)) || ((bottom > 0) && (bottom < viewportSize.Height)) ? true : false;
            return isVerticalPartiallyVisible && isHorizontalPartiallyVisible;
        }
    }
}
