/*
 * Two values: Y_UP is 0 and Z_UP is 1.
 */
namespace SciChart.Charting3D.Interop
{
	public enum eBRATETORUpAxis
	{
		Y_UP,
		Z_UP
	}
}
