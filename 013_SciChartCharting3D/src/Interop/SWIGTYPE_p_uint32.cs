/*
 * Keeps a native pointer in a HandleRef for passing to native calls. The protected constructor
 * gives a zero pointer, and GetHandle also returns one for a null wrapper.
 */
using System;
using System.Runtime.InteropServices;

namespace SciChart.Charting3D.Interop
{
	public class SWIGTYPE_p_uint32
	{
		private HandleRef handle;

		internal SWIGTYPE_p_uint32(IntPtr pointer, bool ownsMemory)
		{
			this.handle = new HandleRef(this, pointer);
		}

		protected SWIGTYPE_p_uint32()
		{
			this.handle = new HandleRef(null, IntPtr.Zero);
		}

		internal static HandleRef GetHandle(SWIGTYPE_p_uint32 obj)
		{
			HandleRef result;
			if (obj != null)
			{
				result = obj.handle;
			}
			else
			{
				result = new HandleRef(null, IntPtr.Zero);
			}
			return result;
		}
	}
}
