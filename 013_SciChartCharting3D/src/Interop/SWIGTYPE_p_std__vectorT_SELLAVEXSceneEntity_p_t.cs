/*
 * Wraps a raw native pointer in a HandleRef for passing to native calls; a null wrapper yields a
 * zero pointer.
 */
using System;
using System.Runtime.InteropServices;

namespace SciChart.Charting3D.Interop {
public class SWIGTYPE_p_std__vectorT_SELLAVEXSceneEntity_p_t {
  private HandleRef swigCPtr;

  internal SWIGTYPE_p_std__vectorT_SELLAVEXSceneEntity_p_t(IntPtr cPtr, bool futureUse) {
    // Pairing the pointer with this keeps the wrapper reachable during the native call.
    swigCPtr = new HandleRef(this, cPtr);
  }

  protected SWIGTYPE_p_std__vectorT_SELLAVEXSceneEntity_p_t() {
    swigCPtr = new HandleRef(null, IntPtr.Zero);
  }

  internal static HandleRef getCPtr(SWIGTYPE_p_std__vectorT_SELLAVEXSceneEntity_p_t obj) {
    // A null wrapper becomes a zero pointer.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}
}
