/*
 * Wraps a native scene entity so that managed code can drive it through the BrateZaEngine3DPINVOKE
 * entry points. Each method passes the stored native pointer to one matching native function. It
 * then rethrows any exception the native side recorded during that call. Most methods first reject
 * a zero handle, so calls made after the native object is gone fail in managed code instead of
 * reaching native code. The plane and descriptor accessors return wrappers that do not own their
 * native objects, while the transformed vector is returned as an owned copy.
 */
using System;
using System.Runtime.InteropServices;

namespace SciChart.Charting3D.Interop {

public class BRATETORAxisCubeEntity : BRATETORSceneEntity {
  /// <summary>
  /// Holds the pointer typed for this class, separate from the upcast pointer the base class keeps.
  /// Methods here pass this one to the native functions for this class. HandleRef keeps this
  /// wrapper from being collected while a native call that uses the pointer is still running.
  /// </summary>
  private HandleRef swigCPtr;

  /// <summary>
  /// The base class receives the pointer converted to the base type, while this class stores the
  /// pointer exactly as given. With multiple inheritance on the native side the two addresses can
  /// differ, so each level must use its own.
  /// </summary>
  internal BRATETORAxisCubeEntity(IntPtr cPtr, bool cMemoryOwn) : base(BrateZaEngine3DPINVOKE.BRATETORAxisCubeEntity_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(BRATETORAxisCubeEntity obj) {
    // A null wrapper becomes a zero handle, so native functions taking this type receive a null
    // pointer rather than a managed exception.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Creates a new native object and passes true, so this wrapper is marked as the owner
  /// responsible for releasing it.
  /// </summary>
  public BRATETORAxisCubeEntity() : this(BrateZaEngine3DPINVOKE.new_BRATETORAxisCubeEntity(), true) {
    // A failure inside the native constructor cannot cross into managed code directly; it is
    // recorded and rethrown here once the call returns.
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual void UpdateTransforms() {
    // A zero handle on an owning wrapper means the native object was already released, so this
    // reports disposal. On a non-owning wrapper it means a null native pointer, reported as a null
    // reference.
    if (swigCPtr.Handle == IntPtr.Zero) { if (swigCMemOwn) throw new ObjectDisposedException("this"); else throw new NullReferenceException(); }
    BrateZaEngine3DPINVOKE.BRATETORAxisCubeEntity_UpdateTransforms(swigCPtr);
    // The check has to follow the native call, because that is when any stored native error
    // becomes visible to managed code.
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The frame time is forwarded unchanged as a float, and callers override the base entity's
  /// per-frame update through this method.
  /// </summary>
  public override void Update(float _fDeltaTime) {
    if (swigCPtr.Handle == IntPtr.Zero) { if (swigCMemOwn) throw new ObjectDisposedException("this"); else throw new NullReferenceException(); }
    BrateZaEngine3DPINVOKE.BRATETORAxisCubeEntity_Update(swigCPtr, _fDeltaTime);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public override void Render() {
    if (swigCPtr.Handle == IntPtr.Zero) { if (swigCMemOwn) throw new ObjectDisposedException("this"); else throw new NullReferenceException(); }
    BrateZaEngine3DPINVOKE.BRATETORAxisCubeEntity_Render(swigCPtr);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public override void DebugRender() {
    if (swigCPtr.Handle == IntPtr.Zero) { if (swigCMemOwn) throw new ObjectDisposedException("this"); else throw new NullReferenceException(); }
    BrateZaEngine3DPINVOKE.BRATETORAxisCubeEntity_DebugRender(swigCPtr);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// A null camera becomes a zero pointer through SELLAVEXCamera.getCPtr. The count is forwarded as
  /// given, and no check ties it to the camera argument here.
  /// </summary>
  public override void UpdateVisibility(SELLAVEXCamera _pCamera, uint _uiCamerasCount) {
    if (swigCPtr.Handle == IntPtr.Zero) { if (swigCMemOwn) throw new ObjectDisposedException("this"); else throw new NullReferenceException(); }
    BrateZaEngine3DPINVOKE.BRATETORAxisCubeEntity_UpdateVisibility(swigCPtr, SELLAVEXCamera.getCPtr(_pCamera), _uiCamerasCount);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// All four values go to the native side unchanged, with no managed check that the minimum is
  /// below the maximum or that the log base is valid.
  /// </summary>
  public void UpdateXAxisParams(double _dRangeMin, double _dRangeMax, double _dLogBase, bool _bIsFlipped) {
    if (swigCPtr.Handle == IntPtr.Zero) { if (swigCMemOwn) throw new ObjectDisposedException("this"); else throw new NullReferenceException(); }
    BrateZaEngine3DPINVOKE.BRATETORAxisCubeEntity_UpdateXAxisParams(swigCPtr, _dRangeMin, _dRangeMax, _dLogBase, _bIsFlipped);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Uses the same parameter order and unchecked forwarding as UpdateXAxisParams, but sends the
  /// values to the Z axis entry point.
  /// </summary>
  public void UpdateZAxisParams(double _dRangeMin, double _dRangeMax, double _dLogBase, bool _bIsFlipped) {
    if (swigCPtr.Handle == IntPtr.Zero) { if (swigCMemOwn) throw new ObjectDisposedException("this"); else throw new NullReferenceException(); }
    BrateZaEngine3DPINVOKE.BRATETORAxisCubeEntity_UpdateZAxisParams(swigCPtr, _dRangeMin, _dRangeMax, _dLogBase, _bIsFlipped);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public void DestroyMeshes() {
    if (swigCPtr.Handle == IntPtr.Zero) { if (swigCMemOwn) throw new ObjectDisposedException("this"); else throw new NullReferenceException(); }
    BrateZaEngine3DPINVOKE.BRATETORAxisCubeEntity_DestroyMeshes(swigCPtr);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public override eBRATETORSceneEntityKind GetKind() {
    // The native integer is cast directly to the enum, so the enum values must match the native
    // numbering. An unknown number yields an unnamed enum value rather than an error.
    eBRATETORSceneEntityKind ret = (eBRATETORSceneEntityKind)BrateZaEngine3DPINVOKE.BRATETORAxisCubeEntity_GetKind(swigCPtr);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override void OnEngineRestart() {
    if (swigCPtr.Handle == IntPtr.Zero) { if (swigCMemOwn) throw new ObjectDisposedException("this"); else throw new NullReferenceException(); }
    BrateZaEngine3DPINVOKE.BRATETORAxisCubeEntity_OnEngineRestart(swigCPtr);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Each size getter returns a float read from the native object on every call, and none of them
  /// caches the value.
  /// </summary>
  public float GetSizeX() {
    if (swigCPtr.Handle == IntPtr.Zero) { if (swigCMemOwn) throw new ObjectDisposedException("this"); else throw new NullReferenceException(); }
    float ret = BrateZaEngine3DPINVOKE.BRATETORAxisCubeEntity_GetSizeX(swigCPtr);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public float GetSizeY() {
    if (swigCPtr.Handle == IntPtr.Zero) { if (swigCMemOwn) throw new ObjectDisposedException("this"); else throw new NullReferenceException(); }
    float ret = BrateZaEngine3DPINVOKE.BRATETORAxisCubeEntity_GetSizeY(swigCPtr);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public float GetSizeZ() {
    if (swigCPtr.Handle == IntPtr.Zero) { if (swigCMemOwn) throw new ObjectDisposedException("this"); else throw new NullReferenceException(); }
    float ret = BrateZaEngine3DPINVOKE.BRATETORAxisCubeEntity_GetSizeZ(swigCPtr);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public bool IsWallVisible(eAxisCubePlane _wall) {
    if (swigCPtr.Handle == IntPtr.Zero) { if (swigCMemOwn) throw new ObjectDisposedException("this"); else throw new NullReferenceException(); }
    // The wall enum is passed as its integer value, so both sides must agree on its numbering.
    bool ret = BrateZaEngine3DPINVOKE.BRATETORAxisCubeEntity_IsWallVisible(swigCPtr, (int)_wall);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void SetWallVisible(eAxisCubePlane _wall, bool _bVisible) {
    if (swigCPtr.Handle == IntPtr.Zero) { if (swigCMemOwn) throw new ObjectDisposedException("this"); else throw new NullReferenceException(); }
    BrateZaEngine3DPINVOKE.BRATETORAxisCubeEntity_SetWallVisible(swigCPtr, (int)_wall, _bVisible);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Only forwards the flag. Which visibility, manual or automatic, takes effect is decided on the
  /// native side.
  /// </summary>
  public void SetManualWallsVisibilityEnabled(bool _bManualWallsVisibilty) {
    if (swigCPtr.Handle == IntPtr.Zero) { if (swigCMemOwn) throw new ObjectDisposedException("this"); else throw new NullReferenceException(); }
    BrateZaEngine3DPINVOKE.BRATETORAxisCubeEntity_SetManualWallsVisibilityEnabled(swigCPtr, _bManualWallsVisibilty);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public SELLAVEXVector3 TransformCoordinateToWorld(SELLAVEXVector3 _localCoordinate) {
    if (swigCPtr.Handle == IntPtr.Zero) { if (swigCMemOwn) throw new ObjectDisposedException("this"); else throw new NullReferenceException(); }
    // The result is wrapped with ownership set to true, so this new vector wrapper is responsible
    // for the native copy it refers to. The input vector is passed by pointer through getCPtr,
    // where null becomes zero.
    SELLAVEXVector3 ret = new SELLAVEXVector3(BrateZaEngine3DPINVOKE.BRATETORAxisCubeEntity_TransformCoordinateToWorld(swigCPtr, SELLAVEXVector3.getCPtr(_localCoordinate)), true);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public BRATETORAxisPlaneEntity GetPlaneXYEntity() {
    if (swigCPtr.Handle == IntPtr.Zero) { if (swigCMemOwn) throw new ObjectDisposedException("this"); else throw new NullReferenceException(); }
    IntPtr cPtr = BrateZaEngine3DPINVOKE.BRATETORAxisCubeEntity_GetPlaneXYEntity(swigCPtr);
    // A zero result becomes null. Otherwise the new wrapper is non-owning, so it never releases
    // the plane, and each call creates a distinct wrapper, which means two calls never return the
    // same managed reference.
    BRATETORAxisPlaneEntity ret = (cPtr == IntPtr.Zero) ? null : new BRATETORAxisPlaneEntity(cPtr, false);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public BRATETORAxisPlaneEntity GetPlaneZYEntity() {
    if (swigCPtr.Handle == IntPtr.Zero) { if (swigCMemOwn) throw new ObjectDisposedException("this"); else throw new NullReferenceException(); }
    IntPtr cPtr = BrateZaEngine3DPINVOKE.BRATETORAxisCubeEntity_GetPlaneZYEntity(swigCPtr);
    // Follows the same rules as GetPlaneXYEntity: null on a zero pointer, otherwise a fresh
    // non-owning wrapper on each call.
    BRATETORAxisPlaneEntity ret = (cPtr == IntPtr.Zero) ? null : new BRATETORAxisPlaneEntity(cPtr, false);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public BRATETORAxisPlaneEntity GetPlaneXZEntity() {
    if (swigCPtr.Handle == IntPtr.Zero) { if (swigCMemOwn) throw new ObjectDisposedException("this"); else throw new NullReferenceException(); }
    IntPtr cPtr = BrateZaEngine3DPINVOKE.BRATETORAxisCubeEntity_GetPlaneXZEntity(swigCPtr);
    // Follows the same rules as GetPlaneXYEntity: null on a zero pointer, otherwise a fresh
    // non-owning wrapper on each call.
    BRATETORAxisPlaneEntity ret = (cPtr == IntPtr.Zero) ? null : new BRATETORAxisPlaneEntity(cPtr, false);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public BRATETORAxisCubeDescriptor GetDescriptor() {
    if (swigCPtr.Handle == IntPtr.Zero) { if (swigCMemOwn) throw new ObjectDisposedException("this"); else throw new NullReferenceException(); }
    // Unlike the plane getters, this one does no zero check before wrapping, and the wrapper does
    // not own the descriptor it refers to.
    BRATETORAxisCubeDescriptor ret = new BRATETORAxisCubeDescriptor(BrateZaEngine3DPINVOKE.BRATETORAxisCubeEntity_GetDescriptor(swigCPtr), false);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
