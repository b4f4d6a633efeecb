/*
 * Hit-tests a ternary polygon series by area: a point counts only when it lies inside the polygon
 * built from the series' data for the current render pass. When it is inside, the data values
 * under the mouse select a data index through the series' search. That index becomes a hit result
 * placed at the point's intersection coordinate.
 */
using System;
using System.Collections.Generic;
using SciChart.Charting.Common.Extensions;
using SciChart.Charting.Model.DataSeries;
using System.Linq;
using System.Windows;

namespace SciChart.Charting.Visuals.RenderableSeries.HitTesters
{
    public class TernaryPolygonSeriesHitTestProvider : TernarySeriesHitTestProvider
    {
        public TernaryPolygonSeriesHitTestProvider(TernaryPolygonRenderableSeries renderSeries) : base(renderSeries)
        {
                
        }

        protected override HitTestInfo NearestHitResult(Point mouseRawPoint, double hitTestRadiusInPixels,
            SearchMode searchMode, bool considerYCoordinateForDistanceCalculation)
        {
            // A NaN radius is rejected outright; a zero radius falls back to DefaultHitTestRadius
            // below.
            if (double.IsNaN(hitTestRadiusInPixels))
            {
                throw new ArgumentException("hitTestRadiusInPixels cannot be double.NaN");
            }
            var renderableSeries = (TernaryPolygonRenderableSeries)this.RenderableSeries;
            var dataSeries = renderableSeries.DataSeries;
            var hitTestDataValue = this.GetHitDataValue(mouseRawPoint);

            if (hitTestRadiusInPixels.CompareTo(0d) == 0)
            {
                hitTestRadiusInPixels = DefaultHitTestRadius;
            }

            var polygonPoints = this.RenderableSeries.GetPolygonPoints(dataSeries, this.RenderableSeries.CurrentRenderPassData, false).ToArray();
                
            // The polygon points are compared with the raw mouse point directly, so both must be
            // in the same screen coordinates.
            var contains = PointInPolygon(polygonPoints, mouseRawPoint.X, mouseRawPoint.Y);
            var info = HitTestInfo.Empty;
            if (contains)
            {
                var dataIndex = renderableSeries.SearchPointIndex(
                    (double)hitTestDataValue.Item1,
                    (double)hitTestDataValue.Item2,
                    (double)hitTestDataValue.Item3);

                info = this.GetHitTestInfo(dataIndex, mouseRawPoint, hitTestRadiusInPixels, null);
            }
            return info;
        }

        /// <summary>
        /// Even-odd ray test: each edge crossed by a horizontal ray running right from (x, y) flips
        /// the flag. The half-open Y check counts a shared vertex once and skips horizontal edges,
        /// which keeps the divisor nonzero. For the square (0,0),(2,0),(2,2),(0,2) and point (1,1),
        /// only the right edge is crossed, at x=2, so the result is true.
        /// </summary>
        private bool PointInPolygon(IList<Point> polygon, double x, double y)
        {
            bool isInside = false;

            for (int j = 0, i = polygon.Count - 1; j < polygon.Count; i = j++)
            {
                if (((polygon[j].Y <= y && y < polygon[i].Y) || (polygon[i].Y <= y && y < polygon[j].Y)) &&
                    (x < (polygon[i].X - polygon[j].X) * (y - polygon[j].Y) / (polygon[i].Y - polygon[j].Y) +
                     polygon[j].X))
                    isInside = !isInside;
            }

            return isInside;
        }

        protected HitTestInfo GetHitTestInfo(int nearestDataPointIndex, Point rawPoint, double hitTestRadius, IComparable hitXValue)
        {
            var renderableSeries = (TernaryPolygonRenderableSeries)this.RenderableSeries;
            var dataSeries = renderableSeries.DataSeries;
            var renderPassData = renderableSeries.CurrentRenderPassData;

            var hitTestInfo = ((IDataSeries)dataSeries).ToHitTestInfo(nearestDataPointIndex);
            var syncRoot = ((IDataSeries)dataSeries).SyncRoot;
            // HasValues is read under the series' SyncRoot so it agrees with writers holding the
            // same lock.
            lock (syncRoot)
            {
                hitTestInfo.IsWithinDataBounds = ((IDataSeries)dataSeries).HasValues;
            }
            Point intersectionCoord = renderPassData.Calculators.GetIntersectionCoord(dataSeries, nearestDataPointIndex);
            // Here the result is always a hit, because NearestHitResult calls this only for a
            // point inside the polygon; both hit points sit at the data point's intersection
            // coordinate.
            hitTestInfo.IsHit = true;
            hitTestInfo.HitTestPoint = hitTestInfo.Y1HitTestPoint = intersectionCoord;
            return hitTestInfo;
        }
        
    }
}
