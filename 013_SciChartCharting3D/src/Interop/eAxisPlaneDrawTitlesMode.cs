/*
 * Same order and values as eAxisPlaneDrawLabelsMode, from Both at 0 to LocalY at 3.
 */
namespace SciChart.Charting3D.Interop
{
	public enum eAxisPlaneDrawTitlesMode
	{
		AxisPlaneDrawTitlesBoth,
		AxisPlaneDrawTitlesHidden,
		AxisPlaneDrawTitlesLocalX,
		AxisPlaneDrawTitlesLocalY
	}
}
