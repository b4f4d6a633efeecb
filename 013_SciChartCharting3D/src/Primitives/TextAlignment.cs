/*
 * Sets how 3D text is oriented: none, screen-aligned, screen-aligned with auto rotation, or
 * billboard.
 */
namespace SciChart.Charting3D.Primitives
{
    public enum TextAlignment
    {
        None = 0,

        Screen = 1,

        ScreenAutoRotated = 2,

        Billboard = 3
    }
}
