/*
 * Holds a native color pointer as an opaque handle without ever freeing it; getCPtr maps a null
 * wrapper to a zero handle.
 */
namespace SciChart.Charting3D.Interop {
using System;
using System.Runtime.InteropServices;


public class SWIGTYPE_p_SELLAVEXColor3 {
  private HandleRef swigCPtr;

  internal SWIGTYPE_p_SELLAVEXColor3(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  protected SWIGTYPE_p_SELLAVEXColor3() {
    swigCPtr = new HandleRef(null, IntPtr.Zero);
  }

  internal static HandleRef getCPtr(SWIGTYPE_p_SELLAVEXColor3 obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

}
