/*
 * Draws one series of a stacked mountain chart, either through the native render context in
 * batches of band vertices or through managed path rendering. OnBeginRenderPass runs at the start
 * of each pass and decides whether the cached pen, brush and native palette builder can be reused.
 * When the series style, the context type or the palette provider has changed, it disposes them
 * and sets them to null, and the native draw path recreates whatever is null. OnDraw takes the
 * native path only for a NativeRenderContext whose pass data supports native coordinate
 * calculators, and the managed path otherwise. Both paths ask the StackedMountainsWrapper for this
 * series' stacked point series.
 */
namespace SciChart.Charting.Visuals.RenderableSeries.DrawingProviders
{
    using SciChart.Charting;
    using SciChart.Charting.Model.ChartData;
    using SciChart.Charting.Model.DataSeries;
    using SciChart.Charting.Numerics.CoordinateCalculators;
    using SciChart.Charting.Visuals.Axes;
    using SciChart.Charting.Visuals.PaletteProviders;
    using SciChart.Charting2D.Interop;
    using SciChart.Core.Extensions;
    using SciChart.Core.Utility;
    using SciChart.Data.Model;
    using SciChart.Drawing.Common;
    using System;
    using System.Windows.Media;

    public class StackedMountainSeriesDrawingProvider : BaseDrawingProvider<StackedMountainRenderableSeries>
    {
        /// <summary>
        /// Native pen reused across passes while _penCacheKey matches the series stroke settings;
        /// null means it is created on the next native draw.
        /// </summary>
        private IPen2D _pen2d;
        private PenCacheKey _penCacheKey;

        /// <summary>
        /// Native fill brush reused while _brushCacheKey matches Fill and Opacity; null means it is
        /// created on the next native draw.
        /// </summary>
        private IBrush2D _brush2d;
        private BrushKey _brushCacheKey;
        /// <summary>
        /// Palette provider seen in the previous pass, compared by reference to decide whether
        /// _paletteBuilder can be kept.
        /// </summary>
        private IPaletteProvider _paletteProvider;
        /// <summary>
        /// Holds per-point fill colours for the native draw; it is kept between passes only on an
        /// IVxRenderContext.
        /// </summary>
        private NativePaletteBuilder _paletteBuilder;

        public StackedMountainSeriesDrawingProvider(StackedMountainRenderableSeries renderableSeries)
            : base(renderableSeries)
        {
        }

        public override void OnBeginRenderPass(IRenderContext2D renderContext)
        {
            base.OnBeginRenderPass(renderContext);

            // Pen
            var penKey = new PenCacheKey(this.RenderableSeries.Stroke, this.RenderableSeries.AntiAliasing, this.RenderableSeries.StrokeThickness, this.RenderableSeries.Opacity, this.RenderableSeries.StrokeDashArray);
            // The pen is dropped when any stroke property changed or when the context reports it
            // as an incompatible type; DrawWithNativeCalculators rebuilds it lazily.
            if (!penKey.Equals(_penCacheKey) || !renderContext.IsCompatibleType<IPen2D>(_pen2d))
            {
                _penCacheKey = penKey;
                _pen2d?.SafeDispose();
                _pen2d = null;
            }

            // If we have a brush which equals the brushKey and is
            // is of the correct type, keep it
            var brushKey = new BrushKey(this.RenderableSeries.Fill, this.RenderableSeries.Opacity);
            // Opacity is part of both keys, so an opacity change resets the pen and the brush
            // together.
            if (!brushKey.Equals(_brushCacheKey) || !renderContext.IsCompatibleType<IBrush2D>(_brush2d))
            {
                _brushCacheKey = brushKey;
                _brush2d?.SafeDispose();
                _brush2d = null;
            }

            // Non-Vx contexts never keep a palette builder. On a Vx context it survives only if it
            // is compatible and the provider is the same instance as last pass, so assigning a new
            // provider object forces a fresh palette.
            if (!(renderContext is IVxRenderContext))
            {
                _paletteBuilder?.SafeDispose();
                _paletteBuilder = null;
            }
            else if (renderContext.IsCompatibleType<NativePaletteBuilder>(_paletteBuilder) &&
                     ReferenceEquals(_paletteProvider, this.RenderableSeries.PaletteProvider))
            {
                // keep native palette
            }
            else
            {
                _paletteBuilder?.SafeDispose();
                _paletteBuilder = null;
            }
            // Recorded after the comparison above so the next pass compares against this pass's
            // provider.
            _paletteProvider = this.RenderableSeries.PaletteProvider;
        }

        public override void OnDraw(IRenderContext2D renderContext, IRenderPassData renderPassData)
        {
            var pointSeries = renderPassData?.PointSeries;
            // Throws when the pass data or its point series is null.
            ArgumentGuard.NotNull(pointSeries, StringResources.GetString(60062));

            var nativeContext = renderContext as NativeRenderContext;

            if (nativeContext != null && renderPassData != null && renderPassData.SupportsNativeCoordinateCalculators)
            {
                // The native path requires the wrapper to be a StackedMountainsWrapper and throws
                // otherwise, rather than drawing nothing.
                ArgumentGuard.NotNull(this.RenderableSeries.Wrapper as StackedMountainsWrapper, StringResources.GetString(60140));

                DrawWithNativeCalculators(nativeContext, renderPassData.XCoordinateCalculator, renderPassData.YCoordinateCalculator, pointSeries);
                return;
            }

            // If we can't draw natively, or if our pass data doesn't support native calculators, then default to CPU rendering
            DrawWithManagedCalculators(renderContext);
        }

        private unsafe void DrawWithNativeCalculators(NativeRenderContext nativeContext, ICoordinateCalculator<double> xCalc, ICoordinateCalculator<double> yCalc, IPointSeries pointSeries)
        {
            var wrapper = this.RenderableSeries.Wrapper as StackedMountainsWrapper;
            if (wrapper == null) return;

            var stackedId = this.RenderableSeries.StackedSeriesId;

            if (_pen2d == null)
            {
                _pen2d = nativeContext.CreatePen(this.RenderableSeries.Stroke, this.RenderableSeries.AntiAliasing, (float)this.RenderableSeries.StrokeThickness, this.RenderableSeries.Opacity, this.RenderableSeries.StrokeDashArray, PenLineCap.Round);
            }

            if (_brush2d == null)
            {
                _brush2d = nativeContext.CreateBrush(this.RenderableSeries.Fill, this.RenderableSeries.Opacity, default(TextureMappingMode));
            }

            // Fill and opacity are pushed on every call, including to a cached brush.
            nativeContext.UpdateBrush(_brush2d, this.RenderableSeries.Fill, this.RenderableSeries.Opacity);

            int remainingPoints = pointSeries.Count;
            int index = 0;

            // Computed once for this series id and passed to every DrawMountainBatch call below.
            bool stackedAlsoY0 = wrapper.StackedAlsoY0(stackedId);

            // The args object and native calculators are disposed once after all batches; args is
            // refilled on each batch.
            using (var args = new BRATETORBandVertexProcessorArgs())
            using (var nativeXCalc = xCalc.ToNativeCalculator(eAxisType.X, pointSeries.OriginalXType))
            using (var nativeYCalc = yCalc.ToNativeCalculator(eAxisType.Y, pointSeries.OriginalYType))
            {
                ArgumentGuard.NotNull(nativeXCalc, StringResources.GetString(59939));
                ArgumentGuard.NotNull(nativeYCalc, StringResources.GetString(60299));

                // Get the line and area point-series of this stacked series
                var stackedArea = wrapper.GetTopAndBottomPointSeries(this.RenderableSeries);
                // Item1 supplies the X values and first-edge Y values, Item2 only the second-edge
                // Y values; all three arrays are read from the same index.
                var stackedY = stackedArea.Item1;
                var stackedY1 = stackedArea.Item2;

                // The native context may map fewer vertices than requested, so points are
                // processed in batches: each pass draws metadataPointCount points and advances
                // index, until remainingPoints reaches zero. For example, 10,000 points mapped 4,096 at a time
                // take three passes of 4,096, 4,096 and 1,808.
                while (remainingPoints > 0)
                {
                    // Asks for room for every remaining point; the map reports how many vertices
                    // were actually mapped and how many repeat vertices precede them in the
                    // buffer.
                    var vertexMap = nativeContext.RegisterBandVertices((uint)remainingPoints);
                    int metadataPointCount = (int)vertexMap.m_uiVertexCount;
                    int beginRepeats = (int)vertexMap.m_uiBeginRepeats;
                    var pXyyVertexBuffer = vertexMap.GetPointer();

                    args.m_iNum = metadataPointCount;
                    args.m_pXCalc = nativeXCalc;
                    args.m_pYCalc = nativeYCalc;
                    // A non-horizontal X calculator means the chart is rotated, so the band is
                    // built as a vertical chart.
                    args.m_bVerticalChart = !xCalc.IsHorizontalAxisCalculator;
                    args.m_bForceShaderMethod = true;
                    // Offsets for the first edge are calculated only when the pen has dashes; the
                    // second edge never gets them.
                    args.m_bCalculateOffsetsXY = _pen2d?.HasDashes == true;
                    args.m_bCalculateOffsetsXY1 = false;
                    args.m_bIsDigital = this.RenderableSeries.IsDigitalLine;

                    // Fills the mapped buffer for points index through index + metadataPointCount
                    // - 1, after the beginRepeats vertices, and returns a transform that the draw
                    // call uses and that is disposed at the end of the batch.
                    var transform = BRATETORBandVertexProcessor.ProcessBandVertex(stackedY.XValues.Items, stackedY.YValues.Items, stackedY1.YValues.Items, pXyyVertexBuffer, index, beginRepeats, args);

                    var paletteProvider = this.RenderableSeries.PaletteProvider as IFillPaletteProvider;
                    if (paletteProvider != null)
                    {
                        var hasMetadata = this.RenderableSeries.DataSeries.HasMetadata;
                        var metadata = this.RenderableSeries.DataSeries.Metadata;

                        if (_paletteBuilder == null)
                        {
                            _paletteBuilder = new NativePaletteBuilder(NativeRenderContext.CreateBRATETORPalette());
                        }

                        // Cleared per batch, so palette indices describe only the colours of this
                        // batch's vertices.
                        _paletteBuilder.Clear();
                        var pVertex = (XyyBandVertex*)(void*)pXyyVertexBuffer;
                        // Skips the repeat vertices so palette writes land on this batch's own
                        // points.
                        pVertex += beginRepeats;
                        using (var cache = new RenderObjectCache(nativeContext, true, 1f, 1d, null))
                        {
                            for (int i = index; i < index + metadataPointCount; i++)
                            {
                                // Indexes maps a position in the point series back to the
                                // data-series index that metadata and the palette provider are
                                // keyed by.
                                var originalIndex = pointSeries.Indexes[i];
                                var md = hasMetadata ? metadata[originalIndex] : null;
                                int vertexOffset = i > index ? i - index - 1 : 0;

                                // Both palette indices are reset to 0 first, so a point whose
                                // override brush gives no colour keeps index 0.
                                pVertex[vertexOffset].StrokeColorPaletteIndex = 0f;
                                pVertex[vertexOffset].FillColorPaletteIndex = 0f;

                                var fillBrush = paletteProvider.OverrideFillBrush(this.RenderableSeries, originalIndex, md);
                                var argb = cache.GetArgb(fillBrush);
                                if (argb.HasValue)
                                {
                                    // Record native palette index
                                    pVertex[vertexOffset].FillColorPaletteIndex = _paletteBuilder.AddColor(argb.Value);
                                }
                            }
                        }
                    }

                    // Vertices must be committed before DrawMountainBatch reads them.
                    nativeContext.CommitBandVertices();
                    // The palette argument is null when no palette builder exists.
                    nativeContext.DrawMountainBatch(null, metadataPointCount, _pen2d, _brush2d, stackedAlsoY0, transform, _paletteBuilder?.GetPalette());

                    // Advances by the mapped count. With 10 remaining and 4 mapped, the next pass
                    // starts at index 4 with 6 remaining.
                    remainingPoints -= metadataPointCount;
                    index += metadataPointCount;

                    transform?.SafeDispose();
                }
            }
        }

        private void DrawWithManagedCalculators(IRenderContext2D renderContext)
        {
            var wrapper = this.RenderableSeries.Wrapper as StackedMountainsWrapper;
            if (wrapper == null) return;

            var currentRenderPassData = this.RenderableSeries.CurrentRenderPassData;

            // The rotation angle selects the area path factory below.
            var chartAngle = this.RenderableSeries.GetChartRotationAngle(currentRenderPassData);

            // Get the line and area point-series of this stacked series
            var series = wrapper.GetLineAndAreaPointSeries(this.RenderableSeries);
            // Item1 is drawn as the top line and with point markers; Item2 is the area that is
            // filled.
            IPointSeries stackedSeries = series.Item1;
            IPointSeries stackedSeriesTo = series.Item2;

            // Draw the mountain area first
            using (var cache = new RenderObjectCache(renderContext, this.RenderableSeries.AntiAliasing, this.RenderableSeries.StrokeThickness, this.RenderableSeries.Opacity, null))
            using (var brush = cache.CreateBrush(this.RenderableSeries.Fill))
            {
                // The area is filled first, so the line and markers drawn later sit on top of it.
                var pathFactory = SeriesDrawingHelpersFactory.GetStackedMountainAreaPathFactory(renderContext, currentRenderPassData, chartAngle);
                var colorSource = new SeriesRenderer.PointColorSource(brush);
                var paletteProvider = this.RenderableSeries.PaletteProvider as IFillPaletteProvider;
                if (paletteProvider != null)
                {
                    // Per-point fill: a non-null override brush from the provider is created
                    // through the cache, otherwise the series fill brush is used. The point index
                    // i is also used to look up metadata.
                    colorSource = new SeriesRenderer.PointColorSource((i, x, y) =>
                    {
                        var meta = this.RenderableSeries.DataSeries.HasMetadata ? this.RenderableSeries.DataSeries.Metadata[i] : null;

                        var fill = paletteProvider.OverrideFillBrush(this.RenderableSeries, i, meta);
                        return fill != null
                            ? cache.CreateBrush(fill)
                            : brush;
                    });
                }

                // The brush cache is still open here, so brushes the colour source creates during
                // rendering remain valid.
                SeriesRenderer.RenderIndexedPoints(pathFactory, colorSource, stackedSeriesTo, currentRenderPassData.XCoordinateCalculator, currentRenderPassData.YCoordinateCalculator, this.RenderableSeries.IsDigitalLine, wrapper.StackedAlsoY0(this.RenderableSeries.StackedSeriesId));
            }

            // Now draw the topLinesStroke
            var lineRenderer = new LegacyLineRenderer(this.RenderableSeries, this.RenderableSeries.IsDigitalLine, this.RenderableSeries.StrokeDashArray);
            // The stroke is drawn after the area and uses the line series Item1.
            lineRenderer.Draw(renderContext, stackedSeries, currentRenderPassData);

            // Finally draw the pointMarkers
            var pointMarkerRenderer = new LegacyPointMarkerRenderer(this.RenderableSeries, this.RenderableSeries.GetPointMarker(), this.RenderableSeries.SelectedPointMarker);
            // Point markers are drawn last, above both the fill and the line.
            pointMarkerRenderer.Draw(renderContext, stackedSeries, currentRenderPassData);
        }
    }
}
