/*
 * Builds hit-test info for ternary series. Each X, Y and Z value is formatted as cursor text by
 * the matching one of the series' three axes. The constructor accepts only an
 * ITernaryRenderableSeries, and the formatting helpers rely on that type.
 */
namespace SciChart.Charting.Model.ChartData
{
    using System;

    using SciChart.Charting.Visuals.RenderableSeries;

    public class TernarySeriesInfo : XyzSeriesInfo
    {
        public TernarySeriesInfo(ITernaryRenderableSeries rSeries, HitTestInfo hitTestInfo)
            : base(rSeries, hitTestInfo)
        {
        }

        public string FormattedZValue
        {
            get
            {
                return this.GetZCursorFormattedValue(this.ZValue);
            }
        }

        public string FormattedYValue
        {
            get
            {
                return this.GetYCursorFormattedValue(this.YValue);
            }
        }

        public string FormattedXValue
        {
            get
            {
                return this.GetXCursorFormattedValue(this.XValue);
            }
        }

        protected string GetYCursorFormattedValue(IComparable value)
        {
            // The cast throws InvalidCastException if RenderableSeries does not hold a ternary
            // series.
            var ternaryRenderableSeries = (ITernaryRenderableSeries)this.RenderableSeries;

            return ternaryRenderableSeries.YAxis.FormatCursorText(value);
        }

        protected string GetXCursorFormattedValue(IComparable value)
        {
            var ternaryRenderableSeries = (ITernaryRenderableSeries)this.RenderableSeries;

            return ternaryRenderableSeries.XAxis.FormatCursorText(value);
        }

        protected string GetZCursorFormattedValue(IComparable value)
        {
            var ternaryRenderableSeries = (ITernaryRenderableSeries)this.RenderableSeries;

            return ternaryRenderableSeries.ZAxis.FormatCursorText(value);
        }
    }
}
