/*
 * Hit-tests impulse series in two passes. The first pass is a nearest-point test with
 * interpolation, using a radius reduced by half the stroke and then widened for the point marker.
 * If that misses, a second pass without interpolation checks whether the mouse lies on the stem
 * between the zero line and the point's Y value. The second result is returned only when it hits;
 * otherwise the first result is returned.
 */
using System;
using System.Windows;
using SciChart.Charting.Model.DataSeries;
using SciChart.Charting.Model.ChartData;
using SciChart.Charting.Common.Extensions;
using SciChart.Charting.ViewportManagers;
using SciChart.Core.Extensions;

namespace SciChart.Charting.Visuals.RenderableSeries.HitTesters
{
    public class ImpulseSeriesHitTestProvider : DefaultHitTestProvider<FastImpulseRenderableSeries>
    {
        public ImpulseSeriesHitTestProvider(FastImpulseRenderableSeries renderSeries) : base(renderSeries)
        {
        }

        protected override HitTestInfo HitTestInternal(Point rawPoint, double hitTestRadius, bool interpolate)
        {
            double strokeThickness = RenderableSeries.StrokeThickness;

            IDataSeries dataSeries = RenderableSeries.DataSeries;
            IRenderPassData rpd = RenderableSeries.CurrentRenderPassData;
            double yZero = RenderableSeries.ZeroLineY;
            // Example: radius 10 and stroke 4 give 8 before the marker adjustment.
            double newHitTestRadius = GetHitTestRadiusConsideringPointMarkerSize(hitTestRadius - strokeThickness / 2);
            var retVal = NearestHitResult(rawPoint, newHitTestRadius, SearchMode.Nearest, true);

            if (!retVal.IsHit)
            {
                HitTestInfo hitTestInfo = NearestHitResult(rawPoint, hitTestRadius, SearchMode.Nearest, false);
                // The stem test is skipped when no nearest point index was found or the series has
                // no Y values.
                if (!hitTestInfo.IsHit && hitTestInfo.DataSeriesIndex != -1 && dataSeries.YValues.Count != 0)
                {
                    double yPoint = ((IComparable)dataSeries.YValues[hitTestInfo.DataSeriesIndex]).ToDouble();
                    // The mouse position is converted into a Y data value so that it can be
                    // compared with the stem's data bounds.
                    var yValue = rpd.YCoordinateCalculator.GetDataValue(PathGeometryHelper.SwapPointXY(rawPoint, rpd.IsVerticalChart).Y);
                    // Screen position of the stem across the value axis, taken from the nearest
                    // point.
                    double zero = rpd.IsVerticalChart ? hitTestInfo.HitTestPoint.Y : hitTestInfo.HitTestPoint.X;
                    double bottom;
                    double top;
                    // Orders the bounds so that the stem is covered whether it points up or down.
                    // Example: zero 0 and value -3 give bottom -3 and top 0.
                    if (yPoint.CompareTo(yZero) > 0)
                    {
                        bottom = yZero;
                        top = yPoint;
                    }
                    else
                    {
                        bottom = yPoint;
                        top = yZero;
                    }

                    // A hit needs the mouse within the unreduced radius of the stem in pixels and
                    // between the bounds in data units.
                    hitTestInfo.IsHit = BaseRenderableSeries.CheckIsInBounds(PathGeometryHelper.SwapPointXY(rawPoint, rpd.IsVerticalChart).X,
                        zero - hitTestRadius,
                        zero + hitTestRadius) 
                        && BaseRenderableSeries.CheckIsInBounds(yValue, bottom, top);
                }

                if (hitTestInfo.IsHit)
                    return hitTestInfo;
            }
            
            return retVal;
        }
    }
}
