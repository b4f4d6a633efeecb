/*
 * Keeps a native pointer opaquely; no member reads or writes the value behind it.
 */
using System;
using System.Runtime.InteropServices;

namespace SciChart.Charting3D.Interop
{
    public class SWIGTYPE_p_float
    {
        private HandleRef swigCPtr;

        internal SWIGTYPE_p_float(IntPtr cPtr, bool futureUse)
        {
            swigCPtr = new HandleRef(this, cPtr);
        }

        protected SWIGTYPE_p_float()
        {
            swigCPtr = new HandleRef(null, IntPtr.Zero);
        }

        internal static HandleRef getCPtr(SWIGTYPE_p_float obj)
        {
            // A null wrapper maps to a zero pointer, so null can be passed through.
            return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
        }
    }
}
