/*
 * TEXTURE0 is explicitly set to 3, so it equals TEXTURE, and TEXTURE1 follows at 4.
 */
namespace SciChart.Charting3D.Interop
{
	public enum eSELLAVEXMatrixMode
	{
		SELLAVEX_MATRIXMODE_WORLD,
		SELLAVEX_MATRIXMODE_VIEW,
		SELLAVEX_MATRIXMODE_PROJECTION,
		SELLAVEX_MATRIXMODE_TEXTURE,
		SELLAVEX_MATRIXMODE_TEXTURE0 = 3,
		SELLAVEX_MATRIXMODE_TEXTURE1
	}
}
