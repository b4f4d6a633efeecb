/*
 * Adds box-plot animation to the generic 2D point transformation. For each point the base class
 * animates, it also moves the minimum, maximum, lower quartile and upper quartile values from the
 * zero line toward their values in the data series. It uses the same progress and the same
 * ChangeValue interpolation, so the whole box grows in step with the Y value.
 */
using System;

using SciChart.Charting.Model.DataSeries;
using SciChart.Charting.Visuals.Axes.LogarithmicAxis;

namespace SciChart.Charting.Visuals.RenderableSeries.Animations.Transformations
{
    public class BoxPlotPointSeriesTransformation : Point2DSeriesTransformation<BoxPointSeries>
    {
        public BoxPlotPointSeriesTransformation(IRenderableSeries renderSeries) : base(renderSeries)
        {
        }

        protected override void TransformInternal(BoxPointSeries pointSeries, double currentProgress, int pointSeriesIndex, int originalIndex)
        {
            // The axis type is read again for each point. The base 0 only stands in when the axis
            // is not logarithmic, and ChangeValue ignores it in that case.
            var isLogarithmic = RenderableSeries.YAxis.IsLogarithmicAxis;
            var logarithmicBase = RenderableSeries.YAxis is ILogarithmicAxis logarithmicAxis ? logarithmicAxis.LogarithmicBase : 0d;

            // If the data series is not a box-plot series, the four box arrays are left unchanged.
            // originalIndex reads from the data series, while pointSeriesIndex writes to the point
            // series.
            if (RenderableSeries.DataSeries is IBoxPlotDataSeries boxPlotDataSeries)
            {
                pointSeries.MinValues[pointSeriesIndex] = ChangeValue(Convert.ToDouble(boxPlotDataSeries.MinimumValues[originalIndex]), currentProgress, isLogarithmic, logarithmicBase);
                pointSeries.MaxValues[pointSeriesIndex] = ChangeValue(Convert.ToDouble(boxPlotDataSeries.MaximumValues[originalIndex]), currentProgress, isLogarithmic, logarithmicBase);
                pointSeries.LowerValues[pointSeriesIndex] = ChangeValue(Convert.ToDouble(boxPlotDataSeries.LowerQuartileValues[originalIndex]), currentProgress, isLogarithmic, logarithmicBase);
                pointSeries.UpperValues[pointSeriesIndex] = ChangeValue(Convert.ToDouble(boxPlotDataSeries.UpperQuartileValues[originalIndex]), currentProgress, isLogarithmic, logarithmicBase);
            }
        }
    }
}
