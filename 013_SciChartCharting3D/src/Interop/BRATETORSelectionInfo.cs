/*
 * Holds a native selection record made up of a scene entity, a selection index and two height-map
 * indices, each read and written through P/Invoke accessors. Every accessor forwards the stored
 * handle and rethrows any exception the native side queued before returning. The public
 * constructor allocates a new native record owned by this wrapper. The internal constructor wraps
 * an existing pointer with whatever ownership its caller chooses.
 */
namespace SciChart.Charting3D.Interop {
    using System;
    using SciChart.Core.Helpers;
    using System.Runtime.InteropServices;

public partial class BRATETORSelectionInfo : IDisposable {
  /// <summary>
  /// Native pointer wrapped in a HandleRef, so this wrapper stays reachable while a P/Invoke call
  /// uses it.
  /// </summary>
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal BRATETORSelectionInfo(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(BRATETORSelectionInfo obj) {
    // Null maps to a zero pointer, which lets a null wrapper be forwarded without throwing.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Reached only when Dispose was not called, since Dispose suppresses finalization.
  /// </summary>
  ~BRATETORSelectionInfo() {
      FinalizerDebugHelper.DebugFinalizer(this);
      Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    GC.SuppressFinalize(this);
  }

  public BRATETORSceneEntity m_pEntity {
    set {
      // Assigning null sends a zero pointer for the entity field.
      BrateZaEngine3DPINVOKE.BRATETORSelectionInfo_m_pEntity_set(swigCPtr, BRATETORSceneEntity.getCPtr(value));
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      IntPtr cPtr = BrateZaEngine3DPINVOKE.BRATETORSelectionInfo_m_pEntity_get(swigCPtr);
      // A zero pointer reads back as null. Otherwise each read wraps the entity in a new
      // BRATETORSceneEntity that does not own it, so repeated reads give distinct objects.
      BRATETORSceneEntity ret = (cPtr == IntPtr.Zero) ? null : new BRATETORSceneEntity(cPtr, false);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public uint m_uiSelectionIndex {
    set {
      BrateZaEngine3DPINVOKE.BRATETORSelectionInfo_m_uiSelectionIndex_set(swigCPtr, value);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      uint ret = BrateZaEngine3DPINVOKE.BRATETORSelectionInfo_m_uiSelectionIndex_get(swigCPtr);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public uint m_uiHeightMapIndexI {
    set {
      BrateZaEngine3DPINVOKE.BRATETORSelectionInfo_m_uiHeightMapIndexI_set(swigCPtr, value);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      uint ret = BrateZaEngine3DPINVOKE.BRATETORSelectionInfo_m_uiHeightMapIndexI_get(swigCPtr);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public uint m_uiHeightMapIndexJ {
    set {
      BrateZaEngine3DPINVOKE.BRATETORSelectionInfo_m_uiHeightMapIndexJ_set(swigCPtr, value);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      uint ret = BrateZaEngine3DPINVOKE.BRATETORSelectionInfo_m_uiHeightMapIndexJ_get(swigCPtr);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// The pending-exception check runs after native allocation, so a constructor failure is thrown
  /// here rather than on first use.
  /// </summary>
  public BRATETORSelectionInfo() : this(BrateZaEngine3DPINVOKE.new_BRATETORSelectionInfo(), true) {
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }
}

}
