/*
 * Wraps a native color object behind a managed handle. Each member passes the stored pointer to a
 * BrateZaEngine3DPINVOKE entry point, then throws any exception the native side left pending.
 * Instances made with the public constructors own their native object, while wrappers returned by
 * the static color properties and by c are created with ownership off. Dispose and the finalizer
 * both route into Dispose(bool), with true and false respectively, and Dispose suppresses
 * finalization so that path runs once. The instance methods check for a zero handle first and pick
 * the exception type from the ownership flag.
 */
namespace SciChart.Charting3D.Interop {

using System;
using System.Runtime.InteropServices;

using SciChart.Core.Helpers;

public partial class SELLAVEXColor3 : IDisposable {
  /// <summary>
  /// Pairs the native pointer with this wrapper, so the wrapper stays reachable for the whole of
  /// each native call that receives the handle.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// True when this wrapper was created through a public constructor. The guards in the instance
  /// methods use it to choose between ObjectDisposedException and NullReferenceException.
  /// </summary>
  protected bool swigCMemOwn;

  /// <summary>
  /// Adopts an existing pointer without validating it, and the caller decides ownership. For
  /// example, the static properties pass false and the public constructors pass true.
  /// </summary>
  internal SELLAVEXColor3(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// Lets native calls accept a null wrapper: null becomes a handle around IntPtr.Zero instead of
  /// causing a NullReferenceException here.
  /// </summary>
  internal static HandleRef getCPtr(SELLAVEXColor3 obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Runs only when Dispose was never called, because Dispose suppresses finalization. The debug
  /// helper is invoked before the release path.
  /// </summary>
  ~SELLAVEXColor3() {
    FinalizerDebugHelper.DebugFinalizer(this);
    this.Dispose( /*disposing*/ false);
  }

  public void Dispose() {
    this.Dispose( /*disposing*/ true);
    GC.SuppressFinalize(this);
  }

  /// <summary>
  /// Each accessor forwards the stored handle to the matching native getter or setter, then checks
  /// for a pending native exception. g and b below follow the same pattern.
  /// </summary>
  public float r {
    set {
      BrateZaEngine3DPINVOKE.SELLAVEXColor3_r_set(swigCPtr, value); 
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      float ret = BrateZaEngine3DPINVOKE.SELLAVEXColor3_r_get(swigCPtr); 
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public float g {
    set {
      BrateZaEngine3DPINVOKE.SELLAVEXColor3_g_set(swigCPtr, value); 
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      float ret = BrateZaEngine3DPINVOKE.SELLAVEXColor3_g_get(swigCPtr); 
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public float b {
    set {
      BrateZaEngine3DPINVOKE.SELLAVEXColor3_b_set(swigCPtr, value); 
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      float ret = BrateZaEngine3DPINVOKE.SELLAVEXColor3_b_get(swigCPtr); 
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// The getter returns null for a zero pointer, otherwise a new wrapper created with ownership
  /// off. The setter passes the value's pointer, and a null value becomes IntPtr.Zero through
  /// getCPtr.
  /// </summary>
  public SWIGTYPE_p_float c {
    set {
      BrateZaEngine3DPINVOKE.SELLAVEXColor3_c_set(swigCPtr, SWIGTYPE_p_float.getCPtr(value)); 
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      IntPtr cPtr = BrateZaEngine3DPINVOKE.SELLAVEXColor3_c_get(swigCPtr);
      SWIGTYPE_p_float ret = (cPtr == IntPtr.Zero) ? null : new SWIGTYPE_p_float(cPtr, false);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// The native allocation happens before this body runs. If an exception is pending, the wrapper
  /// already holds and owns the returned pointer when it is thrown.
  /// </summary>
  public SELLAVEXColor3() : this(BrateZaEngine3DPINVOKE.new_SELLAVEXColor3__SWIG_0(), true) {
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Forwards the three floats to a separate native allocator unchanged; no range checks are made
  /// here.
  /// </summary>
  public SELLAVEXColor3(float _fRed, float _fGreen, float _fBlue) : this(BrateZaEngine3DPINVOKE.new_SELLAVEXColor3__SWIG_1(_fRed, _fGreen, _fBlue), true) {
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public void Assign(float _fRed, float _fGreen, float _fBlue) {
    // A zero handle on an owning wrapper is reported as ObjectDisposedException, and on a
    // non-owning one as NullReferenceException. Every instance method below repeats this check
    // before calling native code.
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new ObjectDisposedException("this");
      throw new NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.SELLAVEXColor3_Assign(swigCPtr, _fRed, _fGreen, _fBlue);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Passes the three ints to native code unchanged; this wrapper does no conversion or range
  /// checking.
  /// </summary>
  public void AssignRGB(int _iRed, int _iGreen, int _iBlue) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new ObjectDisposedException("this");
      throw new NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.SELLAVEXColor3_AssignRGB(swigCPtr, _iRed, _iGreen, _iBlue);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The result comes back from native code as a uint. The pending-exception check runs before it
  /// is returned, so a failed call throws instead of yielding a value.
  /// </summary>
  public uint MakeWord() {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new ObjectDisposedException("this");
      throw new NullReferenceException();
    }
    uint ret = BrateZaEngine3DPINVOKE.SELLAVEXColor3_MakeWord(swigCPtr);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Same guard and pending check as MakeWord; only the native entry point differs.
  /// </summary>
  public uint ToRGBA() {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new ObjectDisposedException("this");
      throw new NullReferenceException();
    }
    uint ret = BrateZaEngine3DPINVOKE.SELLAVEXColor3_ToRGBA(swigCPtr);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Passes the uint to native code as is, after the usual zero-handle guard.
  /// </summary>
  public void AssignRGBA(uint _uiRGBA) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new ObjectDisposedException("this");
      throw new NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.SELLAVEXColor3_AssignRGBA(swigCPtr, _uiRGBA);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Calls native code on this object's handle with no arguments; any failure surfaces as a pending
  /// exception thrown after the call.
  /// </summary>
  public void Saturate() {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new ObjectDisposedException("this");
      throw new NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.SELLAVEXColor3_Saturate(swigCPtr);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Each get builds a new wrapper around the pointer that native code returns, so two reads give
  /// two distinct wrapper objects, and a zero pointer yields null. Gray through Yellow follow the
  /// same pattern.
  /// </summary>
  public static SELLAVEXColor3 Black {
    get {
      IntPtr cPtr = BrateZaEngine3DPINVOKE.SELLAVEXColor3_Black_get();
      // Passing false leaves this wrapper's ownership flag off, unlike instances made with the
      // public constructors.
      SELLAVEXColor3 ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXColor3(cPtr, false);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public static SELLAVEXColor3 Gray {
    get {
      IntPtr cPtr = BrateZaEngine3DPINVOKE.SELLAVEXColor3_Gray_get();
      SELLAVEXColor3 ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXColor3(cPtr, false);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public static SELLAVEXColor3 White {
    get {
      IntPtr cPtr = BrateZaEngine3DPINVOKE.SELLAVEXColor3_White_get();
      SELLAVEXColor3 ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXColor3(cPtr, false);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public static SELLAVEXColor3 Red {
    get {
      IntPtr cPtr = BrateZaEngine3DPINVOKE.SELLAVEXColor3_Red_get();
      SELLAVEXColor3 ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXColor3(cPtr, false);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public static SELLAVEXColor3 Green {
    get {
      IntPtr cPtr = BrateZaEngine3DPINVOKE.SELLAVEXColor3_Green_get();
      SELLAVEXColor3 ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXColor3(cPtr, false);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public static SELLAVEXColor3 Blue {
    get {
      IntPtr cPtr = BrateZaEngine3DPINVOKE.SELLAVEXColor3_Blue_get();
      SELLAVEXColor3 ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXColor3(cPtr, false);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public static SELLAVEXColor3 Magenta {
    get {
      IntPtr cPtr = BrateZaEngine3DPINVOKE.SELLAVEXColor3_Magenta_get();
      SELLAVEXColor3 ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXColor3(cPtr, false);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public static SELLAVEXColor3 Cyan {
    get {
      IntPtr cPtr = BrateZaEngine3DPINVOKE.SELLAVEXColor3_Cyan_get();
      SELLAVEXColor3 ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXColor3(cPtr, false);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// Last of the static color properties; like the rest, it returns null when native code hands
  /// back a zero pointer.
  /// </summary>
  public static SELLAVEXColor3 Yellow {
    get {
      IntPtr cPtr = BrateZaEngine3DPINVOKE.SELLAVEXColor3_Yellow_get();
      SELLAVEXColor3 ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXColor3(cPtr, false);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

}
}
