/*
 * Gives a native pointer an opaque managed type; nothing here reads or frees the memory it points
 * to.
 */
using System;
using System.Runtime.InteropServices;

namespace SciChart.Charting3D.Interop
{
    public class SWIGTYPE_p_SELLAVEXSegment
    {
        private HandleRef swigCPtr;

        internal SWIGTYPE_p_SELLAVEXSegment(IntPtr cPtr, bool futureUse)
        {
            swigCPtr = new HandleRef(this, cPtr);
        }

        protected SWIGTYPE_p_SELLAVEXSegment()
        {
            swigCPtr = new HandleRef(null, IntPtr.Zero);
        }

        internal static HandleRef getCPtr(SWIGTYPE_p_SELLAVEXSegment obj)
        {
            // Null maps to a zero pointer, letting callers pass an absent object.
            return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
        }
    }
}
