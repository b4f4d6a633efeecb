/*
 * Copies an axis's visible range, size, offset, orientation flags and fast-math setting into a new
 * AxisParams, with PolarStartAngle always set to -1.
 */
using System;
using System.Linq;

namespace SciChart.Charting.Visuals.Axes
{
    public static class AxisParamsFactory
    {
        public static AxisParams Create(IAxis axis)
        {
            // A missing VisibleRange becomes NaN..NaN, so VisibleMin and VisibleMax are NaN
            // instead of the call failing.
            var visibleRange = axis.VisibleRange ??
                               new SciChart.Data.Model.DoubleRange(Double.NaN, Double.NaN);

            var visibleRangeAsDoubleRange = visibleRange.AsDoubleRange();
            var p = new AxisParams()
            {
                VisibleMin = visibleRangeAsDoubleRange.Min,
                AllowFastMath = axis.AllowFastMath,
                VisibleMax = visibleRangeAsDoubleRange.Max,
                AxisSize = axis.GetAxisSize(),
                IsXAxis = axis.IsXAxis,
                Offset = axis.GetAxisOffset(),
                FlipCoordinates = axis.FlipCoordinates,
                IsHorizontalAxis = axis.IsHorizontalAxis,
                PolarStartAngle = -1
            };
            return p;
        }
    }
}
