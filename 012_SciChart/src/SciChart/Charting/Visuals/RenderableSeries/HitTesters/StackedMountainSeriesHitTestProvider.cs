/*
 * Hit-tests a stacked mountain series against its accumulated values rather than its raw ones.
 * NearestHitResult picks the nearest point by X, measures the pixel distance from the mouse to
 * that point's accumulated Y and marks a hit only within the radius, then lets the stacking
 * wrapper shift the result. InterpolatePoint gathers neighbouring values from both raw and
 * accumulated Y before handing them to the base overload. IsHitTest falls back to the wrapper's
 * own test when the base test misses.
 */
using System;
using SciChart.Charting.Common.Extensions;
using SciChart.Charting.Model.DataSeries;
using SciChart.Core.Extensions;
using SciChart.Drawing.Utility;
using System.Windows;

namespace SciChart.Charting.Visuals.RenderableSeries.HitTesters
{
    public class StackedMountainSeriesHitTestProvider : DefaultHitTestProvider<StackedMountainRenderableSeries>
    {
        public StackedMountainSeriesHitTestProvider(StackedMountainRenderableSeries renderSeries) : base(renderSeries)
        {
        }

        protected override HitTestInfo NearestHitResult(Point rawPoint, double hitTestRadius, SearchMode searchMode,
            bool considerYCoordinateForDistanceCalculation)
        {
            var hitTestPoint = HitTestInfo.Empty;
            if (this.RenderableSeries.IsVisible)
            {
                // Search by X only; the Y check is made below against the accumulated value
                // instead.
                var nearestHitTestInfo = base.NearestHitResult(rawPoint, hitTestRadius, searchMode, false);
                var nearestHitResultIndex = nearestHitTestInfo.DataSeriesIndex;

                double dataSeriesX = ((IComparable)this.RenderableSeries.DataSeries.XValues[nearestHitResultIndex]).ToDouble();

                // Item1 of the wrapper's accumulated pair is the value the distance is measured
                // to.
                var accumulatedYValue =
                    ((IStackedSeriesWrapperBase<IStackedMountainRenderableSeries>)this.RenderableSeries.Wrapper)
                    .AccumulateYValueAtX(this.RenderableSeries, nearestHitResultIndex, false).Item1;
                
                var accumulatedYValuePoint = new Point(dataSeriesX, accumulatedYValue);

                // The accumulated data point is converted to a screen coordinate before its
                // distance to the mouse point is compared with the radius, e.g. a 3-pixel gap with
                // radius 5 is a hit.
                double accumulatedYValueDistance =
                    PointUtil.Distance(this.GetCoordinateForDataPoint(accumulatedYValuePoint.X, accumulatedYValuePoint.Y), rawPoint);

                nearestHitTestInfo.IsHit = accumulatedYValueDistance <= hitTestRadius;

                nearestHitTestInfo = this.RenderableSeries.Wrapper.ShiftHitTestInfo(rawPoint, nearestHitTestInfo,
                    hitTestRadius, this.RenderableSeries);

                hitTestPoint = nearestHitTestInfo;
            }

            return hitTestPoint;
        }

        protected override HitTestInfo InterpolatePoint(Point rawPoint, HitTestInfo nearestHitResult, double hitTestRadius)
        {
            if (!nearestHitResult.IsEmpty())
            {
                var nearestHitPointIndex = nearestHitResult.DataSeriesIndex;
                var otherHitPointIndex = nearestHitPointIndex + 1;

                // Interpolation needs a following point, so when the nearest point is the last one
                // the result is returned as found.
                if (otherHitPointIndex >= 0 && otherHitPointIndex < this.RenderableSeries.DataSeries.Count)
                {
                    var closestDataPoint =
                        GetPrevAndNextYValues(nearestHitPointIndex,
                        delegate(int index)
                        {
                            return
                                ((IComparable)
                                    this.RenderableSeries.DataSeries.YValues[index])
                                    .ToDouble();
                        });

                    // The second set uses the wrapper's accumulated values (Item1) at the same
                    // indexes, alongside the raw Y values gathered above.
                    var otherDataPoint =
                        GetPrevAndNextYValues(nearestHitPointIndex,
                        delegate(int index)
                        {
                            return
                                ((IStackedSeriesWrapperBase<IStackedMountainRenderableSeries>)
                                    this.RenderableSeries.Wrapper)
                                    .AccumulateYValueAtX(this.RenderableSeries, index, false).Item1;
                        });

                    // IsHit is cleared so only the interpolating overload decides it.
                    nearestHitResult.IsHit = false;

                    nearestHitResult = InterpolatePoint(rawPoint, nearestHitResult, hitTestRadius,
                        closestDataPoint, otherDataPoint);
                }
            }
            return nearestHitResult;
        }

        protected override bool IsHitTest(Point rawPoint, HitTestInfo nearestHitResult, double hitTestRadius,
            Point previousDataPoint,
            Point nextDataPoint)
        {
            bool baseResult = base.IsHitTest(rawPoint, nearestHitResult, hitTestRadius,
                previousDataPoint, nextDataPoint);

            // A miss by the base test is retried with the data values under the mouse, letting the
            // stacking wrapper decide.
            if (!baseResult)
            {
                var dataValues = this.GetHitDataValue(rawPoint);
                var result = this.RenderableSeries.Wrapper.IsHitTest(nearestHitResult, dataValues, this.RenderableSeries);
                return result;
            }
            return baseResult;
        }
    }
}
