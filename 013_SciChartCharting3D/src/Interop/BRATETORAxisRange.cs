/*
 * Wraps a native axis-range object that holds three floats (min, max and diff) in a managed class
 * that either owns or borrows the native pointer. Each property read or write, and each Assign
 * call, passes the stored handle to a BrateZaEngine3DPINVOKE entry point and then rethrows any
 * exception left pending by that call. The public constructors create the native object and mark
 * it as owned. The internal constructor wraps an existing pointer with the ownership flag the
 * caller gives. Dispose() and the finalizer both go through Dispose(bool).
 */
using System;
using System.Runtime.InteropServices;

namespace SciChart.Charting3D.Interop
{

public partial class BRATETORAxisRange : IDisposable {
  /// <summary>
  /// HandleRef ties the native pointer to this wrapper, so the wrapper stays reachable, and is not
  /// finalized, while a native call that uses it is running.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// True when this wrapper created the native object; Assign uses it to choose which exception a
  /// zero handle raises.
  /// </summary>
  protected bool swigCMemOwn;

  internal BRATETORAxisRange(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// A null wrapper yields a zero handle, so null reaches native code as a null pointer instead of
  /// failing here.
  /// </summary>
  internal static HandleRef getCPtr(BRATETORAxisRange obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~BRATETORAxisRange() {
    SciChart.Core.Helpers.FinalizerDebugHelper.DebugFinalizer(this);
    Dispose(false);
  }
    
  public void Dispose() {
    Dispose(true);
    // Suppressing finalization after Dispose(true) keeps the finalizer from running Dispose(false)
    // later for the same object.
    global::System.GC.SuppressFinalize(this);
  }

  public float m_fMin {
    set {
      BrateZaEngine3DPINVOKE.BRATETORAxisRange_m_fMin_set(swigCPtr, value);
      // Any exception recorded as pending during the native call is retrieved and thrown here, so
      // a failure surfaces right after the call that caused it.
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      float ret = BrateZaEngine3DPINVOKE.BRATETORAxisRange_m_fMin_get(swigCPtr);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public float m_fMax {
    set {
      BrateZaEngine3DPINVOKE.BRATETORAxisRange_m_fMax_set(swigCPtr, value);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      float ret = BrateZaEngine3DPINVOKE.BRATETORAxisRange_m_fMax_get(swigCPtr);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public float m_fDiff {
    set {
      BrateZaEngine3DPINVOKE.BRATETORAxisRange_m_fDiff_set(swigCPtr, value);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      float ret = BrateZaEngine3DPINVOKE.BRATETORAxisRange_m_fDiff_get(swigCPtr);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// Both public constructors pass true for ownership, because the native object is created by this
  /// call.
  /// </summary>
  public BRATETORAxisRange() : this(BrateZaEngine3DPINVOKE.new_BRATETORAxisRange__SWIG_0(), true) {
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public BRATETORAxisRange(float _fMin, float _fMax, float _fDiff) : this(BrateZaEngine3DPINVOKE.new_BRATETORAxisRange__SWIG_1(_fMin, _fMax, _fDiff), true) {
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public void Assign(float _fMin, float _fMax, float _fDiff) {
    // A zero handle is rejected before the native call: an owned wrapper reports
    // ObjectDisposedException, a borrowed one NullReferenceException.
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new global::System.ObjectDisposedException("this");
      throw new global::System.NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.BRATETORAxisRange_Assign(swigCPtr, _fMin, _fMax, _fDiff);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

}

}
