/*
 * Wraps a native pointer in an opaque managed type that interop code passes back to native calls
 * unchanged.
 */
using System;
using System.Runtime.InteropServices;

namespace SciChart.Charting3D.Interop
{
    public class SWIGTYPE_p_std__vectorT_SELLAVEXTextureLayer_t
    {
        private HandleRef swigCPtr;

        internal SWIGTYPE_p_std__vectorT_SELLAVEXTextureLayer_t(IntPtr cPtr, bool futureUse)
        {
            swigCPtr = new HandleRef(this, cPtr);
        }

        protected SWIGTYPE_p_std__vectorT_SELLAVEXTextureLayer_t()
        {
            swigCPtr = new HandleRef(null, IntPtr.Zero);
        }

        internal static HandleRef getCPtr(SWIGTYPE_p_std__vectorT_SELLAVEXTextureLayer_t obj)
        {
            // Null maps to a zero pointer, so a missing object arrives in native code as a null
            // pointer.
            return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
        }
    }
}
