/*
 * Hit-tests line series with the default search, but supplies interpolation between the nearest
 * point and the next point in the data series.
 */
using System;
using Windows = System.Windows;
using SciChart.Charting.ViewportManagers;
using SciChart.Core.Extensions;

namespace SciChart.Charting.Visuals.RenderableSeries.HitTesters
{
    public class LineSeriesHitTestProvider : DefaultHitTestProvider<FastLineRenderableSeries>
    {
        public LineSeriesHitTestProvider(FastLineRenderableSeries renderSeries) : base(renderSeries)
        {
        }

        /// <summary>
        /// An empty result is returned unchanged, and the last point has no following index, so it
        /// is returned without interpolation.
        /// </summary>
        protected override HitTestInfo InterpolatePoint(Windows.Point rawPoint, HitTestInfo nearestHitResult, double hitTestRadius)
        {
            if (!nearestHitResult.IsEmpty())
            {
                int index1 = nearestHitResult.DataSeriesIndex;
                int index2 = nearestHitResult.DataSeriesIndex + 1;
                if (index2 >= 0 && index2 < RenderableSeries.DataSeries.Count)
                {
                    double firstY = ((IComparable)RenderableSeries.DataSeries.YValues[index1]).ToDouble();
                    double secondY = ((IComparable)RenderableSeries.DataSeries.YValues[index2]).ToDouble();

                    // The Y values of the nearest point and its successor are passed to the base
                    // interpolation overload, with null as the last argument.
                    Tuple<double, double> xyData = new Tuple<double, double>(firstY, secondY);

                    nearestHitResult = InterpolatePoint(rawPoint, nearestHitResult, hitTestRadius, xyData, null);
                }
            }
            return nearestHitResult;
        }
    }
}
