/*
 * Represents a native pointer as an opaque managed type that interop code stores and passes back
 * unchanged.
 */
using System;
using System.Runtime.InteropServices;

namespace SciChart.Charting3D.Interop
{
    public class SWIGTYPE_p_SELLAVEXTextureInfo
    {
        private HandleRef swigCPtr;

        internal SWIGTYPE_p_SELLAVEXTextureInfo(IntPtr cPtr, bool futureUse)
        {
            // The wrapper is the HandleRef owner, which keeps it alive during a native call using
            // the handle.
            swigCPtr = new HandleRef(this, cPtr);
        }

        protected SWIGTYPE_p_SELLAVEXTextureInfo()
        {
            swigCPtr = new HandleRef(null, IntPtr.Zero);
        }

        internal static HandleRef getCPtr(SWIGTYPE_p_SELLAVEXTextureInfo obj)
        {
            return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
        }
    }
}
