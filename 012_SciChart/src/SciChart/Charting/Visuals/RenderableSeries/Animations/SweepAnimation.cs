namespace SciChart.Charting.Visuals.RenderableSeries.Animations
{
    /// <summary>
    /// Defines an animation which shows or hides a drawn series.
    /// </summary>
    public class SweepAnimation : PointSeriesAnimationBase
    {
        /// <summary>
        /// Sweeps the point series produced by the base animation, so points beyond the current
        /// progress fraction are hidden.
        /// </summary>
        protected override IRenderPassData Animate(IRenderPassData rpd, double currentProgress)
        {
            IRenderPassData data = base.Animate(rpd, currentProgress);

            // Skips the sweep when there is no transformation or no point series, and returns the
            // base result unchanged.
            if (Transformation != null && data?.PointSeries != null)
            {
                Transformation?.SweepTransform(data.PointSeries, currentProgress);
            }

            return data;
        }
    }
}
