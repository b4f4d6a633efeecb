/*
 * Sets how a tooltip crosshair is drawn: not at all, as lines, or as planes.
 */
namespace SciChart.Charting3D.Modifiers.Tooltip3D
{
    using SciChart.Charting3D.Interop;
    using SciChart.Charting3D.Primitives;

    public enum CrosshairMode
    {
        None = 0,

        Lines = 1,

        Planes = 2,
    }
}
