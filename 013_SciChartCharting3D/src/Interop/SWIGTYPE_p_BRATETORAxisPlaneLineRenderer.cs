/*
 * Wraps an opaque native pointer for this renderer type in a HandleRef, which keeps the wrapper
 * alive while a native call uses the pointer. GetHandle maps a null wrapper to a zero pointer.
 */
using System;
using System.Runtime.InteropServices;

namespace SciChart.Charting3D.Interop
{
	public class SWIGTYPE_p_BRATETORAxisPlaneLineRenderer
	{
		private HandleRef handle;

		internal SWIGTYPE_p_BRATETORAxisPlaneLineRenderer(IntPtr pointer, bool ownsMemory)
		{
			this.handle = new HandleRef(this, pointer);
		}

		protected SWIGTYPE_p_BRATETORAxisPlaneLineRenderer()
		{
			this.handle = new HandleRef(null, IntPtr.Zero);
		}

		internal static HandleRef GetHandle(SWIGTYPE_p_BRATETORAxisPlaneLineRenderer obj)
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
