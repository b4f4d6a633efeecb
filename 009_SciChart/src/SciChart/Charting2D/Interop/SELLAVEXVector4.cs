/*
 * Wraps a native four-float vector behind a pointer and forwards every property read, property
 * write and method call to a matching NativeBindings entry point. Instance members check the
 * handle first, then call native code, then rethrow any exception the native side left pending in
 * NativeBindings.ExceptionState. The swigCMemOwn flag decides whether Dispose or the finalizer
 * deletes the native object. The public constructors and the methods that return a new vector take
 * ownership, while the static Zero and Unit getters wrap pointers without owning them. GetCPtr
 * turns wrapper arguments, including null, into handles for the native calls.
 */
namespace SciChart.Charting2D.Interop {

using System;
using System.Runtime.InteropServices;

public class SELLAVEXVector4 : IDisposable {
  /// <summary>
  /// Pairs the native pointer with this wrapper. As a HandleRef it keeps the wrapper reachable
  /// until a native call using it returns, so the finalizer cannot free the pointer mid-call. It is
  /// reset to a zero handle by Dispose.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// True when this wrapper must delete the native object. Dispose clears it before deleting, so
  /// the delete runs at most once per wrapper.
  /// </summary>
  protected bool swigCMemOwn;

  /// <summary>
  /// Wraps an existing pointer as given. cMemoryOwn true hands deletion to this wrapper; false
  /// leaves the native object's lifetime to whoever supplied the pointer.
  /// </summary>
  internal SELLAVEXVector4(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// Unwraps an argument for a native call. A null wrapper becomes a zero handle, so passing null
  /// reaches native code as a null pointer instead of throwing here.
  /// </summary>
  internal static HandleRef GetCPtr(SELLAVEXVector4 obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Used only by the Data, x, y, z and w accessors. The methods repeat an inline check that can
  /// also throw ObjectDisposedException.
  /// </summary>
  private void ThrowIfNoHandle() {
    // Dispose clears swigCMemOwn before it zeroes the handle, so a disposed vector takes the
    // NullReferenceException branch of the other wrappers' guards.
    if(swigCPtr.Handle == IntPtr.Zero) throw new System.NullReferenceException();
  }

  /// <summary>
  /// Runs only if Dispose was never called, because Dispose suppresses finalization. It reports to
  /// FinalizerDebugHelper and then releases an owned native object through the same path as
  /// Dispose.
  /// </summary>
  ~SELLAVEXVector4() {
    SciChart.Core.Helpers.FinalizerDebugHelper.DebugFinalizer<SELLAVEXVector4>(this);
  
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    GC.SuppressFinalize(this);
  }

  /// <summary>
  /// The lock serializes concurrent Dispose calls on one wrapper. The disposing flag is not
  /// consulted, so owned and borrowed wrappers differ only by swigCMemOwn. A second call finds a
  /// zero handle, skips the delete and resets the handle again.
  /// </summary>
  protected virtual void Dispose(bool disposing) {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          NativeBindings.delete_SELLAVEXVector4(swigCPtr);
        }
      }
      // The handle is zeroed whether or not the object was owned, so a disposed borrowing wrapper
      // also fails the handle guards afterwards.
      swigCPtr = new HandleRef(null, IntPtr.Zero);
    }
  }

  /// <summary>
  /// Exchanges a raw float pointer with the native object; the setter passes the handle of value
  /// through SWIGTYPE_p_float.GetHandleRef.
  /// </summary>
  public SWIGTYPE_p_float Data { 
    set {
      ThrowIfNoHandle();
      NativeBindings.SELLAVEXVector4_v_set(swigCPtr, SWIGTYPE_p_float.GetHandleRef(value));
      // A native failure is left pending in ExceptionState; this check rethrows it as a managed
      // exception right after the call returns.
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } 
    get {
      ThrowIfNoHandle();
      IntPtr cPtr = NativeBindings.SELLAVEXVector4_v_get(swigCPtr);
      // A zero pointer yields null. Otherwise the wrapper is built with false as its ownership
      // flag, so it does not claim the memory it points to.
      SWIGTYPE_p_float ret = (cPtr == IntPtr.Zero) ? null : new SWIGTYPE_p_float(cPtr, false);
      // The wrapper is created before this check, so when an exception is pending it is dropped
      // and never returned.
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    } 
  }

  /// <summary>
  /// The x, y, z and w accessors follow the same order as Data: guard, native call, then rethrow. A
  /// getter's value is discarded if the native call left an exception pending.
  /// </summary>
  public float x { 
    set {
      ThrowIfNoHandle();
      NativeBindings.SELLAVEXVector4_x_set(swigCPtr, value);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } 
    get {
      ThrowIfNoHandle();
      float ret = NativeBindings.SELLAVEXVector4_x_get(swigCPtr);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    } 
  }

  public float y { 
    set {
      ThrowIfNoHandle();
      NativeBindings.SELLAVEXVector4_y_set(swigCPtr, value);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } 
    get {
      ThrowIfNoHandle();
      float ret = NativeBindings.SELLAVEXVector4_y_get(swigCPtr);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    } 
  }

  public float z { 
    set {
      ThrowIfNoHandle();
      NativeBindings.SELLAVEXVector4_z_set(swigCPtr, value);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } 
    get {
      ThrowIfNoHandle();
      float ret = NativeBindings.SELLAVEXVector4_z_get(swigCPtr);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    } 
  }

  public float w { 
    set {
      ThrowIfNoHandle();
      NativeBindings.SELLAVEXVector4_w_set(swigCPtr, value);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } 
    get {
      ThrowIfNoHandle();
      float ret = NativeBindings.SELLAVEXVector4_w_get(swigCPtr);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    } 
  }

  /// <summary>
  /// Public constructors pass true, so this wrapper deletes the native object on Dispose or
  /// finalization. The pending-exception check runs after the chained constructor has already
  /// wrapped the pointer. On a throw, the half-built wrapper is left to the finalizer.
  /// </summary>
  public SELLAVEXVector4() : this(NativeBindings.new_SELLAVEXVector4__SWIG_0(), true) {
    if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
  }

  public SELLAVEXVector4(float _x, float _y, float _z, float _w) : this(NativeBindings.new_SELLAVEXVector4__SWIG_1(_x, _y, _z, _w), true) {
    if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
  }

  /// <summary>
  /// A null _vec3 reaches the native constructor as a zero handle through GetCPtr.
  /// </summary>
  public SELLAVEXVector4(SWIGTYPE_p_SELLAVEXVector3 _vec3, float _w) : this(NativeBindings.new_SELLAVEXVector4__SWIG_2(SWIGTYPE_p_SELLAVEXVector3.GetCPtr(_vec3), _w), true) {
    if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
  }

  public void Assign(float _x, float _y, float _z, float _w) {
    // The ObjectDisposedException branch, with a message from ResourceStrings, is taken only when
    // the handle is zero while swigCMemOwn is still true, such as an owning wrapper built around a
    // null pointer. Every other zero handle throws NullReferenceException.
    if(swigCPtr.Handle == IntPtr.Zero) {
      if(swigCMemOwn)
        throw new ObjectDisposedException(ResourceStrings.GetString(38321));
      throw new System.NullReferenceException();
    }

    NativeBindings.SELLAVEXVector4_Assign(swigCPtr, _x, _y, _z, _w);
    if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
  }

  public void Add(SWIGTYPE_p_SELLAVEXVector3 _p1, SWIGTYPE_p_SELLAVEXVector3 _p2) {
    if(swigCPtr.Handle == IntPtr.Zero) {
      if(swigCMemOwn)
        throw new ObjectDisposedException(ResourceStrings.GetString(38330));
      throw new System.NullReferenceException();
    }

    // Both operands go through GetCPtr, so a null operand is not rejected here. This vector's
    // handle is passed first, ahead of the operands.
    NativeBindings.SELLAVEXVector4_Add(swigCPtr, SWIGTYPE_p_SELLAVEXVector3.GetCPtr(_p1), SWIGTYPE_p_SELLAVEXVector3.GetCPtr(_p2));
    if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
  }

  public void Subtract(SWIGTYPE_p_SELLAVEXVector3 _p1, SWIGTYPE_p_SELLAVEXVector3 _p2) {
    if(swigCPtr.Handle == IntPtr.Zero) {
      if(swigCMemOwn)
        throw new ObjectDisposedException(ResourceStrings.GetString(38311));
      throw new System.NullReferenceException();
    }

    NativeBindings.SELLAVEXVector4_Subtract(swigCPtr, SWIGTYPE_p_SELLAVEXVector3.GetCPtr(_p1), SWIGTYPE_p_SELLAVEXVector3.GetCPtr(_p2));
    if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
  }

  public float MagSquared() {
    if(swigCPtr.Handle == IntPtr.Zero) {
      if(swigCMemOwn)
        throw new ObjectDisposedException(ResourceStrings.GetString(38304));
      throw new System.NullReferenceException();
    }
    float ret = NativeBindings.SELLAVEXVector4_MagSquared(swigCPtr);
    if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    return ret;
  }

  public float Mag() {
    if(swigCPtr.Handle == IntPtr.Zero) {
      if(swigCMemOwn)
        throw new ObjectDisposedException(ResourceStrings.GetString(38317));
      throw new System.NullReferenceException();
    }
    float ret = NativeBindings.SELLAVEXVector4_Mag(swigCPtr);
    if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    return ret;
  }

  public float Normalize() {
    if(swigCPtr.Handle == IntPtr.Zero) {
      if(swigCMemOwn)
        throw new ObjectDisposedException(ResourceStrings.GetString(38294));
      throw new System.NullReferenceException();
    }
    float ret = NativeBindings.SELLAVEXVector4_Normalize(swigCPtr);
    if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    return ret;
  }

  public float Dot(SWIGTYPE_p_SELLAVEXVector3 _a) {
    if(swigCPtr.Handle == IntPtr.Zero) {
      if(swigCMemOwn)
        throw new ObjectDisposedException(ResourceStrings.GetString(38291));
      throw new System.NullReferenceException();
    }
    float ret = NativeBindings.SELLAVEXVector4_Dot__SWIG_0(swigCPtr, SWIGTYPE_p_SELLAVEXVector3.GetCPtr(_a));
    if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    return ret;
  }

  /// <summary>
  /// Each Dot variant reaches its own native function. C# picks the overload by the argument's
  /// static type, so a bare null argument is ambiguous between the two overloads and needs a cast
  /// to compile.
  /// </summary>
  public float Dot(SELLAVEXVector4 _a) {
    if(swigCPtr.Handle == IntPtr.Zero) {
      if(swigCMemOwn)
        throw new ObjectDisposedException(ResourceStrings.GetString(38300));
      throw new System.NullReferenceException();
    }
    float ret = NativeBindings.SELLAVEXVector4_Dot__SWIG_1(swigCPtr, SELLAVEXVector4.GetCPtr(_a));
    if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    return ret;
  }

  /// <summary>
  /// Dot4 calls a third native function, distinct from either Dot overload, even though it also
  /// takes a SELLAVEXVector4.
  /// </summary>
  public float Dot4(SELLAVEXVector4 _a) {
    if(swigCPtr.Handle == IntPtr.Zero) {
      if(swigCMemOwn)
        throw new ObjectDisposedException(ResourceStrings.GetString(38297));
      throw new System.NullReferenceException();
    }
    float ret = NativeBindings.SELLAVEXVector4_Dot4(swigCPtr, SELLAVEXVector4.GetCPtr(_a));
    if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    return ret;
  }

  public void Cross(SWIGTYPE_p_SELLAVEXVector3 _a, SWIGTYPE_p_SELLAVEXVector3 _b) {
    if(swigCPtr.Handle == IntPtr.Zero) {
      if(swigCMemOwn)
        throw new ObjectDisposedException(ResourceStrings.GetString(38274));
      throw new System.NullReferenceException();
    }

    NativeBindings.SELLAVEXVector4_Cross(swigCPtr, SWIGTYPE_p_SELLAVEXVector3.GetCPtr(_a), SWIGTYPE_p_SELLAVEXVector3.GetCPtr(_b));
    if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
  }

  public void Negate() {
    if(swigCPtr.Handle == IntPtr.Zero) {
      if(swigCMemOwn)
        throw new ObjectDisposedException(ResourceStrings.GetString(38287));
      throw new System.NullReferenceException();
    }

    NativeBindings.SELLAVEXVector4_Negate(swigCPtr);
    if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
  }

  public SELLAVEXVector4 Absolute4() {
    if(swigCPtr.Handle == IntPtr.Zero) {
      if(swigCMemOwn)
        throw new ObjectDisposedException(ResourceStrings.GetString(38280));
      throw new System.NullReferenceException();
    }
    // The result is a new wrapper that owns its native object, because true is passed, so the
    // caller should dispose it. If an exception is pending, the wrapper is abandoned and its
    // native object is left to the finalizer.
    SELLAVEXVector4 ret = new SELLAVEXVector4(NativeBindings.SELLAVEXVector4_Absolute4(swigCPtr), true);
    if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    return ret;
  }

  public int MaxAxis4() {
    if(swigCPtr.Handle == IntPtr.Zero) {
      if(swigCMemOwn)
        throw new ObjectDisposedException(ResourceStrings.GetString(38261));
      throw new System.NullReferenceException();
    }
    // The int comes straight from native code; no range check is applied to it here.
    int ret = NativeBindings.SELLAVEXVector4_MaxAxis4(swigCPtr);
    if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    return ret;
  }

  public int MinAxis4() {
    if(swigCPtr.Handle == IntPtr.Zero) {
      if(swigCMemOwn)
        throw new ObjectDisposedException(ResourceStrings.GetString(38270));
      throw new System.NullReferenceException();
    }
    int ret = NativeBindings.SELLAVEXVector4_MinAxis4(swigCPtr);
    if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    return ret;
  }

  public int ClosestAxis4() {
    if(swigCPtr.Handle == IntPtr.Zero) {
      if(swigCMemOwn)
        throw new ObjectDisposedException(ResourceStrings.GetString(38267));
      throw new System.NullReferenceException();
    }
    int ret = NativeBindings.SELLAVEXVector4_ClosestAxis4(swigCPtr);
    if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    return ret;
  }

  public void CreateMatrixFromQuaternion(SWIGTYPE_p_float _pfMatrix) {
    if(swigCPtr.Handle == IntPtr.Zero) {
      if(swigCMemOwn)
        throw new ObjectDisposedException(ResourceStrings.GetString(38244));
      throw new System.NullReferenceException();
    }

    // Only the pointer is passed, with no length, so the size of the buffer behind _pfMatrix is
    // not checked on this side.
    NativeBindings.SELLAVEXVector4_CreateMatrixFromQuaternion(swigCPtr, SWIGTYPE_p_float.GetHandleRef(_pfMatrix));
    if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
  }

  public void CreateQuaternionFromMatrix(SWIGTYPE_p_float _pfMatrix, int _iRowColumnCount) {
    if(swigCPtr.Handle == IntPtr.Zero) {
      if(swigCMemOwn)
        throw new ObjectDisposedException(ResourceStrings.GetString(38241));
      throw new System.NullReferenceException();
    }

    // _iRowColumnCount is forwarded unchanged with the matrix pointer; nothing here compares it
    // against the buffer behind _pfMatrix.
    NativeBindings.SELLAVEXVector4_CreateQuaternionFromMatrix(swigCPtr, SWIGTYPE_p_float.GetHandleRef(_pfMatrix), _iRowColumnCount);
    if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
  }

  public SELLAVEXVector4 Floor() {
    if(swigCPtr.Handle == IntPtr.Zero) {
      if(swigCMemOwn)
        throw new ObjectDisposedException(ResourceStrings.GetString(38250));
      throw new System.NullReferenceException();
    }
    // Like Absolute4, Floor returns a new owning wrapper that the caller should dispose.
    SELLAVEXVector4 ret = new SELLAVEXVector4(NativeBindings.SELLAVEXVector4_Floor(swigCPtr), true);
    if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    return ret;
  }

  public SELLAVEXVector4 Slerp(SELLAVEXVector4 _q1, SELLAVEXVector4 _q2, float t) {
    if(swigCPtr.Handle == IntPtr.Zero) {
      if(swigCMemOwn)
        throw new ObjectDisposedException(ResourceStrings.GetString(38231));
      throw new System.NullReferenceException();
    }
    // This vector's handle is passed along with _q1 and _q2, and either argument becomes a zero
    // handle when null is given. The returned vector owns its native result.
    SELLAVEXVector4 ret = new SELLAVEXVector4(NativeBindings.SELLAVEXVector4_Slerp(swigCPtr, SELLAVEXVector4.GetCPtr(_q1), SELLAVEXVector4.GetCPtr(_q2), t), true);
    if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    return ret;
  }

  public void AddLerp(SELLAVEXVector4 _p1, SELLAVEXVector4 _p2, float _fWieght) {
    if(swigCPtr.Handle == IntPtr.Zero) {
      if(swigCMemOwn)
        throw new ObjectDisposedException(ResourceStrings.GetString(38224));
      throw new System.NullReferenceException();
    }

    // Returns nothing; the call goes through this vector's handle, and _fWieght is forwarded as
    // given.
    NativeBindings.SELLAVEXVector4_AddLerp(swigCPtr, SELLAVEXVector4.GetCPtr(_p1), SELLAVEXVector4.GetCPtr(_p2), _fWieght);
    if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
  }

  /// <summary>
  /// Static getters need no guard because no instance handle is involved. Each get builds a fresh
  /// non-owning wrapper, so disposing it only zeroes that wrapper's handle and never deletes the
  /// shared native object. Because == is not overloaded, two results compare as different wrapper
  /// references.
  /// </summary>
  public static SELLAVEXVector4 Zero { 
    get {
      IntPtr cPtr = NativeBindings.SELLAVEXVector4_Zero_get();
      SELLAVEXVector4 ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXVector4(cPtr, false);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    }
  }

  public static SELLAVEXVector4 UnitX { 
    get {
      // UnitX reads the native getter ending in _i. UnitY and UnitZ read the _j and _k getters in
      // the same way, and each returns null when native code gives a zero pointer.
      IntPtr cPtr = NativeBindings.SELLAVEXVector4_i_get();
      SELLAVEXVector4 ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXVector4(cPtr, false);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    }
  }

  public static SELLAVEXVector4 UnitY { 
    get {
      IntPtr cPtr = NativeBindings.SELLAVEXVector4_j_get();
      SELLAVEXVector4 ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXVector4(cPtr, false);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    }
  }

  public static SELLAVEXVector4 UnitZ { 
    get {
      IntPtr cPtr = NativeBindings.SELLAVEXVector4_k_get();
      SELLAVEXVector4 ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXVector4(cPtr, false);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    }
  }

}

}
