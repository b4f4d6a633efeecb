/*
 * Auto is 0 and Horizontal is 1, matching TickLabelOrientation3D value for value.
 */
namespace SciChart.Charting3D.Interop
{
	public enum eBRATETORTickLabelOrientationMode
	{
		TickLabelOrientationAuto,
		TickLabelOrientationHorizontal
	}
}
