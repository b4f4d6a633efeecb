/*
 * Wraps a native effect manager behind a HandleRef. The public constructor creates a native
 * instance that this wrapper owns, and Dispose or the finalizer deletes it once and zeroes the
 * handle. The static Acquire looks up an effect by resource name in the native layer.
 */
namespace SciChart.Charting3D.Interop {
using System;
using System.Runtime.InteropServices;


public class BRATETOREffectManager : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal BRATETOREffectManager(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  public BRATETOREffectManager() : this(SciChartInteropPINVOKE.new_BRATETOREffectManager(), true) {
  }

  internal static HandleRef getCPtr(BRATETOREffectManager obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~BRATETOREffectManager() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          SciChartInteropPINVOKE.delete_BRATETOREffectManager(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public static SELLAVEXEffect Acquire(string resourceName) {
    IntPtr cPtr = SciChartInteropPINVOKE.BRATETOREffectManager_Acquire(resourceName);
    // Acquire returns a non-owning wrapper, so disposing it never deletes the native effect, and a
    // zero pointer yields null; a pending native exception is rethrown before returning.
    SELLAVEXEffect ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXEffect(cPtr, false);
    if (SciChartInteropPINVOKE.SWIGPendingException.Pending) throw SciChartInteropPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
