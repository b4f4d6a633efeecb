/*
 * Extends the generic 2D point transformation for high-low-close series. Alongside each animated Y
 * value, it interpolates the point's high and low values from the zero line toward their values in
 * the data series. It uses the progress the base class chose for that point.
 */
using System;

using SciChart.Charting.Model.DataSeries;
using SciChart.Charting.Visuals.Axes.LogarithmicAxis;

namespace SciChart.Charting.Visuals.RenderableSeries.Animations.Transformations
{
    public class HlcPointSeriesTransformation : Point2DSeriesTransformation<HlcPointSeries>
    {
        public HlcPointSeriesTransformation(IRenderableSeries renderSeries) : base(renderSeries)
        {
        }

        protected override void TransformInternal(HlcPointSeries pointSeries, double currentProgress, int pointSeriesIndex, int originalIndex)
        {
            var isLogarithmic = RenderableSeries.YAxis.IsLogarithmicAxis;
            var logarithmicBase = RenderableSeries.YAxis is ILogarithmicAxis logarithmicAxis ? logarithmicAxis.LogarithmicBase : 0d;

            // Only an IHlcDataSeries supplies high and low arrays; any other data series leaves
            // these two arrays of the point series as they are.
            if (RenderableSeries.DataSeries is IHlcDataSeries series)
            {
                pointSeries.HighValues[pointSeriesIndex] = ChangeValue(Convert.ToDouble(series.HighValues[originalIndex]), currentProgress, isLogarithmic, logarithmicBase);
                pointSeries.LowValues[pointSeriesIndex] = ChangeValue(Convert.ToDouble(series.LowValues[originalIndex]), currentProgress, isLogarithmic, logarithmicBase);
            }
        }
    }
}
