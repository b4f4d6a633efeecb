/*
 * Wraps a native pointer in a HandleRef so it can travel through managed code back into native
 * calls.
 */
using System;
using System.Runtime.InteropServices;

namespace SciChart.Charting3D.Interop
{
    public class SWIGTYPE_p_SELLAVEXRenderingPipeline
    {
        private HandleRef swigCPtr;

        internal SWIGTYPE_p_SELLAVEXRenderingPipeline(IntPtr cPtr, bool futureUse)
        {
            // Using this as owner keeps the wrapper alive until a native call taking it returns.
            swigCPtr = new HandleRef(this, cPtr);
        }

        protected SWIGTYPE_p_SELLAVEXRenderingPipeline()
        {
            swigCPtr = new HandleRef(null, IntPtr.Zero);
        }

        internal static HandleRef getCPtr(SWIGTYPE_p_SELLAVEXRenderingPipeline obj)
        {
            return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
        }
    }
}
