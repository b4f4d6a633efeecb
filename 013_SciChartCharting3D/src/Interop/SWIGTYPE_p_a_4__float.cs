/*
 * Wraps a native pointer in an opaque managed type so it can be passed between native calls
 * untouched.
 */
using System;
using System.Runtime.InteropServices;

namespace SciChart.Charting3D.Interop
{
    public class SWIGTYPE_p_a_4__float
    {
        private HandleRef swigCPtr;

        internal SWIGTYPE_p_a_4__float(IntPtr cPtr, bool futureUse)
        {
            swigCPtr = new HandleRef(this, cPtr);
        }

        protected SWIGTYPE_p_a_4__float()
        {
            swigCPtr = new HandleRef(null, IntPtr.Zero);
        }

        internal static HandleRef getCPtr(SWIGTYPE_p_a_4__float obj)
        {
            // Null gives a zero HandleRef; otherwise the stored one is returned unchanged.
            return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
        }
    }
}
