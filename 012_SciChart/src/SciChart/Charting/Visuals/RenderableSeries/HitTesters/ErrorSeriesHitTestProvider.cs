/*
 * Hit-tests error-bar series, where each point has a value plus low and high error bounds drawn
 * along the Y axis or the X axis. HitTestInternal first runs the default nearest-point search with
 * a radius widened for the point marker size and no interpolation. It then reruns the body test
 * through HitTestSeriesWithBody and, when the point is outside the data bounds, sets IsVerticalHit
 * according to the error direction. For X-axis errors the nearest point and body rectangle are
 * computed here; for other directions the base search and body test are kept, and only the body
 * width and bounds are supplied. All results depend on CurrentRenderPassData and LastErrorBarWidth
 * from the latest render.
 */
using System;
using System.Windows;

using SciChart.Charting.Common.Extensions;
using SciChart.Charting.ViewportManagers;
using SciChart.Charting.Visuals.Axes;
using SciChart.Charting.Model.DataSeries;
using SciChart.Core.Extensions;
using SciChart.Charting.Model.ChartData;
using SciChart.Data.Model;
using SciChart.Drawing.Utility;

namespace SciChart.Charting.Visuals.RenderableSeries.HitTesters
{
    public class ErrorSeriesHitTestProvider : DefaultHitTestProvider<FastErrorBarsRenderableSeries>
    {
        public ErrorSeriesHitTestProvider(FastErrorBarsRenderableSeries renderSeries) : base(renderSeries)
        {
        }

        /// <summary>
        /// The caller's interpolate flag is ignored; the base search always runs without
        /// interpolation.
        /// </summary>
        protected override HitTestInfo HitTestInternal(Point rawPoint, double hitTestRadius, bool interpolate)
        {
            var hitTestInfo = base.HitTestInternal(rawPoint, GetHitTestRadiusConsideringPointMarkerSize(hitTestRadius),
                false);
            var renderPassData = RenderableSeries.CurrentRenderPassData;
            // The body test replaces IsHit from the nearest-point search, so a click on the bar
            // counts even when it is far from the central value.
            hitTestInfo = HitTestSeriesWithBody(rawPoint, hitTestInfo, hitTestRadius);

            if (!hitTestInfo.IsWithinDataBounds)
            {
                // Distance from the nearest point along the screen X direction, taken from screen
                // Y on vertical charts.
                var xDistance = renderPassData.IsVerticalChart
                    ? Math.Abs(hitTestInfo.HitTestPoint.Y - rawPoint.Y)
                    : Math.Abs(hitTestInfo.HitTestPoint.X - rawPoint.X);

                switch (RenderableSeries.ErrorDirection)
                {
                    case ErrorDirection.XAxis:
                        var xAxis = RenderableSeries.CurrentRenderPassData.XCoordinateCalculator;
                        var errorHighPos = xAxis.GetCoordinate(hitTestInfo.ErrorHigh.ToDouble());
                        var errorLowPos = xAxis.GetCoordinate(hitTestInfo.ErrorLow.ToDouble());
                        // True when the mouse X lies between the low error and the point, or
                        // between the point and the high error. Example: low at 40 px, point at
                        // 60, high at 90; mouse X 50 gives true and 95 gives false.
                        hitTestInfo.IsVerticalHit = errorLowPos < rawPoint.X && rawPoint.X < hitTestInfo.HitTestPoint.X ||
                                                    errorHighPos > rawPoint.X && rawPoint.X > hitTestInfo.HitTestPoint.X;
                        break;
                    case ErrorDirection.YAxis:
                        // The bar width in pixels acts as the cap width; with width 10 a distance
                        // of 4 is within 10 / 2 and gives a vertical hit.
                        var barHeight = GetSeriesBodyWidth(hitTestInfo);
                        hitTestInfo.IsVerticalHit = xDistance < barHeight / 2;
                        break;
                }
            }

            return hitTestInfo;
        }

        /// <summary>
        /// Only X-axis errors use their own search, and it ignores the radius, search mode, scale
        /// ratio and units-per-pixel arguments.
        /// </summary>
        protected override int FindClosestPointIndex(double hitTestRadiusInPixels, SearchMode searchMode,
            IDataSeries dataSeries, Tuple<IComparable, IComparable> mouseDataPoint, double xyScaleRatio, double xUnitsPerPixel)
        {
            if (RenderableSeries.ErrorDirection != ErrorDirection.XAxis)
            {
                return base.FindClosestPointIndex(hitTestRadiusInPixels, searchMode, dataSeries,
                    mouseDataPoint, xyScaleRatio, xUnitsPerPixel);
            }

            return GetClosestYIndex(mouseDataPoint.Item1, mouseDataPoint.Item2);
        }

        /// <summary>
        /// Returns -1 when the series is not an IHlcDataSeries, is empty, the mouse value is null,
        /// or the render pass has no defined point range.
        /// </summary>
        private int GetClosestYIndex(IComparable x, IComparable y)
        {
            Int32 minIndex = -1;

            IHlcDataSeries ds = RenderableSeries?.DataSeries as IHlcDataSeries;

            var visibleRange = RenderableSeries?.CurrentRenderPassData?.PointRange;

            if (ds == null || ds.Count <= 0 || x == null || y == null || visibleRange == null || !visibleRange.IsDefined)
            {
                return minIndex;
            }

            // Holding the series lock keeps the value arrays stable during the scan.
            lock (ds.SyncRoot)
            {
                int start = visibleRange.Min;
                int end = visibleRange.Max;

                double dataX = x.ToDouble();
                double dataY = y.ToDouble();

                Point dataPoint = new Point(dataX, dataY);

                double min = double.MaxValue;
                // The point range is inclusive at both ends.
                for (int i = start; i <= end; i++)
                {
                    var yVal = GetYValueAsDouble(i, ds);
                    if (double.IsNaN(yVal))
                    {
                        continue;
                    }
                    var xVal = GetXValueAsDouble(i, ds);

                    var xLow = GetXValueLowAsDouble(i, ds);
                    var xHigh = GetXValueHighAsDouble(i, ds);

                    // A NaN error bound falls back to the X value, so a missing bound shrinks that
                    // side of the segment to the point itself.
                    xLow = double.IsNaN(xLow) ? xVal : xLow;
                    xHigh = double.IsNaN(xHigh) ? xVal : xHigh;

                    var point = new Point(xLow, yVal);
                    var point2 = new Point(xHigh, yVal);

                    // Distance is measured in data units from the mouse to the horizontal segment
                    // spanning the X error at the point's Y.
                    var distance = PointUtil.DistanceFromLine(dataPoint, point, point2, true);
                    // Strict comparison keeps the first index when two segments are equally close.
                    if (distance < min)
                    {
                        minIndex = i;
                        min = distance;
                    }
                }
            }

            return minIndex;
        }

        /// <summary>
        /// Only X-axis errors get a custom body rectangle; other directions use the base body test.
        /// </summary>
        protected override HitTestInfo HitTestSeriesWithBody(Point rawPoint, HitTestInfo nearestHitPoint, double hitTestRadius)
        {
            if (RenderableSeries.ErrorDirection != ErrorDirection.XAxis)
                return base.HitTestSeriesWithBody(rawPoint, nearestHitPoint, hitTestRadius);

            return DrawBodyHitTestXAxis(rawPoint, nearestHitPoint, hitTestRadius);
        }

        /// <summary>
        /// Builds a pixel rectangle spanning the X error range horizontally and the bar width
        /// vertically, padded on every side, then tests the mouse against it.
        /// </summary>
        private HitTestInfo DrawBodyHitTestXAxis(Point rawPoint, HitTestInfo nearestHitPoint, double hitTestRadius)
        {
            var dataSeries = RenderableSeries.DataSeries;
            var renderPassData = RenderableSeries.CurrentRenderPassData;

            if (dataSeries == null || renderPassData == null)
                return nearestHitPoint;

            var yLoc = renderPassData.YCoordinateCalculator.GetCoordinate(GetSeriesBodyLowerDataBound(nearestHitPoint));
            var yHigh = renderPassData.YCoordinateCalculator.GetCoordinate(GetSeriesBodyUpperDataBound(nearestHitPoint));
            var xLow = renderPassData.XCoordinateCalculator.GetCoordinate(nearestHitPoint.ErrorLow.ToDouble());
            var xHigh = renderPassData.XCoordinateCalculator.GetCoordinate(nearestHitPoint.ErrorHigh.ToDouble());

            // After the swaps yHigh is at least yLoc and xHigh is at most xLow, so xHigh is the
            // left edge despite its name.
            if (yHigh < yLoc)
                ValueSwapper.Swap(ref yHigh, ref yLoc);

            if (xHigh > xLow)
                ValueSwapper.Swap(ref xHigh, ref xLow);

            // Example: stroke 2 and radius 5 pad each side by 6, so X edges 100 and 140 become 94
            // and 146.
            var halfStrokeAndRadius = RenderableSeries.StrokeThickness * 0.5 + hitTestRadius;
            xHigh -= halfStrokeAndRadius;
            xLow += halfStrokeAndRadius;
            yHigh += halfStrokeAndRadius;
            yLoc -= halfStrokeAndRadius;

            var location = new Point(xHigh, yLoc);
            var size = new Point(xLow, yHigh);

            // The two points are opposite corners, with X and Y swapped for vertical charts.
            var rect = new Rect(PathGeometryHelper.SwapPointXY(location, renderPassData.IsVerticalChart), PathGeometryHelper.SwapPointXY(size, renderPassData.IsVerticalChart));

            nearestHitPoint.IsHit = IsBodyHit(rawPoint, rect, nearestHitPoint);

            return nearestHitPoint;
        }

        /// <summary>
        /// The width comes from the last render in pixels, so it stays correct only until the next
        /// render pass.
        /// </summary>
        protected override double GetSeriesBodyWidth(HitTestInfo nearestHitPoint)
        {
            return RenderableSeries.LastErrorBarWidth;
        }

        protected override double GetSeriesBodyLowerDataBound(HitTestInfo nearestHitPoint)
        {
            var error = nearestHitPoint.ErrorLow.ToDouble();
            if (RenderableSeries.ErrorDirection != ErrorDirection.XAxis)
                return error;

            var yAxis = RenderableSeries.CurrentRenderPassData.YCoordinateCalculator;
            // Converts the bar width in pixels into Y data units. Example: with 10 px per unit and
            // width 10, mid is 1, so a Y value of 5 gives a lower bound of 4.
            var mid = Math.Abs(yAxis.GetDataValue(RenderableSeries.LastErrorBarWidth) - yAxis.GetDataValue(0));
            return nearestHitPoint.YValue.ToDouble() - mid;
        }

        protected override double GetSeriesBodyUpperDataBound(HitTestInfo nearestHitPoint)
        {
            var error = nearestHitPoint.ErrorHigh.ToDouble();
            if (RenderableSeries.ErrorDirection != ErrorDirection.XAxis)
                return error;

            var yAxis = RenderableSeries.CurrentRenderPassData.YCoordinateCalculator;
            var mid = Math.Abs(yAxis.GetDataValue(RenderableSeries.LastErrorBarWidth) - yAxis.GetDataValue(0));
            // Mirrors the lower bound, so Y 5 with mid 1 gives an upper bound of 6.
            return nearestHitPoint.YValue.ToDouble() + mid;
        }

        /// <summary>
        /// The helpers convert boxed series values through IComparable; the X error bounds are read
        /// from LowValues and HighValues.
        /// </summary>
        private static double GetXValueAsDouble(int index, IHlcDataSeries lineSeries)
        {
            return (lineSeries.XValues[index] as IComparable).ToDouble();
        }

        private static double GetYValueAsDouble(int index, IHlcDataSeries lineSeries)
        {
            return (lineSeries.YValues[index] as IComparable).ToDouble();
        }

        private static double GetXValueLowAsDouble(int index, IHlcDataSeries lineSeries)
        {
            return (lineSeries.LowValues[index] as IComparable).ToDouble();
        }

        private static double GetXValueHighAsDouble(int index, IHlcDataSeries lineSeries)
        {
            return (lineSeries.HighValues[index] as IComparable).ToDouble();
        }
    }
}
