/*
 * Wraps a native box object reached through a pointer: the public constructor creates it on the
 * native side and owns it, the two properties read and write its vector members, and the methods
 * forward Clear, Expand, GetCorners and Transform to native calls. After each native call, an
 * error recorded by the native layer is rethrown as a managed exception. Only the four methods
 * check for a zero handle before calling out.
 */
namespace SciChart.Charting3D.Interop {

using System;
using System.Runtime.InteropServices;

public partial class TSRBBox : IDisposable {
  /// <summary>
  /// HandleRef ties the native pointer to this wrapper, so the wrapper stays reachable for as long
  /// as a native call that uses the pointer is running.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// True when this wrapper created the native object, as the public constructor does.
  /// </summary>
  protected bool swigCMemOwn;
  
  internal TSRBBox(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// Static so that a null box can still be passed to native calls, such as Expand(TSRBBox), as a
  /// zero pointer.
  /// </summary>
  internal static HandleRef getCPtr(TSRBBox obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Runs Dispose(false) when the wrapper was never disposed explicitly.
  /// </summary>
  ~TSRBBox() {
    SciChart.Core.Helpers.FinalizerDebugHelper.DebugFinalizer(this);
    Dispose(false);
  }

  /// <summary>
  /// Suppressing finalization keeps Dispose(false) from running again later through the finalizer.
  /// </summary>
  public void Dispose() {
    Dispose(true);
    GC.SuppressFinalize(this);
  }

  public SELLAVEXVector3 m_vMin {
    set {
      BrateZaEngine3DPINVOKE.TSRBBox_m_vMin_set(swigCPtr, SELLAVEXVector3.getCPtr(value));
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      IntPtr cPtr = BrateZaEngine3DPINVOKE.TSRBBox_m_vMin_get(swigCPtr);
      // The wrapper is built with ownership false, so disposing it does not free the memory it
      // points at. A zero pointer from the native side comes back as null.
      SELLAVEXVector3 ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXVector3(cPtr, false);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public SELLAVEXVector3 m_vMax {
    set {
      BrateZaEngine3DPINVOKE.TSRBBox_m_vMax_set(swigCPtr, SELLAVEXVector3.getCPtr(value));
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      IntPtr cPtr = BrateZaEngine3DPINVOKE.TSRBBox_m_vMax_get(swigCPtr);
      SELLAVEXVector3 ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXVector3(cPtr, false);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// The native object is allocated before the check, so a native error still throws from this
  /// constructor.
  /// </summary>
  public TSRBBox() : this(BrateZaEngine3DPINVOKE.new_TSRBBox(), true) {
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public void Clear() {
    // A zero handle on an owning wrapper reports ObjectDisposedException. On a non-owning wrapper
    // it reports NullReferenceException instead.
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) { throw new global::System.ObjectDisposedException("this"); }
      throw new global::System.NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.TSRBBox_Clear(swigCPtr);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public void Expand(SELLAVEXVector3 _vPoint) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) { throw new global::System.ObjectDisposedException("this"); }
      throw new global::System.NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.TSRBBox_Expand__SWIG_0(swigCPtr, SELLAVEXVector3.getCPtr(_vPoint));
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public void Expand(TSRBBox _otherBox) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) { throw new global::System.ObjectDisposedException("this"); }
      throw new global::System.NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.TSRBBox_Expand__SWIG_1(swigCPtr, TSRBBox.getCPtr(_otherBox));
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public void GetCorners(SELLAVEXVector3 _pPoints) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) { throw new global::System.ObjectDisposedException("this"); }
      throw new global::System.NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.TSRBBox_GetCorners(swigCPtr, SELLAVEXVector3.getCPtr(_pPoints));
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public void Transform(SELLAVEXMatrix4 _transform) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) { throw new global::System.ObjectDisposedException("this"); }
      throw new global::System.NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.TSRBBox_Transform(swigCPtr, SELLAVEXMatrix4.getCPtr(_transform));
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

}

}
