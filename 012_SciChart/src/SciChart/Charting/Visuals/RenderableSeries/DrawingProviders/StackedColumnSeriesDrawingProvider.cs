/*
 * Draws a stacked column series, choosing per draw between a native vertex-batch path and a
 * per-point WPF path. OnBeginRenderPass compares cache keys built from the series' current stroke
 * and fill with the stored keys, and drops the cached pen or brush when they differ or don't suit
 * the render context. DrawVx then recreates them lazily. Both paths ask the StackedColumnsWrapper
 * for column width, spacing and each point's accumulated lower and upper Y values, so stacking is
 * decided there rather than here. The native path writes vertices chunk by chunk into a locked
 * buffer, patches palette colours in place and draws each chunk; the WPF path draws one box or
 * line per point.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Windows;
using System.Windows.Media;

using SciChart.Charting.Model.DataSeries;
using SciChart.Charting.Numerics.CoordinateCalculators;
using SciChart.Charting.Visuals.PaletteProviders;
using SciChart.Charting2D.Interop;
using SciChart.Core.Extensions;
using SciChart.Data.Model;
using SciChart.Drawing.Common;
using SciChart.Drawing.VisualXcceleratorRasterizer;

namespace SciChart.Charting.Visuals.RenderableSeries.DrawingProviders
{
    public class StackedColumnSeriesDrawingProvider : BaseDrawingProvider<StackedColumnRenderableSeries>
    {
        /// <summary>
        /// Per-point entries for the vertex processor, holding the count and series index returned
        /// by GetSeriesIndexAndAccumYValues; grown and reused across draws.
        /// </summary>
        private StackedGroupInfo[] vertexArray;

        /// <summary>
        /// Pen and brush created by DrawVx and kept across frames; their keys let OnBeginRenderPass
        /// tell whether the series' appearance changed since they were built.
        /// </summary>
        private IPen2D penLine;
        private PenCacheKey penCacheKey;

        private IBrush2D brushFill;
        private BrushKey brushKey;

        /// <summary>
        /// Despite the names, these hold each point's accumulated stack bottom (Item1) and top
        /// (Item2) Y values, both passed to the native processor alongside vertexArray.
        /// </summary>
        private double[] vertexXArray;
        private double[] vertexYArray;

        /// <summary>
        /// Width and spacing from the last native draw; OnDraw resets both to NaN before DrawVx
        /// fills them again.
        /// </summary>
        private double m_currentWidth;
        private double m_currentSpacing;

        public StackedColumnSeriesDrawingProvider(StackedColumnRenderableSeries renderableSeries) : base(renderableSeries)
        { }
        /// <summary>
        /// Only invalidates the cached pen and brush here; nothing is created until DrawVx finds
        /// them null.
        /// </summary>
        public override void OnBeginRenderPass(IRenderContext2D renderContext)
        {
            base.OnBeginRenderPass(renderContext);

            int thick;
            bool antiAliased;
            PenCacheKey newPenKey;

            {
                thick = RenderableSeries.StrokeThickness;
                antiAliased = StrokeHelper.IsAntiAliased(thick, RenderableSeries.AntiAliasing);
                newPenKey = new PenCacheKey(RenderableSeries.Stroke, antiAliased, thick, RenderableSeries.Opacity, RenderableSeries.StrokeDashArray);

                // Try and reuse the current key to pick up the previously created pen
                if (!newPenKey.Equals(penCacheKey) || !renderContext.IsCompatibleType<IPen2D>(penLine))
                {
                    // The old pen is disposed before being dropped so native resources are
                    // released even when the key merely changed.
                    penCacheKey = newPenKey;
                    penLine.SafeDispose();
                    penLine = null;
                }

                // The brush key covers fill and opacity only, so any other fill property change
                // keeps the existing brush.
                var newListFillKey = new BrushKey(RenderableSeries.Fill, RenderableSeries.Opacity);
                if (!newListFillKey.Equals((object)brushKey) || !renderContext.IsCompatibleType<IBrush2D>(brushFill))
                {
                    brushKey = newListFillKey;
                    brushFill.SafeDispose();
                    brushFill = null;
                }
            }
        }

        /// <summary>
        /// Picks the render path; both paths require a point series and a StackedColumnsWrapper,
        /// and the guards throw if either is missing.
        /// </summary>
        public override void OnDraw(IRenderContext2D renderContext, IRenderPassData renderPassData)
        {
            var widthProvider = RenderableSeries.Wrapper as StackedColumnsWrapper;
            var pointSeries = renderPassData?.PointSeries;

            ArgumentGuard.NotNull(pointSeries, nameof(pointSeries));
            ArgumentGuard.NotNull(widthProvider, nameof(widthProvider));

            // Writes the spacing straight into m_currentSpacing; the native branch below resets it
            // and DrawVx recalculates it.
            double width = widthProvider.CalculateColumnWidth(RenderableSeries, out m_currentSpacing);

            const double epsilon = 3.0;
            // True when no fill palette is set. Columns narrower than 3 are forced onto the native
            // path even with a fill palette, e.g. a width of 2.0 sets this to true.
            bool isUserColoring = !(RenderableSeries.PaletteProvider is IFillPaletteProvider);
            if (width < epsilon)
            {
                isUserColoring = true;
            }

            var vxRc = renderContext as NativeRenderContext;
            if (vxRc != null
                && renderPassData != null && renderPassData.SupportsNativeCoordinateCalculators
                && isUserColoring)
            {
                int count = pointSeries.Count;
                vertexXArray = GetVertexArray(vertexXArray, count); // Reuse the same array size without allocations, if the data count doesn't change
                vertexYArray = GetVertexArray(vertexYArray, count); // Reuse the same array size without allocations, if the data count doesn't change
                this.vertexArray = GetVertexArray(this.vertexArray, count); // Reuse the same array size without allocations, if the data count doesn't change
                // Cleared so stale values from an earlier frame can't be read before DrawVx
                // recomputes them.
                this.m_currentWidth = Double.NaN;
                this.m_currentSpacing = Double.NaN;
                DrawVx(vxRc, renderPassData, pointSeries);
                return;
            }

            DrawWpf(renderContext, renderPassData, pointSeries);
        }


        // Native xceleration render path
        private unsafe void DrawVx(IVxRenderContext vxRenderContext, IRenderPassData renderPassData, IPointSeries pData)
        {
            // Without a vertex buffer nothing is drawn at all, and the WPF path is not tried as a
            // fallback.
            var verticesBuffer = vxRenderContext as IVerticesBuffer;
            if (verticesBuffer == null)
            {
                return;
            }

            var widthProvider = RenderableSeries.Wrapper as StackedColumnsWrapper;
            ArgumentGuard.NotNull(widthProvider, nameof(widthProvider));

            int thick = RenderableSeries.StrokeThickness;
            bool antiAliased = StrokeHelper.IsAntiAliased(thick, RenderableSeries.AntiAliasing);

            if (penLine == null)
            {
                // Recreated here after OnBeginRenderPass cleared it on a key change; this pen is
                // built without the dash array used in the key.
                penLine = vxRenderContext.CreatePen(RenderableSeries.Stroke, antiAliased, thick, RenderableSeries.Opacity);
            }
            if (brushFill == null)
            {
                brushFill = vxRenderContext.CreateBrush(RenderableSeries.Fill, RenderableSeries.Opacity);
            }

            // Refreshes the brush every draw so fill and opacity are applied even when the cached
            // brush was reused.
            vxRenderContext.UpdateBrush(brushFill, RenderableSeries.Fill, RenderableSeries.Opacity);

            int xCount = pData.Count;
            int startOffset = 0;
            ICoordinateCalculator<double> xCoordCalc = renderPassData.XCoordinateCalculator;
            ICoordinateCalculator<double> yCoordCalc = renderPassData.YCoordinateCalculator;

            using (BRATETORXyStackedColumnVertexProcessorArgs args = new BRATETORXyStackedColumnVertexProcessorArgs())
            using (CoordinateCalculator pXCalc = xCoordCalc.ToNativeCalculator(eAxisType.X, pData.OriginalXType))
            using (CoordinateCalculator pYCalc = yCoordCalc.ToNativeCalculator(eAxisType.Y, pData.OriginalYType))
            {
                ArgumentGuard.NotNull(pXCalc, nameof(pXCalc));
                ArgumentGuard.NotNull(pYCalc, nameof(pYCalc));

                // Gathers stack data for every point before any vertices are written, because each
                // chunk below reads these arrays at its own start offset.
                for (int seriesIndex = 0; seriesIndex < pData.Count; ++seriesIndex)
                {
                    this.vertexArray[seriesIndex].Count = widthProvider.GetSeriesIndexAndAccumYValues(RenderableSeries, seriesIndex, out var indexOfSeries, out var yValues);

                    this.vertexArray[seriesIndex].Index = indexOfSeries;
                    this.vertexXArray[seriesIndex] = yValues.Item1;
                    this.vertexYArray[seriesIndex] = yValues.Item2;
                }

                // Negative widths are clamped to zero so the processor never gets an inverted
                // column.
                double columnWidth = Math.Max(widthProvider.CalculateColumnWidth(RenderableSeries, out m_currentSpacing), 0.0);
                this.m_currentWidth = columnWidth;

                args.m_fColumnWidth = (float)this.m_currentWidth;
                args.m_fSpacing = (float)this.m_currentSpacing;

                // A vertical chart is one whose X calculator isn't horizontal; the processor swaps
                // axes in that case.
                args.m_bIsVerticalChart = !xCoordCalc.IsHorizontalAxisCalculator;
                args.m_bDrawZeroPoints = RenderableSeries?.DrawZeroDataPoints ?? false;

                args.m_pXCalc = pXCalc;
                args.m_pYCalc = pYCalc;

                // Draws in chunks, because the buffer may grant fewer vertices than requested. For
                // example, with 10,000 points and 4,096 granted per lock, the passes cover 4,096,
                // 4,096 and 1,808 points, with startOffset advancing 0, 4,096, 8,192.
                while (xCount > 0)
                {
                    BRATETORMappedVertexData mappedVertexData = verticesBuffer.LockColumnVertices((uint)xCount);
                    int vertexCount = (int)mappedVertexData.m_uiVertexCount;

                    args.m_iStartOffset = startOffset;
                    args.m_iCount = vertexCount;

                    IntPtr ptr = mappedVertexData.GetPointer();

                    // We can either use the full mashup of vertices, or uniform!
                    BRATETORVertexTransform result;
                    // Uniform series pass their indexes instead of X values, so the processor
                    // derives X positions from the indexes.
                    if (pData is IUniformXyPointSeries)
                    {
                        result = BRATETORColumnVertexProcessor.ProcessUniformStackedColumnVertex(
                            this.vertexXArray, this.vertexYArray,
                            pData.Indexes.Items,
                            this.vertexArray,
                            ptr, args);
                    }
                    else
                    {
                        result = BRATETORColumnVertexProcessor.ProcessStackedColumnVertex(
                            pData.XValues.Items,
                            this.vertexXArray, this.vertexYArray,
                            ptr,
                            this.vertexArray,
                            args);
                    }

                    // Apply colours, if we need to per-vertex
                    IStrokePaletteProvider strokePalette = this.RenderableSeries.PaletteProvider as IStrokePaletteProvider;
                    IFillPaletteProvider fillPalette = this.RenderableSeries.PaletteProvider as IFillPaletteProvider;
                    if (strokePalette != null || fillPalette != null)
                    {
                        unsafe
                        {
                            // The mapped pointer is only valid until UnlockColumnVertices, so
                            // colours must be patched before unlocking. vertexIndex starts at 0
                            // for each chunk, while i walks the global range from startOffset.
                            XyColumnVertex* vertices = (XyColumnVertex*)ptr;
                            int vertexIndex = 0;
                            // Points with no override fall back to the cached pen and brush
                            // colours.
                            uint overrideStrokeColorArgb = penLine.Color.ToArgb();
                            uint overrideFillColorArgb = brushFill.Color.ToArgb();
                            bool hasMetadata = this.RenderableSeries.DataSeries.HasMetadata;
                            IList<IPointMetadata> metadataList = this.RenderableSeries.DataSeries.Metadata;

                            for (int i = startOffset; i < startOffset + vertexCount; i++)
                            {
                                // Palette and metadata lookups use the original data-series index,
                                // not the position within the point series.
                                int pointSeriesIndex = pData.Indexes[i];
                                IPointMetadata metadata = hasMetadata ? metadataList[pointSeriesIndex] : null;

                                if (strokePalette != null)
                                {
                                    var overrideStroke = strokePalette.OverrideStrokeColor(this.RenderableSeries, pointSeriesIndex, metadata);
                                    vertices[vertexIndex].StrokeColorArgb = overrideStroke.HasValue
                                        ? overrideStroke.GetValueOrDefault().ToArgb()
                                        : overrideStrokeColorArgb;
                                }

                                if (fillPalette != null)
                                {
                                    var overrideFill = fillPalette.OverrideFillBrush(this.RenderableSeries, pointSeriesIndex, metadata);
                                    vertices[vertexIndex].FillColorArgb = overrideFill != null
                                        ? overrideFill.ExtractColor().ToArgb()
                                        : overrideFillColorArgb;
                                }

                                vertexIndex++;
                            }
                        }
                    }

                    verticesBuffer.UnlockColumnVertices();

                    // Flipped axes are passed as -1 scales so the batch is mirrored to match the
                    // coordinate calculators.
                    float axisXScale = xCoordCalc.HasFlippedCoordinates ? -1 : 1;
                    float axisYScale = yCoordCalc.HasFlippedCoordinates ? -1 : 1;
                    vxRenderContext.SetAxisDirections(axisXScale, axisYScale);

                    // A stroke thickness of zero draws fills only by passing no pen.
                    vxRenderContext.DrawColumnsBatch(null, vertexCount, thick > 0 ? this.penLine : null, brushFill, result);

                    xCount -= vertexCount;
                    startOffset += vertexCount;
                    // Each chunk's transform result is disposed before the next lock.
                    result.SafeDispose();
                }
            }
        }


        // WPF render path
        private void DrawWpf(IRenderContext2D renderContext, IRenderPassData renderPassData, IPointSeries pData)
        {
            // Unlike OnDraw, this path returns silently when the wrapper is missing.
            var widthProvider = RenderableSeries.Wrapper as StackedColumnsWrapper;
            if (widthProvider == null)
            {
                return;
            }

            // We still need to get width and center
            double spacing;
            double columnWidth = widthProvider.CalculateColumnWidth(RenderableSeries, out spacing);
            columnWidth = Math.Max(columnWidth, 0.0);

            // Horizontal or vertical rendering
            bool isVerticalChart = renderPassData.IsVerticalChart;

            var dataSeries = RenderableSeries.DataSeries;
            int countPoints = pData.Count;

            // Passed to DrawBox so boxes follow the chart's rotation.
            double chartRotationAngle = RenderableSeries.GetChartRotationAngle();
            bool drawZeroDataPoints = RenderableSeries?.DrawZeroDataPoints ?? false;

            using (var drawingHelper = new RenderObjectCache(renderContext, RenderableSeries.AntiAliasing,
                RenderableSeries.StrokeThickness, RenderableSeries.Opacity, null))
            {
                IBrush2D brush = renderContext.CreateBrush(RenderableSeries.Fill, RenderableSeries.Opacity,
                    RenderableSeries.FillBrushMappingMode);

                ISeriesDrawingHelper seriesDrawingHelper = SeriesDrawingHelpersFactory.GetSeriesDrawingHelper(renderContext, renderPassData);

                ICoordinateCalculator<double> xCalc = renderPassData.XCoordinateCalculator;
                ICoordinateCalculator<double> yCalc = renderPassData.YCoordinateCalculator;

                // Gives each point's X value, switching to index-based values when the X
                // calculator is a category calculator.
                var helper = new XValueProvider(pData, xCalc is ICategoryCoordinateCalculator);

                IPen2D penLine = drawingHelper.GetPen(RenderableSeries.Stroke);

                var yValues = pData.YValues;

                IPen2D pointPen = penLine;
                IBrush2D pointBrush = brush;

                // Each point is drawn as its own box spanning its accumulated bottom and top
                // values.
                for (int i = 0; i < countPoints; i++)
                {
                    var xValue = helper[i];
                    double value = yValues[i];
                    if (ValueSwapper.IsNaN(value))
                        continue;

                    // Values within double.Epsilon of zero count as zero and are skipped unless
                    // DrawZeroDataPoints is set.
                    if (!drawZeroDataPoints && Math.Abs(value) <= double.Epsilon)
                        continue;   // skip zero data-points 
                    
                    // The wrapper shifts the centre so stacked groups sit side by side with the
                    // given spacing.
                    var center = widthProvider.CalculateShiftedColumnCenter(this.RenderableSeries, xValue, columnWidth, spacing);

                    var yValue = widthProvider.AccumulateYValueAtX(RenderableSeries, i, true);

                    // Corners are built in horizontal-chart terms and swapped for vertical charts.
                    // With centre 100 and width 20, the columns span 90 to 110 on the X axis.
                    Point p0 = PathGeometryHelper.SwapPointXY(new Point(center - columnWidth / 2, yCalc.GetCoordinate(yValue.Item1)), isVerticalChart);
                    Point p1 = PathGeometryHelper.SwapPointXY(new Point(center + columnWidth / 2, yCalc.GetCoordinate(yValue.Item2)), isVerticalChart);

                    int indexOfSeries = pData.Indexes[i];
                    IPointMetadata metadata = dataSeries.HasMetadata ? dataSeries.Metadata[indexOfSeries] : null;

                    var strokePallete = this.RenderableSeries.PaletteProvider as IStrokePaletteProvider;
                    if (strokePallete != null)
                    {
                        var xyOverrideStrokeColor = strokePallete.OverrideStrokeColor(this.RenderableSeries, indexOfSeries, metadata);
                        // Pens come from the RenderObjectCache, so a repeated override colour
                        // reuses one pen, and the cache disposes it at the end of the using block.
                        pointPen = xyOverrideStrokeColor.HasValue ? drawingHelper.GetPen(xyOverrideStrokeColor.Value) : penLine;
                    }
                    var fillPalette = this.RenderableSeries.PaletteProvider as IFillPaletteProvider;
                    if (fillPalette != null)
                    {
                        var xyOverrideFillBrush = fillPalette.OverrideFillBrush(this.RenderableSeries, indexOfSeries, metadata);
                        // Without an override the shared series brush is used.
                        pointBrush = xyOverrideFillBrush != null ? drawingHelper.CreateBrush(xyOverrideFillBrush) : brush;
                    }

                    // Equal X coordinates would give a degenerate box, so a line is drawn instead.
                    if (p0.X.CompareTo(p1.X) == 0)
                    {
                        // add support for zero-height points
                        seriesDrawingHelper.DrawLine(p0, p1, pointPen);
                    }
                    else
                    {
                        seriesDrawingHelper.DrawBox(p0, p1, pointBrush, pointPen, chartRotationAngle);
                    }
                }

                // The series brush was created outside the cache, so it is disposed here rather
                // than by the using block.
                brush.SafeDispose();
            }
        }
    }
}
