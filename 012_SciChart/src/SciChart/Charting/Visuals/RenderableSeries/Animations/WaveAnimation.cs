using System.Windows;

namespace SciChart.Charting.Visuals.RenderableSeries.Animations
{
    /// <summary>
    /// Defines an animation which transforms each point of a series according to the point's index, so points get displayed one after another.
    /// </summary>
    public class WaveAnimation : PointSeriesAnimationBase
    {
        /// <summary>
        /// Fraction of the total animation time each point takes to reach its full value; the
        /// default is 0.5.
        /// </summary>
        public static readonly DependencyProperty PointDurationFractionProperty = DependencyProperty.Register(nameof(PointDurationFraction), typeof(double), typeof(WaveAnimation), new PropertyMetadata(0.5));

        public double PointDurationFraction
        {
            get { return (double)GetValue(PointDurationFractionProperty); }
            set { SetValue(PointDurationFractionProperty, value); }
        }

        /// <summary>
        /// The transform is applied to the incoming render pass data in place, and that same object
        /// is returned, not the base result.
        /// </summary>
        protected override IRenderPassData Animate(IRenderPassData rpd, double currentProgress)
        {
            base.Animate(rpd, currentProgress);

            if (Transformation != null && rpd?.PointSeries != null)
            {
                Transformation?.WaveTransform(rpd.PointSeries, PointDurationFraction, currentProgress);
            }

            return rpd;
        }
    }
}
