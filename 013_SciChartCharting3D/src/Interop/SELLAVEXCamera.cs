/*
 * Wraps a native 3D camera in a managed class and forwards its operations through
 * BrateZaEngine3DPINVOKE using the camera's native pointer. Each instance keeps its own HandleRef
 * to the camera, while the base class receives an upcast form of the same pointer together with an
 * ownership flag. Most instance methods first call CheckHandle to reject a zeroed handle, then
 * make the native call, then call ThrowPendingException so that an error recorded during the call
 * surfaces as a managed exception before any result is returned. Results come back as primitives,
 * as enums cast from int, or as new wrappers around returned native pointers. Those wrappers carry
 * different ownership flags depending on whether they come from the m_ properties or from the Get
 * methods.
 */
namespace SciChart.Charting3D.Interop {

    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Overrides GetObjectType from SELLAVEXExposedObject. Its own camera pointer lives in
    /// swigCPtr, separate from the pointer the base class was given.
    /// </summary>
    public class SELLAVEXCamera : SELLAVEXExposedObject {
      /// <summary>
      /// Native camera pointer for this wrapper. HandleRef keeps the wrapper reachable for the
      /// length of each native call that takes it. A zero Handle is the state that CheckHandle
      /// treats as unusable.
      /// </summary>
      private HandleRef swigCPtr;

      /// <summary>
      /// The base receives the pointer as converted by SELLAVEXCamera_SWIGUpcast, while this class
      /// stores the unconverted cPtr for its own calls. cMemoryOwn is handed to the base and later
      /// decides which exception CheckHandle throws.
      /// </summary>
      internal SELLAVEXCamera(IntPtr cPtr, bool cMemoryOwn) : base(BrateZaEngine3DPINVOKE.SELLAVEXCamera_SWIGUpcast(cPtr), cMemoryOwn) {
        swigCPtr = new HandleRef(this, cPtr);
      }

      /// <summary>
      /// Unwraps a camera for a native call. A null camera yields a HandleRef around IntPtr.Zero,
      /// so the native side receives a null pointer instead of this method throwing.
      /// </summary>
      internal static HandleRef getCPtr(SELLAVEXCamera obj) {
        return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
      }

      /// <summary>
      /// Guards instance calls against a zeroed handle, and the exception depends on the base's
      /// swigCMemOwn flag. For example, a zero handle with the flag true gives
      /// ObjectDisposedException; with the flag false it gives NullReferenceException. Any nonzero
      /// handle passes without further checks.
      /// </summary>
      private void CheckHandle() {
        if (swigCPtr.Handle == IntPtr.Zero) {
          if (swigCMemOwn)
            throw new ObjectDisposedException("this");
          else
            throw new NullReferenceException();
        }
      }

      /// <summary>
      /// Errors raised inside a native call are held in SWIGPendingException and only reach managed
      /// code through this method. It must run after each native call and before that call's result
      /// is used or returned; otherwise a failure would go unnoticed until some later call.
      /// </summary>
      private static void ThrowPendingException() {
        if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      }

      /// <summary>
      /// Returns null when the native side returns a null pointer. Otherwise it wraps the pointer
      /// with ownership flag false.
      /// </summary>
      public override SWIGTYPE_p_SELLAVEXObjectType GetObjectType() {
        CheckHandle();
        IntPtr cPtr = BrateZaEngine3DPINVOKE.SELLAVEXCamera_GetObjectType(swigCPtr);
        SWIGTYPE_p_SELLAVEXObjectType ret = (cPtr == IntPtr.Zero) ? null : new SWIGTYPE_p_SELLAVEXObjectType(cPtr, false);
        // The wrapper is built before this check, so on a pending error it is simply discarded and
        // the exception propagates instead.
        ThrowPendingException();
        return ret;
      }

      /// <summary>
      /// Static and tied to no instance, so there is no handle to check before the native call.
      /// </summary>
      public static string GetObjectTypeName() {
        string ret = BrateZaEngine3DPINVOKE.SELLAVEXCamera_GetObjectTypeName();
        ThrowPendingException();
        return ret;
      }

      /// <summary>
      /// Only invokes the native entry point and rethrows any pending error; it takes nothing and
      /// returns nothing.
      /// </summary>
      public static void ForceLink() {
        BrateZaEngine3DPINVOKE.SELLAVEXCamera_ForceLink();
        ThrowPendingException();
      }

      /// <summary>
      /// Same null handling and non-owning wrapper as GetObjectType, but it needs no camera
      /// instance.
      /// </summary>
      public static SWIGTYPE_p_SELLAVEXObjectType StaticClass() {
        IntPtr cPtr = BrateZaEngine3DPINVOKE.SELLAVEXCamera_StaticClass();
        SWIGTYPE_p_SELLAVEXObjectType ret = (cPtr == IntPtr.Zero) ? null : new SWIGTYPE_p_SELLAVEXObjectType(cPtr, false);
        ThrowPendingException();
        return ret;
      }

      /// <summary>
      /// The m_ properties read and write native members through their own dedicated entry points.
      /// Unlike the Get/Set methods further down, they do not call CheckHandle first.
      /// </summary>
      public string m_strName {
        set {
          BrateZaEngine3DPINVOKE.SELLAVEXCamera_m_strName_set(swigCPtr, value);
          ThrowPendingException();
        }
        get {
          string ret = BrateZaEngine3DPINVOKE.SELLAVEXCamera_m_strName_get(swigCPtr);
          ThrowPendingException();
          return ret;
        }
      }

      /// <summary>
      /// Reads and writes the native member directly; no range checks are made on the managed side,
      /// so any float, including NaN, is passed through as given.
      /// </summary>
      public float m_fNearClip {
        set {
          BrateZaEngine3DPINVOKE.SELLAVEXCamera_m_fNearClip_set(swigCPtr, value);
          ThrowPendingException();
        }
        get {
          float ret = BrateZaEngine3DPINVOKE.SELLAVEXCamera_m_fNearClip_get(swigCPtr);
          ThrowPendingException();
          return ret;
        }
      }

      public float m_fFarClip {
        set {
          BrateZaEngine3DPINVOKE.SELLAVEXCamera_m_fFarClip_set(swigCPtr, value);
          ThrowPendingException();
        }
        get {
          float ret = BrateZaEngine3DPINVOKE.SELLAVEXCamera_m_fFarClip_get(swigCPtr);
          ThrowPendingException();
          return ret;
        }
      }

      public float m_fAspectRatio {
        set {
          BrateZaEngine3DPINVOKE.SELLAVEXCamera_m_fAspectRatio_set(swigCPtr, value);
          ThrowPendingException();
        }
        get {
          float ret = BrateZaEngine3DPINVOKE.SELLAVEXCamera_m_fAspectRatio_get(swigCPtr);
          ThrowPendingException();
          return ret;
        }
      }

      public float m_fFovAngle {
        set {
          BrateZaEngine3DPINVOKE.SELLAVEXCamera_m_fFovAngle_set(swigCPtr, value);
          ThrowPendingException();
        }
        get {
          float ret = BrateZaEngine3DPINVOKE.SELLAVEXCamera_m_fFovAngle_get(swigCPtr);
          ThrowPendingException();
          return ret;
        }
      }

      public float m_fOrthoWidth {
        set {
          BrateZaEngine3DPINVOKE.SELLAVEXCamera_m_fOrthoWidth_set(swigCPtr, value);
          ThrowPendingException();
        }
        get {
          float ret = BrateZaEngine3DPINVOKE.SELLAVEXCamera_m_fOrthoWidth_get(swigCPtr);
          ThrowPendingException();
          return ret;
        }
      }

      public float m_fOrthoHeight {
        set {
          BrateZaEngine3DPINVOKE.SELLAVEXCamera_m_fOrthoHeight_set(swigCPtr, value);
          ThrowPendingException();
        }
        get {
          float ret = BrateZaEngine3DPINVOKE.SELLAVEXCamera_m_fOrthoHeight_get(swigCPtr);
          ThrowPendingException();
          return ret;
        }
      }

      /// <summary>
      /// The enum crosses the boundary as int: set casts the value to int, and get casts the native
      /// int back. An int outside the declared members still casts without error into an unnamed
      /// enum value.
      /// </summary>
      public eSELLAVEXCameraProjectionMode m_ProjectionMode {
        set {
          BrateZaEngine3DPINVOKE.SELLAVEXCamera_m_ProjectionMode_set(swigCPtr, (int)value);
          ThrowPendingException();
        }
        get {
          eSELLAVEXCameraProjectionMode ret = (eSELLAVEXCameraProjectionMode)BrateZaEngine3DPINVOKE.SELLAVEXCamera_m_ProjectionMode_get(swigCPtr);
          ThrowPendingException();
          return ret;
        }
      }

      /// <summary>
      /// The getter returns null for a null pointer and otherwise wraps the pointer with ownership
      /// flag false. The setter passes the vector's handle, so a null value reaches the native
      /// setter as a zero pointer.
      /// </summary>
      public SELLAVEXVector3 m_Loc {
        set {
          BrateZaEngine3DPINVOKE.SELLAVEXCamera_m_Loc_set(swigCPtr, SELLAVEXVector3.getCPtr(value));
          ThrowPendingException();
        }
        get {
          IntPtr cPtr = BrateZaEngine3DPINVOKE.SELLAVEXCamera_m_Loc_get(swigCPtr);
          SELLAVEXVector3 ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXVector3(cPtr, false);
          ThrowPendingException();
          return ret;
        }
      }

      /// <summary>
      /// Same null handling and ownership flag as m_Loc, through its own native entry points.
      /// </summary>
      public SELLAVEXVector3 m_At {
        set {
          BrateZaEngine3DPINVOKE.SELLAVEXCamera_m_At_set(swigCPtr, SELLAVEXVector3.getCPtr(value));
          ThrowPendingException();
        }
        get {
          IntPtr cPtr = BrateZaEngine3DPINVOKE.SELLAVEXCamera_m_At_get(swigCPtr);
          SELLAVEXVector3 ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXVector3(cPtr, false);
          ThrowPendingException();
          return ret;
        }
      }

      public SELLAVEXVector3 m_Up {
        set {
          BrateZaEngine3DPINVOKE.SELLAVEXCamera_m_Up_set(swigCPtr, SELLAVEXVector3.getCPtr(value));
          ThrowPendingException();
        }
        get {
          IntPtr cPtr = BrateZaEngine3DPINVOKE.SELLAVEXCamera_m_Up_get(swigCPtr);
          SELLAVEXVector3 ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXVector3(cPtr, false);
          ThrowPendingException();
          return ret;
        }
      }

      public SELLAVEXVector3 m_Side {
        set {
          BrateZaEngine3DPINVOKE.SELLAVEXCamera_m_Side_set(swigCPtr, SELLAVEXVector3.getCPtr(value));
          ThrowPendingException();
        }
        get {
          IntPtr cPtr = BrateZaEngine3DPINVOKE.SELLAVEXCamera_m_Side_get(swigCPtr);
          SELLAVEXVector3 ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXVector3(cPtr, false);
          ThrowPendingException();
          return ret;
        }
      }

      /// <summary>
      /// Same getter and setter pattern as m_Loc, applied to the m_Fwd member.
      /// </summary>
      public SELLAVEXVector3 m_Fwd {
        set {
          BrateZaEngine3DPINVOKE.SELLAVEXCamera_m_Fwd_set(swigCPtr, SELLAVEXVector3.getCPtr(value));
          ThrowPendingException();
        }
        get {
          IntPtr cPtr = BrateZaEngine3DPINVOKE.SELLAVEXCamera_m_Fwd_get(swigCPtr);
          SELLAVEXVector3 ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXVector3(cPtr, false);
          ThrowPendingException();
          return ret;
        }
      }

      /// <summary>
      /// The yaw, pitch and roll properties pass raw floats through. Whether they are degrees or
      /// radians is decided by the native code, not here.
      /// </summary>
      public float m_fYaw {
        set {
          BrateZaEngine3DPINVOKE.SELLAVEXCamera_m_fYaw_set(swigCPtr, value);
          ThrowPendingException();
        }
        get {
          float ret = BrateZaEngine3DPINVOKE.SELLAVEXCamera_m_fYaw_get(swigCPtr);
          ThrowPendingException();
          return ret;
        }
      }

      public float m_fPitch {
        set {
          BrateZaEngine3DPINVOKE.SELLAVEXCamera_m_fPitch_set(swigCPtr, value);
          ThrowPendingException();
        }
        get {
          float ret = BrateZaEngine3DPINVOKE.SELLAVEXCamera_m_fPitch_get(swigCPtr);
          ThrowPendingException();
          return ret;
        }
      }

      public float m_fRoll {
        set {
          BrateZaEngine3DPINVOKE.SELLAVEXCamera_m_fRoll_set(swigCPtr, value);
          ThrowPendingException();
        }
        get {
          float ret = BrateZaEngine3DPINVOKE.SELLAVEXCamera_m_fRoll_get(swigCPtr);
          ThrowPendingException();
          return ret;
        }
      }

      /// <summary>
      /// Exposed only as an opaque pointer type, so managed code can pass the frustum around but
      /// cannot inspect its contents. The getter returns null for a null pointer.
      /// </summary>
      public SWIGTYPE_p_SELLAVEXFrustum m_Frustum {
        set {
          BrateZaEngine3DPINVOKE.SELLAVEXCamera_m_Frustum_set(swigCPtr, SWIGTYPE_p_SELLAVEXFrustum.getCPtr(value));
          ThrowPendingException();
        }
        get {
          IntPtr cPtr = BrateZaEngine3DPINVOKE.SELLAVEXCamera_m_Frustum_get(swigCPtr);
          SWIGTYPE_p_SELLAVEXFrustum ret = (cPtr == IntPtr.Zero) ? null : new SWIGTYPE_p_SELLAVEXFrustum(cPtr, false);
          ThrowPendingException();
          return ret;
        }
      }

      /// <summary>
      /// Creates a native camera and wraps it with ownership flag true. Construction runs inside
      /// the this(...) initializer, so a pending error is rethrown only after the wrapper has been
      /// built around whatever pointer came back. A null _vLoc is passed as a zero pointer.
      /// </summary>
      public SELLAVEXCamera(SELLAVEXVector3 _vLoc, float _fYaw, float _fPitch, float _fRoll) : this(BrateZaEngine3DPINVOKE.new_SELLAVEXCamera__SWIG_0(SELLAVEXVector3.getCPtr(_vLoc), _fYaw, _fPitch, _fRoll), true) {
        ThrowPendingException();
      }

      /// <summary>
      /// Parameterless form of construction, also owning the new native camera.
      /// </summary>
      public SELLAVEXCamera() : this(BrateZaEngine3DPINVOKE.new_SELLAVEXCamera__SWIG_1(), true) {
        ThrowPendingException();
      }

      /// <summary>
      /// Takes the same arguments as the four-argument constructor but applies them to an existing
      /// camera, after checking that its handle is nonzero.
      /// </summary>
      public void Init(SELLAVEXVector3 _vLoc, float _fYaw, float _fPitch, float _fRoll) {
        CheckHandle();
        BrateZaEngine3DPINVOKE.SELLAVEXCamera_Init(swigCPtr, SELLAVEXVector3.getCPtr(_vLoc), _fYaw, _fPitch, _fRoll);
        ThrowPendingException();
      }

      /// <summary>
      /// Takes nothing and returns nothing. Any effect is on the native camera's state, to be read
      /// back through the getters.
      /// </summary>
      public void ComputeVectorsFromAngles() {
        CheckHandle();
        BrateZaEngine3DPINVOKE.SELLAVEXCamera_ComputeVectorsFromAngles(swigCPtr);
        ThrowPendingException();
      }

      /// <summary>
      /// Nothing on the managed side enforces an order between this call and the angle or vector
      /// updates. Sequencing them is left to the caller and the native code.
      /// </summary>
      public void ComputeMatrices() {
        CheckHandle();
        BrateZaEngine3DPINVOKE.SELLAVEXCamera_ComputeMatrices(swigCPtr);
        ThrowPendingException();
      }

      /// <summary>
      /// Virtual, so a derived wrapper can replace it. This version forwards to the native Activate
      /// after the handle check.
      /// </summary>
      public virtual void Activate() {
        CheckHandle();
        BrateZaEngine3DPINVOKE.SELLAVEXCamera_Activate(swigCPtr);
        ThrowPendingException();
      }

      /// <summary>
      /// Translate and TranslateLocal take identical arguments but go to different native entry
      /// points.
      /// </summary>
      public void Translate(float _fX, float _fY, float _fZ) {
        CheckHandle();
        BrateZaEngine3DPINVOKE.SELLAVEXCamera_Translate(swigCPtr, _fX, _fY, _fZ);
        ThrowPendingException();
      }

      public void TranslateLocal(float _fX, float _fY, float _fZ) {
        CheckHandle();
        BrateZaEngine3DPINVOKE.SELLAVEXCamera_TranslateLocal(swigCPtr, _fX, _fY, _fZ);
        ThrowPendingException();
      }

      public void RotateLocal(float _fYaw, float _fPitch, float _fRoll) {
        CheckHandle();
        BrateZaEngine3DPINVOKE.SELLAVEXCamera_RotateLocal(swigCPtr, _fYaw, _fPitch, _fRoll);
        ThrowPendingException();
      }

      /// <summary>
      /// Returns nothing, so callers read any result from the two vectors they pass in. Those
      /// vectors travel as native handles, and a null one arrives as a zero pointer.
      /// </summary>
      public void ComputeRay(SELLAVEXViewPort _viewport, int _iScreenX, int _iScreenY, SELLAVEXVector3 _vRayStart, SELLAVEXVector3 _vRayDirection) {
        CheckHandle();
        BrateZaEngine3DPINVOKE.SELLAVEXCamera_ComputeRay(swigCPtr, SELLAVEXViewPort.getCPtr(_viewport), _iScreenX, _iScreenY, SELLAVEXVector3.getCPtr(_vRayStart), SELLAVEXVector3.getCPtr(_vRayDirection));
        ThrowPendingException();
      }

      /// <summary>
      /// Wraps the returned pointer with ownership flag false and no null check. A null native
      /// result therefore gives a wrapper with a zero handle rather than null.
      /// </summary>
      public SELLAVEXMatrix4 GetViewMatrix() {
        CheckHandle();
        SELLAVEXMatrix4 ret = new SELLAVEXMatrix4(BrateZaEngine3DPINVOKE.SELLAVEXCamera_GetViewMatrix(swigCPtr), false);
        ThrowPendingException();
        return ret;
      }

      /// <summary>
      /// Follows the same non-owning, unchecked wrapping as GetViewMatrix.
      /// </summary>
      public SELLAVEXMatrix4 GetProjectionMatrix() {
        CheckHandle();
        SELLAVEXMatrix4 ret = new SELLAVEXMatrix4(BrateZaEngine3DPINVOKE.SELLAVEXCamera_GetProjectionMatrix(swigCPtr), false);
        ThrowPendingException();
        return ret;
      }

      /// <summary>
      /// Passes the matrix by its handle, so a null matrix reaches the native setter as a zero
      /// pointer.
      /// </summary>
      public void SetViewMatrix(SELLAVEXMatrix4 _viewMatrix) {
        CheckHandle();
        BrateZaEngine3DPINVOKE.SELLAVEXCamera_SetViewMatrix(swigCPtr, SELLAVEXMatrix4.getCPtr(_viewMatrix));
        ThrowPendingException();
      }

      public void SetProjectionMatrix(SELLAVEXMatrix4 _projectionMatrix) {
        CheckHandle();
        BrateZaEngine3DPINVOKE.SELLAVEXCamera_SetProjectionMatrix(swigCPtr, SELLAVEXMatrix4.getCPtr(_projectionMatrix));
        ThrowPendingException();
      }

      /// <summary>
      /// Returns void; any result comes back through the caller-supplied matrix whose handle is
      /// passed in.
      /// </summary>
      public void ComputeViewProjMatrix(SELLAVEXMatrix4 matrix) {
        CheckHandle();
        BrateZaEngine3DPINVOKE.SELLAVEXCamera_ComputeViewProjMatrix(swigCPtr, SELLAVEXMatrix4.getCPtr(matrix));
        ThrowPendingException();
      }

      public void DebugRender() {
        CheckHandle();
        BrateZaEngine3DPINVOKE.SELLAVEXCamera_DebugRender(swigCPtr);
        ThrowPendingException();
      }

      /// <summary>
      /// Both outputs are filled through out parameters by the native call. If a pending error is
      /// then thrown, the caller never receives them.
      /// </summary>
      public void GetClipPlanes(out float _fNear, out float _fFar) {
        CheckHandle();
        BrateZaEngine3DPINVOKE.SELLAVEXCamera_GetClipPlanes(swigCPtr, out _fNear, out _fFar);
        ThrowPendingException();
      }

      public void SetClipPlanes(float _fNear, float _fFar) {
        CheckHandle();
        BrateZaEngine3DPINVOKE.SELLAVEXCamera_SetClipPlanes(swigCPtr, _fNear, _fFar);
        ThrowPendingException();
      }

      /// <summary>
      /// Passes the caller's frustum handle to the native call; the method itself returns nothing.
      /// </summary>
      public void GetFrustum(SWIGTYPE_p_SELLAVEXFrustum _frustum) {
        CheckHandle();
        BrateZaEngine3DPINVOKE.SELLAVEXCamera_GetFrustum(swigCPtr, SWIGTYPE_p_SELLAVEXFrustum.getCPtr(_frustum));
        ThrowPendingException();
      }

      /// <summary>
      /// Screen X and Y come back as ints and depth as a float, all through out parameters. A
      /// pending error thrown afterwards keeps them from reaching the caller.
      /// </summary>
      public void TransformIntoScreenCoords(SELLAVEXViewPort _viewport, SELLAVEXVector3 _vPosition, out int _iScreenX, out int _iScreenY, out float _fDepth) {
        CheckHandle();
        BrateZaEngine3DPINVOKE.SELLAVEXCamera_TransformIntoScreenCoords(swigCPtr, SELLAVEXViewPort.getCPtr(_viewport), SELLAVEXVector3.getCPtr(_vPosition), out _iScreenX, out _iScreenY, out _fDepth);
        ThrowPendingException();
      }

      /// <summary>
      /// Unlike the m_Loc-style getters, the returned vector is wrapped with ownership flag true
      /// and without a null check. The screen position goes in as a vector handle, and distance is
      /// passed unchanged.
      /// </summary>
      public SELLAVEXVector3 TransformIntoWorldCoordinates(SELLAVEXViewPort _viewPort, SELLAVEXVector2 _screenPosition, float distance) {
        CheckHandle();
        SELLAVEXVector3 ret = new SELLAVEXVector3(BrateZaEngine3DPINVOKE.SELLAVEXCamera_TransformIntoWorldCoordinates(swigCPtr, SELLAVEXViewPort.getCPtr(_viewPort), SELLAVEXVector2.getCPtr(_screenPosition), distance), true);
        ThrowPendingException();
        return ret;
      }

      /// <summary>
      /// The Get/Set methods reach the native camera through their own entry points, separate from
      /// the m_ properties above, and they check the handle first.
      /// </summary>
      public float GetNearClip() {
        CheckHandle();
        float ret = BrateZaEngine3DPINVOKE.SELLAVEXCamera_GetNearClip(swigCPtr);
        ThrowPendingException();
        return ret;
      }

      public void SetNearClip(float val) {
        CheckHandle();
        BrateZaEngine3DPINVOKE.SELLAVEXCamera_SetNearClip(swigCPtr, val);
        ThrowPendingException();
      }

      public float GetFarClip() {
        CheckHandle();
        float ret = BrateZaEngine3DPINVOKE.SELLAVEXCamera_GetFarClip(swigCPtr);
        ThrowPendingException();
        return ret;
      }

      public void SetFarClip(float val) {
        CheckHandle();
        BrateZaEngine3DPINVOKE.SELLAVEXCamera_SetFarClip(swigCPtr, val);
        ThrowPendingException();
      }

      public float GetAspectRatio() {
        CheckHandle();
        float ret = BrateZaEngine3DPINVOKE.SELLAVEXCamera_GetAspectRatio(swigCPtr);
        ThrowPendingException();
        return ret;
      }

      public void SetAspectRatio(float val) {
        CheckHandle();
        BrateZaEngine3DPINVOKE.SELLAVEXCamera_SetAspectRatio(swigCPtr, val);
        ThrowPendingException();
      }

      public float GetFovAngle() {
        CheckHandle();
        float ret = BrateZaEngine3DPINVOKE.SELLAVEXCamera_GetFovAngle(swigCPtr);
        ThrowPendingException();
        return ret;
      }

      public void SetFovAngle(float val) {
        CheckHandle();
        BrateZaEngine3DPINVOKE.SELLAVEXCamera_SetFovAngle(swigCPtr, val);
        ThrowPendingException();
      }

      public float GetOrthoWidth() {
        CheckHandle();
        float ret = BrateZaEngine3DPINVOKE.SELLAVEXCamera_GetOrthoWidth(swigCPtr);
        ThrowPendingException();
        return ret;
      }

      public void SetOrthoWidth(float val) {
        CheckHandle();
        BrateZaEngine3DPINVOKE.SELLAVEXCamera_SetOrthoWidth(swigCPtr, val);
        ThrowPendingException();
      }

      public float GetOrthoHeight() {
        CheckHandle();
        float ret = BrateZaEngine3DPINVOKE.SELLAVEXCamera_GetOrthoHeight(swigCPtr);
        ThrowPendingException();
        return ret;
      }

      public void SetOrthoHeight(float val) {
        CheckHandle();
        BrateZaEngine3DPINVOKE.SELLAVEXCamera_SetOrthoHeight(swigCPtr, val);
        ThrowPendingException();
      }

      /// <summary>
      /// Converts the native int to the enum by cast, with the same out-of-range behaviour as
      /// m_ProjectionMode.
      /// </summary>
      public eSELLAVEXCameraProjectionMode GetProjectionMode() {
        eSELLAVEXCameraProjectionMode ret = (eSELLAVEXCameraProjectionMode)BrateZaEngine3DPINVOKE.SELLAVEXCamera_GetProjectionMode(swigCPtr);
        ThrowPendingException();
        return ret;
      }

      /// <summary>
      /// Sends the enum as its underlying int value.
      /// </summary>
      public void SetProjectionMode(eSELLAVEXCameraProjectionMode val) {
        CheckHandle();
        BrateZaEngine3DPINVOKE.SELLAVEXCamera_SetProjectionMode(swigCPtr, (int)val);
        ThrowPendingException();
      }

      /// <summary>
      /// Wraps the returned vector with ownership flag true, in contrast to m_Loc's false, and
      /// without a null check.
      /// </summary>
      public SELLAVEXVector3 GetLoc() {
        CheckHandle();
        SELLAVEXVector3 ret = new SELLAVEXVector3(BrateZaEngine3DPINVOKE.SELLAVEXCamera_GetLoc(swigCPtr), true);
        ThrowPendingException();
        return ret;
      }

      /// <summary>
      /// A null vector is sent as a zero pointer through getCPtr.
      /// </summary>
      public void SetLoc(SELLAVEXVector3 val) {
        CheckHandle();
        BrateZaEngine3DPINVOKE.SELLAVEXCamera_SetLoc(swigCPtr, SELLAVEXVector3.getCPtr(val));
        ThrowPendingException();
      }

      /// <summary>
      /// Same owning wrapper as GetLoc.
      /// </summary>
      public SELLAVEXVector3 GetAt() {
        CheckHandle();
        SELLAVEXVector3 ret = new SELLAVEXVector3(BrateZaEngine3DPINVOKE.SELLAVEXCamera_GetAt(swigCPtr), true);
        ThrowPendingException();
        return ret;
      }

      public void SetAt(SELLAVEXVector3 val) {
        CheckHandle();
        BrateZaEngine3DPINVOKE.SELLAVEXCamera_SetAt(swigCPtr, SELLAVEXVector3.getCPtr(val));
        ThrowPendingException();
      }

      /// <summary>
      /// Same owning wrapper as GetLoc.
      /// </summary>
      public SELLAVEXVector3 GetUp() {
        CheckHandle();
        SELLAVEXVector3 ret = new SELLAVEXVector3(BrateZaEngine3DPINVOKE.SELLAVEXCamera_GetUp(swigCPtr), true);
        ThrowPendingException();
        return ret;
      }

      public void SetUp(SELLAVEXVector3 val) {
        CheckHandle();
        BrateZaEngine3DPINVOKE.SELLAVEXCamera_SetUp(swigCPtr, SELLAVEXVector3.getCPtr(val));
        ThrowPendingException();
      }

      /// <summary>
      /// Same owning wrapper as GetLoc.
      /// </summary>
      public SELLAVEXVector3 GetFwd() {
        CheckHandle();
        SELLAVEXVector3 ret = new SELLAVEXVector3(BrateZaEngine3DPINVOKE.SELLAVEXCamera_GetFwd(swigCPtr), true);
        ThrowPendingException();
        return ret;
      }

      public void SetFwd(SELLAVEXVector3 val) {
        CheckHandle();
        BrateZaEngine3DPINVOKE.SELLAVEXCamera_SetFwd(swigCPtr, SELLAVEXVector3.getCPtr(val));
        ThrowPendingException();
      }

      /// <summary>
      /// Same owning wrapper as GetLoc.
      /// </summary>
      public SELLAVEXVector3 GetSide() {
        CheckHandle();
        SELLAVEXVector3 ret = new SELLAVEXVector3(BrateZaEngine3DPINVOKE.SELLAVEXCamera_GetSide(swigCPtr), true);
        ThrowPendingException();
        return ret;
      }

      public void SetSide(SELLAVEXVector3 val) {
        CheckHandle();
        BrateZaEngine3DPINVOKE.SELLAVEXCamera_SetSide(swigCPtr, SELLAVEXVector3.getCPtr(val));
        ThrowPendingException();
      }

      /// <summary>
      /// Returns the native float unchanged; the angle unit is decided by the native side.
      /// </summary>
      public float GetYaw() {
        CheckHandle();
        float ret = BrateZaEngine3DPINVOKE.SELLAVEXCamera_GetYaw(swigCPtr);
        ThrowPendingException();
        return ret;
      }

      public void SetYaw(float val) {
        CheckHandle();
        BrateZaEngine3DPINVOKE.SELLAVEXCamera_SetYaw(swigCPtr, val);
        ThrowPendingException();
      }

      public float GetPitch() {
        CheckHandle();
        float ret = BrateZaEngine3DPINVOKE.SELLAVEXCamera_GetPitch(swigCPtr);
        ThrowPendingException();
        return ret;
      }

      public void SetPitch(float val) {
        CheckHandle();
        BrateZaEngine3DPINVOKE.SELLAVEXCamera_SetPitch(swigCPtr, val);
        ThrowPendingException();
      }

      public float GetRoll() {
        CheckHandle();
        float ret = BrateZaEngine3DPINVOKE.SELLAVEXCamera_GetRoll(swigCPtr);
        ThrowPendingException();
        return ret;
      }

      public void SetRoll(float val) {
        CheckHandle();
        BrateZaEngine3DPINVOKE.SELLAVEXCamera_SetRoll(swigCPtr, val);
        ThrowPendingException();
      }

      /// <summary>
      /// Takes no input beyond the camera handle and returns nothing; any pending error is rethrown
      /// immediately.
      /// </summary>
      public void CalculateFrustum() {
        CheckHandle();
        BrateZaEngine3DPINVOKE.SELLAVEXCamera_CalculateFrustum(swigCPtr);
        ThrowPendingException();
      }
    }
}
