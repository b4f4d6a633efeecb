namespace SciChart.Charting3D.Interop
{
	/// <summary>
	/// Members start at 1, and 12 and 13 are skipped, so the values are not contiguous and cannot
	/// be used as an array index without a map.
	/// </summary>
	public enum eSELLAVEXBlend
	{
		SELLAVEX_BLEND_ZERO = 1,
		SELLAVEX_BLEND_ONE = 2,
		SELLAVEX_BLEND_SRC_COLOR = 3,
		SELLAVEX_BLEND_INV_SRC_COLOR = 4,
		SELLAVEX_BLEND_SRC_ALPHA = 5,
		SELLAVEX_BLEND_INV_SRC_ALPHA = 6,
		SELLAVEX_BLEND_DEST_ALPHA = 7,
		SELLAVEX_BLEND_INV_DEST_ALPHA = 8,
		SELLAVEX_BLEND_DEST_COLOR = 9,
		SELLAVEX_BLEND_INV_DEST_COLOR = 10,
		SELLAVEX_BLEND_SRC_ALPHA_SAT = 11,
		SELLAVEX_BLEND_BLEND_FACTOR = 14,
		SELLAVEX_BLEND_INV_BLEND_FACTOR = 15,
		SELLAVEX_BLEND_SRC1_COLOR = 16,
		SELLAVEX_BLEND_INV_SRC1_COLOR = 17,
		SELLAVEX_BLEND_SRC1_ALPHA = 18,
		SELLAVEX_BLEND_INV_SRC1_ALPHA = 19,
		/// <summary>
		/// SELLAVEX_BLEND_END is 20, one past the highest real member, and works as a bound.
		/// </summary>
		SELLAVEX_BLEND_END = 20
	}
}
