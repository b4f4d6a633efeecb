/*
 * Scales a series' points by the animation progress. It uses the transformation that the base
 * Animate creates and caches.
 */
namespace SciChart.Charting.Visuals.RenderableSeries.Animations
{
    public class ScaleAnimation : PointSeriesAnimationBase
    {
        protected override IRenderPassData Animate(IRenderPassData rpd, double currentProgress)
        {
            var animated = base.Animate(rpd, currentProgress);
            var transformation = Transformation;
            // Frames with no transformation or no point series are skipped.
            if (transformation != null && rpd != null && rpd.PointSeries != null)
            {
                Transformation.ScaleTransform(rpd.PointSeries, currentProgress);
            }
            return rpd;
        }
    }
}
