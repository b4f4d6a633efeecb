/*
 * Holds a native pointer behind an opaque managed type so interop code can hand it between native
 * calls.
 */
using System;
using System.Runtime.InteropServices;

namespace SciChart.Charting3D.Interop
{
    public class SWIGTYPE_p_SELLAVEXSelectionHelper
    {
        private HandleRef swigCPtr;

        internal SWIGTYPE_p_SELLAVEXSelectionHelper(IntPtr cPtr, bool futureUse)
        {
            swigCPtr = new HandleRef(this, cPtr);
        }

        protected SWIGTYPE_p_SELLAVEXSelectionHelper()
        {
            // Instances built here hold a zero pointer with no owner, which getCPtr then returns.
            swigCPtr = new HandleRef(null, IntPtr.Zero);
        }

        internal static HandleRef getCPtr(SWIGTYPE_p_SELLAVEXSelectionHelper obj)
        {
            return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
        }
    }
}
