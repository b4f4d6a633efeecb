/*
 * Wraps a native 4x4 float matrix behind a managed handle. Each property and method passes
 * swigCPtr to its own NativeBindings entry, then checks NativeBindings.ExceptionState and rethrows
 * any exception the native side left pending. Sixteen float properties read and write single
 * elements. The constructors and several static members create wrappers, and the instance methods
 * forward to native calls with no managed-side checks beyond the handle guard. The ownership flag
 * decides whether Dispose or the finalizer hands the pointer to NativeBindings.qqq: wrappers from
 * the constructors, AxisRotation, Inverse and Transposed own their pointer, while Identity, Zero,
 * CubicBezier and QuadricBezier do not.
 */
namespace SciChart.Charting2D.Interop {
using System;
using System.Runtime.InteropServices;

/// <summary>
/// Implements IDisposable so callers can release an owned native matrix at a known point; otherwise
/// the finalizer does it when the wrapper is collected.
/// </summary>
public class SELLAVEXMatrix4 : global::System.IDisposable {
  /// <summary>
  /// Native pointer paired with this wrapper. HandleRef keeps the wrapper reachable until a
  /// P/Invoke call taking it returns, so the finalizer cannot run Dispose mid-call. Set to a zero
  /// handle on disposal, which is what the guard in each instance method tests.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// True when disposal must hand the pointer to NativeBindings.qqq, false for wrappers that do not
  /// own it. Cleared before that call so the hand-off happens at most once.
  /// </summary>
  protected bool swigCMemOwn;
  
  /// <summary>
  /// Wraps an existing pointer without copying, and cMemoryOwn says whether this wrapper takes
  /// ownership. It is internal, so only binding code chooses ownership. A zero cPtr is accepted and
  /// yields a wrapper whose instance methods throw.
  /// </summary>
  internal SELLAVEXMatrix4(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// Maps a null wrapper to a zero handle, so Multiply, Inverse, Equals and the other callers pass
  /// a zero pointer to native code instead of throwing a NullReferenceException in managed code.
  /// </summary>
  internal static HandleRef GetHandle(SELLAVEXMatrix4 obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Runs only if Dispose was never called, because Dispose suppresses finalization. It reports to
  /// the debug helper first, then goes through the shared Dispose path with disposing set to false.
  /// </summary>
  ~SELLAVEXMatrix4() {
    SciChart.Core.Helpers.FinalizerDebugHelper.DebugFinalizer(this);
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    // Stops the finalizer from running later. If it did run, it would find a zero handle and do
    // nothing, but the object would still wait on the finalization queue.
    global::System.GC.SuppressFinalize(this);
  }

  /// <summary>
  /// Safe to call more than once: a second call finds a zero handle and returns. For example, an
  /// owned wrapper disposed twice calls NativeBindings.qqq once. A non-owning one such as Identity
  /// never calls it and only drops its pointer.
  /// </summary>
  protected virtual void Dispose(bool disposing) {
    // Locking the instance stops a Dispose call and the finalizer, or two concurrent Dispose
    // calls, from both seeing the owned pointer.
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          // The flag is cleared before the release call. If that call throws, the handle stays
          // nonzero, but a later Dispose will only zero it and will not call NativeBindings.qqq
          // again.
          swigCMemOwn = false;
          NativeBindings.qqq(swigCPtr);
        }
        // A zero handle marks the wrapper as disposed, and every guarded method below then throws
        // instead of passing the old pointer.
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  /// <summary>
  /// Each element accessor follows one pattern: the setter writes and the getter reads one element
  /// through its own NativeBindings entry, then any pending native exception is rethrown. Unlike
  /// the methods below, these accessors do not test for a zero handle before the call.
  /// </summary>
  public float M11 {
      set {
        NativeBindings.qnx(swigCPtr, value);
        // Errors raised on the native side are recorded in ExceptionState rather than thrown
        // across the call. This check takes the recorded exception and throws it here, so the
        // failure surfaces at the call that caused it.
        if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      } 
      get {
        float ret = NativeBindings.qny(swigCPtr);
        // The value is read before the check, so when an exception is pending it replaces the
        // returned value.
        if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
        return ret;
      } 
  }

  public float M12 {
      set {
        NativeBindings.qnz(swigCPtr, value);
        if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      } 
      get {
        float ret = NativeBindings.qoa(swigCPtr);
        if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
        return ret;
      } 
  }

  public float M13 {
      set {
        NativeBindings.qob(swigCPtr, value);
        if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      } 
      get {
        float ret = NativeBindings.qoc(swigCPtr);
        if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
        return ret;
      } 
  }

  public float M14 {
      set {
        NativeBindings.qod(swigCPtr, value);
        if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      } 
      get {
        float ret = NativeBindings.qoe(swigCPtr);
        if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
        return ret;
      } 
  }

  public float M21 {
      set {
        NativeBindings.qof(swigCPtr, value);
        if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      } 
      get {
        float ret = NativeBindings.qog(swigCPtr);
        if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
        return ret;
      } 
  }

  public float M22 {
      set {
        NativeBindings.qoh(swigCPtr, value);
        if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      } 
      get {
        float ret = NativeBindings.qoi(swigCPtr);
        if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
        return ret;
      } 
  }

  public float M23 {
      set {
        NativeBindings.qoj(swigCPtr, value);
        if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      } 
      get {
        float ret = NativeBindings.qok(swigCPtr);
        if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
        return ret;
      } 
  }

  public float M24 {
      set {
        NativeBindings.qol(swigCPtr, value);
        if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      } 
      get {
        float ret = NativeBindings.qom(swigCPtr);
        if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
        return ret;
      } 
  }

  public float M31 {
      set {
        NativeBindings.qon(swigCPtr, value);
        if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      } 
      get {
        float ret = NativeBindings.qoo(swigCPtr);
        if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
        return ret;
      } 
  }

  public float M32 {
      set {
        NativeBindings.qop(swigCPtr, value);
        if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      } 
      get {
        float ret = NativeBindings.qoq(swigCPtr);
        if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
        return ret;
      } 
  }

  public float M33 {
      set {
        NativeBindings.qor(swigCPtr, value);
        if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      } 
      get {
        float ret = NativeBindings.qos(swigCPtr);
        if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
        return ret;
      } 
  }

  public float M34 {
      set {
        NativeBindings.qot(swigCPtr, value);
        if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      } 
      get {
        float ret = NativeBindings.qou(swigCPtr);
        if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
        return ret;
      } 
  }

  public float M41 {
      set {
        NativeBindings.qov(swigCPtr, value);
        if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      } 
      get {
        float ret = NativeBindings.qow(swigCPtr);
        if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
        return ret;
      } 
  }

  public float M42 {
      set {
        NativeBindings.qox(swigCPtr, value);
        if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      } 
      get {
        float ret = NativeBindings.qoy(swigCPtr);
        if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
        return ret;
      } 
  }

  public float M43 {
      set {
        NativeBindings.qoz(swigCPtr, value);
        if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      } 
      get {
        float ret = NativeBindings.qpa(swigCPtr);
        if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
        return ret;
      } 
  }

  public float M44 {
      set {
        NativeBindings.qpb(swigCPtr, value);
        if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      } 
      get {
        float ret = NativeBindings.qpc(swigCPtr);
        if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
        return ret;
      } 
  }

  /// <summary>
  /// Exposes a native pointer of type SWIGTYPE_p_a_4__float. The setter passes the given wrapper's
  /// handle to native code, and the getter wraps whatever native code returns.
  /// </summary>
  public SWIGTYPE_p_a_4__float RowPointers {
    set {
      NativeBindings.qpd(swigCPtr, SWIGTYPE_p_a_4__float.GetHandleRef(value));
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } 
    get {
      IntPtr cPtr = NativeBindings.qpe(swigCPtr);
      // Passes false as the ownership argument, so the returned wrapper is not the owner. A zero
      // pointer gives null instead of a wrapper.
      SWIGTYPE_p_a_4__float ret = (cPtr == IntPtr.Zero) ? null : new SWIGTYPE_p_a_4__float(cPtr, false);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    } 
  }

  /// <summary>
  /// Same shape as RowPointers, with the SWIGTYPE_p_float pointer type and its own pair of native
  /// entries.
  /// </summary>
  public SWIGTYPE_p_float DataPointer {
    set {
      NativeBindings.qpf(swigCPtr, SWIGTYPE_p_float.GetHandleRef(value));
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } 
    get {
      IntPtr cPtr = NativeBindings.qpg(swigCPtr);
      SWIGTYPE_p_float ret = (cPtr == IntPtr.Zero) ? null : new SWIGTYPE_p_float(cPtr, false);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    } 
  }

  /// <summary>
  /// Creates a new native matrix and takes ownership. The chained constructor runs before this
  /// body, so the exception check happens only after the wrapper already holds whatever qph
  /// returned.
  /// </summary>
  public SELLAVEXMatrix4() : this(NativeBindings.qph(), true) {
    if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
  }

  /// <summary>
  /// Takes sixteen values in the order in11 through in44, the same order as the M11 through M44
  /// properties, and the wrapper owns the native result.
  /// </summary>
  public SELLAVEXMatrix4(float in11, float in12, float in13, float in14, float in21, float in22, float in23, float in24, float in31, float in32, float in33, float in34, float in41, float in42, float in43, float in44) : this(NativeBindings.qpi(in11, in12, in13, in14, in21, in22, in23, in24, in31, in32, in33, in34, in41, in42, in43, in44), true) {
    if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
  }

  public void MakeIdent() {
    // This guard is repeated in every instance method. A zero handle throws
    // ObjectDisposedException, with a message from ResourceStrings, when the ownership flag is
    // still set, and NullReferenceException otherwise. Dispose clears the flag before zeroing the
    // handle, so a disposed wrapper takes the second branch.
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new System.ObjectDisposedException(ResourceStrings.GetString(38237));
      throw new System.NullReferenceException();
    }
    // Acts on this matrix's own handle and creates no new wrapper.
    NativeBindings.qpj(swigCPtr);
    if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
  }

  /// <summary>
  /// Each read calls the native entry again and builds a new wrapper with ownership false, so
  /// disposing the result never reaches NativeBindings.qqq. A zero pointer gives null.
  /// </summary>
  public static SELLAVEXMatrix4 Identity {
    get {
      IntPtr cPtr = NativeBindings.qpk();
      SELLAVEXMatrix4 ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXMatrix4(cPtr, false);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    } 
  }

  /// <summary>
  /// Same non-owning pattern as Identity: a new wrapper on every read, with null on a zero pointer.
  /// </summary>
  public static SELLAVEXMatrix4 Zero {
    get {
      IntPtr cPtr = NativeBindings.qpl();
      SELLAVEXMatrix4 ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXMatrix4(cPtr, false);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    } 
  }

  /// <summary>
  /// Same non-owning pattern. Callers get a new wrapper on each read, though not necessarily a new
  /// native matrix.
  /// </summary>
  public static SELLAVEXMatrix4 CubicBezier {
    get {
      IntPtr cPtr = NativeBindings.qpm();
      SELLAVEXMatrix4 ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXMatrix4(cPtr, false);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    } 
  }

  /// <summary>
  /// Same non-owning pattern as the other static getters.
  /// </summary>
  public static SELLAVEXMatrix4 QuadricBezier {
    get {
      IntPtr cPtr = NativeBindings.qpn();
      SELLAVEXMatrix4 ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXMatrix4(cPtr, false);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    } 
  }

  /// <summary>
  /// Returns nothing. The native call receives this matrix's handle first, then both operands
  /// through GetHandle, so a null operand arrives as a zero pointer. Only this wrapper's handle is
  /// checked in managed code.
  /// </summary>
  public void Multiply(SELLAVEXMatrix4 _matrixA, SELLAVEXMatrix4 _matrixB) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new System.ObjectDisposedException(ResourceStrings.GetString(38214));
      throw new System.NullReferenceException();
    }
    NativeBindings.qpo(swigCPtr, SELLAVEXMatrix4.GetHandle(_matrixA), SELLAVEXMatrix4.GetHandle(_matrixB));
    if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
  }

  /// <summary>
  /// Takes the axis through SWIGTYPE_p_SELLAVEXVector3.GetCPtr and forwards the angle as given. It
  /// returns nothing, unlike the static AxisRotation, which returns a new owned matrix.
  /// </summary>
  public void IsAxisRotation(SWIGTYPE_p_SELLAVEXVector3 _vAxis, float _fAngleRadians) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new System.ObjectDisposedException(ResourceStrings.GetString(38211));
      throw new System.NullReferenceException();
    }
    NativeBindings.qpp(swigCPtr, SWIGTYPE_p_SELLAVEXVector3.GetCPtr(_vAxis), _fAngleRadians);
    if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
  }

  /// <summary>
  /// There is no instance, so there is no handle guard. The returned wrapper owns its pointer, so
  /// the caller should dispose it. Unlike Identity, a zero pointer is not turned into null here.
  /// </summary>
  public static SELLAVEXMatrix4 AxisRotation(SWIGTYPE_p_SELLAVEXVector3 _vAxis, float _fAngleRadians) {
    SELLAVEXMatrix4 ret = new SELLAVEXMatrix4(NativeBindings.qpq(SWIGTYPE_p_SELLAVEXVector3.GetCPtr(_vAxis), _fAngleRadians), true);
    if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    return ret;
  }

  /// <summary>
  /// Forwards the three angles in yaw, pitch, roll order. Swapping them at a call site is not
  /// detected.
  /// </summary>
  public void Rotate(float _fYaw, float _fPitch, float _fRoll) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new System.ObjectDisposedException(ResourceStrings.GetString(38220));
      throw new System.NullReferenceException();
    }
    NativeBindings.qpr(swigCPtr, _fYaw, _fPitch, _fRoll);
    if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
  }

  /// <summary>
  /// Forwards three offsets unchanged. Managed code checks nothing beyond the handle guard.
  /// </summary>
  public void Translate(float _fX, float _fY, float _fZ) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new System.ObjectDisposedException(ResourceStrings.GetString(38217));
      throw new System.NullReferenceException();
    }
    NativeBindings.qps(swigCPtr, _fX, _fY, _fZ);
    if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
  }

  /// <summary>
  /// Instance counterpart of the static Inverse: it passes this matrix's handle and _in's handle
  /// and returns nothing, while Inverse returns a new owned wrapper.
  /// </summary>
  public void IsInverse(SELLAVEXMatrix4 _in) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new System.ObjectDisposedException(ResourceStrings.GetString(38194));
      throw new System.NullReferenceException();
    }
    NativeBindings.qpt(swigCPtr, SELLAVEXMatrix4.GetHandle(_in));
    if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
  }

  /// <summary>
  /// The result is owned by the returned wrapper. A null _in is sent as a zero handle through
  /// GetHandle.
  /// </summary>
  public static SELLAVEXMatrix4 Inverse(SELLAVEXMatrix4 _in) {
    SELLAVEXMatrix4 ret = new SELLAVEXMatrix4(NativeBindings.qpu(SELLAVEXMatrix4.GetHandle(_in)), true);
    if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    return ret;
  }

  /// <summary>
  /// Passes the three vectors through GetCPtr in location, look-at, up order.
  /// </summary>
  public void SetCamera(SWIGTYPE_p_SELLAVEXVector3 _vLoc, SWIGTYPE_p_SELLAVEXVector3 _vLookAt, SWIGTYPE_p_SELLAVEXVector3 _vUp) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new System.ObjectDisposedException(ResourceStrings.GetString(38207));
      throw new System.NullReferenceException();
    }
    NativeBindings.qpv(swigCPtr, SWIGTYPE_p_SELLAVEXVector3.GetCPtr(_vLoc), SWIGTYPE_p_SELLAVEXVector3.GetCPtr(_vLookAt), SWIGTYPE_p_SELLAVEXVector3.GetCPtr(_vUp));
    if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
  }

  /// <summary>
  /// Forwards four floats in near, far, field-of-view, aspect order. No ranges are checked in
  /// managed code, so a near value of 0 reaches native code unchanged.
  /// </summary>
  public void SetPerspectiveProjection(float _fZNear, float _fZFar, float _fFOVAngle, float _fAspectRatio) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new System.ObjectDisposedException(ResourceStrings.GetString(38200));
      throw new System.NullReferenceException();
    }
    NativeBindings.qpw(swigCPtr, _fZNear, _fZFar, _fFOVAngle, _fAspectRatio);
    if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
  }

  /// <summary>
  /// Forwards six bounds as pairs: X start and end, Y start and end, then near and far Z.
  /// </summary>
  public void SetOrthogonalProjection(float _fStartX, float _fEndX, float _fStartY, float _fEndY, float _fNearZ, float _fFarZ) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new System.ObjectDisposedException(ResourceStrings.GetString(38181));
      throw new System.NullReferenceException();
    }
    NativeBindings.qpx(swigCPtr, _fStartX, _fEndX, _fStartY, _fEndY, _fNearZ, _fFarZ);
    if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
  }

  /// <summary>
  /// Same argument order as SetCamera: location, target, up, each through GetCPtr.
  /// </summary>
  public void SetLookAt(SWIGTYPE_p_SELLAVEXVector3 _vLoc, SWIGTYPE_p_SELLAVEXVector3 _vAt, SWIGTYPE_p_SELLAVEXVector3 _vUp) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new System.ObjectDisposedException(ResourceStrings.GetString(38190));
      throw new System.NullReferenceException();
    }
    NativeBindings.qpy(swigCPtr, SWIGTYPE_p_SELLAVEXVector3.GetCPtr(_vLoc), SWIGTYPE_p_SELLAVEXVector3.GetCPtr(_vAt), SWIGTYPE_p_SELLAVEXVector3.GetCPtr(_vUp));
    if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
  }

  /// <summary>
  /// Wraps the returned pointer with ownership false. Unlike the static getters, a zero pointer
  /// still yields a wrapper, not null.
  /// </summary>
  public SWIGTYPE_p_SELLAVEXVector3 GetLoc() {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new System.ObjectDisposedException(ResourceStrings.GetString(38187));
      throw new System.NullReferenceException();
    }
    SWIGTYPE_p_SELLAVEXVector3 ret = new SWIGTYPE_p_SELLAVEXVector3(NativeBindings.qpz(swigCPtr), false);
    if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    return ret;
  }

  /// <summary>
  /// Same non-owning pattern as GetLoc, through a separate native entry. The GetLocalY and
  /// GetLocalZ methods below repeat it.
  /// </summary>
  public SWIGTYPE_p_SELLAVEXVector3 GetLocalX() {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new System.ObjectDisposedException(ResourceStrings.GetString(38164));
      throw new System.NullReferenceException();
    }
    SWIGTYPE_p_SELLAVEXVector3 ret = new SWIGTYPE_p_SELLAVEXVector3(NativeBindings.qqa(swigCPtr), false);
    if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    return ret;
  }

  public SWIGTYPE_p_SELLAVEXVector3 GetLocalY() {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new System.ObjectDisposedException(ResourceStrings.GetString(38161));
      throw new System.NullReferenceException();
    }
    SWIGTYPE_p_SELLAVEXVector3 ret = new SWIGTYPE_p_SELLAVEXVector3(NativeBindings.qqb(swigCPtr), false);
    if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    return ret;
  }

  public SWIGTYPE_p_SELLAVEXVector3 GetLocalZ() {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new System.ObjectDisposedException(ResourceStrings.GetString(38170));
      throw new System.NullReferenceException();
    }
    SWIGTYPE_p_SELLAVEXVector3 ret = new SWIGTYPE_p_SELLAVEXVector3(NativeBindings.qqc(swigCPtr), false);
    if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    return ret;
  }

  public void Scale(float _fSx, float _fSy, float _fSz) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new System.ObjectDisposedException(ResourceStrings.GetString(38151));
      throw new System.NullReferenceException();
    }
    NativeBindings.qqd(swigCPtr, _fSx, _fSy, _fSz);
    if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
  }

  /// <summary>
  /// Passes the source through GetHandleRef, not GetCPtr, which is the form the
  /// SWIGTYPE_p_SELLAVEXMatrix3 wrapper provides.
  /// </summary>
  public void SetRotationFromMatrix3(SWIGTYPE_p_SELLAVEXMatrix3 _source) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new System.ObjectDisposedException(ResourceStrings.GetString(38144));
      throw new System.NullReferenceException();
    }
    NativeBindings.qqe(swigCPtr, SWIGTYPE_p_SELLAVEXMatrix3.GetHandleRef(_source));
    if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
  }

  /// <summary>
  /// Unlike GetLoc, this wraps the result with ownership true, so the caller owns the returned
  /// wrapper and should dispose it.
  /// </summary>
  public SWIGTYPE_p_SELLAVEXMatrix3 GetBasis() {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new System.ObjectDisposedException(ResourceStrings.GetString(38157));
      throw new System.NullReferenceException();
    }
    SWIGTYPE_p_SELLAVEXMatrix3 ret = new SWIGTYPE_p_SELLAVEXMatrix3(NativeBindings.qqf(swigCPtr), true);
    if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    return ret;
  }

  /// <summary>
  /// Instance form with no return value. The static Transposed below returns a new owned wrapper
  /// instead.
  /// </summary>
  public void Transpose() {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new System.ObjectDisposedException(ResourceStrings.GetString(38134));
      throw new System.NullReferenceException();
    }
    NativeBindings.qqg(swigCPtr);
    if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
  }

  /// <summary>
  /// Forwards i and j unchanged, with no range check in managed code. The method returns nothing,
  /// and _submat is supplied by the caller.
  /// </summary>
  public void Get3x3SubMatrix(SWIGTYPE_p_SELLAVEXMatrix3 _submat, int i, int j) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new System.ObjectDisposedException(ResourceStrings.GetString(38131));
      throw new System.NullReferenceException();
    }
    NativeBindings.qqh(swigCPtr, SWIGTYPE_p_SELLAVEXMatrix3.GetHandleRef(_submat), i, j);
    if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
  }

  public float Determinant() {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new System.ObjectDisposedException(ResourceStrings.GetString(38140));
      throw new System.NullReferenceException();
    }
    // The float comes straight from native code. The pending-exception check runs before it is
    // returned.
    float ret = NativeBindings.qqi(swigCPtr);
    if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    return ret;
  }

  public int ComputeInverse(SELLAVEXMatrix4 _matrix) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new System.ObjectDisposedException(ResourceStrings.GetString(38137));
      throw new System.NullReferenceException();
    }
    // Returns the native int unchanged; managed code attaches no meaning to it.
    int ret = NativeBindings.qqj(swigCPtr, SELLAVEXMatrix4.GetHandle(_matrix));
    if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    return ret;
  }

  /// <summary>
  /// Because both parameters are SELLAVEXMatrix4, a call with two matrices binds to this overload
  /// rather than object.Equals(object, object), and the comparison happens natively. Two null
  /// arguments both become zero handles before the call.
  /// </summary>
  public static bool Equals(SELLAVEXMatrix4 a, SELLAVEXMatrix4 b) {
    bool ret = NativeBindings.qqk(SELLAVEXMatrix4.GetHandle(a), SELLAVEXMatrix4.GetHandle(b));
    if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    return ret;
  }

  /// <summary>
  /// Returns a new owned vector wrapper. TransformPoint, TransformCoordinate and TransformNormal
  /// share this shape and differ only in the native entry they call.
  /// </summary>
  public SWIGTYPE_p_SELLAVEXVector3 TransformPoint(SWIGTYPE_p_SELLAVEXVector3 point) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new System.ObjectDisposedException(ResourceStrings.GetString(38114));
      throw new System.NullReferenceException();
    }
    SWIGTYPE_p_SELLAVEXVector3 ret = new SWIGTYPE_p_SELLAVEXVector3(NativeBindings.qql(swigCPtr, SWIGTYPE_p_SELLAVEXVector3.GetCPtr(point)), true);
    if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    return ret;
  }

  public SWIGTYPE_p_SELLAVEXVector3 TransformCoordinate(SWIGTYPE_p_SELLAVEXVector3 point) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new System.ObjectDisposedException(ResourceStrings.GetString(38127));
      throw new System.NullReferenceException();
    }
    SWIGTYPE_p_SELLAVEXVector3 ret = new SWIGTYPE_p_SELLAVEXVector3(NativeBindings.qqm(swigCPtr, SWIGTYPE_p_SELLAVEXVector3.GetCPtr(point)), true);
    if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    return ret;
  }

  public SWIGTYPE_p_SELLAVEXVector3 TransformNormal(SWIGTYPE_p_SELLAVEXVector3 point) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new System.ObjectDisposedException(ResourceStrings.GetString(38120));
      throw new System.NullReferenceException();
    }
    SWIGTYPE_p_SELLAVEXVector3 ret = new SWIGTYPE_p_SELLAVEXVector3(NativeBindings.qqn(swigCPtr, SWIGTYPE_p_SELLAVEXVector3.GetCPtr(point)), true);
    if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    return ret;
  }

  /// <summary>
  /// Passes _other through GetHandle along with the weight. Only this matrix's handle is guarded in
  /// managed code.
  /// </summary>
  public void AddScaled(SELLAVEXMatrix4 _other, float _fWeight) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new System.ObjectDisposedException(ResourceStrings.GetString(38101));
      throw new System.NullReferenceException();
    }
    NativeBindings.qqo(swigCPtr, SELLAVEXMatrix4.GetHandle(_other), _fWeight);
    if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
  }

  /// <summary>
  /// Static counterpart of Transpose: it returns a new owned wrapper, and _matrix's managed handle
  /// and ownership flag are left untouched.
  /// </summary>
  public static SELLAVEXMatrix4 Transposed(SELLAVEXMatrix4 _matrix) {
    SELLAVEXMatrix4 ret = new SELLAVEXMatrix4(NativeBindings.qqp(SELLAVEXMatrix4.GetHandle(_matrix)), true);
    if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    return ret;
  }

}

}
