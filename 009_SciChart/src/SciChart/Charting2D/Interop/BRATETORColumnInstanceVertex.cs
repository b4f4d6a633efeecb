/*
 * Wraps a native column-instance vertex behind a pointer and exposes its fields as properties
 * whose accessors call into NativeBindings. Each public constructor creates a native object that
 * this wrapper owns and frees on Dispose or finalization. After every native call, any exception
 * recorded in NativeBindings.ExceptionState is taken and rethrown in managed code. Vector fields
 * come back as SELLAVEXVector2 or SELLAVEXVector4 wrappers that do not own their pointers, and
 * setters pass the vector's pointer to the native setter.
 */
namespace SciChart.Charting2D.Interop {

using System;
using System.Runtime.InteropServices;

public class BRATETORColumnInstanceVertex : IDisposable {
  /// <summary>
  /// Native pointer in a HandleRef, which keeps this wrapper reachable while a native call that
  /// receives it is still running; zero once disposed.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// When true, Dispose deletes the native object; when false, only the pointer is dropped.
  /// </summary>
  protected bool swigCMemOwn;

  internal BRATETORColumnInstanceVertex(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// Null maps to a zero handle, so callers can pass a null wrapper to native code without a check.
  /// </summary>
  internal static HandleRef GetCPtr(BRATETORColumnInstanceVertex obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Runs only if Dispose was never called, and frees the native object through Dispose(false).
  /// </summary>
  ~BRATETORColumnInstanceVertex() {
      SciChart.Core.Helpers.FinalizerDebugHelper.DebugFinalizer(this);
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    GC.SuppressFinalize(this);
  }

  /// <summary>
  /// The lock keeps two disposals from deleting the same object. Ownership is cleared before the
  /// delete, and the pointer is zeroed afterwards, so a second call does nothing.
  /// </summary>
  protected virtual void Dispose(bool disposing) {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          NativeBindings.delete_BRATETORColumnInstanceVertex(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  /// <summary>
  /// Native construction may fail without returning an error, so the pending exception is checked
  /// after the object is created and owned.
  /// </summary>
  public BRATETORColumnInstanceVertex() : this(NativeBindings.new_BRATETORColumnInstanceVertex__SWIG_0(), true) {
    if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
  }

  public BRATETORColumnInstanceVertex(float _fX, float _fY) : this(NativeBindings.new_BRATETORColumnInstanceVertex__SWIG_1(_fX, _fY), true) {
    if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
  }

  /// <summary>
  /// Setter: a null value reaches native code as a zero handle through GetCPtr.
  /// </summary>
  public SELLAVEXVector2 m_vPosition {
    set {
      NativeBindings.BRATETORColumnInstanceVertex_m_vPosition_set(swigCPtr, SELLAVEXVector2.GetCPtr(value));
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } 
    get {
      IntPtr cPtr = NativeBindings.BRATETORColumnInstanceVertex_m_vPosition_get(swigCPtr);
      // A zero pointer gives null. Otherwise the wrapper is built with ownership false, so
      // disposing it frees nothing and it must not be used once this vertex is disposed.
      SELLAVEXVector2 ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXVector2(cPtr, false);
      // The check comes after the wrapper is built, so a pending error still throws and the
      // wrapper is dropped.
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    } 
  }

  public SELLAVEXVector2 m_vWidthHeight {
    set {
      NativeBindings.BRATETORColumnInstanceVertex_m_vWidthHeight_set(swigCPtr, SELLAVEXVector2.GetCPtr(value));
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } 
    get {
      IntPtr cPtr = NativeBindings.BRATETORColumnInstanceVertex_m_vWidthHeight_get(swigCPtr);
      SELLAVEXVector2 ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXVector2(cPtr, false);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    } 
  }

  /// <summary>
  /// The uint is passed to and from native code unchanged; no colour conversion happens here.
  /// </summary>
  public uint m_uiFillColor {
    set {
      NativeBindings.BRATETORColumnInstanceVertex_m_uiFillColor_set(swigCPtr, value);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } 
    get {
      uint ret = NativeBindings.BRATETORColumnInstanceVertex_m_uiFillColor_get(swigCPtr);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    } 
  }

  public uint m_uiStrokeColor {
    set {
      NativeBindings.BRATETORColumnInstanceVertex_m_uiStrokeColor_set(swigCPtr, value);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } 
    get {
      uint ret = NativeBindings.BRATETORColumnInstanceVertex_m_uiStrokeColor_get(swigCPtr);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    } 
  }

  /// <summary>
  /// Same non-owning get and pointer-passing set as m_vPosition.
  /// </summary>
  public SELLAVEXVector2 m_LerpCoords {
    set {
      NativeBindings.BRATETORColumnInstanceVertex_m_LerpCoords_set(swigCPtr, SELLAVEXVector2.GetCPtr(value));
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } 
    get {
      IntPtr cPtr = NativeBindings.BRATETORColumnInstanceVertex_m_LerpCoords_get(swigCPtr);
      SELLAVEXVector2 ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXVector2(cPtr, false);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    } 
  }

  public SELLAVEXVector2 m_HeightCoords {
    set {
      NativeBindings.BRATETORColumnInstanceVertex_m_HeightCoords_set(swigCPtr, SELLAVEXVector2.GetCPtr(value));
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } 
    get {
      IntPtr cPtr = NativeBindings.BRATETORColumnInstanceVertex_m_HeightCoords_get(swigCPtr);
      SELLAVEXVector2 ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXVector2(cPtr, false);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    } 
  }

  /// <summary>
  /// Same pattern as the Vector2 fields, but with the four-component SELLAVEXVector4 wrapper.
  /// </summary>
  public SELLAVEXVector4 m_PrimitiveCoords {
    set {
      NativeBindings.BRATETORColumnInstanceVertex_m_PrimitiveCoords_set(swigCPtr, SELLAVEXVector4.GetCPtr(value));
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } 
    get {
      IntPtr cPtr = NativeBindings.BRATETORColumnInstanceVertex_m_PrimitiveCoords_get(swigCPtr);
      SELLAVEXVector4 ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXVector4(cPtr, false);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    } 
  }

}

}
