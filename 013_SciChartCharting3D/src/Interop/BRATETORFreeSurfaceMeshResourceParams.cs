/*
 * Wraps a native free-surface mesh parameter block (width, height and a selection-helper pointer)
 * behind a disposable .NET object. Each property forwards straight to a native getter or setter
 * and then rethrows any exception the native side left pending. The wrapper may or may not own the
 * native memory, and that ownership flag is fixed when it is constructed.
 */
using System;
using System.Runtime.InteropServices;

namespace SciChart.Charting3D.Interop {

public partial class BRATETORFreeSurfaceMeshResourceParams : IDisposable {
  /// <summary>
  /// HandleRef pairs the native pointer with this wrapper, so the wrapper stays reachable by the
  /// garbage collector for as long as a native call is using the pointer.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// True when this wrapper owns the native object; the public constructor sets it, while wrappers
  /// built from an existing pointer take it from their caller.
  /// </summary>
  protected bool swigCMemOwn;

  internal BRATETORFreeSurfaceMeshResourceParams(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// A null wrapper maps to a zero handle, so native setters receive a null pointer rather than a
  /// managed exception being thrown.
  /// </summary>
  internal static HandleRef getCPtr(BRATETORFreeSurfaceMeshResourceParams obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~BRATETORFreeSurfaceMeshResourceParams() {
    SciChart.Core.Helpers.FinalizerDebugHelper.DebugFinalizer(this);
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    // Suppressing finalization keeps the finalizer from running Dispose a second time for an
    // object already disposed explicitly.
    global::System.GC.SuppressFinalize(this);
  }

  public int m_iWidth {
    set {
      BrateZaEngine3DPINVOKE.BRATETORFreeSurfaceMeshResourceParams_m_iWidth_set(swigCPtr, value);
      // Native calls cannot throw across the boundary, so every accessor checks the
      // pending-exception slot right after the call and rethrows whatever it holds.
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      int ret = BrateZaEngine3DPINVOKE.BRATETORFreeSurfaceMeshResourceParams_m_iWidth_get(swigCPtr);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public int m_iHeight {
    set {
      BrateZaEngine3DPINVOKE.BRATETORFreeSurfaceMeshResourceParams_m_iHeight_set(swigCPtr, value);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      int ret = BrateZaEngine3DPINVOKE.BRATETORFreeSurfaceMeshResourceParams_m_iHeight_get(swigCPtr);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public SWIGTYPE_p_SELLAVEXSelectionHelper m_pSelectionHelper {
    set {
      BrateZaEngine3DPINVOKE.BRATETORFreeSurfaceMeshResourceParams_m_pSelectionHelper_set(swigCPtr, SWIGTYPE_p_SELLAVEXSelectionHelper.getCPtr(value));
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      IntPtr cPtr = BrateZaEngine3DPINVOKE.BRATETORFreeSurfaceMeshResourceParams_m_pSelectionHelper_get(swigCPtr);
      // The returned pointer is wrapped as non-owning, so disposing it leaves the native helper
      // alone; a zero pointer becomes null, and each read builds a fresh wrapper.
      SWIGTYPE_p_SELLAVEXSelectionHelper ret = (cPtr == IntPtr.Zero) ? null : new SWIGTYPE_p_SELLAVEXSelectionHelper(cPtr, false);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// The new native object is allocated first and then adopted with ownership true, so this wrapper
  /// is responsible for releasing it.
  /// </summary>
  public BRATETORFreeSurfaceMeshResourceParams() : this(BrateZaEngine3DPINVOKE.new_BRATETORFreeSurfaceMeshResourceParams(), true) {
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

}

}
