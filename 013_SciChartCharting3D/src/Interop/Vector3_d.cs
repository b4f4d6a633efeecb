/*
 * Wraps a native three-component vector of doubles in a managed object. Every property access and
 * operation is forwarded to a static function on BrateZaEngine3DPINVOKE, passing the wrapped
 * handle. After each native call, any exception left pending by the native side is rethrown here,
 * so native errors surface as managed exceptions. Public constructors create a native vector that
 * this wrapper owns, while the internal constructor can wrap a pointer with or without ownership.
 * Explicit disposal and finalization both go through Dispose, with a flag saying which path called
 * it.
 */
namespace SciChart.Charting3D.Interop {

using System;
using System.Runtime.InteropServices;

public partial class Vector3_d : IDisposable {
  /// <summary>
  /// HandleRef keeps this wrapper reachable for the length of each native call, so the finalizer
  /// cannot run while the native object is still in use.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// True when this wrapper owns the native vector. The operations below also use it to choose
  /// which exception to throw on a zero handle.
  /// </summary>
  protected bool swigCMemOwn;

  /// <summary>
  /// With cMemoryOwn false, the wrapper only refers to native memory that belongs elsewhere.
  /// </summary>
  internal Vector3_d(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(Vector3_d obj) {
    // A null wrapper becomes a zero handle, so native functions receive a null pointer instead of
    // the call failing here.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~Vector3_d() {
    // Reports the finalization to the debug helper, then passes false because the finalizer is not
    // an explicit Dispose call.
    SciChart.Core.Helpers.FinalizerDebugHelper.DebugFinalizer<Vector3_d>(this);
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    // Dispose(true) has already run, so finalization is suppressed to avoid a second cleanup.
    GC.SuppressFinalize(this);
  }

  /// <summary>
  /// Nothing is cached on the managed side, so each get or set is a separate native call.
  /// </summary>
  public double x {
    set {
      BrateZaEngine3DPINVOKE.Vector3_d_x_set(swigCPtr, value);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      double ret = BrateZaEngine3DPINVOKE.Vector3_d_x_get(swigCPtr);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public double y {
    set {
      BrateZaEngine3DPINVOKE.Vector3_d_y_set(swigCPtr, value);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      double ret = BrateZaEngine3DPINVOKE.Vector3_d_y_get(swigCPtr);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public double z {
    set {
      BrateZaEngine3DPINVOKE.Vector3_d_z_set(swigCPtr, value);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      double ret = BrateZaEngine3DPINVOKE.Vector3_d_z_get(swigCPtr);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public SWIGTYPE_p_double v {
    set {
      BrateZaEngine3DPINVOKE.Vector3_d_v_set(swigCPtr, SWIGTYPE_p_double.getCPtr(value));
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      IntPtr cPtr = BrateZaEngine3DPINVOKE.Vector3_d_v_get(swigCPtr);
      // The returned pointer is wrapped without ownership, so the result does not free that
      // memory. A zero pointer yields null.
      SWIGTYPE_p_double ret = (cPtr == IntPtr.Zero) ? null : new SWIGTYPE_p_double(cPtr, false);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// Passes true so this wrapper owns the newly created native vector.
  /// </summary>
  public Vector3_d() : this(BrateZaEngine3DPINVOKE.new_Vector3_d__SWIG_0(), true) {
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public Vector3_d(double _x, double _y, double _z) : this(BrateZaEngine3DPINVOKE.new_Vector3_d__SWIG_1(_x, _y, _z), true) {
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Writes the result into this vector instead of returning it. A null argument is passed as a
  /// zero handle.
  /// </summary>
  public void Subtract(Vector3_d _p1, Vector3_d _p2) {
    // A zero handle throws ObjectDisposedException for an owning wrapper and
    // NullReferenceException otherwise. Every operation below uses the same guard.
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new ObjectDisposedException("this");
      else throw new NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.Vector3_d_Subtract(swigCPtr, Vector3_d.getCPtr(_p1), Vector3_d.getCPtr(_p2));
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Changes this vector in place.
  /// </summary>
  public void Normalize() {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new ObjectDisposedException("this");
      else throw new NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.Vector3_d_Normalize(swigCPtr);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Copies from a SELLAVEXVector3 through the native overload.
  /// </summary>
  public void Assign(SELLAVEXVector3 v) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new ObjectDisposedException("this");
      else throw new NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.Vector3_d_Assign__SWIG_0(swigCPtr, SELLAVEXVector3.getCPtr(v));
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public void Assign(Vector3_d v) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new ObjectDisposedException("this");
      else throw new NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.Vector3_d_Assign__SWIG_1(swigCPtr, Vector3_d.getCPtr(v));
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Like Subtract, stores the result of a and b in this vector.
  /// </summary>
  public void Cross(Vector3_d a, Vector3_d b) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new ObjectDisposedException("this");
      else throw new NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.Vector3_d_Cross(swigCPtr, Vector3_d.getCPtr(a), Vector3_d.getCPtr(b));
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The components are doubles, but the native result and this return value are float.
  /// </summary>
  public float Dot(Vector3_d a) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new ObjectDisposedException("this");
      else throw new NullReferenceException();
    }
    float ret = BrateZaEngine3DPINVOKE.Vector3_d_Dot(swigCPtr, Vector3_d.getCPtr(a));
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Returns the squared magnitude, for comparisons where Mag's square root is not needed.
  /// </summary>
  public double MagSquared() {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new ObjectDisposedException("this");
      else throw new NullReferenceException();
    }
    double ret = BrateZaEngine3DPINVOKE.Vector3_d_MagSquared(swigCPtr);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public double Mag() {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new ObjectDisposedException("this");
      else throw new NullReferenceException();
    }
    double ret = BrateZaEngine3DPINVOKE.Vector3_d_Mag(swigCPtr);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
