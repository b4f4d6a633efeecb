/*
 * Draws candlestick (OHLC) series in one of two ways: a batched native path that fills mapped
 * vertex buffers and draws candles in chunks, or a vector fallback that draws wicks and bodies one
 * point at a time. OnBeginRenderPass runs before OnDraw in each pass: it drops cached pens and
 * brushes whose settings or render context type changed, and it works out the candle width. OnDraw
 * then lazily recreates the dropped pens and brushes, or hands off to VectorDraw, which picks a
 * thin (lines only) or thick (wicks plus boxes) routine by comparing the candle width with the
 * stroke thickness. Palette providers can override per-point colours on either path. The virtual
 * DrawHistogram hook can change each candle's left and right edges through its ref parameters.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using SciChart.Charting.Model.DataSeries;
using SciChart.Charting.Numerics.CoordinateCalculators;
using SciChart.Charting.Visuals.PaletteProviders;
using SciChart.Charting2D.Interop;
using SciChart.Core;
using SciChart.Core.Extensions;
using SciChart.Drawing.Common;
using SciChart.Drawing;
using SciChart.Drawing.VisualXcceleratorRasterizer;

namespace SciChart.Charting.Visuals.RenderableSeries.DrawingProviders
{
    /// <summary>
    /// Internal purpose. A provider which can be overridden to provide your own <see cref="FastCandlestickRenderableSeries"/> drawing implementation.
    /// </summary>
    public class CandlestickSeriesDrawingProvider : BaseDrawingProvider<FastCandlestickRenderableSeries>
    {
        /// <summary>
        /// Cache keys that record the settings each cached pen or brush was built from.
        /// OnBeginRenderPass compares them with freshly built keys to decide whether the cached
        /// object is still valid.
        /// </summary>
        private PenCacheKey _penUpKey, _penDownKey;
        /// <summary>
        /// Cached pens and brushes for the native path. They are null after invalidation and
        /// rebuilt on demand in OnDraw through the ?? assignments.
        /// </summary>
        private IPen2D _penUp, _penDown;
        private IBrush2D _brushUp, _brushDown;
        private BrushKey _brushUpKey, _brushDownKey;
        /// <summary>
        /// Coordinate calculators captured from the render pass data at the start of each native
        /// OnDraw.
        /// </summary>
        private ICoordinateCalculator<double> _xCalculator, _yCalculator;
        /// <summary>
        /// Defaults to false. When true, DrawHistogram is called for every point on the native and
        /// thick vector paths, and on the native path it also forces the per-vertex loop.
        /// </summary>
        protected bool _drawHistograms;
        /// <summary>
        /// When false, the candle drawing calls are skipped but the histogram and palette work
        /// still runs, so DrawHistogram can draw on its own.
        /// </summary>
        protected bool _showCandlesticks = true;

        /// <summary>
        /// Constructs an instance of <see cref="CandlestickSeriesDrawingProvider"/>
        /// </summary>
        /// <param name="renderableSeries">The parent <see cref="FastCandlestickRenderableSeries"/></param>
        public CandlestickSeriesDrawingProvider(FastCandlestickRenderableSeries renderableSeries)
            : base(renderableSeries)
        {
        }

        /// <summary>
        /// Invalidates each cached pen and brush when its key changes, or when the render context
        /// can no longer use the cached object's type. The object is disposed and nulled so that
        /// OnDraw rebuilds it. The method then stores the candle width on the series for the draw
        /// routines to read.
        /// </summary>
        public override void OnBeginRenderPass(IRenderContext2D renderContext)
        {
            base.OnBeginRenderPass(renderContext);

            var penUpKey = new PenCacheKey(RenderableSeries.StrokeUp, RenderableSeries.AntiAliasing, RenderableSeries.StrokeThickness, RenderableSeries.Opacity, RenderableSeries.StrokeDashArray);
            // Either a new stroke colour or thickness, or a switch to a render context that cannot
            // use the old pen, leads to disposal here.
            if (!_penUpKey.Equals(penUpKey) || !renderContext.IsCompatibleType<IPen2D>(_penUp))
            {
                _penUpKey = penUpKey;
                DisposableExtensions.SafeDispose(_penUp);
                _penUp = null;
            }

            // The local penUpKey is reused here to hold the key for the down pen.
            penUpKey = new PenCacheKey(RenderableSeries.StrokeDown, RenderableSeries.AntiAliasing, RenderableSeries.StrokeThickness, RenderableSeries.Opacity, RenderableSeries.StrokeDashArray);
            if (!_penDownKey.Equals(penUpKey) || !renderContext.IsCompatibleType<IPen2D>(_penDown))
            {
                _penDownKey = penUpKey;
                DisposableExtensions.SafeDispose(_penDown);
                _penDown = null;
            }

            var brushUpKey = new BrushKey(RenderableSeries.FillUp, RenderableSeries.Opacity);
            if (!_brushUpKey.Equals(brushUpKey) || !renderContext.IsCompatibleType<IBrush2D>(_brushUp))
            {
                _brushUpKey = brushUpKey;
                DisposableExtensions.SafeDispose(_brushUp);
                _brushUp = null;
            }

            brushUpKey = new BrushKey(RenderableSeries.FillDown, RenderableSeries.Opacity);
            if (!_brushDownKey.Equals(brushUpKey) || !renderContext.IsCompatibleType<IBrush2D>(_brushDown))
            {
                _brushDownKey = brushUpKey;
                DisposableExtensions.SafeDispose(_brushDown);
                _brushDown = null;
            }

            // Calculate LastCandleWidth
            var renderPassData = RenderableSeries.CurrentRenderPassData;
            // With no DataPointWidthProvider the width becomes 0, and the rule below then turns it
            // into -1.
            RenderableSeries.LastCandleWidth = (int)(RenderableSeries.DataPointWidthProvider?.GetAbsoluteDataPointWidth(renderPassData.PointRange, renderPassData.XCoordinateCalculator) ?? 0);

            // Forces an even width so the candle can split evenly around its centre. Odd widths
            // lose one pixel and widths of 1 or less lose one as well. For example, 7 becomes 6, 8
            // stays 8, 1 becomes 0 and 0 becomes -1.
            if (RenderableSeries.LastCandleWidth <= 1 || RenderableSeries.LastCandleWidth % 2 != 0)
                RenderableSeries.LastCandleWidth -= 1;
        }

        /// <summary>
        /// Uses the batched native path only when the context is a NativeRenderContext and the pass
        /// data supports native calculators. Otherwise it falls back to VectorDraw. The native path
        /// writes candle vertices into buffers mapped from the context, then patches per-vertex
        /// colours and runs histograms, then draws each batch.
        /// </summary>
        public override void OnDraw(IRenderContext2D renderContext, IRenderPassData renderPassData)
        {
            OhlcPointSeries renderSeries = renderPassData.PointSeries as OhlcPointSeries;
            ArgumentGuard.NotNull(renderSeries, StringResources.GetString(7829));

            var renderContextCpu = renderContext as NativeRenderContext;
            if (renderContextCpu == null || !renderPassData.SupportsNativeCoordinateCalculators)
            {
                VectorDraw(renderContext, renderPassData);
                return;
            }

            _xCalculator = renderPassData.XCoordinateCalculator;
            _yCalculator = renderPassData.YCoordinateCalculator;

            // Set the stroke/fill
            var antiAliasing = StrokeHelper.IsAntiAliased(RenderableSeries.StrokeThickness, RenderableSeries.AntiAliasing);
            // Rebuilds only the objects that OnBeginRenderPass nulled. The cached objects are
            // reused across passes while their keys match.
            _penUp = _penUp ?? renderContextCpu.CreatePen(RenderableSeries.StrokeUp, antiAliasing, RenderableSeries.StrokeThickness, RenderableSeries.Opacity, RenderableSeries.StrokeDashArray, PenLineCap.Round);
            _penDown = _penDown ?? renderContextCpu.CreatePen(RenderableSeries.StrokeDown, antiAliasing, RenderableSeries.StrokeThickness, RenderableSeries.Opacity, RenderableSeries.StrokeDashArray, PenLineCap.Round);
            _brushUp = _brushUp ?? renderContextCpu.CreateBrush(RenderableSeries.FillUp, RenderableSeries.Opacity, TextureMappingMode.PerScreen);
            _brushDown = _brushDown ?? renderContextCpu.CreateBrush(RenderableSeries.FillDown, RenderableSeries.Opacity, TextureMappingMode.PerScreen);

            IBrush2D brushUp = _brushUp;
            IBrush2D brushDown = _brushDown;

            IPen2D penUp = _penUp;
            IPen2D penDown = _penDown;

            // With flipped Y coordinates the up and down pens and brushes given to the batch draw
            // are exchanged. The palette defaults read below come from these already exchanged
            // locals.
            if (_yCalculator.HasFlippedCoordinates)
            {
                brushUp = _brushDown;
                brushDown = _brushUp;
                penUp = _penDown;
                penDown = _penUp;
            }

            // Color and series handling variables
            var strokePaletteProvider = RenderableSeries.PaletteProvider as IStrokePaletteProvider;
            var fillPaletteProvider = RenderableSeries.PaletteProvider as IFillPaletteProvider;
            var strokeUpColorArgb = 0U;
            var strokeDownColorArgb = 0U;
            var fillUpColorArgb = 0U;
            var fillDownColorArgb = 0U;
            var hasMetadata = false;
            IList<IPointMetadata> metadata = null;

            // Default colours and metadata are read only when a palette provider exists, because
            // the per-vertex loop is their only user.
            if (strokePaletteProvider != null || fillPaletteProvider != null)
            {
                strokeUpColorArgb = penUp.Color.ToArgb();
                strokeDownColorArgb = penDown.Color.ToArgb();
                fillUpColorArgb = brushUp.Color.ToArgb();
                fillDownColorArgb = brushDown.Color.ToArgb();
                hasMetadata = RenderableSeries.DataSeries.HasMetadata;
                metadata = RenderableSeries.DataSeries.Metadata;
            }

            // Draw the series
            var dataSeriesCount = renderSeries.Count;
            var pointStart = 0;

            // The native calculators are disposed when the using block ends, after all batches are
            // drawn.
            using (var xNativeCalculator = _xCalculator.ToNativeCalculator(eAxisType.X, renderSeries.OriginalXType))
            using (var yNativeCalculator = _yCalculator.ToNativeCalculator(eAxisType.Y, renderSeries.OriginalYType))
            {
                ArgumentGuard.NotNull(xNativeCalculator, StringResources.GetString(7933));
                ArgumentGuard.NotNull(yNativeCalculator, StringResources.GetString(7781));

                var lastCandleWidth = RenderableSeries.LastCandleWidth;

                // The mapped buffer may hold fewer vertices than requested, so the series is drawn
                // in chunks. Each pass reads m_uiVertexCount to see how many vertices were
                // actually written, then advances pointStart by that amount.
                while (dataSeriesCount > 0)
                {
                    var mapped = renderContextCpu.MapVertexBuffer((uint)dataSeriesCount);
                    var verticesToDraw = (int)mapped.m_uiVertexCount;
                    // Fills the mapped buffer with vertices for points pointStart onwards, with
                    // both colours set to the neutral value. The palette loop below overwrites
                    // those colours where a provider is present.
                    var toVertex = BRATETORCandleVertexProcessor.ProcessOhlcVertex(renderSeries.XValues.Items, renderSeries.OpenValues.Items,
                        renderSeries.HighValues.Items, renderSeries.LowValues.Items, renderSeries.YValues.Items, BRATETORRenderContext.s_uiNeutralColor, BRATETORRenderContext.s_uiNeutralColor,
                        !_xCalculator.IsHorizontalAxisCalculator, mapped.GetPointer(), verticesToDraw, pointStart,
                        xNativeCalculator, yNativeCalculator, true);

                    // Walks the vertices only when histograms or palette colours need per-point
                    // work. Otherwise the buffer goes straight to the draw call.
                    if (_drawHistograms || strokePaletteProvider != null || fillPaletteProvider != null)
                    {
                        unsafe
                        {
                            // The vertex pointer is indexed relative to the chunk (offset -
                            // pointStart), while the series arrays are indexed by the absolute
                            // offset.
                            var candleVertices = (XohlcCandleVertex*)(void*)mapped.GetPointer();

                            var wick = lastCandleWidth / 2;

                            for (int offset = pointStart; offset < pointStart + verticesToDraw; offset++)
                            {
                                // Indexes maps a rendered point back to its index in the data
                                // series. That index is what the palette providers and the
                                // metadata lookup expect.
                                var dataPointIndex = renderSeries.Indexes[offset];
                                // A candle counts as bullish when close (YValues) is at least
                                // open, so a flat candle uses the up colours.
                                var isBullish = renderSeries.YValues[offset] >= renderSeries.OpenValues[offset];

                                var metadataItem = hasMetadata ? metadata[dataPointIndex] : null;

                                if (strokePaletteProvider != null)
                                {
                                    var colorOverride = strokePaletteProvider.OverrideStrokeColor(RenderableSeries, dataPointIndex, metadataItem);
                                    // A null override keeps the default up or down colour, chosen
                                    // by the direction of this candle.
                                    candleVertices[offset - pointStart].StrokeColorArgb = colorOverride != null ? colorOverride.Value.ToArgb() : isBullish ? strokeUpColorArgb : strokeDownColorArgb;
                                }

                                if (fillPaletteProvider != null)
                                {
                                    var fillBrush = fillPaletteProvider.OverrideFillBrush(RenderableSeries, dataPointIndex, metadataItem);
                                    // Only a single colour is taken from the override brush,
                                    // because a vertex carries one fill ARGB value.
                                    candleVertices[offset - pointStart].FillColorArgb = fillBrush != null ? fillBrush.ExtractColor().ToArgb() : isBullish ? fillUpColorArgb : fillDownColorArgb;
                                }

                                if (_drawHistograms)
                                {
                                    var dataValue = renderSeries.XValues[offset];
                                    var coordinate = xNativeCalculator.GetCoordinate(dataValue);
                                    // The edges sit half a candle width either side of the X
                                    // coordinate. For example, with width 10 (wick 5) and a
                                    // coordinate of 100.4, x1 = 95 and x2 = 105.
                                    var x1 = DoubleExtensions.RoundToInt(coordinate - wick);
                                    var x2 = DoubleExtensions.RoundToInt(coordinate + wick);

                                    var ohlcPoint = new OhlcSeriesPoint(dataPointIndex, dataValue, renderSeries.OpenValues[offset], renderSeries.HighValues[offset], renderSeries.LowValues[offset], renderSeries.YValues[offset]);
                                    // The right edge is passed first and the left edge second,
                                    // matching DrawHistogram's xRight and xLeft parameters. Either
                                    // edge may come back changed.
                                    DrawHistogram(renderContext, ohlcPoint, ref x2, ref x1);

                                    // Narrows the width used for this and later batches whenever a
                                    // histogram shrinks a candle. For example, if x2 comes back as
                                    // 102 with x1 at 95, the width drops from 10 to 7.
                                    lastCandleWidth = Math.Min(lastCandleWidth, x2 - x1);
                                }
                            }
                        }
                    }

                    // Every write through the mapped pointer finishes before the buffer is
                    // unmapped and drawn.
                    renderContextCpu.UnmapVertexBuffer();

                    if (_showCandlesticks)
                    {
                        renderContextCpu.DrawCandlesBatch(null, verticesToDraw, lastCandleWidth, penUp,
                            penDown, brushUp, brushDown, toVertex);
                    }

                    // Advances to the next chunk and releases this chunk's vertex handle before
                    // mapping again.
                    dataSeriesCount -= verticesToDraw;
                    pointStart += verticesToDraw;
                    toVertex.SafeDispose();
                }
            }
        }

        /// <summary>
        /// Vector fallback used for non-native contexts. Pens come from a RenderObjectCache and are
        /// disposed at the end of the using block. Brushes are queued for disposal after the draw.
        /// The candle width is recomputed with the same even-width rule as OnBeginRenderPass.
        /// </summary>
        private void VectorDraw(IRenderContext2D renderContext, IRenderPassData renderPassData)
        {
            RenderableSeries.AssertPointSeriesType<OhlcPointSeries>(StringResources.GetString(8141));

            using (var penCache = new RenderObjectCache(renderContext, RenderableSeries.AntiAliasing, RenderableSeries.StrokeThickness, RenderableSeries.Opacity, null))
            using (var penUp = penCache.GetPen(RenderableSeries.StrokeUp))
            using (var penDown = penCache.GetPen(RenderableSeries.StrokeDown))
            {
                var brushUp = GetVxBrush(renderContext, RenderableSeries.FillUp);
                var brushDown = GetVxBrush(renderContext, RenderableSeries.FillDown);
                // The brushes are released by the context after drawing rather than at once,
                // because the draw may still use them.
                renderContext.DisposeResourceAfterDraw(brushUp);
                renderContext.DisposeResourceAfterDraw(brushDown);
                renderContext.SetPrimitivesCachingEnabled(true);
                RenderableSeries.LastCandleWidth = (int)(RenderableSeries.DataPointWidthProvider?.GetAbsoluteDataPointWidth(renderPassData.PointRange, renderPassData.XCoordinateCalculator) ?? 0d);
                RenderableSeries.LastCandleWidth = RenderableSeries.LastCandleWidth > 1 ? (RenderableSeries.LastCandleWidth % 2 == 0 ? RenderableSeries.LastCandleWidth : RenderableSeries.LastCandleWidth - 1) : RenderableSeries.LastCandleWidth - 1;
                // When a body would be narrower than the stroke, only high–low lines are drawn.
                // Otherwise full candles with boxes are drawn. The lambda pads the second Y bound
                // for IVxRenderContext and passes y1 through unchanged for other contexts.
                if (RenderableSeries.LastCandleWidth < RenderableSeries.StrokeThickness)
                {
                    VectorDrawThin(renderContext, renderPassData, RenderableSeries.PaletteProvider as IStrokePaletteProvider, penCache, penUp, penDown, (y2, y1) => renderContext is IVxRenderContext ? PathGeometryHelper.GetPaddedBound(y2, y1) : y1);
                }
                else
                {
                    VectorDrawThick(renderContext, renderPassData, RenderableSeries.PaletteProvider as IStrokePaletteProvider, RenderableSeries.PaletteProvider as IFillPaletteProvider, penCache, penUp, penDown, brushUp, brushDown, (y2, y1) => renderContext is IVxRenderContext ? PathGeometryHelper.GetPaddedBound(y2, y1) : y1);
                }

                // VectorDrawThick already turns primitive caching off at its start, so caching
                // stays on only while the thin routine draws.
                renderContext.SetPrimitivesCachingEnabled(false);
            }
        }

        /// <summary>
        /// Solid colour brushes are created from their colour alone. Any other brush keeps its
        /// texture, mapped per primitive so that each candle body gets the whole gradient or image.
        /// </summary>
        private IBrush2D GetVxBrush(IRenderContext2D renderContext,Brush fillBrush)
        {
            if (fillBrush is SolidColorBrush solidColorBrush)
            {
                return renderContext.CreateBrush(solidColorBrush.Color, RenderableSeries.Opacity);
            }

            return renderContext.CreateBrush(fillBrush, RenderableSeries.Opacity, TextureMappingMode.PerPrimitive);
        }

        /// <summary>
        /// Draws each point as one line from its high to its low, or to the padded low bound, with
        /// the up or down pen. This routine never calls DrawHistogram and never reads the fill
        /// palette.
        /// </summary>
        private void VectorDrawThin(IRenderContext2D renderContext, IRenderPassData renderPassData, IStrokePaletteProvider strokePaletteProvider, IBrushPenFactory brushPenHelper, IPen2D penUp,
            IPen2D penDown, Func<double, double, double> getYCoordinateOffsetIfNotVertical)
        {
            if (!_showCandlesticks)
                return;

            var isVertical = renderPassData.IsVerticalChart;
            var renderSeries = (OhlcPointSeries) renderPassData.PointSeries;
            var histRenderer = SeriesDrawingHelpersFactory.GetSeriesDrawingHelper(renderContext, renderPassData);
            var indexes = renderSeries.Indexes;
            var xValues = renderSeries.XValues;
            var highData = renderSeries.HighValues;
            var lowData = renderSeries.LowValues;
            var openData = renderSeries.OpenValues;
            var closeData = renderSeries.YValues;
            for (int index = 0; index < renderSeries.Count; index++)
            {

                var dataValue = xValues[index];
                // Each X and Y value goes through the managed coordinate calculators, because this
                // path handles contexts without native support.
                var xValue = renderPassData.XCoordinateCalculator.GetCoordinate(dataValue);
                var highValue = renderPassData.YCoordinateCalculator.GetCoordinate(highData[index]);
                var lowValue = renderPassData.YCoordinateCalculator.GetCoordinate(lowData[index]);
                var isBullish = closeData[index] >= openData[index];
                var xBottom = xValue;
                var pen = isBullish ? penUp : penDown;

                if (strokePaletteProvider != null)
                {
                    var dataPointIndex = indexes[index];
                    var metadataItem = RenderableSeries.DataSeries.HasMetadata ? RenderableSeries.DataSeries.Metadata[dataPointIndex] : null;

                    var colorOverride = strokePaletteProvider.OverrideStrokeColor(RenderableSeries, dataPointIndex, metadataItem);
                    // The override pen comes from the shared RenderObjectCache passed in as
                    // brushPenHelper, which also disposes it.
                    pen = colorOverride != null ? brushPenHelper.CreatePen(colorOverride.Value) : pen;
                }

                // SwapPointXY exchanges X and Y on vertical charts, so the same vertical-line
                // logic also serves rotated charts.
                histRenderer.DrawLine(PathGeometryHelper.SwapPointXY(new Point(xBottom, highValue), isVertical), PathGeometryHelper.SwapPointXY(new Point(xBottom, getYCoordinateOffsetIfNotVertical(highValue, lowValue)), isVertical), pen);
            }
        }

        /// <summary>
        /// Draws each point as two wick lines plus a filled box. The histogram hook and the palette
        /// overrides run before the _showCandlesticks check, so they still apply when candles are
        /// hidden.
        /// </summary>
        private void VectorDrawThick(IRenderContext2D renderContext, IRenderPassData renderPassData, IStrokePaletteProvider strokePaletteProvider,
            IFillPaletteProvider fillPaletteProvider,  IBrushPenFactory brushPenHelper, IPen2D penUp, IPen2D penDown, IBrush2D brushUp,
            IBrush2D brushDown, Func<double, double, double> getYCoordinateOffsetIfNotVertical)
        {
            var isVertical = renderPassData.IsVerticalChart;
            var angle = RenderableSeries.GetChartRotationAngle(renderPassData);
            var renderSeries = (OhlcPointSeries) renderPassData.PointSeries;
            renderContext.SetPrimitivesCachingEnabled(false);
            var histRenderer = SeriesDrawingHelpersFactory.GetSeriesDrawingHelper(renderContext, renderPassData);
            var indexes = renderSeries.Indexes;
            var xValues = renderSeries.XValues;
            var highData = renderSeries.HighValues;
            var lowData = renderSeries.LowValues;
            var openData = renderSeries.OpenValues;
            var closeData = renderSeries.YValues;
            for (int index = 0; index < renderSeries.Count; index++)
            {
                var dataValue = xValues[index];
                var open = openData[index];
                var close = closeData[index];

                var xCenter = DoubleExtensions.RoundToInt(renderPassData.XCoordinateCalculator.GetCoordinate(dataValue));
                // For example, with width 6 and a centre of 100, the box spans from 97 to 103.
                // DrawHistogram may later move either edge.
                var x1 = DoubleExtensions.RoundToInt(xCenter - RenderableSeries.LastCandleWidth * 0.5);
                var x2 = DoubleExtensions.RoundToInt(xCenter + RenderableSeries.LastCandleWidth * 0.5);

                var isBullish = close >= open;
                // The body top and bottom values are picked by direction. Despite their names,
                // dataOpen and dataClose first hold the coordinates of the higher and lower body
                // values.
                var topPoint = isBullish ? close : open;
                var bottomPoint = isBullish ? open : close;

                var dataOpen = DoubleExtensions.RoundToInt(renderPassData.YCoordinateCalculator.GetCoordinate(topPoint));
                var dataHigh = DoubleExtensions.RoundToInt(renderPassData.YCoordinateCalculator.GetCoordinate(highData[index]));
                var dataLow = DoubleExtensions.RoundToInt(renderPassData.YCoordinateCalculator.GetCoordinate(lowData[index]));
                var dataClose = DoubleExtensions.RoundToInt(renderPassData.YCoordinateCalculator.GetCoordinate(bottomPoint));

                var stroke = isBullish ? penUp : penDown;
                var fill = isBullish ? brushUp : brushDown;
                var dataPointIndex = indexes[index];
                var metadataItem = RenderableSeries.DataSeries.HasMetadata ? RenderableSeries.DataSeries.Metadata[dataPointIndex] : null;

                if (_drawHistograms)
                {
                    var ohlcPoint = new OhlcSeriesPoint(dataPointIndex, dataValue, open, highData[index], lowData[index], close);
                    // Passing x2 and x1 by ref lets the histogram change the box edges used by
                    // DrawBox below.
                    DrawHistogram(renderContext, ohlcPoint, ref x2, ref x1);
                }

                if (strokePaletteProvider != null)
                {
                    var colorOverride = strokePaletteProvider.OverrideStrokeColor(RenderableSeries, dataPointIndex, metadataItem);
                    stroke = colorOverride != null ? brushPenHelper.CreatePen(colorOverride.Value) : stroke;
                }
                if (fillPaletteProvider != null)
                {
                    var fillBrush = fillPaletteProvider.OverrideFillBrush(RenderableSeries, dataPointIndex, metadataItem);
                    if (fillBrush != null)
                    {
                        // Each overridden fill creates a new brush for that point, released by the
                        // context after the draw.
                        fill = renderContext.CreateBrush(fillBrush, RenderableSeries.Opacity, TextureMappingMode.PerPrimitive);
                        renderContext.DisposeResourceAfterDraw(fill);
                    }
                }
                if (!_showCandlesticks)
                    continue;
                // The upper wick runs from the high to the body top and the lower wick from the
                // body bottom to the low. This keeps the wicks from crossing the body.
                histRenderer.DrawLine(PathGeometryHelper.SwapPointXY(new Point(xCenter, dataHigh), isVertical), PathGeometryHelper.SwapPointXY(new Point(xCenter, dataOpen), isVertical), stroke);
                histRenderer.DrawLine(PathGeometryHelper.SwapPointXY(new Point(xCenter, dataClose), isVertical), PathGeometryHelper.SwapPointXY(new Point(xCenter, dataLow), isVertical), stroke);
                // For a bullish candle dataOpen held the close coordinate. After the swap,
                // dataOpen always holds the open's coordinate and dataClose the close's
                // coordinate.
                if (isBullish)
                    ValueSwapper.Swap(ref dataOpen, ref dataClose);

                // The box spans from the open to the close coordinate, padded for
                // IVxRenderContext, between the possibly adjusted x1 and x2. The chart rotation
                // angle is applied to the box.
                histRenderer.DrawBox(PathGeometryHelper.SwapPointXY(new Point(x1, dataOpen), isVertical), PathGeometryHelper.SwapPointXY(new Point(x2, getYCoordinateOffsetIfNotVertical(dataOpen, dataClose)), isVertical), fill, stroke, angle);
            }
        }

        /// <summary>
        /// Override to provide custom histogram logic for drawing Market Profile charts. This method is called internally for each point
        /// of a <see cref="FastCandlestickRenderableSeries"/> when histogram drawing is enabled.
        /// </summary>
        /// <param name="renderContext">The current <see cref="IRenderContext2D"/> in context</param>
        /// <param name="ohlcPoint">The <see cref="OhlcSeriesPoint"/> which needs to be drawn</param>
        /// <param name="xRight">The right edge of the histogram</param>
        /// <param name="xLeft">The left edge of the histogram</param>
        protected virtual  void DrawHistogram(IRenderContext2D renderContext, OhlcSeriesPoint ohlcPoint, ref int xRight, ref int xLeft)
        {
        }
        
    }
}
