/*
 * Wraps a native object pointer that comes either from NativeBindings.NewNativeHandleOwnerOne or
 * from the internal constructor. The OwnsHandle flag decides whether Dispose or the finalizer
 * deletes it; either way the handle is zero afterwards.
 */
using System;
using System.Runtime.InteropServices;

internal class NativeHandleOwnerOne : IDisposable {
  private HandleRef handle;
  protected bool OwnsHandle;

  internal NativeHandleOwnerOne(IntPtr cPtr, bool cMemoryOwn) {
    OwnsHandle = cMemoryOwn;
    handle = new HandleRef(this, cPtr);
  }

  internal static HandleRef GetCPtr(NativeHandleOwnerOne obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.handle;
  }

  ~NativeHandleOwnerOne() {
    SciChart.Core.Helpers.FinalizerDebugHelper.DebugFinalizer<NativeHandleOwnerOne>(this);
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    // After an explicit Dispose the finalizer is skipped, so the release logic does not run a
    // second time on the finalizer thread.
    GC.SuppressFinalize(this);
  }

  virtual protected void Dispose(bool disposing) {
    lock(this) {
      if(handle.Handle != IntPtr.Zero) {
        if (OwnsHandle) {
          OwnsHandle = false;
          NativeBindings.DeleteNativeHandleOwnerOne(handle);
        }

        handle = new HandleRef(null, IntPtr.Zero);
      }
    }
  }
  public NativeHandleOwnerOne() : this(NativeBindings.NewNativeHandleOwnerOne(), true) {
    if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
  }
}
