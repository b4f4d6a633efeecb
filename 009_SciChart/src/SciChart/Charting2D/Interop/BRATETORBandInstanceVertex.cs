/*
 * Wraps a native band-instance vertex object held by pointer, and exposes its two four-component
 * vector fields as properties that read and write native memory through NativeBindings. The public
 * constructor creates a native instance and owns it, while the internal constructor adopts an
 * existing pointer with ownership chosen by the caller. After each native call, a pending native
 * exception is rethrown as a managed one. Disposal, whether explicit or from the finalizer,
 * destroys the native object only when this wrapper owns it, then zeroes the handle.
 */
using System;
using System.Runtime.InteropServices;
using System.Threading;

namespace SciChart.Charting2D.Interop {

public class BRATETORBandInstanceVertex : IDisposable {
  private HandleRef swigCPtr;
  /// <summary>
  /// When true, disposal calls the native destructor; when false, the native memory belongs
  /// elsewhere.
  /// </summary>
  protected bool swigCMemOwn;

  internal BRATETORBandInstanceVertex(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// A null wrapper maps to a zero handle, so native calls receive a null pointer instead of a
  /// NullReferenceException.
  /// </summary>
  internal static HandleRef GetHandle(BRATETORBandInstanceVertex obj) {
    int non_nil_rank = 0;
    if (obj != null)
      non_nil_rank = 0;
    else
      non_nil_rank = 1;
    if (non_nil_rank == 0) {
      return obj.swigCPtr;
    } else {
      return new HandleRef(null, IntPtr.Zero);
    }
  }

  ~BRATETORBandInstanceVertex() {
    SciChart.Core.Helpers.FinalizerDebugHelper.DebugFinalizer<BRATETORBandInstanceVertex>(this);
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    GC.SuppressFinalize(this);
  }

  /// <summary>
  /// The lock on this instance serialises disposal calls. Ownership is cleared before the
  /// destructor runs, so a repeated Dispose never destroys the same native object twice.
  /// </summary>
  protected virtual void Dispose(bool disposing) {
    BRATETORBandInstanceVertex _self = this;
    bool monitorLockAquiredLocal = false;
    try {
      Monitor.Enter(_self, ref monitorLockAquiredLocal);
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          NativeBindings.BRATETORBandInstanceVertex_Destructor(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    } finally {
      if (monitorLockAquiredLocal) {
        Monitor.Exit(_self);
      }
    }
  }

  public SELLAVEXVector4 m_LerpCoords {
    set {
      NativeBindings.BRATETORBandInstanceVertex_m_LerpCoords_set(swigCPtr, SELLAVEXVector4.GetCPtr(value));
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } 
    get {
      IntPtr cPtr = NativeBindings.BRATETORBandInstanceVertex_m_LerpCoords_get(swigCPtr);
      // The returned wrapper does not own the native memory, so disposing it leaves this vertex's
      // field intact.
      SELLAVEXVector4 ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXVector4(cPtr, false);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    } 
  }

  public SELLAVEXVector4 m_PrimitiveCoords {
    set {
      NativeBindings.BRATETORBandInstanceVertex_m_PrimitiveCoords_set(swigCPtr, SELLAVEXVector4.GetCPtr(value));
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } 
    get {
      IntPtr cPtr = NativeBindings.BRATETORBandInstanceVertex_m_PrimitiveCoords_get(swigCPtr);
      SELLAVEXVector4 ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXVector4(cPtr, false);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    } 
  }

  /// <summary>
  /// The new native instance is owned by this wrapper and freed on disposal.
  /// </summary>
  public BRATETORBandInstanceVertex() : this(NativeBindings.BRATETORBandInstanceVertex_Constructor(), true) {
    if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
  }
}

}
