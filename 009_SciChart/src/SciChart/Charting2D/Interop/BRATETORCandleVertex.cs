/*
 * Wraps a native candle vertex record in a managed object that either owns or borrows its native
 * memory, and exposes each field as a property that forwards to NativeMethods. Every native call
 * is followed by a check of NativeBindings.ExceptionState, so an error raised on the native side
 * surfaces as a managed exception right after the call. Native memory is freed only through
 * Dispose or the finalizer, and only when this wrapper owns it.
 */
using System;
using System.Runtime.InteropServices;
using SciChart.Core.Helpers;

namespace SciChart.Charting2D.Interop {

public class BRATETORCandleVertex : IDisposable {
  /// <summary>
  /// Native pointer wrapped with this object as its owner, so the wrapper stays reachable while a
  /// native call using it runs; it becomes a zero handle once disposed.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// True when disposing must delete the native object: the public constructor sets it, and
  /// borrowed wrappers leave it false.
  /// </summary>
  protected bool swigCMemOwn;

  internal BRATETORCandleVertex(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// Returns a zero handle for null, so callers can pass a missing wrapper to native code without
  /// checking for null first.
  /// </summary>
  internal static HandleRef GetCPtr(BRATETORCandleVertex obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~BRATETORCandleVertex() {
            FinalizerDebugHelper.DebugFinalizer(this);
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    GC.SuppressFinalize(this);
  }

  protected virtual void Dispose(bool disposing) {
    lock(this) {
      // A zero handle means the wrapper is already disposed, so a repeated Dispose or a later
      // finalizer run does nothing.
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          // The flag is cleared before the delete, so this wrapper never deletes the native object
          // twice.
          swigCMemOwn = false;
          NativeMethods.delete_BRATETORCandleVertex(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  public float m_fPositionX {
    set {
      NativeMethods.BRATETORCandleVertex_m_fPositionX_set(swigCPtr, value);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } 
    get {
      float ret = NativeMethods.BRATETORCandleVertex_m_fPositionX_get(swigCPtr);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    } 
  }

  public SELLAVEXVector4 m_vOHLCValues {
    set {
      NativeMethods.BRATETORCandleVertex_m_vOHLCValues_set(swigCPtr, SELLAVEXVector4.GetCPtr(value));
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } 
    get {
      IntPtr cPtr = NativeMethods.BRATETORCandleVertex_m_vOHLCValues_get(swigCPtr);
      // The returned vector does not own its native memory, so disposing it frees nothing; a zero
      // pointer yields null.
      SELLAVEXVector4 ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXVector4(cPtr, false);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    } 
  }

  public uint m_uiFillColor {
    set {
      NativeMethods.BRATETORCandleVertex_m_uiFillColor_set(swigCPtr, value);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } 
    get {
      uint ret = NativeMethods.BRATETORCandleVertex_m_uiFillColor_get(swigCPtr);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    } 
  }

  public uint m_uiStrokeColor {
    set {
      NativeMethods.BRATETORCandleVertex_m_uiStrokeColor_set(swigCPtr, value);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } 
    get {
      uint ret = NativeMethods.BRATETORCandleVertex_m_uiStrokeColor_get(swigCPtr);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    } 
  }

  public BRATETORCandleVertex() : this(NativeMethods.new_BRATETORCandleVertex(), true) {
    if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
  }

}

}
