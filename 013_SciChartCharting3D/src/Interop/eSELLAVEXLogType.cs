/*
 * Undefined is 0, the default; Info to Debug take 1 to 4.
 */
namespace SciChart.Charting3D.Interop
{
	public enum eSELLAVEXLogType
	{
		Undefined,
		Info,
		Warning,
		Error,
		Debug
	}
}
