/*
 * Keeps a native pointer as an opaque handle; its only use is being returned through getCPtr.
 */
using System;
using System.Runtime.InteropServices;

namespace SciChart.Charting3D.Interop
{
    public class SWIGTYPE_p_SELLAVEXTextBounds
    {
        private HandleRef swigCPtr;

        internal SWIGTYPE_p_SELLAVEXTextBounds(IntPtr cPtr, bool futureUse)
        {
            swigCPtr = new HandleRef(this, cPtr);
        }

        protected SWIGTYPE_p_SELLAVEXTextBounds()
        {
            swigCPtr = new HandleRef(null, IntPtr.Zero);
        }

        internal static HandleRef getCPtr(SWIGTYPE_p_SELLAVEXTextBounds obj)
        {
            // A null wrapper yields a zero pointer instead of a null-reference error.
            return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
        }
    }
}
