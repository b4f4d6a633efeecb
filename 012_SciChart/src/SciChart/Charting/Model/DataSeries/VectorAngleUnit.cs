/*
 * Selects whether vector angles are in radians or degrees.
 */
namespace SciChart.Charting.Model.DataSeries
{
    public enum VectorAngleUnit
    {
        Radians,

        Degrees
    }
}
