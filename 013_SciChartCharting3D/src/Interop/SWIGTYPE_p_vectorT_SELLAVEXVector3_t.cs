/*
 * Wraps an unmanaged pointer in a HandleRef, built from an IntPtr and read back by getCPtr for
 * native calls.
 */
namespace SciChart.Charting3D.Interop {

using System;
using System.Runtime.InteropServices;

public class SWIGTYPE_p_vectorT_SELLAVEXVector3_t {
  private HandleRef swigCPtr;

  internal SWIGTYPE_p_vectorT_SELLAVEXVector3_t(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  protected SWIGTYPE_p_vectorT_SELLAVEXVector3_t() {
    swigCPtr = new HandleRef(null, IntPtr.Zero);
  }

  internal static HandleRef getCPtr(SWIGTYPE_p_vectorT_SELLAVEXVector3_t obj) {
    // A null wrapper and a zero-pointer wrapper both produce IntPtr.Zero.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr; 
  }
}

}
