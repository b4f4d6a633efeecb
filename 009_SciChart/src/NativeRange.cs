/*
 * Wraps a native range object in an IDisposable HandleRef holder that forwards its two
 * constructors and SetRange to NativeBindings and rethrows any exception left pending after each
 * call. Owned native objects are released once, either by Dispose or by the finalizer, under a
 * lock on the instance.
 */
using System;
using System.Runtime.InteropServices;

internal partial class NativeRange : global::System.IDisposable {
  private global::System.Runtime.InteropServices.HandleRef swigCPtr;
  /// <summary>
  /// This flag is true while this wrapper must release the native object, and it is cleared before
  /// the release so the release happens once.
  /// </summary>
  protected bool cMemOwn;

  internal NativeRange(global::System.IntPtr cPtr, bool cMemoryOwn) {
    cMemOwn = cMemoryOwn;
    swigCPtr = new global::System.Runtime.InteropServices.HandleRef(this, cPtr);
  }

  internal static global::System.Runtime.InteropServices.HandleRef GetCPtr(NativeRange obj) {
    return (obj == null) ? new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
  }

  ~NativeRange() {
    // The finalizer is reached only if Dispose() was never called, since Dispose() suppresses
    // finalization.
    SciChart.Core.Helpers.FinalizerDebugHelper.DebugFinalizer<NativeRange>(this);
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    global::System.GC.SuppressFinalize(this);
  }

  /// <summary>
  /// The disposing flag is not consulted, so explicit and finalizer disposal take the same path.
  /// </summary>
  protected virtual void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != global::System.IntPtr.Zero) { 
        if (cMemOwn) {
          cMemOwn = false;
          NativeBindings.oca(swigCPtr);
        }
        swigCPtr = new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero);
      }
    }
  }
/// <summary>
/// Throws the exception held by ExceptionState whenever its HasPendingException flag is set.
/// </summary>
public NativeRange() : this(NativeBindings.obw(), true) {
if (NativeBindings.ExceptionState.HasPendingException) {
throw NativeBindings.ExceptionState.TakePendingException();
}
}

 /// <summary>
 /// The arrays are converted by CreateNativeRange before the native object is created.
 /// </summary>
 public NativeRange(double[] _arrStdDev, double[] _arrCalcStdDev) : this(CreateNativeRange(_arrStdDev, _arrCalcStdDev), true) {
// The object from CreateNativeRange is owned by this wrapper, so Dispose releases it through
// NativeBindings.oca.
if (NativeBindings.ExceptionState.HasPendingException) {
throw NativeBindings.ExceptionState.TakePendingException();
}
}

 public void SetRange(double _dSlopeMain, double _dSlopeInt) {
  // After Dispose the handle is zero and ownership false, so this guard throws
  // NullReferenceException rather than ObjectDisposedException.
  if (swigCPtr.Handle == global::System.IntPtr.Zero) {
    if (cMemOwn) {
      throw new global::System.ObjectDisposedException (ResourceStrings.GetString(39000));
    }
    throw new global::System.NullReferenceException();
  }
  {
NativeBindings.oby(swigCPtr, _dSlopeMain, _dSlopeInt);
if (NativeBindings.ExceptionState.HasPendingException) {
 throw NativeBindings.ExceptionState.TakePendingException();
 }
 }
}

}
