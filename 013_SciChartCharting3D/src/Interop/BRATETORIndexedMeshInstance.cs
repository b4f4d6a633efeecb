/*
 * Wraps a native mesh-instance record so managed code can read and write its position, size, scale
 * vector, color and selection color through P/Invoke calls. Every accessor passes the stored
 * handle to a matching BrateZaEngine3DPINVOKE entry point, then checks SWIGPendingException and
 * rethrows any error the native side queued. This means a failure surfaces right after the call
 * that caused it. Wrappers built with the public constructor are marked as owning their native
 * object, while the internal constructor lets the creator decide.
 */
namespace SciChart.Charting3D.Interop {
    using System;
    using SciChart.Core.Helpers;
    using System.Runtime.InteropServices;

public partial class BRATETORIndexedMeshInstance : IDisposable {
  /// <summary>
  /// Pairs the native pointer with this wrapper, so the wrapper stays reachable for the length of
  /// each P/Invoke call that receives it.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// Fixed at construction: the public constructor passes true, and wrappers made by other
  /// accessors may pass false.
  /// </summary>
  protected bool swigCMemOwn;

  internal BRATETORIndexedMeshInstance(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(BRATETORIndexedMeshInstance obj) {
    // A null wrapper maps to a zero pointer instead of throwing, so callers can forward null
    // arguments to native code as IntPtr.Zero.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }


  /// <summary>
  /// Runs only when Dispose was never called, because Dispose suppresses finalization. It reports
  /// through FinalizerDebugHelper before calling Dispose(false).
  /// </summary>
  ~BRATETORIndexedMeshInstance() {
      FinalizerDebugHelper.DebugFinalizer(this);
      Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    // Without this call the finalizer would later run Dispose(false) on an object that was already
    // disposed.
    GC.SuppressFinalize(this);
  }


  public SELLAVEXVector3 m_Position {
    set {
      // Only the value's handle crosses to native code, so a null value is sent as a zero pointer.
      BrateZaEngine3DPINVOKE.BRATETORIndexedMeshInstance_m_Position_set(swigCPtr, SELLAVEXVector3.getCPtr(value));
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      IntPtr cPtr = BrateZaEngine3DPINVOKE.BRATETORIndexedMeshInstance_m_Position_get(swigCPtr);
      // A zero pointer yields null. Otherwise every read builds a new wrapper with ownership
      // false, so two reads return distinct objects.
      SELLAVEXVector3 ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXVector3(cPtr, false);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public float m_fSize {
    set {
      BrateZaEngine3DPINVOKE.BRATETORIndexedMeshInstance_m_fSize_set(swigCPtr, value);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      float ret = BrateZaEngine3DPINVOKE.BRATETORIndexedMeshInstance_m_fSize_get(swigCPtr);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public SELLAVEXVector4 m_vScale {
    set {
      BrateZaEngine3DPINVOKE.BRATETORIndexedMeshInstance_m_vScale_set(swigCPtr, SELLAVEXVector4.getCPtr(value));
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      IntPtr cPtr = BrateZaEngine3DPINVOKE.BRATETORIndexedMeshInstance_m_vScale_get(swigCPtr);
      // Same pattern as m_Position: null for a zero pointer, otherwise a fresh wrapper that does
      // not own the native data.
      SELLAVEXVector4 ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXVector4(cPtr, false);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public uint m_uiColor {
    set {
      BrateZaEngine3DPINVOKE.BRATETORIndexedMeshInstance_m_uiColor_set(swigCPtr, value);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      uint ret = BrateZaEngine3DPINVOKE.BRATETORIndexedMeshInstance_m_uiColor_get(swigCPtr);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public uint m_uiSelectionColor {
    set {
      BrateZaEngine3DPINVOKE.BRATETORIndexedMeshInstance_m_uiSelectionColor_set(swigCPtr, value);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      uint ret = BrateZaEngine3DPINVOKE.BRATETORIndexedMeshInstance_m_uiSelectionColor_get(swigCPtr);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public void SelectionColor(uint _uiColor) {
    BrateZaEngine3DPINVOKE.BRATETORIndexedMeshInstance_SelectionColor(swigCPtr, _uiColor);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The native allocation happens before this body runs, so the pending-exception check catches a
  /// failure raised during construction.
  /// </summary>
  public BRATETORIndexedMeshInstance() : this(BrateZaEngine3DPINVOKE.new_BRATETORIndexedMeshInstance(), true) {
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }
}

}
