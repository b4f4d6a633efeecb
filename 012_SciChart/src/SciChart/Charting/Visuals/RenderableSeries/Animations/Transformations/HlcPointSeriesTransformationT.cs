/*
 * Animates high-low points: each frame reads the high and low of one point from the source data
 * series and passes each through ChangeValue with the animation progress and Y-axis log settings,
 * writing the results into the animated point series.
 */
namespace SciChart.Charting.Visuals.RenderableSeries.Animations.Transformations
{
    using System;

    using SciChart.Charting.Model.DataSeries;
    using SciChart.Charting.Visuals.Axes.LogarithmicAxis;

    public class HlcPointSeriesTransformation<T> : Point2DSeriesTransformation<T> where T : HlcPointSeries
    {
        public HlcPointSeriesTransformation(IRenderableSeries renderSeries)
            : base(renderSeries)
        {
        }

        protected override void TransformInternal(T pointSeries, double currentProgress, int pointSeriesIndex, int originalIndex)
        {
            var isYLog = this.RenderableSeries.YAxis.IsLogarithmicAxis;

            ILogarithmicAxis yAxisAsLogAxis = this.RenderableSeries.YAxis as ILogarithmicAxis;

            // When the Y axis is not an ILogarithmicAxis, logBase is 0.
            var logBase = yAxisAsLogAxis != null ? yAxisAsLogAxis.LogarithmicBase : 0;

            var originalSeries = this.RenderableSeries.DataSeries as IHlcDataSeries;

            // If the data series is not an IHlcDataSeries, this method leaves the point's high and
            // low values unchanged.
            if (originalSeries != null)
            {
                pointSeries.HighValues[pointSeriesIndex] = this.ChangeValue(Convert.ToDouble(originalSeries.HighValues[originalIndex]), currentProgress, isYLog, logBase);
                pointSeries.LowValues[pointSeriesIndex] = this.ChangeValue(Convert.ToDouble(originalSeries.LowValues[originalIndex]), currentProgress, isYLog, logBase);
            }
        }
    }
}
