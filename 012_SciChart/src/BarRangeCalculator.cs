/*
 * Widens a data range by half a bar's width at each end so that bars at the edges of the range are
 * not cut off. GetBarRange returns the input unchanged when the axis or range is missing or
 * undefined. Otherwise it takes one of two paths. The pixel path builds a coordinate calculator
 * for the axis, pads in pixels and maps the result back to data values. The data-unit path pads by
 * the relative width times DataPointWidth, then moves any end that falls in a calendar gap of a
 * DiscontinuousDateTimeAxis X axis out of that gap.
 */
using SciChart.Charting.Numerics.CoordinateCalculators;
using SciChart.Charting.Visuals.Axes;
using SciChart.Charting.Visuals.Axes.DiscontinuousAxis;
using SciChart.Charting.Visuals.RenderableSeries;
using SciChart.Core.Extensions;
using SciChart.Data.Model;

internal class BarRangeCalculator
{
    internal static IRange GetBarRange(IRange range, IBarRenderableSeries rSeries, IAxis yAxis)
    {
        if (yAxis == null || range == null || !range.IsDefined)
        {
            return range;
        }

        // All later arithmetic works on a DoubleRange copy of the incoming range.
        var yData = range.AsDoubleRange();

        // These point indices let the width providers measure bar width over the points in range.
        var xIndices = rSeries.GetIndicesRange(range);

        // Absolute (pixel) widths, log axes and index axes cannot be padded in data units directly, so
        // the padding is done in pixels and converted back.
        if (rSeries.DataPointWidthMode == DataPointWidthMode.Absolute || yAxis.IsLogarithmicAxis || yAxis is IIndexAxis)
        {
            yData = GetYDataForColumnSeries(yData, xIndices, rSeries, yAxis);
        }
        else
        {
            yData = GetYDataForVerticalSeries(yData, xIndices, rSeries);
        }

        return yData;
    }

    private static DoubleRange GetYDataForColumnSeries(DoubleRange visibleYrange, IndexRange indexRange, IBarRenderableSeries rSeries, IAxis yAxis)
    {
        var axisParams = yAxis is AxisBase ? (yAxis as AxisBase).GetAxisParams() : AxisParamsFactory.Create(yAxis);
        // With a zero or negative axis size there is no pixel scale to pad against, so the range
        // is returned as is.
        if (axisParams.AxisSize <= 0d)
        {
            return visibleYrange;
        }
        var top = 0.0;
        var bottom = 0.0;

        var isZeroRange = visibleYrange.IsZero;
        if (isZeroRange)
        {
            // In case Y-Range has values which make its span to be zero 
            // we need to adjust this Range
            visibleYrange = DateRangePadder.PadRange(yAxis, visibleYrange).AsDoubleRange();
        }
        // The calculator must map this range, not the axis's current visible range, so the params'
        // limits are overwritten.
        axisParams.VisibleMax = visibleYrange.Max;
        axisParams.VisibleMin = visibleYrange.Min;

        var calc =
            yAxis.Services != null ? yAxis.Services.GetService<ICoordinateCalculatorFactory>()
            .New(axisParams) : new CoordinateCalculatorFactory().New(axisParams);

        // Get the coordinate of the line at yValue
        top = calc.GetCoordinate(visibleYrange.Max);
        bottom = calc.GetCoordinate(visibleYrange.Min);
        // The calculator may map larger values to smaller pixels; the swap keeps top as the larger
        // pixel so padding always grows outward.
        if (bottom > top)
        {
            ValueSwapper.Swap(ref bottom, ref top);
        }

        // Worked example: a linear range of 0 to 100 over 200 px with 20 px bars gives a half
        // width of 10, pixels -10 to 210, and a result of -5 to 105.
        var dataPointWidth = rSeries.DataPointWidthProvider.GetAbsoluteDataPointWidth(indexRange, calc) / 2d;
        top += dataPointWidth;
        bottom -= dataPointWidth;

        var min = calc.GetDataValue(bottom);
        var max = calc.GetDataValue(top);
        // Mapping back can reverse the order again, so min and max are re-sorted.
        if (min > max)
        {
            ValueSwapper.Swap(ref min, ref max);
        }

        return new DoubleRange(min, max);
    }

    private static DoubleRange GetYDataForVerticalSeries(DoubleRange visibleYrange, IndexRange indexRange,
        IBarRenderableSeries rSeries)
    {
        var dataPointWidth = rSeries.DataPointWidthProvider.GetRelativeDataPointWidth(indexRange);

        // Implicitly add a little bit of padding to either end of the YVisibleRange so columns are
        // not cut off halfway.    
        var yVisibleRange = visibleYrange;
        // A NaN or infinite width cannot be added, so the unpadded range is returned.
        if (!dataPointWidth.IsRealNumber())
        {
            return yVisibleRange;
        }

        yVisibleRange = (DoubleRange)yVisibleRange.Clone();

        // For example, a relative width of 1 and a DataPointWidth of 0.8 give a halfPad of 0.4, so
        // a range of 2 to 10 becomes 1.6 to 10.4.
        double halfPad = dataPointWidth * rSeries.DataPointWidth / 2;
        yVisibleRange.Max += halfPad;
        yVisibleRange.Min -= halfPad;

        var discontinuousAxis = rSeries.XAxis as DiscontinuousDateTimeAxis;
        if (discontinuousAxis != null)
        {
            var calendar = discontinuousAxis.Calendar;
            if (calendar != null)
            {
                var minMaxDateTime = yVisibleRange.Max.ToDateTime();

                // A padded end inside a gap is moved to the nearest date outside it, further from
                // the centre, so padding is never lost.
                if (calendar.IsValueInGap(minMaxDateTime))
                {
                    yVisibleRange.Max = calendar.GetClosestBiggerDate(minMaxDateTime).ToDouble();
                }

                var minDateTime = yVisibleRange.Min.ToDateTime();

                if (calendar.IsValueInGap(minDateTime))
                {
                    yVisibleRange.Min = calendar.GetClosestSmallerDate(minDateTime).ToDouble();
                }
            }
        }

        return yVisibleRange;
    }
}
