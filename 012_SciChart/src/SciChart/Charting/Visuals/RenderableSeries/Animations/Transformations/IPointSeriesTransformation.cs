using SciChart.Data.Model;

namespace SciChart.Charting.Visuals.RenderableSeries.Animations.Transformations
{
    /// <summary>
    /// Defines a <see cref="IPointSeriesTransformation"/> which can be applied to a <see cref="IPointSeries"/> in conjunction with an animation
    /// </summary>
    public interface IPointSeriesTransformation
    {
        double ZeroLine { get; set; }
        /// <summary>
        /// WaveTransform takes a durationFraction in addition to progress, while ScaleTransform and
        /// SweepTransform take progress only.
        /// </summary>
        void WaveTransform(IPointSeries pointSeries, double durationFraction, double currentProgress);
        void ScaleTransform(IPointSeries pointSeries, double currentProgress);

        void SweepTransform(IPointSeries pointSeries, double currentProgress);
    }
}
