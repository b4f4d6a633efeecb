/*
 * Carries a native pointer opaquely; the pointer is set once in a constructor and only read by
 * getCPtr.
 */
using System;
using System.Runtime.InteropServices;

namespace SciChart.Charting3D.Interop
{
    public class SWIGTYPE_p_SELLAVEXObjectType
    {
        private HandleRef swigCPtr;

        internal SWIGTYPE_p_SELLAVEXObjectType(IntPtr cPtr, bool futureUse)
        {
            swigCPtr = new HandleRef(this, cPtr);
        }

        protected SWIGTYPE_p_SELLAVEXObjectType()
        {
            swigCPtr = new HandleRef(null, IntPtr.Zero);
        }

        internal static HandleRef getCPtr(SWIGTYPE_p_SELLAVEXObjectType obj)
        {
            // Null input gives a zero HandleRef rather than throwing.
            return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
        }
    }
}
