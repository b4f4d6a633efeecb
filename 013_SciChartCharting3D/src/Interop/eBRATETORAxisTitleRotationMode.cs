/*
 * Auto, Vertical and Horizontal are 0 to 2, matching AxisTitleOrientation3D value for value.
 */
namespace SciChart.Charting3D.Interop
{
	public enum eBRATETORAxisTitleRotationMode
	{
		AxisTitleRotationAuto,
		AxisTitleRotationVertical,
		AxisTitleRotationHorizontal
	}
}
