/*
 * Stores a native pointer opaquely; callers get it back only through getCPtr, as a HandleRef.
 */
using System;
using System.Runtime.InteropServices;

namespace SciChart.Charting3D.Interop
{
    public class SWIGTYPE_p_eSELLAVEXTextAlignMode
    {
        private HandleRef swigCPtr;

        internal SWIGTYPE_p_eSELLAVEXTextAlignMode(IntPtr cPtr, bool futureUse)
        {
            // Making the wrapper the HandleRef owner keeps it from being collected while a native
            // call uses the pointer.
            swigCPtr = new HandleRef(this, cPtr);
        }

        protected SWIGTYPE_p_eSELLAVEXTextAlignMode()
        {
            swigCPtr = new HandleRef(null, IntPtr.Zero);
        }

        internal static HandleRef getCPtr(SWIGTYPE_p_eSELLAVEXTextAlignMode obj)
        {
            return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
        }
    }
}
