/*
 * Holds a native pointer as an opaque managed handle that interop code passes through to native
 * calls.
 */
using System;
using System.Runtime.InteropServices;

namespace SciChart.Charting3D.Interop
{
    public class SWIGTYPE_p_eSELLAVEXTouchEventType
    {
        private HandleRef swigCPtr;

        internal SWIGTYPE_p_eSELLAVEXTouchEventType(IntPtr cPtr, bool futureUse)
        {
            swigCPtr = new HandleRef(this, cPtr);
        }

        protected SWIGTYPE_p_eSELLAVEXTouchEventType()
        {
            // Instances made this way hold a zero pointer with no owner, and getCPtr returns
            // exactly that.
            swigCPtr = new HandleRef(null, IntPtr.Zero);
        }

        internal static HandleRef getCPtr(SWIGTYPE_p_eSELLAVEXTouchEventType obj)
        {
            return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
        }
    }
}
