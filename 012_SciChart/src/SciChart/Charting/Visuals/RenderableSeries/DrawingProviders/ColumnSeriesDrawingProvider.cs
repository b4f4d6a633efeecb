/*
 * Draws a column series, choosing for each draw between a native vertex-buffer path and a managed
 * path that draws one primitive per point. OnBeginRenderPass runs first: it discards the cached
 * pen and brush when their properties change or the render context cannot use them, clamps the
 * zero line for logarithmic Y axes, and reads the DrawZeroDataPoints flag. OnDraw then picks the
 * path. The native path reuses that cached state, fills locked vertex buffers in batches, applies
 * palette colours in place and submits each batch. The managed path draws boxes for columns wider
 * than one pixel and vertical lines otherwise.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using SciChart.Charting.Model.DataSeries;
using SciChart.Charting.Numerics.CoordinateCalculators;
using SciChart.Charting.Visuals.Axes;
using SciChart.Charting.Visuals.PaletteProviders;
using SciChart.Charting2D.Interop;
using SciChart.Core.Extensions;
using SciChart.Data.Model;
using SciChart.Drawing.Common;
using SciChart.Drawing.VisualXcceleratorRasterizer;

namespace SciChart.Charting.Visuals.RenderableSeries.DrawingProviders
{
    /// <summary>
    /// Concrete implementation of <see cref="IBaseDrawingProvider"/> able to handle Column DrawImpl
    /// </summary>
    public class ColumnSeriesDrawingProvider : BaseDrawingProvider<IFastColumnRenderableSeries>
    {
        /// <summary>
        /// Pen and brush cached across render passes, each with the key it was built from;
        /// OnBeginRenderPass nulls them when stale and the native DrawColumns re-creates them
        /// lazily.
        /// </summary>
        private IPen2D stockPen;
        private PenCacheKey currentPenCacheKey;
        private IBrush2D stockBrush;
        private BrushKey currentBrushCacheKey;
        /// <summary>
        /// Zero-line value in data units, already clamped for logarithmic axes, passed to the
        /// native vertex processor.
        /// </summary>
        private float currentZeroLineY;
        private bool drawZeroDataPoints;

        /// <summary>
        /// Coordinate calculators stored by OnDraw just before the native DrawColumns runs, which
        /// reads them instead of taking the render pass data.
        /// </summary>
        private ICoordinateCalculator<double> _xCalc;
        private ICoordinateCalculator<double> _yCalc;

        public ColumnSeriesDrawingProvider(IFastColumnRenderableSeries renderableSeries) : base(renderableSeries)
        {            
        }

        /// <summary>
        /// Called before all series of a chart have been drawn. Provides an opportunity to cache-off brushes, pens
        /// points for rendering
        /// </summary>
        /// <param name="renderContext"></param>
        public override void OnBeginRenderPass(IRenderContext2D renderContext)
        {
            // The base class prepares first; the pen and brush keys below then read the series
            // properties for this pass.
            base.OnBeginRenderPass(renderContext);

            var thickness = this.RenderableSeries.StrokeThickness;
            // Antialiasing depends on both the stroke thickness and the series AntiAliasing
            // setting, so it is part of the pen key.
            var antialias = StrokeHelper.IsAntiAliased(thickness, this.RenderableSeries.AntiAliasing);

            // Create pen after series has been prepared
            var penKey = new PenCacheKey(RenderableSeries.Stroke, antialias, thickness,
                RenderableSeries.Opacity, RenderableSeries.StrokeDashArray);

            // Check if the pen properties have changed and re-create if so
            if (!penKey.Equals(currentPenCacheKey) || !renderContext.IsCompatibleType<IPen2D>(stockPen))
            {
                // The key changed or the pen came from an incompatible render context, so it is
                // disposed and nulled; the next native draw builds a new one from the current
                // properties.
                currentPenCacheKey = penKey;
                stockPen.SafeDispose();
                stockPen = null;
            }

            // NOTE: Brushes are used unfrozen in this instance so re-create if nescessary
            var brushKey = new BrushKey(RenderableSeries.Fill, RenderableSeries.Opacity);
            // The brush follows the same rule as the pen: it is rebuilt when fill or opacity
            // changes, or when the context type no longer matches.
            if (!brushKey.Equals(currentBrushCacheKey) || !renderContext.IsCompatibleType<IBrush2D>(stockBrush))
            {
                currentBrushCacheKey = brushKey;
                stockBrush.SafeDispose();
                stockBrush = null;
            }

            // Clamp drawing of new values to prevent errors.
            currentZeroLineY = (float) this.RenderableSeries.ZeroLineY;
            // A null Y axis leaves the zero line unclamped.
            var yAxis = this.RenderableSeries.YAxis;
            if (yAxis?.IsLogarithmicAxis == true)
            {
                // A logarithmic axis cannot map zero or negatives, so the zero line is raised to
                // at least float.Epsilon; for example a ZeroLineY of 0 becomes float.Epsilon.
                currentZeroLineY = Math.Max(float.Epsilon, currentZeroLineY);
            }

            // Series that are not BaseColumnRenderableSeries never draw zero-height columns.
            drawZeroDataPoints = (this.RenderableSeries as BaseColumnRenderableSeries)?.DrawZeroDataPoints ?? false;
        }

        /// <summary>
        /// Called when a series needs to be drawn. At this point the parent RenderableSeries has called
        /// Prepare, so before drawing we are safe to assume that the parent <see cref="IPointSeries"/> has
        /// been correctly set
        /// </summary>
        /// <param name="renderContext">The <see cref="IRenderContext2D"/> against which to draw</param>
        /// <param name="renderPassData"></param>
        public override void OnDraw(IRenderContext2D renderContext, IRenderPassData renderPassData)
        {
            // A null renderPassData yields a null point series, which the guard rejects.
            IPointSeries pointSeries = renderPassData != null ? renderPassData.PointSeries : null;
            ArgumentGuard.NotNull(pointSeries, StringResources.GetString(8146));

            // canDrawNative is true when columns are narrower than 3 pixels or there is no fill
            // palette provider; only then may the native vertex path be taken, so
            // wide per-point-filled columns always use the managed path.
            bool canDrawNative = (this.RenderableSeries.GetColumnWidth(pointSeries, renderPassData.XCoordinateCalculator) < 3.0 || !(this.RenderableSeries.PaletteProvider is IFillPaletteProvider));
            // The native path needs three things: a vertex render context, render pass data that
            // supports native calculators, and the canDrawNative condition. If any is missing, the
            // managed overload below is used.
            var vertexContext = renderContext as IVxRenderContext;
            if (vertexContext != null && renderPassData.SupportsNativeCoordinateCalculators && canDrawNative)
            {
                // Cache the coordinate calculators for use in DrawColumns
                _xCalc = renderPassData.XCoordinateCalculator;
                _yCalc = renderPassData.YCoordinateCalculator;

                // Must run after the calculators are stored, because this overload reads _xCalc
                // and _yCalc.
                DrawColumns(vertexContext, pointSeries);              
            }
            else
            {
                // Managed fallback, taking calculators straight from the render pass data.
                DrawColumns(renderContext, renderPassData);
            }
        }

        /// <summary>
        /// Native path: converts the stored calculators to native ones, fills the shared column
        /// vertex buffer in batches, overwrites vertex colours when a palette provider is set, and
        /// submits each batch with the cached pen and brush.
        /// </summary>
        private void DrawColumns(IVxRenderContext renderContext, IPointSeries pointSeries)
        {
            var verticesBuffer = renderContext as IVerticesBuffer;
            if (verticesBuffer == null)
            {
                // A context that is not also a vertices buffer cannot be locked, so nothing is
                // drawn.
                return;
            }

            var thickness = this.RenderableSeries.StrokeThickness;
            var antialias = StrokeHelper.IsAntiAliased(thickness, this.RenderableSeries.AntiAliasing);

            // Created lazily because OnBeginRenderPass only nulls a stale pen and needs no context
            // that can create one.
            if (stockPen == null)
            {
                stockPen = renderContext.CreatePen(this.RenderableSeries.Stroke, antialias,
                    thickness, this.RenderableSeries.Opacity,
                    this.RenderableSeries.StrokeDashArray, PenLineCap.Round);
            }
            if (stockBrush == null)
                stockBrush = renderContext.CreateBrush(this.RenderableSeries.Fill, this.RenderableSeries.Opacity, TextureMappingMode.PerPrimitive);
            // Runs on every draw, for a newly created brush and a reused one alike, so the current
            // fill and opacity always apply.
            renderContext.UpdateBrush(this.stockBrush, this.RenderableSeries.Fill, this.RenderableSeries.Opacity);

            // Zero when there is no palette provider. With a provider, both become the neutral
            // colour that is written to a vertex whenever no override is returned.
            uint defaultStroke = 0;
            uint defaultFill = 0;
            var isPaletted = false;
            IList<IPointMetadata> fpoiMetaData = null;
            var paletteProvider = RenderableSeries.PaletteProvider as IStrokePaletteProvider;
            var fillPaletteProvider = RenderableSeries.PaletteProvider as IFillPaletteProvider;

            if (paletteProvider != null || fillPaletteProvider != null)
            {
                defaultStroke = BRATETORRenderContext.s_uiNeutralColor;
                defaultFill = BRATETORRenderContext.s_uiNeutralColor;
                // Metadata is looked up only when the data series has it; otherwise providers
                // receive null metadata.
                isPaletted = RenderableSeries.DataSeries.HasMetadata;
                fpoiMetaData = RenderableSeries.DataSeries.Metadata;
            }

            // iBatchTotal counts the points still to draw and iTotalDrawn is the offset of the
            // next batch into the point series.
            var iBatchTotal = pointSeries.Count;
            var iTotalDrawn = 0;
            var colProcParams = new BRATETORXyColumnVertexProcessorArgs();
            try
            {
                // Both native calculators are disposed when the batching loop finishes or throws.
                using (var xCalc = this._xCalc.ToNativeCalculator(eAxisType.X, pointSeries.OriginalXType))
                using (var yCalc = this._yCalc.ToNativeCalculator(eAxisType.Y, pointSeries.OriginalYType))
                {
                    ArgumentGuard.NotNull(xCalc, StringResources.GetString(7968));
                    colProcParams.m_pXCalc = xCalc;
                    // Column width is computed in pixels from the managed X calculator and handed
                    // to the native processor.
                    colProcParams.m_fColumnWidth = (float) RenderableSeries.GetColumnWidth(pointSeries, _xCalc);
                    // Uniform series pass Y values and indexes only, with no X array, to the
                    // uniform processor.
                    var isUniformSeries = pointSeries is IUniformXyPointSeries;
                    colProcParams.m_bForceShaderMethod = true;
                    colProcParams.m_fZeroLineY = currentZeroLineY;
                    colProcParams.m_bDrawZeroPoints = this.drawZeroDataPoints;
                    ArgumentGuard.NotNull(yCalc, StringResources.GetString(7304));
                    colProcParams.m_pYCalc = yCalc;                    
                    // A chart counts as vertical when the X calculator is not horizontal.
                    colProcParams.m_bIsVerticalChart = !this._xCalc.IsHorizontalAxisCalculator;

                    // The lock may grant fewer vertices than requested, so drawing loops in
                    // batches; if 4000 of 10000 are granted, batches start at offsets 0, 4000 and
                    // 8000, the last being 2000.
                    while (iBatchTotal > 0)
                    {
                        var lockedBuffer = verticesBuffer.LockColumnVertices((uint)iBatchTotal);
                        // The count the lock granted, not the count requested, decides how many
                        // points this batch processes.
                        var iDrawCount = (int)lockedBuffer.m_uiVertexCount;
                        colProcParams.m_iCount = iDrawCount; //  Valid vertices to draw
                        colProcParams.m_iStartOffset = iTotalDrawn;
                        var pMappedVertexData = lockedBuffer.GetPointer();

                        // The non-uniform processor takes the arguments one by one, and uses the
                        // neutral colour for both stroke and fill.
                        var pXyColumnBatch =
                            isUniformSeries
                                ? BRATETORColumnVertexProcessor.ProcessUniformColumnVertex(
                                    pointSeries.YValues.Items, pointSeries.Indexes.Items, pMappedVertexData,
                                    colProcParams)
                                : BRATETORColumnVertexProcessor.ProcessColumnVertex(
                                    pointSeries.XValues.Items, pointSeries.YValues.Items, colProcParams.m_fZeroLineY,
                                    colProcParams.m_fColumnWidth, colProcParams.m_bIsVerticalChart, BRATETORRenderContext.s_uiNeutralColor,
                                    BRATETORRenderContext.s_uiNeutralColor, pMappedVertexData, colProcParams.m_iCount, colProcParams.m_iStartOffset,
                                    colProcParams.m_pXCalc, colProcParams.m_pYCalc,
                                    colProcParams.m_bForceShaderMethod, colProcParams.m_bDrawZeroPoints);

                        // Handle any paletting (not performant)
                        if (paletteProvider != null || fillPaletteProvider != null)
                        {
                            unsafe
                            {
                                // The mapped memory is written as XyColumnVertex records. This has
                                // to happen before UnlockColumnVertices below.
                                var pXyColumnVertex = (XyColumnVertex*) pMappedVertexData;

                                // More efficient to use for loop, since its already a structure.
                                for (int iColumn = iTotalDrawn; iColumn < iTotalDrawn + iDrawCount; iColumn++)
                                {
                                    // iColumn is the position in the point series; Indexes maps it
                                    // to the data-series index used for metadata and palette
                                    // calls, and iColumn - iTotalDrawn is the vertex slot within
                                    // this batch.
                                    var index = pointSeries.Indexes[iColumn];
                                    var poiMetadata = isPaletted? fpoiMetaData[index] : null;

                                    if (paletteProvider != null)
                                    {
                                        var overrideStroke = paletteProvider.OverrideStrokeColor(this.RenderableSeries, index,
                                            poiMetadata);
                                        // A null override writes the neutral default stroke
                                        // colour.
                                        pXyColumnVertex[(iColumn - iTotalDrawn)].StrokeColorArgb = overrideStroke?.ToArgb() ?? defaultStroke;
                                    }

                                    if (fillPaletteProvider != null)
                                    {
                                        var overrideFill = fillPaletteProvider.OverrideFillBrush(this.RenderableSeries, index,
                                            poiMetadata);
                                        // A fill override brush is reduced to a single colour,
                                        // because each vertex carries only one fill ARGB value.
                                        pXyColumnVertex[(iColumn - iTotalDrawn)].FillColorArgb = overrideFill != null ? overrideFill.ExtractColor().ToArgb() : defaultFill;
                                    }
                                }
                            }
                        }

                        // Unlocks the shared vertex buffer
                        verticesBuffer.UnlockColumnVertices();

                        // Flipped axes give a direction of -1, which the context uses when
                        // building the columns.
                        float iXAxisDirection = this._xCalc.HasFlippedCoordinates ? -1f : 1f;
                        float iYAxisDirection = this._yCalc.HasFlippedCoordinates ? -1f : 1f;

                        renderContext.SetAxisDirections(iXAxisDirection, iYAxisDirection);
                        // With zero stroke thickness no pen is passed, so only fills are drawn.
                        renderContext.DrawColumnsBatch(null, iDrawCount, thickness > 0 ? stockPen : null, stockBrush,
                            pXyColumnBatch);

                        // Clear the batch count and start point for next batch
                        iBatchTotal -= iDrawCount;
                        // Advancing the offset by the drawn count keeps the next batch and its
                        // palette loop aligned with the point series.
                        iTotalDrawn += iDrawCount;
                        // Each processed batch is disposed after it has been submitted.
                        pXyColumnBatch.SafeDispose();
                    }
                }
            }
            finally
            {
                // The processor arguments hold the native calculator references and are disposed
                // even if drawing throws.
                colProcParams?.Dispose();
            }
        }

        /// <summary>
        /// Managed path: builds pens and brushes through a RenderObjectCache, then draws boxes or
        /// lines depending on the pixel column width.
        /// </summary>
        private void DrawColumns(IRenderContext2D renderContext, IRenderPassData renderPassData)
        {
            IPointSeries pointSeries = renderPassData.PointSeries;

            int dataCount = pointSeries.Count;
            var columnWidth = this.RenderableSeries.GetColumnWidth(pointSeries, renderPassData.XCoordinateCalculator);
            // Pixel coordinate of the zero line; each column spans from it to its value.
            var yCoord = this.RenderableSeries.GetYZeroCoord();

            // Pens and brushes created through the helper are disposed when drawing ends.
            using (var helper = new RenderObjectCache(renderContext, this.RenderableSeries.AntiAliasing, this.RenderableSeries.StrokeThickness, this.RenderableSeries.Opacity, null))
            {
                IBrush2D stockBrush = helper.CreateBrush(this.RenderableSeries.Fill);

                // Enable caching to improve performance
                renderContext.SetPrimitivesCachingEnabled(true);

                var paletteProvider = RenderableSeries.PaletteProvider as IStrokePaletteProvider;
                var fillPaletteProvider = RenderableSeries.PaletteProvider as IFillPaletteProvider;

                // Columns wider than one pixel are drawn as boxes. Narrower ones are drawn as
                // vertical lines, and only if the stroke has positive thickness and non-zero
                // alpha; a 0.6-pixel column with a transparent stroke draws nothing.
                if (columnWidth > 1.0)
                {
                    DrawColumns(renderContext, pointSeries, dataCount, yCoord, renderPassData, columnWidth, stockBrush, paletteProvider, fillPaletteProvider, helper);
                }
                else
                {
                    if (RenderableSeries.StrokeThickness > 0)
                    {
                        var strokeColor = RenderableSeries.Stroke;
                        if (strokeColor.A > 0)
                        {
                            DrawColumns(renderContext, pointSeries, dataCount, yCoord, renderPassData, paletteProvider, helper);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Draws each visible point as a filled box from the zero line to its value, applying
        /// per-point stroke and fill overrides.
        /// </summary>
        private void DrawColumns(IRenderContext2D renderContext, IPointSeries pointSeries, 
            int dataCount, double yCoord, IRenderPassData renderPassData, double columnWidth,
            IBrush2D commonBrush, IStrokePaletteProvider strokePaletteProvider, IFillPaletteProvider fillPaletteProvider,
            IBrushPenFactory brushPenHelper)
        {
            IPen2D stockPen = brushPenHelper.CreatePen(this.RenderableSeries.Stroke);
            ISeriesDrawingHelper drawingHelper = SeriesDrawingHelpersFactory.GetSeriesDrawingHelper(renderContext, renderPassData);
            double[] yValues = pointSeries.YValues.Items;
            Values<int> indexesValues = pointSeries.Indexes;
            ICoordinateCalculator<double> xCalc = renderPassData.XCoordinateCalculator;
            ICoordinateCalculator<double> yCalc = renderPassData.YCoordinateCalculator;

            // Rotation angle for the chart, passed to each DrawBox call.
            var angle = this.RenderableSeries.GetChartRotationAngle(renderPassData);

            var isVertical = renderPassData.IsVerticalChart;

            // Must set this otherwise when zero-line spacing is off-scale you get a stack overflow
            this.RenderableSeries.MinColumnWidth = columnWidth;
            // Boxes are centred on the X coordinate; a width of 10 spans x-5 to x+5.
            var halfColumnWidth = this.RenderableSeries.MinColumnWidth * 0.5;

            // Category calculators take the point's index as its X value rather than its data X.
            var hzDataCoords = new XValueProvider(pointSeries, xCalc is ICategoryCoordinateCalculator);
            var yDataValues = yValues;

            for (int i = 0; i < dataCount; i++)
            {
                double yTransformedCoord = yCalc.GetCoordinate(yDataValues[i]);

                // NaN values are skipped. Columns whose value maps onto the zero line are also
                // skipped, unless zero points are to be drawn.
                if (double.IsNaN(yTransformedCoord) || (!this.drawZeroDataPoints && Math.Abs(yCoord - yTransformedCoord) <= double.Epsilon))
                {
                    continue;
                }

                // After the swap, columnTop holds the smaller pixel Y. With the zero line at 200
                // and the value at 50, columnTop becomes 50 and yTransformedCoord becomes 200.
                double columnTop = yCoord;
                if (yTransformedCoord < columnTop)
                {
                    ValueSwapper.Swap(ref columnTop, ref yTransformedCoord);
                }
                double xCoord = xCalc.GetCoordinate(hzDataCoords[i]);
                double xCoord1 = xCoord - halfColumnWidth;
                double xCoord2 = xCoord + halfColumnWidth;

                // Columns whose top or right edge lies beyond int.MaxValue pixels are skipped.
                if (columnTop > int.MaxValue || xCoord2 > int.MaxValue)
                {
                    continue;
                }

                // On vertical charts X and Y are swapped, so the box runs horizontally from the
                // zero line.
                var point = PathGeometryHelper.SwapPointXY(new Point(xCoord1, columnTop), isVertical);
                var point2 = PathGeometryHelper.SwapPointXY(new Point(xCoord2, yTransformedCoord), isVertical);

                // Maps the point-series position to the data-series index that palette providers
                // and metadata use.
                int dataPointIdx = indexesValues[i];

                var poiMetaData = RenderableSeries.DataSeries.HasMetadata ?  RenderableSeries.DataSeries.Metadata[dataPointIdx] : null;

                var strokeColor = strokePaletteProvider?.OverrideStrokeColor(RenderableSeries, dataPointIdx, poiMetaData);
                // Override colours get a pen and brush from the helper; without an override the
                // shared stock pen and common brush are used.
                var pen = strokeColor != null ? brushPenHelper.CreatePen(strokeColor.Value) : stockPen;
                var fillBrush = fillPaletteProvider?.OverrideFillBrush(RenderableSeries, dataPointIdx, poiMetaData);
                var brush = fillBrush != null ? brushPenHelper.CreateBrush(fillBrush) : commonBrush;

                drawingHelper.DrawBox(point, point2, brush, pen, angle);
            }
        }

        /// <summary>
        /// Draws each visible point as a one-pen line from its value to the zero line, for columns
        /// one pixel wide or less.
        /// </summary>
        private void DrawColumns(IRenderContext2D renderContext, IPointSeries pointSeries, int dataCount, 
            double yCoord, IRenderPassData renderPassData, IStrokePaletteProvider strokePaletteProvider, 
            IBrushPenFactory brushPenHelper)
        {
            var defaultLineBrush = brushPenHelper.CreatePen(this.RenderableSeries.Stroke);

            ISeriesDrawingHelper drawingHelper = SeriesDrawingHelpersFactory.GetSeriesDrawingHelper(renderContext, renderPassData);
            Values<int> indexesValues = pointSeries.Indexes;
            ICoordinateCalculator<double> xCalc = renderPassData.XCoordinateCalculator;
            ICoordinateCalculator<double> yCalc = renderPassData.YCoordinateCalculator;

            var isVertical = renderPassData.IsVerticalChart;
            
            // Must set this otherwise when zero-line spacing is off-scale you get a stack overflow
            this.RenderableSeries.MinColumnWidth = defaultLineBrush.StrokeThickness;

            var hzDataCoords = new XValueProvider(pointSeries, xCalc is ICategoryCoordinateCalculator);
            var yDataValues = pointSeries.YValues.Items;

            for (int i = 0; i < dataCount; i++)
            {
                double yTransformedCoord = yCalc.GetCoordinate(yDataValues[i]);

                if (double.IsNaN(yTransformedCoord) || (!this.drawZeroDataPoints && Math.Abs(yCoord - yTransformedCoord) <= double.Epsilon))
                {
                    continue;
                }

                // Points whose X or value coordinate lies beyond int.MaxValue pixels are skipped.
                var xCoord = xCalc.GetCoordinate(hzDataCoords[i]);
                if (xCoord > int.MaxValue || yTransformedCoord > int.MaxValue)
                {
                    continue;
                }

                // Coordinates are truncated to whole pixels, so 12.7 becomes 12 and each line sits
                // on a pixel column.
                int tempXCoord = (int)xCoord, tempYCoord = (int)yCoord, tempYTransformedCoord = (int)yTransformedCoord;
                var startPoint = PathGeometryHelper.SwapPointXY(new Point(tempXCoord, tempYTransformedCoord), isVertical);
                var endPoint = PathGeometryHelper.SwapPointXY(new Point(tempXCoord, tempYCoord), isVertical);

                // Clip the lines to the viewport of the SciChartSurface (prevents perf degradation)
                RenderContextBase.ClipLineToViewport(ref startPoint, ref endPoint, renderContext.ViewportSize);

                // The default pen is replaced only when the stroke palette returns a colour for
                // this point.
                var linePen = defaultLineBrush;
                if (strokePaletteProvider != null)
                {
                    int dataPointIdx = indexesValues[i];
                    var poiMetaData = RenderableSeries.DataSeries.HasMetadata ? RenderableSeries.DataSeries.Metadata[dataPointIdx] : null;
                    var lineStrokeColor = strokePaletteProvider.OverrideStrokeColor(RenderableSeries, dataPointIdx, poiMetaData);
                    if (lineStrokeColor != null)
                        linePen = brushPenHelper.CreatePen(lineStrokeColor.Value);
                }

                drawingHelper.DrawLine(startPoint, endPoint, linePen);
            }
        }
    }
}
