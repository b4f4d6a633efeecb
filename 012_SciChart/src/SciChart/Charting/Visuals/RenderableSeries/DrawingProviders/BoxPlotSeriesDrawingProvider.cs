/*
 * Draws a box-and-whisker series: for each point it reads the min, lower, median, upper and max
 * values, maps them to pixels, and draws whiskers, end caps, a filled box and a thicker median
 * line. OnDraw picks one of two paths. The native path reuses a pen, a median-line pen and a brush
 * held in fields, which OnBeginRenderPass disposes and clears whenever their settings or the
 * render-context type change, so it must run before OnDraw in each pass. The other path builds its
 * pens and brush on every draw and disposes them afterwards. Both paths apply optional per-point
 * stroke and fill palette overrides and skip points that contain NaN or lie off-screen.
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
    /// Keeps the drawing resources that live across render passes for the native path, each paired
    /// with the key it was built from so a settings change can be detected.
    /// </summary>
    public class BoxPlotSeriesDrawingProvider : BaseDrawingProvider<FastBoxPlotRenderableSeries>
    {
        /// <summary>
        /// Stroke pen for whiskers, caps and the box outline; null means Draw3d will create it on
        /// its next call.
        /// </summary>
        private IPen2D _pen;

        /// <summary>
        /// Settings the cached _pen was built for, compared in OnBeginRenderPass.
        /// </summary>
        private PenCacheKey _penKey;

        /// <summary>
        /// Pen for the median line, one unit thicker than the main stroke so the median stands out
        /// over the box outline.
        /// </summary>
        private IPen2D _penForHorizontalLines;

        private PenCacheKey _penHorizontalLinesKey;

        /// <summary>
        /// Box fill brush for the native path, created lazily and invalidated through _brushKey.
        /// </summary>
        private IBrush2D _brush;

        private BrushKey _brushKey;

        public BoxPlotSeriesDrawingProvider(FastBoxPlotRenderableSeries renderableSeries)
            : base(renderableSeries)
        {
        }

        /// <summary>
        /// Invalidates each cached resource whose settings changed or which the current context
        /// cannot use; it only clears the fields, and Draw3d recreates them with ??.
        /// </summary>
        public override void OnBeginRenderPass(IRenderContext2D renderContext)
        {
            base.OnBeginRenderPass(renderContext);
            int strokeThickness = RenderableSeries.StrokeThickness;
            bool antiAliasing = StrokeHelper.IsAntiAliased(strokeThickness, RenderableSeries.AntiAliasing);
            PenCacheKey penCacheKey = new PenCacheKey(RenderableSeries.Stroke, antiAliasing, strokeThickness, RenderableSeries.Opacity, RenderableSeries.StrokeDashArray);
            // On the first pass no brush or pen has been built yet, so a mismatch is expected and
            // the null resource is cleared again.
            if (!penCacheKey.Equals(_penKey) || !renderContext.IsCompatibleType(_pen))
            {
                _penKey = penCacheKey;
                _pen.SafeDispose();
                _pen = null;
            }

            // The median-line key uses strokeThickness + 1, the same thickness CreatePen is given
            // for _penForHorizontalLines in Draw3d, so both keys describe the pens they guard.
            PenCacheKey penHorizontalLinesKey = new PenCacheKey(RenderableSeries.Stroke, antiAliasing, strokeThickness + 1, RenderableSeries.Opacity, RenderableSeries.StrokeDashArray);
            if (!penHorizontalLinesKey.Equals(_penHorizontalLinesKey) || !renderContext.IsCompatibleType(_penForHorizontalLines))
            {
                _penHorizontalLinesKey = penHorizontalLinesKey;
                _penForHorizontalLines.SafeDispose();
                _penForHorizontalLines = null;
            }

            BrushKey brushKey = new BrushKey(RenderableSeries.Fill, RenderableSeries.Opacity);
            // BrushKey compares the brush by reference and the opacity exactly; on the first pass
            // _brushKey is null, Equals(null) returns false and the brush is reset.
            if (!brushKey.Equals(_brushKey) || !renderContext.IsCompatibleType(_brush))
            {
                _brushKey = brushKey;
                _brush.SafeDispose();
                _brush = null;
            }
        }

        /// <summary>
        /// The native path is taken only when the context is a NativeRenderContext and the pass
        /// data offers native coordinate calculators; any other combination falls back to Draw2d.
        /// </summary>
        public override void OnDraw(IRenderContext2D renderContext, IRenderPassData renderPassData)
        {
            NativeRenderContext nativeContext = renderContext as NativeRenderContext;
            if (nativeContext != null && renderPassData.SupportsNativeCoordinateCalculators)
            {
                Draw3d(nativeContext, renderPassData);
            }
            else
            {
                Draw2d(renderContext, renderPassData);
            }
        }

        /// <summary>
        /// Draws with the field-cached pens and brush, which outlive this call; only
        /// palette-override pens and brushes come from the local caches and are released when those
        /// are disposed.
        /// </summary>
        private void Draw3d(NativeRenderContext renderContext3d, IRenderPassData renderPassData)
        {
            double extrusion = 0.0;
            // The type assertion guards the as-cast on the next line.
            RenderableSeries.AssertPointSeriesType<BoxPointSeries>(StringResources.GetString(6393));
            BoxPointSeries boxPointSeries = renderPassData.PointSeries as BoxPointSeries;
            // Indexes maps each point i of the point series to the data-point index passed to
            // palette providers and used for metadata lookup.
            Values<int> indexes = boxPointSeries.Indexes;
            Values<double> xValues = boxPointSeries.XValues;
            Values<double> yValues = boxPointSeries.YValues;
            Values<double> minValues = boxPointSeries.MinValues;
            Values<double> maxValues = boxPointSeries.MaxValues;
            Values<double> upperValues = boxPointSeries.UpperValues;
            Values<double> lowerValues = boxPointSeries.LowerValues;
            int count = boxPointSeries.Count;
            IUniformDataPointWidthProvider dataPointWidthProvider = RenderableSeries.DataPointWidthProvider;
            // The box width is truncated to an int; for example a width of 15.7 becomes 15.
            // Without a width provider it is 0, so each box and cap collapses to a vertical line.
            RenderableSeries.LastBarWidth = (int)(dataPointWidthProvider != null ? dataPointWidthProvider.GetAbsoluteDataPointWidth(renderPassData.PointRange, renderPassData.XCoordinateCalculator) : 0.0);

            using (RenderObjectCache penCache = new RenderObjectCache(renderContext3d, RenderableSeries.AntiAliasing, RenderableSeries.StrokeThickness, RenderableSeries.Opacity, null))
            {
                // A second cache at StrokeThickness + 1, so palette-overridden median lines stay
                // one unit thicker than the rest.
                using (RenderObjectCache horizontalLinePenCache = new RenderObjectCache(renderContext3d, RenderableSeries.AntiAliasing, RenderableSeries.StrokeThickness + 1, RenderableSeries.Opacity, null))
                {
                    int strokeThickness = RenderableSeries.StrokeThickness;
                    bool antiAliasing = StrokeHelper.IsAntiAliased(strokeThickness, RenderableSeries.AntiAliasing);
                    // Created only when OnBeginRenderPass has cleared the field, so unchanged
                    // settings reuse the pen from earlier passes.
                    _pen = _pen ?? renderContext3d.CreatePen(RenderableSeries.Stroke, antiAliasing, strokeThickness, RenderableSeries.Opacity, RenderableSeries.StrokeDashArray, PenLineCap.Round);
                    _penForHorizontalLines = _penForHorizontalLines ?? renderContext3d.CreatePen(RenderableSeries.Stroke, antiAliasing, strokeThickness + 1, RenderableSeries.Opacity, RenderableSeries.StrokeDashArray, PenLineCap.Round);
                    // The native path maps the fill per screen, whereas Draw2d maps it per
                    // primitive.
                    _brush = _brush ?? renderContext3d.CreateBrush(RenderableSeries.Fill, RenderableSeries.Opacity, TextureMappingMode.PerScreen);
                    ISeriesDrawingHelper seriesDrawingHelper = SeriesDrawingHelpersFactory.GetSeriesDrawingHelper(renderContext3d, renderPassData);
                    bool hasMetadata = RenderableSeries.DataSeries.HasMetadata;
                    System.Collections.Generic.IList<IPointMetadata> metadata = RenderableSeries.DataSeries.Metadata;
                    for (int i = 0; i < count; i++)
                    {
                        IPen2D pen = _pen;
                        IPen2D horizontalLinePen = _penForHorizontalLines;
                        IBrush2D brush = _brush;
                        int dataPointIndex = indexes[i];
                        // Metadata is indexed by dataPointIndex rather than i, so it lines up with
                        // the data series entry.
                        IPointMetadata pointMetadata = ((!hasMetadata) ? null : metadata[dataPointIndex]);
                        IStrokePaletteProvider strokePaletteProvider = RenderableSeries.PaletteProvider as IStrokePaletteProvider;
                        if (strokePaletteProvider != null)
                        {
                            Color? color = strokePaletteProvider.OverrideStrokeColor(RenderableSeries, dataPointIndex, pointMetadata);
                            // A null colour from the provider keeps the default pen; any colour
                            // gets its pen from the cache, which disposes it with the cache.
                            pen = (color.HasValue ? penCache.GetPen(color.Value) : _pen);
                            horizontalLinePen = (color.HasValue ? horizontalLinePenCache.GetPen(color.Value) : _penForHorizontalLines);
                        }

                        IFillPaletteProvider fillPaletteProvider = RenderableSeries.PaletteProvider as IFillPaletteProvider;
                        if (fillPaletteProvider != null)
                        {
                            Brush fillOverride = fillPaletteProvider.OverrideFillBrush(RenderableSeries, dataPointIndex, pointMetadata);
                            // A null override keeps the default brush. Note that overridden fills
                            // come from penCache, not a separate brush cache.
                            brush = ((fillOverride != null) ? penCache.CreateBrush(fillOverride) : _brush);
                        }

                        double x = xValues[i];
                        double minValue = minValues[i];
                        double lowerValue = lowerValues[i];
                        double medianValue = yValues[i];
                        double upperValue = upperValues[i];
                        double maxValue = maxValues[i];
                        // A NaN in any of the five statistics skips the point entirely; the x
                        // value is not checked.
                        if (!double.IsNaN(minValue) && !double.IsNaN(lowerValue) && !double.IsNaN(medianValue) && !double.IsNaN(upperValue) && !double.IsNaN(maxValue))
                        {
                            double xCoordinate = renderPassData.XCoordinateCalculator.GetCoordinate(x);
                            // With LastBarWidth 15 and an x coordinate of 100, halfWidth is 7.5,
                            // so the box spans 92.5 to 107.5.
                            double halfWidth = RenderableSeries.LastBarWidth * 0.5;
                            double left = xCoordinate - halfWidth;
                            double right = xCoordinate + halfWidth;
                            double minCoordinate = renderPassData.YCoordinateCalculator.GetCoordinate(minValue);
                            double lowerCoordinate = renderPassData.YCoordinateCalculator.GetCoordinate(lowerValue);
                            double medianCoordinate = renderPassData.YCoordinateCalculator.GetCoordinate(medianValue);
                            double upperCoordinate = renderPassData.YCoordinateCalculator.GetCoordinate(upperValue);
                            double maxCoordinate = renderPassData.YCoordinateCalculator.GetCoordinate(maxValue);
                            Size viewportSize = renderContext3d.ViewportSize;
                            double width = viewportSize.Width;
                            double height = viewportSize.Height;
                            // On a vertical chart the x calculator runs along the viewport height
                            // and the y calculator along its width, so the bounds are swapped to
                            // match; SwapPointXY later maps each point back to screen axes.
                            if (renderPassData.IsVerticalChart)
                            {
                                width = viewportSize.Height;
                                height = viewportSize.Width;
                            }

                            // Culls points whose whole span lies outside the viewport. Min and Max
                            // are used because the min and max coordinates may come out in either
                            // order depending on axis direction.
                            if (!(Math.Min(minCoordinate, maxCoordinate) > height) && !(Math.Max(minCoordinate, maxCoordinate) < 0.0) && !(left > width) && !(right < 0.0))
                            {
                                // Drawing order: cap at max, whisker from max down to upper,
                                // whisker from lower down to min, cap at min, then the box from
                                // lower to upper.
                                seriesDrawingHelper.DrawLine(PathGeometryHelper.SwapPointXY(new Point(left, maxCoordinate), renderPassData.IsVerticalChart), PathGeometryHelper.SwapPointXY(new Point(right, maxCoordinate), renderPassData.IsVerticalChart), pen);
                                seriesDrawingHelper.DrawLine(PathGeometryHelper.SwapPointXY(new Point(xCoordinate, maxCoordinate), renderPassData.IsVerticalChart), PathGeometryHelper.SwapPointXY(new Point(xCoordinate, upperCoordinate), renderPassData.IsVerticalChart), pen);
                                seriesDrawingHelper.DrawLine(PathGeometryHelper.SwapPointXY(new Point(xCoordinate, lowerCoordinate), renderPassData.IsVerticalChart), PathGeometryHelper.SwapPointXY(new Point(xCoordinate, minCoordinate), renderPassData.IsVerticalChart), pen);
                                seriesDrawingHelper.DrawLine(PathGeometryHelper.SwapPointXY(new Point(left, minCoordinate), renderPassData.IsVerticalChart), PathGeometryHelper.SwapPointXY(new Point(right, minCoordinate), renderPassData.IsVerticalChart), pen);
                                // The box is filled with the point's brush and outlined with its
                                // pen; extrusion stays 0.
                                seriesDrawingHelper.DrawBox(PathGeometryHelper.SwapPointXY(new Point(left, lowerCoordinate), renderPassData.IsVerticalChart), PathGeometryHelper.SwapPointXY(new Point(right, upperCoordinate), renderPassData.IsVerticalChart), brush, pen, extrusion);
                                // The median line is drawn last so it sits over the box fill, and
                                // is skipped when the stroke thickness is 0.
                                if (RenderableSeries.StrokeThickness > 0)
                                {
                                    seriesDrawingHelper.DrawLine(PathGeometryHelper.SwapPointXY(new Point(left, medianCoordinate), renderPassData.IsVerticalChart), PathGeometryHelper.SwapPointXY(new Point(right, medianCoordinate), renderPassData.IsVerticalChart), horizontalLinePen);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Fallback path that owns its resources for this call only: the default pens and brush are
        /// disposed by the using block, and palette overrides go to the caches disposed just after.
        /// </summary>
        private void Draw2d(IRenderContext2D renderContext, IRenderPassData renderPassData)
        {
            double extrusion = 0.0;
            RenderableSeries.AssertPointSeriesType<BoxPointSeries>(StringResources.GetString(6159));
            BoxPointSeries boxPointSeries = renderPassData.PointSeries as BoxPointSeries;
            Values<int> indexes = boxPointSeries.Indexes;
            Values<double> xValues = boxPointSeries.XValues;
            Values<double> yValues = boxPointSeries.YValues;
            Values<double> minValues = boxPointSeries.MinValues;
            Values<double> maxValues = boxPointSeries.MaxValues;
            Values<double> upperValues = boxPointSeries.UpperValues;
            Values<double> lowerValues = boxPointSeries.LowerValues;
            int count = boxPointSeries.Count;
            IUniformDataPointWidthProvider dataPointWidthProvider = RenderableSeries.DataPointWidthProvider;
            RenderableSeries.LastBarWidth = (int)(dataPointWidthProvider != null ? dataPointWidthProvider.GetAbsoluteDataPointWidth(renderPassData.PointRange, renderPassData.XCoordinateCalculator) : 0.0);

            // Both caches carry the series antialiasing, thickness and opacity so that GetPen only
            // needs a colour.
            using (RenderObjectCache penCache = new RenderObjectCache(renderContext, RenderableSeries.AntiAliasing, RenderableSeries.StrokeThickness, RenderableSeries.Opacity, null))
            {
                using (RenderObjectCache horizontalLinePenCache = new RenderObjectCache(renderContext, RenderableSeries.AntiAliasing, RenderableSeries.StrokeThickness + 1, RenderableSeries.Opacity, null))
                {
                    // The default pens also come from the caches, unlike Draw3d, where they are
                    // created directly and kept in fields.
                    using (IPen2D pen = penCache.GetPen(RenderableSeries.Stroke))
                    using (IPen2D horizontalLinePen = horizontalLinePenCache.GetPen(RenderableSeries.Stroke))
                    using (IBrush2D brush = renderContext.CreateBrush(RenderableSeries.Fill, RenderableSeries.Opacity, TextureMappingMode.PerPrimitive))
                    {
                        ISeriesDrawingHelper seriesDrawingHelper = SeriesDrawingHelpersFactory.GetSeriesDrawingHelper(renderContext, renderPassData);
                        bool hasMetadata = RenderableSeries.DataSeries.HasMetadata;
                        System.Collections.Generic.IList<IPointMetadata> metadata = RenderableSeries.DataSeries.Metadata;
                        for (int i = 0; i < count; i++)
                        {
                            IPen2D pointPen = pen;
                            IPen2D pointHorizontalLinePen = horizontalLinePen;
                            IBrush2D pointBrush = brush;
                            int dataPointIndex = indexes[i];
                            IPointMetadata pointMetadata = ((!hasMetadata) ? null : metadata[dataPointIndex]);
                            IStrokePaletteProvider strokePaletteProvider = RenderableSeries.PaletteProvider as IStrokePaletteProvider;
                            if (strokePaletteProvider != null)
                            {
                                Color? color = strokePaletteProvider.OverrideStrokeColor(RenderableSeries, dataPointIndex, pointMetadata);
                                // A null colour keeps the default pen; otherwise the pen comes
                                // from the cache for that colour.
                                pointPen = (color.HasValue ? penCache.GetPen(color.Value) : pen);
                                pointHorizontalLinePen = (color.HasValue ? horizontalLinePenCache.GetPen(color.Value) : horizontalLinePen);
                            }

                            IFillPaletteProvider fillPaletteProvider = RenderableSeries.PaletteProvider as IFillPaletteProvider;
                            if (fillPaletteProvider != null)
                            {
                                Brush fillOverride = fillPaletteProvider.OverrideFillBrush(RenderableSeries, dataPointIndex, pointMetadata);
                                // Overridden fill brushes also come from penCache and are disposed
                                // with it.
                                pointBrush = ((fillOverride != null) ? penCache.CreateBrush(fillOverride) : brush);
                            }

                            double x = xValues[i];
                            double minValue = minValues[i];
                            double lowerValue = lowerValues[i];
                            double medianValue = yValues[i];
                            double upperValue = upperValues[i];
                            double maxValue = maxValues[i];
                            // The same NaN rule as Draw3d: any missing statistic skips the point.
                            if (!double.IsNaN(minValue) && !double.IsNaN(lowerValue) && !double.IsNaN(medianValue) && !double.IsNaN(upperValue) && !double.IsNaN(maxValue))
                            {
                                double xCoordinate = renderPassData.XCoordinateCalculator.GetCoordinate(x);
                                double halfWidth = RenderableSeries.LastBarWidth * 0.5;
                                double left = xCoordinate - halfWidth;
                                double right = xCoordinate + halfWidth;
                                double minCoordinate = renderPassData.YCoordinateCalculator.GetCoordinate(minValue);
                                double lowerCoordinate = renderPassData.YCoordinateCalculator.GetCoordinate(lowerValue);
                                double medianCoordinate = renderPassData.YCoordinateCalculator.GetCoordinate(medianValue);
                                double upperCoordinate = renderPassData.YCoordinateCalculator.GetCoordinate(upperValue);
                                double maxCoordinate = renderPassData.YCoordinateCalculator.GetCoordinate(maxValue);
                                Size viewportSize = renderContext.ViewportSize;
                                double width = viewportSize.Width;
                                double height = viewportSize.Height;
                                // The viewport bounds are swapped for vertical charts, as in
                                // Draw3d, so the culling test compares along the calculators'
                                // axes.
                                if (renderPassData.IsVerticalChart)
                                {
                                    width = viewportSize.Height;
                                    height = viewportSize.Width;
                                }

                                // A point is drawn unless its vertical span lies wholly beyond one
                                // edge or its box lies wholly left or right of the viewport.
                                if (!(Math.Min(minCoordinate, maxCoordinate) > height) && !(Math.Max(minCoordinate, maxCoordinate) < 0.0) && !(left > width) && !(right < 0.0))
                                {
                                    seriesDrawingHelper.DrawLine(PathGeometryHelper.SwapPointXY(new Point(left, maxCoordinate), renderPassData.IsVerticalChart), PathGeometryHelper.SwapPointXY(new Point(right, maxCoordinate), renderPassData.IsVerticalChart), pointPen);
                                    seriesDrawingHelper.DrawLine(PathGeometryHelper.SwapPointXY(new Point(xCoordinate, maxCoordinate), renderPassData.IsVerticalChart), PathGeometryHelper.SwapPointXY(new Point(xCoordinate, upperCoordinate), renderPassData.IsVerticalChart), pointPen);
                                    seriesDrawingHelper.DrawLine(PathGeometryHelper.SwapPointXY(new Point(xCoordinate, lowerCoordinate), renderPassData.IsVerticalChart), PathGeometryHelper.SwapPointXY(new Point(xCoordinate, minCoordinate), renderPassData.IsVerticalChart), pointPen);
                                    seriesDrawingHelper.DrawLine(PathGeometryHelper.SwapPointXY(new Point(left, minCoordinate), renderPassData.IsVerticalChart), PathGeometryHelper.SwapPointXY(new Point(right, minCoordinate), renderPassData.IsVerticalChart), pointPen);
                                    seriesDrawingHelper.DrawBox(PathGeometryHelper.SwapPointXY(new Point(left, lowerCoordinate), renderPassData.IsVerticalChart), PathGeometryHelper.SwapPointXY(new Point(right, upperCoordinate), renderPassData.IsVerticalChart), pointBrush, pointPen, extrusion);
                                    if (RenderableSeries.StrokeThickness > 0)
                                    {
                                        // Unlike Draw3d, the median line here starts one unit
                                        // right of the box's left edge.
                                        seriesDrawingHelper.DrawLine(PathGeometryHelper.SwapPointXY(new Point(left + 1.0, medianCoordinate), renderPassData.IsVerticalChart), PathGeometryHelper.SwapPointXY(new Point(right, medianCoordinate), renderPassData.IsVerticalChart), pointHorizontalLinePen);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
