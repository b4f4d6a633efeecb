/*
 * Draws a line series from values copied out of an IRenderableSeries when the renderer is
 * constructed, so later series changes are not seen except through WithStroke. Draw chooses one of
 * four routes. An IDrawingManager registered in the series services takes precedence over a lines
 * path factory. Within either route, a stroke palette provider turns on per-point pens from a
 * RenderObjectCache; without one, a single pen is created and then disposed.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using SciChart.Charting.Common.Helpers;
using SciChart.Charting.Model.DataSeries;
using SciChart.Charting.Numerics.CoordinateCalculators;
using SciChart.Charting.Visuals.PaletteProviders;
using SciChart.Charting.Visuals.RenderableSeries.Animations;
using SciChart.Charting2D;
using SciChart.Core.Utility;
using SciChart.Data.Model;
using SciChart.Drawing.Common;
using SciChart.Drawing.VisualXcceleratorRasterizer;

namespace SciChart.Charting.Visuals.RenderableSeries.DrawingProviders
{
    public class LegacyLineRenderer
    {
        /// <summary>
        /// This is the only field that is not readonly, because WithStroke can replace it after
        /// construction.
        /// </summary>
        private Color stroke;

        private readonly int strokeThickness;

        private readonly IStrokePaletteProvider strokePaletteProvider;

        private readonly double opacity;

        private readonly bool isDigitalLine;

        private readonly double[] strokeDashArray;

        private readonly bool antiAliasing;
        private readonly LineDrawMode drawNaNAs;
        private readonly bool hasDrawingManager;
        private readonly bool? dataContainsNaN;
        private readonly IRenderableSeries renderableSeries;
        private readonly bool hasMetadata;
        private readonly IDrawingManager drawingManager;
        private readonly IList<IPointMetadata> metadata;
        private readonly ISeriesAnimation seriesAnimation;

        /// <summary>
        /// The dash array is optional; a null value is passed unchanged to every pen this renderer
        /// creates.
        /// </summary>
        public LegacyLineRenderer(IRenderableSeries renderSeries, bool isDigitalLine, double[] strokeDashArray = null)
        {
            renderableSeries = renderSeries;
            stroke = renderSeries.Stroke;
            strokeThickness = renderSeries.StrokeThickness;
            antiAliasing = renderSeries.AntiAliasing;
            opacity = renderSeries.Opacity;
            this.isDigitalLine = isDigitalLine;
            this.strokeDashArray = strokeDashArray;
            drawNaNAs = renderSeries.DrawNaNAs;
            strokePaletteProvider = renderSeries.PaletteProvider as IStrokePaletteProvider;
            IServiceContainer services = renderSeries.Services;
            // The manager is looked up only when the service container reports one, so it is null
            // whenever hasDrawingManager is false.
            this.hasDrawingManager = services != null && services.HasService<IDrawingManager>();
            this.drawingManager = this.hasDrawingManager ? renderSeries.Services?.GetService<IDrawingManager>() : null;
            IDataDistributionProvider distributionProvider = renderSeries.DataSeries;
            // A null result means the series has no data series; GetValueOrDefault later treats
            // that as containing no NaN.
            this.dataContainsNaN = distributionProvider != null ? new bool?(distributionProvider.DataContainsNaN) : new bool?();
            IDataSeries dataSeries = renderSeries.DataSeries;
            bool seriesHasMetadata;
            if (dataSeries == null)
            {
                seriesHasMetadata = false;
            }
            else
            {
                seriesHasMetadata = dataSeries.HasMetadata;
            }
            this.hasMetadata = seriesHasMetadata;
            IDataSeries metadataSeries = renderSeries.DataSeries;
            IList<IPointMetadata> list;
            if (metadataSeries == null)
            {
                list = null;
            }
            else
            {
                list = metadataSeries.Metadata;
            }
            this.metadata = list;
            this.seriesAnimation = renderSeries.SeriesAnimation;
        }

        /// <summary>
        /// Returns the same instance, so a stroke override can be chained onto construction before
        /// Draw.
        /// </summary>
        public LegacyLineRenderer WithStroke(Color stroke)
        {
            this.stroke = stroke;
            return this;
        }

        public void Draw(IRenderContext2D renderContext, IPointSeries pointSeries, IRenderPassData renderPassData)
        {
            // Only the ClosedLines mode asks the renderers to join lines across NaN gaps.
            bool closeGaps = this.drawNaNAs == LineDrawMode.ClosedLines;
            float thickness = this.strokeThickness;
            // The thickness is adjusted only for a native context, based on anti-aliasing and
            // whether the line is digital; other contexts use the raw stroke thickness.
            if (renderContext is NativeRenderContext)
            {
                thickness = StrokeHelper.GetStrokeThickness(this.antiAliasing, this.isDigitalLine, this.strokeThickness);
            }

            if (this.hasDrawingManager)
            {
                // The flag is true when the data may contain NaN or a series animation is running.
                // For example, NaN-free data with a running animation gives true, while NaN-free
                // data with no animation object gives false.
                bool hasNaNOrAnimation;
                if (!this.dataContainsNaN.GetValueOrDefault())
                {
                    ISeriesAnimation animation = this.seriesAnimation;
                    bool isRunning;
                    if (animation == null)
                    {
                        isRunning = false;
                    }
                    else
                    {
                        isRunning = animation.IsRunning;
                    }

                    hasNaNOrAnimation = isRunning;
                }
                else
                    hasNaNOrAnimation = true;

                IDrawingManager manager = this.drawingManager;

                if (strokePaletteProvider != null)
                {
                    // The palette drawing helper takes pens from this cache; they are disposed
                    // when the using block ends, before Draw returns.
                    using (var penCache = new RenderObjectCache(renderContext, antiAliasing, thickness, opacity, strokeDashArray))
                    {
                        var colorApplier = new StrokeColorApplier(renderableSeries, strokePaletteProvider, stroke);
                        SeriesDrawingHelper drawingHelper = SeriesDrawingHelpersFactory.GetPaletteDrawingHelper(renderContext, renderPassData, penCache, colorApplier, renderableSeries);
                        manager.RenderSeries(drawingHelper, pointSeries,
                            renderPassData.XCoordinateCalculator, renderPassData.YCoordinateCalculator, isDigitalLine, closeGaps, hasNaNOrAnimation);
                        return;
                    }
                }

                // Without a palette provider, one pen with round caps serves the whole series and
                // is disposed even if rendering throws.
                var digitalPen = renderContext.CreatePen(stroke, antiAliasing, thickness, opacity, strokeDashArray, PenLineCap.Round);
                try
                {
                    SeriesDrawingHelper drawingHelper = SeriesDrawingHelpersFactory.GetPenDrawingHelper(renderContext, renderPassData, digitalPen, renderableSeries);
                    manager.RenderSeries(drawingHelper, pointSeries,
                        renderPassData.XCoordinateCalculator, renderPassData.YCoordinateCalculator, isDigitalLine, closeGaps, hasNaNOrAnimation);
                }
                finally
                {
                    digitalPen?.Dispose();
                }
                return;
            }


            // The fallback route without a drawing manager draws through a path factory chosen for
            // this context.
            IPathContextFactory pathContextFactory = SeriesDrawingHelpersFactory.GetLinesPathFactory(renderContext, renderPassData, this.renderableSeries);

            if (strokePaletteProvider != null)
            {
                using (var helper = new RenderObjectCache(renderContext, this.antiAliasing, thickness, opacity, strokeDashArray))
                {
                    // The callback runs per point with the original data index, which is used for
                    // the metadata lookup and the palette provider; a null override falls back to
                    // the current stroke.
                    SeriesRenderer.RenderColorFunction(pathContextFactory,
                        (index, value, metric) =>
                        {
                            IPointMetadata metadata =
                                this.hasMetadata
                                    ? this.metadata[index]
                                    : null;

                            Color color = strokePaletteProvider.OverrideStrokeColor(this.renderableSeries, index, metadata) ??
                                                      stroke;

                            return helper.GetPen(color);
                        }, pointSeries, renderPassData.XCoordinateCalculator,
                        renderPassData.YCoordinateCalculator, isDigitalLine, closeGaps
                    );

                    return;
                }
            }


            // The pen carries the current stroke, so a colour set by WithStroke applies here as
            // well.
            var pen = renderContext.CreatePen(this.stroke, this.antiAliasing, thickness, this.opacity, this.strokeDashArray, PenLineCap.Round);
            try
            {
                SeriesRenderer.RenderStroke(pathContextFactory, pen, pointSeries, renderPassData.XCoordinateCalculator,
                    renderPassData.YCoordinateCalculator, isDigitalLine, closeGaps);
            }
            finally
            {
                pen?.Dispose();
            }
        }
    }
}
