/*
 * Holds a native pointer opaquely so interop code can pass it back to native calls without
 * inspecting it.
 */
using System;
using System.Runtime.InteropServices;

namespace SciChart.Charting3D.Interop
{
    public class SWIGTYPE_p_WNDPROC
    {
        private HandleRef swigCPtr;

        internal SWIGTYPE_p_WNDPROC(IntPtr cPtr, bool futureUse)
        {
            swigCPtr = new HandleRef(this, cPtr);
        }

        protected SWIGTYPE_p_WNDPROC()
        {
            swigCPtr = new HandleRef(null, IntPtr.Zero);
        }

        internal static HandleRef getCPtr(SWIGTYPE_p_WNDPROC obj)
        {
            // Null becomes a zero pointer, so native code sees a null argument.
            return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
        }
    }
}
