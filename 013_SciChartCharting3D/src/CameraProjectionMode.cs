/*
 * Selects whether the camera projects the scene with perspective or orthogonally.
 */
namespace SciChart.Charting3D
{
    public enum CameraProjectionMode
    {
        Perspective,

        Orthogonal, 
    }
}
