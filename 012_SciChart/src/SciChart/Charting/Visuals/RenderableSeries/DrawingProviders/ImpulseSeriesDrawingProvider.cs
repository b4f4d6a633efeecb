/*
 * Draws an impulse series, where each non-NaN data point becomes one line segment from its Y value
 * to a zero line. OnBeginRenderPass runs first in each pass: it drops the cached pen when its
 * settings or render-context type change, and it reads the zero-line value. OnDraw then picks one
 * of two paths. When the context is an IVxRenderContext and the calculators support native use, it
 * fills locked colour-vertex buffers in chunks and draws them as line batches. Otherwise it falls
 * back to drawing each segment with the drawing helper. A stroke palette provider can recolour any
 * segment on either path.
 */
using System.Windows;
using System.Windows.Media;
using SciChart.Charting.Common.Helpers;
using SciChart.Charting.Model.DataSeries;
using SciChart.Charting.Numerics.CoordinateCalculators;
using SciChart.Charting.Visuals.PaletteProviders;
using SciChart.Charting2D.Interop;
using SciChart.Core.Extensions;
using SciChart.Data.Model;
using SciChart.Drawing.Common;
using System.Collections.Generic;
using SciChart.Charting2D;
using SciChart.Drawing.VisualXcceleratorRasterizer;

namespace SciChart.Charting.Visuals.RenderableSeries.DrawingProviders
{
    public class ImpulseSeriesDrawingProvider : BaseDrawingProvider<FastImpulseRenderableSeries>
    {
        /// <summary>
        /// Captured in OnBeginRenderPass and handed to the native vertex processor, so a ZeroLineY
        /// change takes effect only at the next pass.
        /// </summary>
        private double zeroLineY;
        /// <summary>
        /// Created lazily by the native OnDraw and reused across passes until OnBeginRenderPass
        /// clears it; the non-native path never uses it.
        /// </summary>
        private IPen2D callBackPen;
        /// <summary>
        /// Stores the settings the cached pen was built from, so the next pass can tell whether the
        /// pen is stale.
        /// </summary>
        private PenCacheKey callBackPenKey;

        public ImpulseSeriesDrawingProvider(FastImpulseRenderableSeries renderableSeries)
            : base(renderableSeries)
        {
        }

        public override void OnBeginRenderPass(IRenderContext2D renderContext)
        {
            base.OnBeginRenderPass(renderContext);

            int strokeThickness = this.RenderableSeries.StrokeThickness;
            bool antiAliasing = StrokeHelper.IsAntiAliased(strokeThickness, this.RenderableSeries.AntiAliasing);

            var penKey = new PenCacheKey(RenderableSeries.Stroke, antiAliasing, strokeThickness, RenderableSeries.Opacity, null);
            if (!penKey.Equals(this.callBackPenKey) || !renderContext.IsCompatibleType<IPen2D>(callBackPen))
            {
                this.callBackPenKey = penKey;
                callBackPen.SafeDispose();
                callBackPen = null;
            }

            zeroLineY = this.RenderableSeries.ZeroLineY;
        }

        public override void OnDraw(IRenderContext2D renderContext, IRenderPassData renderPassData)
        {
            IPointSeries renderPointSeries = renderPassData?.PointSeries;
            ArgumentGuard.NotNull(renderPointSeries, StringResources.GetString(58309));

            IVxRenderContext renderContext2 = renderContext as IVxRenderContext;

            // Takes the native path only when the context supports vertex processing and the pass
            // reports native-capable coordinate calculators; every other case draws segment by
            // segment.
            if (renderContext2 != null && renderPassData != null && renderPassData.SupportsNativeCoordinateCalculators)
            {
                OnDraw(renderContext2, renderPassData.XCoordinateCalculator, renderPassData.YCoordinateCalculator, renderPointSeries);
                return;
            }

            OnDrawNonNativeImpl(renderContext, renderPassData);
        }

        private unsafe void OnDraw(IVxRenderContext renderContext, ICoordinateCalculator<double> pXCalc,
            ICoordinateCalculator<double> pYCalc, IPointSeries renderPointSeries)
        {
            var verticesBuffer = renderContext as IVerticesBuffer;

            var colorVertexBuffer = verticesBuffer;

            // A vertex context that is not also a vertex buffer draws nothing.
            if (colorVertexBuffer == null)
                return;

            int thickness = this.RenderableSeries.StrokeThickness;
            bool antiAliasing = StrokeHelper.IsAntiAliased(thickness, this.RenderableSeries.AntiAliasing);

            this.callBackPen = this.callBackPen ?? renderContext.CreatePen(RenderableSeries.Stroke, antiAliasing, thickness,
                RenderableSeries.Opacity, null, PenLineCap.Round);

            {
                var nativeRenderContext = renderContext as NativeRenderContext;

                // A native context receives the series' current stroke and opacity as overrides
                // for the cached pen.
                if (nativeRenderContext != null)
                    nativeRenderContext.UpdatePenOverrides(this.callBackPen, RenderableSeries.Stroke, RenderableSeries.Opacity);
            }

            bool hasMetadata = false;
            IList<IPointMetadata> metadatas = null;

            // Metadata is fetched only when a stroke palette provider will need it for per-point
            // colours.
            IStrokePaletteProvider strokePaletteProvider = this.RenderableSeries.PaletteProvider as IStrokePaletteProvider;
            if (strokePaletteProvider != null)
            {
                hasMetadata = this.RenderableSeries.DataSeries.HasMetadata;
                metadatas = this.RenderableSeries.DataSeries.Metadata;
            }

            int iSize = renderPointSeries.Count;
            int xyOffset = 0;

            var pImpulseXyVertexProcessorArgs = new BRATETORXyImpulseVertexProcessorArgs();

            // The nested try/finally blocks dispose the Y calculator, then the X calculator, then
            // the processor args, which is the reverse of their creation order, even if processing
            // throws.
            try
            {
                var pXCalcNative = pXCalc.ToNativeCalculator(eAxisType.X, renderPointSeries.OriginalXType);
                try
                {
                    var pYCalcNative = pYCalc.ToNativeCalculator(eAxisType.Y, renderPointSeries.OriginalYType);
                    try
                    {
                        ArgumentGuard.NotNull(pXCalcNative, StringResources.GetString(58123));
                        ArgumentGuard.NotNull(pYCalcNative, StringResources.GetString(58227));

                        // This colour is used for points whose palette provider returns no
                        // override.
                        uint defaultARGB = this.callBackPen.Color.ToArgb();

                        // Each impulse needs two vertices, so the buffer is asked for twice the
                        // remaining point count. It may grant fewer. For example, with 1000
                        // points, 2000 vertices are requested; if 800 are granted, 400 points are
                        // drawn, the offset becomes 400, and the next iteration requests 1200.
                        while (iSize > 0)
                        {
                            uint maxVertices = (uint) (iSize*2);
                            BRATETORMappedVertexData vertexData = colorVertexBuffer.LockColorVertices(BRATETORLineType.List, maxVertices);

                            int iVertexCount = (int) vertexData.m_uiVertexCount;

                            int iChunkSize = iVertexCount/2;

                            pImpulseXyVertexProcessorArgs.m_iStartOffset = xyOffset;
                            pImpulseXyVertexProcessorArgs.m_iNum = iChunkSize;
                            pImpulseXyVertexProcessorArgs.m_bVerticalChart = !pXCalc.IsHorizontalAxisCalculator;
                            pImpulseXyVertexProcessorArgs.m_dZeroLineY = zeroLineY;
                            pImpulseXyVertexProcessorArgs.m_pXCalc = pXCalcNative;
                            pImpulseXyVertexProcessorArgs.m_pYCalc = pYCalcNative;

                            nint pInColorPointsXY = vertexData.GetPointer();

                            // Uniform series hand the processor their index array in place of X
                            // values.
                            BRATETORVertexTransform pDataPoints = renderPointSeries is IUniformXyPointSeries ?
                                BRATETORXyColorVertexProcessor.ProcessImpulseUniformXyColorVertex(renderPointSeries.YValues.Items,
                                    renderPointSeries.Indexes.Items, pInColorPointsXY, pImpulseXyVertexProcessorArgs) :
                                BRATETORXyColorVertexProcessor.ProcessImpulseXyColorVertex(renderPointSeries.XValues.Items,
                                    renderPointSeries.YValues.Items, pInColorPointsXY, pImpulseXyVertexProcessorArgs);

                            // Colours are written straight into the locked buffer before it is
                            // unlocked, because the pointer is only obtained from the lock.
                            if (this.RenderableSeries.PaletteProvider is IStrokePaletteProvider)
                            {
                                int vertexIdx = 0;
                                unsafe
                                {
                                    var vertexColorArray = (XyColorVertex*)(void*)pInColorPointsXY;

                                    for (int iPoint = xyOffset; iPoint < xyOffset + iChunkSize; iPoint++)
                                    {
                                        // The rendered point is mapped back to its original data
                                        // index, which the palette provider and the metadata
                                        // lookup both expect.
                                        int pointIndex = renderPointSeries.Indexes[iPoint];
                                        IPointMetadata metadata = hasMetadata ? metadatas[pointIndex] : null;
                                        var pointColor = strokePaletteProvider.OverrideStrokeColor(this.RenderableSeries, pointIndex, metadata);

                                        uint argbColor = pointColor.HasValue ? pointColor.Value.ToArgb() : defaultARGB;

                                        // Both vertices of a segment get the same colour, so each
                                        // stem is drawn in one solid colour.
                                        vertexColorArray[vertexIdx++].ColorArgb = argbColor;
                                        vertexColorArray[vertexIdx++].ColorArgb = argbColor;
                                    }
                                }
                            }

                            colorVertexBuffer.UnlockColorVertices(BRATETORLineType.List);

                            xyOffset += iChunkSize;

                            iSize -= iChunkSize;

                            // Each chunk is drawn with the vertex count the buffer actually
                            // granted, and its transform is disposed right after drawing.
                            renderContext.DrawLinesBatch(null, iVertexCount, this.callBackPen, false, false, null,
                                pDataPoints);

                            pDataPoints.SafeDispose();
                        }
                    }
                    finally
                    {
                        pYCalcNative?.Dispose();
                    }
                }
                finally
                {
                    pXCalcNative?.Dispose();
                }
            }
            finally
            {
                pImpulseXyVertexProcessorArgs?.Dispose();
            }
        }

        private void OnDrawNonNativeImpl(IRenderContext2D renderContext, IRenderPassData renderPassData)
        {
            IPointSeries renderPointSeries = renderPassData.PointSeries;

            var indexes = renderPointSeries.Indexes;
            bool isCategoryAxis = renderPassData.XCoordinateCalculator is ICategoryCoordinateCalculator;
            // On a category axis, this provider supplies index-based X values instead of the raw X
            // data.
            var xValueProvider = new XValueProvider(renderPointSeries, isCategoryAxis);

            bool isVerticalChart = renderPassData.IsVerticalChart;
            int count = renderPointSeries.Count;

            var yValues = renderPointSeries.YValues;
            // Pens created through this cache, including per-point palette pens, are disposed when
            // the using block ends.
            using (var helper = new RenderObjectCache(renderContext, RenderableSeries.AntiAliasing, RenderableSeries.StrokeThickness, RenderableSeries.Opacity, null))
            {
                var strokePen = helper.GetPen(RenderableSeries.Stroke);
                var lineDrawingPen = strokePen;

                // The zero line here is already a pixel coordinate, so every segment's second end
                // shares it.
                float zero = (float) this.RenderableSeries.GetYZeroCoord();
                var drawingHelper = SeriesDrawingHelpersFactory.GetSeriesDrawingHelper(renderContext, renderPassData);

                // A count of zero skips drawing entirely. Points whose Y is NaN are skipped but
                // still advance i.
                int i = 0;
                if (i < count)
                {
                    while (true)
                    {
                        double valY = yValues[i];
                        if (!valY.IsNaN())
                        {
                            float metricX = (float) renderPassData.XCoordinateCalculator.GetCoordinate(xValueProvider[i]);
                            float metricY = (float) renderPassData.YCoordinateCalculator.GetCoordinate(valY);
                            // On a vertical chart, X and Y are swapped so that the stem runs
                            // horizontally.
                            Point p0 = PathGeometryHelper.SwapPointXY(new Point(metricX, metricY), isVerticalChart);
                            Point p1 = PathGeometryHelper.SwapPointXY(new Point(metricX, zero), isVerticalChart);

                            if (RenderableSeries.PaletteProvider is IStrokePaletteProvider strokePaletteProvider)
                            {
                                var pointIndex = indexes[i];
                                IPointMetadata metadata = this.RenderableSeries.DataSeries.HasMetadata
                                    ? this.RenderableSeries.DataSeries.Metadata[pointIndex]
                                    : null;
                                var pointColor =
                                    strokePaletteProvider.OverrideStrokeColor(this.RenderableSeries, pointIndex, metadata);
                                // The pen falls back to the series stroke pen when the palette
                                // provider returns no colour for this point.
                                lineDrawingPen = pointColor.HasValue ? helper.GetPen(pointColor.Value) : strokePen;
                            }

                            drawingHelper.DrawLine(p0, p1, lineDrawingPen);
                        }

                        if (++i >= count)
                            break;
                    }
                }
            }
        }
    }
}
