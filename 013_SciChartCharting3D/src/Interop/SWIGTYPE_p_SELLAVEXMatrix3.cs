/*
 * Stores a native pointer as an opaque handle for passing between interop calls, without exposing
 * what it points to.
 */
using System;
using System.Runtime.InteropServices;

namespace SciChart.Charting3D.Interop
{
    public class SWIGTYPE_p_SELLAVEXMatrix3
    {
        private HandleRef swigCPtr;

        internal SWIGTYPE_p_SELLAVEXMatrix3(IntPtr cPtr, bool futureUse)
        {
            swigCPtr = new HandleRef(this, cPtr);
        }

        protected SWIGTYPE_p_SELLAVEXMatrix3()
        {
            // Subclasses start with a zero pointer and no owner, which getCPtr returns as is.
            swigCPtr = new HandleRef(null, IntPtr.Zero);
        }

        internal static HandleRef getCPtr(SWIGTYPE_p_SELLAVEXMatrix3 obj)
        {
            return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
        }
    }
}
