/*
 * Carries a native pointer as an opaque handle with no members that read what it points to.
 */
using System;
using System.Runtime.InteropServices;

namespace SciChart.Charting3D.Interop
{
    public class SWIGTYPE_p_XMLElement
    {
        private HandleRef swigCPtr;

        internal SWIGTYPE_p_XMLElement(IntPtr cPtr, bool futureUse)
        {
            swigCPtr = new HandleRef(this, cPtr);
        }

        protected SWIGTYPE_p_XMLElement()
        {
            // This path stores a zero pointer and no owner object.
            swigCPtr = new HandleRef(null, IntPtr.Zero);
        }

        internal static HandleRef getCPtr(SWIGTYPE_p_XMLElement obj)
        {
            return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
        }
    }
}
