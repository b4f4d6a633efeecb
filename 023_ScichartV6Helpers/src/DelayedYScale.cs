/*
 * Picks Y-axis ranges that grow at once but shrink only after a delay, which damps jumps when
 * visible data briefly narrows. Per-Y-axis state lives in AxisInfoBag. The first time an X axis
 * appears among the rendered series, its VisibleRangeChanged is hooked, so any X pan or zoom flags
 * every known Y axis for one immediate recalculation. Logarithmic axes use the series' windowed Y
 * extents with the minimum clipped to a bounded dynamic range.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SciChart.Charting.Services;
using SciChart.Charting.Visuals.Axes;
using SciChart.Charting.Visuals.Axes.LogarithmicAxis;
using SciChart.Charting.Visuals.Events;
using SciChart.Charting.Visuals.RenderableSeries;
using SciChart.Charting.ViewportManagers;
using SciChart.Data.Model;

namespace ScichartV6Helpers
{
    public class DelayedYScale : DefaultViewportManager
    {
        /// <summary>
        /// Milliseconds a shrink is held. With 0 the waiting branch is entered directly, and a
        /// shrink applies once any time has passed since StartedWaitingForRescale.
        /// </summary>
        public double WaitBeforeDownScaling { get; set; }

        /// <summary>
        /// Sets the maximum range of the y-axis in a log scale
        /// </summary>
        public double MaxDynamicRangeForLogScale { get; set; }

        private class XAxisInfo
        {
        }

        /// <summary>
        /// Per-Y-axis state: when a pending shrink started, whether one is pending, and whether the
        /// X range moved since the last calculation.
        /// </summary>
        private class AxisInfo
        {
            public DateTime StartedWaitingForRescale { get; set; }

            public bool WaitingForRescale { get; set; }

            public bool XChanged { get; set; }
        }

        /// <summary>
        /// Records which X axes already have the handler attached, so each one is subscribed only
        /// once; the values hold no data.
        /// </summary>
        private readonly Dictionary<IAxis, XAxisInfo> XInfo = new Dictionary<IAxis, XAxisInfo>();
        private readonly Dictionary<IAxis, AxisInfo> AxisInfoBag = new Dictionary<IAxis, AxisInfo>();

        public DelayedYScale()
        {
            WaitBeforeDownScaling = 2000;

            MaxDynamicRangeForLogScale = 1e6;
        }


        public void XAxis_VisibleRangeChanged_Internal(object sender, VisibleRangeChangedEventArgs e)
        {
            foreach (var info in AxisInfoBag)
            {
                info.Value.XChanged = true;
            }
        }

        [Obsolete("XAxis visible range changes are handled internally.")]
        public void XAxis_VisibleRangeChanged(object sender, VisibleRangeChangedEventArgs e)
        {
        }

        /// <summary>
        /// Unions GetWindowedYRange of each series that has data, X values and an X axis, each over
        /// its own visible X range. Starting at double.MaxValue and double.MinValue lets the first
        /// series set both ends. Null means no series qualified.
        /// </summary>
        private DoubleRange GetVisibleRangeForSeries(RenderPassInfo renderPassInfo)
        {
            const double minValue = double.MaxValue;
            const double maxValue = double.MinValue;


            var min = minValue;
            var max = maxValue;

            var visibleRangeFound = false;
            
            foreach (var rs in renderPassInfo.RenderableSeries)
            {
                if (rs?.DataSeries != null && rs.DataSeries.XValues != null && rs.XAxis != null)
                {
                    // find max and min in window range
                    var visible = rs.DataSeries.GetWindowedYRange(rs.XAxis.VisibleRange);

                    min = Math.Min((double)visible.Min, min);
                    max = Math.Max((double)visible.Max, max);

                    visibleRangeFound = true;
                }
            }

            if (!visibleRangeFound)
            {
                return null;
            }

            return new DoubleRange(min, max);
        }

        /// <summary>
        /// With MaxDynamicRangeForLogScale 1e6, both -5..1000 (non-positive minimum) and 1e-4..1000
        /// (span 1e7) become 0.001..1000. With no series the result is 1..10.
        /// </summary>
        private IRange<double> CalculateYRangeWithNegativeValuesLogAxis(RenderPassInfo renderPassInfo)
        {
            var visible = GetVisibleRangeForSeries(renderPassInfo);

            if (visible == null)
            {
                return new DoubleRange(1, 10);
            }

            double minClipped = visible.Min;

            // clip minimum if it does not fit within the maximum dynamic range for log scale
            if (visible.Min <= 0 || Math.Abs((visible.Max / visible.Min)) > MaxDynamicRangeForLogScale)
            {
                minClipped = visible.Max / MaxDynamicRangeForLogScale;
            }

            return new DoubleRange(minClipped, visible.Max);
        }

        private IRange CalculateYRange(IAxis yAxis, RenderPassInfo renderPassInfo)
        {
            IRange range;

            if (yAxis is LogarithmicNumericAxis)
            {
                range = CalculateYRangeWithNegativeValuesLogAxis(renderPassInfo);
            }
            else
            {
                range = yAxis.CalculateYRange(renderPassInfo);
            }

            return range;
        }

        /// <summary>
        /// Lets other types in this assembly, such as NoiseFriendlyYScale, run the protected
        /// calculation together with its waiting state.
        /// </summary>
        internal IRange OnCalculateNewYRangeProxy(IAxis yAxis, RenderPassInfo renderPassInfo)
        {
            return OnCalculateNewYRange(yAxis, renderPassInfo);
        }

        protected override IRange OnCalculateNewYRange(IAxis yAxis, RenderPassInfo renderPassInfo)
        {
            if (!AxisInfoBag.ContainsKey(yAxis))
            {
                AxisInfoBag.Add(yAxis, new AxisInfo());
            }


            foreach (var rs in renderPassInfo.RenderableSeries)
            {
                if (rs?.XAxis != null && !XInfo.ContainsKey(rs.XAxis))
                {
                    XInfo.Add(rs.XAxis, new XAxisInfo());
                    rs.XAxis.VisibleRangeChanged += XAxis_VisibleRangeChanged_Internal;
                }
            }

            // After an X change the delay is skipped and the fresh range returned; the
            // pending-shrink state is left untouched.
            if (AxisInfoBag[yAxis].XChanged)
            {
                AxisInfoBag[yAxis].XChanged = false;
                return CalculateYRange(yAxis, renderPassInfo);
            }

            var prevC = yAxis.VisibleRange;

            if (yAxis.AutoRange != AutoRange.Never && renderPassInfo.PointSeries != null &&
                renderPassInfo.RenderableSeries != null)
            {
                var prevH = (double)prevC.Diff;

                var newAxisRange = CalculateYRange(yAxis, renderPassInfo);

                // Ratio of new height to current height. With GrowBy.Max 0.1 the grow threshold is
                // 1.11. Going from 10 to 12 (1.2) applies at once, 10 to 8 (0.8) keeps the old
                // range, and 10 to 5 (0.5) starts or continues the wait.
                var newH = (double)newAxisRange.Diff / prevH;

                // Need to rescale
                if (newH > (1.0 + yAxis.GrowBy.Max + 0.01))
                {
                    AxisInfoBag[yAxis].WaitingForRescale = false;
                    return newAxisRange;
                }
            
                // No rescale
                if (newH > 0.7)
                {
                    AxisInfoBag[yAxis].WaitingForRescale = false;
                    return prevC;
                }
            
                // Wait before rescale
                if (AxisInfoBag[yAxis].WaitingForRescale || WaitBeforeDownScaling == 0)
                {
                    // When the wait has elapsed, the new range is taken and the timer restarts.
                    // WaitingForRescale stays true, so the next shrink within the period is held
                    // again.
                    var dt = DateTime.UtcNow - AxisInfoBag[yAxis].StartedWaitingForRescale;
                    if (dt.TotalMilliseconds > WaitBeforeDownScaling)
                    {
                        AxisInfoBag[yAxis].StartedWaitingForRescale = DateTime.UtcNow;
                        return newAxisRange;
                    }
                    return prevC;
                }
                else
                {
                    AxisInfoBag[yAxis].WaitingForRescale = true;
                    AxisInfoBag[yAxis].StartedWaitingForRescale = DateTime.UtcNow;
                    return prevC;
                }
            }

            return prevC;
        }
    }
}
