/*
 * Holds an opaque native pointer whose target is never read here; getCPtr is the only way back
 * out.
 */
using System;
using System.Runtime.InteropServices;

namespace SciChart.Charting3D.Interop
{
    public class SWIGTYPE_p_SELLAVEXFileStream
    {
        private HandleRef swigCPtr;

        internal SWIGTYPE_p_SELLAVEXFileStream(IntPtr cPtr, bool futureUse)
        {
            // Pairing the pointer with this keeps the wrapper alive until a native call taking the
            // HandleRef returns.
            swigCPtr = new HandleRef(this, cPtr);
        }

        protected SWIGTYPE_p_SELLAVEXFileStream()
        {
            swigCPtr = new HandleRef(null, IntPtr.Zero);
        }

        internal static HandleRef getCPtr(SWIGTYPE_p_SELLAVEXFileStream obj)
        {
            return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
        }
    }
}
