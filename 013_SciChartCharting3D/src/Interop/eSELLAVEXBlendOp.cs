namespace SciChart.Charting3D.Interop
{
	/// <summary>
	/// Members start at 1; SELLAVEX_BLEND_OP_END at 6 is a bound, not an operation.
	/// </summary>
	public enum eSELLAVEXBlendOp
	{
		SELLAVEX_BLEND_OP_ADD = 1,
		SELLAVEX_BLEND_OP_SUBTRACT = 2,
		SELLAVEX_BLEND_OP_REV_SUBTRACT = 3,
		SELLAVEX_BLEND_OP_MIN = 4,
		SELLAVEX_BLEND_OP_MAX = 5,
		SELLAVEX_BLEND_OP_END = 6
	}
}
