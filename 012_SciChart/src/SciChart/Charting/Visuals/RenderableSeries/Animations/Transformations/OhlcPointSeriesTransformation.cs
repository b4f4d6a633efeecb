/*
 * Extends the generic 2D point transformation for OHLC series. For each point the base class
 * visits, it animates the open, high and low values from the zero line toward their data-series
 * values. The Y value itself is still handled by the base class, so all parts of a bar move with
 * the same progress.
 */
using System;

using SciChart.Charting.Model.DataSeries;
using SciChart.Charting.Visuals.Axes.LogarithmicAxis;

namespace SciChart.Charting.Visuals.RenderableSeries.Animations.Transformations
{
    public class OhlcPointSeriesTransformation : Point2DSeriesTransformation<OhlcPointSeries>
    {
        public OhlcPointSeriesTransformation(IRenderableSeries renderSeries) : base(renderSeries)
        {
        }

        protected override void TransformInternal(OhlcPointSeries pointSeries, double currentProgress, int pointSeriesIndex, int originalIndex)
        {
            var isLogarithmic = RenderableSeries.YAxis.IsLogarithmicAxis;
            var logarithmicBase = RenderableSeries.YAxis is ILogarithmicAxis logarithmicAxis ? logarithmicAxis.LogarithmicBase : 0d;

            // The values are read at the point's index in the data series and written at its
            // position in the point series. Nothing is written if the data series is not OHLC.
            if (RenderableSeries.DataSeries is IOhlcDataSeries series)
            {
                pointSeries.OpenValues[pointSeriesIndex] = ChangeValue(Convert.ToDouble(series.OpenValues[originalIndex]), currentProgress, isLogarithmic, logarithmicBase);
                pointSeries.HighValues[pointSeriesIndex] = ChangeValue(Convert.ToDouble(series.HighValues[originalIndex]), currentProgress, isLogarithmic, logarithmicBase);
                pointSeries.LowValues[pointSeriesIndex] = ChangeValue(Convert.ToDouble(series.LowValues[originalIndex]), currentProgress, isLogarithmic, logarithmicBase);
            }
        }
    }
}
