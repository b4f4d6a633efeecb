using System;
using System.Windows;
using SciChart.Core.Extensions;
using SciChart.Charting.Common.Extensions;
using SciChart.Charting.Visuals.Axes;
using SciChart.Charting.Visuals.RenderableSeries;
using SciChart.Drawing.Utility;
using SciChart.Charting.Visuals.RenderableSeries.HitTesters;

namespace SciChart.Charting.Visuals.RenderableSeries.HitTesters
{
    /// <summary>
    /// Hit testing for a filled mountain: a point counts as hit if it touches the line or lies
    /// inside the filled area between the line and the zero line.
    /// </summary>
    public class MountainSeriesHitTestProvider : DefaultHitTestProvider<FastMountainRenderableSeries>
    {
        /// <summary>
        /// Set by HitTestInternal and read by NearestHitResult, so it only reflects the latest
        /// HitTestInternal call on this instance.
        /// </summary>
        bool isInterpolated;
        public MountainSeriesHitTestProvider(FastMountainRenderableSeries renderSeries)
                : base(renderSeries)
        {
        }

        protected override HitTestInfo NearestHitResult(Point mouseRawPoint, double hitTestRadiusInPixels, SearchMode searchMode, bool considerYCoordinateForDistanceCalculation)
        {
            // With interpolation on, the radius is forced to zero, so the base search is not
            // widened by the radius.
            hitTestRadiusInPixels = isInterpolated ? 0.0 : hitTestRadiusInPixels;
            return base.NearestHitResult(mouseRawPoint, hitTestRadiusInPixels, searchMode, considerYCoordinateForDistanceCalculation);
        }

        protected override HitTestInfo HitTestInternal(Point rawPoint, double hitTestRadius, bool interpolate)
        {
            // Must be stored before the base call, because the base call reaches NearestHitResult,
            // which reads this flag.
            isInterpolated = interpolate;
            return base.HitTestInternal(rawPoint, hitTestRadius, interpolate);
        }

        protected override bool IsHitTest(Point rawPoint, HitTestInfo nearestHitResult, double hitTestRadius, Point previousDataPoint, Point nextDataPoint)
        {
            // A point belongs to a mountain area if it hits a line or if it lies to the bottom to it.
            // You could have three cases when a point lies to the bottom to a segment:

            // Value of a mouse point is between previous and next data values, which means that the mouse point is near to the segment and two areas: top-left (between segment and y-axis) and top-right
            // This case is processed by the base class.
            var result = base.IsHitTest(rawPoint, nearestHitResult, hitTestRadius, previousDataPoint, nextDataPoint);
            if (result) return true;

            var mouseHitValue = GetHitDataValue(rawPoint);

            // Only mouse positions whose X lies within the segment's X range and whose nearest Y
            // is not NaN are tested against the fill; everything else keeps the base result.
            if (mouseHitValue.Item1.ToDouble() >= previousDataPoint.X &&
                mouseHitValue.Item1.ToDouble() <= nextDataPoint.X &&
                !Double.IsNaN(nearestHitResult.YValue.ToDouble()))
            {
                // Value of a mouse point isn't between previous and next data values, but it lies to the bottom to a segment:

                var mouseHit = new Point(mouseHitValue.Item1.ToDouble(), mouseHitValue.Item2.ToDouble());
                // Both triangle tests use the series' zero line as the bottom of the fill, not the
                // axis edge.
                var zeroLineY = RenderableSeries.ZeroLineY;
                var pr1 = new Point(previousDataPoint.X, zeroLineY);
                var pr2 = new Point(nextDataPoint.X, zeroLineY);

                // True when previousDataPoint and nextDataPoint lie on opposite sides of the zero
                // line, i.e. the segment crosses it.
                bool signFlag = PointUtil.LiesToTheLeft(previousDataPoint, pr1, pr2) ^
                                PointUtil.LiesToTheLeft(nextDataPoint, pr1, pr2);

                if (!signFlag)
                {
                    // Second case: if segment and Y=0 are NOT crossed
                    // The data point belongs the area when it lies in the triangle between previousDataPoint, Xof(previousDataPoint), Xof(nextDataPoint) or
                    // in a triangle between previousDataPoint, nextDataPoint, Xof(nextDataPoint).
                    result = result || (PointUtil.IsPointInTriangle(mouseHit, pr1, pr2, previousDataPoint) ||
                             PointUtil.IsPointInTriangle(mouseHit, previousDataPoint, pr2, nextDataPoint));
                }
                else
                {
                    // Third case: if segment and Y=0 are crossed
                    PointUtil.Line zeroSegment = new PointUtil.Line(pr1, pr2);
                    var segment2 = new PointUtil.Line(previousDataPoint, nextDataPoint);
                    Point crossingPoint;
                    // The crossing point splits the fill into two triangles, one above and one
                    // below the zero line.
                    PointUtil.LineIntersection2D(zeroSegment, segment2, out crossingPoint);
                    // The data point belongs the area when it lies in the triangle between pr1, previousDataPoint, crossingPoint or
                    // in a triangle between crossingPoint, pr2, nextDataPoint
                    result = result || (PointUtil.IsPointInTriangle(mouseHit, pr1, previousDataPoint, crossingPoint) ||
                                        PointUtil.IsPointInTriangle(mouseHit, crossingPoint, pr2, nextDataPoint));
                }
            }

            return result;
        }
    }
}
