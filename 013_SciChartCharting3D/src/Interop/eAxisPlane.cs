/*
 * Names the three axis planes: XY, ZY and XZ.
 */
namespace SciChart.Charting3D.Interop
{
	public enum eAxisPlane
	{
		XYPlane,
		ZYPlane,
		XZPlane
	}
}
