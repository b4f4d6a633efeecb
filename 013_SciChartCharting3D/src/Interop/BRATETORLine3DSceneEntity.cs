/*
 * Wraps a native 3D line scene entity in a managed class; each public method checks the stored
 * native handle, forwards the call to a BrateZaEngine3DPINVOKE entry point, then rethrows any
 * exception the native side left pending. The wrapper keeps its own HandleRef to the pointer it
 * was given, while the base class receives an upcast pointer and the ownership flag.
 */
using System;
using System.Runtime.InteropServices;

namespace SciChart.Charting3D.Interop {

public class BRATETORLine3DSceneEntity : BRATETORSceneEntity {
  /// <summary>
  /// Holds the pointer exactly as passed in, not upcast; HandleRef keeps this wrapper reachable
  /// until each native call returns.
  /// </summary>
  private HandleRef swigCPtr;

  /// <summary>
  /// The base class gets the upcast pointer so its own native calls see the base type; cMemoryOwn
  /// records whether this wrapper owns the native object.
  /// </summary>
  internal BRATETORLine3DSceneEntity(IntPtr cPtr, bool cMemoryOwn) : base(BrateZaEngine3DPINVOKE.BRATETORLine3DSceneEntity_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// A null wrapper becomes a zero handle, so the native side receives a null pointer rather than
  /// the managed code throwing.
  /// </summary>
  internal static HandleRef getCPtr(BRATETORLine3DSceneEntity obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Creates a new native entity and passes true, making this wrapper its owner; a failure during
  /// native construction surfaces through the pending-exception check.
  /// </summary>
  public BRATETORLine3DSceneEntity() : this(BrateZaEngine3DPINVOKE.new_BRATETORLine3DSceneEntity(), true) {
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public override void SetMaterial(SELLAVEXMaterial _material) {
    // Every method below repeats this guard: a zero handle throws ObjectDisposedException when
    // swigCMemOwn is false and NullReferenceException otherwise.
    if(swigCPtr.Handle == IntPtr.Zero)
      throw (swigCMemOwn == false) ? new System.ObjectDisposedException("this") : new System.NullReferenceException();
    // A null material reaches the native call as a zero handle through getCPtr.
    BrateZaEngine3DPINVOKE.BRATETORLine3DSceneEntity_SetMaterial(swigCPtr, SELLAVEXMaterial.getCPtr(_material));
    // Native errors are recorded as pending instead of crossing the boundary; this check after
    // each call turns them into managed exceptions.
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public override void Render() {
    if(swigCPtr.Handle == IntPtr.Zero)
      throw (swigCMemOwn == false) ? new System.ObjectDisposedException("this") : new System.NullReferenceException();
    BrateZaEngine3DPINVOKE.BRATETORLine3DSceneEntity_Render(swigCPtr);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public override BRATETORMesh GetMesh() {
    if(swigCPtr.Handle == IntPtr.Zero)
      throw (swigCMemOwn == false) ? new System.ObjectDisposedException("this") : new System.NullReferenceException();
    IntPtr cPtr = BrateZaEngine3DPINVOKE.BRATETORLine3DSceneEntity_GetMesh(swigCPtr);
    // A zero pointer yields null; otherwise the mesh wrapper is created with ownership false, so
    // it is not marked as owner of the native mesh.
    BRATETORMesh ret = (cPtr == IntPtr.Zero) ? null : new BRATETORMesh(cPtr, false);
    // The check runs after wrapping, so a pending exception discards ret instead of returning it.
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The value is forwarded unchanged; no range check is done here.
  /// </summary>
  public void SetOpacity(float _fOpacity) {
    if(swigCPtr.Handle == IntPtr.Zero)
      throw (swigCMemOwn == false) ? new System.ObjectDisposedException("this") : new System.NullReferenceException();
    BrateZaEngine3DPINVOKE.BRATETORLine3DSceneEntity_SetOpacity(swigCPtr, _fOpacity);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public float GetStrokeThickness() {
    if(swigCPtr.Handle == IntPtr.Zero)
      throw (swigCMemOwn == false) ? new System.ObjectDisposedException("this") : new System.NullReferenceException();
    float ret = BrateZaEngine3DPINVOKE.BRATETORLine3DSceneEntity_GetStrokeThickness(swigCPtr);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Forwarded as given; GetStrokeThickness reads back whatever the native side stores.
  /// </summary>
  public void SetStrokeThickness(float _fValue) {
    if(swigCPtr.Handle == IntPtr.Zero)
      throw (swigCMemOwn == false) ? new System.ObjectDisposedException("this") : new System.NullReferenceException();
    BrateZaEngine3DPINVOKE.BRATETORLine3DSceneEntity_SetStrokeThickness(swigCPtr, _fValue);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public bool GetIsLineStrips() {
    if(swigCPtr.Handle == IntPtr.Zero)
      throw (swigCMemOwn == false) ? new System.ObjectDisposedException("this") : new System.NullReferenceException();
    bool ret = BrateZaEngine3DPINVOKE.BRATETORLine3DSceneEntity_GetIsLineStrips(swigCPtr);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Only forwards the flag; GetIsLineStrips reads the native value back.
  /// </summary>
  public void SetIsLineStrips(bool _bValue) {
    if(swigCPtr.Handle == IntPtr.Zero)
      throw (swigCMemOwn == false) ? new System.ObjectDisposedException("this") : new System.NullReferenceException();
    BrateZaEngine3DPINVOKE.BRATETORLine3DSceneEntity_SetIsLineStrips(swigCPtr, _bValue);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public bool GetIsAntialiased() {
    if(swigCPtr.Handle == IntPtr.Zero)
      throw (swigCMemOwn == false) ? new System.ObjectDisposedException("this") : new System.NullReferenceException();
    bool ret = BrateZaEngine3DPINVOKE.BRATETORLine3DSceneEntity_GetIsAntialiased(swigCPtr);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Only forwards the flag; GetIsAntialiased reads the native value back.
  /// </summary>
  public void SetIsAntialiased(bool _bValue) {
    if(swigCPtr.Handle == IntPtr.Zero)
      throw (swigCMemOwn == false) ? new System.ObjectDisposedException("this") : new System.NullReferenceException();
    BrateZaEngine3DPINVOKE.BRATETORLine3DSceneEntity_SetIsAntialiased(swigCPtr, _bValue);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The packed colour value goes to native code with no conversion here.
  /// </summary>
  public void SetLineColor(uint _uLineColor) {
    if(swigCPtr.Handle == IntPtr.Zero)
      throw (swigCMemOwn == false) ? new System.ObjectDisposedException("this") : new System.NullReferenceException();
    BrateZaEngine3DPINVOKE.BRATETORLine3DSceneEntity_SetLineColor(swigCPtr, _uLineColor);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }
}

}
