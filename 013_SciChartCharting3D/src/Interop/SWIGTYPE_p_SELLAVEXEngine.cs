/*
 * Keeps a native pointer as an opaque handle that other interop code passes back to native calls
 * unchanged.
 */
using System;
using System.Runtime.InteropServices;

namespace SciChart.Charting3D.Interop
{
    public class SWIGTYPE_p_SELLAVEXEngine
    {
        private HandleRef swigCPtr;

        internal SWIGTYPE_p_SELLAVEXEngine(IntPtr cPtr, bool futureUse)
        {
            swigCPtr = new HandleRef(this, cPtr);
        }

        protected SWIGTYPE_p_SELLAVEXEngine()
        {
            swigCPtr = new HandleRef(null, IntPtr.Zero);
        }

        internal static HandleRef getCPtr(SWIGTYPE_p_SELLAVEXEngine obj)
        {
            // A null wrapper becomes a zero pointer, so null reaches native code as a null
            // pointer.
            return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
        }
    }
}
