using SciChart.Charting.Visuals.Axes;
using SciChart.Charting.ViewportManagers;
using SciChart.Data.Model;
using SciChart.Charting.Services;

namespace ScichartV6Helpers
{
    /// <summary>
    /// Viewport manager that stops a nearly flat signal from being stretched to fill the whole plot
    /// height.
    /// </summary>
    public class NoiseFriendlyYScale : DefaultViewportManager
    {
        public bool UseDelayedYScale { get; }
        private DelayedYScale Delayer { get; }

        public double MinWidth { get; set; }

        /// <summary>
        /// If the requested scale is smaller than this number, then the upper and lower boundary increases to MinWidth
        /// </summary>
        public double IsNoiseLevel { get; set; }

        public NoiseFriendlyYScale(bool useDelayedYScale)
        {
            UseDelayedYScale = useDelayedYScale;
            if (useDelayedYScale)
            {
                Delayer = new DelayedYScale();
            }
            MinWidth = 0.1;
            IsNoiseLevel = 0.05;
        }

        /// <summary>
        /// The delayed path goes through the proxy, so it gets DelayedYScale's calculation with its
        /// waiting logic.
        /// </summary>
        protected override IRange OnCalculateNewYRange(IAxis yAxis, RenderPassInfo renderPassInfo)
        {
            IRange range;
            if (UseDelayedYScale)
            {
                range = Delayer.OnCalculateNewYRangeProxy(yAxis, renderPassInfo);
            }
            else
            {
                range = base.OnCalculateNewYRange(yAxis, renderPassInfo);
            }

            if (yAxis.AutoRange != AutoRange.Never && renderPassInfo.PointSeries != null &&
                renderPassInfo.RenderableSeries != null)
            {
                // With the defaults, a span under 0.05 is replaced by a 0.1-wide window from min -
                // 0.0125 to min + 0.0875. This keeps the trace near the bottom of the plot.
                if ((double)range.Diff < IsNoiseLevel)
                {
                    return new DoubleRange(
                        (double)range.Min - MinWidth / 8, 
                        (double)range.Min + MinWidth / 8 * 7
                    );
                }
                return range;
            }

            return range;
        }
    }
}
