/*
 * Four modes from 0 to 3: both, hidden, or only local X or Y.
 */
namespace SciChart.Charting3D.Interop
{
	public enum eAxisPlaneDrawLabelsMode
	{
		AxisPlaneDrawLabelsBoth,
		AxisPlaneDrawLabelsHidden,
		AxisPlaneDrawLabelsLocalX,
		AxisPlaneDrawLabelsLocalY
	}
}
