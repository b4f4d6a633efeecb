/*
 * Draws OHLC bars: each point gets a vertical line from high to low, a tick at the open on one
 * side and a tick at the close on the other. OnBeginRenderPass drops cached pens whose settings or
 * render context no longer fit, and works out the bar width in pixels, which both drawing paths
 * later read. OnDraw then takes one of two routes. On a native context it maps vertex buffers in
 * chunks, has them filled natively, patches in palette colours and draws each chunk as a batch.
 * Otherwise it draws every bar as separate lines through a series drawing helper.
 */
using System;
using System.Windows;
using System.Windows.Media;
using SciChart.Charting.Model.ChartData;
using SciChart.Charting.Model.DataSeries;
using SciChart.Charting.Numerics.CoordinateCalculators;
using SciChart.Charting.Visuals.PaletteProviders;
using SciChart.Charting2D.Interop;
using SciChart.Core.Extensions;
using SciChart.Drawing;
using SciChart.Drawing.Common;
using SciChart.Drawing.VisualXcceleratorRasterizer;

namespace SciChart.Charting.Visuals.RenderableSeries.DrawingProviders
{
    /// <summary>
    /// Holds the drawing logic for <see cref="FastOhlcRenderableSeries"/>
    /// </summary>
    /// <inheritdoc />
    public class OhlcSeriesDrawingProvider : BaseDrawingProvider<FastOhlcRenderableSeries>
    {
        /// <summary>
        /// Cache keys for the up and down pens; comparing a freshly built key with these tells
        /// whether the cached pen still matches the series stroke settings.
        /// </summary>
        private PenCacheKey _openPenKey, _closePenKey;
        /// <summary>
        /// Pens used only by the native path; nulled in OnBeginRenderPass when stale and created
        /// again on the next native draw.
        /// </summary>
        private IPen2D _openPen, _closePen;
        /// <summary>
        /// Calculators saved by OnDraw for the native path, which converts them to native
        /// calculators.
        /// </summary>
        private ICoordinateCalculator<double> _xCalc, _yCalc;
        /// <summary>
        /// Absolute bar width in pixels for the current pass, or 0 when the series has no width
        /// provider.
        /// </summary>
        private double _xWidth;

        /// <summary>
        /// Initializes a new instance of the <see cref="OhlcSeriesDrawingProvider"/> class.
        /// </summary>
        /// <param name="renderableSeries">The series passed is only used to bind the series type until the first OnDraw call.</param>
        public OhlcSeriesDrawingProvider(FastOhlcRenderableSeries renderableSeries)
            : base(renderableSeries)
        {
        }

        /// <summary>
        /// Must run before OnDraw in each pass, since it clears stale pens and sets the bar width
        /// used by both drawing paths.
        /// </summary>
        public override void OnBeginRenderPass(IRenderContext2D renderContext)
        {
            base.OnBeginRenderPass(renderContext);

            var penKey = new PenCacheKey(RenderableSeries.StrokeUp, RenderableSeries.AntiAliasing, RenderableSeries.StrokeThickness, RenderableSeries.Opacity, RenderableSeries.StrokeDashArray);
            // The pen is also discarded when the current context cannot use it, even if the
            // settings are unchanged, so a pen made by one kind of context is not used by another.
            if (!penKey.Equals(_openPenKey) || !renderContext.IsCompatibleType(_openPen))
            {
                // The old pen is disposed and nulled rather than rebuilt here; DrawSeriesNative
                // creates the new one when it finds null.
                _openPenKey = penKey;
                _openPen?.SafeDispose();
                _openPen = null;
            }

            // Same check for the down pen, built from StrokeDown with the other settings the same.
            penKey = new PenCacheKey(RenderableSeries.StrokeDown, RenderableSeries.AntiAliasing, RenderableSeries.StrokeThickness, RenderableSeries.Opacity, RenderableSeries.StrokeDashArray);
            if (!penKey.Equals(_closePenKey) || !renderContext.IsCompatibleType(_closePen))
            {
                _closePenKey = penKey;
                _closePen?.SafeDispose();
                _closePen = null;
            }

            var passData = RenderableSeries.CurrentRenderPassData;

            var width = RenderableSeries.DataPointWidthProvider;
            // With no width provider the width is 0, so ShouldUsePixelSimplification returns false
            // for any positive threshold.
            _xWidth = width == null ? 0.0 : width.GetAbsoluteDataPointWidth(passData.PointRange, passData.XCoordinateCalculator);

            // The width is truncated for the managed path, e.g. 7.8 px becomes 7.
            RenderableSeries.LastOhlcWidth = (int)_xWidth;
        }

        /// <summary>
        /// Performs rendering for the <see cref="FastOhlcRenderableSeries"/> series
        /// </summary>
        /// <param name="renderContext">The render context. When rendering to a DirectX Surface or <b>Context2D</b> is a DirectX Wrapper. Otherwise its a <see cref="IDrawingContext"/>. <para/>Use <see cref="IRenderContextCapabilities" /> to determine which features the underlying render context supports.</param>
        /// <param name="renderPassData">The current render pass being processed.</param>
        public override void OnDraw(IRenderContext2D renderContext, IRenderPassData renderPassData)
        {
            // The cast gives null for any other point series type, and the guard then throws
            // before any drawing starts.
            var ohlcPointSeries = renderPassData.PointSeries as OhlcPointSeries;
            ArgumentGuard.NotNull(ohlcPointSeries, StringResources.GetString(57709));
            var xxAccelContext = renderContext as NativeRenderContext;

            // Both a native context and native-capable calculators are needed; if either is
            // missing the managed path is used.
            if (xxAccelContext != null && renderPassData.SupportsNativeCoordinateCalculators)
            {
                var xCoordinateCalculator = renderPassData.XCoordinateCalculator;
                var yCoordinateCalculator = renderPassData.YCoordinateCalculator;
                _xCalc = xCoordinateCalculator;
                _yCalc = yCoordinateCalculator;

                DrawSeriesNative(xxAccelContext, ohlcPointSeries);
            }
            else
            {
                DrawSeries(renderContext, renderPassData);
            }
        }

        /// <summary>
        /// Converts the coordinate calculators to native ones once and then loops over the points
        /// in chunks sized by the buffer the context hands back.
        /// </summary>
        private unsafe void DrawSeriesNative(NativeRenderContext dc, OhlcPointSeries ohlcPointSeries)
        {
            int strokeThickness = RenderableSeries.StrokeThickness;
            // The native pens use an anti-aliasing flag derived from both thickness and the series
            // setting, while the cache key holds only the raw series setting.
            bool antiAliasing = StrokeHelper.IsAntiAliased(strokeThickness, RenderableSeries.AntiAliasing);

            if (_openPen == null)
            {
                _openPen = dc.CreatePen(RenderableSeries.StrokeUp, antiAliasing, strokeThickness, RenderableSeries.Opacity, RenderableSeries.StrokeDashArray, PenLineCap.Round);
            }

            if (_closePen == null)
            {
                _closePen = dc.CreatePen(RenderableSeries.StrokeDown, antiAliasing, strokeThickness, RenderableSeries.Opacity, RenderableSeries.StrokeDashArray, PenLineCap.Round);
            }

            var paletteProvider = RenderableSeries.PaletteProvider as IStrokePaletteProvider;
            // Series colours are read from the pens so that palette-driven points the provider
            // leaves alone still get the usual up or down colour.
            var openSeriesColor = _openPen.Color.ToArgb();
            var closeSeriesColor = _closePen.Color.ToArgb();
            bool hasMetadata = RenderableSeries.DataSeries.HasMetadata;
            var metadata = RenderableSeries.DataSeries.Metadata;
            int seriesLength = ohlcPointSeries.Count;
            int startIndex = 0;

            // The native calculators are disposed only once every chunk has been drawn.
            using (var xCalc = _xCalc.ToNativeCalculator(eAxisType.X, ohlcPointSeries.OriginalXType))
            {
                using (var yCalc = _yCalc.ToNativeCalculator(eAxisType.Y, ohlcPointSeries.OriginalYType))
                {
                    ArgumentGuard.NotNull(xCalc, StringResources.GetString(59076));
                    ArgumentGuard.NotNull(yCalc, StringResources.GetString(58924));

                    // The context may map fewer vertices than requested, so the loop keeps going
                    // until every point has been consumed.
                    while (seriesLength > 0)
                    {
                        BRATETORMappedVertexData outputVertex = dc.MapVertexBuffer((uint)seriesLength);

                        // The count actually mapped sets how many points this chunk covers,
                        // starting from startIndex.
                        int renderedPointCount = (int)outputVertex.m_uiVertexCount;
                        // Both colours are passed as neutral and the palette loop below overwrites
                        // them per vertex. The inverted horizontal-axis flag marks a chart whose X
                        // axis is vertical.
                        var outputRect = BRATETORCandleVertexProcessor.ProcessOhlcVertex(
                            ohlcPointSeries.XValues.Items,
                            ohlcPointSeries.OpenValues.Items,
                            ohlcPointSeries.HighValues.Items,
                            ohlcPointSeries.LowValues.Items,
                            ohlcPointSeries.YValues.Items,
                            BRATETORRenderContext.s_uiNeutralColor,
                            BRATETORRenderContext.s_uiNeutralColor,
                            !_xCalc.IsHorizontalAxisCalculator,
                            outputVertex.GetPointer(), renderedPointCount,
                            startIndex,
                            xCalc,
                            yCalc,
                            true);

                        if (paletteProvider != null)
                        {
                            var xxCandleVertex = (XohlcCandleVertex*)((IntPtr)outputVertex.GetPointer()).ToPointer();
                            if (xxCandleVertex != null)
                            {
                                // The buffer holds only this chunk, so point i is written to
                                // vertex i - startIndex. For example, with startIndex 500 point
                                // 503 goes to vertex 3.
                                for (int i = startIndex; i < startIndex + renderedPointCount; i++)
                                {
                                    var dataIndex = ohlcPointSeries.Indexes[i];
                                    // A close equal to the open counts as up, so flat bars use the
                                    // up colour.
                                    var isUp = ohlcPointSeries.YValues[i] >= ohlcPointSeries.OpenValues[i];
                                    // Metadata is looked up by the original data index, not the
                                    // index in the point series.
                                    IPointMetadata pointMetadata = hasMetadata ? metadata[dataIndex] : null;
                                    var strokeColor = paletteProvider.OverrideStrokeColor(RenderableSeries, dataIndex, pointMetadata);

                                    xxCandleVertex[i - startIndex].StrokeColorArgb = strokeColor != null
                                        ? strokeColor.Value.ToArgb()
                                        : isUp ? openSeriesColor : closeSeriesColor;
                                }
                            }
                        }

                        // Palette colours are written while the buffer is still mapped, so they
                        // have to come before this unmap.
                        dc.UnmapVertexBuffer();

                        bool drawOpen;
                        bool drawClose;
                        int ohlcWidth;
                        if (RenderableSeries.AutoSimplify)
                        {
                            // A true result means the tick is drawn. With AutoSimplify off, both
                            // ticks are always drawn.
                            drawOpen = ShouldUsePixelSimplification(RenderableSeries.SimplifyOpenThresholdPx);
                            drawClose = ShouldUsePixelSimplification(RenderableSeries.SimplifyCloseThresholdPx);
                            // Ticks need some horizontal room, so when either is drawn the width is
                            // at least 3 px; with both ticks dropped the raw width is used, e.g.
                            // _xWidth 1.6 gives 1.
                            ohlcWidth = drawOpen || drawClose ? (int)Math.Max(_xWidth, 3.0) : (int)_xWidth;
                        }
                        else
                        {
                            drawOpen = true;
                            drawClose = true;
                            ohlcWidth = (int)Math.Max(_xWidth, 3.0);
                        }

                        dc.DrawOhlcBatch((XohlcCandleVertex[])null, renderedPointCount, ohlcWidth, _openPen, _closePen, outputRect, drawOpen, drawClose);

                        // Advancing both counters moves the next chunk past the points just drawn,
                        // and the loop ends when seriesLength reaches 0.
                        seriesLength -= renderedPointCount;
                        startIndex += renderedPointCount;

                        // The bounds returned for this chunk are disposed before the next chunk is
                        // mapped.
                        outputRect.SafeDispose();
                    }
                }
            }
        }

        /// <summary>
        /// Decides whether a tick is drawn at the current bar width. NaN or a negative threshold
        /// means never and 0 means always. Otherwise the tick is drawn only when the bar is at
        /// least as wide as the threshold; with a threshold of 4, a 3 px bar loses the tick and a 5
        /// px bar keeps it.
        /// </summary>
        private bool ShouldUsePixelSimplification(double thresholdPx)
        {
            if (double.IsNaN(thresholdPx))
            {
                return false;
            }

            if (thresholdPx < 0) return false;
            if (thresholdPx == 0) return true;
            return _xWidth >= thresholdPx;
        }

        /// <summary>
        /// Managed fallback. Pens come from a cache that is disposed when drawing ends, so palette
        /// colours never outlive this call.
        /// </summary>
        private void DrawSeries(IRenderContext2D dc, IRenderPassData renderPassData)
        {
            RenderableSeries.AssertPointSeriesType<OhlcPointSeries>(StringResources.GetString(59284));

            using (var penCache = new RenderObjectCache(dc, RenderableSeries.AntiAliasing, RenderableSeries.StrokeThickness, RenderableSeries.Opacity, null))
            {
                var upPen = penCache.GetPen(RenderableSeries.StrokeUp);
                var downPen = penCache.GetPen(RenderableSeries.StrokeDown);

                // Primitive caching is switched on only for the batch and off again afterwards.
                dc.SetPrimitivesCachingEnabled(true);
                // On an IVxRenderContext the low end of the vertical line comes from a padded
                // bound of high and low; on other contexts it is the plain low coordinate.
                DrawOhlcBatchUnderXXAccel(dc, renderPassData, penCache, upPen, downPen,
                    (yHigh, yLow) => dc is IVxRenderContext ? PathGeometryHelper.GetPaddedBound(yHigh, yLow) : yLow);
                dc.SetPrimitivesCachingEnabled(false);
            }
        }

        /// <summary>
        /// Draws each bar as up to three lines. Coordinates are swapped for vertical charts, so the
        /// same left/right and up/down logic serves both orientations.
        /// </summary>
        private void DrawOhlcBatchUnderXXAccel(IRenderContext2D dc, IRenderPassData renderPassData, RenderObjectCache penCache, IPen2D upPen, IPen2D downPen, Func<double, double, double> getLowCoordinate)
        {
            bool isVerticalChart = renderPassData.IsVerticalChart;

            var ohlcPointSeries = (OhlcPointSeries)renderPassData.PointSeries;

            var drawingHelper = SeriesDrawingHelpersFactory.GetSeriesDrawingHelper(dc, renderPassData);

            var indexes = ohlcPointSeries.Indexes;
            var xVals = ohlcPointSeries.XValues;
            var openVals = ohlcPointSeries.OpenValues;
            var highVals = ohlcPointSeries.HighValues;
            var closeVals = ohlcPointSeries.YValues;
            var lowVals = ohlcPointSeries.LowValues;

            bool shouldSimplifyOpen;
            bool shouldSimplifyClose;
            double lastOhlcWidthScaled;
            if (RenderableSeries.AutoSimplify)
            {
                shouldSimplifyOpen = ShouldUsePixelSimplification(RenderableSeries.SimplifyOpenThresholdPx);
                shouldSimplifyClose = ShouldUsePixelSimplification(RenderableSeries.SimplifyCloseThresholdPx);
                // Each tick reaches half the truncated bar width from the centre, with at least 1
                // px when a tick is drawn. For example, width 7 gives 3.5 and width 1 gives 0.5,
                // which is raised to 1.
                lastOhlcWidthScaled = shouldSimplifyOpen || shouldSimplifyClose
                    ? Math.Max(RenderableSeries.LastOhlcWidth * 0.5, 1)
                    : RenderableSeries.LastOhlcWidth * 0.5;
            }
            else
            {
                shouldSimplifyOpen = true;
                shouldSimplifyClose = true;
                // With AutoSimplify off both ticks are drawn and the 1 px minimum always applies.
                lastOhlcWidthScaled = Math.Max(RenderableSeries.LastOhlcWidth * 0.5, 1);
            }

            for (int i = 0; i < ohlcPointSeries.Count; i++)
            {
                var high = highVals[i];
                var low = lowVals[i];
                var isUp = closeVals[i] >= openVals[i];

                var x = renderPassData.XCoordinateCalculator.GetCoordinate(xVals[i]);
                var yHigh = renderPassData.YCoordinateCalculator.GetCoordinate(high);
                var yLow = renderPassData.YCoordinateCalculator.GetCoordinate(low);

                var pen = isUp ? upPen : downPen;

                // The provider is looked up anew for every point; a colour it returns replaces the
                // up/down pen for that bar only.
                var paletteProvider = RenderableSeries.PaletteProvider as IStrokePaletteProvider;
                if (paletteProvider != null)
                {
                    var dataPointIndex = indexes[i];
                    IPointMetadata metadata = RenderableSeries.DataSeries.HasMetadata ? RenderableSeries.DataSeries.Metadata[dataPointIndex] : null;
                    var strokeColor = paletteProvider.OverrideStrokeColor(RenderableSeries, dataPointIndex, metadata);
                    // Overridden pens come from the shared cache, so repeated colours reuse one
                    // pen.
                    pen = strokeColor != null ? penCache.GetPen(strokeColor.Value) : pen;
                }

                // The open tick runs from xLeft to the centre and the close tick from the centre
                // to xRight, which keeps open on the left and close on the right.
                var xLeft = x - lastOhlcWidthScaled;
                var xRight = x + lastOhlcWidthScaled;
                var yOpen = renderPassData.YCoordinateCalculator.GetCoordinate(openVals[i]);
                var yClose = renderPassData.YCoordinateCalculator.GetCoordinate(closeVals[i]);

                if (shouldSimplifyOpen)
                {
                    drawingHelper.DrawLine(
                        PathGeometryHelper.SwapPointXY(new Point(xLeft, yOpen), isVerticalChart),
                        PathGeometryHelper.SwapPointXY(new Point(x, yOpen), isVerticalChart),
                        pen);
                }

                if (shouldSimplifyClose)
                {
                    drawingHelper.DrawLine(
                        PathGeometryHelper.SwapPointXY(new Point(x, yClose), isVerticalChart),
                        PathGeometryHelper.SwapPointXY(new Point(xRight, yClose), isVerticalChart),
                        pen);
                }

                // -------------------------------------------------
                // Vertical line (High to Low)
                // -------------------------------------------------
                drawingHelper.DrawLine(
                    PathGeometryHelper.SwapPointXY(new Point(x, yHigh), isVerticalChart),
                    PathGeometryHelper.SwapPointXY(new Point(x, getLowCoordinate(yHigh, yLow)), isVerticalChart),
                    pen);
            }
        }
    }
}
