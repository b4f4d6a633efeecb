/*
 * The values are bits 16 and 17; Write | Read gives 196608.
 */
using System;

namespace SciChart.Charting3D.Interop
{
	[Flags]
	public enum SELLAVEXBufferCPUAccessFlags
	{
		Write = 65536,
		Read = 131072
	}
}
