/*
 * Wraps a pointer to a native object and releases it once: through Dispose, or through the
 * finalizer if Dispose is never called. Only instances created with ownership, including those
 * from the parameterless constructor, delete the object.
 */
using System;
using System.Runtime.InteropServices;

internal class NativeHandleOwnerTwo : IDisposable {
  private HandleRef handle;
  protected bool OwnsHandle;

  internal NativeHandleOwnerTwo(IntPtr cPtr, bool cMemoryOwn) {
    OwnsHandle = cMemoryOwn;
    handle = new HandleRef(this, cPtr);
  }

  internal static HandleRef GetCPtr(NativeHandleOwnerTwo obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.handle;
  }

  ~NativeHandleOwnerTwo() {
    SciChart.Core.Helpers.FinalizerDebugHelper.DebugFinalizer<NativeHandleOwnerTwo>(this);
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    GC.SuppressFinalize(this);
  }

  virtual protected void Dispose(bool disposing) {
    lock(this) {
      if(handle.Handle != IntPtr.Zero) {
        if (OwnsHandle) {
          OwnsHandle = false;
          NativeBindings.DeleteNativeHandleOwnerTwo(handle);
        }

        handle = new HandleRef(null, IntPtr.Zero);
      }
    }
  }
  public NativeHandleOwnerTwo() : this(NativeBindings.NewNativeHandleOwnerTwo(), true) {
    // Errors from the native create call are reported through ExceptionState, so the pending one
    // is taken and thrown here instead of handing back a broken wrapper.
    if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
  }
}
