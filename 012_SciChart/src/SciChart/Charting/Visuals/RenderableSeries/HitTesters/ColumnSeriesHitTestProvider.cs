/*
 * Hit-tests column series. HitTest returns Empty for a hidden series, for a missing render pass or
 * transformation strategy, and for empty data. Otherwise it runs the base test, maps the raw point
 * and the hit points through the strategy, runs the body test in that space, and maps the hit
 * points back. HitTestInternal finds the nearest point and decides IsVerticalHit from the distance
 * along the X axis compared with half the column width. The column width comes from the series'
 * own calculation when a point series exists; otherwise it is estimated from the gap to the
 * previous point. A column's data bounds run between its Y value and ZeroLineY.
 */
using System;
using System.Windows;
using SciChart.Charting.Common.Extensions;
using SciChart.Charting.Model.DataSeries;
using SciChart.Charting.StrategyManager;
using SciChart.Charting.Visuals.Axes;
using SciChart.Core.Extensions;
using SciChart.Data.Model;

namespace SciChart.Charting.Visuals.RenderableSeries.HitTesters
{
    public class ColumnSeriesHitTestProvider : DefaultHitTestProvider<BaseColumnRenderableSeries>
    {
        public ColumnSeriesHitTestProvider(BaseColumnRenderableSeries renderSeries) : base(renderSeries)
        {
        }

        public override HitTestInfo HitTest(Point rawPoint, double hitTestRadius, bool interpolate = false)
        {
            if (!RenderableSeries.IsVisible)
            {
                return HitTestInfo.Empty;
            }

            IRenderPassData currentRenderPassData = RenderableSeries.CurrentRenderPassData;
            ITransformationStrategy strategy = currentRenderPassData?.TransformationStrategy;

            if (currentRenderPassData == null || strategy == null)
            {
                return HitTestInfo.Empty;
            }

            IDataSeries dataSeries = RenderableSeries.DataSeries;

            if (dataSeries == null || !dataSeries.HasValues)
            {
                return HitTestInfo.Empty;
            }

            // The body test below needs the raw point and both hit points in the same transformed
            // space, so all three are converted before it runs.
            var hitTestPoint = base.HitTest(rawPoint, hitTestRadius, interpolate);
            rawPoint = strategy.Transform(rawPoint);
            hitTestPoint.HitTestPoint = strategy.Transform(hitTestPoint.HitTestPoint);
            hitTestPoint.Y1HitTestPoint = strategy.Transform(hitTestPoint.Y1HitTestPoint);
            // Hit test series body if needed
            hitTestPoint = HitTestSeriesWithBody(rawPoint, hitTestPoint, hitTestRadius);
            // Hit test point is changed when you hit series body
            hitTestPoint.HitTestPoint = strategy.ReverseTransform(hitTestPoint.HitTestPoint);
            // Only the hit points are mapped back, so callers get them in untransformed
            // coordinates. The transformed rawPoint is a local value and is discarded.
            hitTestPoint.Y1HitTestPoint = strategy.ReverseTransform(hitTestPoint.Y1HitTestPoint);
            return hitTestPoint;
        }

        protected override HitTestInfo HitTestInternal(Point rawPoint, double hitTestRadius, bool interpolate)
        {
            bool isVisible = RenderableSeries.IsVisible;
            IRenderPassData passData = RenderableSeries.CurrentRenderPassData;
            double dataPointWidth = RenderableSeries.DataPointWidth;
            HitTestInfo hitTest = HitTestInfo.Empty;

            if (isVisible)
            {
                // The search runs only for a visible series; otherwise the Empty result is carried
                // through.
                hitTest = NearestHitResult(rawPoint, GetHitTestRadiusConsideringPointMarkerSize(hitTestRadius), SearchMode.Nearest, false);
            }

            // The distance in pixels is taken along X, or along Y on vertical charts, because that
            // is the direction in which columns have width.
            var axisDistance = passData.IsVerticalChart
                ? Math.Abs(hitTest.HitTestPoint.Y - rawPoint.Y)
                : Math.Abs(hitTest.HitTestPoint.X - rawPoint.X);

            if (!hitTest.IsWithinDataBounds)
            {
                // For example, a width of 20 and a DataPointWidth of 0.8 give a threshold of 20 /
                // 0.8 / 2 = 12.5 pixels.
                hitTest.IsVerticalHit = axisDistance < GetSeriesBodyWidth(hitTest) / dataPointWidth / 2;
            }

            return hitTest;
        }

        protected override double GetSeriesBodyWidth(HitTestInfo nearestHitPoint)
        {
            IRenderPassData currentRenderPassData = RenderableSeries.CurrentRenderPassData;

            IPointSeries currentHitTest = currentRenderPassData.PointSeries;

            if (currentHitTest != null)
            {
                // When a point series is available, the column width comes from the series' own
                // column width calculation. The estimate below is used only as a fallback.
                return RenderableSeries.GetColumnWidth(currentHitTest, currentRenderPassData.XCoordinateCalculator);
            }

            var xPixel = currentRenderPassData.IsVerticalChart ? nearestHitPoint.HitTestPoint.Y : nearestHitPoint.HitTestPoint.X;
            var index = nearestHitPoint.DataSeriesIndex;

            // This calls the private overload, so the fallback width is truncated to a whole
            // number.
            return GetSeriesBodyWidth(index, xPixel);
        }

        /// <summary>
        /// Estimates the column width as the pixel gap between xpix and the previous point's X
        /// coordinate, multiplied by DataPointWidth. It starts from MinColumnWidth.
        /// </summary>
        private int GetSeriesBodyWidth(int index, double xpix)
        {
            var passData = RenderableSeries.CurrentRenderPassData;
            var model = RenderableSeries.DataSeries;
            var dataSeriesDataPointWidth = RenderableSeries.DataPointWidth;
            var xAxis = RenderableSeries.XAxis;
            double width = RenderableSeries.MinColumnWidth;

            //Index is DataSeries index, so the previous point is used
            index--;

            // The check runs after the decrement, so an original index of 0 or 1 keeps
            // MinColumnWidth. A previous point whose Y coordinate is NaN also keeps
            // MinColumnWidth.
            if (index > 0 &&
                !double.IsNaN(passData.YCoordinateCalculator.GetCoordinate(((IComparable) model.YValues[index]).ToDouble())))
            {
                // A category axis positions points by index, so the index itself is used as the X
                // value there.
                var value = xAxis is ICategoryAxis
                    ? (IComparable) index
                    : (IComparable) model.XValues[index];

                var xValue = passData.XCoordinateCalculator.GetCoordinate(value.ToDouble());

                // For example, xpix 100 with the previous point at 80 and a DataPointWidth of 0.5
                // gives |20 × 0.5| = 10.
                width = Math.Abs((xpix - xValue) * dataSeriesDataPointWidth);
            }

            // The cast truncates toward zero, so 10.9 becomes 10.
            return (int) width;
        }

        protected override double GetSeriesBodyLowerDataBound(HitTestInfo nearestHitPoint)
        {
            var yValue = (IComparable) RenderableSeries.DataSeries.YValues[nearestHitPoint.DataSeriesIndex];

            var ysZero = RenderableSeries.ZeroLineY;

            // The lower bound is the smaller of the Y value and the zero line. For example, y = -3
            // with a zero line at 0 gives -3, while y = 5 gives 0.
            return yValue.ToDouble().CompareTo(ysZero) <= 0
                ? yValue.ToDouble()
                : ysZero;
        }

        protected override double GetSeriesBodyUpperDataBound(HitTestInfo nearestHitPoint)
        {
            var yValue = (IComparable) RenderableSeries.DataSeries.YValues[nearestHitPoint.DataSeriesIndex];

            var ysZero = RenderableSeries.ZeroLineY;

            // The upper bound is the mirror case: y = -3 gives 0, while y = 5 gives 5.
            return yValue.ToDouble().CompareTo(ysZero) <= 0
                ? ysZero
                : yValue.ToDouble();
        }
    }
}
