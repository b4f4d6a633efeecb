/*
 * Wraps a native 3D point-cloud scene entity so managed code can create it, set how its points
 * look and push per-point data into it. Every method forwards to a matching native entry point
 * through the handle held here, and most first refuse a zero handle. After each native call a
 * pending native exception is rethrown, so failures surface as managed exceptions on the calling
 * thread. Objects the native side returns come back as non-owning wrappers, while objects passed
 * in travel only as raw handles. Callers fill point data through UpdateMeshes, and style, marker
 * and transparency through the setters.
 */
namespace SciChart.Charting3D.Interop {
public class BRATETORPoint3DSceneEntity : BRATETORSceneEntity {
  /// <summary>
  /// Handle to this class's view of the native object, kept apart from the base class's handle,
  /// which holds the upcast pointer. As a HandleRef it keeps this wrapper alive until a native call
  /// that receives it returns.
  /// </summary>
  private global::System.Runtime.InteropServices.HandleRef swigCPtr;

  /// <summary>
  /// A null wrapper maps to a zero handle, so native code receives a null pointer instead of the
  /// call failing in managed code.
  /// </summary>
  internal static global::System.Runtime.InteropServices.HandleRef getCPtr(BRATETORPoint3DSceneEntity obj) {
    return (obj == null) ? new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// The base gets the pointer converted to the base type by the native upcast, while this class
  /// stores the original pointer. cMemoryOwn tells the base whether this wrapper owns the native
  /// object.
  /// </summary>
  internal BRATETORPoint3DSceneEntity(global::System.IntPtr cPtr, bool cMemoryOwn) : base(BrateZaEngine3DPINVOKE.BRATETORPoint3DSceneEntity_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new global::System.Runtime.InteropServices.HandleRef(this, cPtr);
  }

  /// <summary>
  /// Passes true, so an entity built here owns the native object it creates. The pending check runs
  /// after construction and turns a native failure into a managed exception.
  /// </summary>
  public BRATETORPoint3DSceneEntity() : this(BrateZaEngine3DPINVOKE.new_BRATETORPoint3DSceneEntity(), true) {
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public override void SetMaterial(SELLAVEXMaterial _material) {
    // A zero handle on a wrapper that owns its object is reported as disposed. On a non-owning
    // wrapper it is reported as a null reference.
    if (swigCPtr.Handle == global::System.IntPtr.Zero) {
      if (swigCMemOwn) throw new global::System.ObjectDisposedException("this");
      throw new global::System.NullReferenceException();
    }
    // Only the material's handle crosses over; a null material becomes a zero pointer through
    // getCPtr.
    BrateZaEngine3DPINVOKE.BRATETORPoint3DSceneEntity_SetMaterial(swigCPtr, SELLAVEXMaterial.getCPtr(_material));
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public override void Render() {
    if (swigCPtr.Handle == global::System.IntPtr.Zero) {
      if (swigCMemOwn) throw new global::System.ObjectDisposedException("this");
      throw new global::System.NullReferenceException();
    }
    // Render and RenderRaw differ only in which native entry point they call.
    BrateZaEngine3DPINVOKE.BRATETORPoint3DSceneEntity_Render(swigCPtr);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public override void RenderRaw() {
    if (swigCPtr.Handle == global::System.IntPtr.Zero) {
      if (swigCMemOwn) throw new global::System.ObjectDisposedException("this");
      throw new global::System.NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.BRATETORPoint3DSceneEntity_RenderRaw(swigCPtr);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public override void Update(float _fDeltaTime) {
    if (swigCPtr.Handle == global::System.IntPtr.Zero) {
      if (swigCMemOwn) throw new global::System.ObjectDisposedException("this");
      throw new global::System.NullReferenceException();
    }
    // The frame time is passed through unchanged, with no managed range check.
    BrateZaEngine3DPINVOKE.BRATETORPoint3DSceneEntity_Update(swigCPtr, _fDeltaTime);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public override eBRATETORSceneEntityKind GetKind() {
    int ret = BrateZaEngine3DPINVOKE.BRATETORPoint3DSceneEntity_GetKind(swigCPtr);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    // The cast does not validate, so an integer with no named member still becomes an enum value.
    return (eBRATETORSceneEntityKind)ret;
  }

  public override BRATETORMesh GetMesh() {
    if (swigCPtr.Handle == global::System.IntPtr.Zero) {
      if (swigCMemOwn) throw new global::System.ObjectDisposedException("this");
      throw new global::System.NullReferenceException();
    }
    global::System.IntPtr cPtr = BrateZaEngine3DPINVOKE.BRATETORPoint3DSceneEntity_GetMesh(swigCPtr);
    // A zero result becomes null. Any other result is wrapped with ownership false, so disposing
    // the returned wrapper leaves the native mesh alive. Each call builds a fresh wrapper, so two
    // results are never the same reference.
    BRATETORMesh ret = (cPtr == global::System.IntPtr.Zero) ? null : new BRATETORMesh(cPtr, false);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public float GetPointSize() {
    if (swigCPtr.Handle == global::System.IntPtr.Zero) {
      if (swigCMemOwn) throw new global::System.ObjectDisposedException("this");
      throw new global::System.NullReferenceException();
    }
    // The size is read from the native object on every call and is not cached here.
    float ret = BrateZaEngine3DPINVOKE.BRATETORPoint3DSceneEntity_GetPointSize(swigCPtr);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void SetPointSize(float _fValue) {
    if (swigCPtr.Handle == global::System.IntPtr.Zero) {
      if (swigCMemOwn) throw new global::System.ObjectDisposedException("this");
      throw new global::System.NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.BRATETORPoint3DSceneEntity_SetPointSize(swigCPtr, _fValue);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public uint GetPointColor() {
    if (swigCPtr.Handle == global::System.IntPtr.Zero) {
      if (swigCMemOwn) throw new global::System.ObjectDisposedException("this");
      throw new global::System.NullReferenceException();
    }
    // The colour is handed back as the raw 32-bit value the native side stores. This code does not
    // interpret its channel layout.
    uint ret = BrateZaEngine3DPINVOKE.BRATETORPoint3DSceneEntity_GetPointColor(swigCPtr);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void SetPointColor(uint _uiValue) {
    if (swigCPtr.Handle == global::System.IntPtr.Zero) {
      if (swigCMemOwn) throw new global::System.ObjectDisposedException("this");
      throw new global::System.NullReferenceException();
    }
    // The value is stored as given; no channel order is assumed or changed here.
    BrateZaEngine3DPINVOKE.BRATETORPoint3DSceneEntity_SetPointColor(swigCPtr, _uiValue);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public eBRATETOR_POINT_MARKER_TYPE GetPointMarkerType() {
    int ret = BrateZaEngine3DPINVOKE.BRATETORPoint3DSceneEntity_GetPointMarkerType(swigCPtr);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return (eBRATETOR_POINT_MARKER_TYPE)ret;
  }

  public void SetPointMarkerType(eBRATETOR_POINT_MARKER_TYPE _value) {
    if (swigCPtr.Handle == global::System.IntPtr.Zero) {
      if (swigCMemOwn) throw new global::System.ObjectDisposedException("this");
      throw new global::System.NullReferenceException();
    }
    // The enum is narrowed to its integer value; an unnamed value passes through unchecked.
    BrateZaEngine3DPINVOKE.BRATETORPoint3DSceneEntity_SetPointMarkerType(swigCPtr, (int)_value);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public SELLAVEXTexture GetPointMarkerTexture() {
    if (swigCPtr.Handle == global::System.IntPtr.Zero) {
      if (swigCMemOwn) throw new global::System.ObjectDisposedException("this");
      throw new global::System.NullReferenceException();
    }
    global::System.IntPtr cPtr = BrateZaEngine3DPINVOKE.BRATETORPoint3DSceneEntity_GetPointMarkerTexture(swigCPtr);
    // The texture comes back as a non-owning wrapper, or null when none is set.
    SELLAVEXTexture ret = (cPtr == global::System.IntPtr.Zero) ? null : new SELLAVEXTexture(cPtr, false);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void SetPointMarkerTexture(SELLAVEXTexture _pValue) {
    if (swigCPtr.Handle == global::System.IntPtr.Zero) {
      if (swigCMemOwn) throw new global::System.ObjectDisposedException("this");
      throw new global::System.NullReferenceException();
    }
    // A null texture is sent as a zero pointer. Whether that clears the marker is up to the native
    // side.
    BrateZaEngine3DPINVOKE.BRATETORPoint3DSceneEntity_SetPointMarkerTexture(swigCPtr, SELLAVEXTexture.getCPtr(_pValue));
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public SELLAVEXIndexedMesh GetPointMarkerMesh() {
    if (swigCPtr.Handle == global::System.IntPtr.Zero) {
      if (swigCMemOwn) throw new global::System.ObjectDisposedException("this");
      throw new global::System.NullReferenceException();
    }
    global::System.IntPtr cPtr = BrateZaEngine3DPINVOKE.BRATETORPoint3DSceneEntity_GetPointMarkerMesh(swigCPtr);
    // Like GetPointMarkerTexture, this returns a new non-owning wrapper each time, or null.
    SELLAVEXIndexedMesh ret = (cPtr == global::System.IntPtr.Zero) ? null : new SELLAVEXIndexedMesh(cPtr, false);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void SetPointMarkerMesh(SELLAVEXIndexedMesh _pValue) {
    if (swigCPtr.Handle == global::System.IntPtr.Zero) {
      if (swigCMemOwn) throw new global::System.ObjectDisposedException("this");
      throw new global::System.NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.BRATETORPoint3DSceneEntity_SetPointMarkerMesh(swigCPtr, SELLAVEXIndexedMesh.getCPtr(_pValue));
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public void SetOpacity(float _fOpacity) {
    if (swigCPtr.Handle == global::System.IntPtr.Zero) {
      if (swigCMemOwn) throw new global::System.ObjectDisposedException("this");
      throw new global::System.NullReferenceException();
    }
    // Opacity is forwarded as is; no managed clamping happens.
    BrateZaEngine3DPINVOKE.BRATETORPoint3DSceneEntity_SetOpacity(swigCPtr, _fOpacity);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public bool GetSupportTransparency() {
    if (swigCPtr.Handle == global::System.IntPtr.Zero) {
      if (swigCMemOwn) throw new global::System.ObjectDisposedException("this");
      throw new global::System.NullReferenceException();
    }
    // The flag is read back from the native object, so it reflects any change made there as well
    // as through SetSupportTransparency.
    bool ret = BrateZaEngine3DPINVOKE.BRATETORPoint3DSceneEntity_GetSupportTransparency(swigCPtr);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void SetSupportTransparency(bool _bValue) {
    if (swigCPtr.Handle == global::System.IntPtr.Zero) {
      if (swigCMemOwn) throw new global::System.ObjectDisposedException("this");
      throw new global::System.NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.BRATETORPoint3DSceneEntity_SetSupportTransparency(swigCPtr, _bValue);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Hands the entity the position, colour and scale of each point. The arrays are pinned only for
  /// the call.
  /// </summary>
  public void UpdateMeshes(float[] xCoords, float[] yCoords, float[] zCoords, uint[] colors, float[] scales, int count) {
    if (swigCPtr.Handle == global::System.IntPtr.Zero) {
      if (swigCMemOwn) throw new global::System.ObjectDisposedException("this");
      throw new global::System.NullReferenceException();
    }
    unsafe {
    // Pinning stops the collector from moving the arrays while native code reads them. In C#,
    // fixed on a null or empty array yields a null pointer. Only the pointers and count cross, and
    // no array length is compared here, so callers keep each array at least count long. For
    // example, with count 3 the native side reads items 0 to 2 of each array.
    fixed (float* p_xCoords = xCoords, p_yCoords = yCoords, p_zCoords = zCoords, p_scales = scales) {
    // The colours are pinned in a separate block because fixed declares pointers of one type per
    // statement, and these are uint rather than float.
    fixed (uint* p_colors = colors) {
    BrateZaEngine3DPINVOKE.BRATETORPoint3DSceneEntity_UpdateMeshes(swigCPtr, (global::System.IntPtr)p_xCoords, (global::System.IntPtr)p_yCoords, (global::System.IntPtr)p_zCoords, (global::System.IntPtr)p_colors, (global::System.IntPtr)p_scales, count);
    }
    }
    }
    // This check runs after both fixed blocks close, so the arrays are no longer pinned when a
    // native failure is rethrown.
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }
}
}
