/*
 * Base for drawing providers of series with X, Y and Z values; it adds a step that lets a palette
 * provider restyle a point marker at a given point index. The override request includes that
 * point's metadata when the data series has any.
 */
using SciChart.Charting.Model.DataSeries;
using SciChart.Charting.Visuals.PaletteProviders;
using SciChart.Charting.Visuals.PointMarkers;
using SciChart.Drawing.Common;

namespace SciChart.Charting.Visuals.RenderableSeries.DrawingProviders
{
    /// <summary>
    /// Implements drawing functionality for <see cref="IRenderableSeries"/> with X, Y and Z values
    /// </summary>
    /// <typeparam name="TRenderableSeries">The type of <see cref="IRenderableSeries"/></typeparam>
    public abstract class BaseTernarySeriesDrawingProvider<TRenderableSeries> : BaseDrawingProvider<TRenderableSeries> where TRenderableSeries : ITernaryRenderableSeries
    {
        protected BaseTernarySeriesDrawingProvider(TRenderableSeries renderableSeries) : base(renderableSeries) { }

        protected void UsePointMarkerPaletteProvider(IPaletteProvider provider, IPointMarker pointMarker, int index)
        {
            // Providers that are not point-marker palette providers leave the marker untouched.
            var pointPalette = provider as IPointMarkerPaletteProvider;

            if (pointPalette != null)
            {
                // Metadata is read at the same index as the point, so the index must be within the
                // metadata's range.
                IPointMetadata meta = RenderableSeries.DataSeries.HasMetadata ? RenderableSeries.DataSeries.Metadata[index] : null;
                PointPaletteInfo? markerInfo = pointPalette.OverridePointMarker(RenderableSeries, index, meta);

                if (markerInfo.HasValue)
                {
                    // A null stroke or fill in the override keeps the marker's current value.
                    pointMarker.Stroke = markerInfo.Value.Stroke ?? pointMarker.Stroke;
                    pointMarker.Fill = markerInfo.Value.Fill ?? pointMarker.Fill;
                }
            }
        }
    }
}
