/*
 * Members start at 2, so WIREFRAME, SOLID and POINTS are 2 to 4.
 */
namespace SciChart.Charting3D.Interop
{
	public enum eSELLAVEXFillMode
	{
		SELLAVEX_FILL_WIREFRAME = 2,
		SELLAVEX_FILL_SOLID,
		SELLAVEX_FILL_POINTS
	}
}
