/*
 * Finds the vector in a non-uniform vector field series that lies closest to a mouse point. Each
 * visible vector becomes a pixel segment from its start point to its computed end point. The
 * distance from the mouse point to each segment is measured, and the smallest distance wins. The
 * winning vector's data and pixel position go to BuildHitTestInfo, with a hit flag that says
 * whether that distance fell within the effective hit radius.
 */
using System;
using System.Windows;

using SciChart.Charting.Common.Extensions;
using SciChart.Charting.Numerics.CoordinateCalculators;
using SciChart.Charting.Visuals.Axes;
using SciChart.Charting.Visuals.RenderableSeries.DrawingProviders;

namespace SciChart.Charting.Visuals.RenderableSeries.HitTesters
{
    public sealed class NonUniformVectorFieldHitTestProvider : VectorFieldHitTestProviderBase
    {
        public NonUniformVectorFieldHitTestProvider(VectorFieldRenderableSeries renderableSeries)
            : base(renderableSeries)
        {
        }

        /// <inheritdoc />
        protected override HitTestInfo HitTestInternal(Point rawPoint, double hitTestRadius, bool interpolate)
        {
            var renderableSeries = RenderableSeries;
            var renderPassData = renderableSeries?.CurrentRenderPassData;
            var dataSeries = renderableSeries?.DataSeries;

            // Returns an empty result when there is no data, when the data series does not expose
            // the flat vector arrays, or before a render pass has supplied coordinate calculators.
            if (dataSeries == null || dataSeries.Count == 0
                || !(dataSeries is IFlatVectorFieldData vectorFieldDataSeries)
                || renderPassData == null)
            {
                return HitTestInfo.Empty;
            }

            var visiblePointIndices = renderableSeries.GetVisibleIndices();

            // Only indices the series reports as visible are searched, so with nothing visible
            // there is no candidate to return.
            if (visiblePointIndices.Count == 0)
            {
                return HitTestInfo.Empty;
            }

            var xCoordinateCalculator = renderPassData.XCoordinateCalculator;
            var yCoordinateCalculator = renderPassData.YCoordinateCalculator;

            var xCoords = vectorFieldDataSeries.GetFlatXValuesArrayForEditing();
            var yCoords = vectorFieldDataSeries.GetFlatYValuesArrayForEditing();
            var xDirectionCoords = vectorFieldDataSeries.GetFlatDXValuesArrayForEditing();
            var yDirectionCoords = vectorFieldDataSeries.GetFlatDYValuesArrayForEditing();
            var magnitudes = vectorFieldDataSeries.GetCachedMagnitudesArrayForEditing();

            int resultIndex = -1;
            var effectiveHitRadius = GetEffectiveHitRadius(hitTestRadius);
            var distanceFromRawPointToPointMin = Double.MaxValue;
            bool isHit;

            foreach (var visiblePointIndex in visiblePointIndices)
            {
                var x = xCoords[visiblePointIndex];
                var y = yCoords[visiblePointIndex];
                var xDir = xDirectionCoords[visiblePointIndex];
                var yDir = yDirectionCoords[visiblePointIndex];
                // With no cached magnitude array, the length is computed from the direction
                // components; for example, xDir 3 and yDir 4 give a magnitude of 5.
                var magn = magnitudes != null ? magnitudes[visiblePointIndex] : Math.Sqrt(xDir * xDir + yDir * yDir);

                var x1Coord = xCoordinateCalculator.GetCoordinate(x);
                var y1Coord = yCoordinateCalculator.GetCoordinate(y);

                // check if raw point is close to the drawn solid line
                double x2, y2;
                // The end point x2, y2 comes out in pixels and depends on the series' LengthMode,
                // MagnitudeScale and PixelLength, so the tested segment follows those settings.
                VectorFieldDrawingProviderBase.ComputeVectorEndpoints(x, y, xDir, yDir, magn, x1Coord, y1Coord,
                    xCoordinateCalculator, yCoordinateCalculator, renderableSeries.LengthMode,
                    renderableSeries.MagnitudeScale, renderableSeries.PixelLength, out x2, out y2);

                var distanceFromRawPointToPoint =
                    PointToSegmentDistance(rawPoint, x1Coord, y1Coord, x2, y2);

                // The strict less-than keeps the first of several equally distant vectors. A NaN
                // distance also fails this test and is skipped.
                if (!(distanceFromRawPointToPoint < distanceFromRawPointToPointMin))
                {
                    continue;
                }

                distanceFromRawPointToPointMin = distanceFromRawPointToPoint;
                resultIndex = visiblePointIndex;
            }

            // The index stays -1 only when no distance was below Double.MaxValue, for example when
            // every distance was NaN.
            if (resultIndex < 0)
            {
                return HitTestInfo.Empty;
            }

            // The nearest vector is returned even when it lies outside the radius; in that case
            // isHit is false.
            isHit = distanceFromRawPointToPointMin <= effectiveHitRadius;

            var resultXDir = xDirectionCoords[resultIndex];
            var resultYDir = yDirectionCoords[resultIndex];
            var resultMagn = magnitudes != null
                ? magnitudes[resultIndex]
                : Math.Sqrt(resultXDir * resultXDir + resultYDir * resultYDir);

            var resultX = xCoords[resultIndex];
            var resultXCoord = xCoordinateCalculator.GetCoordinate(resultX);

            var resultY = yCoords[resultIndex];
            var resultYCoord = yCoordinateCalculator.GetCoordinate(resultY);

            return BuildHitTestInfo(
                resultIndex, resultX, resultY, resultXDir, resultYDir, resultMagn,
                resultXCoord, resultYCoord, isHit, dataSeries
            );
        }
    }
}
