/*
 * Draws a point-marker sprite at each point of a series. OnDraw takes the point series from the
 * render pass data and, when a converter is set, converts it. It takes Y values from the compiled
 * selector or the series itself. It then takes one of two paths. The accelerated path is used when
 * the context is an IVxRenderContext, the marker is an ISpriteFactory and native coordinate
 * calculators are supported; it splits points into selected and unselected by metadata and writes
 * sprite vertices in batches with optional per-point palette colours. Any other case falls back to
 * LegacyPointMarkerRenderer. The two cached sprite factories are set while drawing and disposed
 * when a watched property changes or when their sprite does not suit the render context at the
 * start of a pass.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Windows;
using SciChart.Charting.Model.DataSeries;
using SciChart.Charting.Numerics.CoordinateCalculators;
using SciChart.Charting.Visuals.PointMarkers;
using SciChart.Charting2D.Interop;
using SciChart.Core.Extensions;
using SciChart.Data.Model;
using SciChart.Drawing;
using SciChart.Drawing.Common;
using SciChart.Drawing.VisualXcceleratorRasterizer;
using IPointMarkerPaletteProvider = SciChart.Charting.Visuals.PaletteProviders.IPointMarkerPaletteProvider;

namespace SciChart.Charting.Visuals.RenderableSeries.DrawingProviders
{
    /// <summary>
    /// This DrawingProvider is designed to work with PointMarker RenderableSeries and renders a point marker sprite,
    /// at each point of the series. 
    /// </summary>
    public class PointMarkerDrawingProvider<TPointSeries> : BaseDrawingProvider<IRenderableSeries>
        where TPointSeries: IPointSeries
    {
        /// <summary>
        /// Factory for normal markers, cached during the accelerated draw so it can later be
        /// disposed; null until then, or after invalidation.
        /// </summary>
        private ISpriteFactory _pointMarker;
        /// <summary>
        /// Factory for selected markers, cached and invalidated together with the normal-marker
        /// factory.
        /// </summary>
        private ISpriteFactory _selectedPointMarker;

        /// <summary>
        /// Set only by the selector constructor; when null, OnDraw uses the series' own YValues.
        /// </summary>
        private readonly Func<TPointSeries, Values<double>> _yValuesSelector;
        /// <summary>
        /// Set only by the converter constructor; when null, OnDraw draws the pass's point series
        /// unchanged.
        /// </summary>
        private readonly Func<TPointSeries, IPointSeries> _xyValuesConverter;
        /// <summary>
        /// Property names whose change invalidates the cached factories; the converter constructor
        /// replaces this list.
        /// </summary>
        private readonly List<string> _seriesProperties = new List<string>
            {StringResources.GetString(59318), StringResources.GetString(59322)};

        public PointMarkerDrawingProvider(IRenderableSeries renderableSeries, 
            Expression<Func<TPointSeries, Values<double>>> yValuesSelector) : base(renderableSeries)
        {
            // The expression is compiled once here, so each draw calls a plain delegate.
            _yValuesSelector = yValuesSelector.Compile();
        }

        /// <summary>
        /// Creates a new PointMarkerDrawingProvider
        /// <param name="renderableSeries">Must support type IHasPointMarker (notionally PointMarkerRenderableSeries)</param>
        /// <param name="xyValuesConverter">Used to convert the point series before it is drawn.</param>
        /// </summary>
        public PointMarkerDrawingProvider(IRenderableSeries renderableSeries, 
            Expression<Func<TPointSeries, IPointSeries>> xyValuesConverter) : base(renderableSeries)
        {
            // Overwrites the list set by the field initializer with the names this variant
            // watches.
            _seriesProperties = new List<string>{StringResources.GetString(59350), StringResources.GetString(59354)};
            _xyValuesConverter = xyValuesConverter.Compile();
        }

        /// <summary>
        /// This method is called when a property is changed on the series.
        /// </summary>
        public override void OnNotifySeriesPropertyChanged(string propertyName)
        {
            base.OnNotifySeriesPropertyChanged(propertyName);
            // This force OnBeginRender to reconstruct resources when the PointMarker property changes
            if (_seriesProperties.Contains(propertyName))
            {
                // Disposing and nulling both factories means the next accelerated draw takes fresh
                // factories from the series.
                _pointMarker?.Dispose();
                _pointMarker = null;
                _selectedPointMarker?.Dispose();
                _selectedPointMarker = null;
            }
        }

        /// <summary>
        /// Drops the cached factories when their sprite cannot be used by this render context.
        /// </summary>
        public override void OnBeginRenderPass(IRenderContext2D renderContext)
        {
            base.OnBeginRenderPass(renderContext);

            // Reuses the existing sprite or creates one; the result is null when no factory is
            // cached, and then nothing is disposed.
            var sprite = _pointMarker?.GetSprite() ?? _pointMarker?.CreateSprite();

            if (sprite != null &&
                !(renderContext.IsCompatibleType<ISprite2D>(sprite)))
            {
                _pointMarker?.Dispose();
                _pointMarker = null;
                _selectedPointMarker?.Dispose();
                _selectedPointMarker = null;
            }
        }

        public override void OnDraw(IRenderContext2D renderContext, IRenderPassData renderPassData)
        {
            var pointSeries = renderPassData?.PointSeries;
            // The converter runs only when set; its result, or else the original series, is what
            // gets drawn.
            var series = _xyValuesConverter?.Invoke((TPointSeries) pointSeries) ?? pointSeries;
            ArgumentGuard.NotNull(series, string.Format(StringResources.GetString(59382), GetType()));

            if (series != null)
            {
                var xValues = series.XValues;
                var yValues = _yValuesSelector != null ? _yValuesSelector((TPointSeries) series) : series.YValues;
                var xCoordCalc = renderPassData.XCoordinateCalculator;
                var vrContext = renderContext as IVxRenderContext;

                // All four conditions must hold for the sprite path; if any fails, control falls
                // through to the legacy renderer.
                if (vrContext != null 
                    && this.RenderableSeries.GetPointMarker() is ISpriteFactory 
                    && renderPassData != null 
                    && renderPassData.SupportsNativeCoordinateCalculators)
                {
                    // Native calculators are built for this draw from the series' original X and Y
                    // types; the using blocks dispose them after the sprite draw returns.
                    using (var xCalc = xCoordCalc.ToNativeCalculator(eAxisType.X, series.OriginalXType))
                    using (var yCalc = renderPassData.YCoordinateCalculator.ToNativeCalculator(eAxisType.Y, series.OriginalYType))
                    {
                        // series.XValues?.Items may be null; DrawSpritePointMarkers then treats
                        // the X data as uniform.
                        OnDrawSpritePointMarkerVisualXcel(vrContext, series.Count, new XValueProvider(series, xCoordCalc is ICategoryCoordinateCalculator), series.XValues?.Items,
                            yValues.Items, series.Indexes.Items, xCalc, yCalc, renderPassData.IsVerticalChart);
                        return;
                    }
                }

                // The legacy path rebuilds the series with the chosen Y values. It keeps the
                // uniform X start and step when present, otherwise explicit X values, and always
                // keeps the indexes.
                var uniformSeries = series as IUniformXyPointSeries;
                if (uniformSeries != null)
                {
                    series = new UniformXyPointSeries(uniformSeries.XStart, uniformSeries.XStep, yValues, series.Indexes);
                }
                else
                {
                    series = new Point2DSeries(xValues, yValues, series.Indexes);
                }

                // A new legacy renderer is built each draw with the series' current normal and
                // selected markers.
                new LegacyPointMarkerRenderer(RenderableSeries, RenderableSeries.GetPointMarker(), RenderableSeries.GetSelectedPointMarker()).Draw(renderContext, series, renderPassData);
            }
        }

        /// <summary>
        /// Prepares coloured sprites and, when metadata marks points as selected, draws unselected
        /// and selected points as two separate batches.
        /// </summary>
        private void OnDrawSpritePointMarkerVisualXcel(
            IVxRenderContext pVrContext,
            int pCount,
            XValueProvider pXValues,
            double[] pXValuesData,
            double[] pYValues,
            int[] pIndexesValues,
            CoordinateCalculator pXCalc,
            CoordinateCalculator pYCalc,
            bool pIsVerticalChart)
        {
            ArgumentGuard.NotNull(pXCalc, StringResources.GetString(59180));
            ArgumentGuard.NotNull(pYCalc, StringResources.GetString(58516));

            var spriteSelectedPointMarker = this.RenderableSeries.GetSelectedPointMarker() as ISpriteFactory;
            var spritePointMarker = this.RenderableSeries.GetPointMarker() as ISpriteFactory;

            // Stored in fields so OnNotifySeriesPropertyChanged and OnBeginRenderPass can dispose
            // them later.
            _pointMarker = spritePointMarker;
            _selectedPointMarker = spriteSelectedPointMarker;

            // With a marker palette, the factories are only asked to Draw; without one, coloured
            // sprites are built from each marker's own stroke and fill.
            if (this.RenderableSeries.PaletteProvider is IPointMarkerPaletteProvider)
            {
                spritePointMarker.Draw(pVrContext);
                
                if (spriteSelectedPointMarker != null)
                {
                    spriteSelectedPointMarker.Draw(pVrContext);
                }
            }
            else
            {
                spritePointMarker.CreateColoredSprite(pVrContext, spritePointMarker.Stroke, spritePointMarker.Fill);

                if (spriteSelectedPointMarker != null)
                {
                    spriteSelectedPointMarker.CreateColoredSprite(pVrContext, spriteSelectedPointMarker.Stroke, spriteSelectedPointMarker.Fill);
                }
            }

            // The split happens only when both metadata and a selected-marker factory exist.
            if (this.RenderableSeries.DataSeries.HasMetadata && spriteSelectedPointMarker != null)
            {
                IList<IPointMetadata> metadata = this.RenderableSeries.DataSeries.Metadata;

                var selectedXValues = new List<double>();
                var selectedYValues = new List<double>();
                var selectedIndexes = new List<int>();
                var unselectedXValues = new List<double>();
                var unselectedYValues = new List<double>();
                var unselectedIndexes = new List<int>();

                // Metadata is looked up by original data index, not loop position. Example:
                // indexes {5,6,7} with only metadata[6] selected put point 1 in the selected lists
                // and points 0 and 2 in the unselected lists.
                for (int i = 0; i < pCount; i++)
                {
                    var index = pIndexesValues[i];
                    var metadatum = metadata[index];

                    // A null metadatum counts as unselected.
                    if (metadatum != null && metadatum.IsSelected)
                    {
                        // X comes from the value provider, so both split arrays always hold
                        // explicit X values and take the non-uniform vertex path.
                        selectedXValues.Add(pXValues[i]);
                        selectedYValues.Add(pYValues[i]);
                        selectedIndexes.Add(index);
                    }
                    else
                    {
                        unselectedXValues.Add(pXValues[i]);
                        unselectedYValues.Add(pYValues[i]);
                        unselectedIndexes.Add(index);
                    }
                }

                // With no selected point, the split lists are discarded and everything is drawn
                // once below with the original arrays.
                if (selectedIndexes.Count > 0)
                {
                    // Unselected points are drawn first, and the selected batch after them.
                    DrawSpritePointMarkers(pVrContext, unselectedIndexes.Count, unselectedXValues.ToArray(), unselectedYValues.ToArray(),
                        unselectedIndexes.ToArray(), pXCalc, pYCalc, spritePointMarker, pIsVerticalChart);
                    DrawSpritePointMarkers(pVrContext, selectedIndexes.Count, selectedXValues.ToArray(), selectedYValues.ToArray(),
                        selectedIndexes.ToArray(), pXCalc, pYCalc, spriteSelectedPointMarker, pIsVerticalChart);
                    return;
                }
            }

            // Draws all points with the normal marker.
            DrawSpritePointMarkers(pVrContext, pCount, pXValuesData, pYValues, pIndexesValues, pXCalc, pYCalc, spritePointMarker, pIsVerticalChart);
        }

        /// <summary>
        /// Fills the sprite vertex buffer chunk by chunk, applies palette colours, and issues one
        /// sprite batch draw per chunk.
        /// </summary>
        private unsafe void DrawSpritePointMarkers(
            IVxRenderContext pVrContext,
            int pCount,
            double[] pXValuesData,
            double[] pYValues,
            int[] pIndexesValues,
            CoordinateCalculator pXCalc,
            CoordinateCalculator pYCalc,
            ISpriteFactory pPointMarker,
            bool pIsVerticalChart)
        {
            int nStartOffset = 0;
            uint uintDefaultColor = BRATETORRenderContext.s_uiNeutralColor;
            var markerPalette = this.RenderableSeries.PaletteProvider as IPointMarkerPaletteProvider;
            bool hasMetadata = false;
            IList<IPointMetadata> metadata = null;
            // Marker colours as ARGB, used for every point the palette does not override.
            uint uintStrokeColor = pPointMarker.Stroke.ToArgb();
            uint uintFillColor = pPointMarker.Fill.ToArgb();
            ISprite2D pointMarkerSprite;
            ISprite2D pointMarkerOutlineSprite = null;

            // With a palette, a fresh sprite and an outline sprite are created; without one, the
            // factory's current sprite is used with no outline.
            if (markerPalette != null)
            {
                hasMetadata = this.RenderableSeries.DataSeries.HasMetadata;
                metadata = this.RenderableSeries.DataSeries.Metadata;
                pointMarkerSprite = pPointMarker.CreateSprite();
                pointMarkerOutlineSprite = pPointMarker.CreateOutlineSprite();
            }
            else
            {
                pointMarkerSprite = pPointMarker.GetSprite();
            }

            // Nothing is drawn if the factory has no sprite or the context is not a vertices
            // buffer.
            if (pointMarkerSprite == null)
            {
                return;
            }

            var vb = pVrContext as IVerticesBuffer;
            if (vb == null)
            {
                return;
            }

            // A null X array selects the uniform processor, which reads only Y values and indexes.
            var isUniform = (pXValuesData == null);

            using (var sprtXyArgs = new BRATETORXySpriteVertexProcessorArgs())
            {
                sprtXyArgs.m_bForceShaderMethod = true;
                sprtXyArgs.m_bVerticalChart = pIsVerticalChart;
                sprtXyArgs.m_pXCalc = pXCalc;
                sprtXyArgs.m_pYCalc = pYCalc;
                sprtXyArgs.m_uiColorDefault = uintDefaultColor;

                // The lock may return fewer vertices than requested. Example: pCount 1000 with 400
                // per lock gives batches of 400, 400 and 200 at offsets 0, 400 and 800.
                while (pCount > 0)
                {
                    var mappedVertextData = vb.LockSpritesVertices((uint) pCount);
                    var ptrMarkerData = mappedVertextData.GetPointer();
                    var uiNodeCount = (int) mappedVertextData.m_uiVertexCount;
                    sprtXyArgs.m_iNum = uiNodeCount;
                    sprtXyArgs.m_iStartOffset = nStartOffset;
                    // The uniform processor reads count and offset from the args object; the
                    // non-uniform one takes them as parameters.
                    var bratetorSpriteTransforms = isUniform
                        ? BRATETORXySpriteVertexProcessor.ProcessAsUniformXyColorVertex(pYValues, pIndexesValues, ptrMarkerData, sprtXyArgs)
                        : BRATETORXySpriteVertexProcessor.ProcessAsXyColorVertex(pXValuesData, pYValues, uintDefaultColor, pIsVerticalChart, ptrMarkerData, uiNodeCount,
                            nStartOffset, pXCalc, pYCalc, true);

                    // Per-point colour palette support.
                    if (markerPalette != null)
                    {
                        XySpriteVertex* pMarkerData = (XySpriteVertex*) ptrMarkerData.ToPointer();

                        if (pMarkerData != null)
                        {
                            // indP indexes the input arrays, while indexMP indexes the current
                            // locked batch.
                            for (var indP = nStartOffset; indP < nStartOffset + uiNodeCount; ++indP)
                            {
                                var index = pIndexesValues[indP];

                                // The palette gets metadata only when the series has it, otherwise
                                // null.
                                var metadatum = hasMetadata ? metadata[index] : null;
                                var vxpPalette = markerPalette.OverridePointMarker(RenderableSeries, index, metadatum);
                                int indexMP = indP - nStartOffset;

                                if (vxpPalette != null)
                                {
                                    // A null stroke or fill in the override falls back to the
                                    // marker's own colour.
                                    pMarkerData[indexMP].StrokeColorArgb = vxpPalette.Value.Stroke?.ToArgb() ?? uintStrokeColor;
                                    pMarkerData[indexMP].FillColorArgb = vxpPalette.Value.Fill?.ToArgb() ?? uintFillColor;
                                }
                                else
                                {
                                    pMarkerData[indexMP].StrokeColorArgb = uintStrokeColor;
                                    pMarkerData[indexMP].FillColorArgb = uintFillColor;
                                }
                            }
                        }
                    }

                    // The vertices are unlocked before the batch that reads them is drawn.
                    vb.UnlockSpritesVertices();

                    pVrContext.DrawSpritesBatch(
                        null,
                        uiNodeCount,
                        pointMarkerSprite,
                        pointMarkerOutlineSprite,
                        bratetorSpriteTransforms,
                        1f);

                    // Advancing count and offset by the batch size ends the loop once every point
                    // is written.
                    pCount -= uiNodeCount;
                    nStartOffset += uiNodeCount;

                    // Each batch's transforms are disposed before the next lock.
                    bratetorSpriteTransforms.SafeDispose();
                }
            }
        }
    }

    /// <summary>
    /// Draws the point markers of a series at its X, Y points.
    /// </summary>
    public class PointMarkerDrawingProvider : PointMarkerDrawingProvider<IPointSeries>
    {
        /// <summary>
        /// Wires the base so that Y values come straight from the point series' YValues.
        /// </summary>
        public PointMarkerDrawingProvider(IRenderableSeries renderableSeries)
            : base(renderableSeries, p => p.YValues)
        {
        }
    }
}
