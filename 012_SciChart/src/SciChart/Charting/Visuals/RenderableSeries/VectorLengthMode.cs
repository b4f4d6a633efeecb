/*
 * Vector length given in data units, as MagnitudePixels, or as FixedPixels.
 */
namespace SciChart.Charting.Visuals.RenderableSeries
{
    public enum VectorLengthMode
    {
        DataUnits,
        MagnitudePixels,
        FixedPixels
    }
}
