/*
 * Auto is 0 and Horizontal is 1, the same values as eBRATETORTickLabelOrientationMode.
 */
namespace SciChart.Charting3D.Axis
{
    public enum TickLabelOrientation3D
    {
        Auto = 0,
        Horizontal = 1,
    }
}
