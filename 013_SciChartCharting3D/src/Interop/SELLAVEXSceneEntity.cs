/*
 * Wraps a native scene entity for managed callers and forwards each call through the
 * BrateZaEngine3DPINVOKE entry points using the handle stored in swigCPtr. The base class receives
 * an upcast form of the same native pointer, while this class keeps the original pointer for its
 * own calls. Most instance methods first run CheckHandle, then make the native call, then rethrow
 * any exception that the native side queued in SWIGPendingException. Getters that return native
 * objects wrap the returned pointer and pass false as the ownership flag.
 */
namespace SciChart.Charting3D.Interop {

public class SELLAVEXSceneEntity : SELLAVEXExposedObject {
  /// <summary>
  /// Native pointer for this class's own calls, held in a HandleRef so the wrapper stays reachable
  /// until each P/Invoke call returns.
  /// </summary>
  private global::System.Runtime.InteropServices.HandleRef swigCPtr;

  /// <summary>
  /// The base receives the pointer after SELLAVEXSceneEntity_SWIGUpcast, which may differ from
  /// cPtr, so base-class calls and this class's calls can each use the address that fits their
  /// type.
  /// </summary>
  internal SELLAVEXSceneEntity(global::System.IntPtr cPtr, bool cMemoryOwn) : base(BrateZaEngine3DPINVOKE.SELLAVEXSceneEntity_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new global::System.Runtime.InteropServices.HandleRef(this, cPtr);
  }

  /// <summary>
  /// A null wrapper becomes a zero handle, so a null argument reaches native code as a null pointer
  /// instead of failing on the managed side.
  /// </summary>
  internal static global::System.Runtime.InteropServices.HandleRef getCPtr(SELLAVEXSceneEntity obj) {
    return (obj == null) ? new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// A zero handle with the ownership flag set is reported as ObjectDisposedException; a zero
  /// handle without ownership is reported as NullReferenceException.
  /// </summary>
  private void CheckHandle() {
    if (swigCPtr.Handle == global::System.IntPtr.Zero) {
      if (swigCMemOwn) throw new global::System.ObjectDisposedException("this");
      throw new global::System.NullReferenceException();
    }
  }

  public override SWIGTYPE_p_SELLAVEXObjectType GetObjectType() {
    CheckHandle();
    // The native call runs only after CheckHandle has confirmed that the handle is non-zero.
    global::System.IntPtr cPtr = BrateZaEngine3DPINVOKE.SELLAVEXSceneEntity_GetObjectType(swigCPtr);
    // A zero pointer maps to null; otherwise the result is wrapped with false as the ownership
    // flag.
    SWIGTYPE_p_SELLAVEXObjectType ret = (cPtr == global::System.IntPtr.Zero) ? null : new SWIGTYPE_p_SELLAVEXObjectType(cPtr, false);
    // Native errors are queued rather than thrown across the boundary, so this check must follow
    // the call and come before ret is returned.
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Static, so it needs no instance handle and skips CheckHandle.
  /// </summary>
  public static string GetObjectTypeName() {
    string ret = BrateZaEngine3DPINVOKE.SELLAVEXSceneEntity_GetObjectTypeName();
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static void ForceLink() {
    BrateZaEngine3DPINVOKE.SELLAVEXSceneEntity_ForceLink();
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public static SWIGTYPE_p_SELLAVEXObjectType StaticClass() {
    global::System.IntPtr cPtr = BrateZaEngine3DPINVOKE.SELLAVEXSceneEntity_StaticClass();
    // Same null mapping as GetObjectType, but for the class itself rather than an instance.
    SWIGTYPE_p_SELLAVEXObjectType ret = (cPtr == global::System.IntPtr.Zero) ? null : new SWIGTYPE_p_SELLAVEXObjectType(cPtr, false);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public SELLAVEXMatrix4 m_Transform {
    set {
      // A null value is sent as a zero handle through SELLAVEXMatrix4.getCPtr.
      BrateZaEngine3DPINVOKE.SELLAVEXSceneEntity_m_Transform_set(swigCPtr, SELLAVEXMatrix4.getCPtr(value));
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      global::System.IntPtr cPtr = BrateZaEngine3DPINVOKE.SELLAVEXSceneEntity_m_Transform_get(swigCPtr);
      // The returned wrapper points at the native matrix and is marked as non-owning.
      SELLAVEXMatrix4 ret = (cPtr == global::System.IntPtr.Zero) ? null : new SELLAVEXMatrix4(cPtr, false);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public TSRBBox m_BoundBox {
    set {
      // A null box is sent as a zero handle through TSRBBox.getCPtr.
      BrateZaEngine3DPINVOKE.SELLAVEXSceneEntity_m_BoundBox_set(swigCPtr, TSRBBox.getCPtr(value));
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      global::System.IntPtr cPtr = BrateZaEngine3DPINVOKE.SELLAVEXSceneEntity_m_BoundBox_get(swigCPtr);
      TSRBBox ret = (cPtr == global::System.IntPtr.Zero) ? null : new TSRBBox(cPtr, false);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public virtual void SetPosition(SELLAVEXVector3 _position) {
    CheckHandle();
    BrateZaEngine3DPINVOKE.SELLAVEXSceneEntity_SetPosition(swigCPtr, SELLAVEXVector3.getCPtr(_position));
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual void SetRotation(SELLAVEXVector3 _pAxis, float _fAngle) {
    CheckHandle();
    BrateZaEngine3DPINVOKE.SELLAVEXSceneEntity_SetRotation(swigCPtr, SELLAVEXVector3.getCPtr(_pAxis), _fAngle);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual void SetScale(SELLAVEXVector3 _vScale) {
    CheckHandle();
    BrateZaEngine3DPINVOKE.SELLAVEXSceneEntity_SetScale(swigCPtr, SELLAVEXVector3.getCPtr(_vScale));
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual SELLAVEXVector3 GetPosition() {
    CheckHandle();
    // Unlike the getters above, a zero pointer is not mapped to null here; the wrapper is built
    // around whatever pointer is returned.
    SELLAVEXVector3 ret = new SELLAVEXVector3(BrateZaEngine3DPINVOKE.SELLAVEXSceneEntity_GetPosition(swigCPtr), false);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual void Update(float _fDeltaTime) {
    CheckHandle();
    BrateZaEngine3DPINVOKE.SELLAVEXSceneEntity_Update(swigCPtr, _fDeltaTime);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual void Draw(eSELLAVEXRenderPassType _renderPassType) {
    CheckHandle();
    // The enum crosses the boundary as its underlying int value.
    BrateZaEngine3DPINVOKE.SELLAVEXSceneEntity_Draw(swigCPtr, (int)_renderPassType);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual void DrawRaw(eSELLAVEXRenderPassType _renderPassType) {
    CheckHandle();
    BrateZaEngine3DPINVOKE.SELLAVEXSceneEntity_DrawRaw(swigCPtr, (int)_renderPassType);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual void DebugRender() {
    CheckHandle();
    BrateZaEngine3DPINVOKE.SELLAVEXSceneEntity_DebugRender(swigCPtr);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual void UpdateVisibility(SELLAVEXCamera _pCamera, uint _uiCamerasCount) {
    CheckHandle();
    // Both the camera pointer and the camera count are passed through unchanged; a null camera
    // arrives as a zero pointer.
    BrateZaEngine3DPINVOKE.SELLAVEXSceneEntity_UpdateVisibility(swigCPtr, SELLAVEXCamera.getCPtr(_pCamera), _uiCamerasCount);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public void SetZOrder(uint _uiZOrder) {
    CheckHandle();
    BrateZaEngine3DPINVOKE.SELLAVEXSceneEntity_SetZOrder(swigCPtr, _uiZOrder);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public uint GetZOrder() {
    CheckHandle();
    uint ret = BrateZaEngine3DPINVOKE.SELLAVEXSceneEntity_GetZOrder(swigCPtr);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
