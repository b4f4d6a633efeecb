/*
 * Members start at 1, so NONE, FRONT and BACK are 1 to 3 and 0 is not named.
 */
namespace SciChart.Charting3D.Interop
{
	public enum eSELLAVEXCullMode
	{
		SELLAVEX_CULL_NONE = 1,
		SELLAVEX_CULL_FRONT,
		SELLAVEX_CULL_BACK
	}
}
