/*
 * Holds a native pointer as an opaque handle; managed code cannot reach the data behind it through
 * this type.
 */
using System;
using System.Runtime.InteropServices;

namespace SciChart.Charting3D.Interop
{
    public class SWIGTYPE_p_std__vectorT_SELLAVEXGradientStop_t
    {
        private HandleRef swigCPtr;

        internal SWIGTYPE_p_std__vectorT_SELLAVEXGradientStop_t(IntPtr cPtr, bool futureUse)
        {
            // Using this as the HandleRef owner keeps the wrapper alive for the length of a native
            // call that takes it.
            swigCPtr = new HandleRef(this, cPtr);
        }

        protected SWIGTYPE_p_std__vectorT_SELLAVEXGradientStop_t()
        {
            swigCPtr = new HandleRef(null, IntPtr.Zero);
        }

        internal static HandleRef getCPtr(SWIGTYPE_p_std__vectorT_SELLAVEXGradientStop_t obj)
        {
            return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
        }
    }
}
