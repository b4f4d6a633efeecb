/*
 * Draws point markers for a point series by picking marker painters and feeding them each point's
 * data values and screen coordinates. DrawPointMarkersWithColor builds a painter for all points
 * when a pen factory is given, and one for selected points when an outline factory and non-empty
 * metadata are given. It wraps them in a composite when both factories are present. DrawMarkers
 * then walks the series in order, calling BeginMarker for the first point, MoveMarkerTo for each
 * later non-NaN point and EndMarker once at the end.
 */
using System;
using System.Collections.Generic;
using SciChart.Charting.Model.DataSeries;
using SciChart.Charting.Numerics.CoordinateCalculators;
using SciChart.Core.Extensions;
using SciChart.Data.Extensions;
using SciChart.Data.Model;
using SciChart.Drawing.Common;

internal static class PointMarkerDrawing
{
    public static void DrawPointMarkers(IPointMarkerPathContextFactory penContextFactory, IPointMarkerPathContextFactory outlineEffectPenContextFactory, IPointSeries series, IList<IPointMetadata> metadata, ICoordinateCalculator<double> xCalc, ICoordinateCalculator<double> yCalc)
    {
        // Passing null as the colour function leaves the fill function unset, and
        // ColorFunctionHolder records its absence.
        DrawPointMarkersWithColor(penContextFactory, outlineEffectPenContextFactory, null, series, metadata, xCalc, yCalc);
    }

    public static void DrawPointMarkersWithColor(IPointMarkerPathContextFactory penContextFactory, IPointMarkerPathContextFactory outlineEffectPenContextFactory, Func<int, double, double, IPathColor> getFillColor, IPointSeries series, IList<IPointMetadata> metadata, ICoordinateCalculator<double> xCalc, ICoordinateCalculator<double> yCalc)
    {
        MarkerPainter pointMarkerRenderer = null;
        MarkerPainter selectedMarkerRenderer = null;
        MarkerPainter markerPainter = null;

        // Create marker painters

        // Markers of all points
        if (penContextFactory != null)
        {
            pointMarkerRenderer = new PointMarkerPathRenderer(new ColorFunctionHolder(getFillColor), penContextFactory);
            markerPainter = pointMarkerRenderer;
        }

        // Markers of selected points
        if (outlineEffectPenContextFactory != null)
        {
            if (!metadata.IsNullOrEmpty())
            {
                selectedMarkerRenderer = new SelectedPointMarkerRenderer(outlineEffectPenContextFactory, metadata);
                // Assigning here means that when only the outline factory is given, the
                // selected-point painter is the sole painter.
                markerPainter = selectedMarkerRenderer;
            }
        }

        // No painter created? Do nothing
        if (markerPainter == null)
        {
            // Reached when no pen factory is given and the outline factory is missing or the
            // metadata is null or empty.
            return;
        }

        // Combine painters into a composite painter
        if (penContextFactory != null && outlineEffectPenContextFactory != null)
        {
            // Both painters are wrapped in one composite, so DrawMarkers always works with a
            // single painter.
            markerPainter = new CompositePointMarkerRenderer(pointMarkerRenderer, selectedMarkerRenderer);
        }

        // Now draw series using selected painter
        DrawMarkers(markerPainter, series, xCalc, yCalc);
    }

    private static void DrawMarkers(MarkerPainter markerPainter, IPointSeries series, ICoordinateCalculator<double> xCalc, ICoordinateCalculator<double> yCalc)
    {
        // A non-horizontal x calculator marks a vertical chart, where the x and y screen
        // coordinates are swapped before they reach the painter.
        var isVerticalChart = !xCalc.IsHorizontalAxisCalculator;
        var indexes = series.Indexes.Items;
        var xValues = new XValueProvider(series, xCalc is ICategoryCoordinateCalculator);
        var yValues = series.YValues.Items;
        var count = series.Count;

        // Get values and coordinates at index 0
        var indexOfPoint = indexes[0];
        var x1 = xValues[0];
        var y1 = yValues[0];
        var xCoord = xCalc.GetCoordinate(x1);
        var yCoord = yCalc.GetCoordinate(y1);

        // Swap things around
        var swapped = isVerticalChart ? yCoord : xCoord;
        yCoord = isVerticalChart ? xCoord : yCoord;
        xCoord = swapped;

        // Draw first marker
        if (!double.IsNaN(y1))
        {
            // A NaN first y skips BeginMarker, but later valid points still go to MoveMarkerTo.
            markerPainter.BeginMarker(x1, y1, xCoord, yCoord, indexOfPoint);
        }

        // Draw main body
        for (var i = 1; i < count; i++)
        {
            indexOfPoint = indexes[i];
            x1 = xValues[i];
            var y = yValues[i];
            // NaN y values are gaps: no coordinates are computed and no marker call is made for
            // them.
            if (!double.IsNaN(y))
            {
                xCoord = xCalc.GetCoordinate(x1);
                yCoord = yCalc.GetCoordinate(y);

                // Swap things around
                swapped = isVerticalChart ? yCoord : xCoord;
                yCoord = isVerticalChart ? xCoord : yCoord;
                xCoord = swapped;

                markerPainter.MoveMarkerTo(x1, y, xCoord, yCoord, indexOfPoint);
            }
        }

        // EndMarker is called once after all points, whether or not a marker was begun.
        markerPainter.EndMarker();
    }

    /// <summary>
    /// Holds the optional per-point fill colour function, which takes an int and two doubles, with
    /// its null check done once at construction.
    /// </summary>
    internal class ColorFunctionHolder
    {
        private readonly Func<int, double, double, IPathColor> _colorFunction;
        private readonly bool _hasColorFunction;

        public ColorFunctionHolder(Func<int, double, double, IPathColor> colorFunction)
        {
            _colorFunction = colorFunction;
            _hasColorFunction = _colorFunction != null;
        }

        public bool HasColorFunction
        {
            get { return _hasColorFunction; }
        }

        public Func<int, double, double, IPathColor> ColorFunction
        {
            get { return _colorFunction; }
        }
    }
}
