/*
 * Hit-tests a stacked column series, where each column spans between accumulated values rather
 * than from zero. HitTest rejects a series that is invisible, has no render data or has an empty
 * data series. It then runs the base test and moves the points into the render pass's
 * transformation space to test against the column body there. The body hooks get each column's
 * accumulated edges, its width and, on category X axes, its shifted center from the stacking
 * wrapper.
 */
using System;
using SciChart.Charting.Common.Extensions;
using SciChart.Charting.Model.DataSeries;
using SciChart.Charting.Numerics.CoordinateCalculators;
using SciChart.Charting.StrategyManager;
using SciChart.Data.Model;
using System.Windows;

namespace SciChart.Charting.Visuals.RenderableSeries.HitTesters
{
    public class StackedColumnSeriesHitTestProvider : DefaultHitTestProvider<StackedColumnRenderableSeries>
    {
        public StackedColumnSeriesHitTestProvider(StackedColumnRenderableSeries renderSeries) : base(renderSeries)
        {
        }

        /// <summary>
        /// Finds the nearest point by X alone, with the radius widened by the point marker size,
        /// then lets the stacking wrapper adjust the result for this series' place in the stack; an
        /// invisible series yields HitTestInfo.Empty.
        /// </summary>
        protected override HitTestInfo HitTestInternal(Point rawPoint, double hitTestRadius, bool interpolate)
        {
            HitTestInfo hitTestPoint = HitTestInfo.Empty;

            if (this.RenderableSeries.IsVisible)
            {
                hitTestPoint = this.NearestHitResult(rawPoint, GetHitTestRadiusConsideringPointMarkerSize(hitTestRadius), SearchMode.Nearest, false);

                hitTestPoint = this.RenderableSeries.Wrapper.ShiftHitTestInfo(rawPoint, hitTestPoint, hitTestRadius,
                    this.RenderableSeries);
            }

            return hitTestPoint;
        }

        public override HitTestInfo HitTest(Point rawPoint, double hitTestRadius, bool interpolate = false)
        {
            // Whatever radius the caller passes, a fixed 1.5 is used for the base test and the
            // body test below.
            hitTestRadius = 1.5;

            var stackedColumnSeriesInfo = HitTestInfo.Empty;

            if (!this.RenderableSeries.IsVisible ||
                this.RenderableSeries.CurrentRenderPassData?.TransformationStrategy == null ||
                this.RenderableSeries.CurrentRenderPassData?.PointSeries == null ||
                this.RenderableSeries.DataSeries?.HasValues != true)
            {
                return stackedColumnSeriesInfo;
            }

            var hitTestResult = base.HitTest(rawPoint, hitTestRadius, interpolate);
            // When interpolation is requested, the result counts as inside the data bounds even if
            // the base test said otherwise.
            hitTestResult.IsWithinDataBounds = interpolate || hitTestResult.IsWithinDataBounds;

            var transformationStrategy = this.RenderableSeries.CurrentRenderPassData.TransformationStrategy;

            // The mouse point and both result points are moved into the strategy's space so the
            // body test compares coordinates in one frame; only the two result points are mapped
            // back afterwards.
            rawPoint = transformationStrategy.Transform(rawPoint);
            hitTestResult.HitTestPoint = transformationStrategy.Transform(hitTestResult.HitTestPoint);
            hitTestResult.Y1HitTestPoint = transformationStrategy.Transform(hitTestResult.Y1HitTestPoint);

            hitTestResult = HitTestSeriesWithBody(rawPoint, hitTestResult, hitTestRadius);

            hitTestResult.HitTestPoint = transformationStrategy.ReverseTransform(hitTestResult.HitTestPoint);
            hitTestResult.Y1HitTestPoint = transformationStrategy.ReverseTransform(hitTestResult.Y1HitTestPoint);

            return hitTestResult;
        }

        protected override double GetSeriesBodyLowerDataBound(HitTestInfo nearestHitPoint)
        {
            // The wrapper returns two accumulated values at this index. Taking the minimum here
            // and the maximum in the upper bound keeps the edges right whichever is larger, e.g.
            // (5, 2) gives a body from 2 to 5.
            var minMaxBorderPoints = ((IStackedSeriesWrapperBase<IStackedColumnRenderableSeries>)this.RenderableSeries.Wrapper)
                .AccumulateYValueAtX(this.RenderableSeries, nearestHitPoint.DataSeriesIndex, false);
                
            return Math.Min(minMaxBorderPoints.Item1, minMaxBorderPoints.Item2);
        }

        protected override double GetSeriesBodyUpperDataBound(HitTestInfo nearestHitPoint)
        {
            var minMaxBorderPoints = ((IStackedSeriesWrapperBase<IStackedColumnRenderableSeries>)this.RenderableSeries.Wrapper)
                .AccumulateYValueAtX(this.RenderableSeries, nearestHitPoint.DataSeriesIndex, false);

            return Math.Max(minMaxBorderPoints.Item1, minMaxBorderPoints.Item2);
        }

        protected override double GetSeriesBodyWidth(HitTestInfo nearestHitPoint)
        {
            double temp;
            return this.RenderableSeries.Wrapper.CalculateColumnWidth(this.RenderableSeries, out temp);
        }

        protected override double GetSeriesBodyCenter(HitTestInfo nearestHitPoint)
        {
            var stackedColumn = base.GetSeriesBodyCenter(nearestHitPoint);
            // Only a category X calculator paired with a StackedColumnsWrapper recomputes the
            // center from the wrapper's width and offset, with a negative width clamped to zero;
            // otherwise the base center stands.
            if (this.RenderableSeries.CurrentRenderPassData.XCoordinateCalculator is ICategoryCoordinateCalculator &&
                this.RenderableSeries.Wrapper is StackedColumnsWrapper columnSeriesWrapper)
            {
                var columnWidth = columnSeriesWrapper.CalculateColumnWidth(this.RenderableSeries, out var columnOffset);
                columnWidth = Math.Max(columnWidth, 0.0);
                stackedColumn = columnSeriesWrapper.CalculateShiftedColumnCenter(this.RenderableSeries,
                    nearestHitPoint.DataSeriesIndex, columnWidth, columnOffset);
            }

            return stackedColumn;
        }
    }
}
