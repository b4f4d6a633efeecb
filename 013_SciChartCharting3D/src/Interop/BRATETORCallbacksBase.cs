/*
 * Wraps a native callbacks object behind a handle so managed code can set and read the active
 * scene world through P/Invoke. Each method first checks the handle, then calls the native entry
 * point, then rethrows any exception the native side left pending. The ownership flag given at
 * construction decides how a zero handle is reported.
 */
using System;
using System.Runtime.InteropServices;

namespace SciChart.Charting3D.Interop {

/** Implement this virtual interface in client applications to receive callbacks during platform execution. */
public partial class BRATETORCallbacksBase : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal BRATETORCallbacksBase(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    // HandleRef ties this wrapper to the pointer, so the wrapper stays alive while a native call
    // is using it.
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(BRATETORCallbacksBase obj) {
    // A null wrapper becomes a zero handle, so the native side receives a null pointer.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~BRATETORCallbacksBase() {
    SciChart.Core.Helpers.FinalizerDebugHelper.DebugFinalizer(this);
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    // Once disposed explicitly, the finalizer is suppressed so Dispose(false) does not run a
    // second time.
    GC.SuppressFinalize(this);
  }

  public virtual void SetActiveWorld(BRATETORSceneWorld _pWorld) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new ObjectDisposedException("this");
      else throw new NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.BRATETORCallbacksBase_SetActiveWorld(swigCPtr, BRATETORSceneWorld.getCPtr(_pWorld));
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual BRATETORSceneWorld GetActiveWorld() {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new ObjectDisposedException("this");
      else throw new NullReferenceException();
    }
    IntPtr cPtr = BrateZaEngine3DPINVOKE.BRATETORCallbacksBase_GetActiveWorld(swigCPtr);
    // A zero pointer gives null; otherwise the world is wrapped with ownership false, so this
    // wrapper does not own it.
    BRATETORSceneWorld ret = (cPtr == IntPtr.Zero) ? null : new BRATETORSceneWorld(cPtr, false);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
