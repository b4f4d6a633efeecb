/*
 * The four channel bits combine with a bitwise OR. ALL is 15, which equals RED | GREEN | BLUE |
 * ALPHA (1 + 2 + 4 + 8).
 */
using System;

namespace SciChart.Charting3D.Interop
{
	/// <summary>
	/// http://msdn.microsoft.com/en-us/library/windows/desktop/ff476134%28v=vs.85%29.aspx
	/// </summary>
	[Flags]
	public enum SELLAVEXColorWriteEnable
	{
		SELLAVEX_COLOR_WRITE_ENABLE_RED = 1,
		SELLAVEX_COLOR_WRITE_ENABLE_GREEN = 2,
		SELLAVEX_COLOR_WRITE_ENABLE_BLUE = 4,
		SELLAVEX_COLOR_WRITE_ENABLE_ALPHA = 8,
		SELLAVEX_COLOR_WRITE_ENABLE_ALL = 15
	}
}
