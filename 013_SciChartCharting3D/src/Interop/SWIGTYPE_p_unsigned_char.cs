/*
 * Keeps a native pointer opaquely; this type offers no access to the memory it points to.
 */
using System;
using System.Runtime.InteropServices;

namespace SciChart.Charting3D.Interop
{
    public class SWIGTYPE_p_unsigned_char
    {
        private HandleRef swigCPtr;

        internal SWIGTYPE_p_unsigned_char(IntPtr cPtr, bool futureUse)
        {
            swigCPtr = new HandleRef(this, cPtr);
        }

        protected SWIGTYPE_p_unsigned_char()
        {
            // Instances built here hold a zero pointer and no owner.
            swigCPtr = new HandleRef(null, IntPtr.Zero);
        }

        internal static HandleRef getCPtr(SWIGTYPE_p_unsigned_char obj)
        {
            return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
        }
    }
}
