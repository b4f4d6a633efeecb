namespace SciChart.Charting.Visuals.RenderableSeries.HitTesters
{
    using System;
    using System.Windows;

    using SciChart.Charting.Common.Extensions;
    using SciChart.Charting.Model.DataSeries;
    using SciChart.Charting.Numerics.CoordinateCalculators;
    using SciChart.Charting.StrategyManager;
    using SciChart.Core.Extensions;
    using SciChart.Data.Model;
    using SciChart.Drawing.Utility;

    /// <summary>
    /// Hit tester for polar lines; in Straight connection mode, distances are measured on straight
    /// segments in screen space after clipping to the visible disc.
    /// </summary>
    internal class PolarLineSeriesHitTestProvider : LineSeriesHitTestProvider
    {
        public PolarLineSeriesHitTestProvider(PolarLineRenderableSeries renderableSeries)
            : base(renderableSeries)
        {
        }

        /// <summary>
        /// Search for the data point being close to the hit tested point. 
        /// </summary>
        /// <param name="hitTestRadiusInPixels">The hit tested radius in pixels.</param>
        /// <param name="searchMode">The search mode to use nearest, exact, or exact to normalized data series bounds.</param>
        /// <param name="dataSeries">The data series.</param>
        /// <param name="mouseDataPoint">The calculated mouse data point.</param>
        /// <param name="xyScaleRatio">The x axis max to y axis max ratio.</param>
        /// <param name="xUnitsPerPixel">The value of one pixel units.</param>
        /// <returns>The index of data value in data series (or -1 if not found).</returns>
        protected override int FindClosestPointIndex(double hitTestRadiusInPixels, SearchMode searchMode, IDataSeries dataSeries, Tuple<IComparable, IComparable> mouseDataPoint, double xyScaleRatio, double xUnitsPerPixel)
        {
            var series = (PolarLineRenderableSeries) RenderableSeries;
            // Only the nearest search in Straight connection mode uses segment distance; every
            // other combination keeps the base point-based search.
            if (series.ConnectionMode != PolarLineConnectionMode.Straight || searchMode != SearchMode.Nearest)
            {
                return base.FindClosestPointIndex(hitTestRadiusInPixels, searchMode, dataSeries, mouseDataPoint, xyScaleRatio, xUnitsPerPixel);
            }

            var rpd = series.CurrentRenderPassData;
            // Without a polar calculator there is no start angle or disc, so the base search is
            // used unchanged.
            var calc = (rpd == null ? null : rpd.XCoordinateCalculator) as PolarCoordinateCalculator; 
            if (calc == null)
            {
                return base.FindClosestPointIndex(hitTestRadiusInPixels, searchMode, dataSeries, mouseDataPoint, xyScaleRatio, xUnitsPerPixel);
            }

            var originalClosestIndex = base.FindClosestPointIndex(hitTestRadiusInPixels, searchMode, dataSeries, mouseDataPoint, xyScaleRatio, xUnitsPerPixel);

            // A hit on a segment needs at least two points; a negative base result means nothing
            // was found and is returned as is.
            if (originalClosestIndex < 0 || dataSeries.Count < 2)
            {
                return originalClosestIndex;
            }

            var transformation = rpd.TransformationStrategy;

            var yAxis = rpd.YCoordinateCalculator;
            var xAxis = rpd.XCoordinateCalculator;
            var startAngle = calc.StartAngle;
            var radius = PolarGeometry.GetRadius(transformation.ViewportSize);

            var hitTestPointX = xAxis.GetCoordinate(mouseDataPoint.Item1.ToDouble());
            var hitTestPointY = yAxis.GetCoordinate(mouseDataPoint.Item2.ToDouble());

            // The start angle is removed before the reverse transform so the pointer lands in the
            // same frame as the segment ends below.
            var hitTestPoint = transformation.ReverseTransform(new Point(hitTestPointX - startAngle, hitTestPointY));

            // To avoid the point being not found the range around the closest point have to be checked.
            const int rangeToExpandSearch = 2;
            var startSearchIndex = Math.Max(0, originalClosestIndex - rangeToExpandSearch);
            // The upper bound is Count - 2 because each index i stands for the segment from i to i
            // + 1. With a base index of 5 in a 7-point series, segments 3 to 5 are checked.
            var endSearchIndex = Math.Min(dataSeries.Count - 2, originalClosestIndex + rangeToExpandSearch);

            double minDist = double.MaxValue;
            int resultIndex = originalClosestIndex;
            for (int i = startSearchIndex; i <= endSearchIndex; i++)
            {
                var startPointRaw = GetCoordinateForDataPoint(((IComparable)dataSeries.XValues[i]).ToDouble(), ((IComparable)dataSeries.YValues[i]).ToDouble());
                var endPointRaw = GetCoordinateForDataPoint(((IComparable)dataSeries.XValues[i + 1]).ToDouble(), ((IComparable)dataSeries.YValues[i + 1]).ToDouble());

                var x1 = startPointRaw.X;
                var y1 = startPointRaw.Y;
                var x2 = endPointRaw.X;
                var y2 = endPointRaw.Y;

                // A segment that lies wholly outside the visible disc can never be the nearest
                // one, so it is skipped.
                if (!TryCorrectForVisibleRange(radius, ref x1, ref y1, ref x2, ref y2))
                {
                    continue;
                }

                var startPoint = transformation.ReverseTransform(new Point(x1 - startAngle, y1));
                var endPoint = transformation.ReverseTransform(new Point(x2 - startAngle, y2));

                var dist = PointUtil.DistanceFromLine(hitTestPoint, startPoint, endPoint, isLineSegment: true);

                if (dist < minDist)
                {
                    minDist = dist;
                    // The result is the start index of the nearest segment. If every segment is
                    // clipped away, the base index is kept.
                    resultIndex = i;
                }
            }

            return resultIndex;
        }

        /// <summary>
        /// Check the data point to be the hit tested point. 
        /// </summary>
        /// <param name="rawPoint">The raw point tested for hit.</param>
        /// <param name="nearestHitResult">The outcome data need to be corrected.</param>
        /// <param name="hitTestRadius">The hit tested radius.</param>
        /// <returns>The hit tested point.</returns>
        protected override HitTestInfo InterpolatePoint(Point rawPoint, HitTestInfo nearestHitResult, double hitTestRadius)
        {
            var series = (PolarLineRenderableSeries)RenderableSeries;
            if (series.ConnectionMode != PolarLineConnectionMode.Straight)
            {
                return base.InterpolatePoint(rawPoint, nearestHitResult, hitTestRadius);
            }

            var rpd = series.CurrentRenderPassData;
            var calc = (rpd == null ? null : rpd.XCoordinateCalculator) as PolarCoordinateCalculator;

            if (calc == null || nearestHitResult.IsEmpty())
            {
                return base.InterpolatePoint(rawPoint, nearestHitResult, hitTestRadius);
            }

            var data = series.DataSeries;
            var firstIndex = nearestHitResult.DataSeriesIndex;
            var secondIndex = firstIndex + 1;

            // The last point has no following segment, so the result is returned unchanged.
            if (secondIndex >= data.Count)
            {
                return nearestHitResult;
            }

            var x1 = ((IComparable)data.XValues[firstIndex]).ToDouble();
            var y1 = ((IComparable)data.YValues[firstIndex]).ToDouble();

            var x2 = ((IComparable)data.XValues[secondIndex]).ToDouble();
            var y2 = ((IComparable)data.YValues[secondIndex]).ToDouble();

            var transformation = rpd.TransformationStrategy;

            var startAngle = calc.StartAngle;
            var xAxis = rpd.XCoordinateCalculator;
            var yAxis = rpd.YCoordinateCalculator;

            var startPointRaw = GetCoordinateForDataPoint(x1, y1);
            var endPointRaw = GetCoordinateForDataPoint(x2, y2);

            var radius = PolarGeometry.GetRadius(transformation.ViewportSize);

            var x1coord = startPointRaw.X;
            var y1coord = startPointRaw.Y;

            var x2coord = endPointRaw.X;
            var y2coord = endPointRaw.Y;

            // When the segment is fully outside the disc, the result is returned unchanged.
            if (!TryCorrectForVisibleRange(radius, ref x1coord, ref y1coord, ref x2coord, ref y2coord))
            {
                return nearestHitResult;
            }

            var unshiftedStartPoint = transformation.ReverseTransform(new Point(x1coord - startAngle, y1coord));
            var unshiftedEndPoint = transformation.ReverseTransform(new Point(x2coord - startAngle, y2coord));

            // transform hitTest point to the same coordinates as the segment
            var unshiftedHtPoint = transformation.ReverseTransform(rawPoint);

            var segmentDeltaX = unshiftedEndPoint.X - unshiftedStartPoint.X;
            var segmentDeltaY = unshiftedEndPoint.Y - unshiftedStartPoint.Y;

            var segmentLengthSquared = segmentDeltaX * segmentDeltaX + segmentDeltaY * segmentDeltaY;

            double t;
            if (segmentLengthSquared > 0.0)
            {
                // Projection of the pointer onto the segment, clamped to the ends. For a segment
                // from (0,0) to (10,0) and a pointer at (4,3), t = 40 / 100 = 0.4, giving the
                // point (4,0).
                t = Math.Max(0.0, Math.Min(1.0, ((unshiftedHtPoint.X - unshiftedStartPoint.X) * segmentDeltaX + (unshiftedHtPoint.Y - unshiftedStartPoint.Y) * segmentDeltaY) / segmentLengthSquared));
            }
            else
            {
                // A zero-length segment would divide by zero, so its start point is used.
                t = 0.0;
            }

            var interpolatedPoint = new Point(unshiftedStartPoint.X + t * segmentDeltaX, unshiftedStartPoint.Y + t * segmentDeltaY);
            var modifiedPoint = transformation.Transform(interpolatedPoint);

            // The start angle removed earlier is added back before converting to data values.
            nearestHitResult.XValue = xAxis.GetDataValue(modifiedPoint.X + startAngle);
            nearestHitResult.YValue = yAxis.GetDataValue(modifiedPoint.Y);
            nearestHitResult.HitTestPoint = modifiedPoint;
            nearestHitResult.IsHit = PointUtil.DistanceFromLine(unshiftedHtPoint, unshiftedStartPoint, unshiftedEndPoint, isLineSegment: true) < hitTestRadius;
            // The index moves to whichever end point the projected spot is closer to. With t = 0.4
            // it stays on the first index.
            nearestHitResult.DataSeriesIndex = (t < 0.5) ? firstIndex : secondIndex;

            return nearestHitResult;
        }

        /// <summary>
        /// Check if the current data segment is hit tested.
        /// The data segment is part of the line connecting the previous and next data points.
        /// </summary>
        /// <param name="rawPoint">The raw point to be hit tested.</param>
        /// <param name="nearestHitResult">The nearest hit result.</param>
        /// <param name="hitTestRadius">The hit tested radius.</param>
        /// <param name="previousDataPoint">The previous data point plotted on points.</param>
        /// <param name="nextDataPoint">The next data point plotted on points.</param>
        /// <returns>True if the segment is hit tested otherwise false.</returns>
        protected override bool IsHitTest(Point rawPoint, HitTestInfo nearestHitResult, double hitTestRadius, Point previousDataPoint, Point nextDataPoint)
        {
            var series = (PolarLineRenderableSeries)RenderableSeries;
            if (series.ConnectionMode != PolarLineConnectionMode.Straight)
            {
                return base.IsHitTest(rawPoint, nearestHitResult, hitTestRadius, previousDataPoint, nextDataPoint);
            }

            var rpd = series.CurrentRenderPassData;
            var calc = (rpd == null ? null : rpd.XCoordinateCalculator) as PolarCoordinateCalculator;

            if (calc == null)
            {
                return base.IsHitTest(rawPoint, nearestHitResult, hitTestRadius, previousDataPoint, nextDataPoint);
            }

            var transformation = rpd.TransformationStrategy;

            var startAngle = calc.StartAngle;

            var startPointRaw = GetCoordinateForDataPoint(previousDataPoint.X, previousDataPoint.Y);
            var endPointRaw = GetCoordinateForDataPoint(nextDataPoint.X, nextDataPoint.Y);

            var radius = PolarGeometry.GetRadius(transformation.ViewportSize);

            var x1 = startPointRaw.X;
            var y1 = startPointRaw.Y;

            var x2 = endPointRaw.X;
            var y2 = endPointRaw.Y;

            if (!TryCorrectForVisibleRange(radius, ref x1, ref y1, ref x2, ref y2))
            {
                return false;
            }

            var startPoint = transformation.ReverseTransform(new Point(x1 - startAngle, y1));
            var endPoint = transformation.ReverseTransform(new Point(x2 - startAngle, y2));

            return PointUtil.DistanceFromLine(transformation.ReverseTransform(rawPoint), startPoint, endPoint, isLineSegment: true) < hitTestRadius;
        }

        /// <summary>
        /// Liang-Barsky clipping of the segment to radius 0..treshold (Y) and angle 0..360 (X). On
        /// success the ends are replaced by the clipped ends; on failure they are left unchanged.
        /// </summary>
        private static bool TryCorrectForVisibleRange(double treshold, ref double x1, ref double y1, ref double x2, ref double y2)
        {
            var x2MinusX1 = x2 - x1;
            var y2MinusY1 = y2 - y1;

            // correct for the visible range (radius from 0 to treshold, angle from 0 to 360)
            double t1 = 0.0f, t2 = 1.0f;

            // Each call narrows the parameter range [t1, t2] against one edge: radius >= 0, radius
            // <= treshold, angle >= 0 and angle <= 360.
            if (!ClipCheck(-y2MinusY1, y1, ref t1, ref t2))
            {
                return false;
            }
            if (!ClipCheck(y2MinusY1, treshold - y1, ref t1, ref t2))
            {
                return false;
            }
            if (!ClipCheck(-x2MinusX1, x1, ref t1, ref t2))
            {
                return false;
            }
            if (!ClipCheck(x2MinusX1, 360.0 - x1, ref t1, ref t2))
            {
                return false;
            }

            // An empty parameter range means no part of the segment is inside the visible range.
            if (t1 > t2)
            {
                // reject the point as not visible
                return false;
            }

            var clippedY1 = y1 + t1 * y2MinusY1;
            var clippedY2 = y1 + t2 * y2MinusY1;
            var clippedX1 = x1 + t1 * x2MinusX1;
            var clippedX2 = x1 + t2 * x2MinusX1;

            y1 = clippedY1;
            y2 = clippedY2;
            x1 = clippedX1;
            x2 = clippedX2;
            return true;
        }

        /// <summary>
        /// Tests one edge of the clip box. A negative denominator means the segment enters across
        /// this edge, so tE may rise; a positive one means it leaves, so tL may fall. It returns
        /// false once the range becomes empty.
        /// </summary>
        private static bool ClipCheck(double denominator, double numerator, ref double tE, ref double tL)
        {
            const double epsilon = 1e-10;
            var t = Math.Abs(denominator);

            // The epsilon guards against dividing by a near-zero denominator.
            if (t < epsilon)
            {
                // line is parallel to the edge
                // so check which side of the line is invisible
                return numerator >= 0;
            }

            double r = numerator / denominator;

            if (denominator < 0)
            {
                if (r > tL)
                {
                    return false;
                }

                if (r > tE)
                {
                    tE = r;
                }
            }
            else
            {
                if (r < tE)
                {
                    return false;
                }

                if (r < tL)
                {
                    tL = r;
                }
            }

            return true;
        }
    }
}
