/*
 * Holds an opaque native pointer to a touch event type as a HandleRef, which getCPtr hands to
 * native calls.
 */
using System;
using System.Runtime.InteropServices;

namespace SciChart.Charting2D.Interop {

public class SWIGTYPE_p_eSELLAVEXTouchEventType {
  private HandleRef swigCPtr;

  internal SWIGTYPE_p_eSELLAVEXTouchEventType(global::System.IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// This constructor stores a zero pointer with no wrapper object, so getCPtr on such an instance
  /// gives a null native pointer.
  /// </summary>
  protected SWIGTYPE_p_eSELLAVEXTouchEventType() {
    swigCPtr = new HandleRef(null, global::System.IntPtr.Zero);
  }

  internal static HandleRef getCPtr(SWIGTYPE_p_eSELLAVEXTouchEventType obj) {
    // A null argument also yields IntPtr.Zero instead of throwing.
    return (obj == null) ? new HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
  }
}

}
