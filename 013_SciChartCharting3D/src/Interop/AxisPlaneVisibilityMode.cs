/*
 * Three values from 0 to 2: Auto, then the positive side or the negative side.
 */
namespace SciChart.Charting3D.Interop
{
	public enum AxisPlaneVisibilityMode
	{
		Auto,
		PositiveSide,
		NegativeSide
	}
}
