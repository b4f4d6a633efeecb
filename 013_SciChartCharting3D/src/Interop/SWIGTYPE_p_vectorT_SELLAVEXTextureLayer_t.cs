/*
 * Carries an unmanaged pointer opaquely, so managed code can only hand it back to native calls.
 */
namespace SciChart.Charting3D.Interop {

using System;
using System.Runtime.InteropServices;

public class SWIGTYPE_p_vectorT_SELLAVEXTextureLayer_t {
  private HandleRef swigCPtr;

  internal SWIGTYPE_p_vectorT_SELLAVEXTextureLayer_t(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  protected SWIGTYPE_p_vectorT_SELLAVEXTextureLayer_t() {
    // The handle stays at IntPtr.Zero here, so getCPtr on such an instance yields a null pointer.
    swigCPtr = new HandleRef(null, IntPtr.Zero);
  }

  internal static HandleRef getCPtr(SWIGTYPE_p_vectorT_SELLAVEXTextureLayer_t obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr; 
  }
}

}
