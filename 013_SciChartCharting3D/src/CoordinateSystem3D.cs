/*
 * Selects the handedness of the 3D scene's coordinate axes.
 */
namespace SciChart.Charting3D
{
    public enum CoordinateSystem3D
    {
        LeftHanded,

        RightHanded,
    }
}
