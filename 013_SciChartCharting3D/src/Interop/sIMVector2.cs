/*
 * Two 4-byte floats laid out explicitly: U at offset 0 and V at offset 4, with no padding in the 8
 * bytes.
 */
using System.Runtime.InteropServices;

namespace SciChart.Charting3D.Interop
{
	[StructLayout(LayoutKind.Explicit, Size = 8)]
	public struct sIMVector2
	{
		[FieldOffset(0)]
		public float U;

		[FieldOffset(4)]
		public float V;
	}
}
