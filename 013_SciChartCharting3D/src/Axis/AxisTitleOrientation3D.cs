/*
 * Auto, Vertical and Horizontal are 0 to 2, the same order as eBRATETORAxisTitleRotationMode.
 */
namespace SciChart.Charting3D.Axis
{
    public enum AxisTitleOrientation3D
    {
        Auto = 0,
        Vertical = 1,
        Horizontal = 2,

    }
}
