/*
 * Wraps a native effect object by handle. The string constructor creates and owns one, while
 * internally built instances may borrow theirs, and Dispose deletes owned memory once and then
 * zeroes the handle. Activate forwards to the native effect with or without key flags, and
 * AquireShaderEffect returns a shader-effect wrapper, or null for a zero pointer.
 */
namespace SciChart.Charting3D.Interop {
using System;
using System.Runtime.InteropServices;


public class SELLAVEXEffect : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal SELLAVEXEffect(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  public SELLAVEXEffect(string _pFileName) : this(SciChartInteropPINVOKE.new_SELLAVEXEffect(_pFileName), true) {
  }

  internal static HandleRef getCPtr(SELLAVEXEffect obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~SELLAVEXEffect() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          SciChartInteropPINVOKE.delete_SELLAVEXEffect(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public void Activate(uint _uiKeyFlags) {
    SciChartInteropPINVOKE.SELLAVEXEffect_Activate__SWIG_0(swigCPtr, _uiKeyFlags);
  }

  public void Activate() {
    SciChartInteropPINVOKE.SELLAVEXEffect_Activate__SWIG_1(swigCPtr);
  }

  /// <summary>
  /// The returned wrapper is created with ownership false, so disposing it leaves the native shader
  /// effect alive.
  /// </summary>
  public SELLAVEXShaderEffect AquireShaderEffect(uint _uiKeyFlags) {
    IntPtr cPtr = SciChartInteropPINVOKE.SELLAVEXEffect_AquireShaderEffect(swigCPtr, _uiKeyFlags);
    SELLAVEXShaderEffect ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXShaderEffect(cPtr, false);
    return ret;
  }
}

}
