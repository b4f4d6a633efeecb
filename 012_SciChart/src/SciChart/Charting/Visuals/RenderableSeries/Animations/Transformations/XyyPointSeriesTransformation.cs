/*
 * Extends the generic 2D point transformation for two-line XYY series. The second line's Y1 values
 * are interpolated from the zero line with the same progress the base class gives Y, so both lines
 * animate together.
 */
using System;

using SciChart.Charting.Model.DataSeries;
using SciChart.Charting.Visuals.Axes.LogarithmicAxis;
using SciChart.Data.Model;

namespace SciChart.Charting.Visuals.RenderableSeries.Animations.Transformations
{
    public class XyyPointSeriesTransformation : Point2DSeriesTransformation<XyyPoint2DSeries>
    {
        public XyyPointSeriesTransformation(IRenderableSeries renderSeries) : base(renderSeries)
        {
        }

        protected override void TransformInternal(XyyPoint2DSeries pointSeries, double currentProgress, int pointSeriesIndex, int originalIndex)
        {
            var isLogarithmic = RenderableSeries.YAxis.IsLogarithmicAxis;
            var logarithmicBase = RenderableSeries.YAxis is ILogarithmicAxis logarithmicAxis ? logarithmicAxis.LogarithmicBase : 0d;

            // Y1 is read from the data series at originalIndex and written at the point's
            // position, and only when the data series is an IXyyDataSeries.
            if (RenderableSeries.DataSeries is IXyyDataSeries series)
            {
                pointSeries.Y1Values[pointSeriesIndex] = ChangeValue(Convert.ToDouble(series.Y1Values[originalIndex]), currentProgress, isLogarithmic, logarithmicBase);
            }
        }
    }
}
