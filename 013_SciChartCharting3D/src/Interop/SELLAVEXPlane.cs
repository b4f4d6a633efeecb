/*
 * Wraps a native plane object, held by its pointer, so managed code can build planes from
 * coefficients, a normal and distance, three points, a normal and point, a polygon or defaults. It
 * can also test points, polygons and spheres against the plane, clip and split geometry, and
 * project, reflect, intersect or transform with it. Every member passes swigCPtr to a
 * BrateZaEngine3DPINVOKE entry point. It then checks SWIGPendingException, so an error raised
 * during the native call surfaces as a managed exception once the call returns. Wrappers built
 * with ownership set release their native memory through Dispose or the finalizer; borrowed
 * wrappers do not.
 */
using global::System;
using global::System.Runtime.InteropServices;

namespace SciChart.Charting3D.Interop {

public partial class SELLAVEXPlane : IDisposable {
  /// <summary>
  /// Native plane address paired with this wrapper, so the wrapper stays reachable, and cannot be
  /// finalized, while a call that receives it is still running.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// True when this wrapper owns the native plane and is responsible for releasing it. The public
  /// constructors and Transform set it; wrappers built from a borrowed pointer do not.
  /// </summary>
  protected bool swigCMemOwn;
  
  /// <summary>
  /// Only adopts an existing pointer without copying it; cMemoryOwn decides whether this wrapper
  /// will release it.
  /// </summary>
  internal SELLAVEXPlane(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// Lets other wrappers pass a plane to native calls. A null plane becomes a zero handle rather
  /// than a NullReferenceException, so the native side receives a null pointer.
  /// </summary>
  internal static HandleRef getCPtr(SELLAVEXPlane obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Runs only if Dispose was not called. Dispose(false) signals that other managed objects may
  /// already be finalized and must not be touched.
  /// </summary>
  ~SELLAVEXPlane() {
    SciChart.Core.Helpers.FinalizerDebugHelper.DebugFinalizer(this);
    Dispose(false);
  }
  
  public void Dispose() {
    Dispose(true);
    // Suppressing finalization after an explicit dispose keeps the finalizer from releasing the
    // same native memory a second time.
    GC.SuppressFinalize(this);
  }

  public SELLAVEXVector3 n {
    set {
      // The vector is handed over by pointer, so its components are read from value's native
      // memory; a null value arrives as a zero pointer.
      BrateZaEngine3DPINVOKE.SELLAVEXPlane_n_set(swigCPtr, SELLAVEXVector3.getCPtr(value));
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      IntPtr cPtr = BrateZaEngine3DPINVOKE.SELLAVEXPlane_n_get(swigCPtr);
      // The returned vector is built without ownership: it points into the plane's own native
      // data. It must not outlive the plane, and disposing it does not free anything.
      SELLAVEXVector3 ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXVector3(cPtr, false);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public float d {
    get {
      // Reads the stored distance term, which the four-float constructor and Assign set from their
      // last argument.
      float ret = BrateZaEngine3DPINVOKE.SELLAVEXPlane_d_get(swigCPtr);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
    set {
      BrateZaEngine3DPINVOKE.SELLAVEXPlane_d_set(swigCPtr, value);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
  }

  /// <summary>
  /// Each public constructor allocates the native plane first and adopts it with ownership. The
  /// pending-exception check then runs in the body, after the wrapper already holds the pointer.
  /// </summary>
  public SELLAVEXPlane(float _fNormalX, float _fNormalY, float _fNormalZ, float _fDistanceD) : this(BrateZaEngine3DPINVOKE.new_SELLAVEXPlane__SWIG_0(_fNormalX, _fNormalY, _fNormalZ, _fDistanceD), true) {
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The normal vector is passed by pointer, and the plane is built from it together with the
  /// distance value.
  /// </summary>
  public SELLAVEXPlane(SELLAVEXVector3 _vNormal, float _fDistance) : this(BrateZaEngine3DPINVOKE.new_SELLAVEXPlane__SWIG_1(SELLAVEXVector3.getCPtr(_vNormal), _fDistance), true) {
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Three points are passed by pointer; their order is kept as given to the native constructor.
  /// </summary>
  public SELLAVEXPlane(SELLAVEXVector3 _vPointA, SELLAVEXVector3 _vPointB, SELLAVEXVector3 _vPointC) : this(BrateZaEngine3DPINVOKE.new_SELLAVEXPlane__SWIG_2(SELLAVEXVector3.getCPtr(_vPointA), SELLAVEXVector3.getCPtr(_vPointB), SELLAVEXVector3.getCPtr(_vPointC)), true) {
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public SELLAVEXPlane(SELLAVEXVector3 _vNormal, SELLAVEXVector3 _vPointOnPlane) : this(BrateZaEngine3DPINVOKE.new_SELLAVEXPlane__SWIG_3(SELLAVEXVector3.getCPtr(_vNormal), SELLAVEXVector3.getCPtr(_vPointOnPlane)), true) {
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The polygon is an opaque native handle, passed through by its pointer only.
  /// </summary>
  public SELLAVEXPlane(SWIGTYPE_p_SELLAVEXPolygonT_SELLAVEXVector3_t _polygon) : this(BrateZaEngine3DPINVOKE.new_SELLAVEXPlane__SWIG_4(SWIGTYPE_p_SELLAVEXPolygonT_SELLAVEXVector3_t.getCPtr(_polygon)), true) {
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Parameterless form; the starting normal and distance are whatever the native default
  /// constructor sets.
  /// </summary>
  public SELLAVEXPlane() : this(BrateZaEngine3DPINVOKE.new_SELLAVEXPlane__SWIG_5(), true) {
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Has no zero-handle guard, so a zero swigCPtr goes straight to the native call. The int result
  /// is cast without range checking; a value outside ePointLoc's members still becomes an
  /// ePointLoc.
  /// </summary>
  public ePointLoc TestPoint(SELLAVEXVector3 _vPoint) {
    int ret = BrateZaEngine3DPINVOKE.SELLAVEXPlane_TestPoint(swigCPtr, SELLAVEXVector3.getCPtr(_vPoint));
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return (ePointLoc)ret;
  }

  public ePListLoc TestPolygon(SWIGTYPE_p_SELLAVEXPolygonT_SELLAVEXVector3_t _polygon) {
    int ret = BrateZaEngine3DPINVOKE.SELLAVEXPlane_TestPolygon(swigCPtr, SWIGTYPE_p_SELLAVEXPolygonT_SELLAVEXVector3_t.getCPtr(_polygon));
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return (ePListLoc)ret;
  }

  /// <summary>
  /// Passes the address of _pList's native vector as the start of a list, together with _uiCount as
  /// its length. The caller must make sure that many vectors are really laid out from that address.
  /// </summary>
  public ePListLoc TestPoints(SELLAVEXVector3 _pList, uint _uiCount) {
    int ret = BrateZaEngine3DPINVOKE.SELLAVEXPlane_TestPoints(swigCPtr, SELLAVEXVector3.getCPtr(_pList), _uiCount);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return (ePListLoc)ret;
  }

  public SELLAVEXVector3 Split(SELLAVEXVector3 _vPointA, SELLAVEXVector3 _vPointB) {
    // A zero handle on an owning wrapper is reported as ObjectDisposedException. On a borrowed
    // wrapper it is reported as NullReferenceException. The same guard precedes every call below
    // that has it.
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new ObjectDisposedException("this");
      else throw new NullReferenceException();
    }
    // The native side returns a newly allocated vector, which is adopted with ownership, so the
    // caller should dispose the result.
    SELLAVEXVector3 ret = new SELLAVEXVector3(BrateZaEngine3DPINVOKE.SELLAVEXPlane_Split__SWIG_0(swigCPtr, SELLAVEXVector3.getCPtr(_vPointA), SELLAVEXVector3.getCPtr(_vPointB)), true);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public SELLAVEXVector3 Project(SELLAVEXVector3 _vPoint) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new ObjectDisposedException("this");
      else throw new NullReferenceException();
    }
    // Returns a new owned vector from the native projection of _vPoint; the input vector is only
    // read through its pointer.
    SELLAVEXVector3 ret = new SELLAVEXVector3(BrateZaEngine3DPINVOKE.SELLAVEXPlane_Project(swigCPtr, SELLAVEXVector3.getCPtr(_vPoint)), true);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Results are written into the caller-supplied out_ polygon through its pointer, and the bool
  /// comes straight from the native call.
  /// </summary>
  public bool Clip(SWIGTYPE_p_SELLAVEXPolygonT_SELLAVEXVector3_t _in, SWIGTYPE_p_SELLAVEXPolygonT_SELLAVEXVector3_t out_) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new ObjectDisposedException("this");
      else throw new NullReferenceException();
    }
    bool ret = BrateZaEngine3DPINVOKE.SELLAVEXPlane_Clip__SWIG_0(swigCPtr, SWIGTYPE_p_SELLAVEXPolygonT_SELLAVEXVector3_t.getCPtr(_in), SWIGTYPE_p_SELLAVEXPolygonT_SELLAVEXVector3_t.getCPtr(out_));
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Same pattern as the polygon overload, but for a native vector container. The output container
  /// _polyOut must already exist, since only its pointer is passed.
  /// </summary>
  public bool Clip(SWIGTYPE_p_std__vectorT_SELLAVEXVector3_t _polygon, SWIGTYPE_p_std__vectorT_SELLAVEXVector3_t _polyOut) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new ObjectDisposedException("this");
      else throw new NullReferenceException();
    }
    bool ret = BrateZaEngine3DPINVOKE.SELLAVEXPlane_Clip__SWIG_1(swigCPtr, SWIGTYPE_p_std__vectorT_SELLAVEXVector3_t.getCPtr(_polygon), SWIGTYPE_p_std__vectorT_SELLAVEXVector3_t.getCPtr(_polyOut));
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// _pFront and _pBack receive their parts through their pointers. Both must be valid objects
  /// supplied by the caller before the call.
  /// </summary>
  public bool Split(SWIGTYPE_p_SELLAVEXPolygonT_SELLAVEXVector3_t _in, SWIGTYPE_p_SELLAVEXPolygonT_SELLAVEXVector3_t _pFront, SWIGTYPE_p_SELLAVEXPolygonT_SELLAVEXVector3_t _pBack) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new ObjectDisposedException("this");
      else throw new NullReferenceException();
    }
    bool ret = BrateZaEngine3DPINVOKE.SELLAVEXPlane_Split__SWIG_1(swigCPtr, SWIGTYPE_p_SELLAVEXPolygonT_SELLAVEXVector3_t.getCPtr(_in), SWIGTYPE_p_SELLAVEXPolygonT_SELLAVEXVector3_t.getCPtr(_pFront), SWIGTYPE_p_SELLAVEXPolygonT_SELLAVEXVector3_t.getCPtr(_pBack));
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Changes this plane in place; it returns nothing and allocates nothing.
  /// </summary>
  public void Flip() {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new ObjectDisposedException("this");
      else throw new NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.SELLAVEXPlane_Flip(swigCPtr);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Segment variant of Split. The front and back results go into caller-owned segment handles, as
  /// in the polygon overload.
  /// </summary>
  public bool Split(SWIGTYPE_p_SELLAVEXSegment _segment, SWIGTYPE_p_SELLAVEXSegment _pFront, SWIGTYPE_p_SELLAVEXSegment _pBack) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new ObjectDisposedException("this");
      else throw new NullReferenceException();
    }
    bool ret = BrateZaEngine3DPINVOKE.SELLAVEXPlane_Split__SWIG_2(swigCPtr, SWIGTYPE_p_SELLAVEXSegment.getCPtr(_segment), SWIGTYPE_p_SELLAVEXSegment.getCPtr(_pFront), SWIGTYPE_p_SELLAVEXSegment.getCPtr(_pBack));
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Like TestPoint, this has no zero-handle guard, and the int result is cast to eSphereLoc
  /// unchecked.
  /// </summary>
  public eSphereLoc TestSphere(SWIGTYPE_p_SELLAVEXSphere _sphere) {
    int ret = BrateZaEngine3DPINVOKE.SELLAVEXPlane_TestSphere(swigCPtr, SWIGTYPE_p_SELLAVEXSphere.getCPtr(_sphere));
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return (eSphereLoc)ret;
  }

  public SELLAVEXVector3 Reflect(SELLAVEXVector3 _vDirection) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new ObjectDisposedException("this");
      else throw new NullReferenceException();
    }
    // The reflected direction comes back as a new owned vector, and _vDirection is only passed by
    // pointer.
    SELLAVEXVector3 ret = new SELLAVEXVector3(BrateZaEngine3DPINVOKE.SELLAVEXPlane_Reflect(swigCPtr, SELLAVEXVector3.getCPtr(_vDirection)), true);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void Normalize() {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new ObjectDisposedException("this");
      else throw new NullReferenceException();
    }
    // Changes this plane's native data in place. A vector obtained earlier from n refers to that
    // data, so it reflects the change.
    BrateZaEngine3DPINVOKE.SELLAVEXPlane_Normalize(swigCPtr);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public SELLAVEXVector3 Intersect(SWIGTYPE_p_SELLAVEXSegment _line) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new ObjectDisposedException("this");
      else throw new NullReferenceException();
    }
    // Returns a new owned vector; the segment is only passed by its opaque handle.
    SELLAVEXVector3 ret = new SELLAVEXVector3(BrateZaEngine3DPINVOKE.SELLAVEXPlane_Intersect__SWIG_0(swigCPtr, SWIGTYPE_p_SELLAVEXSegment.getCPtr(_line)), true);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public SELLAVEXVector3 Intersect(SELLAVEXVector3 _v1, SELLAVEXVector3 _v0) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new ObjectDisposedException("this");
      else throw new NullReferenceException();
    }
    // Arguments reach the native call in the order _v1 then _v0, matching the parameter list as
    // written.
    SELLAVEXVector3 ret = new SELLAVEXVector3(BrateZaEngine3DPINVOKE.SELLAVEXPlane_Intersect__SWIG_1(swigCPtr, SELLAVEXVector3.getCPtr(_v1), SELLAVEXVector3.getCPtr(_v0)), true);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public SWIGTYPE_p_SELLAVEXSegment Intersect(SELLAVEXPlane _other) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new ObjectDisposedException("this");
      else throw new NullReferenceException();
    }
    // The plane-plane result is an opaque segment handle built with ownership, so the caller
    // should dispose it.
    SWIGTYPE_p_SELLAVEXSegment ret = new SWIGTYPE_p_SELLAVEXSegment(BrateZaEngine3DPINVOKE.SELLAVEXPlane_Intersect__SWIG_2(swigCPtr, SELLAVEXPlane.getCPtr(_other)), true);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public SELLAVEXPlane Transform(SELLAVEXMatrix4 _matrix) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new ObjectDisposedException("this");
      else throw new NullReferenceException();
    }
    // Returns a separate SELLAVEXPlane that owns its own native plane, so it needs its own
    // Dispose. The matrix is passed by pointer.
    SELLAVEXPlane ret = new SELLAVEXPlane(BrateZaEngine3DPINVOKE.SELLAVEXPlane_Transform(swigCPtr, SELLAVEXMatrix4.getCPtr(_matrix)), true);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public bool Intersect(SELLAVEXPlane _planeA, SELLAVEXPlane _planeB, SELLAVEXVector3 _intersectionPoint) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new ObjectDisposedException("this");
      else throw new NullReferenceException();
    }
    // _intersectionPoint is passed by pointer rather than returned, so anything the native side
    // writes there ends up in this caller-owned vector. The bool reports the native call's result.
    bool ret = BrateZaEngine3DPINVOKE.SELLAVEXPlane_Intersect__SWIG_3(swigCPtr, SELLAVEXPlane.getCPtr(_planeA), SELLAVEXPlane.getCPtr(_planeB), SELLAVEXVector3.getCPtr(_intersectionPoint));
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void Assign(float _fNormalX, float _fNormalY, float _fNormalZ, float _fDistanceD) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new ObjectDisposedException("this");
      else throw new NullReferenceException();
    }
    // Overwrites the native plane's values in place with the same four-float layout that the first
    // public constructor takes.
    BrateZaEngine3DPINVOKE.SELLAVEXPlane_Assign(swigCPtr, _fNormalX, _fNormalY, _fNormalZ, _fDistanceD);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

}

}
