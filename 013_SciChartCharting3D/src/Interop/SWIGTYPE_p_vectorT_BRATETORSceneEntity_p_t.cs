/*
 * Holds an unmanaged pointer as an opaque HandleRef that managed code only passes back to native
 * calls through getCPtr.
 */
namespace SciChart.Charting3D.Interop {

using System;
using System.Runtime.InteropServices;

public class SWIGTYPE_p_vectorT_BRATETORSceneEntity_p_t {
  private HandleRef swigCPtr;

  internal SWIGTYPE_p_vectorT_BRATETORSceneEntity_p_t(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  protected SWIGTYPE_p_vectorT_BRATETORSceneEntity_p_t() {
    swigCPtr = new HandleRef(null, IntPtr.Zero);
  }

  internal static HandleRef getCPtr(SWIGTYPE_p_vectorT_BRATETORSceneEntity_p_t obj) {
    // A null wrapper maps to IntPtr.Zero, so callers pass a native null instead of throwing.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr; 
  }
}

}
