/*
 * Wraps a native pie scene entity in a managed class that forwards each call through the P/Invoke
 * class, passing a HandleRef to the native object. Instance methods first check that the handle is
 * non-zero, then make the native call, then rethrow any exception the native side left in
 * SWIGPendingException. Sections are managed with ClearSections and CreateSection, counted with
 * GetSectionsCount, and drawn by Render or RenderRaw.
 */
namespace SciChart.Charting3D.Interop {

using System;
using System.Runtime.InteropServices;

public class BRATETORPieSceneEntity : BRATETORSceneEntity {
  /// <summary>
  /// Holds this class's own native pointer, while the base class keeps the upcast pointer for calls
  /// made at the base level.
  /// </summary>
  private HandleRef swigCPtr;

  /// <summary>
  /// The base is given the upcast pointer so that base-class native calls reach the base part of
  /// the object; cMemoryOwn records whether this wrapper owns the native memory.
  /// </summary>
  internal BRATETORPieSceneEntity(IntPtr cPtr, bool cMemoryOwn) : base(BrateZaEngine3DPINVOKE.BRATETORPieSceneEntity_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// A null object yields a zero handle, so the native side receives a null pointer rather than a
  /// managed exception being raised here.
  /// </summary>
  internal static HandleRef getCPtr(BRATETORPieSceneEntity obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// A zero handle on a wrapper that owns its memory is reported as disposed; on a non-owning
  /// wrapper it is reported as a null reference.
  /// </summary>
  private void EnsureNativeHandle() {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new ObjectDisposedException("this");
      throw new NullReferenceException();
    }
  }

  public override SWIGTYPE_p_SELLAVEXObjectType GetObjectType() {
    EnsureNativeHandle();
    IntPtr cPtr = BrateZaEngine3DPINVOKE.BRATETORPieSceneEntity_GetObjectType(swigCPtr);
    // A zero pointer maps to null; otherwise the wrapper is created with ownership false, so it is
    // not marked as owning the native type object.
    SWIGTYPE_p_SELLAVEXObjectType ret = (cPtr == IntPtr.Zero) ? null : new SWIGTYPE_p_SELLAVEXObjectType(cPtr, false);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static string GetObjectTypeName() {
    string ret = BrateZaEngine3DPINVOKE.BRATETORPieSceneEntity_GetObjectTypeName();
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static void ForceLink() {
    BrateZaEngine3DPINVOKE.BRATETORPieSceneEntity_ForceLink();
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public static SWIGTYPE_p_SELLAVEXObjectType StaticClass() {
    IntPtr cPtr = BrateZaEngine3DPINVOKE.BRATETORPieSceneEntity_StaticClass();
    SWIGTYPE_p_SELLAVEXObjectType ret = (cPtr == IntPtr.Zero) ? null : new SWIGTYPE_p_SELLAVEXObjectType(cPtr, false);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Creates a new native object and passes ownership true, so this wrapper owns it.
  /// </summary>
  public BRATETORPieSceneEntity() : this(BrateZaEngine3DPINVOKE.new_BRATETORPieSceneEntity(), true) {
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public override void Render() {
    EnsureNativeHandle();
    BrateZaEngine3DPINVOKE.BRATETORPieSceneEntity_Render(swigCPtr);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public override void RenderRaw() {
    EnsureNativeHandle();
    BrateZaEngine3DPINVOKE.BRATETORPieSceneEntity_RenderRaw(swigCPtr);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public override BRATETORMesh GetMesh() {
    EnsureNativeHandle();
    IntPtr cPtr = BrateZaEngine3DPINVOKE.BRATETORPieSceneEntity_GetMesh(swigCPtr);
    // The mesh wrapper is created with ownership false, and a zero pointer gives null.
    BRATETORMesh ret = (cPtr == IntPtr.Zero) ? null : new BRATETORMesh(cPtr, false);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void ClearSections() {
    EnsureNativeHandle();
    BrateZaEngine3DPINVOKE.BRATETORPieSceneEntity_ClearSections(swigCPtr);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public void CreateSection(float _fInnerRadiusX, float _fOuterRadiusX, float _fInnerRadiusZ, float _fOuterRadiusZ, float _fPercentage, float _fStartAngle, float _fThickness, SELLAVEXColor4 _vColor) {
    EnsureNativeHandle();
    // The colour is passed as its native handle, and a null colour becomes a zero pointer through
    // getCPtr.
    BrateZaEngine3DPINVOKE.BRATETORPieSceneEntity_CreateSection(swigCPtr, _fInnerRadiusX, _fOuterRadiusX, _fInnerRadiusZ, _fOuterRadiusZ, _fPercentage, _fStartAngle, _fThickness, SELLAVEXColor4.getCPtr(_vColor));
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public uint GetSectionsCount() {
    EnsureNativeHandle();
    uint ret = BrateZaEngine3DPINVOKE.BRATETORPieSceneEntity_GetSectionsCount(swigCPtr);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
