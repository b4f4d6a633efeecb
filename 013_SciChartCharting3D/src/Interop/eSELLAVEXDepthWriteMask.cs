/*
 * ZERO is 0, the default value; ALL is 1.
 */
namespace SciChart.Charting3D.Interop
{
	public enum eSELLAVEXDepthWriteMask
	{
		SELLAVEX_DEPTH_WRITE_MASK_ZERO,
		SELLAVEX_DEPTH_WRITE_MASK_ALL
	}
}
