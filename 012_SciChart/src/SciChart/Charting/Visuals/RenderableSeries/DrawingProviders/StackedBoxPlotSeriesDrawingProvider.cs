/*
 * Draws a box-plot series in which each point becomes two whiskers, two stems, a filled box and a
 * thicker median line. OnBeginRenderPass compares the current stroke and fill settings with the
 * stored keys and drops any cached pen or brush whose settings changed or that the render context
 * cannot use. OnDraw picks a path. The native path rebuilds only the dropped resources and keeps
 * them between passes. The base path builds fresh resources and disposes them on every call. Both
 * paths hand their resources to Draw. Draw reads the BoxPointSeries arrays, gets bar width and
 * shift from a StackedBoxPlotRenderer wrapper if one is set, applies palette overrides per point,
 * and skips points that contain NaN or lie outside the viewport.
 */
using System;
using System.Windows;
using System.Windows.Media;
using SciChart.Charting.Model.DataSeries;
using SciChart.Charting.Visuals.PaletteProviders;
using SciChart.Core.Extensions;
using SciChart.Data.Model;
using SciChart.Drawing.Common;

namespace SciChart.Charting.Visuals.RenderableSeries.DrawingProviders
{
    /// <summary>
    /// Holds a pen, border pen and fill brush that are reused across render passes, but only by the
    /// native drawing path.
    /// </summary>
    public class StackedBoxPlotSeriesDrawingProvider : BaseDrawingProvider<StackedBoxPlotRenderableSeries>
    {
        /// <summary>
        /// Draws the whiskers, stems and box outline.
        /// </summary>
        private IPen2D _linesPen;
        /// <summary>
        /// Records the settings _linesPen was built from, so OnBeginRenderPass can tell when the
        /// pen is stale.
        /// </summary>
        private PenCacheKey _linesPenKey;
        /// <summary>
        /// Draws the median line and is one unit thicker than _linesPen.
        /// </summary>
        private IPen2D _borderPen;
        private PenCacheKey _borderPenKey;
        /// <summary>
        /// Fills the box body. _fillKey records the Fill and Opacity it was built from.
        /// </summary>
        private IBrush2D _fillBrush;
        private BrushKey _fillKey;
        
        public StackedBoxPlotSeriesDrawingProvider(StackedBoxPlotRenderableSeries renderableSeries) : base(renderableSeries)
        {
        }

        public override void OnBeginRenderPass(IRenderContext2D renderContext)
        {
            base.OnBeginRenderPass(renderContext);
            
            int strokeThickness = RenderableSeries.StrokeThickness;
            // Anti-aliasing comes from StrokeHelper, which takes both the thickness and the series
            // setting, so the keys match the pens OnDrawNative creates.
            bool antiAliasing = StrokeHelper.IsAntiAliased(strokeThickness, RenderableSeries.AntiAliasing);

            var linesPenKey = new PenCacheKey(RenderableSeries.Stroke, antiAliasing, strokeThickness, RenderableSeries.Opacity, RenderableSeries.StrokeDashArray);
            // A pen is reset when any keyed setting differs or when the pen is not usable by this
            // context. Setting the field to null is what makes OnDrawNative create a new pen later
            // in the pass.
            if (!linesPenKey.Equals(_linesPenKey) || !renderContext.IsCompatibleType<IPen2D>(_linesPen))
            {
                _linesPenKey = linesPenKey;
                _linesPen.SafeDispose();
                _linesPen = null;
            }
            
            // The border pen uses thickness + 1, so a StrokeThickness of 2 gives a 3-unit median
            // line. This must match the thickness OnDrawNative uses when it recreates the pen.
            var borderPenKey = new PenCacheKey(RenderableSeries.Stroke, antiAliasing, strokeThickness + 1, RenderableSeries.Opacity, RenderableSeries.StrokeDashArray);
            if (!borderPenKey.Equals(_borderPenKey) || !renderContext.IsCompatibleType<IPen2D>(_borderPen))
            {
                _borderPenKey = borderPenKey;
                _borderPen.SafeDispose();
                _borderPen = null;
            }
            
            // Only Fill and Opacity identify the brush. Stroke changes never reset it.
            var fillKey = new BrushKey(RenderableSeries.Fill, RenderableSeries.Opacity);
            if (!fillKey.Equals(_fillKey)|| !renderContext.IsCompatibleType<IBrush2D>(_fillBrush))
            {
                _fillKey = fillKey;
                _fillBrush.SafeDispose();
                _fillBrush = null;
            }
        }

        public override void OnDraw(IRenderContext2D renderContext, IRenderPassData renderPassData)
        {
            var nativeContext = renderContext as NativeRenderContext;
            // The native path needs both a NativeRenderContext and native coordinate calculators
            // on the pass. If either is missing, the generic path is used.
            if (nativeContext != null && renderPassData.SupportsNativeCoordinateCalculators)
            {
                this.OnDrawNative(nativeContext, renderPassData);
            }
            else
            {
                this.OnDrawBase(renderContext, renderPassData);
            }
        }


        private void OnDrawNative(NativeRenderContext renderContext, IRenderPassData renderPassData)
        {
            int strokeThickness = RenderableSeries.StrokeThickness;
            bool antiAliasing = StrokeHelper.IsAntiAliased(strokeThickness, RenderableSeries.AntiAliasing);

            // Resources are created only after OnBeginRenderPass has nulled them (or on first
            // use). Round line caps are used in this path only.
            if (_linesPen == null)
            {
                _linesPen = renderContext.CreatePen(RenderableSeries.Stroke, antiAliasing, strokeThickness, RenderableSeries.Opacity, RenderableSeries.StrokeDashArray, PenLineCap.Round);
            }
            if (_borderPen == null)
            {
                _borderPen = renderContext.CreatePen(RenderableSeries.Stroke, antiAliasing, strokeThickness + 1, RenderableSeries.Opacity, RenderableSeries.StrokeDashArray, PenLineCap.Round);
            }
            if (_fillBrush == null)
            {
                // The native brush maps its texture per screen, while OnDrawBase maps it per
                // primitive.
                _fillBrush = renderContext.CreateBrush(RenderableSeries.Fill, RenderableSeries.Opacity, TextureMappingMode.PerScreen);
            }
            
            Draw(renderContext, renderPassData, _linesPen, _borderPen, _fillBrush);
        }
        
        /// <summary>
        /// Keeps no state between calls. The pens come from short-lived RenderObjectCaches, and all
        /// five resources are disposed when Draw returns.
        /// </summary>
        private void OnDrawBase(IRenderContext2D renderContext, IRenderPassData renderPassData)
        {
            // lines pen has the same opacity as the fill brush
            using (var linesPenCache = new RenderObjectCache(renderContext, RenderableSeries.AntiAliasing, RenderableSeries.StrokeThickness, RenderableSeries.Opacity, null))
            using (var borderPenCache = new RenderObjectCache(renderContext, RenderableSeries.AntiAliasing, RenderableSeries.StrokeThickness + 1, RenderableSeries.Opacity, null))
            using (var linesPen = linesPenCache.GetPen(RenderableSeries.Stroke))
            using (var borderPen = borderPenCache.GetPen(RenderableSeries.Stroke))
            using (var fillBrush = renderContext.CreateBrush(RenderableSeries.Fill, RenderableSeries.Opacity,
                TextureMappingMode.PerPrimitive))
            {
                Draw(renderContext, renderPassData, linesPen, borderPen, fillBrush);
            }
        }
        
        /// <summary>
        /// Shared by both paths. The pens and brush passed in are the defaults, which a palette
        /// provider may replace for individual points.
        /// </summary>
        private void Draw(IRenderContext2D renderContext, IRenderPassData renderPassData, IPen2D linesPen, IPen2D borderPen, IBrush2D fillBrush)
        {
            RenderableSeries.AssertPointSeriesType<BoxPointSeries>(StringResources.GetString(58620));

            var pointSeries = renderPassData.PointSeries as BoxPointSeries;

            // Value arrays are read by loop position i. Indexes maps i to the data-series index,
            // which is used for metadata and palette lookups.
            Values<int> indexes = pointSeries.Indexes;
            Values<double> xValues = pointSeries.XValues;
            Values<double> yValues = pointSeries.YValues;
            Values<double> mins = pointSeries.MinValues;
            Values<double> maxes = pointSeries.MaxValues;
            Values<double> uppers = pointSeries.UpperValues;
            Values<double> lowers = pointSeries.LowerValues;

            int count = pointSeries.Count;
            bool isVerticalChart = renderPassData.IsVerticalChart;

            var wrapper = RenderableSeries.Wrapper as StackedBoxPlotRenderer;
            double shiftRatio = 0d;
            // Without a StackedBoxPlotRenderer wrapper, the width is 0 and shiftRatio stays 0, so
            // boxes collapse to a vertical line at the unshifted x coordinate. Math.Max clamps
            // negative widths to zero.
            double barWidth = wrapper != null ? wrapper.CalculateColumnWidth(RenderableSeries, out shiftRatio) : 0.0;
            barWidth = Math.Max(barWidth, 0.0);
            
            // The cast truncates, so a width of 12.7 is stored as 12.
            RenderableSeries.LastBarWidth = (int)barWidth;

            var loopRenderContext = renderContext;
            int strokeThickness = RenderableSeries.StrokeThickness;
            
            // These caches supply palette-overridden pens for the lines and the median border,
            // keeping the same thickness and thickness + 1 relationship. They are disposed when
            // Draw finishes.
            using (var lineCtx = new RenderObjectCache(loopRenderContext,
                RenderableSeries.AntiAliasing, strokeThickness, RenderableSeries.Opacity, null))
            using (var borderCtx = new RenderObjectCache(loopRenderContext,
                RenderableSeries.AntiAliasing, strokeThickness + 1, RenderableSeries.Opacity, null))
            {
                var seriesDrawingHelper = SeriesDrawingHelpersFactory.GetSeriesDrawingHelper(loopRenderContext, renderPassData);

                // Metadata is fetched only when the data series has it. Otherwise null is passed
                // to the palette providers.
                bool hasMetadata = RenderableSeries.DataSeries.HasMetadata;
                var metadataes = RenderableSeries.DataSeries.Metadata;

                for (int i = 0; i < count; i++)
                {
                    // Each point starts from the defaults, so an override applied to one point
                    // does not carry over to the next.
                    var currentLinesPen = linesPen;
                    var currentBorderPen = borderPen;
                    var currentFillBrush = fillBrush;

                    int index = indexes[i];
                    IPointMetadata metadata = hasMetadata ? metadataes[index] : null;

                    var strokePaletteProvider = RenderableSeries.PaletteProvider as IStrokePaletteProvider;
                    if (strokePaletteProvider != null)
                    {
                        var paletteStroke = strokePaletteProvider.OverrideStrokeColor(RenderableSeries, index, metadata);
                        // A single palette stroke colour overrides both the lines pen and the
                        // border pen. A null result keeps both defaults.
                        currentLinesPen = paletteStroke.HasValue ? lineCtx.GetPen(paletteStroke.Value) : linesPen;
                        currentBorderPen = paletteStroke.HasValue ? borderCtx.GetPen(paletteStroke.Value) : borderPen;
                    }

                    var fillPaletteProvider = RenderableSeries.PaletteProvider as IFillPaletteProvider;
                    if (fillPaletteProvider != null)
                    {
                        var paletteFill = fillPaletteProvider.OverrideFillBrush(RenderableSeries, index, metadata);
                        // A null palette fill keeps the default brush. Any other brush is
                        // converted through the line cache so it is disposed with that cache.
                        currentFillBrush = paletteFill != null ? lineCtx.CreateBrush(paletteFill) : fillBrush;
                    }

                    var xValue = xValues[i];
                    var minValue = mins[i];
                    var lowerValue = lowers[i];
                    var yValue = yValues[i];
                    var upperValue = uppers[i];
                    var maxValue = maxes[i];

                    // A NaN in any of the five statistics skips the whole box. xValue is not
                    // checked here.
                    if (!double.IsNaN(minValue) &&
                        !double.IsNaN(lowerValue) &&
                        !double.IsNaN(yValue) &&
                        !double.IsNaN(upperValue) &&
                        !double.IsNaN(maxValue))
                    {
                        // The wrapper places the box centre with the series shift applied. Without
                        // a wrapper, the raw x coordinate is the centre.
                        double x1 = wrapper != null
                            ? wrapper.CalculateShiftedColumnCenter(RenderableSeries, xValue, barWidth, shiftRatio)
                            : renderPassData.XCoordinateCalculator.GetCoordinate(xValue);
                        
                        // For example, with barWidth 20 and x1 100, the box spans x0 90 to x2 110.
                        double x1ShiftedHalved = barWidth * 0.5;
                        double x0 = x1 - x1ShiftedHalved;
                        double x2 = x1 + x1ShiftedHalved;

                        // Each statistic is mapped to a pixel coordinate. Names ending in Max, 4,
                        // 0, 2 and Min hold the max, upper, median, lower and min values.
                        double ySigmaMax = renderPassData.YCoordinateCalculator.GetCoordinate(maxValue);
                        double ySigma4 = renderPassData.YCoordinateCalculator.GetCoordinate(upperValue);
                        double ySigma0 = renderPassData.YCoordinateCalculator.GetCoordinate(yValue);
                        double ySigma2 = renderPassData.YCoordinateCalculator.GetCoordinate(lowerValue);
                        double ySigmaMin = renderPassData.YCoordinateCalculator.GetCoordinate(minValue);

                        Size viewportSize = renderContext.ViewportSize;
                        // Shapes are laid out as if the chart were horizontal. On a vertical chart
                        // the x extent is therefore compared with the viewport height and the y
                        // extent with the width.
                        double xMaxPixel = isVerticalChart ? viewportSize.Height : viewportSize.Width;
                        double yMaxPixel = isVerticalChart ? viewportSize.Width : viewportSize.Height;

                        // Culls boxes that are wholly off screen. For example, with yMaxPixel 400,
                        // ySigmaMin 450 and ySigmaMax 420, the smaller value 420 exceeds 400, so
                        // nothing is drawn. Boxes that are only partly visible are still drawn.
                        // Every point is passed through PathGeometryHelper.SwapPointXY with
                        // isVerticalChart. The median line is drawn only when strokeThickness is
                        // above zero.
                        if (!(Math.Min(ySigmaMin, ySigmaMax) > yMaxPixel) &&
                            !(Math.Max(ySigmaMin, ySigmaMax) < 0d) &&
                            !(x0 > xMaxPixel) &&
                            !(x2 < 0d))
                        {
                            // Draw top whisker
                            seriesDrawingHelper.DrawLine(PathGeometryHelper.SwapPointXY(new Point(x0, ySigmaMax), isVerticalChart),
                                PathGeometryHelper.SwapPointXY(new Point(x2, ySigmaMax), isVerticalChart), currentLinesPen);

                            // Draw upper middle line
                            seriesDrawingHelper.DrawLine(PathGeometryHelper.SwapPointXY(new Point(x1, ySigmaMax), isVerticalChart),
                                PathGeometryHelper.SwapPointXY(new Point(x1, ySigma4), isVerticalChart), currentLinesPen);

                            // Draw lower middle line
                            seriesDrawingHelper.DrawLine(PathGeometryHelper.SwapPointXY(new Point(x1, ySigma2), isVerticalChart),
                                PathGeometryHelper.SwapPointXY(new Point(x1, ySigmaMin), isVerticalChart), currentLinesPen);

                            // Draw bottom whisker
                            seriesDrawingHelper.DrawLine(PathGeometryHelper.SwapPointXY(new Point(x0, ySigmaMin), isVerticalChart),
                                PathGeometryHelper.SwapPointXY(new Point(x2, ySigmaMin), isVerticalChart), currentLinesPen);

                            // Draw body of the box
                            seriesDrawingHelper.DrawBox(PathGeometryHelper.SwapPointXY(new Point(x0, ySigma2), isVerticalChart),
                                PathGeometryHelper.SwapPointXY(new Point(x2, ySigma4), isVerticalChart), currentFillBrush, currentLinesPen, 0d);

                            // Draw mean/median line
                            if(strokeThickness > 0)
                                seriesDrawingHelper.DrawLine(PathGeometryHelper.SwapPointXY(new Point(x0, ySigma0), isVerticalChart),
                                    PathGeometryHelper.SwapPointXY(new Point(x2, ySigma0), isVerticalChart), currentBorderPen);
                        }
                    }
                }
            }
        }
    }
}
