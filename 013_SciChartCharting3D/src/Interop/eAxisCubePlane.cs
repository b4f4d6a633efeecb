/*
 * Six planes take 0 to 5; AxisPlaneCount is 6, the number before it.
 */
namespace SciChart.Charting3D.Interop
{
	public enum eAxisCubePlane
	{
		AxisPlaneLeft,
		AxisPlaneRight,
		AxisPlaneFront,
		AxisPlaneBack,
		AxisPlaneTop,
		AxisPlaneBottom,
		AxisPlaneCount
	}
}
