/*
 * Perspective is 0, the default value; orthogonal is 1.
 */
namespace SciChart.Charting3D.Interop
{
	public enum eSELLAVEXCameraProjectionMode
	{
		CAMERA_PROJECTIONMODE_PERSPECTIVE,
		CAMERA_PROJECTIONMODE_ORTHOGONAL
	}
}
