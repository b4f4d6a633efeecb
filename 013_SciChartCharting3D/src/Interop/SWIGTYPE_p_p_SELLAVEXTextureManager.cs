/*
 * Gives a native pointer an opaque managed type; the pointer is never inspected or released here.
 */
using System;
using System.Runtime.InteropServices;

namespace SciChart.Charting3D.Interop
{
    public class SWIGTYPE_p_p_SELLAVEXTextureManager
    {
        private HandleRef swigCPtr;

        internal SWIGTYPE_p_p_SELLAVEXTextureManager(IntPtr cPtr, bool futureUse)
        {
            swigCPtr = new HandleRef(this, cPtr);
        }

        protected SWIGTYPE_p_p_SELLAVEXTextureManager()
        {
            swigCPtr = new HandleRef(null, IntPtr.Zero);
        }

        internal static HandleRef getCPtr(SWIGTYPE_p_p_SELLAVEXTextureManager obj)
        {
            // Returns a zero HandleRef for null, otherwise the one captured at construction.
            return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
        }
    }
}
