/*
 * Draws error bars for an HLC point series, with one whisker per point and optional end caps.
 * OnDraw checks the point series type and picks one of two mirrored routines by the series'
 * ErrorDirection. The Y routine lays whiskers along Y with caps across X, and the X routine swaps
 * those roles. Each routine reads the X, Y, High and Low arrays of the render pass, converts them
 * to pixels through the pass's coordinate calculators, and draws lines with one pen per pass. Both
 * write the pixel cap width back to the series' LastErrorBarWidth before drawing.
 */
namespace SciChart.Charting.Visuals.RenderableSeries.DrawingProviders
{
    using System;
    using System.Windows.Media;
    using Model.DataSeries;
    using Numerics.CoordinateCalculators;
    using Core.Extensions;
    using Data.Model;
    using SciChart.Drawing.Common;

    /// <summary>
    /// Reaches the series it draws through the base class's RenderableSeries property and keeps no
    /// other state.
    /// </summary>
    public class ErrorSeriesDrawingProvider : BaseDrawingProvider<FastErrorBarsRenderableSeries>
    {
        public ErrorSeriesDrawingProvider(FastErrorBarsRenderableSeries renderableSeries)
            : base(renderableSeries)
        {
        }

        public override void OnDraw(IRenderContext2D renderContext, IRenderPassData renderPassData)
        {
            // The private routines below still cast with as and return early on null, so a
            // mismatched point series stops here before any drawing.
            this.RenderableSeries.AssertPointSeriesType<HlcPointSeries>("FastErrorBarsRenderableSeries");

            switch (this.RenderableSeries.ErrorDirection)
            {
                case ErrorDirection.XAxis:
                    {
                        this.OnDrawInXAxisDirection(renderContext, renderPassData);
                        break;
                    }
                case ErrorDirection.YAxis:
                    {
                        this.OnDrawInYAxisDirection(renderContext, renderPassData);
                        break;
                    }
                default:
                    {
                        // Any ErrorDirection value other than XAxis or YAxis fails the whole draw
                        // call.
                        throw new ArgumentException(string.Format("ErrorDirection {0} is not supported by ErrorSeriesDrawingProvider. {1}", this.RenderableSeries.ErrorDirection, "Supported directions are XAxis and YAxis"));
                    }
            }
        }

        private void OnDrawInYAxisDirection(IRenderContext2D renderContext, IRenderPassData renderPassData)
        {
            var renderPassHlc = renderPassData.PointSeries as HlcPointSeries;
            // Without an HlcPointSeries there are no High or Low arrays, so nothing is drawn.
            if (renderPassHlc == null) return;

            var xValues = renderPassHlc.XValues;
            var yErrorHigh = renderPassHlc.HighValues;
            var yErrorLow = renderPassHlc.LowValues;
            var yValues = renderPassHlc.YValues;

            bool isVerticalChart = renderPassData.IsVerticalChart;
            var xCalculator = renderPassData.XCoordinateCalculator;
            var yCalculator = renderPassData.YCoordinateCalculator;

            // Get the data point width
            var dataPointWidthProvider = this.RenderableSeries.DataPointWidthProvider;
            // The width is truncated to whole pixels; for example, 9.7 becomes 9. A null provider
            // gives 0, so both ends of each cap meet at the whisker's x.
            int dataPointWidth = (int)(dataPointWidthProvider == null ? 0d : dataPointWidthProvider.GetAbsoluteDataPointWidth(renderPassData.PointRange, renderPassData.XCoordinateCalculator));

            float strokeThickness = this.RenderableSeries.StrokeThickness;
            // Only non-Vx contexts get the thickness adjusted by StrokeHelper for the antialiasing
            // setting; Vx contexts keep the series value as is.
            if (!(renderContext is IVxRenderContext))
            {
                strokeThickness = StrokeHelper.GetStrokeThickness(this.RenderableSeries.AntiAliasing, false, this.RenderableSeries.StrokeThickness);
            }
            // Set before the loop, so it holds the current width even if a later point throws.
            this.RenderableSeries.LastErrorBarWidth = dataPointWidth;

            var isLogarithmicAxisCalculator = yCalculator.IsLogarithmicAxisCalculator;
            var yVisibleRange = this.RenderableSeries.YAxis?.VisibleRange;
            // Read only in the logarithmic branch below, so the double.Epsilon fallback applies
            // only when the log axis has no YAxis or visible range; otherwise low bounds that
            // cannot be mapped end at the visible minimum.
            var yAxisCapZero = (!isLogarithmicAxisCalculator || yVisibleRange == null) ? (float)yCalculator.GetCoordinate(double.Epsilon) : (float)yCalculator.GetCoordinate(yVisibleRange.Min.ToDouble());

            // Cache the pen to make sure we don't create each line
            using (var pen = renderContext.CreatePen(this.RenderableSeries.Stroke, this.RenderableSeries.AntiAliasing, strokeThickness, this.RenderableSeries.Opacity, null, PenLineCap.Round))
            {
                // All lines go through this helper, and CreatePointFromFloats swaps coordinates
                // for vertical charts, so the loop works in unswapped x/y terms.
                var drawingHelper = SeriesDrawingHelpersFactory.GetSeriesDrawingHelper(renderContext, renderPassData);

                // Assumes the X, Y, High and Low arrays each hold at least Count items.
                for (int i = 0; i < renderPassHlc.Count; i++)
                {
                    var xValue = xValues[i];
                    var closeValue = yValues[i];
                    var high = yErrorHigh[i];
                    var low = yErrorLow[i];

                    // Each bound must enclose its value. A violating point aborts the rest of the
                    // pass, and lines already drawn for earlier points remain.
                    if (high < closeValue)
                    {
                        throw new ArgumentOutOfRangeException("YErrorHigh", "YErrorHigh > Y");
                    }
                    if (low > closeValue)
                    {
                        throw new ArgumentOutOfRangeException("YErrorHigh", "YErrorHigh > Y");
                    }

                    // Don't render bars on single-values with y <= 0 if the YAxis is logarithmic
                    if (isLogarithmicAxisCalculator && closeValue <= 0)
                        continue;

                    // Calculate the x,y coordinates
                    var x = (float) xCalculator.GetCoordinate(xValue);
                    var y = (float) yCalculator.GetCoordinate(closeValue);
                    // A NaN coordinate means the high bound cannot be placed on this axis.
                    var yErrorHighCoord = (float)yCalculator.GetCoordinate(high);

                    // With no cap, the whisker's top end falls back to the point itself, so only
                    // the low half is drawn.
                    var hasHighCap = !yErrorHighCoord.IsNaN();
                    if (!hasHighCap)
                    {
                        yErrorHighCoord = y;
                    }

                    float yErrorLowCoord;
                    bool hasLowCap;
                    // A logarithmic axis cannot map zero or negatives. The whisker runs to the
                    // axis floor without a cap, which marks the bound as off the scale.
                    if (isLogarithmicAxisCalculator && low <= 0)
                    {
                        // Clamp the low error to the visible minimum of the logarithmic axis
                        yErrorLowCoord = yAxisCapZero;
                        hasLowCap = false;
                    }
                    else
                    {
                        yErrorLowCoord = (float) yCalculator.GetCoordinate(low);
                        // Same NaN fallback as the high side: the low end collapses onto the point
                        // and its cap is skipped.
                        hasLowCap = !yErrorLowCoord.IsNaN();
                        if (!hasLowCap)
                        {
                            yErrorLowCoord = y;
                        }
                    }

                    // Distance from the middle of the bar to the left and right edges
                    var halfBarWidth = (int) (dataPointWidth * 0.5);
                    // Example: x = 100 and width 9 give halfBarWidth = (int)4.5 = 4, so the cap
                    // spans 96 to 104. Odd widths lose a pixel.
                    var xBarLeft = x - halfBarWidth;
                    var xBarRight = x + halfBarWidth;

                    // The whisker is drawn at x between the two bound coordinates; when a bound
                    // was unmapped, one end sits at y.
                    drawingHelper.DrawLine(PathGeometryHelper.CreatePointFromFloats(x, yErrorHighCoord, isVerticalChart), PathGeometryHelper.CreatePointFromFloats(x, yErrorLowCoord, isVerticalChart), pen);
                    // Caps are drawn only for bounds that mapped to a real coordinate.
                    if (hasHighCap)
                    {
                        drawingHelper.DrawLine(PathGeometryHelper.CreatePointFromFloats(xBarLeft, yErrorHighCoord, isVerticalChart), PathGeometryHelper.CreatePointFromFloats(xBarRight, yErrorHighCoord, isVerticalChart), pen);
                    }
                    if (hasLowCap)
                    {
                        drawingHelper.DrawLine(PathGeometryHelper.CreatePointFromFloats(xBarLeft, yErrorLowCoord, isVerticalChart), PathGeometryHelper.CreatePointFromFloats(xBarRight, yErrorLowCoord, isVerticalChart), pen);
                    }
                }
            }
        }

        private void OnDrawInXAxisDirection(IRenderContext2D renderContext, IRenderPassData renderPassData)
        {
            var renderPassHlc = renderPassData.PointSeries as HlcPointSeries;
            if (renderPassHlc == null) return;

            var xValues = renderPassHlc.XValues;
            var xErrorHigh = renderPassHlc.HighValues;
            var xErrorLow = renderPassHlc.LowValues;
            var yValues = renderPassHlc.YValues;

            bool isVerticalChart = renderPassData.IsVerticalChart;
            var xCalculator = renderPassData.XCoordinateCalculator;
            var yCalculator = renderPassData.YCoordinateCalculator;

            // Only this direction rejects category X axes, since its bounds are X values that must
            // map to continuous coordinates.
            if (xCalculator is ICategoryCoordinateCalculator)
            {
                throw new InvalidOperationException("ErrorBars does not support category x-axis axis");
            }

            // Get the data point width
            var dataPointWidthProvider = this.RenderableSeries.DataPointWidthProvider;
            // Caps lie across Y here, so the width is measured with the Y calculator and kept as a
            // double until the int casts below.
            var dataPointWidth = dataPointWidthProvider == null ? 0d : dataPointWidthProvider.GetAbsoluteDataPointWidth(renderPassData.PointRange, renderPassData.YCoordinateCalculator);

            float strokeThickness = this.RenderableSeries.StrokeThickness;
            // Truncated for the property, matching the whole-pixel width the Y routine stores.
            this.RenderableSeries.LastErrorBarWidth = (int) dataPointWidth;

            if (!(renderContext is IVxRenderContext))
            {
                strokeThickness = StrokeHelper.GetStrokeThickness(this.RenderableSeries.AntiAliasing, false, this.RenderableSeries.StrokeThickness);
            }

            var isLogarithmicAxisCalculator = xCalculator.IsLogarithmicAxisCalculator;
            var xVisibleRange = this.RenderableSeries.XAxis?.VisibleRange;
            // Mirrors the Y routine's floor: the visible X minimum on a log axis with a known
            // range, else the coordinate of double.Epsilon.
            var xAxisCapZero = (!isLogarithmicAxisCalculator || xVisibleRange == null) ? (float)xCalculator.GetCoordinate(double.Epsilon) : (float)xCalculator.GetCoordinate(xVisibleRange.Min.ToDouble());

            // Cache the pen to make sure we don't create each line
            using (var pen = renderContext.CreatePen(this.RenderableSeries.Stroke, this.RenderableSeries.AntiAliasing, strokeThickness, this.RenderableSeries.Opacity, null, PenLineCap.Round))
            {
                var drawingHelper = SeriesDrawingHelpersFactory.GetSeriesDrawingHelper(renderContext, renderPassData);

                for (int i = 0; i < renderPassHlc.Count; i++)
                {
                    var xValue = xValues[i];
                    var yValue = yValues[i];
                    var xErrorUpperValue = xErrorHigh[i];
                    var xErrorLowerValue = xErrorLow[i];

                    // The same enclosure rule applied to X: upper >= x >= lower, otherwise the
                    // pass aborts at this point.
                    if (xErrorUpperValue < xValue)
                    {
                        throw new ArgumentOutOfRangeException("XErrorHigh", "XErrorHigh > X");
                    }
                    if (xErrorLowerValue > xValue)
                    {
                        throw new ArgumentOutOfRangeException("XErrorHigh", "XErrorHigh > X");
                    }

                    // Don't render bars on single-values with x <= 0 if the XAxis is logarithmic
                    if (isLogarithmicAxisCalculator && xValue <= 0)
                        continue;

                    // Calculate the x,y coordinates
                    var x = (float) xCalculator.GetCoordinate(xValue);
                    var y = (float) yCalculator.GetCoordinate(yValue);
                    // An unmappable upper bound yields NaN and is handled like the Y routine's
                    // high side.
                    var xErrorUpperCoord = (float) xCalculator.GetCoordinate(xErrorUpperValue);

                    var hasUpperCap = !xErrorUpperCoord.IsNaN();
                    if (!hasUpperCap)
                    {
                        xErrorUpperCoord = x;
                    }

                    float xErrorLowerCoord;
                    bool hasLowerCap;
                    // Non-positive lower bounds on a log X axis run to the axis floor with no cap.
                    if (isLogarithmicAxisCalculator && xErrorLowerValue <= 0)
                    {
                        // Clamp the lower error to the visible minimum of the logarithmic axis
                        xErrorLowerCoord = xAxisCapZero;
                        hasLowerCap = false;
                    }
                    else
                    {
                        xErrorLowerCoord = (float) xCalculator.GetCoordinate(xErrorLowerValue);
                        // NaN from the calculator drops the lower cap and pins that end to the
                        // point's x.
                        hasLowerCap = !xErrorLowerCoord.IsNaN();
                        if (!hasLowerCap)
                        {
                            xErrorLowerCoord = x;
                        }
                    }

                    // Distance from the middle of the bar to the left and right edges
                    var halfBarWidth = (int) (dataPointWidth * 0.5);
                    // Example: y = 50 and width 6.0 give halfBarWidth 3, so each cap spans 47 to
                    // 53 across the whisker.
                    var yBarBottom = y - halfBarWidth;
                    var yBarTop = y + halfBarWidth;

                    // A horizontal whisker at the point's y, between the two X bound coordinates.
                    drawingHelper.DrawLine(PathGeometryHelper.CreatePointFromFloats(xErrorUpperCoord, y, isVerticalChart), PathGeometryHelper.CreatePointFromFloats(xErrorLowerCoord, y, isVerticalChart), pen);
                    if (hasUpperCap)
                    {
                        // The upper cap runs across y at the upper bound, drawn only when that
                        // bound mapped.
                        drawingHelper.DrawLine(PathGeometryHelper.CreatePointFromFloats(xErrorUpperCoord, yBarBottom, isVerticalChart), PathGeometryHelper.CreatePointFromFloats(xErrorUpperCoord, yBarTop, isVerticalChart), pen);
                    }
                    if (hasLowerCap)
                    {
                        // The lower cap is omitted when the bound was NaN or clamped to the log
                        // floor.
                        drawingHelper.DrawLine(PathGeometryHelper.CreatePointFromFloats(xErrorLowerCoord, yBarBottom, isVerticalChart), PathGeometryHelper.CreatePointFromFloats(xErrorLowerCoord, yBarTop, isVerticalChart), pen);
                    }
                }
            }
        }
    }
}
