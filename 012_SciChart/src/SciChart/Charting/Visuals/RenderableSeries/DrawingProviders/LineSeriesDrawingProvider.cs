/*
 * Draws a line series either through a native vertex buffer or, failing that, through the managed
 * LegacyLineRenderer. A pen is cached and described by a PenCacheKey built from Stroke,
 * AntiAliasing, StrokeThickness, Opacity and StrokeDashArray. Property notifications rebuild the
 * key and drop the pen when it changes, and each render pass drops a pen the context reports as
 * incompatible. OnBeginRenderPass snapshots the digital-line flag and the NaN mode, which
 * DrawLineNative then reads. DrawLineNative works in batches: it locks vertex memory, fills it
 * with the native processor, optionally writes palette colours, then unlocks and draws before
 * moving to the next offset.
 */
namespace SciChart.Charting.Visuals.RenderableSeries.DrawingProviders
{
    using System;
    using System.Collections.Generic;
    using System.Linq.Expressions;

    using SciChart.Charting.Model.DataSeries;
    using SciChart.Charting.Numerics.CoordinateCalculators;
    using SciChart.Charting.Visuals.PaletteProviders;
    using SciChart.Charting2D.Interop;
    using SciChart.Core.Extensions;
    using SciChart.Data.Model;
    using SciChart.Drawing.Common;
    using SciChart.Drawing.VisualXcceleratorRasterizer;

    /// <summary>
    /// Draws a renderable series as a line; TPointSeries is used only to cast the point series for
    /// the optional y-value selector.
    /// </summary>
    public class LineSeriesDrawingProvider<TPointSeries> : BaseDrawingProvider<IRenderableSeries> where TPointSeries : IPointSeries
    {
        private IPen2D _pen;
        private PenCacheKey _penCacheKey;
        private bool _isDigitalLine;
        /// <summary>
        /// Null when the data series holds no NaN, true when NaNs are drawn as gaps, and false for
        /// any other NaN mode; the native path picks its line type and gap closing from this.
        /// </summary>
        private bool? _drawNaNsAsGaps;
        /// <summary>
        /// Null when the single-argument constructor is used, in which case the point series' own
        /// YValues are drawn.
        /// </summary>
        private readonly Func<TPointSeries, Values<double>> _yValuesSelector;
        private readonly List<string> _watchedProperties;

        public LineSeriesDrawingProvider(IRenderableSeries renderableSeries, Expression<Func<TPointSeries, Values<double>>> yValuesSelector) : this(renderableSeries)
        {
            // Compiled once here, so each draw invokes a delegate instead of an expression tree.
            _yValuesSelector = yValuesSelector.Compile();
        }

        public LineSeriesDrawingProvider(IRenderableSeries renderableSeries) : base(renderableSeries)
        {
            // Only notifications for these names can invalidate the cached pen.
            _watchedProperties = renderableSeries.ObservePropertyNames(
                series => series.Stroke,
                series => series.AntiAliasing,
                series => series.StrokeThickness,
                series => series.Opacity,
                series => series.StrokeDashArray);

            // The pen itself stays null until the first native draw creates it from this key.
            _penCacheKey = new PenCacheKey(
                RenderableSeries.Stroke, 
                RenderableSeries.AntiAliasing, 
                RenderableSeries.StrokeThickness,
                RenderableSeries.Opacity,
                RenderableSeries.StrokeDashArray);
        }

        public override void OnNotifySeriesPropertyChanged(string propertyName)
        {
            base.OnNotifySeriesPropertyChanged(propertyName);

            // Other property changes leave the pen alone.
            if (_watchedProperties.Contains(propertyName))
            {
                var newPenCacheKey = new PenCacheKey(
                    RenderableSeries.Stroke, 
                    RenderableSeries.AntiAliasing, 
                    RenderableSeries.StrokeThickness,
                    RenderableSeries.Opacity,
                    RenderableSeries.StrokeDashArray);

                // An equal key means the pen still matches, so it is kept; otherwise it is
                // disposed and cleared so DrawLineNative builds a new one.
                if (!newPenCacheKey.Equals(_penCacheKey))
                {
                    _pen.SafeDispose();
                    _penCacheKey = newPenCacheKey;
                    _pen = null;
                }
            }
        }

        public override void OnBeginRenderPass(IRenderContext2D renderContext)
        {
            base.OnBeginRenderPass(renderContext);

            // A pen the current context does not report as compatible is disposed and cleared so
            // it is recreated lazily on the next native draw.
            if (!renderContext.IsCompatibleType(_pen))
            {
                _pen.SafeDispose();
                _pen = null;
            }

            // Snapshotted each pass because DrawLineNative may clear this field for the rest of
            // the pass.
            _isDigitalLine = RenderableSeries.IsDigitalLine;

            // For example, data with NaN and DrawNaNAs set to Gaps gives true, NaN with another
            // mode gives false, and no NaN or a null data series gives null.
            _drawNaNsAsGaps = ((IDataDistributionProvider)RenderableSeries.DataSeries)?.DataContainsNaN == true
                ? (bool?)(RenderableSeries.DrawNaNAs == LineDrawMode.Gaps)
                : null;
        }

        public override void OnDraw(IRenderContext2D renderContext, IRenderPassData renderPassData)
        {
            var nativeRenderContext = renderContext as IVxRenderContext;

            var pointSeries = renderPassData != null ? renderPassData.PointSeries : null;
            // The guard rejects a missing render pass or point series before either drawing path
            // runs.
            ArgumentGuard.NotNull(pointSeries, StringResources.GetString(57576));

            // The native path needs both a VX render context and coordinate calculators that can
            // be converted to native ones; anything else uses the managed renderer built below.
            if (nativeRenderContext != null && renderPassData != null && renderPassData.SupportsNativeCoordinateCalculators)
            {
                var xCoordinateCalculator = renderPassData.XCoordinateCalculator;
                var yCoordinateCalculator = renderPassData.YCoordinateCalculator;

                DrawLineNative(nativeRenderContext, xCoordinateCalculator, yCoordinateCalculator, pointSeries);
                
                return;
            }
            
            // Otherwise, default to the C# line renderer
            var legacyLineRenderer = new LegacyLineRenderer(RenderableSeries, RenderableSeries.IsDigitalLine, RenderableSeries.StrokeDashArray);

            // Draw the line
            legacyLineRenderer.Draw(renderContext, pointSeries, renderPassData);
        }

        /// <summary>
        /// Returns without drawing when the context is not also a vertex buffer.
        /// </summary>
        private unsafe void DrawLineNative(
            IVxRenderContext nativeRenderContext, 
            ICoordinateCalculator<double> xCoordinateCalculator, 
            ICoordinateCalculator<double> yCoordinateCalculator,
            IPointSeries pointSeries)
        {
            var verticesBuffer = nativeRenderContext as IVerticesBuffer;
            if (verticesBuffer == null)
            {
                return;
            }

            var isDigitalLine = false;
            // NaN-bearing data uses the Nan line type and other data the plain Strip type.
            var lineType = _drawNaNsAsGaps.HasValue ? BRATETORLineType.Nan : BRATETORLineType.Strip;

            if (_isDigitalLine)
            {
                // The native Digital line type is used only for undashed lines without NaN.
                // Otherwise the field is cleared and the local flag set, so the vertex processor
                // digitizes the points and emits two vertices per point instead.
                if (!_penCacheKey.HasDashes && !_drawNaNsAsGaps.HasValue)
                {
                    lineType = BRATETORLineType.Digital;
                }
                else
                {
                    _isDigitalLine = false;
                    isDigitalLine = true;
                }
            }

            // Uses the field after the adjustment above, so software-digitized lines get the
            // non-digital thickness.
            float thickness = StrokeHelper.CalculateTransformedThickness(nativeRenderContext, _penCacheKey.AntiAliasing, _isDigitalLine, _penCacheKey.StrokeThickness);

            if (_pen == null)
            {
                _pen = nativeRenderContext.CreatePen(_penCacheKey.Stroke, _penCacheKey.AntiAliasing, thickness, _penCacheKey.Opacity, _penCacheKey.StrokeDashArray, System.Windows.Media.PenLineCap.Round);
            }

            var vertexBufferRenderContext = nativeRenderContext as NativeRenderContext;
            if (vertexBufferRenderContext != null)
            {
                // Only a NativeRenderContext receives the series' current stroke and opacity as
                // overrides on the pen.
                vertexBufferRenderContext.UpdatePenOverrides(_pen, RenderableSeries.Stroke, RenderableSeries.Opacity);
            }

            bool isUniform = pointSeries is UniformXyPointSeries;
            int numPointsRemaining = pointSeries.Count;
            int totalPointsDrawn = 0;

            // Falls back to YValues both when no selector exists and when it returns null.
            var yValues = (_yValuesSelector != null ? _yValuesSelector((TPointSeries)pointSeries) : null) ?? pointSeries.YValues;

            // Palette entries that return null are written with this neutral colour.
            uint lastColorArgb = BRATETORRenderContext.s_uiNeutralColor;
            using (var colorVertexProcessorArgs = new BRATETORXyColorVertexProcessorArgs())
            using (var nativeXCalc = xCoordinateCalculator.ToNativeCalculator(eAxisType.X, pointSeries.OriginalXType))
            using (var nativeYCalc = yCoordinateCalculator.ToNativeCalculator(eAxisType.Y, pointSeries.OriginalYType))
            {
                ArgumentGuard.NotNull(nativeXCalc, StringResources.GetString(57406));
                ArgumentGuard.NotNull(nativeYCalc, StringResources.GetString(57766));

                Func<int, System.Windows.Media.Color?> getStrokeColor = null;
                var paletteProvider = RenderableSeries.PaletteProvider as IStrokePaletteProvider;
                bool hasMetadata = false;
                IList<IPointMetadata> metadata = null;
                if (paletteProvider != null)
                {
                    hasMetadata = RenderableSeries.DataSeries.HasMetadata;
                    metadata = RenderableSeries.DataSeries.Metadata;
                    // Maps the render index through Indexes to the data-series index and passes
                    // metadata for that index only when the data series has metadata.
                    getStrokeColor = dataIndex => paletteProvider.OverrideStrokeColor(RenderableSeries, pointSeries.Indexes[dataIndex], hasMetadata ? metadata[pointSeries.Indexes[dataIndex]] : null);
                }

                // Setup the args for the "native" Shader VertexProcessor
                colorVertexProcessorArgs.m_fLastNormalXValue = (float)(pointSeries.XValues == null ? ((UniformXyPointSeries)pointSeries).XStart : pointSeries.XValues.Items[0]);
                // Reads index 0 of the y values, so the point series is expected to hold at least
                // one point.
                colorVertexProcessorArgs.m_fLastNormalYValue = (float)yValues.Items[0];
                colorVertexProcessorArgs.m_pXCalc = nativeXCalc;
                colorVertexProcessorArgs.m_pYCalc = nativeYCalc;
                colorVertexProcessorArgs.m_bForceShaderMethod = true; // Always force shader method, and specify viewport clamp correctly
                // Viewport clamping is off for both native and software-digitized lines.
                colorVertexProcessorArgs.m_bForceViewportClamp = !_isDigitalLine && !isDigitalLine;
                colorVertexProcessorArgs.m_bVerticalChart = !xCoordinateCalculator.IsHorizontalAxisCalculator;
                // Gaps are closed only when the data holds NaN and the mode is not Gaps; a null
                // value leaves this false.
                colorVertexProcessorArgs.m_bCloseNaNGaps = _drawNaNsAsGaps == false;
                // Dash offsets are computed only for dashed pens.
                colorVertexProcessorArgs.m_bCalculateOffsets = _pen.HasDashes;
                colorVertexProcessorArgs.m_bForceBoundaryValuesClamp = RenderableSeries.DataSeries.DataContainsBoundaryValues;
                
                // Each pass consumes part of the remaining points until none are left.
                while (numPointsRemaining > 0)
                {
                    // The request may exceed what the buffer maps; the loop uses the mapped count
                    // returned by LockColorVertices.
                    uint numVertices = GetBatchVertexCount(numPointsRemaining, isDigitalLine, _drawNaNsAsGaps.HasValue);

                    // Allocate mapped memory for the colorvertices tesselation output
                    var mappedData = verticesBuffer.LockColorVertices(lineType, numVertices);
                    int numPointsToDraw = (int)mappedData.m_uiVertexCount;
                    int numBeginRepeats = (int)mappedData.m_uiBeginRepeats;
                    // Points consumed in this batch, as opposed to the number of vertices.
                    int numLinesToDigitize = GetDigitizedCount(numPointsRemaining, numPointsToDraw, isDigitalLine);
                    var pColorVertices = mappedData.GetPointer();

                    // Setup the args for the "native" Shader VertexProcessor
                    colorVertexProcessorArgs.m_bDigitize = isDigitalLine;
                    colorVertexProcessorArgs.m_iNum = numPointsToDraw;
                    colorVertexProcessorArgs.m_iBeginRepeats = numBeginRepeats;
                    colorVertexProcessorArgs.m_iNumToDigitize = numLinesToDigitize;
                    // The offset into the source arrays lets each batch continue where the
                    // previous one stopped.
                    colorVertexProcessorArgs.m_iStartOffset = totalPointsDrawn;

                    // Call the processor which fills the Color Vertex buffer
                    var colorVertexData = isUniform
                        ? BRATETORXyColorVertexProcessor.ProcessUniformXyColorVertex(yValues.Items, pointSeries.Indexes.Items, pColorVertices, colorVertexProcessorArgs)
                        : BRATETORXyColorVertexProcessor.ProcessXyColorVertex(pointSeries.XValues.Items, yValues.Items, pColorVertices, colorVertexProcessorArgs);
                    
                    // Write colors using native memory
                    if (paletteProvider != null)
                    {
                        XyColorVertex* pColorVerticesAsColors = (XyColorVertex*)pColorVertices.ToPointer();

                        int pColorVerticesIndex = 0;
                        // With the Nan line type, colouring starts one data index later.
                        int firstIndex = (lineType == BRATETORLineType.Nan ? totalPointsDrawn + 1 : totalPointsDrawn);
                        // Begin-repeat vertices are skipped, so colours line up with the processed
                        // points.
                        pColorVerticesAsColors += numBeginRepeats;

                        if (isDigitalLine)
                        {
                            // Each digitized point owns two vertices, and both receive the point's
                            // colour.
                            for (int dataIndex = firstIndex; dataIndex < totalPointsDrawn + numLinesToDigitize; dataIndex++)
                            {
                                var strokeColor = getStrokeColor(dataIndex);
                                uint colorArgb = strokeColor == null ? lastColorArgb : strokeColor.Value.ToArgb();

                                pColorVerticesAsColors[pColorVerticesIndex++].ColorArgb = colorArgb;
                                pColorVerticesAsColors[pColorVerticesIndex++].ColorArgb = colorArgb;
                            }
                        }
                        else
                        {
                            for (int dataIndex = firstIndex; dataIndex < totalPointsDrawn + numLinesToDigitize; dataIndex++)
                            {
                                var strokeColor = getStrokeColor(dataIndex);
                                uint colorArgb = strokeColor == null ? lastColorArgb : strokeColor.Value.ToArgb();

                                pColorVerticesAsColors[pColorVerticesIndex++].ColorArgb = colorArgb;
                            }
                        }
                    }

                    // Unlock rasterizes the vertices, and does the final batch draw
                    verticesBuffer.UnlockColorVertices(lineType);
                    // Draws the batch just filled; unlocking must come first.
                    nativeRenderContext.DrawLinesBatch(null, numPointsToDraw, _pen, true, _isDigitalLine, _drawNaNsAsGaps, colorVertexData);

                    // Decrement num points remaining and update totalPointsDrawn so we can continue
                    numPointsRemaining -= numLinesToDigitize;
                    // Advances by points consumed, not vertices. For example, with 10 digital
                    // points left, 21 vertices are requested; if 11 are mapped, 5 points are
                    // consumed and 5 remain.
                    totalPointsDrawn += numLinesToDigitize;

                    // Dispose colorvertex data struct
                    colorVertexData.SafeDispose();
                }
            }
        }

        /// <summary>
        /// Digital lines need two vertices per point plus one, and one more when the third argument
        /// is set. DrawLineNative sets that argument when the data holds NaN. Example: 4 points
        /// give 9, or 10 with NaN; non-digital lines need one vertex per point.
        /// </summary>
        internal static uint GetBatchVertexCount(int numPointsRemaining, bool isDigitalLine, bool isPalettized)
        {
            return isDigitalLine 
                ? (uint)numPointsRemaining * 2 + 1u + (isPalettized ? 1u : 0) 
                : (uint)numPointsRemaining;
        }

        /// <summary>
        /// A digital batch holds half its vertices in points, capped at the points left. Example:
        /// 21 mapped vertices with 7 points left give min(7, 10) = 7; non-digital batches consume
        /// one point per vertex.
        /// </summary>
        internal static int GetDigitizedCount(int numPointsRemaining, int numPointsToDraw, bool isDigitalLine)
        {
            return isDigitalLine ? Math.Min(numPointsRemaining, numPointsToDraw / 2) : numPointsToDraw;
        }
    }
}
