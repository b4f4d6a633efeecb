/*
 * Finds the data point of a ternary series under the mouse. HitTest returns an empty result when
 * there is no render pass data or no values, widens the radius by half the stroke, and goes
 * through HitTestInternal to NearestHitResult. NearestHitResult turns the mouse pixel into three
 * data values with GetHitDataValue and asks the series for the matching index. GetHitTestInfo then
 * builds the result and marks it a hit when the pixel distance from that point's intersection
 * coordinate to the mouse is under the radius. Every step reads the calculators in
 * CurrentRenderPassData, so a render pass must have run first.
 */
using System;
using System.Windows;
using SciChart.Charting.Common.Extensions;
using SciChart.Charting.Model.DataSeries;
using SciChart.Core.Extensions;
using SciChart.Drawing.Utility;

namespace SciChart.Charting.Visuals.RenderableSeries.HitTesters
{
    public class TernarySeriesHitTestProvider : DefaultHitTestProvider<BaseTernaryRenderableSeries>
    {
        public TernarySeriesHitTestProvider(BaseTernaryRenderableSeries renderSeries)
            : base(renderSeries)
        {
        }

        public override HitTestInfo HitTest(Point rawPoint, double hitTestRadius, bool interpolate = false)
        {
            var hitTestInfo = HitTestInfo.Empty;

            if (this.RenderableSeries.CurrentRenderPassData == null
                || this.RenderableSeries.DataSeries == null
                || !this.RenderableSeries.DataSeries.HasValues)
            {
                return hitTestInfo;
            }

            // Half the stroke is added so the whole drawn line counts, e.g. a radius of 5 with
            // stroke 2 becomes 6.
            double effectiveHitRadius = hitTestRadius + this.RenderableSeries.StrokeThickness / 2d;
            return this.HitTestInternal(rawPoint, effectiveHitRadius, interpolate);
        }

        /// <summary>
        /// The interpolate flag is ignored; the search is always Nearest and does not weight the Y
        /// coordinate.
        /// </summary>
        protected override HitTestInfo HitTestInternal(Point rawPoint, double hitTestRadius, bool interpolate) 
            => this.NearestHitResult(rawPoint, hitTestRadius, SearchMode.Nearest, false);

        protected override HitTestInfo NearestHitResult(
            Point mouseRawPoint,
            double hitTestRadiusInPixels,
            SearchMode searchMode,
            bool considerYCoordinateForDistanceCalculation)
        {
            // A NaN radius throws before any coordinate conversion is done.
            if (double.IsNaN(hitTestRadiusInPixels))
            {
                throw new ArgumentException(StringResources.GetString(6868));
            }

            var dataValues = this.GetHitDataValue(mouseRawPoint);

            // Only an exact zero is replaced by DefaultHitTestRadius; a negative radius passes
            // through unchanged.
            if (hitTestRadiusInPixels.CompareTo(0.0) == 0)
            {
                hitTestRadiusInPixels = DefaultHitTestRadius;
            }

            var dataSeries = this.RenderableSeries.DataSeries;
            // FindIndex matches on all three component values and returns -1 when no point
            // matches.
            int nearestIndex = this.RenderableSeries.FindIndex(
                (double)dataValues.Item1,
                (double)dataValues.Item2,
                (double)dataValues.Item3);
            
            // A matched point whose Y value is not defined gives an empty result rather than a
            // miss with an index.
            return nearestIndex != -1 && dataSeries.YValues[nearestIndex].IsDefined() 
                ? this.GetHitTestInfo(nearestIndex, mouseRawPoint, hitTestRadiusInPixels, null) 
                : HitTestInfo.Empty;
        }

        protected Tuple<IComparable, IComparable, IComparable> GetHitDataValue(Point rawPoint)
        {
            var dataSeries = this.RenderableSeries.DataSeries;

            // k is read from the X axis at the mouse X, while cp and su are both read at the mouse
            // Y, from the Z and Y axes.
            double k = this.RenderableSeries.CurrentRenderPassData.Calculators
                .GetXCoordCalculatorForXAxis().GetDataValue(rawPoint.X);
            double cp = this.RenderableSeries.CurrentRenderPassData.Calculators
                .GetYCoordCalculatorForZAxis().GetDataValue(rawPoint.Y);
            // s must be computed before cp is overwritten, since both use the original cp; e.g. k
            // = 50 and cp = 60 give s = 50 - 20 = 30 and the new cp = 100 - (50 + 20) = 30.
            double s = k - (100 - cp) / 2;
            cp = 100 - (k + (100 - cp) / 2);
            double su = this.RenderableSeries.CurrentRenderPassData.Calculators
                .GetYCoordCalculatorForYAxis().GetDataValue(rawPoint.Y);

            // If any component is negative, all three are set to -1.
            if (s < 0 || cp < 0 || su < 0)
            {
                s = -1;
                cp = -1;
                su = -1;
            }

            // Each value is converted to the runtime type of the first element of its own series,
            // so each series must hold at least one value.
            IComparable x = NumericTypes.ConvertToType(s, dataSeries.XValues[0].GetType());
            IComparable y = NumericTypes.ConvertToType(su, dataSeries.YValues[0].GetType());
            IComparable z = NumericTypes.ConvertToType(cp, dataSeries.ZValues[0].GetType());
            return new Tuple<IComparable, IComparable, IComparable>(x, y, z);
        }

        protected HitTestInfo GetHitTestInfo(
            int nearestDataPointIndex,
            Point rawPoint,
            double hitTestRadius,
            IComparable hitXValue)
        {
            var result = this.RenderableSeries.DataSeries.ToHitTestInfo(nearestDataPointIndex);

            // HasValues is read under the data series SyncRoot lock.
            lock (this.RenderableSeries.DataSeries.SyncRoot)
            {
                result.IsWithinDataBounds = this.RenderableSeries.DataSeries.HasValues;
            }

            // The point's screen position becomes both hit-test points, and the hit distance is
            // measured from it.
            var intersectPoint =
                this.RenderableSeries.CurrentRenderPassData.Calculators.GetIntersectionCoord(
                    this.RenderableSeries.DataSeries,
                    nearestDataPointIndex);

            Point pt = intersectPoint;
            result.Y1HitTestPoint = pt;
            result.HitTestPoint = pt;

            double dist = PointUtil.Distance(intersectPoint, rawPoint);
            // The comparison is strict, so a distance exactly equal to the radius is a miss.
            result.IsHit = dist < hitTestRadius;

            return result;
        }
    }
}
