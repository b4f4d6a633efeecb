/*
 * Stores a native pointer for this text renderer type in a HandleRef whose wrapper is this object,
 * so the object stays reachable during a native call. A null wrapper passed to GetHandle gives a
 * zero pointer.
 */
using System;
using System.Runtime.InteropServices;

namespace SciChart.Charting3D.Interop
{
	public class SWIGTYPE_p_BRATETORAxisPlaneTextRenderer
	{
		private HandleRef handle;

		internal SWIGTYPE_p_BRATETORAxisPlaneTextRenderer(IntPtr pointer, bool ownsMemory)
		{
			this.handle = new HandleRef(this, pointer);
		}

		protected SWIGTYPE_p_BRATETORAxisPlaneTextRenderer()
		{
			this.handle = new HandleRef(null, IntPtr.Zero);
		}

		internal static HandleRef GetHandle(SWIGTYPE_p_BRATETORAxisPlaneTextRenderer obj)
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
