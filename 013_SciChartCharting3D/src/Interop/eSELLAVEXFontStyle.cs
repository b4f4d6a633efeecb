/*
 * REGULAR is 0, meaning no bit is set; the other styles combine, so BOLD | ITALIC is 3.
 */
using System;

namespace SciChart.Charting3D.Interop
{
	[Flags]
	public enum eSELLAVEXFontStyle
	{
		SELLAVEX_FONTSTYLE_REGULAR = 0,
		SELLAVEX_FONTSTYLE_BOLD = 1,
		SELLAVEX_FONTSTYLE_ITALIC = 2,
		SELLAVEX_FONTSTYLE_UNDERLINE = 4,
		SELLAVEX_FONTSTYLE_STRIKETHROUGH = 8
	}
}
