/*
 * Hit-tests one renderable series against a mouse point. It works out which data point the mouse
 * refers to, where that point sits on screen and whether the mouse is within a pixel radius of it.
 * A public HitTest call transforms the point with the series' current render pass strategy, finds
 * the closest data index in data units through the data series search, and builds a HitTestInfo
 * with pixel coordinates and hit flags. It can then interpolate along the line to the next point
 * before transforming the result points back. Every step reads the series' CurrentRenderPassData
 * calculators, so results follow the most recent render. A vertical slice test sets a shared flag
 * for one call so that distance ignores Y.
 */
using System;
using System.Windows;
using SciChart.Charting.Common.Extensions;
using SciChart.Charting.Common.Helpers;
using SciChart.Charting.Numerics.CoordinateCalculators;
using SciChart.Charting.StrategyManager;
using SciChart.Charting.Visuals.Axes;
using SciChart.Charting.Visuals.Axes.DiscontinuousAxis;
using SciChart.Charting.Visuals.PointMarkers;
using SciChart.Core.Extensions;
using SciChart.Drawing.Utility;
using SciChart.Charting.Model.DataSeries;

namespace SciChart.Charting.Visuals.RenderableSeries.HitTesters
{
    /// <summary>
    /// TRenderableSeries must be an IRenderableSeries. The series is fixed at construction, and all
    /// other state except the vertical slice flag is read from it on each call.
    /// </summary>
    public class DefaultHitTestProvider<TRenderableSeries> : IHitTestProvider where TRenderableSeries : IRenderableSeries
    {
        /// <summary>
        /// True only while VerticalSliceHitTest runs. While it is set, NearestHitResult passes a
        /// zero X/Y scale ratio, so points are compared by X alone.
        /// </summary>
        private bool _isVerticalSliceHitTest;

        /// <summary>
        /// Radius in pixels used by the HitTest overload that takes no radius. It also replaces a
        /// zero radius when a Nearest search runs over an unsorted series.
        /// </summary>
        public const double DefaultHitTestRadius = 7.07;
        private readonly TRenderableSeries _renderSeries;

        public DefaultHitTestProvider(TRenderableSeries renderSeries)
        {
            _renderSeries = renderSeries;
        }

        public TRenderableSeries RenderableSeries
        {
            get { return _renderSeries; }
        }

        /// <summary>
        /// Uses DefaultHitTestRadius; the radius overload adds the stroke allowance on top of it.
        /// </summary>
        public virtual HitTestInfo HitTest(Point rawPoint, bool interpolate = false)
        {
            return this.HitTest(rawPoint, DefaultHitTestRadius, interpolate);
        }

        /// <summary>
        /// Passes a zero radius and raises the flag so the search is by X only. The effective
        /// radius is still half the stroke thickness, because the radius overload adds it.
        /// </summary>
        public HitTestInfo VerticalSliceHitTest(Point rawPoint, bool interpolate = false)
        {
            _isVerticalSliceHitTest = true;
            var resut = HitTest(rawPoint, 0, interpolate);
            // Reset after the call so later ordinary hit tests compare by both X and Y again.
            _isVerticalSliceHitTest = false;

            return resut;
        }

        /// <summary>
        /// Widens the radius by half the stroke so a mouse on the drawn edge of a thick line still
        /// counts: radius 7.07 with stroke 2 gives 8.07. The point is moved into the strategy's
        /// space before the search, and HitTestPoint and Y1HitTestPoint are moved back afterwards.
        /// </summary>
        public virtual HitTestInfo HitTest(Point rawPoint, double hitTestRadius, bool interpolate = false)
        {
            ITransformationStrategy transformationStrategy = null;

            var nearestHitResult = HitTestInfo.Empty;
            // A one-element array used as a scope, so the body runs once. The break leaves
            // HitTestInfo.Empty when there is no render pass, no strategy, no data series or no
            // values.
            foreach (var passData in new[] { RenderableSeries.CurrentRenderPassData })
            {
                if (passData?.TransformationStrategy == null || RenderableSeries.DataSeries == null || !RenderableSeries.DataSeries.HasValues)
                {
                    break;
                }

                var considerStroke = hitTestRadius + RenderableSeries.StrokeThickness / 2;
                
                transformationStrategy = RenderableSeries.CurrentRenderPassData.TransformationStrategy;
                // Transformed before the search; all later coordinate work in this call uses the
                // transformed point.
                rawPoint = transformationStrategy.Transform(rawPoint);
                
                nearestHitResult = HitTestInternal(rawPoint, considerStroke, interpolate);
                nearestHitResult.HitTestPoint = transformationStrategy.ReverseTransform(nearestHitResult.HitTestPoint);
                nearestHitResult.Y1HitTestPoint = transformationStrategy.ReverseTransform(nearestHitResult.Y1HitTestPoint);
            }

            return nearestHitResult;
        }

        protected virtual HitTestInfo HitTestInternal(Point rawPoint, double hitTestRadius, bool interpolate)
        {
            // Interpolation needs a segment, so RoundDown searches by line through
            // FindClosestLine; otherwise FindClosestPoint searches for a single point.
            var searchMode = interpolate ? SearchMode.RoundDown : SearchMode.Nearest;

            // The last argument is false only during a vertical slice test, which drops Y from the
            // distance.
            var nearestHitResult = NearestHitResult(rawPoint, hitTestRadius, searchMode, !_isVerticalSliceHitTest);
            if (interpolate)
            {
                // Moves the result onto the line between the found point and the next one.
                nearestHitResult = InterpolatePoint(rawPoint, nearestHitResult, hitTestRadius);            
            }

            return nearestHitResult;
        }

        /// <summary>
        /// A digital line changes both the interpolation, which holds Y until the step, and the
        /// segment shapes used by IsHitTest.
        /// </summary>
        protected virtual bool IsDigitalSeriesHitTest()
        {
            return RenderableSeries.HasDigitalLine();
        }

        /// <summary>
        /// Adds half the larger marker side to the radius: a 10 by 6 marker with radius 7.07 gives
        /// 12.07. With no marker or a NaN size, the radius is returned unchanged.
        /// </summary>
        protected double GetHitTestRadiusConsideringPointMarkerSize(double hitTestRadius)
        {
            var renderableSeries = RenderableSeries;
            var pointMarker = renderableSeries.GetPointMarker();
            if (pointMarker == null || pointMarker.Height.IsNaN() || pointMarker.Width.IsNaN())
            {
                return hitTestRadius;
            }

            return Math.Max(pointMarker.Width, pointMarker.Height) / 2 + hitTestRadius;
        }

        /// <summary>
        /// Determines the nearest hit-test point in the data series
        /// </summary>
        /// <param name="mouseRawPoint">The mouse point as a Raw Point, ex. mouseEvent.Raw</param>
        /// <param name="hitTestRadiusInPixels">the explicit dimensions of the hit test rectangle around the mouse.</param>
        /// <param name="searchMode">determines which search mode to use for finding the closest point. Nearest is default.</param>
        /// <returns>A <typeparam ref="HitTestInfo">HitTestInfo</typeparam> object containing information about the test result.</returns>
        protected virtual HitTestInfo NearestHitResult(Point mouseRawPoint, double hitTestRadiusInPixels, SearchMode searchMode, bool considerYCoordinateForDistanceCalculation)
        {
            // Runs once, and the body returns on that single pass.
            foreach (var passData in new[] { RenderableSeries.CurrentRenderPassData })
            {
                // Checked before any work, because a NaN radius would make the data-unit search
                // width NaN.
                if (ValueSwapper.IsNaN(hitTestRadiusInPixels))
                {
                    throw new ArgumentException("The hit test radius is NaN. Please ensure the hit test radius is valid");
                }

                // From the raw point, get the value on the data series, convert from pixel units to data units                
                var mouseDataPoint = GetHitDataValue(mouseRawPoint);

                // In a vertical chart the X axis runs along screen Y, so the point is swapped to
                // make X the X-axis pixel.
                var mouseUnit = PathGeometryHelper.SwapPointXY(mouseRawPoint, passData.IsVerticalChart);
                // The data value one pixel to the right minus the value at the mouse gives X data
                // units per pixel: if pixel 200 maps to 50.0 and 201 to 50.5, deltaXValue is 0.5.
                // Index calculators round both values, so the delta is a whole number of indices.
                var rightMouse = passData.XCoordinateCalculator.GetDataValue(mouseUnit.X + 1);
                var leftMouse = passData.XCoordinateCalculator.GetDataValue(mouseUnit.X);
                if (passData.XCoordinateCalculator is IIndexCoordinateCalculator)
                {
                    rightMouse = rightMouse.RoundOff();
                    leftMouse = leftMouse.RoundOff();
                }
                var deltaXValue = Math.Abs(rightMouse - leftMouse);
                // The same measure for Y: data units per Y pixel.
                var deltaYValue = Math.Abs(passData.YCoordinateCalculator.GetDataValue(mouseUnit.Y + 1) - passData.YCoordinateCalculator.GetDataValue(mouseUnit.Y));

                // X units per pixel over Y units per pixel: 0.5 and 2 give 0.25. A zero ratio is
                // passed during vertical slice tests.
                var xYScaleRatio = considerYCoordinateForDistanceCalculation ? deltaXValue / deltaYValue : 0.0;
                var dataSeries = RenderableSeries.DataSeries;
                // With fewer than two points there is no line to search, so the point search is
                // used instead.
                if (dataSeries.Count < 2)
                {
                    searchMode = SearchMode.Nearest;
                }
                
                // A zero radius on an unsorted series falls back to DefaultHitTestRadius; a sorted
                // series keeps the zero radius.
                if (searchMode == SearchMode.Nearest && hitTestRadiusInPixels.CompareTo(0.0) == 0)
                {
                    if (!RenderableSeries.DataSeries.IsSorted)
                    {
                        hitTestRadiusInPixels = DefaultHitTestRadius;
                    }
                }
                // deltaXValue is passed as X units per pixel, so the search width in data units is
                // deltaXValue times the radius.
                var nearestDataPointIndex = FindClosestPointIndex(hitTestRadiusInPixels, searchMode, dataSeries, mouseDataPoint, xYScaleRatio, deltaXValue);
                return NearestHitResult(mouseRawPoint, hitTestRadiusInPixels, nearestDataPointIndex, dataSeries, mouseUnit, mouseDataPoint);
            }

            return HitTestInfo.Empty;
        }

        /// <summary>
        /// Returns Empty for index -1, or when the Y at the found index fails IsDefined.
        /// </summary>
        private HitTestInfo NearestHitResult(Point mouseRawPoint, double hitTestRadiusInPixels, int nearestDataPointIndex, IDataSeries dataSeries, Point unit, Tuple<IComparable, IComparable> mouseDataPoint)
        {
            if (nearestDataPointIndex != -1)
            {
                if (!((IComparable)dataSeries.YValues[nearestDataPointIndex]).IsDefined())
                {
                    return HitTestInfo.Empty;
                }

                // On a discontinuous date axis the choice is rechecked in pixels against the
                // neighbour on the mouse's side. With the nearest point at pixel 100, the mouse at
                // 130 and the neighbour at 140, 10 < 30, so the neighbour is taken.
                if (RenderableSeries.XAxis is DiscontinuousDateTimeAxis discontinuousXAxis)
                {
                    var xValueCoordinate = discontinuousXAxis.GetCoordinate(GetXValueByIndex(dataSeries, nearestDataPointIndex));
                    var compareIndex = unit.X >= xValueCoordinate ? nearestDataPointIndex + 1 : nearestDataPointIndex - 1;
                    // Skips the recheck when the neighbour would fall past either end of the
                    // series.
                    if (compareIndex >= 0 && compareIndex < dataSeries.Count)
                    {
                        var anotherValueCoordinate = discontinuousXAxis.GetCoordinate(GetXValueByIndex(dataSeries, compareIndex));
                        var distanceFromNearestPoint = Math.Abs(unit.X - xValueCoordinate);
                        if (Math.Abs(unit.X - anotherValueCoordinate) < distanceFromNearestPoint)
                        {
                            nearestDataPointIndex = compareIndex;
                        }
                    }
                }

                // The mouse X in data units is passed on for the data-bounds test.
                return GetHitTestInfo(nearestDataPointIndex, mouseRawPoint, hitTestRadiusInPixels, mouseDataPoint.Item1);
            }

            return HitTestInfo.Empty;
        }

        /// <summary>
        /// The search width is given in data units: 0.5 X units per pixel and radius 8.07 give
        /// 4.035. The line search also receives the series' DrawNaNAs mode.
        /// </summary>
        protected virtual int FindClosestPointIndex(
            double hitTestRadiusInPixels,
            SearchMode searchMode,
            IDataSeries dataSeries,
            Tuple<IComparable, IComparable> mouseDataPoint,
            double xyScaleRatio,
            double xUnitsPerPixel)
        {
            int nearestDataPointIndex;
            switch (searchMode)
            {
                case SearchMode.Nearest:
                    nearestDataPointIndex = dataSeries.FindClosestPoint(mouseDataPoint.Item1, mouseDataPoint.Item2, xyScaleRatio,
                        xUnitsPerPixel * hitTestRadiusInPixels);
                    break;
                case SearchMode.RoundDown:
                    nearestDataPointIndex = dataSeries.FindClosestLine(mouseDataPoint.Item1, mouseDataPoint.Item2, xyScaleRatio,
                                                xUnitsPerPixel * hitTestRadiusInPixels, RenderableSeries.DrawNaNAs);
                    break;
                // Any other SearchMode value is rejected.
                default:
                    throw new ArgumentOutOfRangeException(nameof(searchMode));
            }
            return nearestDataPointIndex;
        }

        /// <summary>
        /// Converts the <paramref name="rawPoint"/> to series coordinate system and than input it to data coordinate system
        /// </summary>
        protected Tuple<IComparable, IComparable> GetHitDataValue(Point rawPoint)
        {
            // A polar axis point is offset by the start angle and a vertical chart point is
            // swapped, so the calculators receive axis-oriented pixels.
            foreach (var renderPassData in new[] { RenderableSeries.CurrentRenderPassData })
            {
                var xCoordinateCalculator = renderPassData.XCoordinateCalculator;
                var yCoordinateCalculator = renderPassData.YCoordinateCalculator;

                var isPolarAxis = xCoordinateCalculator is PolarCoordinateCalculator;
                var polarCoordinateCalculator = xCoordinateCalculator as PolarCoordinateCalculator;
                rawPoint = PolarGeometry.OffsetAngle(rawPoint, isPolarAxis ? polarCoordinateCalculator.StartAngle : 0, isPolarAxis);
                rawPoint = PathGeometryHelper.SwapPointXY(rawPoint, RenderableSeries.CurrentRenderPassData.IsVerticalChart);

                var xDataValue = xCoordinateCalculator.GetDataValue(rawPoint.X);

                // On a category axis the calculator yields an index-like value. X is then refined
                // by linear interpolation between the X values of two neighbouring indices;
                // negative values skip this step.
                var categoryCoordinateCalculator = xCoordinateCalculator as ICategoryCoordinateCalculator;
                if (categoryCoordinateCalculator != null && xDataValue >= 0)
                {
                    var index = (int)xDataValue;
                    var valueLeft = categoryCoordinateCalculator.TransformIndexToData(index).ToDouble();
                    var xLeft = RenderableSeries.XAxis.GetCoordinate(index);

                    var isLeftToRight = xLeft <= rawPoint.X;
                    // Picks the neighbour on the mouse's side, clamped to the series range. It
                    // takes the next index when the mouse is right of the index on an unflipped
                    // axis or left of it on a flipped one, and the previous index otherwise.
                    var indexCompare = isLeftToRight != categoryCoordinateCalculator.HasFlippedCoordinates
                        ? Math.Min(index + 1, RenderableSeries.DataSeries.Count - 1)
                        : Math.Max(index - 1, 0);
                    if (index != indexCompare)
                    {
                        var valueRight = categoryCoordinateCalculator.TransformIndexToData(indexCompare).ToDouble();
                        var xRight = RenderableSeries.XAxis.GetCoordinate(indexCompare);
                        // Swapped so the interpolation always runs from the left-hand point to the
                        // right-hand one.
                        if (!isLeftToRight)
                        {
                            ValueSwapper.Swap(ref index, ref indexCompare);
                            ValueSwapper.Swap(ref valueLeft, ref valueRight);
                            ValueSwapper.Swap(ref xLeft, ref xRight);
                        }

                        // Example: index 3 at pixel 100 with X 30 and index 4 at pixel 120 with X
                        // 50, with the mouse at 110, give t 0.5 and X 40.
                        var t = ((rawPoint.X - xLeft) / (xRight - xLeft));
                        xDataValue = valueLeft + (valueRight - valueLeft) * t;
                    }
                    else
                    {
                        // At a clamped end there is no distinct neighbour, so the index's own X is
                        // used.
                        xDataValue = valueLeft;
                    }
                }

                var yDataValue = yCoordinateCalculator.GetDataValue(rawPoint.Y);

                // Both values are converted to the series' X and Y types so they compare directly
                // with its stored values.
                return
                    new Tuple<IComparable, IComparable>(NumericTypes.AsComparable(xDataValue, RenderableSeries.DataSeries.XType),
                        NumericTypes.AsComparable(yDataValue, RenderableSeries.DataSeries.YType));
            }

            return new Tuple<IComparable, IComparable>(0d, 0d);
        }

        /// <summary>
        /// Gets the hit test info.
        /// </summary>
        /// <param name="nearestDataPointIndex">Index of the nearest data point.</param>
        /// <param name="rawPoint">The mouse point as a Raw Point, ex. mouseEvent.Raw</param>
        /// <param name="hitTestRadius">The hit test radius.</param>
        /// <param name="hitXValue">The hit X value.</param>
        protected HitTestInfo GetHitTestInfo(int nearestDataPointIndex, Point rawPoint, double hitTestRadius, IComparable hitXValue)
        {
            // Get the hit test info from the data series
            //The HitTestInfo is in DataSeries index. e.g. the first point has DataIndex of 0
            foreach (var renderableSeries in new[] { RenderableSeries })
            {
                // Processing bit
                var dataSeries = renderableSeries.DataSeries;

                // Look up the render pass data of the series                
                var renderPassData = renderableSeries.CurrentRenderPassData;
                // Starts from the series' own values at the index; the rest of the method fills in
                // coordinates and hit flags.
                var hitTestInfo = dataSeries.ToHitTestInfo(nearestDataPointIndex);
                // The first and last X are read under the series' SyncRoot lock, together with the
                // count used to index them.
                lock (dataSeries.SyncRoot)
                {
                    var unitMouse = PathGeometryHelper.SwapPointXY(rawPoint, renderPassData.IsVerticalChart);
                    var dataMax = renderPassData.XCoordinateCalculator.GetDataValue(unitMouse.X + 1);
                    var dataMin = renderPassData.XCoordinateCalculator.GetDataValue(unitMouse.X);

                    // The hit radius in X data units: 0.5 units per pixel and radius 8 give 4.
                    var deltaMouseX = Math.Abs(dataMax - dataMin) * hitTestRadius;

                    var xMin = GetXValueByIndex(dataSeries, 0);
                    var xMax = GetXValueByIndex(dataSeries, dataSeries.Count - 1);

                    // An unsorted series always counts as within bounds. Otherwise the mouse X
                    // must be at or past the first X, or within deltaMouseX of it. If it is past
                    // the last X, it must be within deltaMouseX of it: last X 100 with deltaMouseX
                    // 4 accepts 103 but not 105.
                    hitTestInfo.IsWithinDataBounds =
                        !dataSeries.IsSorted ||
                        (dataSeries.HasValues &&
                         (hitXValue.CompareTo(xMin) >= 0 ||
                          Math.Abs(xMin.ToDouble() - hitXValue.ToDouble()) < deltaMouseX) &&
                         (hitXValue.CompareTo(xMax) > 0 ?
                           Math.Abs(hitXValue.ToDouble() - xMax.ToDouble()) < deltaMouseX
                           : true));
                }

                // Category calculators place points by index, and other calculators by X value.
                if (renderPassData.XCoordinateCalculator is ICategoryCoordinateCalculator<DateTime> category)
                {
                    hitTestInfo.XCoordinate = category.GetCoordinate(nearestDataPointIndex);
                }
                else if (renderPassData.XCoordinateCalculator is ICategoryCoordinateCalculator<double> doubleCategory)
                {
                    hitTestInfo.XCoordinate = doubleCategory.GetCoordinate(nearestDataPointIndex);
                }
                else
                {
                    hitTestInfo.XCoordinate = renderPassData.XCoordinateCalculator.GetCoordinate(hitTestInfo.XValue.ToDouble());
                }

                hitTestInfo.YCoordinate = renderPassData.YCoordinateCalculator.GetCoordinate(hitTestInfo.YValue.ToDouble());

                var hitTestPoint = new Point(hitTestInfo.XCoordinate, hitTestInfo.YCoordinate);
                var weight = 0d;
                // On a polar axis the mouse is offset by the start angle for the distance test
                // below, while the stored HitTestPoint has the angle subtracted from its X.
                if (renderPassData.XCoordinateCalculator is PolarCoordinateCalculator polarCoordinateCalculator)
                {
                    weight = polarCoordinateCalculator.StartAngle;
                    rawPoint = PolarGeometry.OffsetAngle(rawPoint, weight, true);
                }
                rawPoint = PathGeometryHelper.SwapPointXY(rawPoint, renderPassData.IsVerticalChart);

                var hitPoint = new Point(hitTestPoint.X - weight, hitTestPoint.Y);
                // HitTestPoint and Y1HitTestPoint receive the same screen point here;
                // interpolation can replace HitTestPoint later.
                hitTestInfo.Y1HitTestPoint = hitTestInfo.HitTestPoint = PathGeometryHelper.SwapPointXY(hitPoint, renderPassData.IsVerticalChart);
                // A mouse outside the data X range still counts as within bounds when it lies
                // horizontally within the radius of the point in pixels.
                hitTestInfo.IsWithinDataBounds = hitTestInfo.IsWithinDataBounds || Math.Abs(hitTestPoint.X - rawPoint.X) < hitTestRadius;
                hitTestInfo.IsVerticalHit = hitTestInfo.IsWithinDataBounds;

                var isPolarAxis = RenderableSeries.XAxis != null && RenderableSeries.XAxis.IsPolarAxis;
                var distance = isPolarAxis ? PointUtil.PolarDistance(hitTestPoint, rawPoint) : PointUtil.Distance(hitTestPoint, rawPoint);
                // IsHit needs the full distance, polar or straight, to be under the radius;
                // IsVerticalHit needs only the bounds test above.
                hitTestInfo.IsHit = distance < hitTestRadius;

                return hitTestInfo;
            }

            return HitTestInfo.Empty;
        }

        /// <summary>
        /// Interpolate the hit test point along X-axis. This allows the spacing between the data points to be irregular. Basically using 'RoundDown' method
        /// of 'SearchMode' for finding the closest point for comparison.
        /// </summary>
        /// <param name="rawPoint">The raw point.</param>
        /// <param name="nearestHitResult">The nearest hit result.</param>
        /// <param name="hitTestRadius">The hit test radius.</param>
        protected virtual HitTestInfo InterpolatePoint(Point rawPoint, HitTestInfo nearestHitResult, double hitTestRadius)
        {
            // Move HitTestPoint in a way to make the point rest on a logical line joining both data points.
            // This is also valid in cases wherein if XAxis values are not uniformly distributed.
            var dataSeries = RenderableSeries.DataSeries;
            // An Empty result is returned as is. Otherwise the found point and its successor form
            // the segment.
            if (!nearestHitResult.IsEmpty())
            {
                var xValue = nearestHitResult.DataSeriesIndex;
                var nextIndex = nearestHitResult.DataSeriesIndex + 1;

                // The last point has no successor, so no interpolation is done.
                if (nextIndex < 0 || nextIndex >= dataSeries.Count)
                {
                    return nearestHitResult;
                }

                // Item1 is the Y at the found index and Item2 the next Y, skipping NaN runs when
                // gaps are drawn.
                var yValues = GetPrevAndNextYValues(xValue, dataPoint => ((IComparable)dataSeries.YValues[dataPoint]).ToDouble());

                nearestHitResult = InterpolatePoint(rawPoint, nearestHitResult, hitTestRadius, yValues);
            }

            return nearestHitResult;
        }

        protected HitTestInfo InterpolatePoint(Point rawPoint, HitTestInfo nearestHitResult, double hitTestRadius, Tuple<double, double> yValues, Tuple<double, double> y1Values = null)
        {
            var dataSeries = RenderableSeries.DataSeries;

            var xPointVal = nearestHitResult.XValue.ToDouble();
            var yPointVal = yValues.Item1;
            var pointValue = new Point(xPointVal, yPointVal);
            // Kept before interpolation so IsHitTest measures against the whole segment from the
            // found point.
            var previousPointValue = pointValue;

            var isVertical = RenderableSeries.CurrentRenderPassData.IsVerticalChart;

            var xAxis = RenderableSeries.XAxis;
            var xCoordsCalc = RenderableSeries.CurrentRenderPassData.XCoordinateCalculator;
            var yCoordsCalc = RenderableSeries.CurrentRenderPassData.YCoordinateCalculator;

            // Index of the segment's end point, which can be several points on when NaN gaps are
            // skipped; xPrev holds that point's X.
            var xIndex = GetNextPointIndexAndYValue(nearestHitResult.DataSeriesIndex, dataPoint => ((IComparable)dataSeries.YValues[dataPoint]).ToDouble()).Item1;
            var xPrev = GetXValueByIndex(dataSeries, xIndex).ToDouble();
            var nextPointValue = new Point(xPrev, yValues.Item2);

            // The mouse position in data units, computed again from rawPoint.
            var hitTestData = GetHitDataValue(rawPoint);
            var hitData = new Point(hitTestData.Item1.ToDouble(), hitTestData.Item2.ToDouble());

            // if Upper series then 
            var y1PointValue = new Point();
            if (y1Values != null)
            {
                y1PointValue = new Point(pointValue.X, y1Values.Item1);
                var y1NextIvalvValue = new Point(xPrev, y1Values.Item2);
                // The hitsEnd flag is true when the segment ends at the series' last point.
                y1PointValue = InterpolateBetweenPoints(hitData, y1PointValue, y1NextIvalvValue, xIndex == dataSeries.Count - 1);
                nearestHitResult.Y1Value = NumericTypes.AsComparable(y1PointValue.Y, dataSeries.YType); //set Y1Value
            }

            // The interpolated Y for the mouse X works with irregular X spacing, because beta is
            // measured between the two real X values.
            pointValue = InterpolateBetweenPoints(hitData, pointValue, nextPointValue, xIndex == dataSeries.Count - 1); //interpolate Y-For X where X equals mouseDown, X (not uniform)

            var hitTestPointUnit =
                (y1Values == null)
                ? GetCoordinateForDataPoint(pointValue.X, pointValue.Y)
                : GetCoordinateForDataPoint(y1PointValue.X, y1PointValue.Y);

            // HitTestPoint keeps the mouse's position along the X axis and takes the interpolated
            // line's position on the other axis, so the point follows the line under the cursor.
            nearestHitResult.HitTestPoint = isVertical ? new Point(hitTestPointUnit.X, rawPoint.Y) : new Point(rawPoint.X, hitTestPointUnit.Y);

            // An earlier point-distance hit is kept; otherwise the segment distance decides.
            if (!nearestHitResult.IsHit)
            {
                nearestHitResult.IsHit = IsHitTest(rawPoint, nearestHitResult, hitTestRadius, previousPointValue, nextPointValue);
            }

            // XValue and YValue become the interpolated values rather than the stored data point.
            nearestHitResult.XValue = NumericTypes.AsComparable(pointValue.X, dataSeries.XType); //set XValue
            nearestHitResult.YValue = NumericTypes.AsComparable(pointValue.Y, dataSeries.YType); //set YValue

            var index = nearestHitResult.DataSeriesIndex;
            // DataSeriesIndex moves to the next point when that point is closer to the mouse in
            // pixels. Its metadata is then taken when the series has any.
            if ((index + 1) < dataSeries.Count) //if not at end of data set
            {
                double xCoordCurrent;
                double xCoordNext;
                // Category calculators take indices, and other calculators take X values.
                if (xCoordsCalc.IsCategoryAxisCalculator)
                {
                    xCoordCurrent = xCoordsCalc.GetCoordinate(index);
                    xCoordNext = xCoordsCalc.GetCoordinate(index + 1);
                }
                else
                {
                    xCoordCurrent = xCoordsCalc.GetCoordinate(GetXValueByIndex(dataSeries, index).ToDouble());
                    xCoordNext = xCoordsCalc.GetCoordinate(GetXValueByIndex(dataSeries, index + 1).ToDouble());
                }

                var yCoordCurrentFixed = yCoordsCalc.GetCoordinate(((IComparable)dataSeries.YValues[index]).ToDouble());
                var yCoordNextFixed = yCoordsCalc.GetCoordinate(((IComparable)dataSeries.YValues[index + 1]).ToDouble());

                var nearestFixedY = new Point(xCoordCurrent, yCoordCurrentFixed);
                var selectedFixedY = new Point(xCoordNext, yCoordNextFixed);

                var distanceFromNearest = xAxis != null && xAxis.IsPolarAxis ? PointUtil.PolarDistance(selectedFixedY, rawPoint) : PointUtil.Distance(selectedFixedY, rawPoint);
                var distanceFromNearestNew = xAxis != null && xAxis.IsPolarAxis ? PointUtil.PolarDistance(nearestFixedY, rawPoint) : PointUtil.Distance(nearestFixedY, rawPoint);

                if (distanceFromNearestNew > distanceFromNearest)
                {
                    if (dataSeries.Metadata != null && (dataSeries.HasMetadata))
                    {
                        nearestHitResult.Metadata = dataSeries.Metadata[index + 1];
                    }
                    nearestHitResult.DataSeriesIndex = index + 1;
                }
            }

            return nearestHitResult;
        }

        /// <summary>
        /// Returns the Y at the index and the Y of the next point chosen by
        /// GetNextPointIndexAndYValue; the index's own successor must exist.
        /// </summary>
        protected Tuple<double, double> GetPrevAndNextYValues(int dataPointIndex, Func<int, double> getYValue)
        {
            var yThis = getYValue(dataPointIndex);
            var prevAndNextIndices = GetNextPointIndexAndYValue(dataPointIndex, getYValue);
            return new Tuple<double, double>(yThis, prevAndNextIndices.Item2);
        }

        /// <summary>
        /// Steps to index + 1 first, so the caller must ensure that index exists. In Gaps mode, NaN
        /// Y values are skipped up to the last point: Y values 1, NaN, NaN, 4 from index 0 give (3,
        /// 4). In other modes the next value is returned even when it is NaN.
        /// </summary>
        private Tuple<int, double> GetNextPointIndexAndYValue(int index, Func<int, double> getYValue)
        {
            var dataSeries = RenderableSeries.DataSeries;

            var drawNaNAs = RenderableSeries.DrawNaNAs;
            var yValue = getYValue(++index);

            if (drawNaNAs == LineDrawMode.Gaps)
            {
                while (ValueSwapper.IsNaN(yValue) && index < dataSeries.Count - 1)
                {
                    yValue = getYValue(++index);
                }
            }

            return new Tuple<int, double>(index, yValue); //returns tuple <nextIndex, nextYValue>            
        }

        /// <summary>
        /// Interpolates between two data points at the mouse X, clamped to the segment: x from 10
        /// to 20 and Y from 2 to 6, with mouse X 12.5, give beta 0.25 and Y 3. A mouse beyond
        /// either end gives that end.
        /// </summary>
        private Point InterpolateBetweenPoints(Point valMouse, Point cYValue, Point nYValue, bool hitsEnd)
        {
            var isDigitalSeries = IsDigitalSeriesHitTest();

            var x = cYValue.X;
            var y = cYValue.Y;
            var x1 = nYValue.X;
            var y1 = nYValue.Y;
            ValueSwapper.SwapXyMin(ref x, ref x1, ref y, ref y1);
                
            var beta = (valMouse.X - x) / (x1 - x);
            if (beta > 1)
            {
                beta = 1;
            } else if (beta < 0)
            {
                beta = 0;
            }

            x += ((x1 - x) * beta);
            // A digital line holds the start Y along the step and takes the next Y only once beta
            // reaches 0.96, unless the segment ends the series.
            if (!isDigitalSeries)
            {
                y += ((y1 - y) * beta);
            }
            else
            {
                if (!hitsEnd && beta >= 0.96)
                {
                    y = y1;
                }
            }

            return new Point(x, y);
        }

        /// <summary>
        /// Turns data values into screen pixels. Category calculators need an index, so X is
        /// converted to one first, and vertical charts are swapped back to screen orientation.
        /// </summary>
        protected Point GetCoordinateForDataPoint(double xDataValue, double yDataValue)
        {
            foreach (var renderPassData in new[] { RenderableSeries.CurrentRenderPassData })
            {
                var xCalc = renderPassData.XCoordinateCalculator;
                var yCalc = renderPassData.YCoordinateCalculator;

                if (xCalc is ICategoryCoordinateCalculator<DateTime> dateTimeCategory)
                    xDataValue = dateTimeCategory.TransformDataToIndex(xDataValue);
                else if (xCalc is ICategoryCoordinateCalculator<double> doubleCategory)
                {
                    xDataValue = doubleCategory.TransformDataToIndex(xDataValue);
                }

                //from value to coordinate
                var xCoordinateFixed = xCalc.GetCoordinate(xDataValue);
                var yCoordinateFixed = yCalc.GetCoordinate(yDataValue);

                return PathGeometryHelper.SwapPointXY(new Point(xCoordinateFixed, yCoordinateFixed), renderPassData.IsVerticalChart);
            }

            return new Point();
        }

        /// <summary>
        /// Tests the mouse against the drawn path between the two data points, using pixel distance
        /// to line segments.
        /// </summary>
        protected virtual bool IsHitTest(Point rawPoint, HitTestInfo nearestHitResult, double hitTestRadius, Point previousDataPoint, Point nextDataPoint)
        {
            var digitalSeries = IsDigitalSeriesHitTest();
            var renderPassData = RenderableSeries.CurrentRenderPassData;
            var dataSeries = RenderableSeries.DataSeries;
            
            var coordsPrev = GetCoordinateForDataPoint(previousDataPoint.X, previousDataPoint.Y);
            var coordsNext = GetCoordinateForDataPoint(nextDataPoint.X, nextDataPoint.Y);

            var hasHit = false;
            if (digitalSeries)
            {
                // For a digital line it tests the segment ending at the start point from the
                // previous data index. It then tests the run from the start point to the corner at
                // the next point's X and the riser from that corner to the next point.
                var nearestDataPointIndex = nearestHitResult.DataSeriesIndex - 1;
                if (nearestDataPointIndex >= 0 && nearestDataPointIndex < dataSeries.Count)
                {
                    var seriesValueBeforeStepPoint = new Point(GetXValueByIndex(dataSeries, nearestDataPointIndex).ToDouble(), previousDataPoint.Y);

                    var stepPoint = GetCoordinateForDataPoint(seriesValueBeforeStepPoint.X, seriesValueBeforeStepPoint.Y);
                    var substepPoint = renderPassData.IsVerticalChart ? new Point(stepPoint.X, coordsPrev.Y) : new Point(coordsPrev.X, stepPoint.Y);

                    hasHit = PointUtil.DistanceFromLine(rawPoint, substepPoint, coordsPrev, true) < hitTestRadius;
                }

                var stepOfStepPoint = renderPassData.IsVerticalChart ? new Point(coordsPrev.X, coordsNext.Y) : new Point(coordsNext.X, coordsPrev.Y);
                hasHit |= PointUtil.DistanceFromLine(rawPoint, coordsPrev, stepOfStepPoint, true) < hitTestRadius ||
                    PointUtil.DistanceFromLine(rawPoint, stepOfStepPoint, coordsNext, true) < hitTestRadius;
            }
            else
            {
                // For any other line, the straight segment between the two points.
                hasHit = PointUtil.DistanceFromLine(rawPoint, coordsPrev, coordsNext, true) < hitTestRadius;
            }

            return hasHit;
        }

        /// <summary>
        /// Marks a hit when the mouse lies inside the body rectangle, grown on each side by the
        /// radius plus half the stroke. The base width and bound hooks return zero.
        /// </summary>
        protected virtual HitTestInfo HitTestSeriesWithBody(Point rawPoint, HitTestInfo nearestHitPoint, double hitTestRadius)
        {
            foreach (var passData in new[] { RenderableSeries.CurrentRenderPassData })
            {
                if (RenderableSeries.DataSeries == null || passData == null)
                {
                    return nearestHitPoint;
                }

                var strokeThickness = RenderableSeries.StrokeThickness;
                
                var isVertical = passData.IsVerticalChart;
                // Margin example: radius 7.07 and stroke 2 give 8.07 pixels.
                var unitTarget = (hitTestRadius + 0.5 * strokeThickness);
                
                var yCoordCalc = passData.YCoordinateCalculator;

                var yMax = yCoordCalc.GetCoordinate(GetSeriesBodyUpperDataBound(nearestHitPoint));
                var yMin = yCoordCalc.GetCoordinate(GetSeriesBodyLowerDataBound(nearestHitPoint));

                // A higher data value can map to a smaller screen Y, so the two pixels are ordered
                // before the margins are added.
                if (yMax < yMin)
                {
                    ValueSwapper.Swap(ref yMax, ref yMin);
                }

                var xCenter = GetSeriesBodyCenter(nearestHitPoint);
                // Half the body width plus the margin: width 10 gives 5 + 8.07 = 13.07 on each
                // side of the center.
                var xPointOfHippod = 0.5 * GetSeriesBodyWidth(nearestHitPoint) + unitTarget;

                var yUpperBound = yMax + unitTarget;
                var yLowerBound = yMin - unitTarget;

                var topRightPoint = new Point(xCenter + xPointOfHippod, yLowerBound);
                var bottomLeftPoint = new Point(xCenter - xPointOfHippod, yUpperBound);

                // The corners are swapped for vertical charts; Rect accepts its two points in
                // either order.
                var boundaries = new Rect(PathGeometryHelper.SwapPointXY(bottomLeftPoint, isVertical), PathGeometryHelper.SwapPointXY(topRightPoint, isVertical));

                nearestHitPoint.IsHit = IsBodyHit(rawPoint, boundaries, nearestHitPoint);

                return nearestHitPoint;
            }

            return HitTestInfo.Empty;
        }

        /// <summary>
        /// The body center is the hit point's position along the X axis, which is screen Y for
        /// vertical charts.
        /// </summary>
        protected virtual double GetSeriesBodyCenter(HitTestInfo nearestHitPoint)
        {
            foreach (var renderPassData in new[] { RenderableSeries.CurrentRenderPassData })
            {
                return renderPassData.IsVerticalChart ? nearestHitPoint.HitTestPoint.Y : nearestHitPoint.HitTestPoint.X;
            }

            return nearestHitPoint.HitTestPoint.Y;
        }

        /// <summary>
        /// Returns zero, like the two bound hooks below; subclasses that draw a body override them.
        /// </summary>
        protected virtual double GetSeriesBodyWidth(HitTestInfo nearestHitPoint)
        {
            return 0;
        }

        protected virtual double GetSeriesBodyLowerDataBound(HitTestInfo nearestHitPoint)
        {
            return 0;
        }

        protected virtual double GetSeriesBodyUpperDataBound(HitTestInfo nearestHitPoint)
        {
            return 0;
        }

        /// <summary>
        /// Plain rectangle containment; overrides can test a different shape.
        /// </summary>
        protected virtual bool IsBodyHit(Point pt, Rect boundaries, HitTestInfo nearestHitPoint)
        {
            return boundaries.Contains(pt);
        }

        /// <summary>
        /// A uniform series computes X from the index, while other series read their stored X
        /// values.
        /// </summary>
        protected virtual IComparable GetXValueByIndex(IDataSeries dataSeries, int index)
        {
            return dataSeries is IUniformXyDataSeries uniformXYDataSeries ? (IComparable)uniformXYDataSeries.GetXValue(index) : (IComparable)dataSeries.XValues[index];
        }
    }
}
