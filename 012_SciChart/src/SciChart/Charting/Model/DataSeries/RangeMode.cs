/*
 * Lists three range modes: None, ZoomToFit and ZoomToFitY.
 */
namespace SciChart.Charting.Model.DataSeries
{
    public enum RangeMode
    {
        None,

        ZoomToFit,

        ZoomToFitY
    }
}
