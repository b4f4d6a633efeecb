/*
 * Wraps a native column vertex: the object holds a handle to native memory plus a flag saying
 * whether it owns that memory, and each property reads or writes one native field through
 * NativeMethods. After every native call, a pending exception recorded in
 * NativeMethods.ExceptionState is taken and rethrown. Instances built by the public constructors
 * own their native object and delete it on Dispose or finalization.
 */
namespace SciChart.Charting2D.Interop {

using System;
using System.Runtime.InteropServices;

public class BRATETORColumnVertex : IDisposable {
  private HandleRef swigCPtr;
  /// <summary>
  /// True only when this wrapper must delete the native object; Dispose clears it before deleting
  /// so a later call cannot delete twice.
  /// </summary>
  protected bool swigCMemOwn;

  internal BRATETORColumnVertex(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// A null wrapper maps to a zero handle, so native calls receive a null pointer instead of this
  /// method throwing.
  /// </summary>
  internal static HandleRef GetCPtr(BRATETORColumnVertex obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
/// <summary>
/// Runs Dispose(false) so owned native memory is still released when Dispose was never called.
/// </summary>
~BRATETORColumnVertex() { SciChart.Core.Helpers.FinalizerDebugHelper.DebugFinalizer(this); Dispose(false); }

  public void Dispose() {
    Dispose(true);
    // Once the native object is released, the finalizer has nothing left to do, so it is skipped.
    GC.SuppressFinalize(this);
  }

  protected virtual void Dispose(bool disposing) {
    // The lock serialises disposal between a caller's thread and the finalizer thread; resetting
    // the handle to zero makes any repeat call a no-op.
    lock (this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          NativeMethods.delete_BRATETORColumnVertex(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }
  
  /// <summary>
  /// Passing true makes this wrapper the owner, so disposing it deletes the native object.
  /// </summary>
  public BRATETORColumnVertex() : this(NativeMethods.new_BRATETORColumnVertex(), true) {
    if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException();
  }
  
  public BRATETORColumnVertex(float _fX, float _fY) : this(NativeMethods.new_BRATETORColumnVertex__SWIG_1(_fX, _fY), true) {
    if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException();
  }


  public SELLAVEXVector2 m_vPosition {
    set {
      NativeMethods.BRATETORColumnVertex_m_vPosition_set(swigCPtr, SELLAVEXVector2.getCPtr(value));
      if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException();
    } 
    get {
      IntPtr cPtr = NativeMethods.BRATETORColumnVertex_m_vPosition_get(swigCPtr);
      // A zero pointer becomes null; otherwise the wrapper is built with ownership false, so
      // disposing it never deletes the native position.
      SELLAVEXVector2 ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXVector2(cPtr, false);
      if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException();
      return ret;
    } 
  }

  public float m_fWidth {
    set {
      NativeMethods.BRATETORColumnVertex_m_fWidth_set(swigCPtr, value);
      if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException();
    } 
    get {
      float ret = NativeMethods.BRATETORColumnVertex_m_fWidth_get(swigCPtr);
      if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException();
      return ret;
    } 
  }

  public float m_fHeight {
    set {
      NativeMethods.BRATETORColumnVertex_m_fHeight_set(swigCPtr, value);
      if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException();
    } 
    get {
      float ret = NativeMethods.BRATETORColumnVertex_m_fHeight_get(swigCPtr);
      if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException();
      return ret;
    } 
  }

  public uint m_uiFillColor {
    set {
      NativeMethods.BRATETORColumnVertex_m_uiFillColor_set(swigCPtr, value);
      if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException();
    } 
    get {
      uint ret = NativeMethods.BRATETORColumnVertex_m_uiFillColor_get(swigCPtr);
      if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException();
      return ret;
    } 
  }

  public uint m_uiStrokeColor {
    set {
      NativeMethods.BRATETORColumnVertex_m_uiStrokeColor_set(swigCPtr, value);
      if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException();
    } 
    get {
      uint ret = NativeMethods.BRATETORColumnVertex_m_uiStrokeColor_get(swigCPtr);
      if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException();
      return ret;
    } 
  }

}

}
