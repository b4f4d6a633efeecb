/*
 * Hit-tests a vector field laid out on a uniform grid. The mouse pixel is turned into data values
 * and snapped by rounding to the nearest grid node, clamped to the grid edges. The arrow at that
 * node is rebuilt with the same endpoint routine used for drawing, and the hit is decided by the
 * pixel distance from the mouse to the arrow's shaft. The result is assembled by the base class
 * helpers and reports the node and its vector, not the mouse position.
 */
using System;
using System.Windows;
using SciChart.Charting.Visuals.RenderableSeries.DrawingProviders;

namespace SciChart.Charting.Visuals.RenderableSeries.HitTesters
{
    public sealed class UniformVectorFieldHitTestProvider : VectorFieldHitTestProviderBase
    {
        public UniformVectorFieldHitTestProvider(VectorFieldRenderableSeries renderableSeries)
            : base(renderableSeries)
        {
        }

        protected override HitTestInfo HitTestInternal(Point rawPoint, double hitTestRadius, bool interpolate)
        {
            var renderableSeries = this.RenderableSeries;
            var renderPassData = renderableSeries?.CurrentRenderPassData;
            var dataSeries = renderableSeries?.DataSeries;
            var vectorFieldSource = dataSeries as IVectorFieldSource;

            // A missing series, an empty series, a source that is not an IVectorFieldSource, or no
            // render pass data all give an empty result.
            if (dataSeries == null || dataSeries.Count == 0 || vectorFieldSource == null || renderPassData == null)
            {
                return HitTestInfo.Empty;
            }

            var visibleIndices = renderableSeries.GetVisibleIndices();
            if (visibleIndices.Count == 0)
            {
                return HitTestInfo.Empty;
            }

            var xCalc = renderPassData.XCoordinateCalculator;
            var yCalc = renderPassData.YCoordinateCalculator;

            double x = xCalc.GetDataValue(rawPoint.X);
            double y = yCalc.GetDataValue(rawPoint.Y);

            int XCount = vectorFieldSource.XCount;
            int YCount = vectorFieldSource.YCount;
            double XStart = vectorFieldSource.XStart;
            double XStep = vectorFieldSource.XStep;
            double YStart = vectorFieldSource.YStart;
            double YStep = vectorFieldSource.YStep;

            // Math.Round rounds halves to even, e.g. XStart 0, XStep 2 and x = 5 give 2.5, which
            // becomes 2. A mouse past either edge clamps to the first or last column, so there is
            // always a node.
            int i = (int)Math.Round((x - XStart) / XStep);
            if (i < 0)
            {
                i = 0;
            }
            else if (i >= XCount)
            {
                i = XCount - 1;
            }

            int j = (int)Math.Round((y - YStart) / YStep);
            if (j < 0)
            {
                j = 0;
            }
            else if (j >= YCount)
            {
                j = YCount - 1;
            }

            // Nodes are numbered column by column, e.g. YCount 10, i = 2, j = 3 gives index 23.
            int globalDataPointIndex = i * YCount + j;

            // A node outside the visible indices still produces a full result, but IsHit stays
            // false.
            bool hitVisibleIndex = false;
            foreach (var visibleIndex in visibleIndices)
            {
                if (visibleIndex == globalDataPointIndex)
                {
                    hitVisibleIndex = true;
                    break;
                }
            }

            double[,] xVectors = vectorFieldSource.GetDxSource();
            double[,] yVectors = vectorFieldSource.GetDySource();

            // The vector arrays are indexed [i, j], the same way as the node.
            double vx = xVectors[i, j];
            double vy = yVectors[i, j];
            double magnitude = Math.Sqrt(vx * vx + vy * vy);

            // The base is the node position in data units, not the mouse position.
            double xBase = XStart + i * XStep;
            double yBase = YStart + j * YStep;

            double pixelBaseX = xCalc.GetCoordinate(xBase);
            double pixelBaseY = yCalc.GetCoordinate(yBase);

            // The shared endpoint calculation applies LengthMode, MagnitudeScale and PixelLength,
            // so the arrow tested here has the same shape as the one drawn.
            VectorFieldDrawingProviderBase.ComputeVectorEndpoints(
                xBase,
                yBase,
                vx,
                vy,
                magnitude,
                pixelBaseX,
                pixelBaseY,
                xCalc,
                yCalc,
                renderableSeries.LengthMode,
                renderableSeries.MagnitudeScale,
                renderableSeries.PixelLength,
                out double headX,
                out double headY);

            double effectiveHitRadius = this.GetEffectiveHitRadius(hitTestRadius);

            // The distance is taken to the segment from the base to the head, and a distance equal
            // to the radius counts as a hit.
            double dist = PointToSegmentDistance(rawPoint, pixelBaseX, pixelBaseY, headX, headY);
            bool isHit = hitVisibleIndex && dist <= effectiveHitRadius;

            return BuildHitTestInfo(
                globalDataPointIndex,
                xBase,
                yBase,
                vx,
                vy,
                magnitude,
                pixelBaseX,
                pixelBaseY,
                isHit,
                vectorFieldSource);
        }
    }
}
