/*
 * Draws a mountain series, a filled area between the data line and a zero line, with its outline
 * for one renderable series. OnBeginRenderPass compares the series' current stroke, fill, palette,
 * zero line and NaN settings with cached values. It drops any pen, brush or palette builder that
 * no longer matches, and records the zero line and NaN mode. OnDraw then takes the native path,
 * DrawMountains, when the context is a NativeRenderContext and the pass supports native coordinate
 * calculators, and otherwise falls back to DrawMountainsHighSpeed. The fields carry state from
 * OnBeginRenderPass into OnDraw, so OnBeginRenderPass has to run first on each pass.
 */
using System;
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
using SciChart.Drawing.Extensions;
using SciChart.Drawing.VisualXcceleratorRasterizer;
using SciChart.Drawing.HighSpeedRasterizer;

namespace SciChart.Charting.Visuals.RenderableSeries.DrawingProviders
{
    /// <summary>
    /// Implements mountain series drawing for the <see cref="FastMountainRenderableSeries"/> inheriting 
    /// from <see cref="BaseDrawingProvider{TRenderableSeries}"/>
    /// </summary>
    public class MountainSeriesDrawingProvider : BaseDrawingProvider<FastMountainRenderableSeries>
    {
        /// <summary>
        /// Pen settings that the cached _pen was built from; a different key on a later pass
        /// discards the pen.
        /// </summary>
        private PenCacheKey _penKey;
        private IPen2D _pen;
        private BrushKey _brushKey;
        private IBrush2D _brush;
        /// <summary>
        /// Palette provider seen on the previous pass; when the series' provider differs, the
        /// palette builder is dropped so colours from the old provider are not reused.
        /// </summary>
        private IPaletteProvider _palette;
        /// <summary>
        /// Maps ARGB colours to palette indices for the native path; it is created lazily in
        /// DrawMountains and cleared on each draw.
        /// </summary>
        private NativePaletteBuilder _brushCache;
        /// <summary>
        /// Coordinate calculators captured in OnDraw so that DrawMountains can build native
        /// calculators from them.
        /// </summary>
        private ICoordinateCalculator<double> _xCalc;
        private ICoordinateCalculator<double> _yCalc;
        /// <summary>
        /// Baseline of the mountain fill in data units, passed to the vertex processor.
        /// </summary>
        private double _zeroLineY;
        private bool _isDigitalLine;
        /// <summary>
        /// Null when the data holds no NaN, true when NaN is drawn as gaps, and false for any other
        /// NaN mode.
        /// </summary>
        private bool? _drawNaNAsGaps;

        public MountainSeriesDrawingProvider(FastMountainRenderableSeries renderableSeries)
            : base(renderableSeries)
        {
        }

        public override void OnBeginRenderPass(IRenderContext2D renderContext)
        {
            base.OnBeginRenderPass(renderContext);

            // Create new pen if necessary
            var newPenKey = new PenCacheKey(RenderableSeries.Stroke, RenderableSeries.AntiAliasing, RenderableSeries.StrokeThickness, RenderableSeries.Opacity, RenderableSeries.StrokeDashArray);
            // The pen is only released here; DrawMountains recreates it on demand because it needs
            // the native context and the resolved line thickness.
            if (!newPenKey.Equals(_penKey) || !renderContext.IsCompatibleType(_pen))
            {
                _penKey = newPenKey;
                _pen.SafeDispose();
                _pen = null;
            }
            _isDigitalLine = RenderableSeries.IsDigitalLine;

            // Create new brush if necessary
            var newBrushKey = new BrushKey(RenderableSeries.Fill, RenderableSeries.Opacity);
            // The brush follows the same rule as the pen: it is discarded when the fill or opacity
            // changes or it no longer suits the context, and it is rebuilt lazily.
            if (!newBrushKey.Equals(_brushKey) || !renderContext.IsCompatibleType(_brush))
            {
                _brushKey = newBrushKey;
                _brush.SafeDispose();
                _brush = null;
            }

            // Create a brush cache for caching color->brush maps
            if (!(renderContext is IVxRenderContext) || !renderContext.IsCompatibleType(_brushCache) || _palette != RenderableSeries.PaletteProvider)
            {
                // The palette builder is dropped when the context is not a VX context, when the
                // builder is incompatible with it, or when the palette provider has changed.
                _brushCache.SafeDispose();
                _brushCache = null;
            }
            // The provider is stored after the comparison above, so the next pass compares against
            // this one.
            _palette = RenderableSeries.PaletteProvider;

            _zeroLineY = RenderableSeries.ZeroLineY;
            var axis = RenderableSeries.YAxis as IAxisCore;
            if (axis != null && axis.IsLogarithmicAxis)
            {
                // A logarithmic axis cannot map zero or negative values, so the baseline is raised
                // to the smallest positive double; for example, a ZeroLineY of 0 or -5 becomes
                // double.Epsilon.
                _zeroLineY = Math.Max(double.Epsilon, _zeroLineY);
            }

            var distributionProvider = RenderableSeries.DataSeries as IDataDistributionProvider;
            bool containsNaN = distributionProvider != null && distributionProvider.DataContainsNaN;
            // Example: with data holding NaN and DrawNaNAs set to Gaps this is true; with NaN and
            // another mode it is false; without NaN it is null. Only the false case makes
            // DrawMountains pass true to the vertex processor.
            _drawNaNAsGaps = containsNaN ? RenderableSeries.DrawNaNAs == LineDrawMode.Gaps : (bool?)null;
        }

        public override void OnDraw(IRenderContext2D renderContext, IRenderPassData renderPassData)
        {
            var pointSeries = renderPassData?.PointSeries;
            // The guard also catches a null renderPassData, because the null-conditional access
            // above yields a null point series in that case.
            ArgumentGuard.NotNull(pointSeries, StringResources.GetString(57631));

            // New rendering path for XCcelerator
            var context = renderContext as NativeRenderContext;
            if (context != null && renderPassData != null && renderPassData.SupportsNativeCoordinateCalculators)
            {
                // Render using native XCO
                var nativePointLineSeries = pointSeries;

                var xCalculator = renderPassData.XCoordinateCalculator;
                var yCalculator = renderPassData.YCoordinateCalculator;
                // The calculators are kept in fields because DrawMountains reads them instead of
                // taking them as parameters.
                _xCalc = xCalculator;
                _yCalc = yCalculator;

                // Flip X or Y axis directions. Can't be done in UpdateData as renderpass can contain multiple series and multiple zoom states
                var xDirection = xCalculator.HasFlippedCoordinates ? -1.0f : 1.0f;
                var yDirection = yCalculator.HasFlippedCoordinates ? -1.0f : 1.0f;
                // A flipped calculator sends -1 for its axis, so the native renderer mirrors that
                // axis for this series' draw.
                context.SetAxisDirections(xDirection, yDirection);

                DrawMountains(context, nativePointLineSeries);
            }
            else
            {
                // Managed rasterizer path, used for non-native contexts or pass data without
                // native calculator support.
                DrawMountainsHighSpeed(renderContext, pointSeries, renderPassData);
            }
        }

        private unsafe void DrawMountains(NativeRenderContext dc, IPointSeries series)
        {
            // An empty series draws nothing and creates no pen or brush.
            if (series.XValues.Count <= 0)
                return;

            // The thickness is resolved from anti-aliasing, the digital-line flag and
            // StrokeThickness rather than taken directly from the pen key.
            var lineThickness = StrokeHelper.GetStrokeThickness(RenderableSeries.AntiAliasing, _isDigitalLine, RenderableSeries.StrokeThickness);

            if (_pen == null)
            {
                // Round caps are requested for the native pen; the colour, opacity and dashes come
                // from the key captured in OnBeginRenderPass.
                _pen = dc.CreatePen(_penKey.Stroke, _penKey.AntiAliasing, lineThickness, _penKey.Opacity, _penKey.StrokeDashArray, PenLineCap.Round);
            }
            if (_brush == null)
                _brush = dc.CreateBrush(RenderableSeries.Fill, RenderableSeries.Opacity);
            // The brush is updated on every draw, even when it is reused, so the current Fill and
            // Opacity reach the native brush.
            dc.UpdateBrush(_brush, RenderableSeries.Fill, RenderableSeries.Opacity);

            int dataSeriesCount = series.Count;
            int drawingSegments = 0;
            using (var processorArgs = new BRATETORBandVertexProcessorArgs())
            using (var nativePointLineSeriesX = _xCalc.ToNativeCalculator(eAxisType.X, series.OriginalXType))
            using (var nativePointLineSeriesY = _yCalc.ToNativeCalculator(eAxisType.Y, series.OriginalYType))
            {
                // Extract palette provider
                var strokePaletteProvider = RenderableSeries.PaletteProvider as IStrokePaletteProvider;
                var fillPaletteProvider = RenderableSeries.PaletteProvider as IFillPaletteProvider;

                bool hasStrokePalette = strokePaletteProvider != null, hasFillPalette = fillPaletteProvider != null;
                bool hasMetaData = RenderableSeries.DataSeries.HasMetadata;
                var metadata = RenderableSeries.DataSeries.Metadata;

                // The palette builder is needed only when a stroke or fill palette provider is
                // present, and it is cleared so that indices are rebuilt from this draw's colours.
                if (hasFillPalette || hasStrokePalette)
                {
                    if (_brushCache == null)
                        _brushCache = new NativePaletteBuilder(NativeRenderContext.CreateBRATETORPalette());
                    _brushCache.Clear();
                }

                var doDashes = false;
                // A dashed pen makes the processor calculate XY offsets through
                // m_bCalculateOffsetsXY below.
                if (_pen != null && _pen.HasDashes)
                    doDashes = true;

                // RegisterBandVertices may return fewer vertices than requested, so points are
                // drawn in batches until all are used. For example, 10000 points with a first
                // batch of 4096 leave 5904 points, and the next batch starts at segment 4096.
                while (dataSeriesCount > 0)
                {
                    // Create an array of XyyBand structs with length of segmentCount
                    var bandStructs = dc.RegisterBandVertices((uint)dataSeriesCount);

                    int pointDrawingSegments = (int)bandStructs.m_uiVertexCount;
                    float xStart = (float)series.XValues.Items[0];
                    float yStart = (float)series.YValues.Items[0];

                    processorArgs.m_iNum = pointDrawingSegments;
                    processorArgs.m_bVerticalChart = !_xCalc.IsHorizontalAxisCalculator;
                    processorArgs.m_bIsDigital = RenderableSeries.IsDigitalLine;
                    processorArgs.m_pXCalc = nativePointLineSeriesX;
                    processorArgs.m_pYCalc = nativePointLineSeriesY;
                    processorArgs.m_bForceBoundaryValuesClamp = RenderableSeries.DataSeries.DataContainsBoundaryValues;
                    processorArgs.m_bCalculateOffsetsXY = doDashes;
                    processorArgs.m_bCalculateOffsetsXY1 = false;
                    processorArgs.m_bForceShaderMethod = true;

                    // Leading repeat vertices come before the real ones in the buffer; the pointer
                    // is moved past them before palette indices are written.
                    int beginRepeats = (int)bandStructs.m_uiBeginRepeats;
                    IntPtr ptr = bandStructs.GetPointer();

                    // The processor writes band vertices for the segments starting at
                    // drawingSegments into the native buffer. It returns a transform that is used
                    // by the draw call and disposed at the end of the batch.
                    var transform = BRATETORBandVertexProcessor.ProcessAreaVertex(
                        series.XValues.Items,
                        series.YValues.Items,
                        _zeroLineY,
                        ptr,
                        drawingSegments,
                        beginRepeats,
                        _drawNaNAsGaps == false,
                        ref xStart,
                        ref yStart,
                        processorArgs);

                    unsafe
                    {
                        var vertex = (XyyBandVertex*)ptr.ToPointer();
                        vertex += beginRepeats;

                        if (hasFillPalette || hasStrokePalette)
                        {
                            using (var fillHelper = new RenderObjectCache(dc, true, 1f, 1d, null))
                            {
                                // The loop walks the global segment range of this batch, from
                                // drawingSegments up to the batch size beyond it.
                                for (int xyyIndex = drawingSegments; xyyIndex < drawingSegments + pointDrawingSegments; xyyIndex++)
                                {
                                    // Indexes maps a point-series position back to its data-series
                                    // index, which palette providers and metadata are keyed by.
                                    int dataSeriesIndex = series.Indexes[xyyIndex];
                                    var metadataEntry = hasMetaData ? metadata[dataSeriesIndex] : null;
                                    bool doRepeatPointStroke = xyyIndex > drawingSegments;
                                    int localIndex = doRepeatPointStroke ? xyyIndex - drawingSegments - 1 : 0;
                                    if (hasStrokePalette)
                                    {
                                        var strokeColor = strokePaletteProvider.OverrideStrokeColor(RenderableSeries, dataSeriesIndex, metadataEntry);
                                        if (strokeColor != null)
                                        {
                                            var argb = strokeColor.Value.ToArgb();
                                            // AddColor returns the palette index stored on the
                                            // vertex; when the provider returns no colour, 0 is
                                            // written.
                                            vertex[localIndex].StrokeColorPaletteIndex = _brushCache.AddColor(argb);
                                        }
                                        else
                                            vertex[localIndex].StrokeColorPaletteIndex = 0;
                                    }
                                    else
                                        vertex[localIndex].StrokeColorPaletteIndex = 0;

                                    if (hasFillPalette)
                                    {
                                        var fillBrush = fillPaletteProvider.OverrideFillBrush(RenderableSeries, dataSeriesIndex, metadataEntry);
                                        // The override brush is reduced to a single ARGB value; a
                                        // null result writes fill index 0.
                                        var colorResult = fillHelper.GetArgb(fillBrush);
                                        if (colorResult != null)
                                            vertex[localIndex].FillColorPaletteIndex = _brushCache.AddColor(colorResult.Value);
                                        else
                                            vertex[localIndex].FillColorPaletteIndex = 0;
                                    }
                                    else
                                        vertex[localIndex].FillColorPaletteIndex = 0;
                                }
                            }
                        }
                    }

                    // The vertices are committed before DrawMountainBatch so that the batch sees
                    // the palette indices written above.
                    dc.CommitBandVertices();

                    /* draw them */
                    dc.DrawMountainBatch(
                        null,
                        (int)bandStructs.m_uiVertexCount,
                        _pen,
                        _brush,
                        _isDigitalLine,
                        transform,
                        _brushCache?.GetPalette()
                        );

                    // Advances to the remaining points, so the loop ends once every point has been
                    // consumed.
                    dataSeriesCount -= pointDrawingSegments;
                    drawingSegments += pointDrawingSegments;
                    transform.SafeDispose();
                }
            }
        }

        private void DrawMountainsHighSpeed(IRenderContext2D renderContext, IPointSeries pointSeries, IRenderPassData renderPassData)
        {
            // The rotation angle and the pixel zero coordinate let the area factory close each
            // fill against the baseline, including on rotated charts.
            var angle = RenderableSeries.GetChartRotationAngle(renderPassData);
            float zeroCoord = (float)RenderableSeries.GetYZeroCoord();
            using (var lineRasterizer = new RenderObjectCache(renderContext, RenderableSeries.AntiAliasing, RenderableSeries.StrokeThickness, RenderableSeries.Opacity, null))
            using (var fillBrush = lineRasterizer.CreateBrush(RenderableSeries.Fill))
            {
                var areaFactory = SeriesDrawingHelpersFactory.GetMountainAreaPathFactory(renderContext, renderPassData, zeroCoord, angle);

                var paletteProvider = RenderableSeries.PaletteProvider as IFillPaletteProvider;

                // With a fill palette provider, each point asks for its brush by data index, and a
                // null override falls back to the series fill brush.
                if (paletteProvider != null)
                    // If fill palette, painfully iterate each point
                    SeriesRenderer.RenderColorFunction(areaFactory, (x, y, yZero) =>
                        {
                            IPointMetadata metadata = RenderableSeries.DataSeries.HasMetadata ? RenderableSeries.DataSeries.Metadata[x] : null;
                            var brush = paletteProvider.OverrideFillBrush(RenderableSeries, x, metadata);
                            if (brush == null)
                                return fillBrush;
                            return lineRasterizer.CreateBrush(brush);
                        }, pointSeries, renderPassData.XCoordinateCalculator, renderPassData.YCoordinateCalculator, RenderableSeries.IsDigitalLine, false);
                else
                    SeriesRenderer.RenderFill(areaFactory, fillBrush, pointSeries, renderPassData.XCoordinateCalculator, renderPassData.YCoordinateCalculator, RenderableSeries.IsDigitalLine, false);
            }

            // The stroke is drawn after the fill, so the line lies on top of the area; a new
            // renderer is created on each draw.
            new LegacyLineRenderer(RenderableSeries, RenderableSeries.IsDigitalLine, RenderableSeries.StrokeDashArray).Draw(
                renderContext, pointSeries, renderPassData);
        }
    }
}
