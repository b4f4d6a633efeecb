/*
 * Holds the helpers shared by vector field hit testers. They widen the hit radius by the arrow's
 * drawn width, measure the distance from a point to an arrow segment, and pack a node's values
 * into a HitTestInfo. Subclasses find the node and call these in that order.
 */
using System;
using System.Windows;
using SciChart.Charting.Model.DataSeries;

namespace SciChart.Charting.Visuals.RenderableSeries.HitTesters
{
    public abstract class VectorFieldHitTestProviderBase : DefaultHitTestProvider<VectorFieldRenderableSeries>
    {
        protected VectorFieldHitTestProviderBase(VectorFieldRenderableSeries renderableSeries)
            : base(renderableSeries)
        {
        }

        /// <summary>
        /// The wider of the stroke and the arrow head sets the margin, e.g. a radius of 4 with
        /// stroke 2 and head width 6 gives 7.
        /// </summary>
        protected double GetEffectiveHitRadius(double hitTestRadius)
        {
            var rs = this.RenderableSeries;
            double strokeThickness = rs.StrokeThickness;
            double arrowHeadWidth = rs.ArrowHeadWidth;
            return hitTestRadius + Math.Max(strokeThickness, arrowHeadWidth) / 2.0;
        }

        protected static double PointToSegmentDistance(Point p, double ax, double ay, double bx, double by)
        {
            double dx = bx - ax;
            double dy = by - ay;
            double lenSq = dx * dx + dy * dy;

            // For a zero-length arrow, the distance to its base is returned, which also avoids
            // dividing by zero.
            if (lenSq < double.Epsilon)
            {
                double diffX = p.X - ax;
                double diffY = p.Y - ay;
                return Math.Sqrt(diffX * diffX + diffY * diffY);
            }

            // t is the projection of p onto the segment, clamped to [0, 1]. For a = (0,0), b =
            // (10,0) and p = (15,3), t = 1.5 is clamped to 1, so the nearest point is (10,0) and
            // the distance is about 5.83.
            double t = ((p.X - ax) * dx + (p.Y - ay) * dy) / lenSq;
            if (t < 0)
            {
                t = 0;
            }
            else if (t > 1)
            {
                t = 1;
            }

            double nearestX = ax + t * dx;
            double nearestY = ay + t * dy;
            double diffX2 = p.X - nearestX;
            double diffY2 = p.Y - nearestY;
            return Math.Sqrt(diffX2 * diffX2 + diffY2 * diffY2);
        }

        protected static HitTestInfo BuildHitTestInfo(
            int idx,
            double xData,
            double yData,
            double dxData,
            double dyData,
            double mag,
            double basePxX,
            double basePxY,
            bool isHit,
            IDataSeries dataSeries)
        {
            // ZValue carries the vector magnitude, and IsWithinDataBounds is always true. Metadata
            // is looked up by the flat node index, so the metadata list must cover that index.
            HitTestInfo hitTestInfo = default(HitTestInfo);

            hitTestInfo.DataSeriesIndex = idx;
            hitTestInfo.XValue = xData;
            hitTestInfo.YValue = yData;
            hitTestInfo.ZValue = mag;
            hitTestInfo.HitTestPoint = new Point(basePxX, basePxY);
            hitTestInfo.IsHit = isHit;
            hitTestInfo.IsWithinDataBounds = true;
            hitTestInfo.DataSeriesName = dataSeries.SeriesName;
            hitTestInfo.DataSeriesType = DataSeriesType.VectorField;
            hitTestInfo.Metadata = dataSeries.HasMetadata ? dataSeries.Metadata[idx] : null;

            return hitTestInfo;
        }
    }
}
