/*
 * Wraps a native sprite quad vertex that carries a position, a four-component quad coordinate
 * vector, and fill and stroke colours, each read and written through NativeMethods calls on the
 * stored handle. It can be built empty or from _fX, _fY and two colours, and either way the
 * wrapper owns the native object. After each native call the shared NativeBindings.ExceptionState
 * is polled, and any pending native error is rethrown as a managed exception. Dispose and the
 * finalizer share one guarded path that deletes the native object at most once.
 */
using System;
using System.Runtime.InteropServices;
using SciChart.Core.Helpers;

namespace SciChart.Charting2D.Interop {

public class BRATETORSpriteQuadVertex : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal BRATETORSpriteQuadVertex(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef GetCPtr(BRATETORSpriteQuadVertex obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Runs only when Dispose was not called, because Dispose suppresses finalization; it reports
  /// through FinalizerDebugHelper before releasing native memory.
  /// </summary>
  ~BRATETORSpriteQuadVertex() {
            FinalizerDebugHelper.DebugFinalizer(this);
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    GC.SuppressFinalize(this);
  }

  protected virtual void Dispose(bool disposing) {
    // Locking on the instance stops two concurrent Dispose calls from both seeing a live handle
    // and deleting the native object twice.
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          NativeMethods.delete_BRATETORSpriteQuadVertex(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  public BRATETORSpriteQuadVertex() : this(NativeMethods.new_BRATETORSpriteQuadVertex__SWIG_0(), true) {
    if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
  }

  /// <summary>
  /// Passes the four values to the native constructor; if a native error is pending, the exception
  /// is thrown after the wrapper already holds the owned pointer, so the finalizer still releases
  /// it.
  /// </summary>
  public BRATETORSpriteQuadVertex(float _fX, float _fY, uint _uiFillColor, uint _uiStrokeColor) : this(NativeMethods.new_BRATETORSpriteQuadVertex__SWIG_1(_fX, _fY, _uiFillColor, _uiStrokeColor), true) {
    if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
  }

  public SELLAVEXVector2 m_vPosition {
    set {
      NativeMethods.BRATETORSpriteQuadVertex_m_vPosition_set(swigCPtr, SELLAVEXVector2.GetCPtr(value));
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } 
    get {
      IntPtr cPtr = NativeMethods.BRATETORSpriteQuadVertex_m_vPosition_get(swigCPtr);
      SELLAVEXVector2 ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXVector2(cPtr, false);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    } 
  }

  public SELLAVEXVector4 m_vQuadCoords {
    set {
      // A null vector is passed as a zero pointer through GetCPtr rather than raising a managed
      // error here.
      NativeMethods.BRATETORSpriteQuadVertex_m_vQuadCoords_set(swigCPtr, SELLAVEXVector4.GetCPtr(value));
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } 
    get {
      IntPtr cPtr = NativeMethods.BRATETORSpriteQuadVertex_m_vQuadCoords_get(swigCPtr);
      SELLAVEXVector4 ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXVector4(cPtr, false);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    } 
  }

  public uint m_uiFillColor {
    set {
      NativeMethods.BRATETORSpriteQuadVertex_m_uiFillColor_set(swigCPtr, value);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } 
    get {
      uint ret = NativeMethods.BRATETORSpriteQuadVertex_m_uiFillColor_get(swigCPtr);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    } 
  }

  public uint m_uiStrokeColor {
    set {
      NativeMethods.BRATETORSpriteQuadVertex_m_uiStrokeColor_set(swigCPtr, value);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } 
    get {
      uint ret = NativeMethods.BRATETORSpriteQuadVertex_m_uiStrokeColor_get(swigCPtr);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    } 
  }

}

}
