/*
 * Four layers numbered 0 to 3, from AxisBands to RenderableSeries.
 */
namespace SciChart.Drawing.Common
{
    public enum RenderLayer
    {
        AxisBands,
        AxisMinorGridlines,
        AxisMajorGridlines,
        RenderableSeries,
    }
}
