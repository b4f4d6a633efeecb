/*
 * Wraps a native vertex transform through a handle, using the same ownership rule: the native
 * object is deleted on Dispose or finalization only when owned, and the handle is then zeroed.
 * m_bSwapAxis reads and writes a flag held on the native side. ApplyTransform and PopTransform
 * forward to native calls after rejecting a zero handle, and each native call is followed by a
 * rethrow of any pending native exception.
 */
#pragma warning disable 1591

namespace SciChart.Charting2D.Interop {

using System;
using System.Runtime.InteropServices;

public class BRATETORVertexTransform : IDisposable {
  private HandleRef swigCPtr;
  /// <summary>
  /// True when this wrapper must delete the native object. It is cleared before deletion so
  /// repeated disposal does nothing.
  /// </summary>
  protected bool swigCMemOwn;

  internal BRATETORVertexTransform(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef GetHandle(BRATETORVertexTransform obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
~BRATETORVertexTransform()  { SciChart.Core.Helpers.FinalizerDebugHelper.DebugFinalizer<BRATETORVertexTransform>(this);  Dispose(false); }

  public void Dispose() {
    Dispose(true);
    GC.SuppressFinalize(this);
  }

  protected virtual void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero && swigCMemOwn) {
        swigCMemOwn = false;
        NativeMethods.delete_BRATETORVertexTransform(swigCPtr);
      }
      swigCPtr = new HandleRef(null, IntPtr.Zero);
    }
  }

  /// <summary>
  /// Unlike the two methods below, these accessors pass the handle to native code without testing
  /// it for zero.
  /// </summary>
  public bool m_bSwapAxis {
    set {
      NativeMethods.BRATETORVertexTransform_m_bSwapAxis_set(swigCPtr, value);
      if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException();
    } 
    get {
      bool ret = NativeMethods.BRATETORVertexTransform_m_bSwapAxis_get(swigCPtr);
      if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException();
      return ret;
    } 
  }

  public virtual void ApplyTransform() {
    if (swigCPtr.Handle == IntPtr.Zero) {
      // A zero handle with the ownership flag set throws ObjectDisposedException, and otherwise
      // NullReferenceException.
      if (swigCMemOwn) throw new global::System.ObjectDisposedException(ResourceStrings.GetString(38110));
      throw new global::System.NullReferenceException();
    }
    NativeMethods.BRATETORVertexTransform_ApplyTransform(swigCPtr);
    if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException();
  }

  public virtual void PopTransform() {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new global::System.ObjectDisposedException(ResourceStrings.GetString(38107));
      throw new global::System.NullReferenceException();
    }
    NativeMethods.BRATETORVertexTransform_PopTransform(swigCPtr);
    // Native errors are recorded rather than thrown, so this check must follow the call directly
    // to surface them here.
    if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException();
  }

}

}
