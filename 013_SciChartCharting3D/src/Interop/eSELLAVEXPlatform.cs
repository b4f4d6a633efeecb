/*
 * Undefined is 0, the default; the six platforms take 1 to 6.
 */
namespace SciChart.Charting3D.Interop
{
	public enum eSELLAVEXPlatform
	{
		Undefined,
		Windows,
		Mac,
		Linux,
		Android,
		iOS,
		Web
	}
}
