/*
 * NONE is 0; HQ | SDF combines to 3.
 */
using System;

namespace SciChart.Charting3D.Interop
{
	[Flags]
	public enum eSELLAVEXFontAtlasFlags
	{
		SELLAVEX_ATLASFLAGS_NONE = 0,
		SELLAVEX_ATLASFLAGS_HQ = 1,
		SELLAVEX_ATLASFLAGS_SDF = 2
	}
}
