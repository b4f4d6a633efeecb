/*
 * Hit-test info for vector-field series that labels the Z value as an angle instead of formatting
 * it through an axis.
 */
namespace SciChart.Charting.Model.ChartData
{
    using SciChart.Charting.Visuals.RenderableSeries;

    public class VectorFieldSeriesInfo : XyzSeriesInfo
    {
        public VectorFieldSeriesInfo(IRenderableSeries rSeries, HitTestInfo hitTestInfo)
            : base(rSeries, hitTestInfo)
        {
        }

        public string FormattedZValue
        {
            get
            {
                // A null ZValue gives an empty string; ZValue 45 gives "Angle: 45".
                return this.ZValue != null ? string.Format("Angle: {0}", this.ZValue) : string.Empty;
            }
        }
    }
}
