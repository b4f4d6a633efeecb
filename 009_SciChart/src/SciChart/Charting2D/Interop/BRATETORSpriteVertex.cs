/*
 * Wraps a native sprite vertex holding a position and fill and stroke colours, and forwards every
 * property read or write to NativeMethods through the stored handle. Both public constructors
 * create a native object that the wrapper owns, while the internal constructor can wrap a borrowed
 * pointer that Dispose will not delete. Each native call is followed by a poll of
 * NativeBindings.ExceptionState that rethrows any pending native error.
 */
using System;
using System.Runtime.InteropServices;
using SciChart.Core.Helpers;

namespace SciChart.Charting2D.Interop {

public class BRATETORSpriteVertex : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  /// <summary>
  /// Used for pointers coming from native code; pass cMemoryOwn as true only when this wrapper
  /// becomes responsible for deleting the object.
  /// </summary>
  internal BRATETORSpriteVertex(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef GetCPtr(BRATETORSpriteVertex obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~BRATETORSpriteVertex() {
            FinalizerDebugHelper.DebugFinalizer(this);
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    GC.SuppressFinalize(this);
  }

  protected virtual void Dispose(bool disposing) {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          NativeMethods.delete_BRATETORSpriteVertex(swigCPtr);
        }
        // The handle is zeroed even for a borrowed pointer, so after disposal the wrapper no
        // longer refers to any native memory.
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  public BRATETORSpriteVertex() : this(NativeMethods.new_BRATETORSpriteVertex__SWIG_0(), true) {
    if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
  }

  public BRATETORSpriteVertex(float _fX, float _fY, uint _uiFillColor, uint _uiStrokeColor) : this(NativeMethods.new_BRATETORSpriteVertex__SWIG_1(_fX, _fY, _uiFillColor, _uiStrokeColor), true) {
    if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
  }

  public SELLAVEXVector2 m_vPosition {
    set {
      NativeMethods.BRATETORSpriteVertex_m_vPosition_set(swigCPtr, SELLAVEXVector2.GetCPtr(value));
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } 
    get {
      IntPtr cPtr = NativeMethods.BRATETORSpriteVertex_m_vPosition_get(swigCPtr);
      // The position wrapper is built without ownership, so disposing it deletes nothing; a zero
      // pointer from native code gives null.
      SELLAVEXVector2 ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXVector2(cPtr, false);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    } 
  }

  public uint m_uiFillColor {
    set {
      NativeMethods.BRATETORSpriteVertex_m_uiFillColor_set(swigCPtr, value);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } 
    get {
      // Colours travel as raw 32-bit unsigned values, with no channel packing or unpacking done on
      // this side.
      uint ret = NativeMethods.BRATETORSpriteVertex_m_uiFillColor_get(swigCPtr);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    } 
  }

  public uint m_uiStrokeColor {
    set {
      NativeMethods.BRATETORSpriteVertex_m_uiStrokeColor_set(swigCPtr, value);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } 
    get {
      uint ret = NativeMethods.BRATETORSpriteVertex_m_uiStrokeColor_get(swigCPtr);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    } 
  }

}

}
