/*
 * Keeps an opaque native pointer in a HandleRef so it can be passed to native calls, and getCPtr
 * returns that handle.
 */
using System;
using System.Runtime.InteropServices;

namespace SciChart.Charting2D.Interop {

public class SWIGTYPE_p_SELLAVEXShaderMacro {
  private HandleRef swigCPtr;

  internal SWIGTYPE_p_SELLAVEXShaderMacro(global::System.IntPtr cPtr, bool futureUse) {
    // Naming this object as the wrapper keeps it from being collected while a native call is still
    // using the handle.
    swigCPtr = new HandleRef(this, cPtr);
  }

  protected SWIGTYPE_p_SELLAVEXShaderMacro() {
    swigCPtr = new HandleRef(null, global::System.IntPtr.Zero);
  }

  internal static HandleRef getCPtr(SWIGTYPE_p_SELLAVEXShaderMacro obj) {
    return (obj == null) ? new HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
  }
}

}
