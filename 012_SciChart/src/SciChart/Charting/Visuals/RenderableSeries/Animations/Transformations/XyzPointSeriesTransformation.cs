/*
 * Extends the 2D point transformation for XYZ series by scaling each point's Z value with the
 * animation progress.
 */
using System;

using SciChart.Charting.Model.DataSeries;

namespace SciChart.Charting.Visuals.RenderableSeries.Animations.Transformations
{
    public class XyzPointSeriesTransformation : Point2DSeriesTransformation<XyzPointSeries>
    {
        public XyzPointSeriesTransformation(IRenderableSeries renderSeries) : base(renderSeries)
        {
        }

        protected override void TransformInternal(XyzPointSeries pointSeries, double currentProgress, int pointSeriesIndex, int originalIndex)
        {
            if (RenderableSeries.DataSeries is IXyzDataSeries series)
            {
                // Z grows linearly from 0, not from the zero line, and is not adjusted for a
                // logarithmic axis.
                pointSeries.ZPoints[pointSeriesIndex] = Convert.ToDouble(series.ZValues[originalIndex]) * currentProgress;
            }
        }
    }
}
