/*
 * Keeps an unmanaged pointer in a HandleRef that native calls receive through getCPtr.
 */
namespace SciChart.Charting3D.Interop {

using System;
using System.Runtime.InteropServices;

public class SWIGTYPE_p_vectorT_SELLAVEXSceneEntity_p_t {
  private HandleRef swigCPtr;

  internal SWIGTYPE_p_vectorT_SELLAVEXSceneEntity_p_t(IntPtr cPtr, bool futureUse) {
    // Passing this as the wrapper keeps the object alive until a platform invoke using the handle
    // returns.
    swigCPtr = new HandleRef(this, cPtr);
  }

  protected SWIGTYPE_p_vectorT_SELLAVEXSceneEntity_p_t() {
    swigCPtr = new HandleRef(null, IntPtr.Zero);
  }

  internal static HandleRef getCPtr(SWIGTYPE_p_vectorT_SELLAVEXSceneEntity_p_t obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr; 
  }
}

}
