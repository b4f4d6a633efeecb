/*
 * Holds a native pointer as an opaque handle for interop code to pass between native calls.
 */
using System;
using System.Runtime.InteropServices;

namespace SciChart.Charting3D.Interop
{
    public class SWIGTYPE_p_p_BRATETORSceneEntity
    {
        private HandleRef swigCPtr;

        internal SWIGTYPE_p_p_BRATETORSceneEntity(IntPtr cPtr, bool futureUse)
        {
            // The wrapper owns the HandleRef, so it stays alive until a native call using it
            // returns.
            swigCPtr = new HandleRef(this, cPtr);
        }

        protected SWIGTYPE_p_p_BRATETORSceneEntity()
        {
            swigCPtr = new HandleRef(null, IntPtr.Zero);
        }

        internal static HandleRef getCPtr(SWIGTYPE_p_p_BRATETORSceneEntity obj)
        {
            return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
        }
    }
}
