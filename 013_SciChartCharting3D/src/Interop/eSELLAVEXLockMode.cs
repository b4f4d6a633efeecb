/*
 * READ_AND_WRITE is 3, which equals READ_ONLY | WRITE_ONLY.
 */
using System;

namespace SciChart.Charting3D.Interop
{
	[Flags]
	public enum eSELLAVEXLockMode
	{
		SELLAVEX_LOCK_READ_ONLY = 1,
		SELLAVEX_LOCK_WRITE_ONLY = 2,
		SELLAVEX_LOCK_READ_AND_WRITE = 3
	}
}
