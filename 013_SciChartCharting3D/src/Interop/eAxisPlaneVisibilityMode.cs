/*
 * Three modes from 0 to 2, with OneSide at 0 as the default.
 */
namespace SciChart.Charting3D.Interop
{
	public enum eAxisPlaneVisibilityMode
	{
		AxisPlaneVisibilityOneSide,
		AxisPlaneVisibilityBackfaceCulled,
		AxisPlaneVisibilityManual
	}
}
