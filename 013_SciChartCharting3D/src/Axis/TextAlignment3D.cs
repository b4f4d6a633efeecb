/*
 * Four implicit values from 0 to 3; Default is 0, so it is the default value.
 */
namespace SciChart.Charting3D.Axis
{
    public enum TextAlignment3D
    {
        Default,

        Camera,

        ScreenHorizontal,

        ScreenAutoRotated,
    }
}
