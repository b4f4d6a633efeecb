namespace SciChart.Charting.Visuals
{
    /// <summary>
    /// The base of the pie and donut chart surfaces, whose licence the pie surface validator
    /// checks.
    /// </summary>
    public abstract class SciChartPieSurfaceBase : SciChartSurfaceBase
    {
    }
}
