/*
 * Members start at 1, so 0 is not named. NEVER to ALWAYS run from 1 to 8, and FORCE_DWORD sits at
 * int.MaxValue.
 */
namespace SciChart.Charting3D.Interop
{
	public enum eSELLAVEXCompareFunc
	{
		SELLAVEX_COMPARE_NEVER = 1,
		SELLAVEX_COMPARE_LESS,
		SELLAVEX_COMPARE_EQUAL,
		SELLAVEX_COMPARE_LESSEQUAL,
		SELLAVEX_COMPARE_GREATER,
		SELLAVEX_COMPARE_NOTEQUAL,
		SELLAVEX_COMPARE_GREATEREQUAL,
		SELLAVEX_COMPARE_ALWAYS,
		SELLAVEX_COMPARE_FORCE_DWORD = int.MaxValue
	}
}
