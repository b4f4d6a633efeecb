using SciChart.Charting.Model.DataSeries;
using SciChart.Charting.Visuals.PaletteProviders;
using SciChart.Charting.Visuals.PointMarkers;
using SciChart.Data.Model;
using SciChart.Drawing.Common;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SciChart.Charting.Visuals.RenderableSeries.DrawingProviders
{
    /// <summary>
    /// Draws the PointMarker by datapoint for an <see cref="IRenderableSeries" />
    /// </summary>
    public class LegacyPointMarkerRenderer
    {
        private readonly IPointMarker _pointMarker;
        private readonly IPointMarker _selectedPointMarker;
        private readonly IRenderableSeries _renderSeries;
        private readonly IPointMarkerPaletteProvider _pointMarkerPaletteProvider;

        private readonly bool _hasMetadata;
        private readonly IList<IPointMetadata> _metadata;

        /// <summary>
        /// Constructs an instance of <see cref="LegacyPointMarkerRenderer"/>
        /// </summary>
        /// <param name="renderSeries">The parent <see cref="IRenderableSeries"/></param>
        /// <param name="pointMarker">The PointMarker to draw for each point</param>
        /// <param name="selectedPointMarker">The PointMarker to draw for each selected point</param>
        public LegacyPointMarkerRenderer(IRenderableSeries renderSeries, IPointMarker pointMarker, IPointMarker selectedPointMarker)
        {
            _renderSeries = renderSeries;
            
            // A series with no DataSeries is treated as having no metadata, so the per-point
            // lookup below never touches a null list.
            _hasMetadata = _renderSeries.DataSeries?.HasMetadata ?? false;
            _metadata = renderSeries.DataSeries?.Metadata;

            _selectedPointMarker = selectedPointMarker;
            // Only a palette provider implementing IPointMarkerPaletteProvider takes part; any
            // other provider type leaves this null and per-point colouring is skipped.
            _pointMarkerPaletteProvider = renderSeries.PaletteProvider as IPointMarkerPaletteProvider;
            _pointMarker = pointMarker;
        }

        /// <summary>
        /// Draws the data for this <see cref="LegacyPointMarkerRenderer"/>
        /// </summary>
        /// <param name="renderContext">The <see cref="IRenderContext2D"/> to draw onto</param>
        /// <param name="pointSeries">The <see cref="IPointSeries" /> returned by the DataSeries.GetPointSeries()</param>
        /// <param name="renderPassData">The <see cref="IRenderPassData" /> containing axis coordinates information</param>
        public void Draw(IRenderContext2D renderContext, IPointSeries pointSeries, IRenderPassData renderPassData)
        {
            IPointMarkerPathContextFactory pointMarkerDrawingContextFactory = null;
            IPointMarkerPathContextFactory selectedPointMarkerDrawingContextFactory = null;

            // Create a PointMarkerDrawingContext, which is an IPathContext describing how to draw a pointmarker. This can be reused
            if (_pointMarker != null)
            {
                pointMarkerDrawingContextFactory = SeriesDrawingHelpersFactory.GetPointMarkerPathFactory(renderContext, renderPassData, _pointMarker);
            }

            // Each factory is created once per draw and reused for every point; a null marker
            // leaves its factory null.
            if (_selectedPointMarker != null)
            {
                selectedPointMarkerDrawingContextFactory = SeriesDrawingHelpersFactory.GetPointMarkerPathFactory(renderContext, renderPassData, _selectedPointMarker);
            }

            // Next we create a function to generate the fill/stroke for the pointmarker.
            // It's a way for users to override fill/stroke per point-marker.
            Func<int, double, double, IPathColor> strokeAndFillFunc = null;

            // The colour override is built only when there is a normal point marker to colour;
            // selected points get no override function here.
            if (_pointMarker != null && (_pointMarkerPaletteProvider != null))
            {
                var strokeAndFill = default(PathColorPair);
                
                // One PathColorPair is captured and rewritten on every call, so each returned
                // value reflects only the latest point; a caller that keeps a result must copy it
                // before the next call.
                strokeAndFillFunc = (index, x, y) =>
                {
                    // Metadata is indexed by the same index passed to the palette provider, so the
                    // metadata list must be at least as long as the highest point index drawn.
                    var metadata = _hasMetadata ? _metadata[index] : null;
                    
                    // Get the stroke and fill from the point marker palette provider
                    PointPaletteInfo? paletteInfo = _pointMarkerPaletteProvider.OverridePointMarker(_renderSeries, index, metadata);
                    if (paletteInfo != null)
                    {
                        strokeAndFill.Fill = paletteInfo.Value.Fill;
                        strokeAndFill.Stroke = paletteInfo.Value.Stroke;
                    }
                    else
                    {
                        // Both colours are cleared when the provider declines a point, so a
                        // previous point's override never carries over to this one.
                        strokeAndFill.Stroke = null;
                        strokeAndFill.Fill = null;
                    }
                    return strokeAndFill;
                };
            }

            // Finally draw the point markers using the pre-generated pointMarkerDrawingContext factories
            PointMarkerDrawing.DrawPointMarkersWithColor(pointMarkerDrawingContextFactory, selectedPointMarkerDrawingContextFactory, strokeAndFillFunc, pointSeries, _metadata, renderPassData.XCoordinateCalculator, renderPassData.YCoordinateCalculator);
        }
    }
}
