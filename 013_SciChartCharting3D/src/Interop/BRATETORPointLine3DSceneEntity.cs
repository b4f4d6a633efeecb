/*
 * Wraps a native point-and-line scene entity for managed callers, with every public member
 * forwarding through BrateZaEngine3DPINVOKE to a native function and passing the stored handle as
 * the receiver. Most members first reject a zero handle and a wrapper that does not own its native
 * object, make the call, and then rethrow any exception the native side left pending, so errors
 * surface only after the native call returns. Getters that return native objects wrap the pointer
 * in a non-owning wrapper, or return null for a zero pointer. UpdateMeshes pins managed arrays and
 * hands their addresses across for the length of one call.
 */
using System;
using System.Runtime.InteropServices;

namespace SciChart.Charting3D.Interop {

/// <summary>
/// Derives from BRATETORSceneEntity; the base is built from the pointer after SWIGUpcast, while
/// swigCPtr here keeps the pointer as given, so each level passes the pointer form its own native
/// functions expect.
/// </summary>
public class BRATETORPointLine3DSceneEntity : BRATETORSceneEntity {
  /// <summary>
  /// Handle to the native object as this derived type; HandleRef keeps this wrapper reachable while
  /// a native call is using the pointer.
  /// </summary>
  private HandleRef swigCPtr;

  /// <summary>
  /// cMemoryOwn goes to the base, which holds it as swigCMemOwn; the ownership checks in the
  /// members below read that flag.
  /// </summary>
  internal BRATETORPointLine3DSceneEntity(IntPtr cPtr, bool cMemoryOwn) : base(BrateZaEngine3DPINVOKE.BRATETORPointLine3DSceneEntity_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// Null maps to a zero HandleRef rather than throwing, so a caller can pass an absent entity to
  /// the native side.
  /// </summary>
  internal static HandleRef getCPtr(BRATETORPointLine3DSceneEntity obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Creates a fresh native entity and marks the wrapper as its owner; a native failure during
  /// construction is rethrown only after the handle has been stored by the chained constructor.
  /// </summary>
  public BRATETORPointLine3DSceneEntity() : this(BrateZaEngine3DPINVOKE.new_BRATETORPointLine3DSceneEntity(), true) {
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Overrides the base so the call reaches the native function bound to this derived type, using
  /// swigCPtr rather than the base's upcast pointer.
  /// </summary>
  public override void SetMaterial(SELLAVEXMaterial _material) {
    // The checks run in this order: a zero handle raises NullReferenceException before ownership
    // is tested, and a wrapper built with cMemoryOwn false raises ObjectDisposedException even
    // when its handle is set.
    if (swigCPtr.Handle == IntPtr.Zero) throw new global::System.NullReferenceException();
    if (!swigCMemOwn) throw new global::System.ObjectDisposedException("this");
    BrateZaEngine3DPINVOKE.BRATETORPointLine3DSceneEntity_SetMaterial(swigCPtr, SELLAVEXMaterial.getCPtr(_material));
    // SWIG records a native exception instead of unwinding through native frames; checking Pending
    // after the call turns it into a managed throw, and without this line a native error would go
    // unreported.
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// _uiCamerasCount travels with the camera handle exactly as given; how many cameras that one
  /// pointer covers is read on the native side.
  /// </summary>
  public override void UpdateVisibility(SELLAVEXCamera _pCamera, uint _uiCamerasCount) {
    if (swigCPtr.Handle == IntPtr.Zero) throw new global::System.NullReferenceException();
    if (!swigCMemOwn) throw new global::System.ObjectDisposedException("this");
    BrateZaEngine3DPINVOKE.BRATETORPointLine3DSceneEntity_UpdateVisibility(swigCPtr, SELLAVEXCamera.getCPtr(_pCamera), _uiCamerasCount);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public float GetPointSize() {
    if (swigCPtr.Handle == IntPtr.Zero) throw new global::System.NullReferenceException();
    if (!swigCMemOwn) throw new global::System.ObjectDisposedException("this");
    float ret = BrateZaEngine3DPINVOKE.BRATETORPointLine3DSceneEntity_GetPointSize(swigCPtr);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void SetPointSize(float _fValue) {
    if (swigCPtr.Handle == IntPtr.Zero) throw new global::System.NullReferenceException();
    if (!swigCMemOwn) throw new global::System.ObjectDisposedException("this");
    BrateZaEngine3DPINVOKE.BRATETORPointLine3DSceneEntity_SetPointSize(swigCPtr, _fValue);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public eBRATETOR_POINT_MARKER_TYPE GetPointMarkerType() {
    // The native int is cast to the enum without a range check, so a value that matches no member
    // of eBRATETOR_POINT_MARKER_TYPE still comes back typed as that enum.
    eBRATETOR_POINT_MARKER_TYPE ret = (eBRATETOR_POINT_MARKER_TYPE)BrateZaEngine3DPINVOKE.BRATETORPointLine3DSceneEntity_GetPointMarkerType(swigCPtr);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void SetPointMarkerType(eBRATETOR_POINT_MARKER_TYPE _value) {
    if (swigCPtr.Handle == IntPtr.Zero) throw new global::System.NullReferenceException();
    if (!swigCMemOwn) throw new global::System.ObjectDisposedException("this");
    // The enum is sent as its int value, the same form that GetPointMarkerType casts back from.
    BrateZaEngine3DPINVOKE.BRATETORPointLine3DSceneEntity_SetPointMarkerType(swigCPtr, (int)_value);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public SELLAVEXTexture GetPointMarkerTexture() {
    if (swigCPtr.Handle == IntPtr.Zero) throw new global::System.NullReferenceException();
    if (!swigCMemOwn) throw new global::System.ObjectDisposedException("this");
    IntPtr cPtr = BrateZaEngine3DPINVOKE.BRATETORPointLine3DSceneEntity_GetPointMarkerTexture(swigCPtr);
    // The wrapper is created with cMemoryOwn false, so it is not marked as owner of the native
    // texture; a zero pointer becomes null rather than a wrapper around nothing.
    SELLAVEXTexture ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXTexture(cPtr, false);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void SetPointMarkerTexture(SELLAVEXTexture _pValue) {
    if (swigCPtr.Handle == IntPtr.Zero) throw new global::System.NullReferenceException();
    if (!swigCMemOwn) throw new global::System.ObjectDisposedException("this");
    // Passing null sends a zero pointer, via SELLAVEXTexture.getCPtr.
    BrateZaEngine3DPINVOKE.BRATETORPointLine3DSceneEntity_SetPointMarkerTexture(swigCPtr, SELLAVEXTexture.getCPtr(_pValue));
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public SELLAVEXIndexedMesh GetPointMarkerMesh() {
    if (swigCPtr.Handle == IntPtr.Zero) throw new global::System.NullReferenceException();
    if (!swigCMemOwn) throw new global::System.ObjectDisposedException("this");
    IntPtr cPtr = BrateZaEngine3DPINVOKE.BRATETORPointLine3DSceneEntity_GetPointMarkerMesh(swigCPtr);
    // Same pattern as the texture getter: a zero pointer gives null, and any other pointer gets a
    // non-owning mesh wrapper.
    SELLAVEXIndexedMesh ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXIndexedMesh(cPtr, false);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void SetPointMarkerMesh(SELLAVEXIndexedMesh _pValue) {
    if (swigCPtr.Handle == IntPtr.Zero) throw new global::System.NullReferenceException();
    if (!swigCMemOwn) throw new global::System.ObjectDisposedException("this");
    BrateZaEngine3DPINVOKE.BRATETORPointLine3DSceneEntity_SetPointMarkerMesh(swigCPtr, SELLAVEXIndexedMesh.getCPtr(_pValue));
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public void SetOpacity(float _fOpacity) {
    if (swigCPtr.Handle == IntPtr.Zero) throw new global::System.NullReferenceException();
    if (!swigCMemOwn) throw new global::System.ObjectDisposedException("this");
    BrateZaEngine3DPINVOKE.BRATETORPointLine3DSceneEntity_SetOpacity(swigCPtr, _fOpacity);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public bool GetPointSupportTransparency() {
    if (swigCPtr.Handle == IntPtr.Zero) throw new global::System.NullReferenceException();
    if (!swigCMemOwn) throw new global::System.ObjectDisposedException("this");
    bool ret = BrateZaEngine3DPINVOKE.BRATETORPointLine3DSceneEntity_GetPointSupportTransparency(swigCPtr);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void SetPointSupportTransparency(bool _bValue) {
    if (swigCPtr.Handle == IntPtr.Zero) throw new global::System.NullReferenceException();
    if (!swigCMemOwn) throw new global::System.ObjectDisposedException("this");
    BrateZaEngine3DPINVOKE.BRATETORPointLine3DSceneEntity_SetPointSupportTransparency(swigCPtr, _bValue);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The colour crosses as a single uint; how its bits split into channels is decided on the native
  /// side.
  /// </summary>
  public void SetStrokeColor(uint _uColor) {
    if (swigCPtr.Handle == IntPtr.Zero) throw new global::System.NullReferenceException();
    if (!swigCMemOwn) throw new global::System.ObjectDisposedException("this");
    BrateZaEngine3DPINVOKE.BRATETORPointLine3DSceneEntity_SetStrokeColor(swigCPtr, _uColor);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public float GetLineStrokeThickness() {
    if (swigCPtr.Handle == IntPtr.Zero) throw new global::System.NullReferenceException();
    if (!swigCMemOwn) throw new global::System.ObjectDisposedException("this");
    float ret = BrateZaEngine3DPINVOKE.BRATETORPointLine3DSceneEntity_GetLineStrokeThickness(swigCPtr);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void SetLineStrokeThickness(float _fValue) {
    if (swigCPtr.Handle == IntPtr.Zero) throw new global::System.NullReferenceException();
    if (!swigCMemOwn) throw new global::System.ObjectDisposedException("this");
    BrateZaEngine3DPINVOKE.BRATETORPointLine3DSceneEntity_SetLineStrokeThickness(swigCPtr, _fValue);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public bool GetIsLineStrips() {
    if (swigCPtr.Handle == IntPtr.Zero) throw new global::System.NullReferenceException();
    if (!swigCMemOwn) throw new global::System.ObjectDisposedException("this");
    bool ret = BrateZaEngine3DPINVOKE.BRATETORPointLine3DSceneEntity_GetIsLineStrips(swigCPtr);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void SetIsLineStrips(bool _bValue) {
    if (swigCPtr.Handle == IntPtr.Zero) throw new global::System.NullReferenceException();
    if (!swigCMemOwn) throw new global::System.ObjectDisposedException("this");
    BrateZaEngine3DPINVOKE.BRATETORPointLine3DSceneEntity_SetIsLineStrips(swigCPtr, _bValue);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public bool GetIsLineAntialiased() {
    if (swigCPtr.Handle == IntPtr.Zero) throw new global::System.NullReferenceException();
    if (!swigCMemOwn) throw new global::System.ObjectDisposedException("this");
    bool ret = BrateZaEngine3DPINVOKE.BRATETORPointLine3DSceneEntity_GetIsLineAntialiased(swigCPtr);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void SetIsLineAntialiased(bool _bValue) {
    if (swigCPtr.Handle == IntPtr.Zero) throw new global::System.NullReferenceException();
    if (!swigCMemOwn) throw new global::System.ObjectDisposedException("this");
    BrateZaEngine3DPINVOKE.BRATETORPointLine3DSceneEntity_SetIsLineAntialiased(swigCPtr, _bValue);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public BRATETORPoint3DSceneEntity GetPointEntity() {
    if (swigCPtr.Handle == IntPtr.Zero) throw new global::System.NullReferenceException();
    if (!swigCMemOwn) throw new global::System.ObjectDisposedException("this");
    IntPtr cPtr = BrateZaEngine3DPINVOKE.BRATETORPointLine3DSceneEntity_GetPointEntity(swigCPtr);
    // GetPointEntity and GetLineEntity both return non-owning wrappers, so each call builds a new
    // wrapper object around whatever native pointer comes back, and two calls can give distinct
    // managed objects for one native part.
    BRATETORPoint3DSceneEntity ret = (cPtr == IntPtr.Zero) ? null : new BRATETORPoint3DSceneEntity(cPtr, false);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public BRATETORLine3DSceneEntity GetLineEntity() {
    if (swigCPtr.Handle == IntPtr.Zero) throw new global::System.NullReferenceException();
    if (!swigCMemOwn) throw new global::System.ObjectDisposedException("this");
    IntPtr cPtr = BrateZaEngine3DPINVOKE.BRATETORPointLine3DSceneEntity_GetLineEntity(swigCPtr);
    BRATETORLine3DSceneEntity ret = (cPtr == IntPtr.Zero) ? null : new BRATETORLine3DSceneEntity(cPtr, false);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Hands the entity the points of the line, in their order, with the colour and scale of each.
  /// The arrays are pinned only for the call.
  /// </summary>
  public void UpdateMeshes(float[] xCoords, float[] yCoords, float[] zCoords, uint[] colors, float[] scales, int count) {
    // Here the zero handle is tested first and the exception then depends on ownership: an owning
    // wrapper with a zero handle gets ObjectDisposedException, a non-owning one
    // NullReferenceException, and a non-zero handle passes whatever the ownership flag.
    if (swigCPtr.Handle == global::System.IntPtr.Zero) {
      if (swigCMemOwn) throw new global::System.ObjectDisposedException("this");
      throw new global::System.NullReferenceException();
    }
    unsafe {
    // fixed pins each array so the garbage collector cannot move it during the native call, and a
    // null or empty array yields a null pointer; only count crosses over, not the array lengths,
    // so each array is expected to hold at least count items, e.g. for count 3 each of xCoords,
    // yCoords, zCoords, colors and scales needs indices 0 to 2.
    fixed (float* p_xCoords = xCoords, p_yCoords = yCoords, p_zCoords = zCoords, p_scales = scales) {
    // colors gets its own fixed statement because one fixed statement declares pointers of a
    // single type, and colors is uint while the other four arrays are float.
    fixed (uint* p_colors = colors) {
    BrateZaEngine3DPINVOKE.BRATETORPointLine3DSceneEntity_UpdateMeshes(swigCPtr, (global::System.IntPtr)p_xCoords, (global::System.IntPtr)p_yCoords, (global::System.IntPtr)p_zCoords, (global::System.IntPtr)p_colors, (global::System.IntPtr)p_scales, count);
    }
    }
    }
    // The pending check runs after both fixed blocks have ended, so a native error is rethrown
    // only once the arrays are unpinned.
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }
}
}
